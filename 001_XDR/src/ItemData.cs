/*
 * Holds a shared, static catalogue of item master records and the helpers that interpret them. A
 * catalogue arrives through LoadMaster or SetMaster, or the hard-coded _DebugSetMaster. Loading
 * clears all shared state, adopts the ID-keyed dictionary, files each record into one category
 * list by the kind digits of its ID, groups records that carry a set ID, and then sorts every list
 * by shop display order. Item IDs are packed decimal numbers, so most predicates only call
 * GetKind, GetUsage or GetPayment on the ID and never read the dictionary. Price, remaining-use
 * and grade helpers read the -1 sentinels on master records to decide what to show.
 */
#define WBERS

using XDR;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Used only through statics: the public constructor does nothing, and every member reads or writes
/// the shared static fields at the end of the class, so a reload replaces the catalogue for every
/// caller at once.
/// </summary>
public class ItemData
{
	public ItemData()
	{
	}

	/// <summary>
	/// Grade colours returned by GetItemColor, built once from three channel values via
	/// CUtility.GetColor when the class is first touched.
	/// </summary>
	public static Color m_colorGeneral = CUtility.GetColor(127, 127, 127);
	public static Color m_colorRare = CUtility.GetColor(203, 131, 18);
	public static Color m_colorEpic = CUtility.GetColor(112, 48, 159);
	public static Color m_colorLegend = CUtility.GetColor(209, 90, 0);
	public static Color m_colorMyth = CUtility.GetColor(140, 52, 209);

