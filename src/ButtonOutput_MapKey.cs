/*
 * Rebinds the quit control. A press shows a prompt, blocks other input and arms a listener; Update
 * then waits for a key that CheckKeyPressForInvalid accepts. Joystick and keyboard keys are saved
 * under separate preferences, and the label shows the key name inside its translated template.
 * EscapeButton then reloads its key codes, the label flashes, and input is allowed again.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ButtonOutput_MapKey : ButtonOutput
{
    [Header("Button Extension Settings")]
    [SerializeField]
    private Text label;
    [SerializeField]
    private FlashComponent labelFlash;
    [SerializeField]
    string pressNewButtonToken = "BUTTON_LABEL_ChangeQuitButton_PressNew";
    [SerializeField]
    string newButtonToken = "BUTTON_LABEL_ChangeQuitButton_NewButton";
    [SerializeField]
    string newKeyToken = "BUTTON_LABEL_ChangeQuitButton_NewKey";

    private bool lookingForInput;
    /// <summary>
    /// Set by the press and turned into lookingForInput at the end of the next Update, so key
    /// checking starts on the Update after that, not on the frame of the press.
    /// </summary>
    private bool lookForInputOnNextFrame;

    private CheckKeyPressForInvalid keyChecker;

    void Awake()
    {
        keyChecker = GetComponent<CheckKeyPressForInvalid>();
    }

    public override void OnButtonPressed()
    {
        if (!lookingForInput)
        {
            label.text = LocalizationManager.GetTranslation(pressNewButtonToken);
            InputManager.SetInputAllowed(false);
            lookForInputOnNextFrame = true;
        }
    }

    void Update()
    {
        if(lookingForInput)
        {
            KeyCode checkedKey = keyChecker.ValidKey(false, false, false, true);

            if (checkedKey != KeyCode.None)
            {
                string newKeyName = checkedKey.ToString();
                // Joystick KeyCode names contain "Joystick", as in JoystickButton0, which is how
                // they are told apart from keyboard keys.
                if(newKeyName.Contains("Joystick"))
                {
                    Preferences.instance.SetQuitKeySettingJoystick(newKeyName);

                    string newButtonText = LocalizationManager.GetTranslation(newButtonToken);
                    newButtonText = newButtonText.Replace("##", newKeyName);
                    label.text = newButtonText;
                }
                else
                {
                    Preferences.instance.SetQuitKeySettingKey(newKeyName);

                    string newKeyText = LocalizationManager.GetTranslation(newKeyToken);
                    newKeyText = newKeyText.Replace("##", newKeyName);
                    label.text = newKeyText;
                }

                EscapeButton.instance.SetNewKeyCodes();
                labelFlash.StartFlashing();
                lookingForInput = false;
                InputManager.SetInputAllowed(true);
            }
        }

        if(lookForInputOnNextFrame && !lookingForInput)
        {
            lookingForInput = true;
            lookForInputOnNextFrame = false;
        }
    }
}
