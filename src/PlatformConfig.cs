using UnityEngine;

// This is used to store various depency-injected settings for different platforms.
// For example, the ProjectLauncher is deprecated, has no platform-specific
// controls, and so there is no need to create a specific config for that application.

// Someone building for the Steam (or the Mac version?) might want to use the joystick for
// input rather than keyboard.
// They also might want to hide the fullscreen toggle or anti-aliasing option if they
// think it won't work.
// HIGHLY recommended to use the Sprite Quality setting to allow a player to change
// the resolution lower for older computers, since it is not possible to predict
// what hardware a player will have on PC/Steam/whatever.
[CreateAssetMenu(fileName = "PlatformConfig", menuName = "SwitchNShoot/PlatformConfig")]
public class PlatformConfig : ScriptableObject {

	[Tooltip("If TRUE, when the game is put into TATE Mode, the horizontal and vertical axes will be swapped.")]
	public bool invertDirectionsInTATEMode;

	[Header("Controls")]
	[Tooltip("Corresponds to the button/axis name in the Unity InputManager.")]
	public string horizontalAxis = "Horizontal";
	[Tooltip("Corresponds to the button/axis name in the Unity InputManager.")]
	public string verticalAxis = "Vertical";
	[Tooltip("Corresponds to the button/axis name in the Unity InputManager.")]
	public string submitButton = "Submit";
	[Tooltip("Corresponds to the button/axis name in the Unity InputManager.")]
	public string cancelButton = "Cancel";
	/// <summary>
	/// Hotkeys for stepping colour palettes and presets and for toggling portrait mode. Each
	/// platform asset can rebind them.
	/// </summary>
	public KeyCode nextColourPalette = KeyCode.F8;
	public KeyCode previousColourPalette = KeyCode.F7;
	public KeyCode nextColourPreset = KeyCode.F6;
	public KeyCode previousColourPreset = KeyCode.F5;
	public KeyCode toggleTATE = KeyCode.F10;
}
