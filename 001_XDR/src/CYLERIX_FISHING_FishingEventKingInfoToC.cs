/*
 * Carries a reply with a result code and text, a list of competition king entries, the receiving
 * player's own entry and a message string, and converts it to and from a binary stream. GetLength,
 * Save and Load walk the fields in the same order, so the byte count and the wire layout stay in
 * step. The sub-message flag is read by all three and decides whether the message identifier leads
 * the record.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class CYLERIX_FISHING_FishingEventKingInfoToC : XDR.IMessage
{
	#region Constructors

	public CYLERIX_FISHING_FishingEventKingInfoToC()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "CYLERIX_FISHING_FishingEventKingInfoToC"; }

	/// <summary>
	/// Adds up the size of each field in the order Save writes it. The literal 4 is the entry count
	/// that Save writes as a raw 32-bit integer ahead of the list, so an empty vecInfo still adds 4
	/// bytes.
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
		foreach (XDR.IMessage entry in vecInfo)
			nLength += XDR.Translator.Serializer.GetMessageLength(entry);
		nLength += XDR.Translator.Serializer.GetMessageLength(myInfo);
		nLength += XDR.Translator.Serializer.GetStringLength(strMessage, "utf-8");

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		// The count is written big-endian through HostToNetworkOrder. Load reverses it with
		// NetworkToHostOrder and then reads exactly that many entries.
		stream.Write(IPAddress.HostToNetworkOrder(vecInfo.Count));
		foreach (XDR.IMessage entry in vecInfo)
			XDR.Translator.Serializer.SaveMessage(stream, entry);
		XDR.Translator.Serializer.SaveMessage(stream, myInfo);
		XDR.Translator.Serializer.SaveString(stream, strMessage, "utf-8");

	}

	/// <summary>
	/// Reads the fields in the order Save wrote them. If the flag is clear and the leading
	/// identifier differs from nMsgID, XDRException is thrown before any field is read.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("CYLERIX_FISHING_FishingEventKingInfoToC.Load() - Invalid message identifier");
		}

		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Clearing first makes a repeated Load replace the old entries instead of appending to
		// them. A zero or negative count leaves the list empty.
		vecInfo.Clear();
		int nInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nInfoLength; i++)
		{
			FishingCompetitionKingInfo element = new FishingCompetitionKingInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			vecInfo.Add(element);
		}
		// myInfo is filled in place, so the existing instance is reused rather than replaced.
		XDR.Translator.Serializer.LoadMessage(stream, myInfo);
		strMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	public const int nMsgID = 266368170;
	private bool bSubMessageFlag;


	public int nResult;
	public string strResult;
	//战报信息
	public string strMessage;
	public List<FishingCompetitionKingInfo> vecInfo = new List<FishingCompetitionKingInfo>();
	public FishingCompetitionKingInfo myInfo = new FishingCompetitionKingInfo();

	#endregion
}
