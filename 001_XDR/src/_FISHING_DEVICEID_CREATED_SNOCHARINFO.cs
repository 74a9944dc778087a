/*
 * Carries a list of _FISHING_SNO_CHARINFO records and converts it to and from a binary stream. The
 * layout is an optional four-byte identifier, a big-endian element count, and then each element
 * through the Serializer message helpers. GetLength, Save and Load follow that same order. Load
 * empties the list before filling it, so the list order on the wire is kept.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_DEVICEID_CREATED_SNOCHARINFO : IMessage
{
	public const int nMsgID = 141699546;
	private bool bSubMessageFlag;
	public List<_FISHING_SNO_CHARINFO > vecSnoChar = new List<_FISHING_SNO_CHARINFO>();
	public _FISHING_DEVICEID_CREATED_SNOCHARINFO()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_DEVICEID_CREATED_SNOCHARINFO";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		// Four bytes for the element count. With three elements, Save writes the count 3 and then
		// three nested records.
		nLength += sizeof(int);
		foreach( IMessage message in vecSnoChar )
		{
			nLength += Serializer.GetMessageLength(message);
		}
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// The count is written big-endian so that Load's NetworkToHostOrder restores it.
		stream.Write(IPAddress.HostToNetworkOrder(vecSnoChar.Count));
		foreach( IMessage message in vecSnoChar )
		{
			Serializer.SaveMessage( stream, message );
		}
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_DEVICEID_CREATED_SNOCHARINFO.Load() - Invalid message identifier");
		}
		// The list is cleared so a reused instance reflects only the stream just read.
		vecSnoChar.Clear();
		// A zero or negative count leaves the list empty, because the loop body never runs.
		int nVectorSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int nx = 0; nx < nVectorSize; nx++)
		{
			// Each element gets a fresh instance, so loaded elements never share state.
			_FISHING_SNO_CHARINFO objValue = new _FISHING_SNO_CHARINFO();
			Serializer.LoadMessage( stream, objValue );
			vecSnoChar.Add(objValue);
		}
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
