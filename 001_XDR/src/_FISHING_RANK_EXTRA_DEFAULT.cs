/*
 * Serializes a map from int keys to _FISHING_RANK_EXTRA_DEFAULTDTA records. The stream holds an
 * optional four-byte identifier, a big-endian entry count, and then each key followed by its
 * nested record. GetLength, Save and Load walk these parts in that order. Load clears the map
 * first and then adds entries one by one as they are read.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_RANK_EXTRA_DEFAULT : IMessage
{
	public const int nMsgID = 178862890;
	private bool bSubMessageFlag;
	/// <summary>
	/// The key travels on the wire as its own int before the value. Load uses it as the dictionary
	/// key, and nothing checks it against any field inside the value.
	/// </summary>
	public Dictionary<int, _FISHING_RANK_EXTRA_DEFAULTDTA > mapProfileFish = new Dictionary<int, _FISHING_RANK_EXTRA_DEFAULTDTA>();
	public _FISHING_RANK_EXTRA_DEFAULT()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_RANK_EXTRA_DEFAULT";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		// Four bytes for the count that Save writes before the entries.
		nLength += sizeof(int);
		foreach( KeyValuePair<int, _FISHING_RANK_EXTRA_DEFAULTDTA > kvp in mapProfileFish )
		{
			nLength += Serializer.GetIntLength(kvp.Key);
			nLength += Serializer.GetMessageLength(kvp.Value);
		}
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// Uses the live Count. If entries are added between GetLength and Save, the earlier length
		// no longer matches.
		stream.Write(IPAddress.HostToNetworkOrder(mapProfileFish.Count));
		foreach( KeyValuePair<int, _FISHING_RANK_EXTRA_DEFAULTDTA > kvp in mapProfileFish )
		{
			Serializer.SaveInt( stream, kvp.Key );
			Serializer.SaveMessage( stream, kvp.Value );
		}
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_RANK_EXTRA_DEFAULT.Load() - Invalid message identifier");
		}
		// This prevents entries from a previous load surviving into the new one.
		mapProfileFish.Clear();
		int nMapSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Any count that is not positive yields an empty map.
		for (int nx = 0; nx < nMapSize; nx++)
		{
			int nKey = Serializer.LoadInt( stream );
			_FISHING_RANK_EXTRA_DEFAULTDTA dataValue = new _FISHING_RANK_EXTRA_DEFAULTDTA();
			Serializer.LoadMessage( stream, dataValue );
			// A repeated key in the stream makes Dictionary.Add throw ArgumentException partway
			// through, leaving the map partly filled.
			mapProfileFish.Add(nKey, dataValue);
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
