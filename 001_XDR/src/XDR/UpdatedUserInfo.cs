/*
 * Holds level and EP counters, money totals, two nested messages, a list of _FISHING_ITEM records,
 * a flag and two more counters, and converts them to and from a binary stream. GetLength, Save and
 * Load walk the same twelve fields in the same order and must be changed together. The unsigned
 * fields use the UInt helpers, the money fields the Long helpers and bLvUp the Boolean helpers, so
 * each field's width matches on every side. bSubMessageFlag decides whether a leading identifier
 * is counted, written and checked, and Load fills the nested objects and the list in place.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class UpdatedUserInfo : XDR.IMessage
    {
        public const int nMsgID = 70080682;

        private bool bSubMessageFlag;

        /// <summary>
        /// Unsigned 32-bit; read and written through the UInt helpers, like the other uint fields.
        /// </summary>
        public uint nLevel;
        public uint nEP;
        public uint nNextLevelUpEP;
        public uint nGetEP;
        public long llGameMoney;
        public long llCashMoney;
        /// <summary>
        /// Built at construction so Save has an instance to write and Load has one to fill.
        /// </summary>
        public _CatchedFishInfo fishingLogInfo = new _CatchedFishInfo();
        public _FishTankFishInfo fishTank = new _FishTankFishInfo();
        /// <summary>
        /// Initialised empty so a zero count is written when no items are set.
        /// </summary>
        public LinkedList<_FISHING_ITEM> lstUseItemResult = new LinkedList<_FISHING_ITEM>();
        public Boolean bLvUp;
        public uint nPreEP;
        public uint nPreNextLevelUpEP;

        public UpdatedUserInfo()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "UpdatedUserInfo";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(UpdatedUserInfo.nMsgID);
            }
            // Each uint field is sized with GetUIntLength to match the SaveUInt and LoadUInt calls
            // used for it.
            nLength += XDR.Translator.Serializer.GetUIntLength(this.nLevel);
            nLength += XDR.Translator.Serializer.GetUIntLength(this.nEP);
            nLength += XDR.Translator.Serializer.GetUIntLength(this.nNextLevelUpEP);
            nLength += XDR.Translator.Serializer.GetUIntLength(this.nGetEP);
            nLength += XDR.Translator.Serializer.GetLongLength(this.llGameMoney);
            nLength += XDR.Translator.Serializer.GetLongLength(this.llCashMoney);
            // The two nested messages are sized through GetMessageLength in the same order Save
            // writes them: fishingLogInfo, then fishTank.
            nLength += XDR.Translator.Serializer.GetMessageLength(this.fishingLogInfo);
            nLength += XDR.Translator.Serializer.GetMessageLength(this.fishTank);
            {
                // Four bytes for the raw Int32 count, then each item's message length; three items
                // add 4 plus three item lengths.
                nLength += sizeof(int);
                foreach (XDR.IMessage iter in this.lstUseItemResult)
                {
                    nLength += XDR.Translator.Serializer.GetMessageLength(iter);
                }
            }
            nLength += XDR.Translator.Serializer.GetBooleanLength(this.bLvUp);
            nLength += XDR.Translator.Serializer.GetUIntLength(this.nPreEP);
            nLength += XDR.Translator.Serializer.GetUIntLength(this.nPreNextLevelUpEP);

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(UpdatedUserInfo.nMsgID));
            }
            XDR.Translator.Serializer.SaveUInt(stream, this.nLevel);
            XDR.Translator.Serializer.SaveUInt(stream, this.nEP);
            XDR.Translator.Serializer.SaveUInt(stream, this.nNextLevelUpEP);
            XDR.Translator.Serializer.SaveUInt(stream, this.nGetEP);
            XDR.Translator.Serializer.SaveLong(stream, this.llGameMoney);
            XDR.Translator.Serializer.SaveLong(stream, this.llCashMoney);
            XDR.Translator.Serializer.SaveMessage(stream, this.fishingLogInfo);
            XDR.Translator.Serializer.SaveMessage(stream, this.fishTank);
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstUseItemResult.Count));
                foreach (XDR.IMessage iter in this.lstUseItemResult)
                {
                    XDR.Translator.Serializer.SaveMessage(stream, iter);
                }
            }
            // These three fields follow the item list in all three methods; moving one would
            // misalign every later read.
            XDR.Translator.Serializer.SaveBoolean(stream, this.bLvUp);
            XDR.Translator.Serializer.SaveUInt(stream, this.nPreEP);
            XDR.Translator.Serializer.SaveUInt(stream, this.nPreNextLevelUpEP);
        }

        public override void Load(System.IO.BinaryReader stream)
        {
            if (this.bSubMessageFlag == false)
            {
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    // Thrown before any field is assigned, so a stream for another message leaves
                    // this instance unchanged.
                    throw new XDR.XDRException("UpdatedUserInfo.Load() - Invalid message identifier");
                }
            }
            // Fields are read in Save's order; a stream cut short partway leaves the earlier
            // fields already overwritten.
            this.nLevel = XDR.Translator.Serializer.LoadUInt(stream);
            this.nEP = XDR.Translator.Serializer.LoadUInt(stream);
            this.nNextLevelUpEP = XDR.Translator.Serializer.LoadUInt(stream);
            this.nGetEP = XDR.Translator.Serializer.LoadUInt(stream);
            this.llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
            this.llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
            // Both nested messages are loaded into the instances created at construction rather
            // than new ones.
            XDR.Translator.Serializer.LoadMessage(stream, this.fishingLogInfo);
            XDR.Translator.Serializer.LoadMessage(stream, this.fishTank);
            {
                // Clearing drops items from a previous Load; a count of zero or less leaves the
                // list empty.
                this.lstUseItemResult.Clear();
                int size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                int i;
                for (i = 0; i < size; i++)
                {
                    _FISHING_ITEM iter = new _FISHING_ITEM();
                    XDR.Translator.Serializer.LoadMessage(stream, iter);
                    this.lstUseItemResult.AddLast(iter);
                }
            }
            // Read last, after the item list, as Save writes it.
            this.bLvUp = XDR.Translator.Serializer.LoadBoolean(stream);
            this.nPreEP = XDR.Translator.Serializer.LoadUInt(stream);
            this.nPreNextLevelUpEP = XDR.Translator.Serializer.LoadUInt(stream);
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
}
