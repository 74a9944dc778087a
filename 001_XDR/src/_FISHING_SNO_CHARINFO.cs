/*
 * Pairs a long with an int and converts them to and from a binary stream. The format is an
 * optional big-endian identifier, then llSno, then nCharIdx. GetLength, Save and Load all follow
 * that order. Elements of _FISHING_DEVICEID_CREATED_SNOCHARINFO's list are created and loaded as
 * this type.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_SNO_CHARINFO : IMessage
{
	public const int nMsgID = 9396394;
	private bool bSubMessageFlag;
	public long llSno;
	public int nCharIdx;
	public _FISHING_SNO_CHARINFO()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_SNO_CHARINFO";
	}
	public override int GetLength()
	{
		int nLength = 0;
		// The header is counted only in standalone mode, which mirrors Save.
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(llSno);
		nLength += Serializer.GetIntLength(nCharIdx);
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// The long is written before the int, and Load reads them back in the same order.
		Serializer.SaveLong( stream, llSno );
		Serializer.SaveInt( stream, nCharIdx );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched identifier throws before either field is assigned.
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_SNO_CHARINFO.Load() - Invalid message identifier");
		}
		llSno = Serializer.LoadLong( stream );
		nCharIdx = Serializer.LoadInt( stream );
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
