// The start: a console host that plays the Unity player's part. It creates the first scene's
// object carrying MainLoad, steps frames, and when MainLoad switches scene ("Story" on a first
// start, "MainScene" with a save) creates that scene's scene-level scripts and keeps stepping,
// printing one line a game day. Usage: dotnet run --project example [-- --frames N --save DIR]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = 7500;
        string save = Path.Combine(Environment.CurrentDirectory, "save");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
            else if (args[i] == "--save") save = args[i + 1];
        }
        Directory.CreateDirectory(save);
        Application.persistentDataPath = save;

        Engine.Reset();
        new GameObject("MainLoad").AddComponent<MainLoad>();
        string scene = null;
        string day = null;
        for (int f = 0; f < frames; f++)
        {
            Engine.Step();
            if (SceneManager.LoadedSceneName != scene)
            {
                scene = SceneManager.LoadedSceneName;
                Console.WriteLine("scene " + scene + " (guide step " + MainLoad.GuidOrder + ")");
                BuildMainScene();
            }
            if (scene != null && MainLoad.PerData[4] != day)
            {
                day = MainLoad.PerData[4];
                Console.WriteLine("day " + day + ", coins " + FormulaData.coinsNumShow() + ", level " + MainLoad.PerData[2]);
            }
        }
        Console.WriteLine("ran " + frames + " frames; save folder " + save + (Engine.Errors.Count > 0 ? "; script errors: " + Engine.Errors.Count : ""));
        return 0;
    }

    // The main scene's objects that run by themselves each frame; "Story" and "MainScene" run the same ones.
    static void BuildMainScene()
    {
        // Prefab data: the scripts that the tips and the guide's people carry.
        foreach (var tip in new[] { typeof(TextTip), typeof(CoinsTip), typeof(MemoryTip), typeof(PropTip), typeof(UpLvTip) })
            ((GameObject)Resources.Load("TipShow/" + tip.Name)).AddComponent(tip);
        ((GameObject)Resources.Load("AllNPC/NewGauid/0")).AddComponent<PerNomalGuid>();
        ((GameObject)Resources.Load("AllNPC/NewGauid/1")).AddComponent<PerTraderGuid>();
        ((GameObject)Resources.Load("AllNPC/NewGauid/2")).AddComponent<PerTraderGuid>().TradeID = 1;
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<AutoScaleUI>();
        foreach (var part in new[] { typeof(PanelUI), typeof(MainUI), typeof(TopUI), typeof(AllTopBT), typeof(StateTipUI), typeof(AllTimeEvents), typeof(GuidUI) })
            Add(canvas, part.Name, part);
        foreach (var part in new[] { typeof(MainUpdate), typeof(SaveData), typeof(MusicPlay) })
            new GameObject(part.Name).AddComponent(part);
        var camera = new GameObject("Main Camera");
        camera.AddComponent<CameraMove>();
        foreach (var part in new[] { typeof(MapUI), typeof(NPCSceneShow), typeof(AllShipScene) })
            Add(camera, part.Name, part);
    }

    static Component Add(GameObject parent, string name, Type type)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent(type);
    }
}
