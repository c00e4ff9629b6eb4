/*
 * Cycles a button through numbered states for one setting, showing the matching sprite and storing
 * the new state. Awake reads the stored preference into currentState, with booleans mapped to 0 or
 * 1, and sets the icon. Each press moves to the next state, wrapping after the last entry of
 * stateNames, then writes the state to Preferences or, for TATE, tells TATEModeManager to change
 * mode.
 */
using UnityEngine;

public class ButtonOutput_ChangeSetting : ButtonOutput
{
    /// <summary>
    /// SELECT_ONE marks a component with no setting chosen; Awake removes such a component.
    /// </summary>
    enum Setting {SELECT_ONE, Volume, Jukebox, FullScreen, AutoRotation, TATE}

    [Header("Button Extension Settings")]
    [SerializeField]
    private Setting setting;
    [SerializeField]
    private string[] stateNames;
    [SerializeField]
    private Sprite[] stateSprites;

    /// <summary>
    /// Indexes stateSprites, so stateSprites needs at least as many entries as stateNames. TATE has
    /// no case in Awake, so it starts at 0.
    /// </summary>
    private int currentState;

    private ButtonObject cButton;

    void Awake()
    {
        if (setting == Setting.SELECT_ONE)
        {
            Destroy(this);
            return;
        }

        // The sibling ButtonObject is needed because UpdateSprite sets the icon through it.
        cButton = GetComponent<ButtonObject>();

        switch (setting)
        {
            case Setting.Volume:
                currentState = Preferences.instance.GetVolumeSetting();
                break;

            case Setting.Jukebox:
                currentState = Preferences.instance.GetJukeboxSetting();
                break;

            case Setting.FullScreen:
                if (Preferences.instance.GetFullScreenSetting())
                {
                    currentState = 1;
                }
                else
                {
                    currentState = 0;
                }
                break;

            case Setting.AutoRotation:
                if (Preferences.instance.GetAutoRotationSetting())
                {
                    currentState = 1;
                }
                else
                {
                    currentState = 0;
                }
                break;
        }

        UpdateSprite();
    }

    public override void OnButtonPressed()
    {
        currentState++;

        // Example: with three state names, successive presses give 1, 2, 0, 1.
        if (currentState == stateNames.Length)
        {
            currentState = 0;
        }

        UpdateSprite();

        switch (setting)
        {
            case Setting.Volume:
                Preferences.instance.SetVolumeSetting(currentState);
                break;
            case Setting.Jukebox:
                Preferences.instance.SetJukeboxSetting(currentState);
                break;
            case Setting.FullScreen:
                Preferences.instance.SetFullScreenSetting(currentState);
                break;
            case Setting.AutoRotation:
                Preferences.instance.SetAutoRotationSetting(currentState);
                break;
            case Setting.TATE:
                TATEModeManager.instance.ChangeMode();
                break;
        }
    }

    void UpdateSprite()
    {
        cButton.ChangeIcon(stateSprites[currentState]);
    }
}
