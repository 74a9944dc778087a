/*
 * Serializes a message holding a result code and text, three long values, three lists of plain
 * numbers and a list of item records, and reads it back. The message identifier leads the data
 * unless the sub-message flag is set, and Load throws if it finds a different one. Each list goes
 * out as a big-endian 4-byte count followed by its elements in linked order, and Load rebuilds it
 * with AddLast so the order is kept. GetLength, Save and Load follow the same field order and must
 * be changed together.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using System.Collections.Generic;

public sealed class CYLERIX_FISHING_ReleaseFishFromAquariumToC : IMessage
{
	public const int nMsgID = 78957258;

	private bool bSubMessageFlag;

	public int nResult;
	public String strResult;
	public long llAquariumItemSeq;
	public long llGameMoney;
	public long llCashMoney;
	/// <summary>
	/// lstItemId and lstItemCnt are written as separate lists with their own counts, so nothing in
	/// this class keeps their lengths equal.
	/// </summary>
	public LinkedList<long> lstItemId = new LinkedList<long>();
	public LinkedList<int> lstItemCnt = new LinkedList<int>();
	public LinkedList<long> lstFishSeq = new LinkedList<long>();
	public LinkedList<_FISHING_ITEM> itemList = new LinkedList<_FISHING_ITEM>();

	public CYLERIX_FISHING_ReleaseFishFromAquariumToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_ReleaseFishFromAquariumToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += Serializer.GetLongLength(llAquariumItemSeq);
		nLength += Serializer.GetLongLength(llGameMoney);
		nLength += Serializer.GetLongLength(llCashMoney);

		// Each of the four lists adds a 4-byte count; with all lists empty this part of the length
		// is 16 bytes.
		nLength += 4;
		foreach (var __lstElem in lstItemId)
		{
			nLength += Serializer.GetLongLength(__lstElem);
		}

		nLength += 4;
		foreach (var __lstElem in lstItemCnt)
		{
			nLength += Serializer.GetIntLength(__lstElem);
		}

		nLength += 4;
		foreach (var __lstElem in lstFishSeq)
		{
			nLength += Serializer.GetLongLength(__lstElem);
		}

		nLength += 4;
		foreach (var __lstElem in itemList)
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
		Serializer.SaveLong(stream, llAquariumItemSeq);
		Serializer.SaveLong(stream, llGameMoney);
		Serializer.SaveLong(stream, llCashMoney);

		// The count is converted with HostToNetworkOrder before BinaryWriter writes its 4 bytes,
		// so it arrives big-endian for NetworkToHostOrder in Load.
		stream.Write(IPAddress.HostToNetworkOrder(lstItemId.Count));
		foreach (var __lstElem in lstItemId)
		{
			Serializer.SaveLong(stream, __lstElem);
		}

		stream.Write(IPAddress.HostToNetworkOrder(lstItemCnt.Count));
		foreach (var __lstElem in lstItemCnt)
		{
			Serializer.SaveInt(stream, __lstElem);
		}

		stream.Write(IPAddress.HostToNetworkOrder(lstFishSeq.Count));
		foreach (var __lstElem in lstFishSeq)
		{
			Serializer.SaveLong(stream, __lstElem);
		}

		stream.Write(IPAddress.HostToNetworkOrder(itemList.Count));
		foreach (var __lstElem in itemList)
		{
			Serializer.SaveMessage(stream, __lstElem);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The identifier is read and compared before any field changes, so a mismatch leaves
			// the message untouched.
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_ReleaseFishFromAquariumToC.Load() - Invalid message " +
				    "identifier");
			}
		}

		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		llAquariumItemSeq = Serializer.LoadLong(stream);
		llGameMoney = Serializer.LoadLong(stream);
		llCashMoney = Serializer.LoadLong(stream);
		// Each list is cleared before filling, so a reused instance does not keep elements from an
		// earlier load.
		lstItemId.Clear();
		int __lstCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count skips the loop and leaves the list empty.
		for (int __lstIndex = 0; __lstIndex < __lstCount; __lstIndex++)
		{
			long __lstElem;
			__lstElem = Serializer.LoadLong(stream);
			lstItemId.AddLast(__lstElem);
		}

		lstItemCnt.Clear();
		__lstCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __lstIndex = 0; __lstIndex < __lstCount; __lstIndex++)
		{
			int __lstElem;
			__lstElem = Serializer.LoadInt(stream);
			lstItemCnt.AddLast(__lstElem);
		}

		lstFishSeq.Clear();
		__lstCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __lstIndex = 0; __lstIndex < __lstCount; __lstIndex++)
		{
			long __lstElem;
			__lstElem = Serializer.LoadLong(stream);
			lstFishSeq.AddLast(__lstElem);
		}

		itemList.Clear();
		__lstCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __lstIndex = 0; __lstIndex < __lstCount; __lstIndex++)
		{
			// Item records are created fresh for each element and filled by LoadMessage, unlike
			// the numeric lists, which are read directly.
			_FISHING_ITEM __lstElem;
			__lstElem = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, __lstElem);
			itemList.AddLast(__lstElem);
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
