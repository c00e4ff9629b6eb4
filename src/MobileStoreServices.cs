/*
 * Provides the social layer behind sign-in, leaderboard and achievement calls. StartManually
 * publishes the static instance that callers such as ButtonOutput_MobileSocial use, so it has to
 * run before they call in.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Placeholder store-services layer: sign-in reports a failed sign-in, and leaderboard and
/// achievement calls only log or do nothing, so callers can invoke them freely on this build.
/// </summary>
public class MobileStoreServices : MonoBehaviour
{
    public static MobileStoreServices instance;

    public void StartManually()
    {
        instance = this;
        Debug.Log ("MobileStoreServices started manually");
    }

	void OnDestroy()
    {
    }

    /// <summary>
    /// Both connection callbacks report a signed-out state to App.
    /// </summary>
    void OnPlayerDisconnected()
    {
        Debug.Log("[SNS] << DISCONNECTED >>");
        App.instance.SocialSignedIn(false);
    }

    void ActionConnectionResultReceived()
    {
        Debug.Log("[SNS] << FAILED TO CONNECT >> Result code: ");
        App.instance.SocialSignedIn(false);
    }

    public void SignIn()
    {
        Debug.Log("[SNS] Not signing in.");
        App.instance.SocialSignedIn(false);
    }

    public void SignOut()
    {
        Debug.Log("[SNS] Signing out...");
        // Clears the SocialAutoSignIn flag and saves at once so the choice persists; App is not
        // told of the sign-out here.
        PlayerPrefs.SetInt("SocialAutoSignIn", 0);
        PlayerPrefs.Save();
    }

    public void ToggleSignedIn()
    {
    }

    public void ShowLeaderboard(string leaderboardName)
    {
    }

    public void ShowLeaderboards()
    {
    }

    public void PostToLeaderboard(int score, string leaderboardName)
    {
        Debug.Log("[SNS] Attempting to post to leaderboard: " + leaderboardName +
            ", score = " + score);
    }

    /// <summary>
    /// The log shows the obscured score through its own string conversion.
    /// </summary>
    public void PostToLeaderboardObscured(ObscuredInt score, string leaderboardName)
    {
        Debug.Log("[SNS] Attempting to post to leaderboard: " + leaderboardName +
            ", obscured score = " + score);
    }

    public void ShowAchievements()
    {
    }

    public void UnlockAchievement(string achievementName)
    {
        Debug.Log("[SNS] Attempting to unlock achievement: " + achievementName);
    }

    public void IncrementAchievement(string achievementName, int value)
    {
        Debug.Log("[SNS] Attempting to increment achievement: " + achievementName + 
            ", value = " + value);
    }

    // MAIN CALLBACKS

    void OnAchievementUpdated()
    {
    }

    void OnScoreSubmited()
    {
        Debug.Log ("[SNS] Score Submit Fail:  ");
    }
}
