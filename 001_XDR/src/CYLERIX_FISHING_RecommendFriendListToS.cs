/*
 * Describes a message with no payload fields. Its whole wire form is the 4-byte big-endian nMsgID
 * header that Save writes, or nothing when the sub-message flag is set. Load only reads that
 * header and throws XDRException if it holds any other identifier.
 */
using System.Net;
using System.IO;

public sealed class CYLERIX_FISHING_RecommendFriendListToS : XDR.IMessage {
    public const int nMsgID = 228266890;

    private bool bSubMessageFlag;
    public CYLERIX_FISHING_RecommendFriendListToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_RecommendFriendListToS";
    }

    public override int GetLength()
    {
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With the flag set, the length is 0, and Save and Load touch no bytes of the stream.
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_RecommendFriendListToS.Load() - Invalid message identifier");
            }
        }
    }

    #region IMESSAGE MEMBERS
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    #endregion IMESSAGE MEMBERS
}
