/*
 * Describes the world-map screen for a client. It holds a list of notice strings, lists of fishery
 * and special-map entries, a competition state and result flag, one competition map object, a list
 * of rank entries and an open count. Each list travels as a four-byte big-endian count followed by
 * its items. Load clears and rebuilds every list from those counts and fills the single map object
 * in place. GetLength, Save and Load follow one fixed order that differs from the field
 * declarations, so the three must be edited together.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_MOVE_WorldMapToC : IMessage
{
	public const int nMsgID = 119278874;
	private bool bSubMessageFlag;
	public int nCompetitionState;
	public bool bCompetitionResultState;
	public int nWorldMapOpenCount;
	
	public LinkedList<String> listNotice = new LinkedList<String>();
	public LinkedList<CYLERIX_FISHING_FisheryInfo> listFisheryInfo = new LinkedList<CYLERIX_FISHING_FisheryInfo>();
	public LinkedList<CYLERIX_FISHING_SpecialMapInfo> specialMapInfo = new LinkedList<CYLERIX_FISHING_SpecialMapInfo>();
	public CYLERIX_FISHING_CompetitionMapInfo competitionMapInfo = new CYLERIX_FISHING_CompetitionMapInfo();
	public LinkedList<_FISHING_CompetitionResult_RankInfo> competitionResultInfo = new LinkedList<_FISHING_CompetitionResult_RankInfo>();
	
	public CYLERIX_FISHING_MOVE_WorldMapToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_MOVE_WorldMapToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		// Each of the four lists adds a four-byte count prefix, so an object with every list empty
		// still spends 16 bytes on counts, on top of the scalar fields and the map object.
		length += 4;
		// Strings are summed one by one because their encoded sizes differ; two notices add their
		// two UTF-8 lengths on top of the prefix.
		foreach (String str in listNotice)
		{
			length += Serializer.GetStringLength(str, "utf-8");
		}
		length += 4;
		foreach (IMessage message in listFisheryInfo)
			length += Serializer.GetMessageLength(message);
		
		length += 4;
		foreach (IMessage message in specialMapInfo)
			length += Serializer.GetMessageLength(message);
		
		length += Serializer.GetIntLength(nCompetitionState);
		
		length += Serializer.GetBooleanLength(bCompetitionResultState);
		
		length += Serializer.GetMessageLength(competitionMapInfo);
		
		length += 4;
		foreach (IMessage message in competitionResultInfo)
			length += Serializer.GetMessageLength(message);
		
		length += Serializer.GetIntLength(nWorldMapOpenCount);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// Notices are written first, right after the optional header, and Load expects them in
		// that position.
		stream.Write(IPAddress.HostToNetworkOrder((int) listNotice.Count));
		foreach (String str in listNotice)
			Serializer.SaveString(stream, str, "utf-8");
		
		stream.Write(IPAddress.HostToNetworkOrder((int) listFisheryInfo.Count));
		foreach (IMessage message in listFisheryInfo)
			Serializer.SaveMessage(stream, message);
		
		stream.Write(IPAddress.HostToNetworkOrder((int) specialMapInfo.Count));
		foreach (IMessage message in specialMapInfo)
			Serializer.SaveMessage(stream, message);
		
		// The scalar competition fields come between the special-map list and the map object, so
		// where they start depends on how many special-map entries came before.
		Serializer.SaveInt(stream, nCompetitionState);
		
		Serializer.SaveBoolean(stream, bCompetitionResultState);
		
		Serializer.SaveMessage(stream, competitionMapInfo);
		
		stream.Write(IPAddress.HostToNetworkOrder((int) competitionResultInfo.Count));
		foreach (IMessage message in competitionResultInfo)
			Serializer.SaveMessage(stream, message);
		
		Serializer.SaveInt(stream, nWorldMapOpenCount);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_MOVE_WorldMapToC.Load() - Invalid message identifier"));
		}
		
		// Each list is cleared before its loop, so a reused object holds only what this stream
		// contains.
		listNotice.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			String str = Serializer.LoadString(stream, "utf-8");
			listNotice.AddLast(str);
		}
		
		listFisheryInfo.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			CYLERIX_FISHING_FisheryInfo message = new CYLERIX_FISHING_FisheryInfo();
			Serializer.LoadMessage(stream, message);
			listFisheryInfo.AddLast(message);
		}
		
		specialMapInfo.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			CYLERIX_FISHING_SpecialMapInfo message = new CYLERIX_FISHING_SpecialMapInfo();
			Serializer.LoadMessage(stream, message);
			specialMapInfo.AddLast(message);
		}
		
		nCompetitionState = Serializer.LoadInt(stream);
		
		bCompetitionResultState = Serializer.LoadBoolean(stream);
		
		Serializer.LoadMessage(stream, competitionMapInfo);
		
		competitionResultInfo.Clear();
		// A count of zero or less leaves the rank list empty, and the loop is skipped straight to
		// the final field.
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			_FISHING_CompetitionResult_RankInfo message = new _FISHING_CompetitionResult_RankInfo();
			Serializer.LoadMessage(stream, message);
			competitionResultInfo.AddLast(message);
		}
		
		// Read last because Save writes it last, after the rank entries.
		nWorldMapOpenCount = Serializer.LoadInt(stream);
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
