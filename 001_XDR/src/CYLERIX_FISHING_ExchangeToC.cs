/// <summary>
/// Returns an exchange result as a result code, a UTF-8 result string, an item ID and two long
/// money amounts, serialized through the XDR message interface. GetLength, Save and Load handle
/// these fields in the same fixed order, so a field inserted in one method must go in the same
/// position in the other two. When the sub-message flag is clear, the stream starts with the
/// message ID in network byte order. Load throws an XDRException if that ID differs from nMsgID.
/// </summary>
public sealed class CYLERIX_FISHING_ExchangeToC : XDR.IMessage
{
    public const int nMsgID = 184549514;
    
    private bool bSubMessageFlag;
    
    public int nResult;
    
    public string strResult;
    
    public long llItemId;
    
    public long llGameMoney;
    
    public long llCashMoney;
    
    public CYLERIX_FISHING_ExchangeToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_ExchangeToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        iLength += XDR.Translator.Serializer.GetIntLength(nResult);
        // The string's length goes through the serializer with the same "utf-8" encoding name that
        // Save and Load pass, so the counted size matches what is written.
        iLength += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        iLength += XDR.Translator.Serializer.GetLongLength(llItemId);
        iLength += XDR.Translator.Serializer.GetLongLength(llGameMoney);
        iLength += XDR.Translator.Serializer.GetLongLength(llCashMoney);
        return iLength;
    }
    
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nResult);
        XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, llItemId);
        XDR.Translator.Serializer.SaveLong(stream, llGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throwing here leaves every field untouched, since none has been read yet.
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_ExchangeToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llItemId = XDR.Translator.Serializer.LoadLong(stream);
        llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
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
