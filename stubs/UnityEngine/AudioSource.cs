// Stand-in for Unity's UnityEngine.AudioSource (engine not available here): keeps clip, volume,
// pitch and whether it is playing, and lists the one-shot sounds played; makes no sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		private static readonly List<AudioClip> oneShots = new List<AudioClip>();

		/// <summary>The sound effects played through PlayOneShot since the last call, in order, for a host to hear.</summary>
		public static List<AudioClip> TakeOneShots()
		{
			List<AudioClip> taken = new List<AudioClip>(oneShots);
			oneShots.Clear();
			return taken;
		}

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
			if (oneShot != null)
			{
				oneShots.Add(oneShot);
			}
		}
	}
}
