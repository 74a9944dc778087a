/*
 * Holds a result code, a result string and a list of _FISHING_ITEM records, and converts them to
 * and from a binary stream. GetLength, Save and Load process the same fields in the same order:
 * optional identifier, nResult, strResult as UTF-8, then a count followed by the items.
 * bSubMessageFlag, set before any of the three is called, controls whether the identifier is
 * present.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class CYLERIX_FISHING_ItemUseToC : XDR.IMessage
    {
        public const int nMsgID = 99133034;

        private bool bSubMessageFlag;

        public Int32 nResult;
        public String strResult;
        /// <summary>
        /// Initialised here so an empty list is written as a zero count; Load reuses this instance
        /// instead of replacing it.
        /// </summary>
        public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();

        public CYLERIX_FISHING_ItemUseToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_ItemUseToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_ItemUseToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nResult);
            // The string is sized with the same UTF-8 encoding that Save and Load use, so the
            // length matches the bytes actually written.
            nLength += XDR.Translator.Serializer.GetStringLength(this.strResult, "utf-8");
            {
                // Four bytes for the count, because Save writes it as a plain Int32; each item
                // then adds its own message length.
                nLength += sizeof(int);
                foreach (XDR.IMessage iter in this.lstItemList)
                {
                    nLength += XDR.Translator.Serializer.GetMessageLength(iter);
                }
            }

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_ItemUseToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nResult);
            XDR.Translator.Serializer.SaveString(stream, this.strResult, "utf-8");
            {
                // The count is converted to big-endian before writing and must be read back with
                // NetworkToHostOrder, as Load does.
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstItemList.Count));
                foreach (XDR.IMessage iter in this.lstItemList)
                {
                    XDR.Translator.Serializer.SaveMessage(stream, iter);
                }
            }
        }

        public override void Load(System.IO.BinaryReader stream)
        {
            if (this.bSubMessageFlag == false)
            {
                // A wrong identifier throws XDRException before any field is assigned.
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    throw new XDR.XDRException("CYLERIX_FISHING_ItemUseToC.Load() - Invalid message identifier");
                }
            }
            this.nResult = XDR.Translator.Serializer.LoadInt(stream);
            this.strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            {
                // Clearing prevents items from a previous Load from piling up; a count of zero or
                // less leaves the list empty.
                this.lstItemList.Clear();
                int size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                int i;
                for (i = 0; i < size; i++)
                {
                    _FISHING_ITEM iter = new _FISHING_ITEM();
                    XDR.Translator.Serializer.LoadMessage(stream, iter);
                    this.lstItemList.AddLast(iter);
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
