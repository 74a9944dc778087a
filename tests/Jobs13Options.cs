using UnityEngine;
using Xunit;

// Issue 13: options (L1), sound (L2) and links (L8), from the lobby.
[Collection("game")]
public class Jobs13Options
{
    readonly GameSession game;
    public Jobs13Options(GameSession game) { this.game = game; game.Ready(); }

    // PopupOption's switches are saved in PlayerPrefs; Logout leaves the lobby, logs out and goes to the logo,
    // whose set-up reads the options back (GameGlobal.LoadOption); the next start sets the music's volume by them.
    [Fact]
    public void TheSwitchesAreSavedAndLogoutGoesToTheLogoWhichReadsThemBack()
    {
        Assert.True(Jobs13.Download(game));
        PopupOption popup = Jobs13.Options(game);
        popup.m_btnBgm.SetValue(false);
        popup.OnBtnBgm();
        popup.m_btnEff.SetValue(false);
        popup.OnBtnEff();
        Assert.Equal("False", PlayerPrefs.GetString("OptionBgSound"));
        Assert.Equal("False", PlayerPrefs.GetString("OptionEffectSound"));
        Assert.Equal(0f, GameObject.Find("fish_main_bg").GetComponent<AudioSource>().volume);
        // the phone has no vibration: the switch shows off and takes no taps
        Assert.False(popup.m_btnVib.GetValue());
        Assert.False(popup.m_btnVib.controlIsEnabled);

        GameGlobal.optionBgSound = GameGlobal.optionEffectSound = true;
        popup.OnInputEx(new GameObject("POP Button Logout"));
        Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene"));
        Assert.False(NetFish.instance.IsLogin());
        Assert.Null(Jobs13.Find<PopupOption>());
        Assert.False(GameGlobal.optionBgSound);
        Assert.False(GameGlobal.optionEffectSound);

        Assert.True(Jobs13.Download(game));
        Assert.True(NetFish.instance.IsLogin());
        Assert.Equal(0f, GameObject.Find("fish_main_bg").GetComponent<AudioSource>().volume);
        popup = Jobs13.Options(game);
        Assert.False(popup.m_btnBgm.GetValue());
        popup.m_btnBgm.SetValue(true);
        popup.OnBtnBgm();
        popup.m_btnEff.SetValue(true);
        popup.OnBtnEff();
        Assert.Equal(1f, GameObject.Find("fish_main_bg").GetComponent<AudioSource>().volume);
        popup.SendMessage("OnBtnX");
        Assert.Equal("True", PlayerPrefs.GetString("OptionBgSound"));
    }

    // Each scene plays its music (the lobby's from the downloaded pack, the collection's after it), one at a time,
    // and the effects the code asks for at the effects' volume.
    [Fact]
    public void EachScenePlaysItsMusicAndTheEffectsPlayAtTheirVolume()
    {
        Assert.True(Jobs13.Download(game));
        AudioSource music = GameObject.Find("fish_main_bg").GetComponent<AudioSource>();
        Assert.True(music.loop);
        Assert.Equal(GameGlobal.optionBgSound ? 1f : 0f, music.volume);

        Jobs13.Tap("PGMT Button Collection");
        Assert.True(game.Run(() => Application.loadedLevelName == "FishCollectionScene" && GameObject.Find("fish_aquarium") != null));
        Assert.Null(GameObject.Find("fish_main_bg"));

        Assert.True(Jobs13.Lobby(game));
        Assert.NotNull(GameObject.Find("fish_main_bg"));
        Assert.Null(GameObject.Find("fish_aquarium"));
        PopupOption popup = Jobs13.Options(game);
        popup.SendMessage("OnBtnX");
        GameObject effect = GameObject.Find("fish_popup_close");
        Assert.NotNull(effect);
        Assert.False(effect.GetComponent<AudioSource>().loop);
        Assert.Equal(SoundManager.volumeEffect, effect.GetComponent<AudioSource>().volume);
        Assert.Null(Jobs13.Find<PopupOption>());
    }

    static readonly System.Collections.Generic.List<string> _log = new System.Collections.Generic.List<string>();
    static bool _logging;

    // PGMT "Cafe" opens the cafe's address (the engine only logs it); the lobby stays.
    [Fact]
    public void TheCafeButtonOpensTheCafeAddress()
    {
        Assert.True(Jobs13.Lobby(game));
        if (!_logging) { _logging = true; Application.RegisterLogCallback((m, s, t) => { lock (_log) _log.Add(m); }); }
        lock (_log) _log.Clear();
        Jobs13.Tap("PGMT Button Cafe");
        lock (_log) Assert.Contains("Application.OpenURL: http://cafe.example/", _log);
        Assert.True(Jobs13.Lobby(game));
    }
}
