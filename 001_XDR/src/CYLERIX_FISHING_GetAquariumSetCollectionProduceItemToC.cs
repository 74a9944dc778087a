/*
 * Encodes a reply made of a result code and text, an item sequence number, nMastId, a linked list
 * of reward items, a reward item id and count, and two money totals. After an optional big-endian
 * message ID, the fields go out in declaration order. The reward list is written as a 4-byte
 * big-endian count followed by each _FISHING_ITEM through Serializer.SaveMessage. Load reads the
 * same sequence, so every field after the list depends on its count being right. The class is also
 * the element type of vecInfo in CYLERIX_FISHING_GetAquariumSetProduceAllToC.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC---
public sealed class CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC : IMessage {
	public const int nMsgID = 205959914;
	private bool bSubMessageFlag;
	
	public int nResult;
	public string strResult;
	public long llItemSeq;
	public int nMastId;
	/// <summary>
	/// A LinkedList rather than a List; Load appends each decoded item with AddLast, so the
	/// received order is kept.
	/// </summary>
	public LinkedList<_FISHING_ITEM> lstRewardItemList = new LinkedList<_FISHING_ITEM>();
	public long llRewardItemId;
	public int nRewardItemCount;
	public long llGameMoney;
	public long llCashMoney;
	
	public CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nResult);
		nLen += Serializer.GetStringLength( strResult, "utf-8");
		nLen += Serializer.GetLongLength(llItemSeq);
		nLen += Serializer.GetIntLength(nMastId);
		// Four bytes for the count that Save writes with BinaryWriter.Write(int), before the
		// per-item lengths; an empty list adds only these four bytes.
		nLen += 4; // lstRewardItemList.Count
		foreach(IMessage oVal in lstRewardItemList) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		nLen += Serializer.GetLongLength(llRewardItemId);
		nLen += Serializer.GetIntLength(nRewardItemCount);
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
		Serializer.SaveLong(stream, llItemSeq);
		Serializer.SaveInt(stream, nMastId);
		stream.Write( IPAddress.HostToNetworkOrder( lstRewardItemList.Count ) );
		foreach(IMessage oVal in lstRewardItemList) {		
			Serializer.SaveMessage( stream, oVal );
		}
		Serializer.SaveLong(stream, llRewardItemId);
		Serializer.SaveInt(stream, nRewardItemCount);
		Serializer.SaveLong(stream, llGameMoney);
		Serializer.SaveLong(stream, llCashMoney);
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC.Load() - Invalid message identifier" );
			}
		}

		// Fields carry no tags, so they must be read in exactly the order Save wrote them; one
		// misplaced read shifts every later value.
		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		llItemSeq = Serializer.LoadLong(stream);
		nMastId = Serializer.LoadInt(stream);
		lstRewardItemList.Clear();
		int _lstRewardItemListLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _lstRewardItemListLen; ++i ) {
				_FISHING_ITEM val = new _FISHING_ITEM();
				Serializer.LoadMessage( stream, val );
			// Each item is decoded into a fresh _FISHING_ITEM before being linked in, so list
			// entries never share an object.
			lstRewardItemList.AddLast(val);			
		}
		// These four scalars follow the list, so they are reached only after every reward item has
		// been decoded.
		llRewardItemId = Serializer.LoadLong(stream);
		nRewardItemCount = Serializer.LoadInt(stream);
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
