/*
 * Serializes nSelectedId followed by a list of _FISHING_AchieveInfo entries. After an optional
 * big-endian message ID, Save writes nSelectedId, a 4-byte big-endian count and each entry through
 * Serializer.SaveMessage. Load reads the same sequence, and GetLength totals it.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_User_AchieveInfoToC---
public sealed class CYLERIX_FISHING_User_AchieveInfoToC : IMessage {
	public const int nMsgID = 260384586;
	private bool bSubMessageFlag;
	
	public int nSelectedId;
	public List<_FISHING_AchieveInfo> vecAchieve = new List<_FISHING_AchieveInfo>();
	
	public CYLERIX_FISHING_User_AchieveInfoToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_User_AchieveInfoToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nSelectedId);
		// Four bytes for the list count, because Save writes the count straight to the
		// BinaryWriter as an Int32.
		nLen += 4; // vecAchieve.Count
		foreach(IMessage oVal in vecAchieve) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nSelectedId);
		stream.Write( IPAddress.HostToNetworkOrder( vecAchieve.Count ) );
		foreach(IMessage oVal in vecAchieve) {		
			Serializer.SaveMessage( stream, oVal );
		}
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			// The ID is compared after it is converted from network order, so a message written by
			// Save on any host matches nMsgID.
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_User_AchieveInfoToC.Load() - Invalid message identifier" );
			}
		}

		// nSelectedId is read before the list because Save writes it first; swapping the two reads
		// would garble both.
		nSelectedId = Serializer.LoadInt(stream);
		vecAchieve.Clear();
		int _vecAchieveLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		// The loop runs once for each entry the stream announced, decoding each into a new
		// _FISHING_AchieveInfo.
		for( int i = 0; i < _vecAchieveLen; ++i ) {
				_FISHING_AchieveInfo val = new _FISHING_AchieveInfo();
				Serializer.LoadMessage( stream, val );
			vecAchieve.Add(val);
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
