using System;
using System.Linq;
using UnityEngine;
using XDR;
using Xunit;

// The keepnet, aquariums, fish sets, the pets' pickups and the
// rare-fish market, each driven from its screen against the server stand-in.
static class AquariumSteps
{
    public static GameServer.Member Me(GameSession game)
    {
        Assert.True(game.ToLobby(), Tail(game));
        return game.server.game.Find((long)GameGlobal.me.m_user._number);
    }

    public static string Tail(GameSession game) { string t = game.Printed; return t.Substring(Math.Max(0, t.Length - 4000)); }

    // A fish as the fishing job leaves it: in the server's keepnet and in the player's.
    public static _FishTankFishInfo CatchFish(GameSession game, int type, int grade = 1)
    {
        GameServer.Member p = Me(game);
        var fish = new _FishTankFishInfo { fishInfo = new _CatchedFishInfo { nFisheryId = 101, nFishType = type, nRareRatio = 1, fSize = 30f, nBaitItem = 511001, nSalePrice = 100 + type, nFishSizeGrade = grade } };
        lock (game.server.game)
        {
            fish.llFishSeq = ++p.seq;
            p.info.lstFishTank.AddLast(fish);
        }
        GameGlobal.me.m_userInfo.lstFishTank.AddLast(GameServer.Game.Copy(fish));
        return fish;
    }

    // A fish already in an aquarium (as the keepnet's move leaves it), on the server and for the player.
    public static long AquariumFish(GameSession game, long aquarium, int type, int grade = 1)
    {
        GameServer.Member p = Me(game);
        var fish = new _FishTankFishInfo { fishInfo = new _CatchedFishInfo { nFisheryId = 101, nFishType = type, nRareRatio = 1, fSize = 30f, nBaitItem = 511001, nSalePrice = 100 + type, nFishSizeGrade = grade } };
        lock (game.server.game)
        {
            fish.llFishSeq = ++p.seq;
            p.info.listAquarium.First(a => a.llItemSeq == aquarium).lstAquariumFishInfo.AddLast(fish);
        }
        GameGlobal.me.AddAquariumFish(aquarium, GameServer.Game.Copy(fish));
        return fish.llFishSeq;
    }

    // An aquarium holding no fish, on the server and for the player.
    public static long EmptyAquarium(GameSession game)
    {
        GameServer.Member p = Me(game);
        long seq = FirstAquarium();
        lock (game.server.game)
        {
            p.info.listAquarium.First.Value.lstAquariumFishInfo.Clear();
            foreach (var set in game.server.game.setStart.Keys.Where(k => k.Item1 == p.no && k.Item2 == seq).ToList()) game.server.game.setStart.Remove(set);
        }
        GameGlobal.me.m_userInfo.listAquarium.First.Value.lstAquariumFishInfo.Clear();
        return seq;
    }

    // A keepnet's fish moved into the first aquarium by taps (the lobby's menu, Keepnet, the fish's row, Move, the aquarium's
    // Select); the game then asks for that aquarium's production and fish sets.
    public static void MoveToAquarium(GameSession game, _FishTankFishInfo fish)
    {
        StoreSteps.Lobby(game);
        Assert.True(game.Run(() => PackGameMainTop.IsExist() && !PopupLoading.IsExist(), 10));   // a lobby still being built
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnMenu, "Menu");
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnKeepnet, "Keepnet");
        KeepnetScene scene = null;
        UIListItemEx row = null;
        Assert.True(game.Run(() => (scene = (KeepnetScene)UnityEngine.Object.FindObjectOfType(typeof(KeepnetScene))) != null
            && (row = Enumerable.Range(0, scene.m_listFish.Count).Select(i => scene.m_listFish.GetItem(i) as UIListItemEx).FirstOrDefault(r => r?.data is _FishTankFishInfo f && f.llFishSeq == fish.llFishSeq)) != null, 10));
        LobbySteps.ScrollTo(scene.m_listFish, row);
        Assert.True(UnityPlayer.Tap(row, "fish " + fish.llFishSeq));
        UnityPlayer.Tap(scene.m_buttonMove, "Move");
        Assert.True(game.Run(() => PackAquariumListSelect.IsExist() && PackAquariumListSelect.GetInstance().aquariumScrollList.Count > 0, 5));
        UnityPlayer.Tap(PackAquariumListSelect.GetInstance().aquariumScrollList.GetItem(0).GetItem(0).buttonView, "Select");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(FirstAquarium(), fish.llFishSeq) != null, 10));
    }

    public static _FISHING_AquariumInfo OnServer(GameSession game, long aquarium) { return Me(game).info.listAquarium.First(a => a.llItemSeq == aquarium); }

    public static long FirstAquarium() { return GameGlobal.me.m_userInfo.listAquarium.First.Value.llItemSeq; }

    public static T Load<T>(GameSession game, string scene) where T : UnityEngine.Object
    {
        T before = (T)UnityEngine.Object.FindObjectOfType(typeof(T)), script = null;
        Application.LoadLevel(scene);
        Assert.True(game.Run(() => (script = (T)UnityEngine.Object.FindObjectOfType(typeof(T))) != null && script != before, 10));
        return script;
    }

    public static void Lobby(GameSession game)
    {
        KeepnetScene.m_bPopup = true;
        Application.LoadLevel("GameMainScene");
        game.Run(() => UnityEngine.Object.FindObjectOfType(typeof(GameMainScene)) != null, 10);
        game.Run(() => false, 0.5);   // its start-up done
    }

    // closes the shop popups a refused purchase opened
    public static void CloseShops()
    {
        if (PopupGold.IsExist()) PopupGold.DelInstance();
        if (PopupCash.IsExist()) PopupCash.DelInstance();
        if (PopupLogin.IsExist()) PopupLogin.DelInstance();
    }
}

