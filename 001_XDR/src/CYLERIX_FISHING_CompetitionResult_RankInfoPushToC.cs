/*
 * Pushes a ranking result: a list of per-user result records followed by the receiver's own rank,
 * score and a text message. The list is written as a 4-byte network-order count and then each
 * record as a nested message. GetLength, Save and Load must keep the same field order. Load
 * verifies the leading message ID unless the sub-message flag is set, and throws XDRException on a
 * mismatch.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;


public sealed class CYLERIX_FISHING_CompetitionResult_RankInfoPushToC : IMessage
{
	public const int nMsgID = 144377514;

	private bool bSubMessageFlag;
	public List<_FISHING_CompetitionResult_UserInfo> vecUserInfo = new List<_FISHING_CompetitionResult_UserInfo>();
	public int nMyRank;
	public double dMyScore;
	public string strRankMsg;

	public CYLERIX_FISHING_CompetitionResult_RankInfoPushToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_CompetitionResult_RankInfoPushToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// 4 bytes for the list count; with three records the list part costs 4 plus the three
		// record lengths.
		nLength += 4;
		foreach (IMessage msg in this.vecUserInfo)
		{
			nLength += Serializer.GetMessageLength(msg);
		}
		nLength += Serializer.GetIntLength(this.nMyRank);
		nLength += Serializer.GetDoubleLength(this.dMyScore);
		nLength += Serializer.GetStringLength(this.strRankMsg, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// The count is taken from the list at write time, so the number of records that follow
		// always matches it.
		stream.Write(IPAddress.HostToNetworkOrder(vecUserInfo.Count));
		foreach (IMessage msg in this.vecUserInfo)
		{
			Serializer.SaveMessage(stream, msg);
		}
		Serializer.SaveInt(stream, this.nMyRank);
		Serializer.SaveDouble(stream, this.dMyScore);
		Serializer.SaveString(stream, this.strRankMsg, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_CompetitionResult_RankInfoPushToC.Load() - Invalid message identifier");
			}
		}

		// Cleared before loading so a reused instance holds only the records from this stream.
		this.vecUserInfo.Clear();
		int numvecUserInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < numvecUserInfo; i++)
		{
			// A fresh record per element, filled by LoadMessage and then appended, so the list
			// keeps the wire order.
			_FISHING_CompetitionResult_UserInfo tmp = new _FISHING_CompetitionResult_UserInfo();
			Serializer.LoadMessage(stream, tmp);
			this.vecUserInfo.Add(tmp);
		}
		this.nMyRank = Serializer.LoadInt(stream);
		this.dMyScore = Serializer.LoadDouble(stream);
		this.strRankMsg = Serializer.LoadString(stream, "utf-8");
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
