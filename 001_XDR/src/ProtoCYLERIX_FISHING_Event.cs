/*
 * Three messages: an event list with a version number, a list of per-user event records, and a
 * completion notice with a type, a depth and a text. Each one can size, write and read itself on a
 * binary stream. The two list messages write a 4-byte count in network byte order and then each
 * element through Serializer.SaveMessage. They read back by creating a fresh element for each
 * counted entry and filling it with Serializer.LoadMessage. The field order in GetLength, Save and
 * Load is the wire format, so any added field must go into all three methods at the same position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR.Translator;


public sealed class CYLERIX_FISHING_EventMastToC: XDR.IMessage
{
	public const int nMsgID = 94403834;

	public int nVersion;
	public List<_FISHING_EventInfo> vecEvent = new List<_FISHING_EventInfo>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_EventMastToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_EventMastToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetIntLength(nVersion);
		// Four bytes for the event count, then each element's own length from
		// Serializer.GetMessageLength. With two events, the total is the ID, the version, 4, and
		// both element lengths.
		nLength += sizeof( Int32 );
		foreach ( XDR.IMessage iMessage in vecEvent )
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
		Serializer.SaveInt(stream, nVersion);
		// The count goes first so that Load knows how many elements to read. An empty list writes
		// only these four bytes.
		stream.Write( IPAddress.HostToNetworkOrder( vecEvent.Count ) );
		foreach ( XDR.IMessage iMessage in vecEvent )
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
				throw new XDR.XDRException("CYLERIX_FISHING_EventMastToC.Load() - Invalid message identifier");
			}
		}
		nVersion = Serializer.LoadInt(stream);
		// Clearing first means a reused instance ends up with only the events from this stream, in
		// wire order. A count of zero or less reads nothing further.
		vecEvent.Clear();
		Int32 nVecEvent = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nVecEvent; ++i )
		{
			// A new element is created each time, so the list never holds two references to one
			// object.
			_FISHING_EventInfo _roFISHING_EventInfo = new _FISHING_EventInfo();
			Serializer.LoadMessage( stream, _roFISHING_EventInfo );
			vecEvent.Add( _roFISHING_EventInfo );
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
public sealed class CYLERIX_FISHING_EventUserInfoToC: XDR.IMessage
{
	public const int nMsgID = 168320378;

	public List<_FISHING_EventUserInfo> vecEventUserInfo = new List<_FISHING_EventUserInfo>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_EventUserInfoToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_EventUserInfoToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		// Only the count and the elements follow the ID, so an empty list still takes four bytes.
		nLength += sizeof( Int32 );
		foreach ( XDR.IMessage iMessage in vecEventUserInfo )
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
		stream.Write( IPAddress.HostToNetworkOrder( vecEventUserInfo.Count ) );
		foreach ( XDR.IMessage iMessage in vecEventUserInfo )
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
				throw new XDR.XDRException("CYLERIX_FISHING_EventUserInfoToC.Load() - Invalid message identifier");
			}
		}
		// Same pattern as the event list: clear, read the count, then load that many
		// _FISHING_EventUserInfo entries in order.
		vecEventUserInfo.Clear();
		Int32 nVecEventUserInfo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nVecEventUserInfo; ++i )
		{
			_FISHING_EventUserInfo _roFISHING_EventUserInfo = new _FISHING_EventUserInfo();
			Serializer.LoadMessage( stream, _roFISHING_EventUserInfo );
			vecEventUserInfo.Add( _roFISHING_EventUserInfo );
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
public sealed class CYLERIX_FISHING_EventCompleteToC: XDR.IMessage
{
	public const int nMsgID = 108730634;

	public int nType;
	public int nDepth;
	public string strMessage;
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_EventCompleteToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_EventCompleteToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetIntLength(nType);
		nLength += Serializer.GetIntLength(nDepth);
		// strMessage is sized as UTF-8, the same encoding that Save and Load pass for it.
		nLength += Serializer.GetStringLength(strMessage, "utf-8");
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt(stream, nType);
		Serializer.SaveInt(stream, nDepth);
		Serializer.SaveString(stream, strMessage, "utf-8");
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_EventCompleteToC.Load() - Invalid message identifier");
			}
		}
		// nType, nDepth and strMessage are read in the order Save wrote them. Swapping two of
		// these lines would shift every later field.
		nType = Serializer.LoadInt(stream);
		nDepth = Serializer.LoadInt(stream);
		strMessage = Serializer.LoadString(stream, "utf-8");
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
