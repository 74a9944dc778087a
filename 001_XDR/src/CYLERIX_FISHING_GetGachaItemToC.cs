/*
 * Writes and reads a message made of a result code and text, two flags, an int-keyed map of gacha
 * item records, two long amounts and an ordered list of item records. Save fixes the field order;
 * Load reads back in exactly that order and GetLength adds up the same pieces, so the three must
 * change together. The identifier comes first unless the sub-message flag is set, and Load throws
 * when it differs. Collections are written as a big-endian 4-byte count and then their elements.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using System.Collections.Generic;

public sealed class CYLERIX_FISHING_GetGachaItemToC : IMessage
{
	public const int nMsgID = 33908010;

	private bool bSubMessageFlag;

	public int nResult;
	public String strResult;
	public bool bSell;
	public bool bAllRecv;
	public Dictionary<int, _FISHING_GACHA_ITEM> mapGachaItem = new Dictionary<int, _FISHING_GACHA_ITEM>();
	public long llGameMoney;
	public long llCashMoney;
	public LinkedList<_FISHING_ITEM> lstItem = new LinkedList<_FISHING_ITEM>();

	public CYLERIX_FISHING_GetGachaItemToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_GetGachaItemToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += Serializer.GetBooleanLength(bSell);
		nLength += Serializer.GetBooleanLength(bAllRecv);

		// Four bytes for the map's count prefix, added even when the map is empty.
		nLength += 4;
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
		{
			nLength += Serializer.GetIntLength(pair.Key);
			nLength += Serializer.GetMessageLength(pair.Value);
		}

		nLength += Serializer.GetLongLength(llGameMoney);
		nLength += Serializer.GetLongLength(llCashMoney);

		// Same 4-byte prefix for the list; the elements are sized through GetMessageLength only,
		// since a list carries no keys.
		nLength += 4;
		foreach (var __lstElem in lstItem)
		{
			nLength += Serializer.GetMessageLength(__lstElem);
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
		Serializer.SaveBoolean(stream, bSell);
		Serializer.SaveBoolean(stream, bAllRecv);

		stream.Write(IPAddress.HostToNetworkOrder(mapGachaItem.Count));
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
		{
			Serializer.SaveInt(stream, pair.Key);
			Serializer.SaveMessage(stream, pair.Value);
		}

		Serializer.SaveLong(stream, llGameMoney);
		Serializer.SaveLong(stream, llCashMoney);

		// The list is written in its linked order, and Load appends with AddLast, so the order
		// survives a round trip.
		stream.Write(IPAddress.HostToNetworkOrder(lstItem.Count));
		foreach (var __lstElem in lstItem)
		{
			Serializer.SaveMessage(stream, __lstElem);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_GetGachaItemToC.Load() - Invalid message identifier");
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		bSell = Serializer.LoadBoolean(stream);
		bAllRecv = Serializer.LoadBoolean(stream);
		// Cleared before reading so a reused message does not keep pairs from an earlier load; a
		// duplicate key in the stream makes Add throw.
		mapGachaItem.Clear();
		int __mapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __mapIndex = 0; __mapIndex < __mapCount; __mapIndex++)
		{
			int __mapKey;
			_FISHING_GACHA_ITEM __mapElem;
			__mapKey = Serializer.LoadInt(stream);
			__mapElem = new _FISHING_GACHA_ITEM();
			Serializer.LoadMessage(stream, __mapElem);
			mapGachaItem.Add(__mapKey, __mapElem);
		}

		llGameMoney = Serializer.LoadLong(stream);
		llCashMoney = Serializer.LoadLong(stream);
		lstItem.Clear();
		// A zero or negative count leaves lstItem empty; each element is a fresh record filled by
		// LoadMessage.
		int __lstCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __lstIndex = 0; __lstIndex < __lstCount; __lstIndex++)
		{
			_FISHING_ITEM __lstElem;
			__lstElem = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, __lstElem);
			lstItem.AddLast(__lstElem);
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
