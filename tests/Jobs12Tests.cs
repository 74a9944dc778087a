using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 12: the character (J1), the lobby's start-up pushes and attendance (J2, J3), quests (J21),
// achievements (J22), the encyclopedia's rankings (J23), mail (J24), friends (J25), visits (J26), the review event (J27),
// the hall of fame (J28), the fishing notices' cheer (J29) and the profile and sign-in (J30), each driven
// from where a player starts it.
static class Jobs12
{
    public const long Kim = 2000001, Marina = 2000002;   // the resident anglers of masterdata.json

    public static GameMainScene Lobby(GameSession game)
    {
        GameMainScene scene = null;
        // built to its end (the notices are let in last), not only loaded: a lobby coming back from a screen rebuilds its packs
        Assert.True(game.Run(() => NetFish.instance != null && NetFish.instance.IsGameMainLoaded() && GameGlobal.m_pnfShowEtc && (scene = Find<GameMainScene>()) != null, 30));
        return scene;
    }

    public static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

    // the lobby's top pack button ("PGMT Ranking") that opens the screen
    public static T Open<T>(GameSession game, string tap) where T : UnityEngine.Object
    {
        Lobby(game).OnInputEx_PackGameMainTop(Button("PGMT " + tap));
        T script = null;
        Assert.True(game.Run(() => (script = Find<T>()) != null, 10));
        return script;
    }

    public static void Back(GameSession game)
    {
        game.Run(() => false, 0.2);   // a scene the test's last tap asked for is loaded first
        if (GameGlobal.BuddyModeCheck()) GameGlobal.BuddyModeDisable();
        if (Find<GameMainScene>() == null) Application.LoadLevel("GameMainScene");
        Lobby(game);
    }

    public static GameObject Button(string name) { return new GameObject(name); }

    public static int Count(long itemId)
    {
        NetUser me = GameGlobal.me;
        return me.m_itemListFish.Concat(me.m_itemListFishConsume).Concat(me.m_itemListGeneral).Concat(me.m_itemListParts).Concat(me.m_itemListEtc).Concat(me.m_itemSlot.Where(i => i != null))
            .Where(i => i.m_item.llItemId == itemId).Sum(i => i.m_item.nRemainCount);
    }

    public static GameServer.Member Me(GameSession game) { return game.server.game.Find((long)GameGlobal.me.m_user._number); }
}

[Collection("game")]
public class Jobs12Tests : IDisposable
{
    readonly GameSession game;
    public Jobs12Tests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { Jobs12.Back(game); }

