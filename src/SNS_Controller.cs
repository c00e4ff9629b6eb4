/*
 * Three static classes, GPGSIds, sns_constants and snsconstants, hold the same set of Google Play
 * Games achievement and leaderboard ids, and the Platform enum names the store a build targets.
 * The classes are only const strings, with no methods or state. GPGSIds and sns_constants have
 * identical names and values, while snsconstants has achievement_the_big_red_one where the other
 * two have achievement_natal_nasty, under the same value. Platform is read through
 * App.GetPlatform, and the title screen branches on Platform.Arcade.
 */
using UnityEngine;

/// <summary>
/// Google Play Games achievement and leaderboard ids.
/// </summary>
public static class GPGSIds
{
    // Constants

	public const string achievement_sector_sweep = "PLACEHOLDER_GPGS_ID_01";
	/// <summary>
	/// Being const, each value is compiled into every place that uses it, so code using these ids
	/// must be rebuilt after a value changes.
	/// </summary>
	public const string achievement_switch_cadet = "PLACEHOLDER_GPGS_ID_02";
	public const string achievement_ultrahyperdrive = "PLACEHOLDER_GPGS_ID_03";
	public const string achievement_switch_officer = "PLACEHOLDER_GPGS_ID_04";
	public const string achievement_switch_lieutenant = "PLACEHOLDER_GPGS_ID_05";
	/// <summary>
	/// Only this member and leaderboard_best_score are leaderboards; all the others are
	/// achievements.
	/// </summary>
	public const string leaderboard_furthest_sector = "PLACEHOLDER_GPGS_ID_06";
	public const string achievement_power_shower = "PLACEHOLDER_GPGS_ID_07";
	public const string achievement_deep_space = "PLACEHOLDER_GPGS_ID_08";
	public const string achievement_natal_nasty = "PLACEHOLDER_GPGS_ID_09";
	public const string achievement_switch_commodore = "PLACEHOLDER_GPGS_ID_10";
	public const string achievement_hyperdrive = "PLACEHOLDER_GPGS_ID_11";
	public const string achievement_xenocide = "PLACEHOLDER_GPGS_ID_12";
	public const string achievement_switch_captain = "PLACEHOLDER_GPGS_ID_13";
	public const string achievement_shields_online = "PLACEHOLDER_GPGS_ID_14";
	public const string achievement_switch_commander = "PLACEHOLDER_GPGS_ID_15";
	public const string achievement_switch_marshal = "PLACEHOLDER_GPGS_ID_16";
	public const string achievement_yakety_sacs = "PLACEHOLDER_GPGS_ID_17";
	public const string leaderboard_best_score = "PLACEHOLDER_GPGS_ID_18";
}

/// <summary>
/// Google Play Games achievement and leaderboard ids.
/// </summary>
public static class sns_constants
{
    // Constants

	public const string achievement_sector_sweep = "PLACEHOLDER_GPGS_ID_01";
	/// <summary>
	/// Names and values match GPGSIds member for member, so an id changed in one class has to be
	/// changed here as well for the two to agree.
	/// </summary>
	public const string achievement_switch_cadet = "PLACEHOLDER_GPGS_ID_02";
	public const string achievement_ultrahyperdrive = "PLACEHOLDER_GPGS_ID_03";
	public const string achievement_switch_officer = "PLACEHOLDER_GPGS_ID_04";
	public const string achievement_switch_lieutenant = "PLACEHOLDER_GPGS_ID_05";
	public const string leaderboard_furthest_sector = "PLACEHOLDER_GPGS_ID_06";
	public const string achievement_power_shower = "PLACEHOLDER_GPGS_ID_07";
	public const string achievement_deep_space = "PLACEHOLDER_GPGS_ID_08";
	public const string achievement_natal_nasty = "PLACEHOLDER_GPGS_ID_09";
	public const string achievement_switch_commodore = "PLACEHOLDER_GPGS_ID_10";
	public const string achievement_hyperdrive = "PLACEHOLDER_GPGS_ID_11";
	public const string achievement_xenocide = "PLACEHOLDER_GPGS_ID_12";
	public const string achievement_switch_captain = "PLACEHOLDER_GPGS_ID_13";
	public const string achievement_shields_online = "PLACEHOLDER_GPGS_ID_14";
	public const string achievement_switch_commander = "PLACEHOLDER_GPGS_ID_15";
	public const string achievement_switch_marshal = "PLACEHOLDER_GPGS_ID_16";
	public const string achievement_yakety_sacs = "PLACEHOLDER_GPGS_ID_17";
	public const string leaderboard_best_score = "PLACEHOLDER_GPGS_ID_18";
}

/// <summary>
/// Google Play Games achievement and leaderboard ids.
/// </summary>
public static class snsconstants
{
    // Constants

	public const string achievement_sector_sweep = "PLACEHOLDER_GPGS_ID_01";
	public const string achievement_switch_cadet = "PLACEHOLDER_GPGS_ID_02";
	public const string achievement_ultrahyperdrive = "PLACEHOLDER_GPGS_ID_03";
	public const string achievement_switch_officer = "PLACEHOLDER_GPGS_ID_04";
	public const string achievement_switch_lieutenant = "PLACEHOLDER_GPGS_ID_05";
	public const string leaderboard_furthest_sector = "PLACEHOLDER_GPGS_ID_06";
	public const string achievement_power_shower = "PLACEHOLDER_GPGS_ID_07";
	public const string achievement_deep_space = "PLACEHOLDER_GPGS_ID_08";
	public const string achievement_switch_commodore = "PLACEHOLDER_GPGS_ID_10";
	public const string achievement_hyperdrive = "PLACEHOLDER_GPGS_ID_11";
	public const string achievement_xenocide = "PLACEHOLDER_GPGS_ID_12";
	public const string achievement_switch_captain = "PLACEHOLDER_GPGS_ID_13";
	/// <summary>
	/// This class has no achievement_natal_nasty; this member takes its value and sits in a
	/// different position in the list.
	/// </summary>
	public const string achievement_the_big_red_one = "PLACEHOLDER_GPGS_ID_09";
	public const string achievement_shields_online = "PLACEHOLDER_GPGS_ID_14";
	public const string achievement_switch_commander = "PLACEHOLDER_GPGS_ID_15";
	public const string achievement_switch_marshal = "PLACEHOLDER_GPGS_ID_16";
	public const string achievement_yakety_sacs = "PLACEHOLDER_GPGS_ID_17";
	public const string leaderboard_best_score = "PLACEHOLDER_GPGS_ID_18";
}

/// <summary>
/// Platform type. (Which store we upload to).
/// </summary>
public enum Platform
{
    /// <summary>
    /// Member order gives the implicit values, Standalone = 0 through NintendoSwitch = 6, so
    /// inserting a member renumbers every member after it, which matters wherever a Platform is
    /// stored or compared as an int.
    /// </summary>
    Standalone,
    MobileStandalone,
    MobileStore,
    Steam,
    WebPlayer,
    /// <summary>
    /// In TitleScreen, Arcade turns on toggleObjectsArcadeMode instead of toggleObjects.
    /// FinishSequence then shows the top score instead of the personal best, and the title music is
    /// skipped when the jukebox is set to respect a muted attract mode and muting is on.
    /// </summary>
    Arcade,
    NintendoSwitch
}
