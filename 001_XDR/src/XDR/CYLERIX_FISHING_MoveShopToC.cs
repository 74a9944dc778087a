/*
 * Holds a flat record of Int32 and Int64 values and converts it to and from a binary stream, with
 * no nested messages or collections. GetLength, Save and Load each handle the same nine fields in
 * the same order and with the same width per field: Int helpers for the Int32 fields, Long helpers
 * for the three Int64 ones. Mixing those up for one field would shift every later read.
 * bSubMessageFlag decides in all three whether a leading message identifier is included.
 */
using System;

namespace XDR
{
    public sealed class CYLERIX_FISHING_MoveShopToC : XDR.IMessage
    {
        /// <summary>
        /// Written as the first Int32 when bSubMessageFlag is false and compared on Load.
        /// </summary>
        public const int nMsgID = 150909226;

        /// <summary>
        /// When true the identifier is neither counted, written nor checked.
        /// </summary>
        private bool bSubMessageFlag;

        public Int32 nOneDayType;
        public Int64 llOneDayItemId;
        public Int32 nItemDiscount;
        public Int32 nRemainItem;
        public Int32 nTotalItem;
        public Int64 llSaleGameMoney;
        public Int64 llSaleCashMoney;
        public Int32 nFishType;
        public Int32 nFishAddValueRatio;

        public CYLERIX_FISHING_MoveShopToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_MoveShopToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                // Only counted when the header is written, so the result always matches what Save
                // emits under the same flag value.
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MoveShopToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nOneDayType);
            // The Int64 fields use GetLongLength; llOneDayItemId, llSaleGameMoney and
            // llSaleCashMoney must stay on the Long helpers in all three methods.
            nLength += XDR.Translator.Serializer.GetLongLength(this.llOneDayItemId);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nItemDiscount);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nRemainItem);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nTotalItem);
            nLength += XDR.Translator.Serializer.GetLongLength(this.llSaleGameMoney);
            nLength += XDR.Translator.Serializer.GetLongLength(this.llSaleCashMoney);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nFishType);
            nLength += XDR.Translator.Serializer.GetIntLength(this.nFishAddValueRatio);

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                // HostToNetworkOrder makes the identifier big-endian, matching the
                // NetworkToHostOrder conversion in Load.
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MoveShopToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nOneDayType);
            XDR.Translator.Serializer.SaveLong(stream, this.llOneDayItemId);
            XDR.Translator.Serializer.SaveInt(stream, this.nItemDiscount);
            XDR.Translator.Serializer.SaveInt(stream, this.nRemainItem);
            XDR.Translator.Serializer.SaveInt(stream, this.nTotalItem);
            XDR.Translator.Serializer.SaveLong(stream, this.llSaleGameMoney);
            XDR.Translator.Serializer.SaveLong(stream, this.llSaleCashMoney);
            XDR.Translator.Serializer.SaveInt(stream, this.nFishType);
            XDR.Translator.Serializer.SaveInt(stream, this.nFishAddValueRatio);
        }

        public override void Load(System.IO.BinaryReader stream)
        {
            if (this.bSubMessageFlag == false)
            {
                // The identifier is checked first, so a stream for another message throws
                // XDRException before any field is assigned.
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    throw new XDR.XDRException("CYLERIX_FISHING_MoveShopToC.Load() - Invalid message identifier");
                }
            }
            // Fields are read in the order Save writes them; there is no per-field tag, so
            // position alone decides which value lands where.
            this.nOneDayType = XDR.Translator.Serializer.LoadInt(stream);
            this.llOneDayItemId = XDR.Translator.Serializer.LoadLong(stream);
            this.nItemDiscount = XDR.Translator.Serializer.LoadInt(stream);
            this.nRemainItem = XDR.Translator.Serializer.LoadInt(stream);
            this.nTotalItem = XDR.Translator.Serializer.LoadInt(stream);
            this.llSaleGameMoney = XDR.Translator.Serializer.LoadLong(stream);
            this.llSaleCashMoney = XDR.Translator.Serializer.LoadLong(stream);
            this.nFishType = XDR.Translator.Serializer.LoadInt(stream);
            this.nFishAddValueRatio = XDR.Translator.Serializer.LoadInt(stream);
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
