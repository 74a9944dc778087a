/*
 * Holds one quest's progress as an integer ID, four booleans and a target count, with no
 * collections. Save writes and Load reads them in that order, and GetLength adds their sizes. The
 * booleans go through the Serializer's boolean calls, so their width on the wire is whatever those
 * calls use, and all three methods must use the same calls.
 */
using System;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class _FISHING_QuestProgressInfo : IMessage
{
    public const int nMsgID = 80432666;
    /// <summary>
    /// When true, the ID is skipped in the size, the write and the check; both sides must agree or
    /// the fields shift by four bytes.
    /// </summary>
    private bool bSubMessageFlag;
    public int nId;
    public bool bOpen;
    public bool bClear;
    public bool bAccept;
    public bool bReward;
    public int nTargetGainCnt;

    public _FISHING_QuestProgressInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_QuestProgressInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(nId);
        nLength += Serializer.GetBooleanLength(bOpen);
        nLength += Serializer.GetBooleanLength(bClear);
        nLength += Serializer.GetBooleanLength(bAccept);
        nLength += Serializer.GetBooleanLength(bReward);
        nLength += Serializer.GetIntLength(nTargetGainCnt);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, nId);
        // The four flags carry no names on the wire; swapping two here without the same swap in
        // Load mixes up their meanings.
        Serializer.SaveBoolean(stream, bOpen);
        Serializer.SaveBoolean(stream, bClear);
        Serializer.SaveBoolean(stream, bAccept);
        Serializer.SaveBoolean(stream, bReward);
        Serializer.SaveInt(stream, nTargetGainCnt);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A mismatched ID throws before any field is assigned.
            Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("_FISHING_QuestProgressInfo.Load() - Invalid message identifier");
            }
        }
        nId = Serializer.LoadInt(stream);
        bOpen = Serializer.LoadBoolean(stream);
        bClear = Serializer.LoadBoolean(stream);
        bAccept = Serializer.LoadBoolean(stream);
        bReward = Serializer.LoadBoolean(stream);
        nTargetGainCnt = Serializer.LoadInt(stream);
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
