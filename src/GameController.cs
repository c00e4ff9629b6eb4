/*
 * Runs a single play session, from the tap-to-start screen to the player's death. Awake picks the
 * coin-grab or normal settings, passes them to the spawners on the same object and shows a
 * greeting, and StartGame then opens the first sector. Each jump starts in StartHyperdrive, which
 * raises the sector and the score multiplier. Hyperdrive later calls EndHyperdrive, which opens a
 * normal or a boss sector based on sectorsUntilBoss and lastSectorWasBoss. Gameplay objects report
 * kills, powerups, shields and death through the public methods, which update score, stats and
 * achievements, and PlayerDied hands over to GameOver.
 */
using UnityEngine;



using I2.Loc;

using Thinksquirrel.Utilities;

using CodeStage.AntiCheat.ObscuredTypes;





public class GameController : MonoBehaviour // GameController takes care of starting and changing sectors, and can end the game
{ 
    /// <summary>
    /// Set in Awake, so it points at the last GameController to wake.
    /// </summary>
    public static GameController instance;

	ShieldSpawner cShieldSpawner;
	Hyperdrive cHyperdrive;

	TimeoutReturnToTitle cTimeout;

	/// <summary>
	/// StartHyperdrive checks for BossSector to decide whether a boss must be killed before the
	/// jump.
	/// </summary>
	enum GameStage{PressStart, NormalSector, Hyperdrive, BossSector, GameOver}
	GameStage mGameStage;

	GameMode currentGameMode;


	Player player;
	PlayerShield playerShield;

	bool playerIsDead;
    /// <summary>
    /// Set by StartBossSector and cleared by StartNormalSector. EndHyperdrive reads it so the jump
    /// out of a boss sector does not count down sectorsUntilBoss, and EnemySpawner.StartSpawning
    /// receives it.
    /// </summary>
    bool lastSectorWasBoss;
    float timeStarted;


    [Header("Gameplay Settings")]
    [SerializeField]
    private GameModeSettings settingsNormal;
    [SerializeField]
    private GameModeSettings settingsCoinGrab;



    [Header("Random Dialogue")]
    [SerializeField]
    private RandomDialogueLines greetingsLines;
    [SerializeField]

	private RandomDialogueLines nextSectorLines;
    [SerializeField]

	private RandomDialogueLines gameOverGoodLines;
    [SerializeField]

	private RandomDialogueLines gameOverBadLines;

    [SerializeField]

	private RandomDialogueLines gameOverGoodLinesSpecialEvent;
    [SerializeField]

	private RandomDialogueLines gameOverBadLinesSpecialEvent;

	enum DialogueType{Greeting, NextSector, GameOverGood, GameOverBad}

	

    [Header("Scene References")]
    [SerializeField]

    private GameObject tapToStartObject;

	/// <summary>
	/// Filled in Awake; Hyperdrive uses cameraShake to start and cancel its shake.
	/// </summary>
	public static Camera mainCam;
	public static CameraShake cameraShake;

    [Header("DEBUG")]
    [SerializeField]

	private ObscuredBool forceBossStage;

	private ObscuredInt sector = 1;							// Every jump through the hyperdrive will increment this
															// A boss fight occurs every few sectors
	
	private ObscuredInt shieldAppearanceSector = 2;

	/// <summary>
	/// Trace: from 3 in sector 1, the jumps to sectors 2 and 3 count it down to 2 and 1. The jump
	/// to 4 reaches 0 and starts a boss. The jump to 5 is not counted because it leaves a boss
	/// sector, so bosses fall on sectors 4, 8, 12 and so on.
	/// </summary>
	private ObscuredInt sectorsUntilBoss = 3;				// Between boss fights there are always 3 sectors

            


