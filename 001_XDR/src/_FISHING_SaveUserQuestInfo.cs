/*
 * Serializes one quest record made of three ints (nQuestId, nGOAL_TYPE, nFisheryNum), a counted
 * list of nested _QuestFish messages, and three booleans. Save writes the optional nMsgID header,
 * the ints, a big-endian item count, each list item through SaveMessage, and then the booleans.
 * Load mirrors that order, and GetLength sums the same parts. _FISHING_UserRat also holds these
 * records in its lstUserQuestInfo and fills each one through LoadMessage.
 */
using System;
using System.Net;
using System.IO;

public sealed class _FISHING_SaveUserQuestInfo : XDR.IMessage {
    public const int nMsgID = 60520730;

    private bool bSubMessageFlag;
    public int nQuestId;
    public int nGOAL_TYPE;
    public int nFisheryNum;
    public System.Collections.Generic.LinkedList<_QuestFish> lstQuestFish = new System.Collections.Generic.LinkedList<_QuestFish>();
    public bool bIsFinished;
    public bool blsReward;
    public bool blsReadQuest;
    public _FISHING_SaveUserQuestInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_SaveUserQuestInfo";
    }

    public override int GetLength()
    {
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        len += XDR.Translator.Serializer.GetIntLength(nQuestId);
        len += XDR.Translator.Serializer.GetIntLength(nGOAL_TYPE);
        len += XDR.Translator.Serializer.GetIntLength(nFisheryNum);
        // The 4 accounts for the count that Save writes with BinaryWriter.Write(int). The size of
        // each nested item comes from GetMessageLength.
        len += 4;
        foreach( XDR.IMessage item0 in lstQuestFish ) {
            len += XDR.Translator.Serializer.GetMessageLength(item0);
        }
        len += XDR.Translator.Serializer.GetBooleanLength(bIsFinished);
        len += XDR.Translator.Serializer.GetBooleanLength(blsReward);
        len += XDR.Translator.Serializer.GetBooleanLength(blsReadQuest);
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nQuestId);
        XDR.Translator.Serializer.SaveInt(stream, nGOAL_TYPE);
        XDR.Translator.Serializer.SaveInt(stream, nFisheryNum);
        // The count goes before the items so Load knows how many _QuestFish to build. With two
        // items, the prefix is 00 00 00 02, followed by both nested messages.
        stream.Write(IPAddress.HostToNetworkOrder(lstQuestFish.Count));
        foreach( XDR.IMessage item0 in lstQuestFish ) {
            XDR.Translator.Serializer.SaveMessage(stream, item0);
        }
        // The booleans come after the list, so a reader reaches them only once every nested item
        // has been consumed.
        XDR.Translator.Serializer.SaveBoolean(stream, bIsFinished);
        XDR.Translator.Serializer.SaveBoolean(stream, blsReward);
        XDR.Translator.Serializer.SaveBoolean(stream, blsReadQuest);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("_FISHING_SaveUserQuestInfo.Load() - Invalid message identifier");
            }
        }
        this.nQuestId = XDR.Translator.Serializer.LoadInt(stream);
        this.nGOAL_TYPE = XDR.Translator.Serializer.LoadInt(stream);
        this.nFisheryNum = XDR.Translator.Serializer.LoadInt(stream);
        // Clearing first stops a reused instance from keeping fish left over from an earlier Load.
        this.lstQuestFish.Clear();

        // A count of zero or a negative count skips the loop and leaves the list empty.
        int nLstQuestFishCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0;  i < nLstQuestFishCount; i++)
        {
            // A new _QuestFish is created for each entry, so every list node is its own object,
            // filled by LoadMessage before it is appended.
            _QuestFish item0 = new _QuestFish();
            XDR.Translator.Serializer.LoadMessage(stream, item0);
            lstQuestFish.AddLast( item0 );
        }
        // The three booleans are read in the order Save wrote them. Because they share a type,
        // swapping two would load silently into the wrong fields.
        this.bIsFinished = XDR.Translator.Serializer.LoadBoolean(stream);
        this.blsReward = XDR.Translator.Serializer.LoadBoolean(stream);
        this.blsReadQuest = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    #region IMESSAGE MEMBERS
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion IMESSAGE MEMBERS
}
