/*
 * Serializes a list of longs, vecSno, as an XDR message. Save writes the optional nMsgID header,
 * then the list count as a big-endian int, then each item through SaveLong. Load reads the same
 * sequence. GetLength adds up the same parts so a caller can size a buffer before writing.
 */
using System;
using System.Net;
using System.IO;

public sealed class CYLERIX_FISHING_Global_FriendInfoUpdateToS : XDR.IMessage {
    public const int nMsgID = 154363866;

    private bool bSubMessageFlag;
    public System.Collections.Generic.List<long> vecSno = new System.Collections.Generic.List<long>();
    public CYLERIX_FISHING_Global_FriendInfoUpdateToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_Global_FriendInfoUpdateToS";
    }

    public override int GetLength()
    {
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The count prefix is written with BinaryWriter.Write(int), which always emits 4 bytes, so
        // a literal is used here instead of a serializer call.
        len += 4;
        foreach( long item0 in vecSno ) {
            len += XDR.Translator.Serializer.GetLongLength(item0);
        }
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // HostToNetworkOrder puts the count in big-endian order, so a list of 3 goes out as the
        // bytes 00 00 00 03.
        stream.Write(IPAddress.HostToNetworkOrder(vecSno.Count));
        foreach( long item0 in vecSno ) {
            XDR.Translator.Serializer.SaveLong(stream, item0);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_Global_FriendInfoUpdateToS.Load() - Invalid message identifier");
            }
        }
        // Clearing first means a reused instance holds only the entries from the latest Load
        // instead of appending them to earlier ones.
        this.vecSno.Clear();

        // A count of zero or a negative count makes the loop read no items, which leaves the list
        // empty.
        int nVecSnoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0;  i < nVecSnoCount; i++)
        {
            long item0 = XDR.Translator.Serializer.LoadLong(stream);
            vecSno.Add( item0 );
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
