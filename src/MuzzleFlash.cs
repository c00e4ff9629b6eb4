using UnityEngine;

/// <summary>
/// The flash at the gun. PlayerWeapon enables this on each shot; it shows the SpriteRenderer on its
/// object for a moment, then disables itself, which hides it again.
/// </summary>
public class MuzzleFlash : MonoBehaviour {

	[SerializeField] private float showDuration = 0.06f;

	private SpriteRenderer cSpriteRenderer;
	private float hideTime;

	private void Awake () {
		cSpriteRenderer = GetComponent<SpriteRenderer>();
		cSpriteRenderer.enabled = false;
	}

	private void OnEnable () {
		cSpriteRenderer.enabled = true;
		hideTime = Time.time + showDuration;
	}

	private void Update () {
		if (Time.time >= hideTime) {
			enabled = false;
		}
	}

	private void OnDisable () {
		cSpriteRenderer.enabled = false;
	}
}
