/*
 * Holds a result code and text, a list of _FISHING_ITEM records, two 64-bit money amounts and
 * several Int32 values, and converts them to and from a binary stream. GetLength, Save and Load
 * walk the fields in one fixed order, so a field added, removed or moved must change in all three
 * at once, or the byte count and the read positions drift apart. bSubMessageFlag is the only state
 * the three share: it decides whether a leading message identifier is counted, written and
 * checked. Load fills the existing instance in place, so one object can be reused across reads.
 */
using System;
using System.Collections.Generic;

namespace XDR
{
    public sealed class CYLERIX_FISHING_BuyItemResultToC : XDR.IMessage
    {
        /// <summary>
        /// Identifier written first when the message stands alone; Load rejects a stream whose
        /// first Int32 differs from it.
        /// </summary>
        public const int nMsgID = 200991162;

        /// <summary>
        /// False after construction; when true, GetLength, Save and Load all skip the identifier
        /// header and handle only the field body.
        /// </summary>
        private bool bSubMessageFlag;

        public Int32 nResult;
        public String strResult;
        /// <summary>
        /// Created up front so GetLength and Save can enumerate it without a null check; Load
        /// clears and refills this same list rather than replacing it.
        /// </summary>
        public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();
        public Int32 nMeans;
        public Int64 llGameMoney;
        public Int64 llCashMoney;
        public Int32 nFishTankSize;
        public Int32 nFishBagSize;
        public Int32 nFishItemBagSize;
        public Int32 nGeneralBagSize;
        public Int32 nPartsBagSize;

        public CYLERIX_FISHING_BuyItemResultToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_BuyItemResultToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_BuyItemResultToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nResult);
            nLength += XDR.Translator.Serializer.GetStringLength(this.strResult, "utf-8");
            {
                // The element count is written directly with BinaryWriter.Write(int), which takes
                // four bytes, so it is counted as sizeof(int); for example, two items cost 4 plus
                // each item's own message length.
                nLength += sizeof(int);
                foreach (XDR.IMessage iter in this.lstItemList)
                {
                    nLength += XDR.Translator.Serializer.GetMessageLength(iter);
                }
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nMeans);
            nLength += XDR.Translator.Serializer.GetLongLength(this.llGameMoney);
            nLength += XDR.Translator.Serializer.GetLongLength(this.llCashMoney);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nFishTankSize);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nFishBagSize);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nFishItemBagSize);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nGeneralBagSize);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nPartsBagSize);

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                // On a little-endian host HostToNetworkOrder reverses the bytes, so the Int32 is
                // stored big-endian; Load reverses it back with NetworkToHostOrder.
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_BuyItemResultToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nResult);
            XDR.Translator.Serializer.SaveString(stream, this.strResult, "utf-8");
            {
                // The count precedes the items so Load knows how many _FISHING_ITEM records to
                // read back.
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstItemList.Count));
                foreach (XDR.IMessage iter in this.lstItemList)
                {
                    XDR.Translator.Serializer.SaveMessage(stream, iter);
                }
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nMeans);
            XDR.Translator.Serializer.SaveLong(stream, this.llGameMoney);
            XDR.Translator.Serializer.SaveLong(stream, this.llCashMoney);
            XDR.Translator.Serializer.SaveInt(stream, this.nFishTankSize);
            XDR.Translator.Serializer.SaveInt(stream, this.nFishBagSize);
            XDR.Translator.Serializer.SaveInt(stream, this.nFishItemBagSize);
            XDR.Translator.Serializer.SaveInt(stream, this.nGeneralBagSize);
            XDR.Translator.Serializer.SaveInt(stream, this.nPartsBagSize);
        }

        public override void Load(System.IO.BinaryReader stream)
        {
            if (this.bSubMessageFlag == false)
            {
                // The identifier is checked before any field is assigned, so a mismatched stream
                // throws XDRException and leaves the instance unchanged.
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    throw new XDR.XDRException("CYLERIX_FISHING_BuyItemResultToC.Load() - Invalid message identifier");
                }
            }
            this.nResult = XDR.Translator.Serializer.LoadInt(stream);
            this.strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            {
                // Clearing keeps items from an earlier Load out of the result; nResult and
                // strResult are already overwritten here, so a read failure inside the loop leaves
                // a partly loaded object.
                this.lstItemList.Clear();
                int size = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                int i;
                // A count of zero or less skips the loop and leaves the list empty.
                for (i = 0; i < size; i++)
                {
                    _FISHING_ITEM iter = new _FISHING_ITEM();
                    XDR.Translator.Serializer.LoadMessage(stream, iter);
                    this.lstItemList.AddLast(iter);
                }
            }
            // These eight fields must be read with the same Int or Long width and in the same
            // order as Save writes them.
            this.nMeans = XDR.Translator.Serializer.LoadInt(stream);
            this.llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
            this.llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
            this.nFishTankSize = XDR.Translator.Serializer.LoadInt(stream);
            this.nFishBagSize = XDR.Translator.Serializer.LoadInt(stream);
            this.nFishItemBagSize = XDR.Translator.Serializer.LoadInt(stream);
            this.nGeneralBagSize = XDR.Translator.Serializer.LoadInt(stream);
            this.nPartsBagSize = XDR.Translator.Serializer.LoadInt(stream);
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
