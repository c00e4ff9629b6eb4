using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dialogue walkthrough tool: every button line, then every random line, with its token
/// printed, and a button that cycles the languages.
/// </summary>
public static class DialogueCheckScene
{
    public static void Build()
    {
        var camera = SceneKit.Obj("Main Camera");
        camera.tag = "MainCamera";
        SceneKit.Add<Camera>(camera);
        var eventSystem = SceneKit.Obj("EventSystem");
        var events = SceneKit.Add<UnityEngine.EventSystems.EventSystem>(eventSystem);
        SceneKit.Add<UnityEngine.EventSystems.StandaloneInputModule>(eventSystem);

        var canvas = SceneKit.UI("Canvas");
        SceneKit.Add<Canvas>(canvas);
        // The walkthrough reads the lines without the typing sound.
        SceneKit.Set(SceneKit.DialogueBox(canvas), "testTextStrings", true);
        var checker = SceneKit.Add<DialogueStringLengthChecker>(SceneKit.Obj("DialogueChecker"),
            "printCurrent", SceneKit.Label(canvas, "CurrentToken"),
            "buttonLines", All<DialogueLineConfig>("DL_"),
            "randomLines", All<RandomDialogueLines>("RandomDialogueLines_"));
        var languages = SceneKit.Add<QuickChangeLanguage>(SceneKit.Obj("Languages"),
            "languages", new[] { "English", "Japanese" });

        // The first button is selected, so the arrow keys and Return walk through the lines.
        events.SetSelectedGameObject(PlainButton(canvas, "NextButtonLine", checker.ShowNextButtonLine));
        PlainButton(canvas, "NextRandomLine", checker.ShowNextRandomLine);
        PlainButton(canvas, "NextLanguage", languages.NextLanguage);
    }

    /// <summary>Every resource whose name starts with the prefix, in name order.</summary>
    private static T[] All<T>(string prefix) where T : ScriptableObject
    {
        string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), prefix + "*.json");
        Array.Sort(files, StringComparer.Ordinal);
        return Array.ConvertAll(files, f => SceneKit.Load<T>(Path.GetFileNameWithoutExtension(f)));
    }

    private static GameObject PlainButton(GameObject canvas, string name, UnityEngine.Events.UnityAction onClick)
    {
        var go = SceneKit.UI(name, canvas);
        SceneKit.Label(go, name + "Label", null, name);
        SceneKit.Add<Button>(go).onClick.AddListener(onClick);
        return go;
    }
}
