/*
 * Carries one string, strNick, in an XDR message. After the optional nMsgID header, Save hands the
 * string to SaveString with "utf-8". Load and GetLength pass the same encoding name, so the
 * predicted, written and read forms agree. A mismatched header makes Load throw XDRException
 * before any string is read.
 */
using System.Net;
using System.IO;

public sealed class CYLERIX_FISHING_SearchFriendByNickToS : XDR.IMessage {
    public const int nMsgID = 97715834;

    private bool bSubMessageFlag;
    public string strNick;
    public CYLERIX_FISHING_SearchFriendByNickToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_SearchFriendByNickToS";
    }

    public override int GetLength()
    {
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // This encoding name must match the one in Save and Load. Under a different encoding the
        // same nick can take a different number of bytes, and then the predicted length would no
        // longer equal what Save writes.
        len += XDR.Translator.Serializer.GetStringLength(strNick, "utf-8");
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveString(stream, strNick, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_SearchFriendByNickToS.Load() - Invalid message identifier");
            }
        }
        this.strNick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
