/*
 * Carries an int result code, a UTF-8 result string and one nested _FISHING_ITEM, after an
 * optional big-endian message ID. GetLength, Save and Load handle the fields in the same order:
 * nResult, strResult, then item through the Serializer message helpers.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//---CYLERIX_FISHING_EnhancingFailedConfirmToC---
public sealed class CYLERIX_FISHING_EnhancingFailedConfirmToC : IMessage {
	public const int nMsgID = 120115738;
	private bool bSubMessageFlag;
	
	public int nResult;
	public string strResult;
	/// <summary>
	/// Created up front so that Load can fill it in place with Serializer.LoadMessage, and so that
	/// GetLength and Save have an object to measure and write when no other item has been assigned.
	/// </summary>
	public _FISHING_ITEM item = new _FISHING_ITEM();
	
	public CYLERIX_FISHING_EnhancingFailedConfirmToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_EnhancingFailedConfirmToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nResult);
		// The length uses the same utf-8 encoding as Save, since non-ASCII characters take more
		// than one byte and the byte count can differ from the character count.
		nLen += Serializer.GetStringLength( strResult, "utf-8");
		nLen += Serializer.GetMessageLength( item );
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		Serializer.SaveMessage( stream, item );
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_EnhancingFailedConfirmToC.Load() - Invalid message identifier" );
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		Serializer.LoadMessage( stream, item );
	}
	
	/// <summary>
	/// Must match between GetLength, Save and Load, because all three test it to decide whether the
	/// ID is present.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag ) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	#endregion
}
