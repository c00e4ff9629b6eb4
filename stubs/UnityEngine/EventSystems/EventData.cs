// Stand-in for Unity's UnityEngine.EventSystems event data (engine not available here): what a UI
// event handler receives; a move carries its direction.
namespace UnityEngine.EventSystems
{
	public enum MoveDirection
	{
		Left,
		Up,
		Right,
		Down,
		None
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class AxisEventData : BaseEventData
	{
		public AxisEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		public MoveDirection moveDir { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}
}
