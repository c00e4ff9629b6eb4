/*
 * Runs the player's shield. ActivateShield enables the shield collider and sprite and makes the
 * player's ObjectDeath invincible. The first Enemy, Vomit or InstantDeath contact marks the shield
 * hit and starts an expiry timer. Update polls that timer and deactivates the shield once it
 * passes, restoring vulnerability, telling GameController, and disabling this component.
 */
using UnityEngine;

public class PlayerShield : MonoBehaviour
{
    [SerializeField]
    private Animator cAnimator;
    [SerializeField]
    private Collider cCollider;
    [SerializeField]
    private SpriteRenderer cSpriteRenderer;
    [SerializeField]
    private ParticleSystem cParticles;
    [SerializeField]
    private FlashComponent cFlashComponent;
    [SerializeField]
    private Collider cPlayerCollision;
    [SerializeField]
    private ObjectDeath cPlayerObjectDeath;
    [SerializeField]
    private float expiryDelayOnHit = 2.0f;
    [SerializeField]
    private AudioClip soundOnActivate;
    [SerializeField]
    private AudioClip soundOnHit;

    private float expiryTime;
    private bool shieldActive;
    private bool shieldHit;

    public void ActivateShield()
    {
        shieldActive = true;
        cCollider.enabled = true;
        cSpriteRenderer.enabled = true;
        cPlayerObjectDeath.invincible = true;
        cAnimator.Play("Appear");
        AudioPlayer.PlaySoundEffectNormal(soundOnActivate, AudioPlayer.defaultPitchVariance);
    }

    private void ShieldHit()
    {
        shieldHit = true;
        cAnimator.Play("Hit");
        AudioPlayer.PlaySoundEffectDucked(soundOnHit, AudioPlayer.defaultPitchVariance);
        cParticles.Play();
        cFlashComponent.StartFlashing();
        // A hit at time 10 with the default 2 second delay expires at 12.
        expiryTime = Time.time + expiryDelayOnHit;
        GameplayText.instance.ShieldHit();
    }

    private void Update()
    {
        if (shieldHit && shieldActive)
        {
            if (Time.time >= expiryTime)
            {
                DeactivateShield();
            }
        }
    }

    private void DeactivateShield()
    {
        shieldActive = false;
        shieldHit = false;
        cCollider.enabled = false;
        cSpriteRenderer.enabled = false;
        cPlayerObjectDeath.invincible = false;
        cParticles.Stop();
        cFlashComponent.StopFlashing();
        GameController.instance.LostShield();
        // Disabling the component stops Update from polling until the component is enabled again.
        enabled = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Contacts after the first are ignored, so the shield absorbs one hit and the player stays
        // invincible until expiry.
        if (shieldActive && !shieldHit)
        {
            if (other.CompareTag("Enemy") || other.CompareTag("Vomit") || other.CompareTag("InstantDeath"))
            {
                ShieldHit();
            }
        }
    }
}
