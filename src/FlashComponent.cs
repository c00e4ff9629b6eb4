using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, flashes the Text, Image or SpriteRenderer on its object by turning its colour's
/// alpha off and on, so whoever owns the graphic can still show or hide it with enabled.
/// Disabling it, or StopFlashing, leaves the graphic shown.
/// </summary>
public class FlashComponent : MonoBehaviour {

	[SerializeField] private float flashInterval = 0.1f;
	// How long StartFlashing flashes for; 0 flashes until StopFlashing or disabling.
	[SerializeField] private float flashDuration = 0f;

	private Text cText;
	private Image cImage;
	private SpriteRenderer cSpriteRenderer;
	private bool shown = true;
	private float nextToggleTime;
	private float stopTime;

	private void Awake () {
		cText = GetComponent<Text>();
		cImage = GetComponent<Image>();
		cSpriteRenderer = GetComponent<SpriteRenderer>();
	}

	private void OnEnable () {
		// Enabled directly (not through StartFlashing), it flashes until disabled.
		stopTime = float.MaxValue;
		nextToggleTime = Time.time + flashInterval;
	}

	private void OnDisable () {
		if (!shown) {
			SetShown(true);
		}
	}

	public void StartFlashing () {
		enabled = true;
		if (flashDuration > 0f) {
			stopTime = Time.time + flashDuration;
		}
	}

	public void StopFlashing () {
		enabled = false;
	}

	private void Update () {
		if (Time.time >= stopTime) {
			StopFlashing();
		} else if (Time.time >= nextToggleTime) {
			SetShown(!shown);
			nextToggleTime = Time.time + flashInterval;
		}
	}

	private void SetShown (bool show) {
		shown = show;
		float alpha = show ? 1f : 0f;
		if (cText != null) {
			Color colour = cText.color;
			colour.a = alpha;
			cText.color = colour;
		}
		if (cImage != null) {
			Color colour = cImage.color;
			colour.a = alpha;
			cImage.color = colour;
		}
		if (cSpriteRenderer != null) {
			Color colour = cSpriteRenderer.color;
			colour.a = alpha;
			cSpriteRenderer.color = colour;
		}
	}
}
