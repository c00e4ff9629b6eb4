using UnityEngine;

/// <summary>
/// Plain PlayerPrefs settings. Mobile platforms use auto-rotation; other platforms use fullscreen
/// and TATE. Volume, music and quit bindings apply everywhere.
/// </summary>
public class Preferences : MonoBehaviour {

	// Main preferences script. Loads prefs saved locally or reset pref values if necessary


	// Single instance approach to jump straight to the preferences
	public static Preferences instance;


    //=========================
    // BACKING FIELDS
    //=========================

	private bool settingFullScreen;
	/// <summary>
	/// A raw int, stored under "PrefTATE" and read only on non-mobile platforms.
	/// </summary>
	private int settingTATE;
    private bool settingAutoRotation = true;
	/// <summary>
	/// Volume steps: 0 is mute, 1 is half, and anything else is full.
	/// </summary>
	private int settingVolume = 2;
	private int settingJukebox = 1;

	[HideInInspector]
	public string settingQuitKey = "Escape";
	[HideInInspector]
	public string settingQuitJoystick = "JoystickButton7";

    private string defaultQuitKey = "Escape";
    private string defaultQuitJoystick = "JoystickButton7";


	// The biggest resolution is used for fullscreen. Small is used for windowed mode (mobile ratios so it runs a little faster in the editor)
	private int screenSizeWidth = 1920;
	private int screenSizeHeight = 1080;
	private int resolutionWidthSmall = 405;
	private int resolutionHeightSmall = 720;

    // ==========
    // INITIALISE
    // ==========

    public void InitialisePreferences(Platform platform)
    {
		// Single instance
		instance = this;

		// Differentiate between full screen and windowed mode for PC
		if (platform == Platform.MobileStandalone || platform == Platform.MobileStore)
		{
			screenSizeWidth = Screen.width;
			screenSizeHeight = Screen.height;

            // Defaults to 1, enabled. A stored value other than 0 or 1 leaves the field at its
            // initial true.
            int autoRotationSetting = PlayerPrefs.GetInt("PrefAutoRotation", 1);

            // 1 means enabled
            if( autoRotationSetting == 1)
            {
                settingAutoRotation = true;
            }
            else if( autoRotationSetting == 0)
            {
                settingAutoRotation = false;
            }

            ApplyAutoRotationSetting();
        }
		else
		{
        	// The fullscreen state is taken from the current window rather than from prefs;
        	// SetFullScreenSetting never saves it.
        	settingFullScreen = Screen.fullScreen; // hack fix since unity screen doesn't set correctly on frame one.
			Resolution[] res = Screen.resolutions;
			// Takes the last entry of Screen.resolutions as the fullscreen size. An empty array
			// would throw here.
			screenSizeWidth = res[res.Length-1].width;
			screenSizeHeight = res[res.Length-1].height;

            // Only used for PC
			settingTATE = PlayerPrefs.GetInt("PrefTATE",0);
		}

		// Other settings
		settingVolume = PlayerPrefs.GetInt("PrefVolume", 2);
		// Volume is applied on load. The music setting is only applied when it is changed later
		// through SetJukeboxSetting.
		ApplyVolumeSetting ();
		settingJukebox = PlayerPrefs.GetInt("PrefMusic", 1);

		// Game input settings
		settingQuitKey = PlayerPrefs.GetString("PrefInputQuitKey", defaultQuitKey);
		settingQuitJoystick = PlayerPrefs.GetString("PrefInputQuitJoystick", defaultQuitJoystick);
	}


    //=========================
    // PUBLIC FUNCTIONS AND METHODS
    //=========================

