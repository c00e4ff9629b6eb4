using System;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first scene: App with its components, the status text, the border artwork, the screen
/// wipe and the audio player, all but the status text kept for the whole run.
/// </summary>
public static class StartScene
{
    public static void Build()
    {
        var prefabs = SceneKit.Prefabs();

        var camera = SceneKit.Obj("Main Camera");
        camera.tag = "MainCamera";
        SceneKit.Add<Camera>(camera);

        var status = SceneKit.Label(SceneKit.UI("Canvas"), "StatusText", "SYS_Initialising");
        SceneKit.Add<StartScreenStatusText>(status.gameObject, "cLocalize", SceneKit.Localized(status));

        BorderArtwork();
        var wipe = SceneKit.UI("ScreenWipe");
        SceneKit.Add<ScreenWipe>(wipe, "cAnimator", SceneKit.Add<Animator>(wipe));
        AudioPlayer();

        // App wakes first: the others read it in their Awake.
        var app = SceneKit.Obj("App");
        var appConfig = SceneKit.Load<AppConfig>("AppConfig");
        // Overrides go into the config before App is handed it, so App only ever sees the
        // overridden values.
        SceneKit.ApplyOverrides(appConfig);
        // Run after the fields below are set, so the overrides are not replaced by them.
        SceneKit.ApplyOverrides(SceneKit.Add<App>(app,
            "appConfig", appConfig,
            "arcadeConfig", SceneKit.Load<ArcadeConfig>("ArcadeConfig"),
            "platformConfig_PC", SceneKit.Load<PlatformConfig>("PlatformConfig_PC"),
            "platformConfig_NintendoSwitch", SceneKit.Load<PlatformConfig>("PlatformConfig_NintendoSwitch"),
            "arcadeCreditsPrefab", ArcadeCreditsDisplay(prefabs),
            "gifCaptureCanvas", GifCaptureCanvas(prefabs),
            "antiCheatPrefab", AntiCheat(prefabs)));
        SceneKit.Add<Preferences>(app);
        SceneKit.Add<LocalHighScores>(app);
        SceneKit.Add<Stats>(app);
        // ColourManager takes a list of palettes; this scene gives it one.
        SceneKit.Add<ColourManager>(app, "colourPalettes", new[] { SceneKit.Load<ColourPaletteConfig>("ColourPaletteConfig") });
        SceneKit.Add<TATEModeManager>(app);
        // Added after the other components, so everything on App is kept across scene loads.
        SceneKit.Add<DontDestroyOnLoad>(app);
    }

    private static void BorderArtwork()
    {
        var border = SceneKit.Obj("BorderArtwork");
        SceneKit.Add<DontDestroyOnLoad>(border);
        // Starts inactive; BorderArtworkManager holds it among its special event objects.
        var specialEvent = SceneKit.Obj("SpecialEventBorder", border, false);
        SceneKit.Label(specialEvent, "SpecialEventText", "SYS_SpecialEvent");
        // Only the simple artwork starts active; the full one waits, inactive, with
        // BorderArtworkManager.
        SceneKit.Add<BorderArtworkManager>(border,
            "artworkFull", Artwork(border, "ArtworkFull", false),
            "artworkSimple", Artwork(border, "ArtworkSimple", true),
            "specialEventObjects", new[] { specialEvent });
    }

    private static GameObject Artwork(GameObject parent, string name, bool active)
    {
        var artwork = SceneKit.Obj(name, parent, active);
        // The sprite has the same name as its object.
        SceneKit.Add<SpriteRenderer>(artwork).sprite = SceneKit.Sprite(name);
        return artwork;
    }

    private static void AudioPlayer()
    {
        var audio = SceneKit.Obj("AudioPlayer");
        SceneKit.Add<DontDestroyOnLoad>(audio);
        // Each Add makes its own AudioSource, so normal, ducked and speech sound never share one.
        SceneKit.Add<AudioPlayer>(audio,
            "cAudioSourceNormal", SceneKit.Add<AudioSource>(audio),
            "cAudioSourceDucked", SceneKit.Add<AudioSource>(audio),
            "cAudioSourceSpeech", SceneKit.Add<AudioSource>(audio),
            "menuMove", SceneKit.Clip("MenuMove"),
            "menuSelect", SceneKit.Clip("MenuSelect"));
    }

    /// <summary>The arcade's credit count, kept across scenes once App makes it.</summary>
    private static ArcadeCreditsDisplay ArcadeCreditsDisplay(GameObject prefabs)
    {
        // Made under the prefabs holder and handed to App as a prefab, not left in the scene.
        var display = SceneKit.UI("ArcadeCreditsDisplay", prefabs);
        SceneKit.Add<Canvas>(display);
        SceneKit.Add<DontDestroyOnLoad>(display);
        // Free play and the consolation credit start hidden; the credits view is the one shown
        // first.
        var freePlayOn = SceneKit.UI("FreePlayOn", display, false);
        SceneKit.Label(freePlayOn, "FreePlayOnText", "ARC_FreePlay");
        var freePlayOff = SceneKit.UI("FreePlayOff", display);
        SceneKit.Label(freePlayOff, "CreditsLabel", "ARC_Credits");
        var consolation = SceneKit.UI("ConsolationCredit", display, false);
        SceneKit.Label(consolation, "ConsolationCreditText", "ARC_ConsolationCredit");
        return SceneKit.Add<ArcadeCreditsDisplay>(display,
            "creditsText", SceneKit.Label(display, "CreditsText"),
            "cAnimator", SceneKit.Add<Animator>(display),
            "freePlayOn", freePlayOn,
            "freePlayOff", freePlayOff,
            "consolationCreditText", consolation);
    }

    /// <summary>The tamper flag and its detector, kept for the whole run once App makes them.</summary>
    private static AntiCheat AntiCheat(GameObject prefabs)
    {
        var antiCheat = SceneKit.Obj("AntiCheat", prefabs);
        SceneKit.Add<DontDestroyOnLoad>(antiCheat);
        // Added before the detector, so its method can be hooked to the detection event.
        var component = SceneKit.Add<AntiCheat>(antiCheat);
        // The plug-in's detector, wired in the inspector: a saved value altered outside the game.
        SceneKit.Add<SavedValueAlterationDetector>(antiCheat).detectionEvent.AddListener(component.FiddlingWithObscuredCheating);
        return component;
    }

    /// <summary>The overlay that GIF capture mode records through.</summary>
    private static Canvas GifCaptureCanvas(GameObject prefabs)
    {
        var canvas = SceneKit.UI("GifCaptureCanvas", prefabs);
        SceneKit.Add<DontDestroyOnLoad>(canvas);
        // App is given the Canvas component, not its object.
        return SceneKit.Add<Canvas>(canvas);
    }
}
