/*
 * Base for button press actions; the default OnButtonPressed does nothing.
 */
using UnityEngine;

public class ButtonOutput : MonoBehaviour
{
    public virtual void OnButtonPressed ()
    {
    }
}
