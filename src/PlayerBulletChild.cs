/*
 * A sub-bullet held by a parent PlayerBullet: it records its starting local position in Awake and
 * restores it on each Initialise. When despawned it reports to the parent, which counts these
 * reports, and then hides itself.
 */
using UnityEngine;

public class PlayerBulletChild : PlayerBullet
{
    [SerializeField]
    private PlayerBullet parentBullet;
    private Vector3 initialLocalPosition;
    private Transform mTransform;

    private void Awake()
    {
        mTransform = transform;
        initialLocalPosition = mTransform.localPosition;
    }

    public void Initialise()
    {
        mTransform.localPosition = initialLocalPosition;
    }

    public override void DespawnBullet()
    {
        ReportDeactivationToParent();
        gameObject.SetActive(false);
    }

    public void ReportDeactivationToParent()
    {
        parentBullet.ChildDeactivated(this);
    }
}
