/*
 * Converts a rod record to and from a binary stream: two long sale amounts, three UTF-8 image-name
 * strings, a level, a signed hit-point value and five more unsigned values. GetLength, Save and
 * Load visit the same fields in the same order, so the size GetLength reports matches what Save
 * writes, and Load reads the fields back one by one. The sub-message flag is shared by all three
 * methods and decides whether a message identifier comes first. The writing side and the reading
 * side must use the same flag value, or every field after the header is misread.
 */
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_Rod_SaveData: IMessage
{
    /// <summary>
    /// Save writes this identifier ahead of the fields when the instance is standalone, and Load
    /// compares the first int it reads against it.
    /// </summary>
    public const int nMsgID = 91951658;

    /// <summary>
    /// Starts false, so a newly built instance writes and expects the identifier header.
    /// </summary>
    private bool bSubMessageFlag = false;
    public long llSaleGameMoney;
    public long llSaleCashMoney;
    public string str2dImgName;
    public string str3dImgName;
    public string strIconImgName;
    public uint nLevel;
    public int nHp;
    public uint nDefaultST;
    public uint nMaxST;
    public uint nFightingSChanceSmall;
    public uint nFightingSChanceMedium;
    public uint nFightingSChanceLarge;

    public _FISHING_MAST_ITEM_Rod_SaveData()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_MAST_ITEM_Rod_SaveData";
    }

    public override int GetLength()
    {
        int n = 0;
        // The header is counted only for a standalone message, under the same test that Save and
        // Load use.
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        n += Serializer.GetLongLength(llSaleGameMoney);
        n += Serializer.GetLongLength(llSaleCashMoney);
        n += Serializer.GetStringLength(str2dImgName, "utf-8");
        n += Serializer.GetStringLength(str3dImgName, "utf-8");
        n += Serializer.GetStringLength(strIconImgName, "utf-8");
        n += Serializer.GetUIntLength(nLevel);
        n += Serializer.GetIntLength(nHp);
        n += Serializer.GetUIntLength(nDefaultST);
        n += Serializer.GetUIntLength(nMaxST);
        n += Serializer.GetUIntLength(nFightingSChanceSmall);
        n += Serializer.GetUIntLength(nFightingSChanceMedium);
        n += Serializer.GetUIntLength(nFightingSChanceLarge);
        return n;
    }

    public override void Save(BinaryWriter stream)
    {
        // On a little-endian host, HostToNetworkOrder swaps the bytes, so BinaryWriter puts the
        // identifier on the stream most significant byte first. Load reverses this with
        // NetworkToHostOrder.
        if(false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream, llSaleGameMoney);
        Serializer.SaveLong(stream, llSaleCashMoney);
        Serializer.SaveString(stream, str2dImgName, "utf-8");
        Serializer.SaveString(stream, str3dImgName, "utf-8");
        Serializer.SaveString(stream, strIconImgName, "utf-8");
        Serializer.SaveUInt(stream, nLevel);
        Serializer.SaveInt(stream, nHp);
        Serializer.SaveUInt(stream, nDefaultST);
        Serializer.SaveUInt(stream, nMaxST);
        Serializer.SaveUInt(stream, nFightingSChanceSmall);
        Serializer.SaveUInt(stream, nFightingSChanceMedium);
        Serializer.SaveUInt(stream, nFightingSChanceLarge);
    }

    public override void Load(BinaryReader stream)
    {
        if(false == bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any field is assigned, so the object keeps its earlier
            // values, although the four identifier bytes have already been read from the stream.
            if(msgID != nMsgID)
            {
                throw (new XDR.XDRException("_FISHING_MAST_ITEM_Rod_SaveData.Load() - Invalid message identifier"));
            }
        }
        // Fields are read in exactly the order Save writes them. Adding or reordering a field in
        // one method but not the other shifts every later value, and no error is raised.
        llSaleGameMoney = Serializer.LoadLong(stream);
        llSaleCashMoney = Serializer.LoadLong(stream);
        str2dImgName = Serializer.LoadString(stream, "utf-8");
        str3dImgName = Serializer.LoadString(stream, "utf-8");
        strIconImgName = Serializer.LoadString(stream, "utf-8");
        nLevel = Serializer.LoadUInt(stream);
        nHp = Serializer.LoadInt(stream);
        nDefaultST = Serializer.LoadUInt(stream);
        nMaxST = Serializer.LoadUInt(stream);
        nFightingSChanceSmall = Serializer.LoadUInt(stream);
        nFightingSChanceMedium = Serializer.LoadUInt(stream);
        nFightingSChanceLarge = Serializer.LoadUInt(stream);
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
