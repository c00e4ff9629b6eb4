using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An icon that shows locked or unlocked animations depending on whether the player owns the bonus
/// content. It can be switched to a rate icon that flashes and sends presses to a different output.
/// </summary>
public class PlusMenuIcon : MonoBehaviour
{
    #region Structure

    [Header("Components")]

    [SerializeField]
    private Animator cAnimator;
    [SerializeField]
    private Image cImage;
    [SerializeField]
    private ButtonObject cButton;
    [SerializeField]
    private ButtonOutput buttonOutputOnRateIcon;
    [SerializeField]
    private FlashComponent cFlash;

    #endregion

    #region Initialisation

    [SerializeField]
    private DialogueLineConfig dialogueConfigWhenLocked = null;
    [SerializeField]
    private DialogueLineConfig dialogueConfigWhenUnlocked = null;

    #endregion


    [SerializeField]
    private bool useSmallIcon = false;

    [SerializeField]
    private Sprite rateIconSprite = null;


    /// <summary>
    /// Runs on every enable, so the icon catches up with a change in bonus ownership the next time
    /// it is shown.
    /// </summary>
    private void OnEnable()
    {
        string targetAnimState = string.Empty;
        DialogueLine targetDialogue;

        if (App.GetOwnsBonusContent())
        {
            targetDialogue = dialogueConfigWhenUnlocked.dialogueLine;

            if (useSmallIcon)
                targetAnimState = "Unlocked_Small";
            else
                targetAnimState = "Unlocked";
        }
        else
        {
            targetDialogue = dialogueConfigWhenLocked.dialogueLine;
            if (useSmallIcon)
                targetAnimState = "Locked_Small";
            else
                targetAnimState = "Locked";
        }

        // The state name depends on two choices: Unlocked or Locked, and whether the small variant
        // is used.
        cAnimator.Play(targetAnimState);
        cImage.enabled = true;
    }

    public void ChangeToRateIcon()
    {
        cImage.sprite = rateIconSprite;
        cButton.ChangeOutput(buttonOutputOnRateIcon);
        cFlash.enabled = true;
        // Turning off the animator stops its states from playing while the rate sprite and flash
        // are shown.
        cAnimator.enabled = false;
    }
}
