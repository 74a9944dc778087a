/*
 * Holds a pushed competition update: a result code and text, a competition state, a result flag,
 * one nested map-info object and a list of rank entries, serialized in that order. Save writes the
 * list as a big-endian four-byte count followed by each entry. Load reads the count and rebuilds
 * the list with fresh instances, while the nested map-info object is filled in place. GetLength
 * mirrors Save so a caller can size a buffer before writing.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_CompetitionInfoMainPushToC : IMessage
{
	public const int nMsgID = 129385546;
	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public int nCompetitionState;
	public bool bCompetitionResultState;
	/// <summary>
	/// Created up front so Save and Load always have an instance. Load passes it to LoadMessage
	/// rather than replacing it, so references held elsewhere see the new values.
	/// </summary>
	public CYLERIX_FISHING_CompetitionMapInfo competitionMapInfo = new CYLERIX_FISHING_CompetitionMapInfo();
	public LinkedList<_FISHING_CompetitionResult_RankInfo> competitionResultInfo = new LinkedList<_FISHING_CompetitionResult_RankInfo>();
	
	public CYLERIX_FISHING_CompetitionInfoMainPushToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_CompetitionInfoMainPushToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nResult);
		
		length += Serializer.GetStringLength(strResult, "utf-8");
		
		length += Serializer.GetIntLength(nCompetitionState);
		
		length += Serializer.GetBooleanLength(bCompetitionResultState);
		
		length += Serializer.GetMessageLength(competitionMapInfo);
		
		// The count prefix is always four bytes, matching the int that Save writes with
		// stream.Write, even when the list is empty.
		length += 4;
		foreach (IMessage message in competitionResultInfo)
			length += Serializer.GetMessageLength(message);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nResult);
		
		Serializer.SaveString(stream, strResult, "utf-8");
		
		Serializer.SaveInt(stream, nCompetitionState);
		
		Serializer.SaveBoolean(stream, bCompetitionResultState);
		
		Serializer.SaveMessage(stream, competitionMapInfo);
		
		stream.Write(IPAddress.HostToNetworkOrder((int) competitionResultInfo.Count));
		foreach (IMessage message in competitionResultInfo)
			Serializer.SaveMessage(stream, message);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_CompetitionInfoMainPushToC.Load() - Invalid message identifier"));
		}
		
		nResult = Serializer.LoadInt(stream);
		
		strResult = Serializer.LoadString(stream, "utf-8");
		
		nCompetitionState = Serializer.LoadInt(stream);
		
		bCompetitionResultState = Serializer.LoadBoolean(stream);
		
		Serializer.LoadMessage(stream, competitionMapInfo);
		
		// Clearing first keeps a reused object from adding new entries after the ones from an
		// earlier load.
		competitionResultInfo.Clear();
		// A count of zero or less leaves the list empty because the loop never runs. A count of 3
		// builds three new entries in stream order.
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			_FISHING_CompetitionResult_RankInfo message = new _FISHING_CompetitionResult_RankInfo();
			Serializer.LoadMessage(stream, message);
			competitionResultInfo.AddLast(message);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
