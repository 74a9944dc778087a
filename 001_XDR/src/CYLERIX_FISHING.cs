/*
 * Defines fishing-feature messages that each write themselves to a binary stream and read
 * themselves back through the XDR serializer. Every class keeps the same contract: GetLength
 * predicts the byte count, Save writes the fields in a fixed order, and Load reads them in that
 * same order, so a change to one of the three must be made in all of them and on the peer. A
 * leading message identifier is written and checked only when the sub-message flag is false.
 * Nested messages, such as the per-fishery log entries, are written inside their parent through
 * SaveMessage and LoadMessage. Every collection is preceded by a four-byte element count.
 */
using XDR;
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class CYLERIX_FISHING_QuestCompleteRewardToC : IMessage
{
	/// <summary>
	/// Written as the first four bytes of a standalone message and compared on Load, so both ends
	/// must agree on this value for the message to be accepted.
	/// </summary>
	public const int nMsgID = 261432314;
	/// <summary>
	/// When true, the message is embedded in another one, and GetLength, Save and Load all skip the
	/// identifier; all three read this same flag, so it must be set before any of them runs and
	/// must match on the writing and reading side.
	/// </summary>
	private bool bSubMessageFlag = false;
	public int nResult;
	public string strResult;
	public int nId;
	public long llRewardGameMoney;
	public long llRewardCashMoney;
	public uint nRewardExp;
	public uint nPreExp;
	public uint nPreLevelUpEP;
	public uint nNextLevelUpEP;
	public uint nTotalExp;
	public bool bLevelUp;
	public int nNewOpenFishery;
	/// <summary>
	/// Reward items, written in list order after a four-byte count; LinkedList keeps insertion
	/// order, so Load rebuilds them in the order they were saved.
	/// </summary>
	public LinkedList<_FISHING_ITEM> lstRewardItemList = new LinkedList<_FISHING_ITEM>();
	public long llGameMoney;
	public long llCashMoney;
	public int nLv;

	public CYLERIX_FISHING_QuestCompleteRewardToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_QuestCompleteRewardToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		// The identifier is counted only for a standalone message, matching the same condition in
		// Save and Load so the predicted length equals the bytes written.
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += XDR.Translator.Serializer.GetIntLength(nResult);
		nLen += XDR.Translator.Serializer.GetStringLength(strResult,"utf-8");
		nLen += XDR.Translator.Serializer.GetIntLength(nId);
		nLen += XDR.Translator.Serializer.GetLongLength(llRewardGameMoney);
		nLen += XDR.Translator.Serializer.GetLongLength(llRewardCashMoney);
		nLen += XDR.Translator.Serializer.GetUIntLength(nRewardExp);
		nLen += XDR.Translator.Serializer.GetUIntLength(nPreExp);
		nLen += XDR.Translator.Serializer.GetUIntLength(nPreLevelUpEP);
		nLen += XDR.Translator.Serializer.GetUIntLength(nNextLevelUpEP);
		nLen += XDR.Translator.Serializer.GetUIntLength(nTotalExp);
		nLen += XDR.Translator.Serializer.GetBooleanLength(bLevelUp);
		nLen += XDR.Translator.Serializer.GetIntLength(nNewOpenFishery);
		// Accounts for the element count that Save writes with stream.Write of an int, which takes
		// four bytes whatever the list size, including an empty list.
		nLen += 4;
		foreach(_FISHING_ITEM iter in lstRewardItemList)
		{
			// Each item contributes its own serialized length, so the total follows whatever
			// fields the item type writes.
			nLen += XDR.Translator.Serializer.GetMessageLength(iter);
		}
		nLen += XDR.Translator.Serializer.GetLongLength(llGameMoney);
		nLen += XDR.Translator.Serializer.GetLongLength(llCashMoney);
		nLen += XDR.Translator.Serializer.GetIntLength(nLv);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder converts to big-endian before BinaryWriter writes the int, which
			// would otherwise use little-endian byte order on common hosts.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The order of these calls is the wire layout; moving, adding or removing a field here
		// needs the same change in GetLength and Load.
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		XDR.Translator.Serializer.SaveInt(stream, nId);
		XDR.Translator.Serializer.SaveLong(stream, llRewardGameMoney);
		XDR.Translator.Serializer.SaveLong(stream, llRewardCashMoney);
		XDR.Translator.Serializer.SaveUInt(stream, nRewardExp);
		XDR.Translator.Serializer.SaveUInt(stream, nPreExp);
		XDR.Translator.Serializer.SaveUInt(stream, nPreLevelUpEP);
		XDR.Translator.Serializer.SaveUInt(stream, nNextLevelUpEP);
		XDR.Translator.Serializer.SaveUInt(stream, nTotalExp);
		XDR.Translator.Serializer.SaveBoolean(stream, bLevelUp);
		XDR.Translator.Serializer.SaveInt(stream, nNewOpenFishery);
		// The count is written raw in network order, for example three items become the bytes 00
		// 00 00 03, and Load reads it back to know how many items follow.
		stream.Write(IPAddress.HostToNetworkOrder(lstRewardItemList.Count));
		foreach(_FISHING_ITEM iter in lstRewardItemList)
		{
			XDR.Translator.Serializer.SaveMessage(stream, iter);
		}
		XDR.Translator.Serializer.SaveLong(stream, llGameMoney);
		XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
		XDR.Translator.Serializer.SaveInt(stream, nLv);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			// Reading the identifier consumes four bytes even when it does not match; a mismatch
			// throws before any field is assigned, so the object keeps its earlier values.
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_QuestCompleteRewardToC.Load() - Invalid message identifier");
			}
		}
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		nId = XDR.Translator.Serializer.LoadInt(stream);
		llRewardGameMoney = XDR.Translator.Serializer.LoadLong(stream);
		llRewardCashMoney = XDR.Translator.Serializer.LoadLong(stream);
		nRewardExp = XDR.Translator.Serializer.LoadUInt(stream);
		nPreExp = XDR.Translator.Serializer.LoadUInt(stream);
		nPreLevelUpEP = XDR.Translator.Serializer.LoadUInt(stream);
		nNextLevelUpEP = XDR.Translator.Serializer.LoadUInt(stream);
		nTotalExp = XDR.Translator.Serializer.LoadUInt(stream);
		bLevelUp = XDR.Translator.Serializer.LoadBoolean(stream);
		nNewOpenFishery = XDR.Translator.Serializer.LoadInt(stream);
		// Clearing first makes a repeated Load on the same instance replace the items instead of
		// appending to them.
		lstRewardItemList.Clear();
		int iLen_lstRewardItemList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero, or a negative count, leaves the list empty because the loop body never
		// runs.
		for (int i = 0; i < iLen_lstRewardItemList; ++i)
		{
			// Each item is a fresh instance, so list entries do not share state with one another
			// or with earlier loads.
			_FISHING_ITEM tmp = new _FISHING_ITEM();
			XDR.Translator.Serializer.LoadMessage(stream, tmp);
			lstRewardItemList.AddLast(tmp);
		}
		llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
		llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
		nLv = XDR.Translator.Serializer.LoadInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class CYLERIX_FISHING_RevertEnhanchingItemToC : IMessage
{
	public const int nMsgID = 51769994;
	private bool bSubMessageFlag = false;
	public int nResult;
	public string strResult;
	public long llItemSeq;
	/// <summary>
	/// Holds one nested item rather than a collection: GetLength, Save and Load handle it without a
	/// count prefix. Load fills this existing instance in place, so any other reference to it sees
	/// the newly read values.
	/// </summary>
	public _FISHING_ITEM lstItem = new _FISHING_ITEM();
	public long llGameMoney;
	public long llCashMoney;

	public CYLERIX_FISHING_RevertEnhanchingItemToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_RevertEnhanchingItemToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += XDR.Translator.Serializer.GetIntLength(nResult);
		nLen += XDR.Translator.Serializer.GetStringLength(strResult,"utf-8");
		nLen += XDR.Translator.Serializer.GetLongLength(llItemSeq);
		nLen += XDR.Translator.Serializer.GetMessageLength(lstItem);
		nLen += XDR.Translator.Serializer.GetLongLength(llGameMoney);
		nLen += XDR.Translator.Serializer.GetLongLength(llCashMoney);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
		XDR.Translator.Serializer.SaveMessage(stream, lstItem);
		XDR.Translator.Serializer.SaveLong(stream, llGameMoney);
		XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_RevertEnhanchingItemToC.Load() - Invalid message identifier");
			}
		}
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
		// Loads into the field's existing object instead of replacing it, which relies on the
		// field initializer having created it; assigning null to it before Load would leave
		// nothing to load into.
		XDR.Translator.Serializer.LoadMessage(stream, lstItem);
		llGameMoney = XDR.Translator.Serializer.LoadLong(stream);
		llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class CYLERIX_FISHING_ReHookingFishToC : IMessage
{
	public const int nMsgID = 22200058;
	private bool bSubMessageFlag = false;
	public int nResult;
	public string strResult;
	public long llRetryCashMoney;
	public long llCashMoney;
	public int nRemainRetryCount;

	public CYLERIX_FISHING_ReHookingFishToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_ReHookingFishToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += XDR.Translator.Serializer.GetIntLength(nResult);
		nLen += XDR.Translator.Serializer.GetStringLength(strResult,"utf-8");
		nLen += XDR.Translator.Serializer.GetLongLength(llRetryCashMoney);
		nLen += XDR.Translator.Serializer.GetLongLength(llCashMoney);
		nLen += XDR.Translator.Serializer.GetIntLength(nRemainRetryCount);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		XDR.Translator.Serializer.SaveLong(stream, llRetryCashMoney);
		XDR.Translator.Serializer.SaveLong(stream, llCashMoney);
		XDR.Translator.Serializer.SaveInt(stream, nRemainRetryCount);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_ReHookingFishToC.Load() - Invalid message identifier");
			}
		}
		// Fields are read in exactly the order Save writes them: result code, result text, two
		// longs, then the remaining count.
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		llRetryCashMoney = XDR.Translator.Serializer.LoadLong(stream);
		llCashMoney = XDR.Translator.Serializer.LoadLong(stream);
		nRemainRetryCount = XDR.Translator.Serializer.LoadInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class _FISHING_FishingLogByFisheryPoint : IMessage
{
	public const int nMsgID = 37629754;
	/// <summary>
	/// Instances are also loaded as elements of the per-fishery log list, where this flag decides
	/// whether each entry carries its own identifier.
	/// </summary>
	private bool bSubMessageFlag = false;
	public int nFisheryId;
	/// <summary>
	/// Written as a four-byte count followed by one key and one value per entry, with no per-entry
	/// prefix.
	/// </summary>
	public Dictionary<int,bool> mapFishingLog = new Dictionary<int,bool>();

	public _FISHING_FishingLogByFisheryPoint()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_FishingLogByFisheryPoint";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += XDR.Translator.Serializer.GetIntLength(nFisheryId);
		nLen += 4;
		foreach(KeyValuePair<int,bool> iter in mapFishingLog)
		{
			// Each entry adds the length of one int key plus one bool value, mirroring the two
			// calls per entry in Save.
			nLen += XDR.Translator.Serializer.GetIntLength(iter.Key);
			nLen += XDR.Translator.Serializer.GetBooleanLength(iter.Value);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nFisheryId);
		stream.Write(IPAddress.HostToNetworkOrder(mapFishingLog.Count));
		// Pairs go out in the dictionary's enumeration order, which is not sorted by key; the
		// reader rebuilds a dictionary, so lookups do not depend on that order.
		foreach(KeyValuePair<int,bool> iter in mapFishingLog)
		{
			XDR.Translator.Serializer.SaveInt(stream, iter.Key);
			XDR.Translator.Serializer.SaveBoolean(stream, iter.Value);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("_FISHING_FishingLogByFisheryPoint.Load() - Invalid message identifier");
			}
		}
		nFisheryId = XDR.Translator.Serializer.LoadInt(stream);
		mapFishingLog.Clear();
		int iLen_mapFishingLog = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < iLen_mapFishingLog; ++i)
		{
			int tmpKey = XDR.Translator.Serializer.LoadInt(stream);
			bool tmpValue = XDR.Translator.Serializer.LoadBoolean(stream);
			// Dictionary.Add throws ArgumentException when the stream carries the same key twice,
			// ending the load with the entries read so far already in the map.
			mapFishingLog.Add(tmpKey, tmpValue);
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
};