	/// <summary>
	/// ScoreManager and NameManager must be initialised before PrepareDialogue, because the
	/// greeting line inserts the generated player name.
	/// </summary>
	void Awake ()
    {
		instance = this;

		mainCam = Camera.main;
		cameraShake = mainCam.GetComponent<CameraShake>();

		player = (Player)FindObjectOfType (typeof(Player));
		playerShield = (PlayerShield)FindObjectOfType (typeof(PlayerShield));

		mGameStage = GameStage.PressStart;

		currentGameMode = App.GetGameMode ();

		// Coin grab mode gets its own settings; every other mode uses the normal ones.
		GameModeSettings modeSettings;
		if (currentGameMode == GameMode.CoinGrab)
			modeSettings = settingsCoinGrab;
		
		else
			modeSettings = settingsNormal; // default normal setting


        cShieldSpawner = GetComponent<ShieldSpawner>();
        cHyperdrive = GetComponent<Hyperdrive>();
        cTimeout = GetComponent<TimeoutReturnToTitle>();

		GetComponent<EnemySpawner> ().Initialise (modeSettings.startDelayBetweenEnemies, modeSettings.waveStartDelayDampener, modeSettings.startDelayReduction, modeSettings.poolObjectType);
		GetComponent<PowerupSpawner> ().Initialise (modeSettings.powerupSpawnDelayMin, modeSettings.powerupSpawnDelayMax);
		cHyperdrive.Initialise (modeSettings.hyperdriveDuration);
		
        GetComponent<ScoreManager>().Initialise();
        GetComponent<NameManager>().Initialise();

		shieldAppearanceSector = modeSettings.shieldAppearanceSector;

		if (App.usingAchievements)
        {
			AchievementTracker.instance.ResetStats ();
		}

		if (App.GetShowAds())
        {
			AdLogic.instance.IncrementGamesPlayed ();
		}

		PrepareDialogue (DialogueType.Greeting, greetingsLines);

		// Arcade and special event builds start the TimeoutReturnToTitle timer here, and StartGame
		// cancels it.
		if (App.GetPlatform() == Platform.Arcade || App.IsSpecialEventBuild())
        {
			cTimeout.StartTimer ();
		}

		tapToStartObject.SetActive (true);


	}

	/// <summary>
	/// Leaves the start screen: hides the tap-to-start object, cancels the timeout, opens the first
	/// sector, skips any greeting text still showing and enables player control.
	/// </summary>
	public void StartGame ()
    {
        
		tapToStartObject.SetActive (false);
		cTimeout.CancelTimer ();


		if (!forceBossStage)
        {
			EnemySpawner.instance.enabled = true;
			PowerupSpawner.instance.enabled = true;
			

			StartNormalSector ();
		}

		else
        {
			StartBossSector ();
		}

		EscapeButton.instance.gameObject.SetActive (false);

		DialogueManager.instance.SkipText ();
		
		if (App.GetShowAds())
        {
			AdLogic.instance.HideBanner (1f);
		}

		player.enabled = true;
		
		if (App.instance.appConfig.logPlayerStatsToFile)
        {
			LogEventDataToFile.reference.PlayerStartedGame ();
		}
		
	}


	/// <summary>
	/// Stops powerup spawning and music, turns the background to its death colour, records the
	/// death and the sector reached, then starts GameOver's sequence.
	/// </summary>
	public void PlayerDied () 
    {
		playerIsDead = true;
		PowerupSpawner.instance.StopSpawning ();

		EdgeDithering.edgeDitheringObject.SetActive (false);

		FlashBackground.instance.TurnColourOfDeath ();

		ScoreCounter.instance.PlayerDied ();
		Jukebox.reference.StopAll (0f);
		
		Stats.instance.statDeaths++;

        if (App.instance.appConfig.logPlayerStatsToFile)
        {
            LogEventDataToFile.reference.PlayerDied((int)ScoreManager.instance.GetFinalScore(), sector, NameManager.instance.GetName());
        }

        GameOver.instance.TriggerGameOver();


	}

	/// <summary>
	/// Clears the field by force-killing every Enemy found, ends a boss sector if one is running,
	/// then advances the sector. The multiplier increase here is what GameOver later shows as the
	/// bonus percent.
	/// </summary>
	public void StartHyperdrive ()
    {
		Enemy[] allEnemies;
		allEnemies = FindObjectsOfType (typeof(Enemy)) as Enemy[];

        for (int i = 0; i < allEnemies.Length; i++)
        {
            allEnemies[i].ForceKillEnemy(false);
        }

        // Only a boss sector has a Boss to kill; EndBossSector also restarts the powerup spawning
        // that StartBossSector stopped.
        if (mGameStage == GameStage.BossSector)
        {
            EndBossSector();
        }

        sector++;


        ScoreCounter.instance.SectorIncreased (sector);
        ScoreManager.instance.IncreaseMultiplier();
		

        EnemySpawner.instance.StopSpawning();

		if (currentGameMode ==  GameMode.CoinGrab)
		{
			PowerupSpawner.instance.StartCoinGrab ();
		}

		if (App.usingAchievements)
        {
			AchievementTracker.instance.trackSectorReached = sector;
			AchievementTracker.instance.trackHyperdrives++;
            // The no-misses flag is raised only if MissedPowerup has not set trackPowerupMissed.
            if (!AchievementTracker.instance.trackPowerupMissed)
                AchievementTracker.instance.trackCompletedSectorWithoutMisses = true;
        }
		
		Stats.instance.statHyperdrives++;
		// Keeps the best sector ever reached.
		if (sector >= Stats.instance.statSector)
			Stats.instance.statSector = sector;

		PrepareDialogue (DialogueType.NextSector, nextSectorLines);

		// Enabled so that Hyperdrive's Update can call EndHyperdrive once hyperdriveDuration has
		// passed; StopHyperdriveEffects disables it again.
		cHyperdrive.enabled = true;
		cHyperdrive.StartHyperdriveEffects ();

		GameplayText.instance.TriggeredHyperdrive ();

		mGameStage = GameStage.Hyperdrive;
	}

