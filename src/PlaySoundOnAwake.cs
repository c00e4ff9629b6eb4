/*
 * At Start, plays its audio source and removes this component, but skips both when flagged and
 * attract mode is muted on the arcade platform.
 */
using UnityEngine;

public class PlaySoundOnAwake : MonoBehaviour
{
	[SerializeField] bool preventPlayIfAttractModeMuted = false;
	[SerializeField] AudioSource cAudioSource = null;

	void Start()
	{
		if(preventPlayIfAttractModeMuted)
		{
			if(App.GetPlatform() == Platform.Arcade && MuteAttractMode.instance != null && MuteAttractMode.instance.muteAttractMode)
			{
				return;
			}
		}

		cAudioSource.Play();
		Destroy(this);
	}
}
