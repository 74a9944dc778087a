/*
 * Serializes a batch reply: a result code and text, a list of
 * CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC messages, a list of
 * CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC messages, and then game and cash money
 * totals. Each list is written as a 4-byte big-endian count followed by its elements through
 * Serializer.SaveMessage. Load rebuilds both lists in that order, creating a new element for each
 * entry. GetLength mirrors Save piece by piece and must stay in step with it.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_GetAquariumSetProduceAllToC---
public sealed class CYLERIX_FISHING_GetAquariumSetProduceAllToC : IMessage {
	public const int nMsgID = 26574586;
	private bool bSubMessageFlag;
	
	public int nResult;
	public string strResult;
	/// <summary>
	/// Its elements are complete message objects, measured, written and read only through the
	/// Serializer message helpers.
	/// </summary>
	public List<CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC> vecInfo = new List<CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC>();
	public List<CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC> vecRefreshInfo = new List<CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC>();
	public long llGameMoney;
	public long llCashMoney;
	
	public CYLERIX_FISHING_GetAquariumSetProduceAllToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_GetAquariumSetProduceAllToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nResult);
		nLen += Serializer.GetStringLength( strResult, "utf-8");
		// Each list adds a fixed four bytes for its Int32 count, plus the measured length of every
		// element.
		nLen += 4; // vecInfo.Count
		foreach(IMessage oVal in vecInfo) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		nLen += 4; // vecRefreshInfo.Count
		foreach(IMessage oVal in vecRefreshInfo) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		nLen += Serializer.GetLongLength(llGameMoney);
		nLen += Serializer.GetLongLength(llCashMoney);
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		stream.Write( IPAddress.HostToNetworkOrder( vecInfo.Count ) );
		foreach(IMessage oVal in vecInfo) {		
			Serializer.SaveMessage( stream, oVal );
		}
		// The second count follows right after the last element of vecInfo with no separator, so
		// the two lists are told apart only by their counts.
		stream.Write( IPAddress.HostToNetworkOrder( vecRefreshInfo.Count ) );
		foreach(IMessage oVal in vecRefreshInfo) {		
			Serializer.SaveMessage( stream, oVal );
		}
		Serializer.SaveLong(stream, llGameMoney);
		Serializer.SaveLong(stream, llCashMoney);
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_GetAquariumSetProduceAllToC.Load() - Invalid message identifier" );
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		// Each list is cleared just before its count is read, so a reused instance holds only what
		// this stream carried.
		vecInfo.Clear();
		int _vecInfoLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _vecInfoLen; ++i ) {
				// A new element is built for every entry, because the list keeps each reference it
				// is given.
				CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC val = new CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC();
				Serializer.LoadMessage( stream, val );
			vecInfo.Add(val);
		}
		vecRefreshInfo.Clear();
		int _vecRefreshInfoLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _vecRefreshInfoLen; ++i ) {
				CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC val = new CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC();
				Serializer.LoadMessage( stream, val );
			vecRefreshInfo.Add(val);
		}
		// The two money totals are read only after both lists, matching their place at the end of
		// Save.
		llGameMoney = Serializer.LoadLong(stream);
		llCashMoney = Serializer.LoadLong(stream);
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	#endregion
}
