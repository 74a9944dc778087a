/*
 * Serializes an item record made of the shared price and image-name prefix followed by four uint
 * values. The field order is the same in GetLength, Save and Load. That shared order is the only
 * format contract, since no field names or tags are written. SetSubMessageFlag decides whether the
 * nMsgID header leads the record. It has to be called before GetLength, Save or Load for those
 * methods to agree.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_Clothes_SaveData : IMessage
{
	public const int nMsgID = 210400058;

	/// <summary>
	/// Not written to the stream itself; it only decides whether the ID header is present.
	/// </summary>
	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	public uint nLevel;
	public uint nFortune;
	public uint nEP;
	public uint nMoneyRatio;

	public _FISHING_MAST_ITEM_Clothes_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_Clothes_SaveData";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetLongLength(llSaleGameMoney);
		length += Serializer.GetLongLength(llSaleCashMoney);
		length += Serializer.GetStringLength(str2dImgName, "utf-8");
		length += Serializer.GetStringLength(str3dImgName, "utf-8");
		length += Serializer.GetStringLength(strIconImgName, "utf-8");
		// The four uint sizes are added in the same order that Save writes them. Reordering them
		// here would not change the total, but reordering them in Save or Load changes which value
		// lands in which field.
		length += Serializer.GetUIntLength(nLevel);
		length += Serializer.GetUIntLength(nFortune);
		length += Serializer.GetUIntLength(nEP);
		length += Serializer.GetUIntLength(nMoneyRatio);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// Only this header write bypasses the Serializer and calls BinaryWriter.Write
			// directly.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llSaleGameMoney);
		Serializer.SaveLong(stream, llSaleCashMoney);
		Serializer.SaveString(stream, str2dImgName, "utf-8");
		Serializer.SaveString(stream, str3dImgName, "utf-8");
		Serializer.SaveString(stream, strIconImgName, "utf-8");
		Serializer.SaveUInt(stream, nLevel);
		Serializer.SaveUInt(stream, nFortune);
		Serializer.SaveUInt(stream, nEP);
		Serializer.SaveUInt(stream, nMoneyRatio);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch means the stream holds a different message type or is misaligned. Load
			// stops here with XDRException.
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("_FISHING_MAST_ITEM_Clothes_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		// The uint values are read back in exactly the order Save wrote them: nLevel, nFortune,
		// nEP, nMoneyRatio.
		nLevel = Serializer.LoadUInt(stream);
		nFortune = Serializer.LoadUInt(stream);
		nEP = Serializer.LoadUInt(stream);
		nMoneyRatio = Serializer.LoadUInt(stream);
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
