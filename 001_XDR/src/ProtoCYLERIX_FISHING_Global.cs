/*
 * Five friend and social messages. Two friend add and remove messages carry a result code, a
 * result text and a 64-bit member number. A social event message carries counters and a string
 * map. An invite message carries a flag, a ticket count and a map of 64-bit pairs. A friend list
 * message carries a list of entries and a string map. Each type sizes, writes and reads itself on
 * a binary stream, with GetLength, Save and Load going through the same fields in the same order.
 * Collections are written as a 4-byte network-order count followed by their entries, and Load
 * clears each collection before refilling it. The message ID leads the stream unless
 * SetSubMessageFlag(true) was called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR.Translator;


public sealed class CYLERIX_FISHING_Global_HSPFriendAddToC: XDR.IMessage
{
	public const int nMsgID = 70771738;

	public int nResult;
	public string strResult;
	public Int64 llMemberNo;
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_Global_HSPFriendAddToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_Global_HSPFriendAddToC";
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
		// llMemberNo is a 64-bit value, so it goes through the Long helpers rather than the Int
		// helpers used for the result code.
		nLength += Serializer.GetLongLength(llMemberNo);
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
		// The member number is written after the result text, so a reader must consume the
		// variable-length string before it can reach the member number.
		Serializer.SaveLong(stream, llMemberNo);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// A mismatch means the stream holds some other message type. Load throws XDRException
			// before it sets any field.
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_Global_HSPFriendAddToC.Load() - Invalid message identifier");
			}
		}
		nResult = Serializer.LoadInt(stream);	
		strResult = Serializer.LoadString(stream, "utf-8");
		llMemberNo = Serializer.LoadLong(stream);	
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
public sealed class CYLERIX_FISHING_Global_HSPFriendRemoveToC: XDR.IMessage
{
	/// <summary>
	/// This ID is the only difference from the add message, since both share the same field layout.
	/// It is what Load checks to tell the two apart; with the sub-message flag set, the two look
	/// the same on the stream.
	/// </summary>
	public const int nMsgID = 120053258;

	public int nResult;
	public string strResult;
	public Int64 llMemberNo;
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_Global_HSPFriendRemoveToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_Global_HSPFriendRemoveToC";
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
		nLength += Serializer.GetLongLength(llMemberNo);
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
		Serializer.SaveLong(stream, llMemberNo);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_Global_HSPFriendRemoveToC.Load() - Invalid message identifier");
			}
		}
		nResult = Serializer.LoadInt(stream);	
		strResult = Serializer.LoadString(stream, "utf-8");
		llMemberNo = Serializer.LoadLong(stream);	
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
public sealed class CYLERIX_FISHING_Global_SocialEvtToC: XDR.IMessage
{
	public const int nMsgID = 168298586;

	public int nResult;
	public string strResult;
	public int nType;
	public int nSendMessageCount;
	public int nStoryPostCount;
	public Dictionary<string, string> mapExtra = new Dictionary<string, string>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_Global_SocialEvtToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_Global_SocialEvtToC";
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
		nLength += Serializer.GetIntLength(nType);
		nLength += Serializer.GetIntLength(nSendMessageCount);
		nLength += Serializer.GetIntLength(nStoryPostCount);
		// Four bytes for the map count. For a map {"a":"b"}, the entries add the GetStringLength
		// of "a" plus that of "b", both in UTF-8.
		nLength += sizeof( Int32 );
		foreach ( KeyValuePair<string, string> kvp in mapExtra )
		{
			nLength += Serializer.GetStringLength( kvp.Key, "utf-8" );
			nLength += Serializer.GetStringLength( kvp.Value, "utf-8" );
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
		Serializer.SaveInt(stream, nType);
		Serializer.SaveInt(stream, nSendMessageCount);
		Serializer.SaveInt(stream, nStoryPostCount);
		// The map must not change between GetLength and Save, or the reported length no longer
		// matches what is written.
		stream.Write( IPAddress.HostToNetworkOrder( mapExtra.Count ) );
		foreach ( KeyValuePair<string, string> kvp in mapExtra )
		{
			Serializer.SaveString( stream, kvp.Key, "utf-8" );
			Serializer.SaveString( stream, kvp.Value, "utf-8" );
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_Global_SocialEvtToC.Load() - Invalid message identifier");
			}
		}
		nResult = Serializer.LoadInt(stream);	
		strResult = Serializer.LoadString(stream, "utf-8");
		nType = Serializer.LoadInt(stream);
		nSendMessageCount = Serializer.LoadInt(stream);
		nStoryPostCount = Serializer.LoadInt(stream);
		mapExtra.Clear();
		Int32 nMapExtra = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nMapExtra; ++i )
		{
			string key = Serializer.LoadString(stream, "utf-8");
			string value = Serializer.LoadString(stream, "utf-8");
			// A repeated key in the stream makes Dictionary.Add throw ArgumentException, leaving
			// the map with only the entries read before it.
			mapExtra.Add(key, value);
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
public sealed class CYLERIX_FISHING_FriendGameInviteInfoToC: XDR.IMessage
{
	public const int nMsgID = 26981722;

	public bool bCanInviterRegistration;
	public int nRemainTicketCount;
	public Dictionary<Int64, Int64> mapInvitedMember = new Dictionary<Int64, Int64>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_FriendGameInviteInfoToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_FriendGameInviteInfoToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		// The flag comes first and is sized by GetBooleanLength, the counterpart of SaveBoolean
		// and LoadBoolean below.
		nLength += Serializer.GetBooleanLength(bCanInviterRegistration);
		nLength += Serializer.GetIntLength(nRemainTicketCount);
		// Four bytes for the pair count. Each pair adds two GetLongLength values, one for the key
		// and one for the value.
		nLength += sizeof( Int32 );
		foreach ( KeyValuePair<Int64, Int64> kvp in mapInvitedMember )
		{
			nLength += Serializer.GetLongLength( kvp.Key );
			nLength += Serializer.GetLongLength( kvp.Value );
		}
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveBoolean(stream, bCanInviterRegistration);
		Serializer.SaveInt(stream, nRemainTicketCount);
		// Keys and values are both Int64 and are written key first. Load reads them back in the
		// same key-then-value order.
		stream.Write( IPAddress.HostToNetworkOrder( mapInvitedMember.Count ) );
		foreach ( KeyValuePair<Int64, Int64> kvp in mapInvitedMember )
		{
			Serializer.SaveLong( stream, kvp.Key );
			Serializer.SaveLong( stream, kvp.Value );
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_FriendGameInviteInfoToC.Load() - Invalid message identifier");
			}
		}
		bCanInviterRegistration = Serializer.LoadBoolean(stream);
		// nRemainTicketCount follows the flag directly, matching the order in Save.
		nRemainTicketCount = Serializer.LoadInt(stream);
		mapInvitedMember.Clear();
		Int32 nMapInvitedMember = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nMapInvitedMember; ++i )
		{
			Int64 key = Serializer.LoadLong(stream);
			Int64 value = Serializer.LoadLong(stream);
			// Duplicate keys in the stream make Dictionary.Add throw. The flag and the ticket
			// count are already set by then.
			mapInvitedMember.Add(key, value);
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
public sealed class CYLERIX_FISHING_FriendInfoListForGlobalToC: XDR.IMessage
{
	public const int nMsgID = 27874938;

	/// <summary>
	/// Each entry is a nested message whose size and bytes come from Serializer.GetMessageLength
	/// and Serializer.SaveMessage.
	/// </summary>
	public LinkedList<_FISHING_FriendExtraInfoForGlobal> lstFriendExtrInfo = new LinkedList<_FISHING_FriendExtraInfoForGlobal>();
	public Dictionary<string, string> mapExtra = new Dictionary<string, string>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_FriendInfoListForGlobalToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_FriendInfoListForGlobalToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		// Two collections, each with its own 4-byte count: the friend list first, then the map. An
		// empty message therefore still takes eight bytes after the ID.
		nLength += sizeof( Int32 );
		foreach ( XDR.IMessage iMessage in lstFriendExtrInfo )
		{
			nLength += Serializer.GetMessageLength( iMessage );
		}
		nLength += sizeof( Int32 );
		foreach ( KeyValuePair<string, string> kvp in mapExtra )
		{
			nLength += Serializer.GetStringLength( kvp.Key, "utf-8" );
			nLength += Serializer.GetStringLength( kvp.Value, "utf-8" );
		}
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		// The whole list must be written before the map's count, because Load reads the list
		// count, all list entries, and only then the map count.
		stream.Write( IPAddress.HostToNetworkOrder( lstFriendExtrInfo.Count ) );
		foreach ( XDR.IMessage iMessage in lstFriendExtrInfo )
		{
			Serializer.SaveMessage( stream, iMessage );
		}
		stream.Write( IPAddress.HostToNetworkOrder( mapExtra.Count ) );
		foreach ( KeyValuePair<string, string> kvp in mapExtra )
		{
			Serializer.SaveString( stream, kvp.Key, "utf-8" );
			Serializer.SaveString( stream, kvp.Value, "utf-8" );
		}
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_FriendInfoListForGlobalToC.Load() - Invalid message identifier");
			}
		}
		// Reading the list count and entries before the map mirrors Save. Each entry is a fresh
		// object appended with AddLast, which keeps wire order.
		lstFriendExtrInfo.Clear();
		Int32 nlstFriendExtrInfo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nlstFriendExtrInfo; ++i )
		{
			_FISHING_FriendExtraInfoForGlobal _roFISHING_FriendExtraInfoForGlobal = new _FISHING_FriendExtraInfoForGlobal();
			Serializer.LoadMessage( stream, _roFISHING_FriendExtraInfoForGlobal );
			lstFriendExtrInfo.AddLast( _roFISHING_FriendExtraInfoForGlobal );
		}
		// The map is cleared separately. If the list part throws, the map keeps whatever a
		// previous Load left in it.
		mapExtra.Clear();
		Int32 nMapExtra = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nMapExtra; ++i )
		{
			string key = Serializer.LoadString(stream, "utf-8");
			string value = Serializer.LoadString(stream, "utf-8");
			mapExtra.Add(key, value);
		}
	}
	
	/// <summary>
	/// Must be set to the same value on the writing and the reading side. A mismatch shifts every
	/// field by the size of the ID.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}
