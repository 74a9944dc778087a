/*
 * Serializes a message carrying one long, llMemberNo, for the XDR layer. GetLength predicts the
 * byte count, Save writes the fields and Load reads them back, all in the same order. Unless the
 * sub-message flag is set, each of these three methods first handles a big-endian int header
 * holding nMsgID. Load throws XDRException when that header does not match.
 */
using System.Net;
using System.IO;

public sealed class CYLERIX_FISHING_FriendGameInviterRegistrationToS : XDR.IMessage {
    public const int nMsgID = 254330730;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the header. The writing side and the reading
    /// side must set it the same way, or the reader takes value bytes as the header (or the
    /// reverse) and falls out of step.
    /// </summary>
    private bool bSubMessageFlag;
    public long llMemberNo;
    public CYLERIX_FISHING_FriendGameInviterRegistrationToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_FriendGameInviterRegistrationToS";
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
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_FriendGameInviterRegistrationToS.Load() - Invalid message identifier");
            }
        }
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
