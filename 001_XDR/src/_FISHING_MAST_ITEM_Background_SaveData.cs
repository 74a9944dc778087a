/*
 * Converts an item record to and from a binary stream using the XDR Serializer. The record holds
 * two long sale prices and three UTF-8 image name strings. GetLength, Save and Load all handle the
 * same five fields in the same order. An int header holding nMsgID comes before the fields unless
 * the private sub-message flag has been set through SetSubMessageFlag.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _FISHING_MAST_ITEM_Background_SaveData : IMessage
{
	/// <summary>
	/// Save writes this value ahead of the fields and Load compares against it, so a stream written
	/// by any other message type is rejected.
	/// </summary>
	public const int nMsgID = 107996650;

	/// <summary>
	/// Starts false, so a new instance reads and writes its ID header. Writer and reader must agree
	/// on this value, or every field after the header position is misread.
	/// </summary>
	private bool bSubMessageFlag;

	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public string strIconImgName;

	public _FISHING_MAST_ITEM_Background_SaveData()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_FISHING_MAST_ITEM_Background_SaveData";
	}

	public override int GetLength()
	{
		// The total must match what Save writes. A new field has to be added here, in Save and in
		// Load, at the same position in all three.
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
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID passes through HostToNetworkOrder here and NetworkToHostOrder in Load.
			// Changing one side without the other breaks the identifier check.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llSaleGameMoney);
		Serializer.SaveLong(stream, llSaleCashMoney);
		Serializer.SaveString(stream, str2dImgName, "utf-8");
		Serializer.SaveString(stream, str3dImgName, "utf-8");
		Serializer.SaveString(stream, strIconImgName, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgIDCheck = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDCheck != nMsgID)
			{
				// The throw happens before any field is assigned, so a failed Load leaves the
				// previous field values in place.
				throw new XDRException("_FISHING_MAST_ITEM_Background_SaveData.Load() - Invalid message identifier");
			}
		}
		llSaleGameMoney = Serializer.LoadLong(stream);
		llSaleCashMoney = Serializer.LoadLong(stream);
		str2dImgName = Serializer.LoadString(stream, "utf-8");
		str3dImgName = Serializer.LoadString(stream, "utf-8");
		strIconImgName = Serializer.LoadString(stream, "utf-8");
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
