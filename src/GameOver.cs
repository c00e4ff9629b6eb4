/*
 * Runs the end-of-game screen that GameController.PlayerDied starts through TriggerGameOver. It
 * shows a good or bad line chosen against the lowest local high score, then waits 1.3 seconds. It
 * then works out the final score and sector, inserts a new local high score if one was beaten, and
 * reveals the ten-row table one row at a time. While cGenericAnyInput is enabled,
 * SkipGameOverSequence can reveal everything at once, and both paths end in
 * FinishGameOverSequence, which saves stats, runs platform online steps and shows the buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;


public class GameOver : MonoBehaviour // The GameOver text and button, and is also responsible for revealing the high scores
{
    public static GameOver instance;


    [SerializeField]
    private GameObject gameOverButtons;

    // Escape to Reset
    [Header("Escape to Reset")]
    [SerializeField]
	private ButtonOutput resetButton;

    [SerializeField]
	private GenericAnyInput cGenericAnyInput;

    [Header("Score Counter")]
    [SerializeField]

	private float idleResetDelay = 90f;

    ObscuredInt finalScore;
    ObscuredInt finalSector;

    Platform currentPlatform;

	/// <summary>
	/// Set when the final score beats any high score; it switches the mobile plus menu icon to the
	/// rate icon.
	/// </summary>
	bool showRateIcon;
	
	[SerializeField]
	private PlusMenuIcon plusMenuIcon;

	[SerializeField]

	private AudioClip newHighScoreSound;

    [Header("High Scores (x5)")]

	[SerializeField]

	private RectTransform highScoreTable;

    [SerializeField]

	private Text[] highScoreNames;

    [SerializeField]

	private Text[] highScoreKills;

    [Header("High Scores (x10)")]

	[SerializeField]

	private RectTransform highScoreTable10;

	[SerializeField]

	private Text[] highScoreNames10;

	[SerializeField]

	private Text[] highScoreKills10;

    /// <summary>
    /// Replaced in Awake by the chosen powerup colour and used to highlight a new high score row.
    /// </summary>
    Color32 highScoreTextColour = new Color32 (255, 255, 0, 255);
    float highScoreDelay = 0.08f;


	void Awake ()
    {
		instance = this;

		currentPlatform = App.GetPlatform ();
		highScoreTextColour = ColourManager.GetChosenColour (ColouredSpriteType.Powerup);
		gameOverButtons.SetActive (false);

	}


    public void TriggerGameOver ()
    {

        StartCoroutine(GameOverSequence());
    }

    /// <summary>
    /// Skipping is allowed only after the reveal coroutine has started, so SkipGameOverSequence
    /// never runs before the table is prepared.
    /// </summary>
    private IEnumerator GameOverSequence()
    {
        ShowFinalDialogue();
        yield return new WaitForSeconds(1.3f);
        PrepareGameOverSequence();
        StartCoroutine(RevealHighScoresOneByOne());
        SetSkipAllowed(true);
    }

    private void PrepareGameOverSequence ()
    {


        finalScore = ScoreManager.instance.GetFinalScore();
        finalSector = GameController.instance.GetSector();

        string scoreComponentText;

        // From sector 2 on, the text shows the base score plus the multiplier bonus. In sector 1
        // the multiplier is still 1, so no breakdown is shown.
        if (finalSector > 1)
            scoreComponentText = ApplyMultiplier();

        else
            scoreComponentText = string.Empty;


        ScoreCounter.instance.ShowFinalScore((int)finalScore, (int)finalSector, scoreComponentText);


		FlashBackground.instance.TurnColourOfDeathDim ();
        
		// Rows are blanked before the table appears so the reveal can fill them in order.
		for (int i = 0; i < highScoreNames10.Length; i++)
        {
			highScoreNames10 [i].text = string.Empty;
			highScoreKills10 [i].text = string.Empty;
		}
		
		highScoreTable10.gameObject.SetActive (true);


		// The insertion happens before the reveal, so the new entry appears in its row when
		// revealed.
		int indexOfNewHighScore = CompareAgainstHighScores ();

		if (indexOfNewHighScore > -1)
        {
			AddScoreToHighScores (indexOfNewHighScore);
		}



    }


	/// <summary>
	/// Reveals rows 0 to 9 at highScoreDelay intervals: eleven waits of 0.08 s take about 0.88 s
	/// before finishing.
	/// </summary>
	IEnumerator RevealHighScoresOneByOne()
    {
		for (int i = 0; i < 10; i++)
        {
			yield return new WaitForSeconds (highScoreDelay);
			RevealHighScore (i);
		}

		yield return new WaitForSeconds (highScoreDelay);
		FinishGameOverSequence();
	}

	void ForceRevealAllHighScores ()
    {

		for (int i = 0; i < 10; i++)
        {
			RevealHighScore (i);
		}
		
		FinishGameOverSequence ();

	}

	void FinishGameOverSequence ()
    {
		SetSkipAllowed (false);
		Stats.instance.SaveAllStats ();
		
		
		// Online steps run only when an AntiCheat instance exists and PlayerIsFiddling returns
		// false.
		if (AntiCheat.instance != null && !AntiCheat.instance.PlayerIsFiddling())
        {
			if (currentPlatform == Platform.Steam)
				SteamOnlineStuff ();
            
			
			else if (currentPlatform == Platform.MobileStore)
				MobileStoreOnlineStuff ();
			

		}
		
		
		gameOverButtons.SetActive (true);
        // Arcade needs a positive idleResetDelay; special event builds start the countdown
        // regardless.
        if ((idleResetDelay > 0f && currentPlatform == Platform.Arcade) || App.IsSpecialEventBuild())
        {
			StartCoroutine (IdleResetDelay ());
		}


	}

	IEnumerator IdleResetDelay ()
    {
		yield return new WaitForSeconds (idleResetDelay);
		resetButton.OnButtonPressed ();
	}

    private void SetSkipAllowed(bool allowed)
    {
        cGenericAnyInput.enabled = allowed;
    }

    /// <summary>
    /// StopAllCoroutines halts the one-by-one reveal, then all rows are revealed and the sequence
    /// finishes at once.
    /// </summary>
    public void SkipGameOverSequence ()
    {
        Debug.Log("SKIPPED!");
        SetSkipAllowed(false);
        StopAllCoroutines();
        ForceRevealAllHighScores();
    }

	/// <summary>
	/// Compares against entry 9, so the table must hold at least ten scores. A tie with that entry
	/// counts as good, while CompareAgainstHighScores needs a strictly higher score to insert.
	/// </summary>
	void ShowFinalDialogue ()
    {
		int lowestScore = (int)LocalHighScores.instance.localHighScores [9].Score;

		if ((int)ScoreManager.instance.GetFinalScore () >= lowestScore)
        {
			GameController.instance.ShowGoodGameOverLine ();
		}
        
        else
        {
			GameController.instance.ShowBadGameOverLine ();
		}
	}

	/// <summary>
	/// Example: base 1000 with multiplier 1.25 (two jumps of 0.125) sets finalScore to 1250 and
	/// returns "1000 + 25%".
	/// </summary>
	string ApplyMultiplier ()
    {
		ObscuredInt baseScore = ScoreManager.instance.GetBaseScore ();
		ObscuredFloat multiplier = ScoreManager.instance.GetMultiplier ();


		ObscuredFloat multiplierApplied = baseScore * multiplier;
		finalScore = Mathf.RoundToInt (multiplierApplied);
		

		ObscuredFloat bonusPercent = (multiplier - 1) * 100;

        return baseScore.ToString () + " + " + bonusPercent + "%";


	}


	/// <summary>
	/// Walks up from the bottom row while the score is strictly higher, relying on scores sorted
	/// highest first. With rows 900, 800 … 0 and a final score of 450, rows 9 to 5 are beaten and
	/// row 4 (500) stops the loop, so 5 is returned. A return of -1 means no row was beaten.
	/// </summary>
	int CompareAgainstHighScores ()
    {
		
		int indexOfHighScore = -1;


		for (int i = LocalHighScores.instance.localHighScores.Count-1; i >= 0; i--)
        {
			if ((int)finalScore > (int)LocalHighScores.instance.localHighScores [i].Score)
            {
				showRateIcon = true;
				indexOfHighScore = i;
			}


            else
            {
				break;
			}
		}
		
		return indexOfHighScore;
	}
	
	
	/// <summary>
	/// Saves the new entry and highlights its row with the powerup colour and flashing; index must
	/// be a valid row of the ten-row table.
	/// </summary>
	void AddScoreToHighScores (int index)
    {

		string playerName = NameManager.instance.GetName ();

		LocalHighScores.instance.AddNewScoreAtIndex (index, finalScore, playerName);
		LocalHighScores.instance.PushScoresToSaveData ();

		highScoreKills10[index].color = highScoreTextColour;
		highScoreKills10[index].gameObject.GetComponent<FlashComponent>().enabled = true;

		highScoreNames10[index].color = highScoreTextColour;
		highScoreNames10[index].gameObject.GetComponent<FlashComponent>().enabled = true;

		AudioPlayer.PlaySoundEffectDucked (newHighScoreSound);

	}

	/// <summary>
	/// Leading '#' characters are trimmed from stored names before display.
	/// </summary>
	void RevealHighScore (int i)
    {

		string scoreName = (string)LocalHighScores.instance.localHighScores [i].Name;
		scoreName = scoreName.TrimStart ('#');

		highScoreNames10 [i].text = scoreName;
		highScoreKills10 [i].text = LocalHighScores.instance.localHighScores [i].Score.ToString ();

	}



	/// <summary>
	/// A new high score shows the rate icon instead of any ad. Otherwise, when ads are enabled, an
	/// interstitial is shown if allowed and a banner if not.
	/// </summary>
	void MobileStoreOnlineStuff ()
    {
		// Upload this score to leaderboards

		MobileStoreServices.instance.PostToLeaderboardObscured (finalScore, "leaderboard_best_score");

		MobileStoreServices.instance.PostToLeaderboardObscured (finalSector, "leaderboard_furthest_sector");

		AchievementTracker.instance.EvaluateStatsForUnlocks (finalScore);

		if (showRateIcon)
        {
			plusMenuIcon.ChangeToRateIcon ();
		}
		
		else if (App.GetShowAds())
        {
			if (AdLogic.instance.InterstitialAllowed ())
            {
				AdLogic.instance.ShowInterstitial ();
			}
            
			else
            {
				AdLogic.instance.ShowBanner ();
			}
		}

	}

	void SteamOnlineStuff ()
    {

	}
}
