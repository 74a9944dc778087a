using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Contests and premium fisheries inside the fishery: the contest fishery's pushes and state check, and a premium
// fishery's ticket running out while the player fishes.
[Collection("game")]
public class ContestFisheryTests
{
    readonly GameSession game;
    public ContestFisheryTests(GameSession game) { this.game = game; game.Ready(); }

    GameServer.Game Server { get { return game.server.game; } }
    GameServer.Game.Tickets Tickets { get { lock (Server) return Server.TicketsOf(LobbyScreens.Me(game)); } }
    static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

    // the contests' fish left on the server (a type 1 contest ends when its count reaches 0)
    Dictionary<int, int> FishLeft { get { return WorldMapSteps.Field<Dictionary<int, int>>(Server, "_contestFishLeft"); } }

    // The contest fishery entered from the world map with the server holding the player's ticket
    // (bought as ContestTicketIsBoughtAndTheContestEntered does), by the contest info's button; done takes back the ticket given here
    // and puts back the contest's fish left and the player's scores.
    _FISHING_FishingCompetitionMastInfo EnterContest(out Action done)
    {
        WorldMapSteps.Downloader(game);
        GameServer.Game.Tickets t = Tickets;
        int id, left;
        bool given;
        Dictionary<int, int> scores;
        lock (Server)
        {
            id = Server.Contests().First(k => k.bOpened && !k.bResult).nCompetitionID;
            given = t.contests.Add(id);
            left = FishLeft[id];
            scores = new Dictionary<int, int>(t.scores);
        }
        done = () => { lock (Server) { if (given) t.contests.Remove(id); FishLeft[id] = left; t.scores = scores; } };
        CWorldMapScene map = WorldMapSteps.WorldMap(game);
        _FISHING_FishingCompetitionMastInfo contest = CompetitionData.m_competitionMapInfo.competitionMastInfo.First(k => k.nCompetitionID == id);
        CompetitionData.m_nCompetitionID = 0;
        CompetitionData.m_nFishCount = -1;
        WorldMapSteps.Tap(game, WorldMapSteps.ContestInfo(game, map, contest).m_btnBuy, "Enter");
        return contest;
    }

    // In the contest fishery, the server's push after the entry fills CompetitionData with the contest
    // and its fish left, and the ready state's check (GUIManager.SetState -> CheckContestState) finds it open.
    [Fact]
    public void ContestFisheryShowsTheContestFromItsPush()
    {
        Action done;
        _FISHING_FishingCompetitionMastInfo contest = EnterContest(out done);
        try
        {
            GUIManager gui = WorldMapSteps.InFishery(game);
            Assert.True(game.Run(() => CompetitionData.m_nCompetitionID == contest.nCompetitionID, 10));
            Assert.Equal(contest.nCompetitionType, CompetitionData.m_nCompetitionType);
            Assert.Equal(contest.nFishSetCount, CompetitionData.m_nFishSetCount);
            Assert.Equal(contest.nFishCount, CompetitionData.m_nFishCount);
            Assert.Equal(CompetitionData.COMPETITION, CompetitionData.m_nTicketButtonState);
            Assert.False(gui.isCompetitionFinished);   // the check's answer came before the push
            WorldMapSteps.Leave(game);
        }
        finally { done(); }
    }

    // The contest ends on the server (its result time comes) while the player fishes: the server's push
    // brings the result, and the game shows the contest finished with its result popup, whose X leaves for the world map.
    [Fact]
    public void ContestEndedWhileFishingIsShownFinished()
    {
        Action done;
        _FISHING_FishingCompetitionMastInfo contest = EnterContest(out done);
        _FISHING_FishingCompetitionMastInfo onServer;
        lock (Server) onServer = Server.Contests().First(k => k.nCompetitionID == contest.nCompetitionID);
        long resultDate = onServer.llCompetitionResultDate;
        try
        {
            GUIManager gui = WorldMapSteps.InFishery(game);
            Assert.True(game.Run(() => CompetitionData.m_nCompetitionID == contest.nCompetitionID, 10));
            Assert.False(gui.isCompetitionFinished || CCompetitionResult.IsExist());
            lock (Server) onServer.llCompetitionResultDate = Now();
            Assert.True(game.Run(() => CCompetitionResult.IsExist(), 10));
            Assert.True(gui.isCompetitionFinished);
            Assert.True(CompetitionData.m_bCompetitionResultState);
            _FISHING_CompetitionResult_RankInfo result = CompetitionData.m_CompetitionResult.Single(r => r.nCompetitionID == contest.nCompetitionID);
            Assert.Equal((long)GameGlobal.me.m_user._number, result.myInfo.llMemberNo);

            // the result's X leaves for the world map
            WorldMapData.m_lstWorldMapFisheryInfo = new LinkedList<CYLERIX_FISHING_FisheryInfo>();
            WorldMapSteps.Tap(game, CCompetitionResult.GetInstance().transform.Find("Btn X").GetComponent<UIButton>(), "Result X");
            Assert.True(game.Run(() => WorldMapSteps.OnMap && WorldMapData.m_lstWorldMapFisheryInfo.Count > 0, 30));
            WorldMapSteps.Lobby(game);
        }
        finally
        {
            lock (Server) onServer.llCompetitionResultDate = resultDate;
            done();
        }
    }

