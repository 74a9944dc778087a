// Stand-in for the game's server: item enhancing, breaking items into parts and mixing parts, the gacha
// machines, exchanging cash for gold, the level-up discount shop and the delivery of paid cash purchases.
// The rules (rates, tables, prices) come from "rules" in masterdata.json and the item and enhancing masters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using XDR;
using XLO.Client;

namespace GameServer;

public partial class Game
{
	// per player and item: the attempts at the item's next grade, and the grade it had before a failed enhancement
	readonly Dictionary<(long, long), int> _enhanceTries = new Dictionary<(long, long), int>();
	readonly Dictionary<(long, long), int> _enhanceBefore = new Dictionary<(long, long), int>();
	// per player: the prizes of ten draws waiting to be kept or sold, by key
	readonly Dictionary<long, Dictionary<int, _FISHING_GACHA_ITEM>> _gachaPrizes = new Dictionary<long, Dictionary<int, _FISHING_GACHA_ITEM>>();
	// per player: the level-up discount shop on offer, and the paid cash purchases (goods) not yet delivered
	readonly Dictionary<long, List<_FISHING_LvUpDiscountShopInfo>> _lvUpShop = new Dictionary<long, List<_FISHING_LvUpDiscountShopInfo>>();
	readonly Dictionary<long, List<string>> _paid = new Dictionary<long, List<string>>();
	readonly Random _random11 = new Random();

	JsonElement Rules(string name) { return _rules.GetProperty(name); }

	// puts count of an item into the bag: consumables and parts go onto the stack of the same item, others are a new item
	_FISHING_ITEM Give(Member p, long id, int count)
	{
		_FISHING_ITEM_MAST im = ItemMast(id);
		int bag = Bag(id);
		_FISHING_ITEM item = bag == 2 || bag == 19 ? p.items.FirstOrDefault(i => i.llItemId == id) : null;
		if (item != null)
		{
			item.nTotCount += count;
			item.nRemainCount += count;
			return item;
		}
		item = new _FISHING_ITEM
		{
			llItemId = id, llItemSeq = ++p.seq, nTotCount = count, nRemainCount = count, nHp = im == null ? 0 : im.nHp, strMetaData = im == null ? "" : im.strMetaData ?? "",
			dRefundPrice = im == null || im.llSaleGameMoney <= 0 ? 0 : im.llSaleGameMoney * count * Rule("refundPercent") / 100.0,
			llFixGameMoneyPrice = im == null || im.llSaleGameMoney <= 0 ? 0 : im.llSaleGameMoney * Rule("fixPercent") / 100,
			nUpgradeMaxLv = im == null ? 0 : EnhanceGrades(im.nEnhancingType).Count
		};
		p.items.AddLast(item);
		return item;
	}

	// takes count of an item off its stack; the item leaves the bag when none remains
	static void Take(Member p, _FISHING_ITEM item, int count)
	{
		item.nRemainCount -= count;
		if (item.nRemainCount <= 0) p.items.Remove(item);
	}

	bool Full(Member p, long id)
	{
		int bag = Bag(id);
		if (bag < 0 || ((bag == 2 || bag == 19) && p.items.Any(i => i.llItemId == id))) return false;
		return p.items.Count(i => Bag(i.llItemId) == bag) >= Slots(p, bag);
	}

	// ---- enhancing: the next grade costs the grade's stones (nPrice) and succeeds at the grade's rate
	List<_FISHING_EnhancingInfo> EnhanceGrades(int type)
	{
		_FISHING_EnhancingInfoList l;
		return type != 0 && Master<CYLERIX_FISHING_EnhanchingMastInfoToC>(GameConst.EnhanchingMastInfo).mapMastInfo.TryGetValue(type, out l) ? l.vecInfo : new List<_FISHING_EnhancingInfo>();
	}

	static int At(JsonElement list, int i) { return list.GetArrayLength() == 0 ? 0 : list[Math.Min(i, list.GetArrayLength() - 1)].GetInt32(); }

