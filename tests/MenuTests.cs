/*
 * Tests the splash and main menu scenes by loading a scene with Game.Start, advancing it with
 * Host.Step or Host.Run, pressing labelled buttons with Host.Click and checking labels with
 * Game.Drew. Results are read from Application.loadedLevel, PlayerPrefs, AudioListener.volume and
 * the host's log and quit flag.
 */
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
		// Escape counts as any key, so one step on the splash loads scene 1, the menu.
		Host.Step (1, null, KeyCode.Escape);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MusicSettingIsRestoredAndToggled ()
	{
		Game.Start (1);
		MenuManager menu = Game.Find<MenuManager> ();
		Assert.True (menu.music.enabled);
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Host.Click ("MusicOn"));
		Host.Step ();
		Assert.False (menu.music.enabled);
		Assert.True (Game.Drew ("MusicOff"));
		// Reloading scene 1 with this preference set to False must start the menu muted, with
		// listener volume 0.
		PlayerPrefs.SetString ("SoundOn", "False");
		Host.Load (1);
		Assert.False (Game.Find<MenuManager> ().music.enabled);
		Assert.Equal (0, AudioListener.volume);
		Host.Step ();
		Assert.True (Host.Click ("MusicOff"));
		// Clicking the muted toggle turns music back on and stores the string True under MusicOn.
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
	}

	[Fact]
	public void PickerBlinksTheLockGoesBackAndStartsAnOpenLevel ()
	{
		Game.Start (1);
		Host.Click ("Play");
		Host.Click ("Level2");
		Assert.True (Game.Drew ("Locked"));
		Assert.False (Game.Drew ("Start"));
		// The lock label is hidden 0.75 s after the click and shown again 0.3 s later, so it
		// blinks while a locked level is selected.
		Host.Run (0.75f);
		Assert.False (Game.Drew ("Locked"));
		Host.Run (0.3f);
		Assert.True (Game.Drew ("Locked"));
		Host.Click ("Back");
		Host.Step ();
		// Back leaves the level picker, so no level buttons are drawn after the next step.
		Assert.False (Game.Drew ("Level1"));
		Host.Click ("Play");
		Host.Click ("Level1");
		Assert.True (Host.Click ("Start"));
		Assert.Contains ("Spinner started", Host.log);
		Assert.Contains ("Banner destroyed", Host.log);
		// Level1 loads scene 2, so level N maps to scene N + 1.
		Assert.Equal (2, Application.loadedLevel);
		Game.NoErrors ();
	}

	[Fact]
	public void LevelOpensAtLevelStatusOneBelowIt ()
	{
		Game.Start (1);
		PlayerPrefs.SetInt ("LevelStatus", 1);
		Host.Click ("Play");
		Host.Click ("Level3");
		Assert.True (Game.Drew ("Locked"));
		PlayerPrefs.SetInt ("LevelStatus", 2);
		// A step is needed so that the new LevelStatus is read; level 3 needs status 2 or more and
		// then loads scene 4.
		Host.Step ();
		Assert.True (Host.Click ("Start"));
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting ()
	{
		Game.Start (1);
		// Escape on the menu replaces the main buttons with a quit confirmation until Cancel is
		// pressed.
		Host.Step (1, null, KeyCode.Escape);
		Assert.True (Game.Drew ("Quit"));
		Assert.False (Game.Drew ("Play"));
		Host.Click ("Cancel");
		Host.Step ();
		Assert.True (Game.Drew ("Play"));
		Assert.False (Host.quit);
		Host.Step (1, null, KeyCode.Escape);
		Host.Click ("Quit");
		Assert.True (Host.quit);
	}

	[Fact]
	public void MenuIsLoggedAndTheStoreLinkOpens ()
	{
		Game.Start (1);
		Assert.Equal (1, Game.Logged ("LogScreen MainMenu"));
		Host.Click ("Store");
		Assert.Contains (Host.log, l => l.StartsWith ("OpenURL https://play.google.com/store"));
	}
}
