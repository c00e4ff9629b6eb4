// Stand-in for Unity's UnityEngine.EventSystems.EventTrigger (engine not available here): receives
// every UI event through virtual methods for a subclass to override. (The stand-in sends only
// select, deselect, move and submit; the pointer ones are there to be overridden.)
namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour, ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler
	{
		public virtual void OnSelect(BaseEventData eventData)
		{
		}

		public virtual void OnDeselect(BaseEventData eventData)
		{
		}

		public virtual void OnMove(AxisEventData eventData)
		{
		}

		public virtual void OnSubmit(BaseEventData eventData)
		{
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
		}
	}
}
