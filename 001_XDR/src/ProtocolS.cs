/*
 * Defines the request messages a client serializes for the server, with one sealed IMessage class
 * per request. Each class pairs a constant message identifier with public payload fields and
 * implements one shared contract. GetLength totals the bytes, Save writes an optional big-endian
 * identifier header and then the payload, and Load reads the header back, throws XDRException on a
 * mismatch, then fills the fields in the order Save wrote them. The private sub-message flag is
 * the only per-instance state these methods share. It decides whether the header is present, so
 * GetLength, Save and Load must all run under the same flag value. List fields go on the wire as a
 * four-byte element count followed by the elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S -> 서버로 송신 패킷

/// <summary>
/// FISHING_User_AchieveSelectedToS
/// </summary>
public sealed class CYLERIX_FISHING_User_AchieveSelectedToS : IMessage
{
	/// <summary>
	/// Written as the header by Save and compared by Load. Load rejects any stream whose header
	/// differs from this value, so both ends of the connection must use the identical constant for
	/// this request.
	/// </summary>
	public const int nMsgID = 210000730;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier header. It starts false in the
	/// constructor and changes only through SetSubMessageFlag.
	/// </summary>
	private bool bSubMessageFlag;
	/**
% C#
%
// 유저 업적 선택
% @日本語
% ユーザー アチーブメント選択
**/
	public int nId;

	/// <summary>
	/// Starts in standalone mode, so a freshly built message writes and expects its own identifier
	/// header.
	/// </summary>
	public CYLERIX_FISHING_User_AchieveSelectedToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_User_AchieveSelectedToS";
	}

	/// <summary>
	/// Adds the header size only when the flag is false, then adds the size the serializer reports
	/// for nId. The total must describe exactly what Save writes, so any field added to Save needs
	/// a matching term here.
	/// </summary>
	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetIntLength(nId);
		return iLength;
	}

	/// <summary>
	/// The identifier goes out through BinaryWriter.Write(int) after HostToNetworkOrder, which is
	/// four bytes in big-endian order. The payload follows through the serializer. The order of
	/// statements here defines the wire layout.
	/// </summary>
	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.nId);
	}

	/// <summary>
	/// Mirrors Save. With the flag false it consumes four bytes as the identifier and converts them
	/// back to host order before comparing. A stream positioned at a different message therefore
	/// fails with XDRException before any payload is read.
	/// </summary>
	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_User_AchieveSelectedToS.Load() - Invalid message identifier");
			}
		}

		// Read only after the header check passes, at the same position Save wrote it.
		this.nId = Serializer.LoadInt(stream);
	}

	/// <summary>
	/// Call this before GetLength, Save or Load. If Save and Load run with different settings, the
	/// reader is misaligned by the four header bytes and decodes the wrong values.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_User_AchieveSelectedToS

/// <summary>
/// FISHING_FriendGameInviteToS
/// </summary>
public sealed class CYLERIX_FISHING_FriendGameInviteToS : IMessage
{
	/// <summary>
	/// Same framing as the other requests. The payload is a single long member number, so its size
	/// and codec come from the serializer's long routines rather than the int ones.
	/// </summary>
	public const int nMsgID = 135306698;

	private bool bSubMessageFlag;
	/**
% C#
%
// 친구를 게임에 초대하는 요청.
% @日本語
% 友達をゲームへ招待要請。
**/
	public long llMemberNo;

	public CYLERIX_FISHING_FriendGameInviteToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_FriendGameInviteToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// The long's size is taken from the serializer, so GetLength stays in step with SaveLong
		// and LoadLong below.
		iLength += Serializer.GetLongLength(llMemberNo);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.llMemberNo);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_FriendGameInviteToS.Load() - Invalid message identifier");
			}
		}

		// Reads the long in the one payload slot Save filled. Nothing else follows it in the
		// stream.
		this.llMemberNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_FriendGameInviteToS

/// <summary>
/// FISHING_FisheryPointBossRankToS
/// </summary>
public sealed class CYLERIX_FISHING_FisheryPointBossRankToS : IMessage
{
	/// <summary>
	/// The payload is a counted list of int ids, not a fixed set of fields.
	/// </summary>
	public const int nMsgID = 228229498;

