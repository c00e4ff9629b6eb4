/*
 * Moves each listed transform to the scene root in Awake, keeping its world position.
 */
using UnityEngine;

public class UnparentChildren : MonoBehaviour {

	[SerializeField] private Transform[] childList;


	private void Awake () {
		// Set parent to null
		for (int i = 0; i < childList.Length; i++) {
			childList[i].SetParent(null);
		}
	}
}
