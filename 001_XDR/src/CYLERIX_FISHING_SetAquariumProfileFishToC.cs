/*
 * Carries a result code and text, an aquarium sequence, a fish sequence and a fish type,
 * converting them to and from a binary stream. GetLength, Save and Load handle these five fields
 * in one fixed order after an optional network-order identifier. When the sub-message flag is
 * clear, Load throws XDRException if the identifier differs.
 */
using System;
using System.Net;
using System.IO;
using XDR.Translator;
using XDR;



public sealed class CYLERIX_FISHING_SetAquariumProfileFishToC
    : XDR.IMessage
{
    public const int nMsgID = 0x0FACF65A;

    private Boolean bSubMessageFlag;
    
    public Int32 nResult;
    public String strResult;
    public Int64 llAquariumItemSeq;
    public Int64 llFishSeq;
    /// <summary>
    /// This is an Int32, unlike the two sequence fields before it, which are Int64. It is sized,
    /// written and read with the int helpers.
    /// </summary>
    public Int32 nFishType;

    public CYLERIX_FISHING_SetAquariumProfileFishToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "CYLERIX_FISHING_SetAquariumProfileFishToC";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        // The identifier's length is counted only when the sub-message flag is false, the same
        // case in which Save writes it.
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nResult);
        bufferLength += Serializer.GetStringLength(this.strResult, "utf-8");
        bufferLength += Serializer.GetLongLength(this.llAquariumItemSeq);
        bufferLength += Serializer.GetLongLength(this.llFishSeq);
        bufferLength += Serializer.GetIntLength(this.nFishType);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        // The aquarium sequence precedes the fish sequence. Swapping these two lines without
        // swapping them in Load would exchange the two values on receipt.
        Serializer.SaveLong(stream, this.llAquariumItemSeq);
        Serializer.SaveLong(stream, this.llFishSeq);
        Serializer.SaveInt(stream, this.nFishType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The raw Int32 is converted from network order before it is compared with nMsgID.
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_SetAquariumProfileFishToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.llAquariumItemSeq = Serializer.LoadLong(stream);
        this.llFishSeq = Serializer.LoadLong(stream);
        // This is the last field, so the reader ends just past the data that Save wrote.
        this.nFishType = Serializer.LoadInt(stream);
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
