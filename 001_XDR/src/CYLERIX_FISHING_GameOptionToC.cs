/*
 * Serializes nVersion and a string-to-string dictionary, mapData, with every key and value encoded
 * as UTF-8. After an optional big-endian message ID, Save writes nVersion, a 4-byte big-endian
 * pair count, and then each key followed by its value. Load rebuilds the dictionary in that order,
 * and GetLength adds up the same parts.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_GameOptionToC---
public sealed class CYLERIX_FISHING_GameOptionToC : IMessage {
	public const int nMsgID = 261064874;
	private bool bSubMessageFlag;
	
	public int nVersion;
	public Dictionary<string, string> mapData = new Dictionary<string, string>();
	
	public CYLERIX_FISHING_GameOptionToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_GameOptionToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nVersion);
		// A fixed four bytes for the pair count written as an Int32, followed by two UTF-8 string
		// lengths per pair.
		nLen += 4; // mapData.Count
		foreach(KeyValuePair<string, string> kvp in mapData) {
			nLen += Serializer.GetStringLength( kvp.Key, "utf-8");
			nLen += Serializer.GetStringLength( kvp.Value, "utf-8");
		}
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nVersion);
		stream.Write( IPAddress.HostToNetworkOrder( mapData.Count ) );
		// Pairs go out in the dictionary's enumeration order, and each key is directly followed by
		// its value, which is the order Load expects.
		foreach(KeyValuePair<string, string> kvp in mapData) {			
			Serializer.SaveString( stream, kvp.Key , "utf-8");
			Serializer.SaveString( stream, kvp.Value , "utf-8");
		}
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_GameOptionToC.Load() - Invalid message identifier" );
			}
		}

		nVersion = Serializer.LoadInt(stream);
		mapData.Clear();
		// The count is read as a signed int, so zero or a negative value produces an empty map.
		int _mapDataLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _mapDataLen; ++i ) {
			string key;			
			key = Serializer.LoadString(stream, "utf-8");
			string val;	
			val = Serializer.LoadString(stream, "utf-8");
			// Dictionary.Add throws ArgumentException if the stream repeats a key, which aborts
			// the load part way through.
			mapData.Add(key, val);			
		}
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	#endregion
}
