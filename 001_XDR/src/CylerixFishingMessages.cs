/*
 * Each class here is one message that turns a fixed set of fields into a big-endian binary layout
 * and reads it back. GetLength adds up the byte count, Save writes the fields, and Load reads them
 * in the same order and checks the leading message id first. When the sub-message flag is set, the
 * id is left out of all three, so writer and reader must set it the same way. Lists and maps go
 * out as a four-byte big-endian count followed by their entries. Nested records and scalar fields
 * are passed to Serializer.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Carries a list of achievement records. On the wire it is the optional id, a four-byte big-endian
/// count, then each record in list order.
/// </summary>
public sealed class CYLERIX_FISHING_MoveQuestAchieveMainToC : XDR.IMessage
{
    /// <summary>
    /// Save writes this id first and Load compares against it. Changing the value breaks any peer
    /// that still expects the old one.
    /// </summary>
    public const int nMsgID = 44525066;
    /// <summary>
    /// When true, GetLength, Save and Load all skip the leading id. Both sides must agree on it: a
    /// reader expecting the id would take the count as the id, and a reader skipping it would take
    /// the id as the count.
    /// </summary>
    private bool bSubMessageFlag;


    /// <summary>
    /// LinkedList keeps insertion order, so records are written and rebuilt in the same sequence.
    /// </summary>
    public LinkedList<_FISHING_AchieveInfo> lstAchiveInfo = new LinkedList<_FISHING_AchieveInfo>();

    /// <summary>
    /// The flag starts false, so a new instance includes its id unless SetSubMessageFlag(true) is
    /// called before GetLength, Save or Load.
    /// </summary>
    public CYLERIX_FISHING_MoveQuestAchieveMainToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_MoveQuestAchieveMainToC";
    }
    
    /// <summary>
    /// Must list exactly what Save writes. If one is changed without the other, the predicted size
    /// no longer matches the bytes produced.
    /// </summary>
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the count. Save writes it with BinaryWriter.Write(int), which always
        // emits four bytes whatever the value.
        nSize += 4;
        foreach (XDR.IMessage val in lstAchiveInfo)
        {
            nSize += Serializer.GetMessageLength(val);
        }
        return nSize;
    }

    /// <summary>
    /// Write order is id (unless flagged), count, then records. Load reads in this same order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // HostToNetworkOrder makes the count big-endian. On a little-endian host, a count of 3
        // goes out as bytes 00 00 00 03.
        stream.Write(IPAddress.HostToNetworkOrder(lstAchiveInfo.Count));
        foreach (XDR.IMessage val in lstAchiveInfo)
        {
             Serializer.SaveMessage(stream, val);
        }
    }

    /// <summary>
    /// Reads the layout Save produced and replaces the list contents with the records found in the
    /// stream.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        // The id is checked before any field is touched. A mismatch throws XDRException and leaves
        // the object as it was.
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_MoveQuestAchieveMainToC.Load() - Invalid message identifier");
            }
        }
        // Clearing first lets one instance be loaded repeatedly without old records piling up. If
        // a read throws partway, the list keeps only the records read up to that point.
        lstAchiveInfo.Clear();
        // A count of zero, or a negative count, runs the loop zero times and leaves the list
        // empty.
        int objlstAchiveInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int objlstAchiveInfoLoop = 0; objlstAchiveInfoLoop < objlstAchiveInfoCount; ++objlstAchiveInfoLoop)
        {
            // A fresh record is needed for each entry because the list stores references. Reusing
            // one object would make every node show the last record read.
            _FISHING_AchieveInfo val = new _FISHING_AchieveInfo();
             Serializer.LoadMessage(stream, val);
            lstAchiveInfo.AddLast(val);
        }
    }
    /// <summary>
    /// Call this before GetLength, Save or Load, since each of them checks the flag at the moment
    /// it runs.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Same layout as the achievement-list message above, but with its own id. With the sub-message
/// flag set, the two bodies look identical on the wire, so the reader must already know which class
/// to expect.
/// </summary>
public sealed class CYLERIX_FISHING_AchieveMissonCompleteToC : XDR.IMessage
{
    public const int nMsgID = 266316522;
    private bool bSubMessageFlag;


    /// <summary>
    /// Written and rebuilt in list order, exactly like lstAchiveInfo above.
    /// </summary>
    public LinkedList<_FISHING_AchieveInfo> lstAchievedInfo = new LinkedList<_FISHING_AchieveInfo>();

    public CYLERIX_FISHING_AchieveMissonCompleteToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_AchieveMissonCompleteToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the count prefix written in Save.
        nSize += 4;
        foreach (XDR.IMessage val in lstAchievedInfo)
        {
            nSize += Serializer.GetMessageLength(val);
        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(IPAddress.HostToNetworkOrder(lstAchievedInfo.Count));
        foreach (XDR.IMessage val in lstAchievedInfo)
        {
             Serializer.SaveMessage(stream, val);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_AchieveMissonCompleteToC.Load() - Invalid message identifier");
            }
        }
        // Cleared before loading so that repeated Loads on one instance do not append.
        lstAchievedInfo.Clear();
        int objlstAchievedInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int objlstAchievedInfoLoop = 0; objlstAchievedInfoLoop < objlstAchievedInfoCount; ++objlstAchievedInfoLoop)
        {
            // A new object per entry, for the same reference reason as in the class above.
            _FISHING_AchieveInfo val = new _FISHING_AchieveInfo();
             Serializer.LoadMessage(stream, val);
            lstAchievedInfo.AddLast(val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// A fixed sequence of a long, a bool, six ints and one nested user record. With no collections,
/// its size depends only on the field sizes Serializer reports and on the nested record's length.
/// </summary>
public sealed class CYLERIX_FISHING_Common_MemberInfoToC : XDR.IMessage
{
    public const int nMsgID = 96287530;
    private bool bSubMessageFlag;

    public long llMemberNo;
    public bool bIsSetCharacter;
    public int nMaxFishTankSize;
    public int nMaxFishBagSize;
    public int nMaxFishItemBagSize;
    public int nMaxGeneralBagSize;
    public int nMaxPartsBagSize;
    public int nMaxAquariumCount;

    /// <summary>
    /// Load passes this existing object to Serializer.LoadMessage, which cannot replace the field's
    /// reference. The same instance is therefore reused across loads.
    /// </summary>
    public _FISHING_UserInfo userInfo = new _FISHING_UserInfo();

    public CYLERIX_FISHING_Common_MemberInfoToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_Common_MemberInfoToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
         // This order must match Save and Load exactly. Nothing on the wire names a field, so
         // swapping two ints in one method would silently swap their values on the other side.
         nSize += Serializer.GetLongLength(llMemberNo);
         nSize += Serializer.GetBooleanLength(bIsSetCharacter);
         nSize += Serializer.GetIntLength(nMaxFishTankSize);
         nSize += Serializer.GetIntLength(nMaxFishBagSize);
         nSize += Serializer.GetIntLength(nMaxFishItemBagSize);
         nSize += Serializer.GetIntLength(nMaxGeneralBagSize);
         nSize += Serializer.GetIntLength(nMaxPartsBagSize);
         nSize += Serializer.GetIntLength(nMaxAquariumCount);
         nSize += Serializer.GetMessageLength(userInfo);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         // Six ints follow the long and bool. Each is a separate Serializer call in the same order
         // as GetLength.
         Serializer.SaveLong(stream, llMemberNo);
         Serializer.SaveBoolean(stream, bIsSetCharacter);
         Serializer.SaveInt(stream, nMaxFishTankSize);
         Serializer.SaveInt(stream, nMaxFishBagSize);
         Serializer.SaveInt(stream, nMaxFishItemBagSize);
         Serializer.SaveInt(stream, nMaxGeneralBagSize);
         Serializer.SaveInt(stream, nMaxPartsBagSize);
         Serializer.SaveInt(stream, nMaxAquariumCount);
         Serializer.SaveMessage(stream, userInfo);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_Common_MemberInfoToC.Load() - Invalid message identifier");
            }
        }
        // Fields are assigned in wire order. If a read throws midway, the earlier fields already
        // hold new values and the later ones keep old values.
        llMemberNo = Serializer.LoadLong(stream);
        bIsSetCharacter = Serializer.LoadBoolean(stream);
        nMaxFishTankSize = Serializer.LoadInt(stream);
        nMaxFishBagSize = Serializer.LoadInt(stream);
        nMaxFishItemBagSize = Serializer.LoadInt(stream);
        nMaxGeneralBagSize = Serializer.LoadInt(stream);
        nMaxPartsBagSize = Serializer.LoadInt(stream);
        nMaxAquariumCount = Serializer.LoadInt(stream);
         Serializer.LoadMessage(stream, userInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// A version number followed by a map of records keyed by int. Each entry is written as its key
/// followed by its record.
/// </summary>
public sealed class CYLERIX_FISHING_Common_FishTypeMastInfoToC : XDR.IMessage
{
    public const int nMsgID = 111580890;
    private bool bSubMessageFlag;

    public int nVersion;

    public Dictionary<int, _FISH_TYPE_MAST> mapFishTypeMast = new Dictionary<int, _FISH_TYPE_MAST>();

    public CYLERIX_FISHING_Common_FishTypeMastInfoToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_Common_FishTypeMastInfoToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetIntLength(nVersion);

        // Four bytes for the entry count. Each entry then adds its key's length plus its record's
        // length, so two entries add 4 plus two key lengths plus two record lengths.
        nSize += 4;
        foreach(KeyValuePair<int, _FISH_TYPE_MAST> val in mapFishTypeMast)
        {
            nSize += Serializer.GetIntLength(val.Key);
            nSize += Serializer.GetMessageLength(val.Value);
        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, nVersion);
        // Entries go out in Dictionary enumeration order, which the type does not promise. Load
        // rebuilds by key, so only the key-to-record pairs matter, not their order.
        stream.Write(IPAddress.HostToNetworkOrder(mapFishTypeMast.Count));
        foreach (KeyValuePair<int, _FISH_TYPE_MAST> val in mapFishTypeMast)
        {
             Serializer.SaveInt(stream, val.Key);
             Serializer.SaveMessage(stream, val.Value);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_Common_FishTypeMastInfoToC.Load() - Invalid message identifier");
            }
        }
        // The version is read before the count, matching its position in Save.
        nVersion = Serializer.LoadInt(stream);
        // Cleared so the map reflects only this stream's entries.
        mapFishTypeMast.Clear();
        int objmapFishTypeMastCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int objmapFishTypeMastLoop = 0; objmapFishTypeMastLoop < objmapFishTypeMastCount; ++objmapFishTypeMastLoop)
        {
            int nKey = Serializer.LoadInt(stream);
            _FISH_TYPE_MAST val = new _FISH_TYPE_MAST();
             Serializer.LoadMessage(stream, val);
            // Dictionary.Add throws ArgumentException if the stream repeats a key. The map then
            // holds only the entries read before the duplicate.
            mapFishTypeMast.Add(nKey, val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// A version number followed by a count-prefixed list of records. Unlike the map message above,
/// entries carry no keys and keep their order.
/// </summary>
public sealed class CYLERIX_FISHING_Common_FishMastInfoToC : XDR.IMessage
{
    public const int nMsgID = 28098058;
    private bool bSubMessageFlag;

    public int nVersion;


    public LinkedList<_FISH_MAST> lstFishMast = new LinkedList<_FISH_MAST>();

    public CYLERIX_FISHING_Common_FishMastInfoToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_Common_FishMastInfoToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        // The version sits between the optional id and the count prefix.
        nSize += Serializer.GetIntLength(nVersion);

        nSize += 4;
        foreach (XDR.IMessage val in lstFishMast)
        {
            nSize += Serializer.GetMessageLength(val);
        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, nVersion);
        // The count is written big-endian before the records so Load knows how many to read.
        stream.Write(IPAddress.HostToNetworkOrder(lstFishMast.Count));
        foreach (XDR.IMessage val in lstFishMast)
        {
             Serializer.SaveMessage(stream, val);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_Common_FishMastInfoToC.Load() - Invalid message identifier");
            }
        }
        nVersion = Serializer.LoadInt(stream);
        // Cleared before refilling, so a reused instance does not keep records from an earlier
        // load.
        lstFishMast.Clear();
        int objlstFishMastCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int objlstFishMastLoop = 0; objlstFishMastLoop < objlstFishMastCount; ++objlstFishMastLoop)
        {
            _FISH_MAST val = new _FISH_MAST();
             Serializer.LoadMessage(stream, val);
            lstFishMast.AddLast(val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Holds a single nested item record. Its size is the optional id plus the nested record's length.
/// </summary>
public sealed class CYLERIX_FISHING_VisitIncentiveCouponToC : XDR.IMessage
{
    public const int nMsgID = 255994570;
    private bool bSubMessageFlag;


    /// <summary>
    /// Created with the message, so Save always has an object to pass to Serializer even if the
    /// caller never assigns one.
    /// </summary>
    public _FISHING_ITEM itemInfo = new _FISHING_ITEM();

    public CYLERIX_FISHING_VisitIncentiveCouponToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_VisitIncentiveCouponToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetMessageLength(itemInfo);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         Serializer.SaveMessage(stream, itemInfo);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_VisitIncentiveCouponToC.Load() - Invalid message identifier");
            }
        }
         // Fills the existing itemInfo object rather than replacing it, so outside references to
         // it stay valid.
         Serializer.LoadMessage(stream, itemInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Two longs followed by a count-prefixed list of item records, in that order on the wire.
/// </summary>
public sealed class CYLERIX_FISHING_SetCharacterInfoToC : XDR.IMessage
{
    public const int nMsgID = 165648042;
    private bool bSubMessageFlag;

    public long llMemberNo;
    public long llDefaultHairItemID;


    public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();

    public CYLERIX_FISHING_SetCharacterInfoToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_SetCharacterInfoToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
         nSize += Serializer.GetLongLength(llMemberNo);
         nSize += Serializer.GetLongLength(llDefaultHairItemID);
        // Four bytes for the item count, plus each item's own length.
        nSize += 4;
        foreach (XDR.IMessage val in lstItemList)
        {
            nSize += Serializer.GetMessageLength(val);
        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         Serializer.SaveLong(stream, llMemberNo);
         Serializer.SaveLong(stream, llDefaultHairItemID);
        // The count is written only after both longs, so Load must read the longs first.
        stream.Write(IPAddress.HostToNetworkOrder(lstItemList.Count));
        foreach (XDR.IMessage val in lstItemList)
        {
             Serializer.SaveMessage(stream, val);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_SetCharacterInfoToC.Load() - Invalid message identifier");
            }
        }
        llMemberNo = Serializer.LoadLong(stream);
        llDefaultHairItemID = Serializer.LoadLong(stream);
        // Cleared so the list holds only items from this stream. A zero or negative count leaves
        // it empty.
        lstItemList.Clear();
        int objlstItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int objlstItemListLoop = 0; objlstItemListLoop < objlstItemListCount; ++objlstItemListLoop)
        {
            _FISHING_ITEM val = new _FISHING_ITEM();
             Serializer.LoadMessage(stream, val);
            lstItemList.AddLast(val);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// A result code followed by a utf-8 string. This layout has no collections.
/// </summary>
public sealed class CYLERIX_FISHING_MoveGameMainToC : XDR.IMessage
{
    public const int nMsgID = 103857914;
    private bool bSubMessageFlag;

    public int nResult;
    public string strResult;

    public CYLERIX_FISHING_MoveGameMainToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_MoveGameMainToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
         nSize += Serializer.GetIntLength(nResult);
         // GetLength, Save and Load all use utf-8. Changing only one would make the predicted size
         // differ from the written bytes for any text outside ASCII.
         nSize += Serializer.GetStringLength(strResult, "utf-8");
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         Serializer.SaveInt(stream, nResult);
         Serializer.SaveString(stream, strResult, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_MoveGameMainToC.Load() - Invalid message identifier");
            }
        }
        // The int is read before the string, mirroring Save.
        nResult = Serializer.LoadInt(stream);
        strResult = Serializer.LoadString(stream, "utf-8");
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// The same result code and string as above, followed by one more int.
/// </summary>
public sealed class CYLERIX_FISHING_Enter_FisheryInfoToC : XDR.IMessage
{
    public const int nMsgID = 233179834;
    private bool bSubMessageFlag;

    public int nResult;
    public string strResult;
    public int nWeather;

    public CYLERIX_FISHING_Enter_FisheryInfoToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_Enter_FisheryInfoToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
         nSize += Serializer.GetIntLength(nResult);
         nSize += Serializer.GetStringLength(strResult, "utf-8");
         // nWeather follows the string on the wire, so its offset depends on the string's encoded
         // length.
         nSize += Serializer.GetIntLength(nWeather);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         Serializer.SaveInt(stream, nResult);
         Serializer.SaveString(stream, strResult, "utf-8");
         Serializer.SaveInt(stream, nWeather);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_Enter_FisheryInfoToC.Load() - Invalid message identifier");
            }
        }
        nResult = Serializer.LoadInt(stream);
        strResult = Serializer.LoadString(stream, "utf-8");
        // Read last, after the variable-length string.
        nWeather = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Same layout as the result-code-and-string message above, but with its own id. With the
/// sub-message flag set, the two cannot be told apart on the wire.
/// </summary>
public sealed class CYLERIX_FISHING_EXIT_FisheryInfoToC : XDR.IMessage
{
    public const int nMsgID = 151477274;
    private bool bSubMessageFlag;

    public int nResult;
    public string strResult;

    public CYLERIX_FISHING_EXIT_FisheryInfoToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_EXIT_FisheryInfoToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
         nSize += Serializer.GetIntLength(nResult);
         nSize += Serializer.GetStringLength(strResult, "utf-8");
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         Serializer.SaveInt(stream, nResult);
         Serializer.SaveString(stream, strResult, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_EXIT_FisheryInfoToC.Load() - Invalid message identifier");
            }
        }
        // Reads the same two fields in the order Save wrote them.
        nResult = Serializer.LoadInt(stream);
        strResult = Serializer.LoadString(stream, "utf-8");
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// A long fixed sequence of scalars with one count-prefixed float list in the middle. GetLength,
/// Save and Load must keep all the fields in one shared order.
/// </summary>
public sealed class CYLERIX_FISHING_GAME_CastingToC : XDR.IMessage
{
    public const int nMsgID = 171882618;
    private bool bSubMessageFlag;

    public int nResult;
    public string strResult;
    public int nFishId;
    public float fFishSize;
    public bool bIsBigFish;
    public int nFishSizeGrade;
    public bool bFightingResult;
    public float fCastingDistance;
    public int nPatternId;
    public bool bRetryFishType;
    public int nRemainRetryCount;
    public long llRetryCashCost;
    public int nFishHealth;
    public bool bRankReset;
    /// <summary>
    /// Declared last but serialized between nPatternId and bRetryFishType. The wire order comes
    /// from GetLength, Save and Load, not from declaration order.
    /// </summary>
    public List<float> vecPattern = new List<float>();

    public CYLERIX_FISHING_GAME_CastingToC()
    {
        bSubMessageFlag = false;
    }
    

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "CYLERIX_FISHING_GAME_CastingToC";
    }
    
    public override int GetLength()
    {
        int nSize = 0;
        
        if (false == bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
         nSize += Serializer.GetIntLength(nResult);
         nSize += Serializer.GetStringLength(strResult, "utf-8");
         nSize += Serializer.GetIntLength(nFishId);
         nSize += Serializer.GetFloatLength(fFishSize);
         nSize += Serializer.GetBooleanLength(bIsBigFish);
         nSize += Serializer.GetIntLength(nFishSizeGrade);
         nSize += Serializer.GetBooleanLength(bFightingResult);
         nSize += Serializer.GetFloatLength(fCastingDistance);
         nSize += Serializer.GetIntLength(nPatternId);
        // Four bytes for the float count, then each value's length. Three pattern values add 4
        // plus three float lengths.
        nSize += 4;
        foreach(float val in vecPattern)
        {
            nSize += Serializer.GetFloatLength(val);
        }
         // The scalars after the list must keep this exact order in Save and Load too.
         nSize += Serializer.GetBooleanLength(bRetryFishType);
         nSize += Serializer.GetIntLength(nRemainRetryCount);
         nSize += Serializer.GetLongLength(llRetryCashCost);
         nSize += Serializer.GetIntLength(nFishHealth);
         nSize += Serializer.GetBooleanLength(bRankReset);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
         Serializer.SaveInt(stream, nResult);
         Serializer.SaveString(stream, strResult, "utf-8");
         Serializer.SaveInt(stream, nFishId);
         Serializer.SaveFloat(stream, fFishSize);
         Serializer.SaveBoolean(stream, bIsBigFish);
         Serializer.SaveInt(stream, nFishSizeGrade);
         Serializer.SaveBoolean(stream, bFightingResult);
         Serializer.SaveFloat(stream, fCastingDistance);
         Serializer.SaveInt(stream, nPatternId);
        // The count is big-endian and comes right after nPatternId, so a reader knows how many
        // floats precede bRetryFishType.
        stream.Write(IPAddress.HostToNetworkOrder(vecPattern.Count));
        foreach (float val in vecPattern)
        {
             Serializer.SaveFloat(stream, val);
        }
         Serializer.SaveBoolean(stream, bRetryFishType);
         Serializer.SaveInt(stream, nRemainRetryCount);
         Serializer.SaveLong(stream, llRetryCashCost);
         Serializer.SaveInt(stream, nFishHealth);
         Serializer.SaveBoolean(stream, bRankReset);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == bSubMessageFlag)
        {
            int nid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nid != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_GAME_CastingToC.Load() - Invalid message identifier");
            }
        }
        // Every field up to nPatternId is read before the list, so the list's count lands at the
        // same offset Save used.
        nResult = Serializer.LoadInt(stream);
        strResult = Serializer.LoadString(stream, "utf-8");
        nFishId = Serializer.LoadInt(stream);
        fFishSize = Serializer.LoadFloat(stream);
        bIsBigFish = Serializer.LoadBoolean(stream);
        nFishSizeGrade = Serializer.LoadInt(stream);
        bFightingResult = Serializer.LoadBoolean(stream);
        fCastingDistance = Serializer.LoadFloat(stream);
        nPatternId = Serializer.LoadInt(stream);
        // Cleared so a reused instance does not keep pattern values from an earlier load.
        vecPattern.Clear();
        int objvecPatternCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count adds no values. The fields after the list are then read
        // straight away.
        for(int objvecPatternLoop = 0; objvecPatternLoop < objvecPatternCount; ++objvecPatternLoop)
        {
            float val = Serializer.LoadFloat(stream);
            vecPattern.Add(val);
        }
        // These five fields are read only after every pattern value has been consumed. A count
        // that differs from the number of floats actually written would shift all of them.
        bRetryFishType = Serializer.LoadBoolean(stream);
        nRemainRetryCount = Serializer.LoadInt(stream);
        llRetryCashCost = Serializer.LoadLong(stream);
        nFishHealth = Serializer.LoadInt(stream);
        bRankReset = Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
