/*
 * Carries only a result code and a UTF-8 result string, after a big-endian message ID unless the
 * sub-message flag is set. Load checks the ID and reads the fields back in the same order, and
 * GetLength adds up the same parts.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//---CYLERIX_FISHING_LvUpDiscountShopCloseToC---
public sealed class CYLERIX_FISHING_LvUpDiscountShopCloseToC : IMessage {
	public const int nMsgID = 104115002;
	private bool bSubMessageFlag;
	
	public int nResult;
	public string strResult;
	
	public CYLERIX_FISHING_LvUpDiscountShopCloseToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_LvUpDiscountShopCloseToC";
	}

	/// <summary>
	/// The ID is counted only when the flag is false, which is the same condition Save uses to
	/// write it.
	/// </summary>
	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetIntLength(nResult);
		nLen += Serializer.GetStringLength( strResult, "utf-8");
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// Any other ID throws XDRException before the result fields are read, so they keep
			// their previous values.
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_LvUpDiscountShopCloseToC.Load() - Invalid message identifier" );
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
	}
	
	/// <summary>
	/// Set this before measuring, saving or loading, since each of those checks it to decide
	/// whether the ID is present.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag ) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	#endregion
}
