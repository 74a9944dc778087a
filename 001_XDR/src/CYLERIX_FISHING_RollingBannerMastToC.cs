/*
 * Serializes a message of an int, a UTF-8 string and a map from UTF-8 string keys to ints, and
 * reads it back. The identifier precedes them unless the sub-message flag is set, and Load rejects
 * a different identifier. The map is written as a big-endian 4-byte count followed by key/value
 * pairs in dictionary enumeration order.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using System.Collections.Generic;

public sealed class CYLERIX_FISHING_RollingBannerMastToC : IMessage
{
	public const int nMsgID = 141043706;

	private bool bSubMessageFlag;

	public int nVersion;
	public String strURL;
	public Dictionary<String, int> mapBannerInfo = new Dictionary<String, int>();

	public CYLERIX_FISHING_RollingBannerMastToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_RollingBannerMastToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nVersion);
		nLength += Serializer.GetStringLength(strURL, "utf-8");

		// The 4-byte count prefix; each key then adds its own encoded string length, so the total
		// grows with key text as well as with pair count.
		nLength += 4;
		foreach (KeyValuePair<String, int> pair in mapBannerInfo)
		{
			nLength += Serializer.GetStringLength(pair.Key, "utf-8");
			nLength += Serializer.GetIntLength(pair.Value);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// nVersion and strURL come before the map here and in Load; swapping them on one side only
		// misreads everything after.
		Serializer.SaveInt(stream, nVersion);
		Serializer.SaveString(stream, strURL, "utf-8");

		stream.Write(IPAddress.HostToNetworkOrder(mapBannerInfo.Count));
		foreach (KeyValuePair<String, int> pair in mapBannerInfo)
		{
			Serializer.SaveString(stream, pair.Key, "utf-8");
			Serializer.SaveInt(stream, pair.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_RollingBannerMastToC.Load() - Invalid message identifier");
			}
		}

		nVersion = Serializer.LoadInt(stream);
		strURL = Serializer.LoadString(stream, "utf-8");
		// Cleared first so only loaded pairs remain; a key repeated in the stream makes Add throw,
		// with earlier fields already overwritten.
		mapBannerInfo.Clear();
		int __mapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __mapIndex = 0; __mapIndex < __mapCount; __mapIndex++)
		{
			String __mapKey;
			int __mapElem;
			__mapKey = Serializer.LoadString(stream, "utf-8");
			__mapElem = Serializer.LoadInt(stream);
			mapBannerInfo.Add(__mapKey, __mapElem);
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
