// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (engine not available here): the selected
// UI object; selecting sends OnDeselect to the old and OnSelect to the new object's handlers; each
// frame it lets the StandaloneInputModule on its object process input.
using System;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }

		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected)
		{
			if (selected == currentSelectedGameObject)
			{
				return;
			}
			GameObject previous = currentSelectedGameObject;
			currentSelectedGameObject = selected;
			BaseEventData data = new BaseEventData(this);
			Execute<IDeselectHandler>(previous, h => h.OnDeselect(data));
			Execute<ISelectHandler>(selected, h => h.OnSelect(data));
		}

		/// <summary>Calls the handler on each active, enabled component of the object that has it.</summary>
		internal static void Execute<T>(GameObject target, Action<T> handle)
		{
			if (target == null || !target.activeInHierarchy)
			{
				return;
			}
			foreach (T handler in target.GetComponents<T>())
			{
				if (!(handler is Behaviour behaviour) || behaviour.isActiveAndEnabled)
				{
					handle(handler);
				}
			}
		}

		private void OnEnable()
		{
			current = this;
		}

		private void OnDisable()
		{
			if (current == this)
			{
				current = null;
			}
		}

		private void Update()
		{
			StandaloneInputModule module = GetComponent<StandaloneInputModule>();
			if (current == this && module != null && module.enabled)
			{
				module.Process(this);
			}
		}
	}
}
