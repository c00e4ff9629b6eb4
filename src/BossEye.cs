using UnityEngine;

/// <summary>
/// One of the boss's eyes. Its ObjectDeath calls DamageEye when a bullet hits it, and every hit
/// drops a weapon powerup: with the powerup spawner stopped for the boss fight, this is how the
/// player powers up to the hyperdrive that ends the fight.
/// </summary>
public class BossEye : MonoBehaviour {

	[SerializeField] private Powerup powerupPrefab;

	public void DamageEye () {
		Instantiate(powerupPrefab, transform.position, Quaternion.identity);
	}
}
