/*
 * Describes one rare-fish king record: an embedded hall-of-fame entry, an integer score, a message
 * and a map of extra string pairs. It is converted to and from a binary stream. The three
 * conversion methods share one field order, and the map is sent as a big-endian pair count
 * followed by key and value strings. The sub-message flag decides whether the leading identifier
 * is present.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class FishingRareKingInfo : XDR.IMessage
{
	#region Constructors

	public FishingRareKingInfo()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "FishingRareKingInfo"; }

	/// <summary>
	/// Mirrors Save. The constant 4 covers the pair count, and each pair adds its key and value
	/// lengths; an empty map adds only those 4 bytes.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += XDR.Translator.Serializer.GetMessageLength(defaultinfo);
		nLength += XDR.Translator.Serializer.GetIntLength(nRareFishScore);
		nLength += XDR.Translator.Serializer.GetStringLength(strMessage, "utf-8");
		nLength += 4;
		foreach (KeyValuePair<string, string> entry in mapExtraInfo)
		{
			nLength += XDR.Translator.Serializer.GetStringLength(entry.Key, "utf-8");
			nLength += XDR.Translator.Serializer.GetStringLength(entry.Value, "utf-8");
		}

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveMessage(stream, defaultinfo);
		XDR.Translator.Serializer.SaveInt(stream, nRareFishScore);
		XDR.Translator.Serializer.SaveString(stream, strMessage, "utf-8");
		// The count is written in network byte order before the pairs. The pairs follow the
		// dictionary's enumeration order.
		stream.Write(IPAddress.HostToNetworkOrder(mapExtraInfo.Count));
		foreach (KeyValuePair<string, string> entry in mapExtraInfo)
		{
			XDR.Translator.Serializer.SaveString(stream, entry.Key, "utf-8");
			XDR.Translator.Serializer.SaveString(stream, entry.Value, "utf-8");
		}

	}

	/// <summary>
	/// Reads in Save's order and checks the identifier only for a standalone record.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("FishingRareKingInfo.Load() - Invalid message identifier");
		}

		// The embedded entry is filled in place.
		XDR.Translator.Serializer.LoadMessage(stream, defaultinfo);
		nRareFishScore = XDR.Translator.Serializer.LoadInt(stream);
		strMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Clearing before the read makes the map reflect only this stream.
		mapExtraInfo.Clear();
		int nExtraInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nExtraInfoLength; i++)
		{
			string strelementKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			string strelementValue = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			// A repeated key makes Dictionary.Add throw ArgumentException and ends the load
			// partway.
			mapExtraInfo.Add(strelementKey, strelementValue);
		}
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	public const int nMsgID = 182815674;
	private bool bSubMessageFlag;


	public FisingDefaultHallOfFameInfo defaultinfo = new FisingDefaultHallOfFameInfo();
	public int nRareFishScore;
	//播报的信息
	public string strMessage;
	//扩展信息
	public Dictionary<string, string> mapExtraInfo = new Dictionary<string, string>();

	#endregion
}
