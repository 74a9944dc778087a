/*
 * Serializes a competition map snapshot: a champion's member number, name and level, a list of
 * nested mast-info messages, then weather, ticket button state and two flags. GetLength, Save and
 * Load walk the fields in the same order, and that order is the wire layout. Reordering a field in
 * one of them without the others breaks the byte count or misreads every later field. The list is
 * framed by a 4-byte element count followed by each element as a nested message. With the
 * sub-message flag set, the leading message ID is neither written nor expected.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;


public sealed class CYLERIX_FISHING_CompetitionMapInfo : IMessage
{
	public const int nMsgID = 112057930;

	private bool bSubMessageFlag;
	public long llCompetitionChampionMemberNo;
	public string strCompetitionChampionName;
	public int nCompetitionChampionLevel;
	public LinkedList<_FISHING_FishingCompetitionMastInfo> competitionMastInfo = new LinkedList<_FISHING_FishingCompetitionMastInfo>();
	public int nWeather;
	public int nTicketButtonState;
	public bool bTicket;
	public bool bFisheryOwnder;

	public CYLERIX_FISHING_CompetitionMapInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_CompetitionMapInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llCompetitionChampionMemberNo);
		nLength += Serializer.GetStringLength(this.strCompetitionChampionName, "utf-8");
		nLength += Serializer.GetIntLength(this.nCompetitionChampionLevel);
		// Fixed 4 bytes for the element count that Save writes ahead of the list; two elements
		// cost 4 plus each element's own message length.
		nLength += 4;
		foreach (IMessage msg in this.competitionMastInfo)
		{
			nLength += Serializer.GetMessageLength(msg);
		}
		nLength += Serializer.GetIntLength(this.nWeather);
		nLength += Serializer.GetIntLength(this.nTicketButtonState);
		nLength += Serializer.GetBooleanLength(this.bTicket);
		nLength += Serializer.GetBooleanLength(this.bFisheryOwnder);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, this.llCompetitionChampionMemberNo);
		Serializer.SaveString(stream, this.strCompetitionChampionName, "utf-8");
		Serializer.SaveInt(stream, this.nCompetitionChampionLevel);
		// The count goes out in network byte order so Load can turn it back with
		// NetworkToHostOrder before reading that many elements.
		stream.Write(IPAddress.HostToNetworkOrder(competitionMastInfo.Count));
		foreach (IMessage msg in this.competitionMastInfo)
		{
			Serializer.SaveMessage(stream, msg);
		}
		Serializer.SaveInt(stream, this.nWeather);
		Serializer.SaveInt(stream, this.nTicketButtonState);
		Serializer.SaveBoolean(stream, this.bTicket);
		Serializer.SaveBoolean(stream, this.bFisheryOwnder);
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_CompetitionMapInfo.Load() - Invalid message identifier");
			}
		}

		this.llCompetitionChampionMemberNo = Serializer.LoadLong(stream);
		this.strCompetitionChampionName = Serializer.LoadString(stream, "utf-8");
		this.nCompetitionChampionLevel = Serializer.LoadInt(stream);
		// Cleared first so reloading the same instance replaces the previous list instead of
		// appending to it.
		this.competitionMastInfo.Clear();
		int ngroupMastInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or a negative count reads no elements and leaves the list empty.
		for (int i = 0; i < ngroupMastInfoSize; i++)
		{
			_FISHING_FishingCompetitionMastInfo stelmTmp = new _FISHING_FishingCompetitionMastInfo();
			Serializer.LoadMessage(stream, stelmTmp);
			this.competitionMastInfo.AddLast(stelmTmp);
		}
		this.nWeather = Serializer.LoadInt(stream);
		this.nTicketButtonState = Serializer.LoadInt(stream);
		this.bTicket = Serializer.LoadBoolean(stream);
		this.bFisheryOwnder = Serializer.LoadBoolean(stream);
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
