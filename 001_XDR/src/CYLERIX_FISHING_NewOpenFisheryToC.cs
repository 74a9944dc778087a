/// <summary>
/// Announces a fishery by its single int ID, serialized through the XDR message interface. The
/// sub-message flag controls an optional leading message ID. GetLength, Save and Load each handle
/// the header when it is present, and then nFisheryId.
/// </summary>
public sealed class CYLERIX_FISHING_NewOpenFisheryToC : XDR.IMessage
{
    public const int nMsgID = 261668266;
    
    private bool bSubMessageFlag;
    
    // 渔场ID
    public int nFisheryId;
    
    public CYLERIX_FISHING_NewOpenFisheryToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_NewOpenFisheryToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // This is the only payload field, so the length is the header size (when counted) plus the
        // size of this one int.
        iLength += XDR.Translator.Serializer.GetIntLength(nFisheryId);
        return iLength;
    }
    
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nFisheryId);
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // An ID mismatch throws before nFisheryId is read, which leaves its old value in
            // place.
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_NewOpenFisheryToC.Load() - Invalid message identifier");
            }
        }
        nFisheryId = XDR.Translator.Serializer.LoadInt(stream);
    }
    
    /// <summary>
    /// Set this the same way on the writing instance and the reading instance, because it changes
    /// whether four ID bytes come before the payload.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
