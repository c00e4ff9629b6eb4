using UnityEngine;

/// <summary>
/// A single holder, reached through the static instance, for five gameplay text animations. Awake
/// hides all five. Each public method then shows one object and plays its Animation.
/// </summary>
public class GameplayText : MonoBehaviour
{
    public static GameplayText instance = null;

    [SerializeField]
    private Animation powerupTextAnim = null;
    [SerializeField]
    private Animation missTextAnim = null;

    [SerializeField]
    private Animation hyperdriveTextAnim = null;

    [SerializeField]
    private Animation shieldTextAnim = null;
    [SerializeField]
    private Animation shieldHitTextAnim = null;


    private void Awake()
    {
        instance = this;

        powerupTextAnim.gameObject.SetActive(false);
        missTextAnim.gameObject.SetActive(false);
        hyperdriveTextAnim.gameObject.SetActive(false);
        shieldTextAnim.gameObject.SetActive(false);
        shieldHitTextAnim.gameObject.SetActive(false);
    }

    public void GotPowerup()
    {
        powerupTextAnim.gameObject.SetActive(true);
        powerupTextAnim.Play();
    }

    public void MissedPowerup()
    {
        missTextAnim.gameObject.SetActive(true);
        missTextAnim.Play();
    }

    public void TriggeredHyperdrive()
    {
        // Starting hyperdrive also hides the powerup text, so the two messages do not show
        // together.
        powerupTextAnim.gameObject.SetActive(false);
        hyperdriveTextAnim.gameObject.SetActive(true);
        hyperdriveTextAnim.Play();
    }

    public void GotShield()
    {
        shieldTextAnim.gameObject.SetActive(true);
        shieldTextAnim.Play();
    }

    public void ShieldHit()
    {
        shieldHitTextAnim.gameObject.SetActive(true);
        shieldHitTextAnim.Play();
    }
}
