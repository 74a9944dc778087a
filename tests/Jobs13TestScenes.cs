using System.Linq;
using UnityEngine;
using Xunit;

// Issue 13: the test scenes (JOBS.md section 5), loaded by name.
[Collection("game")]
public class Jobs13TestScenes
{
    readonly GameSession game;
    public Jobs13TestScenes(GameSession game) { this.game = game; game.Ready(); }

    // CaramelTest's SendPacket sends the held packet (here SelectCharInfo for the player's character) to the
    // server; the player's data comes back, and CaramelTest, seeing it, prepares its SetCharacterInfo packet.
    [Fact]
    public void CaramelTestSendsItsPacketAndSeesTheAnswer()
    {
        Assert.True(Jobs13.Lobby(game));
        Jobs13.Load(game, "CaramelTest");
        CaramelTest test = Jobs13.Find<CaramelTest>();
        game.Run(() => false, 0.1);
        Assert.Null(test.m_packetHolder.SetCharacterInfo);
        test.m_packetHolder.Message = new CYLERIX_LBBY_SelectCharInfoToS { nSelectCharIdx = (int)GameGlobal.me.m_userInfo.nCharacterGender };
        test.SendMessage("SendPacket");
        Assert.True(game.Run(() => test.m_packetHolder.SetCharacterInfo != null));
        Assert.True(Jobs13.Lobby(game));
    }

    // The update test chain: GameUpdateTestScene sets where the download goes, its button loads DownloadScene,
    // and the completed download goes on to GameUpdateSuccessTestScene.
    [Fact]
    public void TheUpdateTestChainEndsAtItsSuccessScene()
    {
        Assert.True(Jobs13.Lobby(game));
        string fail = DownloadManager.strFailNextSceneName;
        Jobs13.Load(game, "GameUpdateTestScene");
        game.Run(() => false, 0.1);
        Assert.Equal("GameUpdateSuccessTestScene", DownloadManager.strSucNextSceneName);
        Jobs13.Load(game, "DownloadScene");
        Assert.True(game.Run(() => Application.loadedLevelName == "GameUpdateSuccessTestScene", 30));
        Assert.NotNull(Jobs13.Find<GameUpdateSuccessTestScene>());
        DownloadManager.strFailNextSceneName = fail;
        Assert.True(Jobs13.Lobby(game));
    }

    // The test scenes loaded by name hold what they read (README, "Test scenes"): they run without quitting,
    // and csvTest reads its fishery table without a parser error.
    [Fact]
    public void TheTestScenesRunWithoutQuitting()
    {
        foreach (string scene in new[] { "AquaScene", "AquaTestScene", "FishAnimationTest", "RenderOrderTest", "csvTest" })
        {
            Jobs13.Load(game, scene);
            game.Run(() => false, 0.5);
        }
        Assert.DoesNotContain("CSVParser", game.Printed);
        Assert.True(Jobs13.Lobby(game));
    }

    // From the logo (its download brings the strings) into a fishery: the fishery's loading scene shows a fish
    // for sale by name and the next tip from the strings.
    [Fact]
    public void TheFisheryLoadingScreenShowsAFishAndTheNextTip()
    {
        Assert.True(Jobs13.FromTheLogo(game));
        CWorldMapScene map = Jobs9.WorldMap(game);
        Assert.True(UnityPlayer.Tap(Jobs9.Spot(game, map, map.m_Region1, 103).m_btnJoin.GetComponent<UIButton>(), "Join"));
        LoadingBg screen = null;
        Assert.True(game.Run(() => (screen = Jobs13.Find<LoadingBg>()) != null, 15));
        Jobs9.InFishery(game);
        Assert.Contains(screen.m_textName.Text, new[] { "Giant Grouper", "Clownfish" });
        Assert.Equal(StringBundle.GetInstance().GetString("Loading_Tip0" + PlayerPrefs.GetInt("TipIndex")), screen.m_textTip.Text);
        Assert.NotEqual("", screen.m_textTip.Text);
        Jobs9.Leave(game);
    }
}
