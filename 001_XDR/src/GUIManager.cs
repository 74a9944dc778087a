/*
 * Drives the in-fishery HUD for a Unity fishing game. While the GUI is in the ready state, touch
 * input spins the player model, tilts the camera, or taps the player. SetState is the central
 * switch: each fishing phase (casting, hooking, fighting, cut scenes, landing) shows or hides the
 * HUD packs, popups and tutorial hints it needs. Hidden packs are pushed to z -3000 and
 * deactivated, and their last local positions are cached so they can be restored later. After a
 * landing, flags that outside code sets on this object are turned into popups one at a time in a
 * fixed priority order. OnInputEx routes every button press by GameObject name to the store, bag,
 * keepnet, retry and scene-exit handlers, and those handlers share state such as
 * GameState.m_bCurtain, the touch-enable flag and the competition data.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

//-------------------------------------------------------------------------------------------------
//	GUI관,
//-------------------------------------------------------------------------------------------------
public class GUIManager : MonoBehaviourEx
{
	public GameObject m_GUI = null;
	/// <summary>
	/// Camera passed to every pack and popup created here; it is switched off while the keepnet
	/// view is open and switched back on by HideKeepnet.
	/// </summary>
	public Camera m_GUICamera = null;

	//-------------------------------------------------------------------------------------------------
	// member

	private static GUIManager _inst = null;
	/// <summary>
	/// Lazily finds the scene object named "GUIManager" and caches its component; returns null
	/// while no such object or component exists, and tries the lookup again on the next call.
	/// </summary>
	public static GUIManager GetInstance()
	{
		if(_inst == null)
		{
			GameObject obj = GameObject.Find("GUIManager");
			if((null != obj))
				_inst = obj.GetComponent<GUIManager>();
		}
		return _inst;
	}
	
	/// <summary>
	/// Starts at eNone so the first SetState(eReady) from Init counts as a change and runs the
	/// reset block that hides the play, gauge and target UI.
	/// </summary>
	public eGUIState currentState = eGUIState.eNone;

	//-------------------------------------------------------------------------------------------------
	// unity

	private void Start()
	{
		// Init runs from Start, so the camera baseline and the debug button handlers are set up
		// before the first Update.
		Init();
	}
	
	// character control
	private Vector3 cashedCameraAngle = new Vector3(0f,0f,0f);
	/// <summary>
	/// Captured together with cashedCameraAngle in Init; RestoreCamera writes both back after cut
	/// scenes that move the camera.
	/// </summary>
	private Vector3 cashedCameraPosition = new Vector3(0f,0f,0f);
	
	/// <summary>
	/// Scales the horizontal touch delta per second; see the worked example in Update.
	/// </summary>
	public float characterRotateSpeed = 0.05f;
	/// <summary>
	/// True while a finger is down in the ready state; PlayerTouch ignores single taps that arrive
	/// during a drag.
	/// </summary>
	public bool isDrag = true;
	
	/// <summary>
	/// Last frame's touch delta, kept so that lifting the finger can give the player model an
	/// inertial spin.
	/// </summary>
	private Vector2 prevTouch = new Vector2( 0 , 0 );
	/// <summary>
	/// Release inertia is clamped to [minTouchDecel, maxTouchDecel] and only applies when the
	/// truncated horizontal delta exceeds minAmountForTouchDecel.
	/// </summary>
	private float minTouchDecel = -20;
	private float maxTouchDecel = 20;
	private float minAmountForTouchDecel = 5;
	
	// GUI
	private CElapse m_timerShowHitEffect= new CElapse();

	// initialize
	public TargetUI m_targetUI = null;
	public GaugeUI m_gaugeUI = null;
	public bool isApplyAccelator = false;

	/// <summary>
	/// Owns the casting, hooking and hit buttons and the guide overlays; SetState returns early
	/// when it is unassigned.
	/// </summary>
	public PlayUI m_playUI = null;
	
	// button
	public TriggerButton cameraRightForDebug = null;
	public TriggerButton cameraLeftForDebug = null;
	/// <summary>
	/// When true, Init wires the debug rotate buttons to turn the player by
	/// rotateCameraSpeedForDeug per press.
	/// </summary>
	public bool isApplyCameraRotationButton = false;
	
	/// <summary>
	/// Limits on the accumulated vertical camera tilt in degrees, measured from the pose captured
	/// in Init; currCameraVerticalAngle holds the running total.
	/// </summary>
	public float cameraAngleMin = -7f;
	public float cameraAngleMax = 3f;
	private float currCameraVerticalAngle = 0 ;
	public float rotateCameraSpeedForDeug = 1f;
	
	// casting
	private bool isRotateCharAfterTouch = false;
	/// <summary>
	/// Makes sure one casting request goes to the server per ready cycle; SetState(eReady) clears
	/// it.
	/// </summary>
	public bool isCastingSend = false;
	/// <summary>
	/// False until the first casting press starts the gauge; the second press commits the cast.
	/// StopCastingGauge and CastingFailed reset it.
	/// </summary>
	private bool isCastingGaugeStart = false;
	
	// bloody
	protected bool m_bloodyPlaying = false;
	protected Texture2D m_bloodyTex = null;
	protected System.Collections.Hashtable m_bloodyHash = null;
	
	// fish tension
	private bool m_isFishLifeRefill = false;
	/// <summary>
	/// Refill duration and time accumulated so far, driven by PumpingEffectStart and
	/// PumpingEffectUpdate.
	/// </summary>
	private float m_timeLifeRefill = 0f;
	private float m_timeAccum = 0f;
	
	// level up
	public bool isLevelUp = false;
	/// <summary>
	/// The landing flags below are set by other code when a landing result arrives;
	/// ShowLandingResultPopup consumes them one per call.
	/// </summary>
	public bool isQuestComplete = false;
	public bool isNewFisheryOpen = false;
	public bool isFishTankFull = false;
	public bool isItemLanding = false;
	public bool isCompetitionFinished = false;
	public bool isCompetitionFinishedLanding = false;
	public bool isCollectAllFish = false;
	public bool isItemLandingInvenFull = false;
	public bool isEventFish = false;
	public bool isEventItem = false;
	public bool isSpecialHoExpired = false;
	public CYLERIX_FISHING_QuestCompleteToC questComplete = null;

	/// <summary>
	/// Last landing message from the server. It must be stored before SetState(eLandingResult), and
	/// the touch and OK handlers read it again afterwards.
	/// </summary>
	[HideInInspector]
	public CYLERIX_FISHING_GAME_LandingToC cashedLandingMsg = null;
		
	/// <summary>
	/// Records which overlay (store or bag) is open so that "PTM Button Close" knows which one to
	/// tear down.
	/// </summary>
	private TOPMENU m_TopMeunStatus = TOPMENU.Ready;
	
	/// <summary>
	/// Item id currently previewed on the player; 0 means nothing is previewed and PreviewItemOff
	/// does nothing.
	/// </summary>
	private long cashedEquipItemID = 0;
	private long cashedPreviewItemID = 0;

	/// <summary>
	/// Top-menu overlay modes; Ready means neither the store nor the bag is open.
	/// </summary>
	private enum TOPMENU
	{
		Ready,
		Store,
		MyBag
	}
	
	// Competition
	private bool isAlreadyShowCompetitionEnterFishery = false;
	/// <summary>
	/// Lazily instantiated from a prefab by ShowCompetitionParticle and then only toggled, not
	/// destroyed here.
	/// </summary>
	private GameObject competitionParticle = null;
	
	/// <summary>
	/// Collection type passed to PopupCollectAllFish when the collect-all popup is shown.
	/// </summary>
	[NonSerialized]
	public int collectionType = 0;
	
	/// <summary>
	/// Set by SetFishCupRankingInfoType; once true, every SetState(eReady) refreshes the
	/// competition info on the rank pack.
	/// </summary>
	private bool m_isRecvRankingInfo = false;
	
	// warn popup
	private bool isShowInvenFullWarn = false;
	
	// tutorial
	public SimpleSprite leftArrow = null;
	public SimpleSprite rightArrow = null;
	public SimpleSprite upArrow = null;
	private bool isMoveLeft = false;
	private bool isMoveRight = false;
	/// <summary>
	/// When true, Init stops after the debug and previous-scene setup and skips the UI and
	/// GameManager initialisation.
	/// </summary>
	private bool isInitialize = false;
		
	// tutorial button
	private bool bTutorialButtonExpired = false;
	
	SecInt m_secInt = null;
	
	// for check
	public bool m_bCheckMainQuest = false;
	
	// for packquest
	private bool m_bShowTutorial = false;
	
	// service pause
	public bool m_isServicePause = false;

	// keepnet
	private bool m_isExistKeepnet = false;
	
	
	// popup quest complete 
	private eGUIPopupState m_popupState = eGUIPopupState.eNone;
	private int randseed, randseedIdx;
	
	// 이벤트 물고기 연결시 출력 딜레이문제...
	private float m_fShowSubQuestTime = 0.0f;
	/// <summary>
	/// True only while OnFishing runs, so the first quest-complete popup it triggers receives the
	/// pack-quest request flag.
	/// </summary>
	private bool m_bPressFishing = false; 
	public bool m_cashedNiceCasting = false;
	
	// catch count
	private int m_cachedFishCount = 0;
	/// <summary>
	/// Caught and total collectable species at the current fishery point, computed by
	/// SetCatchedNumber.
	/// </summary>
	private int m_totalFishCount = 0;
	
	// Pack ShallBeClosedByEnterFishery
	private Vector3 cachedPositionTopMenu = Vector3.zero;
	/// <summary>
	/// Local positions the packs had while visible. Hiding moves a pack to z -3000, and showing it
	/// again restores these values.
	/// </summary>
	private Vector3 cachedPositionPackSlotFighting = Vector3.zero;
	private Vector3 cachedPositionPackLevel = Vector3.zero;
	private Vector3 cachedPositionPackRank = Vector3.zero;
	private Vector3 cachedPositionPackMoney = Vector3.zero;
	private Vector3 cachedPositionPackQuest = Vector3.zero;
	private Vector3 cachedPositionPackGaget = Vector3.zero;
	
	/// <summary>
	/// Text shown by ShowServicePause whenever m_isServicePause is set and the landing UI would
	/// otherwise surface its buttons.
	/// </summary>
	public string m_servicePauseMessage = string.Empty;
	
	private System.Random rand = new System.Random();
	/// <summary>
	/// Maximum number of times the hit-button and hit-balloon tutorial guides are shown, counted
	/// through PlayerPrefs.
	/// </summary>
	private int m_countHookingBolloonTutorial = 3;
	private int m_countHitBolloonTutorial = 3;
	/// <summary>
	/// While true, the next eReady in a non-competition fishery recomputes the catch count;
	/// SetCatchedNumber clears it after one refresh.
	/// </summary>
	public bool m_isRefreshCatchCount = true;
	
	static Action os = null;
	// bloody alert
	private SimpleSprite _bloodySprite = null;
	/// <summary>
	/// Running ping-pong fade on _bloodySprite; it is cleared by the completion callback once
	/// bloody play stops.
	/// </summary>
	private FadeSprite _bloodyAlert = null;

	//-------------------------------------------------------------------------------------------------
	// basic

	public void Init()
	{
		// Debug runs force fishery point 0 and load debug master data before anything reads them.
		if(Global.Debugging)
		{	
			GameState.m_selectedFisheryPoint 	= 0;

			RegionData._DebugSetMaster();
		}
		// Set before the isInitialize guard, so it is written even when initialisation is skipped.
		GameState.m_strPreviousScene = "LoadFisheryScene";

		

		if(isInitialize == true) return;
				
		if(m_targetUI)
			m_targetUI.Init();
		if(m_targetUI)
			m_targetUI.Show(false);

		if(m_gaugeUI)
			m_gaugeUI.Init();
		if(m_gaugeUI)
			m_gaugeUI.ShowGauge(false,false);
		
		ShowFishCupInfo(false);
		
		// GameManager is initialised after the target and gauge UI, because SetState(eReady) below
		// calls into both.
		GameManager.GetInstance().Init();
		
		if( isApplyCameraRotationButton == true)
		{
			if(cameraRightForDebug!=null)
				cameraRightForDebug.m_EventHandler += CameraTurnRightCallback;
			if(cameraLeftForDebug!=null)
				cameraLeftForDebug.m_EventHandler += CameraTurnLeftCallback;

		}		

		// Bloody
		BloodyReady();
		
		// Baseline camera pose; RestoreCamera returns to it, and the vertical tilt limits are
		// measured from it.
		cashedCameraAngle = GameManager.GetInstance().mainCamera.transform.localEulerAngles;
		cashedCameraPosition =  GameManager.GetInstance().mainCamera.transform.localPosition;
		
		// tutorial		
		if(TutorialManager.IsTouching( TUTORIAL_TOUCH_POINT.GAMEPLAY_AWAKE))
			m_bShowTutorial = true;
		else
			m_bShowTutorial = false;
		
		// GUI state
		SetState( eGUIState.eReady);
		
		// The casting button stays hidden for half a second after Init and is then revealed by
		// ShowCastingButton.
		if(m_playUI)
			m_playUI.CastingShow( false);

		StartCoroutine( ShowCastingButton() );
	}
	
	/// <summary>
	/// Shows the casting button 0.5 s after it starts; nothing happens if m_playUI is missing by
	/// then.
	/// </summary>
	private IEnumerator ShowCastingButton()
	{
		yield return new WaitForSeconds( 0.5f );
		
		if(m_playUI)
			m_playUI.CastingShow( true);
		
		yield return null;
	}

	/// <summary>
	/// Touch handling only runs in the ready state of gameplay mode. A held touch rotates the model
	/// or camera, and the first frame after release applies clamped inertia.
	/// </summary>
	private void Update()
	{
		if(Global.isUpdateDisable == true)
			return;
		
		if( GameManager.GetInstance().isGamePlayMode == false)
			return;

		if(currentState == eGUIState.eReady)
		{
			m_timerShowHitEffect.Stop();
			if (Input.touchCount > 0)
			{
				if( IsEnableTouch() == false)
					return;
				
				// Only the first touch is read, and any running inertial spin is stopped while the
				// finger is down.
				Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
				if( GameManager.GetInstance().GetPlayer() != null)
					GameManager.GetInstance().GetPlayer().DecelerationStop();
				
				// Re-arms the release inertia, and stores this frame's delta for it.
				isRotateCharAfterTouch = false;
				prevTouch = deltaPos;
				
				// A touch whose ray hits any collider is consumed by PlayerTouch and does not
				// rotate anything.
				if(PlayerTouch())
					return;
				
				// Example: deltaPos.x = 10, speed 0.05 and a frame of 0.016 s give a rotation of
				// -0.008; the sign makes a rightward drag turn the model the other way.
				float rotationAmount 	= - deltaPos.x * this.characterRotateSpeed * Time.deltaTime;
				// Both deltas are truncated to int before comparing, so equal or sub-pixel deltas
				// count as horizontal.
				if(Mathf.Abs((int)deltaPos.x)>=Mathf.Abs((int)deltaPos.y))
				{
					if( GameManager.GetInstance().GetPlayer() != null)
						GameManager.GetInstance().GetPlayer().RotateModel(rotationAmount);
				}
				else
					this.CameraRotateVertical( deltaPos.y * 0.05f);
				
				isDrag = true;
			}
			else
			{
				isDrag = false;
				
				// Runs once per release: isRotateCharAfterTouch blocks later idle frames.
				if( isRotateCharAfterTouch == false )
				{
					isRotateCharAfterTouch = true;					
					// Example: prevTouch.x = 35 passes the threshold of 5, is clamped to 20, and
					// becomes -0.02 after the -0.001 scale. Deltas of magnitude 5 or less give no
					// spin.
					if(Mathf.Abs((int)this.prevTouch.x)>this.minAmountForTouchDecel)
					{
					
						float accelator = prevTouch.x;
						if(accelator<this.minTouchDecel)
							accelator = this.minTouchDecel;
						else if(accelator>this.maxTouchDecel)
							accelator = this.maxTouchDecel;
						accelator*=-0.001f;
						if( GameManager.GetInstance().GetPlayer() != null)
							GameManager.GetInstance().GetPlayer().DecelerationModel(accelator);
					}

				}
				
			}
		}
	}



	/// <summary>
	/// Drops the references to the arrow sprites and debug buttons; it destroys nothing.
	/// </summary>
	public void Release()
	{
		leftArrow = null;
		rightArrow = null;
		upArrow = null;
		cameraLeftForDebug=null;
		cameraRightForDebug=null;
	}

	

	/// <summary>
	/// Rejects a whole step that would leave [cameraAngleMin, cameraAngleMax) instead of clamping
	/// it. Example: at 2.5 a step of 1 would reach 3.5, which is at least 3, so nothing moves. Only
	/// accepted steps are added to currCameraVerticalAngle.
	/// </summary>
	private void CameraRotateVertical(float amount){
		// limitation
		if(this.currCameraVerticalAngle+amount<this.cameraAngleMin || this.currCameraVerticalAngle+amount>=this.cameraAngleMax)
			return;
		// The tilt is applied as a relative pitch rotation on the main camera.
		if(GameManager.GetInstance()!=null)
			GameManager.GetInstance().mainCamera.transform.Rotate(new Vector3(amount,0,0));
		this.currCameraVerticalAngle+=amount;
	}

	/// <summary>
	/// Reveals the arrow matching the pressed key, and only when Global.DebugGUI is on; PumpingEnd
	/// hides all three again.
	/// </summary>
	public void PumpingStart( KeyCode code)
	{
		if(Global.DebugGUI)
		{
			switch(code)
			{
				case KeyCode.LeftArrow:
					if(leftArrow != null) leftArrow.Hide(false);
					break;
				case KeyCode.RightArrow:
					if(rightArrow != null) rightArrow.Hide(false);
					break;
				case KeyCode.UpArrow:
					if(upArrow != null) upArrow.Hide(false);
					break;
			}
		}
	}

	public void PumpingEnd()
	{
		// back
		if(leftArrow != null) leftArrow.Hide(true);
		if(rightArrow != null) rightArrow.Hide(true);
		if(upArrow != null) upArrow.Hide(true);
	}
	
	/// <summary>
	/// Switches the HUD for a fishing phase. Returns without recording the state when the play or
	/// gauge UI is missing. When the state actually changes, the common widgets are hidden first
	/// and the target UI is reset; the case body below runs even when the state is unchanged.
	/// </summary>
	public void SetState( eGUIState state)
	{
		if(m_playUI == null || m_gaugeUI == null) return;
		
		if(currentState != state)
		{
			m_playUI.Show(false);
			m_gaugeUI.ShowGauge(false,false);

			// m_targetUI is used here without a null check, so it must be assigned whenever the
			// state changes.
			m_targetUI.SetReady();
			m_targetUI.Show(false);
			
			ShowFishCupInfo(false);
		}

		currentState = state;
		switch(state)
		{
		// Ready: re-enables the aquarium update, restores pets and all HUD packs, refreshes
		// competition or weather info, re-arms casting, and replays any pending expiry,
		// service-pause or competition-finished notices.
		case eGUIState.eReady:
			if(AquariumManager.GetInstance()) AquariumManager.GetInstance().m_isEnableUpdate = true;

			this.PetReady();
			
			// Competition fisheries ask the server for the contest state on every return to ready.
			if( GameState.m_nCompetitionType != 0)
				GameManager.GetInstance().SendToServer_CheckContestState();

			ShowNotice( true );
			HideLandingGUI();
			PumpingEnd();
			
			ShowCameraRotateButton(true);
			if( GameState.m_nCompetitionType != 0)
			{
				ShowFishCupInfo(true);				
			}
				
			if( m_isRecvRankingInfo == true)
			{
				ShowFishCupInfo(true);
			}			
			
			// Allows the next CastingStart to send a request.
			isCastingSend = false;
			
			ShowRank( true );
			
			ShowTopMenu( true );
			ShowSlotFighting( true );
			ShowLevel( true );
			ShowMoneyPack( true );
			ShowQuest( true );
			ShowGadget( true );
			
			// When the slot pack shows a warning, its current position is re-cached before it is
			// shown, so later hides and shows keep it where it is.
			if( PackSlotFighting.IsExist() == true &&
				PackSlotFighting.instance.CheckSlotWarning() )
			{
				cachedPositionPackSlotFighting = PackSlotFighting.instance.gameObject.transform.localPosition;
				ShowSlotFighting(true);
			}
			
			// Weather and environment are shown only outside competitions; hook success hides them
			// again.
			if( GameState.m_nCompetitionType == 0)
			{
				EnvironmentManager.GetInstance().Show( true );
				EnvironmentManager.GetInstance().UpdateWeather();
			}
			
			GameManager.GetInstance().offsetCamera.SetReadyPosition();
			GameManager.GetInstance().CheckWarnReady();
			
			ShowTutorialCastingButton(true);
			TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY);
			StopCastingGauge();		
			
			m_playUI.CastingShow(true);
			m_playUI.CastingEnable( true);
			
			// An expiry that arrived outside the ready state is replayed here, because
			// SpecialHoExpied sets its flag before checking the state.
			if(isSpecialHoExpired)
				SpecialHoExpied();
			
			if( m_isServicePause )
			{
				ShowServicePause(m_servicePauseMessage);				
			}							
			
			// The competition welcome popup is shown once per manager; the finished notice is
			// repeated on every ready while isCompetitionFinished stays set.
			if ( GameState.m_nCompetitionType != 0)
			{
				if( isAlreadyShowCompetitionEnterFishery == false)
				{
					ShowCompetitionEnterFishery();
					isAlreadyShowCompetitionEnterFishery = true;
				}				
				ShowCompetitionParticle(true);
				
				if( isCompetitionFinished == true)
					ShowCompetitionFinished();
					
			}
			else
			{
				// Outside competitions the catch counter is refreshed, subject to
				// m_isRefreshCatchCount.
				SetCatchedNumber();
			}
			
			break;
		// Casting begins: the aquarium update stops and all HUD packs are hidden so the cast has a
		// clear screen.
		case eGUIState.eCastingBegin:
			AquariumManager.GetInstance().m_isEnableUpdate = false;
			m_playUI.HookingShow( true);

			ShowTopMenu(false);
			ShowSlotFighting( false);
			ShowLevel(false);
			ShowMoneyPack(false);
			ShowRank( false );
			ShowQuest(false);
			ShowGadget( false );
			break;
		case eGUIState.eCasting:
			m_playUI.StopCastingGauge();
			
			m_playUI.HookingShow( true);
			// OnButtonHooking disables the hooking button, so it is set back to normal for each
			// new cast.
			m_playUI.m_buttonHooking.SetControlState( UIButton.CONTROL_STATE.NORMAL);
			ShowTutorialHookingGuide(true);			

			ShowTopMenu(false);
			ShowSlotFighting( false);
			ShowLevel(false);
			ShowMoneyPack(false);
			ShowRank( false );
			ShowQuest(false);
			ShowGadget( false );
			
			break;
		case eGUIState.eHook:
			ShowCameraRotateButton(false);
			m_playUI.HookingShow( true);
			m_playUI.ShowHookingTimmingEffect( false );
			break;
		// Hook success hides the pets and HUD, sets the fight camera pose, and starts
		// ShowHitEffect, which moves the fight system into fighting after the effect.
		case eGUIState.eHookingSuccess:
			
			// stop pet idle action
			if( GameManager.GetInstance().GetPlayer().m_pet != null )
				GameManager.GetInstance().GetPlayer().m_pet.gameObject.SetActiveRecursively( false );
			
			ShowTutorialHookingGuide(false);
			
			EnvironmentManager.GetInstance().Show(false);

			ShowTopMenu(false);
			ShowSlotFighting( false);
			ShowLevel(false);
			ShowMoneyPack(false);
			ShowRank( false );
			ShowCompetitionParticle(false);
			ShowQuest(false);
			ShowGadget( false );
			
			SetCameraAngleFight();
			
			StartCoroutine( ShowHitEffect() );
			m_playUI.ShowHookingTimmingEffect( false );
			break;
		case eGUIState.eHookingFail:
			GameManager.GetInstance().offsetCamera.StopHookingPosition();
			
			ShowTutorialHookingGuide(false);

			ShowTopMenu(false);
			ShowSlotFighting( false);
			ShowLevel(false);
			ShowMoneyPack(false);
			ShowRank( false );
			ShowQuest(false);
			ShowGadget( false );
			
			// A missed hook opens the fail popup modally on the GUI camera.
			PopupPlay.GetInstance().ShowModal(m_GUICamera, this, null, PopupPlay.TYPE.FAIL );
			m_playUI.ShowHookingTimmingEffect( false );
			break;
		case eGUIState.eFighting:

			// The gauge layout depends on whether the fighting fish is big; the target marker
			// starts moving to the right.
			Fish fish = FightingSystemManager.GetInstance().GetFightingFish();
			
			m_gaugeUI.ShowGauge( true, fish.m_big );
			m_gaugeUI.SetReady();
			
			m_playUI.Hit_Show(true);
			PumpingEffectReset();
			
			m_targetUI.Show(true);
			
			m_targetUI.StartMove( MoveSide.eRight );
			
			m_playUI.ShowHookingTimmingEffect( false );			
			ShowTutorialHitBalloonGuide(true);
			
			// Disables the level-up effect that the landing popup may enable later.
			GameGlobal.PSLU_Disable();
			
			break;
		// Retry state shows the casting button but keeps it disabled.
		case eGUIState.eFightingRetry:
			ShowNotice(false);
			
			ShowTopMenu(false);
			ShowSlotFighting( false);
			ShowLevel(false);
			ShowMoneyPack(false);
			ShowRank( false );
			ShowQuest(false);
			ShowGadget( false );
			
			m_playUI.CastingShow(true);
			m_playUI.m_buttonCasting.SetControlState( UIButton.CONTROL_STATE.DISABLED);
			
			break;
		// Runaway cut scene: hides tutorials and arrows, puts the camera back to its baseline, and
		// creates the runaway pack once.
		case eGUIState.eCutSceneRunaway:
			ShowTutorialFightingHitButton(false);
			ShowTutorialHitBalloonGuide(false);
			
			// 그냥 혹시 모르니...
			GameManager.GetInstance().m_isRetryFighting = false;
			
			ShowTutorialHookingGuide(false);	
			ShowTutorialFightingHitButton(false);
			m_playUI.ShowHookingTimmingEffect( false );
			
			GameManager.GetInstance().ShowZoomInCamera(false);
				
			HidePumpingBtn();			
			RestoreCamera();
			m_playUI.ShowRunaway(true);
			
			if( PackRunaway.IsExist() == false )
			{
				Fish dieFish = FishManager.GetInstance().GetFightingFishSpec();
				PackRunaway.Create( this.transform, m_GUICamera, this, dieFish.m_fishTypeMaster.strFishName, dieFish.m_size, dieFish.m_nSizeGrade, (int)dieFish.m_fishTypeMaster.nRareRatio );
				// The OK button is shown unless a retry is possible. Example: a retry-type fish
				// with 2 retries left hides OK; with 0 left, OK is shown.
				PackRunaway.instance.ShowOK( !(GameManager.GetInstance().m_isRetryFishType && 0 < GameManager.GetInstance().m_nRemainRetryCount));
			}
			
			m_playUI.ShowHookingTimmingEffect( false );
			break;
		case eGUIState.eCutScene:
			GameManager.GetInstance().offsetCamera.StopHookingPosition();
				
			ShowTutorialFightingHitButton(false);
			ShowTutorialHitBalloonGuide(false);
			
			// 그냥 혹시 모르니...
			GameManager.GetInstance().m_isRetryFighting = false;
			
			ShowTutorialHookingGuide(false);	
			ShowTutorialFightingHitButton(false);
			
			GameManager.GetInstance().ShowZoomInCamera(false);
			
			HidePumpingBtn();
			RestoreCamera();			
			m_playUI.ShowHookingTimmingEffect( false );
			break;
		// Landing result: shows the landing GUI built from cashedLandingMsg (or the default
		// landing when it is null) and vibrates the device.
		case eGUIState.eLandingResult:
			ShowTutorialFightingHitButton(false);
			ShowQuest(false);
			ShowGadget( false );
			
			HidePumpingBtn();			
			ShowLandingGUI(cashedLandingMsg);		
			CUtility.Vibrate();
			break;
		// After the failed-landing cut scene, the runaway pack is removed, quest requests or
		// completions are shown, and the game returns to ready.
		case eGUIState.eLandigFailCutSceneEnd:
			
			
			if(PackRunaway.IsExist())
			{
				PackRunaway.Destroy();
				
				// A main-quest request is made only when no quest completion and no sub-quest are
				// pending, since those popups are shown right after.
				if( questComplete == null && GameState.subQuest == null )
				{
					CheckMainQuestRequest();
				}
					
				ShowQuestComplete();
				ShowSubQuestStart();
			}
			
			GameManager.GetInstance().DoReady();
			break;
		// Item-equip mode hides the play buttons only.
		case eGUIState.eItemEquip:
			m_playUI.Show(false);
			break;
		}
	}
	
	

	public eGUIState GetState()
	{
		return currentState;
	}

	// camera
	public void ShowCameraRotateButton(bool isShow)
	{
	}

	/// <summary>
	/// Debug button handler: turns the player by rotateCameraSpeedForDeug; GameManager must already
	/// have a player.
	/// </summary>
	public void CameraTurnRightCallback()
	{
		GameManager.GetInstance().GetPlayer().RotateModel( rotateCameraSpeedForDeug );
	}
	
	public void CameraTurnLeftCallback()
	{
		GameManager.GetInstance().GetPlayer().RotateModel( -rotateCameraSpeedForDeug );
	}

	//--------------------------------------------------------------
	// GUI																
	//--------------------------------------------------------------
	public void SetDistance(float distance)
	{
	}

	/// <summary>
	/// Empty; calls have no effect.
	/// </summary>
	public void SetTensionBar(float rate)
	{
	}

	public void FightingLimitTimeWarningPlay()
	{
	}
	
	public void FightingLimitTimeStop()
	{
	}
	
	// bloody
	public void BloodyReady()
	{
		// Clears the flag so the next BloodyPlay starts a fresh alert.
		m_bloodyPlaying = false;
	}
	
	/// <summary>
	/// Starts the red screen pulse once; further calls are ignored until BloodyStop or BloodyReady
	/// clears the flag.
	/// </summary>
	public void BloodyPlay()
	{
		if(!m_bloodyPlaying)
		{
			StartCoroutine( _StartBloodyAlert() );
			m_bloodyPlaying = true;
		}
	}
	
	/// <summary>
	/// Stops the running fade; the completion callback then finds the flag cleared and hides the
	/// sprite.
	/// </summary>
	public void BloodyStop()
	{
		if(m_bloodyPlaying)
		{
			m_bloodyPlaying = false;
			if(_bloodyAlert != null) _bloodyAlert.Stop();
		}
	}
	
	/// <summary>
	/// Creates the full-screen red sprite the first time, spreading the work over two frames, then
	/// starts a ping-pong alpha fade from 0 to 0.16 on it.
	/// </summary>
	private IEnumerator _StartBloodyAlert()
	{	
		if(_bloodyAlert != null) _bloodyAlert.Stop();
		
		if(_bloodySprite == null)
		{
			GameObject go = new GameObject("BloodyAlert");
			_bloodySprite = go.AddComponent<SimpleSprite>();
			
			yield return null;
			
			_bloodySprite.renderer.sharedMaterial = new Material( Shader.Find( "Custom/Vertex Alpha Only CG" ) );
			
			yield return null;
			
			_bloodySprite.SetSize(1024f, 1024f);
		}
		
		_bloodySprite.SetColor(new Color(1f, 0f, 0f, 0f));

		Color begin = new Color(1f, 0f, 0f, 0f);
		Color end = new Color(1f, 0f, 0f, 0.16f);
		float duration = -0.36f;
		EZAnimation.CompletionDelegate pingpong = null;
		// Runs when a fade pass completes. Once bloody play has stopped it drops the alert and
		// hides the sprite; otherwise it leaves the ping-pong running.
		pingpong = delegate(EZAnimation animation) {
			if(!m_bloodyPlaying)
			{
				_bloodyAlert = null;
				_bloodySprite.gameObject.active = false;
			}
		};
		_bloodySprite.gameObject.active = true;
		// The returned animation is stored so BloodyStop and a restart can stop it.
		_bloodyAlert = FadeSprite.Do(_bloodySprite, EZAnimation.ANIM_MODE.By, begin, end, EZAnimation.linear, duration,0f, null, pingpong);
		_bloodyAlert.pingPong = true;
	}
	

	// button event
	private void OnButtonHooking()
	{
		// Both tutorial touch points are reported before the hook is processed.
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_WAIT, TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING );
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_HOOKING);

		SoundManager.GetInstance().Play("fish_button",false,false,false);
		
		GameManager.GetInstance().DoHooking();
		// Disabled after one press so the same cast cannot be hooked twice; SetState(eCasting)
		// enables it again.
		m_playUI.m_buttonHooking.SetControlState( UIButton.CONTROL_STATE.DISABLED);
	}

	/// <summary>
	/// Two-press casting: the first accepted press starts the gauge, the second moves to
	/// eCastingBegin and commits the gauge. Presses on a disabled button or while casting is not
	/// allowed do nothing.
	/// </summary>
	private void OnButtonCasting()
	{
		if( m_playUI.m_buttonCasting.controlState == UIButton.CONTROL_STATE.DISABLED)
			return;
		
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1_WAIT, TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1 );
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2_WAIT, TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2 );				
		
		ShowNotice(false);
		
		// hide warning
		if( PackSlotFighting.IsExist() )
			PackSlotFighting.instance.WarningOnOff(ITEM_SLOT.PASTEBAIT, false);
		
		ShowTutorialCastingButton(false);

		// Debug builds skip the casting permission check.
		if(Global.Debugging)
		{
			// for stop check
		} 
		else if( GameManager.GetInstance().IsEnableCasting() == false)
			return;
		
		if( isCastingGaugeStart == false)
		{
			m_playUI.CastingGaugeStart();
			isCastingGaugeStart = true;
			
			return;
		}

		SetState( eGUIState.eCastingBegin );

		m_playUI.CastingGaugePress();	

		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING);

	}
	
	public bool IsStartCasting()
	{
		return isCastingGaugeStart;
	}
	
	/// <summary>
	/// Stores whether the cast was rated nice. When connected, it sends a single casting request
	/// per ready cycle and flags the tutorial request when the second casting tutorial point is
	/// active. When not connected, it casts a debug dummy fish at a fixed range.
	/// </summary>
	public void CastingStart( bool isNice )
	{
		m_cashedNiceCasting = isNice;
		
		if( NetFish.instance.IsConnected() == true)
		{
			
			if( isCastingSend == false)
			{
				isCastingSend = true;
				
				GameManager manager = GameManager.GetInstance();
				manager.m_netGameInfo.isSendCasting = true;
				
				bool requestTutorial = false;
				
				if( TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2))
					requestTutorial = true;
					
				NetFish.instance.Send_GAME_Casting( isNice, requestTutorial );
			}
		}
		else
		{
			// PC 테스트 물고기
			Fish fish = Fish._DebugGetDummy();
			float castingRange = 27f;
			GameManager.GetInstance().DoCasting( fish, castingRange);
		}
	}

	/// <summary>
	/// Resets the gauge flag so the next casting press restarts the gauge, and brings back the
	/// notice.
	/// </summary>
	public void CastingFailed()
	{
		isCastingGaugeStart = false;
		
		ShowNotice(true);
	}
	
	/// <summary>
	/// Reports the attack tutorial points, then lets the target UI judge whether the press hit the
	/// target.
	/// </summary>
	private void OnButtonHit()
	{
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_WAIT, TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_DONE );
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.ATTACK_FAIL_WAIT, TUTORIAL_TOUCH_POINT.ATTACK_FAIL_DONE );
	
		m_targetUI.TargetPressedResultCheck();
	}
			
	// 잠시 도망 버튼
	private void OnButtonMenu()
	{
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		PopupPlay.GetInstance().ShowModal(m_GUICamera, this, null, PopupPlay.TYPE.PAUSE );
	}

	/// <summary>
	/// Plays the reeling animation only while the fight system is in Fighting, and not in
	/// frame-test debug mode.
	/// </summary>
	private void OnReeling()
	{
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting)
			return;
		
		if( Global.DebugFrameTest == true)
			return;
		GameManager.GetInstance().GetPlayer().ReelingAnimation();
	}

	public void ShowFishFullPopup()
	{
		PopupPlay.GetInstance().ShowModal(m_GUICamera, this, null, PopupPlay.TYPE.KEEPNET );
	}
	
	/// <summary>
	/// Stops the counting sound before destroying the landing pack.
	/// </summary>
	public void HideLandingGUI()
	{
		if( PackLanding.IsExist() == true)
		{
			PackLanding.instance.SoundCountingStop();
			PackLanding.Destroy();
		}
	}
	
	/// <summary>
	/// Builds the landing pack from the server message. A message with no item id and an empty item
	/// list is a fish landing with full details; any item makes it an item landing. A null message
	/// falls back to the default landing.
	/// </summary>
	public void ShowLandingGUI(CYLERIX_FISHING_GAME_LandingToC msg)
	{
		// Reaching the play-success tutorial point arms the main quest request.
		if( TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.PLAY_START, TUTORIAL_TOUCH_POINT.PLAY_SUCCESS ) ) GetInstance().m_bCheckMainQuest = true;
		
		if(msg != null)
		{
			if(msg.questCompleteInfo.lstQuestInfo.Count != 0)
			{
				questComplete = msg.questCompleteInfo;
			}
			else
			{
				questComplete = null;
			}
			
			// The pack is told whether to show its own result display; this is turned off when a
			// landing popup is already queued.
			bool bShowLS = true;
			
			if( IsHasAnyLandingPopup() == true)
				bShowLS = false;
			
			if( msg.llItemId == 0 && msg.lstItemList.Count == 0)
			{
				isItemLanding = false;
				PackLanding.Create(this.transform, m_GUICamera, this, GameGlobal.me, msg.nFishId, msg.fFishSize,
								   msg.bIsNewFishInFishery, msg.bIsBigFish, 
								   (int)msg.updatedUserInfo.nGetEP, msg.updatedUserInfo.fishTank.fishInfo.nFishSizeGrade,
								   msg.fAddExpRatio, msg.updatedUserInfo.bLvUp, (int)msg.updatedUserInfo.nPreEP, (int)msg.updatedUserInfo.nPreNextLevelUpEP,
								   bShowLS, 
								   msg.bIsPersonalRecordBreaking,
								   msg.blsWorldRecordBreading,
								   msg.nPersonalRecordBreakingRewardGold
								   );

				// Fish release is enabled only when mapExtraData has "bCanReleaseRecent" equal to
				// "1"; a missing key or any other value disables it.
				if(msg.mapExtraData.ContainsKey("bCanReleaseRecent") == true)
				{
					if( msg.mapExtraData["bCanReleaseRecent"].Equals( "1") == true)
						PackLanding.instance.SetEnableFishRelease(true);
					else
						PackLanding.instance.SetEnableFishRelease(false,true);
				}
				else
					PackLanding.instance.SetEnableFishRelease(false,true);
					
				// A nonzero top-ranking member number means there is a size record to show.
				if( msg.llTopRankingMemberNo != 0)
				{
					PackLanding.instance.SetSizeRecord( msg.strTopRankingUserNick, msg.fTopRankingFishSize);
				}
			}
			else
			{
				
				isItemLanding = true;
				PackLanding.Create(this.transform);
				PackLanding.instance.SetupItem(m_GUICamera, this, msg.nFishId,false);
				PackLanding.instance.SetEnableFishRelease(false,true);
			}
				
			// Any pending sub-quest popup is shown right after the landing pack.
			ShowSubQuestStart();
		}
		else
		{
			ShowDefaultLanding();
		}
	}
	
	/// <summary>
	/// Landing shown when no server message exists: fish id 1, size 0, no record or level data,
	/// with the buttons shown at once.
	/// </summary>
	private void ShowDefaultLanding()
	{
		Fish fish = GameManager.GetInstance().GetFightingFish();
		PackLanding.Create(this.transform, m_GUICamera, this, GameGlobal.me, 1, 0,false,false,0,0, 0f);
		
		PackLanding.instance.SetSizeRecord("tester01",33.34f);
		
		if( m_isServicePause )
		{
			ShowServicePause(m_servicePauseMessage);
		}			
		PackLanding.instance.ShowButtons(true);
	}
	
	/// <summary>
	/// Called when the landing effect finishes: raises the service-pause popup if the landing
	/// buttons are up, then shows the next queued result popup.
	/// </summary>
	public void LandingEffectEnd()
	{
		if( PackLanding.IsExist() == true &&
			PackLanding.instance.m_bShowFishingButton == true &&
			m_isServicePause )
		{
			ShowServicePause(m_servicePauseMessage);	
		}
		
		ShowLandingResultPopup();
	}
	
	/// <summary>
	/// Used by ShowLandingGUI. Unlike IsRemainLandingPopup, it ignores isQuestComplete.
	/// </summary>
	private bool IsHasAnyLandingPopup()
	{
		if( isCompetitionFinishedLanding == true ||
			isLevelUp == true ||
			isNewFisheryOpen == true ||
			isEventFish == true ||
			isFishTankFull == true ||
			isCollectAllFish == true )
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Shows at most one popup per call in fixed priority (event fish, level up, new fishery, tank
	/// full, collect-all, competition finished) and clears that flag. Example: with level up and
	/// tank full both set, the first call shows level up and the next call shows the keepnet check.
	/// </summary>
	private void ShowLandingResultPopup()
	{
		if( isEventFish == true)
		{
			PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.EventFish );
			PopupLanding.GetInstance().SetEventFish( string.Empty );
			
			isEventFish = false;
		}
		else if(isLevelUp)
		{
			SoundManager.GetInstance().Play("fish_levelup",false,false,false);
			PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.LevelUp );
			PopupLanding.GetInstance().SetLevel((int)GameGlobal.me.m_userInfo.nLevel);
			isLevelUp = false;
		} 
		else if(isNewFisheryOpen)
		{
			SoundManager.GetInstance().Play("fish_open",false,false,false);
			PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.NewPoint );
			
			// Offline, the new fishery point shown is fixed at 2.
			if( NetFish.instance.IsConnected() == true)
			{
				PopupLanding.GetInstance().SetNewPointName(cashedLandingMsg.nFisheryId);
			}
			else
			{
				PopupLanding.GetInstance().SetNewPointName(2);
			}
			
			isNewFisheryOpen = false;
		}
		else if(isFishTankFull)
		{
			PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.CheckKeepnet );
			isFishTankFull = false;
		}
		else if(isCollectAllFish)
		{
			SoundManager.GetInstance().Play("fish_collect",false,false,false);
			PopupCollectAllFish.GetInstance().ShowModal(this, 0f, collectionType);
			isCollectAllFish = false;
		}
		else if( isCompetitionFinishedLanding == true)
		{
			m_popupState = eGUIPopupState.eCompetitionFinished;
			UtilityFunction.ShowBasicSPopup(GameString.strCompetitionFinishedLandingTitle, GameString.strCompetitionFinishedLanding);
			isCompetitionFinishedLanding = false;
		}
	}
	
	
	
	//--------------------------------------------------------------
	// pack																
	//--------------------------------------------------------------
	private void ShowSlotFighting( bool isShow )
	{
		// Show creates the pack on first use and caches its position, or reactivates it at the
		// cached position. The competition target fish is hidden while the slot panel is open.
		if( isShow == true)
		{
			if( PackSlotFighting.IsExist() == false )
			{
				PackSlotFighting.Create(this.transform, this.m_GUICamera, this, GameGlobal.me);
				cachedPositionPackSlotFighting = PackSlotFighting.instance.gameObject.transform.localPosition;
				
				if( GameState.m_nCompetitionType != 0)
					PackSlotFighting.instance.ShowCatchInfo(false);
			}
			else
			{
				PackSlotFighting.instance.gameObject.active = true;
				PackSlotFighting.instance.gameObject.transform.localPosition = cachedPositionPackSlotFighting;
			}
			
			if( PackSlotFighting.instance.Show == true)
			{
				ShowTargetFish( false );
			}
			else
			{
				ShowTargetFish( true );
			}
		}
		else
		{	
			if( PackSlotFighting.IsExist() == false)
				return;
			
			Vector3 position = cachedPositionPackSlotFighting;
			// Hiding keeps x and y but moves z to -3000 before deactivating, so showing it again
			// needs the cached position.
			position.z = -3000f;
			
			PackSlotFighting.instance.gameObject.transform.localPosition = position;
			PackSlotFighting.instance.gameObject.active = false;
			
		}
	}
	
	private void ShowLevel( bool isShow)
	{
		ShowLevel(isShow,false);
	}
	
	/// <summary>
	/// With isDestroy, the Fighting-layout level pack is destroyed instead of hidden, so
	/// ShowLevelStore can create the MyBag layout in its place.
	/// </summary>
	private void ShowLevel( bool isShow, bool isDestroy)
	{
		if( isShow == true)
		{
			if( PackLevel.IsExist() == false )
			{
				PackLevel.Create(this.transform, this.m_GUICamera, null, GameGlobal.me, PackLevel.Layout.Fighting);
				cachedPositionPackLevel = PackLevel.instance.gameObject.transform.localPosition;
			}
			else
			{
				PackLevel.instance.gameObject.active = true;
				PackLevel.instance.gameObject.transform.localPosition = cachedPositionPackLevel;
			}
		}
		else
		{	
			if( PackLevel.IsExist() == false)
				return;
			
			if( isDestroy == true)
			{
				PackLevel.Destroy();
				return;
			}
			
			Vector3 position = cachedPositionPackLevel;
			position.z = -3000f;
			
			PackLevel.instance.gameObject.transform.localPosition = position;
			PackLevel.instance.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Creates the MyBag-layout level pack only when none exists, which is why callers destroy the
	/// Fighting layout first.
	/// </summary>
	private void ShowLevelStore(bool isShow)
	{
		if( isShow == true)
		{
			if( PackLevel.IsExist() == false)
				PackLevel.Create(this.transform, this.m_GUICamera, null, GameGlobal.me, PackLevel.Layout.MyBag);
		}
		else
		{	
			if( PackLevel.IsExist() == true)
				PackLevel.Destroy();
		}
	}

	private void ShowQuest( bool isShow )
	{
		if( isShow == true)
		{
			if( PackQuest.IsExist() == false )
			{
				PackQuest.Create(this.transform, m_GUICamera, this, GameState.m_selectedFisheryPoint, m_bShowTutorial );
				_FISHING_FisheryPointMastInfo tempFisheryPoint = RegionData.GetFisheryPoint(GameState.m_selectedFisheryPoint);
				string strIsland = string.Empty;
				// Example: fishery "Lake" with point index 2 is named "Lake Point.2"; index 0 uses
				// the fishery name alone.
				if(tempFisheryPoint.nPointIdx != 0)
					strIsland = tempFisheryPoint.strFisheryName + " Point." + tempFisheryPoint.nPointIdx.ToString();
				else
					strIsland = tempFisheryPoint.strFisheryName;
				PackQuest.instance.SetIslandName(strIsland);
				cachedPositionPackQuest = PackQuest.instance.gameObject.transform.localPosition;
			}
			else
			{
				PackQuest.instance.gameObject.active = true;
				PackQuest.instance.gameObject.transform.localPosition = cachedPositionPackQuest;
			}
		}
		else
		{			
			if( PackQuest.IsExist() == false)
				return;
			
			Vector3 position = cachedPositionPackQuest;
			position.z = -3000f;
			
			PackQuest.instance.gameObject.transform.localPosition = position;
			PackQuest.instance.gameObject.active = false;
		}
	}

	private void ShowRank( bool isShow )
	{
		// The rank pack exists only in competition fisheries; ShowGadget is the reverse.
		if( GameState.m_nCompetitionType == 0)
			return;
				
		if( isShow == true)
		{
			if( PackRank.IsExist() == false )
			{
				// Type 1 shows remaining fish; every other competition type uses the jackpot
				// layout.
				if( GameState.m_nCompetitionType == 1)
					PackRank.Create(this.transform, this.m_GUICamera, PackRank.Type.Remain );
				else if(GameState.m_nCompetitionType == 2) // for Test
					PackRank.Create(this.transform, this.m_GUICamera, PackRank.Type.Jackpot );
				else
					PackRank.Create(this.transform, this.m_GUICamera, PackRank.Type.Jackpot );
					
				cachedPositionPackRank = PackRank.instance.gameObject.transform.localPosition;
			}
			else
			{
				PackRank.instance.gameObject.active = true;
				PackRank.instance.gameObject.transform.localPosition = cachedPositionPackRank;
			}
			
			SetCompetitionInfo();
			
			ShowTargetFish( true );
			
			PackRank.instance.ShowMe(true);
		}
		else
		{
			if( PackRank.IsExist() == false)
				return;
			
			Vector3 position = cachedPositionPackRank;
			position.z = -3000f;
			
			PackRank.instance.gameObject.transform.localPosition = position;
			PackRank.instance.gameObject.active = false;
			
			
		}
	}
	
	private void ShowGadget( bool isShow )
	{
		// Gadgets are shown only outside competitions.
		if( GameState.m_nCompetitionType != 0)
			return;
				
		if( isShow == true)
		{
			if( PackGadget.IsExist() == false )
			{
				PackGadget.Create(this.transform, this.m_GUICamera);
				cachedPositionPackGaget = PackGadget.instance.gameObject.transform.localPosition;
			}
			else
			{
				PackGadget.instance.gameObject.active = true;
				PackGadget.instance.transform.localPosition = cachedPositionPackGaget;
			}		
			
		}
		else
		{	
			if( PackGadget.IsExist() == false)
				return;
			
			Vector3 position = cachedPositionPackGaget;
			position.z = -3000f;
			
			PackGadget.instance.gameObject.transform.localPosition = position;
			PackGadget.instance.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Reactivates the pets hidden at hook success and places the first at the player's left top
	/// and the second at the right top.
	/// </summary>
	private void PetReady()
	{
		if( GameManager.GetInstance().GetPlayer() && GameManager.GetInstance().GetPlayer().m_pet != null )
		{
			GameManager.GetInstance().GetPlayer().m_pet.gameObject.SetActiveRecursively( true );
			GameManager.GetInstance().GetPlayer().m_pet.SetPosition(GameManager.GetInstance().GetPlayer().transform.parent.gameObject, GameManager.GetInstance().GetPlayer().gameObject,PetPosition.LeftTop);
		}
		if( GameManager.GetInstance().GetPlayer() && GameManager.GetInstance().GetPlayer().m_petSecond != null )
		{
			GameManager.GetInstance().GetPlayer().m_petSecond.gameObject.SetActiveRecursively( true );
			GameManager.GetInstance().GetPlayer().m_petSecond.SetPosition(GameManager.GetInstance().GetPlayer().transform.parent.gameObject, GameManager.GetInstance().GetPlayer().gameObject,PetPosition.RightTop);
		}
	}
	
	/// <summary>
	/// Shows the pending sub-quest start popup once and clears GameState.subQuest so it is not
	/// repeated.
	/// </summary>
	private void ShowSubQuestStart()
	{
		if(GameState.subQuest != null)
		{
			_FISHING_QuestMastInfo tempInfo = QuestData.GetQuestInfo(GameState.subQuest.nSubQuestId);
			UnityEngine.GameObject popupQuestContent = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
			if(popupQuestContent != null)
			{
				UnityEngine.GameObject tempObj = (GameObject)Instantiate(popupQuestContent);
				tempObj.GetComponent<PopupQuestContent>().ShowGlobal(tempInfo, 0, QuestListItemData.QUEST_STATE.ING);
				tempObj.transform.localPosition = new Vector3(tempObj.transform.localPosition.x,tempObj.transform.localPosition.y,100);
				tempObj.GetComponent<PopupQuestContent>().SetSubQuestStartNpc();
				tempObj.GetComponent<PopupQuestContent>().SetPackQuestRequest(false);
			}
			GameState.subQuest = null;
		}
	}
	
	/// <summary>
	/// Shows the competition's target fish on the rank pack, looked up by the current competition
	/// id. A show request does nothing while the slot panel is open; without a rank pack, nothing
	/// happens.
	/// </summary>
	private void ShowTargetFish(bool show)
	{
		if( PackRank.IsExist() == false)
			return;
		
		if(show == true)
		{
			if( PackSlotFighting.IsExist() == true && PackSlotFighting.instance.Show == true)
				return;

			foreach(_FISHING_FishingCompetitionMastInfo info in CompetitionData.m_competitionMapInfo.competitionMastInfo)
			{
				if(GameState.m_nCompetitionId == info.nCompetitionID)
				{
					_FISH_TYPE_MAST fishTypeMast = FishData.GetTypeMaster( info.nTargetFishType );
					
					PackRank.instance.SetTarget( fishTypeMast );
					break;
				}
			}
			PackRank.instance.ShowTarget(show);
		}
		else
		{
			PackRank.instance.ShowTarget(show);	
		}
	}
	
	/// <summary>
	/// Same create, or restore-from-cache, or push-back-and-hide pattern as the other packs.
	/// </summary>
	private void ShowTopMenu(bool isShow)
	{
		if( isShow == true)
		{
			if( PackTopMenu.IsExist() == false )
			{
				PackTopMenu.Create(this.transform, this.m_GUICamera, this, PackTopMenu.Layout.Fighting);
				cachedPositionTopMenu = PackTopMenu.instance.gameObject.transform.localPosition;
			}
			else
			{
				PackTopMenu.instance.gameObject.active = true;
				PackTopMenu.instance.gameObject.transform.localPosition = cachedPositionTopMenu;
			}
		}
		else
		{	
			if( PackTopMenu.IsExist() == true)
			{
				Vector3 position = cachedPositionTopMenu;
				position.z = -3000f;
				
				PackTopMenu.instance.gameObject.transform.localPosition = position;
				PackTopMenu.instance.gameObject.active = false;
			}
		}
	}
	
	// 낚시 풀방...
	public void ShowKeepnet()
	{
		// Re-entry is ignored while the keepnet is already open.
		if(m_isExistKeepnet == true)
			return;
		
		StopCastingGauge();
		ShowTutorialCastingButton(false);
		SetEnableTouchInput(false);
		
		ShowRank( false );
		ShowSlotFighting(false);
		ShowLevel(false);
		ShowMoneyPack(true);
		
		
		// The curtain flag makes IsEnableTouch reject touches until HideKeepnet clears it.
		GameState.m_bCurtain = true;
		
		m_isExistKeepnet = true;
		// HideKeepnet is passed as the callback that closes this view and restores the HUD.
		KeepnetScene.GetInstance().InitKeepnet(HideKeepnet, true);
		// The keepnet scene is placed at the GUI camera's position but at z -4000, and its UI and
		// 3D cameras get depths 7 and 8.
		Vector3 keepnetPosition = m_GUICamera.transform.position;
		keepnetPosition.z = -4000f;
		KeepnetScene.GetInstance().transform.position = keepnetPosition;
		KeepnetScene.GetInstance().m_cameraUI.depth = 7;
		KeepnetScene.GetInstance().m_camera3D.depth = 8;

		// The keepnet UI camera is registered with UIManager so its buttons receive input.
		UIManager.instance.AddCamera(KeepnetScene.GetInstance().m_cameraUI,-1, float.PositiveInfinity, 0);
		ShowMoneyPack(false);
		
		// The GUI and main cameras are turned off while the keepnet view renders.
		m_GUICamera.active = false;
		GameManager.GetInstance().mainCamera.active = false;
	}
	
	/// <summary>
	/// Reverses ShowKeepnet: restores BGM, touch, cameras and packs, clears the keepnet and curtain
	/// flags, then retries a pending main quest request and the notice.
	/// </summary>
	public void HideKeepnet()
	{
		GameManager.GetInstance().PlayFisheryBGM();
		
		SetEnableTouchInput(true);
		
		m_GUICamera.active = true;
		GameManager.GetInstance().mainCamera.active = true;

		ShowRank( true );
		ShowSlotFighting(true);

		ShowLevel(true);

		ShowMoneyPack(true);

		ShowTopMenu( true );
			
		m_isExistKeepnet = false;
		GameState.m_bCurtain = false;
		
		// Runs after m_isExistKeepnet is cleared, because CheckMainQuestRequest skips while the
		// keepnet is open.
		CheckMainQuestRequest();
		ShowNotice(true);
	}
	// 낚시 풀방...

	private void HidePumpingBtn()
	{
		if(leftArrow) leftArrow.Hide(true);
		if(rightArrow) rightArrow.Hide(true);
		if(upArrow) upArrow.Hide(true);
	}
	//--------------------------------------------------------------
	// fish																
	//--------------------------------------------------------------
	public void PumpingEffectReset()
	{
		// Ends the refill timer; PumpingEffectStop does the same.
		m_isFishLifeRefill = false;
	}
	
	public void PumpingEffectStop()
	{
		PumpingEffectReset();
	}

	/// <summary>
	/// Starts a refill lasting refillTime seconds from zero.
	/// </summary>
	public void PumpingEffectStart( float refillTime)
	{
		m_timeLifeRefill = refillTime;
		m_timeAccum = 0;
		m_isFishLifeRefill = true;
	}

	/// <summary>
	/// Must be called once per frame by its caller. Example: a 2 s refill at 60 fps ends after
	/// about 120 calls.
	/// </summary>
	public void PumpingEffectUpdate()
	{
		if(m_isFishLifeRefill == true)
		{
			m_timeAccum += Time.deltaTime;
			if(m_timeAccum >= m_timeLifeRefill)
			{
				PumpingEffectStop();
			}
        }
	}

	//--------------------------------------------------------------
	// camera																
	//--------------------------------------------------------------
	private void RestoreCamera()
	{
		// Puts the camera back at the Init pose and zeroes the tilt total so the tilt limits start
		// over.
		GameManager.GetInstance().mainCamera.transform.localEulerAngles = cashedCameraAngle;
		GameManager.GetInstance().mainCamera.transform.localPosition = cashedCameraPosition;
		currCameraVerticalAngle = 0f;
	}
	
	// 파이팅시 낚시터 메인 카메라 조정
	private		void		SetCameraAngleFight()
	{
		// Only pitch (-3) and local y (-0.7) are replaced; the other components keep their current
		// values.
		Vector3 tempVec	=	GameManager.GetInstance().mainCamera.transform.localEulerAngles;
		tempVec.x	=	-3;
		GameManager.GetInstance().mainCamera.transform.localEulerAngles		=	tempVec;
		Vector3 tempPos	=	GameManager.GetInstance().mainCamera.transform.localPosition;
		tempPos.y	=	-0.7f;
		GameManager.GetInstance().mainCamera.transform.localPosition		=	tempPos;
	}
	
	// 퀘스트 팝업이 떠 있는 동안에는 터치 입력을 막는다.
	private bool IsEnableTouchInput()
	{
		// An open quest popup blocks touch input regardless of isEnableTouchInput.
		if(PopupQuest.IsExist() == true)
			return false;
		return isEnableTouchInput;
	}
	
	// on/off - view camera input control
	public bool isEnableTouchInput = true;
	/// <summary>
	/// Store, bag and keepnet screens turn this off while they are open and back on when they
	/// close.
	/// </summary>
	public void SetEnableTouchInput(bool enable)
	{
		isEnableTouchInput = enable;
	}
	
	/// <summary>
	/// Returns true when the first touch's ray hits any collider within 100 units, which tells
	/// Update to skip rotation. Double taps on the player start the dance; single taps play the
	/// touch idle unless a touch animation is already playing.
	/// </summary>
	bool PlayerTouch()
	{
		if( IsEnableTouchInput() == false)
			return false;
			
		// drag 중이면 배제
		if(isDrag == true)
		{
			// A single tap during a drag is not treated as a tap on the player.
			if(Input.GetTouch(0).tapCount == 1)
				return false;
		}
		
		// Taps count only while the fight system is in its Ready state.
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Ready)
			return false;
			
		Vector2 touchXY = Input.GetTouch(0).position;
		Ray ray = GameManager.GetInstance().mainCamera.ScreenPointToRay( touchXY );
		RaycastHit hit = new RaycastHit();

		if ( Physics.Raycast( ray, out hit, 100f ) )
		{
			Player player = hit.transform.gameObject.GetComponent<Player>();
			if(player != null)
			{				
				if( Input.GetTouch(0).tapCount > 1)
				{
					player.AnimationPlayDance();
				}
				else
				{
           			if( player.IsAnimationPlay("idle_type_touch") == false &&
           				player.IsAnimationPlay("idle_type_touch_dance") == false)
						player.AnimationPlay("idle_type_touch");
				}
			}	
			
			// True even when the hit object is not the player.
			return true;
		}
		
		return false;
	}

	//-------------------------------------------------------------------------------------------------
	// fishery update

	public void SetFishCupRankingInfoType( int type )
	{
		// The type argument is ignored; only the flag is recorded.
		m_isRecvRankingInfo = true;
	}
	
	/// <summary>
	/// Refreshes the rank list and the player's own line, and only in the ready state.
	/// </summary>
	public void UpdateCompetitionRankInfo()
	{
		if( currentState != eGUIState.eReady)
			return;
		
		if( PackRank.IsExist() )
		{
			string value = string.Empty;
			if( CompetitionData.m_competitionResultUserInfo.Count > 0)
			{
				// Types 3 and 1 score by fish count; other types score by size. Example: a size
				// score of 45.678 shows as "45.68cm".
				if( GameState.m_nCompetitionType == 3)
				{
					PackRank.instance.SetInfoCount(CompetitionData.m_competitionResultUserInfo);																				
					value = CompetitionData.m_MyScore.ToString() + "fish";
				}
				else if( GameState.m_nCompetitionType == 1)
				{					
					PackRank.instance.SetInfoCount(CompetitionData.m_competitionResultUserInfo);																					
					value = CompetitionData.m_MyScore.ToString() + "fish";
				}
				else
				{					
					PackRank.instance.SetInfo(CompetitionData.m_competitionResultUserInfo);																						
					value = CompetitionData.m_MyScore.ToString("F2") + "cm";
				}
			}
				
			// A rank of zero or less shows the server's rank text instead of a number; with an
			// empty result list the score text stays empty.
			if( CompetitionData.m_nMyRank <= 0)
			{
				PackRank.instance.SetInfoMe(" ", " ", CompetitionData.m_strMyRank);
			}
			else
			{
				PackRank.instance.SetInfoMe(CompetitionData.m_nMyRank.ToString() + "#", value, " ");					
			}
			
			if( PackRank.instance.gameObject.active)
				PackRank.instance.ShowMe(true);
		}
	}
	
	/// <summary>
	/// Only the show request does anything; hiding leaves the competition info as it is.
	/// </summary>
	public void ShowFishCupInfo(bool show)
	{
		if( show )
		{
			SetCompetitionInfo();
		}
	}
	
	public void ShowCompetitionParticle(bool isShow)
	{
		if(isShow == true)
		{
			// The particle prefab is instantiated once and only toggled after that.
			if( competitionParticle == null )
			{
				GameObject obj  = (GameObject)Resources.Load("Prefab/GamePlayScene/CompetitionParticle");
				competitionParticle = (GameObject)Instantiate(obj);
			}
			
			competitionParticle.gameObject.SetActiveRecursively(true);
		}
		else
		{
			if( competitionParticle != null)
				competitionParticle.gameObject.SetActiveRecursively(false);
		}	
	}
	
	/// <summary>
	/// Stops at the first master entry matching the current competition id: it fills counts and
	/// jackpot, shows the welcome popup, and closes the slot panel so the target fish is visible.
	/// </summary>
	public void ShowCompetitionEnterFishery()
	{
		int competitionId = GameState.m_nCompetitionId;
		foreach(_FISHING_FishingCompetitionMastInfo info in CompetitionData.m_competitionMapInfo.competitionMastInfo)
		{
			if(info.nCompetitionID == competitionId)
			{
				// CompetitionData must be filled from the master data before SetCompetitionInfo
				// copies it onto the rank pack.
				SetCompetitonInfoByMast();
				SetCompetitionInfo();
				
				string strTitle = "Welcome to  " + info.strCompetitionTitle;
				string strMessage = info.strCompetitionMessage;
				
				PopupCompetitionEnterFishery.GetInstance().ShowModal(m_GUICamera, this.transform, null, strTitle, strMessage);
				
				SetCompetitionInfo();
				
				if( PackSlotFighting.IsExist() == true)
				{					
					PackSlotFighting.instance.ShowPanel( false );				
					cachedPositionPackSlotFighting = PackSlotFighting.instance.gameObject.transform.localPosition;
					
					ShowTargetFish( true );
				}
					
				break;
			}
		}
	}
	
	public void ShowCompetitionFinished()
	{
		if( GameState.m_nCompetitionType == 0)
			return;
			
		// Both flags are set before the state check, so the notice and the landing popup are
		// replayed later from eReady and the landing queue.
		isCompetitionFinished = true;
		isCompetitionFinishedLanding = true;
		
		// Outside the ready state the result popup waits for the next eReady.
		if( currentState != eGUIState.eReady)
			return;
		
		// 이미 떴다면 리턴합니다.
		if( CCompetitionResult.IsExist() )
			return;
		
		StartCoroutine( ShowCompetitionResult() );
	}
	
	/// <summary>
	/// Shows the finished text. When no curtain is up, it dims the screen for 2 s first. Then it
	/// opens the result popup for the current competition, which gets null when no result matches.
	/// </summary>
	private	IEnumerator ShowCompetitionResult()
	{
		m_playUI.m_competitionFinishedText.gameObject.SetActiveRecursively(true);
		
		if( GameState.m_bCurtain == false)
		{
			Curtain curtain = Curtain.Create(m_GUICamera, m_playUI.m_competitionFinishedText.transform.position.z + 1 );
			curtain.SetAlpha(0.6f);
			
			yield return new WaitForSeconds(2f);
			Destroy( curtain.gameObject );
		}
		
		m_playUI.m_competitionFinishedText.gameObject.SetActiveRecursively(false);
		
		if( GameState.m_nCompetitionType != 0)
		{
			_FISHING_CompetitionResult_RankInfo resultInfo = null;
			foreach(_FISHING_CompetitionResult_RankInfo info in CompetitionData.m_CompetitionResult)
			{
				if( GameState.m_nCompetitionId == info.nCompetitionID)
				{
					resultInfo = info;
					break;
				}
			}
			
			// 결과표출
			CCompetitionResult.GetInstance().ShowPopup(this.transform, m_GUICamera, resultInfo);
			// The result popup is moved to a fixed local position on the GUI.
			CCompetitionResult.GetInstance().transform.localPosition = new Vector3(-950f,-1010f,100f);
		}
		
		yield return null;
	}
	
	private void CompetitionResultClose()
	{
		OnButtonWorld( );
	}
	
	/// <summary>
	/// Leaves the fishery on the server when connected, releases resources and the GameManager,
	/// then loads the world map.
	/// </summary>
	private void PopupOK_CompetitionFinished()
	{
		if( NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		
		ResourceManager.GetInstance().Release(false);
		GameManager.GetInstance().Release();
		SceneUtility.LoadLevel("NewWorldMapScene");
	}

	//-------------------------------------------------------------------------------------------------
	// message event
	void OnButtonOK()
	{
		// Closes the play popup without other side effects.
		PopupPlay.DelInstance();
	}

	// 메인화면으로 - 낚시끝내기
	void OnButtonMain()
	{
		// Scene exits in this file follow one order: tell the server when connected, release
		// GameManager, destroy the quest pack, then load the scene.
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		GameManager.GetInstance().Release();
		DestroyPackQuest();
		SceneUtility.LoadLevel("GameMainScene");
	}
	
	// 낚시포인트 월드맵
	public void OnButtonWorld()
	{
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		DestroyPackQuest();
		GameManager.GetInstance().Release();
		SceneUtility.LoadLevel("NewWorldMapScene");
	}
	
	// 낚시 계속하기
	void OnButtonGame()
	{
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		PopupPlay.DelInstance();
		
		GameManager.GetInstance().DoReady();
	}
	
	// 도감보기
	void OnButtonBook()
	{
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		GameManager.GetInstance().Release();
		DestroyPackQuest();
        SceneUtility.LoadLevel("FishCollectionScene");
	}
	
	// 공유(트위터, 페이스북)
	void OnShare()
	{
	}


	// 위치이동
	void OnLocation()
	{
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		// The fishery asset bundle is unloaded only on this exit.
		FisheryManager.GetInstance().UnLoadAssetbundle();
		GameManager.GetInstance().Release();
		DestroyPackQuest();
		SceneUtility.LoadLevel("WorldMapScene");
	}
	
	/// <summary>
	/// Handles the Continue Fishing choice after a landing: shows queued quest completions or
	/// requests the main quest, finishes the landing cut scene under a loading popup, and returns
	/// to ready.
	/// </summary>
	public	void	OnFishing()
	{
		// Raised only for the ShowQuestComplete call below, so its first popup gets the pack-quest
		// request flag.
		m_bPressFishing = true;
		
		if(questComplete != null)
		{
			ShowQuestComplete();
		} 
		else
		{
			CheckMainQuestRequest();
		}
		
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		if(GameManager.GetInstance().cutSceneLanding.gameObject.active)
		{
			PopupLoading.Create (this.m_GUICamera, 0.0f);
			GameManager.GetInstance().cutSceneLanding.Finished();
			GameManager.GetInstance().cutSceneLanding.gameObject.SetActiveRecursively(false);
		}
		
		m_bPressFishing = false;
		GameManager.GetInstance().DoReady();
	}
	
	/// <summary>
	/// Ends the landing display and starts the runaway cut scene that releases the fish with the
	/// given reward item and count.
	/// </summary>
	public void ReleaseFish( _FISHING_ITEM item, int count )
	{
		HideLandingGUI();
		GameManager.GetInstance().cutSceneLanding.Finished();
		GameManager.GetInstance().cutSceneLanding.gameObject.SetActiveRecursively(false);
		
		GameManager.GetInstance().CutSceneRunaway_Begin(true, item, count);
	}
	
	/// <summary>
	/// Opens the release confirmation. Its buttons get the suffixes "_OK_ReleaseFish" and
	/// "_Cancel_ReleaseFish", so OnInputEx forwards them to OnInputEx_PopupBasicM.
	/// </summary>
	public void OnButtonReleaseFish()
	{
		// SelectFishPopup()과 마찬가지로 허무하게 놓아주는 버튼에 대한 경고 팝업
		if(PopupBasicM.IsExist())	PopupBasicM.DelInstance();
		PopupBasicM.GetInstance().ShowModal(this.transform, this.m_GUICamera, this, null, PopupBasicM.Layout.Two, false, false );
		PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 100);
		string title = "Release";
		string message = "Releasing certain fish may reward you with a special item.\nWould you like to release this fish?";
		PopupBasicM.GetInstance().SetText(title, message);
		PopupBasicM.GetInstance().SetButton("Release", "Cancel");
		PopupBasicM.GetInstance().AppendButtonName("_OK_ReleaseFish", "_Cancel_ReleaseFish");
		
		// The dimming curtain is parented to the popup, so Unity destroys it along with the popup.
		Curtain curtain = Curtain.Create(m_GUICamera,PopupBasicM.GetInstance().transform.position.z + 1);
		curtain.transform.parent = PopupBasicM.GetInstance().transform;
		
	}
	
	// 퀘스트
	void OnButtonQuest()
	{
	}
	
	// 낚시찌...
	private void SendToServer_CastingBuf( long itemSeq )
	{
		if(NetFish.instance.IsConnected() == true)
        {
			NetFish.instance.Send_ItemUse( itemSeq );
        }
	}
	
	//아이템 장착
	private void PreviewItem()
	{
		_FISHING_ITEM_MAST itemInfo = PopupItemStore.GetInstance().m_item;
			
		cashedEquipItemID = PopupItemStore.GetInstance().m_item.llItemId;
		
		GameManager.GetInstance().GetPlayer().ChangeItem(itemInfo.llItemId);
	}
	
	//아이템 장착 원상복귀
	private void PreviewItemOff()
	{
		// Undoes PreviewItem. When the previewed item's slot is empty, the item is taken off;
		// otherwise the slot's equipped item is put back on. The preview id is then cleared.
		if( cashedEquipItemID == 0)
			return;
		
		ITEM_SLOT slot = GameGlobal.me.GetSlot2Go(cashedEquipItemID);
		GameItem item = GameGlobal.me.GetSlot(slot);
		
		if(item == null)
		{
			GameManager.GetInstance().GetPlayer().TakeOffItem(slot, cashedEquipItemID, true);
		}
		else
		{
			GameManager.GetInstance().GetPlayer().ChangeItem( item.m_itemMaster.llItemId );
		}
		
		cashedEquipItemID = 0;
	}
	
	public void TargetStartMove(MoveSide side)
	{
		m_targetUI.StartMove( side );
	}
		
	/// <summary>
	/// Like IsHasAnyLandingPopup but also counts isQuestComplete; the OK handlers use it to decide
	/// whether to chain another result popup.
	/// </summary>
	private bool IsRemainLandingPopup()
	{
		if( isQuestComplete == true ||
			isLevelUp == true ||
			isNewFisheryOpen == true ||
			isFishTankFull == true ||
			isCollectAllFish == true ||
			isEventFish == true ||
			isCompetitionFinishedLanding == true)
			return true;
		return false;
	}
	
	//-------------------------------------------------------------------------------------------------
	// event input
	public override void OnInputEx(GameObject go)
	{
		// The button sound is played for every input before dispatching on the GameObject name.
		SoundManager.GetInstance().Play("fish_button",false,false,false);
		
		if(go.name. StartsWith("PIMB"	))
		{
			if( go.name.EndsWith("Gacha") == true )
			{
				LoadGacha ();
			}
		}
		
		//---------------------------------------------------------------------------------------
		// Slot Fighting
		else if(go.name.StartsWith("PSF Button Slot"))
		{
			// Slot buttons end in " 0" to " 9" or "10"/"11". The leading space keeps, for example,
			// "Slot 10" from matching " 0". An unmatched name leaves the slot as NONE.
			StopCastingGauge();
			
			ITEM_SLOT slot = ITEM_SLOT.NONE;
			
			if( go.name.EndsWith(" 0") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(0);
			else if( go.name.EndsWith(" 1") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(1);
			else if( go.name.EndsWith(" 2") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(2);
			else if( go.name.EndsWith(" 3") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(3);
			else if( go.name.EndsWith(" 4") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(4);
			else if( go.name.EndsWith(" 5") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(5);
			else if( go.name.EndsWith(" 6") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(6);
			else if( go.name.EndsWith(" 7") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(7);
			else if( go.name.EndsWith(" 8") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(8);
			else if( go.name.EndsWith(" 9") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(9);
			else if( go.name.EndsWith("10") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(10);
			else if( go.name.EndsWith("11") == true )
				slot = PackSlotFighting.instance.SlotIndexToEnum(11);

			GameItem gameItem = GameGlobal.me.GetSlot(slot);

			// Tapping an empty slot opens the bag filtered to that slot's item kind.
			if(gameItem == null)			
				ShowMyBag(true, slot);

		}
		//---------------------------------------------------------------------------------------
		// Landing
		else if(go.name == ("PCK Collider"))
		{
			if( PopupGamePlayWarn.IsExist() )
			{
				PopupGamePlayWarn.DelInstance();
			}
			GameManager.GetInstance().DoReady();
		}
		else if(go.name == ("PopupLanding Button OK"))
		{
			// 아이템 획득시 출력되는 팝업 or 낚싯대 레벨업 팝업 버튼 
			if( isItemLanding )
			{
				// Item landing while connected: starts the level-up effect when needed, closes the
				// popup, warns about a full inventory if flagged, then continues the result chain
				// through LandingEffectEnd.
				if(NetFish.instance.IsConnected())		// 연결되어있는 경우만 체크.
				{
					if(PopupLanding.GetInstance().m_type == PopupLanding.Type.LevelUp)
					{
						// 버튼 누르면 연출 시작!
						GameGlobal.PSLU_Enable(this);
						GameGlobal.PSLU_Show();
					}
					PopupLanding.DelInstance();
				
					if(isItemLandingInvenFull)
					{
						PopupBasicS popup = PopupBasicS.GetInstance();
						popup.ShowModal(this.transform, this.m_GUICamera, this, null, PopupBasicS.Layout.OK, false, false);
						CUtility.SetLocalZPosition(popup.gameObject, -50f);
						string message = GetItemTabName(cashedLandingMsg.llItemId) + GameString.strItemLandingInvenFull;
						popup.SetText(GameString.strItemLandingInvenFullTitle, message);
					}
					
					//이벤트 획득 아이템인지 체크
					if(isEventItem || isItemLanding)
					{
						LandingEffectEnd();
					}
				} 
				else														// 연결되어있지 않으면 자동분기 없이 무조건 루틴 타도록
				{	
					// Offline, item landings go straight to the check-my-bag popup.
					PopupLanding.DelInstance();
					PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.CheckMyBag );
				}
			}
			else
			{
				// Fish landing: while result popups remain, hide this one and show the next;
				// otherwise destroy it and bring back the landing buttons.
				if( IsRemainLandingPopup())
				{
					if( PopupLanding.GetInstance().m_type == PopupLanding.Type.LevelUp)
					{
						// 버튼 누르면 연출 시작!
						GameGlobal.PSLU_Enable(this);
						GameGlobal.PSLU_Show();
						
						PopupLanding.GetInstance().Hide();
						
						ShowLandingResultPopup();
					}
					else
					{
						PopupLanding.GetInstance().Hide();
						ShowLandingResultPopup();
					}
				}
				else
				{				
					if( PopupLanding.GetInstance().m_type == PopupLanding.Type.LevelUp)
					{
						// 버튼 누르면 연출 시작!
						GameGlobal.PSLU_Enable(this);
						GameGlobal.PSLU_Show();
					}
					
					PopupLanding.GetInstance().Destroy();
					
					if( m_isServicePause )
					{
						ShowServicePause(m_servicePauseMessage);
					}
					
					PackLanding.instance.ShowButtons(true);
				}
			}				
		}
		else if( go.name == "PSLU Button Close" ||
				 go.name == "PIOW Button OK" ||
				 go.name == "PIOW Button Wear" ||
				 go.name == "PIOW Button Cancel" )
		{
			// After a level-up or item-wear popup closes during the landing result, the chain
			// continues or the landing buttons return.
			if( currentState == eGUIState.eLandingResult)
			{
				if(IsRemainLandingPopup())
				{
					ShowLandingResultPopup();
				}
				else
				{					
					PackLanding.instance.ShowButtons(true);
				}
			}
		}
		else if( go.name == "PCAF button Close")
		{
			if( m_isServicePause )
			{
				ShowServicePause(m_servicePauseMessage);
			}
			
			PackLanding.instance.ShowButtons(true);
		}
		else if(go.name == ("PopupLanding Button Map"))
		{
			// The landing popup is destroyed before leaving, so it does not survive into the
			// world-map exit.
			PopupLanding.GetInstance().Destroy();
			OnButtonWorld( );
		}
		else if(go.name == ("PopupLanding Button Fishing"))
		{
			PopupLanding.GetInstance().Destroy();
			OnFishing( );
		}
		
		else if(go.name == ("PL Button Touch"))
		{
			// Tapping the landing pack hides its touch button, shows the landing buttons, then
			// opens the item popup that fits the cached landing message.
			SoundManager.GetInstance().Play("fish_touch",false,false,false);
			if( PackLanding.IsExist() == true)
			{
				PackLanding.instance.m_buttonTouch.gameObject.SetActiveRecursively( false );
				
				if( m_isServicePause )
				{
					ShowServicePause(m_servicePauseMessage);
				}
				
				PackLanding.instance.ShowButtons(true);
			}

			if(NetFish.instance.IsConnected() == true)
			{
				// 획득한 어종만 체크
				if(cashedLandingMsg.lstItemList.Count <= 0)
				{
					//이벤트 획득 아이템인지 체크
					if(isEventItem == true)
					{
						if( cashedLandingMsg.llItemId != 0 )
						{
							PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.EventItem);
							
							PopupLanding.GetInstance().SetEventItem(string.Empty,cashedLandingMsg.llItemId);
						}
					}
					else
					{
						if( cashedLandingMsg.llItemId != 0 )
						{
							// The single-item path sets isItemLandingInvenFull, which makes the
							// later OK handler show the inventory-full notice.
							isItemLandingInvenFull = true;
							PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.Item);
							PopupLanding.GetInstance().SetItem( cashedLandingMsg.llItemId , cashedLandingMsg.nItemCount );
						}
					}
				}
				else
				{
					// With an item list, gold or cash as the first item shows that item's
					// remaining count; otherwise the message's give item and count are shown.
					isItemLandingInvenFull = false;
					
					PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.Item);
					_FISHING_ITEM firstItem = cashedLandingMsg.lstItemList.First.Value;
					
					if(ItemData.IsKindGold(firstItem.llItemId) == true || ItemData.IsKindCash(firstItem.llItemId) == true)
					{
						PopupLanding.GetInstance().SetItem( firstItem.llItemId , firstItem.nRemainCount );	
					}
					else
					{
						PopupLanding.GetInstance().SetItem( cashedLandingMsg.llGiveItemId , cashedLandingMsg.nGiveItemCount );
					}
				}
			}
			else
			{
				SoundManager.GetInstance().Play("fish_item",false,false,false);
				PopupLanding.GetInstance().ShowModal(m_GUICamera, this.transform, this, PopupLanding.Type.Item);
				PopupLanding.GetInstance().SetItem( 131002, 1 );
			}
		}
		
		//---------------------------------------------------------------------------------------
		// 소지품 창
		else if(go.name == ("PTM Button Quest"))
		{
			StopCastingGauge();
			
			PopupQuest.GetInstance().ShowModal(this.transform, m_GUICamera );
			// The quest popup is placed at a fixed local position in front of the GUI.
			PopupQuest.GetInstance().transform.localPosition = new Vector3(-996.4014f,-1001.2503f,-1000	);
		}
		else if(go.name == ("PTM Button Keepnet"))
		{
			ShowKeepnet();
		}
		else if(go.name == ("PTM Button MyBag"))
		{
			ShowMyBag(true);
		}
		else if(go.name == ("PTM Button MyBag S"))
		{
			// The "S" variants switch directly between store and bag by closing one before opening
			// the other.
			ShowStore(false);
			ShowMyBag(true);
		}
		else if(go.name == ("PTM Button Store"))
		{
			ShowStore(true);
		}
		else if(go.name == ("PTM Button Store S"))
		{
			ShowMyBag(false);
			ShowStore(true);
		}
		//장착
		else if(go.name == ("PS Button Rod"))
		{ 
			// Every slot-category button rebuilds the slot pack; rod, float and line buttons use
			// the FISH type, while cloth and accessory use GENERAL.
			if( PackSlot.IsExist() )
			{
				PackSlot.Destroy();
			}
			
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.FISH);
		}
		else if(go.name == ("PS Button Float"))
		{
			if( PackSlot.IsExist() )
			{
				PackSlot.Destroy();
			}
			
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.FISH);
		}
		else if(go.name == ("PS Button LineBaitPastebait"))
		{
			if( PackSlot.IsExist() )
			{
				PackSlot.Destroy();
			}
			
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.FISH);
		}
		else if(go.name == ("PS Button ClothHair"))
		{
			if( PackSlot.IsExist() )
			{
				PackSlot.Destroy();
			}
			
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.GENERAL);
		}
		else if(go.name == ("PS Button Acc"))
		{ // Equip
			if( PackSlot.IsExist() )
			{
				PackSlot.Destroy();
			}
			
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.GENERAL);
		}
		
		//---------------------------------------------------------------------------------------
		// PTM 메뉴
		else if(go.name == ("PTM Button Pause"))	// pause
		{
			StopCastingGauge();
			PopupPause.GetInstance().ShowModal(this.transform, this.m_GUICamera, this, null);
		}
		else if(go.name == ("PTM Button Close"))	// close
		{
			// Closes whichever overlay m_TopMeunStatus names, puts the top menu back to the
			// Fighting layout, restores the packs, retries the main quest request and lifts the
			// curtain.
			if( m_TopMeunStatus == TOPMENU.Store)
			{
				ShowStore(false);
			
				PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Fighting);
				GameManager.GetInstance().PlayFisheryBGM();
			}
			else if( m_TopMeunStatus == TOPMENU.MyBag)
			{
				ShowMyBag(false);
			
				PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Fighting);
			}
			
			ShowRank( true );			
			ShowSlotFighting(true);
			ShowLevel(true);
			
			ShowMoneyPack(true);

			CheckMainQuestRequest();
			GameState.m_bCurtain = false;
		}
		//장착창 변경
		else if(go.name == ("PSF Button Open"))
		{
			// Opening the slot panel hides the competition target and re-caches the pack position,
			// because the panel changes where the pack sits.
			ShowTargetFish( false );
			
			if( PackSlotFighting.IsExist() == true)
			{
				PackSlotFighting.instance.UpdateSlot();
				cachedPositionPackSlotFighting = PackSlotFighting.instance.gameObject.transform.localPosition;
			}
		}
		else if(go.name == ("PSF Button Close"))
		{
			ShowTargetFish( true );
			
			cachedPositionPackSlotFighting = PackSlotFighting.instance.gameObject.transform.localPosition;
		}
		else if(go.name == ("PQ Button Close"))
		{
			cachedPositionPackQuest = PackQuest.instance.gameObject.transform.localPosition;
		}
		else if(go.name == ("PQ Button Open"))
		{
			cachedPositionPackQuest = PackQuest.instance.gameObject.transform.localPosition;
		}
		else if(go.name == ("PRA OK Button"))
		{
			if(currentState == eGUIState.eCutSceneRunaway)
			{
				// The runaway cut scene is ended here only when no retry is possible.
				if(false == GameManager.GetInstance().m_isRetryFishType || GameManager.GetInstance().m_nRemainRetryCount <= 0)
				{
					// 컷씬 끊기. 재진입처리가 아닌 일반적인 상황 이후.
					GameManager.GetInstance().cutSceneRunaway.FollowEndNonFadeIn();
				}
			}
		}
		
		//---------------------------------------------------------------------------------------
		// 낚시 팝업
		else if(go.name == ("PopupBasicS Button OK"))
		{
			// Generic OK: for no tracked popup or the competition-finished notice, raises any
			// service pause and the landing buttons. An expired special-fishery ticket sends the
			// player to the world map instead.
			if(m_popupState == eGUIPopupState.eNone || m_popupState == eGUIPopupState.eCompetitionFinished)
			{				
				if( m_isServicePause )
				{
					ShowServicePause(m_servicePauseMessage);
				}
				
				if( PackLanding.IsExist() )
				{
					PackLanding.instance.ShowButtons(true);
				}
			}
			else if(m_popupState == eGUIPopupState.eSpecialFisheryTicketExpired)
			{
				OnButtonWorld();
				return;
			}
			
			// A casting failure caused by empty slots opens the slot panel, and one caused by a
			// full fish tank opens the keepnet; otherwise the ready warnings are checked again.
			if(GameManager.GetInstance().bShowSlotCastingFail)
			{
				if( PackSlotFighting.IsExist() )
				{
					PackSlotFighting.instance.ShowPanel(true);
					
					ShowTargetFish( false );
				}
			}
			else if(GameManager.GetInstance().bShowFishTankCastingFail)
			{
				ShowKeepnet();
			}
			else
			{
				GameManager.GetInstance().CheckWarnReady();
			}
		}
		else if(go.name == ("PRF Button Retry"))
		{
			// A retry costs cash; with too little, the cash popup opens and nothing else happens.
			if(GameGlobal.me.MoneyGetCash() < GameManager.GetInstance().m_lRetryCashCost)
			{
				SceneUtility.ShowPopupCash();
				return;
			}
			
			if(PopupRetryFight.IsExist())
			{
				PopupRetryFight.DelInstance();
			}
			GameManager.GetInstance().m_isRetryFighting = true;
			
			// Online, the retry is sent to the server behind a loading popup; offline, the cut
			// scene switches to retry directly.
			if(NetFish.instance.IsConnected() == true)
			{
				PopupLoading.Create(m_GUICamera, 1.0f);
				GameManager.GetInstance().m_netGameInfo.isNeedToSendRetry = true;
				NetFish.instance.Send_GAME_ReHookingFish();
				
			}
			else
			{
				GameManager.GetInstance().cutSceneRunaway.ChangeToRetry();
			}
		}
		else if(go.name == ("PRF Button Close"))
		{
			GameManager.GetInstance().cutSceneRunaway.ChangeToMainCamera();
		}
		
		else if( go.name == "PPB Aqua")
		{
			// Pause-menu destinations all leave the fishery through ExitFishery before loading
			// their scene.
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("AquariumScene");
		}
		else if( go.name == "PPB Book")
		{
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("FishCollectionScene");
		}
		else if( go.name == "PPB Friend")
		{ 
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			GameMainScene.LoadLevel (GameMainScene.StartScene.Buddy);
		}
		else if( go.name == "PPB Gacha")
		{ 
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("GachaScene");
		}
		else if( go.name == "PPB Achievement")
		{ 
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("AchievementScene");
		}
		else if( go.name == "PPB Main")
		{ 
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("GameMainScene");
		}
		else if( go.name == "PPB Rank")
		{
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("HallOfFameScene");
		}		
		else if( go.name == "PPB World")
		{ 
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			ExitFishery();
			SceneUtility.LoadLevel("NewWorldMapScene");
		}
		
		else if( go.name == "PRB Close" )
		{
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			PopupPause.DelInstance();
		}
		
		else if( go.name == "PM Button Gold")
		{
			StopCastingGauge();
		}
		else if( go.name == "PM Button Cash")
		{
			StopCastingGauge();
		}
		
		else if( go.name.StartsWith("PopupBasicM"))
		{
			// Every button whose name starts with "PopupBasicM" is forwarded, including the
			// suffixed release buttons.
			OnInputEx_PopupBasicM(go);
		}
	}

	/// <summary>
	/// Handles the release confirmation. Release is refused when any of the fish, general or
	/// consumable bags is full, except in debug builds. Debug releases locally with a fixed bait
	/// reward of 10; online sends the release request and shows a loading popup.
	/// </summary>
	public void OnInputEx_PopupBasicM(GameObject go)
	{
		if(go.name.EndsWith("_OK_ReleaseFish") == true)
		{
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			PopupBasicM.DelInstance();
	
			bool bIsNoneEmpty = GameGlobal.me.CheckFull_FishBag() ||
						GameGlobal.me.CheckFull_GeneralBag() ||
						GameGlobal.me.CheckFull_FishConsumeBag();
			
			// for PC debug
			if(Global.Debugging == true)
				bIsNoneEmpty = false;
			
			if(bIsNoneEmpty == true)
			{
				PopupBasicM.GetInstance().ShowModal(this.transform, this.m_GUICamera, this, null, PopupBasicM.Layout.OK, true, false );
				PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 500);
				PopupBasicM.GetInstance().SetText("Notification", "Unable to release fish because your bag is full and cannot store any more items.\nPlease make space in your bag and try again.");
			}
			else
			{
				if( Global.Debugging == true)
				{
					_FISHING_ITEM item = new _FISHING_ITEM();
					item.llItemId = 111102;		// tutorial_quest_reward_bait
	
					ReleaseFish(item,10);
				}
				else
				{
					NetFish.instance.Send_ReleaseFishFromTank( true, 0);
					ShowPopupLoading(true);
				}
			}
		}
		else if(go.name.EndsWith("_Cancel_ReleaseFish") == true)
		{
			SoundManager.GetInstance().Play("fish_button",false,false,false);
			PopupBasicM.DelInstance();
		}
	}
	
	/// <summary>
	/// Maps an item id to the bag tab name for the first matching kind: floats and rods share the
	/// rod tab, line and paste bait share the bait tab, and cloth and hair share the costume tab.
	/// </summary>
	private string GetItemTabName(long id)
	{
		if(ItemData.IsKindBait(id))
			return GameString.strMyBagTabTitleBait;
		else if(ItemData.IsCloth(id))
			return GameString.strMyBagTabTitleCostume;
		else if(ItemData.IsKindFloat(id))
			return GameString.strMyBagTabTitleRod;
		else if(ItemData.IsHair(id))
			return GameString.strMyBagTabTitleCostume;
		else if(ItemData.IsKindLine(id))
			return GameString.strMyBagTabTitleBait;
		else if(ItemData.IsKindPasteBait(id))
			return GameString.strMyBagTabTitleBait;
		else if(ItemData.IsKindRod(id))
			return GameString.strMyBagTabTitleRod;
		else
			return GameString.strMyBagTabTitleDefault;
		
	}

	//-------------------------------------------------------------------------------------------------
	// common
	
	private void ShowStore( bool isShow )
	{
		// Opening the store hides the HUD, raises the curtain, blocks touch and swaps in the store
		// money and level layouts before creating the store.
		if( isShow )
		{
			StopCastingGauge();
			ShowNotice(false);
			
			GameState.m_bCurtain = true;
			ShowTutorialCastingButton(false);
			SetEnableTouchInput(false);

			// clear packs
			ShowRank( false );
			ShowSlotFighting( false );
			// The Fighting-layout level pack is destroyed so ShowLevelStore can create the MyBag
			// layout.
			ShowLevel( false, true );
			ShowMoneyPack( false );
			ShowMoneyPack( true, false, true );
			ShowQuest(false);
			ShowLevelStore( true);
			ShowGadget( false );
			
			// When the store is already open, this returns after the HUD swap without creating a
			// second store.
			if(PackStore.IsExist() == true)
			{
				return;
			}
			
			m_TopMeunStatus = TOPMENU.Store;
			PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Store);
			
			PackStore.Create(this.transform, m_GUICamera, this, GameGlobal.me, PackStore.LIST.ROD );
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.FISH);

			// Equip mode is entered once the store and slot packs exist, and left in the close
			// branch.
			GameManager.GetInstance().SetItemEquipMode(true);
		}
		else
		{
			// Closing lowers the curtain, restores touch, destroys the store and slot packs, and
			// puts the Fighting-layout level pack back.
			ShowNotice(true);
			
			GameState.m_bCurtain = false;
			SetEnableTouchInput(true);
			
			if(PackStore.IsExist() == true)
			{
				PackStore.Destroy();
			}
			if(PackSlot.IsExist() == true)
			{
				PackSlot.Destroy();
			}
			
			ShowLevelStore( false);
			
			
			ShowLevel( true );
			
			ShowRank( true );
			ShowQuest(true);
			ShowGadget( true );
			
			GameManager.GetInstance().SetItemEquipMode(false);
		}
	}
	
	/// <summary>
	/// Opens the bag filtered for a slot: rod and float show the fish list, line, bait, paste bait
	/// and supplement show consumables, and clothes, hair, accessory and pets show general items.
	/// Any other slot passes NONE.
	/// </summary>
	private void ShowMyBag( bool isShow , ITEM_SLOT slot)
	{
		if( isShow )
		{
			StopCastingGauge();
			ShowNotice(false);
			
			GameState.m_bCurtain = true;
			ShowTutorialCastingButton(false);
			SetEnableTouchInput(false);
			
			// clear packs
			ShowRank( false );
			ShowSlotFighting( false );
			ShowLevel( false, true );
			ShowMoneyPack( false );
			ShowMoneyPack( true, true, false );
			ShowQuest(false);
			ShowLevelStore( true);
			ShowGadget( false );
			
			// An open bag is not created twice; the HUD swap above still happens.
			if(PackMyBag.IsExist() == true)
			{
				return;
			}
			
			m_TopMeunStatus = TOPMENU.MyBag;
			PackTopMenu.instance.SetLayout(PackTopMenu.Layout.MyBag);
			
			PackMyBag.LIST packmybag = PackMyBag.LIST.NONE;
			PackSlot.TYPE packslot = PackSlot.TYPE.NONE;
			if(slot == ITEM_SLOT.ROD || slot == ITEM_SLOT.FLOAT)
			{
				packmybag = PackMyBag.LIST.FISH;
				packslot = PackSlot.TYPE.FISH;
				
			} else if(slot == ITEM_SLOT.LINE || slot == ITEM_SLOT.BAIT || slot == ITEM_SLOT.PASTEBAIT || slot == ITEM_SLOT.SUPPLEMENT) {
				packmybag = PackMyBag.LIST.FISH_CONSUME;
				packslot = PackSlot.TYPE.FISH;
				
			} else if(slot == ITEM_SLOT.CLOTH_BOTTOM || slot == ITEM_SLOT.CLOTH_TOP_SET|| slot == ITEM_SLOT.HAIR || slot == ITEM_SLOT.ACCESSORY || slot == ITEM_SLOT.PET_1 || slot == ITEM_SLOT.PET_2) {
				packmybag = PackMyBag.LIST.GENERAL;
				packslot = PackSlot.TYPE.GENERAL;
			}
			
			PackMyBag.Create(this.transform, m_GUICamera, this, GameGlobal.me, packmybag );
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, packslot);

			GameManager.GetInstance().SetItemEquipMode(true);
		}
		else
		{
			ShowNotice(true);
			
			GameState.m_bCurtain = false;
			SetEnableTouchInput(true);
			
			if(PackStore.IsExist() == true)
			{
				PackStore.Destroy();
			}
			if(PackSlot.IsExist() == true)
			{
				PackSlot.Destroy();
			}
			
			ShowLevelStore( false);

			ShowLevel( true );
			
			ShowRank( true );
			ShowQuest(true);
			ShowGadget( true );
			
			GameManager.GetInstance().SetItemEquipMode(false);
		}
	}
	
	/// <summary>
	/// The money pack is destroyed and recreated on every show, so it is always built with the Left
	/// layout.
	/// </summary>
	private void ShowMoneyPack( bool isShow )
	{
		if( isShow == true)
		{
			if( PackMoney.IsExist() == true)
				PackMoney.Destroy();
				
			PackMoney.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackMoney.Layout.Left);
		}
		else
		{	
			if( PackMoney.IsExist() == true)
				PackMoney.Destroy();
		}
	}
	
	/// <summary>
	/// Store layout takes precedence over MyBag, and Right is used when neither is set.
	/// </summary>
	private void ShowMoneyPack( bool isShow , bool isMyBag, bool isStore)
	{
		if( isShow == true)
		{
			if( PackMoney.IsExist() == true)
				PackMoney.Destroy();
				
			if( isStore )
				PackMoney.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackMoney.Layout.Store);						
			else if( isMyBag == true)
				PackMoney.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackMoney.Layout.MyBag);
			else
				PackMoney.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackMoney.Layout.Right);
		}
		else
		{	
			if( PackMoney.IsExist() == true)
				PackMoney.Destroy();
		}
	}
	
	/// <summary>
	/// Opens the bag on the fish list without a slot filter; unlike the slot version it checks for
	/// no existing bag and leaves the curtain flag alone.
	/// </summary>
	private void ShowMyBag(bool isShow)
	{
		if( isShow )
		{
			ShowNotice(false);
			
			ShowTutorialCastingButton(false);
			SetEnableTouchInput(false);
			
			ShowRank(false);
			ShowSlotFighting(false);
			ShowLevel( false, true );			
			ShowQuest(false);
			ShowMoneyPack( true, true, false );
			ShowLevelStore(true);
			ShowGadget( false );
			
			m_TopMeunStatus = TOPMENU.MyBag;
			PackTopMenu.instance.SetLayout(PackTopMenu.Layout.MyBag);
			
			PackMyBag.Create(this.transform, m_GUICamera, this, GameGlobal.me, PackMyBag.LIST.FISH );
			PackSlot.Create(this.transform, this.m_GUICamera, this, GameGlobal.me, PackSlot.TYPE.FISH);
			
			GameManager.GetInstance().SetItemEquipMode(true);
		}
		else
		{
			ShowNotice(true);
			SetEnableTouchInput(true);
			
	        if(PackMyBag.IsExist() == true)
			{
				PackMyBag.Destroy();
			}
			if(PackSlot.IsExist() == true)
			{
				PackSlot.Destroy();
			}
			ShowLevelStore(false);
			ShowLevel(true);
			
			ShowRank(true);
			ShowQuest(true);
			ShowMoneyPack( true );
			ShowGadget( true );
			
			GameManager.GetInstance().SetItemEquipMode(false);
		}
	}
	
	// button event
	public void OnButtonLeft()
	{
	}
	
	public void OnButtonRight()
	{
	}
	
	/// <summary>
	/// Shows one popup per completed quest, then clears questComplete and re-arms the main quest
	/// check.
	/// </summary>
	private void ShowQuestComplete()
	{
		if(questComplete == null)
			return;
		
		// 릴리즈한 물고기 컴플릿 리스트에서 강제삭제해주는 코드
		if(questComplete.vecReleaseFishSeq.Count != 0)
		{
			// Fish released for a quest are removed from the local tank by sequence number; the
			// inner break is required because the list was just modified during its own
			// enumeration.
			foreach(long releaseFishSeq in questComplete.vecReleaseFishSeq)
			{
				foreach(_FishTankFishInfo fishTankFishInfo in GameGlobal.me.m_userInfo.lstFishTank)
				{
					if(releaseFishSeq == fishTankFishInfo.llFishSeq)
					{
						GameGlobal.me.m_userInfo.lstFishTank.Remove(fishTankFishInfo);
						break;
					}
				}
			}
		}
		
		// Counts the popups so each one is stacked 5 units closer. Example: three completions go
		// to z 100, 95 and 90.
		int previousPostion = 0;
		foreach(_FISHING_QuestComplete tempCompleteQuest in questComplete.lstQuestInfo)
		{
			_FISHING_QuestMastInfo tempQuest = QuestData.GetQuestInfo(tempCompleteQuest.nCompleteQuestId);

			UnityEngine.GameObject popupQuestContent = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
			if(popupQuestContent != null)
			{
				UnityEngine.GameObject tempObj = (GameObject)Instantiate(popupQuestContent);
				tempObj.GetComponent<PopupQuestContent>().ShowGlobal(tempQuest, tempQuest.nTargetCnt, QuestListItemData.QUEST_STATE.CLEAR);
				if(tempQuest.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN)
				{
					#region --------------- 메인퀘 끝나면 알림창 ---------------
					// A main quest at a special key fishery with quest index 5 also requests the
					// key-quest completion popup.
					if(RegionData.GetFisheryPoint(tempQuest.nFisheryNum, tempQuest.nFisheryPoint).nFisheryType == (int)FISHERY_TYPE.SPECIAL_KEY_HO 
						&& tempQuest.nQuestIndex == 5)
					{
						tempObj.GetComponent<PopupQuestContent>().SetKeyQuestCompletReq(this.transform);
					}
					#endregion
					
					tempObj.transform.localPosition = new Vector3(tempObj.transform.localPosition.x,tempObj.transform.localPosition.y,100 - (previousPostion * 5));
					// Only the first popup carries the pack-quest request flag.
					if(previousPostion == 0)
						tempObj.GetComponent<PopupQuestContent>().SetPackQuestRequest(m_bPressFishing);
				}
				else
				{
					tempObj.transform.localPosition = new Vector3(tempObj.transform.localPosition.x,tempObj.transform.localPosition.y,100 - (previousPostion * 5));
					if(previousPostion == 0)
						tempObj.GetComponent<PopupQuestContent>().SetPackQuestRequest(m_bPressFishing);
				}
			}
			
			previousPostion++;
		}
		m_bCheckMainQuest = true;
		m_bPressFishing = false;
		questComplete = null;
	}
	
	private void OnButtonAqua()
	{
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		ResourceManager.GetInstance().Release(false);
		GameManager.GetInstance().Release();
		DestroyPackQuest();
		SceneUtility.LoadLevel("AquariumScene");
	}
	
	private void LoadGacha()
	{
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		GameManager.GetInstance().Release();
		DestroyPackQuest();
		SceneUtility.LoadLevel("GachaScene");
	}
	
	private void DestroyPackQuest()
	{
		if(PackQuest.IsExist() == true)
		{
			PackQuest.Destroy();
		}
	}
	
	/// <summary>
	/// Requests the main quest from the server once per arming, and only when no store, bag or
	/// keepnet is open and the quest pack exists.
	/// </summary>
	public void CheckMainQuestRequest()
	{
		// 시스템 팝업이 있으면 체크 안하고 넘긴다.
		if(m_bCheckMainQuest == true 
			&& PackStore.IsExist() == false 
			&& PackMyBag.IsExist() == false 
			&& m_isExistKeepnet == false
			&& PackQuest.IsExist() == true)
		{
			PackQuest.instance.ReqToServerQuest();
			m_bCheckMainQuest = false;			
		}
	}
	
	/// <summary>
	/// Called after a tutorial closes: requests quests and schedules the casting hint.
	/// </summary>
	private void ClosedTutorial()
	{
		if(PackQuest.IsExist()) PackQuest.instance.ReqToServerQuest();
		ShowTutorialCastingButton( true );
	}
	
	//special fishery
	public void SpecialHoExpied()
	{
		// Set before the checks, so a later eReady replays the expiry.
		isSpecialHoExpired = true;
		
		if(currentState != eGUIState.eReady)
			return;
		
		// 입장하려는 필드가 약속의 필드였다면 팝업걸고 포인트 날리기 확실하게.
		if(GameManager.GetInstance().m_isRetryFighting)
			return;
		
		// The popup appears only when the current fishery point is one of the special maps.
		foreach(CYLERIX_FISHING_SpecialMapInfo info in WorldMapData.m_specialMap)
		{
			if(GameState.m_selectedFisheryPoint == info.nFisheryId)
			{
				_FISHING_FisheryPointMastInfo pinfo = RegionData.GetFisheryPoint(info.nFisheryId);
				
				// Tells the OK handler to send the player to the world map.
				m_popupState = eGUIPopupState.eSpecialFisheryTicketExpired;
				
				string message = string.Format(GameString.strSpecialHoTicketExpired,pinfo.strFisheryName);
				
				UtilityFunction.ShowBasicSPopup(GameString.strSpecialHoTicketExpiredTitle, message);
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Returns the first competition that is opened and has no result yet, or null when none
	/// qualifies or no map info exists.
	/// </summary>
	private _FISHING_FishingCompetitionMastInfo GetOpenCompetition()
	{
		if( CompetitionData.m_competitionMapInfo != null)
		{
			foreach(_FISHING_FishingCompetitionMastInfo info in CompetitionData.m_competitionMapInfo.competitionMastInfo)
			{
				if( info.bResult == false && info.bOpened == true)
				{
					return info;
				}						
			}
		}
		return null;
	}
	
	private void SetCompetitonInfoByMast()
	{
		_FISHING_FishingCompetitionMastInfo competition = GetOpenCompetition();
		if( competition == null)
			return;
		
		CompetitionData.m_nFishCount = competition.nFishCount;
		CompetitionData.m_nFishSetCount = competition.nFishSetCount;
		
		// The jackpot is the sum of all reward game money. Example: rewards of 1000, 500 and 200
		// give 1700.
		long jackpot = 0;
		foreach(_FISHING_CompetitionRewardInfo rewardInfo in competition.vecRewardInfo)
		{
			jackpot += rewardInfo.llGameMoney;
		}
		
		CompetitionData.m_jackpot = jackpot;
	}
	
	public void SetCompetitionInfo()
	{	
		if( GameState.m_nCompetitionType == 0 )
			return;
		
		if( PackRank.IsExist() == false)
		{
			return;
		}
		
		_FISHING_FishingCompetitionMastInfo competition = GetOpenCompetition();
		if( competition == null)
			return;		 
		
		// The master entry's type decides the display: type 1 shows remaining fish, anything else
		// shows the jackpot.
		int type = competition.nCompetitionType;
		
		if( type == 1)
		{			
			PackRank.instance.SetRemain(CompetitionData.m_nFishCount, CompetitionData.m_nFishSetCount);
		}
		else
		{
			PackRank.instance.SetJackpot( CompetitionData.m_jackpot );
		}
	}
	
	//-------------------------------------------------------------------------------------------------
	// touch point

	public void ShowTutorialCastingButton( bool show)
	{
		// Hiding happens at once; showing is delayed 2 s by the coroutine and checked again then.
		if( show == false)
		{
			m_playUI.ShowCastingGuide( false);
		}
		else
		{
			StartCoroutine(  _showTutorialCastingButton() );
		}
		
	}
	
	private IEnumerator     _showTutorialCastingButton()
	{
		yield return new WaitForSeconds( 2f );
		
		// Each show attempt after the first increments the stored count; the first attempt stores
		// 0. The hint appears while the count is below 4, so on the first four attempts, and only
		// if casting has not started and touch is enabled.
		int tutorialCount = 0;
		if(PlayerPrefs.HasKey("TutorialCastingButton"))
		{
			tutorialCount = PlayerPrefs.GetInt("TutorialCastingButton");
			tutorialCount++;
			PlayerPrefs.SetInt("TutorialCastingButton", tutorialCount);
		}
		else
		{
			PlayerPrefs.SetInt("TutorialCastingButton", 0);
		}

		if( tutorialCount < 4 && 
			isCastingGaugeStart == false && 
			IsEnableTouchInput() == true)
		{
			m_playUI.ShowCastingGuide( true);
		}

		yield return null;
	}

	/// <summary>
	/// Hiding always reaches the play UI. Showing is skipped after the hit tutorial has expired or
	/// outside the Fighting state.
	/// </summary>
	public void ShowTutorialFightingHitButton( bool show )
	{
		if( show == false)
		{			
			m_playUI.ShowFightingHitGuide(show);
		}
		if(bTutorialButtonExpired == true)
			return;
		
		if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting)
				return;
					
		m_playUI.ShowFightingHitGuide(show);
	}

	public void ShowTutorialHitButton()
	{
		if(bTutorialButtonExpired == true)
			return;
		
		StartCoroutine( _showTutorialHitButton() );
	}
	
	/// <summary>
	/// Uses the same PlayerPrefs counting as the casting hint, with the limit
	/// m_countHookingBolloonTutorial. Once the limit is reached, the expired flag blocks further
	/// hit guides.
	/// </summary>
	private IEnumerator _showTutorialHitButton()
	{
		int tutorialCount = 0;
		if(PlayerPrefs.HasKey("TutorialHitButton"))
		{
			tutorialCount = PlayerPrefs.GetInt("TutorialHitButton");
			tutorialCount++;
			PlayerPrefs.SetInt("TutorialHitButton", tutorialCount);
		}
		else
		{
			PlayerPrefs.SetInt("TutorialHitButton", 0);
		}
		
		if(tutorialCount < m_countHookingBolloonTutorial)
		{
			m_playUI.ShowHitGuide( true);
		}
		else
		{
			bTutorialButtonExpired = true;
		}
		yield return null;
	}
	
	//히트 하이라이트
	public void ShowTutorialHookingGuide(bool show)
	{
		// Skipped entirely while the second casting tutorial point is active.
		if( TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2))
			return;
			
		if(show)
		{
			//히트 하이라이트를 1번도 입력 안했고
			//낚시바늘에 낚이지 않은경우만 보여준다.
			int Tutorial_HitBalloon = 0;
			if(PlayerPrefs.HasKey("Tutorial_HitBalloon"))
			{
				Tutorial_HitBalloon = PlayerPrefs.GetInt("Tutorial_HitBalloon");
				Tutorial_HitBalloon++;
				PlayerPrefs.SetInt("Tutorial_HitBalloon", Tutorial_HitBalloon);
			}
			else
			{
				PlayerPrefs.SetInt("Tutorial_HitBalloon", 0);
			}
			// The hooking guide appears on the first three attempts counted under
			// "Tutorial_HitBalloon".
			if(Tutorial_HitBalloon < 3)
			{
				m_playUI.ShowHookingGuide(show);
			}
		}
		else
		{
			m_playUI.ShowHookingGuide(false);
		}
	}
	
	public void ShowTutorialHitBalloonGuide(bool show)
	{
		// Suppressed while the play-start tutorial point is active; otherwise counted like the
		// other hints, up to m_countHitBolloonTutorial.
		if(TutorialManager.IsTouching( TUTORIAL_TOUCH_POINT.PLAY_START ) )
			return;
		
		
		if(show)
		{
			int TutorialHitBalloon = 0;
			if(PlayerPrefs.HasKey("TutorialHitFightButton"))
			{
				TutorialHitBalloon = PlayerPrefs.GetInt("TutorialHitFightButton");
				TutorialHitBalloon++;
				PlayerPrefs.SetInt("TutorialHitFightButton", TutorialHitBalloon);
			}
			else
			{
				PlayerPrefs.SetInt("TutorialHitFightButton", 0);
				TutorialHitBalloon = 0;
			}
			
			if(TutorialHitBalloon < m_countHitBolloonTutorial)
				m_playUI.ShowHitBalloonGuide(true);
		}
		else
		{
			m_playUI.ShowHitBalloonGuide(false);
		}
	}
	

	/// <summary>
	/// Touch rotation is blocked by the curtain, by an open quest popup over the quest pack, or by
	/// the keepnet.
	/// </summary>
	public bool IsEnableTouch()
	{
		if(GameState.m_bCurtain == true)
			return false;
			
		if( PackQuest.IsExist() && PopupQuest.IsExist())
			return false;
		
		if(m_isExistKeepnet == true)
			return false;

		return true;
	}
	
	private void ExitFishery()
	{
		if(NetFish.instance.IsConnected() == true)
		{
			GameManager.GetInstance().SendToServer_ExitFishery();
		}
		GameManager.GetInstance().Release();
		DestroyPackQuest();
	}
	
	public void HookingDamage()
	{
		if(GameManager.GetInstance().m_hookingResult == eHookingResult.ePerfect)
		{
			// Perfect and good hooks both deal 90% of the fish's current HP. Example: HP 200 takes
			// 180. The result is then cleared so the damage applies once.
			float damageScore = FightingSystemManager.GetInstance().GetFishHP() * 0.9f;
			FightingSystemManager.GetInstance().TargetPressSuccess(damageScore);
			GameManager.GetInstance().m_hookingResult = eHookingResult.eNone;
		}
		else if(GameManager.GetInstance().m_hookingResult == eHookingResult.eGood)
		{
			float damageScore = FightingSystemManager.GetInstance().GetFishHP() * 0.9f;
			FightingSystemManager.GetInstance().TargetPressSuccess(damageScore);
			GameManager.GetInstance().m_hookingResult = eHookingResult.eNone;
		}
	}
	
	/// <summary>
	/// Plays the hit effect and sound, waits its length plus one second, then starts the fighting
	/// BGM and state.
	/// </summary>
	private IEnumerator ShowHitEffect()
	{
		float delayHit = m_playUI.ShowHitEffect();
		SoundManager.GetInstance().Play("fish_hit",false,false,false);
		
		yield return new WaitForSeconds(delayHit + 1f);
		
		m_playUI.HideHitEffect();
		
		// When the hooking tutorial point is reached, the coroutine stops here and leaves the move
		// into fighting to the tutorial.
		if( TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING, TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_DONE) )
		{
			yield break;
		}
		
		GameManager.GetInstance().PlayFightingBGM();
		
		if( FightingSystemManager.GetInstance() != null)
		{
			FightingSystemManager.GetInstance().ChangeToFighting();
		}
		
		yield return null;
	}
	
	public void ShowServicePause(string message)
	{
		if( PopupErrorM.IsExist() )
		{
			PopupErrorM.DelInstance();
		}
		
		// Replaces any existing error popup; its confirm action loads LogoRatingScene.
		PopupErrorM.GetInstance().ShowGlobal( () => {
			SceneUtility.LoadLevel("LogoRatingScene");
		} );
		
		PopupErrorM.GetInstance().SetText( "Announcement", message );
		
		// Leaves the lobby as soon as the announcement is shown.
		NetFish.instance.DoLobbyLeave();
	}
	
	/// <summary>
	/// Both branches make the same calls, in a different order, to set the notice target and enable
	/// the admin and competition notices; hiding disables them.
	/// </summary>
	public void ShowNotice(bool show)
	{
		if( show )
		{
			if( GameState.m_nCompetitionType == 0)
			{
				GameGlobal.PNG_Disable();	
				GameGlobal.PNF_Set(this.transform, m_GUICamera, this, 100f);
				GameGlobal.PNF_EnableAdmin( true );
				GameGlobal.PNF_EnableComp( true );
			}
			else
			{
				GameGlobal.PNF_Set(this.transform, m_GUICamera, this, 100f);
				GameGlobal.PNF_EnableAdmin( true );
				GameGlobal.PNF_EnableComp( true );
				GameGlobal.PNG_Disable();
			}
		}
		else
		{
			GameGlobal.PNG_Disable();
			GameGlobal.PNF_EnableAdmin( false );
			GameGlobal.PNF_EnableComp( false );
		}
	}
	
	/// <summary>
	/// Resets the two-press casting sequence and stops the gauge on the play UI.
	/// </summary>
	public void StopCastingGauge()
	{
		isCastingGaugeStart = false;
		m_playUI.StopCastingGauge();
	}
	
	/// <summary>
	/// In competitions a slot warning hides the target fish so the slot panel can be seen.
	/// </summary>
	public void FightingSlotWarn()
	{
		if( GameState.m_nCompetitionType != 0 )
		{
			ShowTargetFish( false );
		}
	}
	
	public void ShowStunGUI(bool show)
	{
	}
	
	public void LoadMailBox()
	{		
		ExitFishery();
		SceneUtility.LoadLevel("MailBoxScene");
	}
	
	/// <summary>
	/// Counts the collectable species logged as caught at the current point. Species whose type is
	/// not part of the collection are left out of the total. Example: 10 species with 2 hidden and
	/// 5 logged show 5 of 8.
	/// </summary>
	public void SetCatchedNumber()
	{
		if( m_isRefreshCatchCount == false )
			return;
		
		if( PackSlotFighting.IsExist() == false )
			return;
		
		// Debug builds show a fixed 1 of 23.
		if( Global.Debugging == true )
		{			
			m_cachedFishCount = 1;
			m_totalFishCount = 23;
			
			PackSlotFighting.instance.SetCatchInfo(m_cachedFishCount,m_totalFishCount);			
			m_isRefreshCatchCount = false;
			return;
		}
			
		
		_FISHING_FisheryPointMastInfo fisheryPoint = RegionData.GetFisheryPoint( GameState.m_selectedFisheryPoint );
		
		int count = 0;
		int hideCount = 0;
		foreach(int fishId in fisheryPoint.vecFishId)
		{
			_FISH_MAST masterInfo = FishData.GetMaster( fishId );
			int fishTypeIndex = masterInfo.nFishType;
			
			_FISH_TYPE_MAST info = FishData.GetTypeMaster( fishTypeIndex );
			
			// A species with no type master is skipped but still counts toward the total.
			if( info == null )
			{
				continue;
			}
			
			if( info.bCollection == false )
			{
				hideCount++;
				continue;
			}
			
			// Only the log entry for this fishery id is checked; the first true entry counts the
			// species once.
			foreach(_FISHING_FishingLogByFisheryPoint log in WorldMapData.m_lstFishingLog)
			{		
				if( log.nFisheryId == fisheryPoint.nFisheryId)
				{
					if( log.mapFishingLog[ fishId ] == true)
					{
						count++;
						break;
					}
				}
			}
		}
		
		m_cachedFishCount = count;
		m_totalFishCount = fisheryPoint.vecFishId.Count - hideCount;
		PackSlotFighting.instance.SetCatchInfo(m_cachedFishCount,m_totalFishCount);
		
		// Cleared so later ready states do not recount until other code sets the flag again.
		m_isRefreshCatchCount = false;
		
		
	}
	
	private void KeyQuestComplete()
	{
		PopupNewIslandOpen.GetInstance().ShowModal(m_GUICamera, this.transform, this);
	}
	
	/// <summary>
	/// Creates or removes the loading popup only when needed, so repeated calls have no extra
	/// effect.
	/// </summary>
	public void ShowPopupLoading( bool show )
	{
		if( show == true)
		{
			if( PopupLoading.IsExist() == false)
				PopupLoading.Create(m_GUICamera, 1f);
		}
		else
		{
			if( PopupLoading.IsExist() == true)
				PopupLoading.DelInstance();
		}
	}
	
	/// <summary>
	/// Result 0 arms the main quest check and shows the new sub-quest popup. Result 100 reports
	/// that the sub-quest limit is reached, unless a basic popup is already open.
	/// </summary>
	public void ShowSubQuestGet( CYLERIX_FISHING_SubQuestGetToC msg )
	{
		if( msg.nResult == 0 )
		{
			m_bCheckMainQuest = true;
			_FISHING_QuestMastInfo quest = QuestData.GetQuestInfo( msg.nSubQuestId );
			
			UnityEngine.GameObject popupQuestContent = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
			if(popupQuestContent != null)
			{
				UnityEngine.GameObject tempObj = (GameObject)Instantiate(popupQuestContent);
				tempObj.GetComponent<PopupQuestContent>().ShowGlobal(quest, 0, QuestListItemData.QUEST_STATE.ING);
				tempObj.transform.localPosition = new Vector3(tempObj.transform.localPosition.x,tempObj.transform.localPosition.y,100);
				tempObj.GetComponent<PopupQuestContent>().SetSubQuestStartNpc();
				tempObj.GetComponent<PopupQuestContent>().SetPackQuestRequest(m_bPressFishing);
			}
		}
		else if( msg.nResult == 100)
		{
			if( PopupBasicS.IsExist() == false)
			{
				PopupBasicS.GetInstance().ShowModal(this.transform, this.m_GUICamera, this, null, PopupBasicS.Layout.OK, true, true);
				PopupBasicS.GetInstance().SetFontSize( 27,27 );
				PopupBasicS.GetInstance().SetText( "Cannot get subquest \nbecause it will exceed the maximum number of subquests allowed.", "You can abandon subquests from the Quest menu." );
				CUtility.SetLocalZPosition(PopupBasicS.GetInstance().gameObject, -50f);
			}
		}
	}
}
