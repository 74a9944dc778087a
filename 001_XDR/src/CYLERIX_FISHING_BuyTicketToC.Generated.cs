/*
 * Carries the reply to a ticket purchase as a binary record: a result code and text, a ticket
 * type, two money balances, a duration in seconds and a button state. GetLength, Save and Load go
 * through the same sequence of fields in the same order, so a field added to one must be added to
 * the other two at the same position. The identifier header is present only while the sub-message
 * flag is false, and the reader must hold the same flag as the writer.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_BuyTicketToC : IMessage
{
	public const int nMsgID = 224439658;
	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public int nTicketType;
	public long llGameMoney;
	public long llCashMoney;
	public long llDurationSec;
	public int nTicketButtonState;
	
	public CYLERIX_FISHING_BuyTicketToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_BuyTicketToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		// Counts the identifier only when Save will actually write it, keeping the total equal to
		// the bytes Save produces.
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nResult);
		
		length += Serializer.GetStringLength(strResult, "utf-8");
		
		length += Serializer.GetIntLength(nTicketType);
		
		length += Serializer.GetLongLength(llGameMoney);
		
		length += Serializer.GetLongLength(llCashMoney);
		
		length += Serializer.GetLongLength(llDurationSec);
		
		length += Serializer.GetIntLength(nTicketButtonState);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nResult);
		
		Serializer.SaveString(stream, strResult, "utf-8");
		
		Serializer.SaveInt(stream, nTicketType);
		
		Serializer.SaveLong(stream, llGameMoney);
		
		Serializer.SaveLong(stream, llCashMoney);
		
		Serializer.SaveLong(stream, llDurationSec);
		
		Serializer.SaveInt(stream, nTicketButtonState);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The identifier is read and checked first, so a mismatch throws before any field of
			// this object is overwritten.
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_BuyTicketToC.Load() - Invalid message identifier"));
		}
		
		nResult = Serializer.LoadInt(stream);
		
		strResult = Serializer.LoadString(stream, "utf-8");
		
		nTicketType = Serializer.LoadInt(stream);
		
		llGameMoney = Serializer.LoadLong(stream);
		
		llCashMoney = Serializer.LoadLong(stream);
		
		llDurationSec = Serializer.LoadLong(stream);
		
		nTicketButtonState = Serializer.LoadInt(stream);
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
