using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the example does: the splash (which brings the ad and analytics objects
// along), then the scene asked for, one frame in.
static class Game
{
	public static void Start (int scene)
	{
		Host.Reset ();
		MenuManager.isQuit = false;
		MarineTroopHitDownToRun.isEnemyHitDown = false;
		RewardBasedVideoAd.watchesToEnd = false;
		Scenes.Register ();
		Host.Load (0);
		Host.Step ();
		if (scene > 0) {
			Host.Load (scene);
			Host.Step ();
		}
	}

	public static bool Drew (string name) => Host.drawn.Any (d => d.name == name);

	public static T Find<T> () where T : Component => (T)Object.FindObjectOfType (typeof(T));
}
