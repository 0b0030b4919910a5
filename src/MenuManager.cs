/*
 * Runs the main menu scene through Unity's immediate-mode GUI. Awake applies the saved music and
 * sound flags, Start puts the slide offsets at their start values, and OnGUI redraws and reads
 * every control on each GUI event. Two shared flags pick the panel, checked in this order: isQuit
 * shows the quit dialog, levelScreen shows the level list, and otherwise the main buttons show.
 * Each panel slides in by easing an offset toward its target, and the buttons that switch panels
 * reset those offsets so the next panel slides in again. An unlocked level starts a spinner and
 * loads a scene counted from the menu's build index, while a locked level flashes a texture on an
 * Invoke timer.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public AudioSource music;
	public Texture p;
	public GUISkin guiSkin;
    public Texture settings;
    public GUIStyle play;
    public bool issetting;
    public Texture BG;
    public Texture helpimage;
    public float timeConsumed;
    public float seconds;
    public float minutes;
    public float hours;
    public float miliSeconds;
    public bool help;
    /// <summary>
    /// Static, so the value is shared by every instance and outlives a scene load.
    /// </summary>
    public static bool enterStore;
    private bool buyRocket;
    private bool buyHealth;
    private bool warr1;
    private bool warr2;
    /// <summary>
    /// Static; Start sets it back to false each time the menu scene loads.
    /// </summary>
    public static bool levelScreen;
    private bool level1;
    private bool level2;
    private bool level3;
    private bool level4;
    private bool level5;
    
    // variables to move gui contents
    private float moveit;
    /// <summary>
    /// Each offset is a fraction of Screen.width multiplied into a control's x position: negative
    /// values start a control past the left edge, and values near or above 1 start it past the
    /// right.
    /// </summary>
    private float moveLevels;
    private float moveCaution;
    private float movedetails;
    private float moveExit;
    private float moveSetting;
    private float moveRocket;
    private float moveHealth;
    private float moveRDia; 
    private float moveRGHButton;
    private float moveLR; 
    private float moveLG; 
    private float moveLM; 
    private float moveLH;
    
    /// <summary>
    /// Static like levelScreen, but Start does not reset it, so a value left from an earlier menu
    /// load carries over.
    /// </summary>
    public static bool isQuit = false;
    public Texture currentAmount;
    public Texture rocketDetail;
    public Texture healthDetail;
    public Texture warning1;    
    public Texture warning2;    
    public Texture locked;
    /// <summary>
    /// Whether the locked texture is drawn right now; Blink turns it off and BlinkTrue turns it on.
    /// </summary>
    bool blinking = true;
    /// <summary>
    /// Keeps at most one Blink pending; Blink sets it back to true when it runs.
    /// </summary>
    bool once = true;  

    /// <summary>
    /// Restores normal time and full volume, then applies the saved flags. A missing key reads as
    /// an empty string, so it takes the else branch and is saved as True. The sound check runs
    /// last, so its volume wins: with MusicOn False and SoundOn True, the music source is disabled
    /// but the volume ends at 1.
    /// </summary>
    void Awake()
	{
        // to set the game normal

        Time.timeScale = 1;
        music.enabled = true;
        AudioListener.volume = 1;

        // setting the music accordingly

        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            music.enabled = false;
            AudioListener.volume = 0;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True"); 
            music.enabled = true;
            AudioListener.volume = 1;
            PlayerPrefs.Save();
        }


        // setting the sound accordingly

        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            AudioListener.volume = 0;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
            PlayerPrefs.Save();
        }
    }

	void Start()
	{
        
        // Sending analytics
        if (GoogleAnalyticsV3.instance)
        {

            // Skipped when no analytics instance exists, so the menu still runs without one.
            GoogleAnalyticsV3.instance.LogScreen("MainMenu");
        }
        // levelScreen is static, so without this reset a return from a level would reopen the
        // level list.
        levelScreen = false;                
        
        // initialising
        timeConsumed = Time.time;
        moveit = -0.3f;
        moveLevels = -0.3f;
        moveCaution = +0.9f;
        movedetails= 1.1f;
        moveLR = 1.289f; 
        moveLG = 1.385f; 
        moveLH = 1.48f; 
        moveLM = 1.691f; 
        moveExit = -0.5f;
        moveSetting = -0.5f;
        moveRocket = -0.2f;
        moveHealth = 1.1f;
        moveRDia = 1.0f;  
        moveRGHButton = 1.035f;
        warr1 = false;
        warr2 = false;
	}

	/// <summary>
	/// Unity calls this once per GUI event, several times a frame, so each call both draws and
	/// handles clicks, and each Lerp step runs once per call.
	/// </summary>
	void OnGUI()
	{
        // Each call closes a share of 1.5 * smoothDeltaTime of the remaining gap. With
        // smoothDeltaTime at 0.02, moveit goes from -0.3 to -0.3 + 0.3 * 0.03 = -0.291, so the
        // slide slows as it nears 0.
        moveit = Mathf.Lerp(moveit, 0 , 1.5f * Time.smoothDeltaTime);
        moveCaution = Mathf.Lerp(moveCaution, 0.4f, 1.5f * Time.smoothDeltaTime);
        GUI.DrawTexture(new Rect((Screen.width * 0), (Screen.height * 0), Screen.width, Screen.height), BG);
        // The results stay fractional: at Time.time 3725.5, hours is about 1.03, minutes about
        // 2.09, seconds 5.5, and miliSeconds is (0.5 * 100) % 60 = 50.
        timeConsumed = Time.time;
        hours = (timeConsumed / 3600) % 24;
        minutes = (timeConsumed / 60) % 60;
        seconds = timeConsumed % 60;
        miliSeconds = (timeConsumed % 1) * 100 % 60;
        GUI.skin = this.guiSkin;        
        // Integer arithmetic scales the fonts with screen width and truncates: at 1000 pixels
        // style 6 gets 16000 / 500 = 32, and at 480 pixels it gets 7680 / 500 = 15.
        guiSkin.customStyles[6].fontSize = Screen.width * 16 / 500;
        guiSkin.customStyles[5].fontSize = Screen.width * 13 / 500;

        // Escape opens the quit dialog from the main menu or the level list, but not while
        // issetting is true.
        if (Input.GetKeyUp(KeyCode.Escape) && !issetting)
        {
            isQuit = true;
        }
        if (!isQuit && !levelScreen)
        {

            moveSetting = Mathf.Lerp(moveSetting, 0, 1.5f * Time.smoothDeltaTime);
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                // The button reads its state from PlayerPrefs on every call, so its style (14 when
                // on, 13 when off) switches on the call after a click saves the new value.
                if (GUI.Button(new Rect((Screen.width * (moveit)), (float)(Screen.height * 0.38), (float)(Screen.width * 0.361), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[14]))
                {
                    // Only music.enabled changes here; AudioListener.volume keeps the value Awake
                    // set from SoundOn.
                    PlayerPrefs.SetString("MusicOn", "False");
                    music.enabled = false;
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if (GUI.Button(new Rect((Screen.width * (moveit)), (float)(Screen.height * 0.38), (float)(Screen.width * 0.361), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[13]))
                {
                    PlayerPrefs.SetString("MusicOn", "True");
                    music.enabled = true;
                    PlayerPrefs.Save();
                }
            }
        }
        // Assigns the play style to the current skin's button, then draws texture p as a layout
        // button whose click is ignored; the quit panel repeats this pair before it returns early.
        GUI.skin.button = play;
        GUILayout.Button(p);

		if (!levelScreen && !isQuit)
		{
            Debug.Log("Buttons Displayed");
            // Opening the level list resets every offset to its start so the level controls slide
            // in fresh, and it clears issetting.
            if (GUI.Button(new Rect(Screen.width * (moveit), (float)(Screen.height * 0.2), (float)(Screen.width * 0.4), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[1]))
            {
                moveit = -0.3f;
                moveLevels = -0.3f;
                moveCaution = +0.9f;
                moveExit = -0.5f;
                moveSetting = -0.5f;
                moveRocket = -0.2f;
                moveHealth = 1.1f;
                warr1 = false;
                warr2 = false;
                moveRDia = 1.0f;
                moveRGHButton = 1.035f;  
                moveLR = 1.289f; 
                moveLG = 1.385f; 
                moveLH = 1.48f; 
                moveLM = 1.691f; 
                issetting = false;
                levelScreen = true;                     
            }

            

            // GUI.Button comes first in the condition, so the button is still drawn in the Windows
            // editor; only its click is dropped there.
            if (GUI.Button(new Rect((Screen.width * (moveit)), (float)(Screen.height * 0.56), (float)(Screen.width * 0.322), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[4]) && Application.platform != RuntimePlatform.WindowsEditor)
			{
                Application.OpenURL("https://play.google.com/store/search?q=lorvilor&hl=en");
			}
		}

        if (levelScreen)
        {
            
            moveLevels = Mathf.Lerp(moveLevels, 0.02f, 1.5f * Time.smoothDeltaTime);
            // Each level button clears the other level flags so that only one of level1 to level4
            // is set. It also moves moveCaution back to the right so the play control slides in
            // again.
            if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.1), (float)(Screen.width * 0.400), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[22]))
            {
                // Level 1 restarts from 1.1 rather than 0.9, and its play button sits at
                // moveCaution - 0.06 rather than - 0.01.
                moveCaution = 1.1f;
                level2 = false;
                level3 = false;
                level4 = false;
                level5 = false;                
                level1 = true;
            }
        
            if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.28), (float)(Screen.width * 0.368), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[23]))
            {
                moveCaution = +0.9f;
                level1 = false;
                level3 = false;
                level4 = false;
                level5 = false;
                level2 = true;
            }
            if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.46), (float)(Screen.width * 0.337), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[24]))
            {
                moveCaution = +0.9f;
                level2 = false;
                level1 = false;
                level4 = false;
                level5 = false;
                level3 = true;
            }
             if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.64), (float)(Screen.width * 0.305), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[25]))
            {
                moveCaution = +0.9f;
                level2 = false;
                level3 = false;
                level1 = false;
                level5 = false;
                level4 = true;
            }
            // Back resets the offsets and leaves the list but keeps the level flags, so the last
            // chosen level is still selected when the list reopens.
            if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.82), (float)(Screen.width * 0.274), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[21]))
            {
                moveit = -0.3f;
                moveLevels = -0.3f;
                moveCaution = 0.9f;
                moveExit = -0.5f;
                moveSetting = -0.5f;
                moveRocket = -0.2f;
                moveHealth = 1.1f;
                warr1 = false;
                warr2 = false;
                moveRDia = 1.0f;
                moveRGHButton = 1.035f;   
                moveLR = 1.289f; 
                moveLG = 1.385f; 
                moveLH = 1.48f; 
                moveLM = 1.691f; 
                levelScreen = false;
            }

            if(level1)
            {
                // Level N opens when LevelStatus is at least N - 1. GetInt returns 0 for a missing
                // key, so level 1 is open by default.
                if (PlayerPrefs.GetInt("LevelStatus")>=0)
                {
                    if (GUI.Button(new Rect((Screen.width * (moveCaution-0.06f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[27]))
                    {
                        // Shows the spinner and calls destroyBanner on the object named
                        // AdCallerObject before loading; if Find returns null, this line throws
                        // and the load does not happen.
                        Load();
                        GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();                        
                        // Level N loads the menu's build index plus N, so the level scenes must
                        // follow the menu in build order. With the menu at index 0, level 3 loads
                        // index 3.
                        Application.LoadLevel(Application.loadedLevel + 1);
                    }
                }
                else
                {                
                    // A locked level flashes: the texture shows until Blink hides it 0.7 seconds
                    // later, and BlinkTrue brings it back 0.3 seconds after that, when the next
                    // call schedules a new cycle.
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect((Screen.width * (moveCaution+0.05f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.1)), locked);
                        // Without this guard, every GUI call during the 0.7 seconds would queue
                        // another Blink.
                        if(once)
                        {
                            Invoke("Blink", 0.7f);
                            once =false;
                        }
                    }
                        
                }
            }


            if(level2)
            {
                // Levels 2 to 4 also ease moveCaution here, as well as at the top of OnGUI, so
                // their play button takes two steps per call.
                moveCaution = Mathf.Lerp(moveCaution, 0.4f, 1.5f * Time.smoothDeltaTime); 
                if (PlayerPrefs.GetInt("LevelStatus")>=1)
                {
                    if (GUI.Button(new Rect((Screen.width * (moveCaution-0.01f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();                        
                        Application.LoadLevel(Application.loadedLevel + 2);
                    }
                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect((Screen.width * (moveCaution + 0.05f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.1)), locked);
                        if(once)
                        {
                            Invoke("Blink", 0.7f);
                            once =false;
                        }
                    }
                        
                }
            }
            if(level3)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.4f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus")>=2)
                {
                    if (GUI.Button(new Rect((Screen.width * (moveCaution-0.01f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();                        
                        Application.LoadLevel(Application.loadedLevel + 3);
                    }
                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect((Screen.width * (moveCaution + 0.05f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.1)), locked);
                        if(once)
                        {
                            Invoke("Blink", 0.7f);
                            once =false;
                        }
                    }
                        
                }
            }
            if(level4)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.4f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus")>=3)
                {
                    if (GUI.Button(new Rect((Screen.width * (moveCaution-0.01f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();                        
                        Application.LoadLevel(Application.loadedLevel + 4);
                    }
                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect((Screen.width * (moveCaution + 0.05f)), (float)(Screen.height * 0.5), (float)(Screen.width * 0.3), (float)(Screen.height * 0.1)), locked);
                        if(once)
                        {
                            Invoke("Blink", 0.7f);
                            once =false;
                        }
                    }
                        
                }
            }
        }

        // The quit dialog forces the other panels off and returns early, so the warning textures
        // below are not drawn while it shows.
        if(isQuit)
        {
            levelScreen = false;
            issetting = false;
            moveExit = Mathf.Lerp(moveExit, 0, 1.5f * Time.smoothDeltaTime);
            if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.3), (float)(Screen.width * 0.4), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[9]))
                    {
                        // In the editor this call does nothing; in a built player it closes the
                        // application.
                        Application.Quit();
                    }
            if (GUI.Button(new Rect((Screen.width * 0), (float)(Screen.height * 0.48), (float)(Screen.width * 0.362), (float)(Screen.height * 0.18)), string.Empty, guiSkin.customStyles[10]))
                    {
                        // Cancel resets all offsets, movedetails included, and returns to the main
                        // menu because levelScreen was already cleared above.
                        moveit = -0.3f;
                        moveLevels = -0.3f;
                        moveCaution = 0.9f;
                        movedetails = 1.1f;
                        moveExit = -0.5f;
                        moveSetting = -0.5f;
                        moveRocket = -0.2f;
                        moveHealth = 1.1f;
                        warr1 = false;
                        warr2 = false;
                        moveRDia = 1.0f;
                        moveRGHButton = 1.035f;   
                        moveLR = 1.289f; 
                        moveLG = 1.385f; 
                        moveLH = 1.48f; 
                        moveLM = 1.691f; 
                        isQuit = false;         
                    }
            GUI.skin.button = play;
			GUILayout.Button(p);
            return;
        }
        if(warr1)
        {
            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.04f), (float)(Screen.width * 0.3), (float)(Screen.height * 0.1)), warning1);                
        }
        // If both flags are set, warning2 is drawn over warning1 in the same place.
        if(warr2)
        {
            GUI.DrawTexture(new Rect((Screen.width * 0.4f), (Screen.height * 0.04f), (float)(Screen.width * 0.3), (float)(Screen.height * 0.1)), warning2);                
        }
        
    }
    /// <summary>
    /// Hides the locked texture and re-arms once so the next visible draw can schedule the
    /// following cycle. Invoke finds Blink and BlinkTrue by name, so renaming either one stops the
    /// timer.
    /// </summary>
    void Blink()
    {
        blinking = false;
        once=true;
        Invoke("BlinkTrue", 0.3f);
    }
    void BlinkTrue()
    {
        blinking=true;
    }
    
    /// <summary>
    /// Sets the Android spinner style and starts the platform activity indicator, so a spinner
    /// shows while the level scene loads.
    /// </summary>
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);  
		Handheld.StartActivityIndicator();
    }
}
