/*
 * Holds one record of nine fields and converts it to and from a binary stream. The fields are a
 * mix of int, long, float and one uint. GetLength, Save and Load list them in one fixed order.
 * That order is the wire format, so adding or moving a field means editing all three methods
 * together. The usual optional identifier header comes first and is checked on load.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_RANK_EXTRA_DEFAULTDTA : IMessage
{
	public const int nMsgID = 210965994;
	private bool bSubMessageFlag;
	public int nProfileFishType;
	public long llProfileFishSeq;
	public float fFishSize;
	/// <summary>
	/// This is the only unsigned field, so it goes through the UInt helpers rather than the Int
	/// ones; mixing the two would change how the value is encoded.
	/// </summary>
	public uint nLv;
	public long llLastLoginTime;
	public int nOneDayFishType;
	public int nFishAddValueRatio;
	public int nOnedayId;
	public long llProfileAquariumItemSeq;
	public _FISHING_RANK_EXTRA_DEFAULTDTA()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_RANK_EXTRA_DEFAULTDTA";
	}
	public override int GetLength()
	{
		int nLength = 0;
		// Each term corresponds to one Save call below, which keeps the declared length equal to
		// the bytes written.
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(nProfileFishType);
		nLength += Serializer.GetLongLength(llProfileFishSeq);
		nLength += Serializer.GetFloatLength(fFishSize);
		// Must use GetUIntLength to match the SaveUInt call for the same field.
		nLength += Serializer.GetUIntLength(nLv);
		nLength += Serializer.GetLongLength(llLastLoginTime);
		nLength += Serializer.GetIntLength(nOneDayFishType);
		nLength += Serializer.GetIntLength(nFishAddValueRatio);
		nLength += Serializer.GetIntLength(nOnedayId);
		nLength += Serializer.GetLongLength(llProfileAquariumItemSeq);
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt( stream, nProfileFishType );
		Serializer.SaveLong( stream, llProfileFishSeq );
		Serializer.SaveFloat( stream, fFishSize );
		// Written fourth, after fFishSize. Load reads nLv in the same position, so the position
		// must not drift.
		Serializer.SaveUInt( stream, nLv );
		Serializer.SaveLong( stream, llLastLoginTime );
		Serializer.SaveInt( stream, nOneDayFishType );
		Serializer.SaveInt( stream, nFishAddValueRatio );
		Serializer.SaveInt( stream, nOnedayId );
		Serializer.SaveLong( stream, llProfileAquariumItemSeq );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The identifier check happens only in standalone mode. Embedded copies skip straight
			// to the fields.
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_RANK_EXTRA_DEFAULTDTA.Load() - Invalid message identifier");
		}
		nProfileFishType = Serializer.LoadInt( stream );
		llProfileFishSeq = Serializer.LoadLong( stream );
		fFishSize = Serializer.LoadFloat( stream );
		// LoadUInt mirrors SaveUInt; reading this slot with LoadInt would mismatch the written
		// type.
		nLv = Serializer.LoadUInt( stream );
		llLastLoginTime = Serializer.LoadLong( stream );
		nOneDayFishType = Serializer.LoadInt( stream );
		nFishAddValueRatio = Serializer.LoadInt( stream );
		nOnedayId = Serializer.LoadInt( stream );
		// The last field read must be the last field written, or trailing bytes are left unread
		// for whatever follows in the stream.
		llProfileAquariumItemSeq = Serializer.LoadLong( stream );
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};
