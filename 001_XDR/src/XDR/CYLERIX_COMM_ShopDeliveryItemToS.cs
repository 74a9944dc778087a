/*
 * Represents a request with no body, so its only bytes are the message ID, written in network byte
 * order by Save and checked by Load. With the sub-message flag set, GetLength returns 0, Save
 * writes nothing and Load reads nothing, so the message then takes no bytes at all.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Asks for the delivery of the goods bought and not yet delivered.
/// </summary>
public sealed class CYLERIX_COMM_ShopDeliveryItemToS : XDR.IMessage
{
	public const int nMsgID = 264915514;

	private bool bSubMessageFlag;

	public CYLERIX_COMM_ShopDeliveryItemToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_ShopDeliveryItemToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_ShopDeliveryItemToS.nMsgID);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_ShopDeliveryItemToS.nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// Reading the ID is the whole decode. A mismatch throws XDRException, and a stream
			// shorter than four bytes fails inside ReadInt32.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_ShopDeliveryItemToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_ShopDeliveryItemToS.Load() - Invalid message identifier");
			}
		}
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
