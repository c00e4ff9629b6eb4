// Stand-in for a CodeStage Anti-Cheat Toolkit detector (plug-in not available here): once
// ObscuredPrefs has reported a saved value altered outside the game, also one reported before this
// detector existed, it invokes its event once.
using UnityEngine;
using UnityEngine.Events;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public class SavedValueAlterationDetector : MonoBehaviour
	{
		public UnityEvent detectionEvent = new UnityEvent();

		private bool fired;

		private void Update()
		{
			if (!fired && ObscuredPrefs.alterationReported)
			{
				fired = true;
				detectionEvent.Invoke();
			}
		}
	}
}
