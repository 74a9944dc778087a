// Stand-in for the game's server: world map, fisheries, keepnet, aquariums and the item store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using XDR;

namespace GameServer;

public partial class Game
{
	T Master<T>(string id) where T : IMessage, new()
	{
		IMessage m;
		return masters.TryGetValue(id, out m) ? (T)m : new T();
	}

	IEnumerable<_FISHING_FisheryPointMastInfo> Points()
	{
		return Master<CYLERIX_FISHING_FisheryListToC>(GameConst.FisheryList).mapFisheryMastInfo.Values.SelectMany(f => f.mapFisheryPointMastInfo.Values);
	}

	_FISHING_ITEM_MAST ItemMast(long id)
	{
		_FISHING_ITEM_MAST m;
		Master<CYLERIX_FISHING_ItemMastInfoToC>(GameConst.ItemMastInfo).mapItemMastList.TryGetValue(id, out m);
		return m;
	}

	// the weather of a fishery changes every hour: 0 clear, 1 rain, 2 snow
	static int Weather(int fisheryId) { return (fisheryId + DateTime.Now.Hour) % 3; }

	// the fish of the day (sold with a bonus) follows the date through the fish types
	_ONEDAY_GOODS OneDay()
	{
		List<int> types = Master<CYLERIX_FISHING_Common_FishTypeMastInfoToC>(GameConst.FishTypeMastInfo).mapFishTypeMast.Keys.OrderBy(k => k).ToList();
		DateTime d = DateTime.Today;
		return new _ONEDAY_GOODS { llOneDayID = d.Year * 10000 + d.Month * 100 + d.Day, nFishType = types.Count == 0 ? 0 : types[d.DayOfYear % types.Count], nFishAddValueRatio = (int)Rule("oneDayBonusPercent") };
	}

	// ---- world map and fisheries
	void On(Ctx c, CYLERIX_FISHING_MOVE_WorldMapToS m)
	{
		CYLERIX_FISHING_MOVE_WorldMapToC r = new CYLERIX_FISHING_MOVE_WorldMapToC { nWorldMapOpenCount = NewWorldOpens(c.p) };
		foreach (_FISHING_FisheryPointMastInfo f in Points()) r.listFisheryInfo.AddLast(new CYLERIX_FISHING_FisheryInfo { nFisheryId = f.nFisheryId, nWeather = Weather(f.nFisheryId) });
		OnWorldMap(c.p, r);
		c.push.Add(r);
		c.push.Add(FishingLog(c.p));
	}

	// the point book's log: for each spot, each of its fish (by id) and whether the player has landed one there
	CYLERIX_FISHING_FishingLog_By_FisheryPointToC FishingLog(Member p)
	{
		CYLERIX_FISHING_FishingLog_By_FisheryPointToC r = new CYLERIX_FISHING_FishingLog_By_FisheryPointToC();
		IEnumerable<_FISH_MAST> fish = Master<CYLERIX_FISHING_Common_FishMastInfoToC>(GameConst.FishMastInfo).lstFishMast;
		foreach (_FISHING_FisheryPointMastInfo point in Points())
		{
			_FISHING_FishingLogByFisheryPoint log = new _FISHING_FishingLogByFisheryPoint { nFisheryId = point.nFisheryId };
			foreach (int id in point.vecFishId)
			{
				_FISH_MAST f = fish.FirstOrDefault(x => x.nFishId == id);
				log.mapFishingLog[id] = f != null && p.info.lstFishingLogInfo.Any(x => x.nFisheryId == point.nFisheryId && x.nFishType == f.nFishType);
			}
			r.lstFishingLog.AddLast(log);
		}
		return r;
	}

	// the Lost Land opens with a key fishery's last key quest (its fifth) claimed: how many the player has claimed
	int NewWorldOpens(Member p)
	{
		return Quests().Count(q => q.nQuestIndex == 5 && QuestPoint(q)?.nFisheryType == (int)FISHERY_TYPE.SPECIAL_KEY_HO && Progress(p, q).bReward);
	}

