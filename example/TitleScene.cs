using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The Title scene as the editor held it: the camera, the event system, the canvas with the header,
/// the dialogue box, the menu pages and their buttons, the high-score line and the version, the
/// title screen with its music, the arcade's attract mode, the escape key and the demo ship with
/// the pool its bullets come from.
/// </summary>
public static class TitleScene
{
    public static void Build()
    {
        // Played on its own, the scene goes through Start first, where App is made.
        SceneKit.Add<EditorCheckForApp>(SceneKit.Obj("EditorCheckForApp"));

        var prefabs = SceneKit.Prefabs();

        var camera = SceneKit.Obj("Main Camera");
        camera.tag = "MainCamera";
        // An orthographic size of 7.5 makes the view 15 units tall. With the camera at the origin,
        // that is y -7.5 to 7.5, which the ship at -5 and the cull line at 9 depend on.
        SceneKit.Add<Camera>(camera, "orthographicSize", 7.5f);
        SceneKit.Add<FlashBackground>(camera);
        SceneKit.Add<CanvasCamera>(camera);

        SceneKit.Add<GameSpeed>(SceneKit.Obj("GameSpeed"));
        // Built before the demo ship, whose weapon takes its bullets from this pool.
        Pooler(prefabs);

        // The canvas: the adjuster that CanvasController makes turns the portrait window for TATE.
        var canvas = SceneKit.UI("Canvas");
        SceneKit.Add<Canvas>(canvas);
        var window = SceneKit.UI("PortraitWindow", canvas);
        // Made under the prefabs holder; CanvasController is given it as a prefab, not as a scene
        // object.
        var adjusterPrefab = SceneKit.Add<TATEModeAdjuster>(SceneKit.UI("TATEModeAdjuster", prefabs));
        SceneKit.Add<CanvasController>(canvas,
            "root", canvas.transform,
            "portraitWindowRect", window.transform,
            "tateModePrefab", adjusterPrefab);

        var header = SceneKit.Label(window, "Header");
        SceneKit.Add<HeaderText>(header.gameObject, "headerText", header, "cLocalize", SceneKit.Add<Localize>(header.gameObject));
        // Handed to the plus page, whose purchase processing speaks through it.
        var dialogue = SceneKit.DialogueBox(window);

        var menu = SceneKit.UI("Menu", window);
        var pages = new Pages(menu);
        var highScore = HighScoreLine(window, out Text highScoreNumber, out Text highScoreName);
        var version = VersionText(window);

        // The play button that Home returns is the first selection of the input manager.
        var home = Home(pages);
        Options(pages);
        Colours(pages);
        Stats(pages);
        Plus(pages, dialogue.gameObject);
        // The arcade page is made last, under the same menu, and gives back the attract object for
        // TitleScreen.
        var arcade = Arcade(pages, highScore, out GameObject attract);

        // Home is the first page normally; in arcade mode it is the arcade page.
        SceneKit.Add<MenuPageManager>(menu, "initialPage", pages.Home, "initialPageArcade", arcade);

        var titleScreen = SceneKit.Obj("TitleScreen");
        // The version shows in both modes. The high score line shows outside arcade mode; in
        // arcade mode the attract object shows instead, and it brings the high score line in turn.
        SceneKit.Add<TitleScreen>(titleScreen,
            "toggleObjects", new[] { highScore, version },
            "toggleObjectsArcadeMode", new[] { attract, version },
            "firstMenuPage", pages.Home,
            "firstMenuPageArcade", arcade,
            "c_Animation", SceneKit.Add<Animation>(titleScreen),
            "highScoreNumber", highScoreNumber,
            "highScoreName", highScoreName,
            "highScoreNameLoc", SceneKit.Localized(highScoreName));

        var input = SceneKit.Add<InputManager>(SceneKit.Obj("InputManager"), "initialSelection", home);
        // Pages.Purchase is null until Plus has run, so this must follow it.
        SceneKit.Set(pages.Purchase, "inputManager", input);

        // Made after the buttons, so that a button's Update sees the frame of its own press
        // before the event system submits the next one (the quit-key button skips the press that
        // started it by a frame).
        var eventSystemObject = SceneKit.Obj("EventSystem");
        var eventSystem = SceneKit.Add<EventSystem>(eventSystemObject);
        var inputModule = SceneKit.Add<StandaloneInputModule>(eventSystemObject);
        SceneKit.Add<ChangeInputAxes>(eventSystemObject, "standaloneInputModule", inputModule, "eventSystem", eventSystem);

        // TitleScreen starts the music once the title is shown.
        SceneKit.Jukebox("preventPlayIfAttractModeMuted", true, "music", SceneKit.Clip("TitleMusic"));

        // Escape quits from the title (the quit key of the options page).
        var escape = SceneKit.Obj("EscapeButton");
        // The quit output sits on the escape object itself.
        SceneKit.Add<EscapeButton>(escape, "output", SceneKit.Add<ButtonOutput_QuitApp>(escape));

        DemoPlayer();
    }

