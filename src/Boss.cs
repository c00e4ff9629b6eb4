using UnityEngine;

/// <summary>
/// The boss of a boss sector. EnemySpawner instantiates it above the screen; it flies down to its
/// resting height while its Strafe and MoveConstantly carry it from side to side, then spawns an
/// enemy through EnemySpawner.SpawnFromBoss every interval given by SetSpeed. Its BossEye children
/// drop weapon powerups when shot, and GameController kills it when the player reaches hyperdrive.
/// </summary>
public class Boss : MonoBehaviour {

	[SerializeField] private float restPosY = 4.5f;
	[SerializeField] private float entrySpeed = 2.5f; // Units per second
	// Enemies come out below the boss, on the side it is moving towards.
	[SerializeField] private Vector3 enemySpawnOffset = new Vector3(0.5f, -1f, 0f);
	[SerializeField] private Transform deathEffectPrefab;

	private Transform mTransform;
	private float delayBetweenEnemies = 1f;
	private float nextSpawnTime;
	private int horizontalDirection;
	private bool arrived;

	private void Awake () {
		mTransform = transform;
		// Same rule as Strafe uses to pick the mover's first direction.
		if (mTransform.position.x < 0f) {
			horizontalDirection = 1;
		} else {
			horizontalDirection = -1;
		}
	}

	private void Start () {
		Jukebox.reference.PlayBoss();
	}

	/// <summary>
	/// Sets the delay between the enemies it spawns, e.g. the sector's delay between enemies.
	/// </summary>
	public void SetSpeed (float delay) {
		delayBetweenEnemies = delay;
	}

	public void InvertHorizontalDirection () {
		horizontalDirection = -horizontalDirection;
	}

	private void Update () {
		if (!arrived) {
			mTransform.position += new Vector3(0f, -entrySpeed * GameSpeed.gameScaledDeltaTime, 0f);
			if (mTransform.position.y <= restPosY) {
				mTransform.position = new Vector3(mTransform.position.x, restPosY, mTransform.position.z);
				arrived = true;
				nextSpawnTime = Time.time + delayBetweenEnemies;
			}
		} else if (Time.time >= nextSpawnTime) {
			Vector3 offset = new Vector3(enemySpawnOffset.x * horizontalDirection, enemySpawnOffset.y, 0f);
			EnemySpawner.instance.SpawnFromBoss(mTransform.position + offset);
			nextSpawnTime = Time.time + delayBetweenEnemies;
		}
	}

	public void KillBoss () {
		if (deathEffectPrefab != null) {
			Instantiate(deathEffectPrefab, mTransform.position, Quaternion.identity);
		}
		Destroy(gameObject);
	}
}
