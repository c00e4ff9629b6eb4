// Stand-in for Unity's UnityEngine.Animation (engine not available here): remembers the clip played.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		internal string played;

		public void Play()
		{
			played = "";
		}

		public void Play(string clipName)
		{
			played = clipName;
		}
	}
}
