/// <summary>
/// Carries a list of friend entries, each one a nested _FISHING_FriendExtraInfo message, serialized
/// through the XDR message interface. The list goes on the wire as a four-byte network-order count,
/// followed by each entry written by the serializer's message routine, and GetLength sums the same
/// parts. Load clears the list, reads the count and builds one new entry per slot. It appends the
/// entries in stream order, so the list order survives a round trip.
/// </summary>
public sealed class CYLERIX_FISHING_FriendInfoListToC : XDR.IMessage
{
    public const int nMsgID = 7566618;
    
    private bool bSubMessageFlag;
    
    public System.Collections.Generic.LinkedList<_FISHING_FriendExtraInfo> lstFriendExtrInfo =
        new System.Collections.Generic.LinkedList<_FISHING_FriendExtraInfo>();
    
    public CYLERIX_FISHING_FriendInfoListToC()
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }
    
    public override string GetName()
    {
        return "CYLERIX_FISHING_FriendInfoListToC";
    }
    
    public override int GetLength()
    {
        int iLength = 0;
        
        if (bSubMessageFlag == false)
        {
            iLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the count prefix. An empty list still costs these four bytes plus the
        // optional ID header.
        iLength += 4;
        // Each entry is viewed as XDR.IMessage so that the serializer's generic message length
        // routine can size it.
        foreach (XDR.IMessage subElement in lstFriendExtrInfo)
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
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstFriendExtrInfo.Count));
        foreach (XDR.IMessage subElement in lstFriendExtrInfo)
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
                throw new XDR.XDRException("CYLERIX_FISHING_FriendInfoListToC.Load() - Invalid message identifier");
            }
        }
        lstFriendExtrInfo.Clear();
        int iTempListLstFriendExtrInfoSize = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int iTempIndex = 0; iTempIndex < iTempListLstFriendExtrInfoSize; iTempIndex++)
        {
            // A fresh instance for each entry keeps the list nodes from sharing state.
            _FISHING_FriendExtraInfo structElement = new _FISHING_FriendExtraInfo();
            XDR.Translator.Serializer.LoadMessage(stream, structElement);
            lstFriendExtrInfo.AddLast(structElement);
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
