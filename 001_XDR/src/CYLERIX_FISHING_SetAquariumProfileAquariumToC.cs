/// <summary>
/// Returns the result of setting an aquarium profile as a result code, a UTF-8 result string and a
/// long item sequence value, serialized through the XDR message interface. GetLength, Save and Load
/// share one field order. The sub-message flag decides whether a leading message ID is included and
/// checked. Load throws an XDRException on a wrong ID before it touches any field.
/// </summary>
public sealed class CYLERIX_FISHING_SetAquariumProfileAquariumToC : XDR.IMessage
{
    public const int nMsgID = 81910378;
    
    private bool bSubMessageFlag;
    
    public int nResult;
    
    public string strResult;
    
    public long llAquariumItemSeq;
    
    public CYLERIX_FISHING_SetAquariumProfileAquariumToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_SetAquariumProfileAquariumToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        iLength += XDR.Translator.Serializer.GetIntLength(nResult);
        // The string's size is computed with the same "utf-8" encoding name that Save and Load
        // use, so the count matches the bytes produced.
        iLength += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
        iLength += XDR.Translator.Serializer.GetLongLength(llAquariumItemSeq);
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
        // This field is written last, so Load must read it after the string.
        XDR.Translator.Serializer.SaveLong(stream, llAquariumItemSeq);
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException(
                    "CYLERIX_FISHING_SetAquariumProfileAquariumToC.Load() - Invalid message identifier");
            }
        }
        nResult = XDR.Translator.Serializer.LoadInt(stream);
        strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llAquariumItemSeq = XDR.Translator.Serializer.LoadLong(stream);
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
