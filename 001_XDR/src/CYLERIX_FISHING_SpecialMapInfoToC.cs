/// <summary>
/// Carries a list of CYLERIX_FISHING_SpecialMapInfo entries as nested messages, serialized through
/// the XDR message interface. Save writes an optional network-order message ID, then the entry
/// count as four bytes, then each entry through the serializer's message routine. GetLength sums
/// exactly these parts, and Load reads them back. Load discards the current list and appends
/// freshly built entries in stream order.
/// </summary>
public sealed class CYLERIX_FISHING_SpecialMapInfoToC : XDR.IMessage
{
    public const int nMsgID = 132232890;
    
    private bool bSubMessageFlag;
    
    public System.Collections.Generic.LinkedList<CYLERIX_FISHING_SpecialMapInfo> specialMapInfo =
        new System.Collections.Generic.LinkedList<CYLERIX_FISHING_SpecialMapInfo>();
    
    public CYLERIX_FISHING_SpecialMapInfoToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_SpecialMapInfoToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Covers the four-byte count that Save writes with BinaryWriter.Write. With two map
        // entries, the total is the header, 4, and the two nested message lengths.
        iLength += 4;
        foreach (XDR.IMessage subElement in specialMapInfo)
        {
            iLength += XDR.Translator.Serializer.GetMessageLength(subElement);
        }
        return iLength;
    }
    
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(specialMapInfo.Count));
        foreach (XDR.IMessage subElement in specialMapInfo)
        {
            XDR.Translator.Serializer.SaveMessage(stream, subElement);
        }
    }
    
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int iMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMsgID != nMsgID)
            {
                throw new XDR.XDRException("CYLERIX_FISHING_SpecialMapInfoToC.Load() - Invalid message identifier");
            }
        }
        // Without the clear, loading into a reused instance would leave old entries in front of
        // the new ones.
        specialMapInfo.Clear();
        // A count of zero or below yields an empty list, because the loop never runs.
        int iTempListSpecialMapInfoSize = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int iTempIndex = 0; iTempIndex < iTempListSpecialMapInfoSize; iTempIndex++)
        {
            CYLERIX_FISHING_SpecialMapInfo structElement = new CYLERIX_FISHING_SpecialMapInfo();
            XDR.Translator.Serializer.LoadMessage(stream, structElement);
            specialMapInfo.AddLast(structElement);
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
