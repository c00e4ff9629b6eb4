using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Turns pointer and navigation events into background and highlight changes on the ButtonObject on
/// the same object.
/// </summary>
[RequireComponent(typeof(Button))]
public class ButtonObject_EventReceiver : EventTrigger
{
    ButtonObject newButton;

    public bool showDebugLogs;

    void Awake()
    {
        // Needs ButtonObject on the same object; without it every handler below throws.
        newButton = GetComponent<ButtonObject>();
    }

    public override void OnDeselect(BaseEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnDeselect called.");
        }
        newButton.enableBackground = false;
        newButton.ButtonHighlightExit();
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

        // Background is hidden while pressed and shown again on release in OnPointerUp.
        newButton.enableBackground = false;
    }

    public override void OnPointerDown(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerDown called.");
        }

        newButton.enableBackground = false;
    }

    public override void OnPointerEnter(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerEnter called.");
        }

        newButton.enableBackground = true;
        // Pointer enter and select both use the same highlight path, so a mouse and a controller
        // behave alike.
        newButton.ButtonHighlightEnter();
    }

    public override void OnPointerExit(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerExit called.");
        }

        newButton.enableBackground = false;
        newButton.ButtonHighlightExit();
    }

    public override void OnPointerUp(PointerEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnPointerUp called.");
        }

        newButton.enableBackground = true;
    }

    public override void OnSelect(BaseEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnSelect called.");
        }

        newButton.enableBackground = true;
        newButton.ButtonHighlightEnter();
    }

    public override void OnSubmit(BaseEventData data)
    {
        if (showDebugLogs)
        {
            Debug.Log("OnSubmit called.");
        }

        newButton.enableBackground = false;
    }
}
