using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the program: the engine reset, the game's statics as at start, the
/// prefs and files in a new folder, then the scene opened as the start opens it.
/// </summary>
public abstract class Play : IDisposable
{
    private static Dictionary<FieldInfo, object> startStatics;
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        startStatics ??= GameStatics().ToDictionary(f => f, f => f.GetValue(null));
        NewRun();
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        Application.dataPath = dir;
        SceneKit.Overrides.Clear();
        Scenes.Register();
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(dir, true);
    }

    /// <summary>Opens a scene as `dotnet run --project example SCENE name=value...` does.</summary>
    protected void Open(string scene = "Start", params string[] settings)
    {
        foreach (string s in settings) SceneKit.Overrides[s.Split('=')[0]] = s.Split('=')[1];
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>Boots through Start and waits on Title.</summary>
    protected void Title(params string[] settings)
    {
        Open("Start", settings);
        Wait(2f);
    }

    protected static void Wait(float seconds) { Engine.Run(seconds); }

    protected static void Input(string line) { Program.Run(line); }

    protected static string Screen() { return Program.Screen(); }

    /// <summary>An active object by name, or null.</summary>
    protected static GameObject Named(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == name)?.gameObject;
    }

    /// <summary>What the program prints while the action runs.</summary>
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Ends the program as a player would, then starts it again on the same files.</summary>
    protected void Restart(params string[] settings)
    {
        PlayerPrefs.Save();
        NewRun();
        Title(settings);
    }

    private static void NewRun()
    {
        foreach (var pair in startStatics) pair.Key.SetValue(null, pair.Value);
        Engine.Reset();
        LocalizationManager.CurrentLanguage = "English";
    }

    private static IEnumerable<FieldInfo> GameStatics()
    {
        return typeof(App).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
    }
}
