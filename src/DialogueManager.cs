using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Serializable data for one line of dialogue: the text or the token used to translate it, and an
/// emotion.
/// </summary>
[System.Serializable]
public class DialogueLine
{
    // Token used to look up the translated text
    public string localisedToken;

    // Non-localised versions of the text
    public string dialogueText;

    // The emotional tone of the voice
    public Emotion dialogueEmotion;

    // Whether to pick the text based on its localisedToken
    public bool localise = true;

    // Function to send text as a simple string
    public DialogueLine(string text, Emotion emotion)
    {
        dialogueText = text;
        dialogueEmotion = emotion;
        // Lines made with this constructor show dialogueText as it is, with no lookup.
        localise = false;
    }
}

/// <summary>
/// A single dialogue box, reached through the static instance set in Awake. It types a line out one
/// character per typewriterDelay, plays the typing sound for each step, then either keeps the line
/// on screen or hides it after lingerTime. Update drives a four-state machine: Hidden, Typing,
/// DisplayingForever and DisplayingForTime. SkipText cuts typing short and always ends with a timed
/// hide.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public static DialogueManager instance;

    #region Structure
    [Header("Components")]

    [SerializeField]
    private Image cImage = null;
    [SerializeField]
    private Animator cAnimator = null;
    [SerializeField]
    private Text cText = null;
    [SerializeField]
    private Image textBackground = null;
    [SerializeField]
    private Image textBorder = null;
    
    [SerializeField]
    private float typewriterDelay = 0.04f;
    [SerializeField]
    private float lingerTime = 3f;
    [SerializeField]
    private AudioClip typewriterSound = null;

    [Header("Punctuations (OBSOLETE)")]

    [SerializeField]
    private string[] punctuationGood = null;
    [SerializeField]
    private string[] punctuationBad = null;
    [SerializeField]
    private string[] punctuationGreeting = null;

    [Header("DEBUG")]

    [SerializeField]
    private bool testTextStrings = false;

    #endregion


    private DialogueState state = DialogueState.Hidden;
    private string currentText;
    private int typingIndex;
    private int typingMaxChars;
    private float timeToDisplayNextChar;
    private bool hideAfterDelay = false;
    private float timeToHide;

    void Awake()
    {
        instance = this;
        ChangeState(DialogueState.Hidden);
        cImage.enabled = false;
        textBackground.enabled = false;

        if(textBorder != null)
            textBorder.enabled = false;

        cText.text = string.Empty;
    }

    private void ChangeState(DialogueState newState)
    {
        // Setting the state it is already in does nothing, so calls that repeat a state are
        // harmless.
        if (newState == state)
            return;

        state = newState;
    }

    public void DisplayDialogueRaw(string dialogueText, Emotion dialogueEmotion, bool _hideAfterDelay)
    {
        DisplayDialogue(dialogueText, dialogueEmotion, _hideAfterDelay);
    }

    /// <summary>
    /// A localised line's text comes from its translation token; any other line shows its
    /// dialogueText.
    /// </summary>
    public void DisplayDialogueAsClass(DialogueLine dialogue, bool displayThenHide)
    {
        string text = dialogue.localise ? LocalizationManager.GetTranslation(dialogue.localisedToken) : dialogue.dialogueText;
        DisplayDialogue(text, dialogue.dialogueEmotion, displayThenHide);
    }

    private void DisplayDialogue(string dialogueText, Emotion dialogueEmotion, bool _hideAfterDelay)
    {
        cImage.enabled = true;
        textBackground.enabled = true;

        if (textBorder != null)
            textBorder.enabled = true;

        // Clears any EndSpeechAnim trigger still pending from the last line, so it cannot end the
        // new line's speech animation early.
        cAnimator.ResetTrigger("EndSpeechAnim");
        
        currentText = dialogueText;
        // The images are already turned on before this check. A null line therefore leaves the
        // box in whatever state was before, and a hidden box is hidden again.
        if(currentText == null)
        {
            Debug.LogWarning(dialogueText + " string is empty.");
            if (state == DialogueState.Hidden)
                HideDialogue();
            return;
        }

        // Only Surprise, Sad and Angry play an animation here. Any other emotion leaves the
        // animator in its current state.
        if (dialogueEmotion == Emotion.Surprise)
        {
            cAnimator.Play("Surprise");
        }
        else if (dialogueEmotion == Emotion.Sad)
        {
            cAnimator.Play("Sad");
        }
        else if (dialogueEmotion == Emotion.Angry)
        {
            cAnimator.Play("Angry");

        }

        typingIndex = 0;
        typingMaxChars = currentText.Length;

        cText.text = string.Empty;
        // Setting the first reveal time to now shows the first step on the next Update.
        timeToDisplayNextChar = Time.time;
        hideAfterDelay = _hideAfterDelay;

        ChangeState(DialogueState.Typing);
    }

    private void FinishedTyping()
    {
        cAnimator.SetTrigger("EndSpeechAnim");
        if (hideAfterDelay)
        {
            SetTimeToHide();
        }
        else
            ChangeState(DialogueState.DisplayingForever);
    }

    private void DisplayCharacter()
    {
        // The first typingIndex characters are shown as they are, and the rest of the string stays
        // in the text inside a color tag. This keeps the full line laid out from the first step.
        // For "Hi" the steps are index 0, 1 and 2, and Update finishes on the next tick when the
        // index reaches 3.
        cText.text = currentText.Substring(0, typingIndex) + "<color=#0000>" + currentText.Substring(typingIndex) + "</color>";
        
        if (!testTextStrings)
        {
            AudioPlayer.PlaySoundEffectSpeech(typewriterSound);
        }

        timeToDisplayNextChar = Time.time + typewriterDelay;
        // Steps from 0 up to typingMaxChars inclusive, so a line of n characters takes n+1 reveal
        // steps before FinishedTyping.
        typingIndex++;
    }

    void Update()
    {
        if (state == DialogueState.Hidden)
            return;

        if (state == DialogueState.Typing && Time.time >= timeToDisplayNextChar)
        {
            // Typing only moves forward at Update, so with a low frame rate each frame reveals at
            // most one character, however small typewriterDelay is.
            if (typingIndex <= typingMaxChars)
            {
                DisplayCharacter();
            }
            else
            {
                FinishedTyping();
            }
        }
        else if (state == DialogueState.DisplayingForTime && Time.time >= timeToHide)
        {
            HideDialogue();
        }
    }

    /// <summary>
    /// Setting hideAfterDelay to true means a skipped line always starts a linger timer, even one
    /// that would have stayed on screen. It also works outside Typing: a line already waiting to
    /// hide has its timer restarted, and a hidden box still moves to DisplayingForTime and is
    /// hidden again after lingerTime.
    /// </summary>
    public void SkipText()
    {
        if (state == DialogueState.Typing)
        {
            cText.text = currentText;
        }
        hideAfterDelay = true;
        FinishedTyping();
    }

    private void SetTimeToHide()
    {
        timeToHide = Time.time + lingerTime;
        ChangeState(DialogueState.DisplayingForTime); 
    }

    /// <summary>
    /// Clears the text and turns off every box image. The border is optional, so it is checked for
    /// null.
    /// </summary>
    private void HideDialogue()
    {
        cText.text = string.Empty;
        cImage.enabled = false;
        textBackground.enabled = false;

        if (textBorder != null)
            textBorder.enabled = false;

        ChangeState(DialogueState.Hidden);
    }

    private enum DialogueState
    {
        Hidden = 0,
        Typing = 1,
        DisplayingForever = 2,
        DisplayingForTime = 3,
    }
}
