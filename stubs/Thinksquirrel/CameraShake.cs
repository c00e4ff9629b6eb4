// Stand-in for Thinksquirrel's CameraShake component (plug-in not available here): on the camera,
// moves its transform to random offsets around its rest position for a number of shakes, then
// puts it back. It does not rotate the camera; direction, curviness and snap back are accepted but
// not used (the camera always returns to rest).
using UnityEngine;

namespace Thinksquirrel.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		public enum ShakeType
		{
			CameraMatrix
		}

		private static readonly System.Random random = new System.Random();

		private bool shaking;
		private Vector3 restPosition;
		private int shakesLeft;        // 0: until cancelled
		private Vector3 amount;
		private float distance;
		private float speed;
		private float decay;
		private float progress;        // fraction of the current shake done

		/// <summary>Starts a default shake on every active CameraShake.</summary>
		public static void ShakeAll()
		{
			foreach (CameraShake shake in FindObjectsOfType<CameraShake>())
				shake.Shake(ShakeType.CameraMatrix, 2, new Vector3(1f, 1f, 0f), new Vector3(1f, 1f, 1f), 0.1f, 50f, 0.2f, 0f, true);
		}

		/// <summary>Stops every active CameraShake and puts its camera back.</summary>
		public static void CancelAllShakes()
		{
			foreach (CameraShake shake in FindObjectsOfType<CameraShake>())
				shake.CancelShake();
		}

		/// <summary>
		/// Shakes `count` times (0: until cancelled), each shake an offset of up to amount * distance,
		/// going out and back at `speed` units a second; distance shrinks by `decay` (0..1) a shake.
		/// </summary>
		public void Shake(ShakeType type, int count, Vector3 amount, Vector3 direction, float distance,
			float speed, float decay, float curviness, bool snapBack)
		{
			if (!shaking)
				restPosition = transform.localPosition;
			shaking = true;
			shakesLeft = count;
			this.amount = amount;
			this.distance = distance;
			this.speed = speed;
			this.decay = decay;
			progress = 0f;
			MoveToNewOffset();
		}

		public void CancelShake()
		{
			if (!shaking)
				return;
			shaking = false;
			transform.localPosition = restPosition;
		}

		private void Update()
		{
			if (!shaking)
				return;
			float length = 2f * distance / speed;
			progress += length > 0f ? Time.deltaTime / length : 1f;
			while (progress >= 1f && shaking)
			{
				progress -= 1f;
				distance *= 1f - decay;
				if (shakesLeft > 0 && --shakesLeft == 0 || distance < 0.0001f)
					CancelShake();
			}
			if (shaking)
				MoveToNewOffset();
		}

		private void MoveToNewOffset()
		{
			Vector3 offset = new Vector3(amount.x * Next(), amount.y * Next(), amount.z * Next());
			transform.localPosition = restPosition + offset * distance;
		}

		private static float Next() => (float)(random.NextDouble() * 2.0 - 1.0);
	}
}
