/*
 * Encodes a delete request as three parallel lists of longs: mail numbers, receiver user numbers
 * and sender user numbers. Each list is written with its own big-endian count followed by its
 * values in list order. Load rebuilds the lists with AddLast, so positions line up again. Nothing
 * here checks that the three counts agree, so a caller that adds to one list must add to the other
 * two at the same position.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Deletes received mails. The three lists run in step: entry i of each names one mail.
/// </summary>
public sealed class CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS : XDR.IMessage
{
	public const int nMsgID = 7944362;

	private bool bSubMessageFlag;

	public LinkedList<long> lstMailNo = new LinkedList<long>();
	public LinkedList<long> lstRcvrUserNo = new LinkedList<long>();
	public LinkedList<long> lstSndrUserNo = new LinkedList<long>();

	public CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS.nMsgID);
		}

		// Three separate count prefixes make 12 bytes of counts. For two mails the body is those
		// 12 bytes plus six long lengths.
		nLength += sizeof(int);
		foreach (long val in this.lstMailNo)
		{
			nLength += Serializer.GetLongLength(val);
		}
		nLength += sizeof(int);
		foreach (long val in this.lstRcvrUserNo)
		{
			nLength += Serializer.GetLongLength(val);
		}
		nLength += sizeof(int);
		foreach (long val in this.lstSndrUserNo)
		{
			nLength += Serializer.GetLongLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS.nMsgID));
		}

		// Saving the lists in mail, receiver, sender order is what lets Load assign each block to
		// the right list, since the stream carries no names.
		stream.Write(IPAddress.HostToNetworkOrder(this.lstMailNo.Count));
		foreach (long val in this.lstMailNo)
		{
			Serializer.SaveLong(stream, val);
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.lstRcvrUserNo.Count));
		foreach (long val in this.lstRcvrUserNo)
		{
			Serializer.SaveLong(stream, val);
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.lstSndrUserNo.Count));
		foreach (long val in this.lstSndrUserNo)
		{
			Serializer.SaveLong(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS.Load() - Invalid message identifier");
			}
		}

		// Clearing each list just before refilling it keeps old entries from a reused instance out
		// of the result.
		this.lstMailNo.Clear();
		int lstMailNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstMailNoCount; ++i)
		{
			this.lstMailNo.AddLast(Serializer.LoadLong(stream));
		}
		this.lstRcvrUserNo.Clear();
		// Each count is read on its own, so unequal counts decode without error and leave the
		// lists out of step.
		int lstRcvrUserNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstRcvrUserNoCount; ++i)
		{
			this.lstRcvrUserNo.AddLast(Serializer.LoadLong(stream));
		}
		this.lstSndrUserNo.Clear();
		int lstSndrUserNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstSndrUserNoCount; ++i)
		{
			this.lstSndrUserNo.AddLast(Serializer.LoadLong(stream));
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
