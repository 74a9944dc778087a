/*
 * Serializes nVersion and a list of _FISHING_AchieveMastInfo entries to and from a binary stream,
 * and reports the encoded size. Save writes an optional big-endian message ID, then nVersion, then
 * a 4-byte big-endian count followed by each entry through Serializer.SaveMessage. Load reads back
 * in the same order, and GetLength adds up the same pieces, so all three must change together. The
 * sub-message flag drops the leading ID from all three when it is set.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


//---CYLERIX_FISHING_AchieveMastToC---
public sealed class CYLERIX_FISHING_AchieveMastToC : IMessage {
	public const int nMsgID = 98453514;
	/// <summary>
	/// When true, the message ID is neither counted, written nor read. It starts false, so a new
	/// message carries its ID until the flag is changed.
	/// </summary>
	private bool bSubMessageFlag;
	
	public int nVersion;
	public List<_FISHING_AchieveMastInfo> vecInfo = new List<_FISHING_AchieveMastInfo>();
	
	public CYLERIX_FISHING_AchieveMastToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_AchieveMastToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nVersion);
		// Four bytes for the count, matching the Int32 that Save writes directly with
		// BinaryWriter.Write.
		nLen += 4; // vecInfo.Count
		foreach(IMessage oVal in vecInfo) {		
			nLen += Serializer.GetMessageLength( oVal );
		}
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nVersion);
		stream.Write( IPAddress.HostToNetworkOrder( vecInfo.Count ) );
		foreach(IMessage oVal in vecInfo) {		
			Serializer.SaveMessage( stream, oVal );
		}
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_AchieveMastToC.Load() - Invalid message identifier" );
			}
		}

		nVersion = Serializer.LoadInt(stream);
		// Clearing first makes Load replace, not append to, entries left from earlier use; a zero
		// or negative count leaves the list empty.
		vecInfo.Clear();
		int _vecInfoLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < _vecInfoLen; ++i ) {
				_FISHING_AchieveMastInfo val = new _FISHING_AchieveMastInfo();
				Serializer.LoadMessage( stream, val );
			vecInfo.Add(val);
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
