// Stand-in for Unity's UnityEngine.UI.Button (engine not available here): a selectable button. A
// Submit event invokes onClick; a Move event selects the next (down/right) or previous (up/left)
// active, interactable Button in creation order.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour, IMoveHandler, ISubmitHandler
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();

		public void OnMove(AxisEventData eventData)
		{
			bool forward = eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Right;
			Button[] buttons = System.Array.FindAll(FindObjectsOfType<Button>(), b => b.enabled && b.interactable);
			int position = System.Array.IndexOf(buttons, this);
			int index = position + (forward ? 1 : -1);
			if (position >= 0 && index >= 0 && index < buttons.Length && EventSystem.current != null)
			{
				EventSystem.current.SetSelectedGameObject(buttons[index].gameObject);
			}
		}

		public void OnSubmit(BaseEventData eventData)
		{
			if (interactable)
			{
				onClick.Invoke();
			}
		}
	}
}
