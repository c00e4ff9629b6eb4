using UnityEngine;

public class Powerup : MonoBehaviour {

	private enum PowerupType {
		Weapon,
		Shield
	}

	[SerializeField] private PowerupType powerupType;
	[SerializeField] private Rigidbody cRigidbody;
	[SerializeField] private MoveConstantly cMoveConstantly;

	/// <summary>
	/// Awake runs once per instance, not once per pooled spawn, so only the first activation gets
	/// this automatically. Later spawns must call UsePhysicsFall or UseNormalFall themselves.
	/// </summary>
	private void Awake () {
		// The Shield, when spawned, will use physics to "fall" from the sky.
		if (powerupType == PowerupType.Shield) {
			UsePhysicsFall();
		}
	}

	public void UsePhysicsFall () {
		// Make sure physics are enabled
		if (cMoveConstantly != null) {
			cMoveConstantly.enabled = false;
		}
		cRigidbody.useGravity = true;
		cRigidbody.isKinematic = false;
	}

	/// <summary>
	/// Unlike UsePhysicsFall, this assumes cMoveConstantly is assigned.
	/// </summary>
	public void UseNormalFall () {
		// Make sure physics are disabled.
		cMoveConstantly.enabled = true;
		cRigidbody.useGravity = false;
		cRigidbody.isKinematic = true;
	}

	public void CollectPowerup () {
		if (powerupType == PowerupType.Weapon) {
			GameController.instance.CollectedPowerup();
		} else if (powerupType == PowerupType.Shield) {
			GameController.instance.CollectedShield();
		}
	}
}
