/*
 * Asset holding a list of name fragments as plain strings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RandomNamePart", menuName = "SwitchNShoot/Random Name Part")]
public class RandomNamePart : ScriptableObject {
	public string[] nameParts;
}
