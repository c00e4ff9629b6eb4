// Stand-in for Unity's UnityEngine.AudioSource (engine not available here): keeps clip, volume,
// pitch and whether it is playing; makes no sound.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void PlayDelayed(float delay)
		{
			Play();
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}
}