public sealed class CYLERIX_FISHING_FishingLog_By_FisheryPointToC : IMessage
{
	public const int nMsgID = 19126458;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// One entry per fishery, each written as a nested message after the four-byte count.
	/// </summary>
	public LinkedList<_FISHING_FishingLogByFisheryPoint> lstFishingLog = new LinkedList<_FISHING_FishingLogByFisheryPoint>();

	public CYLERIX_FISHING_FishingLog_By_FisheryPointToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_FishingLog_By_FisheryPointToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += 4;
		foreach(_FISHING_FishingLogByFisheryPoint iter in lstFishingLog)
		{
			// Each entry's length comes from GetMessageLength, so the total follows the entry's
			// own GetLength, including its map size.
			nLen += XDR.Translator.Serializer.GetMessageLength(iter);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		stream.Write(IPAddress.HostToNetworkOrder(lstFishingLog.Count));
		foreach(_FISHING_FishingLogByFisheryPoint iter in lstFishingLog)
		{
			XDR.Translator.Serializer.SaveMessage(stream, iter);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_FishingLog_By_FisheryPointToC.Load() - Invalid message identifier");
			}
		}
		lstFishingLog.Clear();
		int iLen_lstFishingLog = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < iLen_lstFishingLog; ++i)
		{
			// A new entry per iteration starts with an empty map, so entries never share log data.
			_FISHING_FishingLogByFisheryPoint tmp = new _FISHING_FishingLogByFisheryPoint();
			XDR.Translator.Serializer.LoadMessage(stream, tmp);
			lstFishingLog.AddLast(tmp);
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
};

