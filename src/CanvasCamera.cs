/*
 * When it starts, it gives the ArcadeCreditsDisplay canvas this object's Camera as its world
 * camera, if such a display exists. It then removes this component, but not its GameObject.
 */
using UnityEngine;

public class CanvasCamera : MonoBehaviour {

	// Use this for initialization
	private void Start () {
        ArcadeCreditsDisplay cCreditsDisplay = (ArcadeCreditsDisplay)FindObjectOfType(typeof(ArcadeCreditsDisplay));
        if (cCreditsDisplay != null)
        {
            cCreditsDisplay.GetComponent<Canvas>().worldCamera = GetComponent<Camera>();
        }
        Destroy(this);
    }
}
