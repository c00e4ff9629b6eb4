/*
 * Toggles a saved mute flag with a key or joystick press and stops or restarts the jukebox music
 * to match.
 */
using UnityEngine;

public class MuteAttractMode : MonoBehaviour
{
	public static MuteAttractMode instance;
	
	public bool muteAttractMode;
	string mutePlayerPrefKey = "MuteAttractMode";

	void Awake()
	{
		instance = this;
		
		var _mutedPrefs = PlayerPrefs.GetInt(mutePlayerPrefKey, 0);

		// Any stored value other than 1 means not muted, including a missing key, which is read as
		// 0.
		if (_mutedPrefs == 1)
			muteAttractMode = true;
		else
			muteAttractMode = false;
	}


	void Update()
	{
		if (Input.GetKeyDown("joystick button 2") || Input.GetKeyDown("m"))
		{
			ToggleMuteAttractMode();
			return;
		}
	}


	void ToggleMuteAttractMode()
	{
		muteAttractMode = !muteAttractMode;
		Debug.Log("Mute Attract Mode = " + muteAttractMode);

		int saveMute;
		if (muteAttractMode)
			saveMute = 1;
		else
			saveMute = 0;
		
		PlayerPrefs.SetInt(mutePlayerPrefKey, saveMute);
		App.SavePlayerPrefs();
		
		ToggleMusic();
	}


	void ToggleMusic()
	{
		// Unmuting plays nothing while the jukebox setting is 0, since PlayMain returns early
		// then.
		if (muteAttractMode) { Jukebox.reference.StopAll(0f);}
		else { Jukebox.reference.PlayMain(0f);}
	}
}
