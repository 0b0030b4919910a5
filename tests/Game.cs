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

	public static int Logged (string line) => Host.log.Count (l => l == line);

	public static T Find<T> () where T : Component => (T)Object.FindObjectOfType (typeof(T));

	public static void NoErrors () => Assert.DoesNotContain (Host.log, l => l.Contains ("Exception") || l.Contains ("couldn't be called"));

	// Takes the enemies out; the cleared panel shows a few frames later.
	public static void ClearEnemies ()
	{
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy"))
			Object.Destroy (enemy);
		Host.Step (4);
	}
}
