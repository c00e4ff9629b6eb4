/*
 * Turns Unity EventSystem callbacks into state on the sibling ButtonObject. Selection and pointer
 * enter show the background and start a highlight. Deselection and pointer exit hide it and end
 * the highlight. Pointer down, click and submit hide the background, pointer up shows it again,
 * and moving between controls plays the move sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class ButtonObject_EventReceiver : EventTrigger
{
    /// <summary>
    /// Found once with GetComponent in Awake. Most handlers dereference it, so this object must
    /// also carry a ButtonObject.
    /// </summary>
    ButtonObject buttonObject;

    public bool showDebugLogs;

    void Awake()
    {
        buttonObject = GetComponent<ButtonObject>();
    }

    public override void OnDeselect(BaseEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnDeselect called.");
        }
        buttonObject.enableBackground = false;
        buttonObject.ButtonHighlightExit();
    }

    public override void OnMove(AxisEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnMove called.");
        }

        AudioPlayer.PlaySoundEffectNormal(AudioPlayer.instance.menuMove, 0f);
    }

    public override void OnPointerClick(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerClick called.");
        }

        buttonObject.enableBackground = false;
    }

    public override void OnPointerDown(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerDown called.");
        }

        buttonObject.enableBackground = false;
    }

    public override void OnPointerEnter(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerEnter called.");
        }

        buttonObject.enableBackground = true;
        buttonObject.ButtonHighlightEnter();
    }

    public override void OnPointerExit(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerExit called.");
        }

        buttonObject.enableBackground = false;
        buttonObject.ButtonHighlightExit();
    }

    public override void OnPointerUp(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerUp called.");
        }

        // Pointer up shows the background again, so a button still under the pointer regains it
        // after OnPointerDown hid it.
        buttonObject.enableBackground = true;
    }

    public override void OnSelect(BaseEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnSelect called.");
        }

        buttonObject.enableBackground = true;
        buttonObject.ButtonHighlightEnter();
    }

    public override void OnSubmit(BaseEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnSubmit called.");
        }

        buttonObject.enableBackground = false;
    }
}
