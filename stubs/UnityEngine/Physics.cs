// Stand-in for Unity's physics step (engine not available here): each frame, falling rigidbodies move,
// then every two active, enabled colliders on different objects that begin to overlap send
// OnTriggerEnter(other) to the scripts on both objects.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Physics
	{
		private const float Gravity = -9.81f;

		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Simulate()
		{
			Fall();
			SendTriggers();
		}

		internal static void Reset()
		{
			touching.Clear();
		}

		private static void Fall()
		{
			foreach (Rigidbody body in FindAll<Rigidbody>())
			{
				if (body.useGravity && !body.isKinematic)
				{
					body.velocity.y += Gravity * Time.deltaTime;
					body.transform.position += body.velocity * Time.deltaTime;
				}
				else
				{
					body.velocity = Vector3.zero;
				}
			}
		}

		private static void SendTriggers()
		{
			List<Collider> colliders = FindAll<Collider>().FindAll(c => c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					// Here any two enabled colliders on different objects count as a trigger pair.
					// In Unity, a trigger message also needs one of the two to be a trigger and
					// one to have a Rigidbody.
					if (a.gameObject != b.gameObject && a.Overlaps(b))
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				if (!touching.Contains((a, b)))
				{
					SendTrigger(a, b);
					SendTrigger(b, a);
				}
			}
			touching = now;
		}

		private static void SendTrigger(Collider receiver, Collider other)
		{
			if (receiver.destroyed || !receiver.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in receiver.GetComponents<MonoBehaviour>())
			{
				if (behaviour.awoken)
				{
					Message.Send(behaviour, "OnTriggerEnter", other);
				}
			}
		}

		private static List<T> FindAll<T>() where T : Object
		{
			return new List<T>(Object.FindObjectsOfType<T>());
		}
	}
}
