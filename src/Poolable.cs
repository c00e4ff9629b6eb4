using UnityEngine;

/// <summary>
/// Base for anything the pooler manages. poolObjectType must match an entry in the pooler's Pool
/// list or despawning logs an error and leaves it active.
/// </summary>
public class Poolable : MonoBehaviour {

	protected ObjectPooler pool;
	[SerializeField] private PoolObjectType poolObjectType;
	private bool spawned;

	public void SetObjectPool (ObjectPooler op) {
		// Only ObjectPooler sets this, when it creates the instance, so ReturnToPool relies on the
		// object coming from the pooler.
		pool = op;
	}

	public virtual void OnSpawned () {
		// "Spawned" should always be false at this point. If it's true, something has gone wrong.
		if (spawned) {
			Debug.LogError(gameObject.name + " - already spawned");
		}
		// The flag only feeds these log checks; it never blocks a spawn or despawn.
		spawned = true;
	}

	public virtual void OnDespawned () {
		// "Spawned" should always be true at this point. If it's false, something has gone wrong.
		if (!spawned) {
			Debug.LogError(gameObject.name + " - already despawned");
		}
		spawned = false;
	}

	public virtual void ReturnToPool () {
		pool.DespawnObjectToPool(this);
	}

	public PoolObjectType GetPoolObjectType () {
		return poolObjectType;
	}
}
