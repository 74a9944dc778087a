using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// The program as a player starts it: the server stand-in on free ports of 127.0.0.1, the start at
// DownloadScene (as the logo leaves the game) with the Caramel Controller pointed at it, run until the lobby is shown.
public sealed class GameSession : IDisposable
{
    public readonly GameServer.Server server = new GameServer.Server();
    readonly Log log;

    public GameSession()
    {
        log = new Log(Console.Out);
        Console.SetOut(log);
        Application.root = Path.Combine(Path.GetTempPath(), "fishing-tests-" + Guid.NewGuid().ToString("N"));
        server.Start(0, 0);
        var settings = UnityPlayer.ReadSettings(Path.Combine(AppContext.BaseDirectory, "player.settings"));
        foreach (var key in new List<string>(settings.Keys))
            if (key != "zone") settings[key] = "127.0.0.1:" + (key == "Server" ? server.Port : server.HttpPort);
        this.settings = settings;
        UnityPlayer.Start("DownloadScene", settings);
        started = ToLobby();
        Run(() => false, 2);   // the lobby's start-up popups
        startLog = Printed;
    }

    readonly Dictionary<string, string> settings;

    // Each test begins at the lobby. After a test that left the game elsewhere, quit, or met an exception
    // (the game shows its error popup and has left the lobby), the program is started again, as a player
    // would, against the same server.
    public void Ready()
    {
        if (!reported && !PlayerLoop.hasQuit && Application.loadedLevelName == "GameMainScene" && NetFish.instance != null && NetFish.instance.IsGameMainLoaded()) return;
        reported = false;
        PlayerLoop.Reset();
        UnityPlayer.Start("DownloadScene", settings);
        Assert.True(ToLobby(), "the program did not start again");
    }

    // Whether the start reached the lobby, and what was printed by then and in the two seconds after.
    public readonly bool started;
    public readonly string startLog;

    // Runs frames until done() holds, at most the given seconds of real time. The run fails when the game
    // has quit (no frame runs after that) or when the log shows an exception that the game reported since
    // the last run (the game then shows its error popup, as on a phone).
    public bool Run(Func<bool> done, double seconds = 15)
    {
        bool result = PlayerLoop.RunUntil(done, seconds);
        string log = Printed;
        int at = log.IndexOf("[Exception]", seen);
        seen = log.Length;
        reported |= at >= 0;
        if (at >= 0 || PlayerLoop.hasQuit)
            throw new Xunit.Sdk.XunitException((at >= 0 ? "The game reported an exception" : "The game has quit (Application.Quit)") +
                (at < 0 ? "." : ": " + log.Substring(at, Math.Min(1500, log.Length - at))));
        return result;
    }

    // how far the log has been looked through for exceptions, and whether one was seen since the last start
    int seen;
    bool reported;

    // Runs the start on to the lobby, as the program does (a new player's character selection tapped through).
    public bool ToLobby(double seconds = 30) { return Run(UnityPlayer.AtLobby, seconds); }

    // What the program printed so far (the engine stand-in's log, the server's and the player's lines).
    public string Printed { get { return log.Text; } }

    public void Dispose()
    {
        server.Stop();
        PlayerLoop.Reset();
    }

    // Keeps what is printed while passing it on.
    sealed class Log : TextWriter
    {
        readonly TextWriter next;
        readonly StringBuilder text = new StringBuilder();
        public Log(TextWriter next) { this.next = next; }
        public override Encoding Encoding { get { return next.Encoding; } }
        public string Text { get { lock (text) return text.ToString(); } }
        public override void Write(char value) { lock (text) text.Append(value); next.Write(value); }
        public override void Write(string value) { lock (text) text.Append(value); next.Write(value); }
        public override void WriteLine(string value) { lock (text) text.Append(value).Append('\n'); next.WriteLine(value); }
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession> { }