	/// <summary>
	/// Builds the remaining-use text for a master and an optional owned item. HasCount is true
	/// exactly when the master nHp is 0 and HasHP when it is not, so one of the two outer branches
	/// is always taken. Either branch returns "Unlimited" when the matching master field holds -1.
	/// Without an owned item the shop values stand in.
	/// </summary>
	public static string GetItemRemain(_FISHING_ITEM_MAST master, _FISHING_ITEM item)
	{
		if (ItemData.HasCount(master))
		{
			if (item != null)
			{
				// The unlimited check reads the master, not the owned item, so a master nBuyCount
				// of -1 overrides any nRemainCount the item carries.
				if (ItemData.IsMujehanCount(master))
				{
					return "Unlimited";
				}
				else
				{
					return item.nRemainCount.ToString();
				}
			}
			else if (ItemData.IsMujehanCount(master))
			{
				return "Unlimited";
			}
			else
			{
				// With no owned item the master's nBuyCount is shown instead, e.g. 65 gives "65".
				return master.nBuyCount.ToString();
			}
		}
		else if (ItemData.HasHP(master))
		{
			if (item != null)
			{
				// The denominator comes from ItemEnhancingData.GetEnhancingHP truncated to int,
				// while the numerator is the item's current nHp; e.g. current 12 with a returned
				// 30 shows "12/30". The call runs even when an unlimited master discards its
				// result.
				int nHp = (int)ItemEnhancingData.GetEnhancingHP(master, item);
				if (ItemData.IsMujehanHP(master))
				{
					return "Unlimited";
				}
				else
				{
					return string.Concat(new object[]
					{
						item.nHp,
						"/",
						nHp
					});
				}
			}
			else if (ItemData.IsMujehanHP(master))
			{
				return "Unlimited";
			}
			else
			{
				// Without an owned item the master nHp fills both sides, so the text reads as
				// full, e.g. master nHp 30 gives "30/30".
				return string.Concat(new object[]
				{
					master.nHp,
					"/",
					master.nHp
				});
			}
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Maps grades 0 to 4 to the five static colours; any other grade, including negatives, falls
	/// through to Color.black.
	/// </summary>
	public static Color GetItemColor(int grade)
	{
		if (grade == 0)
		{
			return ItemData.m_colorGeneral;
		}
		if (grade == 1)
		{
			return ItemData.m_colorRare;
		}
		if (grade == 2)
		{
			return ItemData.m_colorEpic;
		}
		if (grade == 3)
		{
			return ItemData.m_colorLegend;
		}
		if (grade == 4)
		{
			return ItemData.m_colorMyth;
		}
		return Color.black;
	}

	/// <summary>
	/// Uses the same 0 to 4 grade scale as GetItemColor but returns the English label; out-of-range
	/// grades give an empty string.
	/// </summary>
	public static string GetItemGrade(int grade)
	{
		if (grade == 0)
		{
			return "Common";
		}
		if (grade == 1)
		{
			return "Rare";
		}
		if (grade == 2)
		{
			return "Epic";
		}
		if (grade == 3)
		{
			return "Legendary";
		}
		if (grade == 4)
		{
			return "Myth";
		}
		return string.Empty;
	}

	/// <summary>
	/// Empties the ID dictionary, the set groups and every category list in place. SetMaster keeps
	/// the caller's dictionary instance rather than a copy, so this also empties whatever
	/// dictionary was last passed to SetMaster. m_nVersion is left unchanged.
	/// </summary>
	public static void Clear()
	{
		ItemData.m_dicItemMaster.Clear();
		ItemData.m_dicSetMaster.Clear();
		ItemData.m_listRod.Clear();
		ItemData.m_listLine.Clear();
		ItemData.m_listFloat.Clear();
		ItemData.m_listBait.Clear();
		ItemData.m_listPasteBait.Clear();
		ItemData.m_listAnes.Clear();
		ItemData.m_listStrength.Clear();
		ItemData.m_listEnergy.Clear();
		ItemData.m_listCloth.Clear();
		ItemData.m_listAccessory.Clear();
		ItemData.m_listPet.Clear();
		ItemData.m_listHair.Clear();
		ItemData.m_listUpgrade.Clear();
		ItemData.m_listBackground.Clear();
		ItemData.m_listCash.Clear();
		ItemData.m_listCoupon.Clear();
		ItemData.m_listSet.Clear();
		ItemData.m_listTicket.Clear();
		ItemData.m_listEtc.Clear();
		ItemData.m_listEnhance.Clear();
		ItemData.m_listEvent.Clear();
		ItemData.m_listParts.Clear();
		ItemData.m_listSubQuest.Clear();
	}

	/// <summary>
	/// Checks that an owned item's nEqipSlot agrees with the kind encoded in its ID, comparing the
	/// slot as a raw integer. Slot 0 accepts any item, slot 9 accepts either a top or a full
	/// clothing set, slots 12 and 13 both accept pets, and slot 5 accepts the three supplement
	/// kinds. An unlisted slot number, or a listed slot holding a mismatched kind, returns false.
	/// </summary>
	public static bool HasValidSlot(_FISHING_ITEM item)
	{
		if ((int)item.nEqipSlot == 1)
		{
			if (ItemData.IsKindRod(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 2)
		{
			if (ItemData.IsKindFloat(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 4)
		{
			if (ItemData.IsKindBait(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 3)
		{
			if (ItemData.IsKindLine(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 6)
		{
			if (ItemData.IsKindPasteBait(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 7)
		{
			if (ItemData.IsHair(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 8)
		{
			if (ItemData.IsKindAccessory(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 9)
		{
			if (ItemData.IsClothTop(item.llItemId) || ItemData.IsClothSet(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 11)
		{
			if (ItemData.IsClothBottom(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 12)
		{
			if (ItemData.IsKindPet(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 13)
		{
			if (ItemData.IsKindPet(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 5)
		{
			if (ItemData.IsKindSupplement(item.llItemId))
			{
				return true;
			}
		}
		else if ((int)item.nEqipSlot == 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads the master message from GamePath.ItemMastInfoPath with CUtility.LoadMessageFromFile
	/// and hands it to SetMaster. A null result leaves the current catalogue and version untouched,
	/// because SetMaster returns early on null.
	/// </summary>
	public static void LoadMaster()
	{
		CYLERIX_FISHING_ItemMastInfoToC msg = CUtility.LoadMessageFromFile<CYLERIX_FISHING_ItemMastInfoToC>(GamePath.ItemMastInfoPath);
		ItemData.SetMaster(msg);
	}

	/// <summary>
	/// Orders masters by ascending nShopDisplayOrder compared as int, e.g. orders 3 and 7 give -1.
	/// Ties return 0, and List.Sort is not stable, so tied items can end up in any relative order
	/// after each sort.
	/// </summary>
	protected static int ItemDataComparer(_FISHING_ITEM_MAST x, _FISHING_ITEM_MAST y)
	{
		if ((int)x.nShopDisplayOrder < (int)y.nShopDisplayOrder)
		{
			return -1;
		}
		else if ((int)x.nShopDisplayOrder == (int)y.nShopDisplayOrder)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Sorts each category list in place with ItemDataComparer. The m_dicSetMaster groups are not
	/// sorted, so items within a set stay in dictionary enumeration order.
	/// </summary>
	public static void SortLists()
	{
		ItemData.m_listRod.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listLine.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listFloat.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listBait.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listPasteBait.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listAnes.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listStrength.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listEnergy.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listCloth.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listAccessory.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listPet.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listHair.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listUpgrade.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listBackground.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listCash.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listCoupon.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listSet.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listTicket.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listEtc.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listEnhance.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listEvent.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listParts.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
		ItemData.m_listSubQuest.Sort(new Comparison<_FISHING_ITEM_MAST>(ItemData.ItemDataComparer));
	}

	/// <summary>
	/// Takes the version and the ID-keyed map out of the master message. A null message is ignored
	/// entirely, which keeps both the previous version and the previous catalogue.
	/// </summary>
	public static void SetMaster(CYLERIX_FISHING_ItemMastInfoToC msg)
	{
		if (msg == null)
		{
			return;
		}
		// The version is stored before the map is processed. Get later writes it into its log when
		// a lookup misses.
		ItemData.m_nVersion = msg.nVersion;
		ItemData.SetMaster(msg.mapItemMastList);
	}

	/// <summary>
	/// Replaces the whole catalogue in four steps: clear, adopt the dictionary by reference, file
	/// each record into its category list and set group, then sort. The argument must not be the
	/// current m_dicItemMaster instance, because Clear runs first and would empty it before the
	/// loop. Later ToDic calls add into this same dictionary object.
	/// </summary>
	public static void SetMaster(Dictionary<long, _FISHING_ITEM_MAST> dicItemMaster)
	{
		ItemData.Clear();
		ItemData.m_dicItemMaster = dicItemMaster;
		// Records are filed by their own llItemId, not by the dictionary key, so a key that
		// differs from the record's ID still lands in the list that the ID selects.
		foreach (KeyValuePair<long, _FISHING_ITEM_MAST> keyValuePair in dicItemMaster)
		{
			ItemData.ToList(keyValuePair.Value);
			if (ItemData.HasSetValue(keyValuePair.Value))
			{
				ItemData.ToSet(keyValuePair.Value);
			}
		}
		// Sorting runs once after every record is filed rather than on each insert.
		ItemData.SortLists();
	}

	/// <summary>
	/// Appends a master to the group for its llSetItemId and creates the group list the first time
	/// that ID is seen. Both callers check HasSetValue first, so set ID 0 never becomes a key. For
	/// example, two masters that share set ID X produce one key X with a two-element list in
	/// insertion order.
	/// </summary>
	public static void ToSet(_FISHING_ITEM_MAST im)
	{
		long setValue = ItemData.GetSetValue(im);
		if (ItemData.m_dicSetMaster.ContainsKey(setValue))
		{
			List<_FISHING_ITEM_MAST> list = ItemData.m_dicSetMaster[setValue];
			list.Add(im);
		}
		else
		{
			List<_FISHING_ITEM_MAST> list2 = new List<_FISHING_ITEM_MAST>();
			list2.Add(im);
			ItemData.m_dicSetMaster.Add(setValue, list2);
		}
	}

	/// <summary>
	/// Adds a master by ID only if the ID is absent. For a duplicate ID the first record stays and
	/// the new one is dropped without replacing it.
	/// </summary>
	public static void ToDic(_FISHING_ITEM_MAST im)
	{
		if (!ItemData.m_dicItemMaster.ContainsKey(im.llItemId))
		{
			ItemData.m_dicItemMaster.Add(im.llItemId, im);
		}
	}

	/// <summary>
	/// Files a master into the first category list whose predicate matches its ID, testing from top
	/// to bottom, so at most one list receives it. A kind that matches no predicate stays out of
	/// every list but remains in the dictionary. The kind tests are mutually exclusive except
	/// IsKindCash, which also accepts ITEM_ID_CASH by exact ID, so that ID reaches m_listCash only
	/// if no earlier test matched. m_listEtc collects the GOLD kind, as IsKindEtc tests for it.
	/// </summary>
	public static void ToList(_FISHING_ITEM_MAST im)
	{
		if (ItemData.IsKindRod(im.llItemId))
		{
			ItemData.m_listRod.Add(im);
		}
		else if (ItemData.IsKindLine(im.llItemId))
		{
			ItemData.m_listLine.Add(im);
		}
		else if (ItemData.IsKindFloat(im.llItemId))
		{
			ItemData.m_listFloat.Add(im);
		}
		else if (ItemData.IsKindBait(im.llItemId))
		{
			ItemData.m_listBait.Add(im);
		}
		else if (ItemData.IsKindPasteBait(im.llItemId))
		{
			ItemData.m_listPasteBait.Add(im);
		}
		else if (ItemData.IsKindAnes(im.llItemId))
		{
			ItemData.m_listAnes.Add(im);
		}
		else if (ItemData.IsKindStrength(im.llItemId))
		{
			ItemData.m_listStrength.Add(im);
		}
		else if (ItemData.IsKindEnergy(im.llItemId))
		{
			ItemData.m_listEnergy.Add(im);
		}
		else if (ItemData.IsCloth(im.llItemId))
		{
			ItemData.m_listCloth.Add(im);
		}
		else if (ItemData.IsKindAccessory(im.llItemId))
		{
			ItemData.m_listAccessory.Add(im);
		}
		else if (ItemData.IsHair(im.llItemId))
		{
			ItemData.m_listHair.Add(im);
		}
		else if (ItemData.IsKindUpgrade(im.llItemId))
		{
			ItemData.m_listUpgrade.Add(im);
		}
		else if (ItemData.IsKindBackground(im.llItemId))
		{
			ItemData.m_listBackground.Add(im);
		}
		else if (ItemData.IsKindCash(im.llItemId))
		{
			ItemData.m_listCash.Add(im);
		}
		else if (ItemData.IsKindCoupon(im.llItemId))
		{
			ItemData.m_listCoupon.Add(im);
		}
		else if (ItemData.IsKindSet(im.llItemId))
		{
			ItemData.m_listSet.Add(im);
		}
		else if (ItemData.IsKindTicket(im.llItemId))
		{
			ItemData.m_listTicket.Add(im);
		}
		else if (ItemData.IsKindEtc(im.llItemId))
		{
			ItemData.m_listEtc.Add(im);
		}
		else if (ItemData.IsKindEnhance(im.llItemId))
		{
			ItemData.m_listEnhance.Add(im);
		}
		else if (ItemData.IsKindEvent(im.llItemId))
		{
			ItemData.m_listEvent.Add(im);
		}
		else if (ItemData.IsKindPet(im.llItemId))
		{
			ItemData.m_listPet.Add(im);
		}
		else if (ItemData.IsKindParts(im.llItemId))
		{
			ItemData.m_listParts.Add(im);
		}
		else if (ItemData.IsKindSubQuest(im.llItemId))
		{
			ItemData.m_listSubQuest.Add(im);
		}
	}

	/// <summary>
	/// Looks up a master by ID. On a miss it logs the ID, the current user's _number from
	/// GameGlobal.me.m_user and m_nVersion, then returns null. Callers that dereference the result,
	/// such as IsEmptyHP and _DebugCreateItem, depend on the ID being present.
	/// </summary>
	public static _FISHING_ITEM_MAST Get(long id)
	{
		if (!ItemData.m_dicItemMaster.ContainsKey(id))
		{
			WBERS.Log("ItemData.Get(), null, " + id + ", " + GameGlobal.me.m_user._number + ", " + ItemData.m_nVersion);
			return null;
		}
		return ItemData.m_dicItemMaster[id];
	}

	/// <summary>
	/// Typed wrapper that casts each enum to uint and packs the values with the numeric overload.
	/// </summary>
	public static long Encode(ITEM_KIND kind, ITEM_PAYMENT payment, ITEM_USAGE usage, uint number)
	{
		return ItemData.Encode((uint)kind, (uint)payment, (uint)usage, number);
	}

	/// <summary>
	/// Packs an ID as decimal digit fields: kind times 100000, payment in the ten-thousands digit,
	/// usage in the thousands digit and number in the last three digits. Example: kind 12, payment
	/// 3, usage 2, number 7 gives 1200000 + 30000 + 2000 + 7 = 1232007. The fields only round-trip
	/// through Decode when payment and usage are 0 to 9 and number is 0 to 999; a larger value
	/// carries into the next field, e.g. number 1000 adds one to usage. The arithmetic runs in
	/// long, so uint inputs cannot overflow it.
	/// </summary>
	public static long Encode(uint kind, uint payment, uint usage, uint number)
	{
		long num = kind * 100000L + payment * 10000L + usage * 1000L + number;
		return num;
	}

	/// <summary>
	/// Reverses Encode with integer division and modulo. Tracing 1232007: /100000 is 12 and %1000
	/// keeps 12 for kind; /10000 is 123 and %10 gives 3 for payment; /1000 is 1232 and %10 gives 2
	/// for usage; %1000 gives 7 for number. Kind is cut to three digits, so a kind of 1000 or more
	/// decodes modulo 1000.
	/// </summary>
	public static void Decode(long id, out uint kind, out uint payment, out uint usage, out uint number)
	{
		kind = (uint)(id / 100000L % 1000L);
		payment = (uint)(id / 10000L % 10L);
		usage = (uint)(id / 1000L % 10L);
		number = (uint)(id % 1000L);
	}

	/// <summary>
	/// True when re-encoding the master's separate kind, payment, usage and number fields
	/// reproduces its llItemId, so the stored fields agree with the packed ID.
	/// </summary>
	public static bool HasValidID(_FISHING_ITEM_MAST im)
	{
		long num = ItemData.Encode(im.nItemKind, im.nItemPaymentPlan, im.nItemUsage, im.nItemNum);
		if (num == im.llItemId)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Accepts twelve kinds: rod, float, the six clothing kinds, accessory, both hair kinds and
	/// pet. Every other kind, including line, bait and the supplements, returns false.
	/// </summary>
	public static bool CanGwiSok(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.ROD || kind == ITEM_KIND.FLOAT || kind == ITEM_KIND.GIRL_SET || kind == ITEM_KIND.GIRL_TOP || kind == ITEM_KIND.GIRL_BOTTOM || kind == ITEM_KIND.BOY_SET || kind == ITEM_KIND.BOY_TOP || kind == ITEM_KIND.BOY_BOTTOM || kind == ITEM_KIND.ACCESSORY || kind == ITEM_KIND.GIRL_HAIR || kind == ITEM_KIND.BOY_HAIR || kind == ITEM_KIND.PET;
	}

	/// <summary>
	/// ID counterpart of the slot overload below, accepting only the rod and float kinds.
	/// </summary>
	public static bool IsTypeFish(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.ROD || kind == ITEM_KIND.FLOAT;
	}

	public static bool IsTypeFish(ITEM_SLOT slot)
	{
		return slot == ITEM_SLOT.ROD || slot == ITEM_SLOT.FLOAT;
	}

	/// <summary>
	/// The slot overload covers line, bait, paste bait and the single supplement slot. The ID
	/// overload instead lists the three supplement kinds separately and also accepts ENHANCE, which
	/// has no slot here.
	/// </summary>
	public static bool IsTypeFishConsume(ITEM_SLOT slot)
	{
		return slot == ITEM_SLOT.LINE || slot == ITEM_SLOT.BAIT || slot == ITEM_SLOT.PASTEBAIT || slot == ITEM_SLOT.SUPPLEMENT;
	}

	public static bool IsTypeFishConsume(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.LINE || kind == ITEM_KIND.BAIT || kind == ITEM_KIND.PASTEBAIT || kind == ITEM_KIND.ANES || kind == ITEM_KIND.STRENGTH || kind == ITEM_KIND.ENERGY || ItemData.GetKind(id) == ITEM_KIND.ENHANCE;
	}

	/// <summary>
	/// The slot overload covers hair, accessory, the shared top-or-set slot, bottom and the two pet
	/// slots.
	/// </summary>
	public static bool IsTypeGeneral(ITEM_SLOT slot)
	{
		return slot == ITEM_SLOT.HAIR || slot == ITEM_SLOT.ACCESSORY || slot == ITEM_SLOT.CLOTH_TOP_SET || slot == ITEM_SLOT.CLOTH_BOTTOM || slot == ITEM_SLOT.PET_1 || slot == ITEM_SLOT.PET_2;
	}

	/// <summary>
	/// The ID overload also accepts coupons, which have no matching slot in the slot overload.
	/// </summary>
	public static bool IsTypeGeneral(long id)
	{
		return ItemData.IsCloth(id) || ItemData.IsHair(id) || ItemData.IsKindAccessory(id) || ItemData.IsKindCoupon(id) || ItemData.IsKindPet(id);
	}

	public static bool IsTypeTicket(long id)
	{
		return ItemData.IsKindTicket(id);
	}

	public static bool IsTypeParts(long id)
	{
		return ItemData.IsKindParts(id);
	}

	/// <summary>
	/// Extracts the three-digit kind field the same way Decode does, e.g. 1232007 gives 12. A value
	/// with no matching ITEM_KIND member still casts without error; it just matches none of the
	/// predicates.
	/// </summary>
	public static ITEM_KIND GetKind(long id)
	{
		return (ITEM_KIND)(id / 100000L % 1000L);
	}

	public static bool IsKindRod(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.ROD;
	}

	public static bool IsKindLine(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.LINE;
	}

	public static bool IsKindFloat(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.FLOAT;
	}

	public static bool IsKindBait(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.BAIT;
	}

	public static bool IsKindPasteBait(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.PASTEBAIT;
	}

	public static bool IsKindAnes(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.ANES;
	}

	public static bool IsKindStrength(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.STRENGTH;
	}

	public static bool IsKindEnergy(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.ENERGY;
	}

	/// <summary>
	/// Groups the ANES, STRENGTH and ENERGY kinds; HasValidSlot uses it for slot 5.
	/// </summary>
	public static bool IsKindSupplement(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.ANES || ItemData.GetKind(id) == ITEM_KIND.STRENGTH || ItemData.GetKind(id) == ITEM_KIND.ENERGY;
	}

	/// <summary>
	/// Covers all six clothing kinds. ToList puts every one of them into m_listCloth, while
	/// HasValidSlot splits them between the top-or-set slot and the bottom slot.
	/// </summary>
	public static bool IsCloth(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_SET || kind == ITEM_KIND.GIRL_TOP || kind == ITEM_KIND.GIRL_BOTTOM || kind == ITEM_KIND.BOY_SET || kind == ITEM_KIND.BOY_TOP || kind == ITEM_KIND.BOY_BOTTOM;
	}

	public static bool IsClothSet(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_SET || kind == ITEM_KIND.BOY_SET;
	}

	public static bool IsClothTop(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_TOP || kind == ITEM_KIND.BOY_TOP;
	}

	public static bool IsClothBottom(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_BOTTOM || kind == ITEM_KIND.BOY_BOTTOM;
	}

	public static bool IsKindPet(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.PET;
	}

	public static bool IsKindParts(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.PARTS;
	}

	public static bool IsKindAccessory(long id)
	{
		return ItemData.GetKind(id) == ITEM_KIND.ACCESSORY;
	}

	public static bool IsHair(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_HAIR || kind == ITEM_KIND.BOY_HAIR;
	}

	public static bool IsKindUpgrade(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.UPGRADE;
	}

	public static bool IsKindBackground(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.BACKGROUND;
	}

	/// <summary>
	/// The exact-ID checks run before the kind test: ITEM_ID_CASH counts as cash whatever its kind
	/// digits decode to, and ITEM_ID_GOLD never counts as cash.
	/// </summary>
	public static bool IsKindCash(long id)
	{
		if (id == ItemData.ITEM_ID_CASH)
		{
			return true;
		}
		if (id == ItemData.ITEM_ID_GOLD)
		{
			return false;
		}
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.CASH;
	}

	public static bool IsKindCoupon(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.COUPON;
	}

	public static bool IsKindSet(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.SET;
	}

	/// <summary>
	/// Tests for the GOLD kind, the same test IsKindGold falls back to, but without the exact-ID
	/// overrides; ToList uses it to fill m_listEtc.
	/// </summary>
	public static bool IsKindEtc(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GOLD;
	}

	public static bool IsKindSubQuest(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.SUB_QUEST;
	}

	/// <summary>
	/// Mirrors IsKindCash: ITEM_ID_GOLD is gold by exact ID, ITEM_ID_CASH is excluded, and any
	/// other ID falls back to the kind test.
	/// </summary>
	public static bool IsKindGold(long id)
	{
		if (id == ItemData.ITEM_ID_GOLD)
		{
			return true;
		}
		if (id == ItemData.ITEM_ID_CASH)
		{
			return false;
		}
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GOLD;
	}

	public static bool IsKindTicket(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.TICKET;
	}

	public static bool IsGirl(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_HAIR || kind == ITEM_KIND.GIRL_SET || kind == ITEM_KIND.GIRL_TOP || kind == ITEM_KIND.GIRL_BOTTOM;
	}

	public static bool IsBoy(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.BOY_HAIR || kind == ITEM_KIND.BOY_SET || kind == ITEM_KIND.BOY_TOP || kind == ITEM_KIND.BOY_BOTTOM;
	}

	/// <summary>
	/// True for any of the eight gendered kinds, which is exactly when IsBoy or IsGirl is true.
	/// </summary>
	public static bool HasGender(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.GIRL_HAIR || kind == ITEM_KIND.GIRL_SET || kind == ITEM_KIND.GIRL_TOP || kind == ITEM_KIND.GIRL_BOTTOM || kind == ITEM_KIND.BOY_HAIR || kind == ITEM_KIND.BOY_SET || kind == ITEM_KIND.BOY_TOP || kind == ITEM_KIND.BOY_BOTTOM;
	}

	/// <summary>
	/// Gender 0 pairs with boy kinds and 1 with girl kinds. Any other gender value, and any item
	/// without a gender, returns false.
	/// </summary>
	public static bool IsSameGender(long id, uint gender)
	{
		return (ItemData.IsBoy(id) && gender == 0u) || (ItemData.IsGirl(id) && gender == 1u);
	}

	public static bool IsKindEvent(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.EVENT;
	}

	public static bool IsKindEnhance(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.ENHANCE;
	}

	public static bool IsKindCashCompetition(long id)
	{
		ITEM_KIND kind = ItemData.GetKind(id);
		return kind == ITEM_KIND.CASH_COMPETITION;
	}

	/// <summary>
	/// Reads the thousands digit, e.g. 1232007 gives usage 2.
	/// </summary>
	public static ITEM_USAGE GetUsage(long id)
	{
		return (ITEM_USAGE)(id / 1000L % 10L);
	}

	/// <summary>
	/// Reads the ten-thousands digit, e.g. 1232007 gives payment 3.
	/// </summary>
	public static ITEM_PAYMENT GetPayment(long id)
	{
		return (ITEM_PAYMENT)(id / 10000L % 10L);
	}

	/// <summary>
	/// The four payment predicates treat -1 in llSaleCashMoney or llSaleGameMoney as not sold for
	/// that currency. The four combinations of the two fields make exactly one of IsPaymentFree,
	/// IsPaymentGameCash, IsPaymentGame and IsPaymentCash true. A price of 0 counts as sold, not
	/// free.
	/// </summary>
	public static bool IsPaymentFree(_FISHING_ITEM_MAST im)
	{
		return im.llSaleCashMoney == -1L && im.llSaleGameMoney == -1L;
	}

	public static bool IsPaymentGameCash(_FISHING_ITEM_MAST im)
	{
		return im.llSaleCashMoney != -1L && im.llSaleGameMoney != -1L;
	}

	public static bool IsPaymentGame(_FISHING_ITEM_MAST im)
	{
		return im.llSaleCashMoney == -1L && im.llSaleGameMoney != -1L;
	}

	public static bool IsPaymentCash(_FISHING_ITEM_MAST im)
	{
		return im.llSaleCashMoney != -1L && im.llSaleGameMoney == -1L;
	}

	/// <summary>
	/// For items priced in both currencies the cash flag picks the side: false sends them to game
	/// money here, and true sends them to cash in the companion overload. Single-currency items
	/// ignore the flag.
	/// </summary>
	public static bool IsPaymentGame(_FISHING_ITEM_MAST im, bool cash)
	{
		return ItemData.IsPaymentGame(im) || (ItemData.IsPaymentGameCash(im) && !cash);
	}

	public static bool IsPaymentCash(_FISHING_ITEM_MAST im, bool cash)
	{
		return ItemData.IsPaymentCash(im) || (ItemData.IsPaymentGameCash(im) && cash);
	}

	/// <summary>
	/// A discount record, when given, replaces the price outright with llAfterMoneyPrice and
	/// ignores nSalePer. Otherwise a positive nSalePer subtracts that percentage, multiplying in
	/// long before the integer division. For example, 7500 at 20 gives 7500 - 150000/100 = 6000,
	/// and 999 at 15 gives 999 - 14985/100 = 850. A -1 price is returned unchanged when nSalePer is
	/// 0 or less.
	/// </summary>
	public static long GetPriceGame(_FISHING_ITEM_MAST im, _FISHING_LvUpDiscountShopInfo discount)
	{
		long num;
		if (discount != null)
		{
			num = discount.llAfterMoneyPrice;
		}
		else if (0 < im.nSalePer)
		{
			num = im.llSaleGameMoney - im.llSaleGameMoney * (long)((int)im.nSalePer) / 100L;
		}
		else
		{
			num = im.llSaleGameMoney;
		}
		return num;
	}

	/// <summary>
	/// Applies the same three cases as GetPriceGame, using llSaleCashMoney and the discount's
	/// llAfterCashPrice.
	/// </summary>
	public static long GetPriceCash(_FISHING_ITEM_MAST im, _FISHING_LvUpDiscountShopInfo discount)
	{
		long num;
		if (discount != null)
		{
			num = discount.llAfterCashPrice;
		}
		else if (0 < im.nSalePer)
		{
			num = im.llSaleCashMoney - im.llSaleCashMoney * (long)((int)im.nSalePer) / 100L;
		}
		else
		{
			num = im.llSaleCashMoney;
		}
		return num;
	}

	/// <summary>
	/// Reads the last three digits, e.g. 1232007 gives 7.
	/// </summary>
	public static int GetNumber(long id)
	{
		return (int)(id % 1000L);
	}

	public static bool IsUsageQuest(long id)
	{
		return ItemData.GetUsage(id) == ITEM_USAGE.QUEST;
	}

	public static bool IsUsageChoice(long id)
	{
		return ItemData.GetUsage(id) == ITEM_USAGE.CHOICE;
	}

	public static bool IsUsageCoupon(long id)
	{
		return ItemData.GetUsage(id) == ITEM_USAGE.COUPON;
	}

	public static bool HasLevel(_FISHING_ITEM_MAST im)
	{
		return im.nLevel != 0u;
	}

	/// <summary>
	/// Both unlimited tests compare against the literal -1, the same value as MUJEHAN.
	/// </summary>
	public static bool IsMujehanHP(_FISHING_ITEM_MAST im)
	{
		return im.nHp == -1;
	}

	public static bool IsMujehanCount(_FISHING_ITEM_MAST im)
	{
		return im.nBuyCount == -1;
	}

	/// <summary>
	/// Checks only the field the master actually uses: the count when nHp is 0, and HP otherwise. A
	/// master with nHp 0 and nBuyCount -1 is unlimited; one with nHp 30 is not, whatever its
	/// nBuyCount.
	/// </summary>
	public static bool IsMujehan(_FISHING_ITEM_MAST im)
	{
		if (ItemData.HasCount(im))
		{
			if (ItemData.IsMujehanCount(im))
			{
				return true;
			}
		}
		else if (ItemData.HasHP(im) && ItemData.IsMujehanHP(im))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Matches four fixed IDs; no kind digit or other field is consulted.
	/// </summary>
	public static bool IsGiBon(_FISHING_ITEM_MAST im)
	{
		return im.llItemId == 145001L || im.llItemId == 345001L || im.llItemId == 445001L || im.llItemId == 545001L;
	}

	/// <summary>
	/// Unlimited-HP masters always count as full. Otherwise the item's current nHp must equal the
	/// HP property from GameItem.GetMasterProperty, which is widened through ulong to long for the
	/// comparison.
	/// </summary>
	public static bool IsFullHP(GameItem gi)
	{
		return ItemData.IsMujehanHP(gi.m_itemMaster) || gi.m_item.nHp == (long)((ulong)gi.GetMasterProperty(ITEM_PROPERTY.HP));
	}

	/// <summary>
	/// Looks the master up again by the item's ID, so the ID must exist in the catalogue. Returns
	/// true only for a finite-HP item whose nHp is exactly 0.
	/// </summary>
	public static bool IsEmptyHP(_FISHING_ITEM item)
	{
		_FISHING_ITEM_MAST item_MAST = ItemData.Get(item.llItemId);
		return !ItemData.IsMujehanHP(item_MAST) && item.nHp == 0;
	}

	/// <summary>
	/// Count counterpart of IsEmptyHP: true only when the master count is finite and nRemainCount
	/// is exactly 0.
	/// </summary>
	public static bool IsEmptyCount(_FISHING_ITEM item)
	{
		_FISHING_ITEM_MAST item_MAST = ItemData.Get(item.llItemId);
		return !ItemData.IsMujehanCount(item_MAST) && item.nRemainCount == 0;
	}

	/// <summary>
	/// HasHP and HasCount are exact complements on nHp. A value of 0 means the item is tracked by
	/// count; any other value, including -1, means it is tracked by HP.
	/// </summary>
	public static bool HasHP(_FISHING_ITEM_MAST im)
	{
		return im.nHp != 0;
	}

	public static bool HasCount(_FISHING_ITEM_MAST im)
	{
		return im.nHp == 0;
	}

	/// <summary>
	/// A set ID of 0 means no set; SetMaster and _DebugAddMaster call ToSet only when this returns
	/// true.
	/// </summary>
	public static bool HasSetValue(_FISHING_ITEM_MAST im)
	{
		return im.llSetItemId != 0L;
	}

	public static long GetSetValue(_FISHING_ITEM_MAST im)
	{
		return im.llSetItemId;
	}

	public static void _DebugPrintSetMaster()
	{
		foreach (KeyValuePair<long, List<_FISHING_ITEM_MAST>> keyValuePair in ItemData.m_dicSetMaster)
		{
			foreach (_FISHING_ITEM_MAST iter in keyValuePair.Value)
			{
			}
		}
	}

	public static void _DebugPrintMaster()
	{
		ItemData._DebugPrint(ItemData.m_dicItemMaster);
	}

	/// <summary>
	/// Walks the dictionary and passes each key, as text, with its record to the per-master
	/// overload.
	/// </summary>
	public static void _DebugPrint(Dictionary<long, _FISHING_ITEM_MAST> dicItemMaster)
	{
		int num = 0;
		foreach (KeyValuePair<long, _FISHING_ITEM_MAST> keyValuePair in dicItemMaster)
		{
			num++;
			ItemData._DebugPrint(keyValuePair.Key.ToString(), keyValuePair.Value);
		}
	}

	/// <summary>
	/// List records have no key, so the text "none" is passed in its place.
	/// </summary>
	public static void _DebugPrint(List<_FISHING_ITEM_MAST> listItemMaster)
	{
		int num = 0;
		foreach (_FISHING_ITEM_MAST im in listItemMaster)
		{
			num++;
			ItemData._DebugPrint("none", im);
		}
	}

	public static void _DebugPrint(LinkedList<_FISHING_ITEM> listItem)
	{
		int num = 0;
		foreach (_FISHING_ITEM im in listItem)
		{
			num++;
			ItemData._DebugPrint(im);
		}
	}

	/// <summary>
	/// Delegates to each GameItem's own _DebugPrint.
	/// </summary>
	public static void _DebugPrint(List<GameItem> listItem)
	{
		int num = 0;
		foreach (GameItem gameItem in listItem)
		{
			num++;
			gameItem._DebugPrint();
		}
	}

	public static void _DebugPrint(string key, _FISHING_ITEM_MAST im)
	{
	}

	public static void _DebugPrint(_FISHING_ITEM item)
	{
	}

	/// <summary>
	/// Registers one record the way SetMaster would, but incrementally: dictionary, then category
	/// list, then set group, with no clearing or sorting. A repeated ID is stored only once in the
	/// dictionary but is still appended to its list and set group.
	/// </summary>
	protected static void _DebugAddMaster(_FISHING_ITEM_MAST im)
	{
		ItemData.ToDic(im);
		ItemData.ToList(im);
		if (ItemData.HasSetValue(im))
		{
			ItemData.ToSet(im);
		}
	}

	/// <summary>
	/// Packs the enum fields into an ID with Encode and delegates to the ID overload.
	/// </summary>
	public static _FISHING_ITEM _DebugCreateItem(ITEM_KIND kind, ITEM_PAYMENT payment, ITEM_USAGE usage, uint num, long seq, ITEM_SLOT slot, int remain, int total, int hp, long refund, long fix)
	{
		return ItemData._DebugCreateItem(ItemData.Encode(kind, payment, usage, num), seq, slot, refund, fix);
	}

	/// <summary>
	/// Creates an owned item from the master found by Get, so the ID must already be registered.
	/// Counts and HP start at 80 percent of the master values, truncated toward zero. nBuyCount 65
	/// gives 52 remaining of 65, master nHp 100 gives 80, and master nHp -1 gives 0.
	/// </summary>
	public static _FISHING_ITEM _DebugCreateItem(long id, long seq, ITEM_SLOT slot, long refund, long fix)
	{
		_FISHING_ITEM_MAST item_MAST = ItemData.Get(id);
		return new _FISHING_ITEM
		{
			llItemId = id,
			llItemSeq = seq,
			nEqipSlot = (int)slot,
			nRemainCount = (int)((float)item_MAST.nBuyCount * 0.8f),
			nTotCount = item_MAST.nBuyCount,
			nHp = (int)((float)item_MAST.nHp * 0.8f),
			dRefundPrice = refund,
			llFixGameMoneyPrice = fix
		};
	}

	/// <summary>
	/// Pairs a debug-created item with its master. Get runs twice for the same ID: once inside
	/// _DebugCreateItem and once here.
	/// </summary>
	public static GameItem _DebugCreateGameItem(long id, long seq, ITEM_SLOT slot, long refund, long fix)
	{
		return new GameItem
		{
			m_item = ItemData._DebugCreateItem(id, seq, slot, refund, fix),
			m_itemMaster = ItemData.Get(id)
		};
	}

	/// <summary>
	/// Builds a master whose llItemId is encoded from the same kind, payment, usage and number
	/// stored in its separate fields, so HasValidID holds for it. nMaxCanBuyCount copies count, and
	/// nHp starts at -1, so every record has unlimited HP until a setter such as _DebugSetRod or
	/// _DebugSetHook overwrites it.
	/// </summary>
	protected static _FISHING_ITEM_MAST _DebugCreateItemMaster(ITEM_KIND kind, ITEM_PAYMENT payment, ITEM_USAGE usage, uint num, string name, string subname, string desc, string img2d, string img3d, long game, long cash, bool newest, int count, int grade, long set, int slotCount)
	{
		return new _FISHING_ITEM_MAST
		{
			llItemId = ItemData.Encode((uint)kind, (uint)payment, (uint)usage, num),
			strItemName = name,
			strItemSubName = subname,
			strItemDesc = desc,
			nItemType = 0u,
			nItemKind = (uint)kind,
			nItemPaymentPlan = (uint)payment,
			nItemUsage = (uint)usage,
			nItemNum = num,
			llSaleGameMoney = game,
			llSaleCashMoney = cash,
			str2dImgName = img2d,
			str3dImgName = img3d,
			nBuyCount = count,
			nMaxCanBuyCount = count,
			strMetaData = string.Empty,
			bNew = newest,
			nItemGrade = grade,
			llSetItemId = set,
			nItemSlotCnt = slotCount,
			nHp = -1,
			fStunChance = 0,
			fPoisonChance = 0
		};
	}

	/// <summary>
	/// Works like the shorter overload but also stores stun, poison and pet type, each cast to
	/// sbyte; values outside -128 to 127 wrap under the default unchecked context.
	/// </summary>
	protected static _FISHING_ITEM_MAST _DebugCreateItemMaster(ITEM_KIND kind, ITEM_PAYMENT payment, ITEM_USAGE usage, uint num, string name, string subname, string desc, string img2d, string img3d, long game, long cash, bool newest, int count, int grade, long set, int slotCount, int stun, int poison, int petType)
	{
		return new _FISHING_ITEM_MAST
		{
			llItemId = ItemData.Encode((uint)kind, (uint)payment, (uint)usage, num),
			strItemName = name,
			strItemSubName = subname,
			strItemDesc = desc,
			nItemType = 0u,
			nItemKind = (uint)kind,
			nItemPaymentPlan = (uint)payment,
			nItemUsage = (uint)usage,
			nItemNum = num,
			llSaleGameMoney = game,
			llSaleCashMoney = cash,
			str2dImgName = img2d,
			str3dImgName = img3d,
			nBuyCount = count,
			nMaxCanBuyCount = count,
			strMetaData = string.Empty,
			bNew = newest,
			nItemGrade = grade,
			llSetItemId = set,
			nItemSlotCnt = slotCount,
			nHp = -1,
			fStunChance = (sbyte)stun,
			fPoisonChance = (sbyte)poison,
			nPetType = (sbyte)petType
		};
	}

	/// <summary>
	/// Marks a master as sold in the shop but neither equippable nor refundable. _DebugSetUpgrade,
	/// _DebugSetBackground and _DebugSetCash apply the same three flags.
	/// </summary>
	protected static void _DebugSetTicket(_FISHING_ITEM_MAST im)
	{
		im.bShopSale = true;
		im.bEquipItem = false;
		im.bRefund = false;
	}

	/// <summary>
	/// Overwrites the flags, level and stat fields of a rod record. Passing hp -1 keeps the record
	/// unlimited; any other value gives it finite HP.
	/// </summary>
	protected static void _DebugSetRod(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund, uint level, int hp, uint damage, byte miss, uint hit, byte hitRate, byte big, byte luck, byte exp, byte money)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
		im.nLevel = level;
		im.nHp = hp;
		im.nDefaultDamage = damage;
		im.nMissCount = miss;
		im.nCriticalDamage = hit;
		im.nCriticalChance = hitRate;
		im.nBigFishChance = big;
		im.nFortune = luck;
		im.nEP = exp;
		im.nMoneyRatio = money;
	}

	protected static void _DebugSetReel(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund, uint level, int hp)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
		im.nLevel = level;
		im.nHp = hp;
	}

	protected static void _DebugSetLine(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
	}

	/// <summary>
	/// Unlike the line and bait setters, this always sets nHp to 100, so float-kind records built
	/// with it are tracked by HP.
	/// </summary>
	protected static void _DebugSetHook(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
		im.nHp = 100;
	}

	protected static void _DebugSetBait(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
	}

	protected static void _DebugSetPasteBait(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
	}

	protected static void _DebugSetCloth(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund, uint nLevel)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
		im.nLevel = nLevel;
	}

	protected static void _DebugSetAccessory(_FISHING_ITEM_MAST im, bool sale, bool equip, bool refund, uint nLevel)
	{
		im.bShopSale = sale;
		im.bEquipItem = equip;
		im.bRefund = refund;
		im.nLevel = nLevel;
	}

	/// <summary>
	/// Also stores the slot increase in nAddSlot; the byte-to-byte cast has no effect.
	/// </summary>
	protected static void _DebugSetUpgrade(_FISHING_ITEM_MAST im, byte slot)
	{
		im.bShopSale = true;
		im.bEquipItem = false;
		im.bRefund = false;
		im.nAddSlot = (byte)slot;
	}

	protected static void _DebugSetBackground(_FISHING_ITEM_MAST im)
	{
		im.bShopSale = true;
		im.bEquipItem = false;
		im.bRefund = false;
	}

	protected static void _DebugSetCash(_FISHING_ITEM_MAST im)
	{
		im.bShopSale = true;
		im.bEquipItem = false;
		im.bRefund = false;
	}

	/// <summary>
	/// Rebuilds a fixed catalogue without any message. It runs Clear, then for each record creates
	/// it, applies the per-kind setter and registers it with _DebugAddMaster, and sorts once at the
	/// end. m_nVersion is not touched. The dictionary filled is the same instance that was current
	/// before Clear.
	/// </summary>
	public static void _DebugSetMaster()
	{
		ItemData.Clear();
		_FISHING_ITEM_MAST _FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ROD, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "연습용 로드", "낚시대", "낚시 유저 확산을 위해 낚시협회에서 제공하는 낚시대", "U_RodImage_Normal_001", "U_RodNormal_001_0", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetRod(_FISHING_ITEM_MAST, false, true, false, 1u, -1, 18u, 28, 18u, 28, 18, 28, 18, 28);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// This call resolves to the 19-argument overload: count 1, grade 0, a set ID equal to the
		// record's own ID, slot count 1, stun 50, poison 0 and pet type 0.
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "파라다이스 로드", "낚시대", "가볍고 짧은 낚시대로 소형어종 낚시에 적합", "U_RodImage_Normal_002", "U_RodNormal_004_0", 7500L, 1100L, false, 1, 0, ItemData.Encode(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u), 1, 50, 0, 0);
		ItemData._DebugSetRod(_FISHING_ITEM_MAST, true, true, true, 1u, 30, 18u, 28, 18u, 28, 18, 28, 18, 28);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "아쿠아마린 로드", "낚시대", "낚시대가 다소 무거운 대신 중형어종까지 포획 가능", "U_RodImage_Normal_003", "U_RodNormal_005_0", 18000L, 2600L, true, 1, 1, 0L, 1);
		ItemData._DebugSetRod(_FISHING_ITEM_MAST, true, true, true, 5u, 60, 18u, 28, 18u, 28, 18, 28, 18, 28);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 4u, "딥블루씨 로드", "낚시대", "깊은 바다 속 대형어종까지도 포획이 가능", "U_RodImage_Normal_004", "U_RodNormal_004_0", 30600L, 4400L, true, 1, 1, 0L, 1);
		ItemData._DebugSetRod(_FISHING_ITEM_MAST, true, true, true, 8u, 90, 18u, 28, 18u, 28, 18, 28, 18, 28);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 101u, "기본 낚시대 1", "낚시대", "기본 낚시대 1 설명이라네", "U_RodImage_Normal_005", "U_RodNormal_006_0", 2000L, 2000L, false, 1, 2, 0L, 1);
		ItemData._DebugSetRod(_FISHING_ITEM_MAST, true, true, true, 1u, 30, 18u, 28, 18u, 28, 18, 28, 18, 28);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 102u, "기본 낚시대 2", "낚시대", "기본 낚시대 2 설명이라네", "U_RodImage_Normal_006", "U_RodNormal_007_0", 2400L, 1000L, false, 1, 3, 0L, 1);
		ItemData._DebugSetRod(_FISHING_ITEM_MAST, true, true, true, 3u, 99, 18u, 28, 18u, 28, 18, 28, 18, 28);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// Line and bait records never get an HP setter, so their nHp stays -1. GetItemRemain
		// therefore takes the HP branch and shows "Unlimited" for them, even for those with a
		// finite count such as 65.
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.LINE, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "연습용 1호 라인", "낚시줄", "낚시 유저 확산을 위해 낚시협회에서 제공하는 낚시줄", "U_LineImage_001", string.Empty, 0L, 0L, false, -1, 0, 0L, 99);
		ItemData._DebugSetLine(_FISHING_ITEM_MAST, false, true, false);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// Its set ID is the packed ID of the second rod, so ToSet files this line and that rod
		// under the same m_dicSetMaster key, in insertion order.
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.LINE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "블랙라벨 1호 라인", "낚시줄", "소형어종과의 파이팅에 적합한 기본 낚시줄", "U_LineImage_002", string.Empty, 1500L, 200L, true, 65, 1, ItemData.Encode(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u), 99);
		ItemData._DebugSetLine(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.LINE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "그린라벨 2호 라인", "낚시줄", "장력이 좀더 향상된 소형어종 낚시줄", "U_LineImage_003", string.Empty, 5400L, 800L, false, 65, 2, 0L, 99);
		ItemData._DebugSetLine(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.LINE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 4u, "블루라벨 3호 라인", "낚시줄", "중형어종과의 파이팅도 가능한 낚시줄", "U_LineImage_004", string.Empty, 9600L, 1400L, false, 65, 3, 0L, 99);
		ItemData._DebugSetLine(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.FLOAT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "연습용 바늘 + 일반찌", "낚시바늘", "낚시 유저 확산을 위해 낚시협회에서 제공하는 낚시바늘. [찌 형태] 일반", "U_FloatImage_Normal_001", string.Empty, 0L, 0L, false, -1, 0, 0L, 99);
		// _DebugSetHook gives float records nHp 100, so even this one with count -1 is tracked by
		// HP. Without an owned item it shows "100/100".
		ItemData._DebugSetHook(_FISHING_ITEM_MAST, false, true, false);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.FLOAT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "낚시바늘 + 일반찌", "낚시바늘", "찌낚시용 바늘. 옷 꿰매는데 사용금지. [찌 형태] 일반", "U_FloatImage_Normal_002", string.Empty, 3000L, 700L, false, 50, 1, 0L, 99);
		ItemData._DebugSetHook(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.FLOAT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "낚시바늘 + 사탕찌", "낚시바늘", "찌낚시용 바늘. 찌 섭취금지. [찌 형태] 막대사탕", "U_FloatImage_Normal_003", string.Empty, 5000L, 1700L, false, 50, 2, 0L, 99);
		ItemData._DebugSetHook(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.FLOAT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 4u, "낚시바늘 + 오리찌", "낚시바늘", "찌낚시용 바늘. 찌를 누르면 소리가 날 것 같음. [찌 형태] 오리", "U_FloatImage_Normal_004", string.Empty, 6000L, 2300L, false, 50, 3, 0L, 99);
		ItemData._DebugSetHook(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BAIT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "연습용 크릴", "미끼", "낚시 유저 확산을 위해 낚시협회에서 제공하는 크릴 미끼", "U_BaitImage_001", string.Empty, 0L, 0L, false, -1, 0, 0L, 99);
		ItemData._DebugSetBait(_FISHING_ITEM_MAST, false, true, false);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "냉동 크릴", "미끼", "대부분의 어종이 좋아하는 저렴한 만능 미끼", "U_BaitImage_002", string.Empty, 6000L, 900L, false, 65, 1, 0L, 99);
		ItemData._DebugSetBait(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "갯지렁이", "미끼", "크릴만큼 낚시인 누구나 선호하는 대중적 미끼", "U_BaitImage_003", string.Empty, 6000L, 900L, false, 65, 2, 0L, 9);
		ItemData._DebugSetBait(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 4u, "멸치", "미끼", "중형급 이상의 어식성 어종의 미끼로 대표적", "U_BaitImage_004", string.Empty, 9000L, 1300L, false, 65, 3, 0L, 99);
		ItemData._DebugSetBait(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u, "감성돔 집어제", "집어제", "감성돔이 좋아하는 먹이로 감성돔 출현 확률을 높임 [사용어장 : 한국]", "U_TastyBaitImage_001", string.Empty, 500L, 9900L, false, 30, 0, 0L, 99);
		ItemData._DebugSetPasteBait(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "참돔 집어제", "집어제", "참돔이 좋아하는 먹이로 참돔 출현 확률을 높임 [사용어장 : 한국]", "U_TastyBaitImage_002", string.Empty, 500L, 9900L, false, 30, 1, 0L, 99);
		ItemData._DebugSetPasteBait(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "돌돔 집어제", "집어제", "돌돔이 좋아하는 먹이로 돌돔 출현 확률을 높임 [사용어장 : 한국]", "U_TastyBaitImage_003", string.Empty, 500L, 9900L, false, 30, 2, 0L, 99);
		ItemData._DebugSetPasteBait(_FISHING_ITEM_MAST, true, true, true);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u, "블루 마린걸 의상", "여성용 세트", "시원하게 불어오는 바다 바람을 연상시키는 의상", "F_SetImage_002", "F_Set_002_0", 1000L, 30000L, false, 1, 0, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, true, true, true, 2u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "섹시 프로페셔널 의상", "여성용 세트", "최신 방수복 소재의 낚시 전문가용 의상", "F_SetImage_003", "F_Set_003_0", 1000L, 30000L, false, 1, 2, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, true, true, true, 4u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "윈터 슬림핏 의상", "여성용 세트", "가볍고 따뜻한 구명조끼 겸용 방한복 의상", "F_SetImage_004", "F_Set_004_0", 1000L, 30000L, false, 1, 3, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, true, true, true, 6u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_TOP, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "캐주얼한 티셔츠", "여성용 상의", "활동하기 편한 티셔츠", "F_UpperImage_001", "F_Upper_001_0", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, false, true, false, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_BOTTOM, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "캐주얼한 반바지", "여성용 하의", "활동하기 편한 바지", "F_LowerImage_001", "F_Lower_001_0", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, false, true, false, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u, "블루 마린보이 의상", "남성용 세트", "시원하게 불어오는 바다 바람을 연상시키는 의상", "M_SetImage_002", "M_Set_002_0", 1000L, 30000L, false, 1, 0, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, true, true, true, 2u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "댄디 프로페셔널 의상", "남성용 세트", "최신 방수복 소재의 낚시 전문가용 의상", "M_SetImage_003", "M_Set_003_0", 1000L, 30000L, false, 1, 1, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, true, true, true, 4u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "윈터 헌터룩 의상", "남성용 세트", "가볍고 따뜻한 구명조끼 겸용 방한복 의상", "M_SetImage_004", "M_Set_004_0", 1000L, 30000L, false, 1, 2, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, true, true, true, 6u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_TOP, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "캐주얼한 티셔츠", "남성용 상의", "활동하기 편한 티셔츠", "M_UpperImage_001", "M_Upper_001_0", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, false, true, false, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_BOTTOM, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1u, "캐주얼한 반바지", "남성용 하의", "활동하기 편한 바지", "M_LowerImage_001", "M_Lower_001_0", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetCloth(_FISHING_ITEM_MAST, false, true, false, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ACCESSORY, ITEM_PAYMENT.MONEY, ITEM_USAGE.ONEDAY, 1u, "감성돔 14K 뱃지", "장신구", "금 함량이 높으면 더 좋을수도 있음", "U_AccessoryImage_001", string.Empty, 200000L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 15u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ACCESSORY, ITEM_PAYMENT.MONEY, ITEM_USAGE.ONEDAY, 2u, "잘 마른 네잎클로버", "장신구", "잘 부서질지 모르니 조심", "U_AccessoryImage_002", string.Empty, 200000L, 0L, false, 1, 1, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 5u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.ACCESSORY, ITEM_PAYMENT.MONEY, ITEM_USAGE.ONEDAY, 3u, "대물 낚은 낚시바늘", "장신구", "대물이 잘 걸릴지도 모름", "U_AccessoryImage_003", string.Empty, 200000L, 0L, false, 1, 2, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 25u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 5u, "브라운 트윈테일 헤어", "여성헤어", "큐트한 느낌의 브라운 컬러 트윈테일 헤어", "F_HairImage_005", "F_Hair_001_0", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, false, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 10u, "실버 포니테일 헤어", "여성헤어", "프리티한 느낌의 실버 컬러 포니테일 헤어", "F_HairImage_001", "F_Hair_002_0", 1000L, 30000L, false, 1, 1, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 11u, "브라운 포니테일 헤어", "여성헤어", "프리티한 느낌의 브라운 컬러 포니테일 헤어", "F_HairImage_002", "F_Hair_003_0", 1000L, 30000L, false, 1, 2, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 12u, "블루 포니테일 헤어", "여성헤어", "프리티한 느낌의 블루 컬러 포니테일 헤어", "F_HairImage_003", "F_Hair_003_1", 1000L, 30000L, false, 1, 3, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_HAIR, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 2u, "브라운 모히칸 헤어", "남성헤어", "터프한 느낌의 브라운 컬러 모히칸 헤어", "M_HairImage_002", "M_Hair_001_1", 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, false, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 10u, "골드 모히칸 헤어", "남성헤어", "터프한 느낌의 골드 컬러 모히칸 헤어", "M_HairImage_001", "M_Hair_001_0", 1000L, 30000L, false, 1, 1, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 11u, "브라운 모히칸 헤어", "남성헤어", "터프한 느낌의 브라운 컬러 모히칸 헤어", "M_HairImage_002", "M_Hair_001_1", 1000L, 30000L, false, 1, 2, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BOY_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 12u, "블랙 모히칸 헤어", "남성헤어", "터프한 느낌의 블랙 컬러 모히칸 헤어", "M_HairImage_003", "M_Hair_001_2", 1000L, 30000L, false, 1, 3, 0L, 1);
		ItemData._DebugSetAccessory(_FISHING_ITEM_MAST, true, true, true, 1u);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.UPGRADE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u, "수조 업그래이드", "슬롯", "수조의 슬롯 수가 3개 증가(슬롯 수는 최대 30까지 증가)", "test_upgrade", string.Empty, 0L, 4900L, false, 1, 0, 0L, 1);
		ItemData._DebugSetUpgrade(_FISHING_ITEM_MAST, 5);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.UPGRADE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "낚시가방 슬롯", "슬롯", "슬롯확장", string.Empty, string.Empty, 1000L, 2000L, false, 1, 0, 0L, 1);
		ItemData._DebugSetUpgrade(_FISHING_ITEM_MAST, 5);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.UPGRADE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "일반가방 슬롯", "슬롯", "슬롯확장", string.Empty, string.Empty, 1000L, 2000L, false, 1, 0, 0L, 1);
		ItemData._DebugSetUpgrade(_FISHING_ITEM_MAST, 4);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.UPGRADE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 5u, "재료가방 슬롯", "슬롯", "슬롯확장", string.Empty, string.Empty, 1000L, 2000L, false, 1, 0, 0L, 1);
		ItemData._DebugSetUpgrade(_FISHING_ITEM_MAST, 3);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// Two background records use number 1, but usage CHOICE and SHOP give them different
		// packed IDs, so both are kept by ToDic.
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BACKGROUND, ITEM_PAYMENT.MONEY, ITEM_USAGE.CHOICE, 1u, "낚시협회 수족관", "수족관 배경", "낚시 유저 확산을 위해 낚시협회에서 제공하는 수족관 배경", "test_aqua", string.Empty, 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugSetBackground(_FISHING_ITEM_MAST);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BACKGROUND, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u, "사파이어 빛 수족관", "수족관 배경", "차가운 냉대 바다 속을 연상시키는 수족관 배경", "test_aqua", string.Empty, 0L, 7900L, false, 1, 1, 0L, 1);
		ItemData._DebugSetBackground(_FISHING_ITEM_MAST);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BACKGROUND, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "아쿠아마린 빛 수족관", "수족관 배경", "따뜻한 온대 바다 속을 연상시키는 수족관 배경", "test_aqua", string.Empty, 0L, 7900L, false, 1, 2, 0L, 1);
		ItemData._DebugSetBackground(_FISHING_ITEM_MAST);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.BACKGROUND, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "에메랄드 빛 수족관", "수족관 배경", "뜨거운 열대 바다 속을 연상시키는 수족관 배경", "test_aqua", string.Empty, 0L, 7900L, false, 1, 3, 0L, 1);
		ItemData._DebugSetBackground(_FISHING_ITEM_MAST);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// The coupon record gets no setter call, so only the fields set by the creator are filled.
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.COUPON, ITEM_PAYMENT.FREE, ITEM_USAGE.COUPON, 1u, "나는 쿠폰", "쿠폰", "쿠폰", string.Empty, string.Empty, 0L, 0L, false, 1, 0, 0L, 1);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// Pet records use the long creator overload with their own packed ID as set ID, so each
		// pet forms a one-item set group. Their pet types 1, 2 and 0 are stored as sbyte, and they
		// get no setter call.
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.PET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u, "Pinky", "Pinky", "Pinky pet", "U_RodImage_Normal_002", "Pinky", 7500L, 1100L, false, 1, 0, ItemData.Encode(ITEM_KIND.PET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1u), 1, 50, 0, 1);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.PET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u, "Kkunyang", "Kkunyang", "Set pet", "U_RodImage_Normal_002", "Kkunyang", 7500L, 1100L, false, 1, 0, ItemData.Encode(ITEM_KIND.PET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2u), 1, 50, 0, 2);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		_FISHING_ITEM_MAST = ItemData._DebugCreateItemMaster(ITEM_KIND.PET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u, "Default Pet", "Default Pet", "Default funtion pet", "U_RodImage_Normal_002", "Kunyang", 7500L, 1100L, false, 1, 0, ItemData.Encode(ITEM_KIND.PET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 3u), 1, 50, 0, 0);
		ItemData._DebugAddMaster(_FISHING_ITEM_MAST);
		// Sorting once after all inserts puts the lists in display order; _DebugAddMaster itself
		// only appends.
		ItemData.SortLists();
	}

	/// <summary>
	/// Version from the last non-null master message. Only the message overload of SetMaster writes
	/// it, and Get includes it in its miss log.
	/// </summary>
	public static int m_nVersion = 0;

	/// <summary>
	/// Primary ID lookup. After SetMaster this is the same dictionary object the caller passed in,
	/// so changes to either show in both.
	/// </summary>
	public static Dictionary<long, _FISHING_ITEM_MAST> m_dicItemMaster = new Dictionary<long, _FISHING_ITEM_MAST>();

	/// <summary>
	/// Category lists are filled by ToList and ordered by nShopDisplayOrder once SortLists runs;
	/// each record appears in at most one of them.
	/// </summary>
	public static List<_FISHING_ITEM_MAST> m_listRod = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listLine = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listFloat = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listBait = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listPasteBait = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listAnes = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listStrength = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listEnergy = new List<_FISHING_ITEM_MAST>();

	/// <summary>
	/// Holds all six clothing kinds together: sets, tops and bottoms of both genders.
	/// </summary>
	public static List<_FISHING_ITEM_MAST> m_listCloth = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listAccessory = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listPet = new List<_FISHING_ITEM_MAST>();

	/// <summary>
	/// Holds both the girl and boy hair kinds.
	/// </summary>
	public static List<_FISHING_ITEM_MAST> m_listHair = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listUpgrade = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listBackground = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listCash = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listCoupon = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listSet = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listTicket = new List<_FISHING_ITEM_MAST>();

	/// <summary>
	/// Filled with GOLD-kind records, as tested by IsKindEtc.
	/// </summary>
	public static List<_FISHING_ITEM_MAST> m_listEtc = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listEnhance = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listEvent = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listParts = new List<_FISHING_ITEM_MAST>();

	public static List<_FISHING_ITEM_MAST> m_listSubQuest = new List<_FISHING_ITEM_MAST>();

	/// <summary>
	/// Groups masters by nonzero llSetItemId; each list keeps insertion order and is never sorted.
	/// </summary>
	public static Dictionary<long, List<_FISHING_ITEM_MAST>> m_dicSetMaster = new Dictionary<long, List<_FISHING_ITEM_MAST>>();

	/// <summary>
	/// Exact IDs that IsKindCash and IsKindGold check before falling back to the kind digits.
	/// </summary>
	public const long ITEM_ID_GOLD = 2349001L;

	public const long ITEM_ID_CASH = 2349003L;

	/// <summary>
	/// Sentinel -1 for HP and buy count. The unlimited checks compare against the same literal
	/// value rather than this constant.
	/// </summary>
	public const int MUJEHAN = -1;
}
