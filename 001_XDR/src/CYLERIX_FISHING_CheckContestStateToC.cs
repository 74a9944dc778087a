/*
 * Encodes and decodes a single bOpen flag, preceded by a big-endian message ID unless the
 * sub-message flag is set; GetLength, Save and Load walk the fields in the same order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//---CYLERIX_FISHING_CheckContestStateToC---
public sealed class CYLERIX_FISHING_CheckContestStateToC : IMessage {
	public const int nMsgID = 225551034;
	private bool bSubMessageFlag;
	
	public bool bOpen;
	
	public CYLERIX_FISHING_CheckContestStateToC() {
		bSubMessageFlag = false;
	}

	#region IMessage Members

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_FISHING_CheckContestStateToC";
	}

	public override int GetLength() {
		int nLen = 0;		
		if( !bSubMessageFlag ) {
			nLen += Serializer.GetIntLength( nMsgID );
		}

		nLen += Serializer.GetBooleanLength(bOpen);
		
		return nLen;
	}

	public override void Save( BinaryWriter stream ) {
		if( !bSubMessageFlag ) {
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveBoolean(stream, bOpen);
	}

	public override void Load( BinaryReader stream ) {
		if( !bSubMessageFlag ) {
			int id = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// A mismatched ID throws XDRException after its four bytes have already been read from
			// the stream, and bOpen keeps its previous value.
			if( id != nMsgID ) {
				throw new XDRException( "CYLERIX_FISHING_CheckContestStateToC.Load() - Invalid message identifier" );
			}
		}

		bOpen = Serializer.LoadBoolean(stream);
	}
	
	/// <summary>
	/// Set this before calling GetLength, Save or Load, and keep it the same for all three, or the
	/// ID bytes will be counted, written and expected inconsistently.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag ) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	#endregion
}
