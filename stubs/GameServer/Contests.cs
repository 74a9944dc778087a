// Stand-in for the game's server: contests, premium fisheries and their tickets, the fishery entry rules,
// the re-hook after a run-away and the pushes on entering a fishery, on a contest's jackpot, ranking and end
// (by its last fish or by its result time, which the server's clock watches), with each rank's reward paid once at the end.
// The contests and premium fisheries are rules of masterdata.json ("competitions", "specialMaps"); the
// tickets and contest scores are each player's state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using XDR;
using XLO.Client;

namespace GameServer;

public partial class Game
{
	public class Tickets
	{
		public HashSet<int> contests = new HashSet<int>();
		public Dictionary<int, long[]> premium = new Dictionary<int, long[]>();	// fishery -> { duration, expiry (0 until the first entry) }
		public int contest;																// the contest of the fishery the player is in
		public Dictionary<int, int> scores = new Dictionary<int, int>();				// contest -> the player's score in it (type 1: its target fish landed)
		public CYLERIX_FISHING_GAME_CastingToC runaway;									// the last fish that got away, while it may be retried
		public int retries;
	}

	readonly Dictionary<long, Tickets> _tickets = new Dictionary<long, Tickets>();
	readonly Dictionary<int, int> _contestFishLeft = new Dictionary<int, int>();
	long _jackpot;
	List<_FISHING_FishingCompetitionMastInfo> _contests;
	List<CYLERIX_FISHING_SpecialMapInfo> _specialMaps;

	public Tickets TicketsOf(Member p)
	{
		Tickets t;
		if (!_tickets.TryGetValue(p.no, out t)) _tickets[p.no] = t = new Tickets();
		return t;
	}

	static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

	List<T> RuleList<T>(string name)
	{
		JsonElement e;
		return _rules.TryGetProperty(name, out e) ? (List<T>)FromJson(typeof(List<T>), e) : new List<T>();
	}

	// the contests as they stand now: open from llCompetitionDate, with their result from llCompetitionResultDate
	public List<_FISHING_FishingCompetitionMastInfo> Contests()
	{
		if (_contests == null) _contests = RuleList<_FISHING_FishingCompetitionMastInfo>("competitions");
		long now = Now();
		foreach (_FISHING_FishingCompetitionMastInfo k in _contests)
		{
			int left;
			if (!_contestFishLeft.TryGetValue(k.nCompetitionID, out left)) _contestFishLeft[k.nCompetitionID] = left = k.nFishSetCount;
			k.nFishCount = left;
			k.bResult = now >= k.llCompetitionResultDate || k.nCompetitionType == 1 && left <= 0;
			k.bOpened = now >= k.llCompetitionDate;
			if (!k.bResult) _contestsEnded.Remove(k.nCompetitionID);	// on (again): its end is still to come
		}
		return _contests;
	}

	// the contest the world map shows: the first running one, else the first without its result
	_FISHING_FishingCompetitionMastInfo ShownContest()
	{
		List<_FISHING_FishingCompetitionMastInfo> all = Contests();
		return all.FirstOrDefault(k => k.bOpened && !k.bResult) ?? all.FirstOrDefault(k => !k.bResult);
	}

	bool OnSale(_FISHING_FishingCompetitionMastInfo k)
	{
		long now = Now();
		return !k.bResult && now >= k.llTicketSaleStartDate && now < k.llTicketSaleEndDate;
	}

	// CompetitionData: 0 can buy, 1 bought, 2 contest on (with a ticket), 3 closed, 4 level too low
	int TicketButton(Member p)
	{
		_FISHING_FishingCompetitionMastInfo k = ShownContest();
		if (k == null) return CompetitionData.CLOSE;
		if (p.info.nLevel < k.nMinLevel) return CompetitionData.LOWLEVEL;
		if (TicketsOf(p).contests.Contains(k.nCompetitionID)) return k.bOpened ? CompetitionData.COMPETITION : CompetitionData.BOUGHT_TICKET;
		return OnSale(k) ? CompetitionData.CAN_BUY_TICKET : CompetitionData.CLOSE;
	}