[Collection("game")]
public class KeepnetTests : IDisposable
{
    readonly GameSession game;
    public KeepnetTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { AquariumSteps.Lobby(game); }

    // The keepnet from the lobby's menu, its first fish selected.
    KeepnetScene Open()
    {
        StoreSteps.Lobby(game);
        Assert.True(game.Run(() => PackGameMainTop.IsExist() && !PopupLoading.IsExist(), 10));   // a lobby still being built
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnMenu, "Menu");
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnKeepnet, "Keepnet");
        KeepnetScene scene = null;
        Assert.True(game.Run(() => (scene = (KeepnetScene)UnityEngine.Object.FindObjectOfType(typeof(KeepnetScene))) != null && scene.m_myOneDay != null && scene.m_listFish.Count > 0, 10));
        return scene;
    }

    // Sell one fish (Sell, then Sell in its popup), then everything (Sell All, then Sell All): the server pays
    // each fish's price and the keepnet and gold are replaced by its answer.
    [Fact]
    public void SellsOneFishAndThenAll()
    {
        AquariumSteps.CatchFish(game, 1);
        AquariumSteps.CatchFish(game, 2);
        KeepnetScene scene = Open();
        var tank = GameGlobal.me.m_userInfo.lstFishTank;
        _FishTankFishInfo first = tank.First.Value;
        long gold = GameGlobal.me.m_userInfo.llGameMoney, price = first.fishInfo.nSalePrice * (first.fishInfo.nFishType == scene.m_myOneDay.nFishType ? 100 + scene.m_myOneDay.nFishAddValueRatio : 100) / 100;
        int count = tank.Count;

        UnityPlayer.Tap(scene.m_buttonSell, "Sell");
        Assert.True(game.Run(() => PopupSellFish.IsExist(), 5));
        UnityPlayer.Tap(PopupSellFish.GetInstance().m_buttonSell, "Sell");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == count - 1, 10));
        Assert.Equal(gold + price, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Equal(0.3f, PackMoney.instance.m_goldParticle.startDelay); // the gold rise played the particle
        Assert.DoesNotContain(GameGlobal.me.m_userInfo.lstFishTank, f => f.llFishSeq == first.llFishSeq);

        UnityPlayer.Tap(scene.m_buttonSellAll, "Sell All");
        Assert.True(game.Run(() => PopupSellFishAll.IsExist(), 5));
        UnityPlayer.Tap(PopupSellFishAll.GetInstance().m_buttonSellAll, "Sell All");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == 0, 10));
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney > gold + price);
        Assert.Empty(AquariumSteps.Me(game).info.lstFishTank);
    }

    // Release (Release, then the box's Release): the fish goes and its type's release reward (bait) comes.
    [Fact]
    public void ReleasesAFishForBait()
    {
        AquariumSteps.CatchFish(game, 1);
        KeepnetScene scene = Open();
        long seq = GameGlobal.me.m_userInfo.lstFishTank.First.Value.llFishSeq;
        int bait = GameGlobal.me.FindItem(AquariumSteps.Me(game).items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount;

        UnityPlayer.Tap(scene.m_buttonRelease, "Release");
        Assert.True(game.Run(() => PopupBasicM.IsExist(), 5));
        UnityPlayer.Tap(PopupBasicM.GetInstance().m_buttonLeft, "Release");
        Assert.True(game.Run(() => !GameGlobal.me.m_userInfo.lstFishTank.Any(f => f.llFishSeq == seq), 10));
        Assert.Equal(bait + 50, GameGlobal.me.FindItem(AquariumSteps.Me(game).items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount);
    }

    // Move (Move, then the aquarium's Select in the picker), then the same into a full aquarium: refused.
    void Move(KeepnetScene scene)
    {
        UnityPlayer.Tap(scene.m_buttonMove, "Move");
        Assert.True(game.Run(() => PackAquariumListSelect.IsExist() && PackAquariumListSelect.GetInstance().aquariumScrollList.Count > 0, 5));
        UnityPlayer.Tap(PackAquariumListSelect.GetInstance().aquariumScrollList.GetItem(0).GetItem(0).buttonView, "Select");
    }

    [Fact]
    public void MovesAFishToTheAquariumButNotIntoAFullOne()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        AquariumSteps.CatchFish(game, 2);
        KeepnetScene scene = Open();
        _FishTankFishInfo fish = GameGlobal.me.m_userInfo.lstFishTank.First.Value;

        Move(scene);
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, fish.llFishSeq) != null, 10));
        Assert.DoesNotContain(GameGlobal.me.m_userInfo.lstFishTank, f => f.llFishSeq == fish.llFishSeq);

        // the mistake: an aquarium with every slot taken
        _FISHING_AquariumInfo server = AquariumSteps.Me(game).info.listAquarium.First(a => a.llItemSeq == aquarium);
        int size = server.nAquariumSize;
        lock (game.server.game) server.nAquariumSize = server.lstAquariumFishInfo.Count;
        try
        {
            AquariumSteps.CatchFish(game, 1);
            AquariumSteps.Lobby(game);
            scene = Open();
            long seq = GameGlobal.me.m_userInfo.lstFishTank.First.Value.llFishSeq;
            Move(scene);
            Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType(typeof(PopupMsg)) != null, 10));
            Assert.Contains(GameGlobal.me.m_userInfo.lstFishTank, f => f.llFishSeq == seq);
            Assert.Contains(AquariumSteps.Me(game).info.lstFishTank, f => f.llFishSeq == seq);
        }
        finally { lock (game.server.game) server.nAquariumSize = size; }
    }

    // More slots (the expand row, then OK, paid in gold), then its "Purchase complete." closed by a tap on its box: the 3D
    // view is back, and a fish's row is picked and sold (Sell, then Sell in its popup).
    [Fact]
    public void BuysMoreSlotsWithGold()
    {
        StoreSteps.Earn(game, 3000, 0);
        _FishTankFishInfo fish = AquariumSteps.CatchFish(game, 1);
        KeepnetScene scene = Open();
        Assert.False(PopupAquariumSlotExtend.IsExist());
        int size = GameGlobal.me.m_userInfo.nFishTankSize;
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        UIListItemEx expand = Enumerable.Range(0, scene.m_listFish.Count).Select(i => scene.m_listFish.GetItem(i) as UIListItemEx).First(r => r?.data is _FishTankFishInfo f && f.llFishSeq == -1);
        LobbySteps.ScrollTo(scene.m_listFish, expand);
        Assert.True(UnityPlayer.Tap(expand, "Expand"));
        Assert.True(game.Run(() => PopupAquariumSlotExtend.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumSlotExtend.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nFishTankSize == size + 5, 10));
        Assert.Equal(gold - 3000, GameGlobal.me.m_userInfo.llGameMoney);

        // the message over the keepnet (its 3D view off), closed by its box: the view back and the popup collider released
        PopupMsg msg = null;
        Assert.True(game.Run(() => (msg = LobbyScreens.Find<PopupMsg>()) != null && msg.m_bottomMsg.Text == "Purchase complete.", 5));
        Assert.False(scene.m_camera3D.gameObject.activeInHierarchy);
        Assert.True(UnityPlayer.Tap(LobbySteps.Button(msg, "BG"), "BG"));
        Assert.True(game.Run(() => LobbyScreens.Find<PopupMsg>() == null, 5));
        Assert.True(scene.m_camera3D.gameObject.activeInHierarchy);
        Assert.Equal(WorldMapSteps.Field<float>(scene, "m_fColliderDepthRelease"), scene.m_popupCollider.transform.localPosition.z);
        // then the fish's row in the list rebuilt with the new slots, Sell, then Sell in its popup
        UIListItemEx row = null;
        Assert.True(game.Run(() => scene.m_listFish.Count >= GameGlobal.me.m_userInfo.nFishTankSize && (row = Enumerable.Range(0, scene.m_listFish.Count).Select(i => scene.m_listFish.GetItem(i) as UIListItemEx).FirstOrDefault(r => r?.data is _FishTankFishInfo f && f.llFishSeq == fish.llFishSeq)) != null, 10));
        LobbySteps.ScrollTo(scene.m_listFish, row);
        Assert.True(UnityPlayer.Tap(row, "fish " + fish.llFishSeq));
        UnityPlayer.Tap(scene.m_buttonSell, "Sell");
        Assert.True(game.Run(() => PopupSellFish.IsExist(), 5));
        UnityPlayer.Tap(PopupSellFish.GetInstance().m_buttonSell, "Sell");
        Assert.True(game.Run(() => !GameGlobal.me.m_userInfo.lstFishTank.Any(f => f.llFishSeq == fish.llFishSeq), 10));
    }
}

