using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// status bar behavior to be maitained while displaying an interstital.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Implicit values 0, 1, 2; reordering members changes their numbers.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect
	}
}