	CYLERIX_FISHING_CompetitionMapInfo ContestMap(Member p)
	{
		CYLERIX_FISHING_CompetitionMapInfo r = new CYLERIX_FISHING_CompetitionMapInfo { strCompetitionChampionName = "" };
		foreach (_FISHING_FishingCompetitionMastInfo k in Contests()) r.competitionMastInfo.AddLast(k);
		_FISHING_FishingCompetitionMastInfo shown = ShownContest();
		r.bTicket = shown != null && TicketsOf(p).contests.Contains(shown.nCompetitionID);
		r.nTicketButtonState = TicketButton(p);
		if (shown != null) r.nWeather = Weather(shown.nFisheryId);
		// the champion: the winner of an ended contest
		_FISHING_CompetitionResult_UserInfo champion = Contests().Where(k => k.bResult).Select(k => ContestResult(p, k).vecUserInfo.FirstOrDefault()).FirstOrDefault(u => u != null);
		if (champion != null) { r.llCompetitionChampionMemberNo = champion.llMemberNo; r.strCompetitionChampionName = champion.strNick; }
		return r;
	}

	// 0 no contest, 1 a contest is on, 2 its result is out
	int ContestState()
	{
		_FISHING_FishingCompetitionMastInfo k = ShownContest();
		return k == null ? (Contests().Count > 0 ? 2 : 0) : k.bOpened ? 1 : 0;
	}

	// the premium fisheries with this player's ticket
	List<CYLERIX_FISHING_SpecialMapInfo> SpecialMaps(Member p)
	{
		if (_specialMaps == null) _specialMaps = RuleList<CYLERIX_FISHING_SpecialMapInfo>("specialMaps");
		long now = Now();
		List<CYLERIX_FISHING_SpecialMapInfo> r = new List<CYLERIX_FISHING_SpecialMapInfo>();
		foreach (CYLERIX_FISHING_SpecialMapInfo s in _specialMaps)
		{
			CYLERIX_FISHING_SpecialMapInfo m = Copy(s);
			m.bOpened = now >= s.llOpenDate && now < s.llCloseDate;
			m.nWeather = Weather(s.nFisheryId);
			long[] t;
			if (TicketsOf(p).premium.TryGetValue(s.nFisheryId, out t))
			{
				m.bUsed = t[1] != 0;
				m.bExpired = m.bUsed && now >= t[1];
				m.bTicket = !m.bExpired;
				m.llDurationSec = t[0];
				m.llSec = m.bUsed ? Math.Max(0, t[1] - now) : t[0];
				m.llTicketExpiredDate = t[1];
			}
			r.Add(m);
		}
		return r;
	}

	void OnWorldMap(Member p, CYLERIX_FISHING_MOVE_WorldMapToC r)
	{
		r.competitionMapInfo = ContestMap(p);
		r.nCompetitionState = ContestState();
		r.bCompetitionResultState = r.nCompetitionState == 2;
		foreach (CYLERIX_FISHING_SpecialMapInfo s in SpecialMaps(p)) r.specialMapInfo.AddLast(s);
		foreach (_FISHING_FishingCompetitionMastInfo k in Contests().Where(k => k.bResult)) r.competitionResultInfo.AddLast(ContestResult(p, k));	// the ended contests' results
	}

	void On(Ctx c, CYLERIX_FISHING_GetSpecialFisheryInfoToS m)
	{
		CYLERIX_FISHING_GetSpecialFisheryInfoToC r = new CYLERIX_FISHING_GetSpecialFisheryInfoToC { strResult = "" };
		foreach (CYLERIX_FISHING_SpecialMapInfo s in SpecialMaps(c.p)) r.specialMapInfo.AddLast(s);
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_GetTicketStateToS m)
	{
		c.push.Add(new CYLERIX_FISHING_GetTicketStateToC { strResult = "", nTicketButtonState = TicketButton(c.p) });
	}

