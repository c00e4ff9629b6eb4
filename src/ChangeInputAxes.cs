/*
 * Keeps the StandaloneInputModule's axis and button names in step with the platform config,
 * swapping horizontal and vertical in portrait (TATE) mode when the config asks for it. The names
 * are applied in Awake, on each enable, and on every TATEModeManager mode change while enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// This is used to set the input axes used by the EventSystem for GameObject-based
// navigation.
public class ChangeInputAxes : MonoBehaviour {

	[SerializeField] private StandaloneInputModule standaloneInputModule;
	[SerializeField] private EventSystem eventSystem;

	private void Awake () {
		SetInputs();
	}

	private void OnEnable () {
		TATEModeManager.OnModeChanged += ChangedTATE;

		SetInputs();
	}

	private void OnDisable () {
		TATEModeManager.OnModeChanged -= ChangedTATE;
	}

	private void ChangedTATE (bool portraitMode) {
		SetInputs();
	}

	private void SetInputs () {
		// The swap needs both conditions: in portrait mode with inversion on, the config's
		// vertical axis drives horizontal navigation and vice versa; otherwise the plain mapping
		// is used.
		if (TATEModeManager.IsPortraitMode() && App.instance.platformConfig.invertDirectionsInTATEMode) {
			standaloneInputModule.horizontalAxis = App.instance.platformConfig.verticalAxis;
			standaloneInputModule.verticalAxis = App.instance.platformConfig.horizontalAxis;
		} else {
			standaloneInputModule.horizontalAxis = App.instance.platformConfig.horizontalAxis;
			standaloneInputModule.verticalAxis = App.instance.platformConfig.verticalAxis;
		}


		standaloneInputModule.submitButton = App.instance.platformConfig.submitButton;
		standaloneInputModule.cancelButton = App.instance.platformConfig.cancelButton;
	}
}
