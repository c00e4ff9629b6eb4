using UnityEngine;
using UnityEngine.Events;
using Thinksquirrel.Utilities;

public class InputManager : MonoBehaviour {
	public static InputManager instance;

	// This is set when the scene has initialised. You should manually set
	// the initialSelection value in the scene, since MenuPage's script will
	// throw null reference errors when trying to SetActive on its children
	// pages that are inactive.
	public ButtonObject initialSelection;

	private ButtonObject currentIcon;
	private ButtonObject previousIcon;
	private ButtonObject nextIcon;

	private ButtonObject objectToActivate;

	[Header("References")]
	[SerializeField] private AudioClip soundEffect;
	public static bool allowInput = true;
	public CheckKeyPressForInvalid cKeyChecker;

	Camera cam;

	private LayerMask uiLayerMask;
	private float raycastDistance = 100f;

	/// <summary>
	/// Runs in Start, not Awake, so MenuPageManager.instance has been set by its own Awake.
	/// </summary>
	private void Start () {
		instance = this;

		// First, check if there is an initial Page. Set that starting page as active
		// if not, proceed with the original setup.
		MenuPage initialPage = MenuPageManager.instance.GetInitialPage();
		if (initialPage != null) {
			MenuPageManager.instance.ChangePage(initialPage);

			ButtonObject overridenSelection = initialPage.GetInitialSelection();
			// A page's own initial selection overrides the one set in the scene.
			if (overridenSelection != null) {
				initialSelection = overridenSelection;
			}
		}

		if (initialSelection != null) {
			previousIcon = initialSelection;
		} else {
			Debug.LogError("InputManager's InitialSelection is null.");
		}

		SetInputAllowed(true);
	}

	/// <summary>
	/// Both branches store the same value; the static flag is shared by every reader, such as
	/// EscapeButton.
	/// </summary>
	public static void SetInputAllowed (bool allowed) {
		if (allowed) {
			allowInput = allowed;
		} else {
			allowInput = allowed;
		}
	}
}
