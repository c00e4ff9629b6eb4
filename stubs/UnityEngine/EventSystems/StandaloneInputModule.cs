// Stand-in for Unity's UnityEngine.EventSystems.StandaloneInputModule (engine not available here):
// turns presses of its named axes and buttons into Move and Submit events for the selected object.
namespace UnityEngine.EventSystems
{
	public class StandaloneInputModule : MonoBehaviour
	{
		public string horizontalAxis = "Horizontal";
		public string verticalAxis = "Vertical";
		public string submitButton = "Submit";
		public string cancelButton = "Cancel";

		internal void Process(EventSystem eventSystem)
		{
			int x = Input.GetAxisPress(horizontalAxis);
			int y = Input.GetAxisPress(verticalAxis);
			if (x != 0 || y != 0)
			{
				AxisEventData move = new AxisEventData(eventSystem) { moveDir = Direction(x, y) };
				EventSystem.Execute<IMoveHandler>(eventSystem.currentSelectedGameObject, h => h.OnMove(move));
			}
			if (Input.GetButtonDown(submitButton))
			{
				BaseEventData submit = new BaseEventData(eventSystem);
				EventSystem.Execute<ISubmitHandler>(eventSystem.currentSelectedGameObject, h => h.OnSubmit(submit));
			}
		}

		private static MoveDirection Direction(int x, int y)
		{
			if (x != 0)
			{
				return x > 0 ? MoveDirection.Right : MoveDirection.Left;
			}
			return y > 0 ? MoveDirection.Up : MoveDirection.Down;
		}
	}
}
