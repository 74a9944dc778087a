/*
 * Holds settings shared by the whole process: boolean switches, one integer, two prefab name
 * strings, and three debug ArrayLists that InitFishList fills. Every field is public and static,
 * so any code can change it and every reader then sees the new value. The list fields are
 * initialised once and only their contents change.
 */
using UnityEngine;
using System.Collections;

public class Global
{
	/// <summary>
	/// These are field initialisers, not constants, so an assignment elsewhere replaces the value
	/// for the rest of the run.
	/// </summary>
	static	public	bool	Debugging					= false;						// fileloader의 외부 디버깅
	static	public	bool	isUseHABLoad				= true;							// Hab 번들 파일 읽을건지?

	static	public	bool	ShowDebugWindow				= false;						// 맨 아래 버튼에 보일 에셋 정보 보여줄건지?
	
	static	public	bool	DebuggingPet				= false;						// 펫들 디버깅
	
	static	public	bool	isFisheryEditMode			= false;						// 어장 드래그
	
	static	public	bool	isCheckingMemory			= false;						// 메모리 체크 위에 FPS 뿌려줌, 메모리 정보는 따로 요청해야 함
	
	static	public	bool	isBossDebug	        		= false;                        // 보스 디버깅, 터치하면 HP 다 까임, 물렸음 상태 지속, 화면에 Attack Ready 표시, etc...
	static	public	bool	isRetryDebug	    		= false;      			        // 보스 이후 부활하고만 peace mode 상태면, 부활도 포기하고 빨리 show 상태로 넘어감 <- 이후 버전에는 스킵, 과금지점,
	static	public	bool	isTriggerFightingPause     	= false;                        // 평화 상태 페이지마다 다시 평화 상태를 먹음 damage trigger 전에 peace mode 지우면 그대로 상태 유지됨
	
	/// <summary>
	/// This is the only integer switch. Its meaning depends on the code that reads it.
	/// </summary>
	static	public	int		supplementType				= 0;							// 보급품 없는 슬롯으로 만들기 >>< 있는 보급품??
	
	static	public	bool	DebugFishAI					= false;			            // 물고기 움직임 AI 디버깅
	static	public	bool	DebugGameManager			= true;			                // 게임 매니저 
	static	public	bool	DebugFightingSystemManager	= true;			                // 게임 매니저 안에서 파이팅 시스템 매니저 보일건지?
	
	// GUI
	static	public	bool	DebugGUI					= true;							// GUI 보일건지?
	static	public	bool	DebugGUIForEditor			= true;							// 중요하지 않은 GUI에 대해서 가림
	// Aqua
	static	public	bool	DebugAqua					= true;							// Aqua 보일걸지?
	
	static	public	bool	DebugFrameTest				= false;						// GamePage 아이템 변경시 멈춤
	
	static	public	bool	DebugFightingSystem			= false;						// 상태 체크, 레벨에 따른 굶김 체크, 파이팅 정보 보여줌
	
	static	public	bool	DebugDoNotUpdateFightingSystem	= false;					// 타일에서 idle animation 끝날 때쯤 모든 상태를 체크하고 세이브 함
	
	static	public	bool	DebugDoNotFishAIFighting	    = false;					// AI에 의한 물고기 Animation Fighting 금지
	
	static	public bool isUpdateDisable   = false;    // Update() 정지 플래그
	
	/// <summary>
	/// These are untyped ArrayLists, so readers must cast. fishInfoListDebug holds
	/// strFishInfoForDebug values, and the other two hold strings.
	/// </summary>
	static	public	ArrayList	fishInfoListDebug			= new ArrayList();
	static	public  ArrayList  fishListDebug       = new ArrayList();
	static	public	ArrayList	fishNameListDebug		= new ArrayList();
	
	/// <summary>
	/// These are name strings only. Any prefab lookup happens where they are read.
	/// </summary>
	static	public	string	GirlFileName				= "Girl_Prefab";
	static	public	string	BoyFileName					= "Boy_Prefab";
	
	void Start()
	{
		
		
	}
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Rebuilds three parallel lists of 21 entries each, in the same fish order. fishListDebug
	/// repeats the fileName values in the order that fishInfoListDebug receives them, so an index
	/// from one list picks the same fish in the others. Each list is cleared first, so repeated
	/// calls do not pile up duplicates.
	/// </summary>
	static public void InitFishList()
	{
		Global.fishInfoListDebug.Clear();
		
		strFishInfoForDebug fishInfo 	= new strFishInfoForDebug();
		// A single fishInfo variable is reused. seq starts at 0 and is pre-incremented before each
		// Add, so the assigned values run from 1 to 21 in list order.
		fishInfo.seq					= 0;

		
		++fishInfo.seq;
		fishInfo.name					= "긴코초록놀래기";
		fishInfo.fileName				= "Bird-wrasse";
		fishInfo.size					= 70;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "푸른점리본테일색가오리";
		fishInfo.fileName				= "Blue-spotted-ribbontail-ray";
		fishInfo.size					= 120;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "푸른가슴무늬청줄돔";
		fishInfo.fileName				= "Bluegirdled-angelfish";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "광대양쥐돔";
		fishInfo.fileName				= "Clown-surgeonfish";
		fishInfo.size					= 90;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "파랑쥐치";
		fishInfo.fileName				= "Clown-triggerfish";
		fishInfo.size					= 100;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "크라운스쿼럴피쉬";
		fishInfo.fileName				= "Crown-squirrelfish";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "만새기";
		fishInfo.fileName				= "Dolphinfish";
		fishInfo.size					= 250;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "적백퉁돔";
		fishInfo.fileName				= "Emperor-snapper";
		fishInfo.size					= 100;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "여우독가시치";
		fishInfo.fileName				= "Foxface";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "광대호박돔";
		fishInfo.fileName				= "Harlequin-tuskfish";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "그물무늬곰치";
		fishInfo.fileName				= "Laced-moray";
		fishInfo.size					= 300;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "장수거북";
		fishInfo.fileName				= "leatherback-sea-turtle";
		fishInfo.size					= 300;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "쏠배감펭";
		fishInfo.fileName				= "Lionfish";
		fishInfo.size					= 80;
		Global.fishInfoListDebug.Add( fishInfo );		
		
		++fishInfo.seq;
		fishInfo.name					= "긴코가시돔";
		fishInfo.fileName				= "Longnose-hawkfish";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );

