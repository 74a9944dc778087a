/*
 * Wraps CYLERIX_FISHING_Data records in a single message with an optional identifier header. Load
 * checks the header, clears the list and rebuilds it from the count, creating a new record for
 * each entry.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

/// <summary>
/// A list of CYLERIX_FISHING_Data records, written as a count followed by each record.
/// </summary>
public sealed class CYLERIX_FISHING_MastDataListToC : IMessage
{
	public const int nMsgID = 181099610;
	private bool bSubMessageFlag;
	
	public LinkedList<CYLERIX_FISHING_Data> listData = new LinkedList<CYLERIX_FISHING_Data>();
	
	public CYLERIX_FISHING_MastDataListToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_MastDataListToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		// Four bytes for the count Save writes; the rest of the size is the sum that each record
		// reports through Serializer.GetMessageLength.
		length += 4;
		foreach (IMessage message in listData)
			length += Serializer.GetMessageLength(message);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		stream.Write(IPAddress.HostToNetworkOrder((int) listData.Count));
		foreach (IMessage message in listData)
			Serializer.SaveMessage(stream, message);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_MastDataListToC.Load() - Invalid message identifier"));
		}
		
		listData.Clear();
		// The count is converted from big-endian. A count of 2 adds two new records in stream
		// order, and zero leaves the cleared list empty.
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			CYLERIX_FISHING_Data message = new CYLERIX_FISHING_Data();
			Serializer.LoadMessage(stream, message);
			listData.AddLast(message);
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
