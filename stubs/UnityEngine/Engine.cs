// Stand-in for the Unity player loop (engine not available here): keeps every GameObject and
// MonoBehaviour in creation order, sends the life-cycle messages, and runs frames for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		private static int wakeSuppressed;

		public static bool QuitRequested { get; internal set; }

		internal static int frameCount;

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			frameCount++;
			// Time advances by exactly FrameTime each frame (frame 50 gives 1.0 second), not by
			// the real clock that Unity reads, so the same run of frames always gives the same
			// times.
			Time.time = (float)(frameCount * (double)FrameTime);
			Time.deltaTime = FrameTime;
			Input.BeginFrame();

			RunStarts();
			foreach (MonoBehaviour behaviour in Running())
			{
				Message.Send(behaviour, "Update");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.coroutines.Count > 0 && !behaviour.destroyed)
				{
					foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
					{
						coroutine.Tick();
					}
					behaviour.coroutines.RemoveAll(c => c.done);
				}
			}
			foreach (MonoBehaviour behaviour in Running())
			{
				Message.Send(behaviour, "LateUpdate");
			}
			// The physics step runs after LateUpdate, whereas Unity runs its physics step and
			// trigger messages before Update in each frame.
			Physics.Simulate();

			DestroyPending();
			SceneManager.LoadPending();
		}

		/// <summary>Runs frames for the given number of seconds, stopping early when quit is requested.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 0.0001);
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Step();
			}
		}

		/// <summary>Destroys every object and clears all engine state except scene registrations.</summary>
		public static void Reset()
		{
			foreach (GameObject root in Roots())
			{
				DestroyNow(root);
			}
			objects.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			wakeSuppressed = 0;
			frameCount = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Input.Reset();
			Resources.ClearCache();
			PlayerPrefs.Forget();
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.alterationReported = false;
			EventSystem.current = null;
			Screen.Reset();
			AudioListener.volume = 1f;
			AudioSource.TakeOneShots();
			SceneManager.Reset();
			Physics.Reset();
			QuitRequested = false;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Register(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				behaviours.Add(behaviour);
			}
		}

		/// <summary>While suppressed (scene building, cloning), new and changed objects are not woken.</summary>
		internal static void SuppressWake(bool suppress)
		{
			wakeSuppressed += suppress ? 1 : -1;
		}

		/// <summary>Wakes every active object not yet woken, in creation order.</summary>
		internal static void WakeAll()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				Refresh(behaviour);
			}
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			if (wakeSuppressed > 0)
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				RefreshComponent(component);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				RefreshHierarchy(child.gameObject);
			}
		}

		internal static void RefreshComponent(Component component)
		{
			if (wakeSuppressed == 0 && component is MonoBehaviour behaviour)
			{
				Refresh(behaviour);
			}
		}

		/// <summary>Sends Awake, OnEnable or OnDisable as the behaviour's object and enabled state now require.</summary>
		private static void Refresh(MonoBehaviour behaviour)
		{
			if (behaviour.destroyed)
			{
				return;
			}
			if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.awoken = true;
				Message.Send(behaviour, "Awake");
			}
			bool shouldBeEnabled = behaviour.awoken && behaviour.isActiveAndEnabled;
			if (shouldBeEnabled && !behaviour.enableSent)
			{
				behaviour.enableSent = true;
				Message.Send(behaviour, "OnEnable");
			}
			else if (!shouldBeEnabled && behaviour.enableSent)
			{
				behaviour.enableSent = false;
				Message.Send(behaviour, "OnDisable");
			}
			if (!behaviour.gameObject.activeInHierarchy)
			{
				behaviour.StopAllCoroutines();
			}
		}

		private static void RunStarts()
		{
			bool startedAny = true;
			while (startedAny)
			{
				startedAny = false;
				foreach (MonoBehaviour behaviour in behaviours.ToArray())
				{
					if (behaviour.awoken && !behaviour.started && !behaviour.destroyed && behaviour.isActiveAndEnabled)
					{
						behaviour.started = true;
						startedAny = true;
						if (Message.Send(behaviour, "Start") is IEnumerator routine)
						{
							behaviour.StartCoroutine(routine);
						}
					}
				}
			}
		}

		/// <summary>The behaviours that get Update and LateUpdate now.</summary>
		private static IEnumerable<MonoBehaviour> Running()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && !behaviour.destroyed && behaviour.isActiveAndEnabled)
				{
					yield return behaviour;
				}
			}
		}

		internal static List<Object> FindActive(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component component in go.components)
				{
					if (!component.destroyed && type.IsInstanceOfType(component))
					{
						found.Add(component);
					}
				}
			}
			return found;
		}

		internal static IEnumerable<GameObject> Roots()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null)
				{
					yield return go;
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		private static void DestroyPending()
		{
			List<KeyValuePair<Object, float>> due = pendingDestroys.FindAll(p => p.Value <= Time.time + 0.0001f);
			pendingDestroys.RemoveAll(p => p.Value <= Time.time + 0.0001f);
			foreach (KeyValuePair<Object, float> pending in due)
			{
				DestroyNow(pending.Key);
			}
		}

		/// <summary>Destroys at once: a GameObject with its children, a component alone, any other object by marking it.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				go.transform.Detach();
				List<GameObject> hierarchy = new List<GameObject>();
				CollectHierarchy(go, hierarchy);
				foreach (GameObject member in hierarchy)
				{
					foreach (Component component in member.components.ToArray())
					{
						DestroyComponent(component);
					}
					member.destroyed = true;
				}
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component component && !(component is Transform))
			{
				// A Transform passed to DestroyNow is skipped without any message, whereas Unity
				// logs an error saying a Transform cannot be destroyed.
				DestroyComponent(component);
				component.gameObject.components.Remove(component);
			}
			else if (!(obj is Component))
			{
				obj.destroyed = true;
			}
		}

		private static void DestroyComponent(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				if (behaviour.enableSent)
				{
					behaviour.enableSent = false;
					Message.Send(behaviour, "OnDisable");
				}
				behaviour.StopAllCoroutines();
				if (behaviour.awoken)
				{
					Message.Send(behaviour, "OnDestroy");
				}
				behaviours.Remove(behaviour);
			}
			component.destroyed = true;
		}

		private static void CollectHierarchy(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children)
			{
				CollectHierarchy(child.gameObject, into);
			}
		}
	}
}
