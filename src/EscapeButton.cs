/*
 * Fires the serialized ButtonOutput when the quit key or quit joystick button from Preferences is
 * pressed, as long as input is allowed and the platform is not Nintendo Switch. The bindings are
 * read once in Awake, so SetNewKeyCodes must be called after the preferences change.
 */
using UnityEngine;

public class EscapeButton : MonoBehaviour {

	public static EscapeButton instance;
	[SerializeField] private ButtonOutput output;
	private KeyCode kcButton;
	private KeyCode kcJoystick;

	private void Awake () {
		instance = this;
		SetNewKeyCodes();
	}

	private void Update () {
		if (InputManager.allowInput) {

			if (App.GetPlatform() == Platform.NintendoSwitch) {
				return;
			}

			bool keyDown = Input.GetKeyDown(kcButton);
			bool joyDown = Input.GetKeyDown(kcJoystick);

			// On Android, the return type for "back" is joy5
			// kcButton for Android is old joy5
			if (keyDown) {
				output.OnButtonPressed();
			} else if (joyDown) {
				output.OnButtonPressed();
			}
		}
	}

	public void SetNewKeyCodes () {
		// Enum.Parse throws if the stored preference string does not name a KeyCode.
		kcButton = (KeyCode) System.Enum.Parse(typeof(KeyCode), Preferences.instance.settingQuitKey);
		kcJoystick = (KeyCode) System.Enum.Parse(typeof(KeyCode), Preferences.instance.settingQuitJoystick);
	}
}
