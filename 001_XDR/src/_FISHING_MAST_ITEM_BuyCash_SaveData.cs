/*
 * Packs one item's sale prices, image names and two money amounts into a binary stream and reads
 * them back. GetLength, Save and Load walk the same seven fields in the same order, optionally
 * preceded by the message identifier. The private sub-message flag decides whether that identifier
 * is present, and the flag itself is never written, so writer and reader must set it the same way
 * before Save or Load.
 */
using System.IO;
using System.Net;

public sealed class _FISHING_MAST_ITEM_BuyCash_SaveData : XDR.IMessage
{
    /// <summary>
    /// Save writes this first and Load compares it when the sub-message flag is off; its value
    /// differs from the two other record classes here, so Load rejects their bytes.
    /// </summary>
    public const int nMsgID = 251295946;

    /// <summary>
    /// The constructor sets this to false; when true, the identifier is left out of GetLength, Save
    /// and Load alike.
    /// </summary>
    private bool bSubMessageFlag;
    public long llSaleGameMoney;
    public long llSaleCashMoney;
    public string str2dImgName;
    public string str3dImgName;
    public string strIconImgName;
    public long llRealMoney;
    public long llCashMoney;

    public _FISHING_MAST_ITEM_BuyCash_SaveData()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_MAST_ITEM_BuyCash_SaveData";
    }

    public override int GetLength()
    {
        int nDataLength = 0;

        if (!bSubMessageFlag)
        {
            nDataLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        // Each term must mirror the matching Save call, in kind and encoding name, or the reported
        // length will not equal the bytes written.
        nDataLength += XDR.Translator.Serializer.GetLongLength(llSaleGameMoney);
        nDataLength += XDR.Translator.Serializer.GetLongLength(llSaleCashMoney);
        nDataLength += XDR.Translator.Serializer.GetStringLength(str2dImgName, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetStringLength(str3dImgName, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetStringLength(strIconImgName, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetLongLength(llRealMoney);
        nDataLength += XDR.Translator.Serializer.GetLongLength(llCashMoney);

        return nDataLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder puts the identifier in network byte order, and Load reverses it
            // with NetworkToHostOrder, so the two calls must stay paired.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, llSaleGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llSaleCashMoney);
        XDR.Translator.Serializer.SaveString(stream, str2dImgName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, str3dImgName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, strIconImgName, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, llRealMoney);
        XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nGetID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // No field has been read yet, so on this exception every field keeps its previous
            // value.
            if (nGetID != nMsgID)
            {
                throw new XDR.XDRException("_FISHING_MAST_ITEM_BuyCash_SaveData.Load() - Invalid message identifier");
            }
        }

        // This order must match Save field for field; swapping two reads shifts every later field.
        llSaleGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llSaleCashMoney = XDR.Translator.Serializer.LoadLong(stream);
        str2dImgName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        str3dImgName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        strIconImgName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llRealMoney = XDR.Translator.Serializer.LoadLong(stream);
        llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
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
