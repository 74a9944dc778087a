/*
 * Carries a map from integer keys to nested enhancement info lists and moves it to and from a
 * binary stream in a fixed order: an optional message ID, the version, an entry count, then each
 * key followed by its value. GetLength adds up the same pieces that Save writes, and Load reads
 * them back in the same order, so a field changed in one of the three must change in all of them.
 * The private sub-message flag is read by all three and decides whether the leading ID is counted,
 * written and checked.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_EnhanchingMastInfoToC : IMessage
{
    public const int nMsgID = 48696186;
    /// <summary>
    /// When true, the ID is neither counted, written nor checked, so writer and reader must set it
    /// alike or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;
    public int nVersion;
    public Dictionary<int, _FISHING_EnhancingInfoList> mapMastInfo = new Dictionary<int, _FISHING_EnhancingInfoList>();

    public CYLERIX_FISHING_EnhanchingMastInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_EnhanchingMastInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(nVersion);
        // Four bytes for the entry count, which Save writes as a raw 32-bit int rather than
        // through Serializer.
        nLength += 4;
            foreach (KeyValuePair<int, _FISHING_EnhancingInfoList> entry in mapMastInfo)
            {
            nLength += Serializer.GetIntLength(entry.Key);
            nLength += Serializer.GetMessageLength(entry.Value);
            }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, nVersion);
            // The count is turned big-endian first, so two entries go out as the bytes 00 00 00 02
            // on any host.
            stream.Write(IPAddress.HostToNetworkOrder(mapMastInfo.Count));
            foreach (KeyValuePair<int,_FISHING_EnhancingInfoList> entry in mapMastInfo)
            {
                Serializer.SaveInt(stream, entry.Key);
                Serializer.SaveMessage(stream, entry.Value);
            }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_EnhanchingMastInfoToC.Load() - Invalid message identifier");
            }
        }
        nVersion = Serializer.LoadInt(stream);
        // Cleared before refilling so a reused instance keeps no entries from an earlier load.
        mapMastInfo.Clear();
        int sizemapMastInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count leaves the map empty.
        for (int i = 0; i < sizemapMastInfo; i++)
        {
            int _FISHING_EnhancingInfoListKey = Serializer.LoadInt(stream);
            _FISHING_EnhancingInfoList _FISHING_EnhancingInfoListVal = new _FISHING_EnhancingInfoList();
            Serializer.LoadMessage(stream, _FISHING_EnhancingInfoListVal);
            // Dictionary.Add throws on a repeated key, so a stream that carries one key twice
            // stops the load part-way, with the entries read before it already in the map.
            mapMastInfo.Add(_FISHING_EnhancingInfoListKey, _FISHING_EnhancingInfoListVal);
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


}
