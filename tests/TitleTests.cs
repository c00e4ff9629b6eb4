/*
 * Drives the title menu with key presses and checks the screen dump, engine state and saved prefs.
 * MenuPlay adds the menu steps: Home waits for the home page, Click walks the selection with the
 * arrow keys to a named button and presses Return, and Shown here only tells whether a named
 * object is active. Many tests change a setting, call Restart to boot again on the same prefs
 * file, and check that the setting held. Platform and build flags come in as name=value settings.
 */
using System;
using System.IO;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The title's menu as a player reaches it: booted, the title sequence over, the home page up.</summary>
public abstract class MenuPlay : Play
{
    protected void Home(params string[] settings)
    {
        Title(settings);
        // 0.6 s after Title the title sequence is over and the home buttons take input.
        Wait(0.6f);
    }

    protected static string Selected => EventSystem.current.currentSelectedGameObject.name;

    /// <summary>Moves the selection with the arrow keys to the named button, then presses Return.</summary>
    protected static void Click(string button)
    {
        // Down goes first: the key is pressed until the selection reaches the button or a press
        // leaves it where it was. Up then does the same, which finds buttons above the start. If
        // neither reaches the button, the Assert fails before Return is pressed on the wrong one.
        foreach (string key in new[] { "DownArrow", "UpArrow" })
        {
            for (string last = null; Selected != button && Selected != last;)
            {
                last = Selected;
                Input(key);
            }
        }
        Assert.Equal(button, Selected);
        Input("Return");
    }

    protected static string Tr(string term) => LocalizationManager.GetTranslation(term);

    /// <summary>Whether an object of that name is shown (active in the scene).</summary>
    protected static bool Shown(string name) => Named(name) != null;

    /// <summary>
    /// The reset test shows that Palette(0) and Palette(2) are the default ship and background
    /// colours.
    /// </summary>
    protected static Color Palette(int index) => Resources.Load<ColourPaletteConfig>("ColourPaletteConfig").colourList[index];
}

public class TitleTests : MenuPlay
{
    [Fact]
    public void TitleShowsItsHeaderTopScoreAlternatingWithMyBestDemoShipMusicAndVersion()
    {
        Title();
        // Score 500 goes in at index 1 and is pushed to save data, so Restart reads it from the
        // prefs.
        LocalHighScores.instance.AddNewScoreAtIndex(1, 500, "ZIPBOLT7");
        LocalHighScores.instance.PushScoresToSaveData();
        Restart();
        var ship = Object.FindObjectOfType<Player>().transform;
        float x = ship.position.x;
        Wait(0.6f);

        string first = Screen();
        Assert.Contains("text Header: " + Tr("HEADER_Home"), first);
        // The line alternates every 3 s: my best score of 500 first, then the table's top score of
        // 990 by its holder, then my best again.
        Assert.Contains("text HighScoreName: " + Tr("TITLE_MyBestScore") + "\ntext HighScoreNumber: 500\n", first);
        Assert.Contains("music: TitleMusic", first);
        Assert.Contains("text Version: " + Tr("SYS_Version").Replace("##", "1.2.0"), first);
        Wait(3f);
        Assert.Contains("text HighScoreName: " + Tr("TITLE_HighScoreBy").Replace("##", "ACE") + "\ntext HighScoreNumber: 990\n", Screen());
        Wait(3f);
        Assert.Contains("text HighScoreName: " + Tr("TITLE_MyBestScore") + "\ntext HighScoreNumber: 500\n", Screen());
        // The demo ship has moved and fired since its x was read.
        Assert.NotEqual(x, ship.position.x);
        Assert.NotEmpty(Object.FindObjectsOfType<PlayerBullet>());
    }

