using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The world map, the key quests, fishing, contests and premium fisheries,
// each driven from its screen against the server stand-in.
static class WorldMapSteps
{
    // The lobby of a player who has been through the tutorial (from the world map, by its top menu's close button).
    public static void Lobby(GameSession game)
    {
        TutorialManager.SaveTutorialLevel(100);
        if (OnMap && PackTopMenu.IsExist() && PackTopMenu.instance.m_buttonClose.gameObject.activeInHierarchy) Tap(game, PackTopMenu.instance.m_buttonClose, "PTM Button Close");
        else if (Application.loadedLevelName != "GameMainScene") Application.LoadLevel("GameMainScene");
        Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene" && UnityPlayer.AtLobby() && PackGameMainMenu.IsExist(), 30));
    }

    // The world map as the lobby's start button opens it, once its fisheries and key quests are in.
    public static CWorldMapScene WorldMap(GameSession game)
    {
        Lobby(game);
        WorldMapData.m_lstWorldMapFisheryInfo = new LinkedList<CYLERIX_FISHING_FisheryInfo>();
        QuestData.m_lstMainQuestProgressInfo = new List<_FISHING_QuestProgressInfoGroupbyFisheryPoint>();
        Tap(game, PackGameMainMenu.instance.m_buttonStart, "PGMM Button Start");
        Assert.True(game.Run(() => WorldMapData.m_lstWorldMapFisheryInfo.Count > 0 && QuestData.m_lstMainQuestProgressInfo.Count > 0, 30));
        return CWorldMapScene.GetInstance();
    }

    // Leaves the fishery the test entered by its pause menu (PTM Button Pause, then PPB Main) for the lobby,
    // or (PPB World) for the world map, once its fisheries are in.
    public static void Leave(GameSession game, bool toWorldMap = false)
    {
        // a fishery's download still running would change the scene later on
        game.Run(() => Application.loadedLevelName != "LoadFisheryScene" || DownloadManager.dwScript == null, 15);
        if (game.Run(() => PackLanding.instance != null, State == eFightingState.Result ? 20 : 0)) { Landed(game); Tap(game, PackLanding.instance.m_buttonFishing, "Fishing"); }   // from a landing, back to the ready first
        Tap(game, PackTopMenu.instance.m_buttonPause, "PTM Button Pause");
        if (toWorldMap)
        {
            WorldMapData.m_lstWorldMapFisheryInfo = new LinkedList<CYLERIX_FISHING_FisheryInfo>();
            Tap(game, PopupPause.GetInstance().m_buttonWorld, "PPB World");
            Assert.True(game.Run(() => OnMap && WorldMapData.m_lstWorldMapFisheryInfo.Count > 0, 30));
            return;
        }
        Tap(game, PopupPause.GetInstance().m_buttonMain, "PPB Main");
        Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene" && NetFish.instance.IsGameMainLoaded(), 30));
    }

    // the player's tap on a control once it is shown, and the frames until its handler ran
    public static void Tap(GameSession game, AutoSpriteControlBase control, string label)
    {
        game.Run(() => control.gameObject.activeInHierarchy, 10);
        Assert.True(UnityPlayer.Tap(control, label), label + " is not shown");
        game.Run(() => false, 0.1);
    }

    // the key button (open once the Lost Land is, locked until then) and the quest it offers
    public static PopupQuestContent Key(GameSession game, CWorldMapScene map)
    {
        game.Run(() => Object.FindObjectOfType(typeof(PopupQuestContent)) == null, 5);
        Tap(game, map.m_btnKeyOpen.gameObject.activeInHierarchy ? map.m_btnKeyOpen : map.m_btnKeyLock, "Key");
        PopupQuestContent offer = null;
        Assert.True(game.Run(() => (offer = (PopupQuestContent)Object.FindObjectOfType(typeof(PopupQuestContent))) != null, 10));
        return offer;
    }

    // the contest's info as the world map's contest button and its row's Join show it
    public static CCompetitionInfo ContestInfo(GameSession game, CWorldMapScene map, _FISHING_FishingCompetitionMastInfo contest)
    {
        Tap(game, map.m_CompetitionProgress.GetComponent<UIButton>(), "Contest");
        Assert.True(game.Run(() => PopupCompetition.IsExist(), 10));
        CompetitionListItem row = null;
        Assert.True(game.Run(() => (row = Object.FindObjectsOfType(typeof(CompetitionListItem)).Cast<CompetitionListItem>()
            .FirstOrDefault(r => Field<_FISHING_FishingCompetitionMastInfo>(r, "m_competitionMastInfo").nCompetitionID == contest.nCompetitionID)) != null, 10));
        Tap(game, row.m_btnJoin, "Join");
        return PopupCompetition.GetInstance().m_CompetitionInfo.GetComponent<CCompetitionInfo>();
    }

    // The downloader that fetches a fishery's pack, made at DownloadScene as after the logo.
    public static void Downloader(GameSession game)
    {
        if (DownloadManager.dwScript != null && DownloadManager.dwScript.downloadCompleted) return;
        Application.LoadLevel("DownloadScene");
        Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene" && DownloadManager.dwScript != null && DownloadManager.dwScript.downloadCompleted, 30));
    }

    // The fishery entered from the world map, through its pack's download, until GamePlayScene is ready to cast.
    public static GUIManager InFishery(GameSession game)
    {
        Assert.True(game.Run(() => Application.loadedLevelName == "GamePlayScene" && GUIManager.GetInstance() != null && GUIManager.GetInstance().GetState() == eGUIState.eReady, 30));
        return GUIManager.GetInstance();
    }

