// Test helper: a fresh scene and a fresh MainLoad start for each test, and small ways to build
// the part of a scene that a job runs in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // MainLoad's statics as the program starts with them, taken before any test runs.
    private static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

    static Game()
    {
        foreach (var f in typeof(MainLoad).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            if (!f.IsLiteral && !f.IsInitOnly)
                initial[f] = f.GetValue(null) is List<int> list ? new List<int>(list) : f.GetValue(null);
    }

    /// <summary>Empties the scene, resets MainLoad's statics and the ad singleton, then runs MainLoad's start.</summary>
    public static string Start(string saveDir = null, bool switchScene = true)
    {
        Engine.Reset();
        SceneManager.LoadedSceneName = null;
        foreach (var pair in initial)
            pair.Key.SetValue(null, pair.Value is List<int> list ? new List<int>(list) : pair.Value);
        typeof(ByteDance.Union.Singeton<ADShow>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        saveDir ??= NewSaveDir();
        Application.persistentDataPath = saveDir;
        new GameObject("MainLoad").AddComponent<MainLoad>();
        Engine.Step();
        if (switchScene) Engine.Step(60);
        return saveDir;
    }

    public static string NewSaveDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>A started game past its guide, with PanelUI (its panels and the tip queue) in the scene.</summary>
    public static PanelUI Scene()
    {
        Start();
        MainLoad.GuidOrder = 100;
        return Make<PanelUI>();
    }

    /// <summary>The panel under PanelUI carrying T and its sub-panels' scripts (PanelA, PanelB…), closed as the scene holds it.</summary>
    public static T Panel<T>(PanelUI ui, string name = null, params Type[] parts) where T : Component
    {
        var go = ui.transform.Find(name ?? typeof(T).Name).gameObject;
        go.SetActive(false);
        for (int i = 0; i < parts.Length; i++)
            go.transform.Find("Panel" + (char)('A' + i)).gameObject.AddComponent(parts[i]);
        return go.GetComponent<T>();
    }

    /// <summary>The prefab at path (Resources) carrying T, as the asset holds it.</summary>
    public static T Prefab<T>(string path) where T : Component => ((GameObject)Resources.Load(path)).GetComponent<T>();

    /// <summary>The text of the tip queued last.</summary>
    public static string LastTip() => MainLoad.TipShow[MainLoad.TipShow.Count - 1][1];

    /// <summary>A new root object carrying T (Awake and OnEnable run at once, Start on the next frame).</summary>
    public static T Make<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>A child found by a path of names, as the scripts find it.</summary>
    public static Transform At(Component c, string path) => c.transform.Find(path);

    public static void Click(Component c, string path) => At(c, path).GetComponent<Button>().onClick.Invoke();

    public static string Text(Component c, string path) => At(c, path).GetComponent<Text>().text;

    public static long Coins() => long.Parse(MainLoad.PerData[0].Split('|')[0]) * 100000000 + int.Parse(MainLoad.PerData[0].Split('|')[1]);
}
