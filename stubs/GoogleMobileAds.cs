// Stand-in for the ad network's SDK (GoogleMobileAds) that AdCallerScript calls: a banner that
// shows and can be destroyed, and a reward video that is ready once loaded and, when shown, says
// whether it was watched to the end. No ad is fetched or drawn; each step is logged.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly int position;

		// position: an AdPosition value.
		public BannerView (int position)
		{
			this.position = position;
		}

		public void Show ()
		{
			Debug.Log ("Banner shown at position " + position);
		}

		public void Destroy ()
		{
			Debug.Log ("Banner destroyed");
		}
	}

	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();

		// Whether the player watches a shown video to the end; no one does unless a test says so.
		public static bool watchesToEnd;

		bool loaded;

		public void LoadAd ()
		{
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		// Plays the loaded video; true when it was watched to the end.
		public bool Show ()
		{
			if (!loaded)
				return false;
			loaded = false;
			Debug.Log ("Reward video shown, watched to the end: " + watchesToEnd);
			return watchesToEnd;
		}
	}
}
