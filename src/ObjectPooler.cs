using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide pooler. Other scripts reach it through the static reference, which is set in Awake,
/// so spawning before this Awake has run finds it null.
/// </summary>
public class ObjectPooler : MonoBehaviour {

	public static ObjectPooler reference;
	private Transform mTransform;

	private Dictionary <PoolObjectType, Queue<Poolable>> poolDictionary;

	[SerializeField] private int topUpAmount;
	[SerializeField] private Pool[] pools;

	[System.Serializable]
	public class Pool {
		public PoolObjectType objectType;
		public Poolable prefab;
		public int startSize = 10;
	}

	private void Awake () {
		reference = this;
		mTransform = transform;
		poolDictionary = new Dictionary <PoolObjectType, Queue<Poolable>>();

		// Each Pool entry needs its own objectType. A repeated type makes Dictionary.Add throw,
		// and later pools in the array are never built.
		foreach (Pool pool in pools) {
			Queue<Poolable> objectQueue = new Queue<Poolable>();

			poolDictionary.Add(pool.objectType, objectQueue);
			AddObjectsToPool(pool, objectQueue, pool.startSize);
		}
	}

	private void AddObjectsToPool (Pool pool, Queue <Poolable> queue, int numberToSpawn) {
		for (int i = 0; i < numberToSpawn; i++) {
			// Each instance is parented under the pooler, so pooled objects stay grouped under it
			// in the hierarchy.
			Poolable newObj = Instantiate(pool.prefab, Vector3.zero, Quaternion.identity, mTransform);
			newObj.SetObjectPool(this);
			// Objects go into the queue inactive and unspawned. SpawnObjectFromPool's
			// SetActive(true) and OnSpawned are the first activation they see.
			newObj.gameObject.SetActive(false);
			queue.Enqueue(newObj);
		}
	}

	// It is unusual for this to ever get called, but if it does it will mean
	// the Pooler will start taking shape. 
	private void TopUpPool (PoolObjectType objectType) {
		// Search the pools for a pool of that object type
		int poolIndex = -1;
		for (int i = 0; i < pools.Length; i++) {
			if (pools[i].objectType == objectType) {
				poolIndex = i;
				break;
			}
		}

		// If pool with object type was found, top it up.
		// If not, well, let's just log some error messages!
		if (poolIndex >= 0) {
			// If topUpAmount is zero or negative, nothing is added and the Dequeue that follows
			// throws on the empty queue.
			AddObjectsToPool(pools[poolIndex], poolDictionary[objectType], topUpAmount);
		} else {
			Debug.LogError("Tried to top up the pool but couldn't find a pool with object type " + objectType);
		}
	}

	// Pulls an object out of the poolDictionary based on the given "poolObjectType" type. 
	// From this, SetActive(true) is called, and the object is moved into world space.
	public Poolable SpawnObjectFromPool (PoolObjectType objectType, Vector3 spawnPos) {
		if (!poolDictionary.ContainsKey(objectType)) {
			Debug.LogError("<color=red><b>Pool with ObjectType " + objectType + " doesn't exist.</b></color>");
			return null;
		}

		// Topping up only happens on demand. Each empty hit adds topUpAmount more instances, and
		// they are never trimmed.
		if (poolDictionary[objectType].Count <= 0) {
			Debug.Log("<color=red><b>Tried to spawn object but pool was empty.</b></color> Consider increasing the pool start size for " + objectType);
			TopUpPool(objectType);
		}

		// Position is set before SetActive, so the object's OnEnable sees the spawn position, not
		// its old one.
		Poolable poolableObject = poolDictionary[objectType].Dequeue();
		poolableObject.transform.position = spawnPos;

		poolableObject.gameObject.SetActive(true);
		poolableObject.OnSpawned();
		return poolableObject;
	}

	// Despawns an object back into the pool to await calling an SpawnObjectFromPool() with it's corresponding 'poolObjectType'.
	// When an object is despawned, it is placed at the bottom of the corresponding object's queue, so it'll be pulled out last.
	// This is basic FIFO so we don't re-spawn objects until we've checked all objects in the pool and used them up.
	public void DespawnObjectToPool (Poolable p) {
		PoolObjectType objectType = p.GetPoolObjectType();

		if (!poolDictionary.ContainsKey(objectType)) {
			Debug.LogError("Dictionary does not contain object type " + objectType + " of poolable object " + p);
			return;
		}

		// The object is re-queued before its despawn hooks run. It becomes available again only
		// after every object queued ahead of it.
		poolDictionary[objectType].Enqueue(p);
		p.OnDespawned();
		p.gameObject.SetActive(false);
	}
}
