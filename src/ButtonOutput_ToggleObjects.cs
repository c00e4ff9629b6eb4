using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flips the active state of each listed object on press, and can also remove its own GameObject.
/// </summary>
public class ButtonOutput_ToggleObjects : ButtonOutput
{
    #region Structure

    [Header("Button Extension Settings")]

    [SerializeField]
    private bool destroySelf = false;
    [SerializeField]
    private bool updateButtonList = false;
    [SerializeField]
    private ButtonObject newSelectionOnToggle = null;
    [SerializeField]
    private GameObject[] objectsToToggle = null;

    #endregion

    public override void OnButtonPressed()
    {
        for (int index = 0; index < objectsToToggle.Length; index++)
        {
            // The flip is based on activeInHierarchy. So an object whose parent is inactive reads
            // as off and is set active, even if it was already active itself.
            objectsToToggle[index].SetActive(!objectsToToggle[index].activeInHierarchy);
        }

        if (destroySelf)
        {
            // Unity destroys the object at the end of the frame, so the rest of this method still
            // runs.
            GameObject.Destroy(this.gameObject);
        }

        if (updateButtonList && newSelectionOnToggle != null)
        {
            // This branch only logs an error and changes nothing.
            Debug.LogError("Obsolete code");
        }
    }
}
