/*
 * Tracks weapon power from 0 up to maxWeaponPower and fires bullets whose pooled type and sound
 * are picked by the current power. Player calls IncreasePower and DecreasePower when a powerup is
 * collected or missed: reaching the maximum lights the laser and triggers the walls, and one more
 * powerup past that resets power to 0, resets the walls and starts hyperdrive. At maximum power,
 * Shoot spawns nothing. In CoinGrab mode shooting is off, only the no-bullets sound plays, and the
 * laser is never lit.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PlayerWeapon : MonoBehaviour
{
    [SerializeField]
    private Player player;
    private Transform mTransform;
    [SerializeField]
    private FlashComponent laserFlash;
    [SerializeField]
    private MuzzleFlash muzzleFlash;
    [SerializeField]
    private ParticleSystem powerIncrease;
    [SerializeField]
    private ParticleSystem powerDecrease;
    [SerializeField]
    private AudioClip soundOnPowerupCollected;
    [SerializeField]
    private AudioClip soundOnPowerupMissed;

    private WallController cWalls;
    private ObjectPooler pooler;
    private int weaponPower;
    private int maxWeaponPower = 5;
    private Vector2 bulletPositionOffset = new Vector2(0.35f, 0.5f);
    [SerializeField]
    private Transform[] bulletPrefabs;
    [SerializeField]
    private PoolObjectType[] bulletPoolObjects;
    [SerializeField]
    private AudioClip[] shotSounds;
    [SerializeField]
    private AudioClip soundNoBullets;

    private bool shootBullets = true;

    private void Awake()
    {
        mTransform = transform;
        cWalls = (WallController) FindObjectOfType(typeof(WallController));
        pooler = ObjectPooler.reference;

        if (App.GetGameMode() == GameMode.CoinGrab)
        {
            // No fighting axe-smiley-ogres!
            shootBullets = false;
        }
    }

    public void IncreasePower()
    {
        weaponPower++;
        AudioPlayer.PlaySoundEffectNormal(soundOnPowerupCollected, 0f);
        // Worked example: at power 5 another powerup makes 6, which is above 5, so the laser goes
        // off, the walls reset, power returns to 0, hyperdrive starts, and the bar then shows 0.
        if (weaponPower > maxWeaponPower)
        {
            DeactivateLaser();
            cWalls.ResetWalls();
            weaponPower = 0;
            GameController.instance.StartHyperdrive();
        }
        else if (weaponPower == maxWeaponPower)
        {
            if (App.GetGameMode() != GameMode.CoinGrab)
            {
                ActivateLaser();
            }
            cWalls.TriggerWalls();
        }
        PlayerWeaponBar.instance.ChangePowerBar(weaponPower);
    }

    public void DecreasePower()
    {
        if (weaponPower > 0)
        {
            // Leaving the maximum, for example going from 5 to 4, turns the laser off.
            if (weaponPower == maxWeaponPower)
            {
                DeactivateLaser();
            }
            
            weaponPower--;
            AudioPlayer.PlaySoundEffectNormal(soundOnPowerupMissed, 0f);
            PlayerWeaponBar.instance.ChangePowerBar(weaponPower);
        }
    }

    private void ActivateLaser()
    {
        laserFlash.gameObject.SetActive(true);
        laserFlash.StartFlashing();
    }

    private void DeactivateLaser()
    {
        laserFlash.gameObject.SetActive(false);
        GameController.cameraShake.CancelShake();
    }

    public void Shoot()
    {
        if (shootBullets)
        {
            // bulletPoolObjects and shotSounds are indexed by power, so they need entries for 0
            // through maxWeaponPower minus 1.
            if (weaponPower < maxWeaponPower)
            {
                // The x offset is mirrored by direction so the bullet appears ahead of the ship on
                // the side it faces.
                Vector3 position = mTransform.position + new Vector3(bulletPositionOffset.x * player.GetDirection(), bulletPositionOffset.y, 0f);
                pooler.SpawnObjectFromPool(bulletPoolObjects[weaponPower], position);
                muzzleFlash.enabled = true;

                if (!player.GetDemoMode())
                {
                    // The stat counts 1 bullet at power 0 to 2, 2 at power 3, and 3 at power 4;
                    // demo shots skip both the stat and the shot sound.
                    int bulletCount = 0;
                    if (weaponPower < 3)
                    {
                        bulletCount = 1;
                    }
                    else if (weaponPower == 3)
                    {
                        bulletCount = 2;
                    }
                    else if (weaponPower > 3)
                    {
                        bulletCount = 3;
                    }
                    Stats.instance.statBullets += bulletCount;

                    AudioPlayer.PlaySoundEffectDucked(shotSounds[weaponPower], AudioPlayer.defaultPitchVariance);
                }
            }
        }
        else
        {
            AudioPlayer.PlaySoundEffectDucked(soundNoBullets, AudioPlayer.defaultPitchVariance);
        }
    }
}
