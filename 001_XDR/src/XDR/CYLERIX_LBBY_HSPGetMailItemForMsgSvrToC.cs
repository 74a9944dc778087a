/*
 * Returns the attachment slot numbers that failed, as a length-prefixed list of ints after the
 * optional message ID. Save writes the count with HostToNetworkOrder and each slot through
 * Serializer.SaveInt, and Load reads them back in that order. GetLength adds 4 bytes for the count
 * plus each int's Serializer length.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Attachment slots whose items could not be taken; empty when every item was taken.
/// </summary>
public sealed class CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC : XDR.IMessage
{
	public const int nMsgID = 107598554;

	private bool bSubMessageFlag;

	public List<int> failItemList = new List<int>();

	public CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC.nMsgID);
		}

		// An empty list still costs the 4-byte count, so an empty result encodes as the ID plus 4
		// bytes.
		nLength += sizeof(int);
		foreach (int val in this.failItemList)
		{
			nLength += Serializer.GetIntLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC.nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.failItemList.Count));
		foreach (int val in this.failItemList)
		{
			Serializer.SaveInt(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC.Load() - Invalid message identifier");
			}
		}

		this.failItemList.Clear();
		// A count of 1 reads one slot number. A zero or negative count leaves failItemList empty.
		int failItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < failItemListCount; ++i)
		{
			this.failItemList.Add(Serializer.LoadInt(stream));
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