    /// <summary>The menu pages, made inactive; MenuPageManager shows one at a time.</summary>
    private sealed class Pages
    {
        private readonly GameObject Menu;
        public readonly MenuPage Home, Options, DeleteConfirm, Colours, Stats, Plus;
        public PurchaseProcessing Purchase;

        public Pages(GameObject menu)
        {
            // Set before the pages are made, since Page parents each one under it.
            Menu = menu;
            Home = Page("HomePage", "HEADER_Home");
            Options = Page("OptionsPage", "HEADER_Options");
            DeleteConfirm = Page("DeleteDataPage", "HEADER_DeleteData");
            Colours = Page("ColoursPage", "HEADER_Colours");
            Stats = Page("StatsPage", "HEADER_Stats");
            Plus = Page("PlusPage", "HEADER_Plus");
        }

        /// <summary>
        /// Public so that Arcade can add its page under the same menu.
        /// </summary>
        public MenuPage Page(string name, string headerToken)
        {
            return SceneKit.Add<MenuPage>(SceneKit.UI(name, Menu, false), "headerToken", headerToken);
        }
    }

    // ---------------------------------------------------------------- pages

    private static ButtonObject Home(Pages pages)
    {
        var page = pages.Home.gameObject;

        var play = SceneKit.Button(page, "Play", "BUTTON_LABEL_Play", "DL_Play");
        // Only this play button clears the banner ad; the arcade one does not.
        SceneKit.Output<ButtonOutput_LoadLevel>(play, "levelToLoad", "Game", "cleanupBannerAd", true, "fadeOutMusic", true);

        ChangePage(SceneKit.Button(page, "Options", "BUTTON_LABEL_Options", "DL_Options"), pages.Options);

        // The colours are bonus content: without it the button leads to the plus page.
        var colours = SceneKit.Button(page, "Colours", "BUTTON_LABEL_Colours", "DL_Colours", true);
        // Outputs is set to the colour-page output alone, so the plus-page output added next is
        // listed only under outputsIfLocked.
        SceneKit.Set(colours, "outputs", new ButtonOutput[] { ChangePage(colours, pages.Colours) });
        // A second output of the same type on the button, so added directly.
        var toPlus = colours.gameObject.AddComponent<ButtonOutput_ChangeMenuPage>();
        SceneKit.Set(toPlus, "nextPage", pages.Plus);
        SceneKit.Set(colours, "outputsIfLocked", new ButtonOutput[] { toPlus });

        ChangePage(SceneKit.Button(page, "Stats", "BUTTON_LABEL_Stats", "DL_Stats"), pages.Stats);

        var link = SceneKit.Button(page, "Link", "BUTTON_LABEL_Link", "DL_Link");
        SceneKit.Output<ButtonOutput_OpenBrowser>(link,
            "URL_Default", "https://example.com/game",
            "URL_Steam", "https://example.com/game/steam",
            "URL_MobileStore", "https://example.com/game/mobile");
        // The first action is for every platform not named, and each name and action after it
        // overrides that. This link stays everywhere but on the arcade, the Switch and special
        // events.
        SceneKit.Platforms(link.gameObject, SceneKit.Continue, "Arcade", SceneKit.Destroy, "NintendoSwitch", SceneKit.Destroy, "SpecialEvent", SceneKit.Destroy);

        var plus = SceneKit.Button(page, "Plus", "BUTTON_LABEL_Plus", "DL_Plus");
        ChangePage(plus, pages.Plus);
        // The icon's PlusMenuIcon picks its hover line from the locked and unlocked dialogue
        // configs.
        var plusIcon = Icon(plus);
        SceneKit.Add<PlusMenuIcon>(plusIcon.gameObject,
            "cAnimator", SceneKit.Add<Animator>(plusIcon.gameObject),
            "cImage", plusIcon,
            "cButton", plus,
            "dialogueConfigWhenLocked", SceneKit.Load<DialogueLineConfig>("DL_PlusLocked"),
            "dialogueConfigWhenUnlocked", SceneKit.Load<DialogueLineConfig>("DL_PlusUnlocked"));
        // Kept only in the mobile store build.
        SceneKit.Platforms(plus.gameObject, SceneKit.Destroy, "MobileStore", SceneKit.Continue);

        var quit = SceneKit.Button(page, "Quit", "BUTTON_LABEL_Quit", "DL_Quit");
        SceneKit.Output<ButtonOutput_QuitApp>(quit);
        // Removed in the web player only.
        SceneKit.Platforms(quit.gameObject, SceneKit.Continue, "WebPlayer", SceneKit.Destroy);

        SceneKit.Set(pages.Home, "initialSelection", play);
        return play;
    }

