/*
 * Drives the Game scene through whole runs and checks the screen dump, scene objects, saved prefs
 * and console output. GameRun holds the shared steps: ToGame boots through Title and presses
 * Return, Crash drops a pooled enemy on the ship, Jump feeds powerups until the sector changes,
 * and Fire diffs the bullets before and after a space press. Shown and Texts read the "text NAME:
 * value" lines of the screen dump. Most tests fix the Random seed first, then go in game order:
 * reach the game, start it with a press, score, die and read the game over screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>What the Game scene tests share: reaching a game, and a player's moves in it.</summary>
public abstract class GameRun : Play
{
    protected static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Looked up again on every read, so it follows the ship the current scene holds; it is null
    /// when no Player is active.
    /// </summary>
    protected static Player Ship => Object.FindObjectOfType<Player>();
    /// <summary>
    /// Read live from the controller, so Jump and the tests can compare it before and after a
    /// hyperdrive.
    /// </summary>
    protected static int Sector => GameController.instance.GetSector();

    /// <summary>Boots, waits for the menu and presses the selected Play.</summary>
    protected void ToGame(params string[] settings)
    {
        Title(settings);
        // Title already waits 2 s; the extra 1.5 s lets the title sequence end so that Return
        // reaches the selected Play button.
        Wait(1.5f);
        Input("Return");
        // The first test shows the scene is still Title 0.3 s after Return and is Game by 0.6 s,
        // so this wait covers the wipe.
        Wait(0.6f);
        Assert.Equal("Game", Scene);
    }

    /// <summary>The text of a visible Text on the screen, or null.</summary>
    protected static string Shown(string name)
    {
        // Only the first matching line counts. The prefix is stripped and a trailing '\r' trimmed,
        // so "text ScoreText: 9\r" gives "9". With no such line the result is null, which the
        // tests read as a hidden text.
        string line = Screen().Split('\n').FirstOrDefault(l => l.StartsWith("text " + name + ": "));
        return line?.Substring(("text " + name + ": ").Length).TrimEnd('\r');
    }

    /// <summary>Every visible Text of that name, in order.</summary>
    protected static string[] Texts(string name)
    {
        // Same parsing as Shown, but every match is kept in screen order, so a table column can be
        // indexed: Texts("Name")[4] is the fifth row.
        return Screen().Split('\n').Where(l => l.StartsWith("text " + name + ": ")).Select(l => l.Substring(("text " + name + ": ").Length).TrimEnd('\r')).ToArray();
    }

    /// <summary>An enemy from the scene's pool right on the ship: it dies (or its shield is hit).</summary>
    protected static void Crash()
    {
        // The enemy is spawned at the ship's own position, so the collision comes on the next
        // steps; the 0.06 s wait gives it time before the caller checks the result.
        ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Enemy, Ship.transform.position);
        Wait(0.06f);
    }

    /// <summary>Catches powerups until the weapon overloads into hyperdrive, then waits out the jump.</summary>
    protected static void Jump()
    {
        // The loop below keeps collecting until this number changes, so it only returns once a
        // jump has begun.
        int sector = Sector;
        while (Sector == sector) GameController.instance.CollectedPowerup();
        Wait(1.6f);
    }

    /// <summary>Presses space; returns the kinds of the bullets this shot put out.</summary>
    protected static List<PoolObjectType> Fire()
    {
        // The snapshot is taken before the press, so Except leaves only the bullets this press
        // spawned. PlayerBulletChild objects are dropped, so a shot reports only its main bullets;
        // an empty list means nothing was fired, as in CoinGrab.
        var before = Object.FindObjectsOfType<PlayerBullet>().ToList();
        Input("Space");
        return Object.FindObjectsOfType<PlayerBullet>().Except(before).Where(b => !(b is PlayerBulletChild)).Select(b => b.GetPoolObjectType()).ToList();
    }

    /// <summary>Dies and lets the game over screen finish.</summary>
    protected static void DieAndSeeScores()
    {
        Crash();
        // After 2.4 s the game over screen shows its table and buttons; the game over test reads
        // its still-running dialogue at 1.4 s.
        Wait(2.4f);
    }

    /// <summary>The lines of a RandomDialogueLines asset as shown to this pilot.</summary>
    protected static string[] Lines(string name, string pilot)
    {
        // Each line's token is translated, then the "######" placeholder is replaced by the pilot
        // name, which matches the text the dialogue box shows.
        return Resources.Load<RandomDialogueLines>("RandomDialogueLines_" + name).dialogueLines
            .Select(l => LocalizationManager.GetTranslation(l.localisedToken).Replace("######", pilot)).ToArray();
    }
}

public class GameTests : GameRun
{
    [Fact]
    public void PlayFadesTheMusicWipesToGameGreetsTheRandomPilotAndPromptsToStart()
    {
        Title();
        Wait(1.5f);
        // The title music plays before Play. 0.3 s after Return it has stopped while the scene is
        // still Title, and by 0.6 s the wipe has loaded Game.
        Assert.Contains("music: TitleMusic", Screen());
        Input("Return");
        Wait(0.3f);
        Assert.DoesNotContain("music:", Screen());
        Assert.Equal("Title", Scene);
        Wait(0.3f);
        Assert.Equal("Game", Scene);
        // The 3 s wait lets the greeting finish, so DialogueText holds one whole line from the
        // asset.
        Wait(3f);

        // The pilot name is random for each run, so the expected lines are rebuilt with this name.
        string pilot = NameManager.instance.GetName();
        Assert.False(string.IsNullOrEmpty(pilot));
        Assert.Contains(Shown("DialogueText"), Lines("Greetings", pilot));
        Assert.Equal(LocalizationManager.GetTranslation("INPUT_PressAnyButton"), Shown("PressToStartText"));
        // There are no enemies before the first press, because spawning waits for the game to
        // start.
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
    }

    [Fact]
    public void TheFirstPressStartsThePressesTurnAndFireBulletsScoreAndAnEnemyOnTheShipKillsIt()
    {
        // With a fixed seed the spawns and the pilot repeat from run to run.
        UnityEngine.Random.InitState(10);
        ToGame();
        int direction = Ship.GetDirection();

        // The first press starts the game and fires one Bullet1 but keeps the direction; only
        // later presses turn the ship.
        Assert.Equal(new[] { PoolObjectType.Bullet1 }, Fire());
        Assert.Null(Shown("PressToStartText"));
        Assert.Equal(direction, Ship.GetDirection());
        Wait(1.1f);
        Assert.NotEmpty(Object.FindObjectsOfType<Enemy>());

        // The second press fires one bullet and negates the direction, which counts as one switch.
        Assert.Single(Fire());
        Assert.Equal(-direction, Ship.GetDirection());
        Assert.Equal(1, (int)Stats.instance.statSwitches);
        // The lowest bullet is the one just fired near the ship. An enemy 1.5 units above it lies
        // in its path, and within 0.2 s it is pooled away, giving a score of 1 and one kill.
        var bullet = Object.FindObjectsOfType<PlayerBullet>().OrderBy(b => b.transform.position.y).First();
        var target = (Enemy)ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Enemy, bullet.transform.position + new Vector3(0f, 1.5f, 0f));
        Wait(0.2f);
        Assert.False(target.gameObject.activeSelf);
        Assert.Equal("1", Shown("ScoreText"));
        Assert.Equal(1, (int)Stats.instance.statKills);
        // The point is on the side opposite the ship, low at y -6.4: with the ship at x 1.2, Sign
        // gives 1 and the enemy goes to (-3, -6.4). An enemy there counts as one miss.
        Vector3 past = new Vector3(-System.Math.Sign(Ship.transform.position.x) * 3f, -6.4f, 0f);
        ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Enemy, past);
        Wait(0.1f);
        Assert.Equal(1, (int)Stats.instance.statMisses);

        // After death the score text is hidden, and a second enemy at the same point leaves misses
        // at 1, so misses are only counted while the player lives.
        Crash();
        Assert.True(GameController.instance.GetPlayerIsDead());
        Assert.Null(Shown("ScoreText"));
        ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Enemy, past);
        Wait(0.1f);
        Assert.Equal(1, (int)Stats.instance.statMisses);
    }

    [Fact]
    public void GameOverBreaksTheScoreDownRevealsTheRowsInsertsTheNewScoreSavesAndEscapesToTitle()
    {
        UnityEngine.Random.InitState(11);
        ToGame();
        // Space starts the game, and Jump then moves it to sector 2, which SectorText shows at
        // game over.
        Input("Space");
        Jump();
        // 8 raw points. The game over shows "8 + 12.5%" and a final score of 9, that is 8 × 1.125
        // = 9.
        ScoreManager.instance.AddScore(8);
        string pilot = NameManager.instance.GetName();
        // PlayerPrefs are written to this text file in the run's folder, so saved keys can be
        // checked by reading it.
        string prefs = Path.Combine(dir, "PlayerPrefs.txt");
        Assert.Contains("music: MusicGame", Screen());
        for (int i = 0; i < 5; i++) GameController.instance.CollectedPowerup();

        Crash();
        Assert.Null(Named("Laser"));
        ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Enemy, Ship.transform.position + new Vector3(0f, 4f, 0f));
        Assert.Contains("camera: background RGBA(0.600, 0.000, 0.000, 1.000)", Screen());
        Assert.DoesNotContain("music:", Screen());
        // 1.4 s after death the line may be only partly shown, so only its prefix is matched
        // against the full GameOverGood lines, and no GameOverBad line may start with it.
        Wait(1.4f);
        string line = Shown("DialogueText");
        Assert.Contains(Lines("GameOverGood", pilot), l => l.StartsWith(line));
        Assert.DoesNotContain(Lines("GameOverBad", pilot), l => l.StartsWith(line));
        // Before the press only the top row is revealed; Space reveals all ten rows at once.
        Assert.Equal(new[] { "ACE" }, Texts("Name"));
        Input("Space");
        Assert.Equal(10, Texts("Name").Length);
        Assert.Equal("9", Shown("ScoreText"));
        Assert.Equal("2", Shown("SectorText"));
        // 9 ranks fifth, between 88 and 5, so the new entry is at index 4 of both the Name and
        // Score columns.
        Assert.Equal("8 + 12.5%", Shown("BreakdownText"));
        Assert.Equal(pilot, Texts("Name")[4]);
        Assert.Equal("9", Texts("Score")[4]);
        // Only the new row's name and score have an enabled FlashComponent, so those two highlight
        // the inserted entry.
        Assert.Equal(new[] { pilot, "9" }, Object.FindObjectsOfType<FlashComponent>().Where(f => f.enabled)
            .Select(f => f.GetComponent<UnityEngine.UI.Text>()).Where(t => t != null).Select(t => t.text));
        Assert.Contains("text Label: " + LocalizationManager.GetTranslation("BUTTON_LABEL_Retry"), Screen());
        Assert.Contains("text Label: " + LocalizationManager.GetTranslation("BUTTON_LABEL_Title"), Screen());
        // The high score table and the stats are saved by the time the buttons show, before any
        // exit.
        Assert.Contains("TblValue5", File.ReadAllText(prefs));
        Assert.Contains("StatDeaths", File.ReadAllText(prefs));

        Input("Escape");
        Wait(0.6f);
        Assert.Equal("Title", Scene);
        // Restart reloads from the saved prefs, so the table and stats checked below come from the
        // file and not from memory.
        Restart();
        Assert.Equal(new[] { 990, 144, 91, 88, 9, 5, 4, 3, 2, 1 }, LocalHighScores.instance.localHighScores.ConvertAll(r => (int)r.Score));
        Assert.Equal(pilot, (string)LocalHighScores.instance.localHighScores[4].Name);
        Assert.Equal(1, (int)Stats.instance.statDeaths);
        Assert.Equal(1, (int)Stats.instance.statHyperdrives);
    }

    [Fact]
    public void ShareHidesTheUiCapturesTheScoreShotFlashesAndSavesTheFileWhenAsked()
    {
        UnityEngine.Random.InitState(13);
        // alsoSaveScreenshot makes the share also write a PNG under Screenshots in the data
        // folder.
        ToGame("alsoSaveScreenshot=true");
        Input("Space");
        ScoreManager.instance.AddScore(3);
        DieAndSeeScores();
        // Two presses down from the first game over button reach Share.
        Input("DownArrow");
        Input("DownArrow");
        Assert.Contains("selected: ShareButton", Screen());

        // Right after Return the buttons are hidden and the flash and watermark are shown while
        // the shot is captured; 0.6 s later the buttons are back.
        Input("Return");
        Assert.Null(Named("RetryButton"));
        Assert.NotNull(Named("CameraFlash"));
        Assert.NotNull(Named("ShareWatermark"));
        Assert.NotNull(Object.FindObjectOfType<ShareScore>().capturedScreenShot);
        Wait(0.6f);
        Assert.Null(Named("CameraFlash"));
        Assert.Null(Named("ShareWatermark"));
        Assert.NotNull(Named("RetryButton"));
        // The file name is built from the score 3, the pilot name in lower case, and then 1.
        string file = "sns_screenshot_3_" + NameManager.instance.GetName().ToLower() + "_1.png";
        Assert.True(File.Exists(Path.Combine(dir, "Screenshots", file)));
    }

    [Fact]
    public void TheCabinetTakesTokensTogglesFreePlayAndMuteSpendsACreditAGameAndIdlesBackToTitle()
    {
        UnityEngine.Random.InitState(16);
        Title("platform=Arcade");
        Wait(1.5f);
        // The cabinet starts with no credits, so Space on the title leaves the scene on Title.
        Input("Space");
        Wait(0.6f);
        Assert.Equal("Title", Scene);
        // C inserts one credit, which is both shown and stored under ArcadeCredits in
        // ObscuredPrefs.
        Input("C");
        Assert.Equal("1", Shown("CreditsText"));
        Assert.Equal(1, ObscuredPrefs.GetInt("ArcadeCredits", 0));
        // M mutes and unmutes the music. F turns free play on and the second F turns it off, so
        // the next game costs a credit.
        Input("M");
        Assert.DoesNotContain("music:", Screen());
        Input("M");
        Assert.Contains("music: TitleMusic", Screen());
        Input("F");
        Assert.Equal(LocalizationManager.GetTranslation("ARC_FreePlay"), Shown("FreePlayOnText"));
        Input("F");

        Input("Space");
        Wait(0.6f);
        Assert.Equal("Game", Scene);
        // The first press in the game spends the credit, taking it from 1 to 0.
        Input("Space");
        Assert.Equal("0", Shown("CreditsText"));
        DieAndSeeScores();
        // Game over gives back a consolation credit, taking it from 0 to 1.
        Assert.Equal("1", Shown("CreditsText"));
        Assert.NotNull(Named("ConsolationCredit"));
        // Left idle, game over returns to Title after 91 s.
        Wait(91f);
        Assert.Equal("Title", Scene);

        Input("Space");
        Wait(0.6f);
        Assert.Equal("Game", Scene);
        // The consolation credit pays for this game; with no start press it times out to Title
        // within 30.5 s.
        Wait(30.5f);
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void TheMobileStoreSignsInTimesOutCountsAchievementsPostsScoresAndOffersThePlusContent()
    {
        // Output captures the console while Start loads. The store build logs that it is not
        // signing in, and the status text shows the receipt timeout for 2 s before Title.
        Assert.Contains("[SNS] Not signing in.", Output(() => Open("Start", "platform=MobileStore")));
        Assert.Equal(LocalizationManager.GetTranslation("IAP_ReceiptTimeout"), Shown("StatusText"));
        Wait(2f);
        Assert.Equal("Title", Scene);
        Wait(1.5f);
        Input("DownArrow");
        Input("DownArrow");
        // Two presses down and Return open the Plus page, which is not owned here, so it offers
        // Buy and shows no processing text.
        Input("Return");
        Wait(0.5f);
        Assert.Equal(LocalizationManager.GetTranslation("PLUS_NotOwned"), Shown("NotOwnedText"));
        Assert.Contains("text Label: " + LocalizationManager.GetTranslation("BUTTON_LABEL_Buy"), Screen());
        Assert.Null(Shown("ProcessingText"));

        Open("Game");
        // The Game scene is opened directly, and "tap" is the mobile start input.
        Input("tap");
        // One KilledEnemy call raises the alien kill tracker to 1, and game over then logs the
        // leaderboard post and the achievement with value 1.
        GameController.instance.KilledEnemy(0);
        Assert.Equal(1, (int)AchievementTracker.instance.trackAliensKilled);
        string log = Output(DieAndSeeScores);
        Assert.Contains("leaderboard_best_score", log);
        Assert.Contains("achievement_xenocide, value = 1", log);
    }

    [Fact]
    public void TheSpecialEventShowsItsBorderAndLinesLogsEachDeathAndTimesTheGameOutToTitle()
    {
        UnityEngine.Random.InitState(18);
        // The three settings turn on the special event build with its own texts, its game over
        // lines, and a stats log file.
        ToGame("specialEventBuild=true", "showSpecialEventGameOverMessages=true", "logPlayerStatsToFile=true");
        Assert.Equal(LocalizationManager.GetTranslation("SYS_SpecialEvent"), Shown("SpecialEventText"));
        Assert.Equal(LocalizationManager.GetTranslation("INPUT_SpecialEvent"), Shown("PressToStartText"));
        Input("Space");
        ScoreManager.instance.AddScore(4);
        DieAndSeeScores();
        string pilot = NameManager.instance.GetName();
        Assert.Contains(Shown("DialogueText"), Lines("GameOverGoodSpecialEvent", pilot));
        // The log is named from today's date under Special_Event_Logs. It holds a header line and
        // one line per death, here the pilot, score 4 and sector 1.
        string file = Path.Combine(dir, "Special_Event_Logs", "Log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".txt");
        string[] log = File.ReadAllLines(file);
        Assert.Equal(2, log.Length);
        Assert.Contains("NAME, SCORE, SECTOR, SURVIVED, GAP", log[0]);
        Assert.Contains(", " + pilot + ", 4, 1, ", log[1]);

        // A new game left without a start press is still in Game at 29 s and is back on Title by
        // 30.6 s.
        Open("Game");
        Wait(29f);
        Assert.Equal("Game", Scene);
        Wait(1.6f);
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void CoinGrabFiresNothingScoresEachPowerupAndRainsPowerupsInHyperdrive()
    {
        UnityEngine.Random.InitState(21);
        ToGame("gameMode=CoinGrab");
        // CoinGrab has no bullets: both presses spawn nothing and play NoBullets.
        Assert.Empty(Fire());
        Assert.Empty(Fire());
        Assert.Contains("sound: NoBullets\n", Screen());
        GameController.instance.CollectedPowerup();
        // Each collected powerup scores 1 point.
        Assert.Equal("1", Shown("ScoreText"));

        // The jump just after a powerup fell, its next one furthest away: the 2.5 s jump still
        // rains several.
        var seen = new HashSet<Powerup>();
        // Polls every 0.02 s until a first powerup appears, so the jump is forced just after one
        // has fallen.
        while (seen.Count == 0) { Wait(0.02f); seen.UnionWith(Object.FindObjectsOfType<Powerup>()); }
        int sector = Sector;
        while (Sector == sector) GameController.instance.CollectedPowerup();
        int before = seen.Count;
        // 120 polls of 0.02 s watch 2.4 s of the jump. seen is a set, so an object found on many
        // polls counts once; at least 3 new ones must appear.
        for (int i = 0; i < 120; i++)
        {
            Wait(0.02f);
            seen.UnionWith(Object.FindObjectsOfType<Powerup>());
        }
        Assert.True(seen.Count - before >= 3, "powerups in the jump: " + (seen.Count - before));
    }

    [Fact]
    public void GifCaptureModeDropsTheBordersAndBarRaisesTheShipSpawnsFastWithShieldsAndItsCanvas()
    {
        UnityEngine.Random.InitState(24);
        // godMode is set along with gif capture mode; the search below runs up to 30 s of play.
        ToGame("gifCaptureMode=true", "godMode=true");
        Assert.Contains(Object.FindObjectsOfType<Canvas>(), c => c.name.StartsWith("GifCaptureCanvas"));
        Assert.Null(Object.FindObjectOfType<BorderArtworkManager>());
        Assert.Null(Named("WeaponBar"));
        // The ship starts raised to y -5, compared to 3 decimal places.
        Assert.Equal(-5f, Ship.transform.position.y, 3);
        Input("Space");
        Assert.True(GameController.instance.GetComponent<ShieldSpawner>().enabled);
        Wait(1.5f);
        // At least 3 enemies after 1.5 s shows the fast spawning of this mode.
        Assert.True(Object.FindObjectsOfType<Enemy>().Length >= 3);
        Enemy dropper = null;
        // Up to 300 polls of 0.1 s, 30 s in all, look for a ShieldDropper enemy with |x| < 4.75;
        // the sector must still be 1 by then.
        for (int i = 0; i < 300 && dropper == null; i++)
        {
            Wait(0.1f);
            dropper = Object.FindObjectsOfType<Enemy>().FirstOrDefault(e => e.name.StartsWith("ShieldDropper") && System.Math.Abs(e.transform.position.x) < 4.75f);
        }
        Assert.Equal(1, Sector);
        Assert.NotNull(dropper);
    }

    [Fact]
    public void ASavedValueAlteredByHandIsDetectedAndThatRunsGameOverPostsNothing()
    {
        // Opens Game, taps to start, and returns what the death and game over print.
        string Game() { Open("Game"); Input("tap"); return Output(DieAndSeeScores); }
        Title("platform=MobileStore");
        // Two clean runs, before and after a restart, both post their scores.
        Assert.Contains("[SNS] Attempting to post", Game());
        Restart("platform=MobileStore");
        Assert.Contains("[SNS] Attempting to post", Game());

        // Save flushes the prefs to the file, and Reset stops the engine before the file is
        // edited.
        PlayerPrefs.Save();
        Engine.Reset();
        string prefs = Path.Combine(dir, "PlayerPrefs.txt");
        // The regex keeps the tab-delimited StatKills key and swaps its stored value, up to the
        // next ':', for another string, so one saved stat is altered by hand.
        File.WriteAllText(prefs, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(prefs), "(\tStatKills\t)[^:]*", "${1}cQ=="));
        // The next start reports the tampering. From then on game over posts nothing, but it still
        // shows its buttons.
        Assert.Contains("[SNS] Detected fiddling!! (Obscured Cheating)", Output(() => Restart("platform=MobileStore")));
        Assert.DoesNotContain("[SNS] Attempting", Game());
        Assert.NotNull(Named("GameOverButtons"));
    }
}
