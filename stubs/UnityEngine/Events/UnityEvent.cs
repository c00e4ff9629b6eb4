// Stand-in for Unity's UnityEngine.Events.UnityEvent (engine not available here): a list of
// listeners called in order by Invoke. (The scene code adds the listeners an inspector would hold.)
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract class UnityEventBase
	{
		/// <summary>A copy whose listeners are bound to the targets that remap gives (used by Instantiate).</summary>
		internal abstract UnityEventBase CopyWith(Func<object, object> remap);
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction listener in listeners.ToArray())
			{
				listener();
			}
		}

		internal override UnityEventBase CopyWith(Func<object, object> remap)
		{
			UnityEvent copy = new UnityEvent();
			foreach (UnityAction listener in listeners)
			{
				object target = listener.Target == null ? null : remap(listener.Target);
				copy.listeners.Add(ReferenceEquals(target, listener.Target)
					? listener
					: (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, listener.Method));
			}
			return copy;
		}
	}
}
