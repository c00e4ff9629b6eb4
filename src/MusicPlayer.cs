/*
 * Plays the clip given to Initialise and tracks whether it is Stopped, Playing or Paused, so a
 * repeated Play, Pause or FadeIn does nothing. Fades run as coroutines that step the volume each
 * frame and set the final state when they finish. Play and FadeIn cancel any running fade first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
	enum MusicState
	{
		Stopped,
		Playing,
		Paused
	}

	[SerializeField] AudioSource cAudioSource = null;

	MusicState musicState;

	AudioClip music;

	public void Initialise(AudioClip musicTrack)
	{
		music = musicTrack;
		cAudioSource.clip = music;
		musicState = MusicState.Stopped;
	}

	public void Play(float playDelay = 0)
	{
		if(musicState != MusicState.Playing)
		{
			// A fade-out still running would stop the music again, so it is cancelled.
			StopAllCoroutines();
			cAudioSource.volume = 1.0f;

			if (playDelay > 0)
            {
				cAudioSource.PlayDelayed(playDelay);
            }
            else
            {
				cAudioSource.Play();
			}

			musicState = MusicState.Playing;
		}
	}

	public void Pause()
	{
		if(musicState != MusicState.Paused)
		{
			cAudioSource.Pause();
			musicState = MusicState.Paused;
		}
	}

	public void FadeOut(float duration, bool keepPositionOnResume)
	{
		// Paused keeps the playback position for a later resume; Stopped rewinds. The state is the
		// target at once, so a Play or FadeIn during the fade takes over from it.
		musicState = keepPositionOnResume ? MusicState.Paused : MusicState.Stopped;
		StartCoroutine(FadeVolumeOverTime(0, duration, musicState));
		return;
	}

	public void FadeIn(float duration)
	{
		// The volume isn't reset here, so the fade starts from its current level, for example 0
		// after a finished fade-out.
		if(musicState != MusicState.Playing)
		{
			StopAllCoroutines();
			cAudioSource.clip = music;
			StartCoroutine(FadeVolumeOverTime(1, duration, MusicState.Playing));
		}
	}

	public void Stop()
	{
		cAudioSource.Stop();
		musicState = MusicState.Stopped;
	}

	IEnumerator FadeVolumeOverTime(float fadeToVolume, float duration, MusicState targetState)
	{
		if(targetState == MusicState.Playing)
		{
			musicState = MusicState.Playing;
			cAudioSource.Play();
		}

		float fadeTime = 0.0f;
		float startVolume = cAudioSource.volume;
		while(fadeTime < duration)
		{
			// For example, with a duration of 2 and 0.5 seconds elapsed, t is 0.25. With a
			// duration of zero or less the loop is skipped and the volume jumps straight to the
			// target.
			float t = fadeTime / duration;
			cAudioSource.volume = Mathf.Lerp(startVolume, fadeToVolume, t);
			fadeTime += Time.deltaTime;
			yield return null;
		}

		cAudioSource.volume = fadeToVolume;

		// Playing needs no step here because it already started before the loop.
		switch (targetState)
		{
			case MusicState.Stopped:
				musicState = MusicState.Stopped;
				cAudioSource.Stop();
				break;

			case MusicState.Paused:
				musicState = MusicState.Paused;
				cAudioSource.Pause();
				break;
		}
	}

}
