/*
 * Serializes a result code and text, a list of _FISHING_Aquarium_StackPoint entries and one game
 * money total. After an optional big-endian message ID, Save writes nResult, strResult, a 4-byte
 * big-endian entry count, each entry through Serializer.SaveMessage, and finally llGameMoney. Load
 * consumes them in that order, and GetLength totals the same parts.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_GetAquariumStackPointAllToC---
public sealed class CYLERIX_FISHING_GetAquariumStackPointAllToC : IMessage {
	public const int nMsgID = 188115674;
	private bool bSubMessageFlag;
	
	public int nResult;
	public string strResult;
	public List<_FISHING_Aquarium_StackPoint> vecInfo = new List<_FISHING_Aquarium_StackPoint>();
	public long llGameMoney;
	
	public CYLERIX_FISHING_GetAquariumStackPointAllToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_GetAquariumStackPointAllToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nResult);
		nLen += Serializer.GetStringLength( strResult, "utf-8");
		// A fixed four bytes for the list count, matching the Int32 that Save writes directly with
		// BinaryWriter instead of through Serializer.
		nLen += 4; // vecInfo.Count
		foreach(IMessage oVal in vecInfo) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		nLen += Serializer.GetLongLength(llGameMoney);
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		// HostToNetworkOrder puts the count in big-endian order, so a count of 3 goes out as the
		// bytes 00 00 00 03 on any host.
		stream.Write( IPAddress.HostToNetworkOrder( vecInfo.Count ) );
		foreach(IMessage oVal in vecInfo) {		
			Serializer.SaveMessage( stream, oVal );
		}
		Serializer.SaveLong(stream, llGameMoney);
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_GetAquariumStackPointAllToC.Load() - Invalid message identifier" );
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		vecInfo.Clear();
		// NetworkToHostOrder undoes that conversion: the bytes 00 00 00 03 read back as 3 and
		// drive three entry loads.
		int _vecInfoLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _vecInfoLen; ++i ) {
				_FISHING_Aquarium_StackPoint val = new _FISHING_Aquarium_StackPoint();
				Serializer.LoadMessage( stream, val );
			vecInfo.Add(val);
		}
		// llGameMoney comes after the list, so a wrong count would make it read from the wrong
		// bytes.
		llGameMoney = Serializer.LoadLong(stream);
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	#endregion
}
