using UnityEngine;

/// <summary>
/// An alien. Pooled enemies fall at their move speed and self-destruct (the EnemySuicide pool
/// effect) when they reach the bottom of the play area. The shield dropper is an Enemy too, but it
/// is instantiated rather than spawned from the pool, so it never self-destructs.
/// </summary>
public class Enemy : Poolable {

	[SerializeField] private int scoreValue = 1;
	// Downward speeds in MoveConstantly's units (per 1/50 second).
	[SerializeField] private float moveSpeed = 0.08f;
	[SerializeField] private float moveSpeedFromBoss = 0.06f;
	[SerializeField] private float selfDestructPosY = -6.5f;
	[SerializeField] private MoveConstantly cMoveConstantly;
	[SerializeField] private ObjectDeath cObjectDeath;

	private bool selfDestruct;

	public override void OnSpawned () {
		base.OnSpawned();
		// Every spawn starts with self-destruct on; EnemySpawner turns it off once the player has
		// died.
		selfDestruct = true;
	}

	private void Update () {
		if (selfDestruct && transform.position.y <= selfDestructPosY) {
			// An enemy that gets past the living ship is a miss.
			if (!GameController.instance.GetPlayerIsDead()) {
				Stats.instance.statMisses++;
			}
			ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.EnemySuicide, transform.position);
			ReturnToPool();
		}
	}

	public void SetMoveSpeed (bool fromBoss) {
		if (fromBoss) {
			cMoveConstantly.SetDownwardSpeed(-moveSpeedFromBoss);
		} else {
			cMoveConstantly.SetDownwardSpeed(-moveSpeed);
		}
	}

	public void SetMoveDirection (int direction) {
		cMoveConstantly.SetDirection(direction);
	}

	public void DisableSelfDestruct () {
		selfDestruct = false;
	}

	/// <summary>
	/// Called by this enemy's ObjectDeath, which then removes the enemy.
	/// </summary>
	public void KillEnemy (bool preventScore) {
		if (preventScore) {
			GameController.instance.KilledEnemy(0);
		} else {
			GameController.instance.KilledEnemy(scoreValue);
		}
	}

	/// <summary>
	/// Kills it through its ObjectDeath, with the same effects and removal as a bullet hit.
	/// </summary>
	public void ForceKillEnemy (bool preventScore) {
		cObjectDeath.ForceDeath(preventScore);
	}
}
