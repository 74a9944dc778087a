/*
 * Holds a map from a long key to _FISHING_AQUARIUM_INFO records and converts it to and from a
 * binary stream. The layout is an optional four-byte identifier, a big-endian entry count, and
 * then each key followed by its nested record. GetLength, Save and Load must keep that order in
 * step. Load rebuilds the map from scratch rather than merging into it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_AQUARIUM_INFO_LIST : IMessage
{
	public const int nMsgID = 81263562;
	private bool bSubMessageFlag;
	/// <summary>
	/// Each entry writes its key separately from the value, so nothing ties a key to the value's
	/// own llAqauriumItemSeq.
	/// </summary>
	public Dictionary<long, _FISHING_AQUARIUM_INFO > mapAquariumInfo = new Dictionary<long, _FISHING_AQUARIUM_INFO>();
	public _FISHING_AQUARIUM_INFO_LIST()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_AQUARIUM_INFO_LIST";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		// Four bytes for the entry count that Save writes. An empty map therefore costs only the
		// optional header plus these four bytes.
		nLength += sizeof(int);
		foreach( KeyValuePair<long, _FISHING_AQUARIUM_INFO > kvp in mapAquariumInfo )
		{
			nLength += Serializer.GetLongLength(kvp.Key);
			nLength += Serializer.GetMessageLength(kvp.Value);
		}
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// Converting to network order makes the count big-endian, and Load reverses this with
		// NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(mapAquariumInfo.Count));
		foreach( KeyValuePair<long, _FISHING_AQUARIUM_INFO > kvp in mapAquariumInfo )
		{
			Serializer.SaveLong( stream, kvp.Key );
			Serializer.SaveMessage( stream, kvp.Value );
		}
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_AQUARIUM_INFO_LIST.Load() - Invalid message identifier");
		}
		// Clearing first means loading into a reused instance replaces its old entries instead of
		// adding to them.
		mapAquariumInfo.Clear();
		// A zero or negative count skips the loop and leaves the map empty.
		int nMapSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int nx = 0; nx < nMapSize; nx++)
		{
			long nKey = Serializer.LoadLong( stream );
			_FISHING_AQUARIUM_INFO dataValue = new _FISHING_AQUARIUM_INFO();
			Serializer.LoadMessage( stream, dataValue );
			// Dictionary.Add throws ArgumentException if the stream repeats a key, which aborts
			// the rest of the load.
			mapAquariumInfo.Add(nKey, dataValue);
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
};