public sealed class CYLERIX_FISHING_HSPUpdateToC : IMessage
{
	public const int nMsgID = 181239194;
	private bool bSubMessageFlag = false;
	public int nResult;
	public string strResult;

	public CYLERIX_FISHING_HSPUpdateToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_HSPUpdateToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Only a result code and its text; with the flag false the message is the identifier
		// followed by these two fields.
		nLen += XDR.Translator.Serializer.GetIntLength(nResult);
		nLen += XDR.Translator.Serializer.GetStringLength(strResult,"utf-8");
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_HSPUpdateToC.Load() - Invalid message identifier");
			}
		}
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class CYLERIX_FISHING_AquariumSetMastInfoToC : IMessage
{
	public const int nMsgID = 103466698;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// Written before the list, so a reader must consume it first to reach the element count.
	/// </summary>
	public int nVersion;
	public List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO> vecSetInfo = new List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO>();

	public CYLERIX_FISHING_AquariumSetMastInfoToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumSetMastInfoToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += XDR.Translator.Serializer.GetIntLength(nVersion);
		// Four bytes for the count, then each entry's own length, for example an empty list adds
		// only those four bytes.
		nLen += 4;
		foreach(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO iter in vecSetInfo)
		{
			nLen += XDR.Translator.Serializer.GetMessageLength(iter);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nVersion);
		stream.Write(IPAddress.HostToNetworkOrder(vecSetInfo.Count));
		foreach(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO iter in vecSetInfo)
		{
			XDR.Translator.Serializer.SaveMessage(stream, iter);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_AquariumSetMastInfoToC.Load() - Invalid message identifier");
			}
		}
		nVersion = XDR.Translator.Serializer.LoadInt(stream);
		vecSetInfo.Clear();
		int iLen_vecSetInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < iLen_vecSetInfo; ++i)
		{
			_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO tmp = new _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO();
			XDR.Translator.Serializer.LoadMessage(stream, tmp);
			// List keeps insertion order, so entries come back in the same order Save wrote them.
			vecSetInfo.Add(tmp);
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
};

