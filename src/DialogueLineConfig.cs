/*
 * Wraps a single DialogueLine in an asset so Inspector fields can reference it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DL_", menuName = "SwitchNShoot/Dialogue Line Config")]
public class DialogueLineConfig : ScriptableObject {
	public DialogueLine dialogueLine;
}
