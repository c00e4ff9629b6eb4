/*
 * Leaves the current scene through a screen wipe. Before the wipe it blocks input and, as
 * configured, saves player prefs, hides the banner ad and fades out the music.
 */
using UnityEngine;

public class ButtonOutput_LoadLevel : ButtonOutput
{
    [Header("Button Extension Settings")]
    [SerializeField]
    private string levelToLoad;
    [SerializeField]
    private bool savePlayerPrefs;
    [SerializeField]
    private bool cleanupBannerAd;
    [SerializeField]
    private bool fadeOutMusic = true;

    public override void OnButtonPressed()
    {
        // Input is blocked first so that no further presses register during the transition.
        InputManager.allowInput = false;

        if (savePlayerPrefs)
        {
            App.SavePlayerPrefs();
        }

        if (cleanupBannerAd && AdLogic.instance != null)
        {
            AdLogic.instance.HideBanner(0f);
        }

        if (fadeOutMusic)
        {
            Jukebox.reference.FadeOutMain(0.2f);
        }

        // The wipe object is activated before the wipe is started on it.
        ScreenWipe.instance.gameObject.SetActive(true);
        ScreenWipe.instance.StartScreenWipeThenLoadLevel(levelToLoad);
    }
}
