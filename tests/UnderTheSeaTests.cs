using UnityEngine;
using Xunit;

// The hidden mini-game, from ten taps in the fish collection and back.
[Collection("game")]
public class UnderTheSeaTests
{
    readonly GameSession game;
    public UnderTheSeaTests(GameSession game) { this.game = game; game.Ready(); }

    static void Tap(Vector3 at)
    {
        Input.Press(at);
        PlayerLoop.Frame();
        Input.Release();
        PlayerLoop.Frame();
    }

    // Ten taps in the collection's top-left corner load UnderTheSea (its dolphin from the update pack): the clock
    // runs, gold comes, a drag steers the dolphin; Close goes back to the collection.
    [Fact]
    public void TenTapsInTheCollectionOpenTheHiddenGameAndCloseGoesBack()
    {
        Assert.True(LobbySteps.Download(game));
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnCollection, "Collection");
        Assert.True(game.Run(() => Application.loadedLevelName == "FishCollectionScene"));
        Vector3 corner = new Vector3(Screen.width * 0.1f, Screen.height * 0.95f, 0f);
        for (int i = 0; i < 9; i++) Tap(corner);
        Assert.Equal("FishCollectionScene", Application.loadedLevelName);
        Tap(corner);
        Assert.True(game.Run(() => Application.loadedLevelName == "UnderTheSea" && UnderTheSea.instance != null));
        UnderTheSea sea = UnderTheSea.instance;

        Vector3 centre = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        float x = sea.m_playerFish.transform.position.x;
        Input.Press(centre);
        PlayerLoop.Frame();
        Input.Press(centre + new Vector3(Screen.width * 0.2f, 0f, 0f));
        game.Run(() => false, 1.2);
        Input.Release();
        Assert.True(sea.m_playerFish.transform.position.x > x);
        Assert.Equal("00:01", sea.m_textTime.Text);
        Assert.False(sea.m_gameOver);
        bool gold = false;
        foreach (Transform t in UTS_ItemMgr.instance.transform) gold |= t.gameObject.active && t.GetComponent<UTS_ItemControl>() != null;
        Assert.True(gold);

        UnityPlayer.Tap(LobbySteps.Button(sea, "Button Close"), "Close");
        Assert.True(game.Run(() => Application.loadedLevelName == "FishCollectionScene"));
        Assert.True(LobbySteps.Lobby(game));
    }
}
