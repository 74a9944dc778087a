/// <summary>
/// Carries a cheer-notice reply made of a result code, a UTF-8 result string and two long money
/// values, serialized through the XDR message interface. Save writes and Load reads the fields in
/// the order that GetLength sums them. The sub-message flag governs the optional leading message
/// ID. Load rejects a stream whose leading ID is not nMsgID before it reads any field.
/// </summary>
public sealed class CYLERIX_FISHING_FishNoticeCheerToC : XDR.IMessage
{
    public const int nMsgID = 222752042;
    
    private bool bSubMessageFlag;
    
    public int nResult;
    
    public string strResult;
    
    /// <summary>
    /// Kept separate from llGameMoney and placed before it on the wire. Swapping the two reads in
    /// Load would silently exchange their values, because both are longs.
    /// </summary>
    public long llGetGameMoney;
    
    public long llGameMoney;
    
    public CYLERIX_FISHING_FishNoticeCheerToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_FishNoticeCheerToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        iLength += XDR.Translator.Serializer.GetIntLength(nResult);
        iLength += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        iLength += XDR.Translator.Serializer.GetLongLength(llGetGameMoney);
        iLength += XDR.Translator.Serializer.GetLongLength(llGameMoney);
        return iLength;
    }
    
    public override void Save(System.IO.BinaryWriter stream)
    {
        // With the flag set, the payload starts directly with nResult, so a reader must also have
        // the flag set to parse it.
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, llGetGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llGameMoney);
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_FishNoticeCheerToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llGetGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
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
