using System;
using System.Linq;
using UnityEngine;
using XDR;
using Xunit;

// Issue 10: the keepnet (J9), aquariums (J10), fish sets (J11), the pets' pickups (J12) and the
// rare-fish market (J13), each driven from its screen against the server stand-in.
static class Jobs10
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

    // Money the player has earned elsewhere, on the server and for the player.
    public static void Earn(GameSession game, long gold, long cash)
    {
        GameServer.Member p = Me(game);
        lock (game.server.game)
        {
            p.info.llGameMoney += gold;
            p.info.llCashMoney += cash;
            GameGlobal.me.MoneySet(p.info.llGameMoney, p.info.llCashMoney);
        }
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

    public static void Tap(MonoBehaviourEx screen, string button) { screen.OnInputEx(new GameObject(button)); }

    // closes the shop popups a refused purchase opened
    public static void CloseShops()
    {
        if (PopupGold.IsExist()) PopupGold.DelInstance();
        if (PopupCash.IsExist()) PopupCash.DelInstance();
        if (PopupLogin.IsExist()) PopupLogin.DelInstance();
    }
}

[Collection("game")]
public class Jobs10KeepnetTests : IDisposable
{
    readonly GameSession game;
    public Jobs10KeepnetTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { Jobs10.Lobby(game); }

    // The keepnet from the lobby's menu, its first fish selected.
    KeepnetScene Open()
    {
        Jobs11.Lobby(game);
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
        Jobs10.CatchFish(game, 1);
        Jobs10.CatchFish(game, 2);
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
        Assert.DoesNotContain(GameGlobal.me.m_userInfo.lstFishTank, f => f.llFishSeq == first.llFishSeq);

        UnityPlayer.Tap(scene.m_buttonSellAll, "Sell All");
        Assert.True(game.Run(() => PopupSellFishAll.IsExist(), 5));
        UnityPlayer.Tap(PopupSellFishAll.GetInstance().m_buttonSellAll, "Sell All");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == 0, 10));
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney > gold + price);
        Assert.Empty(Jobs10.Me(game).info.lstFishTank);
    }

    // Release (Release, then the box's Release): the fish goes and its type's release reward (bait) comes.
    [Fact]
    public void ReleasesAFishForBait()
    {
        Jobs10.CatchFish(game, 1);
        KeepnetScene scene = Open();
        long seq = GameGlobal.me.m_userInfo.lstFishTank.First.Value.llFishSeq;
        int bait = GameGlobal.me.FindItem(Jobs10.Me(game).items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount;

        UnityPlayer.Tap(scene.m_buttonRelease, "Release");
        Assert.True(game.Run(() => PopupBasicM.IsExist(), 5));
        UnityPlayer.Tap(PopupBasicM.GetInstance().m_buttonLeft, "Release");
        Assert.True(game.Run(() => !GameGlobal.me.m_userInfo.lstFishTank.Any(f => f.llFishSeq == seq), 10));
        Assert.Equal(bait + 50, GameGlobal.me.FindItem(Jobs10.Me(game).items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount);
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
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.CatchFish(game, 2);
        KeepnetScene scene = Open();
        _FishTankFishInfo fish = GameGlobal.me.m_userInfo.lstFishTank.First.Value;

        Move(scene);
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, fish.llFishSeq) != null, 10));
        Assert.DoesNotContain(GameGlobal.me.m_userInfo.lstFishTank, f => f.llFishSeq == fish.llFishSeq);

        // the mistake: an aquarium with every slot taken
        _FISHING_AquariumInfo server = Jobs10.Me(game).info.listAquarium.First(a => a.llItemSeq == aquarium);
        int size = server.nAquariumSize;
        lock (game.server.game) server.nAquariumSize = server.lstAquariumFishInfo.Count;
        try
        {
            Jobs10.CatchFish(game, 1);
            Jobs10.Lobby(game);
            scene = Open();
            long seq = GameGlobal.me.m_userInfo.lstFishTank.First.Value.llFishSeq;
            Move(scene);
            Assert.True(game.Run(() => UnityEngine.Object.FindObjectOfType(typeof(PopupMsg)) != null, 10));
            Assert.Contains(GameGlobal.me.m_userInfo.lstFishTank, f => f.llFishSeq == seq);
            Assert.Contains(Jobs10.Me(game).info.lstFishTank, f => f.llFishSeq == seq);
        }
        finally { lock (game.server.game) server.nAquariumSize = size; }
    }

    // More slots (the expand row, PASE OK, paid in gold).
    [Fact]
    public void BuysMoreSlotsWithGold()
    {
        Jobs10.Earn(game, 3000, 0);
        KeepnetScene scene = Open();
        int size = GameGlobal.me.m_userInfo.nFishTankSize;
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        scene.SendMessage("BuySlot");
        Jobs10.Tap(scene, "PASE OK");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nFishTankSize == size + 5, 10));
        Assert.Equal(gold - 3000, GameGlobal.me.m_userInfo.llGameMoney);
    }
}

