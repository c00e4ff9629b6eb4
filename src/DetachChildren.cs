/*
 * Unparents every child of this object when the scene starts.
 */
using UnityEngine;

public class DetachChildren : MonoBehaviour {
    private void Start() {
        transform.DetachChildren();
    }
}