    [Fact]
    public void ArrowsMoveTheHighlightWithItsHoverLineReturnChangesThePageAndEscapeQuits()
    {
        Home();
        // No move sound plays before a press; the first DownArrow plays MenuMove.
        Assert.DoesNotContain("sound: MenuMove", Screen());
        Input("DownArrow");
        Assert.Contains("sound: MenuMove\n", Screen());
        Wait(3f);

        Assert.Equal("Options", Selected);
        // Only the selected button has a Background image, which is its hover line.
        Assert.Equal(new[] { "Options" }, Object.FindObjectsOfType<Image>().Where(i => i.name == "Background").Select(i => i.transform.parent.name));
        Assert.Contains("text DialogueText: " + Tr("DL_Options") + "\n", Screen());
        Input("Return");
        Assert.Contains("text Header: " + Tr("HEADER_Options"), Screen());
        Assert.Equal("Volume", Selected);
        Click("Back");
        Assert.Contains("text Header: " + Tr("HEADER_Home"), Screen());
        // Edits the loaded asset in place: with localise off, the raw dialogueText is shown
        // instead of a translation.
        var plain = Resources.Load<DialogueLineConfig>("DL_Colours").dialogueLine;
        plain.localise = false;
        plain.dialogueText = "Paint it all by hand.";
        Input("DownArrow");
        Input("DownArrow");
        Wait(3f);
        Assert.Equal("Colours", Selected);
        Assert.Contains("text DialogueText: " + plain.dialogueText + "\n", Screen());
        Assert.False(Engine.QuitRequested);
        // Escape on the home page requests quit.
        Input("Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SettingsApplyAtOnceAndAgainAtTheNextStart()
    {
        Home();
        Click("Options");
        // Volume is selected first in Options, and Return steps it from 2 to 0.
        Input("Return");
        Assert.Equal(0f, AudioListener.volume);
        Click("Music");
        Assert.DoesNotContain("music:", Screen());
        Click("Fullscreen");
        // With Fullscreen off the screen is a 405×720 window and the full border art is hidden.
        Assert.Contains("== screen: 405x720 windowed", Screen());
        Assert.False(Shown("ArtworkFull"));
        Click("TATE");
        Assert.Equal(90f, Camera.main.transform.eulerAngles.z, 0.01f);
        // With TATE on, the camera sits at 90° with an orthographic size of 7.5 / (16/9) ≈ 4.22.
        Assert.Equal(7.5f / (16f / 9f), Camera.main.orthographicSize, 0.01f);
        Assert.Equal(270f, Object.FindObjectsOfType<RectTransform>().Single(t => t.name == "PortraitWindow").eulerAngles.z, 0.01f);
        // Music is turned on and then off again, so it is off at the restart.
        Click("Music");
        Assert.Contains("music: TitleMusic", Screen());
        Click("Music");

        // After Restart the volume, music, window and rotation all come back from the prefs.
        Restart();
        Wait(0.6f);
        Assert.Equal(0f, AudioListener.volume);
        Assert.DoesNotContain("music:", Screen());
        Assert.Contains("== screen: 405x720 windowed", Screen());
        Assert.Equal(90f, Camera.main.transform.eulerAngles.z, 0.01f);
        Click("Options");
        Click("Music");
        Assert.Contains("music: TitleMusic", Screen());
    }

    [Fact]
    public void ALanguageButtonTurnsEveryTextAndAnUnknownOneLogsAndChangesNothing()
    {
        Home();
        Click("Options");
        string english = Screen();
        // Japanese re-translates the texts, so the header and labels now match the Japanese terms.
        Click("Japanese");

        Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
        Assert.NotEqual(english, Screen());
        Assert.Contains("text Header: " + Tr("HEADER_Options"), Screen());
        Assert.Contains("text Label: " + Tr("BUTTON_LABEL_Volume"), Screen());
        Assert.Contains("text Label: " + Tr("BUTTON_LABEL_Back"), Screen());
        var englishButton = Object.FindObjectsOfType<ButtonOutput_ChangeLanguage>().Single(b => b.name == "English");
        // SceneKit.Set gives the English button an unsupported language; UpArrow from Japanese
        // selects that button.
        SceneKit.Set(englishButton, "newLanguage", "Klingon");
        Input("UpArrow");
        // The 3 s wait lets the dialogue settle, so the two snapshots can compare equal.
        Wait(3f);
        string Texts() => string.Join("\n", Screen().Split('\n').Where(l => l.StartsWith("text ")));
        string japanese = Texts();
        // Return logs the error and leaves the language and every text unchanged.
        string log = Output(() => Input("Return"));
        Assert.Contains("Error: Language not supported: Klingon", log);
        Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
        Assert.Equal(japanese, Texts());
    }

    [Fact]
    public void TheQuitKeyButtonTakesTheNextKeyButAnArrowAndEscapeUsesItAtOnce()
    {
        Home();
        Click("Options");
        Click("QuitKey");
        Assert.Contains("text Label: " + Tr("BUTTON_LABEL_ChangeQuitButton_PressNew"), Screen());

        // While the button waits, an arrow is refused and the prompt stays; Q is then accepted.
        Input("DownArrow");
        Assert.Contains("text Label: " + Tr("BUTTON_LABEL_ChangeQuitButton_PressNew"), Screen());
        Input("Q");
        Assert.Contains("text Label: " + Tr("BUTTON_LABEL_ChangeQuitButton_NewKey").Replace("##", "Q"), Screen());
        // With Q as the quit key, Escape no longer quits.
        Input("Escape");
        Assert.False(Engine.QuitRequested);
        Click("QuitKey");
        // A joystick button gets its own label term, NewButton, separate from the key.
        Input("JoystickButton3");
        Assert.Contains("text Label: " + Tr("BUTTON_LABEL_ChangeQuitButton_NewButton").Replace("##", "JoystickButton3"), Screen());

        Restart();
        Wait(0.6f);
        // After the restart, Escape and JoystickButton7 don't quit but JoystickButton3 does, and Q
        // still quits after another restart, so one key and one button are kept.
        Input("Escape");
        Input("JoystickButton7");
        Assert.False(Engine.QuitRequested);
        Input("JoystickButton3");
        Assert.True(Engine.QuitRequested);
        Restart();
        Wait(0.6f);
        Input("Q");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ASwatchColoursThePickedTypeAndIsSavedPresetsStepAndResetRestoresTheDefaults()
    {
        Home();
        Click("Colours");
        Input("Return");
        Assert.True(Shown("PreviewShip"));
        // Swatch3 colours the preview ship with Palette(3). After ColourBackground, Swatch6 sets
        // the camera background to Palette(6).
        Click("Swatch3");
        Assert.Equal(Palette(3), Object.FindObjectsOfType<SpriteRenderer>().Single(s => s.name == "PreviewShip").color);
        Click("ColourBackground");
        Click("Swatch6");
        Assert.Equal(Palette(6), Camera.main.backgroundColor);

        Restart();
        Wait(0.6f);
        Assert.Equal(Palette(3), ColourManager.GetChosenColour(ColouredSpriteType.Ship));
        Assert.Equal(Palette(6), Camera.main.backgroundColor);
        // The file is read before the reset, so a change to it shows the reset was saved.
        string saved = File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt"));
        Click("Options");
        Click("ResetColours");
        Assert.NotEqual(saved, File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")));
        // The defaults are ship Palette(0) and background Palette(2), and they still hold after
        // Restart.
        Assert.Equal(Palette(0), ColourManager.GetChosenColour(ColouredSpriteType.Ship));
        Assert.Equal(Palette(2), Camera.main.backgroundColor);
        Restart();
        Assert.Equal(Palette(0), ColourManager.GetChosenColour(ColouredSpriteType.Ship));
        Assert.Equal(Palette(2), ColourManager.GetChosenColour(ColouredSpriteType.Background));
    }

    [Fact]
    public void DeletingAllDataOnceConfirmedStartsAgainOnTheDefaults()
    {
        Home();
        LocalHighScores.instance.AddNewScoreAtIndex(0, 2000, "ZIPBOLT7");
        LocalHighScores.instance.PushScoresToSaveData();
        Stats.instance.statKills = 7;
        Stats.instance.SaveAllStats();
        Click("Options");
        // Return on Volume first turns it to 0, so restoring the default is visible after the
        // delete.
        Input("Return");
        Click("DeleteData");
        Assert.Contains("text Header: " + Tr("HEADER_DeleteData"), Screen());
        // The confirm page starts on No.
        Assert.Equal("DeleteDataNo", Selected);
        Click("DeleteDataYes");

        // Yes reboots through Start with the prefs cleared, and Title is back by 2.6 s.
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.False(PlayerPrefs.HasKey("PrefVolume"));
        Wait(2.6f);
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        // Exactly one App and one BorderArtworkManager remain after the reboot.
        Assert.Single(Object.FindObjectsOfType<App>());
        Assert.Single(Object.FindObjectsOfType<BorderArtworkManager>());
        // A top score of 990, 0 kills, volume 1 and setting 2 are the defaults, and they hold
        // after Restart too.
        Assert.Equal(990, (int)LocalHighScores.instance.localHighScores[0].Score);
        Assert.Equal(0, (int)Stats.instance.statKills);
        Assert.Equal(1f, AudioListener.volume);
        Restart();
        Assert.Equal(990, (int)LocalHighScores.instance.localHighScores[0].Score);
        Assert.Equal(2, Preferences.instance.GetVolumeSetting());
    }

    [Fact]
    public void TheStatsPageListsTheLifetimeStats()
    {
        Title();
        Stats s = Stats.instance;
        s.statKills = 30; s.statMisses = 2; s.statSwitches = 50; s.statBullets = 40; s.statBulletsMissed = 10;
        s.statDeaths = 3; s.statPowerups = 6; s.statPowerupsMissed = 1; s.statShields = 4; s.statShieldsMissed = 5;
        s.statHyperdrives = 8; s.statSector = 9; s.statBosses = 11;
        s.SaveAllStats();
        Restart();
        Wait(0.6f);
        Click("Stats");

        Assert.Contains("text Header: " + Tr("HEADER_Stats"), Screen());
        // The order is kills, misses, switches, a percentage, deaths, a blank line, powerups,
        // powerups missed, shields, shields missed, a blank line, hyperdrives, sector, bosses. The
        // 75% matches both 30/40 and (40−10)/40, so this test doesn't tell which one the page
        // computes.
        Assert.Contains("text StatsValues: 30\n2\n50\n75%\n3\n\n6\n1\n4\n5\n\n8\n9\n11\n", Screen());
    }

    [Fact]
    public void TheLinkOpensThePlatformsAddress()
    {
        Home();
        // Output captures the OpenURL line; on Steam the link opens a different address from the
        // default build.
        Assert.Contains("OpenURL: https://example.com/game\n", Output(() => Click("Link")));
        Restart("platform=Steam");
        Wait(0.6f);
        Assert.Contains("OpenURL: https://example.com/game/steam\n", Output(() => Click("Link")));
    }

    [Fact]
    public void QuitLeavesTheProgramExceptOnWebPlayerAndArcade()
    {
        // WebPlayer hides Quit and ignores Escape, Arcade ignores Escape, and Standalone quits
        // through the button.
        Home("platform=WebPlayer");
        Assert.False(Shown("Quit"));
        Input("Escape");
        Assert.False(Engine.QuitRequested);
        Restart("platform=Arcade");
        Wait(0.6f);
        Input("Escape");
        Assert.False(Engine.QuitRequested);
        Restart("platform=Standalone");
        Wait(0.6f);
        Click("Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheBorderFollowsTheDeviceOnMobileOnlyWithAutoRotation()
    {
        Home("platform=MobileStandalone");
        Assert.True(Shown("ArtworkFull"));
        // The "orientation" input turns the device; portrait swaps the full art for the simple
        // art.
        Input("orientation Portrait");
        Assert.False(Shown("ArtworkFull"));
        Assert.True(Shown("ArtworkSimple"));
        Input("orientation LandscapeLeft");
        Assert.True(Shown("ArtworkFull"));
        Click("Options");
        // AutoRotation off clears autorotateToPortrait, and portrait then keeps the full art. This
        // survives Restart, and Standalone ignores the orientation.
        Click("AutoRotation");
        Assert.False(UnityEngine.Screen.autorotateToPortrait);
        Input("orientation Portrait");
        Assert.True(Shown("ArtworkFull"));

        Restart();
        Wait(0.6f);
        Assert.False(UnityEngine.Screen.autorotateToPortrait);
        Input("orientation Portrait");
        Assert.True(Shown("ArtworkFull"));
        Restart("platform=Standalone");
        Input("orientation Portrait");
        Assert.True(Shown("ArtworkFull"));
    }

    [Fact]
    public void EachPlatformKeepsItsOwnButtonsAndPrompt()
    {
        // Clicks Play, waits 3 s for the game's prompt and checks its translated term.
        void Prompt(string term) { Click("Play"); Wait(3f); Assert.Contains("text PressToStartText: " + Tr(term), Screen()); }
        Home();
        Assert.True(Shown("Link") && Shown("Quit"));
        Assert.False(Shown("Plus"));
        Click("Options");
        Assert.True(Shown("Fullscreen") && Shown("TATE") && Shown("QuitKey"));
        Assert.False(Shown("AutoRotation"));
        Click("Back");
        Prompt("INPUT_PressAnyButton");

        Restart("platform=WebPlayer");
        Wait(0.6f);
        Assert.True(Shown("Link"));
        Assert.False(Shown("Plus"));
        Prompt("INPUT_ClickToStart");

        Restart("platform=MobileStore");
        Wait(0.6f);
        Assert.True(Shown("Plus") && Shown("Quit") && Shown("Link"));
        Click("Options");
        Assert.True(Shown("AutoRotation"));
        Assert.False(Shown("Fullscreen") || Shown("TATE") || Shown("QuitKey"));
        Click("Back");
        Prompt("INPUT_TapToStart");

        Restart("platform=NintendoSwitch");
        Wait(0.6f);
        Assert.False(Shown("Link"));
        Click("Options");
        Assert.True(Shown("TATE"));
        Assert.False(Shown("Fullscreen") || Shown("QuitKey") || Shown("AutoRotation"));

        Restart("platform=Steam", "specialEventBuild=true");
        Wait(0.6f);
        Assert.False(Shown("Link"));
        Assert.True(Shown("Quit"));
        Prompt("INPUT_SpecialEvent");
    }

    [Fact]
    public void TheSwitchHasItsHotkeysAndTateAxesNoAntiCheatAndNoEscape()
    {
        Home("platform=NintendoSwitch");
        // Switch has no AntiCheat object, and Escape, F10 and F6 do nothing there.
        Assert.Null(Object.FindObjectOfType<AntiCheat>());
        Input("Escape");
        Input("F10");
        Input("F6");
        Assert.False(Engine.QuitRequested);
        Assert.Equal(0f, Camera.main.transform.eulerAngles.z, 0.01f);
        Assert.Equal(Palette(0), ColourManager.GetChosenColour(ColouredSpriteType.Ship));

        Input("DownArrow");
        // JoystickButton7 and 6 act as the Switch's TATE and preset keys: the view turns to 90°
        // and the ship takes Palette(5).
        Input("JoystickButton7");
        Input("JoystickButton6");
        Assert.False(Engine.QuitRequested);
        Assert.Equal(90f, Camera.main.transform.eulerAngles.z, 0.01f);
        Assert.Equal(Palette(5), ColourManager.GetChosenColour(ColouredSpriteType.Ship));
        // With TATE on, DownArrow selects Play and UpArrow selects Options.
        Input("DownArrow");
        Assert.Equal("Play", Selected);
        Input("UpArrow");
        Assert.Equal("Options", Selected);
    }
}