[Collection("game")]
public class Jobs10AquariumTests : IDisposable
{
    readonly GameSession game;
    public Jobs10AquariumTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { Jobs10.Lobby(game); }

    AquariumScene Open(long aquarium)
    {
        // the aquarium's art comes with the update download, as after the logo scene
        if (DownloadManager.dwScript == null || !DownloadManager.dwScript.downloadCompleted)
        {
            Jobs9.Downloader(game);
            Jobs10.Lobby(game);
        }
        AquariumScene scene = Jobs10.Load<AquariumScene>(game, "AquariumScene");
        Assert.True(game.Run(() => scene.CurrentUser != null, 10));
        scene.LoadBackground(aquarium);
        Assert.True(game.Run(() => scene.CurrentAquarium != null && scene.CurrentAquarium.nDelay > 0, 10), Jobs10.Tail(game));
        return scene;
    }

    AquariumItem Item(long idOrSeq)
    {
        AquariumItem item = new GameObject("AquariumItem").AddComponent<AquariumItem>();
        item.aquariumIdOrSeq = idOrSeq;
        return item;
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

    long Buy(AquariumScene scene)
    {
        int count = GameGlobal.me.m_userInfo.listAquarium.Count;
        Item(1711002).OnButtonBuy();
        Jobs10.Tap(scene, "PAT Buy");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.listAquarium.Count == count + 1, 10));
        return GameGlobal.me.m_userInfo.listAquarium.Last.Value.llItemSeq;
    }

    void Sell(AquariumScene scene, long aquarium)
    {
        Item(aquarium).OnButtonSell();
        Jobs10.Tap(scene, "PAT Sell");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumInfoBySeq(aquarium) == null, 10));
    }

    // Buy a Coral Aquarium with gold (PAT Buy: BuyAquarium, then the AquariumInfo push), then sell it (PAT Sell) for its refund.
    [Fact]
    public void BuysAnAquariumAndSellsIt()
    {
        Jobs10.Earn(game, 4000, 0);
        AquariumScene scene = Open(Jobs10.FirstAquarium());
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        long seq = Buy(scene);
        Assert.Equal(1711002, GameGlobal.me.m_userInfo.listAquarium.Last.Value.llAquariumItemId);
        Assert.Equal(4, GameGlobal.me.m_userInfo.listAquarium.Last.Value.nAquariumSize);
        Assert.Equal(gold - 4000, GameGlobal.me.m_userInfo.llGameMoney);

        Sell(scene, seq);
        Assert.Equal(gold - 2000, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Null(Jobs10.Me(game).info.listAquarium.FirstOrDefault(a => a.llItemSeq == seq));
    }

    // The mistake: gold short of the price. The code opens the gold shop and sends nothing.
    [Fact]
    public void BuyingWithoutEnoughGoldOpensTheGoldShop()
    {
        AquariumScene scene = Open(Jobs10.FirstAquarium());
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        Jobs10.Earn(game, -gold, 0);
        try
        {
            int count = GameGlobal.me.m_userInfo.listAquarium.Count;
            Item(1711002).OnButtonBuy();
            Jobs10.Tap(scene, "PAT Buy");
            Assert.True(game.Run(() => PopupGold.IsExist() || PopupLogin.IsExist(), 5));
            game.Run(() => false, 0.5);
            Assert.Equal(count, Jobs10.Me(game).info.listAquarium.Count);
        }
        finally { Jobs10.Earn(game, gold, 0); Jobs10.CloseShops(); }
    }

    // A fish sold (its row, Sell, OK), one made the profile fish (Set, Set), one released for bait (Release, Release).
    [Fact]
    public void SellsReleasesAndFavoursFish()
    {
        long aquarium = Jobs10.EmptyAquarium(game);
        long sold = Jobs10.AquariumFish(game, aquarium, 1), favourite = Jobs10.AquariumFish(game, aquarium, 2), released = Jobs10.AquariumFish(game, aquarium, 1);
        AquariumScene scene = Open(aquarium);
        long gold = GameGlobal.me.m_userInfo.llGameMoney;

        Select(scene, sold);
        UnityPlayer.Tap(scene.fishPanel.buttonSell, "Sell");
        Assert.True(game.Run(() => PopupAquariumSell.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumSell.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, sold) == null, 10));
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney >= gold + 101);

        Select(scene, favourite);
        UnityPlayer.Tap(scene.fishPanel.buttonSetDelegate, "Set");
        Assert.True(game.Run(() => PopupAquariumSetCancel.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumSetCancel.GetInstance().buttonSet, "Set");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llFishSeq == favourite, 10));
        Assert.Equal(2, GameGlobal.me.m_userInfo.nFishType);

        Select(scene, released);
        UnityPlayer.Tap(scene.fishPanel.buttonRelease, "Release");
        Assert.True(game.Run(() => PopupBasicM.IsExist(), 5));
        UnityPlayer.Tap(PopupBasicM.GetInstance().m_buttonLeft, "Release");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, released) == null, 10));
        Assert.Null(Jobs10.OnServer(game, aquarium).lstAquariumFishInfo.FirstOrDefault(f => f.llFishSeq == released));
    }

    // A fish moved from a second aquarium to the first (its row, Move, then the first aquarium's Select in the list).
    [Fact]
    public void MovesAFishBetweenAquariums()
    {
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.Earn(game, 4000, 0);
        AquariumScene scene = Open(aquarium);
        long second = Buy(scene);
        long fish = Jobs10.AquariumFish(game, second, 2);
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
            Assert.NotNull(Jobs10.OnServer(game, aquarium).lstAquariumFishInfo.FirstOrDefault(f => f.llFishSeq == fish));
        }
        finally { Sell(scene, second); }
    }

    // One more slot (the fish list's Expand, then OK, paid in gold), a new name (PopupAquariumMore), the representative aquarium.
    [Fact]
    public void AddsASlotRenamesAndMakesItRepresentative()
    {
        long aquarium = Jobs10.FirstAquarium();
        AquariumScene scene = Open(aquarium);
        _FISHING_AquariumInfo ai = GameGlobal.me.GetAquariumInfoBySeq(aquarium);
        if (ai.nAquariumSize >= 10) lock (game.server.game) Jobs10.OnServer(game, aquarium).nAquariumSize = ai.nAquariumSize = 5;
        int size = ai.nAquariumSize;
        Jobs10.Earn(game, ai.llAddSlotPrcGameMoney, 0);
        long gold = GameGlobal.me.m_userInfo.llGameMoney, price = ai.llAddSlotPrcGameMoney;

        UIScrollListEx list = scene.fishListPanel.listFish;
        Assert.True(game.Run(() => list.Count > 0, 5));
        UIListItemEx expand = Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as UIListItemEx).First(r => r != null && r.spriteText != null && r.spriteText.Text.StartsWith("Expand by"));
        UnityPlayer.Tap(expand.transform.Find("Button SlotExtend").GetComponent<UIButtonScaleEx>(), "Expand");
        Assert.True(game.Run(() => PopupAquariumSlotExtend.IsExist(), 5));
        UnityPlayer.Tap(PopupAquariumSlotExtend.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => ai.nAquariumSize == size + 1, 10));
        Assert.Equal(gold - price, GameGlobal.me.m_userInfo.llGameMoney);

        Item(aquarium).OnButtonMore();
        PopupAquariumMore more = PopupAquariumMore.GetInstance();
        more.textFieldName.Text = "Reef Tank";
        more.OnCommitName();
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumNickName(aquarium) == "Reef Tank", 10));

        lock (game.server.game) Jobs10.Me(game).info.llProfileAquariumItemSeq = GameGlobal.me.m_userInfo.llProfileAquariumItemSeq = 0;
        more.SetDelegateState(false);
        more.OnButtonSetDelegate();
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llProfileAquariumItemSeq == aquarium, 10));
        PopupAquariumMore.DelInstance();
    }

    // Coins produced over time (the aquarium's production as it opens), collected from the production panel.
    [Fact]
    public void ProducesCoinsAndCollectsThem()
    {
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.AquariumFish(game, aquarium, 1, 2);
        AquariumScene scene = Open(aquarium);
        float perMinute = GameConst.GetProductionRatioWeightedBySizeGrade(10, 2) * 60 / 3600f;
        Assert.True(game.Run(() => Math.Abs(scene.CurrentAquarium.fProduceValue - perMinute) < 0.001f, 10));

        int perHour = GameConst.GetProductionRatioWeightedBySizeGrade(10, 2);
        game.Run(() => false, 0.2);
        lock (game.server.game) game.server.game.aquaTime[(Jobs10.Me(game).no, aquarium)] -= TimeSpan.FromHours(10);   // ten hours later
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        scene.SendGetAquariumStackPoint();
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llGameMoney >= gold + 10 * perHour, 10));
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney <= gold + 10 * perHour + 1);
        Assert.True(Jobs10.OnServer(game, aquarium).dStackedValue < 1);
    }

    // A complete fish set (Sea Bream + Mackerel in the Small Aquarium) produces its reward: an hour after it
    // started, its row's Complete (the fish-set badge, then the set's row) brings the bait and the set starts again.
    [Fact]
    public void FishSetProducesItsRewardWhenDone()
    {
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.AquariumFish(game, aquarium, 1);
        Jobs10.AquariumFish(game, aquarium, 2);
        AquariumScene scene = Open(aquarium);
        Func<_FISHING_Aquarium_ProduceInfo> set = () => AquariumSetData.GetProduceInfo().FirstOrDefault(i => i.llAquariumSeq == aquarium && i.nMastId == 1);
        Assert.True(game.Run(() => set() != null && set().bSetCollection, 10));
        GameServer.Member p = Jobs10.Me(game);
        Func<int> bait = () => GameGlobal.me.FindItem(p.items.First(i => i.llItemId == 511001).llItemSeq).m_item.nRemainCount;
        int before = bait();

        lock (game.server.game) game.server.game.setStart[(p.no, aquarium, 1)] -= 3600;   // an hour later
        NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquarium);
        Assert.True(game.Run(() => !scene.fishSetPanel.buttonFishSetComplete.IsHidden(), 10));   // the badge says complete
        UnityPlayer.Tap(scene.fishSetPanel.buttonFishSetComplete, "Fish Sets");
        Assert.True(game.Run(() => PopupAquariumFishSet.IsExist() && PopupAquariumFishSet.GetInstance().listFishSet.Count > 0, 5));
        UIScrollListEx rows = PopupAquariumFishSet.GetInstance().listFishSet;
        AquariumFishSetListItem row = Enumerable.Range(0, rows.Count).Select(i => rows.GetItem(i) as AquariumFishSetListItem).First(r => r != null && r.mastInfo.nId == 1);
        Assert.True(game.Run(() => !row.buttonComplete.IsHidden(), 5));
        UnityPlayer.Tap(row.buttonComplete, "Complete");
        Assert.True(game.Run(() => bait() == before + 50, 10));
        NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquarium);
        Assert.True(game.Run(() => set().llProduceSec < 60, 10));
    }

    // Buy a Clownfish in the rare-fish market (picked in the list, then PABF OK), paid in cash, into the aquarium on screen.
    [Fact]
    public void BuysARareFishWithCash()
    {
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.Earn(game, 0, 10);
        AquariumScene scene = Open(aquarium);
        long cash = GameGlobal.me.m_userInfo.llCashMoney;
        UnityPlayer.Tap(RareFish(scene, 4), "Clownfish");
        Assert.True(game.Run(() => PopupAquariumBuyFish.IsExist(), 5));
        Assert.Equal(4, PopupAquariumBuyFish.GetInstance().fishType);
        UnityPlayer.Tap(PopupAquariumBuyFish.GetInstance().buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.listAquarium.First.Value.lstAquariumFishInfo.Any(f => f.fishInfo.nFishType == 4), 10));
        Assert.Equal(cash - 10, GameGlobal.me.m_userInfo.llCashMoney);
        Assert.Contains(Jobs10.OnServer(game, aquarium).lstAquariumFishInfo, f => f.fishInfo.nFishType == 4);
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
        long aquarium = Jobs10.EmptyAquarium(game);
        AquariumScene scene = Open(aquarium);
        RareFishListItem grouper = RareFish(scene, 3);
        long cash = GameGlobal.me.m_userInfo.llCashMoney;
        Assert.True(cash < 900);

        UnityPlayer.Tap(grouper, "Giant Grouper");
        Assert.True(game.Run(() => PopupCash.IsExist() || PopupLogin.IsExist(), 5));
        Assert.False(PopupAquariumBuyFish.IsExist());
        Assert.Empty(Jobs10.OnServer(game, aquarium).lstAquariumFishInfo);
        Assert.Equal(cash, GameGlobal.me.m_userInfo.llCashMoney);
        Jobs10.CloseShops();
    }
}

