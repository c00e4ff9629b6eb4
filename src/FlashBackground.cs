using System.Collections;
using UnityEngine;

/// <summary>
/// Sets the main camera's background colour: the chosen Background colour (followed again when
/// the colours change), the colour of death when the player dies, its dim version behind the game
/// over screen, and a flash for a single frame on hyperdrive jumps.
/// </summary>
public class FlashBackground : MonoBehaviour {

	public static FlashBackground instance;

	[SerializeField] private Color colourOfDeath = new Color(0.6f, 0f, 0f, 1f);
	[SerializeField] private Color colourOfDeathDim = new Color(0.25f, 0f, 0f, 1f);
	[SerializeField] private Color flashColour = Color.white;

	private Camera mainCam;
	private Color currentColour;
	private bool followSelectedColour;

	private void Awake () {
		instance = this;
		mainCam = Camera.main;
		TurnBackgroundToSelectedColour();
	}

	private void OnEnable () {
		ColourManager.OnColoursChanged += ColoursChanged;
	}

	private void OnDisable () {
		ColourManager.OnColoursChanged -= ColoursChanged;
	}

	public void TurnBackgroundToSelectedColour () {
		followSelectedColour = true;
		SetColour(ColourManager.GetChosenColour(ColouredSpriteType.Background));
	}

	public void TurnColourOfDeath () {
		followSelectedColour = false;
		SetColour(colourOfDeath);
	}

	public void TurnColourOfDeathDim () {
		followSelectedColour = false;
		SetColour(colourOfDeathDim);
	}

	public void FlashForSingleFrame () {
		StartCoroutine(Flash());
	}

	private IEnumerator Flash () {
		mainCam.backgroundColor = flashColour;
		yield return null;
		// Back to whatever colour is current now, in case it changed during the flash.
		mainCam.backgroundColor = currentColour;
	}

	private void SetColour (Color colour) {
		currentColour = colour;
		mainCam.backgroundColor = colour;
	}

	private void ColoursChanged () {
		if (followSelectedColour) {
			TurnBackgroundToSelectedColour();
		}
	}
}
