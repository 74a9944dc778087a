/// <summary>
/// Defines several message types that each turn their public fields into bytes on a binary stream
/// and read them back, following one shared pattern. GetLength adds up field sizes, Save writes the
/// fields and Load reads them, all in one fixed order, so the three methods have to be changed
/// together. Unless the sub-message flag is set, Save first writes the type's 32-bit identifier in
/// network byte order, and Load throws XDRException when the leading identifier differs. Lists and
/// dictionaries go out as a 4-byte big-endian count followed by their elements, and nested messages
/// pass through the serializer's message helpers.
/// </summary>
public sealed class CYLERIX_FISHING_User_AchieveSelectedToC : XDR.IMessage {
    /// <summary>
    /// Identifier written ahead of the fields and checked by Load. Each type in this file has a
    /// different value, and writer and reader must agree on it for this exact field layout.
    /// </summary>
    public const int nMsgID = 196084298;
    /// <summary>
    /// When true, GetLength, Save and Load all skip the leading identifier. Writer and reader must
    /// use the same setting, or Load reads the first field as the identifier, or the identifier as
    /// the first field.
    /// </summary>
    private bool bSubMessageFlag;
    public int nResult;
    public string strResult;
    public int nId;
    /// <summary>
    /// Starts with the flag clear, so a standalone instance carries its identifier unless
    /// SetSubMessageFlag(true) is called first.
    /// </summary>
    public CYLERIX_FISHING_User_AchieveSelectedToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_User_AchieveSelectedToC";
    }
    /// <summary>
    /// Must count exactly the bytes Save writes. A field added to Save but not here makes the
    /// reported length too short for the bytes that follow.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            // This is counted only when Save will actually write the identifier, so the length
            // tracks the flag the same way Save does.
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(nResult);
        length += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        length += XDR.Translator.Serializer.GetIntLength(nId);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            // HostToNetworkOrder makes BinaryWriter put the identifier on the stream big-endian
            // whatever the host byte order is. Load undoes this with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The wire order is int, string, int. Fields carry no tags, so Load must read them in this
        // same sequence or every later value shifts.
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        XDR.Translator.Serializer.SaveInt(stream, nId);
    }
    /// <summary>
    /// Reads the fields in the order Save wrote them and overwrites the current values of this
    /// instance.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch means the bytes belong to another message type or the stream is out of
            // step. The check throws before any field is assigned, so the old values stay in
            // place.
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_User_AchieveSelectedToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nId = XDR.Translator.Serializer.LoadInt(stream);
    }
    /// <summary>
    /// Set this before calling GetLength, Save or Load. Changing it between GetLength and Save
    /// makes the computed length differ from the written bytes by the identifier's size.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Holds a single integer. With the flag set, its whole payload is just the nId value.
/// </summary>
public sealed class CYLERIX_FISHING_User_AchieveCompleteToC : XDR.IMessage {
    public const int nMsgID = 159904474;
    private bool bSubMessageFlag;
    public int nId;
    public CYLERIX_FISHING_User_AchieveCompleteToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_User_AchieveCompleteToC";
    }
    /// <summary>
    /// With the flag clear this is the identifier's length plus nId's length. With the flag set,
    /// only nId is counted.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(nId);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nId);
    }
    /// <summary>
    /// Same identifier check as the other types, followed by a single integer read.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_User_AchieveCompleteToC.Load() - Invalid message identifier");
            }
        }
        nId = XDR.Translator.Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// One leader entry for a fishing spot. It is used mostly as an element inside
/// CYLERIX_FISHING_FisheryPointBossRankToC, where the sub-message flag decides whether its own id is
/// written.
/// </summary>
public sealed class _FISHING_FisheryPointBossRankInfo : XDR.IMessage {
    public const int nMsgID = 209415690;
    private bool bSubMessageFlag;
    public int nFisheryId;
    public long llLeaderMemberNo;
    public string strLeaderNick;
    public _FISHING_FisheryPointBossRankInfo() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_FisheryPointBossRankInfo";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The wire order is int, long, string, and Save and Load keep the same sequence.
        length += XDR.Translator.Serializer.GetIntLength(nFisheryId);
        length += XDR.Translator.Serializer.GetLongLength(llLeaderMemberNo);
        length += XDR.Translator.Serializer.GetStringLength(strLeaderNick, "utf-8");
        return length;
    }
    /// <summary>
    /// The flag here is this entry's own. The container passes each entry to SaveMessage, which
    /// decides what reaches the stream.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nFisheryId);
        XDR.Translator.Serializer.SaveLong(stream, llLeaderMemberNo);
        XDR.Translator.Serializer.SaveString(stream, strLeaderNick, "utf-8");
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("_FISHING_FisheryPointBossRankInfo.Load() - Invalid message identifier");
            }
        }
        nFisheryId = XDR.Translator.Serializer.LoadInt(stream);
        llLeaderMemberNo = XDR.Translator.Serializer.LoadLong(stream);
        // The string is read last, so its length handling sets where the next entry in the
        // enclosing list begins.
        strLeaderNick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Serializes a list of leader entries as a count followed by each entry through the serializer's
