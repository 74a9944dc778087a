using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// Cast request: two booleans after the optional message ID.
/// </summary>
public sealed class CYLERIX_FISHING_GAME_CastingToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 139308826;
	
	/// <summary>
	/// When this flag is true, GetLength, Save and Load all skip the 4-byte message ID. Both the
	/// writing side and the reading side must set it the same way, or every field after it is read
	/// 4 bytes out of place.
	/// </summary>
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 니스훅 여부
	/// </summary>
	public bool bNiceHook;
	/// <summary>
	/// 튜토리얼 진행 여부
	/// </summary>
	public bool bTutorial;

	
	/// <summary>
	/// CYLERIX_FISHING_GAME_CastingToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_GAME_CastingToS()
	{
		// A new message starts as a standalone message, so its ID is written and checked unless
		// SetSubMessageFlag(true) is called.
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_GAME_CastingToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		// The ID is counted only when it will be written, which keeps this total equal to the
		// bytes Save produces.
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GAME_CastingToS.nMsgID);
		}

		// Each field counted here must match one Save call, both in order and in type.
		nSumSize += XDR.Translator.Serializer.GetBooleanLength(bNiceHook);
		nSumSize += XDR.Translator.Serializer.GetBooleanLength(bTutorial);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		// IPAddress.HostToNetworkOrder reverses the int on little-endian hosts. BinaryWriter then
		// writes it in little-endian order, so the bytes land in network (big-endian) order.
		if (this.bSubMessageFlag == false)
		{
			// The ID is always the first thing written, ahead of every field, so a reader can tell
			// which message follows.
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GAME_CastingToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveBoolean(stream, bNiceHook);
		XDR.Translator.Serializer.SaveBoolean(stream, bTutorial);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		// Load expects the same flag value that Save used. A sub message has no leading ID, so
		// nothing is checked here in that case.
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before any field is read, so the fields keep their previous
			// values.
			if (nMsgID != CYLERIX_FISHING_GAME_CastingToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_GAME_CastingToS.Load() - Invalid message identifier");
			}
		}

		// Fields must be read in exactly the order Save writes them. The format has no field tags
		// to recover from a reordering.
		this.bNiceHook = XDR.Translator.Serializer.LoadBoolean(stream);
		this.bTutorial = XDR.Translator.Serializer.LoadBoolean(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Set this before calling GetLength, Save or Load. Changing it in between makes the
		// computed length and the written bytes disagree.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Item-use request: an item sequence (long) followed by a count (int).
/// </summary>
public sealed class CYLERIX_FISHING_ItemUseToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 250368698;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 아이템 아이디
	/// </summary>
	public long llItemSeq;
	/// <summary>
	/// 개수
	/// </summary>
	public int nCount;

	
	/// <summary>
	/// CYLERIX_FISHING_ItemUseToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_ItemUseToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_ItemUseToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_ItemUseToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llItemSeq);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nCount);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_ItemUseToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
		XDR.Translator.Serializer.SaveInt(stream, nCount);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_ItemUseToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_ItemUseToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
		this.nCount = XDR.Translator.Serializer.LoadInt(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Fight result sent on landing a fish. It mixes int, float and boolean fields, and each type has
/// its own serializer call, so a field's type must be the same in GetLength, Save and Load.
/// </summary>
public sealed class CYLERIX_FISHING_GAME_LandingToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 229046794;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 피싱 게임의 승패
	/// </summary>
	public bool blsFightingResult;
	/// <summary>
	/// 공격을 놓친 횟수
	/// </summary>
	public int nMissCnt;
	/// <summary>
	/// 캐릭터의 기본 HP
	/// </summary>
	public int nDefaultHP;
	/// <summary>
	/// 물고기의 기본 HP
	/// </summary>
	/// <remarks>
	/// Fish.Size * Rod.HpCorrectionValue * Hero.particleRange
	/// </remarks>
	public int nFishTotalHP;
	/// <summary>
	/// 총 피해량
	/// </summary>
	public int nTotalDamage;
	/// <summary>
	/// 공격한 횟수
	/// </summary>
	public int nAttackCount;
	/// <summary>
	/// 정중앙 공격시 보너스 체력
	/// </summary>
	public int nBonusHPCount;
	/// <summary>
	/// 일반 공격의 피해량
	/// </summary>
	/// <remarks>
	/// Hero.Stat.Str + Rod.AttackDamage + Ring.AttackDamage + Ship.DamageUp
	/// </remarks>
	public int nAttackDamage;
	/// <summary>
	/// 크리티컬 공격의 피해량
	/// </summary>
	/// <remarks>
	/// Charater.CriticalDamage + Rod.CriticalDamage + Ring.CriticalDamage + Ship.CriticalDamage
	/// </remarks>
	public int nCriticalDamage;
	/// <summary>
	/// 크리티컬 공격의 확률
	/// </summary>
	/// <remarks>
	/// Character.CritialChance + Rod.CritialChance + Ring.CritialChance + Ship.CritialChance
	/// </remarks>
	public int nCriticalChance;
	/// <summary>
	/// 기절 공격의 확률
	/// </summary>
	/// <remarks>
	/// Rod.StunChance + Ring.StunChance + Ship.StunChance
	/// </remarks>
	public float fStunChance;
	/// <summary>
	/// 기절 확률 체크시간 단위 기절 체크 간격
	/// </summary>
	/// <remarks>
	/// Character.StunChance
	/// </remarks>
	public int nTimeup;
	/// <summary>
	/// 독 공격의 확률
	/// </summary>
	/// <remarks>
	/// Rod.PoisonChance + Ring.PoisonChance + Ship.PoisonChance
	/// </remarks>
	public float fPoisonChance;
	/// <summary>
	/// 독 공격의 피해량
	/// </summary>
	/// <remarks>
	/// Rod.PoisonDamage + Ring.PoisonDamage + Ship.PoisonDamage
	/// </remarks>
	public float fPoisonDamage;

	
	/// <summary>
	/// CYLERIX_FISHING_GAME_LandingToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_GAME_LandingToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_GAME_LandingToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GAME_LandingToS.nMsgID);
		}

		// The type of each length call must match the type of the save call for the same field.
		// fStunChance, fPoisonChance and fPoisonDamage use the float calls, and everything else
		// here apart from the boolean uses the int calls.
		nSumSize += XDR.Translator.Serializer.GetBooleanLength(blsFightingResult);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nMissCnt);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nDefaultHP);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nFishTotalHP);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nTotalDamage);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nAttackCount);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nBonusHPCount);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nAttackDamage);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nCriticalDamage);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nCriticalChance);
		nSumSize += XDR.Translator.Serializer.GetFloatLength(fStunChance);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nTimeup);
		nSumSize += XDR.Translator.Serializer.GetFloatLength(fPoisonChance);
		nSumSize += XDR.Translator.Serializer.GetFloatLength(fPoisonDamage);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GAME_LandingToS.nMsgID));
		}

		// The write order here is the wire layout. Inserting a field anywhere except the end
		// shifts every later field for the reader.
		XDR.Translator.Serializer.SaveBoolean(stream, blsFightingResult);
		XDR.Translator.Serializer.SaveInt(stream, nMissCnt);
		XDR.Translator.Serializer.SaveInt(stream, nDefaultHP);
		XDR.Translator.Serializer.SaveInt(stream, nFishTotalHP);
		XDR.Translator.Serializer.SaveInt(stream, nTotalDamage);
		XDR.Translator.Serializer.SaveInt(stream, nAttackCount);
		XDR.Translator.Serializer.SaveInt(stream, nBonusHPCount);
		XDR.Translator.Serializer.SaveInt(stream, nAttackDamage);
		XDR.Translator.Serializer.SaveInt(stream, nCriticalDamage);
		XDR.Translator.Serializer.SaveInt(stream, nCriticalChance);
		// nTimeup sits between two float fields, so moving it changes which bytes are read as
		// floats.
		XDR.Translator.Serializer.SaveFloat(stream, fStunChance);
		XDR.Translator.Serializer.SaveInt(stream, nTimeup);
		XDR.Translator.Serializer.SaveFloat(stream, fPoisonChance);
		XDR.Translator.Serializer.SaveFloat(stream, fPoisonDamage);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_GAME_LandingToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_GAME_LandingToS.Load() - Invalid message identifier");
			}
		}

		// The read order matches Save one for one, including the placement of the floats.
		this.blsFightingResult = XDR.Translator.Serializer.LoadBoolean(stream);
		this.nMissCnt = XDR.Translator.Serializer.LoadInt(stream);
		this.nDefaultHP = XDR.Translator.Serializer.LoadInt(stream);
		this.nFishTotalHP = XDR.Translator.Serializer.LoadInt(stream);
		this.nTotalDamage = XDR.Translator.Serializer.LoadInt(stream);
		this.nAttackCount = XDR.Translator.Serializer.LoadInt(stream);
		this.nBonusHPCount = XDR.Translator.Serializer.LoadInt(stream);
		this.nAttackDamage = XDR.Translator.Serializer.LoadInt(stream);
		this.nCriticalDamage = XDR.Translator.Serializer.LoadInt(stream);
		this.nCriticalChance = XDR.Translator.Serializer.LoadInt(stream);
		this.fStunChance = XDR.Translator.Serializer.LoadFloat(stream);
		this.nTimeup = XDR.Translator.Serializer.LoadInt(stream);
		this.fPoisonChance = XDR.Translator.Serializer.LoadFloat(stream);
		this.fPoisonDamage = XDR.Translator.Serializer.LoadFloat(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Release request: a single fish sequence (long).
/// </summary>
public sealed class CYLERIX_FISHING_RELEASE_FishToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 90680554;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 방생할 물고기 아이디
	/// </summary>
	public long llFishSeq;

	
	/// <summary>
	/// CYLERIX_FISHING_RELEASE_FishToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_RELEASE_FishToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_RELEASE_FishToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_RELEASE_FishToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llFishSeq);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_RELEASE_FishToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llFishSeq);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_RELEASE_FishToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_RELEASE_FishToS.Load() - Invalid message identifier");
			}
		}

		this.llFishSeq = XDR.Translator.Serializer.LoadLong(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Carries only a friend's member number (long).
/// </summary>
public sealed class CYLERIX_FISHING_MoveShopToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 204852490;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 친구의 멤버번호
	/// </summary>
	public long llFriendMemberNo;

	
	/// <summary>
	/// CYLERIX_FISHING_MoveShopToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_MoveShopToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_MoveShopToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MoveShopToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llFriendMemberNo);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MoveShopToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llFriendMemberNo);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_MoveShopToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_MoveShopToS.Load() - Invalid message identifier");
			}
		}

		this.llFriendMemberNo = XDR.Translator.Serializer.LoadLong(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Slot request: item sequence (long), slot number (int), switch (boolean), in that order.
/// </summary>
public sealed class CYLERIX_FISHING_SetItemSlotToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 64348890;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 아이템 아이디
	/// </summary>
	public long llItemSeq;
	/// <summary>
	/// 아이템 슬롯 번호
	/// </summary>
	public int nSlotNo;
	/// <summary>
	/// 스위치
	/// </summary>
	public bool bSwitch;

	
	/// <summary>
	/// CYLERIX_FISHING_SetItemSlotToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_SetItemSlotToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_SetItemSlotToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_SetItemSlotToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llItemSeq);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nSlotNo);
		nSumSize += XDR.Translator.Serializer.GetBooleanLength(bSwitch);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SetItemSlotToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
		XDR.Translator.Serializer.SaveInt(stream, nSlotNo);
		XDR.Translator.Serializer.SaveBoolean(stream, bSwitch);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_SetItemSlotToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_SetItemSlotToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
		this.nSlotNo = XDR.Translator.Serializer.LoadInt(stream);
		this.bSwitch = XDR.Translator.Serializer.LoadBoolean(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Buy request. According to the field comment, nMeans selects the currency (1 or 2). This class
/// writes whatever value is set and does not check it.
/// </summary>
public sealed class CYLERIX_FISHING_BuyItemToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 115187146;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 아이템 아이디
	/// </summary>
	public long llItemId;
	/// <summary>
	/// 개수
	/// </summary>
	public int nCount;
	/// <summary>
	/// 화폐 타입 1 : 다이아, 2: 코인
	/// </summary>
	public int nMeans;

	
	/// <summary>
	/// CYLERIX_FISHING_BuyItemToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_BuyItemToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_BuyItemToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_BuyItemToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llItemId);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nCount);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nMeans);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_BuyItemToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llItemId);
		XDR.Translator.Serializer.SaveInt(stream, nCount);
		XDR.Translator.Serializer.SaveInt(stream, nMeans);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_BuyItemToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_BuyItemToS.Load() - Invalid message identifier");
			}
		}

		this.llItemId = XDR.Translator.Serializer.LoadLong(stream);
		this.nCount = XDR.Translator.Serializer.LoadInt(stream);
		this.nMeans = XDR.Translator.Serializer.LoadInt(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Sell-item request: item sequence (long) followed by a count (int).
/// </summary>
public sealed class CYLERIX_FISHING_SaleItemToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 181447338;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 아이템 아이디
	/// </summary>
	public long llItemSeq;
	/// <summary>
	/// 아이템 개수
	/// </summary>
	public int nCount;

	
	/// <summary>
	/// CYLERIX_FISHING_SaleItemToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_SaleItemToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_SaleItemToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_SaleItemToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llItemSeq);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nCount);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SaleItemToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
		XDR.Translator.Serializer.SaveInt(stream, nCount);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_SaleItemToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_SaleItemToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
		this.nCount = XDR.Translator.Serializer.LoadInt(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Sell request carrying a variable-length list: a 4-byte count followed by one long per fish
/// sequence, after the fixed fields.
/// </summary>
public sealed class CYLERIX_FISHING_SaleFishToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 104038650;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 일일 추천 물고기 아이디
	/// </summary>
	public int nOneDayFishId;
	/// <summary>
	/// 총 판매 금액
	/// </summary>
	public long nSalePrice;
	/// <summary>
	/// 판매할 물고기의 유니크 아이템에 대한 리스트
	/// </summary>
	public LinkedList<long> lstFishSeq = new LinkedList<long>();

	
	/// <summary>
	/// CYLERIX_FISHING_SaleFishToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_SaleFishToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_SaleFishToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_SaleFishToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetIntLength(nOneDayFishId);
		nSumSize += XDR.Translator.Serializer.GetLongLength(nSalePrice);
		// This is the 4-byte element count that Save writes before the list. It is counted even
		// when the list is empty, so an empty list still adds 4 bytes. With three fish the list
		// part is 4 plus three GetLongLength values.
		nSumSize += sizeof(int);
		// The total depends on the current list contents, so call this after the list is filled
		// and before Save. Adding fish afterwards makes this total smaller than the bytes written.
		foreach (var item in lstFishSeq)
		{
			nSumSize += XDR.Translator.Serializer.GetLongLength(item);
		}
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SaleFishToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveInt(stream, nOneDayFishId);
		XDR.Translator.Serializer.SaveLong(stream, nSalePrice);
		// The element count is written raw through BinaryWriter after a byte-order swap, not
		// through the serializer, so GetLength counts it as sizeof(int) (4 bytes) and Load reads
		// it back with ReadInt32 plus NetworkToHostOrder. All three must stay in step.
		stream.Write(IPAddress.HostToNetworkOrder(lstFishSeq.Count));
		foreach (var item in lstFishSeq)
		{
			XDR.Translator.Serializer.SaveLong(stream, item);
		}
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_SaleFishToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_SaleFishToS.Load() - Invalid message identifier");
			}
		}

		this.nOneDayFishId = XDR.Translator.Serializer.LoadInt(stream);
		this.nSalePrice = XDR.Translator.Serializer.LoadLong(stream);
		// The list is cleared before reading so that reusing an instance does not append to fish
		// sequences left from an earlier Load.
		this.lstFishSeq.Clear();
		// The count comes from the stream unchecked. A zero or negative value leaves the list
		// empty. A count larger than the data left makes LoadLong hit the end of the stream
		// partway through the loop.
		int unLstFishSeqCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Items are appended with AddLast in the order they were read, so the list keeps the order
		// the sender wrote.
		for (int i = 0; i < unLstFishSeqCount; i++)
		{
			var item = XDR.Translator.Serializer.LoadLong(stream);
			this.lstFishSeq.AddLast(item);
		}
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// Visit request: a single member number (long).
/// </summary>
public sealed class CYLERIX_FISHING_VisitFriendToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 108167402;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 친구의 멤버번호
	/// </summary>
	public long llMemberNo;

	
	/// <summary>
	/// CYLERIX_FISHING_VisitFriendToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_VisitFriendToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_VisitFriendToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_VisitFriendToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llMemberNo);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_VisitFriendToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llMemberNo);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_VisitFriendToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_VisitFriendToS.Load() - Invalid message identifier");
			}
		}

		this.llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// This is the only request shown with a string field. Its size depends on strUserName, so
