using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The character, the lobby's start-up pushes and attendance, quests,
// achievements, the encyclopedia's rankings, mail, friends, visits, the review event,
// the hall of fame, the fishing notices' cheer and the profile, each tapped
// from where a player starts it.
static class LobbyScreens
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

    // the player's finger on a control once the screen has shown it (a frame), labelled by the name the table gives it
    public static void Tap(AutoSpriteControlBase control)
    {
        PlayerLoop.Frame();
        Assert.True(UnityPlayer.Tap(control, control.name));
    }

    // the lobby's top menu, opened, and its button that opens the screen
    public static T Open<T>(GameSession game, Func<PackGameMainTop, AutoSpriteControlBase> button) where T : UnityEngine.Object
    {
        Lobby(game);
        Tap(PackGameMainTop.instance.m_btnMenu);
        Tap(button(PackGameMainTop.instance));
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

    public static int Count(long itemId)
    {
        NetUser me = GameGlobal.me;
        return me.m_itemListFish.Concat(me.m_itemListFishConsume).Concat(me.m_itemListGeneral).Concat(me.m_itemListParts).Concat(me.m_itemListEtc).Concat(me.m_itemSlot.Where(i => i != null))
            .Where(i => i.m_item.llItemId == itemId).Sum(i => i.m_item.nRemainCount);
    }

    public static GameServer.Member Me(GameSession game) { return game.server.game.Find((long)GameGlobal.me.m_user._number); }
}

[Collection("game")]
public class LobbyTests : IDisposable
{
    readonly GameSession game;
    public LobbyTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { LobbyScreens.Back(game); }

