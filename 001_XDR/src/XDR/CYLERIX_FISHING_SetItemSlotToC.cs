/*
 * Holds a result code, a result string and a list of _FISHING_ITEM records named listItemResult,
 * and converts them to and from a binary stream. GetLength, Save and Load share one layout:
 * optional identifier, nResult, UTF-8 strResult, an Int32 count, then each item. bSubMessageFlag
 * controls the identifier in all three.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class CYLERIX_FISHING_SetItemSlotToC : XDR.IMessage
    {
        public const int nMsgID = 196033418;

        private bool bSubMessageFlag;

        public Int32 nResult;
        public String strResult;
        /// <summary>
        /// Created at construction so it can be enumerated without a null check; Load clears and
        /// refills it.
        /// </summary>
        public LinkedList<_FISHING_ITEM> listItemResult = new LinkedList<_FISHING_ITEM>();

        public CYLERIX_FISHING_SetItemSlotToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_SetItemSlotToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_SetItemSlotToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nResult);
            nLength += XDR.Translator.Serializer.GetStringLength(this.strResult, "utf-8");
            {
                // The count prefix takes sizeof(int) because Save writes it directly as an Int32;
                // each element then adds its message length.
                nLength += sizeof(int);
                foreach (XDR.IMessage iter in this.listItemResult)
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
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SetItemSlotToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nResult);
            XDR.Translator.Serializer.SaveString(stream, this.strResult, "utf-8");
            {
                // Count is written big-endian ahead of the items so Load can size its loop.
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.listItemResult.Count));
                foreach (XDR.IMessage iter in this.listItemResult)
                {
                    XDR.Translator.Serializer.SaveMessage(stream, iter);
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
                    // Thrown before any field is changed when the first Int32 is not nMsgID.
                    throw new XDR.XDRException("CYLERIX_FISHING_SetItemSlotToC.Load() - Invalid message identifier");
                }
            }
            this.nResult = XDR.Translator.Serializer.LoadInt(stream);
            this.strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            {
                // nResult and strResult are already loaded at this point; clearing then drops
                // items from an earlier Load, and a count of zero or less leaves the list empty.
                this.listItemResult.Clear();
                int size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                int i;
                for (i = 0; i < size; i++)
                {
                    _FISHING_ITEM iter = new _FISHING_ITEM();
                    XDR.Translator.Serializer.LoadMessage(stream, iter);
                    this.listItemResult.AddLast(iter);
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
