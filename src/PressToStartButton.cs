using UnityEngine;

/// <summary>
/// Picks a start prompt once in Awake: the two mobile platforms set the touch trigger, and every
/// other platform sets the button trigger.
/// </summary>
public class PressToStartButton : MonoBehaviour
{
    [SerializeField]
    private Animator cAnimator;

    private void Awake()
    {
        Platform platform = App.GetPlatform();
        if (platform == Platform.MobileStandalone || platform == Platform.MobileStore)
        {
            cAnimator.SetTrigger("showTouch");
        }
        else
        {
            cAnimator.SetTrigger("showButton");
        }
    }
}
