/*
 * Asset describing a menu button: its highlight dialogue, icon and label localisation ID, plus
 * flags to lock it when a bonus is not owned or arcade credits run out.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "ButtonConfig", menuName = "SwitchNShoot/Button Config (UI)")]
public class ButtonConfig : ScriptableObject {
	public DialogueLineConfig dialogueOnHighlight;
	public Sprite icon;
	public string labelLocalisationID;
	public bool lockIfBonusNotOwned;
	public bool lockIfArcadeCreditsEmpty;
}
