/*
 * Named palette asset holding a colour list, nine entries by default, and its colour presets.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ColourPaletteConfig", menuName = "SwitchNShoot/ColourPaletteConfig")]
public class ColourPaletteConfig : ScriptableObject {
	public string paletteName = "Palette";
	public Color[] colourList = new Color[9];
	public ColourPreset[] presets;
}
