/*
 * Serializes a bait-style item record. It begins with the same two long prices and three image
 * names as its sibling records, then adds two more UTF-8 strings and a uint. Save writes and Load
 * reads in declaration order, and GetLength sums the sizes in that same order. A header carrying
 * nMsgID comes first only while the sub-message flag is false.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// The fields are public and unvalidated, and whatever they hold at Save time is written as is.
/// </summary>
public sealed class _FISHING_MAST_ITEM_Bait_SaveData : IMessage
{
	public const int nMsgID = 79855514;

	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	public string strApperanceFishType;
	public string strTargetSpecies;
	/// <summary>
	/// Written last, as an unsigned int after the two extra strings. The code puts no range on it.
	/// </summary>
	public uint nSpeciesEmergeChance;

	public _FISHING_MAST_ITEM_Bait_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_Bait_SaveData";
	}

	public override int GetLength()
	{
		int length = 0;
		// The header is counted only in standalone mode, so the same field values give a longer
		// result when the flag is false.
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetLongLength(llSaleGameMoney);
		length += Serializer.GetLongLength(llSaleCashMoney);
		length += Serializer.GetStringLength(str2dImgName, "utf-8");
		length += Serializer.GetStringLength(str3dImgName, "utf-8");
		length += Serializer.GetStringLength(strIconImgName, "utf-8");
		length += Serializer.GetStringLength(strApperanceFishType, "utf-8");
		length += Serializer.GetStringLength(strTargetSpecies, "utf-8");
		length += Serializer.GetUIntLength(nSpeciesEmergeChance);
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
		Serializer.SaveString(stream, strApperanceFishType, "utf-8");
		Serializer.SaveString(stream, strTargetSpecies, "utf-8");
		Serializer.SaveUInt(stream, nSpeciesEmergeChance);
	}

	public override void Load(BinaryReader stream)
	{
		// With the flag set no ID is read, so the caller must already know that the next bytes
		// hold this record.
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				// Thrown before any field is read, which leaves the stream positioned just after
				// the four ID bytes.
				throw new XDRException("_FISHING_MAST_ITEM_Bait_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		strApperanceFishType = Serializer.LoadString(stream, "utf-8");
		strTargetSpecies = Serializer.LoadString(stream, "utf-8");
		// This is the final read, and it must stay in step with the final SaveUInt so the next
		// record in the stream starts at the right byte.
		nSpeciesEmergeChance = Serializer.LoadUInt(stream);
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
