/*
 * Configures the canvas scaler from the app config and sizes the portrait window to the configured
 * width, then, if a prefab is set, adds a TATE mode adjuster wired to that window and scaler.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.CanvasScaler))]
public class CanvasController : MonoBehaviour {
  [SerializeField] private AppConfig appConfig;
  [SerializeField] private RectTransform root;
  [SerializeField] private RectTransform portraitWindowRect;

  [Header("TATE Mode")]
  [SerializeField] private TATEModeAdjuster tateModePrefab;


  private void Awake() {
    if (appConfig == null) {
      // Falling back to App.instance needs App to exist already when this Awake runs.
      appConfig = App.instance.appConfig;
    }
    SetPortraitRectWidth();

    // Instantiate TATE Mode Adjuster if object isn't null
    if (tateModePrefab != null) {
      // The adjuster gets its rect and scaler before Initialise is called.
      var tateModeAdjuster = Instantiate(tateModePrefab, Vector3.zero, Quaternion.identity, root);
      tateModeAdjuster.rotatableRect = portraitWindowRect;
      tateModeAdjuster.canvasScaler = GetComponent<UnityEngine.UI.CanvasScaler>();
      tateModeAdjuster.Initialise();
    }
  }

  public void SetPortraitRectWidth() {
    UnityEngine.UI.CanvasScaler canvasScaler = GetComponent<UnityEngine.UI.CanvasScaler>();
    canvasScaler.referenceResolution = appConfig.canvasResolution;
    canvasScaler.referencePixelsPerUnit = appConfig.pixelsPerUnit;
    canvasScaler.matchWidthOrHeight = appConfig.matchWidthOrHeight;

    if (portraitWindowRect != null) {
      // Only the width changes; the rect keeps its current height.
      portraitWindowRect.sizeDelta = new Vector2(appConfig.portraitWindowWidth, portraitWindowRect.sizeDelta.y);
    }
  }
}
