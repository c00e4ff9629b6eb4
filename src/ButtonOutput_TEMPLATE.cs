using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An empty ButtonOutput subclass with one serialized flag. Pressing it does nothing.
/// </summary>
public class ButtonOutput_TEMPLATE : ButtonOutput
{
    #region Structure

    [Header("Button Extension Settings")]

    [SerializeField]
    private bool TEMPLATEBOOL;

    #endregion

    public override void OnButtonPressed()
    {
        
    }
}
