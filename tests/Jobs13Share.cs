using UnityEngine;
using Xunit;

// Issue 13: sharing a screenshot (L7): the aquarium's SNS button, PopupFacebook, CaramelController.FeedImage.
[Collection("game")]
public class Jobs13Share
{
    readonly GameSession game;
    public Jobs13Share(GameSession game) { this.game = game; game.Ready(); }

    // The aquarium's SNS button captures the screen into PopupFacebook (here opened from the lobby as the
    // aquarium's capture does it, AquariumScene.rdp); its Facebook button feeds it, which first signs in to
    // Facebook through the platform; the platform cancels the sign-in, so the feed ends (SocialNetworkCancelled)
    // and the popup stays open; X closes it.
    [Fact]
    public void TheScreenshotGoesToTheFeedWhoseCancelledSignInKeepsThePopup()
    {
        Assert.True(Jobs13.Lobby(game));
        Texture2D texture = new Texture2D(Screen.width, Screen.height);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        texture.Apply();
        PopupFacebook.GetInstance().SetImage(Jobs13.Find<GameMainScene>().transform, Camera.mainCamera, texture);
        PopupFacebook share = PopupFacebook.GetInstance();
        game.Run(() => false, 0.1);
        share.SendMessage("OnBtnFacebook");
        Assert.NotNull(Caramel.instance.GetFlavor("Loading.Social"));
        Assert.True(game.Run(() => Caramel.instance.GetFlavor("Loading.Social") == null));
        Assert.Equal(Caramel.Error.SocialNetworkCancelled, Caramel.instance.error);
        Assert.True(PopupFacebook.IsExist());
        share.SendMessage("OnBtnX");
        Assert.False(PopupFacebook.IsExist());
        Assert.True(Jobs13.Lobby(game));
    }
}