	/// <summary>
	/// Undoes the coin-grab speed-up, so StartCoinGrab and StopCoinGrab stay paired, then picks the
	/// next sector type.
	/// </summary>
	public void EndHyperdrive ()
    {
		if (currentGameMode == GameMode.CoinGrab)
		{
			PowerupSpawner.instance.StopCoinGrab ();
		}

		
		cHyperdrive.StopHyperdriveEffects ();

        // The jump out of a boss sector is not counted, which keeps three normal sectors between
        // bosses.
        if (!lastSectorWasBoss)
        {
            sectorsUntilBoss--;
        }


		if (sectorsUntilBoss > 0)
        {
			EnemySpawner.instance.IncreaseSpawnRateMajor ();
			StartNormalSector ();
		}

		else
        {
            // Reset before StartBossSector so the countdown restarts for the sectors after this
            // boss.
            sectorsUntilBoss = 3;
			StartBossSector ();
		}
	}

	/// <summary>
	/// EnemySpawner must receive lastSectorWasBoss before the flag is cleared, which is why the
	/// reset comes after the call.
	/// </summary>
	void StartNormalSector ()
    {
		EnemySpawner.instance.StartSpawning (lastSectorWasBoss);
		lastSectorWasBoss = false;

		PowerupSpawner.instance.StartSpawning ();


        // With shieldAppearanceSector at 2, shields start with sector 2, reached by the first
        // jump. GIF capture mode turns them on from sector 1. Once enabled, the spawner is told
        // about every new sector.
        if ((shieldAppearanceSector > 0 && sector >= shieldAppearanceSector) || App.instance.gifCaptureMode)
        {

            if (!cShieldSpawner.enabled)
                cShieldSpawner.enabled = true;

            cShieldSpawner.ReachedNewSector();
        }

		Jukebox.reference.FadeInMain (1.25f);
        mGameStage = GameStage.NormalSector;
	}

	/// <summary>
	/// Pauses powerups for the fight until EndBossSector restarts them, while the shield spawner
	/// still hears about the new sector.
	/// </summary>
	private void StartBossSector ()
    {
		PowerupSpawner.instance.StopSpawning ();
        cShieldSpawner.ReachedNewSector();

        EnemySpawner.instance.SpawnBoss ();
        lastSectorWasBoss = true;
        mGameStage = GameStage.BossSector;
		Jukebox.reference.FadeOutMain (2f);
	}

	/// <summary>
	/// Expects a Boss in the scene: finds it by type, kills it, fades the boss music and counts it
	/// in stats and achievements.
	/// </summary>
	private void EndBossSector ()
    {
		Boss boss = (Boss)FindObjectOfType (typeof(Boss));
		boss.KillBoss ();
		Jukebox.reference.FadeOutBoss (0.5f);


		Stats.instance.statBosses++;

		if (App.usingAchievements)
        {
			AchievementTracker.instance.trackBossesKilled++;
		}

		PowerupSpawner.instance.StartSpawning ();
	}

	/// <summary>
	/// Zero or negative values add no score, but the kill still reaches EnemySpawner, stats and
	/// achievements.
	/// </summary>
	public void KilledEnemy (int scoreValue)
    {
        if (scoreValue > 0)
        {
			ScoreManager.instance.AddScore (scoreValue);
		}
		
		EnemySpawner.instance.KilledEnemy ();
		
		Stats.instance.statKills++;

		if (App.usingAchievements)
        {
			AchievementTracker.instance.trackAliensKilled++;
		}
	}