public sealed class CYLERIX_FISHING_AquariumSetProduceInfoToC : IMessage
{
	public const int nMsgID = 222284938;
	private bool bSubMessageFlag = false;
	/// <summary>
	/// The whole body is this list: a four-byte count followed by each entry as a nested message.
	/// </summary>
	public List<_FISHING_Aquarium_ProduceInfo> vecSetCollectionProduceInfo = new List<_FISHING_Aquarium_ProduceInfo>();

	public CYLERIX_FISHING_AquariumSetProduceInfoToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumSetProduceInfoToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += 4;
		foreach(_FISHING_Aquarium_ProduceInfo iter in vecSetCollectionProduceInfo)
		{
			nLen += XDR.Translator.Serializer.GetMessageLength(iter);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count must precede the entries because Load reads it first to decide how many
		// entries to construct.
		stream.Write(IPAddress.HostToNetworkOrder(vecSetCollectionProduceInfo.Count));
		foreach(_FISHING_Aquarium_ProduceInfo iter in vecSetCollectionProduceInfo)
		{
			XDR.Translator.Serializer.SaveMessage(stream, iter);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_AquariumSetProduceInfoToC.Load() - Invalid message identifier");
			}
		}
		vecSetCollectionProduceInfo.Clear();
		int iLen_vecSetCollectionProduceInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < iLen_vecSetCollectionProduceInfo; ++i)
		{
			_FISHING_Aquarium_ProduceInfo tmp = new _FISHING_Aquarium_ProduceInfo();
			XDR.Translator.Serializer.LoadMessage(stream, tmp);
			vecSetCollectionProduceInfo.Add(tmp);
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
};

