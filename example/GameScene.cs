/*
 * Builds the Game scene in code through SceneKit helpers, which create objects and set component
 * fields from name-value pairs. Build runs top to bottom and passes along what the helpers return.
 * Canvas returns the press-to-start prompt, which goes to GameController. The two cameras go to
 * the canvas and to the share capture. A single weapon powerup prefab serves both PowerupSpawner
 * and the boss's eyes. Pooled templates sit under one prefabs root made before anything needs
 * them. The spawners, hyperdrive, timeout, Player component, its movement and its shield are added
 * disabled, so they stay idle until something switches them on.
 */
using I2.Loc;
using Thinksquirrel.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The Game scene: game controller and its spawners, the player, the object pools and prefabs,
/// the walls, cull triggers, score, dialogue box and the game over page.
/// Play area: orthographic camera of size 7.5 at the origin (y in [-7.5, 7.5]); enemies and
/// powerups come in at y 9, the ship flies at y -5.5 and wraps at x ±4.75, bullets are culled
/// above y 10, falling things below y -8, the shield dropper beyond x ±16.
/// Components are added in the order their Awakes need: the pooler and the dialogue box before
/// GameController, and everything on the game over page that must not wake with the scene
/// (arcade icon, its escape key) after GameOver, which hides that page in its Awake.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// The ship's world height. The weapon bar sits 1.5 below it at y -7, and the laser's reach is
    /// worked out from it in Player.
    /// </summary>
    private const float ShipY = -5.5f;

    /// <summary>
    /// Objects are created in call order, so hierarchy order follows these steps. Each value handed
    /// to a later Add, such as the starfields, the prompt and the weapon powerup, must be built
    /// before the statement that takes it.
    /// </summary>
    public static void Build()
    {
        SceneKit.Add<EditorCheckForApp>(SceneKit.Obj("EditorCheckForApp"));

        var mainCamera = SceneKit.Obj("Main Camera");
        mainCamera.tag = "MainCamera";
        // Unity cameras look along +z, so z -10 puts world objects at z 0 and the walls at z 10 in
        // front of it.
        mainCamera.transform.position = new Vector3(0f, 0f, -10f);
        Camera gameCamera = SceneKit.Add<Camera>(mainCamera);
        gameCamera.orthographicSize = 7.5f;
        // The player's ObjectDeath below asks for a camera shake, and this is the camera that
        // carries the shake component.
        SceneKit.Add<CameraShake>(mainCamera);
        SceneKit.Add<FlashBackground>(mainCamera);

        // Renders the canvases; the arcade credit display (kept from Start) is drawn by it too.
        var uiCamera = SceneKit.Obj("UICamera");
        // Kept as a Camera so Canvas can set it as the canvas's world camera and GameOver can give
        // it to ShareScore beside the game camera.
        Camera canvasCamera = SceneKit.Add<Camera>(uiCamera);
        SceneKit.Add<CanvasCamera>(uiCamera);

        var eventSystemObject = SceneKit.Obj("EventSystem");
        // The EventSystem and its input module are added in the same statement, and their handles
        // go straight into ChangeInputAxes on the same object.
        SceneKit.Add<ChangeInputAxes>(eventSystemObject,
            "eventSystem", SceneKit.Add<EventSystem>(eventSystemObject),
            "standaloneInputModule", SceneKit.Add<StandaloneInputModule>(eventSystemObject));

        SceneKit.Add<GameSpeed>(SceneKit.Obj("GameSpeed"));
        // The main track fades in when the first sector starts.
        SceneKit.Jukebox("music", SceneKit.Clip("MusicGame"), "bossMusic", SceneKit.Clip("MusicBoss"));

        // The root for every template below. Pooler, Canvas (for the TATE prefab), the powerup,
        // the shield dropper and the boss all parent their templates here instead of leaving them
        // as scene roots.
        var prefabs = SceneKit.Prefabs();
        Pooler(prefabs);

        // The only way Build gets the prompt object, which it passes to GameController as
        // tapToStartObject at the end.
        GameObject tapToStart = Canvas(prefabs, gameCamera, canvasCamera);

        Walls();
        CullTriggers();
        // Both starfields are kept for Hyperdrive, which takes them as its slow and fast fields.
        var slowStarfield = SceneKit.Add<ParticleSystem>(SceneKit.Obj("SlowStarfield"));
        var fastStarfield = SceneKit.Add<ParticleSystem>(SceneKit.Obj("FastStarfield"));
        WeaponBar();

        // Escape before the game starts; GameController switches this object off at the start.
        // Made before the player, whose input takes Escape as a press too: back to Title wins.
        var escape = SceneKit.Obj("EscapeButton");
        // The escape object's output is a ButtonOutput_LoadLevel on the same object, with the same
        // save, ad cleanup and music fade settings as every other level load here.
        SceneKit.Add<EscapeButton>(escape, "output", LoadLevel(escape, "Title"));
        Player();

        // Sets InputManager.allowInput again (the Play button cleared it) and selects the game
        // over page's first button through the page manager.
        var input = SceneKit.Obj("InputManager");
        // Gets its own key checker on the same object. The player and the game over page each add
        // a separate one, so three checkers exist in the scene.
        SceneKit.Add<InputManager>(input,
            "soundEffect", SceneKit.Clip("MenuMove"),
            "cKeyChecker", SceneKit.Add<CheckKeyPressForInvalid>(input));

        // Built once: PowerupSpawner drops it, and BossPrefab gives it to both boss eyes as their
        // powerupPrefab.
        Powerup weaponPowerup = WeaponPowerup(prefabs);
        var controller = SceneKit.Obj("GameController");
        // The dropper template, with its shield powerup built inside, is made here only to be
        // handed to the spawner.
        SceneKit.Add<ShieldSpawner>(controller, "shieldDropperPrefab", ShieldDropper(prefabs)).enabled = false;
        SceneKit.Add<Hyperdrive>(controller,
            "slowStarfield", slowStarfield,
            "fastStarfield", fastStarfield,
            "hyperdriveSound", SceneKit.Clip("Hyperdrive")).enabled = false;
        SceneKit.Add<TimeoutReturnToTitle>(controller).enabled = false;
        // Two spawn sounds, plus a boss template that gets the shared weapon powerup for its eyes.
        SceneKit.Add<EnemySpawner>(controller,
            "spawnSounds", new[] { SceneKit.Clip("EnemySpawn1"), SceneKit.Clip("EnemySpawn2") },
            "bossPrefab", BossPrefab(prefabs, weaponPowerup)).enabled = false;
        SceneKit.Add<PowerupSpawner>(controller, "powerupPrefab", weaponPowerup).enabled = false;
        // ScoreManager and NameManager are not disabled, unlike the spawners above them on the
        // same object.
        SceneKit.Add<ScoreManager>(controller);
        SceneKit.Add<NameManager>(controller,
            "namePartsA", SceneKit.Load<RandomNamePart>("RandomNamePart_A"),
            "namePartsB", SceneKit.Load<RandomNamePart>("RandomNamePart_B"),
            "namePartsC", SceneKit.Load<RandomNamePart>("RandomNamePart_C"));
        // Added last on the controller object, after every spawner and manager beside it. It takes
        // two mode settings and six random line sets, each loaded through Lines.
        SceneKit.Add<GameController>(controller,
            "settingsNormal", SceneKit.Load<GameModeSettings>("GameModeSettings_Normal"),
            "settingsCoinGrab", SceneKit.Load<GameModeSettings>("GameModeSettings_CoinGrab"),
            "greetingsLines", Lines("Greetings"),
            "nextSectorLines", Lines("NextSector"),
            "gameOverGoodLines", Lines("GameOverGood"),
            "gameOverBadLines", Lines("GameOverBad"),
            "gameOverGoodLinesSpecialEvent", Lines("GameOverGoodSpecialEvent"),
            "gameOverBadLinesSpecialEvent", Lines("GameOverBadSpecialEvent"),
            "tapToStartObject", tapToStart);
    }

    /// <summary>
    /// Adds the common prefix, so "Greetings" loads the resource "RandomDialogueLines_Greetings".
    /// </summary>
    private static RandomDialogueLines Lines(string name)
    {
        return SceneKit.Load<RandomDialogueLines>("RandomDialogueLines_" + name);
    }

    // ---------------------------------------------------------------- UI

    /// <summary>The canvas and everything on it; returns the press-to-start prompt.</summary>
    private static GameObject Canvas(GameObject prefabs, Camera gameCamera, Camera canvasCamera)
    {
        var canvas = SceneKit.UI("Canvas");
        // The canvas is drawn through the UI camera made in Build, not the orthographic game
        // camera.
        SceneKit.Add<Canvas>(canvas).worldCamera = canvasCamera;
        // Parent of everything visible in play, and later handed to CanvasController as the
        // portrait window rect.
        var window = SceneKit.UI("GameWindow", canvas);

        var dithering = SceneKit.UI("EdgeDithering", window);
        SceneKit.Add<Image>(dithering).sprite = SceneKit.Sprite("EdgeDithering");
        SceneKit.Add<EdgeDithering>(dithering);
        SceneKit.Add<SetGameWindowWidthByApp>(dithering);

        // Made under the window ahead of the score and the texts, so it is created before
        // GameController, which is added at the end of Build.
        SceneKit.DialogueBox(window);
        ScoreCounter(window);
        GameplayText(window);

        var tapToStart = SceneKit.UI("PressToStart", window, false);
        SceneKit.Add<PressToStartButton>(tapToStart, "cAnimator", SceneKit.Add<Animator>(tapToStart));
        var prompt = SceneKit.Label(tapToStart, "PressToStartText");
        // The prompt's text component gets four tokens, one for each platform case named by its
        // fields, with localised lookup switched on.
        SceneKit.Add<ChangeTextByPlatform>(prompt.gameObject,
            "cText", prompt,
            "useLocalisedText", true,
            "tokenOnDesktop", "INPUT_PressAnyButton",
            "tokenOnSpecialEvent", "INPUT_SpecialEvent",
            "tokenOnMobile", "INPUT_TapToStart",
            "tokenOnWeb", "INPUT_ClickToStart");

        // Built before the TATE adjuster, so the whole game over page already exists under the
        // window when CanvasController is added.
        GameOver(window, gameCamera, canvasCamera);

        // Added last: its Awake moves the window under the TATE adjuster, which wakes what is
        // still asleep under it in hierarchy order; by then the window has woken in creation order.
        var tatePrefab = SceneKit.UI("TATEModeAdjuster", prefabs);
        // The adjuster template sits under the prefabs root rather than the canvas.
        // CanvasController receives the canvas and window as transforms, not GameObjects.
        SceneKit.Add<CanvasController>(canvas,
            "root", canvas.transform,
            "portraitWindowRect", window.transform,
            "tateModePrefab", SceneKit.Add<TATEModeAdjuster>(tatePrefab));
        // Canvas returns only this object. Build passes it on to GameController.
        return tapToStart;
    }

    private static void ScoreCounter(GameObject window)
    {
        var score = SceneKit.UI("ScoreCounter", window);
        // The two labels with a term are fixed captions. The three texts without one go to
        // ScoreCounter, which writes the values.
        SceneKit.Label(score, "ScoreLabel", "GAME_Score");
        SceneKit.Label(score, "SectorLabel", "GAME_Sector");
        SceneKit.Add<ScoreCounter>(score,
            "scoreText", SceneKit.Label(score, "ScoreText"),
            "sectorText", SceneKit.Label(score, "SectorText"),
            "breakdownText", SceneKit.Label(score, "BreakdownText"));
    }

    private static void GameplayText(GameObject window)
    {
        var texts = SceneKit.UI("GameplayText", window);
        // Five pop-ups, each a localised label with an Animation on the same object, keyed by the
        // GameplayText field that plays it.
        SceneKit.Add<GameplayText>(texts,
            "powerupTextAnim", PopUp(texts, "PowerupText", "GAME_Powerup"),
            "missTextAnim", PopUp(texts, "MissText", "GAME_Miss"),
            "hyperdriveTextAnim", PopUp(texts, "HyperdriveText", "GAME_Hyperdrive"),
            "shieldTextAnim", PopUp(texts, "ShieldText", "GAME_Shield"),
            "shieldHitTextAnim", PopUp(texts, "ShieldHitText", "GAME_ShieldHit"));
    }

    private static Animation PopUp(GameObject parent, string name, string term)
    {
        // The label is made first, and its object receives the Animation. The Animation, not the
        // Text, is what the caller keeps.
        return SceneKit.Add<Animation>(SceneKit.Label(parent, name, term).gameObject);
    }

    /// <summary>
    /// The game over screen: the ten high-score rows and the game over page (retry, title, share,
    /// plus icon; the arcade's play-again icon).
    /// </summary>
    private static void GameOver(GameObject window, Camera gameCamera, Camera canvasCamera)
    {
        var gameOver = SceneKit.UI("GameOver", window);
        var checker = SceneKit.Add<CheckKeyPressForInvalid>(gameOver);
        // The event is created empty here because the GameOver component it must call is added
        // only further down. The listener is attached after that.
        var onAnyInput = new UnityEngine.Events.UnityEvent();
        var skip = SceneKit.Add<GenericAnyInput>(gameOver, "checkKeyDown", true, "cKeyChecker", checker, "eventOnInput", onAnyInput);
        // Any input does nothing until something enables this. GameOver receives it as
        // cGenericAnyInput.
        skip.enabled = false;
        // A level load on the game over object itself. GameOver uses it as the reset button, and
        // the game over escape key reuses it.
        var resetToTitle = LoadLevel(gameOver, "Title");

        var table = SceneKit.UI("HighScoreTable10", gameOver, false);
        SceneKit.Label(table, "HighScoresLabel", "GAME_HighScores");
        var names = new Text[10];
        var scores = new Text[10];
        // Names and scores are interleaved, two per row: row i puts its name at 2i and its score
        // at 2i + 1. For example, Row3 (i = 2) fills slots 4 and 5, and Row10 fills 18 and 19, so
        // the 20 slots are exactly filled.
        var rowObjects = new GameObject[20];
        for (int i = 0; i < 10; i++)
        {
            var row = SceneKit.UI("Row" + (i + 1), table);
            names[i] = HighScoreText(row, "Name");
            scores[i] = HighScoreText(row, "Score");
            rowObjects[2 * i] = names[i].gameObject;
            rowObjects[2 * i + 1] = scores[i].gameObject;
        }

        var flash = SceneKit.UI("CameraFlash", window, false);
        SceneKit.Add<Image>(flash).sprite = SceneKit.Sprite("CameraFlash");
        // Only in the shared picture: the game's logo.
        var watermark = SceneKit.UI("ShareWatermark", window, false);
        SceneKit.Add<Image>(watermark).sprite = SceneKit.Sprite("ShareLogo");

        // GameOver gets this container as gameOverButtons. The page, its buttons and the arcade
        // icon all sit inside it.
        var buttons = SceneKit.UI("GameOverButtons", gameOver);
        var pageObject = SceneKit.UI("GameOverPage", buttons);
        var header = SceneKit.Label(pageObject, "Header", "HEADER_GameOver");
        // HeaderText gets both the label and its localisation component, which SceneKit.Localized
        // finds on it.
        SceneKit.Add<HeaderText>(header.gameObject, "headerText", header, "cLocalize", SceneKit.Localized(header));

        // Each menu button gets a label term and a dialogue config. Retry then gains a level load,
        // and the Platforms call keeps it by default but destroys it on the arcade.
        var retry = SceneKit.Button(pageObject, "RetryButton", "BUTTON_LABEL_Retry", "DL_Retry");
        LoadLevel(retry.gameObject, "Game");
        SceneKit.Platforms(retry.gameObject, SceneKit.Continue, "Arcade", SceneKit.Destroy);
        var title = SceneKit.Button(pageObject, "TitleButton", "BUTTON_LABEL_Title", "DL_Title");
        LoadLevel(title.gameObject, "Title");
        SceneKit.Platforms(title.gameObject, SceneKit.Continue, "Arcade", SceneKit.Destroy);

        var share = SceneKit.Button(pageObject, "ShareButton", "BUTTON_LABEL_Share", "DL_Share");
        // Share is kept by default and destroyed on both the arcade and the special event.
        SceneKit.Platforms(share.gameObject, SceneKit.Continue, "Arcade", SceneKit.Destroy, "SpecialEvent", SceneKit.Destroy);
        var plus = PlusIcon(pageObject);
        // The share button can't hide itself (its capture runs on it): its image, icon and label go.
        var hidden = new[] { retry.gameObject, title.gameObject, ((Component)SceneKit.Get(share, "icon")).gameObject, ((Component)SceneKit.Get(share, "localizedLabel")).gameObject };
        // The capture fields come in mirrored pairs. The hidden objects and the plus icon are
        // switched off before the shot and on after it, and the watermark is switched on before
        // and off after. The plus icon goes only through the store-specific pair.
        var shareOutput = SceneKit.Output<ButtonOutput_Share>(share,
            "disableBeforeCapture", hidden,
            "enableBeforeCapture", new[] { watermark },
            "disableBeforeCaptureGooglePlay", plus,
            "enableAfterCapture", hidden,
            "disableAfterCapture", new[] { watermark },
            "enableAfterCaptureGooglePlay", plus,
            "cImage", share.GetComponent<Image>(),
            "highScoreTable", table.transform,
            "highScoreObjects", rowObjects,
            "cShareScore", SceneKit.Add<ShareScore>(share.gameObject, "gameCamera", gameCamera, "canvasCamera", canvasCamera),
            "cameraFlashSound", SceneKit.Clip("CameraShutter"),
            "cameraFlashObject", flash);
        // alsoSaveScreenshot=true on the command line turns on saving the shot, as the inspector would.
        SceneKit.ApplyOverrides(shareOutput);

        var arcadeButtons = SceneKit.UI("ArcadeButtons", pageObject);
        // The reverse of the menu buttons: destroyed on every platform except the arcade, which
        // keeps it.
        SceneKit.Platforms(arcadeButtons, SceneKit.Destroy, "Arcade", SceneKit.Keep);

        // The header token matches the term on the header label above, and retry is the first
        // selection.
        SceneKit.Add<MenuPage>(pageObject, "headerToken", "HEADER_GameOver", "initialSelection", retry);
        // The page manager sits on its own scene root and starts on the game over page. Per
        // Build's comments, InputManager selects that page's first button through it.
        SceneKit.Add<MenuPageManager>(SceneKit.Obj("MenuPageManager"), "initialPage", pageObject.GetComponent<MenuPage>());

        // GameOver hides its buttons in Awake; what follows wakes only when they are shown.
        var gameOverComponent = SceneKit.Add<GameOver>(gameOver,
            "gameOverButtons", buttons,
            "resetButton", resetToTitle,
            "cGenericAnyInput", skip,
            "plusMenuIcon", plus.GetComponent<PlusMenuIcon>(),
            "newHighScoreSound", SceneKit.Clip("NewHighScore"),
            "highScoreTable10", table.transform,
            "highScoreNames10", names,
            "highScoreKills10", scores);
        // Attached now that the component exists. From here, any input caught by the enabled skip
        // component calls SkipGameOverSequence.
        onAnyInput.AddListener(gameOverComponent.SkipGameOverSequence);

        // Built after GameOver, so the arcade icon sits in the buttons container that GameOver
        // hides.
        ArcadeIcon(arcadeButtons);
        // Escape at the game over screen goes back to Title (the scene's escape object is off by then).
        SceneKit.Add<EscapeButton>(SceneKit.UI("GameOverEscape", pageObject), "output", resetToTitle);
    }

    private static Text HighScoreText(GameObject row, string name)
    {
        var text = SceneKit.Label(row, name);
        // Each high-score text carries a disabled flash component, ready to be switched on.
        SceneKit.Add<FlashComponent>(text.gameObject).enabled = false;
        return text;
    }

    /// <summary>The plus icon (mobile store only): buys the bonus content; after a high score it rates.</summary>
    private static GameObject PlusIcon(GameObject page)
    {
        var plus = SceneKit.Button(page, "PlusIcon", null, "DL_Plus");
        // Destroyed by default, kept on the mobile store, and destroyed on the special event.
        SceneKit.Platforms(plus.gameObject, SceneKit.Destroy, "MobileStore", SceneKit.Continue, "SpecialEvent", SceneKit.Destroy);
        SceneKit.Output<ButtonOutput_InAppPurchase>(plus, "productID", Purchaser.kProductIDNonConsumable);
        // The rate output lives on a child object and goes to PlusMenuIcon as
        // buttonOutputOnRateIcon, instead of acting as the button's own output.
        var rate = SceneKit.UI("RateOutput", plus.gameObject);
        // Added disabled, like the other flashes in this scene.
        var flash = SceneKit.Add<FlashComponent>(plus.gameObject);
        flash.enabled = false;
        SceneKit.Add<PlusMenuIcon>(plus.gameObject,
            "cAnimator", SceneKit.Add<Animator>(plus.gameObject),
            "cImage", plus.GetComponent<Image>(),
            "cButton", plus,
            "buttonOutputOnRateIcon", SceneKit.Add<ButtonOutput_OpenBrowser>(rate,
                "URL_Default", "https://example.com/game",
                "URL_MobileStore", "https://example.com/game/mobile"),
            "cFlash", flash,
            "dialogueConfigWhenLocked", SceneKit.Load<DialogueLineConfig>("DL_PlusLocked"),
            "dialogueConfigWhenUnlocked", SceneKit.Load<DialogueLineConfig>("DL_PlusUnlocked"),
            "useSmallIcon", true,
            "rateIconSprite", SceneKit.Sprite("RateIcon"));
        return plus.gameObject;
    }

    /// <summary>The arcade's game over: play again while there are credits, else insert a token.</summary>
    private static void ArcadeIcon(GameObject parent)
    {
        var icon = SceneKit.UI("ArcadeIcon", parent);
        // Play again has no label term or dialogue. Its level load is passed as the output used
        // when credits remain.
        var playAgain = SceneKit.Button(icon, "PlayAgain", null, null);
        var playAgainOutput = LoadLevel(playAgain.gameObject, "Game");
        // The button used without credits has a label term but no level load of its own.
        var insertToken = SceneKit.Button(icon, "InsertToken", "ARC_InsertToken", null);
        var pressToPlay = SceneKit.Label(icon, "PressToPlayText");
        SceneKit.Add<ArcadeIcon>(icon,
            "selectionWithCredits", playAgain,
            "selectionWithoutCredits", insertToken,
            "buttonOutputWithCredits", playAgainOutput,
            "pressToStartAnimator", SceneKit.Add<Animator>(pressToPlay.gameObject),
            "pressToPlayText", pressToPlay,
            "isTitleScreen", false,
            "soundEffect", SceneKit.Clip("ArcadeStart"));
    }

    private static ButtonOutput_LoadLevel LoadLevel(GameObject go, string level)
    {
        // Every level load in the scene uses this helper. All of them therefore save player prefs,
        // clean up the banner ad and fade out the music.
        return SceneKit.Add<ButtonOutput_LoadLevel>(go,
            "levelToLoad", level, "savePlayerPrefs", true, "cleanupBannerAd", true, "fadeOutMusic", true);
    }

    // ---------------------------------------------------------------- world

    private static void Walls()
    {
        // Walls at ±14 and warnings at ±4. The warnings sit right on the walls' inner edges (see
        // Wall).
        var controller = SceneKit.Obj("WallController");
        SceneKit.Add<WallController>(controller,
            "wallLeft", Wall(controller, "WallLeft", -14f),
            "wallRight", Wall(controller, "WallRight", 14f),
            "warningLeft", Warning(controller, "WarningLeft", -4f),
            "warningRight", Warning(controller, "WarningRight", 4f));
    }

    /// <summary>A wall kills the ship: 20 wide, so its inner edge is at x ±4 (deep enough in z for its z of 10).</summary>
    private static GameObject Wall(GameObject parent, string name, float x)
    {
        var wall = SceneKit.Obj(name, parent, false);
        wall.tag = "InstantDeath";
        // Worked: 14 − 20 / 2 = 4, so the inner edge is at x 4. A depth of 40 centred on z 10
        // spans z −10 to 30, which covers the ship at z 0. The InstantDeath tag is one of the
        // player's deadly tags.
        wall.transform.localPosition = new Vector3(x, 0f, 10f);
        SceneKit.Add<SpriteRenderer>(wall).sprite = SceneKit.Sprite("Wall");
        SceneKit.Add<Collider>(wall).size = new Vector3(20f, 40f, 40f);
        return wall;
    }

    private static GameObject Warning(GameObject parent, string name, float x)
    {
        var warning = SceneKit.Obj(name, parent, false);
        warning.transform.localPosition = new Vector3(x, 0f, 10f);
        SceneKit.Add<SpriteRenderer>(warning).sprite = SceneKit.Sprite("WallWarning");
        // The flash component is added enabled, unlike most flashes here.
        SceneKit.Add<FlashComponent>(warning);
        return warning;
    }

    private static void CullTriggers()
    {
        // Worked: a height of 10 centred on y 15 spans y 10 to 20. A height of 8 centred on y −12
        // spans y −16 to −8. Both are 40 wide, x −20 to 20.
        Cull("CullTop", new Vector3(0f, 15f, 0f), new Vector3(40f, 10f, 40f), "cullBullets", true);
        Cull("CullBottom", new Vector3(0f, -12f, 0f), new Vector3(40f, 8f, 40f),
            "cullEnemies", true, "cullPowerups", true, "cullShields", true);
        // The shield dropper leaves at the far side (it starts at x ±15 in GIF capture mode).
        Cull("CullLeft", new Vector3(-20f, 0f, 0f), new Vector3(8f, 40f, 40f), "cullEnemies", true, "enemyCullCountsAsShieldMissed", true);
        Cull("CullRight", new Vector3(20f, 0f, 0f), new Vector3(8f, 40f, 40f), "cullEnemies", true, "enemyCullCountsAsShieldMissed", true);
    }

    /// <summary>
    /// The remaining arguments go unchanged to ObjectCullTrigger as name-value pairs.
    /// </summary>
    private static void Cull(string name, Vector3 position, Vector3 size, params object[] fields)
    {
        var cull = SceneKit.Obj(name);
        cull.transform.position = position;
        SceneKit.Add<Collider>(cull).size = size;
        SceneKit.Add<ObjectCullTrigger>(cull, fields);
    }

    private static void WeaponBar()
    {
        var bar = SceneKit.Obj("WeaponBar");
        bar.transform.position = new Vector3(0f, -7f, 0f);
        SceneKit.Add<SpriteRenderer>(bar).sprite = SceneKit.Sprite("WeaponBar");
        SceneKit.Add<PlayerWeaponBar>(bar, "cAnimator", SceneKit.Add<Animator>(bar));
    }

    private static void Player()
    {
        var player = SceneKit.Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0f, ShipY, 0f);

        // The ship sprite is a child, so the death handler can switch it off while the player
        // object stays.
        var ship = SpriteObject(player, "Ship", Vector3.zero, ColouredSpriteType.Ship);
        var powerupFlash = SceneKit.Add<FlashComponent>(ship, "flashDuration", 1f);
        powerupFlash.enabled = false;

        // Sits 0.5 above the ship and starts with its MuzzleFlash off.
        var muzzle = SpriteObject(player, "MuzzleFlash", new Vector3(0f, 0.5f, 0f), ColouredSpriteType.Effect);
        SceneKit.Add<MuzzleFlash>(muzzle).enabled = false;

        // The laser at full power: a beam up the screen from the ship.
        var laser = SpriteObject(player, "Laser", new Vector3(0f, 8.5f, 0f), ColouredSpriteType.Effect);
        laser.tag = "Laser";
        laser.SetActive(false);
        SceneKit.Add<Collider>(laser).size = new Vector3(0.5f, 16f, 1f);
        SceneKit.Add<FlashComponent>(laser).enabled = false;

        var powerIncrease = SceneKit.Add<ParticleSystem>(SceneKit.Obj("PowerIncrease", player));
        var powerDecrease = SceneKit.Add<ParticleSystem>(SceneKit.Obj("PowerDecrease", player));

        // A 0.8 box with a kinematic, gravity-free body, so physics never moves the ship.
        var collider = SceneKit.Add<Collider>(player);
        collider.size = new Vector3(0.8f, 0.8f, 1f);
        SceneKit.Add<Rigidbody>(player, "useGravity", false, "isKinematic", true);
        var playerComponent = SceneKit.Add<Player>(player);
        playerComponent.enabled = false;
        // Dies to enemies and to the walls' InstantDeath tag. It switches off the ship sprite and
        // laser, not the player object, and uses an EnemyDeath pool object for its effect.
        var death = SceneKit.Add<ObjectDeath>(player,
            "deadlyTags", new[] { "Enemy", "InstantDeath" },
            "poolObject", "EnemyDeath",
            "shakeCamera", true,
            "playSound", SceneKit.Clip("PlayerDeath"),
            "duckMusic", true,
            "disableObjects", new[] { ship, laser },
            "destructionBehaviour", "None",
            "objectType", "Player",
            "cPlayer", playerComponent);

        var movement = SceneKit.Add<PlayerMovement>(player, "player", playerComponent);
        movement.enabled = false;
        // The five bullet pool types and the five shot sounds are listed in the same order,
        // Bullet1 to Bullet5 and Shot1 to Shot5.
        var weapon = SceneKit.Add<PlayerWeapon>(player,
            "player", playerComponent,
            "laserFlash", laser.GetComponent<FlashComponent>(),
            "muzzleFlash", muzzle.GetComponent<MuzzleFlash>(),
            "powerIncrease", powerIncrease,
            "powerDecrease", powerDecrease,
            "soundOnPowerupCollected", SceneKit.Clip("PowerupCollected"),
            "soundOnPowerupMissed", SceneKit.Clip("PowerupMissed"),
            "bulletPoolObjects", new[] { PoolObjectType.Bullet1, PoolObjectType.Bullet2, PoolObjectType.Bullet3, PoolObjectType.Bullet4, PoolObjectType.Bullet5 },
            "shotSounds", new[] { SceneKit.Clip("Shot1"), SceneKit.Clip("Shot2"), SceneKit.Clip("Shot3"), SceneKit.Clip("Shot4"), SceneKit.Clip("Shot5") },
            "soundNoBullets", SceneKit.Clip("NoBullets"));
        var gameplayInput = SceneKit.Add<PlayerGameplayInput>(player,
            "cPlayer", playerComponent,
            "cKeyChecker", SceneKit.Add<CheckKeyPressForInvalid>(player));
        // Set afterwards because these parts are made after Player and take it as a field. Player
        // gets its references back only once they all exist.
        SceneKit.Set(playerComponent, "shipSpriteMoving", SceneKit.Sprite("ShipMoving"));
        SceneKit.Set(playerComponent, "cSpriteRenderer", ship.GetComponent<SpriteRenderer>());
        SceneKit.Set(playerComponent, "cCollider", collider);
        SceneKit.Set(playerComponent, "cPlayerMovement", movement);
        SceneKit.Set(playerComponent, "cPlayerWeapon", weapon);
        SceneKit.Set(playerComponent, "cPowerupFlash", powerupFlash);
        SceneKit.Set(playerComponent, "cPlayerGameplayInput", gameplayInput);

        // The shield bubble: off until a shield is caught; it takes one hit, and an enemy that
        // touches it dies without scoring.
        var shield = SpriteObject(player, "Shield", Vector3.zero, ColouredSpriteType.Shield);
        // The bubble starts invisible and not colliding. Its 1.8 box is over twice the ship's 0.8.
        shield.GetComponent<SpriteRenderer>().enabled = false;
        var shieldCollider = SceneKit.Add<Collider>(shield);
        shieldCollider.size = new Vector3(1.8f, 1.8f, 1f);
        shieldCollider.enabled = false;
        var shieldFlash = SceneKit.Add<FlashComponent>(shield);
        shieldFlash.enabled = false;
        // The shield receives the player's collider and ObjectDeath, on top of its own animator,
        // particles, flash and sounds.
        SceneKit.Add<PlayerShield>(shield,
            "cAnimator", SceneKit.Add<Animator>(shield),
            "cCollider", shieldCollider,
            "cSpriteRenderer", shield.GetComponent<SpriteRenderer>(),
            "cParticles", SceneKit.Add<ParticleSystem>(shield),
            "cFlashComponent", shieldFlash,
            "cPlayerCollision", collider,
            "cPlayerObjectDeath", death,
            "soundOnActivate", SceneKit.Clip("ShieldOn"),
            "soundOnHit", SceneKit.Clip("ShieldHit")).enabled = false;
        SceneKit.Add<ObjectDeath>(shield, "despawnEnemy", true);
    }

    // ---------------------------------------------------------------- pools and prefabs

    private static void Pooler(GameObject prefabs)
    {
        var pooler = SceneKit.Obj("ObjectPooler");
        // Start sizes add up to 30 + 5 × 10 + 20 + 5 = 105 objects, with a top-up amount of 5.
        SceneKit.Add<ObjectPooler>(pooler,
            "topUpAmount", 5,
            "pools", new[]
            {
                Pool(PoolObjectType.Enemy, EnemyPrefab(prefabs), 30),
                Pool(PoolObjectType.Bullet1, BulletPrefab(prefabs, PoolObjectType.Bullet1, 0.30f, new float[0]), 10),
                Pool(PoolObjectType.Bullet2, BulletPrefab(prefabs, PoolObjectType.Bullet2, 0.35f, new float[0]), 10),
                Pool(PoolObjectType.Bullet3, BulletPrefab(prefabs, PoolObjectType.Bullet3, 0.40f, new float[0]), 10),
                Pool(PoolObjectType.Bullet4, BulletPrefab(prefabs, PoolObjectType.Bullet4, 0.40f, new[] { -0.25f, 0.25f }), 10),
                Pool(PoolObjectType.Bullet5, BulletPrefab(prefabs, PoolObjectType.Bullet5, 0.40f, new[] { -0.4f, 0f, 0.4f }), 10),
                Pool(PoolObjectType.EnemyDeath, EnemyDeathPrefab(prefabs), 20),
                Pool(PoolObjectType.EnemySuicide, EnemySuicidePrefab(prefabs), 5),
            });
    }

    private static ObjectPooler.Pool Pool(PoolObjectType type, Poolable prefab, int size)
    {
        // Only type, prefab and start size are set. Other members of Pool keep their defaults.
        return new ObjectPooler.Pool { objectType = type, prefab = prefab, startSize = size };
    }

    private static Poolable EnemyPrefab(GameObject prefabs)
    {
        var enemy = SpriteObject(prefabs, "Enemy", Vector3.zero, ColouredSpriteType.Alien);
        enemy.tag = "Enemy";
        SceneKit.Add<Collider>(enemy).size = new Vector3(0.9f, 0.9f, 1f);
        // Falls 0.08 in y per step of MoveConstantly, a little faster than the weapon powerup's
        // 0.07.
        var move = SceneKit.Add<MoveConstantly>(enemy, "movement", new Vector3(0f, -0.08f, 0f));
        var component = SceneKit.Add<Enemy>(enemy, "poolObjectType", PoolObjectType.Enemy, "cMoveConstantly", move);
        // The enemy's death returns it to the pool, with the enemy as its poolable, and spawns the
        // EnemyDeath pool object.
        SceneKit.Set(component, "cObjectDeath", EnemyDeath(enemy, component,
            "poolObject", "EnemyDeath", "destructionBehaviour", "ReturnToPool", "cPoolable", component));
        return component;
    }

    private static ObjectDeath EnemyDeath(GameObject enemy, Enemy component, params object[] fields)
    {
        var death = SceneKit.Add<ObjectDeath>(enemy,
            "deadlyTags", new[] { "Bullet", "Laser" },
            "despawnBullet", true,
            "playSound", SceneKit.Clip("EnemyDeath"),
            "objectType", "Enemy",
            "cEnemy", component);
        // Extra fields come as name-value pairs and are set after the shared ones. A name repeated
        // here overrides the value above, such as destructionBehaviour for the dropper.
        for (int i = 0; i < fields.Length; i += 2) SceneKit.Set(death, (string)fields[i], fields[i + 1]);
        return death;
    }

    /// <summary>
    /// A pooled shot flying up. With child offsets it is a spread: the children carry the
    /// colliders and report to it, and it goes back to the pool when all have.
    /// </summary>
    internal static Poolable BulletPrefab(GameObject prefabs, PoolObjectType type, float speed, float[] childOffsets)
    {
        var bullet = SceneKit.Obj(type.ToString(), prefabs);
        SceneKit.Add<MoveConstantly>(bullet, "movement", new Vector3(0f, speed, 0f));
        var component = SceneKit.Add<PlayerBullet>(bullet, "poolObjectType", type);
        // A single shot carries its own tag, sprite, colour and collider on the root.
        if (childOffsets.Length == 0)
        {
            bullet.tag = "Bullet";
            SceneKit.Add<SpriteRenderer>(bullet).sprite = SceneKit.Sprite("Bullet");
            SceneKit.Add<SetSpriteColourByIndex>(bullet, "spriteType", ColouredSpriteType.Effect);
            SceneKit.Add<Collider>(bullet).size = new Vector3(0.25f, 0.5f, 1f);
            return component;
        }
        // For a spread, the root has no tag, sprite or collider. Each child does, and each points
        // back to the root, which gets the full child list. For example, Bullet5 makes children
        // Bullet1 to Bullet3 at x −0.4, 0 and 0.4.
        var children = new PlayerBulletChild[childOffsets.Length];
        for (int i = 0; i < childOffsets.Length; i++)
        {
            var child = SpriteObject(bullet, "Bullet" + (i + 1), new Vector3(childOffsets[i], 0f, 0f), ColouredSpriteType.Effect);
            child.tag = "Bullet";
            SceneKit.Add<Collider>(child).size = new Vector3(0.25f, 0.5f, 1f);
            children[i] = SceneKit.Add<PlayerBulletChild>(child, "parentBullet", component);
        }
        SceneKit.Set(component, "childBullets", children);
        return component;
    }

    private static Poolable EnemyDeathPrefab(GameObject prefabs)
    {
        var effect = SceneKit.Obj("EnemyDeath", prefabs);
        var particles = SceneKit.Add<ParticleSystem>(effect);
        // The particles and the poolable both go to DestroyParticlesOnDeath on the same object.
        var poolable = SceneKit.Add<Poolable>(effect, "poolObjectType", PoolObjectType.EnemyDeath);
        SceneKit.Add<DestroyParticlesOnDeath>(effect, "particles", particles, "cPoolable", poolable);
        return poolable;
    }

    /// <summary>An enemy blowing itself up at the bottom: a one-frame flash, then back to the pool.</summary>
    private static Poolable EnemySuicidePrefab(GameObject prefabs)
    {
        var effect = SceneKit.Obj("EnemySuicide", prefabs);
        var flash = SpriteObject(effect, "Flash", Vector3.zero, ColouredSpriteType.Effect);
        // The flash is set to only disable, and GenericPoolableGPI lists it for enabling on spawn,
        // so it can show again at each reuse.
        SceneKit.Add<DestroyAfterTime>(flash, "singleFrame", true, "onlyDisable", true);
        var poolable = SceneKit.Add<GenericPoolableGPI>(effect, "poolObjectType", PoolObjectType.EnemySuicide, "enableOnSpawn", new[] { flash });
        // The effect itself waits 0.5 and is given its poolable.
        SceneKit.Add<DestroyAfterTime>(effect, "delay", 0.5f, "cPoolable", poolable);
        return poolable;
    }

    /// <summary>The weapon powerup that PowerupSpawner drops and the boss's eyes let fall.</summary>
    private static Powerup WeaponPowerup(GameObject prefabs)
    {
        var powerup = SpriteObject(prefabs, "Powerup", Vector3.zero, ColouredSpriteType.Powerup);
        powerup.tag = "Powerup";
        SceneKit.Add<Collider>(powerup).size = new Vector3(0.8f, 0.8f, 1f);
        // Kinematic and gravity-free: its only motion is the 0.07 fall from MoveConstantly.
        var body = SceneKit.Add<Rigidbody>(powerup, "useGravity", false, "isKinematic", true);
        var move = SceneKit.Add<MoveConstantly>(powerup, "movement", new Vector3(0f, -0.07f, 0f));
        var component = SceneKit.Add<Powerup>(powerup, "cRigidbody", body, "cMoveConstantly", move);
        PowerupDeath(powerup, component);
        return component;
    }

    /// <summary>The shield that the dropper lets fall: it drops by gravity.</summary>
    private static Powerup ShieldPowerup(GameObject prefabs)
    {
        var shield = SpriteObject(prefabs, "ShieldPowerup", Vector3.zero, ColouredSpriteType.Shield);
        shield.tag = "Shield";
        SceneKit.Add<Collider>(shield).size = new Vector3(0.8f, 0.8f, 1f);
        var body = SceneKit.Add<Rigidbody>(shield, "useGravity", false, "isKinematic", true);
        // Unlike the weapon powerup, it has no MoveConstantly. Its type is Shield and its tag is
        // Shield.
        var component = SceneKit.Add<Powerup>(shield, "powerupType", "Shield", "cRigidbody", body);
        PowerupDeath(shield, component);
        return component;
    }

    private static void PowerupDeath(GameObject go, Powerup component)
    {
        // Touching the player is what "kills" a powerup, playing the collect sound. It destroys
        // itself instead of going to a pool.
        SceneKit.Add<ObjectDeath>(go,
            "deadlyTags", new[] { "Player" },
            "playSound", SceneKit.Clip("PowerupCollect"),
            "destructionBehaviour", "DestroySelf",
            "objectType", "Powerup",
            "cPowerup", component);
    }

    /// <summary>Crosses the top of the screen sideways; shooting it drops a shield.</summary>
    private static Enemy ShieldDropper(GameObject prefabs)
    {
        var dropper = SpriteObject(prefabs, "ShieldDropper", Vector3.zero, ColouredSpriteType.Alien);
        dropper.tag = "Enemy";
        SceneKit.Add<Collider>(dropper).size = new Vector3(0.9f, 0.9f, 1f);
        // Moves 0.08 in x per step. It has no pool type, and its death destroys it and spawns the
        // shield powerup built here.
        var move = SceneKit.Add<MoveConstantly>(dropper, "movement", new Vector3(0.08f, 0f, 0f));
        var component = SceneKit.Add<Enemy>(dropper, "cMoveConstantly", move);
        SceneKit.Set(component, "cObjectDeath", EnemyDeath(dropper, component,
            "spawnPrefab", ShieldPowerup(prefabs).transform,
            "destructionBehaviour", "DestroySelf"));
        return component;
    }

    private static Boss BossPrefab(GameObject prefabs, Powerup weaponPowerup)
    {
        // The explosion template shows for a delay of 1, and its AudioSource plays the explosion
        // clip when it wakes.
        var explosion = SceneKit.Obj("BossExplosion", prefabs);
        SceneKit.Add<SpriteRenderer>(explosion).sprite = SceneKit.Sprite("BossExplosion");
        SceneKit.Add<DestroyAfterTime>(explosion, "delay", 1f);
        var bang = SceneKit.Add<AudioSource>(explosion);
        bang.clip = SceneKit.Clip("BossExplosion");
        SceneKit.Add<PlaySoundOnAwake>(explosion, "cAudioSource", bang);

        // Only the eyes get colliders. The boss body has none, so shots reach it only through an
        // eye.
        var boss = SpriteObject(prefabs, "Boss", Vector3.zero, ColouredSpriteType.Alien);
        var move = SceneKit.Add<MoveConstantly>(boss, "movement", new Vector3(0.04f, 0f, 0f));
        SceneKit.Add<Strafe>(boss, "cMoveConstantly", move, "isBoss", true);
        // Worked: eyes at ±0.75 with 0.6 boxes span 0.45 to 1.05 on each side, leaving a 0.9 gap
        // in the middle. The sign of x picks the name and so the sprite.
        foreach (float x in new[] { -0.75f, 0.75f })
        {
            var eye = SpriteObject(boss, x < 0 ? "EyeLeft" : "EyeRight", new Vector3(x, 0f, 0f), ColouredSpriteType.Alien);
            SceneKit.Add<Collider>(eye).size = new Vector3(0.6f, 0.6f, 1f);
            var bossEye = SceneKit.Add<BossEye>(eye, "powerupPrefab", weaponPowerup);
            SceneKit.Add<ObjectDeath>(eye,
                "deadlyTags", new[] { "Bullet", "Laser" },
                "despawnBullet", true,
                "playSound", SceneKit.Clip("BossEyeHit"),
                "objectType", "BossEye",
                "cBossEye", bossEye);
        }
        // Its enemies come out far enough below the eyes that one shot can't touch an eye and an enemy at once.
        return SceneKit.Add<Boss>(boss, "enemySpawnOffset", new Vector3(0.5f, -1.5f, 0f), "deathEffectPrefab", explosion.transform);
    }

    /// <summary>
    /// The object's name doubles as its sprite key. For example, "EyeLeft" loads the sprite
    /// "EyeLeft", and the colour type goes to SetSpriteColourByIndex.
    /// </summary>
    private static GameObject SpriteObject(GameObject parent, string name, Vector3 localPosition, ColouredSpriteType colour)
    {
        var go = SceneKit.Obj(name, parent);
        go.transform.localPosition = localPosition;
        SceneKit.Add<SpriteRenderer>(go).sprite = SceneKit.Sprite(name);
        SceneKit.Add<SetSpriteColourByIndex>(go, "spriteType", colour);
        return go;
    }
}
