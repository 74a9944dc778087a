using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The update download, begun at DownloadScene as the logo scene leaves it.
[Collection("game")]
public class DownloadTests
{
    readonly GameSession game;
    public DownloadTests(GameSession game) { this.game = game; game.Ready(); }

    // DownloadScene -> CheckDownload -> DownloadScript -> CaramelController.DownloadUpdate("default.mul"): the list
    // and its files from the update server, the file names shown, then GameMainScene and the lobby.
    [Fact]
    public void TheUpdateIsDownloadedAndTheGameGoesOnToTheLobby()
    {
        Assert.True(LobbySteps.Lobby(game));
        Application.LoadLevel("DownloadScene");
        Assert.True(game.Run(() => Application.loadedLevelName == "DownloadScene"));
        DownloadScene scene = LobbySteps.Find<DownloadScene>();
        Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene", 30));
        Assert.True(DownloadManager.dwScript.downloadCompleted);
        // the last file's name as the scene showed it
        Assert.Contains(scene.m_textCheckUpdate.Text, new[] { "fish aquarium", "fish casting bg", "fish main bg", "strings", "Crown-dolphin", "Pinky", "Kkunyang" });
        string strings = Caramel.instance.controller.GetCachePath("AssetBundles/Data/strings.txt");
        Assert.True(File.Exists(strings));
        // the queue may still finish a list another scene asked for
        Assert.True(game.Run(() => Caramel.instance.controller.downloadProgress == 1f, 15));
        Assert.True(LobbySteps.Lobby(game));
    }

    // The update server down: the download fails, DownloadScene shows its alert and, on OK, starts again; once
    // the server answers, the retry completes and the game goes on to GameMainScene.
    [Fact]
    public void ADownloadThatFailsShowsTheAlertAndRetries()
    {
        Assert.True(LobbySteps.Lobby(game));
        CaramelController controller = Caramel.instance.controller;
        int port = controller.ports[CaramelController.Address.Update];
        controller.ports[CaramelController.Address.Update] = LobbySteps.ClosedPort();
        int alerts = 0;
        Caramel.Handler<int> counted = button => alerts++;
        Caramel.AddHandler<int>(ref Caramel.instance.OnAlert, counted);
        try
        {
            Application.LoadLevel("DownloadScene");
            Assert.True(game.Run(() => Application.loadedLevelName == "DownloadScene"));
            Assert.True(game.Run(() => alerts >= 2, 30));
            Assert.Equal("DownloadScene", Application.loadedLevelName);
            Assert.True(DownloadManager.dwScript.m_downloadFailed);
        }
        finally
        {
            controller.ports[CaramelController.Address.Update] = port;
            Caramel.RemoveHandler<int>(ref Caramel.instance.OnAlert, counted);
        }
        Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene", 30));
        Assert.True(DownloadManager.dwScript.downloadCompleted);
        Assert.True(LobbySteps.Lobby(game));
    }
}
