using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The test scenes, loaded by name.
[Collection("game")]
public class TestScenesTests
{
    readonly GameSession game;
    public TestScenesTests(GameSession game) { this.game = game; game.Ready(); }

    // CaramelTest's SendPacket sends the held packet (here SelectCharInfo for the player's character) to the
    // server; the player's data comes back, and CaramelTest, seeing it, prepares its SetCharacterInfo packet.
    [Fact]
    public void CaramelTestSendsItsPacketAndSeesTheAnswer()
    {
        Assert.True(LobbySteps.Lobby(game));
        LobbySteps.Load(game, "CaramelTest");
        CaramelTest test = LobbySteps.Find<CaramelTest>();
        game.Run(() => false, 0.1);
        Assert.Null(test.m_packetHolder.SetCharacterInfo);
        test.m_packetHolder.Message = new CYLERIX_LBBY_SelectCharInfoToS { nSelectCharIdx = (int)GameGlobal.me.m_userInfo.nCharacterGender };
        test.SendMessage("SendPacket");
        Assert.True(game.Run(() => test.m_packetHolder.SetCharacterInfo != null));
        Assert.True(LobbySteps.Lobby(game));
    }

    // The update test chain: GameUpdateTestScene sets where the download goes, its button loads DownloadScene,
    // and the completed download goes on to GameUpdateSuccessTestScene.
    [Fact]
    public void TheUpdateTestChainEndsAtItsSuccessScene()
    {
        Assert.True(LobbySteps.Lobby(game));
        string fail = DownloadManager.strFailNextSceneName;
        LobbySteps.Load(game, "GameUpdateTestScene");
        game.Run(() => false, 0.1);
        Assert.Equal("GameUpdateSuccessTestScene", DownloadManager.strSucNextSceneName);
        LobbySteps.Load(game, "DownloadScene");
        Assert.True(game.Run(() => Application.loadedLevelName == "GameUpdateSuccessTestScene", 30));
        Assert.NotNull(LobbySteps.Find<GameUpdateSuccessTestScene>());
        DownloadManager.strFailNextSceneName = fail;
        Assert.True(LobbySteps.Lobby(game));
    }

    // The test scenes loaded by name hold what they read (README, "Test scenes"): they run without an exception,
    // and csvTest reads its fishery table without a parser error.
    [Fact]
    public void TheTestScenesRunWithoutAnException()
    {
        foreach (string scene in new[] { "AquaScene", "AquaTestScene", "FishAnimationTest", "RenderOrderTest", "csvTest" })
        {
            LobbySteps.Load(game, scene);
            game.Run(() => false, 0.5);
        }
        Assert.DoesNotContain("CSVParser", game.Printed);
        Assert.True(LobbySteps.Lobby(game));
    }

    // ExceptionTest2's exception fails the run; the game sends one bug report and shows its error popup, whose
    // OK takes it back to the logo.
    [Fact]
    public void AnExceptionShowsTheErrorPopupWhoseOKGoesBackToTheLogo()
    {
        Assert.True(LobbySteps.Lobby(game));
        Application.LoadLevel("ExceptionTest2");
        Assert.Contains("ExceptionTest2.TestC", Assert.ThrowsAny<Xunit.Sdk.XunitException>(() => game.Run(() => false, 1)).Message);
        Func<int> reports = () => game.Printed.Split('\n').Count(l => l.Contains("bug report: ") && l.Contains("ExceptionTest2.TestC"));
        Assert.True(game.Run(() => reports() > 0, 5));
        Assert.True(UnityPlayer.Tap(LobbySteps.Find<PopupError>().m_buttonOK, "OK"));
        Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene", 5));
        Assert.Equal(1, reports());
    }

    // From the logo (its download brings the strings) into a fishery: the fishery's loading scene shows a fish
    // for sale by name and the next tip from the strings.
    [Fact]
    public void TheFisheryLoadingScreenShowsAFishAndTheNextTip()
    {
        Assert.True(LobbySteps.FromTheLogo(game));
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        Assert.True(UnityPlayer.Tap(WorldMapSteps.Spot(game, map, map.m_Region1, 103).m_btnJoin.GetComponent<UIButton>(), "Join"));
        LoadingBg screen = null;
        Assert.True(game.Run(() => (screen = LobbySteps.Find<LoadingBg>()) != null, 15));
        WorldMapSteps.InFishery(game);
        Assert.Contains(screen.m_textName.Text, new[] { "Giant Grouper", "Clownfish" });
        Assert.Equal(StringBundle.GetInstance().GetString("Loading_Tip0" + PlayerPrefs.GetInt("TipIndex")), screen.m_textTip.Text);
        Assert.NotEqual("", screen.m_textTip.Text);
        WorldMapSteps.Leave(game);
    }
}