    private static void Options(Pages pages)
    {
        var page = pages.Options.gameObject;

        // Volume steps through three states, the rest through two.
        var volume = Setting(page, "Volume", "DL_Volume", "Volume", 3);
        // The setting key can differ from the button name: this button drives "Jukebox". State
        // names and sprites still follow the name ("Music0", "IconMusic0").
        Setting(page, "Music", "DL_Music", "Jukebox", 2);
        var fullscreen = Setting(page, "Fullscreen", "DL_Fullscreen", "FullScreen", 2);
        // Removed on mobile, arcade and Switch, leaving fullscreen to the other platforms.
        SceneKit.Platforms(fullscreen.gameObject, SceneKit.Continue, "MobileStandalone", SceneKit.Destroy, "MobileStore", SceneKit.Destroy, "Arcade", SceneKit.Destroy, "NintendoSwitch", SceneKit.Destroy);
        var autoRotation = Setting(page, "AutoRotation", "DL_AutoRotation", "AutoRotation", 2);
        // The reverse of the others: kept only on the mobile platforms.
        SceneKit.Platforms(autoRotation.gameObject, SceneKit.Destroy, "MobileStandalone", SceneKit.Continue, "MobileStore", SceneKit.Continue);
        var tate = Setting(page, "TATE", "DL_TATE", "TATE", 2);
        SceneKit.Platforms(tate.gameObject, SceneKit.Continue, "MobileStandalone", SceneKit.Destroy, "MobileStore", SceneKit.Destroy);

        // One word serves as the object name, the label token suffix and the language handed on.
        // All languages share one hover line.
        foreach (string language in new[] { "English", "Japanese" })
        {
            var button = SceneKit.Button(page, language, "BUTTON_LABEL_" + language, "DL_Language");
            SceneKit.Output<ButtonOutput_ChangeLanguage>(button, "newLanguage", language);
        }

        var quitKey = SceneKit.Button(page, "QuitKey", "BUTTON_LABEL_ChangeQuitButton", "DL_ChangeQuitButton");
        var quitKeyLabel = Label(quitKey);
        SceneKit.Add<CheckKeyPressForInvalid>(quitKey.gameObject);
        // The flash is made disabled and given to the key-mapping output together with the label
        // it flashes.
        var labelFlash = SceneKit.Add<FlashComponent>(quitKeyLabel.gameObject, "flashDuration", 1f);
        labelFlash.enabled = false;
        SceneKit.Output<ButtonOutput_MapKey>(quitKey, "label", quitKeyLabel, "labelFlash", labelFlash);
        // Same platforms as fullscreen, so the quit key can be remapped only where a keyboard quit
        // exists.
        SceneKit.Platforms(quitKey.gameObject, SceneKit.Continue, "MobileStandalone", SceneKit.Destroy, "MobileStore", SceneKit.Destroy, "Arcade", SceneKit.Destroy, "NintendoSwitch", SceneKit.Destroy);

        var resetColours = SceneKit.Button(page, "ResetColours", "BUTTON_LABEL_ResetColours", "DL_ResetColours");
        SceneKit.Output<ButtonOutput_DeleteData>(resetColours, "deleteMethod", "ResetColoursOnly");

        ChangePage(SceneKit.Button(page, "DeleteData", "BUTTON_LABEL_DeleteData", "DL_DeleteData"), pages.DeleteConfirm);
        ChangePage(Back(page), pages.Home);
        SceneKit.Set(pages.Options, "initialSelection", volume);

        // Delete all data, once confirmed: everything goes and Start loads again.
        var confirm = pages.DeleteConfirm.gameObject;
        // No is made first and is the page's first selection, so a press straight after arriving
        // goes back rather than deleting everything.
        var no = SceneKit.Button(confirm, "DeleteDataNo", "BUTTON_LABEL_DeleteDataNo", "DL_DeleteDataNo");
        ChangePage(no, pages.Options);
        var yes = SceneKit.Button(confirm, "DeleteDataYes", "BUTTON_LABEL_DeleteDataYes", "DL_DeleteDataYes");
        // Start is loaded after the delete, so the scene set up from the emptied data is the first
        // one again.
        SceneKit.Output<ButtonOutput_DeleteData>(yes, "deleteMethod", "DeleteAllData", "levelToLoad", "Start", "label", Label(yes));
        SceneKit.Set(pages.DeleteConfirm, "initialSelection", no);
    }