[Collection("game")]
public class AquariumTests : IDisposable
{
    readonly GameSession game;
    public AquariumTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { AquariumSteps.Lobby(game); }

    AquariumScene Open(long aquarium)
    {
        // the aquarium's art comes with the update download, as after the logo scene
        if (DownloadManager.dwScript == null || !DownloadManager.dwScript.downloadCompleted)
        {
            WorldMapSteps.Downloader(game);
            AquariumSteps.Lobby(game);
        }
        AquariumScene before = AquariumScene.Instance, scene = null;
        StoreSteps.Lobby(game);
        UnityPlayer.Tap(PackGameMainMenu.instance.m_buttonAquarium, "Aquarium");
        Assert.True(game.Run(() => (scene = AquariumScene.Instance) != null && scene != before && scene.CurrentUser != null && scene.aquariumList.IsShow, 10), AquariumSteps.Tail(game));   // it opens on the list
        Assert.True(UnityPlayer.Tap(Slot(scene, scene.aquariumList.aquariumScrollList, aquarium).buttonView, "View"));
        Assert.True(game.Run(() => scene.currentAquariumSeq == aquarium && scene.CurrentAquarium.nDelay > 0, 10), AquariumSteps.Tail(game));
        return scene;
    }

    // An aquarium's slot (by its seq, or an aquarium item's id in the Buy list) on a page of the aquarium list (its button).
    AquariumItem Slot(AquariumScene scene, AquariumScrollList list, long idOrSeq)
    {
        AquariumList aquariums = scene.aquariumList;
        if (!aquariums.IsShow) Assert.True(UnityPlayer.Tap(scene.buttonAquariumList, "Aquarium List"));
        else if (aquariums.CurrentMode != AquariumList.Mode.View) Assert.True(UnityPlayer.Tap(aquariums.buttonClose, "Close"));   // back from Buy or Sell
        // the list's Buy or Sell once it shows them
        if (list == aquariums.aquariumScrollListBuy) Assert.True(game.Run(() => !aquariums.buttonBuy.IsHidden() && UnityPlayer.Tap(aquariums.buttonBuy, "Buy"), 5));
        if (list == aquariums.aquariumScrollListSell) Assert.True(game.Run(() => !aquariums.buttonSell.IsHidden() && UnityPlayer.Tap(aquariums.buttonSell, "Sell"), 5));
        AquariumItem slot = null;
        Assert.True(game.Run(() => (slot = Enumerable.Range(0, list.Count).SelectMany(i => list.GetItem(i).aquariumItems).FirstOrDefault(a => a.aquariumIdOrSeq == idOrSeq && a.gameObject.activeInHierarchy)) != null, 5));
        return slot;
    }

