/// <summary>
/// Returns the result of visiting a friend's aquarium as a result code, a UTF-8 result string, int
/// and long money values, and a nested social-point message, all serialized through the XDR message
/// interface. GetLength, Save and Load walk these fields in one order and mix int and long sizes,
/// so each position must keep its type on both ends. The serializer's message routines write and
/// read the nested socialPoint in place. The sub-message flag governs the leading message ID.
/// </summary>
public sealed class CYLERIX_FISHING_VisitFriendAquariumToC : XDR.IMessage
{
    public const int nMsgID = 228280394;
    
    private bool bSubMessageFlag;
    
    public int nResult;
    
    public string strResult;
    
    /// <summary>
    /// Visit amounts are ints, while the requesting user's balances are longs. The wire layout
    /// follows these types, so changing one of them changes the byte position of every later field.
    /// </summary>
    public int nVisitGameMoney;
    
    public long llReqUserGameMoney;
    
    public int nVisitCashMoney;
    
    public long llReqUserCashMoney;
    
    /// <summary>
    /// Created up front because Load fills this instance in place instead of creating a new one.
    /// </summary>
    public _FISHING_SERVER_SocialPoint socialPoint = new _FISHING_SERVER_SocialPoint();
    
    public CYLERIX_FISHING_VisitFriendAquariumToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_VisitFriendAquariumToC";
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
        iLength += XDR.Translator.Serializer.GetIntLength(nVisitGameMoney);
        iLength += XDR.Translator.Serializer.GetLongLength(llReqUserGameMoney);
        iLength += XDR.Translator.Serializer.GetIntLength(nVisitCashMoney);
        iLength += XDR.Translator.Serializer.GetLongLength(llReqUserCashMoney);
        // The nested message's size comes from the serializer's generic message length routine,
        // which matches the SaveMessage call in Save.
        iLength += XDR.Translator.Serializer.GetMessageLength(socialPoint);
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
        XDR.Translator.Serializer.SaveInt(stream, nVisitGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llReqUserGameMoney);
        XDR.Translator.Serializer.SaveInt(stream, nVisitCashMoney);
        XDR.Translator.Serializer.SaveLong(stream, llReqUserCashMoney);
        XDR.Translator.Serializer.SaveMessage(stream, socialPoint);
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_VisitFriendAquariumToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nVisitGameMoney = XDR.Translator.Serializer.LoadInt(stream);
        llReqUserGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        nVisitCashMoney = XDR.Translator.Serializer.LoadInt(stream);
        llReqUserCashMoney = XDR.Translator.Serializer.LoadLong(stream);
        XDR.Translator.Serializer.LoadMessage(stream, socialPoint);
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