		++fishInfo.seq;
		fishInfo.name					= "붉은꼬리양쥐돔";
		fishInfo.fileName				= "Redtail-surgeonfish";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "금강바리";
		fishInfo.fileName				= "Sea-goldie";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "은빛적투어";
		fishInfo.fileName				= "Shadowfin-soldierfish";
		fishInfo.size					= 70;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "돌쏠치";
		fishInfo.fileName				= "Stonefish";
		fishInfo.size					= 80;
		Global.fishInfoListDebug.Add( fishInfo );
		
		++fishInfo.seq;
		fishInfo.name					= "흰점거북복";
		fishInfo.fileName				= "Whitespotted-boxfish";
		fishInfo.size					= 50;
		Global.fishInfoListDebug.Add( fishInfo );	
		
		++fishInfo.seq;
		fishInfo.name					= "해마";
		fishInfo.fileName				= "Sea-horse";
		// The last two entries get size 2500, while every earlier entry is between 50 and 300.
		fishInfo.size					= 2500;
		Global.fishInfoListDebug.Add( fishInfo );

		++fishInfo.seq;
		fishInfo.name					= "페가수스";
		fishInfo.fileName				= "Pegasus-fish";
		fishInfo.size					= 2500;
		Global.fishInfoListDebug.Add( fishInfo );

		// Cleared before refilling so that calling this again leaves exactly 21 entries.
		Global.fishListDebug.Clear();
		
		Global.fishListDebug.Add( "Bird-wrasse" );
		Global.fishListDebug.Add( "Blue-spotted-ribbontail-ray" );
		Global.fishListDebug.Add( "Bluegirdled-angelfish" );
		Global.fishListDebug.Add( "Clown-surgeonfish" );
		Global.fishListDebug.Add( "Clown-triggerfish" );
		Global.fishListDebug.Add( "Crown-squirrelfish" );
		Global.fishListDebug.Add( "Dolphinfish" );
		Global.fishListDebug.Add( "Emperor-snapper" );
		Global.fishListDebug.Add( "Foxface" );
		Global.fishListDebug.Add( "Harlequin-tuskfish" );
		Global.fishListDebug.Add( "Laced-moray" );
		Global.fishListDebug.Add( "leatherback-sea-turtle" );
		Global.fishListDebug.Add( "Lionfish" );
		Global.fishListDebug.Add( "Longnose-hawkfish" );
		Global.fishListDebug.Add( "Redtail-surgeonfish" );
		Global.fishListDebug.Add( "Sea-goldie" );
		Global.fishListDebug.Add( "Shadowfin-soldierfish" );
		Global.fishListDebug.Add( "Stonefish" );
		Global.fishListDebug.Add( "Whitespotted-boxfish" );
		Global.fishListDebug.Add( "Sea-horse" );
		Global.fishListDebug.Add( "Pegasus-fish" );
		
		// The name list is filled in the same fish order as the two lists above.
		Global.fishNameListDebug.Clear();
		
		Global.fishNameListDebug.Add( "긴코초록놀래기" );
		Global.fishNameListDebug.Add( "푸른점리본테일색가오리" );
		Global.fishNameListDebug.Add( "푸른가슴무늬청줄돔" );
		Global.fishNameListDebug.Add( "광대양쥐돔" );
		Global.fishNameListDebug.Add( "파랑쥐치" );
		Global.fishNameListDebug.Add( "크라운스쿼럴피쉬" );
		Global.fishNameListDebug.Add( "만새기" );
		Global.fishNameListDebug.Add( "적백퉁돔" );
		Global.fishNameListDebug.Add( "여우독가시치" );
		Global.fishNameListDebug.Add( "광대호박돔" );
		Global.fishNameListDebug.Add( "그물무늬곰치" );
		Global.fishNameListDebug.Add( "장수거북" );
		Global.fishNameListDebug.Add( "쏠배감펭" );
		Global.fishNameListDebug.Add( "긴코가시돔" );
		Global.fishNameListDebug.Add( "붉은꼬리양쥐돔" );
		Global.fishNameListDebug.Add( "금강바리" );
		Global.fishNameListDebug.Add( "은빛적투어" );
		Global.fishNameListDebug.Add( "돌솔치" );
		Global.fishNameListDebug.Add( "흰점거북복" );
		Global.fishNameListDebug.Add( "해마" );
		Global.fishNameListDebug.Add( "페가수스" );
	}
}
