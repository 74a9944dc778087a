/*
 * Defines fixed-layout request messages for a fishing game protocol, and every class follows the
 * same IMessage pattern. Save writes an optional 4-byte big-endian message ID and then the body
 * fields in a fixed order. Load reads that ID back, rejects any mismatch with XDRException, and
 * then reads the fields in the same order. GetLength reports the byte count of exactly that
 * layout. A private sub-message flag is false by default and is changed through SetSubMessageFlag;
 * it removes the ID header from all three methods together. One message carries a count-prefixed
 * list of another message type, which is encoded through the Translator.Serializer helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using XDR;
using Translator = XDR.Translator;

/// <summary>
/// 50085370 - Field Message: CYLERIX_FISHING_VisitFriendAquariumToS - 다른 유저의 수족관을 방문한다.
/// </summary>
public sealed class CYLERIX_FISHING_VisitFriendAquariumToS : IMessage
{
	/// <summary>
	/// Written as the first 4 bytes of the message, in big-endian form, whenever the sub-message
	/// flag is false. Load rejects any other value, so changing this constant breaks compatibility
	/// with every peer that still uses the old one.
	/// </summary>
	public const int nMsgID = 50085370;


	/// <summary>
	/// When true, GetLength, Save and Load all skip the ID header. The writer and the reader must
	/// see the same flag value, or the reader consumes 4 bytes too many or too few and every later
	/// field is misaligned.
	/// </summary>
	private bool bSubMessageFlag;


	/// <summary>
	/// The only body field, encoded through the Translator.Serializer long helpers. Save, Load and
	/// GetLength must each use the matching long helper for it.
	/// </summary>
	public long llFriendMemberNo;


	public CYLERIX_FISHING_VisitFriendAquariumToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_VisitFriendAquariumToS" );
	}


	/// <summary>
	/// Adds the header size only when the message stands alone, then adds the body field size,
	/// mirroring exactly what Save writes. Adding a field means updating GetLength, Save and Load
	/// in the same order.
	/// </summary>
	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llFriendMemberNo );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveLong(stream, llFriendMemberNo);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// Reads 4 bytes and reverses the swap made in Save. The stream has already advanced
			// past these bytes even if the check below throws.
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before any body field is read, so llFriendMemberNo keeps its
			// previous value when loading fails.
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_VisitFriendAquariumToS.Load() - Invalid message identifier");
		}

		llFriendMemberNo = Translator.Serializer.LoadLong(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 199762570 - Field Message: CYLERIX_FISHING_ExchangeInfoToS - 환전 정보를 요청한다.
/// </summary>
public sealed class CYLERIX_FISHING_ExchangeInfoToS : IMessage
{
	/// <summary>
	/// The ID header is the whole payload of this message, because it declares no body fields.
	/// </summary>
	public const int nMsgID = 199762570;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_ExchangeInfoToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_ExchangeInfoToS" );
	}


	/// <summary>
	/// With the flag false this is only the size of the ID header. With the flag true the body is
	/// empty and the result is 0.
	/// </summary>
	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	/// <summary>
	/// As a sub-message nothing at all is written, so the message adds no bytes where it is
	/// embedded.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	/// <summary>
	/// Only validates the ID. When the flag is true this method reads nothing and cannot fail.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_ExchangeInfoToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 208172682 - Field Message: CYLERIX_FISHING_ExchangeToS - 환전한다.
/// </summary>
public sealed class CYLERIX_FISHING_ExchangeToS : IMessage
{
	public const int nMsgID = 208172682;


	private bool bSubMessageFlag;


	/// <summary>
	/// Single long body field. Its read and write go through the same Serializer long helpers as
	/// the other one-long messages here, so the wire layout is header plus one long.
	/// </summary>
	public long llItemId;


	public CYLERIX_FISHING_ExchangeToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_ExchangeToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		// Must stay in step with the SaveLong call in Save; using a different size helper here
		// would make the reported length disagree with the bytes written.
		nBodyLength += Translator.Serializer.GetLongLength( llItemId );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveLong(stream, llItemId);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_ExchangeToS.Load() - Invalid message identifier");
		}

		// Read only after the ID check passes, so a rejected message leaves llItemId unchanged.
		llItemId = Translator.Serializer.LoadLong(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 53513466 - Field Message: CYLERIX_FISHING_AddAquariumSlotToS - 수조 슬롯 추가 요청
/// </summary>
public sealed class CYLERIX_FISHING_AddAquariumSlotToS : IMessage
{
	public const int nMsgID = 53513466;


	private bool bSubMessageFlag;


	/// <summary>
	/// Long body field. The same single-long layout is used by the refresh message further down,
	/// and on the wire only the ID tells the two apart.
	/// </summary>
	public long llAquariumSeq;


	public CYLERIX_FISHING_AddAquariumSlotToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_AddAquariumSlotToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llAquariumSeq );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// The body is written with no field tag, so the reader must know from the ID alone that
		// exactly one long follows.
		Translator.Serializer.SaveLong(stream, llAquariumSeq);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_AddAquariumSlotToS.Load() - Invalid message identifier");
		}

		llAquariumSeq = Translator.Serializer.LoadLong(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 16760218 - Field Message: CYLERIX_FISHING_QuestAcceptToS - 플레이어가 퀘스트를 수락했다.
/// </summary>
public sealed class CYLERIX_FISHING_QuestAcceptToS : IMessage
{
	public const int nMsgID = 16760218;


	private bool bSubMessageFlag;


	/// <summary>
	/// An int body field that uses the Int helpers instead of the Long helpers used by several
	/// neighbours. Switching helper types changes the body size and the read position.
	/// </summary>
	public int nId;


	public CYLERIX_FISHING_QuestAcceptToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_QuestAcceptToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		// Paired with SaveInt and LoadInt below; all three calls must name the same field and
		// helper type.
		nBodyLength += Translator.Serializer.GetIntLength( nId );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveInt(stream, nId);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_QuestAcceptToS.Load() - Invalid message identifier");
		}

		nId = Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 201350394 - Field Message: CYLERIX_FISHING_QuestCompleteRewardToS - 완료된 퀘스트 보상 획득
/// </summary>
public sealed class CYLERIX_FISHING_QuestCompleteRewardToS : IMessage
{
	/// <summary>
	/// Has the same body layout as the quest-accept message, a single int, so the ID header is the
	/// only thing that separates the two on the wire.
	/// </summary>
	public const int nMsgID = 201350394;


	private bool bSubMessageFlag;


	public int nId;


	public CYLERIX_FISHING_QuestCompleteRewardToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_QuestCompleteRewardToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetIntLength( nId );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveInt(stream, nId);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_QuestCompleteRewardToS.Load() - Invalid message identifier");
		}

		nId = Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 149339722 - Field Message: CYLERIX_FISHING_ReqJoinAfterToS - 이전에 포기한 대회 이후 대회로 참가 요청
/// </summary>
public sealed class CYLERIX_FISHING_ReqJoinAfterToS : IMessage
{
	/// <summary>
	/// Another ID-only message. Its whole standalone encoding is the 4-byte header.
	/// </summary>
	public const int nMsgID = 149339722;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_ReqJoinAfterToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_ReqJoinAfterToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	/// <summary>
	/// Checks the header and consumes nothing more. A caller that sets the flag true gets a no-op.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_ReqJoinAfterToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 52017802 - Field Message: CYLERIX_FISHING_RevertEnhanchingItemToS - 강화된 아이템 되돌리기
/// </summary>
public sealed class CYLERIX_FISHING_RevertEnhanchingItemToS : IMessage
{
	public const int nMsgID = 52017802;


	private bool bSubMessageFlag;


	/// <summary>
	/// Long body field read and written through the Serializer long helpers after the optional
	/// header.
	/// </summary>
	public long llItemSeq;


	public CYLERIX_FISHING_RevertEnhanchingItemToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_RevertEnhanchingItemToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llItemSeq );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveLong(stream, llItemSeq);
	}


	/// <summary>
	/// The header check comes first and llItemSeq is loaded only if it passes; a wrong ID throws
	/// and leaves the field unchanged.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_RevertEnhanchingItemToS.Load() - Invalid message identifier");
		}

		llItemSeq = Translator.Serializer.LoadLong(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 134622154 - Field Message: CYLERIX_FISHING_Quest_CheckPrgressToS - 퀘스트 진행 중 새로고침 하거나 게임 종료 후 돌아왔을에서 호출
/// </summary>
public sealed class CYLERIX_FISHING_Quest_CheckPrgressToS : IMessage
{
	public const int nMsgID = 134622154;


	private bool bSubMessageFlag;


	/// <summary>
	/// Int body field. The encoder passes the value through unchecked, so any int, including
	/// negative values, round-trips as written.
	/// </summary>
	public int nType;


	public CYLERIX_FISHING_Quest_CheckPrgressToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_Quest_CheckPrgressToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetIntLength( nType );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveInt(stream, nType);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_Quest_CheckPrgressToS.Load() - Invalid message identifier");
		}

		// Must read with LoadInt to match SaveInt in Save; reading a long here would take extra
		// bytes beyond the field from the stream.
		nType = Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 57900186 - Field Message: CYLERIX_FISHING_ReHookingFishToS - 물고기가 드래스를 뿌리쳐 떨어졌을 때 사용하는 아이템을 사용
/// </summary>
public sealed class CYLERIX_FISHING_ReHookingFishToS : IMessage
{
	/// <summary>
	/// ID-only message; no body fields exist, so GetLength, Save and Load differ only in handling
	/// the header.
	/// </summary>
	public const int nMsgID = 57900186;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_ReHookingFishToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_ReHookingFishToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	/// <summary>
	/// Writes at most the 4-byte ID. As a sub-message the stream is left untouched.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_ReHookingFishToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 246589034 - Field Message: CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS - 비밀 보물 획득 석판 새로고침
/// </summary>
public sealed class CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS : IMessage
{
	/// <summary>
	/// Shares the single-long body layout of the slot-add message, so the ID constant is what
	/// decides how the receiver interprets the long.
	/// </summary>
	public const int nMsgID = 246589034;


	private bool bSubMessageFlag;


	public long llAquariumSeq;


	public CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llAquariumSeq );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveLong(stream, llAquariumSeq);
	}


	/// <summary>
	/// Same order as Save: ID check when standalone, then one long.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS.Load() - Invalid message identifier");
		}

		llAquariumSeq = Translator.Serializer.LoadLong(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 108821722 - Field Message: CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS - 비밀 보물 획득
/// </summary>
public sealed class CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS : IMessage
{
	public const int nMsgID = 108821722;


	private bool bSubMessageFlag;


	/// <summary>
	/// Two body fields that are written, sized and read in this declaration order: the long first
	/// and then the int. Reordering them in only one method breaks decoding.
	/// </summary>
	public long llAquariumSeq;
	public int nMastId;


	public CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS" );
	}


	/// <summary>
	/// With the flag false the result is GetIntLength(nMsgID) + GetLongLength(llAquariumSeq) +
	/// GetIntLength(nMastId). With the flag true the first term is left out.
	/// </summary>
	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llAquariumSeq );
		nBodyLength += Translator.Serializer.GetIntLength( nMastId );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// The long is written before the int; Load below reads them in the same order.
		Translator.Serializer.SaveLong(stream, llAquariumSeq);
		Translator.Serializer.SaveInt(stream, nMastId);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS.Load() - Invalid message identifier");
		}

		// Both fields are assigned only after the header check, so a rejected message leaves both
		// with their earlier values.
		llAquariumSeq = Translator.Serializer.LoadLong(stream);
		nMastId = Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 100474970 - Field Message: CYLERIX_FISHING_GetAquariumStackPointAllToS - 수족관별 획득 가능한 포인트 요청
/// </summary>
public sealed class CYLERIX_FISHING_GetAquariumStackPointAllToS : IMessage
{
	/// <summary>
	/// ID-only message; it carries no parameters of its own.
	/// </summary>
	public const int nMsgID = 100474970;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_GetAquariumStackPointAllToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_GetAquariumStackPointAllToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	/// <summary>
	/// With the flag false this validates the header only; with it true nothing is read.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_GetAquariumStackPointAllToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 254420746 - Field Message: CYLERIX_FISHING_LvUpDiscountShopCloseToS - 레벨업에 의한 판매 상점 가격 변경되는 fx 연출 이후 동작
/// </summary>
public sealed class CYLERIX_FISHING_LvUpDiscountShopCloseToS : IMessage
{
	/// <summary>
	/// ID-only message whose encoding is just the header when standalone.
	/// </summary>
	public const int nMsgID = 254420746;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_LvUpDiscountShopCloseToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_LvUpDiscountShopCloseToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	/// <summary>
	/// Nothing follows the header, so a sub-message instance writes zero bytes.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_LvUpDiscountShopCloseToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 99100986 - Field Message: CYLERIX_FISHING_CheckContestStateToS - 현재 진행중인 이벤트 대회 진행중인지 체크
/// </summary>
public sealed class CYLERIX_FISHING_CheckContestStateToS : IMessage
{
	/// <summary>
	/// ID-only message; the whole standalone encoding is the 4-byte ID.
	/// </summary>
	public const int nMsgID = 99100986;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_CheckContestStateToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_CheckContestStateToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	/// <summary>
	/// A mismatching ID throws XDRException after 4 bytes have been consumed, and nothing else is
	/// read.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_CheckContestStateToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 44376970 - Dynamic Message: _FISHING_User_SocialGift - 사교 보상
/// </summary>
public sealed class _FISHING_User_SocialGift : IMessage
{
	/// <summary>
	/// This type is used both on its own and as a list element inside
	/// CYLERIX_FISHING_User_SocialGiftSendToS. Its field layout is therefore part of that message's
	/// layout as well.
	/// </summary>
	public const int nMsgID = 44376970;


	/// <summary>
	/// This flag decides whether each nested instance carries its own ID header inside the parent's
	/// list, so it has to agree between the side that writes the list and the side that reads it.
	/// </summary>
	private bool bSubMessageFlag;


	/// <summary>
	/// First of two body fields; the long is always written before the int seq in this layout.
	/// </summary>
	public long llReceiveUserNo;
	public int nSeq;


	public _FISHING_User_SocialGift()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "_FISHING_User_SocialGift" );
	}


	/// <summary>
	/// Sums the optional header, one long and one int. The parent list message uses this size for
	/// each element through GetMessageLength.
	/// </summary>
	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llReceiveUserNo );
		nBodyLength += Translator.Serializer.GetIntLength( nSeq );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// The long then the int, in the same order as GetLength and Load.
		Translator.Serializer.SaveLong(stream, llReceiveUserNo);
		Translator.Serializer.SaveInt(stream, nSeq);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("_FISHING_User_SocialGift.Load() - Invalid message identifier");
		}

		// Filled only after the header check. When the flag is true the read starts directly at
		// the long.
		llReceiveUserNo = Translator.Serializer.LoadLong(stream);
		nSeq = Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 139870938 - Field Message: CYLERIX_FISHING_User_SocialGiftSendToS - 사교 보상 정보 보내기
/// </summary>
public sealed class CYLERIX_FISHING_User_SocialGiftSendToS : IMessage
{
	/// <summary>
	/// Standalone ID of the list message; the nested elements have their own separate ID.
	/// </summary>
	public const int nMsgID = 139870938;


	private bool bSubMessageFlag;


	/// <summary>
	/// Initialised inline so a new instance starts with an empty list. Save, GetLength and Load use
	/// it directly, so it must not be replaced with null.
	/// </summary>
	public List<_FISHING_User_SocialGift> vecSocialGift = new List<_FISHING_User_SocialGift>();


	public CYLERIX_FISHING_User_SocialGiftSendToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_User_SocialGiftSendToS" );
	}


	/// <summary>
	/// For two gifts with the flag false the result is GetIntLength(nMsgID) + 4 +
	/// GetMessageLength(gift1) + GetMessageLength(gift2). An empty list still costs the header plus
	/// 4, because the count is written even when it is zero.
	/// </summary>
	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		// The element count is written as a raw 4-byte int by BinaryWriter.Write(int) in Save, not
		// through the Serializer, so its size is added as a literal 4 here.
		nBodyLength += 4;

		// Each element's size comes from GetMessageLength, which must agree with what SaveMessage
		// writes for that element.
		foreach (IMessage msg in vecSocialGift)
			nBodyLength += Translator.Serializer.GetMessageLength(msg);

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		// The count goes on the wire big-endian, using the same swap as the ID header, before any
		// element.
		stream.Write(IPAddress.HostToNetworkOrder(vecSocialGift.Count));

		// Elements are written in list order, and Load rebuilds them in that same order.
		foreach (IMessage msg in vecSocialGift)
			Translator.Serializer.SaveMessage(stream, msg);
	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_User_SocialGiftSendToS.Load() - Invalid message identifier");
		}

		// Clearing happens only after the ID check passes, so a rejected message keeps its old
		// list. If reading fails partway through the loop, the list holds the elements added so
		// far.
		vecSocialGift.Clear();

		// A zero or negative count leaves the list empty, because the loop below then never runs.
		int nSocialGiftCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());

		// The stream supplies no element size, so each element must be decoded fully before the
		// next can start; one mis-sized element misaligns all the elements after it.
		for (var i = 0; i < nSocialGiftCount; i++)
		{
			// Each element is a new instance whose flag starts false; whether it then expects an
			// ID header depends on how LoadMessage treats the flag, which must match SaveMessage.
			_FISHING_User_SocialGift item = new _FISHING_User_SocialGift();
			Translator.Serializer.LoadMessage(stream, item);
			vecSocialGift.Add(item);
		}
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 212873882 - Field Message: CYLERIX_FISHING_GetAquariumSetProduceAllToS - 수족관 1개의 3개의 세트 포인트 획득하기
/// </summary>
public sealed class CYLERIX_FISHING_GetAquariumSetProduceAllToS : IMessage
{
	/// <summary>
	/// ID-only message; the standalone encoding is exactly the 4-byte header.
	/// </summary>
	public const int nMsgID = 212873882;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_GetAquariumSetProduceAllToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_GetAquariumSetProduceAllToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	/// <summary>
	/// Writes the header when standalone and nothing otherwise.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_GetAquariumSetProduceAllToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 205274682 - Field Message: CYLERIX_FISHING_EnhancingFailedConfirmToS - 강화 실패 후 확인 버튼
/// </summary>
public sealed class CYLERIX_FISHING_EnhancingFailedConfirmToS : IMessage
{
	public const int nMsgID = 205274682;


	private bool bSubMessageFlag;


	/// <summary>
	/// Long body field that follows the optional header and is encoded with the Serializer long
	/// helpers.
	/// </summary>
	public long llItemSeq;


	public CYLERIX_FISHING_EnhancingFailedConfirmToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_EnhancingFailedConfirmToS" );
	}


	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		nBodyLength += Translator.Serializer.GetLongLength( llItemSeq );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		Translator.Serializer.SaveLong(stream, llItemSeq);
	}


	/// <summary>
	/// The header is checked first, and llItemSeq is only overwritten once the ID matches.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_EnhancingFailedConfirmToS.Load() - Invalid message identifier");
		}

		llItemSeq = Translator.Serializer.LoadLong(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}


/// <summary>
/// 38745386 - Field Message: CYLERIX_FISHING_User_AchieveInfoToS - 반짝이 달성과제를 요청
/// </summary>
public sealed class CYLERIX_FISHING_User_AchieveInfoToS : IMessage
{
	/// <summary>
	/// ID-only message; the ID alone carries the request.
	/// </summary>
	public const int nMsgID = 38745386;


	private bool bSubMessageFlag;




	public CYLERIX_FISHING_User_AchieveInfoToS()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return ( nMsgID );
	}


	public override string GetName()
	{
		return ( "CYLERIX_FISHING_User_AchieveInfoToS" );
	}


	/// <summary>
	/// Returns the header size when standalone and 0 as a sub-message, since there are no body
	/// fields to add.
	/// </summary>
	public override int GetLength()
	{
		int nBodyLength = 0;

		if ( bSubMessageFlag == false )
			nBodyLength += Translator.Serializer.GetIntLength( nMsgID );

		return ( nBodyLength );
	}


	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}


	/// <summary>
	/// Validates the header only; there is no body to read after it.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTempMsgID != nMsgID)
				throw new XDRException("CYLERIX_FISHING_User_AchieveInfoToS.Load() - Invalid message identifier");
		}

	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return ( bSubMessageFlag );
	}
}
