/*
 * Turns a button press into a shareable picture of the final score. OnButtonPressed first reads
 * the final score and the player name into _score and _name. BeforeCapture then uses them to fill
 * the message placeholders, locks input and sets up the scene for the picture. The picture and
 * message go to ShareScore, and a PNG file can also be written. A coroutine then plays the flash
 * sound and flash object, and AfterCapture restores the menu and input after cameraFlashDuration,
 * so input stays locked for at least that long after each press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ButtonOutput_Share : ButtonOutput
{
    #region Structure
    [Header("Button Extension Settings")]

    [SerializeField]
    private bool alsoSaveScreenshot = false;

    [Header("Before Capture")]

    [SerializeField]
    private GameObject[] disableBeforeCapture = null;

    [SerializeField]
    private GameObject[] enableBeforeCapture = null;

    [SerializeField]
    private GameObject disableBeforeCaptureGooglePlay = null;

    [Header("After Capture")]

    [SerializeField]
    private GameObject[] enableAfterCapture = null;

    [SerializeField]
    private GameObject[] disableAfterCapture = null;

    [SerializeField]
    private GameObject enableAfterCaptureGooglePlay = null;

    [Header("Components")]

    [SerializeField]
    private Image cImage = null;
    [SerializeField]
    private RectTransform highScoreTable = null;
    [SerializeField]
    private GameObject[] highScoreObjects = null;
    [SerializeField]
    private Vector3 highScoreReposition = Vector3.zero;
    [SerializeField]
    private ShareScore cShareScore = null;

    [Header("Capture FX")]

    [SerializeField]
    private AudioClip cameraFlashSound = null;
    [SerializeField]
    private GameObject cameraFlashObject = null;
    [SerializeField]
    private float cameraFlashDuration = 0.5f;

    [Header("Share Text")]

    [SerializeField]
    private string shareCaption = "Switch 'N' Shoot";

    [SerializeField]
    [TextArea]
    private string shareMessage = "I scored #SCORE# as #NAME# in #SwitchNShoot!\n\ngame-site.example";

    #endregion

    /// <summary>
    /// Nothing sets this to true, so score and name are read again on every press.
    /// </summary>
    private bool gotScoreAndName = false;
    private string _score;
    private string _name;

    /// <summary>
    /// The order matters: the score and name must be read before BeforeCapture puts them into
    /// shareMessage, and the scene must be set up before either capture call so the picture shows
    /// the prepared layout.
    /// </summary>
    public override void OnButtonPressed()
    {
        if (!gotScoreAndName)
        {
            GetScoreAndName();
        }

        BeforeCapture();

        CaptureImage();

        if (alsoSaveScreenshot)
            CaptureScreenshot();

        DoCaptureFXSequence();
    }

    /// <summary>
    /// The final score is read as an ObscuredInt and turned into a plain string, so it can be put
    /// into the message text and the file name.
    /// </summary>
    private void GetScoreAndName()
    {
        CodeStage.AntiCheat.ObscuredTypes.ObscuredInt score = ScoreManager.instance.GetFinalScore();
        _score = score.ToString();
        _name = NameManager.instance.GetName();
    }

    /// <summary>
    /// Turns off input until AfterCapture turns it back on at the end of the flash coroutine. It
    /// also swaps the listed objects and sets the background colour so the capture shows a fixed
    /// layout.
    /// </summary>
    private void BeforeCapture()
    {
        InputManager.SetInputAllowed(false);

        for (int index = 0; index < disableBeforeCapture.Length; index++)
        {
            disableBeforeCapture[index].SetActive(false);
        }
        for (int index = 0; index < enableBeforeCapture.Length; index++)
        {
            enableBeforeCapture[index].SetActive(true);
        }
        // The extra object is only switched off on the MobileStore platform, and AfterCapture
        // switches it back on only on that same platform.
        if (App.GetPlatform() == Platform.MobileStore)
        {
            disableBeforeCaptureGooglePlay.SetActive(false);
        }

        FlashBackground.instance.TurnBackgroundToSelectedColour();
        
        cImage.enabled = false;

        // Each high-score object needs both a FlashComponent and a Text. Stopping the flash and
        // forcing the text on keeps the score visible in the picture, whatever point the flash had
        // reached.
        for (int i = 0; i < highScoreObjects.Length; i++)
        {
            highScoreObjects[i].GetComponent<FlashComponent>().enabled = false;
            highScoreObjects[i].GetComponent<Text>().enabled = true;
        }

        // This replaces in the field itself, so after the first press the placeholders are gone.
        // Later presses keep the first score and name.
        shareMessage = shareMessage.Replace("#SCORE#", _score);
        shareMessage = shareMessage.Replace("#NAME#", _name);
    }

    private void CaptureImage()
    {
        int w = Screen.height;
        int h = Screen.height;
        // The caption and the message, with its placeholders already filled by BeforeCapture, go
        // to ShareScore along with the size.
        cShareScore.TakeScreenShot(w, h, shareCaption, shareMessage);
    }

    private int m_NumberCount;

    /// <summary>
    /// Writes a PNG named from the score, name and a press counter that starts at 0 for each
    /// component, and the whole name is lowercased. For example, score 1200, name "Ace" on the
    /// third press gives "sns_screenshot_1200_ace_3.png".
    /// </summary>
    private void CaptureScreenshot()
    {
        m_NumberCount++;

        string screenshotFilename = "sns_screenshot_" + _score + "_" + _name + "_" + m_NumberCount + ".png";
        screenshotFilename = screenshotFilename.ToLower();


        // Files go in a Screenshots folder under Application.dataPath, which is created the first
        // time it is missing.
        string directoryPath = Application.dataPath + "/Screenshots/";
        CreateFolderIfNonExistent(directoryPath);

        string filePath = directoryPath + screenshotFilename;
        // Unity writes this file after the current frame has rendered. That frame still shows the
        // BeforeCapture layout, because the layout is only restored at the end of the coroutine.
        ScreenCapture.CaptureScreenshot(filePath);
    }

    private void CreateFolderIfNonExistent(string directoryPath)
    {
        if (!Directory.Exists(directoryPath))
        {
            Debug.Log("Directory doesn't exist. Creating...");
            Directory.CreateDirectory(directoryPath);
        }
    }

    private void DoCaptureFXSequence()
    {
        StartCoroutine(CaptureFXSequence());
    }

    /// <summary>
    /// The zero-second wait yields once, so the flash object appears in a later frame than the
    /// sound starts. The flash object stays visible for cameraFlashDuration seconds before the
    /// scene is restored.
    /// </summary>
    private IEnumerator CaptureFXSequence()
    {
        AudioPlayer.PlaySoundEffectNormal(cameraFlashSound);
        yield return new WaitForSeconds(0f);
        cameraFlashObject.SetActive(true);
        yield return new WaitForSeconds(cameraFlashDuration);
        cameraFlashObject.SetActive(false);
        AfterCapture();
    }

    /// <summary>
    /// Reverses BeforeCapture: it turns on and off the after-capture lists, sets the dimmed
    /// background colour, turns the image back on and lets input through again.
    /// </summary>
    private void AfterCapture()
    {
        for (int index = 0; index < enableAfterCapture.Length; index++)
        {
            enableAfterCapture[index].SetActive(true);
        }
        for (int index = 0; index < disableAfterCapture.Length; index++)
        {
            disableAfterCapture[index].SetActive(false);
        }

        FlashBackground.instance.TurnColourOfDeathDim();
        if (App.GetPlatform() == Platform.MobileStore)
        {
            enableAfterCaptureGooglePlay.SetActive(true);
        }

        cImage.enabled = true;
        
        InputManager.SetInputAllowed(true);
    }
}
