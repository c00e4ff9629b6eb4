/*
 * Keeps or destroys its GameObject on Awake in two stages: first by the running platform, then by
 * whether the build is a special event build. Each stage yields an action set in the inspector:
 * forceKeep stops with the object kept, forceDestroy stops with it destroyed, and
 * keepAndContinueChecking passes on to the next stage, or keeps the object after the last one.
 */
using UnityEngine;

public class DestroyByPlatform : MonoBehaviour {
  [Header("1st check")]
  [SerializeField] private ActionOnCheck actionIfStandalone;
  [SerializeField] private ActionOnCheck actionIfMobileStandalone;
  [SerializeField] private ActionOnCheck actionIfMobileStore;
  [SerializeField] private ActionOnCheck actionIfSteam;
  [SerializeField] private ActionOnCheck actionIfWebPlayer;
  [SerializeField] private ActionOnCheck actionIfArcade;
  [SerializeField] private ActionOnCheck actionIfNintendoSwitch;
  [Header("2nd check")]
  [SerializeField] private ActionOnCheck actionIfSpecialEvent;
  /// <summary>
  /// keepAndContinueChecking is the first member, so any field left unset in the inspector means
  /// keep and continue.
  /// </summary>
  private enum ActionOnCheck {
    keepAndContinueChecking,
    forceKeep,
    forceDestroy
  }

  private void Awake() {
    // Check Platform
    switch (CheckForPlatform()) {
      case ActionOnCheck.keepAndContinueChecking: //Do nothing, move on to 2nd check
        break;
      case ActionOnCheck.forceKeep:
        return;
      case ActionOnCheck.forceDestroy:
        DestroyObject();
        return;
    }

    // Check Special State
    switch (CheckForSpecialEvent()) {
      // With Steam set to keepAndContinueChecking and special event set to forceDestroy, the
      // object is destroyed on Steam only in special event builds.
      case ActionOnCheck.keepAndContinueChecking:                       //Keep from 1st check
        break;
      case ActionOnCheck.forceKeep:
        return;
      case ActionOnCheck.forceDestroy:
        DestroyObject();
        return;
    }
  }

  private ActionOnCheck CheckForPlatform() {
    Platform platform = App.GetPlatform();
    switch (platform) {
      case Platform.Standalone:
        return actionIfStandalone;
      case Platform.MobileStandalone:
        return actionIfMobileStandalone;
      case Platform.MobileStore:
        return actionIfMobileStore;
      case Platform.Steam:
        return actionIfSteam;
      case Platform.WebPlayer:
        return actionIfWebPlayer;
      case Platform.Arcade:
        return actionIfArcade;
      case Platform.NintendoSwitch:
        return actionIfNintendoSwitch;
      default:
        // An unlisted platform logs an error and is treated as keep and continue.
        Debug.LogError("DestroyByPlatform doesn't account for " + platform);
        break;
    }
    return ActionOnCheck.keepAndContinueChecking;
  }

  private ActionOnCheck CheckForSpecialEvent() {
    if (App.IsSpecialEventBuild()) {
      return actionIfSpecialEvent;
    }
    return ActionOnCheck.keepAndContinueChecking;
  }

  private void DestroyObject() {
    Destroy(gameObject);
  }
}
