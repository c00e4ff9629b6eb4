using UnityEngine;

public class CheckKeyPressForInvalid : MonoBehaviour {

	private int[] values;

	// Since the keycodes can be reassigned, these need to be dynamically set.
	// When an invalid key is pressed, the pressed key will be matched against this
	// value.
	private KeyCode escapeButton;
	private KeyCode escapeJoystick;

	// Invalid keys if Player Mode is Arcade
	private bool arcadeMode;

	// Hardcoded key codes for arrow keys
	private KeyCode[] invalidKeycodes = new KeyCode[4];

	private void Awake () {
		// All KeyCode values, in enum order. The scan returns the first pressed key in this order.
		values = (int[]) System.Enum.GetValues(typeof(KeyCode));
		invalidKeycodes[0] = KeyCode.UpArrow;
		invalidKeycodes[1] = KeyCode.DownArrow;
		invalidKeycodes[2] = KeyCode.LeftArrow;
		invalidKeycodes[3] = KeyCode.RightArrow;
		// Enum.Parse throws if the saved preference string is not a KeyCode name. The keys are
		// read once here, so later preference changes are not picked up.
		escapeButton = (KeyCode) System.Enum.Parse( typeof (KeyCode), Preferences.instance.settingQuitKey);
		escapeJoystick = (KeyCode) System.Enum.Parse( typeof (KeyCode), Preferences.instance.settingQuitJoystick);

		if (App.GetPlatform() == Platform.Arcade) {
			arcadeMode = true;
		}
	}

	// This function returns a valid key (1) if a key is pressed that isn't on the
	// invalid list, (2) if the flags we use to determine whether we want to count
	// certain keys as invalid or valid are toggled.
	public KeyCode ValidKey (bool checkKeyDown, bool countEscapeKeysAsInvalid, bool countMouseButtonsAsInvalid, bool countDirectionsAsInvalid) {
		KeyCode newKey = KeyCode.None;
		for (int i = 0; i < values.Length; i++) {
			// Different flags to end the loop early when a key that would be
			// counted as Invalid is pressed. (eg, Escape Key).
			if (checkKeyDown && Input.GetKeyDown( (KeyCode) values[i]) || (!checkKeyDown && Input.GetKeyUp((KeyCode) values[i]))) {
				// First remove key from hardcoded invalid list that needs to be checked as
				// not being valid.
				if (countDirectionsAsInvalid) {
					foreach (KeyCode ic in invalidKeycodes) {
						if (values[i] == (int) ic) {
							return KeyCode.None;
						}
					}
				}

				// Then if countEscapeKeysAsInvalid returns an 'invalid key' as one of the
				// keycodes used.
				if (countEscapeKeysAsInvalid) {
					if (values[i] == (int) escapeButton || values[i] == (int) escapeJoystick) {
						return KeyCode.None;
					}
				}

				// Remove MouseButton0, MouseButton1, MouseButton2
				if (countMouseButtonsAsInvalid) {
					// Mouse buttons are matched by name: any KeyCode whose name contains "Mouse".
					string kcString = ((KeyCode) values[i]).ToString();

					// Incoming keyCode is a mouse button.
					if (kcString.Contains("Mouse")) {
						return KeyCode.None;
					}
				}

				if (arcadeMode) {
					// Remove 'alternate' joystick buttons used by the ddrKits
					if (values[i] == (int) KeyCode.JoystickButton0) {
						return KeyCode.None;
					}
				}

				// If none of these conditions crop up, the key pressed was valid so return it.
				newKey = (KeyCode) values[i];

				return newKey;
			}
		}

		// Reached when nothing was pressed (or released) this frame.
		return newKey;
	}
}
