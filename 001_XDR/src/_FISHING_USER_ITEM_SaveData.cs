/*
 * Holds two unsigned values for a user item and converts them to and from a binary stream. A
 * message identifier comes first only when the sub-message flag is off.
 */
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _FISHING_USER_ITEM_SaveData: IMessage
{
    public const int nMsgID = 226023786;

    private bool bSubMessageFlag = false;
    public uint nHp;
    public uint nUpgradeLv;

    public _FISHING_USER_ITEM_SaveData()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_USER_ITEM_SaveData";
    }

    public override int GetLength()
    {
        int n = 0;
        // Uses the same flag test as Save; without it the reported length would differ from the
        // written size by the header.
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        n += Serializer.GetUIntLength(nHp);
        n += Serializer.GetUIntLength(nUpgradeLv);
        return n;
    }

    public override void Save(BinaryWriter stream)
    {
        if(false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveUInt(stream, nHp);
        Serializer.SaveUInt(stream, nUpgradeLv);
    }

    public override void Load(BinaryReader stream)
    {
        if(false == bSubMessageFlag)
        {
            // ReadInt32 throws EndOfStreamException if fewer than four bytes remain. A wrong
            // identifier raises XDRException, and neither field is loaded.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(msgID != nMsgID)
            {
                throw (new XDR.XDRException("_FISHING_USER_ITEM_SaveData.Load() - Invalid message identifier"));
            }
        }
        // nHp is read before nUpgradeLv, the same order Save uses.
        nHp = Serializer.LoadUInt(stream);
        nUpgradeLv = Serializer.LoadUInt(stream);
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
