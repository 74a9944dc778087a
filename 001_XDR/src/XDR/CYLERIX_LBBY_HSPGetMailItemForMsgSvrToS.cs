/*
 * Encodes a request to take mail attachments as three longs for the mail, receiver and sender,
 * followed by a length-prefixed list of slot numbers. The fixed longs come first and the list
 * last. GetLength, Save and Load each walk the fields in that order, because the stream has no
 * tags and any reorder shifts every value after it.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Takes the items attached to a mail, from the given attachment slots.
/// </summary>
public sealed class CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS : XDR.IMessage
{
	public const int nMsgID = 199148218;

	private bool bSubMessageFlag;

	public long llMailNo;
	public long llRcvrUserNo;
	public long llSndrUserNo;
	public List<int> nItemSlotNo = new List<int>();

	public CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llMailNo);
		nLength += Serializer.GetLongLength(this.llRcvrUserNo);
		nLength += Serializer.GetLongLength(this.llSndrUserNo);
		// For slots 0 and 2, the body is three long lengths, plus 4 for the count, plus two int
		// lengths.
		nLength += sizeof(int);
		foreach (int val in this.nItemSlotNo)
		{
			nLength += Serializer.GetIntLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llMailNo);
		Serializer.SaveLong(stream, this.llRcvrUserNo);
		Serializer.SaveLong(stream, this.llSndrUserNo);
		// The slot count is written directly with HostToNetworkOrder rather than through
		// Serializer, and Load reads it back the same way.
		stream.Write(IPAddress.HostToNetworkOrder(this.nItemSlotNo.Count));
		foreach (int val in this.nItemSlotNo)
		{
			Serializer.SaveInt(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS.Load() - Invalid message identifier");
			}
		}

		this.llMailNo = Serializer.LoadLong(stream);
		this.llRcvrUserNo = Serializer.LoadLong(stream);
		this.llSndrUserNo = Serializer.LoadLong(stream);
		// The slot list is cleared before refilling, while the three longs are simply overwritten,
		// so a reused instance keeps nothing from its last decode.
		this.nItemSlotNo.Clear();
		int nItemSlotNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nItemSlotNoCount; ++i)
		{
			this.nItemSlotNo.Add(Serializer.LoadInt(stream));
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
