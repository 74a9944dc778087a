using Xunit;

// The strings of the update pack.
[Collection("game")]
public class StringsTests
{
    readonly GameSession game;
    public StringsTests(GameSession game) { this.game = game; game.Ready(); }

    // The start from the logo (which resets the strings), the update download, then the lobby's set-up loads
    // "strings" from the downloaded pack (StringBundle.LoadStrings); a missing key gives an empty string.
    [Fact]
    public void TheLobbyLoadsTheStringsOfTheUpdatePack()
    {
        Assert.True(LobbySteps.FromTheLogo(game));
        StringBundle strings = StringBundle.GetInstance();
        Assert.Equal("3", strings.GetString("Loading_Tip_Count"));
        Assert.Equal("Tap the float when it sinks to hook the fish.", strings.GetString("Loading_Tip01"));
        Assert.Equal("Bigger rods land bigger fish.\nUpgrade yours in the store.", strings.GetString("Loading_Tip02"));
        Assert.Equal("Old Marlin", strings.GetString("npc_name2"));
        Assert.Equal("", strings.GetString("Loading_Tip04"));
    }
}
