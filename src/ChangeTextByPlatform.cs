using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Sets a Text once in Awake from the current platform. It uses either I2 Localization translations
/// of per-platform tokens or per-platform literal strings, depending on useLocalisedText.
/// </summary>
public class ChangeTextByPlatform : MonoBehaviour
{
    private Platform platform;

    [SerializeField]
    private Text cText = null;
    [SerializeField]
    private bool useLocalisedText = false;

    [Header("Hard-coded strings")]

    [SerializeField]
    private string stringOnDesktop;
    [SerializeField]
    private string stringOnSpecialEvent;
    [SerializeField]
    private string stringOnMobile;
    [SerializeField]
    private string stringOnWeb;

    [Header("I2 Localize string tokens")]

    [SerializeField]
    private string tokenOnDesktop;
    [SerializeField]
    private string tokenOnSpecialEvent;
    [SerializeField]
    private string tokenOnMobile;
    [SerializeField]
    private string tokenOnWeb;

    private void Awake()
    {
        platform = App.GetPlatform();

        if (useLocalisedText)
        {
            cText.text = GetLocalisedString();
        }
        else
        {
            cText.text = GetHardCodedString();
        }
    }

    private string GetLocalisedString()
    {
        string result;

        // A special event build comes first, before any platform check. A special event build on
        // mobile therefore shows the special event token, not the mobile one.
        if (App.IsSpecialEventBuild())
        {
            result = LocalizationManager.GetTranslation(tokenOnSpecialEvent);
        }
        else if (platform == Platform.MobileStandalone || platform == Platform.MobileStore)
        {
            result = LocalizationManager.GetTranslation(tokenOnMobile);
        }
        else if(platform == Platform.WebPlayer)
        {
            result = LocalizationManager.GetTranslation(tokenOnWeb);
        }
        else
        {
            // Every platform not matched above, desktop or otherwise, falls back to the desktop
            // token.
            result = LocalizationManager.GetTranslation(tokenOnDesktop);
        }

        return result;
    }

    private string GetHardCodedString()
    {
        string result;

        // Uses the same priority order as GetLocalisedString: special event, then mobile, then
        // web, then desktop for everything else.
        if (App.IsSpecialEventBuild())
        {
            result = stringOnSpecialEvent;
        }
        else if (platform == Platform.MobileStandalone || platform == Platform.MobileStore)
        {
            result = stringOnMobile;
        }
        else if (platform == Platform.WebPlayer)
        {
            result = stringOnWeb;
        }
        else
        {
            result = stringOnDesktop;
        }

        return result;
    }
}
