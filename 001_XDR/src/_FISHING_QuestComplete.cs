/*
 * Carries a quest-completion record: a quest id, money and experience rewards, level data, a
 * level-up flag, a fishery value and a list of reward items. The object converts this record to
 * and from a binary stream. Save writes nine scalar fields, then the item count as a raw
 * big-endian Int32, then each item through Serializer.SaveMessage. Load reads the same sequence
 * and creates one new _FISHING_ITEM for each counted entry. GetLength adds the same parts, with
 * four bytes for the count. The optional identifier at the front is written and checked only while
 * the sub-message flag is false.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR.Translator;
using XDR;



public sealed class _FISHING_QuestComplete
    : XDR.IMessage
{
    public const int nMsgID = 0x058F431A;

    private Boolean bSubMessageFlag;
    
    public Int32 nCompleteQuestId;
    public Int32 nRewardGameMoney;
    public Int32 nRewardCashMoney;
    public Int32 nRewardExp;
    public Int32 nPreExp;
    public Int32 nNextLevelUpEP;
    public Int32 nLv;
    public Boolean bLevelUp;
    public Int32 nNewOpenFishery;
    /// <summary>
    /// The list is created here, so it is never null. Load clears it and then appends items in the
    /// order they were written.
    /// </summary>
    public System.Collections.Generic.LinkedList<_FISHING_ITEM> lstRewardItemList = new System.Collections.Generic.LinkedList<_FISHING_ITEM>();

    public _FISHING_QuestComplete()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "_FISHING_QuestComplete";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nCompleteQuestId);
        bufferLength += Serializer.GetIntLength(this.nRewardGameMoney);
        bufferLength += Serializer.GetIntLength(this.nRewardCashMoney);
        bufferLength += Serializer.GetIntLength(this.nRewardExp);
        bufferLength += Serializer.GetIntLength(this.nPreExp);
        bufferLength += Serializer.GetIntLength(this.nNextLevelUpEP);
        // The level and the level-up flag are sized separately. Nothing here checks that they
        // agree.
        bufferLength += Serializer.GetIntLength(this.nLv);
        bufferLength += Serializer.GetBooleanLength(this.bLevelUp);
        bufferLength += Serializer.GetIntLength(this.nNewOpenFishery);
        // These four bytes are the item count that Save writes with stream.Write(Int32). For
        // example, with two reward items the total is 4 plus two GetMessageLength results.
        bufferLength += 4;
        foreach(XDR.IMessage element in this.lstRewardItemList)
            bufferLength += Serializer.GetMessageLength(element);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nCompleteQuestId);
        Serializer.SaveInt(stream, this.nRewardGameMoney);
        Serializer.SaveInt(stream, this.nRewardCashMoney);
        Serializer.SaveInt(stream, this.nRewardExp);
        Serializer.SaveInt(stream, this.nPreExp);
        Serializer.SaveInt(stream, this.nNextLevelUpEP);
        Serializer.SaveInt(stream, this.nLv);
        // The boolean goes through Serializer.SaveBoolean, whose size GetLength takes from
        // GetBooleanLength rather than from a fixed number.
        Serializer.SaveBoolean(stream, this.bLevelUp);
        Serializer.SaveInt(stream, this.nNewOpenFishery);
        // The count goes ahead of the items so that Load knows how many _FISHING_ITEM entries to
        // build.
        stream.Write(IPAddress.HostToNetworkOrder(this.lstRewardItemList.Count));
        foreach(XDR.IMessage element in this.lstRewardItemList)
            Serializer.SaveMessage(stream, element);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // A mismatched identifier throws XDRException before any field is assigned, although
            // four bytes have already been read.
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("_FISHING_QuestComplete.Load() - Invalid message identifier");
            }
        }
        this.nCompleteQuestId = Serializer.LoadInt(stream);
        this.nRewardGameMoney = Serializer.LoadInt(stream);
        this.nRewardCashMoney = Serializer.LoadInt(stream);
        this.nRewardExp = Serializer.LoadInt(stream);
        this.nPreExp = Serializer.LoadInt(stream);
        this.nNextLevelUpEP = Serializer.LoadInt(stream);
        this.nLv = Serializer.LoadInt(stream);
        this.bLevelUp = Serializer.LoadBoolean(stream);
        // Every scalar field must be read before the count, in the same order as Save, because
        // Load locates each field by its position alone.
        this.nNewOpenFishery = Serializer.LoadInt(stream);
        {
            // Clearing the list keeps reward items from an earlier load out of this result.
            this.lstRewardItemList.Clear();
            Int32 _nLength_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A zero or negative count leaves the list empty.
            for (Int32 _nIndex_ =0; _nIndex_<_nLength_; ++_nIndex_)
            {
                // A new item object is made for each entry, so the list never holds the same
                // instance twice.
                _FISHING_ITEM element = new _FISHING_ITEM();
                Serializer.LoadMessage(stream, element);
                this.lstRewardItemList.AddLast(element);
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
