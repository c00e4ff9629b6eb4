using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  - Handles all the title screen stuff
///  - Score at bottom
///  - Sway
///  - Scroll
///  - Toggle Logo
///  - Toggle Buttons
/// </summary>
public class TitleScreen : MonoBehaviour
{
    [SerializeField]
    private GameObject[] toggleObjects;
    [SerializeField]
    private GameObject[] toggleObjectsArcadeMode;

    [SerializeField]
    private MenuPage firstMenuPage;
    [SerializeField]
    private MenuPage firstMenuPageArcade;

    [SerializeField]
    private float highScoreToggleDelay = 3.0f;

    [SerializeField]
    private Animation c_Animation;

    // Title screen high scores

    [SerializeField]
    private Text highScoreNumber;
    [SerializeField]
    private Text highScoreName;
    [SerializeField]
    private I2.Loc.Localize highScoreNameLoc;

    private bool showingPersonalHighScore = false;
    private float highScoreToggleTime;

    // --

    private Platform currentPlatform;

    private bool personalScoresExist = false;
    private bool personalScoreIsTop = false;

    private int scoreIntPersonal;
    private int scoreIntTop;
    private string scoreStringTop;

    [SerializeField]
    private GameObject[] titlePieces;

    // --

    private void Start()
    {
        // Get platform
        currentPlatform = App.GetPlatform();

        // Are there any personal scores saved?
        for (int s = 0; s < LocalHighScores.instance.localHighScores.Count; s++)
        {
            // The list is walked from the top, so the first entry logged by the player is their
            // best score. Index 0 is the top of the whole list.
            if (LocalHighScores.instance.localHighScores[s].LoggedByPlayer)
            {
                // We have found a personal score. (But is it the top score in the list?)

                personalScoresExist = true;
                scoreIntPersonal = (int)LocalHighScores.instance.localHighScores[s].Score;

                if (s == 0)
                {
                    personalScoreIsTop = true;
                }
                else
                {
                    // It isn't the top score. We will use this score in the bottom corner.
                }

                // The loop stops at the first personal entry, since any later ones are lower.
                break;
            }
        }

        // Disable everything as it's revealed by animation
        for (int i = 0; i < titlePieces.Length; i++)
        {
            // These pieces are hidden before the first frame so the title animation can reveal
            // them.
            titlePieces[i].SetActive(false);
        }

        // No personal scores saved. We will use the top of the leadeboard.
        if (!personalScoresExist)
        {
            Debug.Log("No personal scores exist.");
        }

        // Get top score
        string topName = LocalHighScores.instance.localHighScores[0].Name;

        // Remove hash token from userID (On GooglePlay, non social networked users are assigned a token that starts with a single hash)
        topName = TrimNameToken(topName);

        // Parse score text - insert the top player's name
        scoreStringTop = I2.Loc.LocalizationManager.GetTranslation("TITLE_HighScoreBy");
        // The localized string must contain "##" as the place for the top player's name. If it is
        // missing, the name is left out.
        scoreStringTop = scoreStringTop.Replace("##", topName);

        // Set top text values
        scoreIntTop = (int)LocalHighScores.instance.localHighScores[0].Score;

        // Destroy demo player input systems
        var oldGameplayInput = (PlayerGameplayInput)FindObjectOfType(typeof(PlayerGameplayInput));
        // This comes before the demo player is enabled in DelayBeforeAnimation, so the demo does
        // not react to gameplay input.
        Destroy(oldGameplayInput);

        // Start delay before animation
        StartCoroutine(DelayBeforeAnimation());
    }

    /// <summary>
    /// Trim out hash token on userID (On GooglePlay. non social networked users are assigned a token that starts with a single hash)
    /// </summary>
    private string TrimNameToken(string trimString)
    {
        // TrimStart removes every leading '#', not just one.
        return trimString.TrimStart('#');
    }

    private IEnumerator DelayBeforeAnimation()
    {
        // The waits set the order of events: animation start, then controls and scores at 1.25 s,
        // then the demo player at 1.5 s.
        yield return new WaitForSeconds(0.5f);

        c_Animation.Play("TitleAnim");

        yield return new WaitForSeconds(0.75f);

        // Finish sequence

        FinishSequence();

        yield return new WaitForSeconds(0.25f);

        var playerDemoObject = (Player)FindObjectOfType(typeof(Player));
        // The Player component must be enabled before EnableDemoMode is called.
        playerDemoObject.enabled = true;
        playerDemoObject.EnableDemoMode();
    }

    private void FinishSequence()
    {
        // Show objects (arcade mode has its own set)

        if (currentPlatform != Platform.Arcade)
        {
            for (int i = 0; i < toggleObjects.Length; i++)
            {
                toggleObjects[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < toggleObjectsArcadeMode.Length; i++)
            {
                toggleObjectsArcadeMode[i].SetActive(true);
            }
        }

        // Show personal score if there's one to show

        if (personalScoresExist && currentPlatform != Platform.Arcade)
        {
            // Arcade always shows the top score and never alternates, even if a personal score
            // exists.
            ShowPersonalBestScore();
        }
        else
        {
            ShowTopScore();
        }

        // Start title music
        PlayTitleMusic();

        // Show the wipe transition to the prologue screen
        App.instance.showTitleScreenWipe = true;

        // Allow input
        InputManager.allowInput = true;

        // The initial page is shown only after allowInput is set, so the page can take input right
        // away.
        MenuPageManager.instance.ShowInitialPage();
    }

    private void PlayTitleMusic()
    {
        // Make sure that music is a go
        if (Jukebox.reference.preventPlayIfAttractModeMuted && App.GetPlatform() == Platform.Arcade && MuteAttractMode.instance != null)
        {
            // Title music is skipped only on Arcade while attract mode is muted and the jukebox is
            // set to respect that mute.
            if (MuteAttractMode.instance.muteAttractMode == true)
            {
                return;
            }
        }

        Jukebox.reference.PlayMain();
    }


    private void ShowPersonalBestScore()
    {
        // The label is set through the localization term, not through highScoreName.text.
        highScoreNameLoc.SetTerm("TITLE_MyBestScore");
        highScoreNumber.text = scoreIntPersonal.ToString();

        if (!personalScoreIsTop)
        {
            // We will alternate between this and the top score
            showingPersonalHighScore = true;
            // The next swap happens highScoreToggleDelay seconds from now, 3 s by default.
            highScoreToggleTime = Time.time + highScoreToggleDelay;
        }
        else
        {
            // No need to change anything, as we only have one score to show
        }
    }

    private void ShowTopScore()
    {
        // The top score label writes the text directly, while the personal label sets a
        // localization term.
        highScoreName.text = scoreStringTop;
        highScoreNumber.text = scoreIntTop.ToString();

        if (personalScoresExist && currentPlatform != Platform.Arcade)
        {
            showingPersonalHighScore = false;
            // The swap back is only scheduled when a personal score can be shown. This stops the
            // Update toggle on Arcade.
            highScoreToggleTime = Time.time + highScoreToggleDelay;
        }
    }

    private void Update()
    {
        // Timer to swap between personal best and leadboards
        if (Time.time >= highScoreToggleTime)
        {
            // highScoreToggleTime starts at 0, so this check passes on every frame until a score
            // method sets a later time.
            if (showingPersonalHighScore && !personalScoreIsTop)
            {
                ShowTopScore();
            }
            else if (!showingPersonalHighScore && personalScoresExist)
            {
                ShowPersonalBestScore();
            }
            else
            {
                // Don't toggle as we only have one object
            }
        }
    }
}
