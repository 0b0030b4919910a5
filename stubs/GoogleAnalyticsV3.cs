// Stand-in for the analytics plugin (GoogleAnalyticsV3): the object that holds it is the instance,
// kept across scene loads; LogScreen logs the screen's name instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake ()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LogScreen (string title)
	{
		Debug.Log ("LogScreen " + title);
	}
}
