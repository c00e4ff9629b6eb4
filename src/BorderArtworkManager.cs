/*
 * Switches a border between a full artwork object for landscape and a simple one for portrait, and
 * keeps the special-event objects only in special-event builds. InitialiseBorderArtwork must run
 * first: it publishes the static instance, reads the auto-rotation preference on mobile platforms,
 * picks the starting artwork from the screen's shape and caches the device orientation. After
 * that, while rotation is allowed, Update compares Input.deviceOrientation with the cache each
 * frame and swaps the artwork when it changes.
 */
using UnityEngine;

public class BorderArtworkManager : MonoBehaviour
{
    public static BorderArtworkManager instance;

    /// <summary>
    /// Stays false on non-mobile platforms unless SetAutoRotationSetting sets it, so Update does
    /// nothing there.
    /// </summary>
    bool rotationAllowed = false;

    DeviceOrientation cachedOrientation;
    /// <summary>
    /// Starts false, so a first SetFullArtworkEnabled(false) leaves both artwork objects as the
    /// scene set them; only a real change of state toggles them.
    /// </summary>
    bool currentStateIsFullLandscape = false;

    [SerializeField]
    GameObject artworkFull;
    [SerializeField]
    GameObject artworkSimple;
    [SerializeField]
    GameObject[] specialEventObjects;

    public void InitialiseBorderArtwork(Platform platform)
    {
        if (App.instance.gifCaptureMode)
        {
            // In GIF capture mode the border is removed before instance is assigned, so instance
            // is left unset.
            Destroy(gameObject);
            return;
        }

        instance = this;

        if (platform == Platform.MobileStandalone || platform == Platform.MobileStore)
        {
            rotationAllowed = Preferences.instance.GetAutoRotationSetting();
        }

        SetSpecialEventBorderInfo();

        // A square screen, with width equal to height, counts as portrait.
        if (Screen.width > Screen.height)
        {
            //Landscape orientation
            SetFullArtworkEnabled(true);
        }
        else
        {
            //Portrait orientation
            SetFullArtworkEnabled(false);
        }

        // Caching the current orientation here means Update reacts only to later changes, not to
        // the orientation present at start.
        cachedOrientation = Input.deviceOrientation;
    }

    void SetSpecialEventBorderInfo()
    {
        if (App.IsSpecialEventBuild())
        {
            for (int n = 0; n < specialEventObjects.Length; n++)
            {
                specialEventObjects[n].SetActive(true);
            }
        }
        else
        {
            for (int n = 0; n < specialEventObjects.Length; n++)
            {
                Destroy(specialEventObjects[n]);
            }
        }
    }

    /// <summary>
    /// Acts only on a real change of state. Leaving full mode shows the simple artwork again.
    /// </summary>
    public void SetFullArtworkEnabled(bool newState)
    {
        if (newState && !currentStateIsFullLandscape)
        {
            currentStateIsFullLandscape = true;
            artworkSimple.SetActive(false);
            artworkFull.SetActive(true);
        }
        else if (!newState && currentStateIsFullLandscape)
        {
            currentStateIsFullLandscape = false;
            artworkFull.SetActive(false);
            artworkSimple.SetActive(true);
        }
    }

    public void SetAutoRotationSetting(bool value)
    {
        rotationAllowed = value;
    }

    void Update()
    {
        if (rotationAllowed)
        {
            if (OrientationChanged())
            {
                cachedOrientation = Input.deviceOrientation;
                SetArtworkForNewOrientation();
            }
        }
    }

    bool OrientationChanged()
    {
        if (Input.deviceOrientation != cachedOrientation)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void SetArtworkForNewOrientation()
    {
        // FaceUp, FaceDown and Unknown match neither branch, so the artwork stays as it was,
        // although Update has already moved the cache to the new value.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft ||
            Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            SetFullArtworkEnabled(true);
        }
        else if (Input.deviceOrientation == DeviceOrientation.Portrait ||
            Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown)
        {
            SetFullArtworkEnabled(false);
        }
    }
}