    // A landing of the contest's target fish scores it for the player (type 1: the target fish landed),
    // and the rank push after it gives the contest's ranking with the player's rank and score.
    [Fact]
    public void TargetFishLandedInTheContestIsRanked()
    {
        Action done;
        _FISHING_FishingCompetitionMastInfo contest = EnterContest(out done);
        try
        {
            WorldMapSteps.InFishery(game);
            int score;
            lock (Server) score = Tickets.scores.GetValueOrDefault(contest.nCompetitionID);
            CompetitionData.m_nMyRank = 0;
            LandTheTarget(contest);
            Assert.True(game.Run(() => CompetitionData.m_nMyRank != 0, 15));
            Assert.Equal(1, CompetitionData.m_nMyRank);
            Assert.Equal(score + 1, CompetitionData.m_MyScore);
            _FISHING_CompetitionResult_UserInfo me = Assert.Single(CompetitionData.m_competitionResultUserInfo);
            Assert.Equal((long)GameGlobal.me.m_user._number, me.llMemberNo);
            Assert.Equal(contest.nFishCount - 1, CompetitionData.m_nFishCount);
            WorldMapSteps.Leave(game);
        }
        finally { done(); }
    }

    // The contest's last fish landed ends it on the server: its push (CompetitionInfoMainPushToC) brings
    // the result, and back at the ready (the landing's "contest over" OK, then its fishing button) the game shows it, the player first.
    // The end pays each ranked player the reward the contest promises for the rank, once: the money on the server and
    // a mail that tells it. A ranked player's row (CaptainKim, second) visits their home from the fishery.
    [Fact]
    public void LastFishLandedEndsTheContestWithItsResult()
    {
        Action done;
        _FISHING_FishingCompetitionMastInfo contest = EnterContest(out done);
        GameServer.Member me = LobbyScreens.Me(game), kim = Server.Find(LobbyScreens.Kim);
        GameServer.Game.Tickets kims;
        long gold = 0, kimGold = 0;
        lock (Server) kims = Server.TicketsOf(kim);
        try
        {
            GUIManager gui = WorldMapSteps.InFishery(game);
            // a Grouper landed before: its collection is not completed now, whose popup's Close would show no contest's end
            lock (Server)
            {
                FishLeft[contest.nCompetitionID] = 1;
                kims.scores[contest.nCompetitionID] = 0;
                gold = me.info.llGameMoney;
                kimGold = kim.info.llGameMoney;
                me.info.lstFishingLogInfo.AddLast(new _CatchedFishInfo { nFisheryId = 3101, nFishType = 3, nRareRatio = 3, fSize = 100 });
            }
            LandTheTarget(contest);
            Assert.True(game.Run(() => gui.isCompetitionFinished, 15));
            Assert.True(CompetitionData.m_bCompetitionResultState);
            Assert.Equal(1, CompetitionData.m_CompetitionResult.Single(r => r.nCompetitionID == contest.nCompetitionID).myInfo.nRank);
            game.Run(() => false, 1.5);   // the server's clock has seen the contest's end too: it pays once
            lock (Server)
            {
                Assert.Equal(gold + contest.vecRewardInfo.Single(w => w.nStartRank == 1).llGameMoney, me.info.llGameMoney);
                Assert.Equal(kimGold + contest.vecRewardInfo.Single(w => w.nStartRank == 2).llGameMoney, kim.info.llGameMoney);
                List<GameServer.Game.Mail> mails = WorldMapSteps.Field<List<GameServer.Game.Mail>>(Server, "_mails");
                Assert.Single(mails, m => m.to == me.no && m.text.EndsWith(contest.vecRewardInfo.Single(w => w.nStartRank == 1).strRewardDesc));
            }
            Assert.True(game.Run(() => PackLanding.instance != null, 15));
            WorldMapSteps.Landed(game);
            Assert.True(game.Run(() => PopupBasicS.IsExist(), 10));   // the landing's "contest over" popup
            WorldMapSteps.Tap(game, PopupBasicS.GetInstance().m_buttonOK, "OK");
            WorldMapSteps.Tap(game, PackLanding.instance.m_buttonFishing, "Fishing");
            Assert.True(game.Run(() => CCompetitionResult.IsExist() && CCompetitionResult.GetInstance().m_stMyRanking.Text == "#1", 10));

            CScrollList rows = CCompetitionResult.GetInstance().m_orderList;
            CompetitionResultOrderItem second = Enumerable.Range(0, rows.Count).Select(i => ((Component)rows.GetItem(i)).GetComponent<CompetitionResultOrderItem>())
                .Single(r => r.m_userInfo != null && r.m_userInfo.llMemberNo == LobbyScreens.Kim);
            WorldMapSteps.Tap(game, second.transform.Find("Btn User").GetComponent<UIButton>(), "CaptainKim's row");
            Assert.True(game.Run(() => GameGlobal.BuddyModeCheck() && GameGlobal.buddy.m_user._number == LobbyScreens.Kim && PackBuddyHome.IsExist() && !PopupLoading.IsExist(), 20));
            Assert.Equal(0, me.fishery);   // the fishery was left on the server
            // the home's close goes back to the world map (the contest's: its popup would open if the contest were still on)
            LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
            Assert.True(game.Run(() => !GameGlobal.BuddyModeCheck() && WorldMapSteps.OnMap && WorldMapData.m_lstWorldMapFisheryInfo.Count > 0 && !PopupLoading.IsExist(), 30));
            WorldMapSteps.Lobby(game);
        }
        finally
        {
            // the money paid is taken back: the game learns of it at its next start, and the other tests compare their money
            lock (Server) { kims.scores.Remove(contest.nCompetitionID); if (gold > 0) { me.info.llGameMoney = gold; kim.info.llGameMoney = kimGold; } }
            done();
        }
    }

