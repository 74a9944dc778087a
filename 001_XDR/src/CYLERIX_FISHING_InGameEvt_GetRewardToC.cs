/*
 * Holds a result code, a result text, an event type and a list of _FISHING_ITEM entries, and
 * converts them to and from a binary stream. GetLength, Save and Load go through the same fields
 * in the same order, so the size GetLength reports matches what Save writes, and Load reads back
 * what Save wrote. The bSubMessageFlag field, set through SetSubMessageFlag, decides whether the
 * leading message ID is part of all three methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR.Translator;


public sealed class CYLERIX_FISHING_InGameEvt_GetRewardToC: XDR.IMessage
{
	public const int nMsgID = 251776762;

	public int nResult;
	public string strResult;
	public int nEvtType;
	public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_InGameEvt_GetRewardToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_InGameEvt_GetRewardToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += Serializer.GetIntLength(nEvtType);
		// Four bytes for the item count that Save writes before the items. It is counted even when
		// the list is empty.
		nLength += sizeof( Int32 );
		foreach ( XDR.IMessage iMessage in lstItemList )
		{
			nLength += Serializer.GetMessageLength( iMessage );
		}
		
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		Serializer.SaveInt(stream, nEvtType);
		stream.Write( IPAddress.HostToNetworkOrder( lstItemList.Count ) );
		foreach ( XDR.IMessage iMessage in lstItemList )
		{
			Serializer.SaveMessage( stream, iMessage );
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_InGameEvt_GetRewardToC.Load() - Invalid message identifier");
			}
		}
		nResult = Serializer.LoadInt(stream);	
		strResult = Serializer.LoadString(stream, "utf-8");
		nEvtType = Serializer.LoadInt(stream);
		// Clearing first keeps items from an earlier Load out of a reused instance. A count of
		// zero or less leaves the list empty.
		lstItemList.Clear();
		Int32 nLstItemList = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nLstItemList; ++i )
		{
			_FISHING_ITEM _roFISHING_ITEM = new _FISHING_ITEM();
			Serializer.LoadMessage( stream, _roFISHING_ITEM );
			lstItemList.AddLast( _roFISHING_ITEM );
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}