    /// <summary>A button that steps a setting through its states, one icon a state.</summary>
    private static ButtonObject Setting(GameObject page, string name, string hoverLine, string setting, int states)
    {
        // For name "Volume" with 3 states: names "Volume0" to "Volume2" and sprites "IconVolume0"
        // to "IconVolume2", one per state in order.
        var button = SceneKit.Button(page, name, "BUTTON_LABEL_" + name, hoverLine);
        var stateNames = new string[states];
        var stateSprites = new Sprite[states];
        for (int i = 0; i < states; i++)
        {
            stateNames[i] = name + i;
            stateSprites[i] = SceneKit.Sprite("Icon" + name + i);
        }
        SceneKit.Output<ButtonOutput_ChangeSetting>(button, "setting", setting, "stateNames", stateNames, "stateSprites", stateSprites);
        return button;
    }

    private static void Colours(Pages pages)
    {
        var page = pages.Colours.gameObject;

        // Previews in the play area, shown by their type's button and hidden with the page. The
        // background has none: its swatches colour the camera.
        var types = new[] { "Ship", "Alien", "Effect", "Powerup", "Shield", "Background" };
        // Six types and five previews: index i has preview i while i < 5, and Background, at index
        // 5, gets null. Background must stay last for this.
        var previews = new GameObject[types.Length - 1];
        var typeButtons = new ButtonOutput_SpriteColourType[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            var button = SceneKit.Button(page, "Colour" + types[i], "BUTTON_LABEL_Colour" + types[i], "DL_Colour" + types[i]);
            GameObject preview = null;
            if (i < previews.Length)
            {
                // Made at the scene root and inactive, outside the menu, so it sits in the play
                // area.
                preview = previews[i] = SceneKit.Obj("Preview" + types[i], null, false);
                SceneKit.Add<SpriteRenderer>(preview).sprite = SceneKit.Sprite(types[i]);
                SceneKit.Add<SetSpriteColourByIndex>(preview, "spriteType", types[i]);
            }
            typeButtons[i] = SceneKit.Output<ButtonOutput_SpriteColourType>(button,
                "exampleSpriteObject", preview, "setSpriteTypeInChildren", types[i]);
        }

        // One swatch a colour of the palette.
        var palette = SceneKit.Load<ColourPaletteConfig>("ColourPaletteConfig");
        // One swatch per palette colour; an empty palette makes no swatches.
        var swatches = new ButtonOutput_SpriteColour[palette.colourList.Length];
        for (int i = 0; i < swatches.Length; i++)
        {
            var swatch = SceneKit.Button(page, "Swatch" + i, null, "DL_ColourSwatch");
            swatches[i] = SceneKit.Output<ButtonOutput_SpriteColour>(swatch, "colourSprite", Icon(swatch), "colourIndex", i);
        }
        foreach (var typeButton in typeButtons)
            SceneKit.Set(typeButton, "setColourButtons", swatches);

        ChangePage(Back(page), pages.Home);
        // The ship type button, found by the ButtonObject on the same object as its output.
        SceneKit.Set(pages.Colours, "initialSelection", typeButtons[0].GetComponent<ButtonObject>());
        // Holds five previews and no null, since Background has no slot.
        SceneKit.Set(pages.Colours, "forceInactiveOnHide", previews);
    }

