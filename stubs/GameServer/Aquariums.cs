// Stand-in for the game's server: aquariums (buy, sell, move, release, slots, names, production of coins),
// their fish-set collections, the pets' collect-all requests and the rare-fish market.
using System;
using System.Collections.Generic;
using System.Linq;
using XDR;

namespace GameServer;

public partial class Game
{
	// per player and aquarium: when its coins were last brought up to date, its name, and (player, aquarium, set) when each complete set began producing
	public readonly Dictionary<(long, long), DateTime> aquaTime = new Dictionary<(long, long), DateTime>();
	readonly Dictionary<(long, long), string> _aquaName = new Dictionary<(long, long), string>();
	public readonly Dictionary<(long, long, int), long> setStart = new Dictionary<(long, long, int), long>();

	// the clock of the set timers, as the client counts it (CommonClass.GetCurrentTime)
	static long AquaClock() { return (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds; }

	static _FISHING_AquariumInfo AquaOf(Member p, long seq) { return p.info.listAquarium.FirstOrDefault(a => a.llItemSeq == seq); }

	_FISH_TYPE_MAST AquaFishType(int type)
	{
		_FISH_TYPE_MAST t;
		Master<CYLERIX_FISHING_Common_FishTypeMastInfoToC>(GameConst.FishTypeMastInfo).mapFishTypeMast.TryGetValue(type, out t);
		return t;
	}

	// coins per hour of the fish in an aquarium (the fish type's production weighted by its size grade), given per nDelay seconds
	float AquaProduceValue(_FISHING_AquariumInfo a)
	{
		int perHour = 0;
		foreach (_FishTankFishInfo f in a.lstAquariumFishInfo)
		{
			_FISH_TYPE_MAST t = AquaFishType(f.fishInfo.nFishType);
			if (t != null) perHour += GameConst.GetProductionRatioWeightedBySizeGrade(t.nProdValue, f.fishInfo.nFishSizeGrade);
		}
		return perHour * a.nDelay / 3600f;
	}

	// brings the aquarium's stacked coins up to now (up to its maximum); call before its fish change
	void AquaProduce(Member p, _FISHING_AquariumInfo a)
	{
		DateTime now = DateTime.Now, last;
		if (aquaTime.TryGetValue((p.no, a.llItemSeq), out last) && a.nDelay > 0)
			a.dStackedValue = Math.Min(a.llProduceMax, a.dStackedValue + AquaProduceValue(a) * (now - last).TotalSeconds / a.nDelay);
		aquaTime[(p.no, a.llItemSeq)] = now;
		a.fProduceValue = AquaProduceValue(a);
	}

	// the aquarium's production after a change of its fish or slots
	CYLERIX_FISHING_AquariumProduceInfoToC AquaProduceInfo(Member p, _FISHING_AquariumInfo a)
	{
		AquaProduce(p, a);
		return new CYLERIX_FISHING_AquariumProduceInfoToC { strResult = "", llAquariumItemSeq = a.llItemSeq, dStackedValue = a.dStackedValue, nDelay = a.nDelay, fProduceValue = a.fProduceValue };
	}

	long AquaFishPrice(_FishTankFishInfo f)
	{
		_ONEDAY_GOODS oneDay = OneDay();
		long price = f.fishInfo.nSalePrice;
		return f.fishInfo.nFishType == oneDay.nFishType ? price * (100 + oneDay.nFishAddValueRatio) / 100 : price;
	}

	// an aquarium's production and slot prices follow its size: "aquaProducePerSlot" coins of room per slot
	void AquaSize(_FISHING_AquariumInfo a, int size)
	{
		_FISHING_ITEM_MAST im = ItemMast(a.llAquariumItemId);
		a.nAquariumSize = size;
		a.llProduceMax = Rule("aquaProducePerSlot") * size;
		bool more = im != null && size < im.nAquariumMaxSlotCnt;
		a.llProduceNextUpgradeMax = more ? Rule("aquaProducePerSlot") * (size + 1) : 0;
		a.llAddSlotPrcGameMoney = more ? Rule("aquaSlotGameMoney") * (size - (im.nAquariumDefaultSlotCnt - 1)) : 0;
		a.llAddSlotPrcCashMoney = 0;
	}

	// items given to the player (Give); "count" is in the item's sale units
	_FISHING_ITEM AquaGive(Member p, long id, int count)
	{
		_FISHING_ITEM_MAST im = ItemMast(id);
		return Give(p, id, count * (im != null && im.nBuyCount > 0 ? im.nBuyCount : 1));
	}

	// releasing a fish whose type allows it (nReleaseType > 0) gives back nReleaseType of the first bait it bites
	bool AquaRelease(Member p, _FishTankFishInfo f, LinkedList<long> ids, LinkedList<int> counts, LinkedList<_FISHING_ITEM> items)
	{
		_FISH_TYPE_MAST t = AquaFishType(f.fishInfo.nFishType);
		if (t == null || t.nReleaseType <= 0 || t.vecBait.Count == 0) return true;
		if (Full(p, t.vecBait[0])) return false;
		_FISHING_ITEM item = AquaGive(p, t.vecBait[0], t.nReleaseType);
		ids.AddLast(item.llItemId);
		counts.AddLast(t.nReleaseType);
		items.AddLast(item);
		return true;
	}

	CYLERIX_FISHING_AquariumInfoToC AquaList(Member p)
	{
		CYLERIX_FISHING_AquariumInfoToC r = new CYLERIX_FISHING_AquariumInfoToC { strResult = "", nBuyLimitCount = p.member.nMaxAquariumCount };
		foreach (_FISHING_AquariumInfo a in p.info.listAquarium) { AquaProduce(p, a); r.listAquarium.AddLast(a); }
		return r;
	}

	// ---- aquariums
	// nMeans: Caramel.Purchase.Currency (1 cash, 2 gold); answered with BuyAquarium, the money (BuyItemResult) and the list (AquariumInfo);
	// 100 unknown aquarium, 101 not sold for that money, 102 money short, 103 at the limit
	void On(Ctx c, CYLERIX_FISHING_BuyAquariumToS m)
	{
		Member p = c.p;
		_FISHING_ITEM_MAST im = ItemMast(m.llItemId);
		bool gold = m.nMeans == (int)Caramel.Purchase.Currency.Gold;
		long price = im == null ? -1 : gold ? im.llSaleGameMoney : im.llSaleCashMoney;
		CYLERIX_FISHING_BuyAquariumToC r = new CYLERIX_FISHING_BuyAquariumToC { strResult = "" };
		if (im == null || !ItemData.IsKindBackground(im.llItemId)) r.nResult = 100;
		else if (price < 0) r.nResult = 101;
		else if (p.info.listAquarium.Count >= p.member.nMaxAquariumCount) r.nResult = 103;
		else if (!Pay(p, gold ? price : 0, gold ? 0 : price)) r.nResult = 102;
		else
		{
			_FISHING_AquariumInfo a = new _FISHING_AquariumInfo { llItemSeq = ++p.seq, llAquariumItemId = im.llItemId, nDelay = (int)Rule("aquaDelay") };
			if (gold) a.llRefundGameMoney = price * Rule("refundPercent") / 100;
			else a.llRefundCashMoney = price * Rule("refundPercent") / 100;
			AquaSize(a, im.nAquariumDefaultSlotCnt);
			p.info.listAquarium.AddLast(a);
		}
		c.push.Add(r);
		if (r.nResult != 0) return;
		// the money after the purchase, as a bought item's answer gives it (the aquarium screen reads it there)
		_FISHING_UserInfo u = p.info;
		c.push.Add(new CYLERIX_FISHING_BuyItemResultToC { strResult = "", nMeans = m.nMeans, llGameMoney = u.llGameMoney, llCashMoney = u.llCashMoney, nFishTankSize = u.nFishTankSize, nFishBagSize = u.nFishBagSize, nFishItemBagSize = u.nFishItemBagSize, nGeneralBagSize = u.nGeneralBagSize, nPartsBagSize = u.nPartsBagSize });
		c.push.Add(AquaList(p));
	}

	// bAll: the aquarium (its refund and its fish's prices), else the listed fish; 100 the first aquarium, 101 a fish not there, 102 not owned
	void On(Ctx c, CYLERIX_FISHING_SaleAquariumFishToS m)
	{
		Member p = c.p;
		_FISHING_AquariumInfo a = AquaOf(p, m.llAquariumItemSeq);
		CYLERIX_FISHING_SaleAquariumFishToC r = new CYLERIX_FISHING_SaleAquariumFishToC { strResult = "", llAquariumItemSeq = m.llAquariumItemSeq, bAll = m.bAll };
		List<_FishTankFishInfo> fish = a == null ? null : m.bAll ? a.lstAquariumFishInfo.ToList() : m.lstFishSeq.Select(s => a.lstAquariumFishInfo.FirstOrDefault(f => f.llFishSeq == s)).ToList();
		if (a == null) r.nResult = 102;
		else if (m.bAll && a == p.info.listAquarium.First.Value) r.nResult = 100;
		else if (fish.Count == 0 && !m.bAll || fish.Contains(null)) r.nResult = 101;
		else
		{
			AquaProduce(p, a);
			foreach (_FishTankFishInfo f in fish)
			{
				p.info.llGameMoney += AquaFishPrice(f);
				a.lstAquariumFishInfo.Remove(f);
				r.lstFishSeq.AddLast(f.llFishSeq);
			}
			if (m.bAll)
			{
				p.info.llGameMoney += a.llRefundGameMoney;
				p.info.llCashMoney += a.llRefundCashMoney;
				p.info.listAquarium.Remove(a);
				aquaTime.Remove((p.no, a.llItemSeq));
				_aquaName.Remove((p.no, a.llItemSeq));
				if (p.info.llProfileAquariumItemSeq == a.llItemSeq) p.info.llProfileAquariumItemSeq = 0;
			}
			else AquaProduce(p, a);
			if (fish.Any(f => f.llFishSeq == p.info.llFishSeq)) { p.info.llFishSeq = 0; p.info.nFishType = 0; p.info.fProfileFishProduceValue = 0; }
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		r.llProfileAquariumItemSeq = p.info.llProfileAquariumItemSeq;
		c.push.Add(r);
	}

	// the profile fish shown to friends; 100 when the fish is not in that aquarium
	void On(Ctx c, CYLERIX_FISHING_SetAquariumProfileFishToS m)
	{
		Member p = c.p;
		_FISHING_AquariumInfo a = AquaOf(p, m.llAquariumItemSeq);
		_FishTankFishInfo f = a == null ? null : a.lstAquariumFishInfo.FirstOrDefault(x => x.llFishSeq == m.llFishSeq);
		CYLERIX_FISHING_SetAquariumProfileFishToC r = new CYLERIX_FISHING_SetAquariumProfileFishToC { strResult = "", llAquariumItemSeq = m.llAquariumItemSeq, llFishSeq = m.llFishSeq };
		if (f == null) r.nResult = 100;
		else
		{
			_FISH_TYPE_MAST t = AquaFishType(f.fishInfo.nFishType);
			p.info.llFishSeq = f.llFishSeq;
			p.info.nFishType = r.nFishType = f.fishInfo.nFishType;
			p.info.fProfileFishProduceValue = t == null ? 0 : GameConst.GetProductionRatioWeightedBySizeGrade(t.nProdValue, f.fishInfo.nFishSizeGrade);
		}
		c.push.Add(r);
	}

	// 100 no such fish or the same aquarium, 101 the target is full, 102 no such target
	void On(Ctx c, CYLERIX_FISHING_AquariumMoveFishToS m)
	{
		Member p = c.p;
		_FISHING_AquariumInfo from = AquaOf(p, m.llCurrentAquariumItemSeq), to = AquaOf(p, m.llTargetAquariumItemSeq);
		_FishTankFishInfo f = from == null ? null : from.lstAquariumFishInfo.FirstOrDefault(x => x.llFishSeq == m.llFishSeq);
		CYLERIX_FISHING_AquariumMoveFishToC r = new CYLERIX_FISHING_AquariumMoveFishToC { strResult = "", llCurrentAquariumItemSeq = m.llCurrentAquariumItemSeq, llTargetAquariumItemSeq = m.llTargetAquariumItemSeq, llFishSeq = m.llFishSeq };
		if (f == null || from == to) r.nResult = 100;
		else if (to == null) r.nResult = 102;
		else if (to.lstAquariumFishInfo.Count >= to.nAquariumSize) r.nResult = 101;
		else
		{
			AquaProduce(p, from);
			AquaProduce(p, to);
			from.lstAquariumFishInfo.Remove(f);
			to.lstAquariumFishInfo.AddLast(f);
			AquaProduce(p, from);
			AquaProduce(p, to);
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_ReleaseFishFromAquariumToS m)
	{
		Member p = c.p;
		_FISHING_AquariumInfo a = AquaOf(p, m.llAquariumItemSeq);
		CYLERIX_FISHING_ReleaseFishFromAquariumToC r = new CYLERIX_FISHING_ReleaseFishFromAquariumToC { strResult = "", llAquariumItemSeq = m.llAquariumItemSeq };
		if (a == null) r.nResult = (int)GNXPREQDB_RESULT_TYPE.NotFoundFishIdInNpc;
		else
		{
			AquaProduce(p, a);
			foreach (long s in m.lstFishSeq)
			{
				_FishTankFishInfo f = a.lstAquariumFishInfo.FirstOrDefault(x => x.llFishSeq == s);
				if (f == null) { r.nResult = (int)GNXPREQDB_RESULT_TYPE.NotFoundFishIdInNpc; continue; }
				if (!AquaRelease(p, f, r.lstItemId, r.lstItemCnt, r.itemList)) { r.nResult = (int)GNXPREQDB_RESULT_TYPE.CannotStoreFishBag; continue; }
				a.lstAquariumFishInfo.Remove(f);
				r.lstFishSeq.AddLast(s);
			}
			AquaProduce(p, a);
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// the aquarium item's nAddSlot more slots, paid in gold; 100 not owned, 101 at the aquarium's maximum, 102 money short
	void On(Ctx c, CYLERIX_FISHING_AddAquariumSlotToS m)
	{
		Member p = c.p;
		_FISHING_AquariumInfo a = AquaOf(p, m.llAquariumSeq);
		_FISHING_ITEM_MAST im = a == null ? null : ItemMast(a.llAquariumItemId);
		CYLERIX_FISHING_AddAquariumSlotToC r = new CYLERIX_FISHING_AddAquariumSlotToC { strResult = "", llAquariumSeq = m.llAquariumSeq };
		if (a == null || im == null) r.nResult = 100;
		else if (a.nAquariumSize >= im.nAquariumMaxSlotCnt) r.nResult = 101;
		else if (!Pay(p, a.llAddSlotPrcGameMoney, a.llAddSlotPrcCashMoney)) r.nResult = 102;
		else
		{
			AquaProduce(p, a);
			AquaSize(a, Math.Min(im.nAquariumMaxSlotCnt, a.nAquariumSize + Math.Max(1, (int)im.nAddSlot)));
		}
		if (a != null)
		{
			r.nAquariumSize = a.nAquariumSize;
			r.llAddSlotPrcGameMoney = a.llAddSlotPrcGameMoney;
			r.llAddSlotPrcCashMoney = a.llAddSlotPrcCashMoney;
			r.llProduceMax = a.llProduceMax;
			r.llProduceNextUpgradeMax = a.llProduceNextUpgradeMax;
			r.llRefundGameMoney = a.llRefundGameMoney;
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_SetAquariumProfileAquariumToS m)
	{
		bool owned = AquaOf(c.p, m.llAquariumItemSeq) != null;
		if (owned) c.p.info.llProfileAquariumItemSeq = m.llAquariumItemSeq;
		c.push.Add(new CYLERIX_FISHING_SetAquariumProfileAquariumToC { strResult = "", nResult = owned ? 0 : 100, llAquariumItemSeq = m.llAquariumItemSeq });
	}

	void On(Ctx c, CYLERIX_FISHING_AquariumChangeNameToS m)
	{
		bool ok = AquaOf(c.p, m.llItemSeq) != null && !string.IsNullOrWhiteSpace(m.strName);
		if (ok) _aquaName[(c.p.no, m.llItemSeq)] = m.strName;
		c.push.Add(new CYLERIX_FISHING_AquariumChangeNameToC { strResult = "", nResult = ok ? 0 : 100, llItemSeq = m.llItemSeq, strName = m.strName ?? "" });
	}

	// ---- coins: produced over time, collected from one aquarium or (by the pet) from all
	void On(Ctx c, CYLERIX_FISHING_AquariumProduceInfoToS m)
	{
		_FISHING_AquariumInfo a = AquaOf(c.p, m.llAquariumItemSeq);
		c.push.Add(a == null ? new CYLERIX_FISHING_AquariumProduceInfoToC { strResult = "", nResult = 100, llAquariumItemSeq = m.llAquariumItemSeq } : AquaProduceInfo(c.p, a));
	}

	long AquaCollect(Member p, _FISHING_AquariumInfo a)
	{
		AquaProduce(p, a);
		long coins = (long)a.dStackedValue;
		a.dStackedValue -= coins;
		p.info.llGameMoney += coins;
		return coins;
	}

	void On(Ctx c, CYLERIX_FISHING_GetAquariumStackPointToS m)
	{
		_FISHING_AquariumInfo a = AquaOf(c.p, m.llAquariumItemSeq);
		CYLERIX_FISHING_GetAquariumStackedPointToC r = new CYLERIX_FISHING_GetAquariumStackedPointToC { strResult = "", llAquariumItemSeq = m.llAquariumItemSeq };
		if (a == null) r.nResult = 100;
		else r.llGetGameMoney = AquaCollect(c.p, a);
		r.llGameMoney = c.p.info.llGameMoney;
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_GetAquariumStackPointAllToS m)
	{
		CYLERIX_FISHING_GetAquariumStackPointAllToC r = new CYLERIX_FISHING_GetAquariumStackPointAllToC { strResult = "" };
		foreach (_FISHING_AquariumInfo a in c.p.info.listAquarium)
		{
			long coins = AquaCollect(c.p, a);
			if (coins > 0) r.vecInfo.Add(new _FISHING_Aquarium_StackPoint { llAquariumSeq = a.llItemSeq, llGetGameMoney = coins });
		}
		r.llGameMoney = c.p.info.llGameMoney;
		c.push.Add(r);
	}

	// ---- fish sets: an aquarium of the set's kind holding every fish type of the set produces the set's reward each llProducePeriodSec
	IEnumerable<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO> AquaSets(_FISHING_AquariumInfo a)
	{
		return Master<CYLERIX_FISHING_AquariumSetMastInfoToC>(GameConst.AquariumSetMastInfo).vecSetInfo.Where(s => s.llAquariumItemId == a.llAquariumItemId);
	}

	_FISHING_Aquarium_ProduceInfo AquaSetProduce(Member p, _FISHING_AquariumInfo a, _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO s)
	{
		_FISHING_Aquarium_ProduceInfo pi = new _FISHING_Aquarium_ProduceInfo { nMastId = s.nId, llAquariumSeq = a.llItemSeq };
		List<_FishTankFishInfo> fish = s.vecFishType.Select(t => a.lstAquariumFishInfo.Where(f => f.fishInfo.nFishType == t).OrderByDescending(f => f.fishInfo.nFishSizeGrade).FirstOrDefault()).ToList();
		pi.bSetCollection = fish.Count > 0 && !fish.Contains(null);
		long start;
		if (!pi.bSetCollection) { setStart.Remove((p.no, a.llItemSeq, s.nId)); return pi; }
		if (!setStart.TryGetValue((p.no, a.llItemSeq, s.nId), out start)) setStart[(p.no, a.llItemSeq, s.nId)] = start = AquaClock();
		pi.bAllSS = fish.All(f => f.fishInfo.nFishSizeGrade >= GameConst.m_sizeGradeMax);
		pi.vecFishSeq.AddRange(fish.Select(f => f.llFishSeq));
		pi.llProduceStartDateTime = start;
		pi.llProduceEndDateTime = start + s.llProducePeriodSec;
		pi.llProduceSec = Math.Min(s.llProducePeriodSec, AquaClock() - start);
		return pi;
	}

	CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC AquaSetRefresh(Member p, _FISHING_AquariumInfo a)
	{
		CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC r = new CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC { strResult = "" };
		if (a == null) r.nResult = 100;
		else r.vecAquariumSetCollectionProduceInfo.AddRange(AquaSets(a).Select(s => AquaSetProduce(p, a, s)));
		return r;
	}

	void On(Ctx c, CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS m) { c.push.Add(AquaSetRefresh(c.p, AquaOf(c.p, m.llAquariumSeq))); }

	// 100 no such set or aquarium, 101 the bag is full, 102 the set is not complete or not done producing; an all-SS set gives double
	CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC AquaSetReward(Member p, _FISHING_AquariumInfo a, int mastId)
	{
		CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC r = new CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC { strResult = "", llItemSeq = a == null ? 0 : a.llItemSeq, nMastId = mastId };
		_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO s = a == null ? null : AquaSets(a).FirstOrDefault(x => x.nId == mastId);
		_FISHING_Aquarium_ProduceInfo pi = s == null ? null : AquaSetProduce(p, a, s);
		if (pi == null) r.nResult = 100;
		else if (!pi.bSetCollection || pi.llProduceSec < s.llProducePeriodSec) r.nResult = 102;
		else if (s.vecRewardItemId.Any(id => Full(p, id))) r.nResult = 101;
		else
		{
			r.nRewardItemCount = s.nRewardItemCount * (pi.bAllSS ? 2 : 1);
			foreach (long id in s.vecRewardItemId)
			{
				r.llRewardItemId = id;
				r.lstRewardItemList.AddLast(AquaGive(p, id, r.nRewardItemCount));
			}
			setStart[(p.no, a.llItemSeq, s.nId)] = AquaClock();
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		return r;
	}

	void On(Ctx c, CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS m) { c.push.Add(AquaSetReward(c.p, AquaOf(c.p, m.llAquariumSeq), m.nMastId)); }

	// the pet's pickup: every set done producing, then the refreshed sets of each aquarium
	void On(Ctx c, CYLERIX_FISHING_GetAquariumSetProduceAllToS m)
	{
		Member p = c.p;
		CYLERIX_FISHING_GetAquariumSetProduceAllToC r = new CYLERIX_FISHING_GetAquariumSetProduceAllToC { strResult = "" };
		foreach (_FISHING_AquariumInfo a in p.info.listAquarium)
		{
			foreach (_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO s in AquaSets(a).ToList())
			{
				_FISHING_Aquarium_ProduceInfo pi = AquaSetProduce(p, a, s);
				if (pi.bSetCollection && pi.llProduceSec >= s.llProducePeriodSec) r.vecInfo.Add(AquaSetReward(p, a, s.nId));
			}
			r.vecRefreshInfo.Add(AquaSetRefresh(p, a));
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// ---- rare-fish market: fish types on sale (bSaleType) bought with cash at nSalePrice, of middle size
	// 100 not on sale or no such aquarium, 101 the aquarium is full, 102 cash short
	void On(Ctx c, CYLERIX_FISHING_BuyAquariumFishToS m)
	{
		Member p = c.p;
		_FISHING_AquariumInfo a = AquaOf(p, m.llAquariumItemSeq);
		_FISH_TYPE_MAST t = AquaFishType(m.nFishType);
		CYLERIX_FISHING_BuyAquariumFishToC r = new CYLERIX_FISHING_BuyAquariumFishToC { strResult = "", llAquariumItemSeq = m.llAquariumItemSeq };
		if (a == null || t == null || !t.bSaleType) r.nResult = 100;
		else if (a.lstAquariumFishInfo.Count >= a.nAquariumSize) r.nResult = 101;
		else if (!Pay(p, 0, t.nSalePrice)) r.nResult = 102;
		else
		{
			AquaProduce(p, a);
			_CatchedFishInfo fish = new _CatchedFishInfo
			{
				tCatchedDate = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), nFishType = t.nFishType, nRareRatio = t.nRareRatio, fSize = (t.fMinSize + t.fMaxSize) / 2,
				nSalePrice = (long)(t.nSalePrice * (t.fMinSize + t.fMaxSize) / 2 / Math.Max(1f, t.fMinSize)), nFishSizeGrade = 1
			};
			_FishTankFishInfo f = new _FishTankFishInfo { llFishSeq = ++p.seq, fishInfo = fish };
			a.lstAquariumFishInfo.AddLast(f);
			p.info.lstFishingLogInfo.AddLast(fish);
			AquaProduce(p, a);
			r.fishingLogInfo = fish;
			r.llFishSeq = f.llFishSeq;
		}
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}
}
