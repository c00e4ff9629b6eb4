/*
 * Boot-flow tests: opening Start shows the translated initialising status, stays about one second,
 * then loads Title with the stored data in place. The data checked is the default score table,
 * zero kills, a volume setting of 2, a saved version number and a written PlayerPrefs file. A
 * saved version older than 1.2 makes the next boot drop retired keys, while a current one keeps
 * them. Opening another scene first still boots through Start.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : Play
{
    [Fact]
    public void StartLoadsTheDataShowsItsStatusAndOpensTitleAfterItsDelay()
    {
        Open("Start");

        Assert.Contains("text StatusText: " + LocalizationManager.GetTranslation("SYS_Initialising"), Screen());
        // At 0.9 s the scene is still Start, and by 1.1 s it is Title, so the switch falls between
        // those two times.
        Wait(0.9f);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Wait(0.2f);
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        // The expected starting table has ten scores, highest first, ending in 0; GameRulesTests
        // inserts into this same table.
        Assert.Equal(new[] { 990, 144, 91, 88, 5, 4, 3, 2, 1, 0 }, LocalHighScores.instance.localHighScores.ConvertAll(r => (int)r.Score));
        Assert.Equal(0, (int)Stats.instance.statKills);
        Assert.Equal(2, Preferences.instance.GetVolumeSetting());
        Assert.Equal(1.2f, (float)ObscuredPrefs.GetFloat("LastSavedVersionNumber"));
        Assert.True(File.Exists(Path.Combine(dir, "PlayerPrefs.txt")));
        Assert.True(AntiCheat.instance != null);
        // No AdLogic exists after boot here, unlike the MobileStore run in GameRulesTests, which
        // reads AdLogic.instance.
        Assert.Null(Object.FindObjectOfType<AdLogic>());
    }

    [Fact]
    public void AnOlderSavedVersionDropsTheRetiredKeysAndANewOneKeepsThem()
    {
        Title();
        PlayerPrefs.SetString("PrefInputQuitKey", "Q");
        ObscuredPrefs.SetInt("UnreportedScoreKills", 3);
        Restart();
        Assert.Equal("Q", Preferences.instance.settingQuitKey);

        // The first restart, with the version already 1.2, kept the quit key; saving an older
        // number before the second restart is what makes boot drop it.
        ObscuredPrefs.SetFloat("LastSavedVersionNumber", 1.0f);
        Restart();

        Assert.False(PlayerPrefs.HasKey("PrefInputQuitKey"));
        Assert.False(ObscuredPrefs.HasKey("UnreportedScoreKills"));
        Assert.Equal(1.2f, (float)ObscuredPrefs.GetFloat("LastSavedVersionNumber"));
    }

    [Fact]
    public void PlayingAnotherSceneFirstBootsThroughStart()
    {
        Open("Game");
        Wait(0.02f);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Wait(1.1f);
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
    }
}
