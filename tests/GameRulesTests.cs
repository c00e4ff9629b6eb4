/*
 * Game-rule tests: each one drives the game through scene opens, key input and calls on its
 * singletons, then checks score-table insertion, the jump multiplier, spawn speed-ups, boss
 * sectors, weapon levels, shields, arcade credits and interstitial timing. Game plays one run to
 * the scores screen. SpawnGap measures the time between two enemy spawns. Seeded tests call
 * Random.InitState before Title so that boss, eye and dropper placement repeat.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameRulesTests : GameRun
{
    /// <summary>A game from the press to the end of the game over screen, scoring `score`.</summary>
    private string Game(int score)
    {
        // Space starts the run; with a score of 0 the AddScore call is skipped and the run scores
        // nothing. The pilot's name is read before dying, while the run is still on.
        Open("Game");
        Input("Space");
        if (score > 0) ScoreManager.instance.AddScore(score);
        string pilot = NameManager.instance.GetName();
        DieAndSeeScores();
        return pilot;
    }

    private static int[] Table => LocalHighScores.instance.localHighScores.Select(r => (int)r.Score).ToArray();

    [Fact]
    public void AScoreLandsBelowAnEqualRowAndOnlyEntersTheTableByBeatingARow()
    {
        Title();
        // 88 ties the fourth row (index 3). It lands below that row at index 4, pushing the old
        // last score 0 off, and the older row keeps its name.
        string tie = Game(88);
        Assert.Equal(new[] { 990, 144, 91, 88, 88, 5, 4, 3, 2, 1 }, Table);
        Assert.Equal("#STARDUST", (string)LocalHighScores.instance.localHighScores[3].Name);
        Assert.Equal(tie, Texts("Name")[4]);

        // Equal to the last row: kept out, but still the good line.
        string last = Game(1);
        Assert.Equal(new[] { 990, 144, 91, 88, 88, 5, 4, 3, 2, 1 }, Table);
        Assert.DoesNotContain(last, Texts("Name"));
        Assert.Contains(Lines("GameOverGood", last), l => l.StartsWith(Shown("DialogueText")));

        string below = Game(0);
        Assert.Equal(new[] { 990, 144, 91, 88, 88, 5, 4, 3, 2, 1 }, Table);
        // No enabled FlashComponent sits on a Text after a score that stayed out of the table.
        Assert.DoesNotContain(Object.FindObjectsOfType<FlashComponent>(), f => f.enabled && f.GetComponent<UnityEngine.UI.Text>() != null);
        Assert.Contains(Lines("GameOverBad", below), l => l.StartsWith(Shown("DialogueText")));
        // The saved value under TblValue10 equals the tenth row's score, 1.
        Assert.Equal(1, ObscuredPrefs.GetInt("TblValue10", -1));
    }

    [Fact]
    public void EachJumpAddsAnEighthToTheMultiplierAndTheBreakdownShowsBasePlusPercent()
    {
        Title();
        Game(7);
        // With no jumps, 7 shows as 7, and Shown gives null for BreakdownText, so no breakdown
        // appears.
        Assert.Equal("7", Shown("ScoreText"));
        Assert.Null(Shown("BreakdownText"));

        Open("Game");
        Input("Space");
        Jump();
        Jump();
        ScoreManager.instance.AddScore(103);
        // Two jumps: 1 + 2 × 0.125 = 1.25.
        Assert.Equal(1.25f, (float)ScoreManager.instance.GetMultiplier());
        DieAndSeeScores();
        // 103 × 1.25 = 128.75, shown rounded as 129; the two jumps also moved the run from sector
        // 1 to 3.
        Assert.Equal("129", Shown("ScoreText"));
        Assert.Equal("3", Shown("SectorText"));
        Assert.Equal("103 + 25%", Shown("BreakdownText"));
    }

    /// <summary>Seconds between the next two enemies the spawner puts out.</summary>
    private static float SpawnGap()
    {
        // This polls one 0.02 s frame at a time for up to 250 frames (5 s). An enemy that was not
        // active on the previous frame counts as a spawn, so a pooled enemy that is reactivated
        // counts again. It returns the time between the first two spawns, or -1 if fewer than two
        // come in 5 s.
        var seen = new HashSet<Enemy>(Object.FindObjectsOfType<Enemy>());
        float first = -1f;
        for (int frame = 0; frame < 250; frame++)
        {
            Wait(0.02f);
            var now = Object.FindObjectsOfType<Enemy>();
            bool spawned = now.Any(e => !seen.Contains(e));
            seen = new HashSet<Enemy>(now);
            if (!spawned) continue;
            if (first >= 0f) return Time.time - first;
            first = Time.time;
        }
        return -1f;
    }

    private void SpeedUps(out float start, out float afterPowerup, out float afterKills, out float afterJump)
    {
        // Each gap is measured after the changes before it, so the changes add up: powerup, then
        // ten kills, then a jump.
        Open("Game");
        Input("Space");
        start = SpawnGap();
        GameController.instance.CollectedPowerup();
        afterPowerup = SpawnGap();
        for (int i = 0; i < 10; i++) GameController.instance.KilledEnemy(1);
        afterKills = SpawnGap();
        Jump();
        afterJump = SpawnGap();
    }

    [Fact]
    public void NormalSpawningSpeedsUpWithPowerupsKillsAndJumpsButCoinGrabNever()
    {
        Title("godMode=true");
        SpeedUps(out float start, out float powerup, out float kills, out float jump);
        // A tolerance of 0.025 s allows about one 0.02 s frame of rounding.
        Assert.Equal(1.0f, start, 0.025f);
        Assert.Equal(0.9f, powerup, 0.025f);
        Assert.Equal(0.8f, kills, 0.025f);
        // The jump lengthens the gap slightly, from 0.8 to 0.825, instead of shortening it.
        Assert.Equal(0.825f, jump, 0.025f);

        Restart("godMode=true", "gameMode=CoinGrab");
        SpeedUps(out start, out powerup, out kills, out jump);
        Assert.Equal(1.25f, start, 0.025f);
        // In CoinGrab, the 1.25 s gap stays the same after every change.
        Assert.Equal(new[] { start, start, start }, new[] { powerup, kills, jump }, new Near());
    }

    private class Near : IEqualityComparer<float>
    {
        /// <summary>
        /// GetHashCode returns 0 for every value, so a tolerance comparison is decided by Equals
        /// alone.
        /// </summary>
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.025f; }
        public int GetHashCode(float f) { return 0; }
    }

    [Fact]
    public void ThreeNormalSectorsThenABossWhoseEyesDropPowerupsAndWhomAJumpEnds()
    {
        UnityEngine.Random.InitState(4);
        Title("godMode=true");
        Open("Game");
        Input("Space");
        Jump();
        Jump();
        Assert.Null(Object.FindObjectOfType<Boss>());
        // The third jump reaches sector 4, which is the first with a boss.
        Jump();
        Assert.Equal(4, Sector);
        Assert.NotNull(Object.FindObjectOfType<Boss>());
        Assert.Contains("music: MusicBoss", Screen());

        Wait(3.5f);
        var eye = Object.FindObjectOfType<BossEye>().transform;
        int powerups = Object.FindObjectsOfType<Powerup>().Length;
        // A bullet spawned 1 unit below the eye hits it within 0.1 s, and one more Powerup
        // appears.
        ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Bullet1, eye.position - new Vector3(0f, 1f, 0f));
        Wait(0.1f);
        Assert.Equal(powerups + 1, Object.FindObjectsOfType<Powerup>().Length);

        // One jump ends the boss fight and counts one boss in the stats. Sectors 5 to 7 have no
        // boss, and sector 8 has the next one.
        Jump();
        Assert.Null(Object.FindObjectOfType<Boss>());
        Assert.Equal(1, (int)Stats.instance.statBosses);
        Jump();
        Jump();
        Assert.Equal(7, Sector);
        Assert.Null(Object.FindObjectOfType<Boss>());
        Jump();
        Assert.NotNull(Object.FindObjectOfType<Boss>());
        Jump();
        Wait(2f);
        // Two seconds after leaving the second boss, the normal game music is back.
        Assert.Contains("music: MusicGame", Screen());
    }

    [Fact]
    public void CaughtPowerupsRaiseTheWeaponMissedOnesLowerItToNoLessThanNoneAndFiveIsTheLaser()
    {
        Title("godMode=true");
        Open("Game");
        Input("Space");
        void Catch(int n) { for (int i = 0; i < n; i++) GameController.instance.CollectedPowerup(); }
        void Miss(int n) { for (int i = 0; i < n; i++) GameController.instance.MissedPowerup(); }

        Catch(2);
        // Two catches from the start give Bullet3, so the start is Bullet1.
        Assert.Equal(new[] { PoolObjectType.Bullet3 }, Fire());
        Miss(3);
        Catch(1);
        // Three misses then one catch give Bullet2, so the misses stopped at Bullet1's level
        // rather than going lower.
        Assert.Equal(new[] { PoolObjectType.Bullet2 }, Fire());
        Catch(3);
        Assert.Equal(new[] { PoolObjectType.Bullet5 }, Fire());
        Assert.Null(Named("Laser"));

        Catch(1);
        // Catching at Bullet5 reaches the laser: no bullets fire, and the laser appears with its
        // left warning.
        Assert.Empty(Fire());
        Assert.NotNull(Named("Laser"));
        Assert.NotNull(Named("WarningLeft"));
        Miss(1);
        Assert.Null(Named("Laser"));
        // One miss drops from the laser back to Bullet5.
        Assert.Equal(new[] { PoolObjectType.Bullet5 }, Fire());

        Catch(2);
        // Two more catches from Bullet5 end in sector 2, with no laser and the weapon back at
        // Bullet1.
        Assert.Equal(2, Sector);
        Assert.Null(Named("Laser"));
        Assert.Equal(new[] { PoolObjectType.Bullet1 }, Fire());
    }

    [Fact]
    public void FromTheShieldSectorADropperCrossesAndTheShieldItDropsTakesOneHit()
    {
        UnityEngine.Random.InitState(5);
        Title("godMode=true");
        Open("Game");
        Input("Space");
        var spawner = GameController.instance.GetComponent<ShieldSpawner>();
        // The shield spawner is off in sector 1 and turns on after the first jump.
        Assert.False(spawner.enabled);
        Jump();
        Assert.True(spawner.enabled);
        Enemy dropper = null;
        // This waits up to 60 × 0.5 s = 30 s for an enemy whose name starts with ShieldDropper.
        for (int i = 0; i < 60 && dropper == null; i++)
        {
            Wait(0.5f);
            dropper = Object.FindObjectsOfType<Enemy>().FirstOrDefault(e => e.name.StartsWith("ShieldDropper"));
        }
        Assert.NotNull(dropper);
        // Shooting 0.8 units below the dropper makes it drop a Powerup tagged Shield.
        ObjectPooler.reference.SpawnObjectFromPool(PoolObjectType.Bullet1, dropper.transform.position - new Vector3(0f, 0.8f, 0f));
        Wait(0.1f);
        Assert.Contains(Object.FindObjectsOfType<Powerup>(), p => p.CompareTag("Shield"));

        Restart("godMode=false");
        Open("Game");
        Input("Space");
        GameController.instance.CollectedShield();
        Crash();
        // With god mode off, the collected shield takes the first crash, and 2.1 s later a second
        // crash kills the player.
        Assert.False(GameController.instance.GetPlayerIsDead());
        Wait(2.1f);
        Crash();
        Assert.True(GameController.instance.GetPlayerIsDead());
    }

    [Fact]
    public void AHighArcadeScoreOrFreePlayEarnsNoConsolationCreditAndFreePlaySpendsNone()
    {
        Title("platform=Arcade");
        Wait(1.5f);
        Input("C");
        Input("Space");
        Wait(0.6f);
        // This is the first arcade game, after C and Space. Its score of 11 leaves 0 credits, so
        // it earned no consolation credit.
        Input("Space");
        ScoreManager.instance.AddScore(11);
        DieAndSeeScores();
        Assert.Equal(0, ArcadeCredits.instance.GetCredits());

        Input("C");
        Input("F");
        Input("Space");
        Wait(0.6f);
        Input("Space");
        DieAndSeeScores();
        // With F pressed before starting, a zero-score game leaves the stored credit at 1: the run
        // spent none and earned none.
        Assert.Equal(1, ObscuredPrefs.GetInt("ArcadeCredits", -1));
        Input("F");
        // After F is pressed once more, CreditsText shows that stored credit.
        Assert.Equal("1", Shown("CreditsText"));
    }

    [Fact]
    public void AnInterstitialNeedsBothEnoughGamesAndEnoughTime()
    {
        Title("platform=MobileStore");
        Wait(90f);
        Open("Game");
        Open("Game");
        // Even after 90 s, two games are not enough; five are.
        Assert.False(AdLogic.instance.InterstitialAllowed());
        Open("Game");
        Open("Game");
        Open("Game");
        Assert.True(AdLogic.instance.InterstitialAllowed());

        AdLogic.instance.ShowInterstitial();
        for (int i = 0; i < 5; i++) Open("Game");
        // Five more games right after an interstitial are not enough, because no time has passed
        // since it was shown.
        Assert.False(AdLogic.instance.InterstitialAllowed());
    }
}
