// Stand-in for Unity's UnityEngine.Time (engine not available here): the Engine's fixed 0.02 s frames.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}
}