/// message helpers.
/// </summary>
public sealed class CYLERIX_FISHING_FisheryPointBossRankToC : XDR.IMessage {
    public const int nMsgID = 251772634;
    private bool bSubMessageFlag;
    /// <summary>
    /// List keeps insertion order, and Load appends entries in the order it reads them, so the
    /// element order survives a save and reload.
    /// </summary>
    public System.Collections.Generic.List<_FISHING_FisheryPointBossRankInfo> vecRankInfo = new System.Collections.Generic.List<_FISHING_FisheryPointBossRankInfo>();
    public CYLERIX_FISHING_FisheryPointBossRankToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_FisheryPointBossRankToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Adds 4 bytes for the count prefix that Save writes with BinaryWriter.Write(int). With
        // the flag set and an empty list, GetLength returns exactly 4.
        length += 4;
        foreach (_FISHING_FisheryPointBossRankInfo item in this.vecRankInfo) {
            // Each entry's size comes from the serializer's message helper, so GetLength and
            // SaveMessage must agree on whether the nested identifier is included.
            length += XDR.Translator.Serializer.GetMessageLength(item);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count goes out big-endian in the same way as the identifier, and Load reads it back
        // with NetworkToHostOrder.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecRankInfo.Count));
        foreach (_FISHING_FisheryPointBossRankInfo item in this.vecRankInfo) {
            XDR.Translator.Serializer.SaveMessage(stream, item);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_FisheryPointBossRankToC.Load() - Invalid message identifier");
            }
        }
        // Clearing first makes Load replace the list rather than append to it when an instance is
        // reused for a second message.
        this.vecRankInfo.Clear();
        // A zero or negative count leaves the list empty, because the loop body never runs.
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; i++) {
            // A fresh entry is created for each element, so no two list positions share one
            // object.
            _FISHING_FisheryPointBossRankInfo fisheryPointBossRankInfo = new _FISHING_FisheryPointBossRankInfo();
            XDR.Translator.Serializer.LoadMessage(stream, fisheryPointBossRankInfo);
            this.vecRankInfo.Add(fisheryPointBossRankInfo);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Serializes a map from long keys to nested messages as a count followed by key and value pairs.
/// </summary>
public sealed class CYLERIX_FISHING_AquariumExtraDataToC : XDR.IMessage {
    public const int nMsgID = 12411626;
    private bool bSubMessageFlag;
    /// <summary>
    /// Dictionary enumeration order is not guaranteed, so Save may put pairs on the stream in any
    /// order. Only the set of pairs survives a round trip, not their order.
    /// </summary>
    public System.Collections.Generic.Dictionary<long, _FISHING_AquariumExtraData> mapData = new System.Collections.Generic.Dictionary<long, _FISHING_AquariumExtraData>();
    public CYLERIX_FISHING_AquariumExtraDataToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_AquariumExtraDataToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Adds 4 bytes for the pair count. Each pair then adds its key's long length plus the
        // nested message's length.
        length += 4;
        foreach (System.Collections.Generic.KeyValuePair<long, _FISHING_AquariumExtraData> pair in mapData) {
            length += XDR.Translator.Serializer.GetLongLength(pair.Key);
            length += XDR.Translator.Serializer.GetMessageLength(pair.Value);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapData.Count));
        // The key is written before its value, and Load reads them in that same order.
        foreach (System.Collections.Generic.KeyValuePair<long, _FISHING_AquariumExtraData> pair in mapData) {
            XDR.Translator.Serializer.SaveLong(stream, pair.Key);
            XDR.Translator.Serializer.SaveMessage(stream, pair.Value);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_AquariumExtraDataToC.Load() - Invalid message identifier");
            }
        }
        // Clearing makes Load replace the map's contents instead of merging them with earlier
        // data.
        mapData.Clear();
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; i++) {
            long key = XDR.Translator.Serializer.LoadLong(stream);
            _FISHING_AquariumExtraData aquariumExtraData = new _FISHING_AquariumExtraData();
            XDR.Translator.Serializer.LoadMessage(stream, aquariumExtraData);
            // Dictionary.Add throws ArgumentException when the stream repeats a key. The load then
            // stops part-way, with the earlier pairs already in the map and the stream left
            // mid-message.
            mapData.Add(key, aquariumExtraData);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Four scalar fields with wire order int, string, long, string, and no collections.
/// </summary>
public sealed class CYLERIX_FISHING_AquariumChangeNameToC : XDR.IMessage {
    public const int nMsgID = 212143786;
    private bool bSubMessageFlag;
    public int nResult;
    public string strResult;
    public long llItemSeq;
    public string strName;
    public CYLERIX_FISHING_AquariumChangeNameToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_AquariumChangeNameToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Both strings are measured with the same "utf-8" encoding Save uses. Measuring with
        // another encoding would miscount any text that has non-ASCII characters.
        length += XDR.Translator.Serializer.GetIntLength(nResult);
        length += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        length += XDR.Translator.Serializer.GetLongLength(llItemSeq);
        length += XDR.Translator.Serializer.GetStringLength(strName, "utf-8");
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
        XDR.Translator.Serializer.SaveString(stream, strName, "utf-8");
    }
    /// <summary>
    /// Reads the result code and text first, then the long and the name, in the order Save wrote
    /// them.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_AquariumChangeNameToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
        strName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Seven scalar fields come first, and the item list comes last on the wire.
/// </summary>
public sealed class CYLERIX_FISHING_BreakItemToC : XDR.IMessage {
    public const int nMsgID = 223244666;
    private bool bSubMessageFlag;
    public int nResult;
    public string strResult;
    public long llBreakedItemSeq;
    public long llItemId;
    public int nItemCnt;
    public long llGameMoney;
    public long llCashMoney;
    /// <summary>
    /// LinkedList keeps insertion order, and Load rebuilds it with AddLast, so item order survives
    /// a round trip.
    /// </summary>
    public System.Collections.Generic.LinkedList<_FISHING_ITEM> itemList = new System.Collections.Generic.LinkedList<_FISHING_ITEM>();
    public CYLERIX_FISHING_BreakItemToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_BreakItemToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The scalar sizes are added in the same order Save writes the fields. Only the total
        // matters here, but keeping the order makes the two methods easy to compare.
        length += XDR.Translator.Serializer.GetIntLength(nResult);
        length += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        length += XDR.Translator.Serializer.GetLongLength(llBreakedItemSeq);
        length += XDR.Translator.Serializer.GetLongLength(llItemId);
        length += XDR.Translator.Serializer.GetIntLength(nItemCnt);
        length += XDR.Translator.Serializer.GetLongLength(llGameMoney);
        length += XDR.Translator.Serializer.GetLongLength(llCashMoney);
        // Adds 4 bytes for the item count that comes right after llCashMoney on the wire.
        length += 4;
        foreach (_FISHING_ITEM item in this.itemList) {
            length += XDR.Translator.Serializer.GetMessageLength(item);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, llBreakedItemSeq);
        XDR.Translator.Serializer.SaveLong(stream, llItemId);
        XDR.Translator.Serializer.SaveInt(stream, nItemCnt);
        XDR.Translator.Serializer.SaveLong(stream, llGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
        // The count is taken from the list when Save runs, so the prefix always matches the number
        // of items written after it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.itemList.Count));
        foreach (_FISHING_ITEM item in this.itemList) {
            XDR.Translator.Serializer.SaveMessage(stream, item);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_BreakItemToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llBreakedItemSeq = XDR.Translator.Serializer.LoadLong(stream);
        llItemId = XDR.Translator.Serializer.LoadLong(stream);
        nItemCnt = XDR.Translator.Serializer.LoadInt(stream);
        llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
        // Clearing before the loop stops items from a previous Load on this instance from being
        // kept.
        this.itemList.Clear();
        // A zero or negative count reads no items, and the list stays empty.
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; i++) {
            _FISHING_ITEM fishingItem = new _FISHING_ITEM();
            XDR.Translator.Serializer.LoadMessage(stream, fishingItem);
            this.itemList.AddLast(fishingItem);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Mixes scalars and two lists. Wire order is result int and string, then the long list, then
/// llItemId and nItemCnt, and then the message list. Field declaration order does not set this
/// order; Save and Load do.
/// </summary>
public sealed class CYLERIX_FISHING_MixPartsToC : XDR.IMessage {
    public const int nMsgID = 131375834;
    private bool bSubMessageFlag;
    public int nResult;
    public string strResult;
    public long llItemId;
    public int nItemCnt;
    /// <summary>
    /// Plain long values that are written with SaveLong and carry no per-element identifier.
    /// </summary>
    public System.Collections.Generic.LinkedList<long> lstUsedPartsSeq = new System.Collections.Generic.LinkedList<long>();
    public System.Collections.Generic.LinkedList<_FISHING_ITEM> getItemList = new System.Collections.Generic.LinkedList<_FISHING_ITEM>();
    public CYLERIX_FISHING_MixPartsToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_MixPartsToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(nResult);
        length += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        // Adds 4 bytes for the count of lstUsedPartsSeq. For example, three entries add 4 plus
        // three GetLongLength values before llItemId is counted.
        length += 4;
        foreach (long item in lstUsedPartsSeq) {
            length += XDR.Translator.Serializer.GetLongLength(item);
        }
        length += XDR.Translator.Serializer.GetLongLength(llItemId);
        length += XDR.Translator.Serializer.GetIntLength(nItemCnt);
        length += 4;
        foreach (_FISHING_ITEM item2 in this.getItemList) {
            length += XDR.Translator.Serializer.GetMessageLength(item2);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        // This count sits between strResult and the list's values, before llItemId, so Load must
        // read it at the same point.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstUsedPartsSeq.Count));
        foreach (long item in lstUsedPartsSeq) {
            XDR.Translator.Serializer.SaveLong(stream, item);
        }
        XDR.Translator.Serializer.SaveLong(stream, llItemId);
        XDR.Translator.Serializer.SaveInt(stream, nItemCnt);
        // The second list gets its own count prefix, separate from the first list's count.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.getItemList.Count));
        foreach (_FISHING_ITEM item2 in this.getItemList) {
            XDR.Translator.Serializer.SaveMessage(stream, item2);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_MixPartsToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        // Each list is cleared and then filled from its own count, so the two lists never share
        // entries.
        this.lstUsedPartsSeq.Clear();
        int partsCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < partsCount; i++) {
            long value = XDR.Translator.Serializer.LoadLong(stream);
            this.lstUsedPartsSeq.AddLast(value);
        }
        llItemId = XDR.Translator.Serializer.LoadLong(stream);
        nItemCnt = XDR.Translator.Serializer.LoadInt(stream);
        // Cleared just before its count is read, after the scalars, in the same position Save
        // wrote it.
        this.getItemList.Clear();
        int itemCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int j = 0; j < itemCount; j++) {
            _FISHING_ITEM fishingItem = new _FISHING_ITEM();
            XDR.Translator.Serializer.LoadMessage(stream, fishingItem);
            this.getItemList.AddLast(fishingItem);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Has five independent collections plus scalars. Wire order is result int and string, lstFishSeq,
/// the two money longs, lstItemId, lstItemCnt, fishTank and then itemList. Each collection carries
/// its own 4-byte count.
/// </summary>
public sealed class CYLERIX_FISHING_ReleaseFishFromTankToC : XDR.IMessage {
    public const int nMsgID = 56178010;
    private bool bSubMessageFlag;
    public int nResult;
    public string strResult;
    public long llGameMoney;
    public long llCashMoney;
    public System.Collections.Generic.LinkedList<long> lstFishSeq = new System.Collections.Generic.LinkedList<long>();
    /// <summary>
    /// lstItemId and lstItemCnt go out as separate lists with separate counts. Nothing here ties
    /// their lengths together, so each keeps whatever length it was given.
    /// </summary>
    public System.Collections.Generic.LinkedList<long> lstItemId = new System.Collections.Generic.LinkedList<long>();
    public System.Collections.Generic.LinkedList<int> lstItemCnt = new System.Collections.Generic.LinkedList<int>();
    public System.Collections.Generic.LinkedList<_FishTankFishInfo> fishTank = new System.Collections.Generic.LinkedList<_FishTankFishInfo>();
    public System.Collections.Generic.LinkedList<_FISHING_ITEM> itemList = new System.Collections.Generic.LinkedList<_FISHING_ITEM>();
    public CYLERIX_FISHING_ReleaseFishFromTankToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "CYLERIX_FISHING_ReleaseFishFromTankToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(nResult);
        length += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        // The first of five 4-byte count prefixes. With the flag set and every collection empty,
        // the prefixes add 20 bytes on top of the two result fields and the two money longs.
        length += 4;
        foreach (long item in lstFishSeq) {
            length += XDR.Translator.Serializer.GetLongLength(item);
        }
        length += XDR.Translator.Serializer.GetLongLength(llGameMoney);
        length += XDR.Translator.Serializer.GetLongLength(llCashMoney);
        length += 4;
        foreach (long item2 in lstItemId) {
            length += XDR.Translator.Serializer.GetLongLength(item2);
        }
        length += 4;
        foreach (int item3 in lstItemCnt) {
            length += XDR.Translator.Serializer.GetIntLength(item3);
        }
        length += 4;
        foreach (_FishTankFishInfo item4 in this.fishTank) {
            length += XDR.Translator.Serializer.GetMessageLength(item4);
        }
        length += 4;
        foreach (_FISHING_ITEM item5 in this.itemList) {
            length += XDR.Translator.Serializer.GetMessageLength(item5);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        // lstFishSeq is written before the money fields, even though it is declared after them.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstFishSeq.Count));
        foreach (long item in lstFishSeq) {
            XDR.Translator.Serializer.SaveLong(stream, item);
        }
        XDR.Translator.Serializer.SaveLong(stream, llGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstItemId.Count));
        foreach (long item2 in lstItemId) {
            XDR.Translator.Serializer.SaveLong(stream, item2);
        }
        // Integers written with SaveInt, so each element is sized with GetIntLength and not
        // GetLongLength.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstItemCnt.Count));
        foreach (int item3 in lstItemCnt) {
            XDR.Translator.Serializer.SaveInt(stream, item3);
        }
        // Nested fish entries go through SaveMessage, in the order they appear in the linked list.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.fishTank.Count));
        foreach (_FishTankFishInfo value in this.fishTank) {
            XDR.Translator.Serializer.SaveMessage(stream, value);
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.itemList.Count));
        foreach (_FISHING_ITEM value2 in this.itemList) {
            XDR.Translator.Serializer.SaveMessage(stream, value2);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_ReleaseFishFromTankToC.Load() - Invalid message identifier");
            }
        }
        // Each collection below is cleared and then refilled from its own count, in the same order
        // Save wrote them. A negative count leaves that collection empty and moves on to the next
        // field.
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.lstFishSeq.Clear();
        int fishCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < fishCount; i++) {
            long value = XDR.Translator.Serializer.LoadLong(stream);
            this.lstFishSeq.AddLast(value);
        }
        llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
        this.lstItemId.Clear();
        int itemIdCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int j = 0; j < itemIdCount; j++) {
            long value2 = XDR.Translator.Serializer.LoadLong(stream);
            this.lstItemId.AddLast(value2);
        }
        this.lstItemCnt.Clear();
        int itemCntCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int k = 0; k < itemCntCount; k++) {
            int value3 = XDR.Translator.Serializer.LoadInt(stream);
            this.lstItemCnt.AddLast(value3);
        }
        // Each entry is read into a new instance and appended, so the list order matches the write
        // order.
        this.fishTank.Clear();
        int tankCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int l = 0; l < tankCount; l++) {
            _FishTankFishInfo fishTankFishInfo = new _FishTankFishInfo();
            XDR.Translator.Serializer.LoadMessage(stream, fishTankFishInfo);
            this.fishTank.AddLast(fishTankFishInfo);
        }
        // The last collection on the wire. After it, the stream sits at the end of this message's
        // bytes as long as the lengths were consistent.
        this.itemList.Clear();
        int itemCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int m = 0; m < itemCount; m++) {
            _FISHING_ITEM fishingItem = new _FISHING_ITEM();
            XDR.Translator.Serializer.LoadMessage(stream, fishingItem);
            this.itemList.AddLast(fishingItem);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
