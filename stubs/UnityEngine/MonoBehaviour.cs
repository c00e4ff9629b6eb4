// Stand-in for Unity's UnityEngine.MonoBehaviour (engine not available here): a game script; the
// Engine sends it its messages (Awake, OnEnable, Start, Update, ...) and runs its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool enableSent;
		[NonSerialized] internal bool started;
		[NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(this, routine);
			coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in coroutines)
			{
				coroutine.Stop();
			}
			coroutines.Clear();
		}
	}
}