    public void DeleteKeyIfItExists(string keyName, bool isObscured)
	{
		if(!isObscured)
		{
		    // Checking HasKey first keeps the log message to keys that actually existed.
		    if(PlayerPrefs.HasKey(keyName))
			{
				PlayerPrefs.DeleteKey(keyName);
				Debug.Log("Deleted PlayerPrefs key: " + keyName);
			}
		}	
	    else
		{
		    if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey(keyName))
			{
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey(keyName);
				Debug.Log("Deleted ObscuredPrefs key: " + keyName);
			}
		}	
	}

	public void SetPlayerPrefString(string keyName, string newValue, bool isObscured)
	{
		if(!isObscured)
		{
			PlayerPrefs.SetString(keyName, newValue);
			Debug.Log("Changed PlayerPref key \"" + keyName + "\" to " + newValue);
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString(keyName, newValue);
			Debug.Log("Changed ObscuredPrefs key \"" + keyName + "\" to " + newValue);
		}
	}

	public void DeleteAllPreferences()
	{
		// Clears every PlayerPrefs key, including the ones ObscuredPrefs stores through it. The
		// in-memory fields here are not reset.
		PlayerPrefs.DeleteAll();
	}

	public int GetVolumeSetting()
	{
		return settingVolume;
	}

	public int GetJukeboxSetting()
	{
		return settingJukebox;
	}

	public bool GetFullScreenSetting()
	{
		return settingFullScreen;
	}

    public bool GetAutoRotationSetting()
    {
        return settingAutoRotation;
    }

    public int GetTATESetting()
	{
		return settingTATE;
	}

	public void SetVolumeSetting (int value)
	{
		settingVolume = value;
		PlayerPrefs.SetInt("PrefVolume", settingVolume);

		ApplyVolumeSetting ();
	}

	public void SetJukeboxSetting (int value)
	{
		settingJukebox = value;
		PlayerPrefs.SetInt("PrefMusic", settingJukebox);

		ApplyJukeboxSetting ();
	}

	public void SetFullScreenSetting (int value)
	{
		// Any positive value means on.
		if (value <= 0) 
			settingFullScreen = false; 
		else 
			settingFullScreen = true;

		ApplyFullScreenSetting ();
	}

    public void SetAutoRotationSetting(int value)
    {       
        if (value <= 0) 
            settingAutoRotation = false; 
        else 
            settingAutoRotation = true;
        
        // The raw value is stored, so a stored 2 enables rotation now but on reload matches
        // neither branch and keeps the default true.
        PlayerPrefs.SetInt("PrefAutoRotation", value);

        ApplyAutoRotationSetting ();
        BorderArtworkManager.instance.SetAutoRotationSetting(settingAutoRotation);
    }

    public void SetTATESetting(int value)
	{
		// Takes effect only through readers of GetTATESetting; nothing is applied here.
		PlayerPrefs.SetInt("PrefTATE", value);
		settingTATE = value; 
	}

	public void SetQuitKeySettingKey(string value)
	{
		settingQuitKey = value;
		SetPlayerPrefString("PrefInputQuitKey", value, false);
	}

	public void SetQuitKeySettingJoystick(string value)
	{
		settingQuitJoystick = value;
		SetPlayerPrefString("PrefInputQuitJoystick", value, false);
	}

    //=========================
    // PRIVATE FUNCTIONS AND METHODS
    //=========================

	private void ApplyVolumeSetting()
	{
		if( settingVolume == 0)
		{
			AudioListener.volume = 0f;
		}
		else if(settingVolume == 1)
		{
			AudioListener.volume = 0.5f;
		}
		else
		{
			// Covers 2 and any out-of-range value.
			AudioListener.volume = 1f;
		}	
	}

	private void ApplyJukeboxSetting ()
	{
		Jukebox.reference.SetJukebox(settingJukebox);
	}

	private void ApplyFullScreenSetting ()
	{
        int width;
        int height;

        // NOTE: Changed 'Screen.width' to the 'screenSizeWidth' field we've stored earlier, to stop the possiblity that we have the wrong value for this at an inopportune moment
        if (settingFullScreen)
        {
            // Uses the size captured in InitialisePreferences, so fullscreen is always requested
            // at that resolution.
            width = screenSizeWidth;
            height = screenSizeHeight;
        }
        else
        {
            // The windowed size is a fixed 405x720 portrait window.
            width = resolutionWidthSmall;
            height = resolutionHeightSmall;
        }

        Screen.SetResolution(width, height,settingFullScreen);

		// In fullscreen, we want to play the game with the full art completely unobscured
		BorderArtworkManager.instance.SetFullArtworkEnabled(settingFullScreen); 
	}


    private void ApplyAutoRotationSetting()
    {
        // All four orientations follow the single setting together.
        Screen.autorotateToPortrait = settingAutoRotation;
        Screen.autorotateToPortraitUpsideDown = settingAutoRotation;
        Screen.autorotateToLandscapeLeft = settingAutoRotation;
        Screen.autorotateToLandscapeRight = settingAutoRotation;
    }
}
