using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

// The lobby that tests begin and end at, and the steps a player takes on the way.
static class LobbySteps
{
    // the lobby shown at GameMainScene (after the start, or back from another scene)
    public static bool Lobby(GameSession game, double seconds = 30)
    {
        if (Application.loadedLevelName != "GameMainScene") Application.LoadLevel("GameMainScene");
        return game.Run(() => Application.loadedLevelName == "GameMainScene" && NetFish.instance != null && NetFish.instance.IsGameMainLoaded()
            && PackGameMainTop.IsExist(), seconds);
    }

    public static void Load(GameSession game, string scene)
    {
        Application.LoadLevel(scene);
        game.Run(() => Application.loadedLevelName == scene, 5);
    }

    // the update download begun at DownloadScene, through to the lobby
    public static bool Download(GameSession game)
    {
        Load(game, "DownloadScene");
        return game.Run(() => Application.loadedLevelName == "GameMainScene", 30) && Lobby(game);
    }

    // the start as the logo scene leaves it: its set-up, then the download and the lobby
    public static bool FromTheLogo(GameSession game)
    {
        Load(game, "LogoRatingScene");
        game.Run(() => false, 0.1);
        return Download(game);
    }

    public static T Find<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

    // the lobby's "Option" button
    public static PopupOption Options(GameSession game)
    {
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnOption, "Option");
        game.Run(() => false, 0.1);
        return PopupOption.GetInstance();
    }

    // a button that the prefab or scene holds under the object, by its name
    public static UIButton Button(Component on, string name) { return on.transform.Find(name).GetComponent<UIButton>(); }

    // the player scrolls the list until the row shows (the list hides the rows outside its view)
    public static void ScrollTo(UIScrollListEx list, UIListItemEx row)
    {
        for (int i = 0; i <= 20 && row.IsHidden(); i++) list.ScrollListTo(i / 20f);
    }

    // a port of 127.0.0.1 where nothing listens
    public static int ClosedPort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
