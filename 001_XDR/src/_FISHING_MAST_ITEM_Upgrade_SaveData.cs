/*
 * Serializes an upgrade item record: the shared two long prices and three image names, then two
 * uint values. GetLength, Save and Load handle these seven fields in one shared order. The nMsgID
 * header is added at the front only when the sub-message flag is false. Since no field tags are
 * written, the byte layout depends entirely on that order.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_Upgrade_SaveData : IMessage
{
	/// <summary>
	/// Compared against the first int read by Load in standalone mode. Any other value raises
	/// XDRException.
	/// </summary>
	public const int nMsgID = 32512378;

	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	public uint nUpgradeType;
	public uint nUpgradeSlotCount;

	public _FISHING_MAST_ITEM_Upgrade_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_Upgrade_SaveData";
	}

	public override int GetLength()
	{
		// Starts at zero, then gains the header only when standalone, the two long sizes, three
		// string sizes and two uint sizes.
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
		length += Serializer.GetUIntLength(nUpgradeType);
		length += Serializer.GetUIntLength(nUpgradeSlotCount);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llSaleGameMoney);
		Serializer.SaveLong(stream, llSaleCashMoney);
		Serializer.SaveString(stream, str2dImgName, "utf-8");
		Serializer.SaveString(stream, str3dImgName, "utf-8");
		Serializer.SaveString(stream, strIconImgName, "utf-8");
		// nUpgradeType comes before nUpgradeSlotCount, and Load must read them in that order
		// because both have the same type and a swap would go unnoticed.
		Serializer.SaveUInt(stream, nUpgradeType);
		Serializer.SaveUInt(stream, nUpgradeSlotCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Reversing the HostToNetworkOrder applied in Save lets the comparison use the plain
			// constant.
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("_FISHING_MAST_ITEM_Upgrade_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		nUpgradeType = Serializer.LoadUInt(stream);
		// No range check is applied, so any uint value read here is stored as is.
		nUpgradeSlotCount = Serializer.LoadUInt(stream);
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
