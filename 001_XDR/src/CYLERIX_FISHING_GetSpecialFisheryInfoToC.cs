/*
 * Carries a reply with a result code and text plus a linked list of special-map entries, and
 * converts it to and from a binary stream. The list travels as a big-endian 32-bit count followed
 * by each entry. GetLength, Save and Load share one field order and one sub-message flag, which
 * decides whether the identifier is included.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class CYLERIX_FISHING_GetSpecialFisheryInfoToC : XDR.IMessage
{
	#region Constructors

	public CYLERIX_FISHING_GetSpecialFisheryInfoToC()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "CYLERIX_FISHING_GetSpecialFisheryInfoToC"; }

	/// <summary>
	/// The literal 4 counts the list length prefix, so an empty specialMapInfo adds 4 bytes and two
	/// entries add 4 plus their two lengths.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += XDR.Translator.Serializer.GetIntLength(nResult);
		nLength += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
		nLength += 4;
		foreach (XDR.IMessage entry in specialMapInfo)
			nLength += XDR.Translator.Serializer.GetMessageLength(entry);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		// The count goes out in network byte order, and Load converts it back before looping.
		stream.Write(IPAddress.HostToNetworkOrder(specialMapInfo.Count));
		foreach (XDR.IMessage entry in specialMapInfo)
			XDR.Translator.Serializer.SaveMessage(stream, entry);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("CYLERIX_FISHING_GetSpecialFisheryInfoToC.Load() - Invalid message identifier");
		}

		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Clearing before the read means the list holds only what this stream contains. A count of
		// zero or less leaves it empty.
		specialMapInfo.Clear();
		int nSpecialMapInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nSpecialMapInfoLength; i++)
		{
			CYLERIX_FISHING_SpecialMapInfo element = new CYLERIX_FISHING_SpecialMapInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			// Appending at the tail preserves the order in which entries were written.
			specialMapInfo.AddLast(element);
		}
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	public const int nMsgID = 24326218;
	private bool bSubMessageFlag;


	//服务器返回值
	public int nResult;
	//服务器返回值文字信息
	public string strResult;
	public LinkedList<CYLERIX_FISHING_SpecialMapInfo> specialMapInfo = new LinkedList<CYLERIX_FISHING_SpecialMapInfo>();

	#endregion
}
