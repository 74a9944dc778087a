/*
 * Carries a result code, a result text and three 64-bit sequence values, and converts them to and
 * from a binary stream. GetLength adds up the size of each field that Save writes. Save writes the
 * fields in a fixed order, and Load reads them back in that same order, so a change to one of the
 * three methods must be made in the other two. Unless the sub-message flag is set, the stream
 * starts with the message identifier in network byte order, and Load checks it.
 */
using System;
using System.Net;
using System.IO;
using XDR.Translator;
using XDR;



public sealed class CYLERIX_FISHING_AquariumMoveFishToC
    : XDR.IMessage
{
    /// <summary>
    /// Save writes this identifier ahead of the fields, and Load compares it against the first
    /// Int32 it reads.
    /// </summary>
    public const int nMsgID = 0x026CD0AA;

    /// <summary>
    /// When this is true, the identifier is left out of GetLength, Save and Load alike, so only the
    /// field body is written or read. The constructor sets it to false.
    /// </summary>
    private Boolean bSubMessageFlag;
    
    public Int32 nResult;
    public String strResult;
    public Int64 llCurrentAquariumItemSeq;
    public Int64 llTargetAquariumItemSeq;
    public Int64 llFishSeq;

    public CYLERIX_FISHING_AquariumMoveFishToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "CYLERIX_FISHING_AquariumMoveFishToC";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        // The identifier is counted only when Save will write it, so the total stays equal to the
        // number of bytes Save produces.
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nResult);
        bufferLength += Serializer.GetStringLength(this.strResult, "utf-8");
        bufferLength += Serializer.GetLongLength(this.llCurrentAquariumItemSeq);
        bufferLength += Serializer.GetLongLength(this.llTargetAquariumItemSeq);
        bufferLength += Serializer.GetLongLength(this.llFishSeq);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        // On a little-endian host, HostToNetworkOrder puts the identifier's most significant byte
        // first in the stream.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveLong(stream, this.llCurrentAquariumItemSeq);
        Serializer.SaveLong(stream, this.llTargetAquariumItemSeq);
        Serializer.SaveLong(stream, this.llFishSeq);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The identifier is read before it is compared. A mismatch therefore throws
            // XDRException after four bytes have been consumed and before any field is assigned.
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_AquariumMoveFishToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        // The two aquarium sequences come before the fish sequence here, the same order Save uses.
        this.llCurrentAquariumItemSeq = Serializer.LoadLong(stream);
        this.llTargetAquariumItemSeq = Serializer.LoadLong(stream);
        this.llFishSeq = Serializer.LoadLong(stream);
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
