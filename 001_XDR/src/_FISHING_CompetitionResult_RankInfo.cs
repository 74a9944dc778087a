/*
 * Serializes a competition's ranking result: competition id, type and target fish type, a list of
 * per-user results, and a single record for the receiving user. It is embedded as the payload of
 * another message and also carries its own ID for use on its own. GetLength, Save and Load share
 * one field order. The list is framed by a 4-byte network-order count, while myInfo follows the
 * list with no count because there is exactly one.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;


public sealed class _FISHING_CompetitionResult_RankInfo : IMessage
{
	public const int nMsgID = 10341690;

	private bool bSubMessageFlag;
	public int nCompetitionID;
	public int nCompetitionType;
	public int nTargetFishType;
	public List<_FISHING_CompetitionResult_UserInfo> vecUserInfo = new List<_FISHING_CompetitionResult_UserInfo>();
	/// <summary>
	/// Always present and loaded in place, so it is allocated here and Load never replaces it.
	/// </summary>
	public _FISHING_CompetitionResult_UserInfo myInfo = new _FISHING_CompetitionResult_UserInfo();

	public _FISHING_CompetitionResult_RankInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "_FISHING_CompetitionResult_RankInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nCompetitionID);
		nLength += Serializer.GetIntLength(this.nCompetitionType);
		nLength += Serializer.GetIntLength(this.nTargetFishType);
		// 4 bytes for the vecUserInfo count; the myInfo record below is counted separately because
		// it has no count prefix.
		nLength += 4;
		foreach (IMessage msg in this.vecUserInfo)
		{
			nLength += Serializer.GetMessageLength(msg);
		}
		nLength += Serializer.GetMessageLength(this.myInfo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, this.nCompetitionID);
		Serializer.SaveInt(stream, this.nCompetitionType);
		Serializer.SaveInt(stream, this.nTargetFishType);
		stream.Write(IPAddress.HostToNetworkOrder(vecUserInfo.Count));
		foreach (IMessage msg in this.vecUserInfo)
		{
			Serializer.SaveMessage(stream, msg);
		}
		Serializer.SaveMessage(stream, this.myInfo);
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("_FISHING_CompetitionResult_RankInfo.Load() - Invalid message identifier");
			}
		}

		this.nCompetitionID = Serializer.LoadInt(stream);
		this.nCompetitionType = Serializer.LoadInt(stream);
		this.nTargetFishType = Serializer.LoadInt(stream);
		// Cleared first so only records from this stream remain; myInfo is not cleared, since Load
		// overwrites it in place.
		this.vecUserInfo.Clear();
		int numvecUserInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < numvecUserInfo; i++)
		{
			_FISHING_CompetitionResult_UserInfo tmp = new _FISHING_CompetitionResult_UserInfo();
			Serializer.LoadMessage(stream, tmp);
			this.vecUserInfo.Add(tmp);
		}
		// Read after the list, matching Save, so every list record must be consumed before this
		// record starts.
		Serializer.LoadMessage(stream, this.myInfo);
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
