// Stand-in for Unity's UnityEngine.Behaviour (engine not available here): a component that can be
// switched on and off; MonoBehaviours get OnEnable/OnDisable when that changes.
using System;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					Engine.RefreshComponent(this);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && gameObject.activeInHierarchy; }
		}
	}
}