	private bool bSubMessageFlag;
	/**
% C#
%
// 맵 번호들
% @日本語
% マップ番号たち
**/
	public List<int> vecFisheryId = new List<int>();

	public CYLERIX_FISHING_FisheryPointBossRankToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_FisheryPointBossRankToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// A fixed 4 covers the element count, because Save writes that count with
		// BinaryWriter.Write(int) rather than through the serializer. For three ids with the flag
		// false, the total is the header size plus 4 plus three serializer int lengths.
		iLength += 4;
		foreach(int i in vecFisheryId)
		{
			iLength += Serializer.GetIntLength(i);
		}
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count precedes the elements so Load knows how many ints to read. An empty list still
		// writes a count of zero and no elements.
		stream.Write(IPAddress.HostToNetworkOrder(vecFisheryId.Count));
		foreach(int i in vecFisheryId)
		{
			Serializer.SaveInt(stream, i);
		}
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_FisheryPointBossRankToS.Load() - Invalid message identifier");
			}
		}

		// Clearing first makes Load replace the contents rather than append to values left from an
		// earlier Load.
		vecFisheryId.Clear();
		// A count of zero or below leaves the list empty, because the loop body never runs.
		int iVecFisheryIdCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < iVecFisheryIdCount; i++)
		{
			int vecFisheryId_i;
			vecFisheryId_i = Serializer.LoadInt(stream);
			// Ids are appended in stream order, so the list order matches the sender's.
			vecFisheryId.Add(vecFisheryId_i);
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
} // class CYLERIX_FISHING_FisheryPointBossRankToS

/// <summary>
/// FISHING_AquariumChangeNameToS
/// </summary>
public sealed class CYLERIX_FISHING_AquariumChangeNameToS : IMessage
{
	/// <summary>
	/// The payload is an item sequence number followed by a new name string.
	/// </summary>
	public const int nMsgID = 157921898;

	private bool bSubMessageFlag;
	/**
% C#
%
// 아이템 시리얼
% @日本語
% アイテムシリアル
**/
	public long llItemSeq;

	/**
% C#
%
// 변경할 수족관 이름
% @日本語
% 変更する水族館の名前
**/
	public string strName;

	public CYLERIX_FISHING_AquariumChangeNameToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumChangeNameToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetLongLength(llItemSeq);
		// The same "utf-8" encoding name appears in GetLength, Save and Load. Changing it in one
		// place but not the others would make the reported length or the decoded name disagree
		// with the bytes.
		iLength += Serializer.GetStringLength(strName, "utf-8");
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.llItemSeq);
		// The long is written before the string, and Load reads them in that same order.
		Serializer.SaveString(stream, this.strName, "utf-8");
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_AquariumChangeNameToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = Serializer.LoadLong(stream);
		// The string is decoded last, after the long has consumed its bytes.
		this.strName = Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_AquariumChangeNameToS

/// <summary>
/// FISHING_BreakItemToS
/// </summary>
public sealed class CYLERIX_FISHING_BreakItemToS : IMessage
{
	/// <summary>
	/// Carries only an item sequence number as a long, with the same layout as the parts-mixing
	/// request that follows but a distinct identifier.
	/// </summary>
	public const int nMsgID = 36217578;

	private bool bSubMessageFlag;
	/**
% C#
%
// 아이템 시리얼
% @日本語
% アイテムシリアル
**/
	public long llItemSeq;

	public CYLERIX_FISHING_BreakItemToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_BreakItemToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetLongLength(llItemSeq);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The single long is the whole payload after the optional header.
		Serializer.SaveLong(stream, this.llItemSeq);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_BreakItemToS.Load() - Invalid message identifier");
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
} // class CYLERIX_FISHING_BreakItemToS

/// <summary>
/// FISHING_MixPartsToS
/// </summary>
public sealed class CYLERIX_FISHING_MixPartsToS : IMessage
{
	/// <summary>
	/// Wire shape is identical to the previous request: an optional header and one long. Load tells
	/// the two apart only by the identifier check.
	/// </summary>
	public const int nMsgID = 126125210;