/// GetLength has to be recomputed after the name changes.
/// </summary>
public sealed class CYLERIX_FISHING_FishRankingNoticeToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 13985306;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 유저의 이름
	/// </summary>
	public string strUserName;
	/// <summary>
	/// 유저가 포획한 낚시터
	/// </summary>
	public int nFisheryNum;
	/// <summary>
	/// 포획한 시간
	/// </summary>
	public long tCatchedDate;
	/// <summary>
	/// 물고기 아이디
	/// </summary>
	public int nFishId;
	/// <summary>
	/// 희귀
	/// </summary>
	public uint nRareRatio;
	/// <summary>
	/// 사이즈
	/// </summary>
	public float fSize;
	/// <summary>
	/// 대물인지의 여부
	/// </summary>
	public bool bIsBigFish;

	
	/// <summary>
	/// CYLERIX_FISHING_FishRankingNoticeToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_FishRankingNoticeToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_FishRankingNoticeToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_FishRankingNoticeToS.nMsgID);
		}

		// The string length is measured with the same "utf-8" encoding that Save and Load use.
		// Changing the encoding in one place only would make the reported length disagree with the
		// bytes written.
		nSumSize += XDR.Translator.Serializer.GetStringLength(strUserName, "utf-8");
		nSumSize += XDR.Translator.Serializer.GetIntLength(nFisheryNum);
		nSumSize += XDR.Translator.Serializer.GetLongLength(tCatchedDate);
		nSumSize += XDR.Translator.Serializer.GetIntLength(nFishId);
		// nRareRatio is unsigned and goes through the UInt calls. Switching it to the int calls
		// would change how large values are read back.
		nSumSize += XDR.Translator.Serializer.GetUIntLength(nRareRatio);
		nSumSize += XDR.Translator.Serializer.GetFloatLength(fSize);
		nSumSize += XDR.Translator.Serializer.GetBooleanLength(bIsBigFish);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_FishRankingNoticeToS.nMsgID));
		}

		// The encoding name must match on sender and receiver, or the name decodes differently.
		XDR.Translator.Serializer.SaveString(stream, strUserName, "utf-8");
		XDR.Translator.Serializer.SaveInt(stream, nFisheryNum);
		XDR.Translator.Serializer.SaveLong(stream, tCatchedDate);
		XDR.Translator.Serializer.SaveInt(stream, nFishId);
		XDR.Translator.Serializer.SaveUInt(stream, nRareRatio);
		XDR.Translator.Serializer.SaveFloat(stream, fSize);
		XDR.Translator.Serializer.SaveBoolean(stream, bIsBigFish);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_FishRankingNoticeToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_FishRankingNoticeToS.Load() - Invalid message identifier");
			}
		}

		this.strUserName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		this.nFisheryNum = XDR.Translator.Serializer.LoadInt(stream);
		this.tCatchedDate = XDR.Translator.Serializer.LoadLong(stream);
		this.nFishId = XDR.Translator.Serializer.LoadInt(stream);
		this.nRareRatio = XDR.Translator.Serializer.LoadUInt(stream);
		this.fSize = XDR.Translator.Serializer.LoadFloat(stream);
		// This is the last field. Whatever follows in the stream belongs to the next message.
		this.bIsBigFish = XDR.Translator.Serializer.LoadBoolean(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// The item sequence is written before the fish sequence. The reverse-direction message below uses
/// the same layout.
/// </summary>
public sealed class CYLERIX_FISHING_MoveFromFishTankToAquariumToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 147709690;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 아이템 아이디
	/// </summary>
	public long llItemSeq;
	/// <summary>
	/// 물고기 아이디
	/// </summary>
	public long llFishSeq;

	
	/// <summary>
	/// CYLERIX_FISHING_MoveFromFishTankToAquariumToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_MoveFromFishTankToAquariumToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_MoveFromFishTankToAquariumToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MoveFromFishTankToAquariumToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llItemSeq);
		nSumSize += XDR.Translator.Serializer.GetLongLength(llFishSeq);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MoveFromFishTankToAquariumToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
		XDR.Translator.Serializer.SaveLong(stream, llFishSeq);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_MoveFromFishTankToAquariumToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_MoveFromFishTankToAquariumToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
		this.llFishSeq = XDR.Translator.Serializer.LoadLong(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
/// <summary>
/// This has the same field layout as the tank-to-aquarium message. Only the ID tells them apart, so
/// the ID check in Load is what prevents one being read as the other.
/// </summary>
public sealed class CYLERIX_FISHING_MoveFromAquariumToFishTankToS : XDR.IMessage
{
	/// <summary>
	/// 메시지 아이디
	/// </summary>
	public const int nMsgID = 181371066;
	
	private bool bSubMessageFlag = false;
	/// <summary>
	/// 아이템 아이디
	/// </summary>
	public long llItemSeq;
	/// <summary>
	/// 물고기 아이디
	/// </summary>
	public long llFishSeq;

	
	/// <summary>
	/// CYLERIX_FISHING_MoveFromAquariumToFishTankToS 메시지를 얻기 위한 생성자.
	/// </summary>
	public CYLERIX_FISHING_MoveFromAquariumToFishTankToS()
	{
		this.bSubMessageFlag = false;
	}
	
	/// <summary>
	/// 메시지 고유 ID를 리턴한다.
	/// </summary>
	/// <returns>메시지 고유 ID</returns>
	/// <remarks>
	/// 메시지 ID는 CRC32(메시지이름) 값이다.
	/// 메시지ID는 유일해야 한다.
	/// </remarks>
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// 메시지 이름을 리턴한다. (test)
	/// </summary>
	/// <returns>메시지 이름</returns>
	/// <remarks>
	/// 클래스 이름과 같아야 한다.
	/// </remarks>
	public override string GetName()
	{
		return "CYLERIX_FISHING_MoveFromAquariumToFishTankToS";
	}
	
	/// <summary>
	/// 메시지의 바이트 배열 크기를 리턴한다.
	/// </summary>
	/// <returns>바이트 배열 크기</returns>
	/// <remarks>
	/// 유동길이 배열을 가진 메시지는 바이트 배열의 크기를 저장해 두고
	/// 그 값을 리턴하도록 만들어야 한다.
	/// XDR.Serializer.GetStringLength를 이용하면 문자열의 길이를 쉽게
	/// 구할 수 있다.
	/// </remarks>
	public override int GetLength()
	{
		int nSumSize = 0;
		if (this.bSubMessageFlag == false)
		{
			nSumSize += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MoveFromAquariumToFishTankToS.nMsgID);
		}

		nSumSize += XDR.Translator.Serializer.GetLongLength(llItemSeq);
		nSumSize += XDR.Translator.Serializer.GetLongLength(llFishSeq);
		return nSumSize;
	}
	
	/// <summary>
	/// 메시지의 바이트 배열을 stream에 기록한다.
	/// </summary>
	/// <param name="stream">쓰기가 가능한 BinaryWriter</param>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MoveFromAquariumToFishTankToS.nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, llItemSeq);
		XDR.Translator.Serializer.SaveLong(stream, llFishSeq);
	}
	
	/// <summary>
	/// stream에서 메시지의 바이트 배열을 읽어서 메시지를 생성한다.
	/// </summary>
	/// <param name="stream">읽기가 가능한 BinaryReader</param>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_MoveFromAquariumToFishTankToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_FISHING_MoveFromAquariumToFishTankToS.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
		this.llFishSeq = XDR.Translator.Serializer.LoadLong(stream);
	}
	
	/// <summary>
	/// Sub Message 설정
	/// 조립할 때 메시지 ID를 넣어 주지 않는다.
	/// </summary>
	/// <param name="bSubMessageFlag">Sub Message 여부</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	/// <summary>
	/// Sub Message 상태 얻기
	/// </summary>
	/// <returns>Sub Message 여부</returns>
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
