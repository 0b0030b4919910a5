using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Sits on the object named AdCallerObject and outlives scene loads, so the menu and the levels
/// reach the same banner and reward video through GameObject.Find.
/// </summary>
public class AdCallerScript : MonoBehaviour
{
	public AdPosition bannerPosition = AdPosition.Bottom;
	BannerView banner;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		banner = new BannerView ((int)bannerPosition);
		banner.Show ();
		RewardBasedVideoAd.Instance.LoadAd ();
	}

	public void destroyBanner ()
	{
		if (banner != null) {
			banner.Destroy ();
			banner = null;
		}
	}

	public bool isRewardVideo ()
	{
		return RewardBasedVideoAd.Instance.IsLoaded ();
	}

	/// <summary>
	/// Plays the reward video and loads the next one; true when it was watched to the end.
	/// </summary>
	public bool showRewardVideo ()
	{
		bool watched = RewardBasedVideoAd.Instance.Show ();
		RewardBasedVideoAd.Instance.LoadAd ();
		return watched;
	}
}