	void On(Ctx c, CYLERIX_FISHING_EnhanchingItemToS m)
	{
		Member p = c.p;
		CYLERIX_FISHING_EnhanchingItemToC r = new CYLERIX_FISHING_EnhanchingItemToC { strResult = "" };
		_FISHING_ITEM item = Item(p, m.llItemSeq);
		_FISHING_ITEM_MAST im = item == null ? null : ItemMast(item.llItemId);
		_FISHING_EnhancingInfo grade = im == null ? null : EnhanceGrades(im.nEnhancingType).FirstOrDefault(g => g.nGrade == item.nUpgradeLv);
		_FISHING_ITEM stones = p.items.FirstOrDefault(i => ItemData.IsKindEnhance(i.llItemId));
		if (grade == null && im != null && im.nEnhancingType != 0 && item.nUpgradeLv >= item.nUpgradeMaxLv) r.nResult = (int)ResultCode.BIG_BLUE_ITEM_FULL_ENHANCING_LEVEL;
		else if (grade == null || item.nEnhancingRevertPrice != 0) r.nResult = (int)ResultCode.BIG_BLUE_ITEM_CAN_NOT_ENHANCING;
		else if (stones == null || stones.nRemainCount < grade.nPrice) r.nResult = (int)ResultCode.BIG_BLUE_ITEM_NOT_ENOUGH_STUFF;
		else
		{
			Take(p, stones, grade.nPrice);
			r.lstItem.AddLast(stones);
			// the rate holds over the attempts at this grade: an attempt succeeds when it brings the successes the rate owes
			int rate = At(Rules("enhanceRatePercent"), grade.nGrade), tries = 0;
			_enhanceTries.TryGetValue((p.no, item.llItemSeq), out tries);
			bool success = (tries + 1) * rate / 100 > tries * rate / 100;
			if (success)
			{
				item.nUpgradeLv++;
				_enhanceTries.Remove((p.no, item.llItemSeq));
			}
			else
			{
				_enhanceTries[(p.no, item.llItemSeq)] = tries + 1;
				_enhanceBefore[(p.no, item.llItemSeq)] = item.nUpgradeLv;
				item.nUpgradeLv = Math.Max(0, item.nUpgradeLv - 1);
				item.nEnhancingRevertPrice = At(Rules("enhanceRevertCash"), grade.nGrade);
				r.llRevertPriceCashMoney = item.nEnhancingRevertPrice;
				r.nResult = (int)ResultCode.BIG_BLUE_ITEM_ENHANCING_FAILED;
			}
			r.lstItem.AddLast(item);
		}
		c.push.Add(r);
	}

	// the player keeps the failure: the item stays at its lower grade
	void On(Ctx c, CYLERIX_FISHING_EnhancingFailedConfirmToS m)
	{
		_FISHING_ITEM item = Item(c.p, m.llItemSeq);
		CYLERIX_FISHING_EnhancingFailedConfirmToC r = new CYLERIX_FISHING_EnhancingFailedConfirmToC { strResult = "" };
		if (item == null) r.nResult = 100;
		else
		{
			item.nEnhancingRevertPrice = 0;
			_enhanceBefore.Remove((c.p.no, item.llItemSeq));
			r.item = item;
		}
		c.push.Add(r);
	}

