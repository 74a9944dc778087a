using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The program as a player starts it: the server stand-in on free ports of 127.0.0.1, the start at
// GameMainScene with the Caramel Controller pointed at it, run until the lobby is shown.
public sealed class GameSession : IDisposable
{
    public readonly GameServer.Server server = new GameServer.Server();

    public GameSession()
    {
        Application.root = Path.Combine(Path.GetTempPath(), "fishing-tests-" + Guid.NewGuid().ToString("N"));
        server.Start(0, 0);
        var settings = UnityPlayer.ReadSettings(Path.Combine(AppContext.BaseDirectory, "player.settings"));
        foreach (var key in new List<string>(settings.Keys))
            if (key != "zone") settings[key] = "127.0.0.1:" + (key == "Server" ? server.Port : server.HttpPort);
        UnityPlayer.Start("GameMainScene", settings);
    }

    // Runs frames until done() holds, at most the given seconds of real time.
    public bool Run(Func<bool> done, double seconds = 15) { return PlayerLoop.RunUntil(done, seconds); }

    public void Dispose()
    {
        server.Stop();
        PlayerLoop.Reset();
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession> { }