    // The contest's target fish (the Giant Grouper, the last of 3101's fish, which the server's random picks
    // here) cast for, hooked and landed.
    void LandTheTarget(_FISHING_FishingCompetitionMastInfo contest)
    {
        System.Random had = WorldMapSteps.ServerRandom(game, new LastFish());
        try
        {
            WorldMapSteps.CastAndHook(game);
            Assert.Equal(contest.nTargetFishType, FishData.GetMaster(LobbyScreens.Me(game).cast.nFishId).nFishType);
            WorldMapSteps.Fight(game);
        }
        finally { WorldMapSteps.ServerRandom(game, had); }
    }

    sealed class LastFish : System.Random
    {
        public override int Next(int maxValue) { return maxValue - 1; }
        public override double NextDouble() { return 0; }
    }

    // Entering the premium fishery with a ticket a few seconds from its end (the world map gives its
    // time left), the game's expiry timer (GameManager.SpecialFisheryExpireCheck) shows the expired popup.
    [Fact]
    public void PremiumTicketRunsOutInTheFishery()
    {
        WorldMapSteps.Downloader(game);
        GameServer.Game.Tickets t = Tickets;
        long[] had;
        lock (Server)
        {
            t.premium.TryGetValue(2101, out had);
            t.premium[2101] = new long[] { 3600, Now() + 4 };
        }
        try
        {
            CWorldMapScene map = WorldMapSteps.WorldMap(game);
            Assert.InRange(WorldMapData.m_specialMap.First(s => s.nFisheryId == 2101).llSec, 2, 4);
            map.GoFishery(RegionData.GetFisheryPoint(2101));
            GUIManager gui = WorldMapSteps.InFishery(game);
            Assert.Equal(eGUIPopupState.eNone, WorldMapSteps.Field<eGUIPopupState>(gui, "m_popupState"));
            Assert.True(game.Run(() => WorldMapSteps.Field<eGUIPopupState>(gui, "m_popupState") == eGUIPopupState.eSpecialFisheryTicketExpired, 10));
            PopupBasicS popup = PopupBasicS.GetInstance();
            Assert.Equal(GameString.strSpecialHoTicketExpiredTitle, popup.m_textTitle.Text);
            WorldMapSteps.Leave(game);
        }
        finally
        {
            lock (Server) { if (had == null) t.premium.Remove(2101); else t.premium[2101] = had; }
        }
    }
}
