/*
 * Carries a result code and text, an aquarium sequence, an all-fish flag, a list of fish sequences
 * and three further 64-bit values, converting them to and from a binary stream. Save writes the
 * fish list as a raw big-endian Int32 count followed by one long per element. Load reads the count
 * and appends that many longs in stream order. GetLength adds four bytes for the count plus one
 * long length per element. The scalar fields around the list must stay in the same order in all
 * three methods, because Load finds each field only by its position.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR.Translator;
using XDR;



public sealed class CYLERIX_FISHING_SaleAquariumFishToC
    : XDR.IMessage
{
    public const int nMsgID = 0x02890F3A;

    private Boolean bSubMessageFlag;
    
    public Int32 nResult;
    public String strResult;
    public Int64 llAquariumItemSeq;
    public Boolean bAll;
    /// <summary>
    /// This is a linked list, so elements are enumerated and appended in order. The list is created
    /// here and is never null.
    /// </summary>
    public System.Collections.Generic.LinkedList<System.Int64> lstFishSeq = new System.Collections.Generic.LinkedList<System.Int64>();
    public Int64 llGameMoney;
    public Int64 llCashMoney;
    public Int64 llProfileAquariumItemSeq;

    public CYLERIX_FISHING_SaleAquariumFishToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "CYLERIX_FISHING_SaleAquariumFishToC";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nResult);
        bufferLength += Serializer.GetStringLength(this.strResult, "utf-8");
        bufferLength += Serializer.GetLongLength(this.llAquariumItemSeq);
        // bAll is sized and written as a separate field, independent of how many entries
        // lstFishSeq holds.
        bufferLength += Serializer.GetBooleanLength(this.bAll);
        // These four bytes are the list count written by stream.Write(Int32). For example, with
        // two fish the list adds 4 plus two GetLongLength results.
        bufferLength += 4;
        foreach(System.Int64 element in this.lstFishSeq)
            bufferLength += Serializer.GetLongLength(element);
        bufferLength += Serializer.GetLongLength(this.llGameMoney);
        bufferLength += Serializer.GetLongLength(this.llCashMoney);
        bufferLength += Serializer.GetLongLength(this.llProfileAquariumItemSeq);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveLong(stream, this.llAquariumItemSeq);
        Serializer.SaveBoolean(stream, this.bAll);
        // Save writes the count before the elements so that Load knows how many longs to read
        // before llGameMoney.
        stream.Write(IPAddress.HostToNetworkOrder(this.lstFishSeq.Count));
        foreach(System.Int64 element in this.lstFishSeq)
            Serializer.SaveLong(stream, element);
        Serializer.SaveLong(stream, this.llGameMoney);
        Serializer.SaveLong(stream, this.llCashMoney);
        Serializer.SaveLong(stream, this.llProfileAquariumItemSeq);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_SaleAquariumFishToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.llAquariumItemSeq = Serializer.LoadLong(stream);
        // The flag is read before the list, matching the order in Save.
        this.bAll = Serializer.LoadBoolean(stream);
        {
            // The list is cleared so that reusing this object does not mix earlier sequences with
            // the ones just read.
            this.lstFishSeq.Clear();
            Int32 _nLength_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A zero or negative count leaves the list empty and moves straight on to llGameMoney.
            for (Int32 _nIndex_ =0; _nIndex_<_nLength_; ++_nIndex_)
            {
                System.Int64 element = Serializer.LoadLong(stream);
                // AddLast keeps the elements in the order they were written.
                this.lstFishSeq.AddLast(element);
            }
        }
        // These three values follow the list, so a wrong count would shift every one of them.
        this.llGameMoney = Serializer.LoadLong(stream);
        this.llCashMoney = Serializer.LoadLong(stream);
        this.llProfileAquariumItemSeq = Serializer.LoadLong(stream);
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