	// the player pays the revert price in cash to get the grade back
	void On(Ctx c, CYLERIX_FISHING_RevertEnhanchingItemToS m)
	{
		Member p = c.p;
		_FISHING_ITEM item = Item(p, m.llItemSeq);
		CYLERIX_FISHING_RevertEnhanchingItemToC r = new CYLERIX_FISHING_RevertEnhanchingItemToC { strResult = "", llItemSeq = m.llItemSeq };
		int before;
		if (item == null || item.nEnhancingRevertPrice == 0 || !_enhanceBefore.TryGetValue((p.no, item.llItemSeq), out before)) r.nResult = (int)ResultCode.BIG_BLUE_ITEM_REVERT_FAILD;
		else if (!Pay(p, 0, item.nEnhancingRevertPrice)) r.nResult = (int)ResultCode.BIG_BLUE_ITEM_NOT_ENOUGH_OPAL;
		else
		{
			item.nUpgradeLv = before;
			item.nEnhancingRevertPrice = 0;
			_enhanceBefore.Remove((p.no, item.llItemSeq));
			r.lstItem = item;
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// ---- parts: a breakable item (nDestroyType) gives one part of its break table; a full set of the parts of a mix type gives the item llMixType
	void On(Ctx c, CYLERIX_FISHING_BreakItemToS m)
	{
		Member p = c.p;
		_FISHING_ITEM item = Item(p, m.llItemSeq);
		_FISHING_ITEM_MAST im = item == null ? null : ItemMast(item.llItemId);
		CYLERIX_FISHING_BreakItemToC r = new CYLERIX_FISHING_BreakItemToC { strResult = "", llBreakedItemSeq = m.llItemSeq };
		JsonElement table;
		if (im == null || im.nDestroyType == 0 || !Rules("breakTable").TryGetProperty(im.nDestroyType.ToString(), out table) || table.GetArrayLength() == 0) r.nResult = 100;
		else if (item.nEqipSlot != 0 || item.bLock) r.nResult = 101;
		else
		{
			long part = table[_random11.Next(table.GetArrayLength())].GetInt64();
			if (Full(p, part)) r.nResult = 104;
			else
			{
				p.items.Remove(item);
				r.llItemId = part;
				r.nItemCnt = 1;
				r.itemList.AddLast(Give(p, part, 1));
			}
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_MixPartsToS m)
	{
		Member p = c.p;
		_FISHING_ITEM item = Item(p, m.llItemSeq);
		_FISHING_ITEM_MAST im = item == null ? null : ItemMast(item.llItemId);
		CYLERIX_FISHING_MixPartsToC r = new CYLERIX_FISHING_MixPartsToC { strResult = "" };
		List<_FISHING_ITEM_MAST> kinds = im == null || !ItemData.IsKindParts(im.llItemId) ? new List<_FISHING_ITEM_MAST>()
			: Master<CYLERIX_FISHING_ItemMastInfoToC>(GameConst.ItemMastInfo).mapItemMastList.Values.Where(x => ItemData.IsKindParts(x.llItemId) && x.llMixType == im.llMixType).ToList();
		List<_FISHING_ITEM> used = kinds.Select(k => p.items.FirstOrDefault(i => i.llItemId == k.llItemId && i.nRemainCount > 0)).ToList();
		if (kinds.Count == 0 || ItemMast(im.llMixType) == null) r.nResult = 100;
		else if (used.Any(u => u == null)) r.nResult = 101;
		else if (Full(p, im.llMixType)) r.nResult = 104;
		else
		{
			foreach (_FISHING_ITEM u in used)
			{
				Take(p, u, 1);
				if (u.nRemainCount <= 0) r.lstUsedPartsSeq.AddLast(u.llItemSeq);
				else r.getItemList.AddLast(u);
			}
			r.llItemId = im.llMixType;
			r.nItemCnt = 1;
			r.getItemList.AddLast(Give(p, im.llMixType, 1));
		}
		c.push.Add(r);
	}

	// ---- gacha: each machine (rules "gacha", by server type) has a price, a ten-draw price, a coupon and a table of weighted prizes
	JsonElement? Machine(int type)
	{
		JsonElement g;
		return Rules("gacha").TryGetProperty(type.ToString(), out g) ? g : null;
	}

	static long Num(JsonElement e, string name) { JsonElement v; return e.TryGetProperty(name, out v) ? v.GetInt64() : -1; }

	Dictionary<int, _FISHING_GACHA_ITEM> Prizes(Member p)
	{
		Dictionary<int, _FISHING_GACHA_ITEM> d;
		if (!_gachaPrizes.TryGetValue(p.no, out d)) _gachaPrizes[p.no] = d = new Dictionary<int, _FISHING_GACHA_ITEM>();
		return d;
	}

	_FISHING_GACHA_ITEM Draw(JsonElement machine)
	{
		JsonElement table = machine.GetProperty("table");
		int total = table.EnumerateArray().Sum(t => t.GetProperty("weight").GetInt32()), roll = _random11.Next(total);
		foreach (JsonElement t in table.EnumerateArray())
		{
			roll -= t.GetProperty("weight").GetInt32();
			if (roll >= 0) continue;
			_FISHING_ITEM_MAST im = ItemMast(t.GetProperty("item").GetInt64());
			int count = t.GetProperty("count").GetInt32();
			return new _FISHING_GACHA_ITEM { llItemId = im.llItemId, nItemCnt = count, nRefundMoney = (int)(Math.Max(0, im.llSaleGameMoney) * Rule("refundPercent") / 100) };
		}
		return null;
	}

	void On(Ctx c, CYLERIX_FISHING_EnterGachaToS m)
	{
		CYLERIX_FISHING_EnterGachaToC r = new CYLERIX_FISHING_EnterGachaToC { strResult = "" };
		foreach (JsonProperty g in Rules("gacha").EnumerateObject())
			if (Num(g.Value, "coupon") > 0) r.mapCouponItemId[int.Parse(g.Name)] = Num(g.Value, "coupon");
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> kv in Prizes(c.p)) r.mapGachaItem[kv.Key] = kv.Value;
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_Move_RandMachineToS m)
	{
		JsonElement? g = Machine(m.nType);
		CYLERIX_FISHING_Move_RandMachineToC r = new CYLERIX_FISHING_Move_RandMachineToC { strResult = "" };
		if (g == null) r.nResult = 102;
		else
		{
			JsonElement machine = g.Value;
			r.llGameMoney = Math.Max(0, Num(machine, "gold"));
			r.llCashMoney = Math.Max(0, Num(machine, "cash"));
			r.llTenTimeGameMoney = Math.Max(0, Num(machine, "tenGold"));
			r.llTenTimeCashMoney = Math.Max(0, Num(machine, "tenCash"));
			r.llCouponItemId = Math.Max(0, Num(machine, "coupon"));
			_FISHING_ITEM coupon = c.p.items.FirstOrDefault(i => i.llItemId == r.llCouponItemId);
			r.nCouponCnt = coupon == null ? 0 : coupon.nRemainCount;
			foreach (JsonElement t in machine.GetProperty("table").EnumerateArray())
				r.vecInfo.Add(new RandMachineResultInfo { nGrade = t.GetProperty("grade").GetInt32(), llItemId = t.GetProperty("item").GetInt64() });
		}
		c.push.Add(r);
	}

	// pays one draw or ten: with coupons when asked (one each), else gold, else cash; 101 money short, 102 no such machine, 103 no coupon
	int PayDraws(Member p, JsonElement? g, bool coupon, int draws, LinkedList<_FISHING_ITEM> coupons)
	{
		if (g == null) return 102;
		JsonElement machine = g.Value;
		if (coupon)
		{
			_FISHING_ITEM item = p.items.FirstOrDefault(i => i.llItemId == Num(machine, "coupon"));
			if (item == null || item.nRemainCount < draws) return 103;
			Take(p, item, draws);
			coupons.AddLast(item);
			return 0;
		}
		long gold = Num(machine, draws == 1 ? "gold" : "tenGold"), cash = Num(machine, draws == 1 ? "cash" : "tenCash");
		return gold > 0 ? (Pay(p, gold, 0) ? 0 : 101) : cash > 0 ? (Pay(p, 0, cash) ? 0 : 101) : 102;
	}

	// one draw: the prize goes straight into the bag (GiveItemToC)
	void On(Ctx c, CYLERIX_FISHING_GetRandToS m)
	{
		Member p = c.p;
		JsonElement? g = Machine(m.nType);
		CYLERIX_FISHING_GetRandToC r = new CYLERIX_FISHING_GetRandToC { strResult = "" };
		_FISHING_GACHA_ITEM prize = g == null ? null : Draw(g.Value);
		if (prize != null && Full(p, prize.llItemId)) r.nResult = 100;
		else r.nResult = PayDraws(p, g, m.bCoupon, 1, r.lstCoupon);
		CYLERIX_FISHING_GiveItemToC give = null;
		if (r.nResult == 0)
		{
			r.llItemId = prize.llItemId;
			r.nItemCount = prize.nItemCnt;
			give = new CYLERIX_FISHING_GiveItemToC { strResult = "" };
			give.lstItemList.AddLast(Give(p, prize.llItemId, prize.nItemCnt));
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
		if (give != null) c.push.Add(give);
	}

	// ten draws: the prizes wait, each under a key, until the player keeps or sells them
	void On(Ctx c, CYLERIX_FISHING_GetManyTimeGachaToS m)
	{
		Member p = c.p;
		JsonElement? g = Machine(m.nType);
		CYLERIX_FISHING_GetManyTimeGachaToC r = new CYLERIX_FISHING_GetManyTimeGachaToC { strResult = "" };
		r.nResult = PayDraws(p, g, m.bCoupon, 10, r.lstCoupon);
		if (r.nResult == 0)
		{
			Dictionary<int, _FISHING_GACHA_ITEM> prizes = Prizes(p);
			int key = prizes.Count == 0 ? 0 : prizes.Keys.Max() + 1;
			for (int k = 0; k < 10; k++)
			{
				_FISHING_GACHA_ITEM prize = Draw(g.Value);
				prizes[key + k] = prize;
				r.mapGachaItem[key + k] = prize;
			}
		}
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// keeps (into the bag, while there is room) or sells (for their refund) the chosen waiting prizes
	void On(Ctx c, CYLERIX_FISHING_GetGachaItemToS m)
	{
		Member p = c.p;
		Dictionary<int, _FISHING_GACHA_ITEM> prizes = Prizes(p);
		CYLERIX_FISHING_GetGachaItemToC r = new CYLERIX_FISHING_GetGachaItemToC { strResult = "", bSell = m.bSell, bAllRecv = true };
		foreach (int key in m.nGachaItemKey)
		{
			_FISHING_GACHA_ITEM prize;
			if (!prizes.TryGetValue(key, out prize)) continue;
			if (m.bSell) p.info.llGameMoney += prize.nRefundMoney;
			else if (Full(p, prize.llItemId)) { r.bAllRecv = false; continue; }
			else
			{
				_FISHING_ITEM item = Give(p, prize.llItemId, prize.nItemCnt);
				if (!r.lstItem.Contains(item)) r.lstItem.AddLast(item);
			}
			prizes.Remove(key);
		}
		if (!r.bAllRecv && r.lstItem.Count == 0) r.nResult = 100;
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> kv in prizes) r.mapGachaItem[kv.Key] = kv.Value;
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// ---- gold: the gold items of the item master (kind GOLD) are sold for their cash price and give nSpecialValue gold
	void On(Ctx c, CYLERIX_FISHING_ExchangeInfoToS m)
	{
		CYLERIX_FISHING_ExchangeInfoToC r = new CYLERIX_FISHING_ExchangeInfoToC { strResult = "" };
		r.vecItemId.AddRange(Master<CYLERIX_FISHING_ItemMastInfoToC>(GameConst.ItemMastInfo).mapItemMastList.Values
			.Where(i => ItemData.IsKindGold(i.llItemId) && i.llSaleCashMoney > 0).OrderBy(i => i.llSaleCashMoney).Select(i => i.llItemId));
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_ExchangeToS m)
	{
		Member p = c.p;
		_FISHING_ITEM_MAST im = ItemMast(m.llItemId);
		CYLERIX_FISHING_ExchangeToC r = new CYLERIX_FISHING_ExchangeToC { strResult = "", llItemId = m.llItemId };
		if (im == null || !ItemData.IsKindGold(im.llItemId) || im.llSaleCashMoney <= 0) r.nResult = 100;
		else if (!Pay(p, 0, im.llSaleCashMoney)) r.nResult = 102;
		else p.info.llGameMoney += im.nSpecialValue;
		r.llGameMoney = p.info.llGameMoney;
		r.llCashMoney = p.info.llCashMoney;
		c.push.Add(r);
	}

	// ---- the level-up discount shop: offered on a level up (rules "lvUpShop": items and discount), closed by the player or a purchase
	public CYLERIX_FISHING_LvUpDiscountShopInfoToC LvUpShop(Member p)
	{
		CYLERIX_FISHING_LvUpDiscountShopInfoToC r = new CYLERIX_FISHING_LvUpDiscountShopInfoToC();
		int per = Rules("lvUpShop").GetProperty("discountPercent").GetInt32();
		foreach (JsonElement id in Rules("lvUpShop").GetProperty("items").EnumerateArray())
		{
			_FISHING_ITEM_MAST im = ItemMast(id.GetInt64());
			if (im == null || im.nLevel > p.info.nLevel) continue;
			r.vecItemInfo.Add(new _FISHING_LvUpDiscountShopInfo
			{
				llItemId = im.llItemId, nDiscountPer = per,
				llAfterMoneyPrice = im.llSaleGameMoney < 0 ? -1 : im.llSaleGameMoney * (100 - per) / 100,
				llAfterCashPrice = im.llSaleCashMoney < 0 ? -1 : im.llSaleCashMoney * (100 - per) / 100
			});
		}
		_lvUpShop[p.no] = r.vecItemInfo;
		return r;
	}

	// after a request that raised the player's level, the level-up discount shop is offered
	readonly Dictionary<long, uint> _levelSeen = new Dictionary<long, uint>();

	void LevelUp(Ctx c)
	{
		if (c.p.member == null) return;
		uint seen;
		if (_levelSeen.TryGetValue(c.p.no, out seen) && c.p.info.nLevel > seen) c.push.Add(LvUpShop(c.p));
		_levelSeen[c.p.no] = c.p.info.nLevel;
	}

	// the discount on offer for an item, if any (BuyItem charges it)
	public _FISHING_LvUpDiscountShopInfo Discount(Member p, long itemId)
	{
		List<_FISHING_LvUpDiscountShopInfo> l;
		return _lvUpShop.TryGetValue(p.no, out l) ? l.FirstOrDefault(i => i.llItemId == itemId) : null;
	}

	// an item bought at its discount ends the offer: the shop closes after a purchase without telling the server
	void LvUpShopBought(Member p, long itemId)
	{
		if (Discount(p, itemId) != null) _lvUpShop.Remove(p.no);
	}

	void On(Ctx c, CYLERIX_FISHING_LvUpDiscountShopCloseToS m)
	{
		CYLERIX_FISHING_LvUpDiscountShopCloseToC r = new CYLERIX_FISHING_LvUpDiscountShopCloseToC { strResult = "" };
		if (!_lvUpShop.Remove(c.p.no)) r.nResult = 100;
		c.push.Add(r);
	}

	// ---- cash purchases: the store reports a paid purchase (Paid), the delivery request adds the cash of its goods
	public void Paid(long no, string goods)
	{
		lock (_paid)
		{
			if (!_paid.ContainsKey(no)) _paid[no] = new List<string>();
			_paid[no].Add(goods);
		}
	}

	void On(Ctx c, CYLERIX_COMM_ShopDeliveryItemToS m)
	{
		List<string> goods;
		lock (_paid)
		{
			if (_paid.TryGetValue(c.p.no, out goods)) _paid.Remove(c.p.no);
		}
		Wire.Writer w = new Wire.Writer(Wire.ShopDelivery);
		List<_FISHING_ITEM_MAST> items = (goods ?? new List<string>()).Select(g => { long id; return long.TryParse(g, out id) ? ItemMast(id) : null; }).Where(i => i != null && ItemData.IsKindCash(i.llItemId)).ToList();
		w.Int(items.Count == 0 ? 1 : 0).Int(items.Count);
		foreach (_FISHING_ITEM_MAST i in items)
		{
			c.p.info.llCashMoney += i.nSpecialValue;
			w.Str(i.llItemId.ToString()).Str(i.llItemId.ToString()).Int(i.nSpecialValue).Int(i.nSpecialValue).Long(i.llSaleCashMoney).Str("$");
		}
		c.frames.Add(w.ToFrame());
	}
}
