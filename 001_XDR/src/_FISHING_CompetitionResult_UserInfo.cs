/*
 * Holds one user's result row: rank, member number, nickname, score, and the reward item id, item
 * count, game money and cash money. It has no collections or nested messages, so GetLength is a
 * plain sum of each field's encoded size. Save and Load write and read the fields one after
 * another in the same order. Other messages embed it both in their user lists and as a single
 * record.
 */
using System;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;


public sealed class _FISHING_CompetitionResult_UserInfo : IMessage
{
	public const int nMsgID = 126547034;

	private bool bSubMessageFlag;
	public int nRank;
	public long llMemberNo;
	public string strNick;
	public double dScore;
	public long llRewardItemId;
	public int nRewardItemCount;
	public long llRewardGameMoney;
	public long llRewardCashMoney;

	public _FISHING_CompetitionResult_UserInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "_FISHING_CompetitionResult_UserInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nRank);
		nLength += Serializer.GetLongLength(this.llMemberNo);
		nLength += Serializer.GetStringLength(this.strNick, "utf-8");
		nLength += Serializer.GetDoubleLength(this.dScore);
		nLength += Serializer.GetLongLength(this.llRewardItemId);
		nLength += Serializer.GetIntLength(this.nRewardItemCount);
		nLength += Serializer.GetLongLength(this.llRewardGameMoney);
		nLength += Serializer.GetLongLength(this.llRewardCashMoney);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Fields are written in declaration order and Load reads them in exactly this sequence, so
		// inserting a field in one place without the other shifts every later value.
		Serializer.SaveInt(stream, this.nRank);
		Serializer.SaveLong(stream, this.llMemberNo);
		Serializer.SaveString(stream, this.strNick, "utf-8");
		Serializer.SaveDouble(stream, this.dScore);
		Serializer.SaveLong(stream, this.llRewardItemId);
		Serializer.SaveInt(stream, this.nRewardItemCount);
		Serializer.SaveLong(stream, this.llRewardGameMoney);
		Serializer.SaveLong(stream, this.llRewardCashMoney);
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			// Read as a network-order int; any value other than nMsgID stops Load with
			// XDRException before any field is touched.
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("_FISHING_CompetitionResult_UserInfo.Load() - Invalid message identifier");
			}
		}

		this.nRank = Serializer.LoadInt(stream);
		this.llMemberNo = Serializer.LoadLong(stream);
		// The nickname is decoded as UTF-8, matching the encoding Save and GetLength use.
		this.strNick = Serializer.LoadString(stream, "utf-8");
		this.dScore = Serializer.LoadDouble(stream);
		this.llRewardItemId = Serializer.LoadLong(stream);
		this.nRewardItemCount = Serializer.LoadInt(stream);
		this.llRewardGameMoney = Serializer.LoadLong(stream);
		this.llRewardCashMoney = Serializer.LoadLong(stream);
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
