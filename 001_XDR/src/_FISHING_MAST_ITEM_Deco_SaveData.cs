/*
 * Serializes a decoration item record: the shared prices and image names, then a mix of uint
 * values and one UTF-8 string. GetLength, Save and Load each walk the ten fields in one fixed
 * order, with the optional nMsgID header in front. Because the string sits between uint values,
 * the layout is positional rather than grouped by type. Any change to the field order must be made
 * in all three methods.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_Deco_SaveData : IMessage
{
	public const int nMsgID = 73317002;

	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	public uint nLevel;
	/// <summary>
	/// Wire position is between nLevel and nFortune. Moving this declaration is harmless, but
	/// moving its Save or Load call changes the format.
	/// </summary>
	public string strTargetSpecies;
	public uint nFortune;
	public uint nAddEPRatio;
	public uint nAddMoneyRaito;

	public _FISHING_MAST_ITEM_Deco_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_Deco_SaveData";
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
		length += Serializer.GetUIntLength(nLevel);
		// Counted at the same position as in Save so the summed length follows the same sequence
		// as the bytes written.
		length += Serializer.GetStringLength(strTargetSpecies, "utf-8");
		length += Serializer.GetUIntLength(nFortune);
		length += Serializer.GetUIntLength(nAddEPRatio);
		length += Serializer.GetUIntLength(nAddMoneyRaito);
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
		Serializer.SaveUInt(stream, nLevel);
		// This string is written after nLevel, so readers built for other item records that expect
		// only uint values after the prefix cannot read this layout.
		Serializer.SaveString(stream, strTargetSpecies, "utf-8");
		Serializer.SaveUInt(stream, nFortune);
		Serializer.SaveUInt(stream, nAddEPRatio);
		Serializer.SaveUInt(stream, nAddMoneyRaito);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				// The message names this class so a failure points at the record type that was
				// being loaded.
				throw new XDRException("_FISHING_MAST_ITEM_Deco_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		nLevel = Serializer.LoadUInt(stream);
		// It must be read after nLevel and before nFortune to mirror Save; otherwise the string
		// length and the following uint values are misread.
		strTargetSpecies = Serializer.LoadString(stream, "utf-8");
		nFortune = Serializer.LoadUInt(stream);
		nAddEPRatio = Serializer.LoadUInt(stream);
		nAddMoneyRaito = Serializer.LoadUInt(stream);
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
