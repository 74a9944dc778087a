/*
 * Serializes a hook item record: the shared prices and image names, then a UTF-8 string, a uint
 * and a second UTF-8 string. GetLength, Save and Load go through the eight fields in declaration
 * order. When the sub-message flag is false, an nMsgID header comes first and Load checks it.
 * Callers that embed or expect this record without the header must call SetSubMessageFlag(true)
 * before writing or reading.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_hook_SaveData : IMessage
{
	public const int nMsgID = 134605898;

	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;
	public string strTargetSpecies;
	public uint nSpeciesEmergeChance;
	/// <summary>
	/// Written after nSpeciesEmergeChance as the record's final string.
	/// </summary>
	public string strFloatInfo;

	public _FISHING_MAST_ITEM_hook_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_hook_SaveData";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			// Included only for a standalone record, matching the conditional header write in Save
			// and the conditional check in Load.
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetLongLength(llSaleGameMoney);
		length += Serializer.GetLongLength(llSaleCashMoney);
		length += Serializer.GetStringLength(str2dImgName, "utf-8");
		length += Serializer.GetStringLength(str3dImgName, "utf-8");
		length += Serializer.GetStringLength(strIconImgName, "utf-8");
		length += Serializer.GetStringLength(strTargetSpecies, "utf-8");
		length += Serializer.GetUIntLength(nSpeciesEmergeChance);
		// String sizes depend on the current text and the UTF-8 encoding, so the length has to be
		// recomputed whenever a string field changes.
		length += Serializer.GetStringLength(strFloatInfo, "utf-8");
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
		Serializer.SaveString(stream, strTargetSpecies, "utf-8");
		Serializer.SaveUInt(stream, nSpeciesEmergeChance);
		// This is written after the uint; Load reads the two in the same order, so moving either
		// call shifts every byte after it.
		Serializer.SaveString(stream, strFloatInfo, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				// Thrown before any field is read, so strFloatInfo and the other fields keep their
				// prior values on failure.
				throw new XDRException("_FISHING_MAST_ITEM_hook_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
		strTargetSpecies = Serializer.LoadString(stream, "utf-8");
		nSpeciesEmergeChance = Serializer.LoadUInt(stream);
		// Reads the last string using the same UTF-8 encoding Save used; a different encoding here
		// would change the decoded text.
		strFloatInfo = Serializer.LoadString(stream, "utf-8");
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
