/*
 * Defines one record of six numeric fields that converts to and from a binary stream. GetLength,
 * Save and Load walk the fields in the same order, so each must change with the others. The
 * private flag is shared by all three: when it is false, a four-byte message identifier comes
 * before the fields. Save writes that identifier big-endian, and Load reads it and checks it
 * against nMsgID.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_AQUARIUM_INFO : IMessage
{
	public const int nMsgID = 142136602;
	/// <summary>
	/// When false, the record stands alone and carries its identifier header. When true, the header
	/// is left out on both write and read, so writer and reader must agree on the flag.
	/// </summary>
	private bool bSubMessageFlag;
	public long llAqauriumItemSeq;
	public long llLastUpdatedDateTime;
	public double dStackedValue;
	public int nDelay;
	public float fProduceValue;
	public _FISHING_AQUARIUM_INFO()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_AQUARIUM_INFO";
	}
	public override int GetLength()
	{
		int nLength = 0;
		// Uses the same flag test as Save, so the computed length matches the bytes actually
		// written.
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(llAqauriumItemSeq);
		nLength += Serializer.GetLongLength(llLastUpdatedDateTime);
		nLength += Serializer.GetDoubleLength(dStackedValue);
		nLength += Serializer.GetIntLength(nDelay);
		nLength += Serializer.GetFloatLength(fProduceValue);
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// Load reads these five fields back in this exact order; reordering here without Load
		// breaks decoding.
		Serializer.SaveLong( stream, llAqauriumItemSeq );
		Serializer.SaveLong( stream, llLastUpdatedDateTime );
		Serializer.SaveDouble( stream, dStackedValue );
		Serializer.SaveInt( stream, nDelay );
		Serializer.SaveFloat( stream, fProduceValue );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// By this point four bytes are already consumed, so a mismatch aborts before any field
			// is overwritten.
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_AQUARIUM_INFO.Load() - Invalid message identifier");
		}
		llAqauriumItemSeq = Serializer.LoadLong( stream );
		llLastUpdatedDateTime = Serializer.LoadLong( stream );
		dStackedValue = Serializer.LoadDouble( stream );
		nDelay = Serializer.LoadInt( stream );
		fProduceValue = Serializer.LoadFloat( stream );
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
