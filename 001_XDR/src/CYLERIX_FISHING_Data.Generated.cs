/*
 * Pairs an integer with a text payload and moves them to and from a binary stream, with an
 * optional leading identifier controlled by the sub-message flag.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_Data : IMessage
{
	public const int nMsgID = 163045914;
	private bool bSubMessageFlag;
	/// <summary>
	/// Payload integer, separate from the constant nMsgID that forms the header; Load never
	/// compares the two.
	/// </summary>
	public int nMsgId;
	public String strBase64Data;
	
	public CYLERIX_FISHING_Data()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_Data";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nMsgId);
		
		length += Serializer.GetStringLength(strBase64Data, "utf-8");
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nMsgId);
		
		Serializer.SaveString(stream, strBase64Data, "utf-8");
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_Data.Load() - Invalid message identifier"));
		}
		
		nMsgId = Serializer.LoadInt(stream);
		
		// Read as UTF-8 with the same encoding argument Save uses, and read last because Save
		// writes it last.
		strBase64Data = Serializer.LoadString(stream, "utf-8");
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
