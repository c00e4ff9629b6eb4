/*
 * Decides when an interstitial ad may be shown and keeps banner show and hide requests from
 * overlapping, passing the actual ad work to RequestAds.instance. An interstitial becomes allowed
 * only once a random number of finished games and a random number of seconds have both passed, and
 * showing one rolls new targets. StartManually must run first so those targets exist.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class AdLogic : MonoBehaviour {
  public static AdLogic instance;
  private ObscuredInt gamesRequired;
  [SerializeField] private ObscuredInt gamesRequiredMin = 3;
  [SerializeField] private ObscuredInt gamesRequiredMax = 6;
  private ObscuredInt gamesPlayedSinceLastInterstitial;
  private ObscuredFloat timeWhenNextInterstitialAllowed;
  [SerializeField] private ObscuredFloat secondsRequiredMin = 45f;
  [SerializeField] private ObscuredFloat secondsRequiredMax = 90f;
  private ObscuredBool displayingBanner = false;
  private ObscuredBool allowInterstitial = false;

  public void StartManually() {
    instance = this;
    SetNextInterstitialRequirements();
  }

  private void SetNextInterstitialRequirements() {
    gamesPlayedSinceLastInterstitial = 0;
    // Time.time counts seconds since start: with Time.time at 100 and a roll of 60, the next
    // interstitial is allowed from 160.
    timeWhenNextInterstitialAllowed = Time.time + Random.Range(secondsRequiredMin, secondsRequiredMax);
    gamesRequired = Random.Range(gamesRequiredMin, gamesRequiredMax);
  }

  public bool InterstitialAllowed() {
    return allowInterstitial;
  }

  public void IncrementGamesPlayed() {
    gamesPlayedSinceLastInterstitial++;
    // Both targets must be met; once they are, every further call requests another interstitial
    // until ShowInterstitial resets the counters.
    if (gamesPlayedSinceLastInterstitial >= gamesRequired && Time.time >= timeWhenNextInterstitialAllowed) {
      RequestInterstitial();
    } else {
      allowInterstitial = false;
    }
  }

  private void RequestInterstitial() {
    allowInterstitial = true;
    RequestAds.instance.RequestInterstitial();
  }

  public void ShowInterstitial() {
    RequestAds.instance.ShowInterstitial();
    SetNextInterstitialRequirements();
  }

  private void CleanupInterstitial() {
    RequestAds.instance.CleanupInterstitial();
  }

  public void ShowBanner() {
    if (!displayingBanner) {
      // A delayed hide still waiting would hide this banner, so it is cancelled.
      StopAllCoroutines();
      displayingBanner = true;
      RequestAds.instance.RequestBanner();
    }
  }

  public void HideBanner(float delay) {
    if (displayingBanner) {
      // The flag clears before any delay ends, so a ShowBanner call during the wait goes ahead and
      // stops the pending hide.
      displayingBanner = false;
      if (delay > 0f) {
        StartCoroutine(HideBannerAfterDelay(delay));
      } else {
        HideBannerNow();
      }
    }
  }

  private IEnumerator HideBannerAfterDelay(float delay) {
    yield return new WaitForSeconds(delay);
    HideBannerNow();
  }

  private void HideBannerNow() {
    displayingBanner = false;
    RequestAds.instance.HideBanner();
    RequestAds.instance.CleanupBanner();
  }
}
