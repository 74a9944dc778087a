/// <summary>
/// Defines message types that turn fishing server data into bytes on a stream and back, through the
/// XDR.IMessage contract. GetLength predicts the byte count, Save writes the fields, and Load reads
/// them back in the same order. Unless an instance's sub-message flag is set, it starts with its
/// own 32-bit identifier in network byte order; with the flag set, all three paths skip that
/// header. Collections go out as a 32-bit count followed by their entries, and nested messages go
/// through XDR.Translator.Serializer, so the list and map types build on the record types above
/// them. The flag is per-instance state, so writer and reader must set it the same way or the byte
/// positions drift.
/// </summary>
public sealed class _FISHING_SERVERDATA_LVUPDISCOUNT_LIST : XDR.IMessage {
    public _FISHING_SERVERDATA_LVUPDISCOUNT_LIST() {
        // A new message starts with the flag cleared, so it carries its identifier header until a
        // caller sets the flag.
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVERDATA_LVUPDISCOUNT_LIST";
    }
    public override int GetLength() {
        // The header term is added only when the flag is clear, which mirrors the same test in
        // Save and Load so all three agree on the byte layout.
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These four bytes are the element count, which Save writes with BinaryWriter.Write on an
        // int.
        len += 4;
        foreach (XDR.IMessage element in vecInfo) {
            len += XDR.Translator.Serializer.GetMessageLength(element);
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            // Network order makes the header big-endian whatever the host's byte order is, and
            // Load undoes it with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count comes before the elements so Load knows how many to read; an empty list still
        // writes this four-byte count and nothing after it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(vecInfo.Count));
        foreach (XDR.IMessage element in vecInfo) {
            XDR.Translator.Serializer.SaveMessage(stream, element);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // On a mismatch this throws XDRException after consuming four bytes, and vecInfo keeps
            // its old contents because Clear has not run yet.
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVERDATA_LVUPDISCOUNT_LIST.Load() - Invalid message identifier");
            }
        }
        // Clearing first makes Load replace the list rather than add to it; if a nested
        // LoadMessage throws partway, the elements read so far stay in the list.
        vecInfo.Clear();
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or a negative count runs the loop no times and leaves the list empty.
        for (var i = 0; i < len; i++) {
            // Each entry gets a fresh instance, so list entries never share state with one
            // another.
            _FISHING_SERVERDATA_LVUPDISCOUNT element = new _FISHING_SERVERDATA_LVUPDISCOUNT();
            XDR.Translator.Serializer.LoadMessage(stream, element);
            vecInfo.Add(element);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    /// <summary>
    /// This value is written as the header and checked on Load, so a stream saved by a type with a
    /// different identifier fails here with XDRException.
    /// </summary>
    public const int nMsgID = 250175866;
    /// <summary>
    /// Entries are saved and loaded in list order, since List enumeration follows index order.
    /// </summary>
    public System.Collections.Generic.List<_FISHING_SERVERDATA_LVUPDISCOUNT> vecInfo = new System.Collections.Generic.List<_FISHING_SERVERDATA_LVUPDISCOUNT>();
    /// <summary>
    /// Decides whether the identifier header is written and expected; GetSubMessageFlag and
    /// SetSubMessageFlag expose it to callers.
    /// </summary>
    bool bSubMessageFlag;
}
/// <summary>
/// Holds one setting record made of a long and three ints, stored back to back with no field tags.
/// </summary>
public sealed class _FISHING_SERVERDATA_HOOKFISHSETTING : XDR.IMessage {
    public _FISHING_SERVERDATA_HOOKFISHSETTING() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVERDATA_HOOKFISHSETTING";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The sum does not depend on order, but every field Save writes must be counted here, or
        // GetLength disagrees with the bytes actually written.
        len += XDR.Translator.Serializer.GetLongLength(llSeq);
        len += XDR.Translator.Serializer.GetIntLength(nFisheryId);
        len += XDR.Translator.Serializer.GetIntLength(nFishType);
        len += XDR.Translator.Serializer.GetIntLength(nFishSizeGrade);
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The stream has no field names, so Save and Load must visit llSeq, nFisheryId, nFishType
        // and nFishSizeGrade in this same order; swapping two ints would load values silently into
        // the wrong fields.
        XDR.Translator.Serializer.SaveLong(stream, llSeq);
        XDR.Translator.Serializer.SaveInt(stream, nFisheryId);
        XDR.Translator.Serializer.SaveInt(stream, nFishType);
        XDR.Translator.Serializer.SaveInt(stream, nFishSizeGrade);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVERDATA_HOOKFISHSETTING.Load() - Invalid message identifier");
            }
        }
        // The fields are read in the order Save wrote them, starting right after the header, or
        // right at the stream position when the flag is set.
        llSeq = XDR.Translator.Serializer.LoadLong(stream);
        nFisheryId = XDR.Translator.Serializer.LoadInt(stream);
        nFishType = XDR.Translator.Serializer.LoadInt(stream);
        nFishSizeGrade = XDR.Translator.Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 245226218;
    public long llSeq;
    public int nFisheryId;
    public int nFishType;
    public int nFishSizeGrade;
    bool bSubMessageFlag;
}
/// <summary>
/// Wraps a list of setting records as a count followed by each nested record.
/// </summary>
public sealed class _FISHING_SERVERDATA_HOOKFISHSETTING_LIST : XDR.IMessage {
    public _FISHING_SERVERDATA_HOOKFISHSETTING_LIST() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVERDATA_HOOKFISHSETTING_LIST";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Worked example: with the flag clear and two settings, the result is GetIntLength(nMsgID)
        // + 4 + the two values from GetMessageLength.
        len += 4;
        foreach (XDR.IMessage element in vecSettingFish) {
            len += XDR.Translator.Serializer.GetMessageLength(element);
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is taken from the list at the time of writing, so changing vecSettingFish
        // between GetLength and Save makes the two disagree.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(vecSettingFish.Count));
        foreach (XDR.IMessage element in vecSettingFish) {
            XDR.Translator.Serializer.SaveMessage(stream, element);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVERDATA_HOOKFISHSETTING_LIST.Load() - Invalid message identifier");
            }
        }
        vecSettingFish.Clear();
        // This reads the count written by Save, converted from network order, and it bounds how
        // many nested records the loop reads.
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (var i = 0; i < len; i++) {
            // Records are loaded into new instances, so entries from an earlier Load are not
            // reused.
            _FISHING_SERVERDATA_HOOKFISHSETTING element = new _FISHING_SERVERDATA_HOOKFISHSETTING();
            XDR.Translator.Serializer.LoadMessage(stream, element);
            vecSettingFish.Add(element);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 40651674;
    public System.Collections.Generic.List<_FISHING_SERVERDATA_HOOKFISHSETTING> vecSettingFish = new System.Collections.Generic.List<_FISHING_SERVERDATA_HOOKFISHSETTING>();
    bool bSubMessageFlag;
}
/// <summary>
/// Carries a string-to-string map saved as a count followed by key and value pairs, both encoded as
/// utf-8.
/// </summary>
public sealed class _FISHING_SERVERDATA_USEREXTRA_SAVEDATA : XDR.IMessage {
    public _FISHING_SERVERDATA_USEREXTRA_SAVEDATA() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVERDATA_USEREXTRA_SAVEDATA";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These four bytes hold the pair count; each pair then adds the encoded size of its key
        // and of its value.
        len += 4;
        foreach (System.Collections.Generic.KeyValuePair<string, string> element in mapExtra) {
            // The length depends on the encoding name, so the "utf-8" passed here must match the
            // one in Save and Load or the sizes differ for non-ASCII text.
            len += XDR.Translator.Serializer.GetStringLength(element.Key, "utf-8");
            len += XDR.Translator.Serializer.GetStringLength(element.Value, "utf-8");
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Dictionary enumeration order is not specified, so two equal maps may save their pairs in
        // different orders, although Load rebuilds the same set of pairs.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapExtra.Count));
        foreach (System.Collections.Generic.KeyValuePair<string, string> element in mapExtra) {
            // The key is written before the value, and Load relies on that to read them in the
            // same order.
            XDR.Translator.Serializer.SaveString(stream, element.Key, "utf-8");
            XDR.Translator.Serializer.SaveString(stream, element.Value, "utf-8");
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVERDATA_USEREXTRA_SAVEDATA.Load() - Invalid message identifier");
            }
        }
        // Clearing first gives replace semantics; pairs read before a failure stay in the map.
        mapExtra.Clear();
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (var i = 0; i < len; i++) {
            var key = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            var val = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            // Dictionary.Add throws ArgumentException if the stream repeats a key, which ends Load
            // with the earlier pairs kept.
            mapExtra.Add(key, val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 153294666;
    public System.Collections.Generic.Dictionary<string, string> mapExtra = new System.Collections.Generic.Dictionary<string, string>();
    bool bSubMessageFlag;
}
/// <summary>
/// Describes one item change as a long identifier and an int count, stored in that order.
/// </summary>
public sealed class _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO : XDR.IMessage {
    public _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // A long field is sized with GetLongLength and an int field with GetIntLength, matching
        // the SaveLong and SaveInt calls in Save.
        len += XDR.Translator.Serializer.GetLongLength(llChangeItemId);
        len += XDR.Translator.Serializer.GetIntLength(nChangeItemCount);
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The long is written before the int, and Load reads them in the same order.
        XDR.Translator.Serializer.SaveLong(stream, llChangeItemId);
        XDR.Translator.Serializer.SaveInt(stream, nChangeItemCount);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO.Load() - Invalid message identifier");
            }
        }
        // Reads back the two fields Save wrote, with no range check on either value.
        llChangeItemId = XDR.Translator.Serializer.LoadLong(stream);
        nChangeItemCount = XDR.Translator.Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 244584698;
    public long llChangeItemId;
    public int nChangeItemCount;
    bool bSubMessageFlag;
}
/// <summary>
/// Maps long keys to item change records and writes each entry as the key followed by the nested
/// record.
/// </summary>
public sealed class _FISHING_SERVERDATA_SHOP_ITEMCHANGE : XDR.IMessage {
    public _FISHING_SERVERDATA_SHOP_ITEMCHANGE() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVERDATA_SHOP_ITEMCHANGE";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These four bytes are the entry count; each entry then adds the key's long length and the
        // nested record's length.
        len += 4;
        foreach (System.Collections.Generic.KeyValuePair<long, _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO> element in mapChangeInfo) {
            // The key is stored beside the value rather than inside it, so it need not equal the
            // value's llChangeItemId, and no code here compares the two.
            len += XDR.Translator.Serializer.GetLongLength(element.Key);
            len += XDR.Translator.Serializer.GetMessageLength(element.Value);
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Entries follow the dictionary's enumeration order, which Load does not depend on because
        // it rebuilds the map by key.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapChangeInfo.Count));
        foreach (System.Collections.Generic.KeyValuePair<long, _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO> element in mapChangeInfo) {
            XDR.Translator.Serializer.SaveLong(stream, element.Key);
            XDR.Translator.Serializer.SaveMessage(stream, element.Value);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVERDATA_SHOP_ITEMCHANGE.Load() - Invalid message identifier");
            }
        }
        mapChangeInfo.Clear();
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (var i = 0; i < len; i++) {
            // The key is read before the nested record, matching the order used in Save.
            var key = XDR.Translator.Serializer.LoadLong(stream);
            _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO val = new _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO();
            XDR.Translator.Serializer.LoadMessage(stream, val);
            // A repeated key in the stream makes Dictionary.Add throw, which stops Load partway
            // through.
            mapChangeInfo.Add(key, val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 185473642;
    public System.Collections.Generic.Dictionary<long, _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO> mapChangeInfo = new System.Collections.Generic.Dictionary<long, _FISHING_SERVERDATA_SHOP_ITEMCHANGEINFO>();
    bool bSubMessageFlag;
}
/// <summary>
/// Holds one flat record of sixteen ints and two floats, fAttackDamage and fCriticalDamage, stored
/// in declaration order.
/// </summary>
public sealed class _FISHING_SERVER_EnhancingInfo : XDR.IMessage {
    public _FISHING_SERVER_EnhancingInfo() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVER_EnhancingInfo";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Every field Save writes must have a matching term here; the two floats are sized with
        // GetFloatLength, so changing a field's type means changing it in all three methods.
        len += XDR.Translator.Serializer.GetIntLength(nRevertPrice);
        len += XDR.Translator.Serializer.GetIntLength(nGrade);
        len += XDR.Translator.Serializer.GetIntLength(nPrice);
        len += XDR.Translator.Serializer.GetIntLength(nChance);
        len += XDR.Translator.Serializer.GetFloatLength(fAttackDamage);
        len += XDR.Translator.Serializer.GetIntLength(nAddHealth);
        len += XDR.Translator.Serializer.GetFloatLength(fCriticalDamage);
        len += XDR.Translator.Serializer.GetIntLength(nCriticalChance);
        len += XDR.Translator.Serializer.GetIntLength(nBigChance);
        len += XDR.Translator.Serializer.GetIntLength(nItemHealth);
        len += XDR.Translator.Serializer.GetIntLength(nFortune);
        len += XDR.Translator.Serializer.GetIntLength(nExp);
        len += XDR.Translator.Serializer.GetIntLength(nGold);
        len += XDR.Translator.Serializer.GetIntLength(nPoisonChance);
        len += XDR.Translator.Serializer.GetIntLength(nStunChance);
        len += XDR.Translator.Serializer.GetIntLength(nPoisonDamage);
        len += XDR.Translator.Serializer.GetIntLength(nPetType);
        len += XDR.Translator.Serializer.GetIntLength(nTimeup);
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The sequence from nRevertPrice to nTimeup is the wire layout; inserting a field anywhere
        // but at the same point in Load shifts every later value.
        XDR.Translator.Serializer.SaveInt(stream, nRevertPrice);
        XDR.Translator.Serializer.SaveInt(stream, nGrade);
        XDR.Translator.Serializer.SaveInt(stream, nPrice);
        XDR.Translator.Serializer.SaveInt(stream, nChance);
        // This float sits between int fields, so a reader expecting an int at this spot would read
        // the float's bytes as an int.
        XDR.Translator.Serializer.SaveFloat(stream, fAttackDamage);
        XDR.Translator.Serializer.SaveInt(stream, nAddHealth);
        XDR.Translator.Serializer.SaveFloat(stream, fCriticalDamage);
        XDR.Translator.Serializer.SaveInt(stream, nCriticalChance);
        XDR.Translator.Serializer.SaveInt(stream, nBigChance);
        XDR.Translator.Serializer.SaveInt(stream, nItemHealth);
        XDR.Translator.Serializer.SaveInt(stream, nFortune);
        XDR.Translator.Serializer.SaveInt(stream, nExp);
        XDR.Translator.Serializer.SaveInt(stream, nGold);
        XDR.Translator.Serializer.SaveInt(stream, nPoisonChance);
        XDR.Translator.Serializer.SaveInt(stream, nStunChance);
        XDR.Translator.Serializer.SaveInt(stream, nPoisonDamage);
        XDR.Translator.Serializer.SaveInt(stream, nPetType);
        XDR.Translator.Serializer.SaveInt(stream, nTimeup);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVER_EnhancingInfo.Load() - Invalid message identifier");
            }
        }
        // Each Load call consumes the same width the matching Save call wrote, so the reads must
        // follow that sequence exactly.
        nRevertPrice = XDR.Translator.Serializer.LoadInt(stream);
        nGrade = XDR.Translator.Serializer.LoadInt(stream);
        nPrice = XDR.Translator.Serializer.LoadInt(stream);
        nChance = XDR.Translator.Serializer.LoadInt(stream);
        fAttackDamage = XDR.Translator.Serializer.LoadFloat(stream);
        nAddHealth = XDR.Translator.Serializer.LoadInt(stream);
        fCriticalDamage = XDR.Translator.Serializer.LoadFloat(stream);
        nCriticalChance = XDR.Translator.Serializer.LoadInt(stream);
        nBigChance = XDR.Translator.Serializer.LoadInt(stream);
        nItemHealth = XDR.Translator.Serializer.LoadInt(stream);
        nFortune = XDR.Translator.Serializer.LoadInt(stream);
        nExp = XDR.Translator.Serializer.LoadInt(stream);
        nGold = XDR.Translator.Serializer.LoadInt(stream);
        nPoisonChance = XDR.Translator.Serializer.LoadInt(stream);
        nStunChance = XDR.Translator.Serializer.LoadInt(stream);
        nPoisonDamage = XDR.Translator.Serializer.LoadInt(stream);
        nPetType = XDR.Translator.Serializer.LoadInt(stream);
        nTimeup = XDR.Translator.Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 252319658;
    public int nRevertPrice;
    public int nGrade;
    public int nPrice;
    public int nChance;
    public float fAttackDamage;
    public int nAddHealth;
    public float fCriticalDamage;
    public int nCriticalChance;
    public int nBigChance;
    public int nItemHealth;
    public int nFortune;
    public int nExp;
    public int nGold;
    public int nPoisonChance;
    public int nStunChance;
    public int nPoisonDamage;
    public int nPetType;
    public int nTimeup;
    bool bSubMessageFlag;
}
/// <summary>
/// Wraps a list of enhancement records as a count followed by each nested record.
/// </summary>
public sealed class _FISHING_SERVER_EnhancingInfoList : XDR.IMessage {
    public _FISHING_SERVER_EnhancingInfoList() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVER_EnhancingInfoList";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Worked example: with the flag clear and no records, the result is GetIntLength(nMsgID) +
        // 4, the header plus an empty count.
        len += 4;
        foreach (XDR.IMessage element in vecInfo) {
            len += XDR.Translator.Serializer.GetMessageLength(element);
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is read from vecInfo at the time of writing and must match the number of
        // records the loop saves after it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(vecInfo.Count));
        foreach (XDR.IMessage element in vecInfo) {
            XDR.Translator.Serializer.SaveMessage(stream, element);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVER_EnhancingInfoList.Load() - Invalid message identifier");
            }
        }
        // Replace semantics: earlier contents are dropped before the new count is read.
        vecInfo.Clear();
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (var i = 0; i < len; i++) {
            // A fresh record is created for each slot, and it is filled in place by LoadMessage.
            _FISHING_SERVER_EnhancingInfo element = new _FISHING_SERVER_EnhancingInfo();
            XDR.Translator.Serializer.LoadMessage(stream, element);
            vecInfo.Add(element);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 67807642;
    public System.Collections.Generic.List<_FISHING_SERVER_EnhancingInfo> vecInfo = new System.Collections.Generic.List<_FISHING_SERVER_EnhancingInfo>();
    bool bSubMessageFlag;
}
/// <summary>
/// Maps int keys to whole enhancement lists, so one save nests three levels: this map, each list,
/// and each record in it.
/// </summary>
public sealed class _FISHING_SERVER_EnhancingMasterInfo : XDR.IMessage {
    public _FISHING_SERVER_EnhancingMasterInfo() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVER_EnhancingMasterInfo";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The four bytes are the entry count, and each entry adds its int key plus the full length
        // of its nested list.
        len += 4;
        foreach (System.Collections.Generic.KeyValuePair<int, _FISHING_SERVER_EnhancingInfoList> element in mapMastInfo) {
            len += XDR.Translator.Serializer.GetIntLength(element.Key);
            // The nested list's length already includes its own count and records, so nothing else
            // is added per entry.
            len += XDR.Translator.Serializer.GetMessageLength(element.Value);
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Each key is written just before its list, and the pairs repeat once for each entry in
        // the count.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapMastInfo.Count));
        foreach (System.Collections.Generic.KeyValuePair<int, _FISHING_SERVER_EnhancingInfoList> element in mapMastInfo) {
            XDR.Translator.Serializer.SaveInt(stream, element.Key);
            XDR.Translator.Serializer.SaveMessage(stream, element.Value);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVER_EnhancingMasterInfo.Load() - Invalid message identifier");
            }
        }
        // Clearing removes the earlier lists from the map; Load creates new list objects rather
        // than reusing them.
        mapMastInfo.Clear();
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (var i = 0; i < len; i++) {
            var key = XDR.Translator.Serializer.LoadInt(stream);
            // Each key gets a new list instance that LoadMessage fills with its own count and
            // records.
            _FISHING_SERVER_EnhancingInfoList val = new _FISHING_SERVER_EnhancingInfoList();
            XDR.Translator.Serializer.LoadMessage(stream, val);
            // Dictionary.Add throws if the stream repeats a key, which ends Load with the entries
            // read so far kept.
            mapMastInfo.Add(key, val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 173033626;
    public System.Collections.Generic.Dictionary<int, _FISHING_SERVER_EnhancingInfoList> mapMastInfo = new System.Collections.Generic.Dictionary<int, _FISHING_SERVER_EnhancingInfoList>();
    bool bSubMessageFlag;
}
/// <summary>
/// Stores a map from int keys to long values as a count followed by int and long pairs.
/// </summary>
public sealed class _FISHING_SERVER_USERSUBQUEST_HIST : XDR.IMessage {
    public _FISHING_SERVER_USERSUBQUEST_HIST() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "_FISHING_SERVER_USERSUBQUEST_HIST";
    }
    public override int GetLength() {
        var len = 0;
        if (!bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Worked example: with the flag clear and three entries, the result is
        // GetIntLength(nMsgID) + 4 + three times the sum of GetIntLength and GetLongLength.
        len += 4;
        foreach (System.Collections.Generic.KeyValuePair<int, long> element in mapSubQuestHist) {
            len += XDR.Translator.Serializer.GetIntLength(element.Key);
            len += XDR.Translator.Serializer.GetLongLength(element.Value);
        }
        return len;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count comes from the map at the time of writing, and the loop then writes exactly
        // that many pairs in enumeration order.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(mapSubQuestHist.Count));
        foreach (System.Collections.Generic.KeyValuePair<int, long> element in mapSubQuestHist) {
            XDR.Translator.Serializer.SaveInt(stream, element.Key);
            XDR.Translator.Serializer.SaveLong(stream, element.Value);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            var tMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (tMsgID != nMsgID) {
                throw new XDR.XDRException("_FISHING_SERVER_USERSUBQUEST_HIST.Load() - Invalid message identifier");
            }
        }
        mapSubQuestHist.Clear();
        var len = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (var i = 0; i < len; i++) {
            // The int key is read before the long value, matching Save.
            var key = XDR.Translator.Serializer.LoadInt(stream);
            var val = XDR.Translator.Serializer.LoadLong(stream);
            // A repeated key in the stream makes Add throw ArgumentException, which leaves the map
            // partly filled.
            mapSubQuestHist.Add(key, val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
    public const int nMsgID = 116194314;
    public System.Collections.Generic.Dictionary<int, long> mapSubQuestHist = new System.Collections.Generic.Dictionary<int, long>();
    bool bSubMessageFlag;
}
