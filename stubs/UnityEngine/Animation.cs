// Stand-in for Unity's UnityEngine.Animation (engine not available here): takes the calls the code
// makes; animates nothing.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		public void Play()
		{
		}

		public void Play(string clipName)
		{
		}
	}
}
