/*
 * Keeps two static tables of gacha data and answers lookups on them. SetCouponItemId converts
 * server gacha type numbers to GachaTypes and stores one coupon item id per type, and
 * GetCouponItemId returns that id or 0. SetPartsGachaInfo stores parts gacha records per subtype.
 * Level ranges, coupon ids and the local player's total parts coupon count are read from those
 * records. The converters map between server numbers and the enum, and the IsGachaType checks sort
 * types into normal, premium and parts.
 */
using System.Collections.Generic;

public class Gacha
{
    /// <summary>
    /// GachaItem uses the enum's integer value as an index into GameString.strGachaType, so
    /// reordering the members changes button labels.
    /// </summary>
    public enum GachaTypes
    {
        FISHHOOK,
        ROD,
        CLOTHES,
        FISHHOOK_PREMIUM,
        ROD_PREMIUM,
        CLOTHES_PREMIUM,
        PARTS,
        UNDEFINED,
    }

    public static Dictionary<GachaTypes, long> dicGachaTypesItemId = new Dictionary<GachaTypes, long>();
    public static Dictionary<int, _FISHING_PARTS_GACHA_INFO> dicPartsGachaInfo = new Dictionary<int, _FISHING_PARTS_GACHA_INFO>();

    /// <summary>
    /// 가챠 분류별 상품권 id를 set합니다.
    /// </summary>
    public static void SetCouponItemId(Dictionary<int, long> mapCouponItemId)
    {
        // The table is rebuilt on each call, and keys that convert to UNDEFINED are skipped. For
        // example, key 5 is stored as FISHHOOK_PREMIUM while key 1 is dropped.
        dicGachaTypesItemId.Clear();

        foreach (KeyValuePair<int, long> pair in mapCouponItemId)
        {
            GachaTypes type = ConvertToClientType(pair.Key);

            if (GachaTypes.UNDEFINED != type)
            {
                SetCouponItemId(type, pair.Value);
            }
        }
    }

    /// <summary>
    /// 가챠의 분류별 상품권 id를 set합니다.
    /// </summary>
    /// <param name="type">상품권이 사용될 가챠의 분류</param>
    /// <param name="itemId">상품권 id</param>
    public static void SetCouponItemId(GachaTypes type, long itemId)
    {
        // A repeated type overwrites the earlier id instead of throwing.
        if (dicGachaTypesItemId.ContainsKey(type))
        {
            dicGachaTypesItemId[type] = itemId;
        }
        else
        {
            dicGachaTypesItemId.Add(type, itemId);
        }
    }

    /// <summary>
    /// 가챠의 분류에 해당하는 상품권 id를 가져옵니다.
    /// </summary>
    public static long GetCouponItemId(GachaTypes type)
    {
        if (dicGachaTypesItemId.ContainsKey(type))
        {
            return dicGachaTypesItemId[type];
        }

        // 0 means no coupon is set for the type, and GachaItem hides the coupon display in that
        // case.
        return 0;
    }

    public static void SetPartsGachaInfo(Dictionary<int, _FISHING_PARTS_GACHA_INFO> mapPartsGachaInfo)
    {
        dicPartsGachaInfo.Clear();
        // The passed map itself is kept by reference, so later changes to it are seen through
        // these lookups.
        dicPartsGachaInfo = mapPartsGachaInfo;
    }

    public static _FISHING_PARTS_GACHA_INFO GetPartsGachaInfo(int subtype)
    {
        if (dicPartsGachaInfo.ContainsKey(subtype))
        {
            return dicPartsGachaInfo[subtype];
        }

        return null;
    }

    public static Gacha.GachaTypes ConvertToClientType(int serverType)
    {
        // Only 2-7 and 100 are known server types, and anything else maps to UNDEFINED.
        // ConvertToServerType is the reverse mapping and turns UNDEFINED into 0.
        switch (serverType)
        {
            case 2: return GachaTypes.FISHHOOK;
            case 3: return GachaTypes.ROD;
            case 4: return GachaTypes.CLOTHES;
            case 5: return GachaTypes.FISHHOOK_PREMIUM;
            case 6: return GachaTypes.ROD_PREMIUM;
            case 7: return GachaTypes.CLOTHES_PREMIUM;
            case 100: return GachaTypes.PARTS;
            default:
                return GachaTypes.UNDEFINED;
        }
    }