    // an island's button on the world map, then the card of one of its spots
    public static PointData Spot(GameSession game, CWorldMapScene map, GameObject island, int fisheryId)
    {
        Tap(game, island.GetComponent<UIButton>(), "Island");
        return Cards(map).First(s => Field<_FISHING_FisheryPointMastInfo>(s, "m_pointMast").nFisheryId == fisheryId);
    }

    // the spot cards shown (the card prefab the popup copies them from is not one)
    public static PointData[] Cards(CWorldMapScene map)
    {
        GameObject prefab = map.m_pointPopup.GetComponent<PointPopup>().m_point;
        return map.m_pointPopup.GetComponentsInChildren<PointData>().Where(s => s.gameObject != prefab).ToArray();
    }

    // the premium fishery's card shown on the island
    public static PremiumPointData PremiumCard(CWorldMapScene map)
    {
        GameObject prefab = map.m_pointPopup.GetComponent<PointPopup>().m_premiumPoint;
        return map.m_pointPopup.GetComponentsInChildren<PremiumPointData>().Single(s => s.gameObject != prefab);
    }

    // a button that no field holds, by its name on the screen or card that holds it
    public static UIButton Button(Component on, string name) { return on.transform.FindChild(name).GetComponent<UIButton>(); }

    public static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    public static int Weather(int fisheryId)
    {
        return WorldMapData.m_lstWorldMapFisheryInfo.First(f => f.nFisheryId == fisheryId).nWeather;
    }

    // the world map shown (the lobby's start loads it as "newWorldMapScene", a fishery's exits as "NewWorldMapScene")
    public static bool OnMap { get { return Application.loadedLevelName.ToLowerInvariant() == "newworldmapscene"; } }

    public static string SmallMsg() { return PopupCommonSmallMsg.GetInstance().m_strMsg.Text; }

    public static eFightingState State { get { return FightingSystemManager.GetInstance().GetFightingState(); } }

    // the cast button tapped twice (its gauge starts, then stops), and the hook tapped on the bite: the fight begins
    public static void CastAndHook(GameSession game)
    {
        PlayUI ui = GUIManager.GetInstance().m_playUI;
        Tap(game, ui.m_buttonCasting, "Cast");
        Tap(game, ui.m_buttonCasting, "Cast");
        bool hooked = false;
        Assert.True(game.Run(() => {
            if (State == eFightingState.Biting && !hooked) hooked = UnityPlayer.Tap(ui.m_buttonHooking, "Hook");
            return State == eFightingState.Fighting; }, 30));
    }

    // the grab tapped over a note wins the fight (given a number of grabs, it stops once that many have hit);
    // it waits longer than the fight's own time limit (40 s and 10 s more for each step of the fish's rarity)
    public static void Fight(GameSession game, int grabs = 0)
    {
        Assert.True(game.Run(() => {
            if (State == eFightingState.Fighting && OverANote()) UnityPlayer.Tap(GUIManager.GetInstance().m_playUI.m_buttonHit, "Grab");
            return State == eFightingState.Result || grabs > 0 && (int)GameManager.GetInstance().m_netGameInfo.nAttackCount >= grabs; }, 90));
    }

    // The landing's result popups tapped away as a player does (each PopupLanding's OK: level up, new spot, keepnet
    // full; the collect-all popup's Close), until the landing shows its buttons or another popup (the contest's end).
    public static void Landed(GameSession game)
    {
        Assert.True(game.Run(() => {
            PopupLanding popup = LobbyScreens.Find<PopupLanding>();
            PopupCollectAllFish all = LobbyScreens.Find<PopupCollectAllFish>();
            if (popup != null && popup.m_buttonOK.gameObject.activeInHierarchy && !popup.m_buttonOK.IsHidden()) UnityPlayer.Tap(popup.m_buttonOK, "PopupLanding Button OK");
            else if (all != null && all.m_btnClose.scriptToInvokeEx != null) UnityPlayer.Tap(all.m_btnClose, "PCAF button Close");
            return popup == null && all == null && (PopupBasicS.IsExist() || PackLanding.instance != null && PackLanding.instance.m_buttonFishing.gameObject.activeInHierarchy); }, 20));
    }

    // the moving grab stands over an active note's box, well inside its good zone: when a player taps
    static bool OverANote()
    {
        TargetUI t = GUIManager.GetInstance().m_targetUI;
        if (!t.m_isMovingGrab || t.m_currTargetIndex < 0 || t.m_currTargetIndex >= t.m_noteActive.Length || t.m_noteActive[t.m_currTargetIndex] <= 0) return false;
        Vector3 box = (Vector3)typeof(TargetUI).GetMethod("GetNoteBoxPosition", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, new object[] { t.m_currTargetIndex });
        return Mathf.Abs(box.x - t.m_grabUpFish.transform.localPosition.x) < 20;
    }

    // swaps the server's random (it picks the fish of a cast and its size) and gives back the one it had
    public static System.Random ServerRandom(GameSession game, System.Random random)
    {
        FieldInfo f = typeof(GameServer.Game).GetField("_random", BindingFlags.Instance | BindingFlags.NonPublic);
        lock (game.server.game) { System.Random had = (System.Random)f.GetValue(game.server.game); f.SetValue(game.server.game, random); return had; }
    }
}