    // J1: PopupOption "ChangeChar" -> the character list -> the other gender chosen and confirmed.
    [Fact]
    public void ChangesTheCharacterToTheOtherGender()
    {
        GameMainScene scene = Jobs12.Lobby(game);
        uint before = GameGlobal.me.m_userInfo.nCharacterGender;
        scene.OnInputEx_PopupOption(Jobs12.Button("PO ChangeChar"));
        Assert.True(game.Run(() => PackCharacterSelect.IsExist() && PackCharacterSelect.m_isReSelect, 10));
        scene.OnInputEx_PackCharacterSelect(Jobs12.Button(before == (uint)NetUser.GENDER.BOY ? "PCS Girl" : "PCS Boy"));
        scene.OnInputEx_PopupCharacterDecision(Jobs12.Button("PCD OK"));
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nCharacterGender != before && !PackCharacterSelect.IsExist() && NetFish.instance.IsGameMainLoaded(), 15));
        Assert.Equal(GameGlobal.me.m_userInfo.nCharacterGender, Jobs12.Me(game).info.nCharacterGender);
    }

    // J2: the pushes of the day's first login feed the lobby: the visit gift's coupon, today's quests
    // count and the mail limits. The next day comes on the server, and the player starts the program again.
    [Fact]
    public void TheFirstLoginOfTheDayFeedsTheLobby()
    {
        Jobs12.Lobby(game);
        GameServer.Game server = game.server.game;
        var daily = (System.Collections.IDictionary)typeof(GameServer.Game).GetField("_daily", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(server);
        lock (server) daily.Remove(Jobs12.Me(game).no);
        PlayerPrefs.DeleteKey("QuestNewCount");
        GameGlobal.m_pviMsg = null;
        PlayerLoop.Reset();
        game.Ready();
        Assert.True(game.Run(() => PlayerPrefs.HasKey("QuestNewCount"), 10));
        Assert.True(PlayerPrefs.GetInt("QuestNewCount") > 0);
        Assert.Equal(QuestData.m_lstOnedayQuestProgressInfo.Count(q => !q.bClear && !q.bReward), PlayerPrefs.GetInt("QuestNewCount"));
        Assert.True(GameGlobal.m_pviMsg != null || PopupVisitIncentive.IsExist());
        Assert.True(MailBoxScene.m_dailySendPermitCount > 0);
    }

    // J3: the attendance popup's "Get Now" takes the day's reward (it comes by mail); a second take is refused.
    [Fact]
    public void TakesTheAttendanceRewardOnce()
    {
        GameMainScene scene = Jobs12.Lobby(game);
        GameGlobal.m_paShown = false;
        Assert.True(GameGlobal.PA_Show(scene));
        Assert.True(PopupAttendance.IsExist());
        Jobs12Spy spy = Jobs12Spy.Add();
        List<CYLERIX_FISHING_InGameEvt_GetRewardToC> replies;
        try
        {
            scene.OnInputEx_PopupAttendance(Jobs12.Button("PA Get Now"));
            Assert.True(game.Run(() => spy.got.Count == 1 && !PopupAttendance.IsExist(), 10));
            NetFish.instance.Send_InGameEvt_GetReward(EventData.TYPE_ATTENDANCE);
            Assert.True(game.Run(() => spy.got.Count == 2, 10));
            replies = spy.Of<CYLERIX_FISHING_InGameEvt_GetRewardToC>();
        }
        finally { spy.Remove(); }
        Assert.Equal(0, replies[0].nResult);
        Assert.NotEmpty(replies[0].lstItemList);
        Assert.NotEqual(0, replies[1].nResult);
        Assert.Empty(replies[1].lstItemList);
    }

    // J21: PopupQuest loads main, daily and sub quests into QuestData; a quest is accepted; claiming the
    // reward of a quest not yet cleared is refused and pays nothing.
    [Fact]
    public void ListsAcceptsAndRefusesAnUnclearedReward()
    {
        GameMainScene scene = Jobs12.Lobby(game);
        QuestData.m_lstMainQuestProgressInfo.Clear();
        // the popup prefab's list row holds a UIListItem (prefab content the stand-in does not know)
        if (PopupQuest.GetInstance().m_listItemQuest.GetComponent<UIListItem>() == null) PopupQuest.GetInstance().m_listItemQuest.AddComponent<UIListItem>();
        scene.OnInputEx_PackTopMenu(Jobs12.Button("PTM Quest"));
        Assert.True(game.Run(() => QuestData.m_lstMainQuestProgressInfo.Count > 0, 10));
        Assert.Contains(QuestData.m_lstMainQuestProgressInfo.SelectMany(g => g.lstProgressInfo), q => q.nId == 2 && q.bOpen);
        Assert.Contains(QuestData.m_lstOnedayQuestProgressInfo, q => q.nId == 3);

        NetFish.instance.Send_QuestAccept(2);
        NetFish.instance.Send_QuestProgressInfo((int)QuestData.QuestType.GROUP_MAIN);
        Assert.True(game.Run(() => QuestData.m_lstMainQuestProgressInfo.SelectMany(g => g.lstProgressInfo).Any(q => q.nId == 2 && q.bAccept), 10));

        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        var content = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Popup/Popup Quest Content"))).GetComponent<PopupQuestContent>();
        content.ShowGlobal(QuestData.GetQuestInfo(2), 0, QuestListItemData.QUEST_STATE.CLEAR);
        content.SendMessage("OnBtnReceive");
        PopupBasicS refused = null;
        Assert.True(game.Run(() => (refused = Jobs12.Find<PopupBasicS>()) != null, 10));
        Assert.Equal(gold, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.False(Jobs12.Me(game).quests[2].bReward);
        UnityEngine.Object.Destroy(refused.gameObject);
        UnityEngine.Object.Destroy(content.gameObject);
        if (PopupQuest.IsExist()) PopupQuest.DelInstance();
    }

    // J22: AchievementScene loads the player's achievements; a completed one is worn as the title, an
    // unfinished one cannot be chosen.
    [Fact]
    public void WearsACompletedAchievementAsTitle()
    {
        AchievementScene scene = Jobs12.Open<AchievementScene>(game, "Achieve");
        Assert.True(game.Run(() => AchieveData.GetAchieveInfo().Count > 0 && scene.listAchievements.Count > 0, 10));
        var rows = Enumerable.Range(0, scene.listAchievements.Count).Select(i => scene.listAchievements.GetItem(i) as AchievementListItem).Where(r => r != null).ToList();
        AchievementListItem done = rows.First(r => r.info != null && r.info.nAchieveCount >= r.mast.nTargetCount);
        AchievementListItem open = rows.First(r => r.info != null && r.info.nAchieveCount < r.mast.nTargetCount);

        open.OnButtonOnOff();
        game.Run(() => false, 0.3);
        Assert.NotEqual(open.mast.nId, GameGlobal.me.m_userInfo.nSelectedAchieveId);
        done.OnButtonOnOff();
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nSelectedAchieveId == done.mast.nId, 10));
        Assert.Equal(done.mast.nId, Jobs12.Me(game).info.nSelectedAchieveId);
        scene.OnButtonClose();
        Assert.True(game.Run(() => Jobs12.Find<GameMainScene>() != null, 10));
    }

    // J23: the encyclopedia's fish shows the biggest catch of all anglers and the player's rank.
    [Fact]
    public void ShowsTheRecordHolderAndThePlayersRank()
    {
        var caught = new _CatchedFishInfo { nFisheryId = 101, tCatchedDate = 1357000000, nFishType = 2, nRareRatio = 1, fSize = 35f, nBaitItem = 511001, nSalePrice = 100, nFishSizeGrade = 1 };
        lock (game.server.game)
        {
            Jobs12.Me(game).info.lstFishingLogInfo.AddLast(caught);
            // MarinaLee's record stays above any Mackerel (45 at most) the player lands in other tests
            var log = game.server.game.Find(Jobs12.Marina).info.lstFishingLogInfo;
            if (log.First.Value.fSize < 50) log.AddFirst(new _CatchedFishInfo { nFisheryId = 101, nFishType = 2, nRareRatio = 1, fSize = 50f, nBaitItem = 511001, nFishSizeGrade = 2 });
        }
        GameGlobal.me.m_userInfo.lstFishingLogInfo.AddLast(GameServer.Game.Copy(caught));

        FishCollectionScene scene = Jobs12.Open<FishCollectionScene>(game, "Collection");
        game.Run(() => false, 0.3);
        CollectFishInfo mackerel = FishCollectionData.GetCollectionData(GameGlobal.me).Values.SelectMany(g => g.fishList).First(f => f.fishTypeMast.nFishType == 2);
        // the info view's two layout groups (scene content the stand-in does not know)
        if (scene.m_fishInfo.m_infos.Length < 2) scene.m_fishInfo.m_infos = new[] { new GameObject("Info 0"), new GameObject("Info 1") };
        scene.ShowFishInfo(mackerel);
        Assert.True(game.Run(() => scene.m_fishInfo.m_textMaxInfoId.Text == "MarinaLee" && scene.m_fishInfo.m_textMyRanking.Text != "Searching...", 10));
        Assert.Contains("2", scene.m_fishInfo.m_textMyRanking.Text);
        scene.OnInputEx(Jobs12.Button("PTM Close"));   // out of the encyclopedia (its main view is still up under the fish's page)
        Assert.True(game.Run(() => Jobs12.Find<GameMainScene>() != null, 10));
    }

    // J24: the day's visit gift waits in the mailbox; taking its item puts it in the bag, taking it again fails.
    [Fact]
    public void TakesAMailedItemOnce()
    {
        MailBoxScene scene = Jobs12.Open<MailBoxScene>(game, "Mail");
        MailListItem row = null;
        Assert.True(game.Run(() => (row = Enumerable.Range(0, scene.m_mailList.Count).Select(i => scene.m_mailList.GetItem(i) as MailListItem)
            .FirstOrDefault(r => r != null && r.mailData.mailContent.listItem.Count > 0 && !r.mailData.mailContent.listItem[1].bUsed)) != null, 10));
        long id = long.Parse(row.mailData.mailContent.listItem[1].strItemId);
        int count = row.mailData.mailContent.listItem[1].nItemCount, before = Jobs12.Count(id);

        scene.OnGetItem(row);
        Assert.True(game.Run(() => Jobs12.Count(id) == before + count, 10));

        Jobs12Spy spy = Jobs12Spy.Add();
        List<CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC> replies;
        try
        {
            scene.OnGetItem(row);
            Assert.True(game.Run(() => spy.got.Count == 1, 10));
            replies = spy.Of<CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC>();
        }
        finally { spy.Remove(); }
        Assert.NotEmpty(replies[0].failItemList);
        Assert.Equal(before + count, Jobs12.Count(id));
    }

    // J25: the friends pack opens on the recommendations (the resident anglers); a nickname search nobody
    // answers says so; a search by member number finds CaptainKim, who is added and then comes in the friend list.
    [Fact]
    public void FindsAndAddsAFriend()
    {
        GameMainScene scene = Jobs12.Lobby(game);
        GameServer.Game server = game.server.game;
        GameServer.Member me = Jobs12.Me(game);
        lock (server) { me.friends.Remove(Jobs12.Kim); server.Find(Jobs12.Kim).friends.Remove(me.no); }
        scene.OnInputEx_PackGameMainMenu(Jobs12.Button("PGMM Friend"));
        PackBuddy pack = PackBuddy.instance;
        Assert.True(game.Run(() => pack.m_add_ListRec.GetDataCount() > 0, 10));
        Assert.Contains(Enumerable.Range(0, pack.m_add_ListRec.GetDataCount()), i => ((ListItemAddData)pack.m_add_ListRec.GetData(i)).llMemberNo == Jobs12.Kim);

        var keyboard = typeof(PackBuddy).GetField("m_keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        pack.OnInputEx(Jobs12.Button("PB Button Search"));
        pack.OnInputEx(Jobs12.Button("PB Button Surf Nick"));
        ((TouchScreenKeyboard)keyboard.GetValue(pack)).text = "Nobody";
        Assert.True(game.Run(() => PopupBuddy.IsExist() && PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.OK, 10));
        Assert.Contains("Nobody", PopupBuddy.GetInstance().m_textComment.Text);
        Assert.Equal(0, pack.m_add_ListSch.GetDataCount());
        pack.OnInputEx(Jobs12.Button("PopupBuddy OK"));

        pack.OnInputEx(Jobs12.Button("PB Button Surf Number"));
        ((TouchScreenKeyboard)keyboard.GetValue(pack)).text = Jobs12.Kim.ToString();
        Assert.True(game.Run(() => pack.m_add_ListSch.GetDataCount() == 1, 10));
        ListItemAdd row = ((Component)pack.m_add_ListSch.IsVisibleItem(0)).GetComponent<ListItemAdd>();
        row.m_buttonAdd.gameObject.name = "PBLI Button Add";
        pack.OnInputEx(row.m_buttonAdd.gameObject);
        pack.OnInputEx(Jobs12.Button("PopupBuddy Right"));
        Assert.True(game.Run(() => ((ListItemAddData)pack.m_add_ListSch.GetData(0)).m_added, 10));
        Assert.Contains(Jobs12.Kim, me.friends);

        pack.OnInputEx(Jobs12.Button("PB Button Top Buddy"));
        Assert.True(game.Run(() => BuddyData.Buddy_IsExist(Jobs12.Kim), 10));
        scene.OnInputEx_PackBuddy(Jobs12.Button("PB Close"));
    }

    // J26: visiting a resident angler opens their home in buddy mode; the friend's aquarium gives the day's
    // visit gold once; the top menu's "Close" brings the player home.
    [Fact]
    public void VisitsAFriendAndTheirAquarium()
    {
        GameMainScene scene = Jobs12.Lobby(game);
        NetFish.instance.Send_VisitFriend(Jobs12.Kim);
        Assert.True(game.Run(() => GameGlobal.BuddyModeCheck() && GameGlobal.buddy.m_user._number == (ulong)Jobs12.Kim && PackSlot.IsExist(), 10));
        Assert.Equal(12u, GameGlobal.buddy.m_userInfo.nLevel);

        // the friend's aquarium, as AquariumScene.LoadFish asks in buddy mode: the visit gold once a day
        Jobs12Spy spy = Jobs12Spy.Add();
        List<CYLERIX_FISHING_VisitFriendAquariumToC> replies;
        try
        {
            NetFish.instance.Send_VisitFriendAquarium(Jobs12.Kim);
            NetFish.instance.Send_VisitFriendAquarium(Jobs12.Kim);
            Assert.True(game.Run(() => spy.got.Count == 2, 10));
            replies = spy.Of<CYLERIX_FISHING_VisitFriendAquariumToC>();
        }
        finally { spy.Remove(); }
        Assert.True(replies[0].nVisitGameMoney > 0);
        Assert.Equal(0, replies[1].nVisitGameMoney);
        Assert.Equal(Jobs12.Me(game).info.llGameMoney, replies[1].llReqUserGameMoney);

        scene.OnInputEx_PackTopMenu(Jobs12.Button("PTM Close"));
        Assert.False(GameGlobal.BuddyModeCheck());
    }

    // J27: while the review event runs (the server's promotions at the join), a player whose level changed
    // since last asked is asked at the lobby's start-up to rate the game; "Rate Now" tells the server, stops
    // the asking and opens the market page that the platform's login record gave (the server stand-in's).
    [Fact]
    public void AsksForAReviewAndTellsTheServer()
    {
        Jobs12.Lobby(game);
        GameServer.Member me = Jobs12.Me(game);
        lock (game.server.game) me.info.nLevel = Math.Max(2u, me.info.nLevel);
        PlayerPrefs.DeleteKey("CommentEventLevel");
        PlayerLoop.Reset();
        game.Ready();
        PopupCommentEvent popup = null;
        Assert.True(game.Run(() => (popup = Jobs12.Find<PopupCommentEvent>()) != null, 10));
        Assert.Equal((int)me.info.nLevel, PlayerPrefs.GetInt("CommentEventLevel"));

        Assert.True(UnityPlayer.Tap(popup.m_btnWrite, "Rate Now"));
        Assert.True(game.Run(() => game.Printed.Contains(me.no + " event EVENT_REVIEWER_000001"), 10));
        Assert.Equal(-1, PlayerPrefs.GetInt("CommentEventLevel"));
        Assert.Null(Jobs12.Find<PopupCommentEvent>());
        string market = "http://127.0.0.1:" + game.server.HttpPort + "/market";
        Assert.Equal(market, Caramel.instance.controller._marketUrl);
        Assert.Contains("Application.OpenURL: " + market, game.Printed);
        using (var http = new System.Net.Http.HttpClient()) Assert.Equal(GameServer.Game.MarketPage, http.GetStringAsync(market).Result);
    }

    // J28: the hall of fame shows the leaders, and "more" opens the rare-fish ranking.
    [Fact]
    public void ShowsTheHallOfFameAndTheRareRanking()
    {
        // a legendary catch keeps CaptainKim first, whatever the player has landed in other tests
        lock (game.server.game)
        {
            var log = game.server.game.Find(Jobs12.Kim).info.lstFishingLogInfo;
            if (log.First.Value.nRareRatio < 1000) log.AddFirst(new _CatchedFishInfo { nFisheryId = 102, nFishType = 3, nRareRatio = 1000, fSize = 150f, nBaitItem = 511001, nFishSizeGrade = 3 });
        }
        HallOfFameScene scene = Jobs12.Open<HallOfFameScene>(game, "Ranking");
        Assert.True(game.Run(() => scene.mainData != null, 10));
        Assert.Contains(scene.mainData.vecHallInfo, h => h.nType == 1 && h.strNick == "CaptainKim");
        scene.OnButtonMoreRare();
        Assert.True(game.Run(() => scene.rareData != null, 10));
        Assert.Equal(Jobs12.Kim, scene.rareData.vecInfo[0].defaultinfo.llMemberNo);
        Assert.Equal(HallOfFameScene.RankingType.Rare, scene.rankingType);
        scene.OnButtonClose();
        Assert.Equal(HallOfFameScene.RankingType.Main, scene.rankingType);
        scene.OnButtonClose();
        Assert.True(game.Run(() => Jobs12.Find<GameMainScene>() != null, 10));
    }

    // J29: another angler's rare catch is told in the lobby; "Congratulate" pays the cheer gold once.
    [Fact]
    public void CheersARareCatchOnce()
    {
        Jobs12.Lobby(game);
        GameServer.Game server = game.server.game;
        lock (server) server.FishingNotice(server.Find(Jobs12.Kim), server.Find(Jobs12.Kim).info.lstFishingLogInfo.Last.Value);
        Assert.True(game.Run(() => PopupNoticeFishing.IsExist(), 10));
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        PopupNoticeFishing.GetInstance().OnInputEx(Jobs12.Button("PNF Celebrate"));
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llGameMoney > gold, 10));
        long cheered = GameGlobal.me.m_userInfo.llGameMoney;

        NetFish.instance.Send_FishNoticeCheer();
        game.Run(() => false, 1);
        Assert.Equal(cheered, GameGlobal.me.m_userInfo.llGameMoney);
    }

    // J30: the level badge of a signed-in player opens the profile with the player's nickname and number;
    // the options' "Login" asks the platform to sign in, which (no native sign-in screen here) answers that it
    // was cancelled: the options close and the player stays in the lobby.
    [Fact]
    public void ShowsTheProfileAndACancelledSignIn()
    {
        GameMainScene scene = Jobs12.Lobby(game);
        Assert.True(Caramel.instance.SignedinAs(Caramel.SNS.Default));
        scene.OnInputEx_PackLevel(Jobs12.Button("PL Collider"));
        Assert.True(PopupProfile.IsExist());
        PopupProfile profile = Jobs12.Find<PopupProfile>();
        Assert.Equal(GameGlobal.me.m_user.nick, profile.m_textNickValue.Text);
        Assert.Equal(GameGlobal.me.m_user._number.ToString(), profile.m_textNumberValue.Text);
        profile.OnInputEx(Jobs12.Button("PP OK"));
        Assert.False(PopupProfile.IsExist());

        scene.OnInputEx_PackTopMenu(Jobs12.Button("PTM Option"));
        PopupOption.GetInstance().OnInputEx(Jobs12.Button("PO Login"));
        Assert.True(game.Run(() => Caramel.instance.error == Caramel.Error.SocialNetworkCancelled && Jobs12.Find<PopupOption>() == null, 10));
        Assert.True(Caramel.instance.SignedinAs(Caramel.SNS.Default));
        Assert.Equal("GameMainScene", Application.loadedLevelName);
    }
}

// records the replies that reach the screens (placed in the handler list as a popup is)
public class Jobs12Spy : NetFishHandler
{
    public readonly List<XDR.IMessage> got = new List<XDR.IMessage>();

    public static Jobs12Spy Add()
    {
        Jobs12Spy spy = new GameObject("Jobs12Spy").AddComponent<Jobs12Spy>();
        NetFish.instance.HandlerAdd(spy);
        return spy;
    }

    public void Remove() { NetFish.instance.HandlerRemove(this); Destroy(gameObject); }
    public List<T> Of<T>() { return got.OfType<T>().ToList(); }
    public override bool OnNetInGameEvt_GetReward(CYLERIX_FISHING_InGameEvt_GetRewardToC msg) { got.Add(msg); return true; }
    public override bool OnNetGetMailItem(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC msg) { got.Add(msg); return true; }
    public override bool OnNetVisitFriendAquarium(CYLERIX_FISHING_VisitFriendAquariumToC msg) { got.Add(msg); return true; }
}
