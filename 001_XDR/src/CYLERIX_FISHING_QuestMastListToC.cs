/*
 * Carries a version number and a list of quest catalogue entries, converting them to and from a
 * binary stream. After the optional identifier and the version, Save writes the entry count as a
 * raw big-endian Int32 and then each entry through Serializer.SaveMessage. Load reads the count
 * and builds that many new entries with Serializer.LoadMessage. GetLength mirrors this, adding
 * four bytes for the count.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR.Translator;
using XDR;



public sealed class CYLERIX_FISHING_QuestMastListToC
    : XDR.IMessage
{
    public const int nMsgID = 0x00400E7A;

    private Boolean bSubMessageFlag;
    
    public Int32 nVersion;
    /// <summary>
    /// The list is created here, so it is never null. Load clears it before filling it.
    /// </summary>
    public System.Collections.Generic.List<_FISHING_QuestMastInfo> vecQuest = new System.Collections.Generic.List<_FISHING_QuestMastInfo>();

    public CYLERIX_FISHING_QuestMastListToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "CYLERIX_FISHING_QuestMastListToC";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nVersion);
        // These four bytes hold the count that Save writes with stream.Write(Int32). For example,
        // with three quests the total is 4 plus three GetMessageLength results.
        bufferLength += 4;
        foreach(XDR.IMessage element in this.vecQuest)
            bufferLength += Serializer.GetMessageLength(element);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nVersion);
        // The count is written with the same byte-order conversion as the identifier, and Load
        // reverses it before using it as the loop bound.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecQuest.Count));
        foreach(XDR.IMessage element in this.vecQuest)
            Serializer.SaveMessage(stream, element);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_QuestMastListToC.Load() - Invalid message identifier");
            }
        }
        this.nVersion = Serializer.LoadInt(stream);
        {
            // Clearing the list first means that loading into a reused object replaces the old
            // entries instead of appending to them.
            this.vecQuest.Clear();
            Int32 _nLength_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // If the count is zero or negative, the loop never runs and the list stays empty.
            for (Int32 _nIndex_ =0; _nIndex_<_nLength_; ++_nIndex_)
            {
                _FISHING_QuestMastInfo element = new _FISHING_QuestMastInfo();
                Serializer.LoadMessage(stream, element);
                this.vecQuest.Add(element);
            }
        }
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}
