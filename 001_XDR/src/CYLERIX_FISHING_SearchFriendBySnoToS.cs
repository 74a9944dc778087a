/*
 * Serializes one long, llMemberNo, behind an optional nMsgID header; GetLength, Save and Load all
 * handle the header first and then the value. The body has the same shape as other single-long
 * messages, so only the header tells this one apart. Load therefore rejects any other identifier
 * with XDRException.
 */
using System.Net;
using System.IO;

public sealed class CYLERIX_FISHING_SearchFriendBySnoToS : XDR.IMessage {
    public const int nMsgID = 31854138;

    private bool bSubMessageFlag;
    public long llMemberNo;
    public CYLERIX_FISHING_SearchFriendBySnoToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_SearchFriendBySnoToS";
    }

    public override int GetLength()
    {
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        len += XDR.Translator.Serializer.GetLongLength(llMemberNo);
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, llMemberNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            // The header is read as a raw int and converted from big-endian, mirroring the
            // HostToNetworkOrder write in Save.
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_SearchFriendBySnoToS.Load() - Invalid message identifier");
            }
        }
        // When the flag is set, the first bytes read here are the long itself, so the caller must
        // already know the message type.
        this.llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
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
