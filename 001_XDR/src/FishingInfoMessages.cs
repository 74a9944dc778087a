/*
 * Defines fishing-related message types, each derived from XDR.IMessage, that turn their public
 * fields into a byte stream and read them back. Each class follows the same contract: GetLength
 * adds up the encoded size of its fields, Save writes them in a fixed order, and Load reads them
 * back in that same order. The three methods must change together whenever a field is added,
 * removed or reordered. Unless the sub-message flag is set, an encoding begins with the class's
 * own 4-byte identifier in network byte order, and Load checks it before reading anything else.
 * Collections are written as a 4-byte big-endian count followed by their elements, and larger
 * messages embed smaller ones through Serializer.SaveMessage and LoadMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
/// <summary>
/// Carries scalar reward values, a string reward item field and a list of long item ids; both item
/// fields are always encoded, whichever of them the caller fills.
/// </summary>
public sealed class _FISHING_FishingLog : XDR.IMessage
{
	public const int nMsgID = 87316202;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the leading identifier; it starts false, so a
	/// new instance encodes as a standalone message. Writer and reader must agree on it, or Load
	/// either compares the first field against the identifier or leaves the identifier to be read
	/// as nId.
	/// </summary>
	private bool bSubMessageFlag;
	public int nId;
	public string strTitle;
	public string strDesc;
	public int nRewardGold;
	public int nRewardExp;
	public int nRewardItemCount;
	public string strRewardItemId;
	/// <summary>
	/// Initialized here so GetLength, Save and Load can use it without a null check; assigning null
	/// to this public field makes those calls throw NullReferenceException.
	/// </summary>
	public List<long> vecRewardItemId = new List<long>();
	public _FISHING_FishingLog()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_FishingLog";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			// Counts the identifier only in the standalone case, mirroring the conditional write
			// in Save so the reported length matches the bytes actually written.
			num += Serializer.GetIntLength(87316202);
		}
		num += Serializer.GetIntLength(nId);
		num += Serializer.GetStringLength(strTitle, "utf-8");
		num += Serializer.GetStringLength(strDesc, "utf-8");
		num += Serializer.GetIntLength(nRewardGold);
		num += Serializer.GetIntLength(nRewardExp);
		num += Serializer.GetIntLength(nRewardItemCount);
		num += Serializer.GetStringLength(strRewardItemId, "utf-8");
		// Reserves the 4 bytes of the element count that Save writes with BinaryWriter.Write(int);
		// an empty list still costs these 4 bytes.
		num += 4;
		using (List<long>.Enumerator enumerator = vecRewardItemId.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				num += Serializer.GetLongLength(enumerator.Current);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder makes the identifier big-endian on any machine, and
			// BinaryWriter.Write(int) emits exactly 4 bytes for it.
			stream.Write(IPAddress.HostToNetworkOrder(87316202));
		}
		Serializer.SaveInt(stream, nId);
		Serializer.SaveString(stream, strTitle, "utf-8");
		Serializer.SaveString(stream, strDesc, "utf-8");
		Serializer.SaveInt(stream, nRewardGold);
		Serializer.SaveInt(stream, nRewardExp);
		Serializer.SaveInt(stream, nRewardItemCount);
		Serializer.SaveString(stream, strRewardItemId, "utf-8");
		// The count bypasses Serializer and goes out as a raw big-endian int: three ids become
		// bytes 00 00 00 03 followed by three SaveLong encodings, and Load reverses this with
		// NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(vecRewardItemId.Count));
		using (List<long>.Enumerator enumerator = vecRewardItemId.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				long current = enumerator.Current;
				Serializer.SaveLong(stream, current);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// A mismatch throws XDRException before any field is assigned, so feeding the wrong
			// message type leaves this object's fields unchanged.
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 87316202)
			{
				throw new XDRException("_FISHING_FishingLog.Load() - Invalid message identifier");
			}
		}
		// From here on each field is assigned as soon as it is read; if a read fails midway,
		// earlier fields already hold new values while later ones keep their old values.
		nId = Serializer.LoadInt(stream);
		strTitle = Serializer.LoadString(stream, "utf-8");
		strDesc = Serializer.LoadString(stream, "utf-8");
		nRewardGold = Serializer.LoadInt(stream);
		nRewardExp = Serializer.LoadInt(stream);
		nRewardItemCount = Serializer.LoadInt(stream);
		strRewardItemId = Serializer.LoadString(stream, "utf-8");
		// Clearing first makes Load replace rather than append when the same instance is reused
		// for several messages.
		vecRewardItemId.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count skips the loop and leaves the list empty; no upper bound is
		// applied, so a large count keeps reading until the stream runs out.
		for (int i = 0; i < num2; i++)
		{
			long item = Serializer.LoadLong(stream);
			vecRewardItemId.Add(item);
		}
	}
	/// <summary>
	/// Takes effect only for calls made after it, because GetLength, Save and Load each test the
	/// flag when they start.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Holds only scalar fields, so on success Load overwrites every field and needs no clearing step
/// like the list-bearing messages.
/// </summary>
public sealed class _FISHING_FriendExtraInfo : XDR.IMessage
{
	public const int nMsgID = 256587210;
	private bool bSubMessageFlag;
	public long llMemberNo;
	public int nProfileFishType;
	public int nLv;
	public bool bVisited;
	public float fFishSize;
	public int nFishSizeGrade;
	public float fProduceValue;
	public int nSelectedAchieveId;
	public _FISHING_FriendExtraInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_FriendExtraInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(256587210);
		}
		// llMemberNo is a long while the fields after it are ints, so its position must match Save
		// and Load exactly or every later field is misaligned.
		num += Serializer.GetLongLength(llMemberNo);
		num += Serializer.GetIntLength(nProfileFishType);
		num += Serializer.GetIntLength(nLv);
		num += Serializer.GetBooleanLength(bVisited);
		num += Serializer.GetFloatLength(fFishSize);
		num += Serializer.GetIntLength(nFishSizeGrade);
		num += Serializer.GetFloatLength(fProduceValue);
		// The last field is summed inside the return expression; a new field belongs before it
		// here and at the matching position in Save and Load.
		return num + Serializer.GetIntLength(nSelectedAchieveId);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(256587210));
		}
		Serializer.SaveLong(stream, llMemberNo);
		Serializer.SaveInt(stream, nProfileFishType);
		Serializer.SaveInt(stream, nLv);
		// Booleans and floats also go through Serializer, so their byte form is defined there
		// rather than by BinaryWriter.
		Serializer.SaveBoolean(stream, bVisited);
		Serializer.SaveFloat(stream, fFishSize);
		Serializer.SaveInt(stream, nFishSizeGrade);
		Serializer.SaveFloat(stream, fProduceValue);
		Serializer.SaveInt(stream, nSelectedAchieveId);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 256587210)
			{
				throw new XDRException("_FISHING_FriendExtraInfo.Load() - Invalid message identifier");
			}
		}
		llMemberNo = Serializer.LoadLong(stream);
		nProfileFishType = Serializer.LoadInt(stream);
		nLv = Serializer.LoadInt(stream);
		bVisited = Serializer.LoadBoolean(stream);
		fFishSize = Serializer.LoadFloat(stream);
		nFishSizeGrade = Serializer.LoadInt(stream);
		fProduceValue = Serializer.LoadFloat(stream);
		nSelectedAchieveId = Serializer.LoadInt(stream);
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
public sealed class _FISHING_VisitFriendInfo : XDR.IMessage
{
	public const int nMsgID = 168683962;
	private bool bSubMessageFlag;
	public int nCashGain;
	/// <summary>
	/// A LinkedList keeps insertion order: Save walks it from head to tail and Load appends with
	/// AddLast, so a round trip reproduces the same sequence.
	/// </summary>
	public LinkedList<long> lstFriendMemberNo = new LinkedList<long>();
	public _FISHING_VisitFriendInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_VisitFriendInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(168683962);
		}
		num += Serializer.GetIntLength(nCashGain);
		// Reserves 4 bytes for the count; with two member numbers the total is the optional
		// identifier length, GetIntLength(nCashGain), 4, and two GetLongLength terms.
		num += 4;
		using (LinkedList<long>.Enumerator enumerator = lstFriendMemberNo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				num += Serializer.GetLongLength(enumerator.Current);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(168683962));
		}
		Serializer.SaveInt(stream, nCashGain);
		// LinkedList.Count is maintained by the list, so the count written here equals the number
		// of nodes the loop below saves.
		stream.Write(IPAddress.HostToNetworkOrder(lstFriendMemberNo.Count));
		using (LinkedList<long>.Enumerator enumerator = lstFriendMemberNo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				long current = enumerator.Current;
				Serializer.SaveLong(stream, current);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 168683962)
			{
				throw new XDRException("_FISHING_VisitFriendInfo.Load() - Invalid message identifier");
			}
		}
		nCashGain = Serializer.LoadInt(stream);
		// Cleared before reading so a reused instance does not keep entries from an earlier Load.
		lstFriendMemberNo.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			long value = Serializer.LoadLong(stream);
			lstFriendMemberNo.AddLast(value);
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
/// <summary>
/// Smallest message here: the optional identifier followed by a single int.
/// </summary>
public sealed class _FISHING_RevertCastingInfo : XDR.IMessage
{
	public const int nMsgID = 171944458;
	private bool bSubMessageFlag;
	public int nTryCount;
	public _FISHING_RevertCastingInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_RevertCastingInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(171944458);
		}
		// The single field is added in the return expression, after the optional identifier.
		return num + Serializer.GetIntLength(nTryCount);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(171944458));
		}
		Serializer.SaveInt(stream, nTryCount);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 171944458)
			{
				throw new XDRException("_FISHING_RevertCastingInfo.Load() - Invalid message identifier");
			}
		}
		nTryCount = Serializer.LoadInt(stream);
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
/// <summary>
/// Used standalone and as the value type of _FISHING_SpecialMapRawInfo.mapTicket, where each
/// instance is written through Serializer.SaveMessage.
/// </summary>
public sealed class _FISHING_SpecialMapTicketRawInfo : XDR.IMessage
{
	public const int nMsgID = 17670778;
	private bool bSubMessageFlag;
	public int nTicketId;
	public long llSec;
	public int nFishPrice;
	public int nGoldPrice;
	public _FISHING_SpecialMapTicketRawInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_SpecialMapTicketRawInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(17670778);
		}
		num += Serializer.GetIntLength(nTicketId);
		num += Serializer.GetLongLength(llSec);
		num += Serializer.GetIntLength(nFishPrice);
		return num + Serializer.GetIntLength(nGoldPrice);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(17670778));
		}
		Serializer.SaveInt(stream, nTicketId);
		// llSec is a long between two ints; Load reads the four fields in exactly this order, and
		// reading llSec as an int would shift nFishPrice and nGoldPrice.
		Serializer.SaveLong(stream, llSec);
		Serializer.SaveInt(stream, nFishPrice);
		Serializer.SaveInt(stream, nGoldPrice);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 17670778)
			{
				throw new XDRException("_FISHING_SpecialMapTicketRawInfo.Load() - Invalid message identifier");
			}
		}
		nTicketId = Serializer.LoadInt(stream);
		llSec = Serializer.LoadLong(stream);
		nFishPrice = Serializer.LoadInt(stream);
		nGoldPrice = Serializer.LoadInt(stream);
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
public sealed class _FISHING_SpecialMapRawInfo : XDR.IMessage
{
	public const int nMsgID = 44662218;
	private bool bSubMessageFlag;
	public bool bOpened;
	public string strFisheryName;
	public int nFisheryId;
	public long llOpenDate;
	public long llCloseDate;
	public string strMessage;
	/// <summary>
	/// Keyed by int; each key is written separately before its ticket, so nothing here requires it
	/// to equal the ticket's nTicketId, and Load does not compare them.
	/// </summary>
	public Dictionary<int, _FISHING_SpecialMapTicketRawInfo> mapTicket = new Dictionary<int, _FISHING_SpecialMapTicketRawInfo>();
	public _FISHING_SpecialMapRawInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_SpecialMapRawInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(44662218);
		}
		// Scalars and two strings come before the map, so a wrong string length from
		// GetStringLength would throw off the size without affecting the order of the written
		// fields.
		num += Serializer.GetBooleanLength(bOpened);
		num += Serializer.GetStringLength(strFisheryName, "utf-8");
		num += Serializer.GetIntLength(nFisheryId);
		num += Serializer.GetLongLength(llOpenDate);
		num += Serializer.GetLongLength(llCloseDate);
		num += Serializer.GetStringLength(strMessage, "utf-8");
		num += 4;
		using (Dictionary<int, _FISHING_SpecialMapTicketRawInfo>.Enumerator enumerator = mapTicket.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, _FISHING_SpecialMapTicketRawInfo> current = enumerator.Current;
				// Each entry costs the key's int length plus whatever GetMessageLength reports for
				// the nested ticket.
				num += Serializer.GetIntLength(current.Key);
				num += Serializer.GetMessageLength(current.Value);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(44662218));
		}
		Serializer.SaveBoolean(stream, bOpened);
		Serializer.SaveString(stream, strFisheryName, "utf-8");
		Serializer.SaveInt(stream, nFisheryId);
		Serializer.SaveLong(stream, llOpenDate);
		Serializer.SaveLong(stream, llCloseDate);
		Serializer.SaveString(stream, strMessage, "utf-8");
		stream.Write(IPAddress.HostToNetworkOrder(mapTicket.Count));
		// Entries are written in Dictionary enumeration order, which is not sorted, so a reader
		// should not rely on the order of tickets in the stream.
		using (Dictionary<int, _FISHING_SpecialMapTicketRawInfo>.Enumerator enumerator = mapTicket.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, _FISHING_SpecialMapTicketRawInfo> current = enumerator.Current;
				Serializer.SaveInt(stream, current.Key);
				Serializer.SaveMessage(stream, current.Value);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 44662218)
			{
				throw new XDRException("_FISHING_SpecialMapRawInfo.Load() - Invalid message identifier");
			}
		}
		bOpened = Serializer.LoadBoolean(stream);
		strFisheryName = Serializer.LoadString(stream, "utf-8");
		nFisheryId = Serializer.LoadInt(stream);
		llOpenDate = Serializer.LoadLong(stream);
		llCloseDate = Serializer.LoadLong(stream);
		strMessage = Serializer.LoadString(stream, "utf-8");
		// Cleared so a reused instance ends up holding only the tickets from this stream.
		mapTicket.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			int key = Serializer.LoadInt(stream);
			// A new ticket object per entry, so the map never shares one instance between keys.
			_FISHING_SpecialMapTicketRawInfo value = new _FISHING_SpecialMapTicketRawInfo();
			Serializer.LoadMessage(stream, value);
			// Dictionary.Add throws ArgumentException if the stream repeats a key, leaving the map
			// with only the entries read before the duplicate.
			mapTicket.Add(key, value);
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
/// <summary>
/// This entry is nested inside CYLERIX_FISHING_MasterDataVerify.vecMasterDataInfo.
/// </summary>
public sealed class _FISHING_MasterDataVerifyInfo : XDR.IMessage
{
	public const int nMsgID = 92028778;
	private bool bSubMessageFlag;
	public string strMasterDataId;
	public int nVersion;
	public _FISHING_MasterDataVerifyInfo()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_MasterDataVerifyInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(92028778);
		}
		// The string comes first, so its reported length must match what SaveString writes, or the
		// size of the whole message is wrong.
		num += Serializer.GetStringLength(strMasterDataId, "utf-8");
		return num + Serializer.GetIntLength(nVersion);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(92028778));
		}
		Serializer.SaveString(stream, strMasterDataId, "utf-8");
		Serializer.SaveInt(stream, nVersion);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 92028778)
			{
				throw new XDRException("_FISHING_MasterDataVerifyInfo.Load() - Invalid message identifier");
			}
		}
		strMasterDataId = Serializer.LoadString(stream, "utf-8");
		// Read after the string, matching the order in Save; swapping them would read string bytes
		// as the version.
		nVersion = Serializer.LoadInt(stream);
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
/// <summary>
/// Has no scalar fields: its encoding is the optional identifier, a 4-byte count, and one nested
/// _FISHING_MasterDataVerifyInfo per list element.
/// </summary>
public sealed class CYLERIX_FISHING_MasterDataVerify : XDR.IMessage
{
	public const int nMsgID = 84114378;
	private bool bSubMessageFlag;
	public List<_FISHING_MasterDataVerifyInfo> vecMasterDataInfo = new List<_FISHING_MasterDataVerifyInfo>();
	public CYLERIX_FISHING_MasterDataVerify()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_MasterDataVerify";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(84114378);
		}
		// 4 bytes for the element count; an empty list therefore encodes as just the optional
		// identifier and these 4 bytes.
		num += 4;
		using (List<_FISHING_MasterDataVerifyInfo>.Enumerator enumerator = vecMasterDataInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_FISHING_MasterDataVerifyInfo current = enumerator.Current;
				num += Serializer.GetMessageLength(current);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(84114378));
		}
		// The count is written before any element so Load knows how many nested messages to read;
		// it comes from the same list the loop then walks.
		stream.Write(IPAddress.HostToNetworkOrder(vecMasterDataInfo.Count));
		using (List<_FISHING_MasterDataVerifyInfo>.Enumerator enumerator = vecMasterDataInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_FISHING_MasterDataVerifyInfo current = enumerator.Current;
				Serializer.SaveMessage(stream, current);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 84114378)
			{
				throw new XDRException("CYLERIX_FISHING_MasterDataVerify.Load() - Invalid message identifier");
			}
		}
		// Cleared before reading so repeated Loads on one instance do not accumulate entries.
		vecMasterDataInfo.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			// A fresh entry per iteration, because each list element must be its own object for
			// LoadMessage to fill.
			_FISHING_MasterDataVerifyInfo item = new _FISHING_MasterDataVerifyInfo();
			Serializer.LoadMessage(stream, item);
			vecMasterDataInfo.Add(item);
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
public sealed class _FISHING_FIGHTING_PATTERN_INFO : XDR.IMessage
{
	public const int nMsgID = 167678394;
	private bool bSubMessageFlag;
	public int nIdx;
	public int nUserLv;
	public int nType;
	/// <summary>
	/// Floats follow their count one by one; five values cost 4 bytes plus five GetFloatLength
	/// terms.
	/// </summary>
	public List<float> vecPattern = new List<float>();
	public _FISHING_FIGHTING_PATTERN_INFO()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_FIGHTING_PATTERN_INFO";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			// The identifier is counted only for standalone encoding, matching Save and Load
			// below.
			num += Serializer.GetIntLength(167678394);
		}
		num += Serializer.GetIntLength(nIdx);
		num += Serializer.GetIntLength(nUserLv);
		num += Serializer.GetIntLength(nType);
		num += 4;
		using (List<float>.Enumerator enumerator = vecPattern.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				num += Serializer.GetFloatLength(enumerator.Current);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(167678394));
		}
		Serializer.SaveInt(stream, nIdx);
		Serializer.SaveInt(stream, nUserLv);
		Serializer.SaveInt(stream, nType);
		// The count is written after the three ints, so Load must read nIdx, nUserLv and nType
		// before it.
		stream.Write(IPAddress.HostToNetworkOrder(vecPattern.Count));
		using (List<float>.Enumerator enumerator = vecPattern.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				float current = enumerator.Current;
				Serializer.SaveFloat(stream, current);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 167678394)
			{
				throw new XDRException("_FISHING_FIGHTING_PATTERN_INFO.Load() - Invalid message identifier");
			}
		}
		nIdx = Serializer.LoadInt(stream);
		nUserLv = Serializer.LoadInt(stream);
		nType = Serializer.LoadInt(stream);
		// Cleared so the list reflects only the stream just read.
		vecPattern.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			float item = Serializer.LoadFloat(stream);
			vecPattern.Add(item);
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
/// <summary>
/// Middle level of a three-level nesting: _FISHING_FIGHTING_PATTERN maps int keys to these, and
/// each holds a list of _FISHING_FIGHTING_PATTERN_INFO entries.
/// </summary>
public sealed class _FISHING_FIGHTING_PATTERN_FISH_RARE : XDR.IMessage
{
	public const int nMsgID = 11162442;
	private bool bSubMessageFlag;
	public List<_FISHING_FIGHTING_PATTERN_INFO> vecPatternInfo = new List<_FISHING_FIGHTING_PATTERN_INFO>();
	public _FISHING_FIGHTING_PATTERN_FISH_RARE()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_FIGHTING_PATTERN_FISH_RARE";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(11162442);
		}
		// 4 bytes for the count, then each nested entry's full length as reported by
		// GetMessageLength.
		num += 4;
		using (List<_FISHING_FIGHTING_PATTERN_INFO>.Enumerator enumerator = vecPatternInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_FISHING_FIGHTING_PATTERN_INFO current = enumerator.Current;
				num += Serializer.GetMessageLength(current);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(11162442));
		}
		stream.Write(IPAddress.HostToNetworkOrder(vecPatternInfo.Count));
		using (List<_FISHING_FIGHTING_PATTERN_INFO>.Enumerator enumerator = vecPatternInfo.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_FISHING_FIGHTING_PATTERN_INFO current = enumerator.Current;
				// Each nested entry is written through SaveMessage in list order, and Load re-adds
				// them in the same order.
				Serializer.SaveMessage(stream, current);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 11162442)
			{
				throw new XDRException("_FISHING_FIGHTING_PATTERN_FISH_RARE.Load() - Invalid message identifier");
			}
		}
		vecPatternInfo.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			// A new instance per iteration, so entries never alias one another.
			_FISHING_FIGHTING_PATTERN_INFO item = new _FISHING_FIGHTING_PATTERN_INFO();
			Serializer.LoadMessage(stream, item);
			vecPatternInfo.Add(item);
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
public sealed class _FISHING_FIGHTING_PATTERN : XDR.IMessage
{
	public const int nMsgID = 40800410;
	private bool bSubMessageFlag;
	/// <summary>
	/// Outermost pattern container, keyed by int; each value is a
	/// _FISHING_FIGHTING_PATTERN_FISH_RARE whose list holds the individual patterns.
	/// </summary>
	public Dictionary<int, _FISHING_FIGHTING_PATTERN_FISH_RARE> mapPatternInfoList = new Dictionary<int, _FISHING_FIGHTING_PATTERN_FISH_RARE>();
	public _FISHING_FIGHTING_PATTERN()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_FIGHTING_PATTERN";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(40800410);
		}
		num += 4;
		using (Dictionary<int, _FISHING_FIGHTING_PATTERN_FISH_RARE>.Enumerator enumerator = mapPatternInfoList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, _FISHING_FIGHTING_PATTERN_FISH_RARE> current = enumerator.Current;
				// Per entry: the key's int length plus the nested message length, which itself
				// includes a count and every inner pattern.
				num += Serializer.GetIntLength(current.Key);
				num += Serializer.GetMessageLength(current.Value);
			}
		}
		return num;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(40800410));
		}
		// Written in Dictionary enumeration order, which is not sorted; the key precedes each
		// nested message so Load can rebuild the map.
		stream.Write(IPAddress.HostToNetworkOrder(mapPatternInfoList.Count));
		using (Dictionary<int, _FISHING_FIGHTING_PATTERN_FISH_RARE>.Enumerator enumerator = mapPatternInfoList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, _FISHING_FIGHTING_PATTERN_FISH_RARE> current = enumerator.Current;
				Serializer.SaveInt(stream, current.Key);
				Serializer.SaveMessage(stream, current.Value);
			}
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 40800410)
			{
				throw new XDRException("_FISHING_FIGHTING_PATTERN.Load() - Invalid message identifier");
			}
		}
		// Cleared so a reused instance holds only the entries from this stream.
		mapPatternInfoList.Clear();
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			int key = Serializer.LoadInt(stream);
			_FISHING_FIGHTING_PATTERN_FISH_RARE value = new _FISHING_FIGHTING_PATTERN_FISH_RARE();
			Serializer.LoadMessage(stream, value);
			// A repeated key in the stream makes Dictionary.Add throw ArgumentException, ending
			// the load with a partly filled map.
			mapPatternInfoList.Add(key, value);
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
