/*
 * Holds app-wide settings as an asset made from the SwitchNShoot menu: the target platform,
 * event-build flags, build version, canvas scaling values, and hotkeys with separate Nintendo
 * Switch bindings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AppConfig", menuName = "SwitchNShoot/AppConfig")]
public class AppConfig : ScriptableObject {
	[Header("Platform")]
	public Platform platform;
	public bool specialEventBuild;
	public bool showSpecialEventGameOverMessages;
	public bool logPlayerStatsToFile;

	[Header("Version Number")]
	public float buildVersion = 1.2f;
	public string buildVersionAsString = "1.2.0";

	[Header("Canvas Resolution")]
	public Vector2Int canvasResolution = new Vector2Int(896, 504);
	public int pixelsPerUnit = 16;
	/// <summary>
	/// The Range attribute only limits Inspector edits to 0 through 1; code can still assign values
	/// outside it.
	/// </summary>
	[Range(0f, 1f)]
	public float matchWidthOrHeight = 0.5f;
	public float portraitWindowWidth = 204f;

	// Can be used to store other App-wide constants
	[Header("Hotkeys")]
	public KeyCode hotkeyCycleColourPresets = KeyCode.F6;
	public KeyCode hotkeyToggleTATE = KeyCode.F10;

	[Header("Hotkeys (Nintendo Switch)")]
	public KeyCode hotkeyCycleColourPresets_NintendoSwitch = KeyCode.JoystickButton6;
	public KeyCode hotkeyToggleTATE_NintendoSwitch = KeyCode.JoystickButton7;

}