	// nType 0: a contest ticket; 1-4: a premium ticket (the nType-1th ticket paid in cash, the nType+3th in game money).
	// nCashType 1 pays in cash, 0 in game money. 100 money short, 101 has one, 102 not on sale, 103 no such ticket, 104 level.
	void On(Ctx c, CYLERIX_FISHING_BuyTicketToS m)
	{
		Member p = c.p;
		Tickets t = TicketsOf(p);
		bool cash = m.nCashType == 1;
		CYLERIX_FISHING_BuyTicketToC r = new CYLERIX_FISHING_BuyTicketToC { strResult = "", nTicketType = m.nType };
		if (m.nType == 0)
		{
			_FISHING_FishingCompetitionMastInfo k = Contests().FirstOrDefault(x => x.nCompetitionID == m.nCompetitionID);
			long price = k == null ? 0 : cash ? k.nTicketPriceCash : k.nTicketPriceMoney;
			if (k == null || price <= 0) r.nResult = 103;
			else if (p.info.nLevel < k.nMinLevel) r.nResult = 104;
			else if (t.contests.Contains(k.nCompetitionID)) r.nResult = 101;
			else if (!OnSale(k)) r.nResult = 102;
			else if (!Pay(p, cash ? 0 : price, cash ? price : 0)) r.nResult = 100;
			else
			{
				t.contests.Add(k.nCompetitionID);
				if (!cash)
				{
					_jackpot += price;
					foreach (Member x in players.Values.Where(x => x.session != null)) Push(c, x, new CYLERIX_FISHING_CompetitionJackpotPushToC { llJackpot = _jackpot });	// to the players online
				}
			}
			r.nTicketButtonState = TicketButton(p);
		}
		else
		{
			CYLERIX_FISHING_SpecialMapInfo s = SpecialMaps(p).FirstOrDefault(x => x.nFisheryId == m.nFisheryId);
			FISHING_SpecialMapTicketInfo ticket = null;
			if (s != null) s.mapTicket.TryGetValue(cash ? m.nType - 1 : m.nType + 3, out ticket);
			long price = ticket == null ? 0 : cash ? ticket.nFishPrice : ticket.nGoldPrice;
			if (ticket == null || price <= 0) r.nResult = 103;
			else if (s.bTicket) r.nResult = 101;
			else if (!s.bOpened) r.nResult = 102;
			else if (!Pay(p, cash ? 0 : price, cash ? price : 0)) r.nResult = 100;
			else
			{
				t.premium[s.nFisheryId] = new long[] { ticket.llSec, 0 };
				r.llDurationSec = ticket.llSec;
			}
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// the entry rules beyond the level: a contest needs its contest on (101) and a ticket (102);
	// a premium fishery needs an open fishery (100) and a valid ticket (102), whose time starts at the first entry
	int EnterRule(Member p, _FISHING_FisheryPointMastInfo point, int contestType)
	{
		Tickets t = TicketsOf(p);
		t.contest = 0;
		if (contestType != 0)
		{
			_FISHING_FishingCompetitionMastInfo k = Contests().FirstOrDefault(x => x.nFisheryId == point.nFisheryId && x.nCompetitionType == contestType && x.bOpened && !x.bResult);
			if (k == null) return 101;
			if (!t.contests.Contains(k.nCompetitionID)) return 102;
			t.contest = k.nCompetitionID;
			return 0;
		}
		if (point.nFisheryType == 2 || point.nFisheryType == 4)
		{
			CYLERIX_FISHING_SpecialMapInfo s = SpecialMaps(p).FirstOrDefault(x => x.nFisheryId == point.nFisheryId);
			if (s == null || !s.bOpened) return 100;
			if (!s.bTicket) return 102;
			long[] ticket = t.premium[point.nFisheryId];
			if (ticket[1] == 0) ticket[1] = Now() + ticket[0];
		}
		return 0;
	}

	// the fishery's weather, and the contest's state when the player is in one
	void On(Ctx c, CYLERIX_FISHING_Enter_FisheryInfoAfterToS m)
	{
		if (c.p.fishery == 0) return;
		c.push.Add(new CYLERIX_FISHING_ChangeWeatherPushToC { strResult = "", nWeather = Weather(c.p.fishery) });
		_FISHING_FishingCompetitionMastInfo k = Contests().FirstOrDefault(x => x.nCompetitionID == TicketsOf(c.p).contest);
		if (k != null) c.push.Add(ContestPush(c.p, k));
	}

	CYLERIX_FISHING_CompectCompetitionPushInfoToC ContestPush(Member p, _FISHING_FishingCompetitionMastInfo k)
	{
		return new CYLERIX_FISHING_CompectCompetitionPushInfoToC
		{
			nCompetitionState = ContestState(), nTicketButtonState = TicketButton(p), nCompetitionID = k.nCompetitionID, nCompetitionType = k.nCompetitionType,
			nFishSetCount = k.nFishSetCount, nFishCount = k.nFishCount, llJackpot = _jackpot
		};
	}

	// the contest's ranking: the players by their score in it, best first, each with the reward the contest promises
	// for the rank, and the player's own line (p: the player it is for, null for none)
	_FISHING_CompetitionResult_RankInfo ContestResult(Member p, _FISHING_FishingCompetitionMastInfo k)
	{
		_FISHING_CompetitionResult_RankInfo r = new _FISHING_CompetitionResult_RankInfo { nCompetitionID = k.nCompetitionID, nCompetitionType = k.nCompetitionType, nTargetFishType = k.nTargetFishType };
		foreach (KeyValuePair<long, Tickets> e in _tickets.Where(e => e.Value.scores.ContainsKey(k.nCompetitionID)).OrderByDescending(e => e.Value.scores[k.nCompetitionID]))
		{
			_FISHING_CompetitionResult_UserInfo u = new _FISHING_CompetitionResult_UserInfo { nRank = r.vecUserInfo.Count + 1, llMemberNo = e.Key, strNick = Find(e.Key).nick, dScore = e.Value.scores[k.nCompetitionID] };
			_FISHING_CompetitionRewardInfo w = Reward(k, u.nRank);
			if (w != null) { u.llRewardGameMoney = w.llGameMoney; u.llRewardCashMoney = w.llCashMoney; u.llRewardItemId = w.llItemId; u.nRewardItemCount = w.nItemCount; }
			r.vecUserInfo.Add(u);
		}
		if (p != null) r.myInfo = r.vecUserInfo.FirstOrDefault(u => u.llMemberNo == p.no) ?? new _FISHING_CompetitionResult_UserInfo { llMemberNo = p.no, strNick = p.nick };
		return r;
	}

	static _FISHING_CompetitionRewardInfo Reward(_FISHING_FishingCompetitionMastInfo k, int rank)
	{
		return k.vecRewardInfo.FirstOrDefault(w => rank >= w.nStartRank && rank <= w.nEndRank);
	}

	// each ranked player is paid the reward of the rank, as the result says: the money on the server, and a mail
	// that tells the reward and holds its item
	void PayRewards(_FISHING_FishingCompetitionMastInfo k)
	{
		foreach (_FISHING_CompetitionResult_UserInfo u in ContestResult(null, k).vecUserInfo)
		{
			_FISHING_CompetitionRewardInfo w = Reward(k, u.nRank);
			Member m = Find(u.llMemberNo);
			if (w == null || m == null) continue;
			m.info.llGameMoney += u.llRewardGameMoney;
			m.info.llCashMoney += u.llRewardCashMoney;
			MailItem(0, m, k.strCompetitionTitle + " #" + u.nRank + ": " + w.strRewardDesc, u.llRewardItemId, u.nRewardItemCount);
		}
	}

	// a push to a player: to the one asking with its answer, to another (or from the server's clock, c null) on its session
	static void Push(Ctx c, Member to, IMessage m)
	{
		if (c != null && to == c.p) c.push.Add(m);
		else to.session.Send(PushFrame(m));
	}

	static byte[] PushFrame(IMessage m) { return new Wire.Writer(Wire.Push).Bytes(Wire.SaveMessages(new IMessage[] { m })).ToFrame(); }

	void On(Ctx c, CYLERIX_FISHING_CheckContestStateToS m)
	{
		_FISHING_FishingCompetitionMastInfo k = Contests().FirstOrDefault(x => x.nCompetitionID == TicketsOf(c.p).contest);
		c.push.Add(new CYLERIX_FISHING_CheckContestStateToC { bOpen = k != null && k.bOpened && !k.bResult });
	}

	// the cast's retry offer: a rare or big fish may be hooked again after it got away, for cash
	void RetryOffer(Member p, CYLERIX_FISHING_GAME_CastingToC r, _FISH_TYPE_MAST type)
	{
		Tickets t = TicketsOf(p);
		t.runaway = null;
		t.retries = (int)Rule("retryCount");
		r.bRetryFishType = type.nRareRatio > 1 || r.bIsBigFish;
		r.nRemainRetryCount = r.bRetryFishType ? t.retries : 0;
		r.llRetryCashCost = Rule("retryCash");
	}

	// the note pattern of the fight (FightingNote.Set reads these 25 values in order): harder for a rarer, bigger fish
	static void NotePattern(CYLERIX_FISHING_GAME_CastingToC r, _FISH_TYPE_MAST type, float share)
	{
		int rare = (int)Math.Max(1u, type.nRareRatio);
		r.vecPattern.AddRange(new float[] {
			1 + rare, 6 + 2 * rare, 70, 0, 3, 4, 4 + rare, 0, 5, 4, 0.5f, 0.3f, 0, 0, 2,
			40 + 10 * rare, 0, 100, 10, 10, 5, 0, 0, 0, 1 + share });
	}

	// a landing that lost the fish leaves it to be retried when the cast offered that; one that landed it updates the point book
	void OnLanded(Ctx c, CYLERIX_FISHING_GAME_CastingToC cast, CYLERIX_FISHING_GAME_LandingToS m, CYLERIX_FISHING_GAME_LandingToC r)
	{
		Member p = c.p;
		if (m.blsFightingResult) c.push.Add(FishingLog(p));	// the point book's log with the fish just landed
		Tickets t = TicketsOf(p);
		t.runaway = !m.blsFightingResult && cast.bRetryFishType && t.retries > 0 ? cast : null;
		// a fishery that opens at the level just reached
		_FISHING_FisheryPointMastInfo opened = r.updatedUserInfo.bLvUp ? Points().FirstOrDefault(f => f.nOpenLevel == p.info.nLevel) : null;
		r.nFisheryId = opened == null ? 0 : opened.nFisheryId;
		_FISHING_FishingCompetitionMastInfo k = Contests().FirstOrDefault(x => x.nCompetitionID == t.contest);
		if (k != null && m.blsFightingResult && r.updatedUserInfo.fishingLogInfo.nFishType == k.nTargetFishType)
		{
			bool on = !k.bResult;
			if (k.nCompetitionType == 1)
			{
				_contestFishLeft[k.nCompetitionID] = Math.Max(0, _contestFishLeft[k.nCompetitionID] - 1);
				t.scores[k.nCompetitionID] = t.scores.GetValueOrDefault(k.nCompetitionID) + 1;
			}
			c.push.Add(ContestPush(p, Contests().First(x => x.nCompetitionID == t.contest)));	// Contests() brings k up to date
			_FISHING_CompetitionResult_RankInfo rank = ContestResult(p, k);
			c.push.Add(new CYLERIX_FISHING_CompetitionResult_RankInfoPushToC { vecUserInfo = rank.vecUserInfo, nMyRank = rank.myInfo.nRank, dMyScore = rank.myInfo.dScore, strRankMsg = "" });
			// the landing that ended the contest (its last fish)
			if (on && k.bResult) ContestEnded(c, k);
		}
	}

	// a contest's end (its last fish landed, or its result time come): its result to the players in it, once
	readonly HashSet<int> _contestsEnded = new HashSet<int>();

	void ContestEnded(Ctx c, _FISHING_FishingCompetitionMastInfo k)
	{
		if (!_contestsEnded.Add(k.nCompetitionID)) return;
		PayRewards(k);
		foreach (Member x in players.Values.Where(x => x.session != null && x.fishery == k.nFisheryId && TicketsOf(x).contest == k.nCompetitionID))
		{
			CYLERIX_FISHING_CompetitionInfoMainPushToC end = new CYLERIX_FISHING_CompetitionInfoMainPushToC { strResult = "", nCompetitionState = ContestState(), bCompetitionResultState = true, competitionMapInfo = ContestMap(x) };
			end.competitionResultInfo.AddLast(ContestResult(x, k));
			Push(c, x, end);
		}
	}

	// the server's clock: each second, the contests whose result time has come end
	System.Threading.Timer _contestClock;

	void StartContestClock()
	{
		_contestClock = new System.Threading.Timer(_ =>
		{
			lock (this)
				foreach (_FISHING_FishingCompetitionMastInfo k in Contests())
					if (k.bResult && Now() >= k.llCompetitionResultDate) ContestEnded(null, k);
		}, null, 1000, 1000);
	}

	// the re-hook after a run-away: 101 no fish to hook again, 102 no retry left or cash short
	void On(Ctx c, CYLERIX_FISHING_ReHookingFishToS m)
	{
		Member p = c.p;
		Tickets t = TicketsOf(p);
		CYLERIX_FISHING_ReHookingFishToC r = new CYLERIX_FISHING_ReHookingFishToC { strResult = "", llRetryCashMoney = Rule("retryCash") };
		if (t.runaway == null) r.nResult = 101;
		else if (t.retries <= 0 || !Pay(p, 0, r.llRetryCashMoney)) r.nResult = 102;
		else
		{
			t.retries--;
			p.cast = t.runaway;
			t.runaway = null;
		}
		r.nRemainRetryCount = t.retries;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}
}
