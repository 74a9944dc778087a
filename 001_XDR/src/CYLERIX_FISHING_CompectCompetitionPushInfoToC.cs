/// <summary>
/// Carries a competition status push as seven fixed fields, six ints and one long, that serialize
/// to and from a binary stream through the XDR message interface. GetLength, Save and Load walk the
/// same fields in the same order, so the byte count, the written bytes and the read bytes stay in
/// step. Any field that is added or moved must change in all three methods together. Unless the
/// sub-message flag is set, the message ID leads the stream in network byte order, and Load rejects
/// any other ID with an XDRException.
/// </summary>
public sealed class CYLERIX_FISHING_CompectCompetitionPushInfoToC : XDR.IMessage
{
    public const int nMsgID = 253560954;
    
    /// <summary>
    /// When true, the leading message ID is not counted, written or expected, which leaves only the
    /// field payload. The writing side and the reading side must agree on this setting, or the
    /// reader will misread the first four bytes of the stream.
    /// </summary>
    private bool bSubMessageFlag;
    
    public int nCompetitionState;
    
    public int nTicketButtonState;
    
    public int nCompetitionID;
    
    public int nCompetitionType;
    
    public int nFishSetCount;
    
    public int nFishCount;
    
    public long llJackpot;
    
    public CYLERIX_FISHING_CompectCompetitionPushInfoToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_CompectCompetitionPushInfoToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            // Counts the ID header only when it will be written, which matches the same condition
            // in Save.
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        iLength += XDR.Translator.Serializer.GetIntLength(nCompetitionState);
        iLength += XDR.Translator.Serializer.GetIntLength(nTicketButtonState);
        iLength += XDR.Translator.Serializer.GetIntLength(nCompetitionID);
        iLength += XDR.Translator.Serializer.GetIntLength(nCompetitionType);
        iLength += XDR.Translator.Serializer.GetIntLength(nFishSetCount);
        iLength += XDR.Translator.Serializer.GetIntLength(nFishCount);
        iLength += XDR.Translator.Serializer.GetLongLength(llJackpot);
        return iLength;
    }
    
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // HostToNetworkOrder makes the ID big-endian before BinaryWriter writes its four
            // bytes, and Load reverses this with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nCompetitionState);
        XDR.Translator.Serializer.SaveInt(stream, nTicketButtonState);
        XDR.Translator.Serializer.SaveInt(stream, nCompetitionID);
        XDR.Translator.Serializer.SaveInt(stream, nCompetitionType);
        XDR.Translator.Serializer.SaveInt(stream, nFishSetCount);
        XDR.Translator.Serializer.SaveInt(stream, nFishCount);
        XDR.Translator.Serializer.SaveLong(stream, llJackpot);
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID stops the load before any field is read, so the fields keep their
            // previous values.
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException(
                    "CYLERIX_FISHING_CompectCompetitionPushInfoToC.Load() - Invalid message identifier");
            }
        }
        nCompetitionState = XDR.Translator.Serializer.LoadInt(stream);
        nTicketButtonState = XDR.Translator.Serializer.LoadInt(stream);
        nCompetitionID = XDR.Translator.Serializer.LoadInt(stream);
        nCompetitionType = XDR.Translator.Serializer.LoadInt(stream);
        nFishSetCount = XDR.Translator.Serializer.LoadInt(stream);
        nFishCount = XDR.Translator.Serializer.LoadInt(stream);
        llJackpot = XDR.Translator.Serializer.LoadLong(stream);
    }
    
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
