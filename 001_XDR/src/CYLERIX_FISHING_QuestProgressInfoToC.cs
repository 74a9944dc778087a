/*
 * Carries a result code with a UTF-8 text, a request type and three lists of quest progress:
 * one-day entries, main-quest groups by fishery point, and sub-quest groups. Save writes and Load
 * reads the fields in declaration order, each list as a 32-bit big-endian count followed by its
 * nested messages, and GetLength adds up those same pieces. The lists share no data, but their
 * order on the wire is fixed, so swapping two of them in one method and not the others makes Load
 * read groups of one type as another. The sub-message flag controls the leading ID in all three
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_QuestProgressInfoToC : IMessage
{
    public const int nMsgID = 209170490;
    /// <summary>
    /// When true, no ID is counted, written or checked; writer and reader must agree or every field
    /// after it is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;
    public int nResult;
    public string strResult;
    public int nReqType;
    public List<_FISHING_QuestProgressInfo> lstOnedayQuestProgressInfo = new List<_FISHING_QuestProgressInfo>();
    public List<_FISHING_QuestProgressInfoGroupbyFisheryPoint> lstMainQuestProgressInfo = new List<_FISHING_QuestProgressInfoGroupbyFisheryPoint>();
    public List<_FISHING_QuestPrgressInfoGroupbySubQuestGroup> lstSubQuestProgressInfo = new List<_FISHING_QuestPrgressInfoGroupbySubQuestGroup>();

    public CYLERIX_FISHING_QuestProgressInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_QuestProgressInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(nResult);
        // The string size is taken with the same encoding name that Save and Load use; changing
        // the name in one place alone breaks both the size and the read.
        nLength += Serializer.GetStringLength(strResult, "utf-8");
        nLength += Serializer.GetIntLength(nReqType);
        // Each literal 4 in this method is one list's count prefix, which Save writes as a raw
        // int.
        nLength += 4;
            foreach (IMessage value in lstOnedayQuestProgressInfo)
            {
            nLength += Serializer.GetMessageLength(value);
            }
        nLength += 4;
            foreach (IMessage value in lstMainQuestProgressInfo)
            {
            nLength += Serializer.GetMessageLength(value);
            }
        nLength += 4;
            foreach (IMessage value in lstSubQuestProgressInfo)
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
        Serializer.SaveInt(stream, nResult);
        Serializer.SaveString(stream, strResult, "utf-8");
        Serializer.SaveInt(stream, nReqType);
            // The count is turned big-endian first, so a list of three entries starts with 00 00
            // 00 03.
            stream.Write(IPAddress.HostToNetworkOrder(lstOnedayQuestProgressInfo.Count));
            foreach (IMessage value in lstOnedayQuestProgressInfo)
            {
            Serializer.SaveMessage(stream, value);
            }
            stream.Write(IPAddress.HostToNetworkOrder(lstMainQuestProgressInfo.Count));
            foreach (IMessage value in lstMainQuestProgressInfo)
            {
            Serializer.SaveMessage(stream, value);
            }
            stream.Write(IPAddress.HostToNetworkOrder(lstSubQuestProgressInfo.Count));
            foreach (IMessage value in lstSubQuestProgressInfo)
            {
            Serializer.SaveMessage(stream, value);
            }
    }

    public override void Load(BinaryReader stream)
    {
        // Only a top-level message starts with the ID; on a mismatch Load throws before any field
        // is assigned, so the previous contents stay as they were.
        if (!bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_QuestProgressInfoToC.Load() - Invalid message identifier");
            }
        }
        nResult = Serializer.LoadInt(stream);
        strResult = Serializer.LoadString(stream, "utf-8");
        nReqType = Serializer.LoadInt(stream);
        // Each list is cleared just before it is refilled; if a read throws part-way, earlier
        // fields and lists already hold new data while later ones still hold old data.
        lstOnedayQuestProgressInfo.Clear();
        int lstOnedayQuestProgressInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count reads no entries.
        for(int i = 0; i < lstOnedayQuestProgressInfoSize; i++)
        {
            _FISHING_QuestProgressInfo tmp = new _FISHING_QuestProgressInfo();
            Serializer.LoadMessage(stream, tmp);
            lstOnedayQuestProgressInfo.Add(tmp);
        }
        lstMainQuestProgressInfo.Clear();
        int lstMainQuestProgressInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < lstMainQuestProgressInfoSize; i++)
        {
            _FISHING_QuestProgressInfoGroupbyFisheryPoint tmp = new _FISHING_QuestProgressInfoGroupbyFisheryPoint();
            Serializer.LoadMessage(stream, tmp);
            lstMainQuestProgressInfo.Add(tmp);
        }
        lstSubQuestProgressInfo.Clear();
        int lstSubQuestProgressInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < lstSubQuestProgressInfoSize; i++)
        {
            _FISHING_QuestPrgressInfoGroupbySubQuestGroup tmp = new _FISHING_QuestPrgressInfoGroupbySubQuestGroup();
            Serializer.LoadMessage(stream, tmp);
            lstSubQuestProgressInfo.Add(tmp);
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
