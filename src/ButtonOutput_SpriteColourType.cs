using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A category button for colour settings. When pressed, it tells each listed colour button which
/// ColouredSpriteType it now edits and which example sprite to refresh, then shows that example.
/// </summary>
public class ButtonOutput_SpriteColourType : ButtonOutput
{
    #region Structure

    [Header("Button Extension Settings")]

    [SerializeField]
    private GameObject exampleSpriteObject = null;
    [SerializeField]
    private ColouredSpriteType setSpriteTypeInChildren;
    [SerializeField]
    private ButtonOutput_SpriteColour[] setColourButtons = null;


    #endregion


    private SetSpriteColourByIndex exampleSpriteObjectSetColour;

    private void Awake()
    {
        if (exampleSpriteObject != null)
        {
            // With no example object this reference stays null, so the colour buttons receive null
            // and paint the camera background.
            exampleSpriteObjectSetColour = exampleSpriteObject.GetComponent<SetSpriteColourByIndex>();
        }
    }

    public override void OnButtonPressed()
    {
        for (int index = 0; index < setColourButtons.Length; index++)
        {
            setColourButtons[index].SetType(setSpriteTypeInChildren, exampleSpriteObjectSetColour);
        }
        if (exampleSpriteObject != null)
        {
            exampleSpriteObject.SetActive(true);
        }
    }
}
