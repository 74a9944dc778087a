/*
 * Serializes a record of three longs (sequence, sendTime, receivedTime) followed by a UTF-8
 * string, msg. GetLength, Save and Load handle these fields in that fixed order after the optional
 * nMsgID header. If one method's order changes without the others, Load assigns bytes to the wrong
 * fields.
 */
using System.Net;
using System.IO;

public sealed class _FISHING_LETTER : XDR.IMessage {
    public const int nMsgID = 84763690;

    private bool bSubMessageFlag;
    public long sequence;
    public long sendTime;
    public long receivedTime;
    public string msg;
    public _FISHING_LETTER()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_LETTER";
    }

    public override int GetLength()
    {
        int len = 0;
        if (!this.bSubMessageFlag) {
            len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        len += XDR.Translator.Serializer.GetLongLength(sequence);
        len += XDR.Translator.Serializer.GetLongLength(sendTime);
        len += XDR.Translator.Serializer.GetLongLength(receivedTime);
        // The string's size is taken with the same "utf-8" name that Save and Load use, which
        // keeps the predicted total equal to what Save writes.
        len += XDR.Translator.Serializer.GetStringLength(msg, "utf-8");
        return len;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, sequence);
        XDR.Translator.Serializer.SaveLong(stream, sendTime);
        XDR.Translator.Serializer.SaveLong(stream, receivedTime);
        // The string is written last, after the three longs, and Load reads it in that same last
        // position.
        XDR.Translator.Serializer.SaveString(stream, msg, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag) {
            int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid != nMsgID) {
                throw new XDR.XDRException("_FISHING_LETTER.Load() - Invalid message identifier");
            }
        }
        // Reads follow Save's order: sequence, sendTime, receivedTime, then msg. Because all three
        // are longs, swapping two of them would still load without an error but would put the
        // values in the wrong fields.
        this.sequence = XDR.Translator.Serializer.LoadLong(stream);
        this.sendTime = XDR.Translator.Serializer.LoadLong(stream);
        this.receivedTime = XDR.Translator.Serializer.LoadLong(stream);
        this.msg = XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
