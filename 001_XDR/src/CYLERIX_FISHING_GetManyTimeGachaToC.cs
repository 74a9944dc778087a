/*
 * Serializes a message carrying a result code and text, an int-keyed map of gacha item records,
 * two long amounts and a list of item records named as coupons, and reads it back. Unless the
 * sub-message flag is set, the stream opens with the message identifier, which Load checks before
 * anything else. GetLength, Save and Load walk the fields in one shared order, so reordering any
 * of them breaks the others.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using System.Collections.Generic;

public sealed class CYLERIX_FISHING_GetManyTimeGachaToC : IMessage
{
	public const int nMsgID = 56073034;

	private bool bSubMessageFlag;

	public int nResult;
	public String strResult;
	public Dictionary<int, _FISHING_GACHA_ITEM> mapGachaItem = new Dictionary<int, _FISHING_GACHA_ITEM>();
	public long llGameMoney;
	public long llCashMoney;
	public LinkedList<_FISHING_ITEM> lstCoupon = new LinkedList<_FISHING_ITEM>();

	public CYLERIX_FISHING_GetManyTimeGachaToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_GetManyTimeGachaToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");

		// Counts the 4-byte map count that Save writes before the pairs; an empty map still costs
		// these 4 bytes.
		nLength += 4;
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
		{
			nLength += Serializer.GetIntLength(pair.Key);
			nLength += Serializer.GetMessageLength(pair.Value);
		}

		nLength += Serializer.GetLongLength(llGameMoney);
		nLength += Serializer.GetLongLength(llCashMoney);

		nLength += 4;
		foreach (var __lstElem in lstCoupon)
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

		// HostToNetworkOrder makes the 4-byte count big-endian, which Load undoes with
		// NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(mapGachaItem.Count));
		foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
		{
			Serializer.SaveInt(stream, pair.Key);
			Serializer.SaveMessage(stream, pair.Value);
		}

		Serializer.SaveLong(stream, llGameMoney);
		Serializer.SaveLong(stream, llCashMoney);

		stream.Write(IPAddress.HostToNetworkOrder(lstCoupon.Count));
		foreach (var __lstElem in lstCoupon)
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
				// Thrown before any field is assigned, so a wrong identifier leaves the message as
				// it was.
				throw new XDRException("CYLERIX_FISHING_GetManyTimeGachaToC.Load() - Invalid message " +
				    "identifier");
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		// Clearing first replaces, rather than merges, what an earlier load left; a repeated key
		// in the stream makes Add throw.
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
		// The coupon list is rebuilt in stream order with AddLast; a count of zero or less leaves
		// it empty.
		lstCoupon.Clear();
		int __lstCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __lstIndex = 0; __lstIndex < __lstCount; __lstIndex++)
		{
			_FISHING_ITEM __lstElem;
			__lstElem = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, __lstElem);
			lstCoupon.AddLast(__lstElem);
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
