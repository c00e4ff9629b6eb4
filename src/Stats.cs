/*
 * Holds thirteen lifetime counters as ObscuredInt fields that other code changes directly, and
 * moves them to and from ObscuredPrefs. Initialise must be called before use, since it both sets
 * the static instance and loads every counter. SaveAllStats writes all thirteen back and then
 * calls App.SavePlayerPrefs. Loading and saving pair each field with one key, in the same order.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/*
**
**	This class is used to keep track of player stats, and saves them at the end of the game.
**
*/

public class Stats : MonoBehaviour
{
	public static Stats instance;


	// We want to save all stats to the user's hard drive, so we use ObscuredPrefs here
	[HideInInspector] public ObscuredInt statKills;
	/// <summary>
	/// Changes to these fields are held in memory only until SaveAllStats is called.
	/// </summary>
	[HideInInspector] public ObscuredInt statMisses;
	[HideInInspector] public ObscuredInt statSwitches;
	[HideInInspector] public ObscuredInt statBullets;
	[HideInInspector] public ObscuredInt statBulletsMissed;
	[HideInInspector] public ObscuredInt statDeaths;
	[HideInInspector] public ObscuredInt statPowerups;
	[HideInInspector] public ObscuredInt statPowerupsMissed;
	[HideInInspector] public ObscuredInt statShields;
	[HideInInspector] public ObscuredInt statShieldsMissed;
	[HideInInspector] public ObscuredInt statHyperdrives;
	[HideInInspector] public ObscuredInt statSector;
	[HideInInspector] public ObscuredInt statBosses;

	
	// Creating encrypted PlayerPrefs for all of these stats, so saves can't be edited
	private string pPrefKey_Kills = "StatKills";
	/// <summary>
	/// Each key is used by both LoadAllStats and SaveAllStats. Renaming one makes the next load
	/// find nothing and reset that counter to 0.
	/// </summary>
	private string pPrefKey_Misses = "StatMisses";
	private string pPrefKey_Switches = "StatSwitches";
	private string pPrefKey_Bullets = "StatBullets";
	private string pPrefKey_BulletsMissed = "StatBulletsMissed";
	private string pPrefKey_Deaths = "StatDeaths";
	private string pPrefKey_Powerups = "StatPowerups";
	private string pPrefKey_PowerupsMissed = "StatPowerupsMissed";
	private string pPrefKey_Shields = "StatShields";
	private string pPrefKey_ShieldsMissed = "StatShieldsMissed";
	private string pPrefKey_Hyperdrives = "StatHyperdrives";
	private string pPrefKey_Sector = "StatSector";
	private string pPrefKey_Bosses = "StatBosses";
	

	/// <summary>
	/// This is not called from Awake, so Stats.instance stays null until Initialise runs.
	/// </summary>
	public void Initialise()
	{
		instance = this;

		LoadAllStats();
	}


	private void LoadAllStats()
	{
		// A key that has never been saved loads as 0, so a first launch starts every counter at
		// zero.
		statKills = ObscuredPrefs.GetInt(pPrefKey_Kills, 0);
		statMisses = ObscuredPrefs.GetInt(pPrefKey_Misses, 0);
		statSwitches = ObscuredPrefs.GetInt(pPrefKey_Switches, 0);
		statBullets = ObscuredPrefs.GetInt(pPrefKey_Bullets, 0);
		statBulletsMissed = ObscuredPrefs.GetInt(pPrefKey_BulletsMissed, 0);
		statDeaths = ObscuredPrefs.GetInt(pPrefKey_Deaths, 0);
		statPowerups = ObscuredPrefs.GetInt(pPrefKey_Powerups, 0);
		statPowerupsMissed = ObscuredPrefs.GetInt(pPrefKey_PowerupsMissed, 0);
		statShields = ObscuredPrefs.GetInt(pPrefKey_Shields, 0);
		statShieldsMissed = ObscuredPrefs.GetInt(pPrefKey_ShieldsMissed, 0);
		statHyperdrives = ObscuredPrefs.GetInt(pPrefKey_Hyperdrives, 0);
		statSector = ObscuredPrefs.GetInt(pPrefKey_Sector, 0);
		statBosses = ObscuredPrefs.GetInt(pPrefKey_Bosses, 0);
	}

		
	public void SaveAllStats()
	{
		ObscuredPrefs.SetInt(pPrefKey_Kills, statKills);
		ObscuredPrefs.SetInt(pPrefKey_Misses, statMisses);
		ObscuredPrefs.SetInt(pPrefKey_Switches, statSwitches);
		ObscuredPrefs.SetInt(pPrefKey_Bullets, statBullets);
		ObscuredPrefs.SetInt(pPrefKey_BulletsMissed, statBulletsMissed);
		ObscuredPrefs.SetInt(pPrefKey_Deaths, statDeaths);
		ObscuredPrefs.SetInt(pPrefKey_Powerups, statPowerups);
		ObscuredPrefs.SetInt(pPrefKey_PowerupsMissed, statPowerupsMissed);
		ObscuredPrefs.SetInt(pPrefKey_Shields, statShields);
		ObscuredPrefs.SetInt(pPrefKey_ShieldsMissed, statShieldsMissed);
		ObscuredPrefs.SetInt(pPrefKey_Hyperdrives, statHyperdrives);
		ObscuredPrefs.SetInt(pPrefKey_Sector, statSector);
		ObscuredPrefs.SetInt(pPrefKey_Bosses, statBosses);
		
		// All thirteen values are set before this single call, so one save covers every counter.
		App.SavePlayerPrefs();
	}
}