    // PopupOption "ChangeChar" -> the character list -> the other gender chosen and confirmed.
    [Fact]
    public void ChangesTheCharacterToTheOtherGender()
    {
        GameMainScene scene = LobbyScreens.Lobby(game);
        uint before = GameGlobal.me.m_userInfo.nCharacterGender;
        LobbyScreens.Tap(PackGameMainTop.instance.m_btnMenu);
        LobbyScreens.Tap(PackGameMainTop.instance.m_btnOption);
        LobbyScreens.Tap(PopupOption.GetInstance().m_btnCharacterChange);
        Assert.True(game.Run(() => PackCharacterSelect.IsExist() && PackCharacterSelect.m_isReSelect && !PackCharacterSelect.instance.m_UI.m_block, 10));
        LobbyScreens.Tap(before == (uint)NetUser.GENDER.BOY ? PackCharacterSelect.instance.m_buttonGirl : PackCharacterSelect.instance.m_buttonBoy);
        LobbyScreens.Tap(LobbyScreens.Find<PopupCharacterDecision>().m_ok);
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nCharacterGender != before && !PackCharacterSelect.IsExist() && NetFish.instance.IsGameMainLoaded(), 15));
        Assert.Equal(GameGlobal.me.m_userInfo.nCharacterGender, LobbyScreens.Me(game).info.nCharacterGender);
    }

    // The pushes of the day's first login feed the lobby: the visit gift's coupon, today's quests
    // count and the mail limits. The next day comes on the server, and the player starts the program again.
    [Fact]
    public void TheFirstLoginOfTheDayFeedsTheLobby()
    {
        LobbyScreens.Lobby(game);
        GameServer.Game server = game.server.game;
        var daily = (System.Collections.IDictionary)typeof(GameServer.Game).GetField("_daily", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(server);
        lock (server) daily.Remove(LobbyScreens.Me(game).no);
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

    // The attendance popup's "Get Now" takes the day's reward (it comes by mail); a second take is refused.
    [Fact]
    public void TakesTheAttendanceRewardOnce()
    {
        GameMainScene scene = LobbyScreens.Lobby(game);
        GameGlobal.m_paShown = false;
        Assert.True(GameGlobal.PA_Show(scene));
        Assert.True(PopupAttendance.IsExist());
        LobbySpy spy = LobbySpy.Add();
        List<CYLERIX_FISHING_InGameEvt_GetRewardToC> replies;
        try
        {
            LobbyScreens.Tap(PopupAttendance.GetInstance().m_buttonGetNow);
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

    // The quest popup lists the day's quest, whose popup has nothing to claim before it is cleared; the main
    // tab lists the fisheries' quests, each fishery's row below the one before, and a fishery's row opens its quests;
    // Previous goes back. The sub tab lists the sub quest a landing gave (the server holds it so); its row opens it,
    // and its abandon row's Quit gives it up: the group leaves the tab and the server. The X closes the popup.
    [Fact]
    public void ListsTheDailyAndMainQuests()
    {
        LobbyScreens.Lobby(game);
        _FISHING_QuestMastInfo sub = QuestData.m_lstQuest.First(q => q.nQuestGroup > 99);
        lock (game.server.game) LobbyScreens.Me(game).quests[sub.nId] = new _FISHING_QuestProgressInfo { nId = sub.nId, bAccept = true };
        QuestData.m_lstMainQuestProgressInfo.Clear();
        LobbyScreens.Tap(PackGameMainTop.instance.m_btnMenu);
        LobbyScreens.Tap(PackGameMainTop.instance.m_btnQuest);
        PopupQuest popup = PopupQuest.GetInstance();
        Assert.True(game.Run(() => QuestData.m_lstMainQuestProgressInfo.Count > 0 && popup.m_listCtrlDay.Count > 0, 10));

        LobbyScreens.Tap((UIListItem)popup.m_listCtrlDay.GetItem(0));
        PopupQuestContent content = null;
        Assert.True(game.Run(() => (content = LobbyScreens.Find<PopupQuestContent>()) != null, 10));
        Assert.Equal("Daily Bream", content.m_Title.Text);
        Assert.True(content.m_btnReceive.IsHidden());
        LobbyScreens.Tap(content.m_btnX);
        Assert.True(game.Run(() => LobbyScreens.Find<PopupQuestContent>() == null, 10));

        LobbyScreens.Tap(popup.m_btnTab2);
        Assert.True(game.Run(() => popup.m_listCtrlMain.Count == QuestData.m_lstMainQuestProgressInfo.Count && !WorldMapSteps.Field<bool>(popup, "m_bMainFisheryItemAni"), 10));
        for (int i = 1; i < popup.m_listCtrlMain.Count; i++)
        {
            IUIListObject above = popup.m_listCtrlMain.GetItem(i - 1), row = popup.m_listCtrlMain.GetItem(i);
            Assert.True(row.transform.localPosition.y < above.transform.localPosition.y && row.transform.localPosition.y + row.TopLeftEdge.y <= above.transform.localPosition.y + above.BottomRightEdge.y);
        }
        LobbyScreens.Tap((UIListItem)popup.m_listCtrlMain.GetItem(0));
        var fishery = (_FISHING_QuestProgressInfoGroupbyFisheryPoint)((UIListItem)popup.m_listCtrlMain.GetItem(0)).data;
        Assert.True(game.Run(() => popup.m_listCtrlMainQuest.Count == fishery.lstProgressInfo.Count, 10));
        Assert.True(game.Run(() => !WorldMapSteps.Field<bool>(popup, "m_bMainQuestItemAni"), 5));   // its rows come in before Previous answers
        LobbyScreens.Tap(popup.m_subView.transform.Find("Button Previous").GetComponent<UIButton>());   // back to the fisheries
        Assert.True(game.Run(() => popup.m_listCtrlMainQuest.Count == 0 && popup.m_mainView.transform.localPosition.x == 0, 5));

        LobbyScreens.Tap(popup.m_btnTab3);
        Assert.True(game.Run(() => popup.m_listCtrlMain.Count == 1 && !WorldMapSteps.Field<bool>(popup, "m_bMainFisheryItemAni"), 10));
        LobbyScreens.Tap((UIListItem)popup.m_listCtrlMain.GetItem(0));
        Assert.True(game.Run(() => popup.m_listCtrlMainQuest.Count == 2 && !WorldMapSteps.Field<bool>(popup, "m_bMainQuestItemAni"), 10));   // its quest, then the abandon row
        UIListItem abandon = (UIListItem)popup.m_listCtrlMainQuest.GetItem(1);
        Assert.True(abandon.TopLeftEdge.y - abandon.BottomRightEdge.y > 0);
        LobbyScreens.Tap(abandon);
        LobbyScreens.Tap(PopupBasicS.GetInstance().m_buttonLeft);   // Quit
        Assert.True(game.Run(() => QuestData.m_lstSubQuestProgressInfo.Count == 0 && popup.m_listCtrlMain.Count == 0 && !WorldMapSteps.Field<bool>(popup, "m_bMainFisheryItemAni"), 10));
        lock (game.server.game) Assert.DoesNotContain(sub.nId, LobbyScreens.Me(game).quests.Keys);
        LobbyScreens.Tap(LobbySteps.Button(popup, "Button Close"));
        Assert.True(game.Run(() => !PopupQuest.IsExist(), 5));
    }

    // AchievementScene loads the player's achievements; a completed one is worn as the title, an
    // unfinished one cannot be chosen. The second world's tab lists that world's achievement.
    [Fact]
    public void WearsACompletedAchievementAsTitle()
    {
        AchievementScene scene = LobbyScreens.Open<AchievementScene>(game, t => t.m_btnAchieve);
        Assert.True(game.Run(() => AchieveData.GetAchieveInfo().Count > 0 && scene.listAchievements.Count > 0, 10));
        var rows = Enumerable.Range(0, scene.listAchievements.Count).Select(i => scene.listAchievements.GetItem(i) as AchievementListItem).Where(r => r != null).ToList();
        AchievementListItem done = rows.First(r => r.info != null && r.info.nAchieveCount >= r.mast.nTargetCount);
        AchievementListItem open = rows.First(r => r.info != null && r.info.nAchieveCount < r.mast.nTargetCount);

        PlayerLoop.Frame();
        Assert.False(UnityPlayer.Tap(open.buttonOnOff, "On/Off"));   // hidden on an unfinished one: the finger cannot touch it
        game.Run(() => false, 0.3);
        Assert.NotEqual(open.mast.nId, GameGlobal.me.m_userInfo.nSelectedAchieveId);
        LobbyScreens.Tap(done.buttonOnOff);
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nSelectedAchieveId == done.mast.nId, 10));
        Assert.Equal(done.mast.nId, LobbyScreens.Me(game).info.nSelectedAchieveId);

        LobbyScreens.Tap(scene.buttonWorld2);   // the second world's tab lists its own achievement
        Assert.True(game.Run(() => scene.listAchievements.Count == 1 && ((AchievementListItem)scene.listAchievements.GetItem(0)).mast.nWorld == 2, 5));
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
        Assert.True(game.Run(() => LobbyScreens.Find<GameMainScene>() != null, 10));
    }

    // The encyclopedia's Mackerel, found in its collection, shows the biggest catch of all anglers and the player's rank.
    [Fact]
    public void ShowsTheRecordHolderAndThePlayersRank()
    {
        var caught = new _CatchedFishInfo { nFisheryId = 101, tCatchedDate = 1357000000, nFishType = 2, nRareRatio = 1, fSize = 35f, nBaitItem = 511001, nSalePrice = 100, nFishSizeGrade = 1 };
        lock (game.server.game)
        {
            LobbyScreens.Me(game).info.lstFishingLogInfo.AddLast(caught);
            // MarinaLee's record stays above any Mackerel (45 at most) the player lands in other tests
            var log = game.server.game.Find(LobbyScreens.Marina).info.lstFishingLogInfo;
            if (log.First.Value.fSize < 50) log.AddFirst(new _CatchedFishInfo { nFisheryId = 101, nFishType = 2, nRareRatio = 1, fSize = 50f, nBaitItem = 511001, nFishSizeGrade = 2 });
        }
        GameGlobal.me.m_userInfo.lstFishingLogInfo.AddLast(GameServer.Game.Copy(caught));
        int rank;   // after the anglers whose best Mackerel is bigger than the player's (other tests land some)
        lock (game.server.game)
        {
            float best = LobbyScreens.Me(game).info.lstFishingLogInfo.Where(f => f.nFishType == 2).Max(f => f.fSize);
            rank = 1 + game.server.game.players.Values.Count(o => o != LobbyScreens.Me(game) && o.charIdx >= 0 && o.info.lstFishingLogInfo.Any(f => f.nFishType == 2 && f.fSize > best));
        }

        FishCollectionScene scene = LobbyScreens.Open<FishCollectionScene>(game, t => t.m_btnCollection);
        ListItem_ItemCollectionGroup group = null;   // the collection that holds the Mackerel
        Assert.True(game.Run(() => (group = scene.m_main.GetComponentsInChildren<ListItem_ItemCollectionGroup>().FirstOrDefault(g => g.m_groupInfo.fishList.Any(f => f.fishTypeMast.nFishType == 2))) != null, 10));
        LobbyScreens.Tap(group.m_btn);
        LobbyScreens.Tap(scene.m_main.m_btnShowCollection);
        CollectionFishListRow row = null;
        Assert.True(game.Run(() => (row = scene.m_fishList.GetComponentsInChildren<CollectionFishListRow>().FirstOrDefault(r => r.m_textName.Text == "Mackerel")) != null, 10));
        LobbyScreens.Tap(row.m_btnMore);
        Assert.True(game.Run(() => scene.m_fishInfo.m_textMaxInfoId.Text == "MarinaLee" && scene.m_fishInfo.m_textMyRanking.Text != "Searching...", 10));
        Assert.Equal("#" + rank, scene.m_fishInfo.m_textMyRanking.Text);
        LobbyScreens.Tap(LobbySteps.Button(scene.m_fishInfo, "Button Close"));   // back to the fish list
        Assert.True(game.Run(() => !scene.m_fishInfo.gameObject.activeInHierarchy && scene.m_fishList.gameObject.activeInHierarchy, 5));
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);   // back to the collections, and out of the encyclopedia
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
        Assert.True(game.Run(() => LobbyScreens.Find<GameMainScene>() != null, 10));
    }

    // A gift mail comes on top of the day's visit gift; "Get Item" on the first mail puts its item in the bag
    // and goes; "Select All" and "Delete" (twice confirmed, for the unclaimed gift) empty the mailbox.
    [Fact]
    public void TakesAMailedItemAndDeletesTheMail()
    {
        LobbyScreens.Lobby(game);
        lock (game.server.game) typeof(GameServer.Game).GetMethod("MailItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(game.server.game, new object[] { 0L, LobbyScreens.Me(game), "A gift", 511001L, 2 });
        MailBoxScene scene = LobbyScreens.Open<MailBoxScene>(game, t => t.m_btnMail);
        Assert.True(game.Run(() => scene.m_mailList.Count >= 2, 10));
        MailListItem first = (MailListItem)scene.m_mailList.GetItem(0);
        int before = LobbyScreens.Count(511001);

        LobbyScreens.Tap(first.buttonGetItem);
        Assert.True(game.Run(() => LobbyScreens.Count(511001) == before + 2 && first.buttonGetItem.IsHidden(), 10));

        LobbyScreens.Tap(scene.m_btnCheckAll);
        LobbyScreens.Tap(scene.m_btnDelete);
        for (int confirm = 0; confirm < 2 && game.Run(() => PopupBasicS.IsExist(), 1); confirm++) LobbyScreens.Tap(PopupBasicS.GetInstance().m_buttonLeft);
        Assert.True(game.Run(() => scene.m_mailList.Count == 0, 10));
    }

    // A mail to a friend: the mailbox's "Send Mail", CaptainKim's row in the friend list, the message typed,
    // Send; Send with no friend or no message is refused. CaptainKim's own mail is answered by Reply the
    // same way, its write view listing both friends with CaptainKim's row alone checked. Each mail is then held for
    // CaptainKim on the server, and listed in the sent mails.
    [Fact]
    public void WritesAndAnswersAFriendsMail()
    {
        LobbyScreens.Lobby(game);
        GameServer.Game server = game.server.game;
        GameServer.Member me = LobbyScreens.Me(game);
        lock (server) foreach (long no in new[] { LobbyScreens.Kim, LobbyScreens.Marina }) { me.friends.Add(no); server.Find(no).friends.Add(me.no); }
        if (!BuddyData.Buddy_IsExist(LobbyScreens.Kim) || !BuddyData.Buddy_IsExist(LobbyScreens.Marina)) { PlayerLoop.Reset(); game.Ready(); }   // the friend list comes at the start
        lock (server) typeof(GameServer.Game).GetMethod("MailItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(server, new object[] { LobbyScreens.Kim, me, "Fancy a trip to the beach?", 0L, 0 });
        var mails = WorldMapSteps.Field<List<GameServer.Game.Mail>>(server, "_mails");
        var keyboard = typeof(UIManager).GetField("keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        MailBoxScene scene = LobbyScreens.Open<MailBoxScene>(game, t => t.m_btnMail);
        MailWriteView write = scene.mailWriteView;

        LobbyScreens.Tap(scene.m_btnSend);
        MailFriendListItem kim = null;
        Assert.True(game.Run(() => (kim = Enumerable.Range(0, write.friendList.Count).Select(i => write.friendList.GetItem(i) as MailFriendListItem)
            .FirstOrDefault(r => r != null && r.m_data.m_user._number == LobbyScreens.Kim)) != null, 10));
        LobbyScreens.Tap(write.buttonSend);
        Assert.True(game.Run(() => MiniPopup.GetInstance().m_text.Text == "Select a friend to send mail to.", 2));
        LobbyScreens.Tap(kim.buttonSelect);
        Assert.True(game.Run(() => kim.buttonSelect.StateName == "Check" && write.receiverName.Text == "CaptainKim", 2));
        LobbyScreens.Tap(write.buttonSend);
        Assert.True(game.Run(() => MiniPopup.GetInstance().m_text.Text == "Enter a message.", 2));
        LobbyScreens.Tap(write.inputMessage);
        UnityPlayer.Type((TouchScreenKeyboard)keyboard.GetValue(UIManager.instance), "See you at the beach");
        LobbyScreens.Tap(write.buttonSend);
        Assert.True(game.Run(() => { lock (server) return mails.Any(m => m.from == me.no && m.to == LobbyScreens.Kim && m.text == "See you at the beach"); }, 10));
        Assert.True(game.Run(() => MiniPopup.GetInstance().m_text.Text == "Mail sent." && !PopupLoading.IsExist(), 10));

        MailListItem fromKim = null;
        Assert.True(game.Run(() => (fromKim = Enumerable.Range(0, scene.m_mailList.Count).Select(i => scene.m_mailList.GetItem(i) as MailListItem)
            .FirstOrDefault(r => r != null && r.mailData.llOpponentMemberNo == LobbyScreens.Kim)) != null, 10));
        LobbyScreens.Tap(fromKim.buttonRead);
        Assert.True(game.Run(() => scene.mailReadView.message.Text == "Fancy a trip to the beach?", 2));
        LobbyScreens.Tap(scene.mailReadView.buttonReply);
        Assert.True(game.Run(() => write.gameObject.active && write.receiverName.Text == "CaptainKim", 2));
        PlayerLoop.Frame();   // the rows' Start
        var rows = Enumerable.Range(0, write.friendList.Count).Select(i => (MailFriendListItem)write.friendList.GetItem(i)).ToDictionary(r => (long)r.m_data.m_user._number);
        Assert.True(rows.ContainsKey(LobbyScreens.Kim) && rows.ContainsKey(LobbyScreens.Marina));
        Assert.All(rows, r => Assert.Equal(r.Key == LobbyScreens.Kim ? "Check" : "Uncheck", r.Value.buttonSelect.StateName));
        LobbyScreens.Tap(write.inputMessage);
        UnityPlayer.Type((TouchScreenKeyboard)keyboard.GetValue(UIManager.instance), "On my way");
        LobbyScreens.Tap(write.buttonSend);
        Assert.True(game.Run(() => { lock (server) return mails.Any(m => m.from == me.no && m.to == LobbyScreens.Kim && m.text == "On my way"); }, 10));

        // the sent mails: no row shows a check box or Get Item
        LobbyScreens.Tap(scene.m_btnChangeListMode);
        Assert.True(game.Run(() => scene.m_mailListType == MAIL_LIST_TYPE.SENT && scene.m_mailList.Count >= 2 && !PopupLoading.IsExist(), 10));
        Assert.All(Enumerable.Range(0, scene.m_mailList.Count).Select(i => (MailListItem)scene.m_mailList.GetItem(i)), r => Assert.True(r.buttonCheck.IsHidden() && r.buttonGetItem.IsHidden()));
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
    }

    // The friends pack opens on the recommendations (the resident anglers); a nickname search nobody
    // answers says so; a search by member number finds CaptainKim, who is added and then comes in the friend list.
    [Fact]
    public void FindsAndAddsAFriend()
    {
        LobbyScreens.Lobby(game);
        GameServer.Game server = game.server.game;
        GameServer.Member me = LobbyScreens.Me(game);
        lock (server) { me.friends.Remove(LobbyScreens.Kim); server.Find(LobbyScreens.Kim).friends.Remove(me.no); }
        LobbyScreens.Tap(PackGameMainMenu.instance.m_buttonFriend);
        PackBuddy pack = PackBuddy.instance;
        Assert.True(game.Run(() => pack.m_add_ListRec.GetDataCount() > 0, 10));
        Assert.Contains(Enumerable.Range(0, pack.m_add_ListRec.GetDataCount()), i => ((ListItemAddData)pack.m_add_ListRec.GetData(i)).llMemberNo == LobbyScreens.Kim);

        // the phone's keyboard: what the player types
        var keyboard = typeof(PackBuddy).GetField("m_keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        LobbyScreens.Tap(pack.m_add_ButtonSearch);
        LobbyScreens.Tap(pack.m_add_ButtonSurfNick);
        UnityPlayer.Type((TouchScreenKeyboard)keyboard.GetValue(pack), "Nobody");
        Assert.True(game.Run(() => PopupBuddy.IsExist() && PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.OK, 10));
        Assert.Contains("Nobody", PopupBuddy.GetInstance().m_textComment.Text);
        Assert.Equal(0, pack.m_add_ListSch.GetDataCount());
        LobbyScreens.Tap(PopupBuddy.GetInstance().m_buttonOK);

        LobbyScreens.Tap(pack.m_add_ButtonSurfNumber);
        UnityPlayer.Type((TouchScreenKeyboard)keyboard.GetValue(pack), LobbyScreens.Kim.ToString());
        Assert.True(game.Run(() => pack.m_add_ListSch.GetDataCount() == 1, 10));
        LobbyScreens.Tap(((Component)pack.m_add_ListSch.IsVisibleItem(0)).GetComponent<ListItemAdd>().m_buttonAdd);
        LobbyScreens.Tap(PopupBuddy.GetInstance().m_buttonRight);
        Assert.True(game.Run(() => ((ListItemAddData)pack.m_add_ListSch.GetData(0)).m_added, 10));
        Assert.Contains(LobbyScreens.Kim, me.friends);

        LobbyScreens.Tap(pack.m_buttonBuddy);
        Assert.True(game.Run(() => BuddyData.Buddy_IsExist(LobbyScreens.Kim) && pack.m_mode == PackBuddy.Mode.Buddy && !PopupLoading.IsExist(), 10));
        LobbyScreens.Tap(pack.m_buttonX);
        Assert.True(game.Run(() => !PackBuddy.IsExist() && PackGameMainMenu.IsExist(), 10));
    }

    // Both resident anglers are friends and both show in the friend list; the ranking tab crowns the one with the most
    // rare-fish points; visiting the second opens their home in buddy mode, with the profile fish they keep in their
    // aquarium; their aquarium gives the day's visit gold; "Close" brings the player home.
    [Fact]
    public void VisitsAFriendAndTheirAquarium()
    {
        LobbyScreens.Lobby(game);
        GameServer.Game server = game.server.game;
        GameServer.Member me = LobbyScreens.Me(game);
        lock (server) foreach (long no in new[] { LobbyScreens.Kim, LobbyScreens.Marina })
        {
            GameServer.Member f = server.Find(no);
            me.friends.Add(no);
            f.friends.Add(me.no);
            var aquarium = f.info.listAquarium.First.Value.lstAquariumFishInfo;
            if (aquarium.Count == 0) aquarium.AddLast(new _FishTankFishInfo { llFishSeq = ++f.seq, fishInfo = f.info.lstFishTank.First.Value.fishInfo });
            f.info.llFishSeq = aquarium.First.Value.llFishSeq;
            f.info.nFishType = aquarium.First.Value.fishInfo.nFishType;
        }
        PlayerLoop.Reset();   // the friend list comes at the start
        game.Ready();
        WorldMapSteps.Downloader(game);   // the aquarium's art comes with the update download, as after the logo scene
        LobbyScreens.Tap(LobbyScreens.Lobby(game) != null ? PackGameMainMenu.instance.m_buttonFriend : null);
        PackBuddy pack = PackBuddy.instance;
        Assert.True(game.Run(() => pack.m_mode == PackBuddy.Mode.Add && !PopupLoading.IsExist(), 10));

        // the friends' ranking: the platform's records, the server's rare-fish points, crown the first (a legendary
        // catch keeps CaptainKim there, whatever the player has landed in other tests)
        long points;
        lock (server)
        {
            var log = server.Find(LobbyScreens.Kim).info.lstFishingLogInfo;
            if (log.First.Value.nRareRatio < 1000) log.AddFirst(new _CatchedFishInfo { nFisheryId = 102, nFishType = 3, nRareRatio = 1000, fSize = 150f, nBaitItem = 511001, nFishSizeGrade = 3 });
            points = log.Sum(f => f.nRareRatio);
        }
        LobbyScreens.Tap(pack.m_buttonRanking);
        Assert.True(game.Run(() => pack.m_rank_TextLevelNick.Text.Length > 0 && !PopupLoading.IsExist(), 10));   // the winner, or "No Winner"
        Assert.Equal("Lv.12  CaptainKim", pack.m_rank_TextLevelNick.Text);
        Assert.Equal(CUtility.MoneyToStringComma(points) + "point", pack.m_rank_TextScore.Text);
        LobbyScreens.Tap(pack.m_buttonBuddy);
        ListItemBuddy second = null;
        Assert.True(game.Run(() => pack.m_buddy_List.GetDataCount() == 2 && pack.m_buddy_List.IsVisibleItem(0) != null
            && (second = ((Component)pack.m_buddy_List.IsVisibleItem(1))?.GetComponent<ListItemBuddy>()) != null && second.gameObject.activeInHierarchy, 10));
        ulong friend = second.m_user._number;

        LobbyScreens.Tap(second.m_buttonVisit);
        Assert.True(game.Run(() => GameGlobal.BuddyModeCheck() && GameGlobal.buddy.m_user._number == friend && PackBuddyHome.IsExist() && PackSlot.IsExist(), 10));
        Assert.NotNull(WorldMapSteps.Field<GameObject>(PackBuddyHome.instance, "m_fishObject"));

        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        LobbyScreens.Tap(PackBuddyHome.instance.m_buttonAqua);
        Assert.True(game.Run(() => PopupBasicM.IsExist() && PopupBasicM.GetInstance().m_buttonOK.gameObject.activeInHierarchy, 15));
        LobbyScreens.Tap(PopupBasicM.GetInstance().m_buttonOK);   // "Claim Gift"
        Assert.True(GameGlobal.me.m_userInfo.llGameMoney > gold);
        Assert.Equal(LobbyScreens.Me(game).info.llGameMoney, GameGlobal.me.m_userInfo.llGameMoney);

        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);   // out of the aquarium into the friend's home, and out of it
        Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene" && PackTopMenu.IsExist() && PackSlot.IsExist() && !PopupLoading.IsExist(), 10));
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
        Assert.True(game.Run(() => !GameGlobal.BuddyModeCheck() && PackBuddy.IsExist() && !PopupLoading.IsExist(), 10));
        LobbyScreens.Tap(PackBuddy.instance.m_buttonX);   // the friend list, and back to the lobby
    }

    // While the review event runs (the server's promotions at the join), a player whose level changed
    // since last asked is asked at the lobby's start-up to rate the game; "Rate Now" tells the server, stops
    // the asking and opens the market page that the platform's login record gave (the server stand-in's).
    [Fact]
    public void AsksForAReviewAndTellsTheServer()
    {
        LobbyScreens.Lobby(game);
        GameServer.Member me = LobbyScreens.Me(game);
        lock (game.server.game) me.info.nLevel = Math.Max(2u, me.info.nLevel);
        PlayerPrefs.DeleteKey("CommentEventLevel");
        PlayerLoop.Reset();
        game.Ready();
        PopupCommentEvent popup = null;
        Assert.True(game.Run(() => (popup = LobbyScreens.Find<PopupCommentEvent>()) != null, 10));
        Assert.Equal((int)me.info.nLevel, PlayerPrefs.GetInt("CommentEventLevel"));

        LobbyScreens.Tap(popup.m_btnWrite);   // "Rate Now"
        Assert.True(game.Run(() => game.Printed.Contains(me.no + " event EVENT_REVIEWER_000001"), 10));
        Assert.Equal(-1, PlayerPrefs.GetInt("CommentEventLevel"));
        Assert.Null(LobbyScreens.Find<PopupCommentEvent>());
        string market = "http://127.0.0.1:" + game.server.HttpPort + "/market";
        Assert.Equal(market, Caramel.instance.controller._marketUrl);
        Assert.Contains("Application.OpenURL: " + market, game.Printed);
        using (var http = new System.Net.Http.HttpClient()) Assert.Equal(GameServer.Game.MarketPage, http.GetStringAsync(market).Result);
    }

    // The hall of fame shows the leaders, offers a visit to the rare-fish leader, and "more" opens the rare-fish ranking,
    // whose leader's row offers the visit too.
    [Fact]
    public void ShowsTheHallOfFameAndTheRareRanking()
    {
        // a legendary catch keeps CaptainKim first, whatever the player has landed in other tests
        lock (game.server.game)
        {
            var log = game.server.game.Find(LobbyScreens.Kim).info.lstFishingLogInfo;
            if (log.First.Value.nRareRatio < 1000) log.AddFirst(new _CatchedFishInfo { nFisheryId = 102, nFishType = 3, nRareRatio = 1000, fSize = 150f, nBaitItem = 511001, nFishSizeGrade = 3 });
        }
        HallOfFameScene scene = LobbyScreens.Open<HallOfFameScene>(game, t => t.m_btnRanking);
        Assert.True(game.Run(() => scene.mainData != null, 10));
        Assert.Contains(scene.mainData.vecHallInfo, h => h.nType == 1 && h.strNick == "CaptainKim");
        LobbyScreens.Tap(scene.main.rare.buttonVisitFriend);   // the leader's home is offered, and declined
        Assert.True(game.Run(() => PopupBasicS.IsExist() && PopupBasicS.GetInstance().m_textComment.Text.Contains("CaptainKim"), 10));
        LobbyScreens.Tap(PopupBasicS.GetInstance().m_buttonRight);
        LobbyScreens.Tap(scene.main.rare.buttonMore);
        Assert.True(game.Run(() => scene.rareData != null, 10));
        Assert.Equal(LobbyScreens.Kim, scene.rareData.vecInfo[0].defaultinfo.llMemberNo);
        Assert.Equal(HallOfFameScene.RankingType.Rare, scene.rankingType);
        RankInfoListItem leader = null;
        Assert.True(game.Run(() => (leader = Enumerable.Range(0, scene.sub.rankingList.Count).Select(i => scene.sub.rankingList.GetItem(i) as RankInfoListItem).FirstOrDefault(r => r != null && r.nickname.Text == "CaptainKim")) != null, 10));
        LobbyScreens.Tap(leader.buttonVisitFriend);
        Assert.True(game.Run(() => PopupBasicS.IsExist() && PopupBasicS.GetInstance().m_textComment.Text.Contains("CaptainKim"), 10));
        LobbyScreens.Tap(PopupBasicS.GetInstance().m_buttonRight);
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
        Assert.Equal(HallOfFameScene.RankingType.Main, scene.rankingType);
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
        Assert.True(game.Run(() => LobbyScreens.Find<GameMainScene>() != null, 10));
    }

    // Another angler's rare catch is told in the lobby; "Congratulate" pays the cheer gold once.
    [Fact]
    public void CheersARareCatchOnce()
    {
        LobbyScreens.Lobby(game);
        GameServer.Game server = game.server.game;
        lock (server) server.FishingNotice(server.Find(LobbyScreens.Kim), server.Find(LobbyScreens.Kim).info.lstFishingLogInfo.Last.Value);
        Assert.True(game.Run(() => PopupNoticeFishing.IsExist(), 10));
        long gold = GameGlobal.me.m_userInfo.llGameMoney;
        LobbyScreens.Tap(PopupNoticeFishing.GetInstance().m_buttonCelebrate);
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.llGameMoney > gold, 10));
        long cheered = GameGlobal.me.m_userInfo.llGameMoney;

        NetFish.instance.Send_FishNoticeCheer();
        game.Run(() => false, 1);
        Assert.Equal(cheered, GameGlobal.me.m_userInfo.llGameMoney);
    }

    // The level badge of a signed-in player opens the profile with the player's nickname and number. Edit, then Album:
    // the phone's gallery left with none picked changes nothing; a picture picked there and Complete upload it to the
    // photo service, which keeps it for the player's number, and the profile downloads it back; Edit, Delete and
    // Complete empty the slot, and the profile shows the default picture.
    [Fact]
    public void ShowsTheProfileAndItsPhoto()
    {
        LobbyScreens.Lobby(game);
        Assert.True(Caramel.instance.SignedinAs(Caramel.SNS.Default));
        Assert.True(UnityPlayer.Tap(PackLevel.instance.m_colliderAvatar, "level badge"));
        Assert.True(PopupProfile.IsExist());
        PopupProfile profile = LobbyScreens.Find<PopupProfile>();
        Assert.Equal(GameGlobal.me.m_user.nick, profile.m_textNickValue.Text);
        Assert.Equal(GameGlobal.me.m_user._number.ToString(), profile.m_textNumberValue.Text);
        string kept = Path.Combine(game.server.photoFolder, GameGlobal.me.m_user._number + ".png");
        Texture2D before = GameGlobal.me.m_photo;
        bool held = File.Exists(kept);
        // the photo view's buttons show (active and not hidden) after Edit only; Edit and OK before it and after its Cancel or Complete
        Func<bool> photoView = () => new[] { profile.m_buttonAlbum, profile.m_buttonCancel, profile.m_buttonDelete }.All(b => b.gameObject.activeInHierarchy)
            && !profile.m_buttonAlbum.IsHidden() && !profile.m_buttonCancel.IsHidden() && profile.m_buttonEdit.IsHidden() && profile.m_buttonOK.IsHidden();
        Func<bool> nameView = () => new[] { profile.m_buttonAlbum, profile.m_buttonCancel, profile.m_buttonDelete, profile.m_buttonComplete }.All(b => !b.gameObject.activeInHierarchy)
            && profile.m_buttonEdit.gameObject.activeInHierarchy && !profile.m_buttonEdit.IsHidden() && profile.m_buttonOK.gameObject.activeInHierarchy && !profile.m_buttonOK.IsHidden();
        Assert.True(nameView());
        Assert.False(UnityPlayer.Tap(profile.m_buttonAlbum, "Album"));
        LobbyScreens.Tap(profile.m_buttonEdit);
        Assert.True(photoView());
        LobbyScreens.Tap(profile.m_buttonCancel);
        Assert.True(nameView());

        LobbyScreens.Tap(profile.m_buttonEdit);
        LobbyScreens.Tap(profile.m_buttonAlbum);
        Assert.True(UnityPlayer.Pick(null));
        game.Run(() => false, 0.2);
        Assert.True(profile.m_buttonComplete.IsHidden());
        Assert.Same(before, GameGlobal.me.m_photo);
        Assert.Equal(held, File.Exists(kept));

        string picture = Path.Combine(Application.persistentDataPath, "gallery.png");
        File.WriteAllBytes(picture, Convert.FromBase64String(Png64x48));
        LobbyScreens.Tap(profile.m_buttonAlbum);
        Assert.True(UnityPlayer.Pick(picture));
        Assert.True(game.Run(() => !profile.m_buttonComplete.IsHidden(), 2));
        LobbyScreens.Tap(profile.m_buttonComplete);
        Assert.True(nameView());
        Assert.True(game.Run(() => GameGlobal.me.m_photo != null && GameGlobal.me.m_photo != before, 10));
        Assert.Equal(64, GameGlobal.me.m_photo.width);
        Assert.Equal(48, GameGlobal.me.m_photo.height);
        Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(kept));

        LobbyScreens.Tap(profile.m_buttonEdit);
        LobbyScreens.Tap(profile.m_buttonDelete);
        LobbyScreens.Tap(profile.m_buttonComplete);
        Assert.True(game.Run(() => GameGlobal.me.m_photo == null, 10));
        Assert.False(File.Exists(kept));
        Assert.Same(SceneUtility.GetDefaultPhoto(), profile.m_imageAvatar.renderer.material.mainTexture);
        LobbyScreens.Tap(profile.m_buttonOK);
        Assert.False(PopupProfile.IsExist());
    }

    // A guest (the platform's account not signed in, as the next login tells the game) is asked to sign in: the cash
    // shop opens PopupLogin instead, which Close shuts, and so does the level badge. Its Login signs in through the
    // platform, and the game starts again from the logo; the badge then opens the profile.
    [Fact]
    public void AGuestSignsInFromTheLevelBadge()
    {
        CaramelActivity.SignedIn = false;
        try
        {
            LobbyScreens.Lobby(game);
            UnityPlayer.Tap(LobbySteps.Button(LobbySteps.Options(game), "POP Button Logout"), "Logout");
            Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene"));
            Assert.True(LobbySteps.Download(game));
            Assert.False(Caramel.instance.SignedinAs(Caramel.SNS.Default));

            UnityPlayer.Tap(MoneyTests.Counter(game).m_buttonCashMoney, "Cash");
            Assert.True(game.Run(() => PopupLogin.IsExist(), 5));
            Assert.False(PopupCash.IsExist());
            LobbyScreens.Tap(LobbyScreens.Find<PopupLogin>().m_buttonClose);
            Assert.False(PopupLogin.IsExist());
            LobbyScreens.Back(game);

            Assert.True(UnityPlayer.Tap(PackLevel.instance.m_colliderAvatar, "level badge"));
            Assert.True(PopupLogin.IsExist());
            Assert.False(PopupProfile.IsExist());
            LobbyScreens.Tap(LobbyScreens.Find<PopupLogin>().m_buttonLogin2);
            Assert.True(game.Run(() => Application.loadedLevelName == "LogoRatingScene", 5));
            Assert.False(PopupLogin.IsExist());
            Assert.True(LobbySteps.Download(game));
            Assert.True(Caramel.instance.SignedinAs(Caramel.SNS.Default));
            LobbyScreens.Lobby(game);
            Assert.True(UnityPlayer.Tap(PackLevel.instance.m_colliderAvatar, "level badge"));
            Assert.True(PopupProfile.IsExist());
            LobbyScreens.Tap(LobbyScreens.Find<PopupProfile>().m_buttonOK);
        }
        finally
        {
            CaramelActivity.SignedIn = true;
            if (!Caramel.instance.SignedinAs(Caramel.SNS.Default)) Caramel.instance.SigninAs(Caramel.SNS.Default);
        }
    }

    // a picture of 64 by 48 pixels
    const string Png64x48 = "iVBORw0KGgoAAAANSUhEUgAAAEAAAAAwCAIAAAAuKetIAAAAQ0lEQVR42u3PQQkAAAgEsItkVKMZyQp+hcEKLNXzWgQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQErhaFwsEPj8XgkQAAAABJRU5ErkJggg==";
}

// records the replies that reach the screens (placed in the handler list as a popup is)
public class LobbySpy : NetFishHandler
{
    public readonly List<XDR.IMessage> got = new List<XDR.IMessage>();

    public static LobbySpy Add()
    {
        LobbySpy spy = new GameObject("LobbySpy").AddComponent<LobbySpy>();
        NetFish.instance.HandlerAdd(spy);
        return spy;
    }

    public void Remove() { NetFish.instance.HandlerRemove(this); Destroy(gameObject); }
    public List<T> Of<T>() { return got.OfType<T>().ToList(); }
    public override bool OnNetInGameEvt_GetReward(CYLERIX_FISHING_InGameEvt_GetRewardToC msg) { got.Add(msg); return true; }
}
