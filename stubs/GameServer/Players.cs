// Stand-in for the game's server: the resident anglers (other players the server holds, from masterdata.json
// "residents"), the lobby's daily pushes and the attendance reward, sub quests, achievements, fish rankings
// and the hall of fame, fishing notices and cheers, free social gifts, visit gifts and the review event.
// Rewards that the client does not take into its bag by itself arrive by mail.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using XDR;
using XLO.Client;

namespace GameServer;

public partial class Game
{
	// what a player did today (reset when the day changes) and the friendship points
	public class Daily
	{
		public string day = "", lastLoginDay = "";
		public bool firstLogin, attendTaken, cheerable;
		public int attendDay, mailsSent, mailsTaken, aquariumVisits;
		public HashSet<long> gifted = new HashSet<long>(), aquariumsVisited = new HashSet<long>();
		public Dictionary<int, int> giftsLeft = new Dictionary<int, int>();
		public Dictionary<long, _FISHING_SERVER_SocialPointInfo> points = new Dictionary<long, _FISHING_SERVER_SocialPointInfo>();
		public Dictionary<string, int> events = new Dictionary<string, int>();
	}
	readonly Dictionary<long, Daily> _daily = new Dictionary<long, Daily>();

	static string DayKey() { return DateTime.Today.ToString("yyyyMMdd"); }
	static long Clock() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

	Daily DailyOf(Member p)
	{
		Daily d;
		if (!_daily.TryGetValue(p.no, out d)) _daily[p.no] = d = new Daily();
		string today = DayKey();
		if (d.day != today)
		{
			bool yesterday = d.day == DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
			int days = EventDays(1).Count;
			d.attendDay = yesterday && d.attendDay < days ? d.attendDay + 1 : 1;
			d.lastLoginDay = d.day;
			d.day = today;
			d.firstLogin = true;
			d.attendTaken = false;
			d.mailsSent = d.mailsTaken = d.aquariumVisits = 0;
			d.gifted.Clear();
			d.aquariumsVisited.Clear();
			d.giftsLeft.Clear();
			foreach (_FISHING_User_SocialGiftInfo g in SocialGifts()) d.giftsLeft[g.nSeq] = g.nRemainCnt;
		}
		return d;
	}

	// ---- the resident anglers: "residents": [{ no, nick, charIdx, today, level, catches: [_CatchedFishInfo], items: [_FISHING_ITEM] }]
	void Residents(JsonElement root)
	{
		JsonElement list;
		// the promotions running ("promotions": [_GaeaPromotionMastInfo]), told to each player as they join
		if (root.TryGetProperty("promotions", out list)) _promotions = (List<_GaeaPromotionMastInfo>)FromJson(typeof(List<_GaeaPromotionMastInfo>), list);
		if (!root.TryGetProperty("residents", out list)) return;
		foreach (JsonElement r in list.EnumerateArray())
		{
			Member p = NewPlayer(r.GetProperty("no").GetInt64());
			p.nick = r.GetProperty("nick").GetString();
			p.today = r.GetProperty("today").GetString();
			p.charIdx = r.GetProperty("charIdx").GetInt32();
			p.member.bIsSetCharacter = true;
			p.info.nCharacterGender = (uint)p.charIdx;
			p.info.nLevel = r.GetProperty("level").GetUInt32();
			p.info.nNextLevelUpEP = p.info.nLevel * 100;
			foreach (_CatchedFishInfo f in (List<_CatchedFishInfo>)FromJson(typeof(List<_CatchedFishInfo>), r.GetProperty("catches")))
			{
				p.info.lstFishingLogInfo.AddLast(f);
				p.info.lstFishTank.AddLast(new _FishTankFishInfo { llFishSeq = ++p.seq, fishInfo = f });
			}
			foreach (_FISHING_ITEM i in (List<_FISHING_ITEM>)FromJson(typeof(List<_FISHING_ITEM>), r.GetProperty("items")))
			{
				i.llItemSeq = ++p.seq;
				p.items.AddLast(i);
			}
		}
	}

