/*
 * On press, blocks input, then either deletes all preferences and reloads a scene or resets only
 * the colours through ColourManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutput_DeleteData : ButtonOutput
{
    enum DeleteType { DeleteAllData, ResetColoursOnly }

    [Header("Button Extension Settings")]
    [SerializeField]
    private DeleteType deleteMethod;
    [SerializeField]
    private string levelToLoad;
    [SerializeField]
    private Text label;
    [SerializeField]
    private string[] confirmationStrings;
    [SerializeField]
    private string[] confirmationTokens;

    void Awake()
    {
    }

    public override void OnButtonPressed()
    {
        InputManager.SetInputAllowed(false);

        if (deleteMethod == DeleteType.DeleteAllData)
        {
            // Preferences are deleted first. Then the border, screen wipe and App objects are
            // destroyed so that the loaded scene starts without them.
            Preferences.instance.DeleteAllPreferences();
            ResetGame();
            LoadLevel();
        }
        else if (deleteMethod == DeleteType.ResetColoursOnly)
        {
            Debug.Log("RESETTING COLOURS...");
            ColourManager.instance.ResetAllColours();
        }
    }

    void ResetGame()
    {
        // Requires BorderArtworkManager.instance to be set; InitialiseBorderArtwork leaves it
        // unset in GIF capture mode.
        Destroy(BorderArtworkManager.instance.gameObject);
        Destroy(ScreenWipe.instance.gameObject);
        Destroy(App.instance.gameObject);
    }

    void LoadLevel()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(levelToLoad);
    }
}