	private bool bSubMessageFlag;
	/**
% C#
%
// 조합에 사용할 부속의 시리얼
% @日本語
% 調合に使うブゾクのシリアル
**/
	public long llItemSeq;

	public CYLERIX_FISHING_MixPartsToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_MixPartsToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetLongLength(llItemSeq);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The payload is one long written through the serializer.
		Serializer.SaveLong(stream, this.llItemSeq);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_MixPartsToS.Load() - Invalid message identifier");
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
} // class CYLERIX_FISHING_MixPartsToS

/// <summary>
/// FISHING_ReleaseFishFromTankToS
/// </summary>
public sealed class CYLERIX_FISHING_ReleaseFishFromTankToS : IMessage
{
	/// <summary>
	/// A boolean precedes the counted list of long fish sequence numbers. Both the field order and
	/// the count-then-elements order must hold in all three methods.
	/// </summary>
	public const int nMsgID = 88880490;

	private bool bSubMessageFlag;
	/**
% C#
%
// 보관중인 물고기 데이터
% @日本語
% 保管中のサカナデータ
**/
	public bool bRecent;

	/**
% C#
%
// 방생하는 물고기 seq, (탱크 안 테이블에는 최근 물고기 15마리 나오기 때문문에 필요)
% @日本語
% 放流するサカナシリアル、(水槽內テーブルには最近サカナ15匹が出るので必要)
**/
	public LinkedList<long> lstFishSeq = new LinkedList<long>();

	public CYLERIX_FISHING_ReleaseFishFromTankToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_ReleaseFishFromTankToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// The boolean is sized by the serializer, followed by a fixed 4 for the list count and one
		// serializer long length per fish. For two fish with the flag false, the total is the
		// header plus the boolean size plus 4 plus two long lengths.
		iLength += Serializer.GetBooleanLength(bRecent);
		iLength += 4;
		foreach(long i in lstFishSeq)
		{
			iLength += Serializer.GetLongLength(i);
		}
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, this.bRecent);
		// The count is written as a raw four-byte big-endian int right after the boolean, before
		// the sequence numbers.
		stream.Write(IPAddress.HostToNetworkOrder(lstFishSeq.Count));
		foreach(long i in lstFishSeq)
		{
			Serializer.SaveLong(stream, i);
		}
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_ReleaseFishFromTankToS.Load() - Invalid message identifier");
			}
		}

		this.bRecent = Serializer.LoadBoolean(stream);
		// The list is cleared after bRecent is read and before the count is read. If the stream
		// ends early, the list holds nothing from a previous Load.
		lstFishSeq.Clear();
		int iLstFishSeqCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < iLstFishSeqCount; i++)
		{
			long lstFishSeq_i;
			lstFishSeq_i = Serializer.LoadLong(stream);
			// AddLast keeps the fish in the order they were sent.
			lstFishSeq.AddLast(lstFishSeq_i);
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
} // class CYLERIX_FISHING_ReleaseFishFromTankToS

/// <summary>
/// FISHING_ReleaseFishFromAquariumToS
/// </summary>
public sealed class CYLERIX_FISHING_ReleaseFishFromAquariumToS : IMessage
{
	/// <summary>
	/// The payload is an aquarium item sequence number followed by a counted list of fish sequence
	/// numbers.
	/// </summary>
	public const int nMsgID = 92769466;

	private bool bSubMessageFlag;
	/**
% C#
%
// 아이템 시리얼
% @日本語
% アイテムシリアル
**/
	public long llAquariumItemSeq;

	/**
% C#
%
// 방생하는 물고기 seq
% @日本語
% 放流するサカナシリアル
**/
	public LinkedList<long> lstFishSeq = new LinkedList<long>();

