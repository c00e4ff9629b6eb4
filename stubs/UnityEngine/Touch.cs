// Stand-in for Unity's UnityEngine.Touch and TouchPhase (engine not available here): a touch's phase.
namespace UnityEngine
{
	public struct Touch
	{
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
