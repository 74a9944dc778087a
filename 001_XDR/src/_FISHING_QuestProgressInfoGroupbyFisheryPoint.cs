/*
 * Carries the quest progress for one fishery point: fishery ID, number and point, a completion
 * count, and a list of nested quest progress entries. The four ints come first, then a 32-bit
 * big-endian entry count and each entry, in the same order in Save, Load and GetLength. The
 * sub-message flag decides whether the message ID is counted, written and checked ahead of the
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class _FISHING_QuestProgressInfoGroupbyFisheryPoint : IMessage
{
    public const int nMsgID = 64829402;
    /// <summary>
    /// When true, no ID is counted, written or checked; writer and reader must agree or every field
    /// is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;
    public int nFisheryId;
    public int nFisheryNum;
    public int nFisheryPoint;
    public int nCompleteCount;
    public List<_FISHING_QuestProgressInfo> lstProgressInfo = new List<_FISHING_QuestProgressInfo>();

    public _FISHING_QuestProgressInfoGroupbyFisheryPoint()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_QuestProgressInfoGroupbyFisheryPoint";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(nFisheryId);
        nLength += Serializer.GetIntLength(nFisheryNum);
        nLength += Serializer.GetIntLength(nFisheryPoint);
        nLength += Serializer.GetIntLength(nCompleteCount);
        // Four bytes for the entry count prefix.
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
        Serializer.SaveInt(stream, nFisheryId);
        Serializer.SaveInt(stream, nFisheryNum);
        Serializer.SaveInt(stream, nFisheryPoint);
        Serializer.SaveInt(stream, nCompleteCount);
            // The count is turned big-endian, so two entries start with 00 00 00 02.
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
                throw new XDR.XDRException("_FISHING_QuestProgressInfoGroupbyFisheryPoint.Load() - Invalid message identifier");
            }
        }
        nFisheryId = Serializer.LoadInt(stream);
        nFisheryNum = Serializer.LoadInt(stream);
        nFisheryPoint = Serializer.LoadInt(stream);
        nCompleteCount = Serializer.LoadInt(stream);
        // Cleared before refilling so a reused instance keeps no entries from an earlier load.
        lstProgressInfo.Clear();
        int lstProgressInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count reads nothing and leaves the list empty.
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
