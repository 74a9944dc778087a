/*
 * Serializes a fishing line item record. It has the shared price and image-name prefix, then one
 * float and four uint values. Save and Load handle the fields in declaration order, and GetLength
 * adds up their sizes in that order. That total includes the nMsgID header only while the
 * sub-message flag is false. The flag is changed only through SetSubMessageFlag and is never
 * written to the stream.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_Line_SaveData : IMessage
{
	public const int nMsgID = 21653370;

	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	/// <summary>
	/// The only floating-point field among these records. It goes through GetFloatLength, SaveFloat
	/// and LoadFloat.
	/// </summary>
	public float fStrenth;
	public uint nBigFishChance;
	public uint nFightingSChanceSmall;
	public uint nFightingSChanceMedium;
	/// <summary>
	/// The field name is used as it stands by all three methods, so renaming it means changing each
	/// of them.
	/// </summary>
	public uint nfFightingSChanceLarge;

	public _FISHING_MAST_ITEM_Line_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_Line_SaveData";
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
		// The float size is counted right after the image names, matching where Save writes it.
		length += Serializer.GetFloatLength(fStrenth);
		length += Serializer.GetUIntLength(nBigFishChance);
		length += Serializer.GetUIntLength(nFightingSChanceSmall);
		length += Serializer.GetUIntLength(nFightingSChanceMedium);
		length += Serializer.GetUIntLength(nfFightingSChanceLarge);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// Skipped when this record is written as a sub-message, so the float and uint values
			// then follow the strings with no header at all.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llSaleGameMoney);
		Serializer.SaveLong(stream, llSaleCashMoney);
		Serializer.SaveString(stream, str2dImgName, "utf-8");
		Serializer.SaveString(stream, str3dImgName, "utf-8");
		Serializer.SaveString(stream, strIconImgName, "utf-8");
		// Written before the uint values. Load has to read the float first, or its bytes are taken
		// as the first uint.
		Serializer.SaveFloat(stream, fStrenth);
		Serializer.SaveUInt(stream, nBigFishChance);
		Serializer.SaveUInt(stream, nFightingSChanceSmall);
		Serializer.SaveUInt(stream, nFightingSChanceMedium);
		Serializer.SaveUInt(stream, nfFightingSChanceLarge);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Reads four bytes with ReadInt32 and converts them from network order before
			// comparing with nMsgID.
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				throw new XDRException("_FISHING_MAST_ITEM_Line_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		fStrenth = Serializer.LoadFloat(stream);
		nBigFishChance = Serializer.LoadUInt(stream);
		nFightingSChanceSmall = Serializer.LoadUInt(stream);
		nFightingSChanceMedium = Serializer.LoadUInt(stream);
		// After this read the stream sits just past the record, ready for whatever the caller
		// reads next.
		nfFightingSChanceLarge = Serializer.LoadUInt(stream);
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
