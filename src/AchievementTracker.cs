#pragma warning disable CS0618 // Type or member is obsolete
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class AchievementTracker : MonoBehaviour {
  /// <summary>
  /// Set by StartManually, so it refers to the most recently started tracker.
  /// </summary>
  public static AchievementTracker instance;

  private Platform platform;

  private MobileStoreServices c_MobileStoreServices;

  public ObscuredInt trackAliensKilled = 0;
  public ObscuredInt trackBossesKilled = 0;
  /// <summary>
  /// Sector tracking starts at 1 rather than 0, and ResetStats restores the same starting values.
  /// </summary>
  public ObscuredInt trackSectorReached = 1;
  public ObscuredInt trackHyperdrives = 0;
  public ObscuredInt trackPowerupsGained = 0;
  public ObscuredBool trackShieldAcquired = false;
  public ObscuredBool trackPowerupMissed = false;
  public ObscuredBool trackCompletedSectorWithoutMisses = false;

  /// <summary>
  /// Each achievement pairs a store identifier string with an integer; UnlockGenericAchievement
  /// sends only the string to the store service and writes both into the log.
  /// </summary>
  private string ach_Score10_Mobile = "achievement_switch_cadet";
  private int    ach_Score10_Steam = 0;
  private string ach_Score50_Mobile = "achievement_switch_officer";
  private int    ach_Score50_Steam = 1;
  private string ach_Score100_Mobile = "achievement_switch_lieutenant";
  private int    ach_Score100_Steam = 2;
  private string ach_Score250_Mobile = "achievement_switch_commander";
  private int    ach_Score250_Steam = 3;
  private string ach_Score500_Mobile = "achievement_switch_captain";
  private int    ach_Score500_Steam = 4;
  private string ach_Score750_Mobile = "achievement_switch_commodore";
  private int    ach_Score750_Steam = 5;
  private string ach_Score1000_Mobile = "achievement_switch_marshal";
  private int    ach_Score1000_Steam = 6;

  private string ach_Hyperdrive_Mobile = "achievement_hyperdrive";
  private int    ach_Hyperdrive_Steam = 7;
  private string ach_MissNoPowerups_Mobile = "achievement_sector_sweep";
  private int    ach_MissNoPowerups_Steam = 8;
  private string ach_Shield_Mobile = "achievement_shields_online";
  private int    ach_Shield_Steam = 9;
  private string ach_Boss_Mobile = "achievement_the_big_red_one";
  private int    ach_Boss_Steam = 10;

  /// <summary>
  /// These four are progress achievements that only go through IncrementGenericAchievement, so they
  /// have no integer partner.
  /// </summary>
  private string ach_StatKills_Mobile = "achievement_xenocide";
  private string ach_StatPowerups_Mobile = "achievement_power_shower";
  private string ach_StatHyperdrives_Mobile = "achievement_ultrahyperdrive";
  private string ach_StatBosses_Mobile = "achievement_yakety_sacs";

  private string ach_Sector_Mobile = "achievement_7th_heaven";
  private int    ach_Sector_Steam = 15;


  public void StartManually(Platform platformPassedIn) {
    instance = this;
    // The reset runs before the platform is stored and touches only the counters.
    ResetStats();
    platform = platformPassedIn;

    if (platform == Platform.MobileStore) {
      c_MobileStoreServices = GetComponent<MobileStoreServices>();
    } else {
      Debug.LogError("Achievements are not supported on this platform " + platform);
    }
  }

  public void ResetStats() {
    trackAliensKilled = 0;
    trackBossesKilled = 0;
    trackSectorReached = 1;
    trackHyperdrives = 0;
    trackPowerupsGained = 0;
    trackShieldAcquired = false;
    trackPowerupMissed = false;
    trackCompletedSectorWithoutMisses = false;
  }

  private void UnlockGenericAchievement(string mobile, int steam) {
    Debug.Log("Unlocked achievement " + mobile + ", " + steam);

    if (platform == Platform.MobileStore) {
      Debug.Log("Mobile! " + c_MobileStoreServices);
      c_MobileStoreServices.UnlockAchievement(mobile);
    }
  }
  private void IncrementGenericAchievement(string mobile, int value) {
    if (platform == Platform.MobileStore) {
      c_MobileStoreServices.IncrementAchievement(mobile, value);
    }
  }

  /// <summary>
  /// The thresholds are nested, so one call unlocks every tier reached: a final score of 300
  /// unlocks the 10, 50, 100 and 250 tiers and stops before 500.
  /// </summary>
  public void EvaluateStatsForUnlocks(ObscuredInt finalScore) {
    // Score
    if (finalScore >= 10) {
      UnlockGenericAchievement(ach_Score10_Mobile, ach_Score10_Steam);
      if (finalScore >= 50) {
        UnlockGenericAchievement(ach_Score50_Mobile, ach_Score50_Steam);
        if (finalScore >= 100) {
          UnlockGenericAchievement(ach_Score100_Mobile, ach_Score100_Steam);
          if (finalScore >= 250) {
            UnlockGenericAchievement(ach_Score250_Mobile, ach_Score250_Steam);
            if (finalScore >= 500) {
              UnlockGenericAchievement(ach_Score500_Mobile, ach_Score500_Steam);
              if (finalScore >= 750) {
                UnlockGenericAchievement(ach_Score750_Mobile, ach_Score750_Steam);
                if (finalScore >= 1000) {
                  UnlockGenericAchievement(ach_Score1000_Mobile, ach_Score1000_Steam);
                }
              }
            }
          }
        }
      }
    }

    // Gameplay tracking
    if (trackAliensKilled > 0) {
      // Each call adds this run's total, so evaluating the same counters twice would add them
      // twice; ResetStats zeroes them.
      IncrementGenericAchievement(ach_StatKills_Mobile, trackAliensKilled);
    }
    if (trackPowerupsGained > 0) {
      IncrementGenericAchievement(ach_StatPowerups_Mobile, trackPowerupsGained);
    }

    // Gameplay Achievements
    if (trackHyperdrives > 0) {
      // Everything in this block needs at least one hyperdrive: a run with 2 boss kills but no
      // hyperdrive unlocks neither the boss achievement nor the shield, sweep or sector ones.
      UnlockGenericAchievement(ach_Hyperdrive_Mobile, ach_Hyperdrive_Steam);
      IncrementGenericAchievement(ach_StatHyperdrives_Mobile, trackHyperdrives);
      if (trackCompletedSectorWithoutMisses) {
        UnlockGenericAchievement(ach_MissNoPowerups_Mobile, ach_MissNoPowerups_Steam);
      }
      if (trackShieldAcquired) {
        UnlockGenericAchievement(ach_Shield_Mobile, ach_Shield_Steam);
      }
      if (trackBossesKilled > 0) {
        UnlockGenericAchievement(ach_Boss_Mobile, ach_Boss_Steam);
        IncrementGenericAchievement(ach_StatBosses_Mobile, trackBossesKilled);
      }
      // Reaching sector 7 or beyond, counted up from the starting value 1, unlocks the sector
      // achievement.
      if (trackSectorReached >= 7) {
        UnlockGenericAchievement(ach_Sector_Mobile, ach_Sector_Steam);
      }
    }
  }
}
#pragma warning restore CS0618 // Type or member is obsolete
