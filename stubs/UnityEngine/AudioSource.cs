// Stand-in for Unity's UnityEngine.AudioSource (engine not available here): keeps clip, volume,
// pitch, whether it is playing and the last one-shot sound it was given; makes no sound.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		/// <summary>The last sound effect played through PlayOneShot, for a host or test to hear.</summary>
		public AudioClip lastOneShot { get; private set; }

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
			lastOneShot = oneShot;
		}
	}
}
