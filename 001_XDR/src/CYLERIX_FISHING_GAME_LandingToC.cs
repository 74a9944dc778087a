/*
 * Defines message classes for a binary wire format. Each class implements IMessage through the
 * same three methods: GetLength predicts the byte count, Save writes the fields, and Load reads
 * them back in the same order. A per-instance sub-message flag decides whether a 4-byte message
 * identifier header leads the payload. Several classes nest others: the landing result embeds an
 * UpdatedUserInfo, a quest-complete object and a list of _FISHING_ITEM; the bag upgrade table maps
 * ints to _FISHING_BagUpgradeInfo, which in turn maps ints to _FISHING_BagUpgradeMoneyInfo.
 * Collections travel as an Int32 count passed through HostToNetworkOrder, followed by their
 * elements. Because the three methods share one field order, a field must be added, removed or
 * moved in all three at the same position.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

///<summary>CYLERIX_FISHING_GAME_LandingToC</summary>
public sealed class CYLERIX_FISHING_GAME_LandingToC : IMessage
{
    #region Definition
    /// <summary>
    /// Wire identifier for this type. Save writes it first, and Load compares the first Int32 it
    /// reads against it; both steps are skipped while the sub-message flag is set.
    /// </summary>
    public const Int32 nMsgID =  142410842;

    /// <summary>
    /// When true, the identifier header is left out of GetLength, Save and Load alike. Writer and
    /// reader must agree on this flag, or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;

    public int nResult;
    public String strResult;
    public bool bFishingResult;
    public int nFishId;
    public Single fFishSize;
    /// <summary>
    /// Unsigned field, so it goes through SaveULong and LoadULong rather than the long variants;
    /// the reader must use the unsigned call at this exact position.
    /// </summary>
    public UInt64 llEarnedRating;
    public bool bIsBigFish;
    public bool bIsNewFishInFishery;
    public bool bIsPersonalRecordBreaking;
    public int nPersonalRecordBreakingRewardGold;
    public bool blsWorldRecordBreading;
    /// <summary>
    /// Load never replaces this object. It passes the existing instance to Serializer.LoadMessage,
    /// so a reference taken before Load still points at the same object afterwards.
    /// </summary>
    public UpdatedUserInfo updatedUserInfo;
    /// <summary>
    /// Save walks this list in order and Load appends with AddLast, so element order survives a
    /// round trip.
    /// </summary>
    public LinkedList<_FISHING_ITEM> lstItemList;
    public long llGiveItemId;
    public int nGiveItemCount;
    public long llItemId;
    public int nItemCount;
    public int nFisheryId;
    public int nClearCollectionId;
    public float fAddExpRatio;
    public bool bEventFishType;
    public bool bEventItemType;
    public CYLERIX_FISHING_QuestCompleteToC questCompleteInfo;
    public Int64 llTopRankingMemberNo;
    public float fTopRankingFishSize;
    public int nTopRankingUserCharIdx;
    public String strTopRankingUserNick;
    public bool bRankReset;
    /// <summary>
    /// Entries are written in whatever order the Dictionary enumerates them. Load inserts with Add,
    /// so a key repeated in the stream throws ArgumentException partway through the read.
    /// </summary>
    public Dictionary<String, String> mapExtraData;

    public CYLERIX_FISHING_GAME_LandingToC()
    {
        // The constructor builds every nested object and collection up front, so GetLength and
        // Save can enumerate them without null checks. Load calls Clear on the list and the map,
        // which would throw NullReferenceException if either had been set to null.
        this.bSubMessageFlag = false;
        this.updatedUserInfo = new UpdatedUserInfo();
        this.lstItemList = new LinkedList<_FISHING_ITEM>();
        this.questCompleteInfo = new CYLERIX_FISHING_QuestCompleteToC();
        this.mapExtraData = new Dictionary<String, String>();
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "CYLERIX_FISHING_GAME_LandingToC";
    }

    /// <summary>
    /// Sums the encoded size of each field Save writes, in the same order. The result must equal
    /// the bytes Save produces, so any field added to Save needs a matching term here.
    /// </summary>
    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            // The header counts only for a top-level message. With the flag set, this term is
            // skipped and the total shrinks by whatever GetIntLength reports for the identifier.
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(this.nResult);
        nLength += Serializer.GetStringLength(this.strResult, "utf-8");
        nLength += Serializer.GetBooleanLength(this.bFishingResult);
        nLength += Serializer.GetIntLength(this.nFishId);
        nLength += Serializer.GetFloatLength(this.fFishSize);
        nLength += Serializer.GetULongLength(this.llEarnedRating);
        nLength += Serializer.GetBooleanLength(this.bIsBigFish);
        nLength += Serializer.GetBooleanLength(this.bIsNewFishInFishery);
        nLength += Serializer.GetBooleanLength(this.bIsPersonalRecordBreaking);
        nLength += Serializer.GetIntLength(this.nPersonalRecordBreakingRewardGold);
        nLength += Serializer.GetBooleanLength(this.blsWorldRecordBreading);
        nLength += Serializer.GetMessageLength(this.updatedUserInfo);
        // Four bytes for the item count. Save writes the count directly with stream.Write instead
        // of through Serializer, so it is measured with sizeof. An empty list therefore still adds
        // exactly 4.
        nLength += sizeof(Int32);
        foreach (IMessage subMessage in this.lstItemList)
        {
            nLength += Serializer.GetMessageLength(subMessage);
        }
        nLength += Serializer.GetLongLength(this.llGiveItemId);
        nLength += Serializer.GetIntLength(this.nGiveItemCount);
        nLength += Serializer.GetLongLength(this.llItemId);
        nLength += Serializer.GetIntLength(this.nItemCount);
        nLength += Serializer.GetIntLength(this.nFisheryId);
        nLength += Serializer.GetIntLength(this.nClearCollectionId);
        nLength += Serializer.GetFloatLength(this.fAddExpRatio);
        nLength += Serializer.GetBooleanLength(this.bEventFishType);
        nLength += Serializer.GetBooleanLength(this.bEventItemType);
        nLength += Serializer.GetMessageLength(this.questCompleteInfo);
        nLength += Serializer.GetLongLength(this.llTopRankingMemberNo);
        nLength += Serializer.GetFloatLength(this.fTopRankingFishSize);
        nLength += Serializer.GetIntLength(this.nTopRankingUserCharIdx);
        nLength += Serializer.GetStringLength(this.strTopRankingUserNick, "utf-8");
        nLength += Serializer.GetBooleanLength(this.bRankReset);
        // Four bytes for the map's entry count, then each entry adds the UTF-8 lengths of its key
        // and its value. For example, two entries add 4 plus four string lengths.
        nLength += sizeof(Int32);
        foreach (KeyValuePair<String, String> extraData in this.mapExtraData)
        {
            nLength += Serializer.GetStringLength(extraData.Key, "utf-8");
            nLength += Serializer.GetStringLength(extraData.Value, "utf-8");
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The identifier is converted with HostToNetworkOrder before BinaryWriter writes it,
            // and Load undoes this with NetworkToHostOrder on the same four bytes.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveBoolean(stream, this.bFishingResult);
        Serializer.SaveInt(stream, this.nFishId);
        Serializer.SaveFloat(stream, this.fFishSize);
        Serializer.SaveULong(stream, this.llEarnedRating);
        Serializer.SaveBoolean(stream, this.bIsBigFish);
        Serializer.SaveBoolean(stream, this.bIsNewFishInFishery);
        Serializer.SaveBoolean(stream, this.bIsPersonalRecordBreaking);
        Serializer.SaveInt(stream, this.nPersonalRecordBreakingRewardGold);
        Serializer.SaveBoolean(stream, this.blsWorldRecordBreading);
        Serializer.SaveMessage(stream, this.updatedUserInfo);
        // The count precedes the elements so that Load knows how many _FISHING_ITEM objects to
        // read before the long that follows them.
        stream.Write(IPAddress.HostToNetworkOrder(this.lstItemList.Count));
        foreach (IMessage subMessage in this.lstItemList)
        {
            Serializer.SaveMessage(stream, subMessage);
        }
        Serializer.SaveLong(stream, this.llGiveItemId);
        Serializer.SaveInt(stream, this.nGiveItemCount);
        Serializer.SaveLong(stream, this.llItemId);
        Serializer.SaveInt(stream, this.nItemCount);
        Serializer.SaveInt(stream, this.nFisheryId);
        Serializer.SaveInt(stream, this.nClearCollectionId);
        Serializer.SaveFloat(stream, this.fAddExpRatio);
        Serializer.SaveBoolean(stream, this.bEventFishType);
        Serializer.SaveBoolean(stream, this.bEventItemType);
        Serializer.SaveMessage(stream, this.questCompleteInfo);
        Serializer.SaveLong(stream, this.llTopRankingMemberNo);
        Serializer.SaveFloat(stream, this.fTopRankingFishSize);
        Serializer.SaveInt(stream, this.nTopRankingUserCharIdx);
        Serializer.SaveString(stream, this.strTopRankingUserNick, "utf-8");
        Serializer.SaveBoolean(stream, this.bRankReset);
        // As with the item list, the count is written raw after HostToNetworkOrder. Each entry
        // then writes its key before its value, matching the pairwise read in Load.
        stream.Write(IPAddress.HostToNetworkOrder(this.mapExtraData.Count));
        foreach (KeyValuePair<String, String> extraData in this.mapExtraData)
        {
            Serializer.SaveString(stream, extraData.Key, "utf-8");
            Serializer.SaveString(stream, extraData.Value, "utf-8");
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // ReadInt32 consumes four bytes before the comparison. On a mismatch, the exception
            // leaves the stream advanced past the header, and no field has been assigned yet.
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_GAME_LandingToC.Load() - Invalid message identifier");
            }
        }
        // Fields are assigned one at a time. If a read fails midway, earlier fields already hold
        // the new values and later ones keep their previous values.
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.bFishingResult = Serializer.LoadBoolean(stream);
        this.nFishId = Serializer.LoadInt(stream);
        this.fFishSize = Serializer.LoadFloat(stream);
        this.llEarnedRating = Serializer.LoadULong(stream);
        this.bIsBigFish = Serializer.LoadBoolean(stream);
        this.bIsNewFishInFishery = Serializer.LoadBoolean(stream);
        this.bIsPersonalRecordBreaking = Serializer.LoadBoolean(stream);
        this.nPersonalRecordBreakingRewardGold = Serializer.LoadInt(stream);
        this.blsWorldRecordBreading = Serializer.LoadBoolean(stream);
        Serializer.LoadMessage(stream, this.updatedUserInfo);
        // The list is cleared before reading, so reusing an instance for a second Load does not
        // pile new items onto old ones.
        this.lstItemList.Clear();
        int lstItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero, or a negative count, runs the loop zero times and leaves the list
        // empty.
        for (int n = 0; n < lstItemListCount; ++n)
        {
            // Each element gets a fresh _FISHING_ITEM, so no two list entries share one object.
            _FISHING_ITEM subMessage = new _FISHING_ITEM();
            Serializer.LoadMessage(stream, subMessage);
            this.lstItemList.AddLast(subMessage);
        }
        this.llGiveItemId = Serializer.LoadLong(stream);
        this.nGiveItemCount = Serializer.LoadInt(stream);
        this.llItemId = Serializer.LoadLong(stream);
        this.nItemCount = Serializer.LoadInt(stream);
        this.nFisheryId = Serializer.LoadInt(stream);
        this.nClearCollectionId = Serializer.LoadInt(stream);
        this.fAddExpRatio = Serializer.LoadFloat(stream);
        this.bEventFishType = Serializer.LoadBoolean(stream);
        this.bEventItemType = Serializer.LoadBoolean(stream);
        Serializer.LoadMessage(stream, this.questCompleteInfo);
        this.llTopRankingMemberNo = Serializer.LoadLong(stream);
        this.fTopRankingFishSize = Serializer.LoadFloat(stream);
        this.nTopRankingUserCharIdx = Serializer.LoadInt(stream);
        this.strTopRankingUserNick = Serializer.LoadString(stream, "utf-8");
        this.bRankReset = Serializer.LoadBoolean(stream);
        // The map is cleared first for the same reason as the item list: a reused instance holds
        // only the entries from this read.
        this.mapExtraData.Clear();
        int mapExtraDataCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int n = 0; n < mapExtraDataCount; ++n)
        {
            String key = Serializer.LoadString(stream, "utf-8");
            String value = Serializer.LoadString(stream, "utf-8");
            this.mapExtraData.Add(key, value);
        }
    }

    /// <summary>
    /// The flag affects only later calls. Set it before GetLength, Save or Load, and set it the
    /// same way on the writing and reading sides.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>_FISHING_BagUpgradeMoneyInfo</summary>
public sealed class _FISHING_BagUpgradeMoneyInfo : IMessage
{
    #region Definition
    /// <summary>
    /// Identifier checked by Load when this object is read at the top level rather than inside
    /// another message.
    /// </summary>
    public const Int32 nMsgID =  234929978;

    private bool bSubMessageFlag;

    public long llPriceGameMoney;
    public long llPriceCashMoney;

    public _FISHING_BagUpgradeMoneyInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "_FISHING_BagUpgradeMoneyInfo";
    }

    /// <summary>
    /// With the flag false, the length is GetIntLength of the identifier plus two GetLongLength
    /// terms. With the flag true, it is just the two long terms.
    /// </summary>
    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(this.llPriceGameMoney);
        nLength += Serializer.GetLongLength(this.llPriceCashMoney);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The game-money price is written before the cash price, and Load reads them in that
        // order. Swapping either side would silently exchange the two values.
        Serializer.SaveLong(stream, this.llPriceGameMoney);
        Serializer.SaveLong(stream, this.llPriceCashMoney);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("_FISHING_BagUpgradeMoneyInfo.Load() - Invalid message identifier");
            }
        }
        // Reads the two prices in the order Save wrote them, once the optional header has been
        // checked.
        this.llPriceGameMoney = Serializer.LoadLong(stream);
        this.llPriceCashMoney = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>_FISHING_BagUpgradeInfo</summary>
public sealed class _FISHING_BagUpgradeInfo : IMessage
{
    #region Definition
    public const Int32 nMsgID =  115120426;

    private bool bSubMessageFlag;

    /// <summary>
    /// Maps an int key to a price pair. The object is created in the constructor and reused: Load
    /// clears it rather than allocating a new map.
    /// </summary>
    public Dictionary<int, _FISHING_BagUpgradeMoneyInfo> mapUpgradeInfo;

    public _FISHING_BagUpgradeInfo()
    {
        this.bSubMessageFlag = false;
        this.mapUpgradeInfo = new Dictionary<int, _FISHING_BagUpgradeMoneyInfo>();
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "_FISHING_BagUpgradeInfo";
    }

    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the entry count that Save writes directly. For example, three entries
        // total 4 plus three key lengths plus three nested message lengths.
        nLength += sizeof(Int32);
        foreach (KeyValuePair<int, _FISHING_BagUpgradeMoneyInfo> mapUpgradeInfoData in this.mapUpgradeInfo)
        {
            nLength += Serializer.GetIntLength(mapUpgradeInfoData.Key);
            nLength += Serializer.GetMessageLength(mapUpgradeInfoData.Value);
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(IPAddress.HostToNetworkOrder(this.mapUpgradeInfo.Count));
        foreach (KeyValuePair<int, _FISHING_BagUpgradeMoneyInfo> mapUpgradeInfoData in this.mapUpgradeInfo)
        {
            // Each entry is written as the int key followed by the nested price message. Load
            // reads the pairs in the same key-then-value order.
            Serializer.SaveInt(stream, mapUpgradeInfoData.Key);
            Serializer.SaveMessage(stream, mapUpgradeInfoData.Value);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("_FISHING_BagUpgradeInfo.Load() - Invalid message identifier");
            }
        }
        // Clearing first means entries from a previous Load on this instance do not survive.
        this.mapUpgradeInfo.Clear();
        int mapUpgradeInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int n = 0; n < mapUpgradeInfoCount; ++n)
        {
            int key = Serializer.LoadInt(stream);
            // A new price object is created for each entry, so the map values are independent of
            // one another.
            _FISHING_BagUpgradeMoneyInfo value = new _FISHING_BagUpgradeMoneyInfo();
            Serializer.LoadMessage(stream, value);
            // Dictionary.Add throws ArgumentException if the stream holds the same key twice.
            // Entries added before that point stay in the map.
            this.mapUpgradeInfo.Add(key, value);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>_FIHSING_BagUpgradeInfoTableToC</summary>
public sealed class _FIHSING_BagUpgradeInfoTableToC : IMessage
{
    #region Definition
    public const Int32 nMsgID =  201113274;

    private bool bSubMessageFlag;

    /// <summary>
    /// Outer table keyed by int. Each value holds its own map of price pairs, so the payload is a
    /// two-level table.
    /// </summary>
    public Dictionary<int, _FISHING_BagUpgradeInfo> mapTable;

    public _FIHSING_BagUpgradeInfoTableToC()
    {
        this.bSubMessageFlag = false;
        this.mapTable = new Dictionary<int, _FISHING_BagUpgradeInfo>();
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "_FIHSING_BagUpgradeInfoTableToC";
    }

    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the outer count. The nested GetMessageLength call for each value covers
        // that value's own count prefix and entries.
        nLength += sizeof(Int32);
        foreach (KeyValuePair<int, _FISHING_BagUpgradeInfo> mapTableData in this.mapTable)
        {
            nLength += Serializer.GetIntLength(mapTableData.Key);
            nLength += Serializer.GetMessageLength(mapTableData.Value);
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The outer count goes first, then each key and its whole nested map. The reader therefore
        // finishes one inner map before reading the next outer key.
        stream.Write(IPAddress.HostToNetworkOrder(this.mapTable.Count));
        foreach (KeyValuePair<int, _FISHING_BagUpgradeInfo> mapTableData in this.mapTable)
        {
            Serializer.SaveInt(stream, mapTableData.Key);
            Serializer.SaveMessage(stream, mapTableData.Value);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("_FIHSING_BagUpgradeInfoTableToC.Load() - Invalid message identifier");
            }
        }
        // Resets the table so that only entries from this stream remain after Load.
        this.mapTable.Clear();
        int mapTableCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int n = 0; n < mapTableCount; ++n)
        {
            // The key is read before the nested message, mirroring the order in Save.
            int key = Serializer.LoadInt(stream);
            _FISHING_BagUpgradeInfo value = new _FISHING_BagUpgradeInfo();
            Serializer.LoadMessage(stream, value);
            // A duplicate outer key in the stream makes Add throw ArgumentException, leaving the
            // earlier entries in place.
            this.mapTable.Add(key, value);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>CYLERIX_FISHING_AddAquariumSlotToC</summary>
public sealed class CYLERIX_FISHING_AddAquariumSlotToC : IMessage
{
    #region Definition
    /// <summary>
    /// Identifier for this reply; Load throws XDRException if the stream's header differs.
    /// </summary>
    public const Int32 nMsgID =  177870234;

    private bool bSubMessageFlag;

    public int nResult;
    public String strResult;
    public long llAquariumSeq;
    public int nAquariumSize;
    public long llGameMoney;
    public long llCashMoney;
    public long llAddSlotPrcGameMoney;
    public long llAddSlotPrcCashMoney;
    public long llProduceMax;
    public long llProduceNextUpgradeMax;
    public long llRefundGameMoney;

    public CYLERIX_FISHING_AddAquariumSlotToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "CYLERIX_FISHING_AddAquariumSlotToC";
    }

    /// <summary>
    /// Flat message: the optional header, then two ints, one UTF-8 string and eight longs, each
    /// measured by Serializer.
    /// </summary>
    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(this.nResult);
        nLength += Serializer.GetStringLength(this.strResult, "utf-8");
        nLength += Serializer.GetLongLength(this.llAquariumSeq);
        nLength += Serializer.GetIntLength(this.nAquariumSize);
        nLength += Serializer.GetLongLength(this.llGameMoney);
        nLength += Serializer.GetLongLength(this.llCashMoney);
        nLength += Serializer.GetLongLength(this.llAddSlotPrcGameMoney);
        nLength += Serializer.GetLongLength(this.llAddSlotPrcCashMoney);
        nLength += Serializer.GetLongLength(this.llProduceMax);
        nLength += Serializer.GetLongLength(this.llProduceNextUpgradeMax);
        nLength += Serializer.GetLongLength(this.llRefundGameMoney);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.nResult);
        // The string is encoded as UTF-8 here, and Load decodes it with the same encoding name;
        // the two must match.
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveLong(stream, this.llAquariumSeq);
        Serializer.SaveInt(stream, this.nAquariumSize);
        Serializer.SaveLong(stream, this.llGameMoney);
        Serializer.SaveLong(stream, this.llCashMoney);
        Serializer.SaveLong(stream, this.llAddSlotPrcGameMoney);
        Serializer.SaveLong(stream, this.llAddSlotPrcCashMoney);
        Serializer.SaveLong(stream, this.llProduceMax);
        Serializer.SaveLong(stream, this.llProduceNextUpgradeMax);
        Serializer.SaveLong(stream, this.llRefundGameMoney);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_AddAquariumSlotToC.Load() - Invalid message identifier");
            }
        }
        // Reads the fields in exactly the order Save wrote them. The long fields have the same
        // type, so a misordered read would not fail; it would just move values between fields.
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.llAquariumSeq = Serializer.LoadLong(stream);
        this.nAquariumSize = Serializer.LoadInt(stream);
        this.llGameMoney = Serializer.LoadLong(stream);
        this.llCashMoney = Serializer.LoadLong(stream);
        this.llAddSlotPrcGameMoney = Serializer.LoadLong(stream);
        this.llAddSlotPrcCashMoney = Serializer.LoadLong(stream);
        this.llProduceMax = Serializer.LoadLong(stream);
        this.llProduceNextUpgradeMax = Serializer.LoadLong(stream);
        this.llRefundGameMoney = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>_FISHING_Landing_QuestProgressInfo</summary>
public sealed class _FISHING_Landing_QuestProgressInfo : IMessage
{
    #region Definition
    /// <summary>
    /// Identifier checked only when this object is loaded at the top level, with the sub-message
    /// flag false.
    /// </summary>
    public const Int32 nMsgID =  129925962;

    private bool bSubMessageFlag;

    public int nId;
    public int nProgressCnt;

    public _FISHING_Landing_QuestProgressInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "_FISHING_Landing_QuestProgressInfo";
    }

    /// <summary>
    /// Two ints follow the optional header. This type is normally carried inside
    /// CYLERIX_FISHING_LandingQuestProgressInfoToC as a list element.
    /// </summary>
    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(this.nId);
        nLength += Serializer.GetIntLength(this.nProgressCnt);
        return nLength;
    }

    /// <summary>
    /// Writes the optional header, then the id, then the progress count.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.nId);
        Serializer.SaveInt(stream, this.nProgressCnt);
    }

    /// <summary>
    /// Reads back the id and progress count in the order Save wrote them.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("_FISHING_Landing_QuestProgressInfo.Load() - Invalid message identifier");
            }
        }
        this.nId = Serializer.LoadInt(stream);
        this.nProgressCnt = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>CYLERIX_FISHING_LandingQuestProgressInfoToC</summary>
public sealed class CYLERIX_FISHING_LandingQuestProgressInfoToC : IMessage
{
    #region Definition
    public const Int32 nMsgID =  224106698;

    private bool bSubMessageFlag;

    /// <summary>
    /// Uses List rather than LinkedList. Save iterates in index order and Load appends with Add, so
    /// positions are preserved.
    /// </summary>
    public List<_FISHING_Landing_QuestProgressInfo> vecInfo;

    public CYLERIX_FISHING_LandingQuestProgressInfoToC()
    {
        this.bSubMessageFlag = false;
        this.vecInfo = new List<_FISHING_Landing_QuestProgressInfo>();
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "CYLERIX_FISHING_LandingQuestProgressInfoToC";
    }

    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the element count. With two elements, the total is the optional header
        // plus 4 plus the two GetMessageLength results.
        nLength += sizeof(Int32);
        foreach (IMessage subMessage in this.vecInfo)
        {
            nLength += Serializer.GetMessageLength(subMessage);
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is written before the elements so that Load can size its loop.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecInfo.Count));
        foreach (IMessage subMessage in this.vecInfo)
        {
            Serializer.SaveMessage(stream, subMessage);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_LandingQuestProgressInfoToC.Load() - Invalid message identifier");
            }
        }
        // Emptied before reading, so a reused instance holds only the elements from this stream.
        this.vecInfo.Clear();
        int vecInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count leaves the list empty. Each pass creates a fresh element object
        // and fills it from the stream.
        for (int n = 0; n < vecInfoCount; ++n)
        {
            _FISHING_Landing_QuestProgressInfo subMessage = new _FISHING_Landing_QuestProgressInfo();
            Serializer.LoadMessage(stream, subMessage);
            this.vecInfo.Add(subMessage);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>CYLERIX_FISHING_QuestAcceptToC</summary>
public sealed class CYLERIX_FISHING_QuestAcceptToC : IMessage
{
    #region Definition
    public const Int32 nMsgID =  148181386;

    private bool bSubMessageFlag;

    /// <summary>
    /// Result code sent first after the optional header, followed by the UTF-8 result string.
    /// </summary>
    public int nResult;
    public String strResult;
    public int nId;
    public bool bAccept;

    public CYLERIX_FISHING_QuestAcceptToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "CYLERIX_FISHING_QuestAcceptToC";
    }

    /// <summary>
    /// Length is the optional header plus one int, one UTF-8 string, one int and one boolean, in
    /// the same order Save writes them.
    /// </summary>
    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(this.nResult);
        nLength += Serializer.GetStringLength(this.strResult, "utf-8");
        nLength += Serializer.GetIntLength(this.nId);
        nLength += Serializer.GetBooleanLength(this.bAccept);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveInt(stream, this.nId);
        // The boolean comes last, so Load reads it only after the id.
        Serializer.SaveBoolean(stream, this.bAccept);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_QuestAcceptToC.Load() - Invalid message identifier");
            }
        }
        // Assigns the fields in sequence. A failure on a later read leaves the earlier fields
        // already updated.
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.nId = Serializer.LoadInt(stream);
        this.bAccept = Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}

///<summary>CYLERIX_FISHING_IsFirstLoginTodayToC</summary>
public sealed class CYLERIX_FISHING_IsFirstLoginTodayToC : IMessage
{
    #region Definition
    /// <summary>
    /// Identifier that makes up the entire payload of this body-less message when it is sent at the
    /// top level.
    /// </summary>
    public const Int32 nMsgID =  239909178;

    private bool bSubMessageFlag;

    public CYLERIX_FISHING_IsFirstLoginTodayToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "CYLERIX_FISHING_IsFirstLoginTodayToC";
    }

    /// <summary>
    /// Carries no fields. With the flag false, the length is just the identifier's size; with the
    /// flag true, GetLength returns 0.
    /// </summary>
    public override Int32 GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        return nLength;
    }

    /// <summary>
    /// Writes only the identifier, and writes nothing at all when the sub-message flag is set.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    /// <summary>
    /// Only validates the identifier. With the flag set, Load reads no bytes and returns at once.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nMsgInStream = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgInStream != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_IsFirstLoginTodayToC.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion
}
