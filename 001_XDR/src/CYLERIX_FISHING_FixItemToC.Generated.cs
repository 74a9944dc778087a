/*
 * Carries the reply to an item operation: a result code and text, a list of _FISHING_ITEM entries,
 * a means value and two money balances. On the wire the item list comes right after the result
 * text, not after the money fields as the declarations might suggest, and GetLength, Save and Load
 * all follow that order. Any reordering must be made in all three methods at once, or a reader
 * will take list bytes for money values.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_FixItemToC : IMessage
{
	public const int nMsgID = 250315962;
	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public int nMeans;
	public long llGameMoney;
	public long llCashMoney;
	
	public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();
	
	public CYLERIX_FISHING_FixItemToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_FixItemToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nResult);
		
		length += Serializer.GetStringLength(strResult, "utf-8");
		
		// The item list is counted here, between the result text and nMeans, because that is where
		// Save writes it.
		length += 4;
		foreach (IMessage message in lstItemList)
			length += Serializer.GetMessageLength(message);
		
		length += Serializer.GetIntLength(nMeans);
		
		length += Serializer.GetLongLength(llGameMoney);
		
		length += Serializer.GetLongLength(llCashMoney);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nResult);
		
		Serializer.SaveString(stream, strResult, "utf-8");
		
		stream.Write(IPAddress.HostToNetworkOrder((int) lstItemList.Count));
		foreach (IMessage message in lstItemList)
			Serializer.SaveMessage(stream, message);
		
		Serializer.SaveInt(stream, nMeans);
		
		Serializer.SaveLong(stream, llGameMoney);
		
		Serializer.SaveLong(stream, llCashMoney);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_FixItemToC.Load() - Invalid message identifier"));
		}
		
		nResult = Serializer.LoadInt(stream);
		
		strResult = Serializer.LoadString(stream, "utf-8");
		
		lstItemList.Clear();
		// The count is converted from big-endian before use. A count of 2 loads two new entries in
		// sequence, and nMeans is then read from the bytes that follow.
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			_FISHING_ITEM message = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, message);
			lstItemList.AddLast(message);
		}
		
		nMeans = Serializer.LoadInt(stream);
		
		llGameMoney = Serializer.LoadLong(stream);
		
		llCashMoney = Serializer.LoadLong(stream);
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
