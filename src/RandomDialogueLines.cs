/*
 * Holds a set of dialogue lines and helpers that rewrite every line in place: masking name tokens,
 * sentence-casing text inside quotes, numbering localisation tokens and setting each localise
 * flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RandomDialogueLines", menuName = "SwitchNShoot/Random Dialogue Lines")]
public class RandomDialogueLines : ScriptableObject {
	public DialogueLine[] dialogueLines;
	public string tokenBase = "DL_GAMEPLAY_";

	public void ReplaceNameTokenWithHashes () {
		string tokenToReplace = "#NAME#";
		string newToken = "######";

		string replaceS = "#s";
		string newSToken = "$$$";

		for (int i = 0; i < dialogueLines.Length; i++ ) {

			if (dialogueLines[i].dialogueText.Contains(tokenToReplace)) {
				dialogueLines[i].dialogueText = dialogueLines[i].dialogueText.Replace(tokenToReplace, newToken);
			}

			if (dialogueLines[i].dialogueText.Contains(replaceS)) {
				dialogueLines[i].dialogueText = dialogueLines[i].dialogueText.Replace(replaceS, newSToken);
			}
		}
	}

	public void ConvertToLowerCase () {
		for (int i = 0; i < dialogueLines.Length; i++) {
			// Keeps the first character and lowercases the rest, then adds quotes and a full stop,
			// so HELLO THERE becomes "Hello there."; an empty text makes Substring throw.
			string sentenceCase = dialogueLines[i].dialogueText.Substring(0, 1) + dialogueLines[i].dialogueText.Substring(1).ToLower();
			dialogueLines[i].dialogueText = "\"" + sentenceCase + ".\"";
		}
	}

	public void SetLocalisationTokens () {
		for (int i = 0; i < dialogueLines.Length; i++) {
			// Tokens follow array order, so with the default base index 3 gets DL_GAMEPLAY_3, and
			// reordering lines changes their tokens.
			dialogueLines[i].localisedToken = tokenBase + i.ToString();
		}
	}

	public void SetAllLocaliseBool (bool shouldLocalise) {
		for (int i = 0; i < dialogueLines.Length; i++) {
			dialogueLines[i].localise = shouldLocalise;
		}
	}
}
