/*
 * Turns platform-specific input into player actions. Awake works out from the platform which
 * sources to poll (keys, touch, arcade buttons; Nintendo Switch polls both keys and touch), and
 * Update checks them in that order, stopping at the first press found. The first press starts the
 * game and fires without switching; every later press switches direction and fires.
 */
using UnityEngine;

public class PlayerGameplayInput : MonoBehaviour
{
    [SerializeField]
    private Player cPlayer;
    [SerializeField]
    private CheckKeyPressForInvalid cKeyChecker;

    private Platform currentPlatform;
    private bool started = false;
    private bool checkKeys = false;
    private bool checkTouch = false;
    private bool checkArcade = false;

    private void Awake()
    {
        currentPlatform = App.GetPlatform();
        if (currentPlatform == Platform.Standalone ||
            currentPlatform == Platform.Steam ||
            currentPlatform == Platform.WebPlayer ||
            currentPlatform == Platform.NintendoSwitch)
        {
            checkKeys = true;
        }
        if (currentPlatform == Platform.MobileStandalone ||
            currentPlatform == Platform.MobileStore ||
            currentPlatform == Platform.NintendoSwitch)
        {
            checkTouch = true;
        }
        if (currentPlatform == Platform.Arcade)
        {
            checkArcade = true;
        }
    }

    private void Update()
    {
        CheckInput();
    }

    private void CheckInput()
    {
        if (checkKeys)
        {
            KeyCode validKey = cKeyChecker.ValidKey(true, false, false, false);
            if (validKey != KeyCode.None)
            {
                SomethingPressed();
                return;
            }
        }
        if (checkTouch && Input.touchCount > 0)
        {
            // Only the first touch is read, and only in its Began phase, so holding a finger down
            // does not repeat presses.
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                SomethingPressed();
                return;
            }
        }
        if (checkArcade)
        {
            if (Input.GetKeyDown("joystick button 0") ||
                Input.GetKeyDown("space"))
            {
                SomethingPressed();
                return;
            }
        }
    }

    private void SomethingPressed()
    {
        if (started)
        {
            cPlayer.SwitchNShoot(true, true);
        }
        else
        {
            started = true;
            GameController.instance.StartGame();
            // Passing false for the switch keeps the ship's starting heading on the opening press.
            cPlayer.SwitchNShoot(false, true);
        }
    }
}
