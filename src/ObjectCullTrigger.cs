/*
 * Removes objects that enter this trigger when their tag matches an enabled category, and records
 * each removal as a miss in the game statistics unless title-screen mode suppresses stats. Bullets
 * and ordinary enemies leave through their pooling path, while powerups, shields and enemies
 * counted as shields are destroyed outright. The checks form an else-if chain, so each entering
 * collider is handled at most once, in the order bullet, powerup, shield, enemy.
 */
using UnityEngine;

/// <summary>
/// Destroys any object of specified type which enters the colliders this is attached to.
/// </summary>
public class ObjectCullTrigger : MonoBehaviour
{
    [SerializeField]
    private bool preventStatsForTitleScreen = false;
    [SerializeField]
    private bool cullBullets;
    [SerializeField]
    private bool cullEnemies;
    [SerializeField]
    private bool cullPowerups;
    [SerializeField]
    private bool cullShields;
    [SerializeField]
    private bool enemyCullCountsAsShieldMissed;

    private void OnTriggerEnter(Collider collider)
    {
        if (cullBullets && collider.CompareTag("Bullet"))
        {
            if (!preventStatsForTitleScreen)
            {
                Stats.instance.statBulletsMissed++;
            }
            DespawnBullet(collider.gameObject);
        }
        else if (cullPowerups && collider.CompareTag("Powerup"))
        {
            // The powerup miss reaches the game controller even when stats are suppressed; only
            // the counter is skipped.
            GameController.instance.MissedPowerup();
            if (!preventStatsForTitleScreen)
            {
                Stats.instance.statPowerupsMissed++;
            }
            CullObject(collider.gameObject);
        }
        else if (cullShields && collider.CompareTag("Shield"))
        {
            if (!preventStatsForTitleScreen)
            {
                Stats.instance.statShieldsMissed++;
            }
            CullObject(collider.gameObject);
        }
        else if (cullEnemies && collider.CompareTag("Enemy"))
        {
            // With this flag set, an enemy reaching the trigger counts as a missed shield: it is
            // tallied under shields and destroyed instead of pooled.
            if (enemyCullCountsAsShieldMissed)
            {
                if (!preventStatsForTitleScreen)
                {
                    Stats.instance.statShieldsMissed++;
                }
                CullObject(collider.gameObject);
            }
            else
            {
                DespawnPoolObject(collider.gameObject);
            }
        }
    }

    private void CullObject(GameObject obj)
    {
        Destroy(obj);
    }

    private void DespawnPoolObject(GameObject obj)
    {
        obj.GetComponent<Poolable>().ReturnToPool();
    }

    private void DespawnBullet(GameObject obj)
    {
        obj.GetComponent<PlayerBullet>().DespawnBullet();
    }
}
