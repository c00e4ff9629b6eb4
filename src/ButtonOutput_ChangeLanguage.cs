/*
 * On press, switches the I2 Localization current language to a configured language code.
 */
using UnityEngine;
using I2.Loc;

public class ButtonOutput_ChangeLanguage : ButtonOutput
{
    [Header("Button Extension Settings")]
    [SerializeField]
    [Tooltip("Enter language code as it appears in I2 Loc plugin.")]
    private string newLanguage;

    public override void OnButtonPressed()
    {
        // An unknown code only logs an error and leaves the current language unchanged.
        if (LocalizationManager.HasLanguage(newLanguage))
        {
            Debug.Log("Changing language to: " + newLanguage);
            LocalizationManager.CurrentLanguage = newLanguage;
        }
        else
        {
            Debug.LogError("Language not supported: " + newLanguage);
        }
    }
}
