using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// A menu button set up from a ButtonConfig. Awake copies the icon and the label term. LateUpdate
/// keeps the background object in step with enableBackground. Entering highlight shows the
/// configured dialogue line until something else replaces it.
/// </summary>
[RequireComponent(typeof(Button))]
public class NewButton : MonoBehaviour
{
    #region Structure

    [SerializeField]
    private ButtonConfig config = null;
    [SerializeField]
    private Image icon = null;
    [SerializeField]
    private GameObject background = null;
    [SerializeField]
    private Localize localizedLabel = null;

    [Header("Outputs")]

    [SerializeField]
    private bool autoFindOutputIfEmpty = true;
    [SerializeField]
    private ButtonOutput[] outputs = null;
    [SerializeField]
    private ButtonOutput[] outputsIfLocked = null;

    [HideInInspector]
    public bool enableBackground = false;

    #endregion

    private bool highlighted = false;

    private void Awake()
    {
        icon.sprite = config.icon;
        localizedLabel.SetTerm(config.labelLocalisationID);
    }

    private void LateUpdate()
    {
        // Calls SetActive only when the value differs, so other code can change enableBackground
        // every frame without toggling the object each time.
        if(enableBackground != background.activeSelf)
        {
            background.SetActive(enableBackground);
        }
    }

    public void ButtonClicked()
    {
        Debug.Log(gameObject.name + " triggered!");
        AudioPlayer.PlaySoundEffectNormal(AudioPlayer.instance.menuSelect);
    }

    public void ButtonHighlightEnter()
    {
        // A repeated enter without an exit in between does not show the line again.
        if (highlighted)
            return;

        highlighted = true;
        // Passing false means the line stays on screen instead of hiding after a delay.
        DialogueManager.instance.DisplayDialogueAsClass(config.dialogueOnHighlight.dialogueLine, false);
    }

    public void ButtonHighlightExit()
    {
        if (!highlighted)
            return;

        highlighted = false;
    }
}