    private static void Stats(Pages pages)
    {
        var page = pages.Stats.gameObject;
        SceneKit.Label(page, "StatsLabels", "STATS_Labels");
        var values = SceneKit.Label(page, "StatsValues");
        // StatsPopup writes the numbers into this label beside the fixed labels.
        SceneKit.Add<StatsPopup>(values.gameObject, "textComponent", values);
        var back = Back(page);
        ChangePage(back, pages.Home);
        // Back is the page's only button, so it is also the first selection.
        SceneKit.Set(pages.Stats, "initialSelection", back);
    }

    /// <summary>
    /// The plus page of the mobile store: the purchase check, then buy (not owned) or thanks
    /// (owned), and the online services.
    /// </summary>
    private static void Plus(Pages pages, GameObject dialogueBox)
    {
        var page = pages.Plus.gameObject;
        // Shown while the purchase check runs; Owned and NotOwned both start hidden.
        var status = SceneKit.Label(page, "ProcessingText", "PLUS_Processing");

        var owned = SceneKit.UI("Owned", page, false);
        SceneKit.Label(owned, "OwnedText", "PLUS_Owned");

        var notOwned = SceneKit.UI("NotOwned", page, false);
        SceneKit.Label(notOwned, "NotOwnedText", "PLUS_NotOwned");
        var price = SceneKit.Label(notOwned, "Price");
        var buy = SceneKit.Button(notOwned, "Buy", "BUTTON_LABEL_Buy", "DL_Buy");
        // The product ID comes from Purchaser, so the button and the store share one constant.
        SceneKit.Output<ButtonOutput_InAppPurchase>(buy, "productID", Purchaser.kProductIDNonConsumable);

        var achievements = Social(page, "Achievements", "ShowAchievements");
        Social(page, "Leaderboards", "ShowLeaderboards");
        var signIn = Social(page, "SignIn", "SignInOrOut");
        SceneKit.Add<MonitorSocialSignInStatus>(signIn.gameObject,
            "spriteSignedIn", SceneKit.Sprite("IconSignedIn"),
            "spriteSignedOut", SceneKit.Sprite("IconSignedOut"),
            "cImage", Icon(signIn));
        ChangePage(Back(page), pages.Home);

        // Set up once the page is first shown; the menu's input manager takes its selection.
        pages.Purchase = SceneKit.Add<PurchaseProcessing>(page,
            "dialogueManager", dialogueBox,
            "statusText", status.gameObject,
            "enableIfOwned", owned,
            "newSelectionIfOwned", achievements,
            "enableIfNotOwned", notOwned,
            "newSelectionIfNotOwned", buy,
            "priceDisplayString", price);
        // Achievements sits outside Owned and NotOwned, so it stays selectable whichever of the
        // two is shown.
        SceneKit.Set(pages.Plus, "initialSelection", achievements);
    }

