/*
 * Coordinates the player ship: while it is alive, each frame asks PlayerMovement to move and to
 * wrap at the screen edges, and SwitchNShoot lets input or the demo script flip direction and fire
 * through PlayerWeapon. The direction field, 1 or -1, is read by the movement, weapon and demo
 * code to orient motion and bullets. KillPlayer shuts off the collider, movement, weapon and input
 * components before telling GameController, and powerup collection or misses raise or lower the
 * weapon's power.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Player : MonoBehaviour
{
    [Header("Sprite")]
    [SerializeField]
    private Sprite shipSpriteMoving;
    [SerializeField]
    private SpriteRenderer cSpriteRenderer;
    [Header("References")]
    [SerializeField]
    private Collider cCollider;
    [SerializeField]
    private PlayerMovement cPlayerMovement;
    [SerializeField]
    private PlayerWeapon cPlayerWeapon;
    [SerializeField]
    private FlashComponent cPowerupFlash;
    [SerializeField]
    private PlayerGameplayInput cPlayerGameplayInput;
    private PlayerDemo cDemoMode;

    private bool demoMode;
    private int direction = 1;	// 1 or -1
    private bool alive = true;

    /// <summary>
    /// The arcade credit is skipped only if EnableDemoMode ran before this Start.
    /// </summary>
    private void Start()
    {
        cPlayerMovement.enabled = true;
        cSpriteRenderer.sprite = shipSpriteMoving;

        // Take a credit for non-demo players on Arcade
        if (!demoMode && App.GetPlatform() == Platform.Arcade)
        {
            ArcadeCredits.instance.SubtractCredit();
        }
    }

    public void EnableDemoMode()
    {
        demoMode = true;
        cDemoMode = GetComponent<PlayerDemo>();
        cDemoMode.enabled = true;
    }

    private void Update()
    {
        // KillPlayer clears alive first, so movement and wrapping stop on the next frame.
        if (alive)
        {
            cPlayerMovement.Move();
            cPlayerMovement.WraparoundEdges();
        }
    }

    public void SwitchNShoot(bool doSwitch, bool doShoot)
    {
        if (doSwitch)
        {
            InvertDirection();
            if (!demoMode)
            {
                // Stats! Don't want demo moves counting towards player stats.
                Stats.instance.statSwitches++;
            }
        }
        if (doShoot)
        {
            cPlayerWeapon.Shoot();
        }
    }

    public void KillPlayer()
    {
        alive = false;
        cCollider.enabled = false;
        cPlayerMovement.enabled = false;
        cPlayerWeapon.enabled = false;
        cPlayerGameplayInput.enabled = false;
        GameController.instance.PlayerDied();
    }

    public void CollectPowerup()
    {
        cPowerupFlash.StartFlashing();
        cPlayerWeapon.IncreasePower();
    }

    public void MissPowerup()
    {
        cPlayerWeapon.DecreasePower();
    }

    private void InvertDirection()
    {
        direction = -direction;
        // The sprite flip toggles in step with direction, so the two stay matched only if they
        // start matched.
        cSpriteRenderer.flipX = !cSpriteRenderer.flipX;
    }

    public int GetDirection()
    {
        return direction;
    }

    public bool GetDemoMode()
    {
        return demoMode;
    }
}
