/*
 * Switches the camera and a UI panel between landscape and rotated portrait layouts. It follows
 * TATEModeManager's stored mode at Initialise and its change event after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class TATEModeAdjuster : MonoBehaviour
{
	private Vector2 canvasSize;
	[SerializeField] private GridLayoutGroup myGrid;
	public RectTransform rotatableRect;
	public CanvasScaler canvasScaler;
	private float portraitCamSize;
	private float defaultCamSize = 7.5f;

	
	
	public void Initialise()
	{
		// Fit to mask size
		var _rectTransform = GetComponent<RectTransform>();
		_rectTransform.offsetMax  = Vector2.zero;
		_rectTransform.offsetMin = Vector2.zero;
		_rectTransform.localPosition = Vector3.zero;
		
		// Set layout parent
		rotatableRect.gameObject.transform.SetParent(transform);
		
		// Set default vars
		canvasSize = new Vector2(App.instance.appConfig.portraitWindowWidth, App.instance.appConfig.canvasResolution.y);

		// 7.5 divided by 1.77777778 gives about 4.22, the smaller orthographic size used in
		// portrait.
		portraitCamSize = defaultCamSize / 1.77777778f;

		// Collect setting and apply
		// Applies the stored mode once at start, because OnModeChanged fires only when the mode is
		// toggled later.
		SetByMode(TATEModeManager.IsPortraitMode());
	}
		
	
	/// <summary>
	/// The handler is added to the static event in OnEnable and removed in OnDisable, so disabled
	/// or destroyed adjusters are not called on a toggle.
	/// </summary>
	void OnEnable()
	{
		TATEModeManager.OnModeChanged += SetByMode;
	}
	void OnDisable()
	{
		TATEModeManager.OnModeChanged -= SetByMode;
	}
	private void SetByMode(bool portraitMode)
	{
		if (portraitMode)
		{
			SetTATEModePortrait();
		}
		else
		{
			SetTATEModeLandscape();
		}
	}


	public void SetTATEModeLandscape()
	{
		Camera.main.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		rotatableRect.eulerAngles        = new Vector3(0f, 0f, 0f);
		
		canvasScaler.referenceResolution = App.instance.appConfig.canvasResolution;

		if (BorderArtworkManager.instance != null) { BorderArtworkManager.instance.SetFullArtworkEnabled(true); }

		Camera.main.orthographicSize = defaultCamSize;
	}
	
	
	public void SetTATEModePortrait()
	{
		Camera.main.transform.eulerAngles = new Vector3(0f, 0f, 90f);
		// The UI panel turns opposite to the camera's 90 degrees. The reference resolution swaps
		// width and height, so x becomes the canvas height. Both steps use values set in
		// Initialise.
		rotatableRect.eulerAngles        = new Vector3(0f, 0f, -90f);
		canvasScaler.referenceResolution = new Vector2(canvasSize.y, canvasSize.x);
		
		if (BorderArtworkManager.instance != null) { BorderArtworkManager.instance.SetFullArtworkEnabled(false); }

		Camera.main.orthographicSize = portraitCamSize;
	}
}
