/*
 * Coordinates one fishing session by driving the other singleton managers, the player, the float,
 * the cameras and the cut scenes through each phase. Init requests the fishery, character and
 * float, and their assets come back through LoadComplete only when tagged with this object's name.
 * A round runs DoReady, the casting checks, DoCasting, CastingBegin, the fade-driven zoom,
 * DoHooking, FightingBegin with TargetPressSuccess per hit, then a success or fail path, a cut
 * scene and DoReady again. Fields such as fightingFish, isCatchSuccessed and m_isRetryFighting
 * carry state between phases. Camera shakes and fades chain through callbacks named by string.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

// interactions between SystemManagers
public class GameManager : MonoBehaviour
{	
	/// <summary>
	/// LoadComplete replaces this scene reference with the instantiated character's Player
	/// component once the character asset loads. Release sets it to null, and after that every
	/// method that touches the player throws.
	/// </summary>
	public Player player;
	public FishingLineRender fishingLine;	
	public FishingFloat fishingFloat;

	/// <summary>
	/// _createFishingFlaot records the requested item name here, and SetFishingFloatObject gives
	/// that name to the new float object. Because the float then carries this name, a later request
	/// for the same item name is skipped by the name comparison in _createFishingFlaot.
	/// </summary>
	private string cashedFishingFloatName;
	
	public Camera mainCamera;
	public Camera zoomCamera;
	public Camera landingCamera;
	public Camera landingCameraBigFish;
	public Camera landingCameraBigFishBoy;
	public Camera castingCamera;
	public Camera runawayCamera;
	public Camera landingResultFishCamera;
	
	public FollowTransform followTransfom;	
	public OffsetCamera offsetCamera;
	
	public CutSceneRunaway cutSceneRunaway;
	public CutSceneLanding cutSceneLanding;	
	public CutSceneLandingResult cutSceneLandingResult;
	
	/// <summary>
	/// Guards Init so that a second call returns true at once. Release does not reset it, so Init
	/// cannot rebuild the scene on the same instance after Release.
	/// </summary>
	private bool isInitilize = false;
	
	/// <summary>
	/// The fish for the current round, set by CastingBegin or SetFightFish and cleared by Release.
	/// FightingResultSuccess sends the landing result only when it is non-null. When it is null in
	/// a connected session, FightingResultFailStart returns without reporting.
	/// </summary>
	private Fish fightingFish = null;
	/// <summary>
	/// Becomes true at the end of FightingResultSuccess and false again on casting, hooking
	/// failure, retry and fail end. While it is true, CameraMoving ignores every request, and a
	/// repeated success report in a connected session sends nothing.
	/// </summary>
	private bool isCatchSuccessed = false;	
	/// <summary>
	/// HookingFail sets this and HookingSuccess clears it. FightingResultFailEnd reads it to choose
	/// between the runaway cut scene and the hooking-fail fade back to ready.
	/// </summary>
	private bool isHookingFail = false;
	
	public bool isGamePlayMode = false;
	
	/// <summary>
	/// True from the moment CameraMoving starts an effect until the last iTween callback of its
	/// chain calls CameraMovingFinished, or until CameraMovingStop cancels it. While it is true, a
	/// CameraMoving call with isStopPrevMove false is dropped.
	/// </summary>
	private bool isCameaMovingInProgress = false;	
	/// <summary>
	/// Update calls CameraMovingUpdate only while this is true. CameraMoving_Bounce sets it, and
	/// the update clears it once cameraMoveCurrTime reaches 1.
	/// </summary>
	private bool isCameraMoveByUpdate = false;
	/// <summary>
	/// Lerp parameter that goes from 0 to 1 and grows by Time.deltaTime * speedCameraMove each
	/// frame. With speedCameraMove at 3 the move takes about a third of a second.
	/// </summary>
	private float cameraMoveCurrTime = 0.0f;
	/// <summary>
	/// SetItemEquipMode(true) saves the main camera's local pose here and SetItemEquipMode(false)
	/// writes it back. Until the first true call these hold zero vectors.
	/// </summary>
	private Vector3 cashedMainCameraPosition = Vector3.zero;
	private Vector3 cashedMainCameraRotate = Vector3.zero;
	
	/// <summary>
	/// Local pose of the follow pivot, saved and restored together with the camera pose around
	/// equip mode.
	/// </summary>
	private Vector3 cashedPivotCameraPosition = Vector3.zero;
	private Vector3 cashedPivotCameraRotate = Vector3.zero;	
	public float m_eqipModeRatio = 0.5f;
	private Vector3 cashedPlayerPosition = Vector3.zero;
	private Quaternion cashedPlayerRotate = Quaternion.identity ;
	
	/// <summary>
	/// The main camera pose captured at the start of every CameraMoving call. When an effect is
	/// cancelled midway, CameraMovingStop snaps the camera back to this pose, so the next effect
	/// starts from the same resting position.
	/// </summary>
	private Vector3 cameraPrevAngle = new Vector3(0.0f, 0.0f, 0.0f);	
	private Vector3 cameraPrevPosition = new Vector3(0.0f, 0.0f, 0.0f);
	
	//eCameraMovingEffect_Jump;
	public float jumpAmount = 1.0f;
	/// <summary>
	/// The first leg of the jump effect lasts jumpCameraMoveTime + 0.2 seconds and the second leg
	/// lasts jumpCameraMoveTime, so 0.6 s and 0.4 s with these defaults. jumpCameraDownAmount is
	/// the vertical drop applied together with the tilt.
	/// </summary>
	public float jumpCameraMoveTime = 0.4f;
	public float jumpCameraDownAmount = 0.7f;
	
	//eCameraMovingEffect_Side;
	public float sideAmount = 1.0f;
	public float sideCameraMovingTime = 0.5f;
	
	//eCameraMovingEffect_Up;
	public float upAmount = 1.0f;
	public float upCameraMovingTime = 1.0f;
	
	//eCameraMovingEffect_Back;
	public float backAmount = 1.0f;
	public float backCameraMovingTime = 0.5f;
	
	//eCameraMovingEffect_SideUp;
	public float sideupAmount = 2.0f;
	public float sideupCameraMovingTime = 0.5f;
	/// <summary>
	/// Rate at which CameraMovingUpdate advances its Lerp parameter, in full moves per second. A
	/// value of 3 finishes a bounce leg in about 0.33 s, whatever the distance.
	/// </summary>
	public float speedCameraMove = 3.0f;
		
	/// <summary>
	/// CameraMoving_Bounce(true) records these two endpoints: the camera's position at that moment
	/// and a point one unit behind it along its forward axis. The return leg moves between the same
	/// two points in reverse.
	/// </summary>
	private Vector3 cameraMoveStartPosition = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 cameraMoveBackPosition = new Vector3(0.0f, 0.0f, 0.0f);
	
	/// <summary>
	/// The Lerp endpoints that CameraMovingUpdate reads. Each bounce leg overwrites them.
	/// </summary>
	private Vector3 cameraMoveStart = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 cameraMoveTo = new Vector3(0.0f, 0.0f, 0.0f);
	
	//eCameraMovingEffect_Pumping
	public float pumpingCameraMoveTime =1.0f; 
	/// <summary>
	/// In the pumping effect the camera moves pumpingCameraAmount along z over
	/// pumpingCameraMoveTime, then back by the same amount over the same time. With the defaults
	/// that is 2 s in total.
	/// </summary>
	public float pumpingCameraAmount = 1.0f;
	
	/// <summary>
	/// DoCasting resets this to true, and it turns false the first time SetDistance reports a
	/// distance at or below distFishNear. With distFishNear at 10, a reading of 9.5 flips it, and
	/// later readings do not flip it back within the round.
	/// </summary>
	private bool isFishFaraway = true;
	private float distFishNear = 10.0f;	
	
	/// <summary>
	/// LoadCharacterModel uses this to choose the girl model only when the network is not
	/// connected. A connected session takes the gender from the user info instead.
	/// </summary>
	public bool isGenderGirlForTest = true;
	
	public eFightingBGMType fightingBGMType;
	
	public GameObject rootPlayer;
	
	/// <summary>
	/// Zoom camera placement used by ShowZoomInCamera and ZoomInFadeInDone. The camera sits
	/// ratioZoomInCameraPos of the way from the player to the float, at world height
	/// heightZoomInCamera. After it looks at the float, angleZoomInCamera is added to its pitch.
	/// </summary>
	public float angleZoomInCamera = 0.0f;
	public float ratioZoomInCameraPos = 0.93f;
	public float heightZoomInCamera = 1.2f;
	
	//fishing line render position for start
	public GameObject fishingLinePosition;
	/// <summary>
	/// SetFishingLinePositionInit places these anchor objects. SetFishingLinePosition then moves
	/// fishingLinePosition along the segment between the left and right anchors.
	/// </summary>
	public GameObject fishingLineLeftPosition;
	public GameObject fishingLineRightPosition;
	
	/// <summary>
	/// Offsets from the main camera used by SetFishingLinePositionInit. The anchors sit
	/// widthForFishingLine to each side and distForFishingLine ahead, at the fixed world height
	/// heightForFishingLine.
	/// </summary>
	public float widthForFishingLine = 5.0f;
	public float heightForFishingLine = 2.0f;
	public float distForFishingLine = 10.0f;
	
	
	//lucky effect
	public GameObject m_effectLuckyWeak;
	/// <summary>
	/// ShowLuckyEffect picks one of these effect objects by the paste item's effect power: 0 picks
	/// weak, 1 picks medium and any other value picks strong.
	/// </summary>
	public GameObject m_effectLuckyMedium;
	public GameObject m_effectLuckyStrong;
	private CElapse m_timerLuckyEffect = new CElapse();
	
	// 캐스팅 횟수 충족안됨
	public bool bShowSlotCastingFail = false;
	/// <summary>
	/// IsEnableCasting sets this flag and bShowSlotCastingFail when it refuses a cast. The slot
	/// flag covers an empty rod or float, or an empty line or bait count; this flag covers a full
	/// keepnet. Both are cleared at the start of each IsEnableCasting call.
	/// </summary>
	public bool bShowFishTankCastingFail = false;
	
	// 플레이 준비 인벤 풀 경고 체크
	public bool bAlreadyShowMyBagFullWarn = false;
	// 플레이 준비 코스튬 HP0
	public bool bAlreadyShowItemHPWarn = false;
	
	/// <summary>
	/// Retry settings for a round. Init resets the count, cost and fish HP to zero, and the debug
	/// branch of DoCasting fills them with fixed test values.
	/// </summary>
	public bool m_isRetryFishType;
	public SecInt m_nRemainRetryCount;
	public SecLong m_lRetryCashCost;
	public SecFloat m_recevedFishHP;
	
	public bool m_isSpecialFisheryExpired;
	public bool m_isExhaustedPaste;
	public int m_mailCount;
	/// <summary>
	/// When true, stat lookups in GetNetUserSpec, TargetPressSuccess, IsCritical and
	/// GetFightingLifeCount read m_cachedUserInfo, the snapshot taken in CastingBegin, instead of
	/// the live GameGlobal.me values. CheckWarnReady also skips the paste warning while this is
	/// set.
	/// </summary>
	public bool m_isRetryFighting;
	public bool m_isAlreadyReleased;
	public bool m_isTimeUp;
	
	/// <summary>
	/// Landing-report data, reset by Init and DoReady. When a result is produced while the network
	/// is not connected, its isNeedToSendLandingSuccess or isNeedToSendLandingFail flag is raised
	/// and a lobby restore is attempted instead of sending.
	/// </summary>
	public stNetGameInfo m_netGameInfo = new stNetGameInfo();
	
	/// <summary>
	/// Snapshot of the user's stats, refreshed from GameGlobal.me in CastingBegin.
	/// </summary>
	public stCachedUserInfo m_cachedUserInfo = new stCachedUserInfo();
	
	/// <summary>
	/// Result of the latest hook attempt, written by HookingSuccess, or as eFail by HookingFail.
	/// </summary>
	public eHookingResult m_hookingResult = eHookingResult.eNone;
	
	public TouchGesture2 m_touchGesturePlayer;
	
	public Font m_font;
	
	
	
	/// <summary>
	/// Rectangle of the debug panel window. GUI.Window returns the dragged rectangle each frame and
	/// OnGUI stores it back here, so the window keeps its position.
	/// </summary>
	private Rect m_windowRectItem	= new Rect(10, 10, 900, 1200);
	private bool isShowItemDebugWindow = false;
	
	public DebugWindow debugWindow = new DebugWindow();
	
	/// <summary>
	/// Debounce timer for the C key toggle in Update.
	/// </summary>
	CElapse timerDebugWindowShow = new CElapse();
	
	/// <summary>
	/// Unity calls Start once before the first Update. Init may already have been called directly,
	/// and in that case its guard makes this call a no-op.
	/// </summary>
	void Start ()
	{
		Init();
	}
	
	private static GameManager _inst = null;
	/// <summary>
	/// Finds the scene object named "GameManager" on first use and caches its component. When no
	/// such object exists it returns null and searches again on the next call.
	/// </summary>
	public static GameManager GetInstance()
	{
		if(_inst == null)
		{
			GameObject obj = GameObject.Find("GameManager");
			if( obj != null )
			{
				_inst = GameObject.Find("GameManager").GetComponent<GameManager>();
			}
			return _inst;
		}
		return _inst;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each timer is polled every frame and stopped once it fires, so its action runs once per
		// start.
		if( m_timerLuckyEffect.IsActive() && m_timerLuckyEffect.IsTriggered() )
		{
			m_timerLuckyEffect.Stop();
			SoundManager.GetInstance().Play("fish_goodruck", false, false, false);
			StartCoroutine( ShowLuckyEffect(true) );
		}
		
		// SpecialFisheryExpireCheck starts this timer. When it expires, the GUI manager is told
		// once.
		if( m_timerSpecialFisheryExpire.IsActive() && m_timerSpecialFisheryExpire.IsTriggered() )
		{
			m_timerSpecialFisheryExpire.Stop();
			GUIManager.GetInstance().SpecialHoExpied();
		}
		
		// Runs a bounce leg started by CameraMoving_Bounce.
		if( isCameraMoveByUpdate )
		{
			CameraMovingUpdate();
		}
		
		// GetKey is true on every frame the key is held, so the timer limits toggling to once per
		// 0.5 s. The first press toggles and starts the timer. Later frames are ignored until the
		// timer triggers, and then the next held frame toggles again.
		if( Input.GetKey(KeyCode.C) )
		{
			if( !timerDebugWindowShow.IsActive() || timerDebugWindowShow.IsTriggered() )
			{
				isShowItemDebugWindow = !isShowItemDebugWindow;
				timerDebugWindowShow.Stop();
				timerDebugWindowShow.Start(0.5f);
			}
		}
	}
	
	// UNITY EVENT FUNCTION
	// connect script components
	public bool Init()
	{
		if( isInitilize == true ) return true;
		
		// Clears the global flag that Release raises during teardown.
		Global.isUpdateDisable = false;
		
		// Subscribed before LoadCharacterModel and LoadFishingFlaot issue their requests below, so
		// their completions reach LoadComplete. The handler itself filters out loads requested by
		// other objects.
		ResourceManager.GetInstance().m_loadHabEventHandler += LoadComplete;
		
		if(DownloadManager.dwScript != null)
		{
			DownloadManager.dwScript.LoadAssetAsyncEventHandlerRelease();	
		}
		
		// Seeds the shared random helper before any gameplay roll.
		UtilityFunction.InitRand();
		
		isInitilize = true;
		
		m_netGameInfo.Init();
		m_nRemainRetryCount = 0;
		m_lRetryCashCost = 0;
		m_recevedFishHP = 0.0f;
		
		// The GUI manager is initialised here, before ShowZoomInCamera reads its play UI further
		// down in this method.
		ResourceManager.GetInstance().Init();
		ItemManager.GetInstance().Init();
		FisheryManager.GetInstance().Init();
		GUIManager.GetInstance().Init();
		
		// In fishery edit mode the fishery is not loaded here.
		if(!Global.isFisheryEditMode)
		{
			LoadFishery();	
		}
		
		// Both loads are asynchronous. player and fishingFloat keep their scene references until
		// LoadComplete swaps in the loaded objects.
		LoadCharacterModel();
		LoadFishingFlaot();
		
		if( Global.Debugging )
		{
			ForDebugSetting();
		}
		
		// The three cut scenes start hidden. StartLandingCutScene and CutSceneRunaway_Begin
		// activate them again when they are needed.
		if(cutSceneLanding != null)
		{
			cutSceneLanding.gameObject.SetActiveRecursively(false);
			cutSceneLandingResult.gameObject.SetActiveRecursively(false);
			cutSceneRunaway.gameObject.SetActiveRecursively(false);
		}
		
		UtilityFunction.SetKeyboardSetting();
		
		ShowZoomInCamera(false);
		
		// Plays the arrival sound only for competition sessions.
		if( GameState.m_nCompetitionType != (int)eCompetitionType.COMPETITION_NONE )
		{
			SoundManager.GetInstance().Play("fish_app", false, false, false);
		}
		
		// Starts the expiry timer if the selected fishery point is listed as a special map.
		SpecialFisheryExpireCheck();
		
		m_touchGesturePlayer.gameObject.SetActiveRecursively(false);
		
		// With isShow false the coroutine only deactivates whichever supplement effect objects are
		// assigned.
		StartCoroutine( ShowSupplementEffect(false, false));
		
		return true;
	}
	
	// called from LobbyScene...
	public void Release()
	{
		// Raises the global update-disable flag for the duration of teardown and lowers it again
		// at the end. The managers are released before the scene objects that reference them, the
		// player after the cut scenes, and the resource manager last.
		Global.isUpdateDisable = true;
		m_isAlreadyReleased = true;
		
		EffectManager.GetInstance().Release();
		EnvironmentManager.GetInstance().Release();
		
		FightingSystemManager.GetInstance().Release();		
		FisheryManager.GetInstance().Release();		
		FishManager.GetInstance().Release();
		
		GUIManager.GetInstance().Release();
		ItemManager.GetInstance().Release();
		SoundManager.GetInstance().Release();
		followTransfom.Release();
		cutSceneLanding.Release();
		cutSceneLandingResult.Release();
		cutSceneRunaway.Release();
		
		player.Release();
		
		// After these assignments the instance cannot run play again. isInitilize stays true, so
		// Init will not rebuild it, and most methods dereference these fields.
		player = null;
		fishingLine.SetActive(false);
		fishingLine = null;
		fishingFloat = null;
		mainCamera = null;
		zoomCamera = null;
		runawayCamera = null;
		followTransfom = null;
		offsetCamera = null;
		cutSceneRunaway  = null;
		cutSceneLanding  = null;
		cutSceneLandingResult = null;
		fightingFish = null;
		
		ResourceManager.GetInstance().Release(false);
		Global.isUpdateDisable = false;
	}
	
	/// <summary>
	/// The panel is drawn only when Global.ShowDebugWindow is set. Both this toggle and the C key
	/// in Update flip isShowItemDebugWindow.
	/// </summary>
	private void OnGUI()
	{
		if( Global.ShowDebugWindow== true )
		{
			isShowItemDebugWindow = GUI.Toggle(new Rect( 10, 150, 200, 30), isShowItemDebugWindow, "Show Player Setting");
			if( isShowItemDebugWindow == true ) this.m_windowRectItem = GUI.Window(0, this.m_windowRectItem, this._DebugItemWindow, "Character[C]");
		}
	}
	
	/// <summary>
	/// Debug panel for swapping the character, equipment prefabs and fishery at runtime. It saves
	/// the label skin's alignment and colour and the skin font first, then restores them after the
	/// layout, so later GUI drawing keeps its own style.
	/// </summary>
	private void _DebugItemWindow(int windowID)
	{
		int len = 120;
		int btnW = 100;
		int halfBtnW = 50;
		int h = 30;
		Color labelColor = new Color(1.0f, 1.0f, 1.0f);
		
		TextAnchor oldtAchor = GUI.skin.label.alignment;
		Color oldColor = GUI.skin.label.normal.textColor;
		Font oldFont = GUI.skin.font;
		
		GUI.skin.font = m_font;
		
		GUI.skin.label.normal.textColor = labelColor;
			
		// All controls are laid out in a 960×1200 area offset by 10,20 inside the window.
		GUILayout.BeginArea (new Rect(10, 20, 960, 1200));
		
		GUILayout.BeginHorizontal();
		debugWindow.isResource 			= GUILayout.Toggle(debugWindow.isResource, "Is Resource");
		GUILayout.EndHorizontal();	
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Character,Rod Animation : ", GUILayout.Width(len*2), GUILayout.Height(h));
		debugWindow.strCharAni = GUILayout.TextField(debugWindow.strCharAni, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Play", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			player.AnimationPlay(debugWindow.strCharAni);
			player.AnimationPlayRod(debugWindow.strCharAni);
		}
		if (GUILayout.Button("Stop", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			player.AnimationStop();
			player.AnimationStopRod();
		}
		GUILayout.EndHorizontal();	
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Rod Animation : ", GUILayout.Width(len*2), GUILayout.Height(h));
		debugWindow.strRodAni = GUILayout.TextField(debugWindow.strRodAni, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply Rod", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			player.AnimationPlayRod( debugWindow.strRodAni );
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Character ]", GUILayout.Width(len), GUILayout.Height(h));
		if (GUILayout.Button("Girl", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			GameObject obj = ResourceManager.GetInstance().LoadResourceSync(eResourceType.Character, Global.GirlFileName);
			_DebugSetCharecterModel( obj );
		}
		if (GUILayout.Button("Boy", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			GameObject obj = ResourceManager.GetInstance().LoadResourceSync(eResourceType.Character, Global.BoyFileName);
			_DebugSetCharecterModel( obj );
		}
		GUILayout.EndHorizontal();
				
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Hair ]");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Payment(1~5): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.hairPayment	= GUILayout.TextField(debugWindow.hairPayment, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Usage(1~8): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.hairUsage	= GUILayout.TextField(debugWindow.hairUsage, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Number( 1~ ) : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.hairNumber	= GUILayout.TextField(debugWindow.hairNumber, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Item ID : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.hairItemID	= GUILayout.TextField(debugWindow.hairItemID, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			// uint.Parse throws on an empty, negative or non-numeric field, so all three text
			// fields must hold valid numbers before Apply is pressed.
			uint payment = uint.Parse(debugWindow.hairPayment);
			uint usage = uint.Parse(debugWindow.hairUsage);
			uint number = uint.Parse(debugWindow.hairNumber);
			
			long id = 0;
			// The boy or girl item kind is chosen from the current player object's name. Any name
			// that does not contain "Boy_Prefab" is treated as the girl model.
			if( player.gameObject.name.Contains("Boy_Prefab") )
			{
				id = ItemData.Encode( ITEM_KIND.BOY_HAIR, (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			}
			else
			{
				id = ItemData.Encode( ITEM_KIND.GIRL_HAIR, (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			}
			
			// The encoded ID is written back into the ID field so it can be read or reused.
			debugWindow.hairItemID= id.ToString();
			player.ChangeItem(eResourceType.Hair, id);
		}
		GUILayout.Label("Prefab Name : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.hairFileName = GUILayout.TextField(debugWindow.hairFileName, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			// The Is Resource toggle decides whether the named prefab loads from built-in
			// resources or from an asset bundle. The same toggle applies to every Prefab Name
			// button in the panel and to the fishery load.
			if( debugWindow.isResource == true )
			{
				player.ChangeItemInResource(eResourceType.Hair, debugWindow.hairFileName);
			}
			else
			{
				player.ChangeItemAssetBundle(eResourceType.Hair, debugWindow.hairFileName);
			}
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Material Change: ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.hairFileNameMat = GUILayout.TextField(debugWindow.hairFileNameMat, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			player._DebugApplyItemMaterial(eResourceType.Hair, debugWindow.hairFileNameMat );
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Upper ]");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Payment(1~5): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.upperPayment	= GUILayout.TextField(debugWindow.upperPayment, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Usage(1~8): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.upperUsage	= GUILayout.TextField(debugWindow.upperUsage, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Number( 1~ ) : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.upperNumber	= GUILayout.TextField(debugWindow.upperNumber, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Item ID : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.upperItemID	= GUILayout.TextField(debugWindow.upperItemID, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			uint payment = uint.Parse(debugWindow.upperPayment);
			uint usage = uint.Parse(debugWindow.upperUsage);
			uint number = uint.Parse(debugWindow.upperNumber);
			
			long id = 0;
			if( player.gameObject.name.Contains("Boy_Prefab") )
			{
				id = ItemData.Encode( ITEM_KIND.BOY_TOP , (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			}
			else
			{
				id = ItemData.Encode( ITEM_KIND.GIRL_TOP , (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			}
			
			debugWindow.upperItemID= id.ToString();
			player.ChangeItem(eResourceType.Upper, id);
		}
		GUILayout.Label("Prefab Name : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.upperFileName = GUILayout.TextField(debugWindow.upperFileName, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			if( debugWindow.isResource == true )
			{
				player.ChangeItemInResource(eResourceType.Upper, debugWindow.upperFileName);
			}
			else
			{
				player.ChangeItemAssetBundle(eResourceType.Upper, debugWindow.upperFileName);
			}
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Lower ]");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Payment(1~5): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.lowerPayment	= GUILayout.TextField(debugWindow.lowerPayment, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Usage(1~8): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.lowerUsage	= GUILayout.TextField(debugWindow.lowerUsage, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Number( 1~ ) : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.lowerNumber	= GUILayout.TextField(debugWindow.lowerNumber, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Item ID : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.lowerItemID	= GUILayout.TextField(debugWindow.lowerItemID, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			uint payment = uint.Parse(debugWindow.lowerPayment);
			uint usage = uint.Parse(debugWindow.lowerUsage);
			uint number = uint.Parse(debugWindow.lowerNumber);
			
			long id = 0;
			if( player.gameObject.name.Contains("Boy_Prefab") )
			{
				id = ItemData.Encode( ITEM_KIND.BOY_BOTTOM , (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			}
			else
			{
				id = ItemData.Encode( ITEM_KIND.GIRL_BOTTOM , (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			}
			
			debugWindow.lowerItemID= id.ToString();
			player.ChangeItem(eResourceType.Lower, id);
		}
		GUILayout.Label("Prefab Name : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.lowerFileName = GUILayout.TextField(debugWindow.lowerFileName, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			if( debugWindow.isResource == true )
			{
				player.ChangeItemInResource(eResourceType.Lower, debugWindow.lowerFileName);
			}
			else
			{
				player.ChangeItemAssetBundle(eResourceType.Lower, debugWindow.lowerFileName);
			}
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Rod ]");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Payment(1~5): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strPayment	= GUILayout.TextField(debugWindow.strPayment, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Usage(1~8): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strUsage	= GUILayout.TextField(debugWindow.strUsage, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Number( 1~ ) : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strNumber	= GUILayout.TextField(debugWindow.strNumber, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Item ID : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strItemID	= GUILayout.TextField(debugWindow.strItemID, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			uint payment = uint.Parse(debugWindow.strPayment);
			uint usage = uint.Parse(debugWindow.strUsage);
			uint number = uint.Parse(debugWindow.strNumber);
			
			// Rods and floats use a single item kind with no gender split.
			long id = ItemData.Encode( ITEM_KIND.ROD , (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			
			debugWindow.strItemID= id.ToString();
			player.ChangeItem(eResourceType.Rod, id);
		}
		GUILayout.Label("Prefab Name : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strFileName = GUILayout.TextField(debugWindow.strFileName, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			if( debugWindow.isResource == true )
			{
				player.ChangeItemInResource(eResourceType.Rod, debugWindow.strFileName);
			}
			else
			{
				player.ChangeItemAssetBundle(eResourceType.Rod, debugWindow.strFileName);
			}
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Float ]");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Payment(1~5): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.floatPayment	= GUILayout.TextField(debugWindow.floatPayment, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Usage(1~8): ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.floatUsage	= GUILayout.TextField(debugWindow.floatUsage, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.Label("Number( 1~ ) : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.floatNumber	= GUILayout.TextField(debugWindow.floatNumber, GUILayout.Width(halfBtnW), GUILayout.Height(h));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Item ID : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.floatItemID	= GUILayout.TextField(debugWindow.floatItemID, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			uint payment = uint.Parse(debugWindow.floatPayment);
			uint usage = uint.Parse(debugWindow.floatUsage);
			uint number = uint.Parse(debugWindow.floatNumber);
			
			long id = ItemData.Encode( ITEM_KIND.FLOAT , (ITEM_PAYMENT)payment, (ITEM_USAGE)usage, number);
			
			debugWindow.floatItemID= id.ToString();
			player.ChangeItem(eResourceType.FishingFloat, id);
		}
		GUILayout.Label("Prefab Name : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.floatFileName = GUILayout.TextField(debugWindow.floatFileName, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			// Changing the float by name goes through _createFishingFlaot. It loads asynchronously
			// and the float is swapped in LoadComplete.
			_createFishingFlaot(debugWindow.floatFileName);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Fishery ]");
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Fishery : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strFishery	= GUILayout.TextField(debugWindow.strFishery, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if( GUILayout.Button("Apply", GUILayout.Width(btnW), GUILayout.Height(h)) )
		{
			// The current fishery is unloaded before the named one is loaded. isResource is passed
			// as the resources-versus-bundle choice.
			FisheryManager.GetInstance().UnloadFishery();
			FisheryManager.GetInstance().Load(debugWindow.strFishery, debugWindow.isResource);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("---", GUILayout.Width(len), GUILayout.Height(h));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("ItemID Decode : ", GUILayout.Width(len), GUILayout.Height(h));
		debugWindow.strDecodeItemID	= GUILayout.TextField(debugWindow.strDecodeItemID, GUILayout.Width(halfBtnW*3), GUILayout.Height(h));
		if (GUILayout.Button("Decode", GUILayout.Width(btnW), GUILayout.Height(h)))
		{
			// An empty field returns without decoding.
			if( debugWindow.strDecodeItemID.Length <= 0 )
			{
				return;
			}
			
			// long.Parse throws on non-numeric text. ItemData.Decode splits the ID into payment,
			// usage, number and kind, and the master record is fetched by the same ID.
			long id = long.Parse(debugWindow.strDecodeItemID);
			
			uint payment = 0;
			uint usage = 0;
			uint number = 0;
			uint numkind = 0;
			
			ItemData.Decode(id, out payment, out usage, out number, out numkind);
			
			_FISHING_ITEM_MAST item = ItemData.Get( id );
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		
		// Called after the content, so the whole window can be dragged.
		GUI.DragWindow();
		
		GUI.skin.label.alignment = oldtAchor;
		GUI.skin.label.normal.textColor = oldColor;
		GUI.skin.font = oldFont;
		
	}
	
	/// <summary>
	/// Returns the scene to the pre-cast state after startup, a hook failure or a finished round.
	/// It calls SecValue.EncryptAll, resets the round data, and puts the GUI and fighting system in
	/// their ready state. It then hides the float, shows the casting mark, hides the zoom camera
	/// and resets each cut scene. OptimizeOption(false) restores the water animation time and lens
	/// flare that FightingBegin changed.
	/// </summary>
	public void DoReady()
	{
		SecValue.EncryptAll();
		m_netGameInfo.Init();
		GUIManager.GetInstance().SetState(eGUIState.eReady);
		FightingSystemManager.GetInstance().ReadyFightingSystem();
		
		PlayFisheryBGM();
		
		player.FishingEnd();
		
		player.PetActiveAll(PetActivityType.DoReady);
		
		fishingFloat.gameObject.SetActiveRecursively(false);
		EffectManager.GetInstance().castingMark.SetActiveRecursively(true);
		
		// FightingBegin disables the follow pivot. Here it is enabled again in fixed mode.
		followTransfom.gameObject.active = true;
		followTransfom.isFixedMode = true;
		
		ShowZoomInCamera(false);
		
		cutSceneRunaway.DoReady();
		cutSceneLanding.DoReady();
		cutSceneLandingResult.DoReady();
		
		// Removes any loading popup left by HookingFailFadeStart or by the landing report.
		PopupLoading.DelInstance();
		OptimizeOption(false);
	}
	
	/// <summary>
	/// Popup button handler that resets to ready and hides the error popup. The equip-error handler
	/// below does the same.
	/// </summary>
	private void PopupOK_KeepNetOut()
	{
		DoReady();
		PopupErrorUtility.HidePopup();
	}
	
	private void PopupOK_EquipError()
	{
		DoReady();
		PopupErrorUtility.HidePopup();
	}
	
	/// <summary>
	/// Each warning works as a one-time gate. The first call that finds a full bag shows a popup,
	/// remembers that it did, and returns false; the next call with the bag still full passes. The
	/// flag resets once the condition clears, so the warning appears again if the bag fills again.
	/// The costume HP check works the same way. The paste warning instead consumes
	/// m_isExhaustedPaste and is skipped during retry fighting.
	/// </summary>
	public bool CheckWarnReady()
	{
		// 아이템 99개 초과했을 경우
		if( GameGlobal.me.CheckFull_FishBag() || GameGlobal.me.CheckFull_FishConsumeBag() || GameGlobal.me.CheckFull_GeneralBag() || GameGlobal.me.CheckFull_PartsBag() )
		{
			if( !bAlreadyShowMyBagFullWarn )
			{
				bAlreadyShowMyBagFullWarn = true;
				UtilityFunction.ShowBasicSPopup(GameString.strCastingWarnInvenFullTitle, GameString.strCastingWarnInvenFull);
				return false;
			}	
		}
		else
		{
			bAlreadyShowMyBagFullWarn = false;
		}
		
		// 코스튬 HP 0
		GameItem upper = GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
		GameItem lower = GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
		// An empty top or bottom slot counts as no warning. Only an equipped piece with HP at or
		// below zero triggers it.
		if( (upper != null && upper.m_item.nHp <= 0) || (lower != null && lower.m_item.nHp <= 0) )
		{
			if( !bAlreadyShowItemHPWarn )
			{
				bAlreadyShowItemHPWarn = true;
				UtilityFunction.ShowBasicSPopup(GameString.strCastingWarnCostumeHPTitle, GameString.strCastingWarnCostumeHP);
				return false;
			}
		}
		else
		{
			bAlreadyShowItemHPWarn = false;
		}
		
		if( m_isExhaustedPaste && !m_isRetryFighting )
		{
			m_isExhaustedPaste = false;
			UtilityFunction.ShowBasicSPopup(GameString.strCastingWarnPasteTitle, GameString.strCastingWarnPaste);
			return false;
		}
		
		
		return true;
	}
	
	/// <summary>
	/// The checks run in order, and the first one that fails shows its popup and returns false. The
	/// order is equipment, then rod and float durability, then line and bait counts, then the
	/// keepnet. Both flags are cleared at the start, so they describe only this call.
	/// </summary>
	public bool IsEnableCasting()
	{
		bShowSlotCastingFail = false;
		bShowFishTankCastingFail = false;
		
		// 슬롯 장착 상태
		if( GameGlobal.me.CheckEquipment() != ITEM_CHECK.OK )
		{
			UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCastingFailItemNotFound);
			return false;
		}
		
		// 아이템 내구도 확인 - 찌, 낚시대
		GameItem rod = GameGlobal.me.GetSlot(ITEM_SLOT.ROD);
		GameItem floatt = GameGlobal.me.GetSlot(ITEM_SLOT.FLOAT);
		// rod and float are dereferenced without null checks. They rely on CheckEquipment having
		// returned OK above.
		if( ItemData.IsEmptyHP(rod.m_item) || ItemData.IsEmptyHP(floatt.m_item) )
		{
			bShowSlotCastingFail = true;
			UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCantCasting_HP_Content);
			return false;
		}
		
		// 아이템 갯수 확인 - 줄, 미끼
		GameItem line = GameGlobal.me.GetSlot(ITEM_SLOT.LINE);
		GameItem bait = GameGlobal.me.GetSlot(ITEM_SLOT.BAIT);
		// Line and bait block the cast only when equipped with exactly zero remaining. An empty
		// slot passes this check.
		if( (line != null && line.m_item.nRemainCount == 0) || (bait != null && bait.m_item.nRemainCount == 0) )
		{
			bShowSlotCastingFail = true;
			UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCantCasting_Num_Content);
			return false;
		}
		
		// A false result from CheckFull_Keepnet blocks casting. The keepnet popup is created only
		// if one is not already shown, but false is returned either way.
		if( !GameGlobal.me.CheckFull_Keepnet() )
		{
			bShowFishTankCastingFail = true;
			if( !PopupKeepnetFull.IsExist() )
			{
				PopupKeepnetFull.GetInstance().ShowModal(GUIManager.GetInstance().transform, GUIManager.GetInstance().m_GUICamera, GUIManager.GetInstance());
			}
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Debug sessions overwrite the fish's size, rarity and image name, and the retry values, with
	/// test constants before casting. The fighting system is readied before Casting receives the
	/// fish and distance, and then the GUI switches to casting.
	/// </summary>
	public void DoCasting(Fish fish, float distance)
	{
		isFishFaraway = true;

		if( Global.Debugging )
		{
			fish.m_size = FightingSystemConst.m_fightingFishSize;
			fish.m_fishTypeMaster.nRareRatio = (uint) FightingSystemConst.m_fightingFishRare;
			if( FightingSystemConst.m_fightingFishName.Length != 0 )
			{
				fish.m_fishTypeMaster.str3dImgName = FightingSystemConst.m_fightingFishName;
			}
			
			m_isRetryFishType		= true;
			m_nRemainRetryCount 	= 3;
			m_lRetryCashCost 		= 15L;
			m_recevedFishHP			= (float)FightingSystemConst.m_debugFishHP;
			
		}
		
		FightingSystemManager.GetInstance().ReadyFightingSystem();
		FightingSystemManager.GetInstance().Casting( fish, distance );
		GUIManager.GetInstance().SetState(eGUIState.eCasting);
	}
	
	/// <summary>
	/// A null fish, or one with no 3D image name, is ignored, and the previous fightingFish and the
	/// camera stay unchanged. Otherwise the player starts the cast, the fish is recorded, the zoom
	/// camera is shown, and the user's stats are copied into m_cachedUserInfo for use while retry
	/// fighting.
	/// </summary>
	public void CastingBegin(Fish fish)
	{
		if( fish == null )
		{
			return;
		}
		
		if( fish.m_fishTypeMaster.str3dImgName == null || fish.m_fishTypeMaster.str3dImgName.Length == 0 )
		{
			return;
		}
		
		isCatchSuccessed = false;
		player.Casting();
		player.PetActiveAll(PetActivityType.Fighting);
		
		fightingFish = fish;
		
		GetInstance().ShowZoomInCamera(true);
		
		m_cachedUserInfo.Set( GameGlobal.me );
	}
		
	/// <summary>
	/// Marks the tutorial step and ends casting in the fighting system. It then hands the recorded
	/// fightingFish to the fish manager as the fighting spec and returns the player to the standing
	/// casting pose.
	/// </summary>
	public void CastingEnd()
	{
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2, TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_DONE);
		
		FightingSystemManager.GetInstance().CastingEnd();
		FishManager.GetInstance().SetFightingFishSpec(fightingFish);
		
		player.AnimationPlay("casting_stand");
	}
	
	
	/// <summary>
	/// isCatchSuccessed is cleared and the casting mark hidden before the countdown coroutine
	/// starts.
	/// </summary>
	public void DoFightingRetry()
	{
		isCatchSuccessed = false;
		EffectManager.GetInstance().castingMark.SetActiveRecursively(false);
		StartCoroutine( _doFightingRetry() );
	}
	
	/// <summary>
	/// Waits one frame, then shows 3, 2 and 1 for one second each with a tick sound, then a start
	/// marker for one more second, about four seconds in all. Only after that is the fighting
	/// system readied and the retry hook made, with the camera snapped to its hooking position.
	/// </summary>
	private IEnumerator _doFightingRetry()
	{
		yield return null;
		
		player.PetActiveAll(PetActivityType.Fighting);
		
		GUIManager.GetInstance().m_playUI.m_RetryCount3.gameObject.SetActiveRecursively(true);
		SoundManager.GetInstance().PlayEx("fish_321", false, false, false, true);
		yield return new WaitForSeconds(1.0f);
		GUIManager.GetInstance().m_playUI.m_RetryCount3.gameObject.SetActiveRecursively(false);
		
		GUIManager.GetInstance().m_playUI.m_RetryCount2.gameObject.SetActiveRecursively(true);
		SoundManager.GetInstance().PlayEx("fish_321", false, false, false, true);
		yield return new WaitForSeconds(1.0f);
		GUIManager.GetInstance().m_playUI.m_RetryCount2.gameObject.SetActiveRecursively(false);
		
		GUIManager.GetInstance().m_playUI.m_RetryCount1.gameObject.SetActiveRecursively(true);
		SoundManager.GetInstance().PlayEx("fish_321", false, false, false, true);
		yield return new WaitForSeconds(1.0f);
		GUIManager.GetInstance().m_playUI.m_RetryCount1.gameObject.SetActiveRecursively(false);
		
		GUIManager.GetInstance().m_playUI.m_RetryStart.gameObject.SetActiveRecursively(true);
		SoundManager.GetInstance().Play("fish_start", false, false, false);
		yield return new WaitForSeconds(1.0f);
		GUIManager.GetInstance().m_playUI.m_RetryStart.gameObject.SetActiveRecursively(false);
		
		FightingSystemManager.GetInstance().ReadyFightingSystem();
		player.Hooking();
		FightingSystemManager.GetInstance().HookingRetry();
		offsetCamera.SetHookingPositionFast();
		
		yield return null;
	}
	
	/// <summary>
	/// Outside debug, if PlayerPrefs holds an integer under this key, it is compared with the
	/// fighting system's fish HP truncated to int. Any mismatch turns the attempt into HookingFail
	/// without hooking. For example, a stored 120 against a current 120.7, which truncates to 120,
	/// lets hooking proceed.
	/// </summary>
	public void DoHooking()
	{
		if( !Global.Debugging )
		{
			if(PlayerPrefs.HasKey("MonoRev"))
			{
				
				int preHP = PlayerPrefs.GetInt("MonoRev");
				int currHP = (int)FightingSystemManager.GetInstance().GetFishHP() ;
				if(currHP != preHP)
				{
					HookingFail();
					return;
				}
			}
		}
		
		player.Hooking();
		FightingSystemManager.GetInstance().Hooking();
	}
	
	
	/// <summary>
	/// Clears the hooking-fail flag, removes the float ripple, switches the GUI and hides the zoom
	/// camera. The return value is always false.
	/// </summary>
	public bool HookingSuccess(eHookingResult hookResult)
	{
		m_hookingResult = hookResult;
		
		isHookingFail = false;
		
		EffectManager.GetInstance().DeleteEffect(eEffectType.eRippleFloat);
		
		GUIManager.GetInstance().SetState(eGUIState.eHookingSuccess);
		
		ShowZoomInCamera(false);
		
		return false;
	}
	
	/// <summary>
	/// Stops the casting gauge, records eFail and moves the GUI to the cut scene state before the
	/// float and player failure motions play. The isHookingFail flag set here later sends
	/// FightingResultFailEnd down the fade path instead of the runaway cut scene.
	/// </summary>
	public void HookingFail()
	{
		GUIManager.GetInstance().m_playUI.StopCastingGauge();
		
		m_hookingResult = eHookingResult.eFail;
		GUIManager.GetInstance().SetState(eGUIState.eCutScene);
		
		fishingFloat.HookingFail();		

		SoundManager.GetInstance().Play("fish_fail", false, false, false);
		EffectManager.GetInstance().DeleteEffect(eEffectType.eRippleFloat);
		player.HookingFail();
		
		isCatchSuccessed = false;
		isHookingFail = true;
		
		// Reporting pattern shared by the fail paths. A connected session sends the failed landing
		// at once. A disconnected non-debug session raises isNeedToSendLandingFail and tries to
		// restore the lobby. A debug session without a connection sends nothing.
		if(NetFish.instance.IsConnected() == true)
		{
			NetFish.instance.Send_GAME_Landing(false);
		}
		else if(!Global.Debugging)
		{
			m_netGameInfo.isNeedToSendLandingFail = true;
			NetFish.instance.TryToRestoreLobby();
		}
	}
	
	/// <summary>
	/// Waits two seconds, then runs the common fail end.
	/// </summary>
	private IEnumerator HookingFailEndCall()
	{
		yield return new WaitForSeconds(2.0f);
		FightingResultFailEnd();
		yield return null;
	}
	
	/// <summary>
	/// Reports a failed landing with the same connected, disconnected and debug split as
	/// HookingFail, without touching the GUI or animation.
	/// </summary>
	public void CastingFail()
	{
		if(NetFish.instance.IsConnected() == true)
		{
			NetFish.instance.Send_GAME_Landing(false);
		}
		else if(!Global.Debugging)
		{
			m_netGameInfo.isNeedToSendLandingFail = true;
			NetFish.instance.TryToRestoreLobby();
		}
	}
	
	public void EnableHooking()
	{
		GUIManager.GetInstance().SetState(eGUIState.eHook);
	}
	
	/// <summary>
	/// Pump input counts only while the fighting state is Fighting; otherwise nothing moves. The
	/// camera pump passes isStopPrevMove false, so it is dropped while another camera effect is
	/// running. Each pump method returns false in every case.
	/// </summary>
	public bool PumpLeft()
	{
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting ) return false;
		
		player.Pumping_left();
		FishManager.GetInstance().Pump_Left();
		
		CameraMoving(eCameraMovingEffect.ePump, false);
		return false;
	}
	
	public bool PumpRight()
	{
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting ) return false;
		
		player.Pumping_right();
		FishManager.GetInstance().Pump_Right();
		
		CameraMoving(eCameraMovingEffect.ePump, false);
		return false;
	}
	
	public bool PumpCenter()
	{
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting ) return false;
		
		player.Pumping_center();
		FishManager.GetInstance().Pump_Center();
		
		CameraMoving(eCameraMovingEffect.ePump, false);
		return false;
	}
	
	/// <summary>
	/// Reeling has the same Fighting-state gate, and dist is passed on to the fish manager.
	/// </summary>
	public void Reeling(float dist)
	{
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting ) return;
		
		player.Reeling();
		FishManager.GetInstance().Reeling(dist);
	}
	
	/// <summary>
	/// Marks the success as pending and picks the base life stat: the snapshot value while retry
	/// fighting, otherwise the live value. The other stats always come from GameGlobal.me.
	/// fTotalDamage goes through float to int, so 153.8 is sent as 153. A loading popup is then
	/// shown, and StartLandingCutScene removes it if it is present.
	/// </summary>
	public void SendToServer_LandingSuccess()
	{
		m_netGameInfo.isNeedToSendLandingSuccess = true;
		
		if (m_isRetryFighting)
		{
			m_netGameInfo.nDefaultHP = m_cachedUserInfo.m_specHoePi;
		}
		else
		{
			m_netGameInfo.nDefaultHP = GameGlobal.me.m_specHoePi;
		}
		
		GameManager.GetInstance().m_netGameInfo._DebugPrint();
		
		NetFish.instance.Send_GAME_Landing(true,
											(int)m_netGameInfo.nMissCnt,
											(int)m_netGameInfo.nDefaultHP,
											(int)m_netGameInfo.nFishTotalHP,
											(int)(float)m_netGameInfo.fTotalDamage,
											(int)m_netGameInfo.nAttackCount,
											(int)m_netGameInfo.nBonusHPCount,
											(int)GameGlobal.me.m_specGongGyeokRyeok,
											(int)GameGlobal.me.m_specChiMyeongTa,
											(int)GameGlobal.me.m_specChiMyeongTaYul,
											(int)GameGlobal.me.m_specStunChance,
											(int)GameGlobal.me.m_specTimeUp,
											(int)GameGlobal.me.m_specPoisonChance,
											(int)GameGlobal.me.m_specPoisonDamage
											);
		PopupLoading.Create(GUIManager.GetInstance().m_GUICamera, 0.0f);
	}
	
	public void SendToServer_LandingFail()
	{
		m_netGameInfo.isNeedToSendLandingFail = true;
		NetFish.instance.Send_GAME_Landing(false);// landing no
	}
	
	/// <summary>
	/// Stops the target UI, the note sounds and the hurry-up sound, switches back to fishery music,
	/// releases the fighting fish and turns off the trail. In a connected session, a call after a
	/// success has already been recorded returns early; otherwise the success is sent if a fish is
	/// recorded. A disconnected session outside debug queues the success and tries a lobby restore.
	/// Only a disconnected debug session starts the landing cut scene from here.
	/// </summary>
	public void FightingResultSuccess()
	{
		GUIManager.GetInstance().m_targetUI.StopMove();
		GUIManager.GetInstance().m_targetUI.SetGrabState(NoteFishState.eDead);
		GUIManager.GetInstance().m_targetUI.StopAllNoteFishSound();
		
		SoundManager.GetInstance().Stop("fish_hurryup_v1");
		
		StopBGM();
		PlayFisheryBGM();
		
		FishManager.GetInstance().ReleaseFightingFish();
		
		EffectManager.GetInstance().SetTrail(false);
		
		if(NetFish.instance.IsConnected() == true)
		{
			if(isCatchSuccessed) return;
			
			if(fightingFish != null)
			{
				SendToServer_LandingSuccess();
			}
			else
			{
				Debug.LogError("GameManager.FightingResultSuccess() fightFish is null");
			}
		}
		else if(!Global.Debugging)
		{
			m_netGameInfo.isNeedToSendLandingSuccess = true;
			NetFish.instance.TryToRestoreLobby();
		}
		else
		{
			StartLandingCutScene();
		}
		
		// Set after the branches, so a queued result, or one only logged for a missing fish, still
		// counts as caught for GetFightingResult and blocks further camera effects.
		isCatchSuccessed = true;
	}
	
	/// <summary>
	/// Removes the loading popup left by SendToServer_LandingSuccess, if any, then activates and
	/// starts the landing cut scene.
	/// </summary>
	public void StartLandingCutScene()
	{
		if(PopupLoading.IsExist())
		{
			PopupLoading.DelInstance();
		}
		
		cutSceneLanding.gameObject.SetActiveRecursively(true);
		cutSceneLanding.LandingStart();
	}
	
	/// <summary>
	/// Ends the fight as a failure. The camera pitch is forced to 13 degrees, the GUI switches to
	/// the failed state, the fish is released and a line-cut sound plays. At the tutorial fail step
	/// only the hit guide is hidden and nothing is reported. A connected session sends the failed
	/// landing only when a fish is recorded and a bait slot exists. If either is missing, it is
	/// logged and the method returns without reporting.
	/// </summary>
	public void FightingResultFailStart()
	{
		GUIManager.GetInstance().m_targetUI.StopMove();
		
		Vector3 angle = offsetCamera.transform.localEulerAngles;
		angle.x = 13;
		offsetCamera.transform.localEulerAngles = angle;
		
		GUIManager.GetInstance().SetState(eGUIState.eFightingFailed);
		FishManager.GetInstance().ReleaseFightingFish();
		
		GUIManager.GetInstance().m_targetUI.StopAllNoteFishSound();
		SoundManager.GetInstance().Stop("fish_hurryup_v1");
		SoundManager.GetInstance().Play("fish_line_cut", false, false, false);
		StopBGM();
		PlayFisheryBGM();
		
		// Range with integer bounds excludes the upper bound, so rand is 1 to 4. Gender 0 selects
		// the male voice set, so gender 1 with rand 3 plays "fish_vo_w_fail3".
		int rand = UnityEngine.Random.Range (1, 5);
		string soundName;
		if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
		{
			soundName = "fish_vo_m_fail" + rand.ToString();
		}
		else
		{
			soundName = "fish_vo_w_fail" + rand.ToString();
		}
		SoundManager.GetInstance().Play(soundName, false, false, false);
		
		EffectManager.GetInstance().SetTrail(false);
		
		player.StopRotateFightingAnimation();
		
		player.Landing_Fail();
		
		if( TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.PLAY_START, TUTORIAL_TOUCH_POINT.PLAY_FAIL) )
		{
			GUIManager.GetInstance().m_playUI.ShowFightingHitGuide(false);
		}
		else if( NetFish.instance.IsConnected() == true )
		{
			if( fightingFish == null )
			{
				Debug.LogError("GameManager.FightingResultFailStart() fightingFish is null");
				return;
			}
			
			if(GameGlobal.me.GetSlot(ITEM_SLOT.BAIT) == null)
			{
				Debug.LogError("GameManager.FightingResultFailStart() GameGlobal.me.GetBait_Slot() is null");
				return;
			}
			
			NetFish.instance.Send_GAME_Landing(false);
		}
		else if(!Global.Debugging)
		{
			m_netGameInfo.isNeedToSendLandingFail = true;
			NetFish.instance.TryToRestoreLobby();
		}
	}
	
	/// <summary>
	/// Local variant of FightingResultFailStart. It has the same camera, sound, voice and animation
	/// steps but no tutorial handling and no network report. If the GUI is already in the ready
	/// state it stays there instead of switching to the failed state.
	/// </summary>
	public void FightingResultFailStartLocal()
	{
		GUIManager.GetInstance().m_targetUI.StopMove();
		
		Vector3 angle = offsetCamera.transform.localEulerAngles;
		angle.x = 13;
		offsetCamera.transform.localEulerAngles = angle;
		
		
		if(GUIManager.GetInstance().GetState() == eGUIState.eReady)
		{
			GUIManager.GetInstance().SetState(eGUIState.eReady);
		}
		else
		{
			GUIManager.GetInstance().SetState(eGUIState.eFightingFailed);
		}
		
		FishManager.GetInstance().ReleaseFightingFish();

		GUIManager.GetInstance().m_targetUI.StopAllNoteFishSound();
		
		SoundManager.GetInstance().Stop("fish_hurryup_v1");
		
		StopBGM();
		SoundManager.GetInstance().Play("fish_line_cut", false, false, false);
		PlayFisheryBGM();
		
		int rand = UnityEngine.Random.Range (1, 5);
		string soundName;
		if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
		{
			soundName = "fish_vo_m_fail" + rand.ToString();
		}
		else
		{
			soundName = "fish_vo_w_fail" + rand.ToString();
		}
		SoundManager.GetInstance().Play(soundName, false, false, false);
		
		EffectManager.GetInstance().SetTrail(false);
		
		player.StopRotateFightingAnimation();
		
		player.Landing_Fail();
	}
	
	public void FightingResultFailEnd()
	{
		// While the tutorial is at its fail point the method returns at once, leaving
		// isCatchSuccessed unchanged.
		if(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.PLAY_FAIL))
			return;
		
		// A fight lost after a successful hook plays the runaway cut scene with its fail sound. A
		// failed hook instead covers the screen and returns to ready.
		if( isHookingFail == false )
		{
			CutSceneRunaway_Begin(false, null, 0);
		}
		else
		{
			HookingFailFadeStart();
		}
		
		isCatchSuccessed = false;
	}
	
	/// <summary>
	/// Shows the loading popup 250 units in front of the GUI camera along z, then a curtain one
	/// unit further along z with alpha 0.6, parented to the popup so it moves with it.
	/// HookingFailEnd runs DoReady on the next frame, and DoReady deletes the popup.
	/// </summary>
	public void HookingFailFadeStart()
	{
		PopupLoading.Create(GUIManager.GetInstance().m_GUICamera, GUIManager.GetInstance().m_GUICamera.transform.position.z + 250.0f);
		
		Curtain curtain = Curtain.Create(GUIManager.GetInstance().m_GUICamera, PopupLoading.m_instance.transform.position.z + 1.0f);
		curtain.transform.parent = PopupLoading.m_instance.transform;
		curtain.SetAlpha(0.6f);
		
		StartCoroutine(HookingFailEnd());
	}
	
	
	private IEnumerator HookingFailEnd()
	{
		yield return null;
		DoReady();
	}
	
	/// <summary>
	/// An alternative fade chain. FadeIn names HookingFailFadeInDone as its end callback, which
	/// starts FadeOut and names HookingFailFadeOutDone, which calls DoReady. The method names are
	/// stored as strings, so renaming either handler breaks the chain.
	/// </summary>
	private IEnumerator HookingFailFadeIn()
	{
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
        CFadeInOut.GetInstance().m_methodToInvokeEnd = "HookingFailFadeInDone";
		CFadeInOut.FadeIn();
		yield return null;
	}
	public void HookingFailFadeInDone()
	{
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "HookingFailFadeOutDone";
		CFadeInOut.FadeOut();
	}
	public void HookingFailFadeOutDone()
	{
		DoReady();
	}
	
	/// <summary>
	/// Stops the ambient and hurry-up loops, shows the time-over banner, then runs the normal fail
	/// start, including its network report.
	/// </summary>
	public void FightingTimeOver()
	{
		SoundManager.GetInstance().Stop("fish_blackhole_ambient");
		SoundManager.GetInstance().Stop("fish_hurryup_v1");
		
		GUIManager.GetInstance().m_playUI.ShowTimeOver(true);
		GetInstance().FightingResultFailStart();
	}
	
	/// <summary>
	/// Clears the float ripple and the zoom camera before the fish manager starts the bite.
	/// </summary>
	public void FishBiteBegin()
	{
		EffectManager.GetInstance().DeleteEffect(eEffectType.eRippleFloat);
		ShowZoomInCamera(false);
		FishManager.GetInstance().Bite();
	}
	
	/// <summary>
	/// Signals the bite to the player through the tutorial hit button, device vibration, the
	/// float's bait motion and the hooking timing effect.
	/// </summary>
	public void SetBite()
	{
		GUIManager.GetInstance().ShowTutorialHitButton();
		CUtility.Vibrate();
		fishingFloat.Bait();
		
		GUIManager.GetInstance().m_playUI.ShowHookingTimmingEffect(true);
	}
	
	/// <summary>
	/// OptimizeOption(true) sets the slower water animation time and hides the lens flare for the
	/// fight. The fishing-line anchors are placed from the main camera's pose at this moment. The
	/// follow pivot stays off until FightingEnd or DoReady turns it back on.
	/// </summary>
	public void FightingBegin()
	{
		OptimizeOption(true);
		
		ShowZoomInCamera(false);
		
		fishingFloat.gameObject.SetActiveRecursively(false);
		
		GUIManager.GetInstance().SetState(eGUIState.eFighting);
		SetFishingLinePositionInit();
		
		followTransfom.gameObject.active = false;
		
		player.IdleFighting();
	}

	public void FightingEnd()
	{
		followTransfom.gameObject.active = true;
		followTransfom.isFixedMode = true;
	}
	
	public eFishAIState GetFishState()
	{
		return FishManager.GetInstance().GetCurrentFishState();
	}
	
	/// <summary>
	/// Stops all music first. If the fish's type equals the fishery point's boss type it gets the
	/// boss track, else a big fish gets the big track. Otherwise one of two normal tracks plays,
	/// each with 50 percent chance, since Range(0, 2) yields 0 or 1. fightingBGMType records which
	/// was chosen.
	/// </summary>
	public void PlayFightingBGM()
	{
		StopBGM();
		Fish fish = FishManager.GetInstance().GetFightingFishSpec();
		_FISHING_FisheryPointMastInfo info = RegionData.GetFisheryPoint( GameState.m_selectedFisheryPoint );
		if( fish.m_fishMaster.nFishType == info.nBossFishType )
		{
			SoundManager.GetInstance().Play("fish_fight3", true, true, false);
			fightingBGMType = eFightingBGMType.eBoss;
		}
		else if( fish.m_big )
		{
			SoundManager.GetInstance().Play("fish_fight2", true, true, false);
			fightingBGMType = eFightingBGMType.eBig;
		}
		else
		{
			int randSoundIsVerB = UnityEngine.Random.Range(0, 2);
			if( randSoundIsVerB == 0 )
			{
				SoundManager.GetInstance().Play("fish_fight1", true, true, false);
			}
			else
			{
				SoundManager.GetInstance().Play("fish_fight1_2", true, true, false);
			}
			fightingBGMType = eFightingBGMType.eNormal;
		}
	}
	
	/// <summary>
	/// Straight-line distance, in world units, from the player to the fish manager's current fish
	/// position.
	/// </summary>
	public float GetDistanceFishAndPlayer()
	{
		Vector3 distVector = FishManager.GetInstance().GetCurrentFishPosition();
		return (player.transform.position - distVector).magnitude;
	}
	
	public float GetCastingDistance()
	{
		return FightingSystemManager.GetInstance().GetCastingDistance();
	}
	
	public void FishBite_Punch()
	{
		fishingFloat.Punch();
		
		Vector3 position = fishingFloat.transform.position;
		
		EffectManager.GetInstance().AddEffect(eEffectType.eRippleBite, position);
	}
	
	/// <summary>
	/// Shows the float, plays its cast, and adds a ripple at the float's horizontal position with
	/// the height fixed at 0.01. The lucky effect runs when a paste bait is equipped, or in debug.
	/// The supplement effect runs when a supplement is equipped, or in debug, with isUpper true
	/// only when a paste is also equipped or in debug.
	/// </summary>
	public void ShowCastingMotion()
	{
		fishingFloat.gameObject.SetActiveRecursively(true);
		fishingFloat.Casting();
		
		Vector3 position = fishingFloat.transform.position;
		position.y = 0.01f;
		EffectManager.GetInstance().AddEffect(eEffectType.eRippleFloat, position);
		
		GameItem slot_paste = GameGlobal.me.GetSlot(ITEM_SLOT.PASTEBAIT);
		if( Global.Debugging )
		{
			StartCoroutine( ShowLuckyEffect(true) );
		}
		else if( slot_paste != null )
		{
			StartCoroutine( ShowLuckyEffect(true) );
		}
		
		GameItem slot_sup = GameGlobal.me.GetSlot(ITEM_SLOT.SUPPLEMENT);
		if( Global.Debugging )
		{
			StartCoroutine(ShowSupplementEffect(true, true));
		}
		else if( slot_sup != null )
		{
			if( slot_paste != null )
			{
				StartCoroutine(ShowSupplementEffect(true, true));
			}
			else
			{
				StartCoroutine(ShowSupplementEffect(true, false));
			}
		}
	}
	
	/// <summary>
	/// Hiding turns off the zoom camera and, when the play UI exists, its shadow. Showing places
	/// the float at the casting distance and hides it, puts the camera ratioZoomInCameraPos along
	/// the player-to-float segment at heightZoomInCamera, and aims it at the float. For example, a
	/// player at the origin and a float at (0,0,20), with 0.93 and 1.2, give a camera at
	/// (0,1.2,18.6). After it looks at the float, angleZoomInCamera is added to its pitch.
	/// </summary>
	public void ShowZoomInCamera(bool isShow)
	{
		if( zoomCamera == null ) return;
		
		if(isShow == false)
		{
			zoomCamera.gameObject.SetActiveRecursively(false);
			if( GUIManager.GetInstance().m_playUI != null )
			{
				GUIManager.GetInstance().m_playUI.m_shadowZoomCamera.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			// When showing, the method returns early if the fighting system is missing, and the
			// zoom camera keeps its current state.
			if( FightingSystemManager.GetInstance() == null ) return;
			
			float distance = FightingSystemManager.GetInstance().GetCastingDistance();
			fishingFloat.PositioningInCasting(distance);
			fishingFloat.gameObject.SetActiveRecursively(false);
			EffectManager.GetInstance().castingMark.SetActiveRecursively(false);
			Vector3 pos = Vector3.Lerp(player.transform.position, fishingFloat.gameObject.transform.position, ratioZoomInCameraPos);
			pos.y = heightZoomInCamera;
			
			zoomCamera.gameObject.transform.position = pos;
			
			Vector3 rightFishPos = fishingFloat.transform.position;
			zoomCamera.transform.LookAt(rightFishPos);
			
			Vector3 rotate = zoomCamera.transform.localEulerAngles;
			rotate.x += angleZoomInCamera;
			zoomCamera.transform.localEulerAngles = rotate;
			
			// Only the camera's own object is activated here, not its children.
			zoomCamera.gameObject.active = true;
			
			GUIManager.GetInstance().m_playUI.m_shadowZoomCamera.SetActiveRecursively(true);
			
			// Any lucky effect still showing is hidden as the zoom view opens.
			StartCoroutine( ShowLuckyEffect(false) );
		}
	}
	
	/// <summary>
	/// End callback of the zoom-in fade out. CFadeInOut calls it by name, so it must exist even
	/// though it does nothing.
	/// </summary>
	public void ZoomInFadeOutDone()
	{
	}
	
	/// <summary>
	/// End callback of the fade-in started by ZoomIn. It sets the fish spec, hides the line, places
	/// the zoom camera as ShowZoomInCamera does, switches off the casting and main cameras and
	/// switches on the zoom camera. The float is then shown and cast again and rain follows the
	/// float. Outside debug the screen fades back out, with ZoomInFadeOutDone named as the end
	/// callback.
	/// </summary>
	public void ZoomInFadeInDone()
	{
		FishManager.GetInstance().SetFightingFishSpec(fightingFish);
		fishingLine.SetActive(false, false);
	
		
		Vector3 pos = Vector3.Lerp(player.transform.position, fishingFloat.gameObject.transform.position, ratioZoomInCameraPos);
		pos.y = heightZoomInCamera;
		
		zoomCamera.gameObject.transform.position = pos;
		
		Vector3 rightFishPos = fishingFloat.transform.position;
		zoomCamera.transform.LookAt(rightFishPos);
		
		Vector3 rotate = zoomCamera.transform.localEulerAngles;
		rotate.x += angleZoomInCamera;
		zoomCamera.transform.localEulerAngles = rotate;
			
		castingCamera.gameObject.SetActiveRecursively(false);
		mainCamera.gameObject.SetActiveRecursively(false);
		zoomCamera.gameObject.SetActiveRecursively(true);
		GUIManager.GetInstance().SetState(eGUIState.eHook);
		
		if(fishingFloat != null)
		{
			fishingFloat.gameObject.SetActiveRecursively(true);
			fishingFloat.Casting();
			SoundManager.GetInstance().Play("fish_float", false, false, false);
		}
		
		EnvironmentManager.GetInstance().SetRainTarget(fishingFloat.transform);
	
		
		EffectManager.GetInstance().castingMark.SetActiveRecursively(false);
		EffectManager.GetInstance().ShowZoomInEffect(true);
		
		if( Global.Debugging )
		{
			GUIManager.GetInstance().SetState(eGUIState.eHook);
		}
		else
		{
			CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
			CFadeInOut.GetInstance().m_methodToInvokeEnd = "ZoomInFadeOutDone";		
			CFadeInOut.FadeOut();
		}
	}
	
	/// <summary>
	/// Last step of the fade-out zoom path. It switches the GUI to the hooking-fail state after
	/// ZoomOutFadeInDone has already set ready.
	/// </summary>
	public void ZoomOutFadeOutDone()
	{
		GUIManager.GetInstance().SetState(eGUIState.eHookingFail);
	}
	
	/// <summary>
	/// End callback of the fade-in started by ZoomOut(true). The main camera returns, rain follows
	/// the player again and the zoom effect stops. Outside debug a fade out starts, with
	/// ZoomOutFadeOutDone as its end callback.
	/// </summary>
	public void ZoomOutFadeInDone()
	{
		mainCamera.gameObject.SetActiveRecursively(true);
		zoomCamera.gameObject.SetActiveRecursively(false);
		GUIManager.GetInstance().SetState(eGUIState.eReady);
		
		EnvironmentManager.GetInstance().SetRainTarget(player.transform);
		
		EffectManager.GetInstance().ShowZoomInEffect(false);
		
		if( Global.Debugging ) return;
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "ZoomOutFadeOutDone";	
		CFadeInOut.FadeOut();
	}
	
	/// <summary>
	/// Debug sessions switch to the zoom camera at once without a fade. Otherwise the switch
	/// happens in ZoomInFadeInDone when the fade-in ends.
	/// </summary>
	public IEnumerator ZoomIn()
	{
		if( Global.Debugging )
		{
			ZoomInFadeInDone();
			mainCamera.gameObject.SetActiveRecursively(false);
			zoomCamera.gameObject.SetActiveRecursively(true);
			yield return null;
			yield break;
		}
		
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "ZoomInFadeInDone";	
		CFadeInOut.FadeIn();
		
		yield return null;
	}
		
	/// <summary>
	/// Snow follows the player on every path. In debug, and when fade is false, the cameras switch
	/// and the player hooks again at once. When fade is true the switch is left to
	/// ZoomOutFadeInDone, which does not call player.Hooking.
	/// </summary>
	public IEnumerator ZoomOut(bool fade)
	{
		EnvironmentManager.GetInstance().SetSnowTarget(player.transform);
		
		if( Global.Debugging )
		{
			mainCamera.gameObject.SetActiveRecursively(true);
			zoomCamera.gameObject.SetActiveRecursively(false);
			GUIManager.GetInstance().SetState(eGUIState.eReady);
			player.Hooking();
			EnvironmentManager.GetInstance().SetRainTarget(player.transform);
			yield return null;
			yield break;
		}
		
		if(fade == false)
		{
			mainCamera.gameObject.SetActiveRecursively(true);
			zoomCamera.gameObject.SetActiveRecursively(false);

			player.Hooking();
			EnvironmentManager.GetInstance().SetRainTarget(player.transform);
		}
		else
		{
			CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
			CFadeInOut.GetInstance().m_methodToInvokeEnd = "ZoomOutFadeInDone";	
			CFadeInOut.FadeIn();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Returns None when the fighting system is missing, instead of throwing.
	/// </summary>
	public eFightingState GetFightingState()
	{
		if( FightingSystemManager.GetInstance() == null ) return eFightingState.None;
		return FightingSystemManager.GetInstance().GetFightingState();
	}
	
	public void TensionAlert(bool alert)
	{
		fishingLine.SetAlert(alert);
	}
	
	public Fish GetFightingFish()
	{
		return fightingFish;
	}
	
	/// <summary>
	/// True once FightingResultSuccess has run for this round.
	/// </summary>
	public bool GetFightingResult()
	{
		return isCatchSuccessed;
	}
	
	public void AccelTriggerOn(AccelatorTriggerEvent msg)
	{
	}
	
	public void SetFishingLineRender(bool active, bool isCurve)
	{
		fishingLine.SetActive(active, isCurve);	
	}
	
	// camera moving

	public void CameraMoving(eCameraMovingEffect type, bool isStopPrevMove)
	{
		// No camera effects run after a catch. With isStopPrevMove true, any running effect is
		// cancelled and its start pose restored; with false, the request is dropped while an
		// effect runs. The player stops looking at the fish until CameraMovingFinished. Only
		// ePump, eJump and eUp start a motion here.
		if( GetFightingResult() ) return;
		
		if( isStopPrevMove )
		{
			CameraMovingStop();
		}
		else
		{
			if( isCameaMovingInProgress ) return;
		}
		
		cameraPrevAngle = mainCamera.transform.localEulerAngles;
		cameraPrevPosition = mainCamera.transform.position;
		
		isCameaMovingInProgress = true;
		
		player.isLooAtFish = false;
		switch(type)
		{
		case eCameraMovingEffect.ePump:
			CameraMoving_Pumping(false);
			break;
		case eCameraMovingEffect.eJump:
			CameraMoving_Jump(false);
			break;
		case eCameraMovingEffect.eUp:
			CameraMoving_Up(false);
			break;
		}
	}


    /// <summary>
    /// Lerps from cameraMoveStart to cameraMoveTo using the parameter before it is advanced, then
    /// snaps to the target once the parameter reaches 1. With speedCameraMove at 3 and 60 frames
    /// per second, the parameter grows by 0.05 a frame, so the leg ends at about the twentieth
    /// frame.
    /// </summary>
    private void CameraMovingUpdate()
    {
        Vector3 moveDirection = Vector3.Lerp(cameraMoveStart, cameraMoveTo, cameraMoveCurrTime);
        mainCamera.transform.position = moveDirection;

        cameraMoveCurrTime += Time.deltaTime * speedCameraMove;

        if (cameraMoveCurrTime >= 1.0f)
        {
            isCameraMoveByUpdate = false;
            cameraMoveCurrTime = 0.0f;

            mainCamera.transform.position = cameraMoveTo;
        }
    }

    /// <summary>
    /// End of every effect chain. The look-at is restored and a new effect may start.
    /// </summary>
    private void CameraMovingFinished()
    {
        player.isLooAtFish = true;

        isCameaMovingInProgress = false;
    }

    /// <summary>
    /// Does nothing when no effect is in progress. Otherwise iTween.Stop with no arguments stops
    /// every tween in the scene, not only the camera's. The camera is then put back to the pose
    /// recorded by CameraMoving and the bounce Lerp is reset.
    /// </summary>
    private void CameraMovingStop()
    {
        if (isCameaMovingInProgress == false)
        {
            return;
        }

        iTween.Stop();
        mainCamera.transform.localEulerAngles = cameraPrevAngle;
        mainCamera.transform.position = cameraPrevPosition;

        isCameaMovingInProgress = false;

    	isCameraMoveByUpdate = false;
    	cameraMoveCurrTime = 0.0f;
    }

    /// <summary>
    /// With isFar true it records the current position and a point one unit behind along the
    /// camera's forward axis, then starts moving out. With isFar false it moves back between the
    /// same two points, so a true call must come first in each chain.
    /// </summary>
    private void CameraMoving_Bounce(bool isFar)
    {
        if (isFar)
        {
            cameraMoveStartPosition = mainCamera.transform.position;
            cameraMoveBackPosition = mainCamera.transform.position + (mainCamera.transform.forward * -1.0f);

            cameraMoveStart = cameraMoveStartPosition;
            cameraMoveTo = cameraMoveBackPosition;
        }
        else
        {
            cameraMoveStart = cameraMoveBackPosition;
            cameraMoveTo = cameraMoveStartPosition;
        }

        isCameraMoveByUpdate = true;
    }

	/// <summary>
	/// Two legs chained by iTween callbacks. The camera first moves forward by pumpingCameraAmount
	/// on z. OnCompleteCameraMoving_Pumping then starts the return by the same amount, and
	/// OnCompleteCameraMoving_PumpingBack ends the effect.
	/// </summary>
	private void CameraMoving_Pumping(bool isReturn)
	{
		
		Hashtable args = new Hashtable();
		
		if(!isReturn)
		{
			args["z"] = pumpingCameraAmount;
			args["time"] = pumpingCameraMoveTime;
			args["easetype"] = "easeInOutQuad";
			args["oncomplete"] = "OnCompleteCameraMoving_Pumping";
			args["oncompletetarget"] = gameObject;
		}
		else
		{
			args["z"] = -pumpingCameraAmount;
			args["time"] = pumpingCameraMoveTime;
			args["easetype"] = "easeInOutQuad";
			args["oncomplete"] = "OnCompleteCameraMoving_PumpingBack";
			args["oncompletetarget"] = gameObject;
		}

		iTween.MoveBy(mainCamera.gameObject, args);
	}
	
	/// <summary>
	/// iTween calls these handlers by the names given in oncomplete on this GameObject, so the
	/// names must match those strings exactly.
	/// </summary>
	public void OnCompleteCameraMoving_Pumping()
	{
		CameraMoving_Pumping(true);
	}
	public void OnCompleteCameraMoving_PumpingBack()
	{
		CameraMovingFinished();
	}
	
	
	/// <summary>
	/// iTween's RotateBy treats its amounts as fractions of a full turn, so sideAmount 1 turns the
	/// camera 360 degrees about y. The forward leg continues into the Up effect, and the return leg
	/// leads into the Back return.
	/// </summary>
	private void CameraMoving_Side(bool isReturn)
	{
		Hashtable args = new Hashtable();
		args["time"] = sideCameraMovingTime;
		args["oncompletetarget"] = gameObject;
		
		if(!isReturn)
		{
			args["y"] = -sideAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_Side";
		}
		else
		{
			args["y"] = sideAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_Side_Return";
		}
		
		iTween.RotateBy(mainCamera.gameObject, args);
	}
	
	/// <summary>
	/// Chain step: the Up effect runs next, and its own return leg ends the effect.
	/// </summary>
	private void OnCompleteCameraMoving_Side()
	{
		CameraMoving_Up(false);
	}
	
	private void OnCompleteCameraMoving_Side_Return()
	{
		CameraMoving_Back(true);
	}
	
	/// <summary>
	/// Tilts left and up while CameraMoving_Bounce pulls the camera back one unit; the return leg
	/// tilts back and bounces forward. The rotation uses sideupCameraMovingTime while the bounce
	/// runs at speedCameraMove, so the two may finish at different times.
	/// </summary>
	private void CameraMoving_LeftUp(bool isReturn)
	{
		//side(-), up(+)
		Hashtable args = new Hashtable();
		args["time"] = sideupCameraMovingTime;
		args["oncompletetarget"] = gameObject;
		
		if(!isReturn)
		{
			args["y"] = -sideupAmount;
			args["x"] = -sideupAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_LeftUp";
			
			CameraMoving_Bounce(true);
		}
		else
		{			
			args["y"] = sideupAmount;
			args["x"] = sideupAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_LeftUp_Return";
			
			CameraMoving_Bounce(false);
		}
		
		iTween.RotateBy(mainCamera.gameObject, args);
	}
	
	private void OnCompleteCameraMoving_LeftUp()
	{
		CameraMoving_LeftUp(true);
	}
	
	private void OnCompleteCameraMoving_LeftUp_Return()
	{
		CameraMovingFinished();
	}
	
	/// <summary>
	/// Works like the left-up effect but tilts about x only, again with a bounce out and back.
	/// </summary>
	private void CameraMoving_CenterUp(bool isReturn)
	{
		Hashtable args = new Hashtable();
		args["time"] = sideupCameraMovingTime;
		args["oncompletetarget"] = gameObject;
		
		if(!isReturn)
		{
			args["x"] = -sideupAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_CenterUp";
			
			CameraMoving_Bounce(true);
		}
		else
		{			
			args["x"] = sideupAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_CenterUp_Return";
			
			CameraMoving_Bounce(false);
		}
		
		iTween.RotateBy(mainCamera.gameObject, args);
	}
	
	private void OnCompleteCameraMoving_CenterUp()
	{
		CameraMoving_CenterUp(true);
	}
	
	private void OnCompleteCameraMoving_CenterUp_Return()
	{
		CameraMovingFinished();
	}
	
	
	/// <summary>
	/// Right-up variant: the y rotation has the opposite sign to left-up, with the same x tilt and
	/// bounce.
	/// </summary>
	private void CameraMoving_RightUp(bool isReturn)
	{
		Hashtable args = new Hashtable();
		args["time"] = sideupCameraMovingTime;
		args["oncompletetarget"] = gameObject;
		
		if(!isReturn)
		{
			args["x"] = -sideupAmount;
			args["y"] = sideupAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_RightUp";
			
			CameraMoving_Bounce(true);
		}
		else
		{			
			args["x"] = sideupAmount;
			args["y"] = -sideupAmount;
			args["easetype"] = "linear";
			args["oncomplete"] = "OnCompleteCameraMoving_RightUp_Return";
			
			CameraMoving_Bounce(false);
		}
		
		iTween.RotateBy(mainCamera.gameObject, args);
	}
	
	private void OnCompleteCameraMoving_RightUp()
	{
		CameraMoving_RightUp(true);
	}
	
	private void OnCompleteCameraMoving_RightUp_Return()
	{
		CameraMovingFinished();
	}
	
	/// <summary>
	/// The forward leg pitches by jumpAmount and moves down by jumpCameraDownAmount over
	/// jumpCameraMoveTime + 0.2 s. The return leg reverses both over jumpCameraMoveTime. The move
	/// reuses the rotation's args table with an amount vector added.
	/// </summary>
	private void CameraMoving_Jump(bool isReturn)
	{
		Hashtable args = new Hashtable();
		args["time"] = jumpCameraMoveTime;
		args["oncompletetarget"] = gameObject;
		args["easetype"] = "easeInOutQuad";
		
		if(!isReturn)
		{
			args["time"] = jumpCameraMoveTime+0.2f;
			args["x"] = -jumpAmount;
			args["oncomplete"] = "OnCompleteCameraMoving_Jump";
			iTween.RotateBy(mainCamera.gameObject, args);
			
			args["amount"] = new Vector3(0, -jumpCameraDownAmount, 0);
			iTween.MoveBy(mainCamera.gameObject, args);
		}
		else
		{
			args["x"] = jumpAmount;
			args["oncomplete"] = "OnCompleteCameraMoving_Jump_Back";
			iTween.RotateBy(mainCamera.gameObject, args);
			
			args["amount"] = new Vector3(0, jumpCameraDownAmount, 0);
			iTween.MoveBy(mainCamera.gameObject, args);
		}
	}
	
	private void OnCompleteCameraMoving_Jump()
	{
		CameraMoving_Jump(true);
	}
	
	private void OnCompleteCameraMoving_Jump_Back()
	{
		CameraMovingFinished();
	}
	
	/// <summary>
	/// Pitches by upAmount, then back again in the return leg, both linear and each over
	/// upCameraMovingTime.
	/// </summary>
	private void CameraMoving_Up(bool isReturn)
	{
		Hashtable args = new Hashtable();
		args["time"] = upCameraMovingTime;
		args["oncompletetarget"] = gameObject;
		args["easetype"] = "linear";

		if(!isReturn)
		{	
			args["x"] = -upAmount;
			args["oncomplete"] = "OnCompleteCameraMoving_Up";
		}
		else
		{
			args["x"] = upAmount;
			args["oncomplete"] = "OnCompleteCameraMoving_Up_Back";
		}
		
		iTween.RotateBy(mainCamera.gameObject, args);
	}
	
	private void OnCompleteCameraMoving_Up()
	{
		CameraMoving_Up(true);
	}

	private void OnCompleteCameraMoving_Up_Back()
	{
		CameraMovingFinished();
	}
	
	/// <summary>
	/// Moves back along z by backAmount, or forward again on the return leg. The forward leg's
	/// handler does nothing further. The return leg, reached from the side effect, ends the effect.
	/// </summary>
	private void CameraMoving_Back(bool isReturn)
	{
		Hashtable args = new Hashtable();
		args["time"] = backCameraMovingTime;
		args["oncompletetarget"] = gameObject;
		
		
		
		if(!isReturn)
		{
			args["z"] = -backAmount;
			args["oncomplete"] = "OnCompleteCameraMoving_Back";
			args["easetype"] = "linear";
		}
		else
		{
			args["z"] = backAmount;
			args["oncomplete"] = "OnCompleteCameraMoving_Back_Return";
			args["easetype"] = "linear";
		}
		
		iTween.MoveBy(mainCamera.gameObject, args);
	}
	
	private void OnCompleteCameraMoving_Back()
	{
	}
	
	private void OnCompleteCameraMoving_Back_Return()
	{
		CameraMovingFinished();
	}
	
	public Player GetPlayer()
	{
        return player;
	}
	
	/// <summary>
	/// With true, the water's AnimationTime is set to 0.3 and the lens flare hidden. With false, it
	/// is set to 0.08 and the flare shown. A missing water object is skipped, but the flare call
	/// runs either way.
	/// </summary>
	public void OptimizeOption(bool onoff)
	{
		if( onoff )
		{
			if( FisheryManager.GetInstance().water != null )
			{
				FisheryManager.GetInstance().water.AnimationTime = 0.3f;	
			}
			FisheryManager.GetInstance().ShowLensFlare(false);
		}
		else
		{
			if( FisheryManager.GetInstance().water != null )
			{
				FisheryManager.GetInstance().water.AnimationTime = 0.08f;	
			}
			FisheryManager.GetInstance().ShowLensFlare(true);
		}
	}
	
	public void LoadFishingFlaot()
	{
		GameItem slotFloat = GameGlobal.me.GetSlot(ITEM_SLOT.FLOAT);
		// With no float slot, the current float stays as it is.
		if( slotFloat == null )
		{
			return;
		}
		
		_createFishingFlaot(slotFloat.m_itemMaster.str3dImgName);
	}
	
	/// <summary>
	/// A null or empty name falls back to the resource manager's default float. The name is split
	/// into item and material names, and a request for the item already in use is skipped.
	/// Otherwise the item name is remembered and the load is requested with this object's name as
	/// its tag, so the result comes back through LoadComplete.
	/// </summary>
	private void _createFishingFlaot(string name)
	{
		if( name == null || name.Length == 0 )
		{
			name = ResourceManager.GetInstance().m_defaultFishingFloatName;
		}
		
		string itemName = string.Empty;
		string matName = string.Empty;
		UtilityFunction.GetItemNameNMaterialName(name, ref itemName, ref matName);
		
		if( fishingFloat != null )
		{
			if( fishingFloat.name == itemName )
			{
				return;
			}
		}
		
		this.cashedFishingFloatName = itemName;
		
		ResourceManager.GetInstance().LoadHab(eResourceType.FishingFloat, itemName, this.gameObject.name);
	}
	
	/// <summary>
	/// Instantiates a loaded prefab and swaps it in as the float.
	/// </summary>
	private void CompleteLoadFloat(GameObject floatObj)
	{
		GameObject obj = (GameObject)GameObject.Instantiate(floatObj) as GameObject;
		SetFishingFloatObject(obj);
	}
	
	
	/// <summary>
	/// The new float takes the old one's parent and the requested name, and is deactivated if the
	/// old one was inactive; then the old object is destroyed immediately. A float must already be
	/// assigned, because its parent and active state are read first.
	/// </summary>
	private void SetFishingFloatObject(GameObject newObj)
	{
		GameObject oldFloat = fishingFloat.gameObject;

		fishingFloat = newObj.GetComponent<FishingFloat>();
		fishingFloat.transform.parent = oldFloat.transform.parent;
		fishingFloat.name = cashedFishingFloatName;
		
		if( oldFloat.gameObject.active != true ) newObj.SetActiveRecursively( false );
		GameObject.DestroyImmediate(oldFloat);
	}
	
	public GameObject GetFishingFloat()
	{
		if( fishingFloat == null ) return null;
		return fishingFloat.gameObject;
	}
	
	/// <summary>
	/// A connected session picks the model from the user's gender, with 0 meaning boy; otherwise
	/// isGenderGirlForTest decides. Each request is tagged with this object's name so that
	/// LoadComplete accepts it.
	/// </summary>
	private void LoadCharacterModel()
	{
		string resourceName = string.Empty;
		
		if( NetFish.instance != null && NetFish.instance.IsConnected() == true )
		{
			if( GameGlobal.me.m_userInfo.nCharacterGender == 0 )
			{
				resourceName = Global.BoyFileName;
			}
			else
			{
				resourceName = Global.GirlFileName;
			}
			
			ResourceManager.GetInstance().LoadHab(eResourceType.Character, resourceName, 0, this.gameObject.name, false);
			return;
		}
		
		if( isGenderGirlForTest == false )
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Character, Global.BoyFileName, 0, this.gameObject.name, false);
		}
		else
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Character, Global.GirlFileName, 0, this.gameObject.name, false);
		}
	}
	
	/// <summary>
	/// Receives every completed load from the resource manager and ignores null results and results
	/// for other requesters, identified by scriptName. A character result is instantiated and its
	/// source released. If it has a Player, it is parented under rootPlayer with zero local
	/// position and rotation. A connected session marks it equipped, while an offline session
	/// applies GameGlobal.me's equipment a frame later. A float result is instantiated and swapped
	/// in.
	/// </summary>
	private void LoadComplete(UnityEngine.Object obj, eResourceType type, long id, string scriptName)
	{
		if(obj == null) return;
				
		if( this.gameObject.name != scriptName ) return;
		
		if(type == eResourceType.Character)
		{
			GameObject character = (GameObject)GameObject.Instantiate(obj) as GameObject;
			// The source is released right after instantiation, before the Player check, so a
			// prefab without a Player is still released.
			ResourceManager.GetInstance().UnLoadHab(obj.name, scriptName);
			
			Player pi = character.GetComponent<Player>();
			
			if( pi == null ) return;
			
			player = pi;
			
			character.transform.parent = rootPlayer.transform;
			character.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			character.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			player.isAnimationUpdate = true;
			player.isGamePlayMode = true;
			player.isLooAtFish = true;
			player.isCheckEquipInIdle = true;
			
			if( NetFish.instance.IsConnected() == true )
			{
				pi.isEquip = true;
			}
			else
			{
				StartCoroutine(ApplyEquipChar());
			}
		}
		else if(type == eResourceType.FishingFloat)
		{
			GameObject floatObj = (GameObject)GameObject.Instantiate(obj) as GameObject;
			ResourceManager.GetInstance().UnLoadHab(obj.name, scriptName);
			
			SetFishingFloatObject(floatObj);
		}
	}
	
	/// <summary>
	/// Waiting one frame lets the new character run its Start before the equipment is applied.
	/// </summary>
	private IEnumerator ApplyEquipChar()
	{
		yield return null;
		player.ApplyEquipInfo( GameGlobal.me );
	}
	
	/// <summary>
	/// Debug model swap. The current player is released and destroyed first; then the new prefab is
	/// instantiated synchronously and its character model info is reloaded.
	/// </summary>
	private void _DebugSetCharecterModel(GameObject obj)
	{
		if(obj == null) return;
		
		if( player != null )
		{
			player.Release();
			Destroy(player.gameObject);
		}
		
		GameObject character = (GameObject)GameObject.Instantiate(obj) as GameObject;
		
		Player pi = character.GetComponent<Player>();
		
		if( pi == null ) return;
		
		player = pi;
		
		character.transform.parent = rootPlayer.transform;
		character.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		character.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		
		player.isAnimationUpdate = true;
		player.isGamePlayMode = true;
		player.isLooAtFish = true;
		
		player.LoadCharacterModelInfo();
	}
	
	/// <summary>
	/// Synchronous counterpart of the character branch in LoadComplete. It applies equipment at
	/// once rather than a frame later.
	/// </summary>
	private void ObjectLoadComplete(GameObject obj)
	{
		GameObject character = (GameObject)GameObject.Instantiate(obj) as GameObject;
		
		Player pi = character.GetComponent<Player>();
		
		if( pi != null )
		{
			player = pi;
		
			character.transform.parent = rootPlayer.transform;
			character.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			character.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			if( NetFish.instance.IsConnected() == true )
			{
				pi.isEquip = true;
			}
			else
			{
				player.ApplyEquipInfo( GameGlobal.me );
			}
			
			player.isAnimationUpdate = true;
			player.isGamePlayMode = true;
			player.isLooAtFish = true;
		}
	}
	
	/// <summary>
	/// Every reading is forwarded to the GUI. Only the far-to-near switch of isFishFaraway is
	/// tracked.
	/// </summary>
	public void SetDistance(float dist)
	{
		GUIManager.GetInstance().SetDistance(dist);
		if( isFishFaraway == true)
		{
			if( dist <= distFishNear )
			{
				isFishFaraway = false;	
			}
		}
	}
	
	public void SetHP(float currHP, float totalHP)
	{
		GUIManager.GetInstance().m_gaugeUI.SetHPGauge(currHP, totalHP);
	}
	
	/// <summary>
	/// Adds recoverHP to the fish's current HP and caps the result at the cached HP. For example,
	/// current 80 plus 30 with a cached 100 gives 110, capped to 100, and the gauge shows 100 of
	/// 100.
	/// </summary>
	public void SetRecoverFishHP(float recoverHP)
	{
		float currHP = FightingSystemManager.GetInstance().GetFishHP();
		currHP += recoverHP;
		
		float cachedHP = FightingSystemManager.GetInstance().GetCachedFishHP();
		if( currHP > cachedHP ) currHP = cachedHP;
		
		FightingSystemManager.GetInstance().SetFishHP(currHP);
		
		GUIManager.GetInstance().m_gaugeUI.SetRecoverHPGauge(currHP, cachedHP);
	}
	
	public void SetCurrentFightingFish(Fish fish)
	{
		FishManager.GetInstance().SetFightingFishSpec(fish);
	}
	
	public void LoadFishery()
	{
		// The second argument to Load selects loading from resources, so HAB loading passes false.
		if( Global.isUseHABLoad )
		{
			FisheryManager.GetInstance().Load(GameState.selectedFisheryPrefabName, false);
		}
		else
		{
			FisheryManager.GetInstance().Load(GameState.selectedFisheryPrefabName, true);
		}
	}
	
	/// <summary>
	/// Builds one hit. The base attack comes from the retry snapshot or the live stats and is
	/// raised by the attack rate percentage, so 100 with rate 20 becomes 120. A random bonus of 0,
	/// 0.1 or 0.2 is added to each multiplier. The kinds are tried in the order stun, poison, time
	/// add, critical, perfect, normal, and each check rolls separately, so a later kind occurs only
	/// after the earlier ones fail. Stun, poison and time add keep the 0.7 multiplier, so 120 gives
	/// 84 to 108.
	/// </summary>
	public stAttackInfo TargetPressSuccess(bool isPerfect)
	{
		stAttackInfo info = new stAttackInfo();
		info.kind = eAttackKind.eNormal;
		
		int gongGyeok;
		int chiMyeongTa;
		
		if (m_isRetryFighting)
		{
			gongGyeok = (int)m_cachedUserInfo.m_specGongGyeokRyeok;
			chiMyeongTa = (int)m_cachedUserInfo.m_specChiMyeongTa;
		}
		else
		{
			gongGyeok = (int)GameGlobal.me.m_specGongGyeokRyeok;
			chiMyeongTa = (int)GameGlobal.me.m_specChiMyeongTa;
		}
		
		
		//add Stat - attack
		if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.GongKyeokRyeokRate) > 0 )
		{
			// The rate bonus is truncated: 105 with rate 15 adds 15.75, truncated to 15, giving
			// 120.
			int raryatValue = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.GongKyeokRyeokRate);
			float addValue = (float)raryatValue * 0.01f;
			float result = (float)gongGyeok * addValue;
			gongGyeok += (int)result;
		}
		
		int randAttckAdd = UnityEngine.Random.Range(0,3);
		float randAttackValue = (float)randAttckAdd * 0.1f;
		
		if( IsStun() )
		{
			info.attackPoint = gongGyeok * (0.7f + randAttackValue);
			if( IsStunResist() )
			{
				info.kind = eAttackKind.eStunResist;
			}
			else
			{
				info.kind = eAttackKind.eStun;
			}
		}
		else if( IsPoison() )
		{
			info.attackPoint = gongGyeok * (0.7f + randAttackValue);
			if( IsPoisonResist() )
			{
				info.kind = eAttackKind.ePoisonResist;
			}
			else
			{
				info.kind = eAttackKind.ePoison;
			}
		}
		else if( IsTimeAdd() )
		{
			info.attackPoint = gongGyeok * (0.7f + randAttackValue);
			if( IsTimeUpResist() )
			{
				info.kind = eAttackKind.eTimeAddResist;
			}
			else
			{
				info.kind = eAttackKind.eTimeAdd;
			}
		}
		else if( IsCritical() )
		{
			//add Stat - critical
			if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.ChiMyeongTaRate) > 0 )
			{
				int chiMyeongRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.ChiMyeongTaRate);
				float addValue = (float)chiMyeongRate * 0.01f;
				float result = (float)chiMyeongTa * addValue;
				chiMyeongTa += (int)result;
			}
			
			// A critical adds the critical stat, itself raised by its own rate. Attack 120 and
			// critical 50 with rate 20 give 120 + 60 = 180, times 0.8 to 1.0, so 144 to 180.
			int totalAttack = gongGyeok + chiMyeongTa;
			info.attackPoint = totalAttack * (0.8f + randAttackValue);
			info.kind = eAttackKind.eCirtical;
		}
		else if( isPerfect )
		{
			// Perfect presses use 0.9 to 1.1, and ordinary presses 0.7 to 0.9, so 120 gives 108 to
			// 132 or 84 to 108.
			info.attackPoint = gongGyeok * (0.9f + randAttackValue);
		}
		else
		{
			info.attackPoint = gongGyeok * (0.7f + randAttackValue);
		}
		
		// Debug settings can replace the computed value but not the kind.
		if( Global.Debugging )
		{
			if( FightingSystemConst.m_isUseDebugSetting == true )
			{
				info.attackPoint = FightingSystemConst.m_attackPoint;
			}
		}
		
		
		// Every hit plays a random pump animation.
		PlayerAttackAction();
		
		return info;
	}
	
	private void PlayerAttackAction()
	{
		// Range(0, 3) yields 0, 1 or 2 with equal chance, one animation for each.
		int actionIndex = UnityEngine.Random.Range( 0, 3 );
		if( actionIndex == 0 ) player.Pumping_left();
		else if( actionIndex == 1 ) player.Pumping_right();
		else if( actionIndex == 2 ) player.Pumping_center();
	}
	
	/// <summary>
	/// Marks the miss on the gauge before the fighting system decides the result this method
	/// returns.
	/// </summary>
	public bool TargetPressFail()
	{
		
		GUIManager.GetInstance().m_gaugeUI.SetBad();
		
		GUIManager.GetInstance().m_gaugeUI.Miss(false);
		
		return FightingSystemManager.GetInstance().TargetPressFail();
	}
	
	public bool TargetPressFail_FishAttack(int attackCount)
	{
		return FightingSystemManager.GetInstance().FishAttack(attackCount);
	}
	
	/// <summary>
	/// Same roll as TargetPressSuccess, but without the poison step, the rate bonuses on attack and
	/// critical, and the attack animation. It writes the value through attackPoint and returns the
	/// kind, and every branch assigns attackPoint.
	/// </summary>
	private eAttackKind GetAttackPoint(ref float attackPoint, bool isPerfect)
	{
		float criticalAttackPoint;
		eAttackKind retValue = eAttackKind.eNormal;
		
		int gongGyeok;
		int chiMyeongTa;
		
		if (m_isRetryFighting)
		{
			gongGyeok = (int)m_cachedUserInfo.m_specGongGyeokRyeok;
			chiMyeongTa = (int)m_cachedUserInfo.m_specChiMyeongTa;
		}
		else
		{
			gongGyeok = (int)GameGlobal.me.m_specGongGyeokRyeok;
			chiMyeongTa = (int)GameGlobal.me.m_specChiMyeongTa;
		}
				
		int randAttckAdd = UnityEngine.Random.Range(0,3);
		float randAttackValue = (float)randAttckAdd * 0.1f;
		
		if( IsStun() )
		{
			attackPoint = gongGyeok * (0.7f + randAttackValue);
			if( IsStunResist() )
			{
				retValue = eAttackKind.eStunResist;
			}
			else
			{
				retValue = eAttackKind.eStun;
			}
		}
		else if( IsTimeAdd() )
		{
			attackPoint = gongGyeok * (0.7f + randAttackValue);
			if( IsTimeUpResist() )
			{
				retValue = eAttackKind.eTimeAddResist;
			}
			else
			{
				retValue = eAttackKind.eTimeAdd;
			}
		}
		else if( IsCritical() )
		{
			int totalAttack = gongGyeok + chiMyeongTa;
			attackPoint = totalAttack * (0.8f + randAttackValue);
			retValue = eAttackKind.eCirtical;
		}
		else if( isPerfect )
		{
			attackPoint = gongGyeok * (0.9f + randAttackValue);
		}
		else
		{
			attackPoint = gongGyeok * (0.7f + randAttackValue);
		}
		
		if( Global.Debugging && FightingSystemConst.m_isUseDebugSetting == true )
		{
			attackPoint = FightingSystemConst.m_attackPoint;
			criticalAttackPoint = FightingSystemConst.m_criticalAttackPoint;
		}
		
		return retValue;
	}
	
	/// <summary>
	/// The chance is the critical-rate stat raised by the critical rate percentage, so 10 with rate
	/// 20 becomes 12. A roll from 1 to 100 succeeds when the chance is at least the roll, so 12
	/// succeeds on 12 of 100 rolls. A chance of zero or below never succeeds, and 100 or more
	/// always does. In debug the chance is replaced before the roll.
	/// </summary>
	private bool IsCritical()
	{
		float percent;
		
		// The stat is truncated through int and then stored as a float, so the rate bonus keeps
		// its fraction. For example, 15 with rate 30 gives 15 + 4.5 = 19.5, which succeeds on
		// rolls 1 to 19.
		if (m_isRetryFighting)
		{
			percent = (int)m_cachedUserInfo.m_specChiMyeongTaYul;
		}
		else
		{
			percent = (int)GameGlobal.me.m_specChiMyeongTaYul;
		}
		
		if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.ChiMyeongTaRate) > 0 )
		{
			int chiMyeongRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.ChiMyeongTaRate);
			float addValue = (float)chiMyeongRate * 0.01f;
			float result = (float)percent * addValue;
			percent += result;
		}
		
		int randPercent;
		
		if( Global.Debugging )
		{
			percent = FightingSystemConst.m_debugCriticalPercent;
		}
		
		randPercent = UnityEngine.Random.Range(1,101);
		if( percent > 0 )
		{
			if( percent >= randPercent )
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// A stun is possible only while the target UI's note state is ePoisonBegin or eCritical. The
	/// roll from 1 to 100 is compared with the stun chance read from GameGlobal.me, so a chance of
	/// 30 succeeds on 30 of 100 rolls.
	/// </summary>
	private bool IsStun()
	{
		if( GUIManager.GetInstance().m_targetUI.m_currNoteFishState != NoteFishState.ePoisonBegin &&
			(int)GUIManager.GetInstance().m_targetUI.m_currNoteFishState != (int)NoteFishState.eCritical )
		{
			return false;
		}
		
		int percent = UnityEngine.Random.Range(1,101);
		
		if( Global.Debugging )
		{
			if( FightingSystemConst.m_debugStunRate >= percent )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		if( (int)GameGlobal.me.m_specStunChance >= percent )
		{
			return true;
		}
		return false;
	}
	
	private bool IsStunResist()
	{
		// Range(1, 100) yields 1 to 99, and the resist holds when the roll is at most the rate. A
		// rate of 30 resists on 30 of 99 rolls, and 99 or more always resists.
		int percent = UnityEngine.Random.Range(1,100);
		
		int getResistRate;
		if( Global.Debugging )
		{
			getResistRate = FightingSystemConst.m_debugStunResistRate;
		}
		else
		{
			getResistRate = (int)FightingSystemManager.GetInstance().getStunResistRate();
		}
		
		if( percent <= getResistRate )
		{
			return true;
		}
		return false;
	}
	
	private bool IsTimeAdd()
	{
		// There is no note-state requirement here. The roll from 1 to 100 is compared with the
		// time-up stat from GetNetUserSpec, so retry fighting uses the snapshot.
		int percent = UnityEngine.Random.Range(1,101);
		
		if( Global.Debugging )
		{
			if( FightingSystemConst.m_debugTimeAddRate >= percent )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.TimeUp) >= percent )
		{
			return true;
		}
		
		return false;
	}
	
	private bool IsTimeUpResist()
	{
		// Same 1-to-99 roll as IsStunResist, against the fighting system's time-up resist rate.
		int percent = UnityEngine.Random.Range(1, 100);
		
		int getResistRate;
		if( Global.Debugging )
		{
			getResistRate = FightingSystemConst.m_debugTimeAddResistRate;
		}
		else
		{
			getResistRate = (int)FightingSystemManager.GetInstance().getTimeUpResistRate();
		}
		
		if( percent <= getResistRate )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Poison needs the current note state to be eCritical, and it is refused whenever the kept
	/// note state is ePoisonBegin. The roll from 1 to 100 is then compared with the poison chance
	/// from GetNetUserSpec.
	/// </summary>
	private bool IsPoison()
	{
		if( (int)GUIManager.GetInstance().m_targetUI.m_currNoteFishState != (int)NoteFishState.eCritical )
		{
			return false;
		}
		
		if( GUIManager.GetInstance().m_targetUI.m_currNoteFishState == NoteFishState.ePoisonBegin ||
			GUIManager.GetInstance().m_targetUI.m_keepNoteFishState == NoteFishState.ePoisonBegin )
		{
			return false;
		}
		
		int percent = UnityEngine.Random.Range(1,101);
		
		if( Global.Debugging )
		{
			if( FightingSystemConst.m_debugPoisonRate >= percent )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.PoisonChance) >= percent )
		{
			return true;
		}
		
		return false;
	}
	
	private bool IsPoisonResist()
	{
		// Same 1-to-99 roll, against the poison resist rate.
		int percent = UnityEngine.Random.Range(1,100);
		
		int getResistRate;
		if( Global.Debugging )
		{
			getResistRate = FightingSystemConst.m_debugPoisonResistRate;
		}
		else
		{
			getResistRate = (int)FightingSystemManager.GetInstance().getPoisonResistRate();
		}
		
		if( percent <= getResistRate )
		{
			return true;
		}
		return false;
	}
	
	public void TargetStartMove(MoveSide side)
	{
		GUIManager.GetInstance().TargetStartMove(side);
	}
	
	public void GrabArrivedTargetPosition()
	{
		FightingSystemManager.GetInstance().GrabArrivedTargetPosition();
	}
	
	public void SetFishingLinePosition(float rate)
	{
		// Vector3.Lerp clamps rate to 0..1. A rate of 0 puts the line start on the left anchor, 1
		// on the right anchor and 0.5 midway between them.
		Vector3 pos = Vector3.Lerp(fishingLineLeftPosition.transform.position, fishingLineRightPosition.transform.position, rate);
		fishingLinePosition.transform.position = pos;
	}

	/// <summary>
	/// Both anchors are distForFishingLine ahead of the main camera and widthForFishingLine to its
	/// left and right, with the height forced to heightForFishingLine in world space. With the
	/// defaults and a camera at the origin facing +z, the anchors land at (-5,2,10) and (5,2,10).
	/// </summary>
	public void SetFishingLinePositionInit()
	{
		Vector3 leftPosition = mainCamera.transform.position;
		leftPosition += mainCamera.transform.right * -widthForFishingLine;
		leftPosition += mainCamera.transform.forward * distForFishingLine;
		leftPosition.y = heightForFishingLine;
		fishingLineLeftPosition.transform.position = leftPosition;
		
		Vector3 rightPosition = mainCamera.transform.position;
		rightPosition += mainCamera.transform.right * widthForFishingLine;
		rightPosition += mainCamera.transform.forward * distForFishingLine;
		rightPosition.y = heightForFishingLine;
		fishingLineRightPosition.transform.position = rightPosition;
	}
	
	/// <summary>
	/// Big fish are checked before boss fish, and both use the big-fish camera for the player's
	/// gender, the boy camera for 0. Every other fish uses the normal landing camera.
	/// </summary>
	public GameObject GetCurrentLandingCamera()
	{
		if( FishManager.GetInstance().IsBigFish() )
		{
			if( GameGlobal.me.m_userInfo.nCharacterGender == 0 )
			{
				return landingCameraBigFishBoy.gameObject;
			}
			else
			{
				return landingCameraBigFish.gameObject;
			}
		}
		if( FishManager.GetInstance().IsBossFish() )
		{
			if( GameGlobal.me.m_userInfo.nCharacterGender == 0 )
			{
				return landingCameraBigFishBoy.gameObject;
			}
			else
			{
				return landingCameraBigFish.gameObject;
			}
		}
		
		return landingCamera.gameObject;
	}
	
	/// <summary>
	/// Sets a fixed pose, then corrects x for the screen aspect using exact float equality. An
	/// aspect of exactly 4:3 moves x to 1.0, and exactly 3:2 keeps 1.13. Any other aspect shifts x
	/// by (1.5 - aspect) * 0.2; for 16:9 that is about -0.056, giving about 1.074.
	/// </summary>
	private void SetPositionMainCamEquipMode()
	{
		mainCamera.transform.localPosition = new Vector3(1.13f, -1.58f, -2.5f);
		mainCamera.transform.localEulerAngles = new Vector3(352.82f, 359.86f, 0.0f);
		
		float devideValue = (float)Screen.width / (float)Screen.height;
		float value1 = 3.0f/2.0f;
		float value2 = 4.0f/3.0f;
		
		if( devideValue == value2 )
		{
			mainCamera.transform.localPosition = new Vector3(1.0f, -1.58f, -2.5f);
		}
		else if( devideValue == value1 )
		{
		}
		else
		{
			Vector3 pos = mainCamera.transform.localPosition;
			float calcValue = value1 - devideValue;
			float amount = calcValue * 0.2f;
			pos.x += amount;
			mainCamera.transform.localPosition = pos;
		}
	}
	
	/// <summary>
	/// Entering saves the camera, pivot and player poses, places the camera for the aspect, turns
	/// the player to 180 degrees yaw and sets the touch gesture's target to the player. The GUI
	/// then goes to the equip state. Leaving restores the saved poses and the ready state, so
	/// leaving without entering first restores zero vectors. The pets are repositioned in both
	/// cases.
	/// </summary>
	public void SetItemEquipMode(bool isEquipMode)
	{
		if(isEquipMode == true)
		{
			followTransfom.gameObject.active = false;
			
			cashedMainCameraPosition = mainCamera.transform.localPosition;
			cashedMainCameraRotate = mainCamera.transform.localEulerAngles;
			cashedPivotCameraPosition = followTransfom.gameObject.transform.localPosition;
			cashedPivotCameraRotate = followTransfom.gameObject.transform.localEulerAngles;
			cashedPlayerPosition = GetPlayer().transform.localPosition;
			cashedPlayerRotate = GetPlayer().transform.localRotation;
			SetPositionMainCamEquipMode();
			followTransfom.gameObject.transform.localPosition = new Vector3(0.0f, 1.0f, 0.0f);
			followTransfom.gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);			
			GetPlayer().transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
			
			GUIManager.GetInstance().SetState(eGUIState.eItemEquip);
			
			m_touchGesturePlayer.gameObject.SetActiveRecursively(true);
			m_touchGesturePlayer.targetObject = GetPlayer().gameObject;
			player.SetEquipMode(true);
		}
		else
		{
			m_touchGesturePlayer.gameObject.SetActiveRecursively(false);
			followTransfom.gameObject.active = true;
			
			mainCamera.transform.localPosition = cashedMainCameraPosition;
			mainCamera.transform.localEulerAngles = cashedMainCameraRotate;
			
			followTransfom.gameObject.transform.localPosition = cashedPivotCameraPosition;
			followTransfom.gameObject.transform.localEulerAngles = cashedPivotCameraRotate;
			
			GetPlayer().transform.localPosition = cashedPlayerPosition;
			GetPlayer().transform.localRotation = cashedPlayerRotate;
			
			GUIManager.GetInstance().SetState(eGUIState.eReady);
			player.SetEquipMode(false);
		}
		
		PetPositioning(isEquipMode);
	}
	
	/// <summary>
	/// In equip mode each pet gets the equip activity and the equip position for its slot. Leaving
	/// equip mode puts the first pet at LeftTop and the second at RightTop of the character model
	/// and returns both to the ready activity. Missing pets are skipped.
	/// </summary>
	public void PetPositioning(bool isEquipMode)
	{
		if( isEquipMode )
		{
			if( player.m_pet != null )
			{
				player.m_pet.SetActivity(PetActivityType.EquipModeInFishery, null);
				player.m_pet.SetPosition(player.transform.parent.gameObject, player.gameObject, PetPosition.EquipMode);
				player.m_pet.SetDirection(PetDirection.Backward);
			}
			
			if( player.m_petSecond != null )
			{
				player.m_petSecond.SetActivity(PetActivityType.EquipModeInFishery, null);
				player.m_petSecond.SetPosition(player.transform.parent.gameObject, player.gameObject, PetPosition.EquipModeSecondPet);
				player.m_petSecond.SetDirection(PetDirection.Backward);
			}
		}
		else
		{
			if( player.m_pet != null )
			{
				player.m_pet.SetPosition(player.characterModel.gameObject, player.gameObject, PetPosition.LeftTop);
				player.m_pet.SetDirection(PetDirection.Backward);
				player.m_pet.SetActivity(PetActivityType.DoReady, null);
			}
			
			if( player.m_petSecond != null )
			{
				player.m_petSecond.SetPosition(player.characterModel.gameObject, player.gameObject, PetPosition.RightTop);
				player.m_petSecond.SetDirection(PetDirection.Backward);
				player.m_petSecond.SetActivity(PetActivityType.DoReady, null);
			}
		}
	}
	
	/// <summary>
	/// Debug bites use exactly one punch.
	/// </summary>
	private void ForDebugSetting()
	{
		GameConst.m_biteMinPunch = 1;
		GameConst.m_biteMaxPunch = 1;
	}
	
	public void SetFightFish( Fish spec )
	{
		fightingFish = spec;
	}
	
	/// <summary>
	/// Sends the exit only when connected; otherwise nothing happens.
	/// </summary>
	public void SendToServer_ExitFishery()
	{
		if( NetFish.instance.IsConnected() == true ) NetFish.instance.Send_EXIT_FisheryInfo();
	}
	
	//특별 어장 만료 체크
	private CElapse m_timerSpecialFisheryExpire = new CElapse();
	/// <summary>
	/// Starts the expiry timer with the llSec of each special map whose fishery id matches the
	/// selected point. Update then reports the expiry once through the GUI manager.
	/// </summary>
	private void SpecialFisheryExpireCheck()
	{
		foreach( CYLERIX_FISHING_SpecialMapInfo cylerix in WorldMapData.m_specialMap )
		{
			if( GameState.m_selectedFisheryPoint == cylerix.nFisheryId )
			{
				m_timerSpecialFisheryExpire.Start(cylerix.llSec);
			}
		}
	}
	
	/// <summary>
	/// Level 1 players get three lives in the tutorial; all others get none.
	/// </summary>
	public int GetTutorialLifeCount()
	{
		if( GameGlobal.me.m_userInfo.nLevel == 1 )
		{
			return 3;
		}
		return 0;
	}
	
	public int GetFightingLifeCount()
	{
		if( m_isRetryFighting )
		{
			// While retry fighting, the snapshot's life stat is used unless it is zero, in which
			// case the live value is returned.
			if( GameManager.GetInstance().m_cachedUserInfo.m_specHoePi == 0 )
			{
				return (int)GameGlobal.me.m_specHoePi;
			}
			else
			{
				return (int)GameManager.GetInstance().m_cachedUserInfo.m_specHoePi;
			}
		}
		else
		{
			return (int)GameGlobal.me.m_specHoePi;
		}
	}
	
	//환약 효과
	private IEnumerator ShowLuckyEffect(bool show)
	{
		// Hiding turns off all three effects and the zoom text at once. Showing happens only with
		// a paste equipped: after two seconds the text and sound play, and the effect for the
		// paste's power shows for two seconds. Power 0 shows weak, 1 shows medium and any other
		// value shows strong.
		if( show == false )
		{
			m_effectLuckyWeak.gameObject.SetActiveRecursively(false);
			m_effectLuckyMedium.gameObject.SetActiveRecursively(false);
			m_effectLuckyStrong.gameObject.SetActiveRecursively(false);
			GUIManager.GetInstance().m_playUI.ShowZoomCameraEffect(false, ZoomCameraEffeect.eLuckyPaste, false);
		}
		else
		{
			GameItem paste = GameGlobal.me.GetSlot(ITEM_SLOT.PASTEBAIT);
			if( paste != null )
			{
				yield return new WaitForSeconds(2.0f);
				
				GUIManager.GetInstance().m_playUI.ShowZoomCameraEffect(true, ZoomCameraEffeect.eLuckyPaste, false);
				
				float lifeTimeEffect = 2.0f;
				
				SoundManager.GetInstance().Play("fish_goodruck", false, false, false);
				
				if( paste.m_itemMaster.nEffectPower == 0 )
				{
					m_effectLuckyWeak.gameObject.SetActiveRecursively(true);
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectLuckyWeak.gameObject.SetActiveRecursively(false);
				}
				else if( paste.m_itemMaster.nEffectPower == 1 )
				{
					m_effectLuckyMedium.gameObject.SetActiveRecursively(true);
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectLuckyMedium.gameObject.SetActiveRecursively(false);
				}
				else
				{
					m_effectLuckyStrong.gameObject.SetActiveRecursively(true);
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectLuckyStrong.gameObject.SetActiveRecursively(false);
				}
			}
		}
		
		yield return null;
	}

	//어비 효과
	public GameObject m_effectSupplementWeak;
	/// <summary>
	/// The supplement effect object is chosen by the supplement's effect power, or in debug by
	/// Global.supplementType.
	/// </summary>
	public GameObject m_effectSupplementMedium;
	public GameObject m_effectSupplementStrong;
	/// <summary>
	/// Hiding turns off whichever effects are assigned. With a supplement equipped, showing waits
	/// two seconds, places the effect for its power at the float and shows the kind text. The sound
	/// plays 0.1 s later and the effect hides four seconds after that. In debug a second effect
	/// follows, chosen by Global.supplementType and placed 0.05 below the float, so the coroutine
	/// can run about 12 seconds in all.
	/// </summary>
	private IEnumerator ShowSupplementEffect(bool isShow, bool isUpper)
	{
		if( isShow == false )
		{
			if( m_effectSupplementWeak )
			{
				m_effectSupplementWeak.gameObject.SetActiveRecursively(false);
			}
			
			if( m_effectSupplementMedium )
			{
				m_effectSupplementMedium.gameObject.SetActiveRecursively(false);
			}
			
			if( m_effectSupplementStrong )
			{
				m_effectSupplementStrong.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			GameItem item = GameGlobal.me.GetSlot(ITEM_SLOT.SUPPLEMENT);
			
			float waitTimeToPlay = 2.0f;
			float lifeTimeEffect = 4.0f;
			float waitTimeSound = 0.1f;
			
			if( item != null )
			{
				yield return new WaitForSeconds(waitTimeToPlay);
				
				if( item.m_itemMaster.nEffectPower == 0 )
				{
					m_effectSupplementWeak.gameObject.SetActiveRecursively(true);
					m_effectSupplementWeak.gameObject.transform.position = fishingFloat.gameObject.transform.position;
					ShowShowSupplementEffectText( item.m_item.llItemId , isUpper );
					yield return new WaitForSeconds(waitTimeSound);
					SoundManager.GetInstance().Play("fish_add_low", false, false, false);
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectSupplementWeak.gameObject.SetActiveRecursively(false);
				}
				else if( item.m_itemMaster.nEffectPower == 1 )
				{
					m_effectSupplementMedium.gameObject.SetActiveRecursively(true);
					m_effectSupplementMedium.gameObject.transform.position = fishingFloat.gameObject.transform.position;
					ShowShowSupplementEffectText( item.m_item.llItemId , isUpper );
					yield return new WaitForSeconds(waitTimeSound);
					SoundManager.GetInstance().Play("fish_add_med", false, false, false);
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectSupplementMedium.gameObject.SetActiveRecursively(false);
				}
				else
				{
					m_effectSupplementStrong.gameObject.SetActiveRecursively(true);
					m_effectSupplementStrong.gameObject.transform.position = fishingFloat.gameObject.transform.position;
					ShowShowSupplementEffectText( item.m_item.llItemId , isUpper );
					yield return new WaitForSeconds(waitTimeSound);
					SoundManager.GetInstance().Play("fish_add_high", false, false, false);
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectSupplementStrong.gameObject.SetActiveRecursively(false);
				}
			}
			
			if( Global.Debugging )
			{
				yield return new WaitForSeconds(waitTimeToPlay);
				Vector3 posEffect = fishingFloat.gameObject.transform.position;
				posEffect.y -= 0.05f;
				
				if( Global.supplementType == 0 )
				{
					SoundManager.GetInstance().Play("fish_add_low", false, false, false);
					m_effectSupplementWeak.gameObject.SetActiveRecursively(true);
					m_effectSupplementWeak.gameObject.transform.position = posEffect;
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectSupplementWeak.gameObject.SetActiveRecursively(false);
				}
				else if( Global.supplementType == 1 )
				{
					SoundManager.GetInstance().Play("fish_add_med", false, false, false);
					m_effectSupplementMedium.gameObject.SetActiveRecursively(true);
					m_effectSupplementMedium.gameObject.transform.position = posEffect;
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectSupplementMedium.gameObject.SetActiveRecursively(false);
				}
				else
				{
					SoundManager.GetInstance().Play("fish_add_high", false, false, false);
					m_effectSupplementStrong.gameObject.SetActiveRecursively(true);
					m_effectSupplementStrong.gameObject.transform.position = posEffect;
					yield return new WaitForSeconds(lifeTimeEffect);
					m_effectSupplementStrong.gameObject.SetActiveRecursively(false);
				}
			}
		}
		
		yield return null;
	}
	
	private void ShowShowSupplementEffectText(long id, bool isUpper)
	{
		// The item ID is tested for the anesthetic, energy and strength kinds in that order, and
		// only the first match shows its text. An ID of none of these kinds shows nothing.
		if( ItemData.IsKindAnes(id) )
		{
			GUIManager.GetInstance().m_playUI.ShowZoomCameraEffect(true, ZoomCameraEffeect.eAnesthetic, isUpper);
		}
		else if( ItemData.IsKindEnergy(id) )
		{
			GUIManager.GetInstance().m_playUI.ShowZoomCameraEffect(true, ZoomCameraEffeect.eEnergy, isUpper);
		}
		else if( ItemData.IsKindStrength(id) )
		{
			GUIManager.GetInstance().m_playUI.ShowZoomCameraEffect(true, ZoomCameraEffeect.eReinforce, isUpper);
		}
	}
	
	//가족콘테스트 여부 체크
	public void SendToServer_CheckContestState()
	{
		// Asks the server for the contest state; nothing in this method checks the connection
		// first.
		NetFish.instance.Send_CheckContestState();
	}
	
	public void CutSceneRunaway_Begin(bool isReleaseFish, _FISHING_ITEM item, int count)
	{
		// Does nothing when there is no runaway cut scene. The fail sound plays only for a
		// runaway, not for a released fish.
		if(cutSceneRunaway == null) return;
	
		cutSceneRunaway.gameObject.SetActiveRecursively(true);
		
		if( isReleaseFish == false )
		{
			SoundManager.GetInstance().Play("fish_fail", false, false, false);
		}
		
		cutSceneRunaway.Run(isReleaseFish, item, count);
	}
	
	public void _DebugLandingNormalPlay()
	{
		landingCamera.gameObject.SetActiveRecursively(true);
	}
	public void _DebugLandingNormalHide()
	{
		landingCamera.gameObject.SetActiveRecursively(false);
	}
	public void _DebugLandingBigPlay()
	{
		landingCameraBigFish.gameObject.SetActiveRecursively(true);
	}
	public void _DebugLandingBigHide()
	{
		landingCameraBigFish.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Debug helpers that show or hide the landing and runaway cameras and cut scenes directly.
	/// </summary>
	public void _DebugRunawayPlay()
	{
		cutSceneRunaway.gameObject.SetActiveRecursively(true);
		cutSceneRunaway._DebugRun();
	}
	public void _DebugRunawayHide()
	{
		cutSceneRunaway.gameObject.SetActiveRecursively(false);
		runawayCamera.gameObject.SetActiveRecursively(false);
		mainCamera.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Starts the fishery background loop.
	/// </summary>
	public void PlayFisheryBGM()
	{
		SoundManager.GetInstance().Play("fish_casting_bg", true, true, true);
	}
	
	public void StopFisheryBGM()
	{
		SoundManager.GetInstance().Stop( "fish_casting_bg" );
	}
	
	/// <summary>
	/// Stops the general background music and, when the fishery has its own music, that music as
	/// well.
	/// </summary>
	public void StopBGM()
	{
		SoundManager.GetInstance().StopBGM();
		
		if( FisheryManager.GetInstance().IsExistFisheryBGM() )
		{
			FisheryManager.GetInstance().StopFisheryBGM();
		}
	}
	
	/// <summary>
	/// Returns the named stat from GameGlobal.me, or from the m_cachedUserInfo snapshot while retry
	/// fighting, truncated to int. A type not listed here returns 0.
	/// </summary>
	public int GetNetUserSpec(NetUserSpecType type)
	{
		int ret = 0;
		switch(type)
		{
			case NetUserSpecType.ChiMyeongTa:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specChiMyeongTa;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specChiMyeongTa;
				}
				break;
			case NetUserSpecType.ChiMyeongTaRate:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specChiMyeongTaRate;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specChiMyeongTaRate;
				}
				break;
			case NetUserSpecType.ChiMyeongTaYul:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specChiMyeongTaYul;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specChiMyeongTaYul;
				}
				break;
			case NetUserSpecType.DaeMulRyeok:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specDaeMulRyeok;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specDaeMulRyeok;
				}
				break;
			case NetUserSpecType.GongGyeokRyeok:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specGongGyeokRyeok;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specGongGyeokRyeok;
				}
				break;
			case NetUserSpecType.GongKyeokRyeokRate:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specGongKyeokRyeokRate;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specGongKyeokRyeokRate;
				}
				break;
			case NetUserSpecType.HaengUnRyeok:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specHaengUnRyeok;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specHaengUnRyeok;
				}
				break;
			case NetUserSpecType.HeartAppearRate:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specHeartAppearRate;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specHeartAppearRate;
				}
				break;
			case NetUserSpecType.HoePi:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specHoePi;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specHoePi;
				}
				break;
			case NetUserSpecType.MachJamsu:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specMachJamsu;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specMachJamsu;
				}
				break;
			case NetUserSpecType.MachRareDo:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specMachRareDo;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specMachRareDo;
				}
				break;
			case NetUserSpecType.MachSpeed:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specMachSpeed;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specMachSpeed;
				}
				break;
			case NetUserSpecType.PoisonChance:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specPoisonChance;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specPoisonChance;
				}
				break;
			case NetUserSpecType.PoisonDamage:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specPoisonDamage;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specPoisonDamage;
				}
				break;
			case NetUserSpecType.StunChance:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specStunChance;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specStunChance;
				}
				break;
			case NetUserSpecType.TimeUp:
				if (!m_isRetryFighting)
				{
					ret = (int)GameGlobal.me.m_specTimeUp;
				}
				else
				{
					ret = (int)m_cachedUserInfo.m_specTimeUp;
				}
				break;
		}
		
		return ret;
	}
}
