/*
 * Converts a message holding a result code, a result text and three int-keyed maps to and from a
 * binary stream. GetLength sizes exactly what Save writes, and Load reads the same fields in the
 * same order, so a change to one of the three must be mirrored in the other two. Unless the
 * sub-message flag is set, a 4-byte identifier leads the data and Load rejects any other
 * identifier. Each map is written as a big-endian 4-byte count followed by its key/value pairs,
 * keys and values going through the Serializer helpers.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using System.Collections.Generic;

public sealed class CYLERIX_FISHING_EnterGachaToC : IMessage
{
	public const int nMsgID = 201757674;

	/// <summary>
	/// When true, the identifier header is left out of GetLength, Save and Load alike; it starts
	/// false and only SetSubMessageFlag changes it.
	/// </summary>
	private bool bSubMessageFlag;

	public int nResult;
	public String strResult;
	public Dictionary<int, _FISHING_GACHA_ITEM> mapGachaItem = new Dictionary<int, _FISHING_GACHA_ITEM>();
	public Dictionary<int, long> mapCouponItemId = new Dictionary<int, long>();
	public Dictionary<int, _FISHING_PARTS_GACHA_INFO> mapPartsGachaInfo = new Dictionary<int, _FISHING_PARTS_GACHA_INFO>();

	public CYLERIX_FISHING_EnterGachaToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_EnterGachaToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");

		// Reserves the 4-byte count prefix Save writes for the map; with all three maps empty, the
		// map sections add exactly 12 bytes.
		nLength += 4;
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
		{
			nLength += Serializer.GetIntLength(pair.Key);
			nLength += Serializer.GetMessageLength(pair.Value);
		}

		nLength += 4;
		foreach (KeyValuePair<int, long> pair in mapCouponItemId)
		{
			nLength += Serializer.GetIntLength(pair.Key);
			nLength += Serializer.GetLongLength(pair.Value);
		}

		nLength += 4;
		foreach (KeyValuePair<int, _FISHING_PARTS_GACHA_INFO> pair in mapPartsGachaInfo)
		{
			nLength += Serializer.GetIntLength(pair.Key);
			nLength += Serializer.GetMessageLength(pair.Value);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");

		// The count goes through HostToNetworkOrder so BinaryWriter's 4-byte write comes out
		// big-endian, matching NetworkToHostOrder in Load; pairs follow in the dictionary's
		// enumeration order.
		stream.Write(IPAddress.HostToNetworkOrder(mapGachaItem.Count));
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
		{
			Serializer.SaveInt(stream, pair.Key);
			Serializer.SaveMessage(stream, pair.Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(mapCouponItemId.Count));
		foreach (KeyValuePair<int, long> pair in mapCouponItemId)
		{
			Serializer.SaveInt(stream, pair.Key);
			Serializer.SaveLong(stream, pair.Value);
		}

		stream.Write(IPAddress.HostToNetworkOrder(mapPartsGachaInfo.Count));
		foreach (KeyValuePair<int, _FISHING_PARTS_GACHA_INFO> pair in mapPartsGachaInfo)
		{
			Serializer.SaveInt(stream, pair.Key);
			Serializer.SaveMessage(stream, pair.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The identifier is checked before any field is touched, so a mismatch throws and
			// leaves the object unchanged.
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_EnterGachaToC.Load() - Invalid message identifier");
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		// Clearing first makes a reused instance hold only the loaded pairs instead of merging
		// with earlier ones.
		mapGachaItem.Clear();
		int __mapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or less skips the loop and leaves the map empty.
		for (int __mapIndex = 0; __mapIndex < __mapCount; __mapIndex++)
		{
			int __mapKey;
			_FISHING_GACHA_ITEM __mapElem;
			__mapKey = Serializer.LoadInt(stream);
			__mapElem = new _FISHING_GACHA_ITEM();
			Serializer.LoadMessage(stream, __mapElem);
			// Add throws if the stream repeats a key, leaving fields read so far already
			// overwritten.
			mapGachaItem.Add(__mapKey, __mapElem);
		}

		mapCouponItemId.Clear();
		__mapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __mapIndex = 0; __mapIndex < __mapCount; __mapIndex++)
		{
			int __mapKey;
			long __mapElem;
			__mapKey = Serializer.LoadInt(stream);
			__mapElem = Serializer.LoadLong(stream);
			mapCouponItemId.Add(__mapKey, __mapElem);
		}

		mapPartsGachaInfo.Clear();
		__mapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __mapIndex = 0; __mapIndex < __mapCount; __mapIndex++)
		{
			int __mapKey;
			_FISHING_PARTS_GACHA_INFO __mapElem;
			__mapKey = Serializer.LoadInt(stream);
			__mapElem = new _FISHING_PARTS_GACHA_INFO();
			Serializer.LoadMessage(stream, __mapElem);
			mapPartsGachaInfo.Add(__mapKey, __mapElem);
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
