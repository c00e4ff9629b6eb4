/*
 * Invokes a UnityEvent when accepted input occurs, on press or on release depending on
 * checkKeyDown. Awake chooses the sources to poll from the platform: keys through
 * CheckKeyPressForInvalid, the first touch, or arcade joystick button 0 and space; Nintendo Switch
 * polls both keys and touch. Each frame the sources are checked in that order and the event fires
 * at most once.
 */
using UnityEngine;
using UnityEngine.Events;

public class GenericAnyInput : MonoBehaviour {

	[SerializeField] private bool checkKeyDown;
	[SerializeField] private CheckKeyPressForInvalid cKeyChecker;
	[SerializeField] private UnityEvent eventOnInput;

	private Platform currentPlatform;
	private bool checkKeys;
	private bool checkTouch;
	private bool checkArcade;

	private void Awake () {
		currentPlatform = App.GetPlatform();

		if (currentPlatform == Platform.Standalone || currentPlatform == Platform.Steam || currentPlatform == Platform.WebPlayer || currentPlatform == Platform.NintendoSwitch) {
			checkKeys = true;
		}

		if (currentPlatform == Platform.MobileStandalone || currentPlatform == Platform.MobileStore || currentPlatform == Platform.NintendoSwitch) {
			checkTouch = true;
		}

		if (currentPlatform == Platform.Arcade) {
			checkArcade = true;

		}
	}

	private void Update () {
		CheckInput();
	}

	private void CheckInput () {
		// Check for any key that is considered valid for this instance
		if (checkKeys) {
			// All three filters are false, so any pressed key counts, including mouse buttons,
			// arrow keys and the quit key.
			KeyCode newKey = cKeyChecker.ValidKey(checkKeyDown, false, false, false);
			if (newKey != KeyCode.None) {
				SomethingPressed();
				return;
			}
		}

		// Check for any touch input this frame
		if (checkTouch && Input.touchCount > 0) {
			if ((checkKeyDown && Input.GetTouch(0).phase == TouchPhase.Began) || (!checkKeyDown && Input.GetTouch(0).phase == TouchPhase.Ended)) {
				SomethingPressed();
				return;
			}
		}

		// Check for arcade input - JoyNum0_Key0
		if (checkArcade) {
			if ((checkKeyDown && (Input.GetKeyDown("joystick button 0") || Input.GetKeyDown("space"))) || (!checkKeyDown && (Input.GetKeyUp("joystick button 0") || Input.GetKeyUp("space")))) {
				SomethingPressed();
				return;
			}
		}
	}

	private void SomethingPressed () {
		eventOnInput.Invoke();
	}
}