    private static ButtonObject Social(GameObject page, string name, string function)
    {
        // The name doubles as the label and hover-line token suffix: "SignIn" gives
        // "BUTTON_LABEL_SignIn" and "DL_SignIn".
        var button = SceneKit.Button(page, name, "BUTTON_LABEL_" + name, "DL_" + name);
        SceneKit.Output<ButtonOutput_MobileSocial>(button, "function", function);
        return button;
    }

    /// <summary>
    /// The arcade cabinet's page: play with credits, insert a token without; the attract mode
    /// alternates the high score with the press-to-start prompt and can be muted.
    /// </summary>
    private static MenuPage Arcade(Pages pages, GameObject highScore, out GameObject attract)
    {
        var page = pages.Page("ArcadePage", "");
        var go = page.gameObject;
        // Arcade buttons have no hover line.
        var play = SceneKit.Button(go, "ArcadePlay", "BUTTON_LABEL_Play", null);
        SceneKit.Output<ButtonOutput_LoadLevel>(play, "levelToLoad", "Game", "fadeOutMusic", true);
        var insertToken = SceneKit.Button(go, "InsertToken", "ARC_InsertToken", null);

        // The prompt is part of the arcade page, while the high score line it cycles with belongs
        // to the window.
        var prompt = SceneKit.UI("PressToStart", go);
        var promptText = SceneKit.Add<Text>(prompt);
        var promptAnimator = SceneKit.Add<Animator>(prompt);
        SceneKit.Add<PressToStartButton>(prompt, "cAnimator", promptAnimator);

        SceneKit.Add<ArcadeIcon>(go,
            "selectionWithCredits", play,
            "selectionWithoutCredits", insertToken,
            "pressToStartAnimator", promptAnimator,
            "pressToPlayText", promptText,
            "isTitleScreen", true,
            "soundEffect", SceneKit.Clip("PressToStart"));
        // The plain first selection is play; with differDependingOnCredits set, the two entries
        // below decide.
        SceneKit.Set(page, "initialSelection", play);
        SceneKit.Set(page, "differDependingOnCredits", true);
        SceneKit.Set(page, "initialSelectionWithCredits", play);
        SceneKit.Set(page, "initialSelectionWithoutCredits", insertToken);

        // Made at the root and inactive; TitleScreen switches it as one of its arcade toggle
        // objects.
        attract = SceneKit.Obj("AttractMode", null, false);
        SceneKit.Add<MuteAttractMode>(attract);
        // The high score and the prompt take turns, 3 apart, starting as soon as the object wakes.
        SceneKit.Add<CycleThroughObjectsOnTimer>(attract,
            "objectList", new[] { highScore, prompt },
            "cycleDelay", 3f,
            "cycleOnAwake", true);
        return page;
    }

    // ---------------------------------------------------------------- title screen

    private static GameObject HighScoreLine(GameObject window, out Text number, out Text name)
    {
        // Starts hidden; TitleScreen lists it among its toggle objects.
        var line = SceneKit.UI("HighScore", window, false);
        name = SceneKit.Label(line, "HighScoreName");
        SceneKit.Add<Localize>(name.gameObject);
        number = SceneKit.Label(line, "HighScoreNumber");
        return line;
    }

    private static GameObject VersionText(GameObject window)
    {
        var version = SceneKit.Label(window, "Version", "SYS_Version");
        var localize = SceneKit.Localized(version);
        // VersionNumberText turns it on, then puts the number in.
        localize.enabled = false;
        SceneKit.Add<VersionNumberText>(version.gameObject, "cLocalize", localize, "numberTextField", version);
        // Hidden until TitleScreen shows it; it is in both of its toggle lists.
        version.gameObject.SetActive(false);
        return version.gameObject;
    }

    // ---------------------------------------------------------------- demo ship

