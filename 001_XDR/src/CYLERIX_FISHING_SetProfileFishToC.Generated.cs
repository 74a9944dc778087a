/*
 * Carries the reply to setting a profile fish: a result code and text, a fish type and a long
 * sequence value, written in that order after an optional identifier. GetLength, Save and Load
 * list the same four fields in the same order, and the reader relies on that order to find where
 * each field ends.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_SetProfileFishToC : IMessage
{
	public const int nMsgID = 147792218;
	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public int nFishType;
	public long llFishSeq;
	
	public CYLERIX_FISHING_SetProfileFishToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_SetProfileFishToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		// The header is counted only when Save will write it, so a copy with the flag set is
		// smaller by that one integer.
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nResult);
		
		length += Serializer.GetStringLength(strResult, "utf-8");
		
		length += Serializer.GetIntLength(nFishType);
		
		length += Serializer.GetLongLength(llFishSeq);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nResult);
		
		Serializer.SaveString(stream, strResult, "utf-8");
		
		Serializer.SaveInt(stream, nFishType);
		
		Serializer.SaveLong(stream, llFishSeq);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_SetProfileFishToC.Load() - Invalid message identifier"));
		}
		
		nResult = Serializer.LoadInt(stream);
		
		strResult = Serializer.LoadString(stream, "utf-8");
		
		nFishType = Serializer.LoadInt(stream);
		
		// Read as a long to match SaveLong in Save. Changing either type alone moves the boundary
		// for anything that follows on the stream.
		llFishSeq = Serializer.LoadLong(stream);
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
