/*
 * Carries a competition reply: a result code and text, a competition state, a flag for whether the
 * top-hundred ranking can be claimed, and two linked lists of map states and ranking rows.
 * GetLength predicts the byte size, Save writes the fields, and Load reads them back in the same
 * order. Each list travels as a big-endian count followed by its elements. The sub-message flag,
 * shared by the three methods, controls whether the leading identifier is present.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class CYLERIX_FISHING_GetCompetitionInfoToC : XDR.IMessage
{
	#region Constructors

	public CYLERIX_FISHING_GetCompetitionInfoToC()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "CYLERIX_FISHING_GetCompetitionInfoToC"; }

	/// <summary>
	/// Each list adds a literal 4 for its count, so with both lists empty the list part alone
	/// contributes 8 bytes. The identifier is included only when the record is not a sub-message.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += XDR.Translator.Serializer.GetIntLength(nResult);
		nLength += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
		nLength += XDR.Translator.Serializer.GetIntLength(nCompetitionState);
		nLength += XDR.Translator.Serializer.GetBooleanLength(bCompetitionResultState);
		nLength += 4;
		foreach (XDR.IMessage entry in competitionMapInfo)
			nLength += XDR.Translator.Serializer.GetMessageLength(entry);
		nLength += 4;
		foreach (XDR.IMessage entry in competitionResultInfo)
			nLength += XDR.Translator.Serializer.GetMessageLength(entry);

		return nLength;
	}

	/// <summary>
	/// The write order is result, text, state, claim flag, map list, then ranking list. GetLength
	/// and Load depend on this exact sequence.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		XDR.Translator.Serializer.SaveInt(stream, nCompetitionState);
		XDR.Translator.Serializer.SaveBoolean(stream, bCompetitionResultState);
		// Both counts are written with HostToNetworkOrder so the reader sees big-endian integers.
		stream.Write(IPAddress.HostToNetworkOrder(competitionMapInfo.Count));
		foreach (XDR.IMessage entry in competitionMapInfo)
			XDR.Translator.Serializer.SaveMessage(stream, entry);
		stream.Write(IPAddress.HostToNetworkOrder(competitionResultInfo.Count));
		foreach (XDR.IMessage entry in competitionResultInfo)
			XDR.Translator.Serializer.SaveMessage(stream, entry);

	}

	/// <summary>
	/// Reads in the same order Save wrote the fields. When the flag is clear, the identifier must
	/// equal nMsgID or XDRException is thrown.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("CYLERIX_FISHING_GetCompetitionInfoToC.Load() - Invalid message identifier");
		}

		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		nCompetitionState = XDR.Translator.Serializer.LoadInt(stream);
		bCompetitionResultState = XDR.Translator.Serializer.LoadBoolean(stream);
		// Each list is cleared before its count is read, so a second Load does not accumulate
		// elements. A negative count is treated as zero because the loop does not run.
		competitionMapInfo.Clear();
		int nCompetitionMapInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCompetitionMapInfoLength; i++)
		{
			_FISHING_FishingCompetitionMastInfo element = new _FISHING_FishingCompetitionMastInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			// AddLast keeps stream order, so saving the loaded object again reproduces the same
			// sequence.
			competitionMapInfo.AddLast(element);
		}
		competitionResultInfo.Clear();
		int nCompetitionResultInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCompetitionResultInfoLength; i++)
		{
			_FISHING_CompetitionResult_RankInfo element = new _FISHING_CompetitionResult_RankInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			competitionResultInfo.AddLast(element);
		}
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	/// <summary>
	/// Written first when the record is not a sub-message, then compared on Load. Both sides must
	/// agree on this value.
	/// </summary>
	public const int nMsgID = 19913242;
	private bool bSubMessageFlag;


	//服务器返回值
	public int nResult;
	//服务器返回值文字信息
	public string strResult;
	//比赛状态
	public int nCompetitionState;
	//前百排名是否可领
	public bool bCompetitionResultState;
	//比赛的状态信息
	public LinkedList<_FISHING_FishingCompetitionMastInfo> competitionMapInfo = new LinkedList<_FISHING_FishingCompetitionMastInfo>();
	//前百排名的信息
	public LinkedList<_FISHING_CompetitionResult_RankInfo> competitionResultInfo = new LinkedList<_FISHING_CompetitionResult_RankInfo>();

	#endregion
}
