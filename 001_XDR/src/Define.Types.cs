using UnityEngine;
using System;

public delegate void TriggerButtonDelegate();

public enum UnityLogType
{
	NONE,
	DSC,
	ERR,
	WRN,
	EXP,
}

public struct stItemInfo
{
	public string name;			// 이름
	public string prefabName;	// 프리팹
	public string category;		// 기능 분류
	public int needLevel; //level
	public int buy; //구입가격
	public int sell; //판매가격
	public int durability; //내구도
	public int speed; //처리속도  
	public int tension; //내구도소모(감소율) 
	public int lucky;// 낚일 확률
	public string onlyFishName; // 필요 어종 이름
	public string iconName;
	public string dsc;
}


public enum eCharacter
{
    None
    , Boy
    , Girl
}
public enum eAccelTriggerMode
{
	eDown
	, eUpper
}

public enum eMoveType
{
	eRandom
	, eHorizontal
}

public enum eMoveDirection
{
	eRamdom
	, eLeft
	, eRight
	, eFaraway
	, eNone
}

public enum eAttackKind
{
	eNormal
	, eCirtical
	, eFail
	, eBonus
	, eStun
	, eStunResist
	, eTimeAdd
	, eTimeAddResist
	, ePoison
	, ePoisonResist

	, eNone
}

public enum eBiteState
{
	eMove
	, ePunch
	, eBite
	, eWaitAfterBite
	, eNone
}

internal enum eFightBehavior
{
	eFightMove
	, eShake
	, eStun
	, ePumping
	, eJump
	, eNone
}

public enum eFishAIState
{
	eSwimming
	, eBiting
	, eRunaway
	, eFighting
	, eRush
	, eNone
}


/// <summary>
/// Numbers are fixed explicitly; codes 100 and above are casting errors and exceptions, below 100
/// are general outcomes.
/// </summary>
public enum eFightingResultCastingServer
{
	FISHINGRESULT_SUCCESS				= 0 // Casting 성공
	, FISHINGRESULT_FAIL				= 1 // 포기함
	, FISHINGRESULT_PAYLOAD_NOTFOUND	= 2 // 가져온 결과가 비어있음
	, FISHINGRESULT_PAYLOAD_LOAD_FAIL	= 3 // 결과가 이상함
	, FISHINGRESULT_CASTING_ERR_LOBBY_NOTFOUND = 100	// 서버 로비 못찾음
	, FISHINGRESULT_CASTING_ERR_USER_NOTFOUND = 101
	, FISHINGRESULT_CASTING_ERR_REQ_DUPLICATE = 102		// 이미 processing 중임
	, FISHINGRESULT_CASTING_ERR_FISHTANK_FULL = 103		// 어항 가득참.
	, FISHINGRESULT_CASTING_ERR_ITEM_NOT_FOUND  = 104	// 필요한 낚시찌/낚시바늘/미끼 아이템들이 없음.
	, FISHINGRESULT_CASTING_ERR_NOT_IN_FISHERY = 105	// 현재 에리어에서는 현재 puid 사용 못함.
	, FISHINGRESULT_CASTING_ERR_NOT_FOUND_BAIT = 106
	, FISHINGRESULT_CASTING_ERR_EMPTY_FISHLIST = 107
	, FISHINGRESULT_CASTING_ERR_EMPTY_FISHLIST2 = 108

	, FISHINGRESULT_CASTING_EXCEPTION_INVEN_FULL  = 109	// 인벤이 가득참.
	, FISHINGRESULT_CASTING_EXCEPTION_FISHTANK_FULL = 110// 어항이 가득참
	, FISHINGRESULT_CASTING_EXCEPTION_FULL_FULL = 111	// 인벤 어항 둘다 가득참
	, FISHINGRESULT_CASTING_EXCEPTION_BROKEN = 112		// Exception + 장비 깨짐

	, FISHINGRESULT_CASTING_ERR_BROKEN = 113
	, FISHINGRESULT_CASTING_ERR_BROKEN_ROD = 114
	, FISHINGRESULT_CASTING_ERR_BROKEN_FISHHOOK = 115
}

/// <summary>
/// Values start at 100 and overlap the casting codes, so a raw number only has meaning alongside
/// its enum type.
/// </summary>
public enum eLandingResultSever
{
	FISHINGRESULT_LANDING_ERR_INVALID_STATE							= 100
	, FISHINGRESULT_LANDING_ERR_HOOKING_FAILED						= 101		// 후킹이 실패해서 의미 없는 상태
	, FISHINGRESULT_LANDING_ERR_ITEM_SLOT_EMPTY						= 102		// reward 지급시 사용할 아이템 슬롯이 유요 하지 않을때
	, FISHINGRESULT_LANDING_ERR_ITEM_USE_FAIL						= 103
	, FISHINGRESULT_LANDING_ERR_INVEN_FULL							= 104		// 인벤 가득참
	, FISHINGRESULT_LANDING_ERR_FISHTANK_FULL						= 105		// 어항 가득참
	, FISHINGRESULT_LANDING_ERR_FISHTANK_AND_INVEN_FULL				= 106		// 둘다 가득참
}



public enum eFightingState
{
	/// <summary>
	/// Error is -1 so None stays 0, the default of an unset field.
	/// </summary>
	Error = -1
	, None
	, Ready
	, Casting	// 캐스팅 중.
	, Nibbling	// 살살 깨무는 상태
	, Biting	// 낚싯줄에 물고기가 명확하게 물린상태
	, Fighting
	, Result	// 결과

	, WaitForFighting
}


