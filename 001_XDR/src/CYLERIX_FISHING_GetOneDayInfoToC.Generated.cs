/*
 * Carries a result code, a result text and one nested _ONEDAY_GOODS object, serialized in that
 * order with an optional identifier header. The nested object is created with the message, and
 * Load fills it in place through Serializer.LoadMessage, so the same instance is reused across
 * loads.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_GetOneDayInfoToC : IMessage
{
	public const int nMsgID = 72859418;
	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public _ONEDAY_GOODS onedayGoods = new _ONEDAY_GOODS();
	
	public CYLERIX_FISHING_GetOneDayInfoToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "CYLERIX_FISHING_GetOneDayInfoToC";
	}
	
	public override int GetLength()
	{
		int length = 0;
		
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(nResult);
		
		length += Serializer.GetStringLength(strResult, "utf-8");
		
		// Hands the nested object's size to Serializer.GetMessageLength, so the total follows
		// whatever that object's own fields add up to.
		length += Serializer.GetMessageLength(onedayGoods);
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nResult);
		
		Serializer.SaveString(stream, strResult, "utf-8");
		
		Serializer.SaveMessage(stream, onedayGoods);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageIdentifier != nMsgID)
				throw new XDRException(String.Format("CYLERIX_FISHING_GetOneDayInfoToC.Load() - Invalid message identifier"));
		}
		
		nResult = Serializer.LoadInt(stream);
		
		strResult = Serializer.LoadString(stream, "utf-8");
		
		Serializer.LoadMessage(stream, onedayGoods);
	}
	
	/// <summary>
	/// Must be set the same way on the writing side and the reading side. If only one side skips
	/// the header, every field read after it is shifted by four bytes.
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
