/*
 * Serializes a paste-bait item record: the shared prices and image names, then a UTF-8 string, a
 * uint and a signed int. Save writes and Load reads the fields in declaration order, and GetLength
 * totals them in that order. The nMsgID header is included only while the sub-message flag is
 * false. That flag is set by SetSubMessageFlag and defaults to false in the constructor.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_PasteBait_SaveData : IMessage
{
	public const int nMsgID = 151066426;

	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	public string strTargetSpecies;
	public uint nSpeciesEmergeChance;
	/// <summary>
	/// Signed, unlike the uint fields in these records, so GetLength, Save and Load all use the Int
	/// variants of the Serializer for it.
	/// </summary>
	public int nUsingLevel;

	public _FISHING_MAST_ITEM_PasteBait_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_PasteBait_SaveData";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			// Uses the same GetIntLength call as nUsingLevel below, since both the header and that
			// field are ints.
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetLongLength(llSaleGameMoney);
		length += Serializer.GetLongLength(llSaleCashMoney);
		length += Serializer.GetStringLength(str2dImgName, "utf-8");
		length += Serializer.GetStringLength(str3dImgName, "utf-8");
		length += Serializer.GetStringLength(strIconImgName, "utf-8");
		length += Serializer.GetStringLength(strTargetSpecies, "utf-8");
		length += Serializer.GetUIntLength(nSpeciesEmergeChance);
		length += Serializer.GetIntLength(nUsingLevel);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// The header is written raw after byte-order conversion, while the fields that follow
			// go through the Serializer.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llSaleGameMoney);
		Serializer.SaveLong(stream, llSaleCashMoney);
		Serializer.SaveString(stream, str2dImgName, "utf-8");
		Serializer.SaveString(stream, str3dImgName, "utf-8");
		Serializer.SaveString(stream, strIconImgName, "utf-8");
		Serializer.SaveString(stream, strTargetSpecies, "utf-8");
		Serializer.SaveUInt(stream, nSpeciesEmergeChance);
		// The last field written; Load reads it last with LoadInt to keep the record aligned.
		Serializer.SaveInt(stream, nUsingLevel);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				// Raised before any field is assigned, so the object keeps its earlier values when
				// the ID check fails.
				throw new XDRException("_FISHING_MAST_ITEM_PasteBait_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		strTargetSpecies = Serializer.LoadString(stream, "utf-8");
		nSpeciesEmergeChance = Serializer.LoadUInt(stream);
		nUsingLevel = Serializer.LoadInt(stream);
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
