/*
 * Holds a result code, a result string and one nested _FishTankFishInfo message, and converts them
 * to and from a binary stream. GetLength, Save and Load take the fields in the same order, after
 * an optional identifier that bSubMessageFlag suppresses. The nested message is built at
 * construction and filled in place by Load.
 */
using System;

namespace XDR
{
    public sealed class CYLERIX_FISHING_RELEASE_FishToC : XDR.IMessage
    {
        public const int nMsgID = 12289274;

        private bool bSubMessageFlag;

        public Int32 nResult;
        public String strResult;
        /// <summary>
        /// Created with the object so GetLength and Save have an instance to measure and write, and
        /// so Load has a target to fill.
        /// </summary>
        public _FishTankFishInfo fishTank = new _FishTankFishInfo();

        public CYLERIX_FISHING_RELEASE_FishToC()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return "CYLERIX_FISHING_RELEASE_FishToC";
        }

        public override int GetLength()
        {
            int nLength = 0;

            if (this.bSubMessageFlag == false)
            {
                nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_RELEASE_FishToC.nMsgID);
            }
            nLength += XDR.Translator.Serializer.GetIntLength(this.nResult);
            // Uses the same UTF-8 encoding as Save and Load so the counted length matches the
            // written bytes.
            nLength += XDR.Translator.Serializer.GetStringLength(this.strResult, "utf-8");
            // The nested message's length comes from the Serializer and is added after the string,
            // matching its position in Save.
            nLength += XDR.Translator.Serializer.GetMessageLength(this.fishTank);

            return nLength;
        }

        public override void Save(System.IO.BinaryWriter stream)
        {
            if (this.bSubMessageFlag == false)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_RELEASE_FishToC.nMsgID));
            }
            XDR.Translator.Serializer.SaveInt(stream, this.nResult);
            XDR.Translator.Serializer.SaveString(stream, this.strResult, "utf-8");
            XDR.Translator.Serializer.SaveMessage(stream, this.fishTank);
        }

        public override void Load(System.IO.BinaryReader stream)
        {
            if (this.bSubMessageFlag == false)
            {
                int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (messageID != nMsgID)
                {
                    throw new XDR.XDRException("CYLERIX_FISHING_RELEASE_FishToC.Load() - Invalid message identifier");
                }
            }
            this.nResult = XDR.Translator.Serializer.LoadInt(stream);
            this.strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            // Loads into the existing fishTank instance rather than creating a new one, so
            // references held elsewhere see the new values.
            XDR.Translator.Serializer.LoadMessage(stream, this.fishTank);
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
