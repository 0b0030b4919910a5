using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMenuOnAnyKeyOrTap ()
	{
		Game.Start (0);
		Host.Step ();
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Game.Drew ("TaptoCon"));
		Host.Step (1, null, KeyCode.Escape);
		Assert.Equal (1, Application.loadedLevel);
	}
}
