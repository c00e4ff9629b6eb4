/*
 * Checks menu rules: colour presets stepped by F5 and F6, which keys the quit key checker refuses,
 * the volume cycle, TATE rotation, and a locked button. Tests reach the menu through MenuPlay,
 * press keys or Click buttons, and then read engine state (chosen colours, AudioListener, camera
 * angles, PlayerPrefs). AssertPreset ties a ColourPreset asset to the colours ColourManager
 * reports.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuRulesTests : MenuPlay
{
    /// <summary>
    /// Maps the preset's six palette indices, in the order ship, alien, effect, powerup, shield,
    /// background, to colours and compares each with that type's chosen colour.
    /// </summary>
    private static void AssertPreset(int number)
    {
        var preset = Resources.Load<ColourPreset>("ColourPreset_" + number);
        int[] expected = { preset.indexShip, preset.indexAlien, preset.indexEffect, preset.indexPowerup, preset.indexShield, preset.indexBackground };
        var types = new[] { ColouredSpriteType.Ship, ColouredSpriteType.Alien, ColouredSpriteType.Effect, ColouredSpriteType.Powerup, ColouredSpriteType.Shield, ColouredSpriteType.Background };
        Assert.Equal(expected.Select(Palette), types.Select(ColourManager.GetChosenColour));
    }

    [Fact]
    public void PresetsWrapBothWaysAreNotSavedAndAResetStartsThemAgain()
    {
        Home();
        // F5 steps back and F6 forward, wrapping at both ends: F5 from the start lands on 4, and
        // F6 from 4 lands on 1.
        Input("F5");
        AssertPreset(4);
        Input("F6");
        AssertPreset(1);
        Input("F5");
        Click("Options");
        Click("ResetColours");
        // After ResetColours, the next F6 gives preset 2.
        Input("F6");
        AssertPreset(2);

        Input("F6");
        // Restart shows preset 1 although 3 was chosen, so presets aren't saved.
        Restart();
        AssertPreset(1);
    }

    [Fact]
    public void TheQuitKeyCheckerRefusesArrowsQuitKeysAndMouseWhenAskedAndJoystickButton0OnArcade()
    {
        Title();
        Preferences.instance.SetQuitKeySettingKey("Q");
        Restart();
        var checker = Object.FindObjectOfType<CheckKeyPressForInvalid>();
        // Presses the key and steps one frame so the press is seen, then asks the checker;
        // KeyCode.None means the key was refused.
        KeyCode Check(KeyCode key, bool quitKeys = false, bool mouse = false, bool arrows = false)
        {
            UnityEngine.Input.PressKey(key);
            Engine.Step();
            return checker.ValidKey(true, quitKeys, mouse, arrows);
        }

        foreach (KeyCode arrow in new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow })
            Assert.Equal(KeyCode.None, Check(arrow, arrows: true));
        // Arrows pass when arrows aren't asked to be refused.
        Assert.Equal(KeyCode.LeftArrow, Check(KeyCode.LeftArrow));
        // Once set as the quit key, Q is refused as a quit key, and so is JoystickButton7, while
        // Escape still passes.
        Assert.Equal(KeyCode.None, Check(KeyCode.Q, quitKeys: true));
        Assert.Equal(KeyCode.None, Check(KeyCode.JoystickButton7, quitKeys: true));
        Assert.Equal(KeyCode.Escape, Check(KeyCode.Escape, quitKeys: true));
        Assert.Equal(KeyCode.Q, Check(KeyCode.Q));
        Assert.Equal(KeyCode.None, Check(KeyCode.Mouse1, mouse: true));
        Assert.Equal(KeyCode.JoystickButton0, Check(KeyCode.JoystickButton0));

        Restart("platform=Arcade");
        checker = Object.FindObjectOfType<CheckKeyPressForInvalid>();
        // On Arcade JoystickButton0 is refused but JoystickButton1 passes.
        Assert.Equal(KeyCode.None, Check(KeyCode.JoystickButton0));
        Assert.Equal(KeyCode.JoystickButton1, Check(KeyCode.JoystickButton1));
    }

    [Fact]
    public void VolumeStepsTwoZeroOneTwoWithItsListenerVolumeIconAndPref()
    {
        Home();
        Click("Options");
        var icon = Object.FindObjectsOfType<Image>().Single(i => i.name == "Icon" && i.transform.parent.name == "Volume");
        Assert.Equal("IconVolume2", icon.sprite.name);

        // Return cycles the setting from 2 through 0, 1, 2 and back to 0. The volume is the state
        // divided by 2, so 1 gives 0.5.
        foreach (var (state, volume) in new[] { (0, 0f), (1, 0.5f), (2, 1f), (0, 0f) })
        {
            Input("Return");
            Assert.Equal(volume, AudioListener.volume);
            Assert.Equal("IconVolume" + state, icon.sprite.name);
            Assert.Equal(state, PlayerPrefs.GetInt("PrefVolume"));
        }
    }

    [Fact]
    public void TateTurnsTheViewBothWaysAndKeepsTheMenuAxesWhereThePlatformDoesNotSwapThem()
    {
        Home();
        var window = Object.FindObjectsOfType<RectTransform>().Single(t => t.name == "PortraitWindow");
        Input("DownArrow");
        // F10 turns the camera to 90° and the portrait window to 270°. Down still moves from
        // Options to Colours, so the menu axes are unchanged.
        Input("F10");
        Assert.Equal(90f, Camera.main.transform.eulerAngles.z, 0.01f);
        Assert.Equal(270f, window.eulerAngles.z, 0.01f);
        Assert.False(Shown("ArtworkFull"));
        Input("DownArrow");
        Assert.Equal("Colours", Selected);
        // A second F10 restores 0°, camera size 7.5 and the full art, and leaves PrefTATE at 0.
        Input("F10");
        Assert.Equal(0f, Camera.main.transform.eulerAngles.z, 0.01f);
        Assert.Equal(0f, window.eulerAngles.z, 0.01f);
        Assert.Equal(7.5f, Camera.main.orthographicSize);
        Assert.True(Shown("ArtworkFull"));
        Assert.Equal(0, PlayerPrefs.GetInt("PrefTATE"));
    }

    [Fact]
    public void ALockedButtonRunsItsLockedOutputsUntilTheBonusIsOwned()
    {
        Home("platform=MobileStore");
        Click("Colours");
        // On MobileStore the Colours button opens the Plus page until bonus content is owned.
        Assert.Contains("text Header: " + Tr("HEADER_Plus"), Screen());
        Click("Back");
        App.SetOwnsBonusContent(true);
        Click("Colours");
        Assert.Contains("text Header: " + Tr("HEADER_Colours"), Screen());
    }
}