[Collection("game")]
public class WorldMapTests
{
    readonly GameSession game;
    public WorldMapTests(GameSession game) { this.game = game; game.Ready(); }

    // The world map's fisheries, the contest and the premium fisheries from the server; the first
    // island's spots with their boss rank holders and its premium fishery's card; a spot's catch info shows
    // each of its fish (a fish row picked shows that fish) and closes by its X, the island closes by its close;
    // a spot entered with its weather, and left for the world map.
    [Fact]
    public void WorldMapShowsTheFisheriesAndEntersASpot()
    {
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        Assert.Equal(RegionData.m_dicFishery.Values.Sum(f => f.mapFisheryPointMastInfo.Count), WorldMapData.m_lstWorldMapFisheryInfo.Count);
        Assert.Contains(CompetitionData.m_competitionMapInfo.competitionMastInfo, k => k.nFisheryId == 3101);
        Assert.Contains(WorldMapData.m_specialMap, s => s.nFisheryId == 2101);

        WorldMapSteps.Tap(game, map.m_Region1.GetComponent<UIButton>(), "Island 1");
        PointData[] spots = WorldMapSteps.Cards(map);
        Assert.Equal(new[] { 102, 103 }, spots.Select(s => WorldMapSteps.Field<_FISHING_FisheryPointMastInfo>(s, "m_pointMast").nFisheryId).OrderBy(i => i));
        Assert.Equal(2101, WorldMapSteps.Field<_FISHING_FisheryPointMastInfo>(WorldMapSteps.PremiumCard(map), "m_pointMast").nFisheryId);
        PointData beach = spots.First(s => WorldMapSteps.Field<_FISHING_FisheryPointMastInfo>(s, "m_pointMast").nFisheryId == 103);

        WorldMapSteps.Tap(game, WorldMapSteps.Button(beach, "Button CatchInfo"), "Catch info");
        Assert.True(game.Run(() => PopupPointCollection.IsExist() && !PopupLoading.IsExist(), 10));
        PopupPointCollection book = PopupPointCollection.GetInstance();
        UIListItem[] rows = Enumerable.Range(0, book.m_listCtrlFish.Count).Select(i => (UIListItem)book.m_listCtrlFish.GetItem(i)).ToArray();
        Assert.Equal(RegionData.GetFisheryPoint(103).vecFishId.Select(id => FishData.GetMaster(id).nFishType), rows.Select(r => ((PointFishData)r.data).fishTypeMast.nFishType));
        Assert.True(rows.All(r => !r.IsHidden()));
        Assert.True(UnityPlayer.Tap(rows[1], "Fish 2"));   // picked, its name shows white (the others' in their colours)
        Assert.True(game.Run(() => rows[1].transform.FindChild("FishName").GetComponent<SpriteText>().Text == Color.white.ToString() + ((PointFishData)rows[1].data).fishTypeMast.strFishName, 5));
        Assert.Same(rows[1], book.m_listCtrlFish.SelectedItem);
        Assert.Equal(((PointFishData)rows[1].data).fishTypeMast.strFishDesc, book.m_listCtrlInfo.GetItem(0).gameObject.GetComponent<PointColletionInfoItem>().m_txtExplain.Text);
        WorldMapSteps.Tap(game, WorldMapSteps.Button(book, "Button X"), "X");
        Assert.False(PopupPointCollection.IsExist());
        WorldMapSteps.Tap(game, WorldMapSteps.Button(map.m_pointPopup.GetComponent<PointPopup>(), "Button Close"), "Close");
        Assert.Equal(CWorldMapScene.WORLMAPSTATE.WorldMap, map.m_state);
        beach = WorldMapSteps.Spot(game, map, map.m_Region1, 103);
        bool leader = GameGlobal.me.m_userInfo.lstFishingLogInfo.Any(f => f.nFisheryId == 103 && f.nFishType == RegionData.GetFisheryPoint(103).nBossFishType);
        Assert.True(game.Run(() => beach.m_stUserName.Text != null, 10));
        Assert.Equal(leader ? (long)GameGlobal.me.m_user._number : 0, WorldMapSteps.Field<long>(beach, "m_llRankUser"));

        WorldMapSteps.Tap(game, beach.m_btnJoin.GetComponent<UIButton>(), "Join");
        Assert.True(game.Run(() => !WorldMapSteps.OnMap, 15));
        Assert.Equal(103, GameState.m_selectedFisheryPoint);
        Assert.Equal("Fishery_103", GameState.selectedFisheryPrefabName);
        Assert.Equal(WorldMapSteps.Weather(103), GameState.m_nWeather);

        // the pause menu closed by its X, then the fishery left by its world button: the world map again
        WorldMapSteps.InFishery(game);
        WorldMapData.m_lstWorldMapFisheryInfo = new LinkedList<CYLERIX_FISHING_FisheryInfo>();
        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonPause, "PTM Button Pause");
        WorldMapSteps.Tap(game, PopupPause.GetInstance().m_buttonClose, "PRB Close");
        Assert.True(game.Run(() => !PopupPause.IsExist(), 5));
        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonPause, "PTM Button Pause");
        WorldMapSteps.Tap(game, PopupPause.GetInstance().m_buttonWorld, "PPB World");
        Assert.True(game.Run(() => WorldMapSteps.OnMap && WorldMapData.m_lstWorldMapFisheryInfo.Count > 0, 30));
        WorldMapSteps.Lobby(game);
    }

    // A spot above the player's level is refused with its message, and no entry is asked for; the
    // island's other spot can still be entered.
    [Fact]
    public void WorldMapRefusesASpotAboveThePlayersLevel()
    {
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        PointData reef = WorldMapSteps.Spot(game, map, map.m_Region1, 102);
        Assert.True(GameGlobal.me.m_userInfo.nLevel < 5);
        WorldMapSteps.Tap(game, reef.m_btnJoinImpossible.GetComponent<UIButton>(), "Join (refused)");
        game.Run(() => false, 1);
        Assert.True(WorldMapSteps.OnMap);
        Assert.Equal("You haven't reached the required entry level.", WorldMapSteps.SmallMsg());
        WorldMapSteps.Tap(game, PopupCommonSmallMsg.GetInstance().m_btnOK.GetComponent<UIButton>(), "OK");
        PointData beach = WorldMapSteps.Cards(map).First(s => WorldMapSteps.Field<_FISHING_FisheryPointMastInfo>(s, "m_pointMast").nFisheryId == 103);
        WorldMapSteps.Tap(game, beach.m_btnJoin.GetComponent<UIButton>(), "Join");
        Assert.True(game.Run(() => !WorldMapSteps.OnMap, 15));
        Assert.Equal(103, GameState.m_selectedFisheryPoint);
        WorldMapSteps.InFishery(game);
        WorldMapSteps.Leave(game);
    }

    // The five key quests of the Lost Land come with the world map, only the first not yet claimed open; the key button
    // offers it, its OK accepts it, and the key then shows that quest under way (the server follows the
    // acceptance with the quests' progress), its X closing it.
    [Fact]
    public void KeyQuestIsAcceptedFromTheWorldMap()
    {
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        _FISHING_QuestProgressInfoGroupbyFisheryPoint keys = QuestData.m_lstMainQuestProgressInfo.First(g => RegionData.GetFisheryPoint(g.nFisheryId).nFisheryType == 3);
        Assert.Equal(new[] { 11, 12, 13, 14, 15 }, keys.lstProgressInfo.Select(q => q.nId));
        _FISHING_QuestProgressInfo first = keys.lstProgressInfo.FirstOrDefault(q => !q.bAccept);
        Assert.NotNull(first);
        Assert.Equal(new[] { first.nId }, keys.lstProgressInfo.Where(q => q.bOpen && !q.bReward).Select(q => q.nId));

        PopupQuestContent offer = WorldMapSteps.Key(game, map);
        Assert.Equal(first.nId, WorldMapSteps.Field<_FISHING_QuestMastInfo>(offer, "m_mastInfo").nId);
        Assert.Equal(QuestListItemData.QUEST_STATE.READY, WorldMapSteps.Field<QuestListItemData.QUEST_STATE>(offer, "m_state"));
        WorldMapSteps.Tap(game, offer.m_btnOK, "OK");
        PopupQuestContent under = WorldMapSteps.Key(game, map);
        Assert.Equal(first.nId, WorldMapSteps.Field<_FISHING_QuestMastInfo>(under, "m_mastInfo").nId);
        Assert.Equal(QuestListItemData.QUEST_STATE.ING, WorldMapSteps.Field<QuestListItemData.QUEST_STATE>(under, "m_state"));
        Assert.True(QuestData.m_lstMainQuestProgressInfo.First(g => g.nFisheryId == keys.nFisheryId).lstProgressInfo.First(q => q.nId == first.nId).bAccept);
        WorldMapSteps.Tap(game, under.m_btnX, "X");
        Assert.True(game.Run(() => Object.FindObjectOfType(typeof(PopupQuestContent)) == null, 5));
        WorldMapSteps.Lobby(game);
    }

    // The Lost Land opens with the last key quest: a new player whose first two key quests the server holds claimed.
    // The key offers the third, its OK accepts it; at the beach, each key's fish landed (the server holds it one fish
    // short) completes it in the landing, the landing's Fishing shows it cleared, its Receive claims it; the reward's OK
    // of the third and fourth brings the fishery's offer of the next key (its OK accepts it), that of the fifth the
    // Lost Land's popup (its OK closes it). The world map opens the Lost Land then: its arrow, its first island's spot joined and a fish
    // landed there, and the arrow back.
    [Fact]
    public void TheLastKeyQuestOpensTheLostLand()
    {
        ulong user = CaramelActivity.UserNumber;
        System.Random random = WorldMapSteps.Field<System.Random>(game.server.game, "_random");
        try
        {
            TutorialManager.SaveTutorialLevel(100);
            Time.timeScale = 4;   // the bites and the landings' scenes come sooner
            CaramelActivity.UserNumber = 1000088;
            PlayerLoop.Reset();
            game.Ready();
            GameServer.Member me = LobbyScreens.Me(game);
            List<_FISHING_QuestMastInfo> keys = QuestData.m_lstQuest.Where(q => q.nQuestGroup == 2 && RegionData.GetFisheryPoint(q.nFisheryNum, q.nFisheryPoint).nFisheryType == 3).OrderBy(q => q.nQuestIndex).ToList();
            lock (game.server.game)
                foreach (_FISHING_QuestMastInfo q in keys.Take(2)) me.quests[q.nId] = new _FISHING_QuestProgressInfo { nId = q.nId, bAccept = true, bReward = true, nTargetGainCnt = q.nTargetCnt };
            WorldMapSteps.Downloader(game);
            CWorldMapScene map = WorldMapSteps.WorldMap(game);
            Assert.Equal(0, WorldMapSteps.Field<int>(map, "m_nWorldMapOpenCount"));
            PopupQuestContent offer = WorldMapSteps.Key(game, map);
            GUIManager gui = null;
            for (int k = 2; k < 5; k++)
            {
                Assert.Equal(keys[k].nId, WorldMapSteps.Field<_FISHING_QuestMastInfo>(offer, "m_mastInfo").nId);
                WorldMapSteps.Tap(game, offer.m_btnOK, "OK");
                if (k == 2)
                {
                    WorldMapSteps.Tap(game, WorldMapSteps.Spot(game, map, map.m_Region1, 103).m_btnJoin.GetComponent<UIButton>(), "Join");
                    gui = WorldMapSteps.InFishery(game);
                }

                // the key's fish, landed at the beach, and its claim
                Assert.True(game.Run(() => me.quests[keys[k].nId].bAccept, 5));
                lock (game.server.game) { me.quests[keys[k].nId].nTargetGainCnt = keys[k].nTargetCnt - 1; me.info.nEP = 0; }   // no level up between the claims
                WorldMapSteps.ServerRandom(game, new OneFish(RegionData.GetFisheryPoint(103).vecFishId.FindIndex(f => FishData.GetMaster(f).nFishType == keys[k].nTargetId)));
                WorldMapSteps.CastAndHook(game);
                WorldMapSteps.Fight(game);
                Assert.True(game.Run(() => PackLanding.instance != null && gui.questComplete != null, 20));
                Assert.Equal(keys[k].nId, gui.questComplete.lstQuestInfo.Single().nCompleteQuestId);
                WorldMapSteps.Landed(game);
                WorldMapSteps.Tap(game, PackLanding.instance.m_buttonFishing, "Fishing");
                PopupQuestContent cleared = null;
                Assert.True(game.Run(() => (cleared = Object.FindObjectsOfType(typeof(PopupQuestContent)).Cast<PopupQuestContent>().FirstOrDefault(c =>
                    WorldMapSteps.Field<QuestListItemData.QUEST_STATE>(c, "m_state") == QuestListItemData.QUEST_STATE.CLEAR && WorldMapSteps.Field<_FISHING_QuestMastInfo>(c, "m_mastInfo").nId == keys[k].nId)) != null, 10));
                Assert.True(game.Run(() => !cleared.m_finish.IsHidden() && cleared.m_finish.transform.localScale.x < 1.01f, 10));   // its stamp put on
                WorldMapSteps.Tap(game, cleared.m_btnReceive, "Receive");
                PopupBasicS reward = null;
                Assert.True(game.Run(() => (reward = (PopupBasicS)Object.FindObjectOfType(typeof(PopupBasicS))) != null, 10));
                Assert.True(me.quests[keys[k].nId].bReward);
                WorldMapSteps.Tap(game, reward.m_buttonOK, "OK");
                // the fishery's offer of the next key, or the Lost Land's popup
                Assert.True(game.Run(() => (offer = Object.FindObjectsOfType(typeof(PopupQuestContent)).Cast<PopupQuestContent>().FirstOrDefault(c =>
                    WorldMapSteps.Field<QuestListItemData.QUEST_STATE>(c, "m_state") == QuestListItemData.QUEST_STATE.READY)) != null || Object.FindObjectOfType(typeof(PopupNewIslandOpen)) != null, 10));
                Assert.Equal(k == 4, offer == null);
            }
            PopupNewIslandOpen opened = null;
            Assert.True(game.Run(() => (opened = (PopupNewIslandOpen)Object.FindObjectOfType(typeof(PopupNewIslandOpen))) != null, 5));
            WorldMapSteps.Tap(game, WorldMapSteps.Button(opened, "Button OK"), "OK");
            Assert.True(game.Run(() => Object.FindObjectOfType(typeof(PopupNewIslandOpen)) == null, 5));

            // the world map with the Lost Land open: its arrow, its first island, its spot
            WorldMapSteps.Leave(game, true);
            map = CWorldMapScene.GetInstance();
            Assert.Equal(1, WorldMapSteps.Field<int>(map, "m_nWorldMapOpenCount"));
            WorldMapSteps.Tap(game, map.m_btnNewIslandArrow.GetComponent<UIButton>(), "Arrow");
            Assert.True(game.Run(() => WorldMapSteps.Field<int>(map, "m_nPage") == 1 && !UIManager.instance.blockInput, 5));
            PointData spot = WorldMapSteps.Spot(game, map, map.m_btnNewIsland1.gameObject, 1102);
            WorldMapSteps.Tap(game, spot.m_btnJoin.GetComponent<UIButton>(), "Join");
            WorldMapSteps.InFishery(game);
            Assert.Equal(1102, GameState.m_selectedFisheryPoint);
            int tank = GameGlobal.me.m_userInfo.lstFishTank.Count;
            WorldMapSteps.ServerRandom(game, new OneFish(0));
            WorldMapSteps.CastAndHook(game);
            WorldMapSteps.Fight(game);
            Assert.True(game.Run(() => GameGlobal.me.m_userInfo.lstFishTank.Count == tank + 1, 15));
            Assert.Equal(1102, GameGlobal.me.m_userInfo.lstFishTank.Last.Value.fishInfo.nFisheryId);
            WorldMapSteps.Leave(game, true);
            map = CWorldMapScene.GetInstance();
            Assert.Equal(1, WorldMapSteps.Field<int>(map, "m_nPage"));
            WorldMapSteps.Tap(game, WorldMapSteps.Button(map, "Button WorldMap"), "Arrow back");
            Assert.True(game.Run(() => WorldMapSteps.Field<int>(map, "m_nPage") == 0 && !UIManager.instance.blockInput && PlayerPrefs.GetInt(GameConst.WorldmapIsland) == 0, 5));
            lock (game.server.game) me.info.lstFishingLogInfo.Clear();   // its Sea Bream leads the beach's boss rank for no other test
            WorldMapSteps.Lobby(game);
        }
        finally
        {
            WorldMapSteps.ServerRandom(game, random);
            Time.timeScale = 1;
            CaramelActivity.UserNumber = user;
            PlayerLoop.Reset();
        }
    }

    // the server's random picks the spot's fish at this place of its list, the smallest
    sealed class OneFish : System.Random
    {
        readonly int at;
        public OneFish(int at) { this.at = at; }
        public override int Next(int maxValue) { return at; }
        public override double NextDouble() { return 0; }
    }

    // The world map's user button visits the contests' champion: with none (no contest ended) the server refuses the
    // visit of no member (101) and the player stays on the map; a contest won by a resident angler makes them the
    // champion, and the button takes the player to their home.
    [Fact]
    public void ChampionIsVisitedFromTheWorldMap()
    {
        GameServer.Game server = game.server.game;
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        Assert.Equal(0, CompetitionData.m_competitionMapInfo.llCompetitionChampionMemberNo);
        WorldMapSteps.Tap(game, WorldMapSteps.Button(map, "Button User"), "Champion");
        game.Run(() => false, 1);
        Assert.True(WorldMapSteps.OnMap && !PopupLoading.IsExist() && !GameGlobal.BuddyModeCheck());

        Dictionary<int, int> left = WorldMapSteps.Field<Dictionary<int, int>>(server, "_contestFishLeft");
        GameServer.Game.Tickets kim;
        int id, had;
        lock (server)
        {
            id = server.Contests().First(k => !k.bResult).nCompetitionID;
            had = left[id];
            kim = server.TicketsOf(server.Find(LobbyScreens.Kim));
            kim.scores[id] = 99;
            left[id] = 0;   // its fish all landed: the contest is over
        }
        try
        {
            map = WorldMapSteps.WorldMap(game);
            Assert.Equal(LobbyScreens.Kim, CompetitionData.m_competitionMapInfo.llCompetitionChampionMemberNo);
            WorldMapSteps.Tap(game, WorldMapSteps.Button(map, "Button User"), "Champion");
            Assert.True(game.Run(() => GameGlobal.BuddyModeCheck() && GameGlobal.buddy.m_user._number == LobbyScreens.Kim && PackBuddyHome.IsExist() && PackSlot.IsExist(), 15));
        }
        finally { lock (server) { kim.scores.Remove(id); left[id] = had; } }
        WorldMapSteps.Tap(game, PackTopMenu.instance.m_buttonClose, "PTM Button Close");
        Assert.True(game.Run(() => !GameGlobal.BuddyModeCheck(), 10));
        WorldMapSteps.Lobby(game);
    }

    // The contest's button on the world map lists the contests; the open one's Join shows its info, whose rules open
    // and close, and whose X goes back to the list; the list's second tab lists the ended contest (its result from the
    // world map's answer, the player ranked first), whose Results show the ranking until its X; the first tab again, which shows
    // its rows (the open contest, one to come and an open one above the player's level); the high-level one's Join and
    // its info's Buy: the message that the player's level is too low, which its box closes, leaving the info in the contest
    // popup and no ticket taken; the info's X, and the open one's Join: the info's Buy offers the ticket;
    // a ticket bought with game money costs its price and grows the jackpot by it (its push),
    // and the info's button then enters the contest fishery.
    [Fact]
    public void ContestTicketIsBoughtAndTheContestEntered()
    {
        GameServer.Game.Tickets tickets;
        // a score in the ended contest, a contest still to come and an open one above the player's level, as the world map's answer lists them
        var coming = new _FISHING_FishingCompetitionMastInfo { nCompetitionID = 3, nCompetitionType = 3, strCompetitionTitle = "Most Fish Contest", strCompetitionMessage = "", nFisheryId = 3101, nMinLevel = 1,
            llCompetitionDate = 4102444800, llCompetitionResultDate = 4102531200 };
        var high = new _FISHING_FishingCompetitionMastInfo { nCompetitionID = 4, nCompetitionType = 2, strCompetitionTitle = "Pro Contest", strCompetitionMessage = "", nFisheryId = 3101, nTargetFishType = 3, nMinLevel = 99,
            llCompetitionDate = 1356998400, llCompetitionResultDate = 4102531200 };
        lock (game.server.game) { (tickets = game.server.game.TicketsOf(LobbyScreens.Me(game))).scores[2] = 3; game.server.game.Contests().Add(coming); game.server.game.Contests().Add(high); }
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        lock (game.server.game) { tickets.scores.Remove(2); game.server.game.Contests().Remove(coming); game.server.game.Contests().Remove(high); }
        _FISHING_FishingCompetitionMastInfo contest = CompetitionData.m_competitionMapInfo.competitionMastInfo.First(k => k.bOpened && !k.bResult);
        CCompetitionInfo info = WorldMapSteps.ContestInfo(game, map, contest);
        WorldMapSteps.Tap(game, info.transform.Find("Btn Show Rule").GetComponent<UIButton>(), "Rules");
        Assert.True(CompetitionRule.IsExist());
        Assert.Equal("Rare Fish Contest", CompetitionRule.GetInstance().m_stTitle.Text);
        WorldMapSteps.Tap(game, CompetitionRule.GetInstance().transform.Find("Btn X").GetComponent<UIButton>(), "Rules X");
        Assert.False(CompetitionRule.IsExist());

        CCompetitionList list = PopupCompetition.GetInstance().m_CompetitionList.GetComponent<CCompetitionList>();
        WorldMapSteps.Tap(game, info.transform.Find("Btn X").GetComponent<UIButton>(), "Info X");
        Assert.True(game.Run(() => list.transform.localPosition.x == 0, 5));
        WorldMapSteps.Tap(game, list.m_btnTab2, "Results tab");
        CompetitionListItem row = null;
        Assert.True(game.Run(() => (row = Rows(list).FirstOrDefault(r => WorldMapSteps.Field<_FISHING_CompetitionResult_RankInfo>(r, "m_resultInfo") != null)) != null, 10));
        Assert.Equal(2, WorldMapSteps.Field<_FISHING_CompetitionResult_RankInfo>(row, "m_resultInfo").nCompetitionID);
        game.Run(() => false, 1);
        WorldMapSteps.Tap(game, row.m_btnDetail, "Results");
        CCompetitionResult panel = PopupCompetition.GetInstance().m_CompetitionResult.GetComponent<CCompetitionResult>();
        Assert.True(game.Run(() => panel.m_orderList.Count > 0 && ((Component)panel.m_orderList.GetItem(0)).gameObject.activeInHierarchy, 10));
        Assert.Equal((long)GameGlobal.me.m_user._number, ((Component)panel.m_orderList.GetItem(0)).GetComponent<CompetitionResultOrderItem>().m_userInfo.llMemberNo);
        Assert.Equal("#1", panel.m_stMyRanking.Text);
        WorldMapSteps.Tap(game, panel.transform.Find("Btn X").GetComponent<UIButton>(), "Result X");
        Assert.True(game.Run(() => list.transform.localPosition.x == 0, 5));
        WorldMapSteps.Tap(game, list.m_btnTab1, "Contests tab");
        Assert.True(game.Run(() => Rows(list).Any(r => r.m_btnJoin.transform.localPosition.z < 10000), 10));
        game.Run(() => false, 1);
        // its rows shown: the open contest's, the coming one's and the high-level one's
        Assert.Equal(new[] { 1, 3, 4 }, Rows(list).Where(r => !r.GetComponent<UIListItemContainer>().IsHidden()).Select(r => WorldMapSteps.Field<_FISHING_FishingCompetitionMastInfo>(r, "m_competitionMastInfo").nCompetitionID).OrderBy(id => id));
        WorldMapSteps.Tap(game, Rows(list).First(r => WorldMapSteps.Field<_FISHING_FishingCompetitionMastInfo>(r, "m_competitionMastInfo").nCompetitionID == 4).m_btnJoin, "Join high-level");
        WorldMapSteps.Tap(game, info.m_btnBuy, "Buy high-level");
        PopupMsg msg = null;
        Assert.True(game.Run(() => (msg = LobbyScreens.Find<PopupMsg>()) != null, 10));
        Assert.Equal("You haven't reached the required entry level.", msg.m_bottomMsg.Text);
        WorldMapSteps.Tap(game, WorldMapSteps.Button(msg, "BG"), "Msg BG");
        Assert.True(game.Run(() => LobbyScreens.Find<PopupMsg>() == null, 5));
        Assert.True(PopupCompetition.IsExist() && PopupCompetition.GetInstance().m_CompetitionList.GetComponent<CCompetitionList>() == list && !CTicketBuyPopup.IsExist());
        lock (game.server.game) Assert.DoesNotContain(4, tickets.contests);
        WorldMapSteps.Tap(game, info.transform.Find("Btn X").GetComponent<UIButton>(), "Info X");
        Assert.True(game.Run(() => list.transform.localPosition.x == 0, 5));
        WorldMapSteps.Tap(game, Rows(list).First(r => WorldMapSteps.Field<_FISHING_FishingCompetitionMastInfo>(r, "m_competitionMastInfo").nCompetitionID == 1).m_btnJoin, "Join");
        Assert.Equal(CompetitionData.CAN_BUY_TICKET, CompetitionData.m_competitionMapInfo.nTicketButtonState);
        WorldMapSteps.Tap(game, info.m_btnBuy, "Buy");

        long gold = GameGlobal.me.m_userInfo.llGameMoney, jackpot = WorldMapSteps.Field<long>(game.server.game, "_jackpot");
        WorldMapSteps.Tap(game, CTicketBuyPopup.GetInstance().m_btnFish, "Buy with game money");
        Assert.True(game.Run(() => CompetitionData.m_competitionMapInfo.bTicket, 10));
        Assert.Equal(gold - contest.nTicketPriceMoney, GameGlobal.me.m_userInfo.llGameMoney);
        Assert.Equal(jackpot + contest.nTicketPriceMoney, GameGlobal.m_msgCompetitionJackpot.llJackpot);   // the jackpot push
        Assert.Equal(jackpot + contest.nTicketPriceMoney, CompetitionData.m_jackpot);
        Assert.Equal(CompetitionData.COMPETITION, CompetitionData.m_competitionMapInfo.nTicketButtonState);

        WorldMapSteps.Tap(game, info.m_btnBuy, "Enter");
        Assert.True(game.Run(() => !WorldMapSteps.OnMap, 15));
        WorldMapSteps.InFishery(game);
        WorldMapSteps.Leave(game);
    }

    // the contest list's rows
    static CompetitionListItem[] Rows(CCompetitionList list) { return list.GetComponentsInChildren<CompetitionListItem>().Where(r => r.gameObject != list.m_listItem).ToArray(); }

    // The premium fisheries come with the world map with the player's ticket; the island's premium card's Go opens
    // the premium popup and its X closes it; the premium balloon's popup,
    // its row, its ticket button, a ticket row's cash button and the confirm's OK buy a ticket: it costs its price,
    // its "Purchase complete." message closes with a tap on its box, which leaves the popup open with its Go offered,
    // the popup's Go lets the player in, and its time runs from that first entry, as the next world map shows.
    [Fact]
    public void PremiumTicketIsBoughtAndTheFisheryEntered()
    {
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        CYLERIX_FISHING_SpecialMapInfo lagoon = WorldMapData.m_specialMap.First(s => s.nFisheryId == 2101);
        Assert.True(lagoon.bOpened);
        Assert.False(lagoon.bTicket);
        Assert.Equal(WorldMapSteps.Weather(2101), lagoon.nWeather);

        // the island's premium card: its Go opens the premium popup, whose X closes it
        WorldMapSteps.Tap(game, map.m_Region1.GetComponent<UIButton>(), "Island 1");
        WorldMapSteps.Tap(game, WorldMapSteps.Button(WorldMapSteps.PremiumCard(map), "Button Go"), "Go");
        Assert.True(game.Run(() => CSpecialPopup.IsExist(), 10));
        Assert.Equal(2101, CSpecialPopup.GetInstance().m_curSpecialMap.nFisheryId);
        WorldMapSteps.Tap(game, WorldMapSteps.Button(CSpecialPopup.GetInstance(), "Button X"), "X");
        Assert.False(CSpecialPopup.IsExist());

        WorldMapSteps.Tap(game, map.m_SpecialBalloon.GetComponent<UIButton>(), "Premium");
        CSpecialPopup popup = null;
        UIListItem row = null;
        Assert.True(game.Run(() => (popup = (CSpecialPopup)Object.FindObjectOfType(typeof(CSpecialPopup))) != null
            && (row = popup.GetComponentsInChildren<UIListItem>().FirstOrDefault(r => r.data is CYLERIX_FISHING_SpecialMapInfo m && m.nFisheryId == 2101)) != null, 10));
        Assert.True(UnityPlayer.Tap(row, "Lagoon"));
        game.Run(() => false, 0.1);
        WorldMapSteps.Tap(game, popup.m_btnTicket, "Ticket");
        PremiumTicketItemData tickets = null;
        Assert.True(game.Run(() => (tickets = popup.GetComponentsInChildren<PremiumTicketItemData>().FirstOrDefault(t => WorldMapSteps.Field<FISHING_SpecialMapTicketInfo>(t, "m_firstTicketInfo") != null)) != null, 10));

        long cash = GameGlobal.me.m_userInfo.llCashMoney;
        FISHING_SpecialMapTicketInfo hour = lagoon.mapTicket[0];
        WorldMapSteps.Tap(game, tickets.transform.FindChild("Button Cash1").GetComponent<UIButton>(), "Cash");
        WorldMapSteps.Tap(game, PopupCommonSmallMsg.GetInstance().m_btnOK.GetComponent<UIButton>(), "OK");
        Assert.True(game.Run(() => WorldMapData.m_specialMap.First(s => s.nFisheryId == 2101).bTicket, 10));
        Assert.Equal(cash - hour.nFishPrice, GameGlobal.me.m_userInfo.llCashMoney);
        Assert.Equal(hour.llSec, WorldMapData.m_specialMap.First(s => s.nFisheryId == 2101).llSec);
        PopupMsg msg = null;
        Assert.True(game.Run(() => (msg = LobbyScreens.Find<PopupMsg>()) != null, 10));
        Assert.Equal("Purchase complete.", msg.m_topMsg.Text);
        WorldMapSteps.Tap(game, WorldMapSteps.Button(msg, "BG"), "Message");
        Assert.True(game.Run(() => LobbyScreens.Find<PopupMsg>() == null, 5));
        Assert.True(game.Run(() => CSpecialPopup.GetInstance() == popup && popup.m_btnEnter.gameObject.activeInHierarchy && !popup.m_btnEnter.IsHidden(), 10));

        WorldMapSteps.Tap(game, popup.m_btnEnter, "Go");
        Assert.True(game.Run(() => !WorldMapSteps.OnMap, 15));
        Assert.Equal(2101, GameState.m_selectedFisheryPoint);
        WorldMapSteps.InFishery(game);
        WorldMapSteps.Leave(game);

        WorldMapSteps.WorldMap(game);
        lagoon = WorldMapData.m_specialMap.First(s => s.nFisheryId == 2101);
        Assert.True(lagoon.bUsed && lagoon.bTicket && !lagoon.bExpired);
        Assert.InRange(lagoon.llSec, 1, hour.llSec);
        WorldMapSteps.Lobby(game);
    }
}
