/*
 * Drives enemy spawning on a timer. Initialise stores the wave settings and pool type,
 * StartSpawning arms the timer, and Update then spawns one pooled enemy at a random x at a fixed
 * height each time the timer passes. Kills and powerups shorten the delay in small steps, while
 * IncreaseSpawnRateMajor lowers the wave's base delay and restarts the small-step cycle.
 * SpawnFromBoss spawns at a given position with the from-boss flag, and the boss itself is
 * instantiated separately from the pool.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
    public static EnemySpawner instance;

    //STATE
    private bool isSpawning = false;
    /// <summary>
    /// Time.time at or after which Update spawns the next enemy.
    /// </summary>
    private float nextSpawnTime;
    private bool spawnedFirstEnemy = false;

    //CACHE
    private ObjectPooler objectPooler;

    //Positioning
    [Header("Positioning")]
    [SerializeField] private float maxSpawnPosX = 3.25f;
    private float spawnPosX;
    private float spawnY = 9f;
    [SerializeField] private float minimumSpawnDifference = 1.5f;
    /// <summary>
    /// Last random spawn x, used to keep consecutive spawns apart.
    /// </summary>
    private float previousSpawnX;

    //Audio
    [Header("Audio")]
    [SerializeField] private AudioClip[] spawnSounds;

    //Boss
    [Header("Boss")]
    [SerializeField] private Boss bossPrefab;
    private Vector3 bossSpawnPosition = new Vector3(0, 13, 0);

    //Spawn Rate
    [Header("Spawn Rate")]
    [SerializeField] private int increaseRateAfter = 10;
    [SerializeField] private float delayMinimum = 0.15f;
    [SerializeField] private float delayFalloffThreshold = 0.6f; //set this to below 1 second after delay has fallen below this, it reduces the rate of delay decrease.
    [SerializeField] private float delayReductionDampener = 0.75f;
    [SerializeField] private float extraSpawnDelayAfterBoss = 1.25f;
    [SerializeField] private float enemySpawnRateGifCapture = 0.35f;

    /// <summary>
    /// Kills since the last rate increase; both increase methods reset it.
    /// </summary>
    private int killedMinor = 0;
    private float startDelayBetweenEnemies;
    private float delayBetweenEnemies;
    private float waveStartDelayDampener;
    private float startDelayReduction;
    private float currentDelayReduction;

    //ENUMS
    private PoolObjectType poolObjectType;

	/// <summary>
	/// Must run before spawning: it sets the static instance, caches the pooler used by Spawn and
	/// sets the spawn half-width, which is otherwise zero.
	/// </summary>
	public void Initialise(float fStartDelayBetweenEnemies, float fWaveStartDelayDampener, float fStartDelayReduction, PoolObjectType sPoolObjectType) {
        instance = this;
        objectPooler = ObjectPooler.reference;
        startDelayBetweenEnemies = fStartDelayBetweenEnemies;
        delayBetweenEnemies = fStartDelayBetweenEnemies;
        waveStartDelayDampener = fWaveStartDelayDampener;
        startDelayReduction = fStartDelayReduction;
        currentDelayReduction = fStartDelayReduction;
        poolObjectType = sPoolObjectType;

        ResetSpawnWidth();
	}

    /// <summary>
    /// The timer is only armed on the first call after stopping, so repeated calls while spawning
    /// do not push the next spawn back. A post-boss call adds the extra delay once.
    /// </summary>
    public void StartSpawning(bool lastSectorWasBoss) {
        if (App.instance.gifCaptureMode) {
            delayBetweenEnemies = enemySpawnRateGifCapture;
        }
        if (!isSpawning) {
            SetNextSpawnTime(lastSectorWasBoss);
        }
        isSpawning = true;
    }

    public void StopSpawning() {
        isSpawning = false;
    }

    private void SetNextSpawnTime(bool addPostBossDelay) {
        nextSpawnTime = Time.time + delayBetweenEnemies;
        if (addPostBossDelay) {
            nextSpawnTime += extraSpawnDelayAfterBoss;
        }
    }

    private void Update() {
        if (isSpawning) {
            //SPAWN THEM OUT
            if (Time.time >= nextSpawnTime) {
                SpawnRandomly();
                // At most one spawn happens per frame, and the next time counts from now, so a
                // late frame does not cause catch-up spawns.
                SetNextSpawnTime(false);
            }
        }
    }

    /// <summary>
    /// Picks x within plus or minus the current half-width. After the first spawn, a pick closer
    /// than minimumSpawnDifference to the previous x is replaced: a positive pick becomes previous
    /// minus the minimum, and a negative one becomes previous plus it. Example: previous 1.0, pick
    /// 2.0, minimum 1.5 gives a gap of 1.0, so x becomes -0.5. A pick of exactly 0, or one equal to
    /// the previous x, stays as it is.
    /// </summary>
    private void SpawnRandomly() {
        //figure out a random side to spawn from
        float curSpawnPosX = Random.Range(spawnPosX, -spawnPosX);

        //check to see if this is too close to the previous spawn and flip it to the other side if so
        if (spawnedFirstEnemy) {
            float spawnDifference = curSpawnPosX - previousSpawnX;
            if ((spawnDifference < 0 && spawnDifference > -minimumSpawnDifference) || (spawnDifference > 0 && spawnDifference < minimumSpawnDifference)) {
                if (curSpawnPosX > 0) {
                    curSpawnPosX = previousSpawnX - minimumSpawnDifference;
                }
                else if (curSpawnPosX < 0) {
                    curSpawnPosX = previousSpawnX + minimumSpawnDifference;
                }
            }
        }
        else {
            spawnedFirstEnemy = true;
        }
        previousSpawnX = curSpawnPosX;

        Spawn(new Vector3(curSpawnPosX, spawnY, 0), false);
    }

    public void SpawnFromBoss(Vector3 position) {
        Spawn(position, true);
    }

    private void Spawn(Vector3 spawnPosition, bool fromBoss) {
        Enemy nextSpawnable = objectPooler.SpawnObjectFromPool(poolObjectType, spawnPosition) as Enemy;

        if (GameController.instance.GetPlayerIsDead()) {
            nextSpawnable.DisableSelfDestruct();
        }
        nextSpawnable.SetMoveSpeed(fromBoss);

        // Random.Range with ints excludes the upper bound, so the index stays within spawnSounds.
        AudioPlayer.PlaySoundEffectNormal(spawnSounds[Random.Range(0, spawnSounds.Length)], AudioPlayer.defaultPitchVariance);
    }

    public void SpawnBoss() {
        Boss boss = Instantiate(bossPrefab, bossSpawnPosition, Quaternion.identity);
        // The boss speed uses the wave's base delay, not the current reduced one.
        boss.SetSpeed(startDelayBetweenEnemies);
    }

    public void KilledEnemy() {
        killedMinor += 1;
        // With the default of 10, every tenth kill since the last increase triggers a minor step,
        // and that step resets the count.
        if (killedMinor >= increaseRateAfter) {
            IncreaseSpawnRateMinor();
        }
    }

    public void CollectedPowerup() {
        IncreaseSpawnRateMinor();
    }

    public void IncreaseSpawnRateMinor() {
        killedMinor = 0;
        // In CoinGrab the counter still resets, but the delay never shrinks.
        if (App.GetGameMode() != GameMode.CoinGrab) {
            // Once the delay drops below delayFalloffThreshold, every further step multiplies the
            // reduction by delayReductionDampener. Example: delay 0.65, reduction 0.1, threshold
            // 0.6 and dampener 0.75 give delay 0.55 and reduction 0.075, then delay 0.475 and
            // reduction 0.05625.
            delayBetweenEnemies -= currentDelayReduction;
            if (delayBetweenEnemies < delayMinimum) {
                // At the floor the reduction keeps being damped whenever the floor is under the
                // threshold.
                delayBetweenEnemies = delayMinimum;

                //maybe it fell below the falloff threshold as well
                if (delayBetweenEnemies < delayFalloffThreshold) {
                    currentDelayReduction = currentDelayReduction * delayReductionDampener;
                }
            }
            //else check to see if it's fallen below the falloff threshold after decrementing
            else if (delayBetweenEnemies < delayFalloffThreshold) {
                currentDelayReduction = currentDelayReduction * delayReductionDampener;
            }
        }
    }

    public void IncreaseSpawnRateMajor() {
        killedMinor = 0;
        // The base delay shrinks geometrically with each major step; for example, 2.0 with a
        // dampener of 0.9 becomes 1.8. The current delay restarts from that value, clamped to
        // delayMinimum, and the minor reduction is restored.
        startDelayBetweenEnemies = waveStartDelayDampener * startDelayBetweenEnemies;
        delayBetweenEnemies = startDelayBetweenEnemies;
        if (delayBetweenEnemies < delayMinimum) {
            delayBetweenEnemies = delayMinimum;
        }
        currentDelayReduction = startDelayReduction;
    }

    public void SqueezeSpawnWidth(float amount) {
        // Narrows the random x range; ResetSpawnWidth restores the full maxSpawnPosX.
        spawnPosX -= amount;
    }

    public void ResetSpawnWidth() {
        spawnPosX = maxSpawnPosX;
    }
}
