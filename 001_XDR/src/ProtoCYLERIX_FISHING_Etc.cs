/*
 * Two messages that convert between fields and a binary stream: one carries only an event type,
 * the other carries four permit counts and a string-to-string map. In each, GetLength totals the
 * same fields Save writes, in the same order, and Load reads them back in that order, so the three
 * methods must change together. Unless the sub-message flag is set, Save first writes the message
 * ID in network byte order, and Load throws XDRException when the first integer on the stream
 * differs from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR.Translator;


public sealed class CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC: XDR.IMessage
{
	public const int nMsgID = 23069930;

	public int nEvtType;
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetIntLength(nEvtType);
		return nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the ID in big-endian order. Load undoes this with
			// NetworkToHostOrder before comparing the value with nMsgID.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt(stream, nEvtType);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		// The flag must match the one Save used. Otherwise Load either reads the first field as
		// the ID or reads the ID as the first field.
		if(!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if(nMessageID != nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC.Load() - Invalid message identifier");
			}
		}
		nEvtType = Serializer.LoadInt(stream);
	}
	
	/// <summary>
	/// Set this before GetLength, Save or Load. A value of true drops the message ID from all
	/// three.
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
public sealed class CYLERIX_FISHING_MailExtraInfoToC: XDR.IMessage
{
	public const int nMsgID = 109309594;

	public int nDailySendPermit;
	public int nRemainSendPermit;
	public int nDailyRecvPermit;
	public int nRemainRecvPermit;
	public Dictionary<string, string> mapExtra = new Dictionary<string, string>();
	
	private bool bSubMessageFlag;	
	
	public CYLERIX_FISHING_MailExtraInfoToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "CYLERIX_FISHING_MailExtraInfoToC";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		nLength += Serializer.GetIntLength(nDailySendPermit);
		nLength += Serializer.GetIntLength(nRemainSendPermit);
		nLength += Serializer.GetIntLength(nDailyRecvPermit);
		nLength += Serializer.GetIntLength(nRemainRecvPermit);
		// Four bytes for the map's entry count. Each entry then adds the lengths of its key and
		// value strings, both in UTF-8.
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
		Serializer.SaveInt(stream, nDailySendPermit);
		Serializer.SaveInt(stream, nRemainSendPermit);
		Serializer.SaveInt(stream, nDailyRecvPermit);
		Serializer.SaveInt(stream, nRemainRecvPermit);
		// Entries go out in the dictionary's enumeration order, key first and then value. Load
		// adds them back to a dictionary, so it does not depend on that order.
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
				throw new XDR.XDRException("CYLERIX_FISHING_MailExtraInfoToC.Load() - Invalid message identifier");
			}
		}
		nDailySendPermit = Serializer.LoadInt(stream);
		nRemainSendPermit = Serializer.LoadInt(stream);
		nDailyRecvPermit = Serializer.LoadInt(stream);
		nRemainRecvPermit = Serializer.LoadInt(stream);
		mapExtra.Clear();
		Int32 nMapExtra = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( Int32 i = 0; i < nMapExtra; ++i )
		{
			string key = Serializer.LoadString(stream, "utf-8");
			string value = Serializer.LoadString(stream, "utf-8");
			// Dictionary.Add throws ArgumentException if the stream repeats a key. Load then stops
			// partway, with the permit counts and the earlier entries already set.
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
