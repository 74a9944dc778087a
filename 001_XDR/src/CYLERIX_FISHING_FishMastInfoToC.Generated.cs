/*
 * Serializes a version number followed by a list of _FISH_MAST entries. The list goes out as a
 * four-byte big-endian count and then each entry through Serializer.SaveMessage. Load reverses
 * this and replaces the list's contents with newly created entries.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_FishMastInfoToC : IMessage
{
	public const int nMsgID = 118241786;
	private bool bSubMessageFlag;
	public int nVersion;
	
	public LinkedList<_FISH_MAST> lstFishMast = new LinkedList<_FISH_MAST>();
	
	public CYLERIX_FISHING_FishMastInfoToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_FishMastInfoToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nVersion);
		
		// Four bytes for the count prefix. For an empty list the payload is just the version's
		// length plus these four bytes.
		length += 4;
		foreach (IMessage message in lstFishMast)
			length += Serializer.GetMessageLength(message);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nVersion);
		
		stream.Write(IPAddress.HostToNetworkOrder((int) lstFishMast.Count));
		foreach (IMessage message in lstFishMast)
			Serializer.SaveMessage(stream, message);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_FishMastInfoToC.Load() - Invalid message identifier"));
		}
		
		nVersion = Serializer.LoadInt(stream);
		
		// Emptied before reading so entries from a previous Load do not remain. If the count read
		// next is zero or less, the list ends up empty.
		lstFishMast.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()), k = 0; k < i; k++)
		{
			_FISH_MAST message = new _FISH_MAST();
			Serializer.LoadMessage(stream, message);
			lstFishMast.AddLast(message);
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