	public CYLERIX_FISHING_ReleaseFishFromAquariumToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_ReleaseFishFromAquariumToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// One serializer long for the item, a fixed 4 for the count, then one long length per
		// fish. The fixed 4 matches the raw Write(int) in Save.
		iLength += Serializer.GetLongLength(llAquariumItemSeq);
		iLength += 4;
		foreach(long i in lstFishSeq)
		{
			iLength += Serializer.GetLongLength(i);
		}
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.llAquariumItemSeq);
		// The count goes out only after the item number, so Load must read the long before the
		// count.
		stream.Write(IPAddress.HostToNetworkOrder(lstFishSeq.Count));
		foreach(long i in lstFishSeq)
		{
			Serializer.SaveLong(stream, i);
		}
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_ReleaseFishFromAquariumToS.Load() - Invalid message identifier");
			}
		}

		this.llAquariumItemSeq = Serializer.LoadLong(stream);
		// Clearing before the loop means reloading the same instance does not accumulate fish from
		// earlier messages.
		lstFishSeq.Clear();
		int iLstFishSeqCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < iLstFishSeqCount; i++)
		{
			long lstFishSeq_i;
			lstFishSeq_i = Serializer.LoadLong(stream);
			lstFishSeq.AddLast(lstFishSeq_i);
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
} // class CYLERIX_FISHING_ReleaseFishFromAquariumToS

/// <summary>
/// FISHING_SubQuestGiveupToS
/// </summary>
public sealed class CYLERIX_FISHING_SubQuestGiveupToS : IMessage
{
	/// <summary>
	/// The payload is one int sub-quest group id.
	/// </summary>
	public const int nMsgID = 127652266;

	private bool bSubMessageFlag;
	/**
% C#
%
// 서브 퀘스트 그룹
% @日本語
% サブクエスト グループ
**/
	public int nSubQuestGroupId;

	public CYLERIX_FISHING_SubQuestGiveupToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_SubQuestGiveupToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetIntLength(nSubQuestGroupId);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The single int after the optional header is the whole body.
		Serializer.SaveInt(stream, this.nSubQuestGroupId);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_SubQuestGiveupToS.Load() - Invalid message identifier");
			}
		}

		this.nSubQuestGroupId = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_SubQuestGiveupToS

/// <summary>
/// FISHING_GetManyTimeGachaToS
/// </summary>
public sealed class CYLERIX_FISHING_GetManyTimeGachaToS : IMessage
{
	/// <summary>
	/// Three fields in fixed order: nType, nSubType, then bCoupon.
	/// </summary>
	public const int nMsgID = 168462202;

	private bool bSubMessageFlag;
	/**
% C#
%
// 종류
% @日本語
% 種類
**/
	public int nType;

	/**
% C#
%
// 종류
% @日本語
% 種類
**/
	public int nSubType;

	/**
% C#
%
// 쿠폰 사용여부
% @日本語
% クーポン使用可否
**/
	public bool bCoupon;

	public CYLERIX_FISHING_GetManyTimeGachaToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_GetManyTimeGachaToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// Two int lengths and one boolean length, added in the order Save writes them.
		iLength += Serializer.GetIntLength(nType);
		iLength += Serializer.GetIntLength(nSubType);
		iLength += Serializer.GetBooleanLength(bCoupon);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// nType and nSubType are both ints, so swapping them here or in Load would pass the
		// identifier check and silently exchange their values.
		Serializer.SaveInt(stream, this.nType);
		Serializer.SaveInt(stream, this.nSubType);
		Serializer.SaveBoolean(stream, this.bCoupon);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_GetManyTimeGachaToS.Load() - Invalid message identifier");
			}
		}

		// Fields are read back in the order Save wrote them.
		this.nType = Serializer.LoadInt(stream);
		this.nSubType = Serializer.LoadInt(stream);
		this.bCoupon = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_GetManyTimeGachaToS

/// <summary>
/// FISHING_EnterGachaToS
/// </summary>
public sealed class CYLERIX_FISHING_EnterGachaToS : IMessage
{
	/// <summary>
	/// Has no payload fields, so the message consists of the identifier alone.
	/// </summary>
	public const int nMsgID = 227262826;