    // A fish picked in the aquarium's fish list: its row tapped.
    void Select(AquariumScene scene, long fishSeq)
    {
        UIScrollListEx list = scene.fishListPanel.listFish;
        Assert.True(game.Run(() => list.Count > 0, 5));
        UIListItemEx row = Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as UIListItemEx).First(r => r != null && r.data is _FishTankFishInfo f && f.llFishSeq == fishSeq);
        UnityPlayer.Tap(row, "fish " + fishSeq);
        Assert.True(game.Run(() => scene.fishListPanel.GetSelectedFishSequence() == fishSeq && scene.fishPanel.gameObject.activeInHierarchy, 5));
        game.Run(() => false, 0.2);   // the fish shown, as a player looks before tapping
    }

    // A Small Aquarium's Buy in the list's Buy page (the Coral one wants level 2), then Buy in its popup.
    void TapBuy(AquariumScene scene)
    {
        Assert.True(UnityPlayer.Tap(Slot(scene, scene.aquariumList.aquariumScrollListBuy, 1711001).buttonBuy, "Small Aquarium"));
        Assert.True(game.Run(() => PopupAquariumTrade.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumTrade.GetInstance().buttonBuy, "Buy");
    }

    long Buy(AquariumScene scene)
    {
        int count = GameGlobal.me.m_userInfo.listAquarium.Count;
        TapBuy(scene);
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.listAquarium.Count == count + 1, 10));
        return GameGlobal.me.m_userInfo.listAquarium.Last.Value.llItemSeq;
    }

    void Sell(AquariumScene scene, long aquarium)
    {
        Assert.True(UnityPlayer.Tap(Slot(scene, scene.aquariumList.aquariumScrollListSell, aquarium).buttonSell, "Sell"));
        Assert.True(game.Run(() => PopupAquariumTrade.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumTrade.GetInstance().buttonSell, "Sell");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumInfoBySeq(aquarium) == null, 10));
    }

    // Buy a Small Aquarium with gold (the list, Buy, its Buy, then Buy), then sell it (the list, Sell, its Sell, then Sell) for its refund.
    [Fact]
    public void BuysAnAquariumAndSellsIt()
    {
        StoreSteps.Earn(game, 5000, 0);
        AquariumScene scene = Open(AquariumSteps.FirstAquarium());
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        long seq = Buy(scene);
        Assert.Equal(1711001, GameGlobal.me.m_userInfo.listAquarium.Last.Value.llAquariumItemId);
        Assert.Equal(5, GameGlobal.me.m_userInfo.listAquarium.Last.Value.nAquariumSize);
        Assert.Equal(gold - 5000, GameGlobal.me.m_userInfo.llGameMoney);

        Sell(scene, seq);
        Assert.Equal(gold - 2500, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Null(AquariumSteps.Me(game).info.listAquarium.FirstOrDefault(a => a.llItemSeq == seq));
    }

    // The mistake: gold short of the price. The code opens the gold shop and sends nothing.
    [Fact]
    public void BuyingWithoutEnoughGoldOpensTheGoldShop()
    {
        AquariumScene scene = Open(AquariumSteps.FirstAquarium());
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        StoreSteps.Earn(game, -gold, 0);
        try
        {
            int count = GameGlobal.me.m_userInfo.listAquarium.Count;
            TapBuy(scene);
            Assert.True(game.Run(() => PopupGold.IsExist() || PopupLogin.IsExist(), 5));
            game.Run(() => false, 0.5);
            Assert.Equal(count, AquariumSteps.Me(game).info.listAquarium.Count);
        }
        finally { StoreSteps.Earn(game, gold, 0); AquariumSteps.CloseShops(); }
    }

    // A fish sold (its row, Sell, OK), one made the profile fish (Set, Set) and then another in its place, one released for bait (Release, Release).
    [Fact]
    public void SellsReleasesAndFavoursFish()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        long sold = AquariumSteps.AquariumFish(game, aquarium, 1), favourite = AquariumSteps.AquariumFish(game, aquarium, 2), released = AquariumSteps.AquariumFish(game, aquarium, 1);
        AquariumScene scene = Open(aquarium);
        long gold = GameGlobal.me.m_userInfo.llGameMoney;

        Select(scene, sold);
        UnityPlayer.Tap(scene.fishPanel.buttonSell, "Sell");
        Assert.True(game.Run(() => PopupAquariumSell.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumSell.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, sold) == null, 10));
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney >= gold + 101);

        foreach (long fish in new[] { released, favourite })   // a profile fish, then a second one in its place
        {
            Select(scene, fish);
            UnityPlayer.Tap(scene.fishPanel.buttonSetDelegate, "Set");
            Assert.True(game.Run(() => PopupAquariumSetCancel.IsExist(), 5));
            UnityPlayer.Tap(PopupAquariumSetCancel.GetInstance().buttonSet, "Set");
            Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llFishSeq == fish, 10));
        }
        Assert.Equal(2, GameGlobal.me.m_userInfo.nFishType);

        Select(scene, released);
        UnityPlayer.Tap(scene.fishPanel.buttonRelease, "Release");
        Assert.True(game.Run(() => PopupBasicM.IsExist(), 5));
        UnityPlayer.Tap(PopupBasicM.GetInstance().m_buttonLeft, "Release");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, released) == null, 10));
        Assert.Null(AquariumSteps.OnServer(game, aquarium).lstAquariumFishInfo.FirstOrDefault(f => f.llFishSeq == released));
    }

    // A fish moved from a second aquarium to the first (its row, Move, then the first aquarium's Select in the list).
    [Fact]
    public void MovesAFishBetweenAquariums()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        StoreSteps.Earn(game, 5000, 0);
        AquariumScene scene = Open(aquarium);
        long second = Buy(scene);
        long fish = AquariumSteps.AquariumFish(game, second, 2);
        try
        {
            scene = Open(second);
            Select(scene, fish);
            UnityPlayer.Tap(scene.fishPanel.buttonMove, "Move");
            Assert.True(game.Run(() => scene.aquariumList.IsShow && scene.aquariumList.aquariumScrollList.Count > 0, 5));
            AquariumItem first = scene.aquariumList.aquariumScrollList.GetItem(0).GetItem(0);
            Assert.Equal(aquarium, first.aquariumIdOrSeq);
            UnityPlayer.Tap(first.buttonView, "Select");
            Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, fish) != null, 10));
            Assert.Null(GameGlobal.me.GetAquariumFish(second, fish));
            Assert.NotNull(AquariumSteps.OnServer(game, aquarium).lstAquariumFishInfo.FirstOrDefault(f => f.llFishSeq == fish));
        }
        finally { Sell(scene, second); }
    }

    // One more slot (the fish list's Expand, then OK, paid in gold; the done message's OK), a new name and the favourite aquarium
    // (its slot's More in the list: Change, the name, Favorite, then the popup's close); the name is still shown after Logout and the next start.
    [Fact]
    public void AddsASlotRenamesAndMakesItRepresentative()
    {
        long aquarium = AquariumSteps.FirstAquarium();
        AquariumScene scene = Open(aquarium);
        _FISHING_AquariumInfo ai = GameGlobal.me.GetAquariumInfoBySeq(aquarium);
        if (ai.nAquariumSize >= 10) lock (game.server.game) AquariumSteps.OnServer(game, aquarium).nAquariumSize = ai.nAquariumSize = 5;
        int size = ai.nAquariumSize;
        StoreSteps.Earn(game, ai.llAddSlotPrcGameMoney, 0);
        long gold = GameGlobal.me.m_userInfo.llGameMoney, price = ai.llAddSlotPrcGameMoney;

        UIScrollListEx list = scene.fishListPanel.listFish;
        Assert.True(game.Run(() => list.Count > 0, 5));
        UIListItemEx expand = Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as UIListItemEx).First(r => r != null && r.spriteText != null && r.spriteText.Text.StartsWith("Expand by"));
        UnityPlayer.Tap(expand.transform.Find("Button SlotExtend").GetComponent<UIButtonScaleEx>(), "Expand");
        Assert.True(game.Run(() => PopupAquariumSlotExtend.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumSlotExtend.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => ai.nAquariumSize == size + 1 && PopupAquariumOK.IsExist(), 10));   // "Slot expansion ... complete."
        Assert.Equal(gold - price, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.True(UnityPlayer.Tap(PopupAquariumOK.GetInstance().buttonOK, "OK"));
        Assert.True(game.Run(() => !PopupAquariumOK.IsExist(), 2));

        lock (game.server.game) AquariumSteps.Me(game).info.llProfileAquariumItemSeq = GameGlobal.me.m_userInfo.llProfileAquariumItemSeq = 0;
        UnityPlayer.Tap(Slot(scene, scene.aquariumList.aquariumScrollList, aquarium).buttonMore, "More");
        Assert.True(game.Run(() => PopupAquariumMore.IsExist(), 5));
        PopupAquariumMore more = PopupAquariumMore.GetInstance();
        UnityPlayer.Tap(more.buttonChange, "Change");
        UnityPlayer.Tap(more.textFieldName, "name");
        // the phone's keyboard the field opened: the player types the name and presses Done
        var keyboard = typeof(UIManager).GetField("keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        UnityPlayer.Type((TouchScreenKeyboard)keyboard.GetValue(UIManager.instance), "Reef Tank");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumNickName(aquarium) == "Reef Tank", 10));

        UnityPlayer.Tap(more.buttonSetDelegate, "Favorite");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llProfileAquariumItemSeq == aquarium, 10));
        Assert.True(UnityPlayer.Tap(LobbySteps.Button(more, "Button Close"), "Close"));
        Assert.True(game.Run(() => !PopupAquariumMore.IsExist(), 2));

        // Logout (the lobby's Option), then the next start
        Assert.True(LobbySteps.Lobby(game));
        UnityPlayer.Tap(LobbySteps.Button(LobbySteps.Options(game), "POP Button Logout"), "Logout");
        Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene"));
        Assert.True(LobbySteps.Download(game));
        scene = Open(aquarium);
        Assert.Equal("Reef Tank", Slot(scene, scene.aquariumList.aquariumScrollList, aquarium).textName.Text);
    }

    // Coins produced over time (the aquarium's production as it opens), collected from the production panel's Collect.
    [Fact]
    public void ProducesCoinsAndCollectsThem()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        AquariumSteps.AquariumFish(game, aquarium, 1, 2);
        AquariumScene scene = Open(aquarium);
        float perMinute = GameConst.GetProductionRatioWeightedBySizeGrade(10, 2) * 60 / 3600f;
        Assert.True(game.Run(() => Math.Abs(scene.CurrentAquarium.fProduceValue - perMinute) < 0.001f, 10));

        int perHour = GameConst.GetProductionRatioWeightedBySizeGrade(10, 2);
        game.Run(() => false, 0.2);
        lock (game.server.game) game.server.game.aquaTime[(AquariumSteps.Me(game).no, aquarium)] -= TimeSpan.FromHours(10);   // ten hours later
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        scene = Open(aquarium);   // the aquarium left and opened again
        Assert.True(game.Run(() => scene.CurrentAquarium.dStackedValue >= 10 * perHour, 10));
        Assert.True(game.Run(() => UnityPlayer.Tap(scene.productionPanel.buttonCollect, "Collect"), 5));
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llGameMoney >= gold + 10 * perHour, 10));
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney <= gold + 10 * perHour + 1);
        Assert.True(AquariumSteps.OnServer(game, aquarium).dStackedValue < 1);
    }

    // A complete fish set (Sea Bream + Mackerel in the Small Aquarium) produces its reward: an hour after it
    // started, its row's Complete (the fish-set badge, then the set's row) brings the bait and the set starts again;
    // the message's OK and the sets' close close them.
    [Fact]
    public void FishSetProducesItsRewardWhenDone()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        AquariumSteps.AquariumFish(game, aquarium, 1);
        AquariumSteps.AquariumFish(game, aquarium, 2);
        AquariumScene scene = Open(aquarium);
        Func<_FISHING_Aquarium_ProduceInfo> set = () => AquariumSetData.GetProduceInfo().FirstOrDefault(i => i.llAquariumSeq == aquarium && i.nMastId == 1);
        Assert.True(game.Run(() => set() != null && set().bSetCollection, 10));
        GameServer.Member p = AquariumSteps.Me(game);
        Func<int> bait = () => GameGlobal.me.FindItem(p.items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount;
        int before = bait();

        lock (game.server.game) game.server.game.setStart[(p.no, aquarium, 1)] -= 3600;   // an hour later
        scene = Open(aquarium);   // the aquarium left and opened again
        Assert.True(game.Run(() => !scene.fishSetPanel.buttonFishSetComplete.IsHidden(), 10));   // the badge says complete
        UnityPlayer.Tap(scene.fishSetPanel.buttonFishSetComplete, "Fish Sets");
        Assert.True(game.Run(() => PopupAquariumFishSet.IsExist() && PopupAquariumFishSet.GetInstance().listFishSet.Count > 0, 5));
        UIScrollListEx rows = PopupAquariumFishSet.GetInstance().listFishSet;
        AquariumFishSetListItem row = Enumerable.Range(0, rows.Count).Select(i => rows.GetItem(i) as AquariumFishSetListItem).First(r => r != null && r.mastInfo.nId == 1);
        Assert.True(game.Run(() => !row.buttonComplete.IsHidden(), 5));
        UnityPlayer.Tap(row.buttonComplete, "Complete");
        Assert.True(game.Run(() => bait() == before + 50 && PopupAquariumOK.IsExist(), 10));   // "Your item has been sent."
        Assert.True(UnityPlayer.Tap(PopupAquariumOK.GetInstance().buttonOK, "OK"));
        Assert.True(game.Run(() => !PopupAquariumOK.IsExist(), 2));
        Assert.True(UnityPlayer.Tap(PopupAquariumFishSet.GetInstance().buttonClose, "Close"));
        Assert.True(game.Run(() => !PopupAquariumFishSet.IsExist(), 2));
        Assert.True(game.Run(() => set().llProduceSec < 60, 10));   // the claim's refresh: the set starts again
    }

    // Buy a Clownfish in the rare-fish market (its row's Buy, then PABF OK), paid in cash, into the aquarium on screen.
    [Fact]
    public void BuysARareFishWithCash()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        StoreSteps.Earn(game, 0, 10);
        AquariumScene scene = Open(aquarium);
        long cash = GameGlobal.me.m_userInfo.llCashMoney;
        UnityPlayer.Tap(RareFish(scene, 4).buttonBuy, "Clownfish's Buy");
        Assert.True(game.Run(() => PopupAquariumBuyFish.IsExist(), 5));
        Assert.Equal(4, PopupAquariumBuyFish.GetInstance().fishType);
        UnityPlayer.Tap(PopupAquariumBuyFish.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.listAquarium.First.Value.lstAquariumFishInfo.Any(f => f.fishInfo.nFishType == 4), 10));
        Assert.Equal(cash - 10, GameGlobal.me.m_userInfo.llCashMoney);
        Assert.Contains(AquariumSteps.OnServer(game, aquarium).lstAquariumFishInfo, f => f.fishInfo.nFishType == 4);
    }

    // The rare-fish market (its button) and a fish's row there.
    RareFishListItem RareFish(AquariumScene scene, int type)
    {
        UnityPlayer.Tap(scene.buttonRareFishMarket, "Rare Fish Market");
        UIScrollListEx list = scene.rareFishMarket.rareFishList;
        RareFishListItem row = null;
        Assert.True(game.Run(() => (row = Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as RareFishListItem).FirstOrDefault(r => r != null && r.fishType == type)) != null, 10));
        return row;
    }

    // The mistake: a rare fish (the Giant Grouper, 900 cash) picked in the market with too little cash.
    // The code opens the cash shop and nothing is bought.
    [Fact]
    public void PickingARareFishWithoutEnoughCashOpensTheCashShop()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        AquariumScene scene = Open(aquarium);
        RareFishListItem grouper = RareFish(scene, 3);
        long cash = GameGlobal.me.m_userInfo.llCashMoney;
        Assert.True(cash < 900);

        UnityPlayer.Tap(grouper, "Giant Grouper");
        Assert.True(game.Run(() => PopupCash.IsExist() || PopupLogin.IsExist(), 5));
        Assert.False(PopupAquariumBuyFish.IsExist());
        Assert.Empty(AquariumSteps.OnServer(game, aquarium).lstAquariumFishInfo);
        Assert.Equal(cash, GameGlobal.me.m_userInfo.llCashMoney);
        AquariumSteps.CloseShops();
    }
}

