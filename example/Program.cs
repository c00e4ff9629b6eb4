using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part of starting the game: registers the scenes, opens the first one and runs
/// the frame loop, one input line a step.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string firstScene = "Start";
        foreach (string arg in args)
        {
            int eq = arg.IndexOf('=');
            if (eq > 0) SceneKit.Overrides[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            else firstScene = arg;
        }
        Scenes.Register();
        SceneManager.LoadScene(firstScene);
        Engine.Step();

        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
        }
        // As the engine does when the player quits.
        PlayerPrefs.Save();
    }

    /// <summary>One input line: a key name, tap, orientation NAME, wait S, screen or lines ASSET TOOL [BOOL].</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "tap":
                Input.Tap();
                Engine.Step();
                Engine.Step();
                break;
            case "orientation":
                Input.deviceOrientation = (DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), words[1]);
                Engine.Step();
                break;
            case "screen":
                Console.Write(Screen());
                break;
            case "lines":
                Lines(words);
                break;
            default:
                if (!Enum.TryParse(words[0], out KeyCode key))
                {
                    Console.WriteLine("Unknown input: " + line);
                    return;
                }
                Input.PressKey(key);
                Engine.Step();
                Engine.Step();
                break;
        }
    }

    /// <summary>
    /// The editor's part for a RandomDialogueLines asset: runs one of its tools on it (in memory, as
    /// an unsaved asset) and prints each line's localisation token, localise flag and text.
    /// </summary>
    private static void Lines(string[] words)
    {
        var asset = words.Length > 2 && words[1].StartsWith("RandomDialogueLines_") ? Resources.Load<RandomDialogueLines>(words[1]) : null;
        var tool = asset == null ? null : typeof(RandomDialogueLines).GetMethod(words[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        bool toolArgument = false;
        if (tool == null || (tool.GetParameters().Length == 1 && !(words.Length > 3 && bool.TryParse(words[3], out toolArgument))))
        {
            Console.WriteLine("Unknown dialogue lines asset or tool: " + string.Join(" ", words.Skip(1)));
            return;
        }
        tool.Invoke(asset, tool.GetParameters().Length == 1 ? new object[] { toolArgument } : null);
        foreach (DialogueLine line in asset.dialogueLines)
            Console.WriteLine(line.localisedToken + " | " + line.localise + " | " + line.dialogueText);
    }

    /// <summary>What a person would see and hear now.</summary>
    public static string Screen()
    {
        var s = new System.Text.StringBuilder();
        s.AppendLine("== screen: " + UnityEngine.Screen.width + "x" + UnityEngine.Screen.height + (UnityEngine.Screen.fullScreen ? " fullscreen" : " windowed"));
        Camera cam = Camera.main;
        if (cam != null) s.AppendLine("camera: background " + cam.backgroundColor + ", rotation " + cam.transform.eulerAngles);
        s.AppendLine("volume: " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
        foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying && a.clip != null))
            s.AppendLine("music: " + a.clip.name);
        foreach (AudioClip clip in AudioSource.TakeOneShots())
            s.AppendLine("sound: " + clip.name);
        GameObject selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        if (selected != null && selected.activeInHierarchy)
            s.AppendLine("selected: " + selected.name);
        var sprites = UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && r.sprite != null)
            .GroupBy(r => r.gameObject.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
        s.AppendLine("sprites: " + string.Join(", ", sprites));
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)))
            s.AppendLine("text " + t.gameObject.name + ": " + Visible(t.text));
        return s.ToString();
    }

    /// <summary>Rich text as it reads: the transparent rest of a line being typed is unseen.</summary>
    private static string Visible(string text)
    {
        text = Regex.Replace(text, "<color=#0000>.*?</color>", "");
        return Regex.Replace(text, "<[^>]+>", "");
    }
}
