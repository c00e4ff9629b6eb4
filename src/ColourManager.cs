/*
 * Keeps the player's chosen colour for each sprite type (ship, alien, effect, powerup, shield and
 * background) as an index into the current palette's colour list, and tells listeners when any
 * choice changes. Initialise sets the static instance and loads the saved indices from
 * ObscuredPrefs, so it must run before the static getters are used. Changes come from
 * ChangeColourPref, which saves one index; from the preset keys polled in Update, which only
 * change the indices in memory; or from ResetAllColours, which saves the defaults. Every path ends
 * in BroadcastChange, which stamps lastChangeTime and raises OnColoursChanged.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ColourManager : MonoBehaviour
{
	// Single instance approach to jump straight to a manager
	public static ColourManager instance;
	private Platform currentPlatform;

	[SerializeField]
	private ColourPaletteConfig[] colourPalettes;
	/// <summary>
	/// Index into colourPalettes used by every getter and preset step; in this class only
	/// ResetAllColours writes it, always setting it to 0.
	/// </summary>
	private int currentPaletteIndex = 0;
	/// <summary>
	/// Position within the current palette's presets array, wrapped at both ends by the next and
	/// previous preset methods.
	/// </summary>
	private int currentPresetIndex = 0;

	// Pref keys
	private ObscuredString pPrefKey_Ship = "ColourIndexShip";
	private ObscuredString pPrefKey_Alien = "ColourIndexAlien";
	private ObscuredString pPrefKey_Effect = "ColourIndexEffect";
	private ObscuredString pPrefKey_Powerup = "ColourIndexPowerup";
	private ObscuredString pPrefKey_Shield = "ColourIndexShield";
	private ObscuredString pPrefKey_Background = "ColourIndexBackground";

    /// <summary>
    /// Fallback indices used when no saved value exists, and restored by ResetAllColours; each must
    /// be a valid index into the palette colour list, e.g. the alien default of 3 needs at least
    /// four colours.
    /// </summary>
    private ObscuredInt defaultColourIndexShip = 0;
    private ObscuredInt defaultColourIndexAlien = 3;
    private ObscuredInt defaultColourIndexEffect = 0;
    private ObscuredInt defaultColourIndexPowerup = 4;
    private ObscuredInt defaultColourIndexShield = 5;
    private ObscuredInt defaultColourIndexBackground = 2;

	// The index of the chosen colour, which is loaded via game prefs as an int
	private int colourIndexShip = 0;
    /// <summary>
    /// These hold indices, not colours; GetChosenColour turns them into colours through the current
    /// palette.
    /// </summary>
    private int colourIndexAlien;
    private int colourIndexEffect = 0;
    private int colourIndexPowerup;
    private int colourIndexShield;
    private int colourIndexBackground;

	// Public change time var, useful for polling instead of events if needed
    [HideInInspector]
    public float lastChangeTime;

    [SerializeField]
	// Colours that can be edited in the inspector
	private List<Color> colourList = new List<Color>();

	// Delegate for events to register with
	public delegate void ColoursChangedAction();
	// Event raised whenever the colours change
	public static event ColoursChangedAction OnColoursChanged;

	// ==========
	// INITIALISE
	// ==========

	public void Initialise()
	{
		// Single instance
		instance = this;

		// The instance is assigned first because LoadPalettePreferences broadcasts, and handlers
		// that call the static getters need it set.
		LoadPalettePreferences();
		currentPlatform = App.GetPlatform();
	}

	// ============================
	// PUBLIC FUNCTIONS AND METHODS
	// ============================

	public void LoadPalettePreferences()
	{
		// GetInt returns the given default when the key has never been saved.
		colourIndexShip = ObscuredPrefs.GetInt(pPrefKey_Ship, defaultColourIndexShip);
		colourIndexAlien = ObscuredPrefs.GetInt(pPrefKey_Alien, defaultColourIndexAlien);
		colourIndexEffect = ObscuredPrefs.GetInt(pPrefKey_Effect, defaultColourIndexEffect);
		colourIndexPowerup = ObscuredPrefs.GetInt(pPrefKey_Powerup, defaultColourIndexPowerup);
		colourIndexShield = ObscuredPrefs.GetInt(pPrefKey_Shield, defaultColourIndexShield);
		colourIndexBackground = ObscuredPrefs.GetInt(pPrefKey_Background, defaultColourIndexBackground);

		BroadcastChange();
	}

	// SET COLOUR PREFERENCES
	public void ChangeColourPref(ColouredSpriteType type, ObscuredInt value)
	{
		// Every valid case assigns keyName; the default case returns before SetInt, so an unknown
		// type saves and broadcasts nothing.
		string keyName;

		switch (type)
		{
			case ColouredSpriteType.Ship:
				colourIndexShip = value;
				keyName = pPrefKey_Ship;
				break;
			case ColouredSpriteType.Alien:
				colourIndexAlien = value;
				keyName = pPrefKey_Alien;
				break;
			case ColouredSpriteType.Effect:
				colourIndexEffect = value;
				keyName = pPrefKey_Effect;
				break;
			case ColouredSpriteType.Powerup:
				colourIndexPowerup = value;
				keyName = pPrefKey_Powerup;
				break;
			case ColouredSpriteType.Shield:
				colourIndexShield = value;
				keyName = pPrefKey_Shield;
				break;
			case ColouredSpriteType.Background:
				colourIndexBackground = value;
				keyName = pPrefKey_Background;
				break;
			default:
				Debug.LogError("No valid type used when setting the sprite colour preferences.");
				return;
		}

		ObscuredPrefs.SetInt(keyName, value);
		BroadcastChange ();
	}
	
	public void GoToNextColourPreset()
	{
		// Wraps forward, e.g. with 4 presets the index goes 3 → 4, which is reset to 0.
		currentPresetIndex++;
		if (currentPresetIndex >= colourPalettes[currentPaletteIndex].presets.Length)
			currentPresetIndex = 0;
		
		ApplyPreset();
	}

	public void GoToPreviousColourPreset()
	{
		// Wraps backward, e.g. with 4 presets the index goes 0 → -1, which becomes 3.
		currentPresetIndex--;
		if (currentPresetIndex < 0)
			currentPresetIndex = colourPalettes[currentPaletteIndex].presets.Length - 1;

		ApplyPreset();
	}
	
	private void ApplyPreset()
	{
		// Copies the preset into the live indices only; nothing is written to ObscuredPrefs, so a
		// later LoadPalettePreferences brings back the saved choices.
		ColourPreset preset = colourPalettes[currentPaletteIndex].presets[currentPresetIndex];
		colourIndexShip = preset.indexShip;
		colourIndexAlien = preset.indexAlien;
		colourIndexEffect = preset.indexEffect;
		colourIndexPowerup = preset.indexPowerup;
		colourIndexShield = preset.indexShield;
		colourIndexBackground = preset.indexBackground;

		BroadcastChange ();
	}
	
    // Reset all colour indices back to the original, hard-coded defaults, not just the preset
	public void ResetAllColours()
	{
		// Palette and preset positions return to their first entries along with the six indices.
		currentPaletteIndex = 0;
		currentPresetIndex = 0;
		
		ObscuredPrefs.SetInt(pPrefKey_Ship, defaultColourIndexShip);
		colourIndexShip = defaultColourIndexShip;
		ObscuredPrefs.SetInt(pPrefKey_Alien, defaultColourIndexAlien);
		colourIndexAlien = defaultColourIndexAlien;
		ObscuredPrefs.SetInt(pPrefKey_Effect, defaultColourIndexEffect);
		colourIndexEffect = defaultColourIndexEffect;
		ObscuredPrefs.SetInt(pPrefKey_Powerup, defaultColourIndexPowerup);
		colourIndexPowerup = defaultColourIndexPowerup;
		ObscuredPrefs.SetInt(pPrefKey_Shield, defaultColourIndexShield);
		colourIndexShield = defaultColourIndexShield;
		ObscuredPrefs.SetInt(pPrefKey_Background, defaultColourIndexBackground);
		colourIndexBackground = defaultColourIndexBackground;

		// Called once, after all six defaults are written.
		App.SavePlayerPrefs();

		BroadcastChange ();
	}
	
	private void BroadcastChange()
	{
		// Pollers can compare this against the time they last read the colours, instead of
		// subscribing to the event.
		lastChangeTime = Time.time;
		
		// An event with no subscribers is null, and invoking it would throw
		// NullReferenceException.
		if (OnColoursChanged != null)
			OnColoursChanged ();
	}

	// True while the background uses the hard-coded default colour
	public bool BackgroundUsesDefaultColour()
	{
		// Compares indices only, so a preset that uses the default background index also returns
		// true.
		if (colourIndexBackground == defaultColourIndexBackground)
			return true;
		else
			return false;
	}

	// ==============
	// PUBLIC GETTERS
	// ==============

	public static Color GetChosenColour(ColouredSpriteType _spriteType)
	{
		// Static access through instance throws NullReferenceException if Initialise has not run,
		// and a saved index beyond the palette's colour list throws when indexed.
		ColourPaletteConfig currentPalette = instance.colourPalettes[instance.currentPaletteIndex];
		
		switch(_spriteType)
		{
			case ColouredSpriteType.Ship:
				return currentPalette.colourList[instance.colourIndexShip];
			case ColouredSpriteType.Alien:
				return currentPalette.colourList[instance.colourIndexAlien];
			case ColouredSpriteType.Effect:
				return currentPalette.colourList[instance.colourIndexEffect];
			case ColouredSpriteType.Powerup:
				return currentPalette.colourList[instance.colourIndexPowerup];
			case ColouredSpriteType.Shield:
				return currentPalette.colourList[instance.colourIndexShield];
			case ColouredSpriteType.Background:
				return currentPalette.colourList[instance.colourIndexBackground];
			default:
				// Unknown sprite types fall back to white instead of throwing.
				return Color.white;
		}
	}
	
	// Retrieve a specific colour from the current palette
	public static Color GetColourFromCurrentPalette(int index)
	{
		// The caller's index is not range-checked against the palette's colour list.
		return instance.colourPalettes[instance.currentPaletteIndex].colourList[index];
	}

	// ==========================
	// UPDATE AND INPUT FUNCTIONS
	// ==========================

    private void Update()
    {
		// Change colour presets
		if (Input.GetKeyDown(App.instance.platformConfig.nextColourPreset))
		{
			// Because of the else-if, pressing both keys in the same frame only moves to the next
			// preset.
			GoToNextColourPreset();
		}
		else if (Input.GetKeyDown(App.instance.platformConfig.previousColourPreset))
		{
			GoToPreviousColourPreset();
		}
    }
}
