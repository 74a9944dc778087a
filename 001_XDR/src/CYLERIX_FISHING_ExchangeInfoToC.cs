/// <summary>
/// Returns the outcome of an exchange-info request as a result code, a UTF-8 result string and a
/// list of long item IDs, serialized through the XDR message interface. GetLength, Save and Load
/// handle the fields in one fixed order. The list is written as a four-byte count followed by its
/// entries. The sub-message flag decides whether a leading message ID is counted, written and
/// checked.
/// </summary>
public sealed class CYLERIX_FISHING_ExchangeInfoToC : XDR.IMessage
{
    public const int nMsgID = 233425450;
    
    private bool bSubMessageFlag;
    
    public int nResult;
    
    public string strResult;
    
    public System.Collections.Generic.List<long> vecItemId = new System.Collections.Generic.List<long>();
    
    public CYLERIX_FISHING_ExchangeInfoToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_ExchangeInfoToC";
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
        // The literal 4 covers the count prefix that Save writes with BinaryWriter.Write on an
        // int. For three item IDs, the list adds 4 plus three GetLongLength results.
        iLength += 4;
        foreach (long subType in vecItemId)
        {
            iLength += XDR.Translator.Serializer.GetLongLength(subType);
        }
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
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(vecItemId.Count));
        foreach (long subType in vecItemId)
        {
            XDR.Translator.Serializer.SaveLong(stream, subType);
        }
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_ExchangeInfoToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        // Clearing first keeps a reused instance from appending the loaded IDs after those of an
        // earlier load.
        vecItemId.Clear();
        // The count arrives in network byte order. A zero or negative count leaves the list empty
        // because the loop body never runs.
        int iTempVecItemIdSize = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int iTempIndex = 0; iTempIndex < iTempVecItemIdSize; iTempIndex++)
        {
            long subElement = XDR.Translator.Serializer.LoadLong(stream);
            vecItemId.Add(subElement);
        }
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
