using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

[Collection("game")]
public class StartTests
{
    readonly GameSession game;
    public StartTests(GameSession game) { this.game = game; game.Ready(); }

    // Begun at GameMainScene: login, lobby list and join with the master-data versions, the master data
    // stored, a new player's character selection tapped through, the player's data and friends, and the
    // lobby shown, with no exception on the way.
    [Fact]
    public void ANewPlayerSelectsTheCharacterAndReachesTheLobby()
    {
        Assert.True(game.started, game.startLog);
        Assert.Contains("[player] tap PCS Boy", game.startLog);
        Assert.Contains("[player] tap PCD OK", game.startLog);
        Assert.DoesNotContain("[Exception]", game.startLog);
        Assert.DoesNotContain("Application.Quit", game.startLog);

        Member member = game.server.game.Find((long)CaramelActivity.UserNumber);
        Assert.Equal(0, member.charIdx);
        Assert.Equal(CaramelActivity.UserNumber, GameGlobal.me.m_user._number);
        Assert.Equal(0u, GameGlobal.me.m_userInfo.nCharacterGender);
        Assert.Equal(member.info.llGameMoney, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Equal(member.items.Count, GameGlobal.me.m_itemSlot.Count(i => i != null) + GameGlobal.me.m_itemListFish.Count +
            GameGlobal.me.m_itemListFishConsume.Count + GameGlobal.me.m_itemListGeneral.Count + GameGlobal.me.m_itemListParts.Count + GameGlobal.me.m_itemListEtc.Count);

        Assert.NotEmpty(FishData.m_fishMasterDic);
        Assert.NotEmpty(FishData.m_fishTypeMasterDic);
        Assert.NotEmpty(ItemData.m_dicItemMaster);
        Assert.Equal(12, Directory.GetFiles(Application.temporaryCachePath, "*.fmi").Length);
    }

    // A known player's start: the program started twice against one server stand-in, with the same data
    // folder; the second start goes straight on to the lobby, without the character selection, and takes
    // the master data from the cache files the first one stored.
    [Fact]
    public void AKnownPlayerGoesStraightOnAtTheNextStart()
    {
        var server = new GameServer.Server();
        server.Start(0, 0);
        string dir = Path.Combine(Path.GetTempPath(), "fishing-known-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string settings = Path.Combine(dir, "player.settings");
            File.WriteAllText(settings, "zone=ALPHA\nServer=127.0.0.1:" + server.Port + "\n" + string.Concat(
                new[] { "Launch", "LCS", "Photo", "Bug", "Update" }.Select(a => a + "=127.0.0.1:" + server.HttpPort + "\n")));
            string first = RunPlayer(settings, dir), second = RunPlayer(settings, dir);
            Assert.Contains("[player] tap PCS Boy", first);
            Assert.Contains("[player] lobby: player " + CaramelActivity.UserNumber + ", boy", first);
            Assert.DoesNotContain("[player] tap", second);
            Assert.Contains("[player] lobby: player " + CaramelActivity.UserNumber + ", boy", second);
            Assert.DoesNotContain("[Exception]", first + second);
            Assert.Equal(0, server.game.Find((long)CaramelActivity.UserNumber).charIdx);
        }
        finally
        {
            server.Stop();
            Directory.Delete(dir, true);
        }
    }

    static string RunPlayer(string settings, string data)
    {
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "GameMainScene", "--no-server", "--settings", settings, "--seconds", "30" })
            start.ArgumentList.Add(a);
        start.Environment["FISHING_DATA"] = data;
        using (Process p = Process.Start(start))
        {
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