    /// <summary>The pool of the only bullets the demo ship fires (it never powers up).</summary>
    private static void Pooler(GameObject prefabs)
    {
        var bulletPrefab = GameScene.BulletPrefab(prefabs, PoolObjectType.Bullet1, 0.3f, new float[0]);

        // The pool starts with 10 bullets, and topUpAmount is 5.
        SceneKit.Add<ObjectPooler>(SceneKit.Obj("ObjectPooler"),
            "topUpAmount", 5,
            "pools", new[] { new ObjectPooler.Pool { objectType = PoolObjectType.Bullet1, prefab = bulletPrefab, startSize = 10 } });

        // Bullets leaving the top of the screen go back to the pool, counting no stats.
        var cull = SceneKit.Obj("BulletCullTop");
        // The line sits at y 9, just above the top edge at 7.5. Its width of 30 covers a 16:9
        // view, which is 15 × 16 / 9 ≈ 26.7 wide.
        cull.transform.position = new Vector3(0f, 9f, 0f);
        SceneKit.Add<Collider>(cull, "size", new Vector3(30f, 1f, 1f));
        SceneKit.Add<ObjectCullTrigger>(cull, "preventStatsForTitleScreen", true, "cullBullets", true);
    }

    /// <summary>
    /// The player ship: TitleScreen removes its gameplay input and turns it on in demo mode, then
    /// PlayerDemo flies it from side to side, turning and firing.
    /// </summary>
    private static void DemoPlayer()
    {
        var ship = SceneKit.Obj("Player");
        // Tagged Player like the gameplay ship.
        ship.tag = "Player";
        // At y -5, inside the view's lower half.
        ship.transform.position = new Vector3(0f, -5f, 0f);
        var sprite = SceneKit.Add<SpriteRenderer>(ship);
        sprite.sprite = SceneKit.Sprite("ShipIdle");
        SceneKit.Add<SetSpriteColourByIndex>(ship, "spriteType", "Ship");

        var muzzle = SceneKit.Obj("MuzzleFlash", ship);
        muzzle.transform.localPosition = new Vector3(0.35f, 0.5f, 0f);
        SceneKit.Add<SpriteRenderer>(muzzle).sprite = SceneKit.Sprite("MuzzleFlash");
        var muzzleFlash = SceneKit.Add<MuzzleFlash>(muzzle);
        // Left disabled here; PlayerWeapon holds it.
        muzzleFlash.enabled = false;

        var player = SceneKit.Add<Player>(ship, "shipSpriteMoving", SceneKit.Sprite("ShipMoving"), "cSpriteRenderer", sprite);
        // Disabled until demo mode; TitleScreen turns it on.
        player.enabled = false;
        var movement = SceneKit.Add<PlayerMovement>(ship, "player", player);
        var weapon = SceneKit.Add<PlayerWeapon>(ship,
            "player", player,
            "muzzleFlash", muzzleFlash,
            "bulletPoolObjects", new[] { PoolObjectType.Bullet1, PoolObjectType.Bullet2, PoolObjectType.Bullet3, PoolObjectType.Bullet4, PoolObjectType.Bullet5 });
        var keyChecker = SceneKit.Add<CheckKeyPressForInvalid>(ship);
        var input = SceneKit.Add<PlayerGameplayInput>(ship, "cPlayer", player, "cKeyChecker", keyChecker);
        // Set after all the parts exist, since each part was given the player first.
        SceneKit.Set(player, "cPlayerMovement", movement);
        SceneKit.Set(player, "cPlayerWeapon", weapon);
        SceneKit.Set(player, "cPlayerGameplayInput", input);
        // Disabled like the player, and left for demo mode.
        SceneKit.Add<PlayerDemo>(ship, "player", player).enabled = false;
    }

    // ---------------------------------------------------------------- helpers

    private static ButtonOutput_ChangeMenuPage ChangePage(ButtonObject button, MenuPage page)
    {
        return SceneKit.Output<ButtonOutput_ChangeMenuPage>(button, "nextPage", page);
    }

    private static ButtonObject Back(GameObject page)
    {
        return SceneKit.Button(page, "Back", "BUTTON_LABEL_Back", "DL_Back");
    }

    private static Image Icon(ButtonObject button)
    {
        // Reads the icon image that the button keeps in its "icon" field.
        return (Image)SceneKit.Get(button, "icon");
    }

    private static Text Label(ButtonObject button)
    {
        // The label Text lives on the same object as the button's Localize.
        return ((Localize)SceneKit.Get(button, "localizedLabel")).GetComponent<Text>();
    }
}
