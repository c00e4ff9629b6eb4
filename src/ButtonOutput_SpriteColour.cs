/*
 * A colour-choice button. When it wakes, it tints its own sprite with the palette colour at
 * colourIndex. When pressed, it saves that index as the preference for the sprite type last given
 * by SetType. It then refreshes the example sprite, or, if there is none, paints the main camera's
 * background.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutput_SpriteColour : ButtonOutput
{
    #region Structure

    [Header("Button Extension Settings")]

    [SerializeField]
    private Image colourSprite = null;
    [SerializeField]
    private int colourIndex = 0;
    private Camera mainCam = null;


    #endregion


    private ColouredSpriteType typeToSet;
    private SetSpriteColourByIndex exampleSprite;

    void Awake()
    {
        colourSprite.color = ColourManager.GetColourFromCurrentPalette(colourIndex);
        mainCam = Camera.main;
    }

    public override void OnButtonPressed()
    {
        // typeToSet keeps the enum's default value until SetType is called.
        // ButtonOutput_SpriteColourType calls SetType when its own button is pressed.
        ColourManager.instance.ChangeColourPref(typeToSet, colourIndex);
        Color newColour = ColourManager.GetColourFromCurrentPalette(colourIndex);
        if (exampleSprite != null)
        {
            exampleSprite.ForceColourUpdate();
        }
        else
        {
            // Only this branch uses newColour. The camera was cached in Awake from Camera.main.
            mainCam.backgroundColor = newColour;
        }
    }

    public void SetType(ColouredSpriteType type, SetSpriteColourByIndex example)
    {
        typeToSet = type;
        exampleSprite = example;
    }
}
