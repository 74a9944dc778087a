/*
 * Carries one sub-quest group: a group ID, a completion count and a list of nested quest progress
 * entries. Save writes the two ints, then a 32-bit big-endian count and each entry; Load reads
 * them back in that order, and GetLength adds the same pieces. The sub-message flag decides
 * whether the message ID comes before the data.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class _FISHING_QuestPrgressInfoGroupbySubQuestGroup : IMessage
{
    public const int nMsgID = 140378954;
    /// <summary>
    /// When true, the ID is neither counted, written nor checked; writer and reader must set it
    /// alike.
    /// </summary>
    private bool bSubMessageFlag;
    public int nGroupId;
    public int nCompleteCount;
    public List<_FISHING_QuestProgressInfo> lstProgressInfo = new List<_FISHING_QuestProgressInfo>();

    public _FISHING_QuestPrgressInfoGroupbySubQuestGroup()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_QuestPrgressInfoGroupbySubQuestGroup";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(nGroupId);
        nLength += Serializer.GetIntLength(nCompleteCount);
        // Four bytes for the entry count prefix that Save writes as a raw int.
        nLength += 4;
            foreach (IMessage value in lstProgressInfo)
            {
            nLength += Serializer.GetMessageLength(value);
            }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, nGroupId);
        // The completion count is written as its own field and is not taken from the list, so it
        // can differ from lstProgressInfo.Count.
        Serializer.SaveInt(stream, nCompleteCount);
            stream.Write(IPAddress.HostToNetworkOrder(lstProgressInfo.Count));
            foreach (IMessage value in lstProgressInfo)
            {
            Serializer.SaveMessage(stream, value);
            }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("_FISHING_QuestPrgressInfoGroupbySubQuestGroup.Load() - Invalid message identifier");
            }
        }
        nGroupId = Serializer.LoadInt(stream);
        nCompleteCount = Serializer.LoadInt(stream);
        // Cleared first so a reused instance keeps no old entries; a zero or negative count leaves
        // the list empty.
        lstProgressInfo.Clear();
        int lstProgressInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < lstProgressInfoSize; i++)
        {
            _FISHING_QuestProgressInfo tmp = new _FISHING_QuestProgressInfo();
            Serializer.LoadMessage(stream, tmp);
            lstProgressInfo.Add(tmp);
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
