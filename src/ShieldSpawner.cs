/*
 * Spawns a shield-dropping enemy at random intervals while the player has no shield.
 * ReachedNewSector starts spawning when no shield is held, SetPlayerHasShield(true) stops it, and
 * Update spawns one each time a random delay between shieldDelayMin and shieldDelayMax seconds
 * runs out, then schedules the next.
 */
using UnityEngine;

public class ShieldSpawner : MonoBehaviour
{
    private bool isSpawning;
    private bool playerHasShield;

    [SerializeField]
    private Enemy shieldDropperPrefab;
    [SerializeField]
    private float shieldDelayMin = 14f;
    [SerializeField]
    private float shieldDelayMax = 28f;
    [SerializeField]
    private Vector3 shieldDropperSpawnPos = new Vector3(-4.75f, 5f, 0f);
    [SerializeField]
    private float shieldDropperSpawnXGifCapture = -15f;

    private float nextSpawnTime;

    private void Awake()
    {
        if (App.instance.gifCaptureMode)
        {
            shieldDropperSpawnPos.x = shieldDropperSpawnXGifCapture;
        }
    }

    public void SetPlayerHasShield(bool newState)
    {
        if (newState)
        {
            StopSpawning();
        }
        playerHasShield = newState;
    }

    public void ReachedNewSector()
    {
        if (!playerHasShield)
        {
            StartSpawning();
        }
    }

    private void StartSpawning()
    {
        // If spawning is already running, the pending spawn time is kept rather than pushed back.
        if (!isSpawning)
        {
            SetNextSpawnTime();
        }
        isSpawning = true;
    }

    private void StopSpawning()
    {
        isSpawning = false;
    }

    private void SetNextSpawnTime()
    {
        nextSpawnTime = Time.time + Random.Range(shieldDelayMin, shieldDelayMax);
    }

    private void Spawn()
    {
        Vector3 dropperPos = shieldDropperSpawnPos;
        int dropperMoveDir = 1;
        // Half the time the dropper starts at the mirrored x and moves the other way, for example
        // x 4.75 moving -1 instead of x -4.75 moving 1.
        if (Random.value > 0.5f)
        {
            dropperPos.x = -dropperPos.x;
            dropperMoveDir = -1;
        }

        Enemy dropper = Instantiate(shieldDropperPrefab, dropperPos, Quaternion.identity);
        dropper.SetMoveDirection(dropperMoveDir);
    }

    private void Update()
    {
        if (isSpawning && Time.time >= nextSpawnTime)
        {
            Spawn();
            SetNextSpawnTime();
        }
    }
}
