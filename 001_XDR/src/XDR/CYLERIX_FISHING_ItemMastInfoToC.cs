/*
 * Holds an Int32 value and a map from Int64 keys to _FISHING_ITEM_MAST records, and converts them
 * to and from a binary stream. GetLength, Save and Load follow the same layout: optional
 * identifier, nVersion, an entry count, then for each entry a 64-bit key followed by its value
 * message. bSubMessageFlag decides for all three whether the identifier is included.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class CYLERIX_FISHING_ItemMastInfoToC : XDR.IMessage
    {
        public const int nMsgID = 238521034;

        private bool bSubMessageFlag;

        public Int32 nVersion;
        /// <summary>
        /// Keys are 64-bit, so each is sized, written and read with the Long helpers rather than
        /// the Int ones used for nVersion.
        /// </summary>
        public Dictionary<Int64, _FISHING_ITEM_MAST> mapItemMastList = new Dictionary<Int64, _FISHING_ITEM_MAST>();

        public CYLERIX_FISHING_ItemMastInfoToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_ItemMastInfoToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_ItemMastInfoToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nVersion);
            {
                // The count is a raw four-byte Int32 written by BinaryWriter.Write, hence
                // sizeof(int); a map with three entries adds 4 plus three key lengths plus three
                // value message lengths.
                nLength += sizeof(int);
                foreach (KeyValuePair<Int64, _FISHING_ITEM_MAST> iter in this.mapItemMastList)
                {
                    nLength += XDR.Translator.Serializer.GetLongLength(iter.Key);
                    nLength += XDR.Translator.Serializer.GetMessageLength(iter.Value);
                }
            }

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_ItemMastInfoToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nVersion);
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.mapItemMastList.Count));
                foreach (KeyValuePair<Int64, _FISHING_ITEM_MAST> iter in this.mapItemMastList)
                {
                    // Key must come before value, because Load reads the key first and then fills
                    // a new _FISHING_ITEM_MAST from the bytes that follow.
                    XDR.Translator.Serializer.SaveLong(stream, iter.Key);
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
                    throw new XDR.XDRException("CYLERIX_FISHING_ItemMastInfoToC.Load() - Invalid message identifier");
                }
            }
            this.nVersion = XDR.Translator.Serializer.LoadInt(stream);
            {
                this.mapItemMastList.Clear();
                // A negative or zero count read here skips the loop, leaving the map empty after
                // the Clear above.
                int size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                int i;
                for (i = 0; i < size; i++)
                {
                    Int64 keyiter = XDR.Translator.Serializer.LoadLong(stream);
                    _FISHING_ITEM_MAST validueriter = new _FISHING_ITEM_MAST();
                    XDR.Translator.Serializer.LoadMessage(stream, validueriter);
                    // A repeated key in the stream makes Dictionary.Add throw ArgumentException
                    // partway through the load.
                    this.mapItemMastList.Add(keyiter, validueriter);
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
