using UnityEngine;

public class Strafe : MonoBehaviour {

	[SerializeField] private MoveConstantly cMoveConstantly;
	[SerializeField] private bool isBoss;
	private Boss cBoss;

	private Transform mTransform;
	[SerializeField] private float screenBoundary = 3f;

	/// <summary>
	/// Direction is picked once, from the position at instantiation. Pooled copies are created at
	/// Vector3.zero, where x &lt; 0 is false, so they start with -1.
	/// </summary>
	private void Awake () {
		mTransform = transform;

		// Check whether the enemy will be spawning on the left or right of the screen
		// and start moving in that direction.
		if (transform.position.x < 0f) {
			cMoveConstantly.SetDirection(1);
		} else {
			cMoveConstantly.SetDirection(-1);
		}

		// If this is an "isBoss" type of enemy (uses the Boss script), get that reference for later
		if (isBoss) {
			cBoss = GetComponent<Boss>();
		}
	}

	private void LateUpdate () {
		// If the enemy is outside the screen boundary, invert the direction of movement.
		if (mTransform.position.x >= screenBoundary || mTransform.position.x <= -screenBoundary) {
			cMoveConstantly.InvertHorizontalDirection();
			if (isBoss) {
				// The Boss keeps its own horizontal direction, so it is flipped too to stay in
				// step with the mover.
				cBoss.InvertHorizontalDirection();
			}
		}
	}
}
