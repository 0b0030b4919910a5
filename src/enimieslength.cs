/*
 * Detects when the scene's Enemy-tagged objects are all gone and then runs the level-cleared
 * screen. Start counts them and zeroes the LevelClear and Enemies prefs. Update writes Enemies=1
 * once the count reaches zero, then recounts. In three named scenes only, OnGUI reacts to that
 * pref by freezing player control and drawing the cleared panel with three buttons.
 */
using UnityEngine;

using System.Xml.Serialization;


public class enimieslength : MonoBehaviour
{
		public static bool isPause = false;
		public FPSController fpsController;
		public FPSInputController fpsInputController;

		public GunHanddle gunHandle;
		public GameObject FPSCamera;
		/// <summary>
		/// Refreshed at the end of each Update, so the win branch fires one frame after the last
		/// enemy disappears.
		/// </summary>
		int enemiesLeft;
		public static bool isHideCrossOver;
		public GUIText guiScore;
		public bool army;
		public GUISkin guiSkin;
		public int count;
		public bool army1;
		int timeReload;
		public RadarSystem radar;
		public GameObject heli1;
		public GameObject heli2;
		public GameObject heli3;
		bool heliActive;

		public GUISkin guiSkin2;
		public Texture levelCleared;
		public bool gameOverBool;
		bool completed;
		int levelcount;
		void Start ()
		{
				levelcount = 0;
				// PlayerPrefs outlive the scene, so both keys are reset here; otherwise a win
				// recorded earlier would show the cleared panel at once.
				PlayerPrefs.SetInt ("LevelClear", 0);
				completed = false;
				heliActive = false;
				gameOverBool = false;
				PlayerPrefs.SetInt ("Enemies", 0);
				timeReload = 0;
				
				army = false;
				GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
				enemiesLeft = enemies.Length;
		}
	
		void Update ()
		{
				// OnGUI raises completed once, guarded by levelcount, so LevelClear is written a
				// single time per scene.
				if (completed) {
						Debug.Log ("Level Completed");
						PlayerPrefs.SetInt ("LevelClear", 1);
						completed = false;
				}
				// This stays true every frame once the level is cleared, so these keys are
				// rewritten repeatedly. count is the build's scene count plus one, e.g. 6 scenes
				// give 7.
				if (enemiesLeft == 0) {
						heliActive = true;
						PlayerPrefs.SetInt ("Enemies", 1);
						Debug.Log ("Win");
						PlayerPrefs.SetInt ("Level1", 1);
						count = Application.levelCount + 1;
						print ("count:" + count);
						Debug.Log ("Won");
				}

				GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
				enemiesLeft = enemies.Length;
		}
				
		// Invoked 2 s after the cleared panel shows: pauses the level behind it. Its buttons and the
		// menu's Awake set Time.timeScale back to 1.
		void Wait ()
		{
				Time.timeScale = 0;
		}

		void Army ()
		{
				army = true;
		}

		void OnGUI ()
		{
				if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level10") {
						if (PlayerPrefs.GetInt ("Enemies") == 1) {
								if (levelcount == 0) {
										completed = true;
										levelcount = 1;
								}
								gameOverBool = true;
								Invoke ("Wait", 2);
								// This stops movement, firing and radar behind the panel;
								// isHideCrossOver is static, so it can be read without a
								// reference.
								fpsController.enabled = false;
								fpsInputController.enabled = false;
								gunHandle.enabled = false;
								isHideCrossOver = true;
								radar.enabled = false;
								// The panel fills the left 40% of the screen at full height.
								GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width * 0.4f, Screen.height * 1f), levelCleared);
			
								// Next button: each scene has a fixed target index and LevelStatus
								// value; Level1 gives 3 and 1, Level9 gives 4 and 2, and Level10
								// gives 5 and 3.
								if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.35f, Screen.width * 0.4f, Screen.height * 0.18f), string.Empty,guiSkin2.customStyles [0])) {
										if (Application.loadedLevelName == "Level1") {
												Time.timeScale = 1f;
												PlayerPrefs.SetInt ("LevelStatus", 1);
												PlayerPrefs.Save ();
												// LoadLevel takes effect at the end of the frame, so
												// the re-enabling lines below still run on this
												// scene's objects.
												Application.LoadLevel (3);	
												Time.timeScale = 1f;
												fpsController.enabled = true;
												fpsInputController.enabled = true;
												gunHandle.enabled = true;
												isHideCrossOver = false;
												radar.enabled = true;
										}
										if (Application.loadedLevelName == "Level9") {
					
												Time.timeScale = 1f;
												PlayerPrefs.SetInt ("LevelStatus", 2);
												PlayerPrefs.Save ();
												Application.LoadLevel (4);	
												Time.timeScale = 1f;
												fpsController.enabled = true;
												fpsInputController.enabled = true;
												gunHandle.enabled = true;
												isHideCrossOver = false;
												radar.enabled = true;
										} else if (Application.loadedLevelName == "Level10") {
						
						
												Time.timeScale = 1f;
												PlayerPrefs.SetInt ("LevelStatus", 3);
												PlayerPrefs.Save ();
												Application.LoadLevel (5);	
												Time.timeScale = 1f;
												fpsController.enabled = true;
												fpsInputController.enabled = true;
												gunHandle.enabled = true;
												isHideCrossOver = false;
												radar.enabled = true;
										}
					
				
					
								}
								// Goes to build index 1 without touching timeScale or the disabled
								// components.
								if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.53f, Screen.width * 0.3558f, Screen.height * 0.18f), string.Empty,guiSkin2.customStyles [1])) {
								
					Application.LoadLevel(1);
				}
				// Restart reloads the current scene by index; timeScale is set to 1 first because
				// Wait may already have frozen it.
				if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.71f, Screen.width * 0.318f, Screen.height * 0.18f), string.Empty,guiSkin2.customStyles [2])) {
										print ("m pressing Restart");
										Time.timeScale = 1f;
										Application.LoadLevel (Application.loadedLevel);
										fpsController.enabled = true;
										fpsInputController.enabled = true;
										gunHandle.enabled = true;
										isHideCrossOver = false;
										Time.timeScale = 1f;
								}
						}
				}
		}
}
