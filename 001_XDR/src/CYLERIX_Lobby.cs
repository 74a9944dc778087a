/*
 * Defines a set of binary messages and the item record that several of them share. Every class
 * follows one scheme: GetLength sums the sizes of what Save writes, Save writes an optional
 * big-endian 4-byte ID and then the fields in a fixed order, and Load checks the ID and reads the
 * fields back in that same order. _LBBY_ITEM is both a message of its own and an element type: the
 * list-bearing messages write a big-endian Int32 count and then each item through
 * Serializer.SaveMessage, and read them back into fresh instances. The two request classes with no
 * fields consist of the ID header alone.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

#region _LBBY_ITEM
// 아이템속성
public sealed class _LBBY_ITEM : XDR.IMessage
{
	public const int nMsgID = 98558186;

	/// <summary>
	/// The flag must have the same value when the item is saved and when it is loaded, since it
	/// decides whether the 4-byte ID is on the wire ahead of the fields.
	/// </summary>
	private bool bSubMessageFlag;

	public string			strItemId;
	public long			llItemSeq;
	public int			nEqipSlot;
	public bool			bActivate;
	public int			nTotCount;
	public int			nRemainCount;
	/// <summary>
	/// Both expiry values travel as plain longs through Serializer; no unit or epoch is applied in
	/// this class, so their meaning is set by whoever fills them.
	/// </summary>
	public long			tItemExpiredDate;
	public long			tItemUseExpiredDate;
	/// <summary>
	/// Strings use UTF-8 in GetLength, Save and Load alike; changing the encoding in one place only
	/// would make the computed length disagree with the written bytes.
	/// </summary>
	public string			strItemMetaData;

	public _LBBY_ITEM()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_LBBY_ITEM";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_LBBY_ITEM.nMsgID);
		}

		// Each term here mirrors one Save call in the same position; adding a field means adding
		// it to GetLength, Save and Load together, or the computed length and the stream will
		// disagree.
		nLength += Serializer.GetStringLength(this.strItemId, "utf-8");
		nLength += Serializer.GetLongLength(this.llItemSeq);
		nLength += Serializer.GetIntLength(this.nEqipSlot);
		nLength += Serializer.GetBooleanLength(this.bActivate);
		nLength += Serializer.GetIntLength(this.nTotCount);
		nLength += Serializer.GetIntLength(this.nRemainCount);
		nLength += Serializer.GetLongLength(this.tItemExpiredDate);
		nLength += Serializer.GetLongLength(this.tItemUseExpiredDate);
		nLength += Serializer.GetStringLength(this.strItemMetaData, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_LBBY_ITEM.nMsgID));
		}

		Serializer.SaveString(stream, this.strItemId, "utf-8");
		Serializer.SaveLong(stream, this.llItemSeq);
		Serializer.SaveInt(stream, this.nEqipSlot);
		Serializer.SaveBoolean(stream, this.bActivate);
		Serializer.SaveInt(stream, this.nTotCount);
		Serializer.SaveInt(stream, this.nRemainCount);
		Serializer.SaveLong(stream, this.tItemExpiredDate);
		Serializer.SaveLong(stream, this.tItemUseExpiredDate);
		Serializer.SaveString(stream, this.strItemMetaData, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			// A mismatched ID throws before any field is read, so the item keeps its earlier
			// values.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != _LBBY_ITEM.nMsgID)
			{
				throw new XDR.XDRException("_LBBY_ITEM.Load() - Invalid message identifier");
			}
		}

		// Read order is exactly the order Save wrote: id string, sequence, slot, active flag, two
		// counts, two expiry longs, then the metadata string.
		this.strItemId = Serializer.LoadString(stream, "utf-8");
		this.llItemSeq = Serializer.LoadLong(stream);
		this.nEqipSlot = Serializer.LoadInt(stream);
		this.bActivate = Serializer.LoadBoolean(stream);
		this.nTotCount = Serializer.LoadInt(stream);
		this.nRemainCount = Serializer.LoadInt(stream);
		this.tItemExpiredDate = Serializer.LoadLong(stream);
		this.tItemUseExpiredDate = Serializer.LoadLong(stream);
		this.strItemMetaData = Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_GetMemberItemListToS
// 유저가사용하는 아이템리스트 요청
public sealed class CYLERIX_LBBY_GetMemberItemListToS : XDR.IMessage
{
	public const int nMsgID = 184767754;

	private bool bSubMessageFlag;

	public CYLERIX_LBBY_GetMemberItemListToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_GetMemberItemListToS";
	}

	public override int GetLength()
	{
		// With no fields, the length is just the ID header, or zero when the sub-message flag is
		// set, in which case Save writes nothing at all and Load reads nothing.
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_GetMemberItemListToS.nMsgID);
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_GetMemberItemListToS.nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_GetMemberItemListToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_GetMemberItemListToS.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_MemberItemListToC
// 유저 아이템리스트 응답
public sealed class CYLERIX_LBBY_MemberItemListToC : XDR.IMessage
{
	public const int nMsgID = 201345754;

	private bool bSubMessageFlag;

	/// <summary>
	/// Created at construction and cleared at the start of each successful ID check in Load, so
	/// repeated loads into the same instance replace the items rather than append to them.
	/// </summary>
	public LinkedList<_LBBY_ITEM> listItemList = new LinkedList<_LBBY_ITEM>();

	public CYLERIX_LBBY_MemberItemListToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_MemberItemListToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_MemberItemListToC.nMsgID);
		}

		// The 4 bytes cover the Int32 item count that Save writes with BinaryWriter before the
		// items; with an empty list the body is just those 4 bytes, and with two items it is 4
		// plus the two GetMessageLength values.
		nLength += 4;
		foreach(XDR.IMessage msg in this.listItemList)
		{
			nLength += Serializer.GetMessageLength(msg);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_MemberItemListToC.nMsgID));
		}

		// The count is written directly as a big-endian Int32 rather than through Serializer, and
		// Load flips it back with NetworkToHostOrder before looping.
		stream.Write(IPAddress.HostToNetworkOrder(this.listItemList.Count));
		foreach(XDR.IMessage msg in this.listItemList)
		{
			Serializer.SaveMessage(stream, msg);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_MemberItemListToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_MemberItemListToC.Load() - Invalid message identifier");
			}
		}

		// Cleared before the count is read so that reusing this instance drops items from an
		// earlier load; if the ID check above throws, the old list is left as it was.
		this.listItemList.Clear();

		// A zero or negative count makes the loop run zero times and leaves the list empty; each
		// pass builds a new _LBBY_ITEM, and AddLast keeps the wire order.
		int nTempItemList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nTempItemList; ++i)
		{
			_LBBY_ITEM msg = new _LBBY_ITEM();
			Serializer.LoadMessage(stream, msg);
			this.listItemList.AddLast(msg);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_GetCoinToS
public sealed class CYLERIX_LBBY_GetCoinToS : XDR.IMessage
{
	public const int nMsgID = 28999546;

	private bool bSubMessageFlag;

	public CYLERIX_LBBY_GetCoinToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_GetCoinToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		// Like the item-list request, this message has no body, so only the ID header contributes
		// to its length.
		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_GetCoinToS.nMsgID);
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_GetCoinToS.nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_GetCoinToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_GetCoinToS.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_MemberCoinToC
public sealed class CYLERIX_LBBY_MemberCoinToC : XDR.IMessage
{
	public const int nMsgID = 207181690;

	private bool bSubMessageFlag;

	public long llCoin;

	public CYLERIX_LBBY_MemberCoinToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_MemberCoinToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_MemberCoinToC.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llCoin);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_MemberCoinToC.nMsgID));
		}

		Serializer.SaveLong(stream, this.llCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_MemberCoinToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_MemberCoinToC.Load() - Invalid message identifier");
			}
		}

		this.llCoin = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_BuyItemToS
// 아이템 구매
public sealed class CYLERIX_LBBY_BuyItemToS : XDR.IMessage
{
	public const int nMsgID = 206130554;

	private bool bSubMessageFlag;

	public string strItemId; // 구매하려는 아이템 ID
	public int nCount; // 구매 수량

	public CYLERIX_LBBY_BuyItemToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_BuyItemToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_BuyItemToS.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.strItemId, "utf-8");
		nLength += Serializer.GetIntLength(this.nCount);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_BuyItemToS.nMsgID));
		}

		Serializer.SaveString(stream, this.strItemId, "utf-8");
		Serializer.SaveInt(stream, this.nCount);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_BuyItemToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_BuyItemToS.Load() - Invalid message identifier");
			}
		}

		this.strItemId = Serializer.LoadString(stream, "utf-8");
		this.nCount = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_BuyItemResultToC
// 아이템 구매 응답
public sealed class CYLERIX_LBBY_BuyItemResultToC : XDR.IMessage
{
	public const int nMsgID = 130859274;

	private bool bSubMessageFlag;

	public uint nFailCode; // 실패시 Code
	public string strErrorMsg; // 실패시 Message
	public long llCoin; // 구매 후 소지금
	public LinkedList<_LBBY_ITEM> listBuyItemResult = new LinkedList<_LBBY_ITEM>();

	public CYLERIX_LBBY_BuyItemResultToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_BuyItemResultToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_BuyItemResultToC.nMsgID);
		}

		nLength += Serializer.GetUIntLength(this.nFailCode);
		nLength += Serializer.GetStringLength(this.strErrorMsg, "utf-8");

		// Although llCoin is declared before the list, on the wire it comes after it: fail code,
		// error message, item count, items, then coin, and GetLength, Save and Load all follow
		// that order.
		nLength += 4;
		foreach(XDR.IMessage msg in this.listBuyItemResult)
		{
			nLength += Serializer.GetMessageLength(msg);
		}

		nLength += Serializer.GetLongLength(this.llCoin);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_BuyItemResultToC.nMsgID));
		}

		Serializer.SaveUInt(stream, this.nFailCode);
		Serializer.SaveString(stream, this.strErrorMsg, "utf-8");

		stream.Write(IPAddress.HostToNetworkOrder(this.listBuyItemResult.Count));
		foreach(XDR.IMessage msg in this.listBuyItemResult)
		{
			Serializer.SaveMessage(stream, msg);
		}

		Serializer.SaveLong(stream, this.llCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_BuyItemResultToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_BuyItemResultToC.Load() - Invalid message identifier");
			}
		}

		this.nFailCode = Serializer.LoadUInt(stream);
		this.strErrorMsg = Serializer.LoadString(stream, "utf-8");

		// The list is cleared only after the fail code and message are read; if reading the count
		// or an item throws, the list holds whatever was added before the failure.
		this.listBuyItemResult.Clear();

		int nTempBuyItemResult = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nTempBuyItemResult; ++i)
		{
			_LBBY_ITEM msg = new _LBBY_ITEM();
			Serializer.LoadMessage(stream, msg);
			this.listBuyItemResult.AddLast(msg);
		}

		// The coin value is read last, after every item, so a count that disagrees with the items
		// actually written would make it come from the wrong bytes.
		this.llCoin = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_UseItemToS
// 아이템 사용 요청
public sealed class CYLERIX_LBBY_UseItemToS : XDR.IMessage
{
	public const int nMsgID = 136904858;

	private bool bSubMessageFlag;

	public long llItemSeq;

	public CYLERIX_LBBY_UseItemToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_UseItemToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_UseItemToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llItemSeq);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_UseItemToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llItemSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_UseItemToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_UseItemToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_UseItemToC
// 아이템 사용 패킷 응답
public sealed class CYLERIX_LBBY_UseItemToC : XDR.IMessage
{
	public const int nMsgID = 42319226;

	private bool bSubMessageFlag;

	public uint nFailCode;
	public string strErrorMsg;
	/// <summary>
	/// Allocated once here; Load fills this same instance in place through LoadMessage instead of
	/// replacing it, so any other reference to it sees the newly loaded values.
	/// </summary>
	public _LBBY_ITEM item = new _LBBY_ITEM();

	public CYLERIX_LBBY_UseItemToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_UseItemToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_UseItemToC.nMsgID);
		}

		nLength += Serializer.GetUIntLength(this.nFailCode);
		nLength += Serializer.GetStringLength(this.strErrorMsg, "utf-8");
		// Unlike the list messages there is no count prefix: exactly one item follows the error
		// message in GetLength, Save and Load.
		nLength += Serializer.GetMessageLength(this.item);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_UseItemToC.nMsgID));
		}

		Serializer.SaveUInt(stream, this.nFailCode);
		Serializer.SaveString(stream, this.strErrorMsg, "utf-8");
		Serializer.SaveMessage(stream, this.item);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_UseItemToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_UseItemToC.Load() - Invalid message identifier");
			}
		}

		this.nFailCode = Serializer.LoadUInt(stream);
		this.strErrorMsg = Serializer.LoadString(stream, "utf-8");
		Serializer.LoadMessage(stream, this.item);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_SetItemSlotToS
// 아이템 슬롯변경 및 장착여부
public sealed class CYLERIX_LBBY_SetItemSlotToS : XDR.IMessage
{
	public const int nMsgID = 251960842;

	private bool bSubMessageFlag;

	public long llItemSeq;
	public int nSlotNo;
	public bool bSwitch;

	public CYLERIX_LBBY_SetItemSlotToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_SetItemSlotToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_SetItemSlotToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llItemSeq);
		nLength += Serializer.GetIntLength(this.nSlotNo);
		nLength += Serializer.GetBooleanLength(this.bSwitch);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_SetItemSlotToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llItemSeq);
		Serializer.SaveInt(stream, this.nSlotNo);
		// The bool goes last on the wire, after the long sequence and the int slot number, and
		// Load reads them back in that order.
		Serializer.SaveBoolean(stream, this.bSwitch);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_SetItemSlotToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_SetItemSlotToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = Serializer.LoadLong(stream);
		this.nSlotNo = Serializer.LoadInt(stream);
		this.bSwitch = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion

#region CYLERIX_LBBY_SetItemSlotToC
// 슬롯변경 응답
public sealed class CYLERIX_LBBY_SetItemSlotToC : XDR.IMessage
{
	public const int nMsgID = 110569066;

	private bool bSubMessageFlag;

	public uint nFailCode;
	public string strErrorMsg;
	/// <summary>
	/// Filled by Load with fresh items in wire order, after being cleared, as in the other list
	/// messages.
	/// </summary>
	public LinkedList<_LBBY_ITEM> listItemResult = new LinkedList<_LBBY_ITEM>();

	public CYLERIX_LBBY_SetItemSlotToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_SetItemSlotToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_SetItemSlotToC.nMsgID);
		}

		nLength += Serializer.GetUIntLength(this.nFailCode);
		nLength += Serializer.GetStringLength(this.strErrorMsg, "utf-8");

		// Four bytes for the Int32 count that Save writes directly; unlike the purchase result
		// there is no coin field after the items, so the list ends the message.
		nLength += 4;
		foreach(XDR.IMessage msg in this.listItemResult)
		{
			nLength += Serializer.GetMessageLength(msg);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_SetItemSlotToC.nMsgID));
		}

		Serializer.SaveUInt(stream, this.nFailCode);
		Serializer.SaveString(stream, this.strErrorMsg, "utf-8");

		stream.Write(IPAddress.HostToNetworkOrder(this.listItemResult.Count));
		foreach(XDR.IMessage msg in this.listItemResult)
		{
			Serializer.SaveMessage(stream, msg);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_LBBY_SetItemSlotToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_SetItemSlotToC.Load() - Invalid message identifier");
			}
		}

		this.nFailCode = Serializer.LoadUInt(stream);
		this.strErrorMsg = Serializer.LoadString(stream, "utf-8");

		this.listItemResult.Clear();

		// The count is converted back from network order before looping, mirroring the
		// HostToNetworkOrder call in Save; a negative value yields an empty list.
		int nTempItemResult = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nTempItemResult; ++i)
		{
			_LBBY_ITEM msg = new _LBBY_ITEM();
			Serializer.LoadMessage(stream, msg);
			this.listItemResult.AddLast(msg);
		}
	}

	/// <summary>
	/// Set this before calling GetLength, Save or Load, since all three read the flag at call time
	/// rather than caching it.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
#endregion
