using UnityEngine;

/*
**
**	This is the sound effect manager that is accessed via static methods.
**
**	Setup to take in AudioClips, both normal (full volume) and ducked (quieter sound FX such as jetpack and low ammo)
**	You can also pass in a pitch variance if you'd like one.
**
*/

public class AudioPlayer : MonoBehaviour
{
	public static AudioPlayer instance;
	
	[SerializeField] private AudioSource cAudioSourceNormal;
	[SerializeField] private AudioSource cAudioSourceDucked;
	[SerializeField] private AudioSource cAudioSourceSpeech;

	[Header("Common AudioClips")]
	public AudioClip menuMove;
	public AudioClip menuSelect;
	public static float defaultPitchVariance = 0.1f;
	
	[SerializeField] private float speechPitchVariance = 0.1f;
	
	
	void Awake()
	{
		instance = this;
	}


	public static void PlaySoundEffectNormal(AudioClip clip, float pitchVariance = 0f)
	{
		// A variance of v gives a pitch in the range [1-v, 1+v]. With v at 0, the pitch stays at
		// 1.
		float randomPitch = 1f + Random.Range(-pitchVariance, pitchVariance);
		instance.cAudioSourceNormal.pitch = randomPitch;
		// PlayOneShot lets overlapping clips share one source. The pitch set above also applies to
		// any clip still playing on that source.
		instance.cAudioSourceNormal.PlayOneShot(clip);
	}

	public static void PlaySoundEffectDucked(AudioClip clip, float pitchVariance = 0f)
	{
		float randomPitch = 1f + Random.Range(-pitchVariance, pitchVariance);
		instance.cAudioSourceDucked.pitch = randomPitch;
		instance.cAudioSourceDucked.PlayOneShot(clip);
	}

	public static void PlaySoundEffectSpeech(AudioClip clip)
	{
		// Speech always uses the serialized variance. Callers cannot pass their own.
		float randomPitch = 1f + Random.Range(-instance.speechPitchVariance, instance.speechPitchVariance);
		instance.cAudioSourceSpeech.pitch = randomPitch;
		instance.cAudioSourceSpeech.PlayOneShot(clip);
	}
}
