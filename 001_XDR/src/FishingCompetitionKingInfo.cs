/*
 * Describes one competition king record: an embedded hall-of-fame entry, competition and fish type
 * codes, a float score, a 64-bit value, a message and a string-to-string map of extra data. It is
 * converted to and from a binary stream and appears in lists inside other replies. GetLength, Save
 * and Load follow one field order. The map is framed by a big-endian pair count followed by
 * alternating key and value strings. When the sub-message flag is clear, the identifier leads the
 * record.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

public sealed class FishingCompetitionKingInfo : XDR.IMessage
{
	#region Constructors

	public FishingCompetitionKingInfo()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "FishingCompetitionKingInfo"; }

	/// <summary>
	/// Adds field sizes in the order Save writes them. The literal 4 is the map's pair count, and
	/// each pair contributes both its key and its value string lengths.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += XDR.Translator.Serializer.GetMessageLength(defaultinfo);
		nLength += XDR.Translator.Serializer.GetIntLength(nCompetitionType);
		nLength += XDR.Translator.Serializer.GetIntLength(nFishType);
		nLength += XDR.Translator.Serializer.GetFloatLength(fScore);
		nLength += XDR.Translator.Serializer.GetLongLength(llTimet);
		nLength += XDR.Translator.Serializer.GetStringLength(strMessage, "utf-8");
		nLength += 4;
		// Every pair is measured as two strings, matching the key-then-value writes in Save.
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
		XDR.Translator.Serializer.SaveInt(stream, nCompetitionType);
		XDR.Translator.Serializer.SaveInt(stream, nFishType);
		XDR.Translator.Serializer.SaveFloat(stream, fScore);
		XDR.Translator.Serializer.SaveLong(stream, llTimet);
		XDR.Translator.Serializer.SaveString(stream, strMessage, "utf-8");
		// Pairs are written in the dictionary's enumeration order, which is not guaranteed. The
		// receiver therefore should not depend on their position.
		stream.Write(IPAddress.HostToNetworkOrder(mapExtraInfo.Count));
		foreach (KeyValuePair<string, string> entry in mapExtraInfo)
		{
			XDR.Translator.Serializer.SaveString(stream, entry.Key, "utf-8");
			XDR.Translator.Serializer.SaveString(stream, entry.Value, "utf-8");
		}

	}

	/// <summary>
	/// Reads in Save's order. When the flag is clear, an identifier other than nMsgID raises
	/// XDRException.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("FishingCompetitionKingInfo.Load() - Invalid message identifier");
		}

		// defaultinfo is loaded into the existing instance, not into a new object.
		XDR.Translator.Serializer.LoadMessage(stream, defaultinfo);
		nCompetitionType = XDR.Translator.Serializer.LoadInt(stream);
		nFishType = XDR.Translator.Serializer.LoadInt(stream);
		fScore = XDR.Translator.Serializer.LoadFloat(stream);
		llTimet = XDR.Translator.Serializer.LoadLong(stream);
		strMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Clearing the map first keeps pairs from an earlier Load out of the result. A count of
		// zero or less adds nothing.
		mapExtraInfo.Clear();
		int nExtraInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nExtraInfoLength; i++)
		{
			string strelementKey = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			string strelementValue = XDR.Translator.Serializer.LoadString(stream, "utf-8");
			// Dictionary.Add throws ArgumentException on a duplicate key, so a stream that repeats
			// a key stops the load partway.
			mapExtraInfo.Add(strelementKey, strelementValue);
		}
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	public const int nMsgID = 111742538;
	private bool bSubMessageFlag;


	public FisingDefaultHallOfFameInfo defaultinfo = new FisingDefaultHallOfFameInfo();
	public int nCompetitionType;
	public int nFishType;
	public float fScore;
	public long llTimet;
	//播报的信息
	public string strMessage;
	//扩展信息
	public Dictionary<string, string> mapExtraInfo = new Dictionary<string, string>();

	#endregion
}
