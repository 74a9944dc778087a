/*
 * Encodes a shop listing request as two strings and an int after the optional message ID. Both
 * strings go through Serializer with the utf-8 encoding name. GetLength passes the same name, so
 * its count matches the bytes Save writes.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Asks for the goods of a shop and item group, for a way of paying.
/// </summary>
public sealed class CYLERIX_COMM_ShopItemListToS : XDR.IMessage
{
	public const int nMsgID = 224444282;

	private bool bSubMessageFlag;

	/// <summary>
	/// The strings are passed to Serializer as they are, and how a null string is handled is left
	/// to Serializer.
	/// </summary>
	public string strShopId;
	public string strItemGroupId;
	public int nPayType;

	public CYLERIX_COMM_ShopItemListToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_ShopItemListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_ShopItemListToS.nMsgID);
		}

		// Each of these calls must name the same encoding as the matching SaveString and
		// LoadString calls, which all use utf-8.
		nLength += Serializer.GetStringLength(this.strShopId, "utf-8");
		nLength += Serializer.GetStringLength(this.strItemGroupId, "utf-8");
		nLength += Serializer.GetIntLength(this.nPayType);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_ShopItemListToS.nMsgID));
		}

		Serializer.SaveString(stream, this.strShopId, "utf-8");
		Serializer.SaveString(stream, this.strItemGroupId, "utf-8");
		Serializer.SaveInt(stream, this.nPayType);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_ShopItemListToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_ShopItemListToS.Load() - Invalid message identifier");
			}
		}

		// The two strings are read back in the order Save wrote them, shop id then item group id,
		// before the pay type int.
		this.strShopId = Serializer.LoadString(stream, "utf-8");
		this.strItemGroupId = Serializer.LoadString(stream, "utf-8");
		this.nPayType = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
