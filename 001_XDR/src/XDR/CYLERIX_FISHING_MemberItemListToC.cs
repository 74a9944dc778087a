/*
 * Carries only a list of _FISHING_ITEM records, converted to and from a binary stream as an
 * element count followed by each item's message. GetLength, Save and Load agree on that layout and
 * on an optional leading identifier that bSubMessageFlag turns off. Load empties and refills the
 * existing list.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class CYLERIX_FISHING_MemberItemListToC : XDR.IMessage
    {
        public const int nMsgID = 238254538;

        private bool bSubMessageFlag;

        /// <summary>
        /// Never reassigned by this class, so a caller that keeps a reference sees the contents
        /// Load puts in.
        /// </summary>
        public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();

        public CYLERIX_FISHING_MemberItemListToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_MemberItemListToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MemberItemListToC.nMsgID);
            }
            {
                // The count prefix is a raw Int32 of sizeof(int) bytes; with no items the body is
                // just these four bytes, plus the identifier unless bSubMessageFlag is set.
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
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MemberItemListToC.nMsgID));
            }
            {
                // Written big-endian through HostToNetworkOrder so that the NetworkToHostOrder
                // read in Load recovers the same value.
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
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    throw new XDR.XDRException("CYLERIX_FISHING_MemberItemListToC.Load() - Invalid message identifier");
                }
            }
            {
                this.lstItemList.Clear();
                // The loop creates a fresh _FISHING_ITEM for each record and appends it, keeping
                // the stream order; a count of zero or less yields an empty list.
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
