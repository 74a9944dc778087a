/*
 * Holds two Int32 values and a map from Int32 keys to _FISHING_FisheryMastInfo records, and
 * converts them to and from a binary stream with an optional leading message identifier.
 * GetLength, Save and Load share one layout: nVersion, nCompetitionFisheryNum, an entry count,
 * then each key followed by its value message. bSubMessageFlag turns the identifier header off in
 * all three together.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class CYLERIX_FISHING_FisheryListToC : XDR.IMessage
    {
        public const int nMsgID = 265099866;

        private bool bSubMessageFlag;

        public Int32 nVersion;
        public Int32 nCompetitionFisheryNum;
        /// <summary>
        /// Built at construction so Save can enumerate it directly and Load can refill it in place.
        /// </summary>
        public Dictionary<Int32, _FISHING_FisheryMastInfo> mapFisheryMastInfo = new Dictionary<Int32, _FISHING_FisheryMastInfo>();

        public CYLERIX_FISHING_FisheryListToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_FisheryListToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_FisheryListToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nVersion);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nCompetitionFisheryNum);
            {
                // Four bytes for the entry count, matching the raw Int32 that Save writes; each
                // entry then adds its key's length plus its value's message length.
                nLength += sizeof(int);
                foreach (KeyValuePair<Int32, _FISHING_FisheryMastInfo> iter in this.mapFisheryMastInfo)
                {
                    nLength += XDR.Translator.Serializer.GetIntLength(iter.Key);
                    nLength += XDR.Translator.Serializer.GetMessageLength(iter.Value);
                }
            }

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_FisheryListToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nVersion);
            XDR.Translator.Serializer.SaveInt(stream, this.nCompetitionFisheryNum);
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.mapFisheryMastInfo.Count));
                // Entries go out in the dictionary's enumeration order; Load only needs each key
                // to sit directly before its value, not any particular order between entries.
                foreach (KeyValuePair<Int32, _FISHING_FisheryMastInfo> iter in this.mapFisheryMastInfo)
                {
                    XDR.Translator.Serializer.SaveInt(stream, iter.Key);
                    XDR.Translator.Serializer.SaveMessage(stream, iter.Value);
                }
            }
        }

        public override void Load(System.IO.BinaryReader stream)
        {
            if (this.bSubMessageFlag == false)
            {
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    throw new XDR.XDRException("CYLERIX_FISHING_FisheryListToC.Load() - Invalid message identifier");
                }
            }
            this.nVersion = XDR.Translator.Serializer.LoadInt(stream);
            this.nCompetitionFisheryNum = XDR.Translator.Serializer.LoadInt(stream);
            {
                this.mapFisheryMastInfo.Clear();
                // Read big-endian to match the HostToNetworkOrder write in Save; a count of zero
                // or less leaves the map empty.
                int size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                int i;
                for (i = 0; i < size; i++)
                {
                    Int32 keyiter = XDR.Translator.Serializer.LoadInt(stream);
                    _FISHING_FisheryMastInfo validueriter = new _FISHING_FisheryMastInfo();
                    XDR.Translator.Serializer.LoadMessage(stream, validueriter);
                    // Dictionary.Add throws ArgumentException if the stream repeats a key,
                    // stopping the load with the earlier entries already in the map.
                    this.mapFisheryMastInfo.Add(keyiter, validueriter);
                }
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
}
