using UnityEngine;
using DG.Tweening;

/*
**
**	This is the the jukebox. One jukebox assigned to each game scene.
**
**	Setup to play a main track (set loop setting to true and on with an appropiate song for the track you want to play)
**	and boss track (set loop to false and off until you need the sound to trigger)
**
**	This script utilises the MusicPlayer script so you can use easings, volume settings and audio loops on track changes.
**
*/

public class Jukebox : MonoBehaviour
{
	public static Jukebox reference;
	public bool preventPlayIfAttractModeMuted;
	
	[SerializeField] private float delayBeforeMusic;

	[Header("Music Tracks")]
	
	[SerializeField] private AudioClip music;
	[SerializeField] private AudioClip bossMusic;

	int currentSetting = 1;

	[Header("Sources")]
	
	[SerializeField] private MusicPlayer cMusicPlayerMain;
	[SerializeField] private MusicPlayer cMusicPlayerBoss;
	
	[SerializeField] private bool playOnStart = true;



	void Start()
	{
		// The reference is set in Start, not Awake, so code that runs in Awake cannot use
		// Jukebox.reference yet.
		reference = this;
		currentSetting = Preferences.instance.GetJukeboxSetting();
		
		// With the setting at 0, the players are never initialised. Switching to 1 later with
		// SetJukebox plays a player that Start never initialised.
		if (currentSetting > 0)
		{
			cMusicPlayerMain.Initialise(music);
			cMusicPlayerBoss.Initialise(bossMusic);

			if (playOnStart)
				PlayMain(delayBeforeMusic);
		}
	}
	
	/// <summary>
	/// Accepts only 0 (off) and 1 (play main). Other values are kept as the setting but only logged
	/// as errors.
	/// </summary>
	public void SetJukebox(int newState)
	{
		currentSetting = newState;
		switch (currentSetting)
		{
			case 1 :
				PlayMain(0f);
				break;
			
			case 0 : 
				StopAll(0f);
				break;
			
			default :
				Debug.LogError("Unexpected value " + currentSetting + " used in Jukebox.");
			break;
		}
	}
	
	/// <summary>
	/// Playback starts after playDelay seconds, or at once when it is 0.
	/// </summary>
	public void PlayMain(float playDelay = 0f)
	{
		if (currentSetting == 0) { return; }
		
		// The second FadeOut argument is true for the main track and false for the boss track
		// everywhere here. Their meaning is set by MusicPlayer.
		cMusicPlayerMain.Play(playDelay);
	}

	public void PauseMain()
	{
		if (currentSetting == 0) { return; }
		
		cMusicPlayerMain.Pause();
	}

	public void FadeInMain(float fadeIn = 1f)
	{
		if (currentSetting == 0) { return; }
		
		cMusicPlayerMain.FadeIn(fadeIn);
	}
	
	public void FadeOutMain(float fadeOut = 1f)
	{
		if (currentSetting == 0) { return; }
		
		cMusicPlayerMain.FadeOut(fadeOut, true);
	}

	public void PlayBoss()
	{
		if (currentSetting == 0) { return; }
		cMusicPlayerBoss.Play(0f);
	}

	public void FadeOutBoss(float fadeOut = 0.5f)
	{
		if (currentSetting == 0) { return; }
		
		cMusicPlayerBoss.FadeOut(fadeOut, false);
	}
	
	public void StopAll(float fadeOut = 0f)
	{
		// Zero or a negative time stops both tracks at once. A positive time fades both out.
		if (fadeOut <= 0f)
		{
			cMusicPlayerMain.Stop();
			cMusicPlayerBoss.Stop();
		}
		else
		{
			cMusicPlayerMain.FadeOut(fadeOut, true);
			cMusicPlayerBoss.FadeOut(fadeOut, false);
		}
	}
}
