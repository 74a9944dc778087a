using UnityEngine;
using Xunit;

// Options, sound and links, from the lobby.
[Collection("game")]
public class OptionsTests
{
    readonly GameSession game;
    public OptionsTests(GameSession game) { this.game = game; game.Ready(); }

    // A tap on PopupOption's switches (the lobby's Option) flips them and saves them in PlayerPrefs; the phone has
    // no vibration, so that switch takes no taps. Logout leaves the lobby, logs out and goes to the logo, whose
    // set-up reads the options back (GameGlobal.LoadOption); the next start sets the music's volume by them.
    [Fact]
    public void TheSwitchesAreSavedAndLogoutGoesToTheLogoWhichReadsThemBack()
    {
        Assert.True(LobbySteps.Download(game));
        GameGlobal.optionBgSound = GameGlobal.optionEffectSound = true;
        PopupOption popup = LobbySteps.Options(game);
        UnityPlayer.Tap(popup.m_btnBgm, "BGM");
        UnityPlayer.Tap(popup.m_btnEff, "SFX");
        UnityPlayer.Tap(popup.m_btnVib, "Vibrate");
        Assert.True(game.Run(() => PlayerPrefs.GetString("OptionEffectSound") == "False"));
        Assert.Equal("False", PlayerPrefs.GetString("OptionBgSound"));
        Assert.Equal(0f, GameObject.Find("fish_main_bg").GetComponent<AudioSource>().volume);
        Assert.False(popup.m_btnVib.GetValue());

        GameGlobal.optionBgSound = GameGlobal.optionEffectSound = true;
        UnityPlayer.Tap(LobbySteps.Button(popup, "POP Button Logout"), "Logout");
        Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene"));
        Assert.False(NetFish.instance.IsLogin());
        Assert.Null(LobbySteps.Find<PopupOption>());
        Assert.False(GameGlobal.optionBgSound);
        Assert.False(GameGlobal.optionEffectSound);

        Assert.True(LobbySteps.Download(game));
        Assert.True(NetFish.instance.IsLogin());
        Assert.Equal(0f, GameObject.Find("fish_main_bg").GetComponent<AudioSource>().volume);
        popup = LobbySteps.Options(game);
        Assert.False(popup.m_btnBgm.GetValue());
        UnityPlayer.Tap(popup.m_btnBgm, "BGM");
        UnityPlayer.Tap(popup.m_btnEff, "SFX");
        Assert.True(game.Run(() => GameObject.Find("fish_main_bg").GetComponent<AudioSource>().volume == 1f));
        UnityPlayer.Tap(LobbySteps.Button(popup, "POP Button X"), "X");
        Assert.True(game.Run(() => LobbySteps.Find<PopupOption>() == null));
        Assert.Equal("True", PlayerPrefs.GetString("OptionBgSound"));
    }

    // Each scene plays its music (the lobby's from the downloaded pack, the collection's after it), one at a time,
    // and the effects the code asks for at the effects' volume.
    [Fact]
    public void EachScenePlaysItsMusicAndTheEffectsPlayAtTheirVolume()
    {
        Assert.True(LobbySteps.Download(game));
        AudioSource music = GameObject.Find("fish_main_bg").GetComponent<AudioSource>();
        Assert.True(music.loop);
        Assert.Equal(GameGlobal.optionBgSound ? 1f : 0f, music.volume);

        UnityPlayer.Tap(PackGameMainTop.instance.m_btnCollection, "Collection");
        GameObject effect = GameObject.Find("fish_button");   // the tap's click, until the frame ends
        Assert.False(effect.GetComponent<AudioSource>().loop);
        Assert.Equal(SoundManager.volumeEffect, effect.GetComponent<AudioSource>().volume);
        Assert.True(game.Run(() => Application.loadedLevelName == "FishCollectionScene" && GameObject.Find("fish_aquarium") != null));
        Assert.Null(GameObject.Find("fish_main_bg"));

        Assert.True(LobbySteps.Lobby(game));
        Assert.NotNull(GameObject.Find("fish_main_bg"));
        Assert.Null(GameObject.Find("fish_aquarium"));
    }

    static readonly System.Collections.Generic.List<string> _log = new System.Collections.Generic.List<string>();
    static bool _logging;

    // PGMT "Cafe" opens the cafe's address (the engine only logs it); the lobby stays.
    [Fact]
    public void TheCafeButtonOpensTheCafeAddress()
    {
        Assert.True(LobbySteps.Lobby(game));
        if (!_logging) { _logging = true; Application.RegisterLogCallback((m, s, t) => { lock (_log) _log.Add(m); }); }
        lock (_log) _log.Clear();
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnCafe, "Cafe");
        lock (_log) Assert.Contains("Application.OpenURL: http://cafe.example/", _log);
        Assert.True(LobbySteps.Lobby(game));
    }
}
