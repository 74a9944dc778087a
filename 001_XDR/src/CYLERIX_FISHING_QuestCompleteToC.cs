/*
 * Carries quest completion results: a linked list of nested quest entries, two 64-bit money
 * amounts, a level and a list of 64-bit sequence values. Save and Load both use the order ID,
 * quest count and entries, the two money amounts, the level, then the sequence count and values.
 * GetLength adds the same pieces in another order, which is harmless only because it is a sum. A
 * new field must go into all three methods, at matching positions in Save and Load, and the
 * sub-message flag controls the leading ID in each.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_QuestCompleteToC : IMessage
{
    public const int nMsgID = 56571642;
    /// <summary>
    /// When true, the ID is skipped in GetLength, Save and Load alike; both sides must agree on it
    /// or the fields shift by four bytes.
    /// </summary>
    private bool bSubMessageFlag;
    public long llGameMoney;
    public long llCashMoney;
    public int nLv;
    public LinkedList<_FISHING_QuestComplete> lstQuestInfo = new LinkedList<_FISHING_QuestComplete>();
    public List<long> vecReleaseFishSeq = new List<long>();

    public CYLERIX_FISHING_QuestCompleteToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_QuestCompleteToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the quest-entry count prefix.
        nLength += 4;
            foreach (IMessage value in lstQuestInfo)
            {
            nLength += Serializer.GetMessageLength(value);
            }
        nLength += Serializer.GetLongLength(llGameMoney);
        nLength += Serializer.GetLongLength(llCashMoney);
        nLength += Serializer.GetIntLength(nLv);
        // Four bytes for the sequence-value count prefix.
        nLength += 4;
            foreach (long value in vecReleaseFishSeq)
            {
            nLength += Serializer.GetLongLength(value);
            }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
            // The list goes out before the money fields although it is declared after them; Load
            // must read in this same order.
            stream.Write(IPAddress.HostToNetworkOrder(lstQuestInfo.Count));
            foreach (IMessage value in lstQuestInfo)
            {
            Serializer.SaveMessage(stream, value);
            }
        Serializer.SaveLong(stream, llGameMoney);
        Serializer.SaveLong(stream, llCashMoney);
        Serializer.SaveInt(stream, nLv);
        // Big-endian count, so three values are written as 00 00 00 03 and then three longs.
        stream.Write(IPAddress.HostToNetworkOrder(vecReleaseFishSeq.Count));
        foreach (long value in vecReleaseFishSeq)
        {
            Serializer.SaveLong(stream, value);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_QuestCompleteToC.Load() - Invalid message identifier");
            }
        }
        // Cleared first so a reused instance does not append to entries from an earlier load.
        lstQuestInfo.Clear();
        int lstQuestInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // AddLast keeps the entries in stream order, and a zero or negative count adds none.
        for(int i = 0; i < lstQuestInfoSize; i++)
        {
            _FISHING_QuestComplete tmp = new _FISHING_QuestComplete();
            Serializer.LoadMessage(stream, tmp);
            lstQuestInfo.AddLast(tmp);
        }
        llGameMoney = Serializer.LoadLong(stream);
        llCashMoney = Serializer.LoadLong(stream);
        nLv = Serializer.LoadInt(stream);
        // Cleared before refilling; a negative count leaves it empty.
        vecReleaseFishSeq.Clear();
        int vecReleaseFishSeqSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < vecReleaseFishSeqSize; i++)
        {
            long tmpVal;
            tmpVal = Serializer.LoadLong(stream);
            vecReleaseFishSeq.Add(tmpVal);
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
