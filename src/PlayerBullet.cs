/*
 * A pooled bullet that may be built from child bullets. On spawn it resets and reactivates every
 * child, and it returns itself to the pool either when despawned directly or once the number of
 * child reports reaches its child count.
 */
using UnityEngine;

public class PlayerBullet : Poolable
{
    [SerializeField]
    private PlayerBulletChild[] childBullets;
    private int childrenDeactivated;

    public override void OnSpawned()
    {
        base.OnSpawned();
        // Initialise children
        childrenDeactivated = 0;
        for (int i = 0; i < childBullets.Length; i++)
        {
            childBullets[i].Initialise();
            childBullets[i].gameObject.SetActive(true);
        }
    }

    public virtual void DespawnBullet()
    {
        ReturnToPool();
    }

    public void ChildDeactivated(PlayerBulletChild bullet)
    {
        // With three children, the third report returns the whole bullet to the pool.
        childrenDeactivated++;
        // Report total deactivation
        if (childrenDeactivated >= childBullets.Length)
        {
            ReturnToPool();
        }
    }
}
