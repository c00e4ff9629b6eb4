using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// NOTES:
// ObscuredPrefs class seems to do all the required heavy lifting for local Standalone versions, since they save to
// PlayerPrefs anyway. As such, I won't throw it in. :)
public class AntiCheat : MonoBehaviour {

	public static AntiCheat instance;

	[HideInInspector]
	// This bool acts as confirmation that the player has messed around with the variables.
	// In this case, it acts as a "yes, they've been messing around, so don't update the players stats because they're dumb and have cheated".
	public ObscuredBool playerIsFiddling = false;

	// CodeStage's ObscuredTypes.Bool doesn't allow for|| statements, so we have to implement them in the types the labels get tested against.
	[HideInInspector]
	private ObscuredBool playerIsFiddling_Rb = false;

	// Use this when one of the Local.json, version.json, influx.json are tampered with (threw into the .json's folders and saved, re-named, etc)
	// Also applies to certain behaviour in the ObscuredTypes namespace when an exception is thrown (debugged in Editor).
	// One of the DLLs that CodeStage developed is throwing up exceptions in the AntiCheat namespace when these fiddles are detected.
	private void DetectedFiddling () {
		Debug.Log("[SNS] Detected fiddling!! Cheeky button.");

		playerIsFiddling = true;
		playerIsFiddling_Rb = true;
	}

	// Use this when an injection hack is used to read/write values. Common in Unity games that get cheated at.
	// Currently, this is never actually used since the game calls ObscuredPrefs to store the data. ObscuredPrefs doesn't
	// use .json records to store the data, and therefore can't be cheated at via injection.
	public void FiddlingWithInjection () {
		Debug.Log("[SNS] Detected fiddling!! (Injection)");
		playerIsFiddling = true;
		playerIsFiddling_Rb = true;
	}

	// Never seen anything happen in the game, but might as well make sure it never pops up.
	// This saves against user time and speed hacks.
	public void FiddlingWithSpeedHack () {
		Debug.Log("[SNS] Detected fiddling!! (Speed Hack)");
		playerIsFiddling = true;
		playerIsFiddling_Rb = true;
	}

	public void FiddlingWithObscuredCheating () {
		Debug.Log("[SNS] Detected fiddling!! (Obscured Cheating)");
		playerIsFiddling = true;
		playerIsFiddling_Rb = true;
	}

	/// <summary>
	/// Once any detector has fired, this stays true for the life of this instance.
	/// </summary>
	public bool PlayerIsFiddling () {
		return playerIsFiddling_Rb;
	}

	private void Awake () {
		instance = this;
	}
}