[Collection("game")]
public class Jobs10PetTests : IDisposable
{
    readonly GameSession game;
    public Jobs10PetTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { Jobs10.Lobby(game); }

    // A pet of the item master bought in the store (its row in the Acc/Pet tab, Buy, OK) and
    // worn from My Bag (Wear, then OK: worn, it is bound to the player), as it follows the player in the lobby.
    T Wear<T>(long id) where T : Pet
    {
        Jobs9.Downloader(game);   // the pets' models come with the update download
        Jobs11.Back(game);
        Jobs11.Earn(game, ItemData.Get(id).llSaleGameMoney, 0);
        Jobs11.Buy(game, id);
        GameItem bought = null;
        Assert.True(game.Run(() => (bought = GameGlobal.me.m_itemListGeneral.FirstOrDefault(i => i.GetID() == id)) != null, 10));
        Jobs11.MyBag(game, bought);
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonWear, "Wear");
        Assert.Equal(PopupItemOKCancel.Type.GwiSok, PopupItemOKCancel.GetInstance().m_type);
        UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.FindItem_Slot(bought.GetSeq()) != null, 10));
        ITEM_SLOT slot = GameGlobal.me.GetSlot(ITEM_SLOT.PET_1)?.GetSeq() == bought.GetSeq() ? ITEM_SLOT.PET_1 : ITEM_SLOT.PET_2;
        Assert.Equal(bought.GetSeq(), GameGlobal.me.GetSlot(slot).GetSeq());
        lock (game.server.game) Assert.Equal((int)slot, Jobs10.Me(game).items.First(i => i.llItemSeq == bought.GetSeq()).nEqipSlot);
        Jobs11.Back(game);
        Player avatar = PackAvatar.instance.m_playerAvatar;
        return Assert.IsType<T>(slot == ITEM_SLOT.PET_1 ? avatar.m_pet : avatar.m_petSecond);
    }

    // Pinky worn: the aquarium fills up (AquariumManager's timer raises GoldFull), Pinky shows it, and the
    // finger on Pinky collects every aquarium's coins.
    [Fact]
    public void PinkyCollectsTheCoinsOfFullAquariums()
    {
        Pinky pinky = Wear<Pinky>(2711001);
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.AquariumFish(game, aquarium, 3, 4);
        _FISHING_AquariumInfo server = Jobs10.OnServer(game, aquarium);
        lock (game.server.game) { server.dStackedValue = server.llProduceMax - 0.001; game.server.game.aquaTime[(Jobs10.Me(game).no, aquarium)] = DateTime.Now; }   // a moment from full
        NetFish.instance.Send_AquariumProduceInfo(aquarium);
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
        PetAquaSetPickup pet = Wear<PetAquaSetPickup>(2711002);
        long aquarium = Jobs10.EmptyAquarium(game);
        Jobs10.AquariumFish(game, aquarium, 1);
        Jobs10.AquariumFish(game, aquarium, 2);
        GameServer.Member p = Jobs10.Me(game);
        NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquarium);
        Assert.True(game.Run(() => AquariumSetData.GetProduceInfo().Any(i => i.llAquariumSeq == aquarium && i.bSetCollection), 10));
        lock (game.server.game) game.server.game.setStart[(p.no, aquarium, 1)] -= 3600;   // an hour later
        NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquarium);
        Assert.True(game.Run(() => pet.m_state == PetState.eAquaSetDone, 25));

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
