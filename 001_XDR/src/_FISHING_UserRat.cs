/*
 * Serializes a large player-state record: scalar fields of several widths (uint, ulong, int, long,
 * bool) interleaved with four counted lists of nested messages. GetLength, Save and Load visit
 * every field in one fixed order after the optional nMsgID header. Each list is framed as a
 * big-endian int count followed by its items, handled by SaveMessage or LoadMessage. Nothing on
 * the wire names a field, so the three methods must change together. An added, removed or
 * reordered field in any one of them shifts every later field for the reader.
 */
using System;
using System.Net;
using System.IO;

public sealed class _FISHING_UserRat : XDR.IMessage {
    public const int nMsgID = 176513546;

    /// <summary>
    /// When set, GetLength, Save and Load all skip the 4-byte nMsgID header, so the writer and the
    /// reader must agree on it.
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// nLevel, nEP and nCharacterGender go through the UInt helpers, and the two ulong fields
    /// through the ULong helpers, in all three methods. Changing one of these field types means
    /// changing the matching helper calls in GetLength, Save and Load alike.
    /// </summary>
    public uint nLevel;
    public uint nEP;
    public ulong nNextLevelUpEP;
    public ulong nTotalEP;
    public uint nCharacterGender;
    public bool bTutorial;
    public int nOpened;
    /// <summary>
    /// The four lists are created here, so a freshly constructed instance serializes each of them
    /// as an empty list with count 0 instead of failing on a null list.
    /// </summary>
    public System.Collections.Generic.LinkedList<_FishTankFishInfo> lstFishTank = new System.Collections.Generic.LinkedList<_FishTankFishInfo>();
    public long llLastLoginTime;
    public int nFisheryOpenLevel;
    public bool bls300cmBigFish;
    public int CachedBigFishCnt;
    public int CachedDailyFishCnt;
    public int Cached200cmOverFishCnt;
    public int nFishCompetitionJoinCnt;
    public int nCatchedFishCnt;
    public int nEveryDayJoinCnt;
    public int nJoinedWeekendCnt;
    public int nSlotUsedCnt;
    public int nItemBuyCnt;
    public int nFishItemRepairCnt;
    public int nMoveToFisheryCnt;
    public int nFishingLogVisitCnt;
    public int nCloudDayCnt;
    public int nMissingFishCnt;
    public int nMissingBigFishCnt;
    public int nAccumulGameMoney;
    public int nReleaseFishCnt;
    /// <summary>
    /// Each entry is a full _FISHING_SaveUserQuestInfo with its own nested _QuestFish list, so the
    /// wire size of this list grows with two levels of items.
    /// </summary>
    public System.Collections.Generic.LinkedList<_FISHING_SaveUserQuestInfo> lstUserQuestInfo = new System.Collections.Generic.LinkedList<_FISHING_SaveUserQuestInfo>();
    public long llLastRareCompetitionSeq;
    public long llLastBiggestCompetitionSeq;
    public long llLastEventCompetitionSeq;
    public long llCompetitionHonor;
    public System.Collections.Generic.LinkedList<_FISHING_FISHSIZE_PUBLICRECORD> lstFishSizePublicRecord = new System.Collections.Generic.LinkedList<_FISHING_FISHSIZE_PUBLICRECORD>();
    public int nFishTankSize;
    public int nFishBagSize;
    public int nFishItemBagSize;
    public int nGeneralBagSize;
    public System.Collections.Generic.LinkedList<_FISHING_AquariumInfo> lstAquariumInfo = new System.Collections.Generic.LinkedList<_FISHING_AquariumInfo>();
    public _FISHING_UserRat()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_UserRat";
    }

    public override int GetLength()
    {
        // The total must match what Save writes, field for field and in the same order, or a
        // buffer sized from it would not fit the output.
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        len += XDR.Translator.Serializer.GetUIntLength(nLevel);
        len += XDR.Translator.Serializer.GetUIntLength(nEP);
        len += XDR.Translator.Serializer.GetULongLength(nNextLevelUpEP);
        len += XDR.Translator.Serializer.GetULongLength(nTotalEP);
        len += XDR.Translator.Serializer.GetUIntLength(nCharacterGender);
        len += XDR.Translator.Serializer.GetBooleanLength(bTutorial);
        len += XDR.Translator.Serializer.GetIntLength(nOpened);
        // Each literal 4 stands for a list count prefix, which Save writes as a raw
        // BinaryWriter.Write(int) and which is therefore always 4 bytes.
        len += 4;
        foreach( XDR.IMessage item0 in lstFishTank ) {
            len += XDR.Translator.Serializer.GetMessageLength(item0);
        }
        len += XDR.Translator.Serializer.GetLongLength(llLastLoginTime);
        len += XDR.Translator.Serializer.GetIntLength(nFisheryOpenLevel);
        len += XDR.Translator.Serializer.GetBooleanLength(bls300cmBigFish);
        len += XDR.Translator.Serializer.GetIntLength(CachedBigFishCnt);
        len += XDR.Translator.Serializer.GetIntLength(CachedDailyFishCnt);
        len += XDR.Translator.Serializer.GetIntLength(Cached200cmOverFishCnt);
        len += XDR.Translator.Serializer.GetIntLength(nFishCompetitionJoinCnt);
        len += XDR.Translator.Serializer.GetIntLength(nCatchedFishCnt);
        len += XDR.Translator.Serializer.GetIntLength(nEveryDayJoinCnt);
        len += XDR.Translator.Serializer.GetIntLength(nJoinedWeekendCnt);
        len += XDR.Translator.Serializer.GetIntLength(nSlotUsedCnt);
        len += XDR.Translator.Serializer.GetIntLength(nItemBuyCnt);
        len += XDR.Translator.Serializer.GetIntLength(nFishItemRepairCnt);
        len += XDR.Translator.Serializer.GetIntLength(nMoveToFisheryCnt);
        len += XDR.Translator.Serializer.GetIntLength(nFishingLogVisitCnt);
        len += XDR.Translator.Serializer.GetIntLength(nCloudDayCnt);
        len += XDR.Translator.Serializer.GetIntLength(nMissingFishCnt);
        len += XDR.Translator.Serializer.GetIntLength(nMissingBigFishCnt);
        len += XDR.Translator.Serializer.GetIntLength(nAccumulGameMoney);
        len += XDR.Translator.Serializer.GetIntLength(nReleaseFishCnt);
        // This second count prefix, for lstUserQuestInfo, sits between nReleaseFishCnt and
        // llLastRareCompetitionSeq, which is the same place Save writes it.
        len += 4;
        foreach( XDR.IMessage item0 in lstUserQuestInfo ) {
            len += XDR.Translator.Serializer.GetMessageLength(item0);
        }
        len += XDR.Translator.Serializer.GetLongLength(llLastRareCompetitionSeq);
        len += XDR.Translator.Serializer.GetLongLength(llLastBiggestCompetitionSeq);
        len += XDR.Translator.Serializer.GetLongLength(llLastEventCompetitionSeq);
        len += XDR.Translator.Serializer.GetLongLength(llCompetitionHonor);
        len += 4;
        foreach( XDR.IMessage item0 in lstFishSizePublicRecord ) {
            len += XDR.Translator.Serializer.GetMessageLength(item0);
        }
        len += XDR.Translator.Serializer.GetIntLength(nFishTankSize);
        len += XDR.Translator.Serializer.GetIntLength(nFishBagSize);
        len += XDR.Translator.Serializer.GetIntLength(nFishItemBagSize);
        len += XDR.Translator.Serializer.GetIntLength(nGeneralBagSize);
        // With all four lists empty, the count prefixes add 4 × 4 = 16 bytes to the total, and
        // Save writes four zero counts.
        len += 4;
        foreach( XDR.IMessage item0 in lstAquariumInfo ) {
            len += XDR.Translator.Serializer.GetMessageLength(item0);
        }
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            // This header write is the only place the class's own identifier reaches the stream;
            // everything after it is field data.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, nLevel);
        XDR.Translator.Serializer.SaveUInt(stream, nEP);
        XDR.Translator.Serializer.SaveULong(stream, nNextLevelUpEP);
        XDR.Translator.Serializer.SaveULong(stream, nTotalEP);
        XDR.Translator.Serializer.SaveUInt(stream, nCharacterGender);
        XDR.Translator.Serializer.SaveBoolean(stream, bTutorial);
        XDR.Translator.Serializer.SaveInt(stream, nOpened);
        // The count goes before the items. Three fish tank entries go out as 00 00 00 03, followed
        // by three nested messages.
        stream.Write(IPAddress.HostToNetworkOrder(lstFishTank.Count));
        foreach( XDR.IMessage item0 in lstFishTank ) {
            XDR.Translator.Serializer.SaveMessage(stream, item0);
        }
        XDR.Translator.Serializer.SaveLong(stream, llLastLoginTime);
        XDR.Translator.Serializer.SaveInt(stream, nFisheryOpenLevel);
        XDR.Translator.Serializer.SaveBoolean(stream, bls300cmBigFish);
        XDR.Translator.Serializer.SaveInt(stream, CachedBigFishCnt);
        XDR.Translator.Serializer.SaveInt(stream, CachedDailyFishCnt);
        XDR.Translator.Serializer.SaveInt(stream, Cached200cmOverFishCnt);
        XDR.Translator.Serializer.SaveInt(stream, nFishCompetitionJoinCnt);
        XDR.Translator.Serializer.SaveInt(stream, nCatchedFishCnt);
        XDR.Translator.Serializer.SaveInt(stream, nEveryDayJoinCnt);
        XDR.Translator.Serializer.SaveInt(stream, nJoinedWeekendCnt);
        XDR.Translator.Serializer.SaveInt(stream, nSlotUsedCnt);
        XDR.Translator.Serializer.SaveInt(stream, nItemBuyCnt);
        XDR.Translator.Serializer.SaveInt(stream, nFishItemRepairCnt);
        XDR.Translator.Serializer.SaveInt(stream, nMoveToFisheryCnt);
        XDR.Translator.Serializer.SaveInt(stream, nFishingLogVisitCnt);
        XDR.Translator.Serializer.SaveInt(stream, nCloudDayCnt);
        XDR.Translator.Serializer.SaveInt(stream, nMissingFishCnt);
        XDR.Translator.Serializer.SaveInt(stream, nMissingBigFishCnt);
        XDR.Translator.Serializer.SaveInt(stream, nAccumulGameMoney);
        XDR.Translator.Serializer.SaveInt(stream, nReleaseFishCnt);
        // The quest list comes after the run of int counters, in the same position where GetLength
        // counts it and Load reads it.
        stream.Write(IPAddress.HostToNetworkOrder(lstUserQuestInfo.Count));
        foreach( XDR.IMessage item0 in lstUserQuestInfo ) {
            XDR.Translator.Serializer.SaveMessage(stream, item0);
        }
        XDR.Translator.Serializer.SaveLong(stream, llLastRareCompetitionSeq);
        XDR.Translator.Serializer.SaveLong(stream, llLastBiggestCompetitionSeq);
        XDR.Translator.Serializer.SaveLong(stream, llLastEventCompetitionSeq);
        XDR.Translator.Serializer.SaveLong(stream, llCompetitionHonor);
        // The count and items of lstFishSizePublicRecord come between llCompetitionHonor and the
        // four size ints, and Load expects them there.
        stream.Write(IPAddress.HostToNetworkOrder(lstFishSizePublicRecord.Count));
        foreach( XDR.IMessage item0 in lstFishSizePublicRecord ) {
            XDR.Translator.Serializer.SaveMessage(stream, item0);
        }
        XDR.Translator.Serializer.SaveInt(stream, nFishTankSize);
        XDR.Translator.Serializer.SaveInt(stream, nFishBagSize);
        XDR.Translator.Serializer.SaveInt(stream, nFishItemBagSize);
        XDR.Translator.Serializer.SaveInt(stream, nGeneralBagSize);
        // lstAquariumInfo is the last field, so Save ends right after its last item, with no
        // trailer.
        stream.Write(IPAddress.HostToNetworkOrder(lstAquariumInfo.Count));
        foreach( XDR.IMessage item0 in lstAquariumInfo ) {
            XDR.Translator.Serializer.SaveMessage(stream, item0);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            // The header is read as a raw int and converted from big-endian, mirroring Save. A
            // mismatch throws before any field is assigned, which leaves this instance unchanged.
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("_FISHING_UserRat.Load() - Invalid message identifier");
            }
        }
        // From here, each assignment consumes its field's bytes in Save's order. If a read throws
        // partway through, fields assigned before it keep their new values and later fields keep
        // their old ones.
        this.nLevel = XDR.Translator.Serializer.LoadUInt(stream);
        this.nEP = XDR.Translator.Serializer.LoadUInt(stream);
        this.nNextLevelUpEP = XDR.Translator.Serializer.LoadULong(stream);
        this.nTotalEP = XDR.Translator.Serializer.LoadULong(stream);
        this.nCharacterGender = XDR.Translator.Serializer.LoadUInt(stream);
        this.bTutorial = XDR.Translator.Serializer.LoadBoolean(stream);
        this.nOpened = XDR.Translator.Serializer.LoadInt(stream);
        // Each list is cleared just before its count is read, so a reused instance never mixes old
        // and new entries.
        this.lstFishTank.Clear();

        // A count of zero or a negative count skips the loop and leaves this list empty.
        int nLstFishTankCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0;  i < nLstFishTankCount; i++)
        {
            // Each entry is built new and filled by LoadMessage before it is appended with
            // AddLast, so the list order matches the order Save wrote.
            _FishTankFishInfo item0 = new _FishTankFishInfo();
            XDR.Translator.Serializer.LoadMessage(stream, item0);
            lstFishTank.AddLast( item0 );
        }
        this.llLastLoginTime = XDR.Translator.Serializer.LoadLong(stream);
        this.nFisheryOpenLevel = XDR.Translator.Serializer.LoadInt(stream);
        this.bls300cmBigFish = XDR.Translator.Serializer.LoadBoolean(stream);
        this.CachedBigFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.CachedDailyFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.Cached200cmOverFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nFishCompetitionJoinCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nCatchedFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nEveryDayJoinCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nJoinedWeekendCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nSlotUsedCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nItemBuyCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nFishItemRepairCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nMoveToFisheryCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nFishingLogVisitCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nCloudDayCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nMissingFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nMissingBigFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        this.nAccumulGameMoney = XDR.Translator.Serializer.LoadInt(stream);
        this.nReleaseFishCnt = XDR.Translator.Serializer.LoadInt(stream);
        // The quest list is read only after all the int counters, matching its position in Save.
        this.lstUserQuestInfo.Clear();

        int nLstUserQuestInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0;  i < nLstUserQuestInfoCount; i++)
        {
            // A new quest record is created for each entry and filled by LoadMessage. The record
            // carries its own header-flag setting into that call.
            _FISHING_SaveUserQuestInfo item0 = new _FISHING_SaveUserQuestInfo();
            XDR.Translator.Serializer.LoadMessage(stream, item0);
            lstUserQuestInfo.AddLast( item0 );
        }
        this.llLastRareCompetitionSeq = XDR.Translator.Serializer.LoadLong(stream);
        this.llLastBiggestCompetitionSeq = XDR.Translator.Serializer.LoadLong(stream);
        this.llLastEventCompetitionSeq = XDR.Translator.Serializer.LoadLong(stream);
        this.llCompetitionHonor = XDR.Translator.Serializer.LoadLong(stream);
        // The public record list follows llCompetitionHonor, as in Save.
        this.lstFishSizePublicRecord.Clear();

        int nLstFishSizePublicRecordCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0;  i < nLstFishSizePublicRecordCount; i++)
        {
            _FISHING_FISHSIZE_PUBLICRECORD item0 = new _FISHING_FISHSIZE_PUBLICRECORD();
            XDR.Translator.Serializer.LoadMessage(stream, item0);
            lstFishSizePublicRecord.AddLast( item0 );
        }
        // The four size ints are read between the public record list and the aquarium list,
        // matching Save and GetLength.
        this.nFishTankSize = XDR.Translator.Serializer.LoadInt(stream);
        this.nFishBagSize = XDR.Translator.Serializer.LoadInt(stream);
        this.nFishItemBagSize = XDR.Translator.Serializer.LoadInt(stream);
        this.nGeneralBagSize = XDR.Translator.Serializer.LoadInt(stream);
        this.lstAquariumInfo.Clear();

        // The aquarium list is read last. Once this loop finishes, the reader has consumed every
        // field Save wrote for this record.
        int nLstAquariumInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0;  i < nLstAquariumInfoCount; i++)
        {
            _FISHING_AquariumInfo item0 = new _FISHING_AquariumInfo();
            XDR.Translator.Serializer.LoadMessage(stream, item0);
            lstAquariumInfo.AddLast( item0 );
        }
    }

    #region IMESSAGE MEMBERS
    /// <summary>
    /// The flag is checked on entry to GetLength, Save and Load, so it must be set before any of
    /// them is called to have an effect.
    /// </summary>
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
