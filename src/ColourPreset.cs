/*
 * Asset holding one integer colour index each for ship, effect, alien, powerup, shield and
 * background.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ColourPreset", menuName = "SwitchNShoot/ColourPreset")]
public class ColourPreset : ScriptableObject {
	public int indexShip;
	public int indexEffect;
	public int indexAlien = 3;
	public int indexPowerup = 4;
	public int indexShield = 5;
	public int indexBackground = 2;
}
