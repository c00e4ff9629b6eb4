/*
 * Holds a menu button's highlight state and sends presses to its ButtonOutput components.
 * ButtonObject_EventReceiver feeds pointer and selection events into enableBackground and the
 * highlight methods, and LateUpdate mirrors enableBackground onto the background object. A press
 * plays the select sound, then runs either the normal outputs or, when the button is bonus-locked
 * and the bonus content isn't owned, the locked outputs, in array order.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

[System.Serializable]
[RequireComponent(typeof(Button))]
[RequireComponent(typeof(ButtonObject_EventReceiver))]
public class ButtonObject : MonoBehaviour
{
    [HideInInspector]
    public bool enableBackground = false;
    /// <summary>
    /// Guards ButtonHighlightEnter so the highlight dialogue shows once per entry, even when both
    /// select and pointer-enter fire for the same highlight.
    /// </summary>
    private bool highlighted;

    [Header("Buttons Settings")]
    [SerializeField]
    private DialogueLineConfig dialogueConfigOnHighlight;
    [SerializeField]
    private bool lockedIfBonusNotOwned = false;

    [Header("Components")]
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Image background;
    [SerializeField]
    private Localize localizedLabel;

    [Header("Outputs")]
    [SerializeField]
    private bool autoFindOutputIfEmpty = true;
    [SerializeField]
    private ButtonOutput[] outputs;
    [SerializeField]
    private ButtonOutput[] outputsIfLocked;

    private Color colourBackground;
    private Color colourShip;

    void LateUpdate()
    {
        // SetActive is called only when the wanted state differs from the current one, so the
        // background is not set again every frame.
        if (enableBackground != background.gameObject.activeSelf)
        {
            background.gameObject.SetActive(enableBackground);
        }
    }

    public void ButtonClicked()
    {
        Debug.Log(gameObject.name + " triggered!");
        ActivateButton();
    }

    public void ButtonHighlightEnter()
    {
        if (highlighted == true)
        {
            return;
        }

        highlighted = true;

        if (dialogueConfigOnHighlight != null &&
            !string.IsNullOrEmpty(dialogueConfigOnHighlight.dialogueLine.localisedToken))
        {
            DialogueManager.instance.DisplayDialogueAsClass(dialogueConfigOnHighlight.dialogueLine, false);
        }
    }

    public void ButtonHighlightExit()
    {
        if (highlighted == false)
        {
            return;
        }

        highlighted = false;
    }

    void Awake()
    {
        // With no outputs assigned in the inspector, every ButtonOutput component on this object
        // is used, in GetComponents order.
        if (outputs.Length == 0 && autoFindOutputIfEmpty)
        {
            FindOutputComponents();
        }
    }

    public void ActivateButton()
    {
        AudioPlayer.PlaySoundEffectNormal(AudioPlayer.instance.menuSelect, 0f);

        if (lockedIfBonusNotOwned && !App.GetOwnsBonusContent())
        {
            DoLockedOutputs();
        }
        else
        {
            DoNormalOutputs();
        }
    }

    private void DoNormalOutputs()
    {
        for (int n = 0; n < outputs.Length; n++)
        {
            outputs[n].OnButtonPressed();
        }
    }

    private void DoLockedOutputs()
    {
        for (int n = 0; n < outputsIfLocked.Length; n++)
        {
            outputsIfLocked[n].OnButtonPressed();
        }
    }

    public void ChangeOutput (ButtonOutput newOutput)
    {
        // Replaces only the first output, so the array must already hold at least one element.
        outputs[0] = newOutput;
    }

    public void ChangeIcon (Sprite newIcon)
    {
        icon.sprite = newIcon;
    }

    public void FindOutputComponents()
    {
        outputs = null;
        outputs = GetComponents<ButtonOutput>();
    }
}