    public static int ConvertToServerType(Gacha.GachaTypes clientType)
    {
        switch (clientType)
        {
            case GachaTypes.FISHHOOK: return 2;
            case GachaTypes.ROD: return 3;
            case GachaTypes.CLOTHES: return 4;
            case GachaTypes.FISHHOOK_PREMIUM: return 5;
            case GachaTypes.ROD_PREMIUM: return 6;
            case GachaTypes.CLOTHES_PREMIUM: return 7;
            case GachaTypes.PARTS: return 100;
            default:
                return 0;
        }
    }

    public static bool IsGachaTypeNormal(GachaTypes t)
    {
        switch (t)
        {
            case GachaTypes.FISHHOOK:
            case GachaTypes.ROD:
            case GachaTypes.CLOTHES:
                return true;

            default:
                return false;
        }
    }

    public static bool IsGachaTypePremium(GachaTypes t)
    {
        switch (t)
        {
            case GachaTypes.FISHHOOK_PREMIUM:
            case GachaTypes.ROD_PREMIUM:
            case GachaTypes.CLOTHES_PREMIUM:
                return true;

            default:
                return false;
        }
    }

    public static bool IsGachaTypeParts(GachaTypes t)
    {
        switch (t)
        {
            case GachaTypes.PARTS:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the key of the first record whose inclusive level range contains level, in
    /// dictionary enumeration order; level 15 with a record spanning 10-20 returns that record's
    /// key. Returns 0 when nothing matches or the table is empty.
    /// </summary>
    public static int GetProperGachaSubTypeByLevel(uint level)
    {
        foreach (KeyValuePair<int, _FISHING_PARTS_GACHA_INFO> pair in dicPartsGachaInfo)
        {
            if (pair.Value.nMinLevel <= level && level <= pair.Value.nMaxLevel)
            {
                return pair.Key;
            }
        }
        return 0;
    }

    /// <summary>
    /// This lookup and the two below it return 0 for an unknown subtype or a null record.
    /// </summary>
    public static uint GetMinLevelForGachaSubType(int subtype)
    {
        _FISHING_PARTS_GACHA_INFO info = null;

        if (true == dicPartsGachaInfo.TryGetValue(subtype, out info))
        {
            if (null != info)
            {
                return info.nMinLevel;
            }
        }

        return 0;
    }

    public static uint GetMaxLevelForGachaType(int subtype)
    {
        _FISHING_PARTS_GACHA_INFO info = null;

        if (true == dicPartsGachaInfo.TryGetValue(subtype, out info))
        {
            if (null != info)
            {
                return info.nMaxLevel;
            }
        }

        return 0;
    }

    public static long GetPartsCouponItemId(int subtype)
    {
        _FISHING_PARTS_GACHA_INFO info = null;

        if (true == dicPartsGachaInfo.TryGetValue(subtype, out info))
        {
            if (null != info)
            {
                return info.llCouponItemId;
            }
        }

        return 0;
    }

    /// <summary>
    /// Adds up the player's remaining count of every parts subtype's coupon item, so 2 and 3
    /// coupons across two subtypes give 5. Returns 0 when there is no local player.
    /// </summary>
    public static int GetPartsCouponCount()
    {
        if (null == GameGlobal.me)
        {
            return 0;
        }

        int cnt = 0;
        foreach(_FISHING_PARTS_GACHA_INFO info in dicPartsGachaInfo.Values) {
            if (null != info) {
                cnt += GameGlobal.me.GetItemRemainCount(info.llCouponItemId);
            }
        }

        return cnt;
    }

    public static void DebugPrint(Dictionary<int, _FISHING_GACHA_ITEM> mapInfo)
    {
        foreach (int key in mapInfo.Keys)
        {
            DebugPrint(mapInfo[key]);
        }
    }

    public static void DebugPrint(_FISHING_GACHA_ITEM info)
    {
    }

    public static void DebugPrint(Dictionary<int, _FISHING_PARTS_GACHA_INFO> mapInfo)
    {
        foreach (int key in mapInfo.Keys)
        {
            DebugPrint(mapInfo[key]);
        }
    }

    public static void DebugPrint(_FISHING_PARTS_GACHA_INFO info)
    {
    }

}
