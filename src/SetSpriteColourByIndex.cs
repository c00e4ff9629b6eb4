using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours the SpriteRenderer or Image on its object with the chosen colour of its sprite type,
/// and again whenever the colours change while it is enabled.
/// </summary>
public class SetSpriteColourByIndex : MonoBehaviour {

	[SerializeField] private ColouredSpriteType spriteType;

	private SpriteRenderer cSpriteRenderer;
	private Image cImage;

	private void Awake () {
		cSpriteRenderer = GetComponent<SpriteRenderer>();
		cImage = GetComponent<Image>();
	}

	private void OnEnable () {
		ColourManager.OnColoursChanged += ForceColourUpdate;
		ForceColourUpdate();
	}

	private void OnDisable () {
		ColourManager.OnColoursChanged -= ForceColourUpdate;
	}

	public void ForceColourUpdate () {
		Color colour = ColourManager.GetChosenColour(spriteType);
		if (cSpriteRenderer != null) {
			cSpriteRenderer.color = colour;
		}
		if (cImage != null) {
			cImage.color = colour;
		}
	}
}