	private bool bSubMessageFlag;
	public CYLERIX_FISHING_EnterGachaToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_EnterGachaToS";
	}

	/// <summary>
	/// With the flag true this returns zero, because there is neither a header nor a payload.
	/// </summary>
	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		return iLength;
	}

	/// <summary>
	/// With the flag true Save writes nothing.
	/// </summary>
	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// With the flag false Load only verifies the identifier. With the flag true it reads no bytes
	/// at all.
	/// </summary>
	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_EnterGachaToS.Load() - Invalid message identifier");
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
} // class CYLERIX_FISHING_EnterGachaToS

/// <summary>
/// FISHING_GetGachaItemToS
/// </summary>
public sealed class CYLERIX_FISHING_GetGachaItemToS : IMessage
{
	/// <summary>
	/// A boolean is followed by a counted list of int gacha keys.
	/// </summary>
	public const int nMsgID = 96191690;

	private bool bSubMessageFlag;
	/**
% C#
%
// 아이템 판매 유무
% @日本語
% アイテム販売の有無
**/
	public bool bSell;

	/**
% C#
%
// 받을 뽑기 아이템들의 키, 아이템 조각인경우 같이 보낼것
% @日本語
% もらう引き物アイテムたちのキー、アイテム調べるの場合には一緒に送ってくれ
**/
	public LinkedList<int> nGachaItemKey = new LinkedList<int>();

	public CYLERIX_FISHING_GetGachaItemToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_GetGachaItemToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// Boolean size, a fixed 4 for the count, then one int length per key. An empty key list
		// contributes only the 4.
		iLength += Serializer.GetBooleanLength(bSell);
		iLength += 4;
		foreach(int i in nGachaItemKey)
		{
			iLength += Serializer.GetIntLength(i);
		}
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, this.bSell);
		// The count is written big-endian after the boolean and before the keys.
		stream.Write(IPAddress.HostToNetworkOrder(nGachaItemKey.Count));
		foreach(int i in nGachaItemKey)
		{
			Serializer.SaveInt(stream, i);
		}
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_GetGachaItemToS.Load() - Invalid message identifier");
			}
		}

		this.bSell = Serializer.LoadBoolean(stream);
		// Cleared only after bSell is read, so the boolean always comes from the current stream.
		nGachaItemKey.Clear();
		int iNGachaItemKeyCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < iNGachaItemKeyCount; i++)
		{
			int nGachaItemKey_i;
			nGachaItemKey_i = Serializer.LoadInt(stream);
			// Keys are appended in stream order, keeping the sender's sequence.
			nGachaItemKey.AddLast(nGachaItemKey_i);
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
} // class CYLERIX_FISHING_GetGachaItemToS

/// <summary>
/// FISHING_InGameEvt_GetRewardToS
/// </summary>
public sealed class CYLERIX_FISHING_InGameEvt_GetRewardToS : IMessage
{
	/// <summary>
	/// The payload is one int event type.
	/// </summary>
	public const int nMsgID = 212674474;

	private bool bSubMessageFlag;
	/**
% C#
%
// 이벤트
% @日本語
% イベント
**/
	public int nEvtType;

	public CYLERIX_FISHING_InGameEvt_GetRewardToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_InGameEvt_GetRewardToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// One serializer int length after the optional header.
		iLength += Serializer.GetIntLength(nEvtType);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.nEvtType);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_InGameEvt_GetRewardToS.Load() - Invalid message identifier");
			}
		}

		// The event type is the only value after the header.
		this.nEvtType = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_InGameEvt_GetRewardToS

/// <summary>
/// FISHING_Enter_FisheryInfoAfterToS
/// </summary>
public sealed class CYLERIX_FISHING_Enter_FisheryInfoAfterToS : IMessage
{
	/// <summary>
	/// Has no payload fields. Like the gacha-entry request, it is only its identifier.
	/// </summary>
	public const int nMsgID = 101142986;

