/*
 * On press, opens a web page chosen for the current platform.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ButtonOutput_OpenBrowser : ButtonOutput
{
    /// <summary>
    /// FormerlySerializedAs keeps values that were saved under the old field name URL.
    /// </summary>
    [Header("Button Extension Settings")]
    [SerializeField]
    [FormerlySerializedAs("URL")]
    private string URL_Default;
    [SerializeField]
    private string URL_Steam;
    [SerializeField]
    private string URL_MobileStore;

    public override void OnButtonPressed()
    {
        string finalURL;
        Platform currentPlatform = App.GetPlatform();

        // A platform URL wins when it is set; otherwise the default is used, and with no URL set
        // the press does nothing. Example: on Steam with URL_Steam empty, URL_Default opens.
        if (currentPlatform == Platform.Steam && !string.IsNullOrEmpty(URL_Steam))
        {
            finalURL = URL_Steam;
        }
        else if (currentPlatform == Platform.MobileStore && !string.IsNullOrEmpty(URL_MobileStore))
        {
            finalURL = URL_MobileStore;
        }
        else if (!string.IsNullOrEmpty(URL_Default))
        {
            finalURL = URL_Default;
        }
        else
        {
            return;
        }

        GoToURL(finalURL);
    }

    void GoToURL(string _url)
    {
        Application.OpenURL(_url);
    }
}