	List<_GaeaPromotionMastInfo> _promotions = new List<_GaeaPromotionMastInfo>();

	IEnumerable<Member> Anglers() { return players.Values.Where(p => p.charIdx >= 0); }

	// a mail from the game (sender 0: the team's type 2, which the mailbox's "F. I. Team" filter lists) or a player (type 1, "Friend"), with one attached item
	void MailItem(long from, Member to, string text, long itemId, int count)
	{
		Mail mail = new Mail { no = ++_mailNo, from = from, to = to.no, type = from == 0 ? 2 : 1, text = text, time = DateTime.Now.ToString("yyyyMMddHHmmss") };
		if (itemId != 0) mail.items[1] = new _HSPMailAttachItemInfo { strItemId = itemId.ToString(), nItemCount = count };
		_mails.Add(mail);
	}

	CYLERIX_FISHING_MailExtraInfoToC MailLimits(Member p)
	{
		Daily d = DailyOf(p);
		int send = (int)Rule("mailSendPerDay"), recv = (int)Rule("mailReceivePerDay");
		return new CYLERIX_FISHING_MailExtraInfoToC { nDailySendPermit = send, nRemainSendPermit = Math.Max(0, send - d.mailsSent), nDailyRecvPermit = recv, nRemainRecvPermit = Math.Max(0, recv - d.mailsTaken) };
	}

	// ---- the pushes after the character is selected (CYLERIX_FISHING_ReqJoinAfterToS)
	void JoinPushes(Ctx c)
	{
		Member p = c.p;
		Daily d = DailyOf(p);
		if (d.firstLogin)
		{
			d.firstLogin = false;
			c.push.Add(new CYLERIX_FISHING_IsFirstLoginTodayToC());
			long gift = Rule("visitGiftItemId");
			_FISHING_ITEM_MAST im = ItemMast(gift);
			if (im != null)
			{
				int n = Math.Max(1, im.nBuyCount);
				MailItem(0, p, "A gift for your visit today.", gift, n);
				c.push.Add(new CYLERIX_FISHING_VisitIncentiveCouponToC { itemInfo = new _FISHING_ITEM { llItemId = gift, nTotCount = n, nRemainCount = n, strMetaData = "" } });
			}
		}
		// the attendance record: today's day of the attendance event and whether its reward was taken
		if (EventDays(1).Count > 0)
			c.push.Add(new CYLERIX_FISHING_EventUserInfoToC { vecEventUserInfo = new List<_FISHING_EventUserInfo> { new _FISHING_EventUserInfo { nType = 1, nDepth = d.attendDay, bComplete = d.attendTaken, nAchieveCount = d.attendDay } } });
		c.push.Add(MailLimits(p));
		c.push.Add(GiftInfo(p));
		XDR_GaeaPromotionMastDataToC promotions = new XDR_GaeaPromotionMastDataToC();
		foreach (_GaeaPromotionMastInfo i in _promotions) promotions.listPromotionMastInfo.AddLast(Copy(i));
		c.push.Add(promotions);
		c.push.Add(new CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC { nRemainFriendVisitRewardCount = VisitsLeft(p), giftHist = GiftHist(p), point = SocialPoints(p) });
	}

	// ---- attendance (event type 1): the day's reward by mail, once a day
	List<_FISHING_EventInfo> EventDays(int type)
	{
		return Master<CYLERIX_FISHING_EventMastToC>(GameConst.EventMast).vecEvent.Where(e => e.nType == type).OrderBy(e => e.nDepth).ToList();
	}

