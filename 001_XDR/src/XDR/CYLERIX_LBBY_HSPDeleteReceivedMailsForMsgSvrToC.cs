/*
 * Reports the outcome of a mail deletion as two length-prefixed lists of mail numbers, successes
 * first and failures second. Both lists are LinkedList<long>, written in iteration order and
 * rebuilt with AddLast, so their order is kept end to end. GetLength adds 4 bytes for each count
 * plus each number's Serializer length, matching Save field by field.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Mails deleted, and mails that could not be deleted.
/// </summary>
public sealed class CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC : XDR.IMessage
{
	public const int nMsgID = 231614666;

	private bool bSubMessageFlag;

	public LinkedList<long> lstSuccessMailNo = new LinkedList<long>();
	public LinkedList<long> lstFailMailNo = new LinkedList<long>();

	public CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC.nMsgID);
		}

		// With two successes and one failure, the body is 4 plus two long lengths, plus 4 plus one
		// long length. The ID is added on top unless the sub-message flag is set.
		nLength += sizeof(int);
		foreach (long val in this.lstSuccessMailNo)
		{
			nLength += Serializer.GetLongLength(val);
		}
		nLength += sizeof(int);
		foreach (long val in this.lstFailMailNo)
		{
			nLength += Serializer.GetLongLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC.nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.lstSuccessMailNo.Count));
		foreach (long val in this.lstSuccessMailNo)
		{
			Serializer.SaveLong(stream, val);
		}
		// The failure count comes right after the last success, so the lists must be written in
		// this order for Load to split them correctly.
		stream.Write(IPAddress.HostToNetworkOrder(this.lstFailMailNo.Count));
		foreach (long val in this.lstFailMailNo)
		{
			Serializer.SaveLong(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC.Load() - Invalid message identifier");
			}
		}

		// Each list is cleared before its count is read, so decoding into a reused instance
		// replaces the old entries rather than appending to them.
		this.lstSuccessMailNo.Clear();
		int lstSuccessMailNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstSuccessMailNoCount; ++i)
		{
			this.lstSuccessMailNo.AddLast(Serializer.LoadLong(stream));
		}
		this.lstFailMailNo.Clear();
		int lstFailMailNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstFailMailNoCount; ++i)
		{
			this.lstFailMailNo.AddLast(Serializer.LoadLong(stream));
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
