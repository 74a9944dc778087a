/*
 * Carries a reply with a result code and text, a list of rare-fish king entries, the player's own
 * entry and a message string, and converts it to and from a binary stream. GetLength, Save and
 * Load all follow the same field sequence, and the shared sub-message flag decides whether the
 * identifier is counted, written and checked. Reordering a field in one method without the others
 * breaks the framing.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class CYLERIX_FISHING_FishingRareKingInfoToC : XDR.IMessage
{
	#region Constructors

	public CYLERIX_FISHING_FishingRareKingInfoToC()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "CYLERIX_FISHING_FishingRareKingInfoToC"; }

	/// <summary>
	/// Mirrors Save field for field. The constant 4 stands for the 32-bit list count, so a reply
	/// with three entries adds 4 plus the three entry lengths.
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
		// The entry count is written big-endian before the entries. Load needs it to know how many
		// FishingRareKingInfo records to read.
		stream.Write(IPAddress.HostToNetworkOrder(vecInfo.Count));
		foreach (XDR.IMessage entry in vecInfo)
			XDR.Translator.Serializer.SaveMessage(stream, entry);
		XDR.Translator.Serializer.SaveMessage(stream, myInfo);
		XDR.Translator.Serializer.SaveString(stream, strMessage, "utf-8");

	}

	/// <summary>
	/// Expects the byte order produced by Save. The identifier is checked only when the flag is
	/// clear; a mismatch raises XDRException.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("CYLERIX_FISHING_FishingRareKingInfoToC.Load() - Invalid message identifier");
		}

		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Emptying the list before reading keeps stale entries from an earlier Load out of the
		// result.
		vecInfo.Clear();
		int nInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nInfoLength; i++)
		{
			FishingRareKingInfo element = new FishingRareKingInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			vecInfo.Add(element);
		}
		// The player's own entry is loaded into the instance that already exists, not into a new
		// one.
		XDR.Translator.Serializer.LoadMessage(stream, myInfo);
		strMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	public const int nMsgID = 206646538;
	private bool bSubMessageFlag;


	public int nResult;
	public string strResult;
	//战报信息
	public string strMessage;
	public List<FishingRareKingInfo> vecInfo = new List<FishingRareKingInfo>();
	public FishingRareKingInfo myInfo = new FishingRareKingInfo();

	#endregion
}
