using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a signed-in or signed-out sprite that follows App.signedIntoGooglePlayGames.
/// </summary>
public class MonitorSocialSignInStatus : MonoBehaviour {

    [SerializeField]
    private Sprite spriteSignedIn = null;
    [SerializeField]
    private Sprite spriteSignedOut = null;

    [SerializeField]
    private Image cImage = null;

    private bool iconShowsSignedIn;

    private void Awake()
    {
        // The flag starts false here, so the signed-out sprite is shown until Update sees a
        // change.
        UpdateIcon();
    }

    void Update()
    {
        // Checks the flag every frame but only changes the sprite when the value differs from what
        // is shown.
        if (iconShowsSignedIn != App.signedIntoGooglePlayGames)
        {
            iconShowsSignedIn = App.signedIntoGooglePlayGames;
            UpdateIcon();
        }
    }

    private void UpdateIcon()
    {
        if(iconShowsSignedIn)
        {
            cImage.sprite = spriteSignedIn;
        }
        else
        {
            cImage.sprite = spriteSignedOut;
        }
    }
}
