/*
 * Wraps a single int field, nPartsBagSize, in the same framing the other messages use. Save writes
 * an optional big-endian identifier and then the value, and Load checks that identifier before
 * reading the value. GetLength sums the same two parts under the same flag.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_PartsBagInfo : IMessage
{
	public const int nMsgID = 17480234;
	private bool bSubMessageFlag;
	public int nPartsBagSize;
	public _FISHING_PartsBagInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_PartsBagInfo";
	}
	public override int GetLength()
	{
		int nLength = 0;
		// Counts the header only when Save would write it, so that the reported length matches the
		// output.
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(nPartsBagSize);
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt( stream, nPartsBagSize );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong identifier throws before nPartsBagSize is touched, leaving its previous
			// value in place.
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_PartsBagInfo.Load() - Invalid message identifier");
		}
		nPartsBagSize = Serializer.LoadInt( stream );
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
