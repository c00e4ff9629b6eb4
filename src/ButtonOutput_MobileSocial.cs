/*
 * Sends a press to the shared MobileStoreServices according to the chosen function: sign in or
 * out, show achievements, or show leaderboards.
 */
using UnityEngine;

public class ButtonOutput_MobileSocial : ButtonOutput
{
    enum Function { SELECT_ONE, ShowAchievements, ShowLeaderboards, SignInOrOut}

    [Header("Button Extension Settings")]
    [SerializeField]
    private Function function;

    public override void OnButtonPressed()
    {
        // SELECT_ONE matches no branch, so a button with no function chosen does nothing.
        if (function == Function.SignInOrOut)
        {
            MobileStoreServices.instance.ToggleSignedIn();
        }
        else if (function == Function.ShowAchievements)
        {
            MobileStoreServices.instance.ShowAchievements();
        }
        else if (function == Function.ShowLeaderboards)
        {
            MobileStoreServices.instance.ShowLeaderboards();
        }
    }
}
