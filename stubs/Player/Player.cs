// Stand-in for the Unity player: it does Unity's part and no more. It loads a scene by name through the
// engine stand-in, knows the scenes and prefabs whose scripts the engine cannot guess, applies the
// Caramel Controller prefab's settings, runs the player loop and prints the log.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class UnityPlayer
{
    public const string FirstScene = "LogoRatingScene";

    // Scenes whose script has another name than the scene, or that hold more scripts.
    static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]> {
        { "NewWorldMapScene", new[] { "CWorldMapScene" } },
        { "newWorldMapScene", new[] { "CWorldMapScene" } },
        { "LoadFisheryScene", new[] { "LoadingFisheryScene" } },
        { "MakeItemScene", new[] { "CMakeItemScene" } },
    };

    // Prefabs whose scripts no caller asks for by GetComponent.
    static readonly Dictionary<string, string[]> Prefabs = new Dictionary<string, string[]> {
        { "Prefab/Update/Caramel Controller", new[] { "CaramelController", "NetFish" } },
        { "Prefab/Update/download", new[] { "DownloadScript" } },
    };

    public static Dictionary<string, string> ReadSettings(string path)
    {
        var settings = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(path)) {
            string l = line.Trim();
            int eq = l.IndexOf('=');
            if (l.Length == 0 || l[0] == '#' || eq < 0) continue;
            settings[l.Substring(0, eq).Trim()] = l.Substring(eq + 1).Trim();
        }
        return settings;
    }

    // Fills the tables, sets the Caramel Controller prefab's values and loads the first scene. A start
    // behind the logo runs the logo scene's set-up (its Awake) first, as the logo scene leaves it.
    public static void Start(string scene, Dictionary<string, string> settings)
    {
        foreach (var s in Scenes) PlayerLoop.Scenes[s.Key] = s.Value;
        foreach (var p in Prefabs) PlayerLoop.Prefabs[p.Key] = p.Value;
        var controller = ((GameObject)Resources.Load("Prefab/Update/Caramel Controller")).GetComponent<CaramelController>();
        controller._serverZone = (CaramelController.ServerZone)Enum.Parse(typeof(CaramelController.ServerZone), settings["zone"]);
        foreach (CaramelController.Address a in Enum.GetValues(typeof(CaramelController.Address))) {
            string value;
            if (!settings.TryGetValue(a.ToString(), out value)) continue;
            controller.addresses[a] = value.Substring(0, value.LastIndexOf(':'));
            controller.ports[a] = Port(value);
        }
        Application.LoadLevel(FirstScene);
        PlayerLoop.Frame();
        if (scene != FirstScene) {
            PlayerLoop.Frame();
            Application.LoadLevel(scene);
        }
        PlayerLoop.Frame();
    }

    static int Port(string hostAndPort) { return int.Parse(hostAndPort.Substring(hostAndPort.LastIndexOf(':') + 1)); }

    // Player [scene] [--seconds N] [--settings FILE] [--no-server]
    public static int Main(string[] args)
    {
        string scene = FirstScene, settingsPath = Path.Combine(AppContext.BaseDirectory, "player.settings");
        double seconds = 60;
        bool server = true;
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--seconds") seconds = double.Parse(args[++i]);
            else if (args[i] == "--settings") settingsPath = args[++i];
            else if (args[i] == "--no-server") server = false;
            else scene = args[i];
        }
        var settings = ReadSettings(settingsPath);
        GameServer.Server game = null;
        if (server) {
            game = new GameServer.Server();
            game.Start(Port(settings["Server"]), Port(settings["LCS"]));
        }
        Start(scene, settings);
        string level = null;
        PlayerLoop.RunUntil(() => {
            if (level != Application.loadedLevelName) Console.WriteLine("[player] scene " + (level = Application.loadedLevelName));
            return false;
        }, seconds, 15);
        if (game != null) game.Stop();
        return 0;
    }
}
