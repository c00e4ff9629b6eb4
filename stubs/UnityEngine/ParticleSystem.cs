// Stand-in for Unity's UnityEngine.ParticleSystem (engine not available here): only whether it plays;
// with no particles drawn, a stopped system is no longer alive.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		private bool playing;

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Clear()
		{
		}

		public bool IsAlive()
		{
			return playing;
		}
	}
}