public enum eHookingResult
{
	eFail			// 실패
	, ePerfect
	, eGood
	, eNormal

	, eNone
}

public enum eGUIState
{
	eReady
	, eCasting		// 캐스팅 중.
	, eCastingBegin		// 캐스팅 시작.

	, eHook			// 물림.
	, eHookingSuccess		// 낚음.
	, eHookingFail		// 놓침
	, eFighting		// 파이팅.
	, eFightingFailed	// 파이팅에 실패
	, eCutScene		// 특별컷신
	, eCutSceneRunaway		// 도망가는 어종 컷신
	, eLandingResult		// 결과.
	, eLandigFailCutSceneEnd
	, eCompetitionFinished
	, eItemEquip
	, eFightingRetry //낚싯대. 낚싯줄 수리
	, eNone
}

public enum ePlayerState
{
	eIdle,
	eEquip,
	eCasting,
	eCastingEnd,
	eHooking,
	eHookingFail,
	ePumpLeft,
	ePumpRight,
	ePumpCenter,
	eReeling,
	eIdleFishing,
	eFightingFail,	// 파이팅에 실패
	eNone
}

public enum eFightingFishSide
{
	eLeftSide,
	eRightSide,
	eFrontSide
}

/// <summary>
/// attackPoint is read together with kind, whose meaning decides how it is applied.
/// </summary>
public struct stAttackInfo
{
	public eAttackKind kind;
	
	public float	attackPoint;
}

public enum eTouchGestureKind
{
	None
	, MoveX
	, MoveY
	, Rotate
	, Zoom
}

public enum eFightingBGMType
{
	eNormal,
	eBig,
	eBoss
}

public enum eEffectType
{
	eRippleFloat = 0, // 찌 근처 waterline ripple value
	eRippleBite, // 입질 일때 ripple particle
	eRippleHooking, // 낚는동안 ripple Particle
	eRippleHookingFail, // 놓침 ripple Particle
	eSprayLanding, // 잡고 물에서 뜰때 물튀기는 이팩트
	eWaterdrop_landing, // 잡고 나서 물 흘리는 이펙트
	eFishJumpStart, // 물고기 jump할 때 (시작할때)
	eFishJumpEnd, // 물고기 jump할 때 (끝날때)
	eFishLanding,
	/// <summary>
	/// Count of effect kinds, usable for sizing arrays indexed by this enum; new effects must go
	/// before it.
	/// </summary>
	eLength, // 이펙트 최대 수

}

public enum eFishType
{
	eFightingFish,
	eAquaFish,
	eRunawayFish,
	eObject,
	eNone
}

public enum eFishingFloatState
{
	eNormal,
	eBait,
	eNone
}

public enum eCameraMovingEffect
{
	ePump,		// 펌핑에 의한 up/down
	eJump,		// 어종의 점프에 의한 up/down
	eUp,
	eNone
}

public enum eFishMoveDirection
{
	eNone,		// default
	eLeft,
	eRight		
}

internal enum eLifeFrame
{
	Normal,
	FishAttack,
	None
}

public enum eNoteKind
{
	eNormal,
	eMissBonus,
	eBlackhole,
	eNone
}

public enum eSwimBehavior
{
	eMove,			// 헤엄
	eStop,		// 멈춤
	eRotate,	// 방향 전환
	eNone
}

public enum eTrailEffectType
{
	eFishSpray = 0,
	/// <summary>
	/// Values are explicit from zero, so they can serve as indices.
	/// </summary>
	eFishSparyCrazy,
}

/// <summary>
/// A fish move step: travel to pos over moveTime, then wait pauseTime.
/// </summary>
public struct stMoveGrab
{
	public Vector3 pos;
	public float moveTime;
	public float pauseTime;
}

/// <summary>
/// Fields are private with no members to set them, so outside code cannot read or write them.
/// </summary>
public struct stFisheryInfo
{
	int			id;	
	string		name;
	int			fame;	
}

public enum eUnderFishType
{
	eFish,
	eSquid,
	eEel,
	eNone
}
	
public enum eGUIPopupState
{
	eCompetitionFinished,
	eSpecialFisheryTicketExpired,
	eNone
}

public enum ZoomCameraEffeect
{
	/// <summary>
	/// Starts at zero explicitly; appending keeps existing values stable.
	/// </summary>
	eLuckyPaste = 0,
	eAnesthetic,
	eReinforce,
	eEnergy,
}

/// <summary>
/// None is 0, so a default-initialized struct field reads as None.
/// </summary>
public enum eResourceType {
    None,      
	Face,
	Hair,
	Upper,
	Lower,
	Rod,
    Fish,
    Fishery,
	TextAsset,
	FishingFloat,
    Character,
    Texture,
    Audio,
	Aqua,
	IconItem,
	Pet,

}

public enum eWeather
{
	eClean,
	eRain,
	eSnow,
	eCloudyRandom,
}

public struct strFishInfoForDebug
{
	public long	seq;
	public string	name;
	public string	fileName;
	public float	size;
}

// EquipChanged
public struct strEquipChanged
{
	public bool isChange;
	public eResourceType type;
	public long id;
}

// client 가 가지고 있는 아이템 정보.
public struct strItemInfo
{
	public long id;
	public eResourceType resourceType;	// 현재 로드할 리소스 타입
	public eResourceType equipType;		// 현재 장착하고 있는 리소스 타입

	/// <summary>
	/// Should not go below zero; each holder must release what it acquired.
	/// </summary>
	public int refCount;					// 레퍼런스 카운팅
}