public sealed class CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC : IMessage
{
	public const int nMsgID = 264998250;
	private bool bSubMessageFlag = false;
	public int nResult;
	public string strResult;
	public List<_FISHING_Aquarium_ProduceInfo> vecAquariumSetCollectionProduceInfo = new List<_FISHING_Aquarium_ProduceInfo>();

	public CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC";
	}
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += XDR.Translator.Serializer.GetIntLength(nResult);
		nLen += XDR.Translator.Serializer.GetStringLength(strResult,"utf-8");
		// Counts the four-byte element count placed after the result text, matching where Save
		// writes it.
		nLen += 4;
		foreach(_FISHING_Aquarium_ProduceInfo iter in vecAquariumSetCollectionProduceInfo)
		{
			nLen += XDR.Translator.Serializer.GetMessageLength(iter);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		// The list follows the result code and text, so the reader sees the outcome before the
		// entries.
		stream.Write(IPAddress.HostToNetworkOrder(vecAquariumSetCollectionProduceInfo.Count));
		foreach(_FISHING_Aquarium_ProduceInfo iter in vecAquariumSetCollectionProduceInfo)
		{
			XDR.Translator.Serializer.SaveMessage(stream, iter);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int iMsgID = 0;
			iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (iMsgID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC.Load() - Invalid message identifier");
			}
		}
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		// Clear runs only after the result fields have been read, so if reading them throws, the
		// list keeps its earlier contents.
		vecAquariumSetCollectionProduceInfo.Clear();
		int iLen_vecAquariumSetCollectionProduceInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Each iteration builds a new entry and fills it from the stream before appending it, so a
		// failure midway leaves only the entries read so far.
		for (int i = 0; i < iLen_vecAquariumSetCollectionProduceInfo; ++i)
		{
			_FISHING_Aquarium_ProduceInfo tmp = new _FISHING_Aquarium_ProduceInfo();
			XDR.Translator.Serializer.LoadMessage(stream, tmp);
			vecAquariumSetCollectionProduceInfo.Add(tmp);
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
};
