/*
 * Serializes a single list of _FISHING_LvUpDiscountShopInfo entries and nothing else. Save writes
 * an optional big-endian message ID, a 4-byte big-endian count and each entry through
 * Serializer.SaveMessage. Load checks the ID, clears the list and decodes that many entries, while
 * GetLength adds the same parts.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_LvUpDiscountShopInfoToC---
public sealed class CYLERIX_FISHING_LvUpDiscountShopInfoToC : IMessage {
	public const int nMsgID = 178373290;
	private bool bSubMessageFlag;
	
	public List<_FISHING_LvUpDiscountShopInfo> vecItemInfo = new List<_FISHING_LvUpDiscountShopInfo>();
	
	public CYLERIX_FISHING_LvUpDiscountShopInfoToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_LvUpDiscountShopInfoToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		// With the flag set and an empty list, the whole length is just these 4 bytes.
		nLen += 4; // vecItemInfo.Count
		foreach(IMessage oVal in vecItemInfo) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		stream.Write( IPAddress.HostToNetworkOrder( vecItemInfo.Count ) );
		foreach(IMessage oVal in vecItemInfo) {		
			Serializer.SaveMessage( stream, oVal );
		}
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_LvUpDiscountShopInfoToC.Load() - Invalid message identifier" );
			}
		}

		// Cleared before reading so no entries from an earlier Load remain; a zero or negative
		// count leaves the list empty.
		vecItemInfo.Clear();
		int _vecItemInfoLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _vecItemInfoLen; ++i ) {
				_FISHING_LvUpDiscountShopInfo val = new _FISHING_LvUpDiscountShopInfo();
				// Each entry is decoded into a new object, which the list then holds.
				Serializer.LoadMessage( stream, val );
			vecItemInfo.Add(val);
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