	/// <summary>
	/// In coin grab mode each powerup also adds 1 to the base score, which the multiplier later
	/// scales.
	/// </summary>
	public void CollectedPowerup ()
    {
		GameplayText.instance.GotPowerup ();
		EnemySpawner.instance.CollectedPowerup ();

		player.CollectPowerup ();

		if (currentGameMode == GameMode.CoinGrab)
		{
			ScoreManager.instance.AddScore (1);
		}





		Stats.instance.statPowerups++;

		if (App.usingAchievements)
        {
			AchievementTracker.instance.trackPowerupsGained ++;
		}

	}


	/// <summary>
	/// Setting trackPowerupMissed stops StartHyperdrive from marking the sector as completed
	/// without misses.
	/// </summary>
	public void MissedPowerup ()
    {

		player.MissPowerup ();

		GameplayText.instance.MissedPowerup ();

		if (App.usingAchievements)
        {
			AchievementTracker.instance.trackPowerupMissed = true;
		}

	}

	/// <summary>
	/// The shield component is enabled before activation, and the spawner is told the player holds
	/// a shield until LostShield clears it.
	/// </summary>
	public void CollectedShield ()
    {

		playerShield.enabled = true;
		playerShield.ActivateShield ();

		cShieldSpawner.SetPlayerHasShield (true);

		GameplayText.instance.GotShield ();
		
		Stats.instance.statShields++;

		if (App.usingAchievements)
        {
			AchievementTracker.instance.trackShieldAcquired = true;
		}

	}

	public void LostShield ()
    {
		cShieldSpawner.SetPlayerHasShield (false);
	}

	/// <summary>
	/// With a special event build and the config flag on, a special-event line is picked when
	/// Random.Range(0f, 1f) is at least 0.5, about half the time.
	/// </summary>
	public void ShowGoodGameOverLine ()
    {
		if (App.IsSpecialEventBuild() && App.instance.appConfig.showSpecialEventGameOverMessages && Random.Range(0f, 1f) >= 0.5f)
        {
			PrepareDialogue (DialogueType.GameOverGood, gameOverGoodLinesSpecialEvent);
		}
        else
        {
			PrepareDialogue (DialogueType.GameOverGood, gameOverGoodLines);
		}
	}

	public void ShowBadGameOverLine ()
    {
		if (App.IsSpecialEventBuild() && App.instance.appConfig.showSpecialEventGameOverMessages && Random.Range(0f, 1f) >= 0.5f)
		{
			PrepareDialogue (DialogueType.GameOverBad, gameOverBadLinesSpecialEvent);

		}
		else
		{
			PrepareDialogue (DialogueType.GameOverBad, gameOverBadLines);
		}
	}

	/// <summary>
	/// Picks one random entry. lineList must hold at least one line, because the int overload of
	/// Random.Range never returns the upper bound.
	/// </summary>
	private void PrepareDialogue (DialogueType dType, RandomDialogueLines lineList)
    {
		string finalLine = string.Empty;
		Emotion emotion;
		bool automaticallyProgress = true;
		int i = Random.Range (0, lineList.dialogueLines.Length);

		emotion = lineList.dialogueLines [i].dialogueEmotion;


		// Only next-sector lines advance on their own; greetings and game-over lines wait.
		switch (dType)
        {
		case DialogueType.NextSector:
			automaticallyProgress = true;
			break;
		case DialogueType.GameOverGood:
			automaticallyProgress = false;
			break;
		case DialogueType.GameOverBad:
			automaticallyProgress = false;
			break;
		case DialogueType.Greeting:
			automaticallyProgress = false;
			break;
		}

        if (lineList.dialogueLines[i].localise)
        {
            finalLine = LocalizationManager.GetTranslation(lineList.dialogueLines[i].localisedToken);
        }

        else
        {
            finalLine = lineList.dialogueLines[i].dialogueText;
        }

        // "######" becomes the player name in every line type, and "$$$" becomes the sector number
        // only in next-sector lines. For example, reaching sector 4 turns "Sector $$$" into
        // "Sector 4".
        finalLine = finalLine.Replace ("######", NameManager.instance.GetName ());

		if (dType == DialogueType.NextSector)
        {
			finalLine = finalLine.Replace ("$$$", sector.ToString ());
		}

		DialogueManager.instance.DisplayDialogueRaw (finalLine, emotion, automaticallyProgress);
	}

	public bool GetPlayerIsDead ()
    {
		return playerIsDead;
	}

	public ObscuredInt GetSector ()
    {
		return sector;
	}
}