	void On(Ctx c, CYLERIX_FISHING_InGameEvt_GetRewardToS m)
	{
		Member p = c.p;
		Daily d = DailyOf(p);
		CYLERIX_FISHING_InGameEvt_GetRewardToC r = new CYLERIX_FISHING_InGameEvt_GetRewardToC { strResult = "", nEvtType = m.nEvtType };
		_FISHING_EventInfo day = m.nEvtType == 1 ? EventDays(1).FirstOrDefault(e => e.nDepth == d.attendDay) : null;
		if (day == null || d.attendTaken) r.nResult = 1;
		else
		{
			d.attendTaken = true;
			if (day.vecReward.Count > 0)
			{
				long id = day.vecReward[day.vecReward.Count == 2 ? (int)p.info.nCharacterGender : 0];
				int n = Math.Max(1, day.nRewardCount);
				MailItem(0, p, day.strRewardDesc, id, n);
				r.lstItemList.AddLast(new _FISHING_ITEM { llItemId = id, nTotCount = n, nRemainCount = n, strMetaData = "" });
			}
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS m)
	{
		c.push.Add(new CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC { nEvtType = m.nEvtType });
	}

	// ---- sub quests (quest groups above 99): giving one up clears the group's progress
	void On(Ctx c, CYLERIX_FISHING_SubQuestGiveupToS m)
	{
		List<int> ids = Quests().Where(q => q.nQuestGroup == m.nSubQuestGroupId && q.nQuestGroup > 99).Select(q => q.nId).Where(id => c.p.quests.ContainsKey(id) && c.p.quests[id].bAccept && !c.p.quests[id].bReward).ToList();
		foreach (int id in ids) c.p.quests.Remove(id);
		c.push.Add(new CYLERIX_FISHING_SubQuestGiveupToC { nResult = ids.Count > 0 ? 0 : 1, strResult = "", nSubQuestGroupId = m.nSubQuestGroupId });
	}

	// the first sub quest the player can take, given with a landing when none is under way
	void OfferSubQuest(Ctx c, Member p)
	{
		List<_FISHING_QuestMastInfo> subs = Quests().Where(q => q.nQuestGroup > 99).ToList();
		if (subs.Any(q => p.quests.ContainsKey(q.nId) && p.quests[q.nId].bAccept && !p.quests[q.nId].bReward)) return;
		_FISHING_QuestMastInfo next = subs.FirstOrDefault(q => p.info.nLevel >= q.nLevel && !(p.quests.ContainsKey(q.nId) && p.quests[q.nId].bReward));
		if (next == null) return;
		_FISHING_QuestProgressInfo s = Progress(p, next);
		s.bAccept = true;
		c.push.Add(new CYLERIX_FISHING_SubQuestGetToC { strResult = "", nSubQuestId = next.nId });
	}

	// after a landing: the progress of the accepted quests on the caught fish, the completions (the main quests'
	// in the landing's own, the others' apart), a sub quest
	public void QuestLanding(Ctx c, int fishType, CYLERIX_FISHING_QuestCompleteToC landing)
	{
		Member p = c.p;
		CYLERIX_FISHING_LandingQuestProgressInfoToC progress = new CYLERIX_FISHING_LandingQuestProgressInfoToC { vecInfo = new List<_FISHING_Landing_QuestProgressInfo>() };
		CYLERIX_FISHING_QuestCompleteToC done = new CYLERIX_FISHING_QuestCompleteToC();
		foreach (_FISHING_QuestMastInfo q in Quests().Where(q => q.nTargetId == fishType))
		{
			_FISHING_QuestProgressInfo s = Progress(p, q);
			if (!s.bAccept || s.bReward) continue;
			progress.vecInfo.Add(new _FISHING_Landing_QuestProgressInfo { nId = q.nId, nProgressCnt = s.nTargetGainCnt });
			if (s.bClear && s.nTargetGainCnt == q.nTargetCnt)
				(q.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN ? landing : done).lstQuestInfo.AddLast(new _FISHING_QuestComplete { nCompleteQuestId = q.nId, nRewardGameMoney = q.nRewardGold, nRewardExp = q.nRewardExp, nLv = (int)p.info.nLevel, nPreExp = (int)p.info.nEP, nNextLevelUpEP = (int)p.info.nNextLevelUpEP });
		}
		if (progress.vecInfo.Count > 0) c.push.Add(progress);
		foreach (CYLERIX_FISHING_QuestCompleteToC d in new[] { landing, done })
		{
			d.llGameMoney = p.info.llGameMoney;
			d.llCashMoney = p.info.llCashMoney;
			d.nLv = (int)p.info.nLevel;
		}
		if (done.lstQuestInfo.Count > 0) c.push.Add(done);
		OfferSubQuest(c, p);
	}

	// ---- achievements: the count of each kind read from the player's state
	// kinds: 1 fish caught, 2 fish in aquariums, 3 level, 4 friends
	int AchieveCount(Member p, _FISHING_AchieveMastInfo a)
	{
		switch (a.nType)
		{
		case 1: return p.info.lstFishingLogInfo.Count;
		case 2: return p.info.listAquarium.Sum(x => x.lstAquariumFishInfo.Count);
		case 3: return (int)p.info.nLevel;
		case 4: return p.friends.Count;
		default: return 0;
		}
	}

	void On(Ctx c, CYLERIX_FISHING_User_AchieveInfoToS m)
	{
		CYLERIX_FISHING_User_AchieveInfoToC r = new CYLERIX_FISHING_User_AchieveInfoToC { nSelectedId = c.p.info.nSelectedAchieveId };
		foreach (_FISHING_AchieveMastInfo a in Master<CYLERIX_FISHING_AchieveMastToC>(GameConst.AchieveMastInfo).vecInfo)
			r.vecAchieve.Add(new _FISHING_AchieveInfo { nId = a.nId, nAchieveCount = Math.Min(a.nTargetCount, AchieveCount(c.p, a)) });
		c.push.Add(r);
	}

	// only a completed achievement can be worn as a title; a refusal answers with the title kept
	void On(Ctx c, CYLERIX_FISHING_User_AchieveSelectedToS m)
	{
		_FISHING_AchieveMastInfo a = Master<CYLERIX_FISHING_AchieveMastToC>(GameConst.AchieveMastInfo).vecInfo.FirstOrDefault(x => x.nId == m.nId);
		CYLERIX_FISHING_User_AchieveSelectedToC r = new CYLERIX_FISHING_User_AchieveSelectedToC { strResult = "" };
		if (a == null || AchieveCount(c.p, a) < a.nTargetCount) r.nResult = 1;
		else c.p.info.nSelectedAchieveId = m.nId;
		r.nId = c.p.info.nSelectedAchieveId;
		c.push.Add(r);
	}

	// ---- fish size rankings: each angler's biggest catch of a fish type
	List<KeyValuePair<Member, _CatchedFishInfo>> SizeRanking(int fishType)
	{
		List<KeyValuePair<Member, _CatchedFishInfo>> list = new List<KeyValuePair<Member, _CatchedFishInfo>>();
		foreach (Member p in Anglers())
		{
			_CatchedFishInfo best = p.info.lstFishingLogInfo.Where(f => f.nFishType == fishType).OrderByDescending(f => f.fSize).FirstOrDefault();
			if (best != null) list.Add(new KeyValuePair<Member, _CatchedFishInfo>(p, best));
		}
		return list.OrderByDescending(x => x.Value.fSize).ToList();
	}

	void On(Ctx c, CYLERIX_FISHING_FirstPublicRankingInfoToS m)
	{
		CYLERIX_FISHING_FirstPublicRankingInfoToC r = new CYLERIX_FISHING_FirstPublicRankingInfoToC { nFishType = m.nFishType, strUserName = "" };
		KeyValuePair<Member, _CatchedFishInfo> top = SizeRanking(m.nFishType).FirstOrDefault();
		if (top.Key != null)
		{
			r.llMemberNo = top.Key.no;
			r.strUserName = top.Key.nick;
			r.fFishSize = top.Value.fSize;
			r.nGender = (int)top.Key.info.nCharacterGender;
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_UserFishRankToS m)
	{
		Member who = Find(m.llMemberNo) ?? c.p;
		CYLERIX_FISHING_UserFishRankToC r = new CYLERIX_FISHING_UserFishRankToC { strResult = "", nFishType = m.nFishType, llMemberNo = who.no, strUserNick = who.nick, nGender = (int)who.info.nCharacterGender };
		List<KeyValuePair<Member, _CatchedFishInfo>> ranking = SizeRanking(m.nFishType);
		int i = ranking.FindIndex(x => x.Key == who);
		if (i >= 0)
		{
			r.nRank = i + 1;
			r.fFishSize = ranking[i].Value.fSize;
		}
		c.push.Add(r);
	}

	// ---- hall of fame: 1 the rare-fish score (the sum of the rarity of all catches), 2 the number of fish caught
	static long RareScore(Member p) { return p.info.lstFishingLogInfo.Sum(f => f.nRareRatio); }

	List<Member> Fame(int type)
	{
		return Anglers().Where(p => p.info.lstFishingLogInfo.Count > 0).OrderByDescending(p => type == 1 ? RareScore(p) : p.info.lstFishingLogInfo.Count).ThenBy(p => p.no).ToList();
	}

	// the platform's records of these players (the friends' ranking): each one's rare-fish score, 0 for a player the server does not hold
	public string Records(IEnumerable<long> players)
	{
		return string.Join("\n", players.Select(no => Find(no) == null ? 0 : RareScore(Find(no))));
	}

	static FisingDefaultHallOfFameInfo FameEntry(int type, Member p, int rank)
	{
		return new FisingDefaultHallOfFameInfo { nType = type, llMemberNo = p.no, lv = (int)p.info.nLevel, nRank = rank, strNick = p.nick, nCharIdx = p.charIdx };
	}

	void On(Ctx c, CYLERIX_FISHING_MoveHallOfFameToS m)
	{
		CYLERIX_FISHING_MoveHallOfFameToC r = new CYLERIX_FISHING_MoveHallOfFameToC { strResult = "" };
		foreach (int type in new[] { 1, 2 })
		{
			Member top = Fame(type).FirstOrDefault();
			r.vecHallInfo.Add(top == null ? new FisingDefaultHallOfFameInfo { nType = type, strNick = "" } : FameEntry(type, top, 1));
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_GetHallOfFameInfoToS m)
	{
		List<Member> fame = Fame(m.nType);
		int me = fame.IndexOf(c.p);
		IEnumerable<Member> page = fame.Skip(Math.Max(0, m.nOffset - 1)).Take(m.nCount > 0 ? m.nCount : 10);
		if (m.nType == 1)
		{
			Func<Member, int, FishingRareKingInfo> entry = (p, rank) => new FishingRareKingInfo { defaultinfo = FameEntry(1, p, rank), nRareFishScore = (int)RareScore(p), strMessage = p.today };
			CYLERIX_FISHING_FishingRareKingInfoToC r = new CYLERIX_FISHING_FishingRareKingInfoToC { strResult = "", strMessage = "The anglers with the rarest catches." };
			foreach (Member p in page) r.vecInfo.Add(entry(p, fame.IndexOf(p) + 1));
			r.myInfo = me >= 0 ? entry(c.p, me + 1) : new FishingRareKingInfo { defaultinfo = FameEntry(1, c.p, 0), strMessage = "" };
			c.push.Add(r);
		}
		else
		{
			Func<Member, int, FishingMajorityKingInfo> entry = (p, rank) => new FishingMajorityKingInfo { defaultinfo = FameEntry(2, p, rank), nFishCnt = p.info.lstFishingLogInfo.Count, fSumFishSize = p.info.lstFishingLogInfo.Sum(f => f.fSize), strMessage = p.today };
			CYLERIX_FISHING_FishingMajorityKingInfoToC r = new CYLERIX_FISHING_FishingMajorityKingInfoToC { strResult = "", strMessage = "The anglers with the most catches." };
			if (m.nType != 2) r.nResult = 1;
			else foreach (Member p in page) r.vecInfo.Add(entry(p, fame.IndexOf(p) + 1));
			r.myInfo = me >= 0 ? entry(c.p, me + 1) : new FishingMajorityKingInfo { defaultinfo = FameEntry(2, c.p, 0), strMessage = "" };
			c.push.Add(r);
		}
	}

	// ---- fishing notices: a rare or big catch is told to the other anglers in the lobby, who may cheer once
	public void FishingNotice(Member who, _CatchedFishInfo fish)
	{
		_FISH_TYPE_MAST type;
		Master<CYLERIX_FISHING_Common_FishTypeMastInfoToC>(GameConst.FishTypeMastInfo).mapFishTypeMast.TryGetValue(fish.nFishType, out type);
		bool rare = fish.nRareRatio >= Rule("noticeRareRatio");
		if (!rare && !fish.bIsBigFish) return;
		_FISHING_FisheryPointMastInfo point = Points().FirstOrDefault(x => x.nFisheryId == fish.nFisheryId);
		CYLERIX_FISHING_FishingNoticeToC n = new CYLERIX_FISHING_FishingNoticeToC
		{
			nNoticeType = rare ? 1 : 3, strTitle = "", llMemberNo = who.no, strNick = who.nick, nLevel = (int)who.info.nLevel, strFisheryName = point == null ? "" : point.strFisheryName,
			strFishName = type == null ? "" : type.strFishName, fFishSize = fish.fSize, nFishType = fish.nFishType, llTime = Clock(), strNotice = ""
		};
		byte[] frame = PushFrame(n);
		foreach (Member p in players.Values.Where(x => x != who && x.session != null && (who.session == null || x.lobby == who.lobby)))
		{
			DailyOf(p).cheerable = true;
			p.session.Send(frame);
		}
	}

	void On(Ctx c, CYLERIX_FISHING_FishNoticeCheerToS m)
	{
		Daily d = DailyOf(c.p);
		CYLERIX_FISHING_FishNoticeCheerToC r = new CYLERIX_FISHING_FishNoticeCheerToC { strResult = "" };
		if (!d.cheerable) r.nResult = 1;
		else
		{
			d.cheerable = false;
			r.llGetGameMoney = Rule("cheerGold");
			c.p.info.llGameMoney += r.llGetGameMoney;
		}
		r.llGameMoney = c.p.info.llGameMoney;
		c.push.Add(r);
	}

	// ---- free social gifts: the day's gift tiles, one gift a day to each friend, delivered by mail
	List<_FISHING_User_SocialGiftInfo> SocialGifts()
	{
		long id = Rule("socialGiftItemId");
		return new List<_FISHING_User_SocialGiftInfo> { new _FISHING_User_SocialGiftInfo { nSeq = 1, llItemId = id, nRemainCnt = (int)Rule("socialGiftsPerDay"), tSettingDateTime = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds() } };
	}

	CYLERIX_FISHING_User_SocialGiftInfoToC GiftInfo(Member p)
	{
		Daily d = DailyOf(p);
		CYLERIX_FISHING_User_SocialGiftInfoToC r = new CYLERIX_FISHING_User_SocialGiftInfoToC();
		foreach (_FISHING_User_SocialGiftInfo g in SocialGifts())
		{
			g.nRemainCnt = d.giftsLeft.TryGetValue(g.nSeq, out int left) ? left : g.nRemainCnt;
			r.vecSocialGiftInfo.Add(g);
		}
		return r;
	}

	_FISHING_SERVER_SocialGiftHist GiftHist(Member p)
	{
		_FISHING_SERVER_SocialGiftHist h = new _FISHING_SERVER_SocialGiftHist();
		foreach (long f in DailyOf(p).gifted) h.mapHist[f] = Clock();
		return h;
	}

	_FISHING_SERVER_SocialPoint SocialPoints(Member p)
	{
		_FISHING_SERVER_SocialPoint s = new _FISHING_SERVER_SocialPoint();
		foreach (KeyValuePair<long, _FISHING_SERVER_SocialPointInfo> x in DailyOf(p).points) s.mapPoint[x.Key] = x.Value;
		return s;
	}

	void AddPoint(Member p, long friend)
	{
		Daily d = DailyOf(p);
		_FISHING_SERVER_SocialPointInfo i;
		if (!d.points.TryGetValue(friend, out i)) d.points[friend] = i = new _FISHING_SERVER_SocialPointInfo();
		i.nPoint++;
		i.tLastUpdateTime = Clock();
	}

	// results per receiver: 0 sent, 1 not a friend, 2 already given today, 3 no gift left
	void On(Ctx c, CYLERIX_FISHING_User_SocialGiftSendToS m)
	{
		Member p = c.p;
		Daily d = DailyOf(p);
		CYLERIX_FISHING_User_SocialGiftSendToC r = new CYLERIX_FISHING_User_SocialGiftSendToC();
		foreach (_FISHING_User_SocialGift g in m.vecSocialGift)
		{
			Member to = Find(g.llReceiveUserNo);
			_FISHING_User_SocialGiftInfo tile = SocialGifts().FirstOrDefault(x => x.nSeq == g.nSeq);
			int left;
			if (to == null || !p.friends.Contains(to.no)) r.mapSendResult[g.llReceiveUserNo] = 1;
			else if (d.gifted.Contains(to.no)) r.mapSendResult[g.llReceiveUserNo] = 2;
			else if (tile == null || !d.giftsLeft.TryGetValue(g.nSeq, out left) || left <= 0) r.mapSendResult[g.llReceiveUserNo] = 3;
			else
			{
				d.giftsLeft[g.nSeq] = left - 1;
				d.gifted.Add(to.no);
				AddPoint(p, to.no);
				_FISHING_ITEM_MAST im = ItemMast(tile.llItemId);
				MailItem(p.no, to, p.nick + " sent you a free gift.", tile.llItemId, im == null ? 1 : Math.Max(1, im.nBuyCount));
				r.mapSendResult[g.llReceiveUserNo] = 0;
			}
		}
		r.socialGiftInfo = GiftInfo(p);
		r.socialPoint = SocialPoints(p);
		c.push.Add(r);
	}

	// ---- a friend's aquarium: the first visits of the day to different friends bring the visitor gold
	int VisitsLeft(Member p) { return Math.Max(0, (int)Rule("aquariumVisitRewardsPerDay") - DailyOf(p).aquariumVisits); }

	void On(Ctx c, CYLERIX_FISHING_VisitFriendAquariumToS m)
	{
		Member p = c.p, f = Find(m.llFriendMemberNo);
		Daily d = DailyOf(p);
		CYLERIX_FISHING_VisitFriendAquariumToC r = new CYLERIX_FISHING_VisitFriendAquariumToC { strResult = "" };
		if (f == null || f == p) r.nResult = 1;
		else if (!d.aquariumsVisited.Contains(f.no) && VisitsLeft(p) > 0)
		{
			d.aquariumsVisited.Add(f.no);
			d.aquariumVisits++;
			r.nVisitGameMoney = (int)Rule("aquariumVisitGold");
			p.info.llGameMoney += r.nVisitGameMoney;
			if (p.friends.Contains(f.no)) AddPoint(p, f.no);
		}
		r.llReqUserGameMoney = p.info.llGameMoney;
		r.llReqUserCashMoney = p.info.llCashMoney;
		r.socialPoint = SocialPoints(p);
		c.push.Add(r);
	}

	// the game's page in the market, which the review event's "Rate Now" opens (the login record gives its address)
	public const string MarketPage = "<html><head><title>Fishing</title></head><body><h1>Fishing</h1><p>Rate the game and tell other anglers about it.</p></body></html>";

	// ---- the review event and other events the client reports: kept per player, no answer
	void On(Ctx c, XDR_GaeaEventFromClientToS m)
	{
		Daily d = DailyOf(c.p);
		foreach (_GaeaKeyValue kv in m.listValue)
		{
			d.events[kv.m_strName] = (d.events.TryGetValue(kv.m_strName, out int n) ? n : 0) + kv.m_nValue;
			Log(c.p.no + " event " + kv.m_strName + " = " + d.events[kv.m_strName]);
		}
	}
}
