/*
 * Sets its RectTransform's width to the config's portrait window width and keeps the height;
 * without an assigned config it uses App.instance's.
 */
using UnityEngine;

public class SetGameWindowWidthByApp : MonoBehaviour {
  [SerializeField] private AppConfig appConfig;

  private void Awake() {
    if (appConfig == null) {
      appConfig = App.instance.appConfig;
    }
    SetWidth();
  }

  public void SetWidth() {
    RectTransform rect = GetComponent<RectTransform>();
    rect.sizeDelta = new Vector2(appConfig.portraitWindowWidth, rect.sizeDelta.y);
  }
}