	// the leader of a fishery: the player who landed the biggest boss fish there
	void On(Ctx c, CYLERIX_FISHING_FisheryPointBossRankToS m)
	{
		CYLERIX_FISHING_FisheryPointBossRankToC r = new CYLERIX_FISHING_FisheryPointBossRankToC();
		foreach (int id in m.vecFisheryId)
		{
			_FISHING_FisheryPointMastInfo point = Points().FirstOrDefault(f => f.nFisheryId == id);
			_FISHING_FisheryPointBossRankInfo rank = new _FISHING_FisheryPointBossRankInfo { nFisheryId = id, strLeaderNick = "" };
			float best = 0;
			foreach (Member p in players.Values)
			{
				foreach (_CatchedFishInfo f in p.info.lstFishingLogInfo)
				{
					if (point != null && f.nFisheryId == id && f.nFishType == point.nBossFishType && f.fSize > best) { best = f.fSize; rank.llLeaderMemberNo = p.no; rank.strLeaderNick = p.nick; }
				}
			}
			r.vecRankInfo.Add(rank);
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_Enter_FisheryInfoToS m)
	{
		_FISHING_FisheryPointMastInfo point = Points().FirstOrDefault(f => f.nFisheryId == m.nFisheryId);
		CYLERIX_FISHING_Enter_FisheryInfoToC r = new CYLERIX_FISHING_Enter_FisheryInfoToC { strResult = "" };
		if (point == null) r.nResult = 100;
		else if (c.p.info.nLevel < point.nOpenLevel) r.nResult = 103;
		else if ((r.nResult = EnterRule(c.p, point, m.nFishingCompetitionType)) == 0)
		{
			c.p.fishery = m.nFisheryId;
			r.nWeather = Weather(m.nFisheryId);
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_EXIT_FisheryInfoToS m)
	{
		c.push.Add(new CYLERIX_FISHING_EXIT_FisheryInfoToC { nResult = c.p.fishery == 0 ? 1 : 0, strResult = "" });
		c.p.fishery = 0;
	}

	// ---- keepnet
	void On(Ctx c, CYLERIX_FISHING_GetOneDayInfoToS m) { c.push.Add(new CYLERIX_FISHING_GetOneDayInfoToC { strResult = "", onedayGoods = OneDay() }); }

	void On(Ctx c, CYLERIX_FISHING_SaleFishToS m)
	{
		CYLERIX_FISHING_SaleFishResultToC r = new CYLERIX_FISHING_SaleFishResultToC { strResult = "" };
		List<_FishTankFishInfo> sold = m.lstFishSeq.Select(s => c.p.info.lstFishTank.FirstOrDefault(f => f.llFishSeq == s)).ToList();
		if (sold.Count == 0 || sold.Contains(null)) r.nResult = (int)GNXPREQDB_RESULT_TYPE.NotFoundFishIdInFishtank;
		else
		{
			_ONEDAY_GOODS oneDay = OneDay();
			foreach (_FishTankFishInfo f in sold)
			{
				long price = f.fishInfo.nSalePrice;
				if (f.fishInfo.nFishType == oneDay.nFishType) price += price * oneDay.nFishAddValueRatio / 100;
				r.llSaleGameMoney += price;
				c.p.info.lstFishTank.Remove(f);
			}
			c.p.info.llGameMoney += r.llSaleGameMoney;
			r.nResult = (int)GNXPREQDB_RESULT_TYPE.NoErr;
		}
		foreach (_FishTankFishInfo f in c.p.info.lstFishTank) r.lstFishTank.AddLast(f);
		r.llGameMoney = c.p.info.llGameMoney;
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_ReleaseFishFromTankToS m)
	{
		CYLERIX_FISHING_ReleaseFishFromTankToC r = new CYLERIX_FISHING_ReleaseFishFromTankToC { strResult = "" };
		IEnumerable<long> seqs = m.bRecent && c.p.info.lstFishTank.Count > 0 ? new[] { c.p.info.lstFishTank.Last.Value.llFishSeq } : m.lstFishSeq;
		foreach (long s in seqs.ToList())
		{
			_FishTankFishInfo f = c.p.info.lstFishTank.FirstOrDefault(x => x.llFishSeq == s);
			if (f == null) { r.nResult = (int)GNXPREQDB_RESULT_TYPE.NotFoundFishIdInFishtank; continue; }
			if (!AquaRelease(c.p, f, r.lstItemId, r.lstItemCnt, r.itemList)) { r.nResult = (int)GNXPREQDB_RESULT_TYPE.CannotStoreFishBag; continue; }
			c.p.info.lstFishTank.Remove(f);
			r.lstFishSeq.AddLast(s);
		}
		foreach (_FishTankFishInfo f in c.p.info.lstFishTank) r.fishTank.AddLast(f);
		r.llGameMoney = c.p.info.llGameMoney;
		r.llCashMoney = c.p.info.llCashMoney;
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_MoveFromFishTankToAquariumToS m)
	{
		CYLERIX_FISHING_MoveFromFishTankToAquariumToC r = new CYLERIX_FISHING_MoveFromFishTankToAquariumToC { strResult = "", llItemSeq = m.llItemSeq };
		_FISHING_AquariumInfo a = c.p.info.listAquarium.FirstOrDefault(x => x.llItemSeq == m.llItemSeq);
		_FishTankFishInfo f = c.p.info.lstFishTank.FirstOrDefault(x => x.llFishSeq == m.llFishSeq);
		if (f == null) r.nResult = (int)CYLERIX_SubResultCode.NOT_FOUND_FISH_ID_IN_FISHTANK;
		else if (a == null || a.lstAquariumFishInfo.Count >= a.nAquariumSize) r.nResult = (int)CYLERIX_SubResultCode.AQUARIUM_IS_FULL;
		else
		{
			AquaProduce(c.p, a);
			c.p.info.lstFishTank.Remove(f);
			a.lstAquariumFishInfo.AddLast(f);
			r.fishInfo = f;
		}
		c.push.Add(r);
	}

	// slots of a bag: 0 keepnet, 1 gear bag, 2 consumables bag, 3 general bag, 19 parts bag
	int Slots(Member p, int type, int add = 0)
	{
		_FISHING_UserInfo u = p.info;
		switch (type)
		{
		case 0: return u.nFishTankSize += add;
		case 1: return u.nFishBagSize += add;
		case 2: return u.nFishItemBagSize += add;
		case 3: return u.nGeneralBagSize += add;
		case 19: return u.nPartsBagSize += add;
		}
		return int.MaxValue;
	}

	int MaxSlots(Member p, int type)
	{
		CYLERIX_FISHING_Common_MemberInfoToC m = p.member;
		switch (type)
		{
		case 0: return m.nMaxFishTankSize;
		case 1: return m.nMaxFishBagSize;
		case 2: return m.nMaxFishItemBagSize;
		case 3: return m.nMaxGeneralBagSize;
		case 19: return m.nMaxPartsBagSize;
		}
		return 0;
	}

	void On(Ctx c, CYLERIX_FISHING_UpgradeItemInfoToS m)
	{
		int cur = Slots(c.p, m.nType);
		c.push.Add(new CYLERIX_FISHING_UpgradeItemInfoToC
		{
			strResult = "", nType = m.nType, llChargeGameMoney = Rule("slotGameMoney"), llChargeCashMoney = Rule("slotCashMoney"),
			nCurSlotCnt = cur, nAddSlotCnt = Math.Max(0, Math.Min((int)Rule("slotsPerUpgrade"), MaxSlots(c.p, m.nType) - cur))
		});
	}

	void On(Ctx c, CYLERIX_FISHING_UpgradeItemToS m)
	{
		CYLERIX_FISHING_UpgradeItemToC r = new CYLERIX_FISHING_UpgradeItemToC { strResult = "", nType = m.nType };
		int add = Math.Min((int)Rule("slotsPerUpgrade"), MaxSlots(c.p, m.nType) - Slots(c.p, m.nType));
		if (add <= 0) r.nResult = 102;
		else if (!Pay(c.p, m.bChargeCashMoney ? 0 : Rule("slotGameMoney"), m.bChargeCashMoney ? Rule("slotCashMoney") : 0)) r.nResult = 101;
		else Slots(c.p, m.nType, add);
		r.nSlotCnt = Slots(c.p, m.nType);
		r.llGameMoney = c.p.info.llGameMoney;
		r.llCashMoney = c.p.info.llCashMoney;
		c.push.Add(r);
	}

	static bool Pay(Member p, long game, long cash)
	{
		if (p.info.llGameMoney < game || p.info.llCashMoney < cash) return false;
		p.info.llGameMoney -= game;
		p.info.llCashMoney -= cash;
		return true;
	}

	// ---- items: store, bag, slots
	static int Bag(long id)
	{
		if (ItemData.IsTypeFish(id)) return 1;
		if (ItemData.IsTypeFishConsume(id)) return 2;
		if (ItemData.IsTypeGeneral(id)) return 3;
		if (ItemData.IsTypeParts(id)) return 19;
		return -1;
	}

	void On(Ctx c, CYLERIX_FISHING_BuyItemToS m)
	{
		Member p = c.p;
		_FISHING_ITEM_MAST im = ItemMast(m.llItemId);
		CYLERIX_FISHING_BuyItemResultToC r = new CYLERIX_FISHING_BuyItemResultToC { strResult = "", nMeans = m.nMeans };
		int count = Math.Max(1, m.nCount), bag = Bag(m.llItemId);
		bool free = im != null && im.llSaleGameMoney == -1 && im.llSaleCashMoney == -1;
		long game = im == null || im.llSaleGameMoney < 0 ? -1 : ItemData.GetPriceGame(im, Discount(p, im.llItemId)) * count;
		long cash = im == null || im.llSaleCashMoney < 0 ? -1 : ItemData.GetPriceCash(im, Discount(p, im.llItemId)) * count;
		_FISHING_ITEM stack = bag == 2 ? p.items.FirstOrDefault(i => i.llItemId == m.llItemId) : null;
		if (im == null) r.nResult = 100;
		else if (m.nMeans == 4 != free) r.nResult = 101;
		else if (stack == null && bag >= 0 && p.items.Count(i => Bag(i.llItemId) == bag) + count > Slots(p, bag)) r.nResult = 104;
		else if (!free && !(game >= 0 && Pay(p, game, 0)) && !(cash >= 0 && Pay(p, 0, cash))) r.nResult = 102;
		else
		{
			LvUpShopBought(p, im.llItemId);
			double refund = game > 0 ? game * Rule("refundPercent") / 100.0 : 0;
			int n = im.nBuyCount > 0 ? im.nBuyCount : 1;
			if (stack != null)
			{
				stack.nTotCount += n * count;
				stack.nRemainCount += n * count;
				stack.dRefundPrice += refund;
				r.lstItemList.AddLast(stack);
			}
			else
			{
				for (int k = 0; k < count; k++)
				{
					_FISHING_ITEM item = new _FISHING_ITEM
					{
						llItemId = im.llItemId, llItemSeq = ++p.seq, nTotCount = n, nRemainCount = n, nHp = im.nHp, strMetaData = im.strMetaData ?? "",
						dRefundPrice = refund / count, llFixGameMoneyPrice = im.llSaleGameMoney > 0 ? im.llSaleGameMoney * Rule("fixPercent") / 100 : 0,
						nUpgradeMaxLv = EnhanceGrades(im.nEnhancingType).Count
					};
					p.items.AddLast(item);
					r.lstItemList.AddLast(item);
				}
			}
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		r.nFishTankSize = p.info.nFishTankSize;
		r.nFishBagSize = p.info.nFishBagSize;
		r.nFishItemBagSize = p.info.nFishItemBagSize;
		r.nGeneralBagSize = p.info.nGeneralBagSize;
		r.nPartsBagSize = p.info.nPartsBagSize;
		c.push.Add(r);
	}

	_FISHING_ITEM Item(Member p, long seq) { return p.items.FirstOrDefault(i => i.llItemSeq == seq); }

	void On(Ctx c, CYLERIX_FISHING_SaleItemToS m)
	{
		_FISHING_ITEM item = Item(c.p, m.llItemSeq);
		CYLERIX_FISHING_SaleItemResultToC r = new CYLERIX_FISHING_SaleItemResultToC { strResult = "", llItemSeq = m.llItemSeq, nCount = m.nCount };
		if (item == null || item.bLock) r.nResult = item == null ? 100 : 105;
		else
		{
			int count = item.nRemainCount <= 0 ? 0 : Math.Min(Math.Max(1, m.nCount), item.nRemainCount);
			double part = item.nRemainCount <= 0 || count == item.nRemainCount ? item.dRefundPrice : item.dRefundPrice * count / item.nRemainCount;
			r.llSaleGameMoney = (long)part;
			item.dRefundPrice -= part;
			item.nRemainCount -= count;
			if (item.nRemainCount <= 0) c.p.items.Remove(item);
			c.p.info.llGameMoney += r.llSaleGameMoney;
			r.nRemainCount = Math.Max(0, item.nRemainCount);
			r.dRefundMoney = item.dRefundPrice;
		}
		r.llGameMoney = c.p.info.llGameMoney;
		c.push.Add(r);
	}

	// equips an item in a slot (0 takes it off); the item that was in that slot is taken off; an item that binds
	// on wear (ItemData.CanGwiSok, as the wear confirm tells) is bound (bLock) once worn
	void On(Ctx c, CYLERIX_FISHING_SetItemSlotToS m)
	{
		_FISHING_ITEM item = Item(c.p, m.llItemSeq);
		CYLERIX_FISHING_SetItemSlotToC r = new CYLERIX_FISHING_SetItemSlotToC { strResult = "" };
		if (item == null) r.nResult = 100;
		else
		{
			if (m.nSlotNo != 0)
			{
				foreach (_FISHING_ITEM other in c.p.items.Where(i => i != item && i.nEqipSlot == m.nSlotNo).ToList())
				{
					other.nEqipSlot = m.bSwitch ? item.nEqipSlot : 0;
					r.listItemResult.AddLast(other);
				}
			}
			item.nEqipSlot = m.nSlotNo;
			if (m.nSlotNo != 0 && ItemData.CanGwiSok(item.llItemId)) item.bLock = true;
			r.listItemResult.AddLast(item);
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_ItemUseToS m)
	{
		_FISHING_ITEM item = Item(c.p, m.llItemSeq);
		CYLERIX_FISHING_ItemUseToC r = new CYLERIX_FISHING_ItemUseToC { strResult = "" };
		if (item == null || item.nRemainCount < m.nCount) r.nResult = 100;
		else
		{
			item.nRemainCount -= m.nCount;
			if (item.nRemainCount == 0) c.p.items.Remove(item);
			r.lstItemList.AddLast(item);
		}
		c.push.Add(r);
	}

	// repairs the items to their master's HP, paid with game money (nMeans 1) or cash
	void On(Ctx c, CYLERIX_FISHING_FixItemToS m)
	{
		CYLERIX_FISHING_FixItemToC r = new CYLERIX_FISHING_FixItemToC { strResult = "", nMeans = m.nMeans };
		foreach (long seq in m.listllItemSeq)
		{
			_FISHING_ITEM item = Item(c.p, seq);
			_FISHING_ITEM_MAST im = item == null ? null : ItemMast(item.llItemId);
			if (im == null) { r.nResult = 100; continue; }
			long price = item.llFixGameMoneyPrice;
			if (!(m.nMeans == 1 ? Pay(c.p, price, 0) : Pay(c.p, 0, Math.Max(1, price / Rule("cashRate"))))) { r.nResult = 102; continue; }
			item.nHp = im.nHp;
			r.lstItemList.AddLast(item);
		}
		r.llGameMoney = c.p.info.llGameMoney;
		r.llCashMoney = c.p.info.llCashMoney;
		c.push.Add(r);
	}

	// ---- quests: a quest opens at its level (a key fishery's key quest also once the one before it is claimed);
	// accepted, then rewarded once its target count is reached
	List<_FISHING_QuestMastInfo> Quests() { return Master<CYLERIX_FISHING_QuestMastListToC>(GameConst.QuestMastList).vecQuest; }

	_FISHING_QuestProgressInfo Progress(Member p, _FISHING_QuestMastInfo q)
	{
		_FISHING_QuestProgressInfo s;
		if (!p.quests.TryGetValue(q.nId, out s)) p.quests[q.nId] = s = new _FISHING_QuestProgressInfo { nId = q.nId };
		_FISHING_QuestMastInfo before = q.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN && QuestPoint(q)?.nFisheryType == (int)FISHERY_TYPE.SPECIAL_KEY_HO
			? Quests().FirstOrDefault(x => x.nQuestGroup == q.nQuestGroup && x.nFisheryNum == q.nFisheryNum && x.nFisheryPoint == q.nFisheryPoint && x.nQuestIndex == q.nQuestIndex - 1) : null;
		s.bOpen = p.info.nLevel >= q.nLevel && (before == null || p.quests.ContainsKey(before.nId) && p.quests[before.nId].bReward);
		s.bClear = s.bAccept && s.nTargetGainCnt >= q.nTargetCnt;
		return s;
	}

	void On(Ctx c, CYLERIX_FISHING_QuestProgressInfoToS m) { c.push.Add(QuestProgress(c.p, m.nQuestGroup)); }

	// the quests of a group (or all) with the player's progress: main quests by their fishery, sub quests by their group
	// (those the player holds: a landing gives them, a give-up takes them)
	CYLERIX_FISHING_QuestProgressInfoToC QuestProgress(Member p, int group)
	{
		CYLERIX_FISHING_QuestProgressInfoToC r = new CYLERIX_FISHING_QuestProgressInfoToC { strResult = "", nReqType = group };
		bool all = group == (int)QuestData.QuestType.ALL;
		foreach (_FISHING_QuestMastInfo q in Quests().Where(q => (all || q.nQuestGroup == group) && (q.nQuestGroup < 100 || p.quests.ContainsKey(q.nId))))
		{
			_FISHING_QuestProgressInfo s = Progress(p, q);
			if (q.nQuestGroup == (int)QuestData.QuestType.GROUP_ONEDAY) r.lstOnedayQuestProgressInfo.Add(s);
			else if (q.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN)
			{
				_FISHING_QuestProgressInfoGroupbyFisheryPoint g = r.lstMainQuestProgressInfo.FirstOrDefault(x => x.nFisheryNum == q.nFisheryNum && x.nFisheryPoint == q.nFisheryPoint);
				if (g == null)
				{
					_FISHING_FisheryPointMastInfo point = QuestPoint(q);
					r.lstMainQuestProgressInfo.Add(g = new _FISHING_QuestProgressInfoGroupbyFisheryPoint { nFisheryId = point == null ? 0 : point.nFisheryId, nFisheryNum = q.nFisheryNum, nFisheryPoint = q.nFisheryPoint });
				}
				g.lstProgressInfo.Add(s);
				if (s.bReward) g.nCompleteCount++;
			}
			else
			{
				_FISHING_QuestPrgressInfoGroupbySubQuestGroup g = r.lstSubQuestProgressInfo.FirstOrDefault(x => x.nGroupId == q.nQuestGroup);
				if (g == null) r.lstSubQuestProgressInfo.Add(g = new _FISHING_QuestPrgressInfoGroupbySubQuestGroup { nGroupId = q.nQuestGroup });
				g.lstProgressInfo.Add(s);
				if (s.bReward) g.nCompleteCount++;
			}
		}
		return r;
	}

	// the fishery point of a main quest (its region and point), null when the fishery list has none
	_FISHING_FisheryPointMastInfo QuestPoint(_FISHING_QuestMastInfo q)
	{
		_FISHING_FisheryMastInfo region;
		_FISHING_FisheryPointMastInfo point = null;
		if (Master<CYLERIX_FISHING_FisheryListToC>(GameConst.FisheryList).mapFisheryMastInfo.TryGetValue(q.nFisheryNum, out region)) region.mapFisheryPointMastInfo.TryGetValue(q.nFisheryPoint, out point);
		return point;
	}

	// an accepted main quest is followed by the main quests' progress, as the world map's key reads it
	void On(Ctx c, CYLERIX_FISHING_QuestAcceptToS m)
	{
		_FISHING_QuestMastInfo q = Quests().FirstOrDefault(x => x.nId == m.nId);
		_FISHING_QuestProgressInfo s = q == null ? null : Progress(c.p, q);
		CYLERIX_FISHING_QuestAcceptToC r = new CYLERIX_FISHING_QuestAcceptToC { strResult = "", nId = m.nId };
		if (s == null || !s.bOpen || s.bAccept) r.nResult = 101;
		else s.bAccept = r.bAccept = true;
		c.push.Add(r);
		if (r.bAccept && q.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN) c.push.Add(QuestProgress(c.p, q.nQuestGroup));
	}

	void On(Ctx c, CYLERIX_FISHING_QuestCompleteRewardToS m)
	{
		Member p = c.p;
		_FISHING_QuestMastInfo q = Quests().FirstOrDefault(x => x.nId == m.nId);
		_FISHING_QuestProgressInfo s = q == null ? null : Progress(p, q);
		CYLERIX_FISHING_QuestCompleteRewardToC r = new CYLERIX_FISHING_QuestCompleteRewardToC { strResult = "", nId = m.nId, nPreExp = p.info.nEP, nPreLevelUpEP = p.info.nNextLevelUpEP };
		if (s == null || !s.bClear || s.bReward) r.nResult = 1;
		else
		{
			s.bReward = true;
			r.llRewardGameMoney = q.nRewardGold;
			r.nRewardExp = (uint)q.nRewardExp;
			p.info.llGameMoney += q.nRewardGold;
			foreach (long id in q.vecRewardItemId)
			{
				_FISHING_ITEM_MAST im = ItemMast(id);
				int n = Math.Max(1, q.nRewardItemCnt) * (im != null && im.nBuyCount > 0 ? im.nBuyCount : 1);
				_FISHING_ITEM item = new _FISHING_ITEM { llItemId = id, llItemSeq = ++p.seq, nTotCount = n, nRemainCount = n, nHp = im == null ? 0 : im.nHp, strMetaData = "" };
				p.items.AddLast(item);
				r.lstRewardItemList.AddLast(item);
			}
			r.bLevelUp = AddExp(p, (uint)q.nRewardExp);
		}
		r.nNextLevelUpEP = p.info.nNextLevelUpEP;
		r.nTotalExp = p.info.nTotalEP;
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		r.nLv = (int)p.info.nLevel;
		c.push.Add(r);
	}

	// experience: each level needs 100 more than the one before; each level reached mails its gift ("levelUpGift": item, count)
	bool AddExp(Member p, uint exp)
	{
		bool up = false;
		p.info.nTotalEP += exp;
		p.info.nEP += exp;
		while (p.info.nNextLevelUpEP > 0 && p.info.nEP >= p.info.nNextLevelUpEP)
		{
			p.info.nEP -= p.info.nNextLevelUpEP;
			p.info.nLevel++;
			p.info.nNextLevelUpEP = p.info.nLevel * 100;
			up = true;
			JsonElement gift = _rules.GetProperty("levelUpGift");
			MailItem(0, p, "A gift for reaching level " + p.info.nLevel + ".", gift.GetProperty("item").GetInt64(), gift.GetProperty("count").GetInt32());
		}
		return up;
	}

	// a fish collection (the collection's fish types of one nCollectionType, FishingLog master) completed by the
	// first catch of one of its types: its gold and experience come with the landing, its item by mail
	int CollectionCleared(Member p, _FISH_TYPE_MAST type, UpdatedUserInfo u)
	{
		_FISHING_FishingLog c = Master<CYLERIX_FISHING_FishingLog_MastToC>(GameConst.FishingLog).vecData.FirstOrDefault(x => x.nId == type.nCollectionType);
		IEnumerable<_FISH_TYPE_MAST> types = Master<CYLERIX_FISHING_Common_FishTypeMastInfoToC>(GameConst.FishTypeMastInfo).mapFishTypeMast.Values.Where(t => t.bCollection && t.nCollectionType == type.nCollectionType);
		if (c == null || !type.bCollection || !types.All(t => p.info.lstFishingLogInfo.Any(f => f.nFishType == t.nFishType))) return 0;
		p.info.llGameMoney += c.nRewardGold;
		u.nGetEP += (uint)c.nRewardExp;
		if (c.vecRewardItemId.Count > 0)
			MailItem(0, p, "Collection complete: " + c.strTitle + ".", c.vecRewardItemId[c.vecRewardItemId.Count > 1 && p.info.nCharacterGender != 0 ? 1 : 0], Math.Max(1, c.nRewardItemCount));
		return c.nId;
	}

	// ---- fishing: the cast picks a fish of the fishery, the landing keeps it when the fight was won
	readonly Random _random = new Random();

	void On(Ctx c, CYLERIX_FISHING_GAME_CastingToS m)
	{
		Member p = c.p;
		CYLERIX_FISHING_GAME_CastingToC r = new CYLERIX_FISHING_GAME_CastingToC { strResult = "" };
		_FISHING_FisheryPointMastInfo point = Points().FirstOrDefault(f => f.nFisheryId == p.fishery);
		_FISHING_ITEM bait = p.items.FirstOrDefault(i => i.nEqipSlot == (int)ITEM_SLOT.BAIT && i.nRemainCount > 0);
		_FISH_MAST fish = null;
		_FISH_TYPE_MAST type = null;
		if (point != null && point.vecFishId.Count > 0)
		{
			int id = point.vecFishId[_random.Next(point.vecFishId.Count)];
			fish = Master<CYLERIX_FISHING_Common_FishMastInfoToC>(GameConst.FishMastInfo).lstFishMast.FirstOrDefault(f => f.nFishId == id);
			if (fish != null) Master<CYLERIX_FISHING_Common_FishTypeMastInfoToC>(GameConst.FishTypeMastInfo).mapFishTypeMast.TryGetValue(fish.nFishType, out type);
		}
		if (p.info.lstFishTank.Count >= p.info.nFishTankSize) r.nResult = 103;
		else if (bait == null) r.nResult = 104;
		else if (type == null) r.nResult = 107;
		else
		{
			float share = (float)_random.NextDouble();
			r.nFishId = fish.nFishId;
			r.fFishSize = type.fMinSize + share * (type.fMaxSize - type.fMinSize);
			r.bIsBigFish = share > 0.8f;
			r.nFishSizeGrade = 1 + (int)(share * 3f) % 3;
			r.bFightingResult = true;
			r.fCastingDistance = 20f + (float)_random.NextDouble() * 30f + (m.bNiceHook ? 10f : 0f);
			r.nPatternId = 1;
			r.nFishHealth = (int)(r.fFishSize * Math.Max(1u, type.nRareRatio));
			RetryOffer(p, r, type);
			NotePattern(r, type, share);
			p.cast = r;
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_GAME_LandingToS m)
	{
		Member p = c.p;
		CYLERIX_FISHING_GAME_CastingToC cast = p.cast;
		p.cast = null;
		CYLERIX_FISHING_GAME_LandingToC r = new CYLERIX_FISHING_GAME_LandingToC { strResult = "", strTopRankingUserNick = "" };
		UpdatedUserInfo u = r.updatedUserInfo;
		u.nPreEP = p.info.nEP;
		u.nPreNextLevelUpEP = p.info.nNextLevelUpEP;
		if (cast == null) r.nResult = 100;
		else
		{
			_FISHING_ITEM bait = p.items.FirstOrDefault(i => i.nEqipSlot == (int)ITEM_SLOT.BAIT && i.nRemainCount > 0);
			if (bait != null)
			{
				bait.nRemainCount--;
				u.lstUseItemResult.AddLast(bait);
			}
			r.bFishingResult = m.blsFightingResult;
			r.nFishId = cast.nFishId;
			r.fFishSize = cast.fFishSize;
			r.bIsBigFish = cast.bIsBigFish;
			if (m.blsFightingResult)
			{
				_FISH_MAST fish = Master<CYLERIX_FISHING_Common_FishMastInfoToC>(GameConst.FishMastInfo).lstFishMast.First(f => f.nFishId == cast.nFishId);
				_FISH_TYPE_MAST type = Master<CYLERIX_FISHING_Common_FishTypeMastInfoToC>(GameConst.FishTypeMastInfo).mapFishTypeMast[fish.nFishType];
				r.bIsNewFishInFishery = !p.info.lstFishingLogInfo.Any(f => f.nFisheryId == p.fishery && f.nFishType == fish.nFishType);
				bool newType = !p.info.lstFishingLogInfo.Any(f => f.nFishType == fish.nFishType);
				_CatchedFishInfo caught = new _CatchedFishInfo
				{
					nFisheryId = p.fishery, tCatchedDate = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), nFishType = fish.nFishType, nRareRatio = type.nRareRatio, fSize = cast.fFishSize,
					bIsBigFish = cast.bIsBigFish, nBaitItem = bait == null ? 0 : bait.llItemId, nSalePrice = (long)(type.nSalePrice * cast.fFishSize / Math.Max(1f, type.fMinSize)), nFishSizeGrade = cast.nFishSizeGrade
				};
				p.info.lstFishingLogInfo.AddLast(caught);
				u.fishingLogInfo = caught;
				u.fishTank = new _FishTankFishInfo { llFishSeq = ++p.seq, fishInfo = caught };
				p.info.lstFishTank.AddLast(u.fishTank);
				r.mapExtraData["bCanReleaseRecent"] = "1";
				// the landing that fills the keepnet tells the player to make space
				if (p.info.lstFishTank.Count >= p.info.nFishTankSize) r.nResult = 105;
				u.nGetEP = (uint)Math.Max(1, type.nProdValue);
				if (newType) r.nClearCollectionId = CollectionCleared(p, type, u);
				u.bLvUp = AddExp(p, u.nGetEP);
				foreach (_FISHING_QuestMastInfo q in Quests())
				{
					_FISHING_QuestProgressInfo s = Progress(p, q);
					if (s.bAccept && !s.bReward && q.nTargetId == fish.nFishType) { s.nTargetGainCnt++; Progress(p, q); }
				}
			}
		}
		u.nLevel = p.info.nLevel;
		u.nEP = p.info.nEP;
		u.nNextLevelUpEP = p.info.nNextLevelUpEP;
		u.llGameMoney = p.info.llGameMoney;
		u.llCashMoney = p.info.llCashMoney;
		if (cast != null) OnLanded(c, cast, m, r);
		c.push.Add(r);
		if (cast != null && m.blsFightingResult && u.fishingLogInfo != null) { QuestLanding(c, u.fishingLogInfo.nFishType, r.questCompleteInfo); FishingNotice(p, u.fishingLogInfo); }
	}
}
