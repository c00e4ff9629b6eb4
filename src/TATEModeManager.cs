/*
 * Holds the portrait mode flag and loads it from Preferences in Start. It toggles and saves the
 * flag on a configured key and tells listeners through the static OnModeChanged event.
 */
using UnityEngine;

public class TATEModeManager : MonoBehaviour
{
	public static TATEModeManager instance;
	
	public static event ModeChangedAction OnModeChanged;
	public delegate void ModeChangedAction(bool portrait);

	private Platform currentPlatform;
	private bool portraitMode;
	

	void Awake()
	{
		instance = this;

		currentPlatform = App.GetPlatform();
	}


	void Start()
	{
		var _tateSetting = Preferences.instance.GetTATESetting();

		// Only 0 and 1 are mapped. Any other stored value leaves the field at its default false.
		if (_tateSetting == 0) { portraitMode = false; }
		if (_tateSetting == 1) { portraitMode = true;}
	}
	
	
	void Update()
	{
		if (Input.GetKeyDown(App.instance.platformConfig.toggleTATE))
		{
			ChangeMode();
		}
	}


	public void ChangeMode()
	{
		portraitMode = !portraitMode;

		if (portraitMode) { Preferences.instance.SetTATESetting(1); }
		else              { Preferences.instance.SetTATESetting(0); }
		
		BroadcastChange();
	}
	

	private void BroadcastChange()
	{
		if (OnModeChanged != null) { Debug.Log("<b>CHANGE TATE MODE</b> (" + portraitMode + ")"); OnModeChanged(portraitMode); }
	}


	/// <summary>
	/// This reads through the static instance, so a TATEModeManager must have run Awake first.
	/// </summary>
	public static bool IsPortraitMode() { return instance.portraitMode; }

}
