/*
 * Decides what happens when this object is struck by something deadly, or when death is forced
 * from code. OnTriggerEnter applies the god-mode and invincibility guards first, then optionally
 * removes bullets, players or enemies that touch it, and finally calls Collided for the first
 * entry in deadlyTags that matches. Collided runs a fixed sequence: spawn an effect, adjust camera
 * shake, disable the listed objects, play a sound, notify the component chosen by objectType, then
 * pool, destroy or keep this object according to destructionBehaviour.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Thinksquirrel.Utilities;
using UnityEngine;
using UnityEngine.Serialization;

[RequireComponent(typeof(Collider))]
public class ObjectDeath : MonoBehaviour
{
    private enum Destruction
    {
        None,
        DestroySelf,
        ReturnToPool,
    }
    private enum ObjectType
    {
        Player,
        Enemy,
        Powerup,
        BossEye
    }

    /// <summary>
    /// PlayerShield sets this while a shield is up; while it is true, OnTriggerEnter ignores every
    /// contact, including the bullet, player and enemy removals.
    /// </summary>
    public ObscuredBool invincible = false;

    [Header("Conditions")]
    [SerializeField]
    private string[] deadlyTags;
    [SerializeField]
    private string[] destroyInstigatorIfTagged;
    [SerializeField]
    private bool despawnBullet = false;
    [SerializeField]
    private bool despawnPlayer = false;
    [SerializeField]
    private bool despawnEnemy = false;
    [Header("FX")]
    [SerializeField]
    private PoolObjectType poolObject;
    [SerializeField]
    private Transform spawnPrefab;
    [Header("Camera Shake")]
    [SerializeField]
    private bool shakeCamera;
    [SerializeField]
    private bool stopCameraShake;
    [Header("Audio")]
    [SerializeField]
    private AudioClip playSound;
    [SerializeField]
    private float pitchVariance = AudioPlayer.defaultPitchVariance;
    [SerializeField]
    private bool duckMusic = false;
    [Header("Destroy")]
    [SerializeField]
    [FormerlySerializedAs("destroyObjects")]
    private GameObject[] disableObjects;
    [SerializeField]
    private bool destroySelf;
    [SerializeField]
    private float delayDestroy;
    [SerializeField]
    private Destruction destructionBehaviour;
    [Header("Components")]
    [SerializeField]
    private ObjectType objectType;
    [SerializeField]
    private Enemy cEnemy;
    [SerializeField]
    private Powerup cPowerup;
    [SerializeField]
    private Player cPlayer;
    [SerializeField]
    private BossEye cBossEye;
    [SerializeField]
    private Poolable cPoolable;

    /// <summary>
    /// Skips the god-mode, invincibility and tag checks; preventScore is handed on only to the
    /// enemy kill call.
    /// </summary>
    public void ForceDeath(bool preventScore)
    {
        Collided(preventScore);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (objectType == ObjectType.Player && App.GetGodMode())
        {
            return; // No player death in God Mode!
        }

        if (invincible)
        {
            return;
        }

        // These three removals do not depend on deadlyTags, so one contact can both remove the
        // other object and kill this one.
        if (despawnBullet && other.CompareTag("Bullet"))
        {
            other.GetComponent<PlayerBullet>().DespawnBullet();
        }

        if (despawnPlayer && other.CompareTag("Player"))
        {
            other.gameObject.SetActive(false);
        }

        if (despawnEnemy && other.CompareTag("Enemy"))
        {
            other.GetComponent<Enemy>().ForceKillEnemy(true);
        }

        for (int i = 0; i < deadlyTags.Length; i++)
        {
            if (other.CompareTag(deadlyTags[i]))
            {
                Collided(false);
                // Returning here stops Collided from running a second time, for example when
                // deadlyTags lists the same tag twice.
                return; // Bail out after finding a collision
            }
        }
    }

    private void Collided(bool preventScore)
    {
        // A pooled effect wins; spawnPrefab is instantiated only when poolObject is NULL.
        if (poolObject != PoolObjectType.NULL)
        {
            ObjectPooler.reference.SpawnObjectFromPool(poolObject, transform.position);
        }
        else if (spawnPrefab != null)
        {
            Instantiate(spawnPrefab, transform.position, Quaternion.identity);
        }

        // Cancelling comes before shaking, so with both flags set the old shakes are cleared and a
        // fresh one starts.
        if (stopCameraShake)
        {
            CameraShake.CancelAllShakes();
        }

        if (shakeCamera)
        {
            CameraShake.ShakeAll();
        }

        if (disableObjects.Length > 0)
        {
            for (int i = 0; i < disableObjects.Length; i++)
            {
                disableObjects[i].SetActive(false);
            }
        }

        if (playSound != null)
        {
            if (duckMusic)
            {
                AudioPlayer.PlaySoundEffectDucked(playSound, pitchVariance);
            }
            else
            {
                AudioPlayer.PlaySoundEffectNormal(playSound, pitchVariance);
            }
        }

        // objectType picks which component reference is used, so only the matching c field needs
        // to be assigned.
        switch (objectType)
        {
            case ObjectType.Enemy:
                cEnemy.KillEnemy(preventScore);
                break;
            case ObjectType.Powerup:
                cPowerup.CollectPowerup();
                break;
            case ObjectType.Player:
                cPlayer.KillPlayer();
                break;
            case ObjectType.BossEye:
                cBossEye.DamageEye();
                break;
            default:
                Debug.LogWarning(gameObject.name + " ObjectDeath failed to find a type.");
                break;
        }

        // This runs last so that the effects and notifications above happen before the object
        // leaves; None leaves it in place.
        switch (destructionBehaviour)
        {
            case Destruction.ReturnToPool:
                cPoolable.ReturnToPool();
                break;
            case Destruction.DestroySelf:
                // A positive delay defers destruction by that many seconds; zero or a negative
                // value destroys at the end of the current frame.
                if (delayDestroy > 0f)
                {
                    Destroy(gameObject, delayDestroy);
                }
                else
                {
                    Destroy(gameObject);
                }
                break;
            default: break;
        }
    }
}
