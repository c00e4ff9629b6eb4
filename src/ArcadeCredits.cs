/*
 * Holds the cabinet's credits, a separate pool of consolation credits and a free play switch.
 * Update reads key or joystick input to insert tokens or toggle free play, with amounts taken from
 * the arcade config. Credits and the free play flag are saved to ObscuredPrefs on each change and
 * loaded in Awake, while consolation credits stay in memory. Each change is pushed to the credits
 * display and the start icon when they exist.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ArcadeCredits : MonoBehaviour
{
	private int credits;
	private int consolationCredits;
	private bool freePlayModeEnabled;
	public static ArcadeCredits instance;

	private ObscuredString creditsPlayerPrefKey = "ArcadeCredits";
	private ObscuredString freeplayPlayerPrefKey = "ArcadeFreePlay";

	void Awake()
	{
		instance = this;

		if (App.GetPlatform() != Platform.Arcade)
		{
			Debug.LogError("ArcadeCredits script started but platform is not Arcade.");
			return;
		}

		// In a special event build free play is switched on at each launch: the field starts
		// false, so one toggle turns it on and saves it, and the stored setting is not read.
		if (App.IsSpecialEventBuild())
		{
			// Testing here, toggle Free Play always
			ToggleFreePlay();
		}
		else
		{
			// Retrieve Free Play launch settings
			RetrieveFreePlay();
		}

		// Retrieve saved credits
		RetrieveSavedCredits();
	}


	void RetrieveSavedCredits()
	{
		if (ObscuredPrefs.HasKey(creditsPlayerPrefKey))
		{
			credits = ObscuredPrefs.GetInt(creditsPlayerPrefKey, 0);
			consolationCredits = credits;
		}
	}


	void RetrieveFreePlay()
	{
		if (ObscuredPrefs.HasKey(freeplayPlayerPrefKey))
		{
			freePlayModeEnabled = ObscuredPrefs.GetBool(freeplayPlayerPrefKey, false);
		}
	}


	void SaveCredits()
	{
		ObscuredPrefs.SetInt(creditsPlayerPrefKey, credits);
		App.SavePlayerPrefs();
	}


	void Update()
	{
		// Check for free play toggle
		if (Input.GetKeyDown("joystick button 2") || Input.GetKeyDown("f"))
		{
			ToggleFreePlay();
			return;
		}

		// Check for token input
		if (Input.GetKeyDown("joystick button 1") || Input.GetKeyDown("c"))
		{
			TokenInserted();
			return;
		}
	}


	/// <summary>
	/// With the default config one token adds 1 credit and 5 consolation credits.
	/// </summary>
	void TokenInserted()
	{
		var _config = App.instance.arcadeConfig;
		AddCredits(_config.creditsPerPayment);
		consolationCredits += _config.consolationCreditsPerPayment;
	}

	/// <summary>
	/// Turns one consolation credit into a real credit. It returns false and changes nothing in
	/// free play or when the pool is empty.
	/// </summary>
	public bool UseConsolationCredit()
	{
		if (consolationCredits > 0 && !freePlayModeEnabled)
		{
			consolationCredits--;
			AddCredits(1);
			
			// Show the consolation credit
			if (ArcadeCreditsDisplay.reference != null)
				ArcadeCreditsDisplay.reference.SetConsolationCreditTextVisible(true);
			return true;
		}
		
		return false;
	}

	public void ResetConsolationCredits()
	{
		consolationCredits = 0;
	}

	public void AddCredits(int creditsToAdd)
	{
		credits += creditsToAdd;
		SaveCredits();
		UpdateTextIfPresent(true);
		UpdateButtonIfPresent();
	}


	public void SubtractCredit()
	{
		if (!freePlayModeEnabled)
		{
			credits--;
			
			// Keeps the count at 0 or above: at 0 a subtraction gives -1, which is reset to 0
			// before saving.
			if (credits < 0) { credits = 0; }
			
			SaveCredits();
			UpdateTextIfPresent(false);

			// Hide the consolation credit
			if (ArcadeCreditsDisplay.reference != null)
				ArcadeCreditsDisplay.reference.SetConsolationCreditTextVisible(false);
		}
	}

	public int GetCredits()
	{
		// In free play 0 credits reads as 1, so callers comparing with 0 always let a game start,
		// while 3 credits still reads as 3.
		if (!freePlayModeEnabled)
		{
			return credits;
		}
		else
		{
			// If freeplay, return 1 credit if they don't have any (so they can always play)
			if (credits == 0) { return 1; }
			else return credits;
		}
	}


	private void ToggleFreePlay()
	{
		freePlayModeEnabled = !freePlayModeEnabled;

		if (ArcadeCreditsDisplay.reference != null)
			ArcadeCreditsDisplay.reference.SetFreePlay(freePlayModeEnabled);

		UpdateButtonIfPresent();
		SaveFreePlay();
	}

	private void SaveFreePlay()
	{
		ObscuredPrefs.SetBool(freeplayPlayerPrefKey, freePlayModeEnabled);
		App.SavePlayerPrefs();
	}

	public bool GetFreePlay()
	{
		return freePlayModeEnabled;
	}

	private void UpdateButtonIfPresent()
	{
		if (ArcadeIcon.reference != null)
		{
			ArcadeIcon.reference.PlayerAddedCredits();
		}
	}

	private void UpdateTextIfPresent(bool showAnimation)
	{
		if (ArcadeCreditsDisplay.reference != null)
			ArcadeCreditsDisplay.reference.UpdateCreditsText(credits, showAnimation);
	}
}
