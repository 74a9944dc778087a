using System.Linq;
using UnityEngine;
using Xunit;

// Fishing at spot 103 from the world map, with the fishery's pack downloaded as the game does.
[Collection("game")]
public class FishingTests : System.IDisposable
{
    readonly GameSession game;
    readonly System.Random random;
    public FishingTests(GameSession game) { this.game = game; game.Ready(); random = WorldMapSteps.Field<System.Random>(game.server.game, "_random"); }
    public void Dispose() { WorldMapSteps.ServerRandom(game, random); Time.timeScale = 1; }

    // World map -> spot 103 -> its download -> GamePlayScene; the cast button tapped (its gauge, then the
    // cast) gets the server's fish, the hook is tapped on the bite, the grab tapped over a note wins the fight,
    // and the landing puts the catch in the fish tank and the fishing log with its experience; the landing's
    // fishing button goes back for a second fish in the same visit, and the second landing's map button leaves for the world map.
    [Fact]
    public void CastFightsAndLandsAFish()
    {
        EnterSpot103();
        _FISHING_UserInfo me = GameGlobal.me.m_userInfo;
        int tank = me.lstFishTank.Count, log = me.lstFishingLogInfo.Count;
        uint level = me.nLevel, ep = me.nEP;
        WorldMapSteps.CastAndHook(game);
        // the first grab takes its damage off the fish's HP: a fish with more HP than that fights on
        float hp = FightingSystemManager.GetInstance().GetFishHP();
        WorldMapSteps.Fight(game, 1);
        float damage = (float)GameManager.GetInstance().m_netGameInfo.fTotalDamage;
        if (hp > damage) Assert.Equal(hp - damage, FightingSystemManager.GetInstance().GetFishHP(), 0.01f);
        WorldMapSteps.Fight(game);

        Assert.True(game.Run(() => me.lstFishTank.Count == tank + 1, 15));
        _CatchedFishInfo caught = me.lstFishTank.Last.Value.fishInfo;
        Assert.Equal(103, caught.nFisheryId);
        Assert.Contains(GUIManager.GetInstance().cashedLandingMsg.nFishId, RegionData.GetFisheryPoint(103).vecFishId);
        Assert.Equal(log + 1, me.lstFishingLogInfo.Count);
        Assert.True(me.nLevel > level || me.nEP > ep);

        // the landing's fishing button: a second fish in the same visit
        Assert.True(game.Run(() => PackLanding.instance != null, 20));
        WorldMapSteps.Landed(game);
        WorldMapSteps.Tap(game, PackLanding.instance.m_buttonFishing, "Fishing");
        WorldMapSteps.CastAndHook(game);
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => me.lstFishTank.Count == tank + 2, 15));
        Assert.True(game.Run(() => PackLanding.instance != null, 20));
        WorldMapSteps.Landed(game);
        WorldMapData.m_lstWorldMapFisheryInfo = new System.Collections.Generic.LinkedList<CYLERIX_FISHING_FisheryInfo>();
        WorldMapSteps.Tap(game, LobbySteps.Button(PackLanding.instance, "Button Map"), "Map");
        Assert.True(game.Run(() => WorldMapSteps.OnMap && WorldMapData.m_lstWorldMapFisheryInfo.Count > 0, 30));
        WorldMapSteps.Lobby(game);
    }

    // A big fish that ran away is offered again (PopupRetryFight); its retry (PRF Button Retry) costs cash,
    // the server hooks the same fish again with one retry less, and the fight starts over and lands it; back at
    // the ready, the slot pack opened shows its twelve slots (the empty pet slot opens My Bag) and its point book counts the spot's fish landed.
    [Fact]
    public void RetryAfterARunAwayFightsTheFishAgain()
    {
        EnterSpot103();
        LoseABigFish();
        GameManager gm = GameManager.GetInstance();
        long cost = gm.m_lRetryCashCost;
        if (GameGlobal.me.MoneyGetCash() < cost) Cash(cost);   // other tests may have spent the cash
        long cash = GameGlobal.me.MoneyGetCash();
        int retries = gm.m_nRemainRetryCount, tank = GameGlobal.me.m_userInfo.lstFishTank.Count;
        Assert.True(retries > 0 && cost > 0);
        WorldMapSteps.Tap(game, PopupRetryFight.GetInstance().m_buttonRetry, "PRF Button Retry");
        Assert.True(game.Run(() => WorldMapSteps.State == eFightingState.Fighting, 20));
        Assert.Equal(cash - cost, GameGlobal.me.MoneyGetCash());
        Assert.Equal(retries - 1, (int)gm.m_nRemainRetryCount);
        // the landing keeps the fish only if the server hooked the one that ran away again
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == tank + 1, 15));

        _FISHING_UserInfo me = GameGlobal.me.m_userInfo;
        // back at the ready, the slot pack's catch count and its point book (tapped twice) count the spot's fish
        // landed there, as the server's log has them; no loading popup stays over the fishery
        Assert.True(game.Run(() => PackLanding.instance != null, 20));
        WorldMapSteps.Landed(game);
        WorldMapSteps.Tap(game, PackLanding.instance.m_buttonFishing, "Fishing");
        Assert.True(game.Run(() => GUIManager.GetInstance().GetState() == eGUIState.eReady, 15));
        _FISHING_FisheryPointMastInfo spot = RegionData.GetFisheryPoint(103);
        int landed = spot.vecFishId.Count(id => me.lstFishingLogInfo.Any(f => f.nFisheryId == 103 && f.nFishType == FishData.GetMaster(id).nFishType));
        Assert.True(landed > 0);
        Assert.EndsWith(landed + "/" + spot.vecFishId.Count + " Fish", PackSlotFighting.instance.m_catchInfoText.Text);
        WorldMapSteps.Tap(game, PackSlotFighting.instance.m_buttonOpen, "PSF Button Open");
        // all twelve slots shown, an empty slot's icon hidden; the empty pet slot opens My Bag at its items, whose close goes back
        PackSlotFighting pack = PackSlotFighting.instance;
        Assert.All(Enumerable.Range(0, 12), i => Assert.True(pack.m_slots[i].activeInHierarchy && pack.m_slots[i].transform.Find("Icon").gameObject.active == (GameGlobal.me.GetSlot(pack.SlotIndexToEnum(i)) != null)));
        Assert.Null(GameGlobal.me.GetSlot(ITEM_SLOT.PET_1));
        WorldMapSteps.Tap(game, pack.m_slots[9].GetComponent<UIButtonEx>(), "PSF Button Slot 9");
        Assert.True(game.Run(() => PackMyBag.IsExist() && PackMyBag.instance.p_listType == PackMyBag.LIST.GENERAL, 5));
        // there (the equip mode) two fingers pinch together, zooming out, then apart again, zooming back in (the
        // stand-in's camera has Unity's 60 degrees, outside the gesture's 5 to 16.5, so the pinches start at 10)
        Camera camera = GameManager.GetInstance().m_touchGesturePlayer.mainCamera;
        var fovs = new System.Collections.Generic.List<float>();
        float fov = camera.fov;
        camera.fov = 10;
        foreach (float apart in new[] { 200f, 100f, 200f })
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(300, 200) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(300 + apart, 200) } };
            PlayerLoop.Frame();
            fovs.Add(camera.fov);
        }
        Input.touches = new Touch[0];
        camera.fov = fov;
        Assert.Equal(new[] { 10f, 15f, 10f }, fovs);
        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonClose, "PTM Button Close");
        Assert.True(game.Run(() => !PackMyBag.IsExist() && PackSlotFighting.instance.m_slots[9].activeInHierarchy, 5));
        UIButton book = PackSlotFighting.instance.transform.Find("Button Point Book").GetComponent<UIButton>();
        WorldMapSteps.Tap(game, book, "Point book");
        WorldMapSteps.Tap(game, book, "Point book");
        Assert.True(game.Run(() => PopupPointCollection.IsExist() && !PopupLoading.IsExist(), 10));
        game.Run(() => false, 1);
        Assert.False(PopupLoading.IsExist());
        Assert.Contains(landed + (new Color(114, 57, 12, 255) / 255).ToString() + "/", PopupPointCollection.GetInstance().m_stCatchedText.Text);
        WorldMapSteps.Leave(game);
    }

    // The mistake: a retry with less cash than it costs opens the cash shop and asks the server nothing.
    // The shop's X closes it; quitting the offer goes back to the ready, where the weather pushed on entry is shown.
    // The fishery's Menu puts up its popup, whose Start Game closes it, and its World Map leaves for the map.
    [Fact]
    public void RetryWithTooLittleCashOpensTheCashShop()
    {
        EnterSpot103();
        LoseABigFish();
        long cash = GameGlobal.me.MoneyGetCash(), cost = GameManager.GetInstance().m_lRetryCashCost;
        try
        {
            Cash(cost - 1);
            int asked = Asked("ReHookingFishToS");
            WorldMapSteps.Tap(game, PopupRetryFight.GetInstance().m_buttonRetry, "PRF Button Retry");
            Assert.True(game.Run(() => PopupCash.IsExist(), 5));
            game.Run(() => false, 1);
            Assert.True(PopupRetryFight.IsExist());
            Assert.Equal(asked, Asked("ReHookingFishToS"));
            Assert.Equal(cost - 1, GameGlobal.me.MoneyGetCash());
        }
        finally { Cash(cash); }
        Assert.True(game.Run(() => PopupCash.m_items != null && PopupCash.GetInstance().m_list.Count > 0, 10));   // the shop shown
        Assert.True(UnityPlayer.Tap(PopupCash.GetInstance().m_btnClose, "PCH Close"));
        Assert.True(game.Run(() => !PopupCash.IsExist(), 5));

        WorldMapSteps.Tap(game, PopupRetryFight.GetInstance().m_buttonClose, "PRF Button Close");
        Assert.True(game.Run(() => GUIManager.GetInstance().GetState() == eGUIState.eReady, 15));
        Assert.Equal(WorldMapSteps.Weather(103), GameState.m_nWeather);
        Assert.Equal((eWeather)WorldMapSteps.Weather(103), WorldMapSteps.Field<eWeather>(EnvironmentManager.GetInstance(), "currWeather"));

        // the fishery's Menu puts up its popup (PopupPlay): Start Game readies the rod and closes the popup; World Map leaves
        GUIManager gui = GUIManager.GetInstance();
        WorldMapSteps.Tap(game, LobbySteps.Button(gui, "Button Menu"), "Menu");
        WorldMapSteps.Tap(game, ((PopupPlay)Object.FindObjectOfType(typeof(PopupPlay))).m_game, "Start Game");
        Assert.True(game.Run(() => Object.FindObjectOfType(typeof(PopupPlay)) == null && gui.GetState() == eGUIState.eReady, 5));
        WorldMapSteps.Tap(game, LobbySteps.Button(gui, "Button Menu"), "Menu");
        WorldMapSteps.Tap(game, ((PopupPlay)Object.FindObjectOfType(typeof(PopupPlay))).m_world, "World Map");
        Assert.True(game.Run(() => WorldMapSteps.OnMap, 30));
        WorldMapSteps.Lobby(game);
    }

    // The catch just landed is released (the landing pack's release button, which the landing's bCanReleaseRecent
    // enables; then the confirm popup's OK): it leaves the fish tank and its release reward (its type's bait)
    // comes, the money unchanged; the reward popup's OK goes back to the ready, where the next cast lands a fish,
    // after which a service pause announced during its fight shows.
    [Fact]
    public void ReleasesTheLastCatchForItsReward()
    {
        EnterSpot103();
        _FISHING_UserInfo me = GameGlobal.me.m_userInfo;
        int tank = me.lstFishTank.Count;
        WorldMapSteps.CastAndHook(game);
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => me.lstFishTank.Count == tank + 1, 15));
        Assert.Equal("1", GUIManager.GetInstance().cashedLandingMsg.mapExtraData["bCanReleaseRecent"]);
        _FishTankFishInfo last = me.lstFishTank.Last.Value;
        long bait = FishData.GetTypeMaster(last.fishInfo.nFishType).vecBait[0], gold = me.llGameMoney, cash = me.llCashMoney;
        int baits = LobbyScreens.Count(bait);

        Assert.True(game.Run(() => PackLanding.instance != null, 15));
        WorldMapSteps.Landed(game);
        Assert.True(game.Run(() => PackLanding.instance.m_buttonReleaseFish.gameObject.activeInHierarchy, 15));
        WorldMapSteps.Tap(game, PackLanding.instance.m_buttonReleaseFish, "Release");
        WorldMapSteps.Tap(game, PopupBasicM.GetInstance().m_buttonLeft, "Release (OK)");
        Assert.True(game.Run(() => me.lstFishTank.Count == tank, 10));
        Assert.DoesNotContain(me.lstFishTank, f => f.llFishSeq == last.llFishSeq);
        Assert.Equal(baits + FishData.GetTypeMaster(last.fishInfo.nFishType).nReleaseType * ItemData.Get(bait).nBuyCount, LobbyScreens.Count(bait));
        Assert.Equal(gold, me.llGameMoney);
        Assert.Equal(cash, me.llCashMoney);
        // the reward's popup: its OK goes on to the next cast
        PopupLanding reward = null;
        Assert.True(game.Run(() => (reward = (PopupLanding)Object.FindObjectOfType(typeof(PopupLanding))) != null, 10));
        WorldMapSteps.Tap(game, reward.m_buttonOK, "PopupLanding Button OK");
        Assert.True(game.Run(() => GUIManager.GetInstance().GetState() == eGUIState.eReady, 15));
        // during that fight the server announces a service pause: the game lands the fish, then shows the announcement,
        // whose OK leaves for the logo
        WorldMapSteps.CastAndHook(game);
        const string pause = "The server pauses for maintenance in 5 minutes.";
        game.server.Pause(pause);
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => me.lstFishTank.Count == tank + 1 && PackLanding.instance != null, 20));
        WorldMapSteps.Landed(game);
        Assert.True(game.Run(() => PopupErrorM.IsExist(), 10));
        Assert.Equal("Announcement", PopupErrorM.GetInstance().m_textTitle.Text);
        Assert.Equal(pause, PopupErrorM.GetInstance().m_textComment.Text);
        LobbyScreens.Tap(PopupErrorM.GetInstance().m_buttonOK);
        Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene", 10));
    }

    // The fishery's top menu opens the keepnet over the fishery: a fish there is released (its row, Release, then Release in its
    // confirm) for its reward and the keepnet stays up, another is moved (its row, Move, then an aquarium's Select in the picker),
    // and the fish just landed is sold there (its row, Sell, then Sell in its popup) for its price; the keepnet's close goes back
    // to the fishery's ready.
    [Fact]
    public void SellsAFishFromTheKeepnetInTheFishery()
    {
        long aquarium = AquariumSteps.EmptyAquarium(game);
        _FishTankFishInfo released = AquariumSteps.CatchFish(game, 1), moved = AquariumSteps.CatchFish(game, 2);
        EnterSpot103();
        _FISHING_UserInfo me = GameGlobal.me.m_userInfo;
        int tank = me.lstFishTank.Count;
        WorldMapSteps.CastAndHook(game);
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => me.lstFishTank.Count == tank + 1 && PackLanding.instance != null, 20));
        WorldMapSteps.Landed(game);
        WorldMapSteps.Tap(game, PackLanding.instance.m_buttonFishing, "Fishing");
        _FishTankFishInfo landed = me.lstFishTank.Last.Value;
        long gold = me.llGameMoney;

        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonKeepnet, "PTM Button Keepnet");
        KeepnetScene keepnet = null;
        System.Func<_FishTankFishInfo, UIListItemEx> row = fish => Enumerable.Range(0, keepnet.m_listFish.Count).Select(i => keepnet.m_listFish.GetItem(i) as UIListItemEx).FirstOrDefault(r => r?.data is _FishTankFishInfo f && f.llFishSeq == fish.llFishSeq);
        System.Action<_FishTankFishInfo> select = fish => { LobbySteps.ScrollTo(keepnet.m_listFish, row(fish)); WorldMapSteps.Tap(game, row(fish), "fish " + fish.llFishSeq); };
        Assert.True(game.Run(() => KeepnetScene.IsExist() && (keepnet = KeepnetScene.GetInstance()).m_myOneDay != null && row(landed) != null, 10));
        long bait = FishData.GetTypeMaster(1).vecBait[0];
        int baits = LobbyScreens.Count(bait);
        select(released);
        WorldMapSteps.Tap(game, keepnet.m_buttonRelease, "Release");
        WorldMapSteps.Tap(game, PopupBasicM.GetInstance().m_buttonLeft, "Release");
        PopupLanding reward = null;
        Assert.True(game.Run(() => !me.lstFishTank.Any(f => f.llFishSeq == released.llFishSeq) && (reward = LobbyScreens.Find<PopupLanding>()) != null, 10));
        Assert.Equal(baits + FishData.GetTypeMaster(1).nReleaseType * ItemData.Get(bait).nBuyCount, LobbyScreens.Count(bait));
        WorldMapSteps.Tap(game, reward.m_buttonOK, "PopupLanding Button OK");
        Assert.True(keepnet.m_listFish.gameObject.activeInHierarchy);
        select(moved);
        WorldMapSteps.Tap(game, keepnet.m_buttonMove, "Move");
        Assert.True(game.Run(() => PackAquariumListSelect.IsExist() && PackAquariumListSelect.GetInstance().aquariumScrollList.Count > 0, 5));
        WorldMapSteps.Tap(game, PackAquariumListSelect.GetInstance().aquariumScrollList.GetItem(0).GetItem(0).buttonView, "Select");
        Assert.True(game.Run(() => GameGlobal.me.GetAquariumFish(aquarium, moved.llFishSeq) != null && !me.lstFishTank.Any(f => f.llFishSeq == moved.llFishSeq), 10));
        Assert.Contains(LobbyScreens.Me(game).info.listAquarium.First(a => a.llItemSeq == aquarium).lstAquariumFishInfo, f => f.llFishSeq == moved.llFishSeq);

        select(landed);
        WorldMapSteps.Tap(game, keepnet.m_buttonSell, "Sell");
        Assert.True(game.Run(() => PopupSellFish.IsExist(), 5));
        WorldMapSteps.Tap(game, PopupSellFish.GetInstance().m_buttonSell, "Sell");
        Assert.True(game.Run(() => !me.lstFishTank.Any(f => f.llFishSeq == landed.llFishSeq) && me.llGameMoney > gold, 10));
        Assert.DoesNotContain(LobbyScreens.Me(game).info.lstFishTank, f => f.llFishSeq == landed.llFishSeq);
        Assert.Equal(LobbyScreens.Me(game).info.llGameMoney, me.llGameMoney);

        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonClose, "PTM Button Close");
        Assert.True(game.Run(() => !KeepnetScene.IsExist() && GUIManager.GetInstance().GetState() == eGUIState.eReady, 10));
        WorldMapSteps.Leave(game);
    }

    // The mistake: the bait in its slot used up (when a player runs out, the cast button is refused with the
    // can't-cast popup, and the server is asked nothing). The player leaves by the pause menu's aquarium button.
    [Fact]
    public void CastWithTheBaitUsedUpIsRefused()
    {
        EnterSpot103();
        GameItem bait = GameGlobal.me.GetSlot(ITEM_SLOT.BAIT);
        int had = bait.m_item.nRemainCount, asked = Asked("GAME_CastingToS");
        try
        {
            bait.m_item.nRemainCount = 0;
            WorldMapSteps.Tap(game, GUIManager.GetInstance().m_playUI.m_buttonCasting, "Cast");
            Assert.True(game.Run(() => PopupBasicS.IsExist(), 5));
            Assert.Equal(GameString.strCantCasting_Title, PopupBasicS.GetInstance().m_textTitle.Text);
            game.Run(() => false, 1);
            Assert.Equal(eGUIState.eReady, GUIManager.GetInstance().GetState());
            Assert.Equal(asked, Asked("GAME_CastingToS"));
        }
        finally { bait.m_item.nRemainCount = had; }
        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonPause, "PTM Button Pause");
        WorldMapSteps.Tap(game, PopupPause.GetInstance().m_buttonAqua, "PPB Aqua");
        Assert.True(game.Run(() => Application.loadedLevelName == "AquariumScene" && AquariumScene.Instance != null, 30));
        WorldMapSteps.Lobby(game);
    }

    // A landing that fills the keepnet, completes the Mackerel's collection and reaches the next level, for a player
    // who has not landed a Mackerel yet, one keepnet place left and one EP to the level: the landing's popups follow
    // one another (the level up, then the keepnet-full notice, each OK; then the collect-all popup, Close), and the
    // catch is released to make space; the gadget's mail button opens the mailbox, whose "F. I. Team" lists the collection's item and
    // the level's gift, and "Friend" lists neither.
    [Fact]
    public void ALandingThatFillsTheKeepnetCompletesACollectionAndReachesALevel()
    {
        GameServer.Member p = LobbyScreens.Me(game);
        int slots = p.info.nFishTankSize;
        try { FullKeepnetCollectionAndLevel(p); }
        finally { lock (game.server.game) GameGlobal.me.m_userInfo.nFishTankSize = p.info.nFishTankSize = slots; }   // the keepnet's places back for the other tests
    }

    void FullKeepnetCollectionAndLevel(GameServer.Member p)
    {
        lock (game.server.game)
        {
            foreach (_CatchedFishInfo f in p.info.lstFishingLogInfo.Where(f => f.nFishType == 2).ToList()) p.info.lstFishingLogInfo.Remove(f);
            p.info.nFishTankSize = p.info.lstFishTank.Count + 1;
            p.info.nEP = p.info.nNextLevelUpEP - 1;
            GameGlobal.me.m_userInfo.nFishTankSize = p.info.nFishTankSize;
        }
        EnterSpot103();
        uint level = GameGlobal.me.m_userInfo.nLevel;
        WorldMapSteps.ServerRandom(game, new Last());   // the spot's last fish, the Mackerel
        WorldMapSteps.CastAndHook(game);
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => GUIManager.GetInstance().cashedLandingMsg != null && GameGlobal.me.m_userInfo.nLevel > level, 15));
        CYLERIX_FISHING_GAME_LandingToC landing = GUIManager.GetInstance().cashedLandingMsg;
        Assert.Equal(105, landing.nResult);
        Assert.Equal(2, landing.nClearCollectionId);
        var seen = new System.Collections.Generic.List<PopupLanding.Type>();
        PopupCollectAllFish collected = null;
        Assert.True(game.Run(() => {
            PopupLanding popup = LobbyScreens.Find<PopupLanding>();
            if (popup != null && popup.m_buttonOK.gameObject.activeInHierarchy && !popup.m_buttonOK.IsHidden()) { seen.Add(popup.m_type); UnityPlayer.Tap(popup.m_buttonOK, "PopupLanding Button OK"); }
            return (collected = LobbyScreens.Find<PopupCollectAllFish>()) != null; }, 30));
        Assert.Equal(new[] { PopupLanding.Type.LevelUp, PopupLanding.Type.CheckKeepnet }, seen);
        Assert.Equal("Mackerel\nComplete", collected.m_textCollectionName.Text);
        Assert.Equal(ItemData.Get(511001).strItemName, collected.m_textPresentName.Text);
        LobbyScreens.Tap(collected.m_btnClose);
        // the player makes space: the catch released (Release, OK), and its reward popup's OK
        int tank = GameGlobal.me.m_userInfo.lstFishTank.Count;
        Assert.True(game.Run(() => PackLanding.instance != null && PackLanding.instance.m_buttonReleaseFish.gameObject.activeInHierarchy, 10));
        WorldMapSteps.Tap(game, PackLanding.instance.m_buttonReleaseFish, "Release");
        WorldMapSteps.Tap(game, PopupBasicM.GetInstance().m_buttonLeft, "Release (OK)");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == tank - 1 && LobbyScreens.Find<PopupLanding>() != null, 10));
        WorldMapSteps.Tap(game, LobbyScreens.Find<PopupLanding>().m_buttonOK, "PopupLanding Button OK");

        // back at the ready, the gadget's mail button (its count shown) leaves the fishery for the mailbox; the mailbox's filters,
        // each list once built (a row a frame, as many as the server holds of that type, a page at most):
        // the team's, whose newest two are the level's gift and the collection's item, and the friends'
        Assert.True(game.Run(() => GUIManager.GetInstance().GetState() == eGUIState.eReady && PackGadget.instance.m_mailCountObj.activeInHierarchy, 15));
        WorldMapSteps.Tap(game, LobbySteps.Button(PackGadget.instance, "Mail Obj/Button Mail"), "Mail");
        MailBoxScene box = null;
        Assert.True(game.Run(() => (box = LobbyScreens.Find<MailBoxScene>()) != null, 15));
        var held = (System.Collections.Generic.List<GameServer.Game.Mail>)typeof(GameServer.Game).GetField("_mails", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.server.game);
        System.Func<System.Collections.Generic.List<_HSPMail>> mails = () => Enumerable.Range(0, box.m_mailList.Count).Select(i => box.m_mailList.GetItem(i) as MailListItem).Where(r => r != null).Select(r => r.mailData).ToList();
        System.Func<int, bool> built = type => { lock (game.server.game) return mails().Count == System.Math.Min(10, held.Count(m => m.to == p.no && (type == 0 || m.type == type))); };
        Assert.True(game.Run(() => built(0), 10));
        LobbyScreens.Tap(box.m_btnCombo);
        LobbyScreens.Tap(box.m_btnCombo3);
        Assert.True(game.Run(() => box.m_btnCombo.m_texts[0].Text == "F. I. Team" && built(2), 10));
        Assert.Equal(new[] { "511001x10", "541002x10" }, mails().Take(2).Select(m => m.mailContent.listItem[1].strItemId + "x" + m.mailContent.listItem[1].nItemCount).OrderBy(x => x));
        Assert.All(mails(), m => Assert.Equal(0, m.llOpponentMemberNo));
        LobbyScreens.Tap(box.m_btnCombo);
        LobbyScreens.Tap(box.m_btnCombo2);
        Assert.True(game.Run(() => box.m_btnCombo.m_texts[0].Text == "Friend" && built(1), 10));
        Assert.All(mails(), m => Assert.NotEqual(0, m.llOpponentMemberNo));

        EnterSpot103();
        // the keepnet full again (a place fewer): a cast puts up the keepnet-full popup, whose X closes it; its Keepnet opens the
        // keepnet (closed back to the ready); its expand asks to expand, whose Buy pays gold for more places
        Assert.True(game.Run(() => GUIManager.GetInstance().GetState() == eGUIState.eReady, 15));
        lock (game.server.game) GameGlobal.me.m_userInfo.nFishTankSize = p.info.nFishTankSize = p.info.lstFishTank.Count;
        WorldMapSteps.Tap(game, GUIManager.GetInstance().m_playUI.m_buttonCasting, "Cast");
        Assert.True(game.Run(() => PopupKeepnetFull.IsExist(), 5));
        WorldMapSteps.Tap(game, LobbySteps.Button(PopupKeepnetFull.GetInstance(), "Button X"), "X");
        Assert.True(game.Run(() => !PopupKeepnetFull.IsExist() && GUIManager.GetInstance().GetState() == eGUIState.eReady, 5));
        WorldMapSteps.Tap(game, GUIManager.GetInstance().m_playUI.m_buttonCasting, "Cast");
        Assert.True(game.Run(() => PopupKeepnetFull.IsExist(), 5));
        WorldMapSteps.Tap(game, PopupKeepnetFull.GetInstance().m_btnKeepnet, "Keepnet");
        Assert.True(game.Run(() => !PopupKeepnetFull.IsExist() && KeepnetScene.IsExist() && KeepnetScene.GetInstance().m_myOneDay != null, 10));
        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonClose, "PTM Button Close");
        Assert.True(game.Run(() => !KeepnetScene.IsExist() && GUIManager.GetInstance().GetState() == eGUIState.eReady, 10));
        StoreSteps.Earn(game, 3000, 0);
        int size = p.info.nFishTankSize;
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        WorldMapSteps.Tap(game, GUIManager.GetInstance().m_playUI.m_buttonCasting, "Cast");
        Assert.True(game.Run(() => PopupKeepnetFull.IsExist(), 5));
        WorldMapSteps.Tap(game, PopupKeepnetFull.GetInstance().m_btnExtendSlot.GetComponent<UIButton>(), "Expand");
        Assert.True(game.Run(() => PopupAquariumSlotExtend.IsExist(), 5));
        WorldMapSteps.Tap(game, PopupAquariumSlotExtend.GetInstance().buttonOK, "PASE OK");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nFishTankSize == size + 5 && LobbyScreens.Find<PopupMsg>() != null, 10));
        Assert.Equal(size + 5, p.info.nFishTankSize);
        Assert.Equal(gold - 3000, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Equal(p.info.llGameMoney, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Equal("Purchase complete.", LobbyScreens.Find<PopupMsg>().m_bottomMsg.Text);
        // the message's box closes it, and the keepnet-full popup with it: back at the ready, the next cast lands a fish in a new place
        WorldMapSteps.Tap(game, LobbySteps.Button(LobbyScreens.Find<PopupMsg>(), "BG"), "Popup Msg BG");
        Assert.True(game.Run(() => LobbyScreens.Find<PopupMsg>() == null && !PopupKeepnetFull.IsExist() && GUIManager.GetInstance().GetState() == eGUIState.eReady, 5));
        WorldMapSteps.CastAndHook(game);
        WorldMapSteps.Fight(game);
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == size + 1, 15));
        WorldMapSteps.Leave(game);
    }

    sealed class Last : System.Random { public override int Next(int maxValue) { return maxValue - 1; } }

    // World map -> spot 103 -> its download -> GamePlayScene, ready to cast
    void EnterSpot103()
    {
        WorldMapSteps.Downloader(game);
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        PointData beach = WorldMapSteps.Spot(game, map, map.m_Region1, 103);
        Assert.True(UnityPlayer.Tap(beach.m_btnJoin.GetComponent<UIButton>(), "Join"));
        // the weather held from the world map goes stale while the fishery loads, as when the hour turns:
        // the fishery's weather comes with the push on entry (ChangeWeatherPushToC)
        Assert.True(game.Run(() => Application.loadedLevelName == "LoadFisheryScene", 15));
        GameState.m_nWeather = (WorldMapSteps.Weather(103) + 1) % 3;
        WorldMapSteps.InFishery(game);
        Assert.True(game.Run(() => WorldMapSteps.State == eFightingState.Ready, 10));
    }

    // A big fish (the server's fish sizes at 0.9 of their range) is hooked and no note is tapped: when the
    // fight's time is up (the game's clock run 10 times faster meanwhile) it runs away and its retry is offered.
    void LoseABigFish()
    {
        WorldMapSteps.ServerRandom(game, new BigFish());
        WorldMapSteps.CastAndHook(game);
        Time.timeScale = 10;
        Assert.True(game.Run(() => PopupRetryFight.IsExist(), 30));
        Time.timeScale = 1;
    }

    sealed class BigFish : System.Random { public override double NextDouble() { return 0.9; } }

    // the player's cash, on the server and in the game
    void Cash(long cash)
    {
        lock (game.server.game) LobbyScreens.Me(game).info.llCashMoney = cash;
        GameGlobal.me.MoneySetCash(cash);
    }

    // how many of these messages the server was sent so far
    int Asked(string message) { return game.Printed.Split(" -> CYLERIX_FISHING_" + message).Length - 1; }
}
