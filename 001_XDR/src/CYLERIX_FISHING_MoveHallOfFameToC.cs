/*
 * Carries a hall-of-fame reply: a result code and text followed by a list of
 * FisingDefaultHallOfFameInfo entries. GetLength, Save and Load use one field order. The list is
 * framed by a big-endian 32-bit count, and the shared sub-message flag decides whether the
 * identifier is part of the record.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class CYLERIX_FISHING_MoveHallOfFameToC : XDR.IMessage
{
	#region Constructors

	public CYLERIX_FISHING_MoveHallOfFameToC()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "CYLERIX_FISHING_MoveHallOfFameToC"; }

	/// <summary>
	/// Mirrors Save; the 4 is the count prefix before vecHallInfo. For example, two entries give 4
	/// plus each entry's length, added to the result fields.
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
		foreach (XDR.IMessage entry in vecHallInfo)
			nLength += XDR.Translator.Serializer.GetMessageLength(entry);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		// The count is written with HostToNetworkOrder, matching the NetworkToHostOrder read in
		// Load.
		stream.Write(IPAddress.HostToNetworkOrder(vecHallInfo.Count));
		foreach (XDR.IMessage entry in vecHallInfo)
			XDR.Translator.Serializer.SaveMessage(stream, entry);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("CYLERIX_FISHING_MoveHallOfFameToC.Load() - Invalid message identifier");
		}

		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// The list is emptied before reading, so a repeated Load replaces the entries. A
		// non-positive count yields an empty list.
		vecHallInfo.Clear();
		int nHallInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nHallInfoLength; i++)
		{
			// A fresh entry is created for each record, so the loaded entries do not share state
			// with each other.
			FisingDefaultHallOfFameInfo element = new FisingDefaultHallOfFameInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			vecHallInfo.Add(element);
		}
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	public const int nMsgID = 228372346;
	private bool bSubMessageFlag;


	//服务器返回值
	public int nResult;
	//服务器返回值文字信息
	public string strResult;
	//名人堂
	public List<FisingDefaultHallOfFameInfo> vecHallInfo = new List<FisingDefaultHallOfFameInfo>();

	#endregion
}
