/*
 * Publishes a static handle to the weapon power bar, set in Awake, and passes power changes on to
 * its Animator; in GIF capture mode it hides itself.
 */
using UnityEngine;

public class PlayerWeaponBar : MonoBehaviour
{
    [SerializeField]
    private Animator cAnimator;
    public static PlayerWeaponBar instance;

    private void Awake()
    {
        instance = this;

        if (App.instance.gifCaptureMode)
        {
            HideBar();
        }
    }

    public void ChangePowerBar(int level)
    {
        // The animator receives level plus 1, so power 0 maps to WeaponLevel 1.
        cAnimator.SetInteger("WeaponLevel", level + 1);
    }

    public void HideBar()
    {
        gameObject.SetActive(false);
    }
}
