/*
 * Carries one quest catalogue entry: ids, grouping and level numbers, a list of Int32 indices,
 * four text fields, a target id and count, reward values, a list of Int64 reward item ids, a
 * pop-up text and an index. The object converts this entry to and from a binary stream. Each of
 * the two lists is written as a raw big-endian Int32 count followed by its elements. GetLength,
 * Save and Load walk the fields in one fixed order, so an added or moved field has to be changed
 * in all three. When the sub-message flag is clear, the stream also starts with an identifier that
 * Load checks.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR.Translator;
using XDR;



/// <summary>
/// One quest catalogue entry. It is normally read nested inside CYLERIX_FISHING_QuestMastListToC, but
/// it carries its own identifier for use on its own.
/// </summary>
public sealed class _FISHING_QuestMastInfo
    : XDR.IMessage
{
    public const int nMsgID = 0x07D95F2A;

    private Boolean bSubMessageFlag;
    
    public Int32 nId;
    public Int32 nQuestGroup;
    public Int32 nQuestType;
    public Int32 nFisheryNum;
    public Int32 nFisheryPoint;
    public Int32 nLevel;
    /// <summary>
    /// The list is created here, so it is never null. It goes on the wire as a count followed by
    /// that many Int32 values.
    /// </summary>
    public System.Collections.Generic.List<System.Int32> vecMasterIdx = new System.Collections.Generic.List<System.Int32>();
    public String strQuestTitle;
    public String strQuestMessage;
    public String strQuestGoalMessage;
    public String strQuestGoalTitle;
    /// <summary>
    /// Despite the n prefix, this field is an Int64, and it is sized, written and read with the
    /// long helpers.
    /// </summary>
    public Int64 nTargetId;
    public Int32 nTargetCnt;
    public Int32 nRewardGold;
    public Int32 nRewardExp;
    /// <summary>
    /// This list is written after the reward experience, as a count followed by Int64 values. Load
    /// clears it before filling it.
    /// </summary>
    public System.Collections.Generic.List<System.Int64> vecRewardItemId = new System.Collections.Generic.List<System.Int64>();
    /// <summary>
    /// This is a separate integer, sent as it stands. Nothing here checks it against
    /// vecRewardItemId.Count.
    /// </summary>
    public Int32 nRewardItemCnt;
    public String strQuestPopMsg;
    public Int32 nQuestIndex;

    public _FISHING_QuestMastInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "_FISHING_QuestMastInfo";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nId);
        bufferLength += Serializer.GetIntLength(this.nQuestGroup);
        bufferLength += Serializer.GetIntLength(this.nQuestType);
        bufferLength += Serializer.GetIntLength(this.nFisheryNum);
        bufferLength += Serializer.GetIntLength(this.nFisheryPoint);
        bufferLength += Serializer.GetIntLength(this.nLevel);
        // These four bytes are the count of vecMasterIdx written by stream.Write(Int32). For
        // example, three indices add 4 plus three GetIntLength results.
        bufferLength += 4;
        foreach(System.Int32 element in this.vecMasterIdx)
            bufferLength += Serializer.GetIntLength(element);
        // Each string is sized with the same encoding name that Save uses, so the totals agree.
        bufferLength += Serializer.GetStringLength(this.strQuestTitle, "utf-8");
        bufferLength += Serializer.GetStringLength(this.strQuestMessage, "utf-8");
        bufferLength += Serializer.GetStringLength(this.strQuestGoalMessage, "utf-8");
        bufferLength += Serializer.GetStringLength(this.strQuestGoalTitle, "utf-8");
        bufferLength += Serializer.GetLongLength(this.nTargetId);
        bufferLength += Serializer.GetIntLength(this.nTargetCnt);
        bufferLength += Serializer.GetIntLength(this.nRewardGold);
        bufferLength += Serializer.GetIntLength(this.nRewardExp);
        // This is the second count prefix, for vecRewardItemId. It works the same way but adds
        // GetLongLength for each element.
        bufferLength += 4;
        foreach(System.Int64 element in this.vecRewardItemId)
            bufferLength += Serializer.GetLongLength(element);
        bufferLength += Serializer.GetIntLength(this.nRewardItemCnt);
        bufferLength += Serializer.GetStringLength(this.strQuestPopMsg, "utf-8");
        bufferLength += Serializer.GetIntLength(this.nQuestIndex);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nId);
        Serializer.SaveInt(stream, this.nQuestGroup);
        Serializer.SaveInt(stream, this.nQuestType);
        Serializer.SaveInt(stream, this.nFisheryNum);
        Serializer.SaveInt(stream, this.nFisheryPoint);
        Serializer.SaveInt(stream, this.nLevel);
        // The count comes before the elements, as it does for the second list, so that Load can
        // size its loop.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecMasterIdx.Count));
        foreach(System.Int32 element in this.vecMasterIdx)
            Serializer.SaveInt(stream, element);
        Serializer.SaveString(stream, this.strQuestTitle, "utf-8");
        Serializer.SaveString(stream, this.strQuestMessage, "utf-8");
        Serializer.SaveString(stream, this.strQuestGoalMessage, "utf-8");
        Serializer.SaveString(stream, this.strQuestGoalTitle, "utf-8");
        Serializer.SaveLong(stream, this.nTargetId);
        Serializer.SaveInt(stream, this.nTargetCnt);
        Serializer.SaveInt(stream, this.nRewardGold);
        Serializer.SaveInt(stream, this.nRewardExp);
        // The list count is converted to network order in the same way as the identifier.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecRewardItemId.Count));
        foreach(System.Int64 element in this.vecRewardItemId)
            Serializer.SaveLong(stream, element);
        Serializer.SaveInt(stream, this.nRewardItemCnt);
        Serializer.SaveString(stream, this.strQuestPopMsg, "utf-8");
        Serializer.SaveInt(stream, this.nQuestIndex);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("_FISHING_QuestMastInfo.Load() - Invalid message identifier");
            }
        }
        this.nId = Serializer.LoadInt(stream);
        this.nQuestGroup = Serializer.LoadInt(stream);
        this.nQuestType = Serializer.LoadInt(stream);
        this.nFisheryNum = Serializer.LoadInt(stream);
        this.nFisheryPoint = Serializer.LoadInt(stream);
        this.nLevel = Serializer.LoadInt(stream);
        {
            // Clearing first keeps indices from an earlier load out of this entry.
            this.vecMasterIdx.Clear();
            Int32 _nLength_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A zero or negative count leaves vecMasterIdx empty, and Load goes straight on to
            // strQuestTitle.
            for (Int32 _nIndex_ =0; _nIndex_<_nLength_; ++_nIndex_)
            {
                System.Int32 element = Serializer.LoadInt(stream);
                this.vecMasterIdx.Add(element);
            }
        }
        // The four strings are read in the order Save wrote them. Each one's length decides where
        // the next field starts.
        this.strQuestTitle = Serializer.LoadString(stream, "utf-8");
        this.strQuestMessage = Serializer.LoadString(stream, "utf-8");
        this.strQuestGoalMessage = Serializer.LoadString(stream, "utf-8");
        this.strQuestGoalTitle = Serializer.LoadString(stream, "utf-8");
        // This field is read with LoadLong to match the SaveLong used for this Int64.
        this.nTargetId = Serializer.LoadLong(stream);
        this.nTargetCnt = Serializer.LoadInt(stream);
        this.nRewardGold = Serializer.LoadInt(stream);
        this.nRewardExp = Serializer.LoadInt(stream);
        {
            // This list is cleared for the same reason as vecMasterIdx.
            this.vecRewardItemId.Clear();
            Int32 _nLength_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // As with the first list, a zero or negative count reads no elements.
            for (Int32 _nIndex_ =0; _nIndex_<_nLength_; ++_nIndex_)
            {
                System.Int64 element = Serializer.LoadLong(stream);
                this.vecRewardItemId.Add(element);
            }
        }
        // This value follows the reward id list, so a wrong count above would shift this field and
        // every field after it.
        this.nRewardItemCnt = Serializer.LoadInt(stream);
        this.strQuestPopMsg = Serializer.LoadString(stream, "utf-8");
        // nQuestIndex is the final field, so reading ends just past the last byte that Save wrote.
        this.nQuestIndex = Serializer.LoadInt(stream);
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
