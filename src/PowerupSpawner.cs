/*
 * Spawns powerup prefabs while spawning is on, at random intervals between powerupDelayMin and
 * powerupDelayMax. Each appears at a random X within plus or minus spawnPosX along y = 9.
 * GameController starts and stops it per sector and scales the delays for coin grab.
 */
using UnityEngine;

public class PowerupSpawner : MonoBehaviour
{ // Spawns powerup every now and then
    public static PowerupSpawner instance;
    bool isSpawning;

    float powerupDelayMin;
    float powerupDelayMax;
    float nextSpawnTime;
    [SerializeField]

    Powerup powerupPrefab;

    float spawnPosX;
    [SerializeField]

    float maxSpawnPosX = 3f;
    float spawnPosY = 9f;

    public void Initialise(float delayMin, float delayMax)
    {
        instance = this;
        ResetSpawnWidth();

        powerupDelayMin = delayMin;
        powerupDelayMax = delayMax;
    }

    /// <summary>
    /// Only schedules a new time when spawning was off, so repeated calls do not push back a
    /// pending spawn.
    /// </summary>
    public void StartSpawning()
    {
        if (!isSpawning)
        {
            SetNextSpawnTime();
        }

        isSpawning = true;
    }

    public void StopSpawning()
    {
        isSpawning = false;
    }

    void SetNextSpawnTime()
    {
        nextSpawnTime = Time.time + Random.Range(powerupDelayMin, powerupDelayMax);
    }

    void Spawn()
    {
        Instantiate(powerupPrefab, new Vector3(Random.Range(spawnPosX, -spawnPosX), spawnPosY, 0), Quaternion.identity);


    }

    void Update()
    {
        if (isSpawning && Time.time >= nextSpawnTime)
        {
            Spawn();
            SetNextSpawnTime();
        }
    }



    /// <summary>
    /// Narrows the X range with each call until ResetSpawnWidth; Random.Range accepts its bounds in
    /// either order.
    /// </summary>
    public void SqueezeSpawnWidth(float amount)
    {
        spawnPosX -= amount;

    }

    public void ResetSpawnWidth()
    {
        spawnPosX = maxSpawnPosX;
    }

    /// <summary>
    /// Example: delays of 2–6 s become 0.4–1.2 s, and StopCoinGrab multiplies by 5 to restore them.
    /// </summary>
    public void StartCoinGrab()
    {
        // Spawn way more often
        powerupDelayMin *= 0.2f;
        powerupDelayMax *= 0.2f;
    }

    public void StopCoinGrab()
    {

        powerupDelayMin *= 5f;
        powerupDelayMax *= 5f;
    }
}
