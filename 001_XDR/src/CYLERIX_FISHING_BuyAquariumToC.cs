/*
 * Carries a result code and a result text, converting them to and from a binary stream. GetLength,
 * Save and Load handle the same two fields in the same order, behind an optional big-endian
 * message identifier that Load checks when the sub-message flag is clear.
 */
using System;
using System.Net;
using System.IO;
using XDR.Translator;
using XDR;



public sealed class CYLERIX_FISHING_BuyAquariumToC
    : XDR.IMessage
{
    /// <summary>
    /// This value is written first and checked first whenever the sub-message flag is false.
    /// </summary>
    public const int nMsgID = 0x01EC13BA;

    private Boolean bSubMessageFlag;
    
    public Int32 nResult;
    public String strResult;

    public CYLERIX_FISHING_BuyAquariumToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "CYLERIX_FISHING_BuyAquariumToC";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        // The sum matches what Save writes, whether or not the identifier is included.
        bufferLength += Serializer.GetIntLength(this.nResult);
        bufferLength += Serializer.GetStringLength(this.strResult, "utf-8");

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // If the identifier does not match, XDRException is thrown before nResult or strResult
            // is touched.
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_BuyAquariumToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        // The text is decoded with the same encoding name that Save and GetLength use, so the byte
        // counts agree.
        this.strResult = Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}
