using UnityEngine;
using Xunit;

// Sharing a screenshot: the aquarium's SNS button, PopupFacebook, CaramelController.FeedImage.
[Collection("game")]
public class ShareTests
{
    readonly GameSession game;
    public ShareTests(GameSession game) { this.game = game; game.Ready(); }

    // The aquarium's SNS button hides its buttons and captures the screen into PopupFacebook; the popup's Facebook
    // button signs in to the social network and posts the picture. A sign-in the player cancels keeps the popup for
    // X; a post done keeps the picture on the social network's side and closes the popup. Either way the aquarium's
    // buttons come back.
    [Fact]
    public void TheSnsButtonFeedsTheAquariumsScreenshot()
    {
        Assert.True(LobbySteps.Download(game));
        AquariumScene scene = AquariumSteps.Load<AquariumScene>(game, "AquariumScene");
        Assert.True(game.Run(() => scene.CurrentUser != null, 10));
        CaramelActivity.SigninCancels = true;
        try { Share(scene); }
        finally { CaramelActivity.SigninCancels = false; }
        Assert.Equal(Caramel.Error.SocialNetworkCancelled, Caramel.instance.error);
        Assert.True(PopupFacebook.IsExist());
        UnityPlayer.Tap(LobbySteps.Button(PopupFacebook.GetInstance(), "Button X"), "X");
        Assert.True(game.Run(() => !PopupFacebook.IsExist(), 2));
        Assert.False(scene.buttonUIOn.IsHidden() && scene.buttonUIOff.IsHidden());

        Share(scene);
        Assert.True(game.Run(() => !PopupFacebook.IsExist(), 2));
        Assert.Equal(Caramel.Error.None, Caramel.instance.error);
        Assert.Single(game.server.Feeds);
        Assert.False(scene.buttonUIOn.IsHidden() && scene.buttonUIOff.IsHidden());
        Assert.True(LobbySteps.Lobby(game));
    }

    void Share(AquariumScene scene)
    {
        Assert.True(UnityPlayer.Tap(LobbySteps.Button(scene, "Button SNS"), "SNS"));
        Assert.True(game.Run(() => PopupFacebook.IsExist()));
        Assert.True(scene.buttonUIOn.IsHidden() && scene.buttonUIOff.IsHidden());
        game.Run(() => false, 0.1);
        UnityPlayer.Tap(LobbySteps.Button(PopupFacebook.GetInstance(), "Button Facebook"), "Facebook");
        Assert.True(game.Run(() => Caramel.instance.GetFlavor("Loading.Social") != null, 2));
        Assert.True(game.Run(() => Caramel.instance.GetFlavor("Loading.Social") == null));
    }
}
