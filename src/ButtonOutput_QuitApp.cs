/*
 * On press, quits the application, except on the WebPlayer and Arcade platforms.
 */
using UnityEngine;

public class ButtonOutput_QuitApp : ButtonOutput
{
    public override void OnButtonPressed()
    {
        if (App.GetPlatform() != Platform.WebPlayer && App.GetPlatform() != Platform.Arcade)
        {
            Debug.Log("Quit app.");
            Application.Quit();
        }
    }
}
