/*
 * Publishes the object of the most recently awoken instance through a static field.
 */
using UnityEngine;

public class EdgeDithering : MonoBehaviour
{
	public static GameObject edgeDitheringObject;

	private void Awake()
	{
		edgeDitheringObject = gameObject;
	}
}
