using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

// This script is responsible for generating the a sample playthrough of the actual dialogues
// used in the application, in the appropriate order.
// eg. 14 lines for the HomeMenu buttons, followed by 10 random dialogue lines,
// then another 10 etc etc etc.

// When doing the walkthrough, you can uncheck the base Localised Token scripts, but not the sub-scripts for additional tokens.
public class DialogueStringLengthChecker : MonoBehaviour {

	public Text printCurrent;

	// This way, we can pass this off anywhere and have the dialogue manager reference this instance...
	private DialogueLine currentLine;

	// ------------------
	// DIALOGUE LINE SETS
	// ------------------

	// Contains the dialogue lines used for button (focus) messages.
	public DialogueLineConfig[] buttonLines;
	private int currentButtonLine;

	// Contains the random dialogue lines used in-game.
	public RandomDialogueLines[] randomLines;
	private int currentRandomLine;
	private int currentRandomSubLine = -1;

	private void Start () {
		// Needs at least one button line, or this throws on start.
		currentLine = buttonLines[currentButtonLine].dialogueLine;
		DisplayLine(currentLine);
	}

	// Call this on a button in the scene to see the next button dialogue lines
	public void ShowNextButtonLine () {
		currentButtonLine++;

		if (currentButtonLine >= buttonLines.Length) {
			currentButtonLine = 0;
			Debug.Log("<b>Reached the end.</b>");
		}

		currentLine = buttonLines[currentButtonLine].dialogueLine;

		DisplayLine(currentLine);
	}

	public void ShowNextRandomLine () {
		currentRandomSubLine++;
		// An empty dialogueLines set in randomLines makes the following index throw.
		if (currentRandomSubLine >= randomLines[currentRandomLine].dialogueLines.Length) {
			currentRandomSubLine = 0;
			currentRandomLine++;
			if (currentRandomLine >= randomLines.Length) {
				currentRandomLine = 0;
				Debug.Log("<b>Reached the end.</b>");
			}
		}

		currentLine = randomLines[currentRandomLine].dialogueLines[currentRandomSubLine];

		DisplayLine(currentLine);
	}

	// Show the line of information on-screen.
	private void DisplayLine (DialogueLine line) {
		PrintCurrentLocToken(line.localisedToken);

		// The DialogueManager script includes a check to evaluate whether we're currently on
		// the English langauge (for setting fontSize and letterSpacing values).
		if (!currentLine.localise) {
			Debug.Log("Not localised.");
			return;
		}

		DialogueManager.instance.DisplayDialogueAsClass(line, false);
	}


	private void PrintCurrentLocToken (string current) {
		Debug.Log(current);
		printCurrent.text = current;
	}
}