[Collection("game")]
public class PetTests : IDisposable
{
    readonly GameSession game;
    public PetTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { AquariumSteps.Lobby(game); }

    // A pet of the item master bought in the store (its row in the Acc/Pet tab, Buy, OK) and
    // worn from My Bag (Wear, then OK: worn, it is bound to the player), as it follows the player in the lobby.
    T Wear<T>(long id) where T : Pet
    {
        WorldMapSteps.Downloader(game);   // the pets' models come with the update download
        StoreSteps.Back(game);
        StoreSteps.Earn(game, ItemData.Get(id).llSaleGameMoney, 0);
        StoreSteps.Buy(game, id);
        GameItem bought = null;
        Assert.True(game.Run(() => (bought = GameGlobal.me.m_itemListGeneral.FirstOrDefault(i => i.GetID() == id)) != null, 10));
        StoreSteps.MyBag(game, bought);
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonWear, "Wear");
        Assert.Equal(PopupItemOKCancel.Type.GwiSok, PopupItemOKCancel.GetInstance().m_type);
        UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.FindItem_Slot(bought.GetSeq()) != null, 10));
        ITEM_SLOT slot = GameGlobal.me.GetSlot(ITEM_SLOT.PET_1)?.GetSeq() == bought.GetSeq() ? ITEM_SLOT.PET_1 : ITEM_SLOT.PET_2;
        Assert.Equal(bought.GetSeq(), GameGlobal.me.GetSlot(slot).GetSeq());
        lock (game.server.game) Assert.Equal((int)slot, AquariumSteps.Me(game).items.First(i => i.llItemSeq == bought.GetSeq()).nEqipSlot);
        StoreSteps.Back(game);
        Player avatar = PackAvatar.instance.m_playerAvatar;
        return Assert.IsType<T>(slot == ITEM_SLOT.PET_1 ? avatar.m_pet : avatar.m_petSecond);
    }

    // Pinky worn: the aquarium fills up (AquariumManager's timer raises GoldFull), Pinky shows it, and the
    // finger on Pinky collects every aquarium's coins.
    [Fact]
    public void PinkyCollectsTheCoinsOfFullAquariums()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        _FISHING_AquariumInfo server = AquariumSteps.OnServer(game, aquarium);
        lock (game.server.game) { server.dStackedValue = server.llProduceMax - 0.001; game.server.game.aquaTime[(AquariumSteps.Me(game).no, aquarium)] = DateTime.Now; }   // a moment from full
        AquariumSteps.MoveToAquarium(game, AquariumSteps.CatchFish(game, 3, 4));
        Pinky pinky = Wear<Pinky>(2711001);
        // GoldFull comes from the timer set for the moment it fills (or from the 20-second check)
        Assert.True(game.Run(() => pinky.m_state == PetState.eMaxGold, 25));

        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        UnityPlayer.Press(pinky.GetComponent<Collider>());
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llGameMoney >= gold + server.llProduceMax - 1, 10));
        UnityPlayer.Release();
        Assert.Equal(0, GameGlobal.me.GetAquariumInfoBySeq(aquarium).dStackedValue);
        lock (game.server.game) Assert.True(server.dStackedValue < 1);
        Assert.False(AquariumManager.GetInstance().CheckAquariumGoldFull(false));
    }

    // Kkunyang (the set pet) worn: a fish set done producing raises SetCollectionCompleted, Kkunyang shows it,
    // and the finger on Kkunyang picks up every finished set's reward.
    [Fact]
    public void SetPetPicksUpFinishedSets()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        AquariumSteps.AquariumFish(game, aquarium, 1);
        GameServer.Member p = AquariumSteps.Me(game);
        long now = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        lock (game.server.game) game.server.game.setStart[(p.no, aquarium, 1)] = now - 3600 + 30;   // its hour of production all but run: it ends 30 seconds on
        AquariumSteps.MoveToAquarium(game, AquariumSteps.CatchFish(game, 2));   // the set complete: the game asks for its production
        Assert.True(game.Run(() => AquariumSetData.GetProduceInfo().Any(i => i.llAquariumSeq == aquarium && i.bSetCollection && i.llProduceSec < 3600), 10));   // not done yet
        PetAquaSetPickup pet = Wear<PetAquaSetPickup>(2711002);
        // AquariumManager's timer, set for the set's end, raises SetCollectionCompleted as the player waits
        Assert.True(game.Run(() => pet.m_state == PetState.eAquaSetDone, 45));

        Func<int> bait = () => GameGlobal.me.FindItem(p.items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount;
        int before = bait();
        UnityPlayer.Press(pet.GetComponent<Collider>());
        Assert.True(game.Run(() => bait() == before + 50, 10));
        UnityPlayer.Release();
        Assert.False(GameGlobal.m_isPetFailItemPickup);
        Assert.False(AquariumManager.GetInstance().CheckAquariumSetCollectionCompleted(false));
        if (PopupSetCollectionFull.IsExist()) PopupSetCollectionFull.DelInstance();
    }
}
