using UnityEngine;

/// <summary>
/// The level's shared state, read and written by the other scripts as statics. Start resets it for
/// the level; while in_health is set OnGUI offers the reward video that gives the health back.
/// </summary>
public class GamePlay : MonoBehaviour
{
	public static float playerHealth;
	public static bool isPause;
	public static bool in_health;
	public static bool show_resume;
	public static int counter;
	// Above the 499-500 mark at which MarineTroopHitDownToRun2 raises the health prompt.
	public float startHealth = 1000;
	public GUISkin guiSkin;

	void Start ()
	{
		playerHealth = startHealth;
		isPause = false;
		in_health = false;
		show_resume = false;
		counter = 0;
	}

	/// <summary>
	/// The health prompt: custom style 0 plays the reward video, style 1 declines. Either one
	/// clears in_health and resumes the game that MarineTroopHitDownToRun2 paused.
	/// </summary>
	void OnGUI ()
	{
		if (!in_health) {
			return;
		}
		if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles [0])) {
			if (GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().showRewardVideo ()) {
				playerHealth = startHealth;
			}
			in_health = false;
			Time.timeScale = 1f;
		}
		if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.5f, Screen.width * 0.4f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles [1])) {
			in_health = false;
			Time.timeScale = 1f;
		}
	}
}