	private bool bSubMessageFlag;
	public CYLERIX_FISHING_Enter_FisheryInfoAfterToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_Enter_FisheryInfoAfterToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// Non-zero only when the header is included.
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	/// <summary>
	/// Does nothing but check the identifier, and only when the flag is false.
	/// </summary>
	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_Enter_FisheryInfoAfterToS.Load() - Invalid message identifier");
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
} // class CYLERIX_FISHING_Enter_FisheryInfoAfterToS

/// <summary>
/// FISHING_InGameEvnt_GetRewardLaterToS
/// </summary>
public sealed class CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS : IMessage
{
	/// <summary>
	/// Same body as the reward request above, one int event type, but a different identifier.
	/// Loading one message's bytes as the other throws XDRException.
	/// </summary>
	public const int nMsgID = 23071578;

	private bool bSubMessageFlag;
	/**
% C#
%
// 이벤트
% @日本語
% イベント
**/
	public int nEvtType;

	public CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		// A single int length follows the optional header.
		iLength += Serializer.GetIntLength(nEvtType);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.nEvtType);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS.Load() - Invalid message identifier");
			}
		}

		this.nEvtType = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS

/// <summary>
/// FISHING_Global_HSPFriendAddToS
/// </summary>
public sealed class CYLERIX_FISHING_Global_HSPFriendAddToS : IMessage
{
	/// <summary>
	/// The payload is one long member number. The removal request below has the identical layout,
	/// so only the identifier tells them apart.
	/// </summary>
	public const int nMsgID = 29531066;

	private bool bSubMessageFlag;
	/**
% C#
%
// 친구 맴버번호
% @日本語
% 友達メンバー番号
**/
	public long llMemberNo;

	public CYLERIX_FISHING_Global_HSPFriendAddToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_Global_HSPFriendAddToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetLongLength(llMemberNo);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The long is the entire payload.
		Serializer.SaveLong(stream, this.llMemberNo);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_Global_HSPFriendAddToS.Load() - Invalid message identifier");
			}
		}

		// Read after the identifier check, so a removal message's bytes cannot be mistaken for an
		// add.
		this.llMemberNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_Global_HSPFriendAddToS

/// <summary>
/// FISHING_Global_HSPFriendRemoveToS
/// </summary>
public sealed class CYLERIX_FISHING_Global_HSPFriendRemoveToS : IMessage
{
	/// <summary>
	/// The layout mirrors the add request, with one long member number. Only this identifier
	/// differs.
	/// </summary>
	public const int nMsgID = 225780314;

	private bool bSubMessageFlag;
	/**
% C#
%
// 친구 맴버번호
% @日本語
% 友達メンバー番号
**/
	public long llMemberNo;

	public CYLERIX_FISHING_Global_HSPFriendRemoveToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_Global_HSPFriendRemoveToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetLongLength(llMemberNo);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.llMemberNo);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_Global_HSPFriendRemoveToS.Load() - Invalid message identifier");
			}
		}

		// The single long is read after the header check.
		this.llMemberNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_Global_HSPFriendRemoveToS

/// <summary>
/// FISHING_Global_SocialEvtToS
/// </summary>
public sealed class CYLERIX_FISHING_Global_SocialEvtToS : IMessage
{
	/// <summary>
	/// The payload is one int type value.
	/// </summary>
	public const int nMsgID = 156292234;

	private bool bSubMessageFlag;
	/**
% C#
%
// 이벤트
% @日本語
% イベント
**/
	public int nType;

	public CYLERIX_FISHING_Global_SocialEvtToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_Global_SocialEvtToS";
	}

	public override int GetLength()

	{
		int iLength = 0;
		if(!this.bSubMessageFlag)
		{
			iLength += Serializer.GetIntLength(nMsgID);
		}
		iLength += Serializer.GetIntLength(nType);
		return iLength;
	}

	public override void Save(BinaryWriter stream)

	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// One int written after the optional header.
		Serializer.SaveInt(stream, this.nType);
	}

	public override void Load(BinaryReader stream)

	{
		if(!this.bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_Global_SocialEvtToS.Load() - Invalid message identifier");
			}
		}

		// The last and only payload read. No bytes of this message remain after it.
		this.nType = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
} // class CYLERIX_FISHING_Global_SocialEvtToS
