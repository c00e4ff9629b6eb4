/*
 * Sets the game up at launch: it settles the platform, initialises preferences, scores, stats and
 * colours, then adds the platform's services and decides whether bonus content is owned and ads
 * are shown. Builds other than mobile store wait delayBeforeTitle seconds and load the Title
 * scene. Mobile store builds first sign in unless that is turned off, then check the purchase
 * receipt, and the receipt result or timeout loads the title. Other scripts read the platform,
 * ownership and ad flags through the static getters, which use the single instance set in Awake.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class App : MonoBehaviour {
  public static App instance = null;

  [Header("Configs")]
  public AppConfig appConfig;
  public ArcadeConfig arcadeConfig;

  [Header("Platform Configs")]
  [Tooltip("Initialised on start, depending on the current Platform in AppConfig.")]
  public PlatformConfig platformConfig;
  [SerializeField] private PlatformConfig platformConfig_PC;
  [SerializeField] private PlatformConfig platformConfig_NintendoSwitch;

  [Header("Settings")]
  [SerializeField] private float delayBeforeTitle = 1f;
  [SerializeField] private GameMode gameMode;
  [SerializeField] private ObscuredBool godMode = false;
  public ObscuredBool gifCaptureMode = false;
  /// <summary>
  /// Static so it can be read without the instance; Awake sets it from the platform and
  /// SetControllerUsage can change it later.
  /// </summary>
  public static bool usingController;
  public static bool usingAchievements;
  public bool showTitleScreenWipe;

  [Header("References")]
  [SerializeField] private ArcadeCreditsDisplay arcadeCreditsPrefab;
  [SerializeField] private Canvas gifCaptureCanvas;
  private ObscuredBool ownsBonusContent = false;
  private ObscuredBool showAds = false;
  private StartScreenStatusText initialisationText;
  [SerializeField] private AntiCheat antiCheatPrefab;
  [Header("EDITOR DEBUG")]
  [SerializeField] public ObscuredBool testPooling;
  public static bool signedIntoGooglePlayGames;


  private void Awake() {
    instance = this;
    // Must run before anything reads appConfig.platform, because it may overwrite that value to
    // match the device actually running.
    ForcePlatformCheck();

    initialisationText = (StartScreenStatusText)FindObjectOfType(typeof(StartScreenStatusText));
    // Preferences are initialised before CheckLastVersionUsed, which goes through
    // Preferences.instance.
    GetComponent<Preferences>().InitialisePreferences(appConfig.platform);
    GetComponent<LocalHighScores>().Initialise();
    GetComponent<Stats>().Initialise();
    GetComponent<ColourManager>().Initialise();

    CheckLastVersionUsed();

    // Setup Platform-specific Scripts, GameObjects and Values
    switch (appConfig.platform) {
      case Platform.MobileStore: {
        // Mobile store builds start without bonus content and with ads; ProductReceiptResult
        // replaces both once the receipt check answers.
        ownsBonusContent = false;
        showAds = true;
        SetComponentsForSteam(false);
        SetComponentsForAds(true);
        SetComponentsForMobileStore(true);
        break;
      }
      case Platform.Steam: {
        ownsBonusContent = true;
        showAds = false;
        SetComponentsForAds(false);
        SetComponentsForMobileStore(false);
        SetComponentsForSteam(true);
        break;
      }
      // Everything else keeps Pro content and doesn't show ads
      default: {
        ownsBonusContent = true;
        showAds = false;
        SetComponentsForSteam(false);
        SetComponentsForAds(false);
        SetComponentsForMobileStore(false);
        break;
      }
    }

    SetupPlatformConfig();
    SetupAntiCheatComponents();

    // Set Controller, if using the control type that needs it
    if (appConfig.platform == Platform.Standalone || appConfig.platform == Platform.Steam || appConfig.platform == Platform.Arcade) {
      // Standalone, Steam and Arcade start with controller input; every other platform starts
      // without it.
      usingController = true;
    } else {
      usingController = false;
    }

    if (appConfig.platform == Platform.MobileStore) {
      // A missing key reads as 1, so sign-in is tried by default; only a stored value below 1 goes
      // straight to the receipt check.
      int autoSignInPref = PlayerPrefs.GetInt("SocialAutoSignIn", 1);
      if (autoSignInPref >= 1) {
        initialisationText.ShowSigningIn();
        MobileStoreServices.instance.SignIn();
      } else {
        initialisationText.ShowSkipSignIn();
        CheckPurchaseReceipts();
      }
    }


    // Border Artwork Stuff
    var borderArtworkManager = (BorderArtworkManager)FindObjectOfType(typeof(BorderArtworkManager));

    if (appConfig.platform == Platform.Arcade) {
      // Arcade runs fullscreen at a 1080 by 1920 portrait resolution, swaps the border artwork for
      // the credits display and hides the cursor.
      Screen.SetResolution(1080, 1920, true);
      Destroy(borderArtworkManager.gameObject);
      gameObject.AddComponent(typeof(ArcadeCredits));
      Instantiate(arcadeCreditsPrefab, Vector3.zero, Quaternion.identity);
      Cursor.visible = false;
    } else if (borderArtworkManager != null) {
      borderArtworkManager.InitialiseBorderArtwork(appConfig.platform);
    }


    if (gifCaptureMode) {
      Instantiate(gifCaptureCanvas, Vector3.zero, Quaternion.identity);
    }

    if (appConfig.logPlayerStatsToFile) {
      gameObject.AddComponent(typeof(LogEventDataToFile));
    }

    // On mobile store builds the receipt callbacks start WaitBeforeLoadingTitle instead, once
    // ownership is known.
    if (appConfig.platform != Platform.MobileStore) {
      StartCoroutine(WaitBeforeLoadingTitle());
    }
  }

  private void ForcePlatformCheck() {
    // On Android or iOS a mobile platform setting is kept and any other becomes MobileStandalone;
    // on Switch the setting becomes NintendoSwitch; elsewhere the configured value stays.
    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
      if (appConfig.platform == Platform.MobileStandalone || appConfig.platform == Platform.MobileStore) {
        return;
      } else {
        appConfig.platform = Platform.MobileStandalone;
      }
    } else if (Application.platform == RuntimePlatform.Switch) {
      appConfig.platform = Platform.NintendoSwitch;
    }
  }

  private IEnumerator WaitBeforeLoadingTitle() {
    yield return new WaitForSeconds(delayBeforeTitle);
    initialisationText.ShowLoading();
    SceneManager.LoadScene("Title");
  }

  private void SetComponentsForSteam(bool keep) {
  }

  private void SetComponentsForAds(bool keep) {
    if (keep) {
      gameObject.AddComponent(typeof(RequestAds));
      var adLogic = gameObject.AddComponent(typeof(AdLogic)) as AdLogic;
      adLogic.StartManually();
    }
  }

  private void SetComponentsForMobileStore(bool keep) {
    if (keep) {
      var purchaser = gameObject.AddComponent(typeof(Purchaser)) as Purchaser;
      purchaser.StartManually();
      var mobileStoreServices = gameObject.AddComponent(typeof(MobileStoreServices)) as MobileStoreServices;
      mobileStoreServices.StartManually();
      // MobileStoreServices is added above, before AchievementTracker, whose StartManually finds
      // it with GetComponent.
      var achievementTracker = gameObject.AddComponent(typeof(AchievementTracker)) as AchievementTracker;
      achievementTracker.StartManually(appConfig.platform);
      // Achievements count as in use only when the mobile store components are added.
      usingAchievements = true;
    }
  }

  private void SetupPlatformConfig() {
    switch (appConfig.platform) {
      case Platform.NintendoSwitch:
        platformConfig = platformConfig_NintendoSwitch;
        break;
      default:
        // Every platform other than Switch, mobile ones included, uses the PC config.
        platformConfig = platformConfig_PC;
        break;
    }
  }

  private void SetupAntiCheatComponents() {
    if (appConfig.platform == Platform.NintendoSwitch) {
      return;
    }
    Instantiate(antiCheatPrefab, Vector3.zero, Quaternion.identity);
  }

  public void SetControllerUsage(bool controllerUsed) {
    usingController = controllerUsed;
  }

  public static void SavePlayerPrefs() {
    PlayerPrefs.Save();
  }

  private void CheckLastVersionUsed() {
    ObscuredFloat lastSavedVersion = ObscuredPrefs.GetFloat("LastSavedVersionNumber");
    // Saved 1.0 with buildVersion 1.2 deletes the old keys and stores 1.2; saved 1.2 or higher
    // returns at once, so the clean-up runs only when upgrading.
    if (lastSavedVersion >= appConfig.buildVersion) {
      return;
    } else {
      // The listed keys are removed only when upgrading from a version below 1.1.
      if (lastSavedVersion < 1.1f) {
        Preferences.instance.DeleteKeyIfItExists("PrefInputQuitKey", false);
        Preferences.instance.DeleteKeyIfItExists("PrefInputQuitKey", false);
        Preferences.instance.DeleteKeyIfItExists("UnreportedScoreKills", true);
        Preferences.instance.DeleteKeyIfItExists("UnreportedScoreSector", true);
      }
      ObscuredPrefs.SetFloat("LastSavedVersionNumber", appConfig.buildVersion);
      // Saved at once so the new version number persists even if the app closes before any other
      // save.
      SavePlayerPrefs();
    }
  }

  /// <summary>
  /// Whether sign-in succeeded or failed, the flow moves on to the receipt check.
  /// </summary>
  public void SocialSignedIn(bool success) {
    if (success) {
      signedIntoGooglePlayGames = true;
      initialisationText.ShowSignInSuccess();
    } else {
      initialisationText.ShowSignInFail();
    }
    CheckPurchaseReceipts();
  }

  private void CheckPurchaseReceipts() {
    initialisationText.ShowCheckReceipts();
    // ProductReceiptResult and ProductReceiptTimedOut each start the delayed title load, so the
    // title appears after either answer.
    Purchaser.instance.CheckProductOwnershipWithTimeout(Purchaser.kProductIDNonConsumable);
  }

  public void ProductReceiptResult(bool owned) {
    if (owned) {
      SetComponentsForAds(false);
      ownsBonusContent = true;
      showAds = false;
      initialisationText.ShowReceiptConfirmed();
    } else {
      ownsBonusContent = false;
      showAds = true;
      initialisationText.ShowNoReceipt();
    }
    StartCoroutine(WaitBeforeLoadingTitle());
  }

  /// <summary>
  /// On timeout the flags keep their Awake values, so a mobile store build stays without bonus
  /// content and with ads.
  /// </summary>
  public void ProductReceiptTimedOut() {
    initialisationText.ShowReceiptTimeout();
    StartCoroutine(WaitBeforeLoadingTitle());
  }

  /// <summary>
  /// These static accessors read instance, so they work only after App's Awake has run.
  /// </summary>
  public static bool GetOwnsBonusContent() {
    return instance.ownsBonusContent;
  }

  public static void SetOwnsBonusContent(bool owned) {
    instance.ownsBonusContent = owned;
  }

  public static bool GetShowAds() {
    return instance.showAds;
  }

  public static void SetShowAds(bool show) {
    instance.showAds = show;
  }

  public static Platform GetPlatform() {
    return instance.appConfig.platform;
  }

  public static GameMode GetGameMode() {
    return instance.gameMode;
  }

  public static bool GetGodMode() {
    return instance.godMode;
  }

  public static bool IsSpecialEventBuild() {
    return instance.appConfig.specialEventBuild;
  }
}
