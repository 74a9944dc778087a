/*
 * Plays the cut scene in which a hooked fish swims away. Run places the fighting fish at a start
 * marker, sends it toward an end marker, aims a follow camera at it and fades. The steps chain
 * through CFadeInOut handlers named as strings: ChangeToRunawayCamera, then RunawayFadeInDone,
 * which swaps to the follow camera and fades out, then RunawayFadeOutDone, which starts a
 * FOLLOW_TIME timer. When the timer fires or the screen is touched, Update ends the scene in one
 * of three ways: an item popup for a released fish, a retry popup, or a fade back to the main
 * camera that ends by deactivating this object.
 */
using System;
using System.Collections;
using UnityEngine;

public class CutSceneRunaway : MonoBehaviourEx
{
	private UnityEngine.Camera mainCamera;
	private LookAtTransform runawayFishCamera;
	
	/// <summary>
	/// Set only after the fade into the follow camera finishes. Until then Update ignores both the
	/// timer and touches.
	/// </summary>
	private bool isLooAtFish = false;
	
	public Transform start;
	public Transform end;
	
	public Transform start_trash;
	public Transform end_trash;
	
	private FishAI runawayFish;
	
	/// <summary>
	/// Every ending path sets this, so FollowEnd runs only once per Run. Run and _DebugRun clear
	/// it.
	/// </summary>
	private bool isStartedFollowEnd = false;
	
	public bool m_isReleaseFish = false;
	
	CElapse timerRunaway = new CElapse();
	
	/// <summary>
	/// The item shown after a released fish. When it is null, no popup appears and the scene fades
	/// straight back to the main camera.
	/// </summary>
	private _FISHING_ITEM m_releaseFishItem = new _FISHING_ITEM();
	private int m_releaseFishItemCount = 0;
	
	// 현재 낚시터의 도감에서 최대 크기의 물고기의 크기를 반환하여 지정하도록 합니다.
	private float runawayFishMaxScale = 2.5f;
	
	private float FOLLOW_TIME = 2.5f;
	
	/// <summary>
	/// Offsets along the start marker's forward and right directions used to place the follow
	/// camera. RUNAWAY_CAMERA_POS_HEIGHT is an absolute y value, not an offset.
	/// </summary>
	private float RUNAWAY_CAMERA_POS_FORWARD = 10f;
	private float RUNAWAY_CAMERA_POS_RIGHT = 5f;
	private float RUNAWAY_CAMERA_POS_HEIGHT = 4f;
	private float RUNAWAY_CAMERA_POS_HEIGHT_TRASH = 1f;
	
	void Start () 
	{
		if (GameManager.GetInstance() != null && GameManager.GetInstance().runawayCamera != null)
		{
			runawayFishCamera = GameManager.GetInstance().runawayCamera.GetComponent<LookAtTransform>();
		}
		mainCamera = GameManager.GetInstance().mainCamera;
	}
	
	public void DoReady()
	{
		m_isReleaseFish = false;
		m_releaseFishItem = null;
		m_releaseFishItemCount = 0;
	}
	
	void Update () 
	{
		if(isLooAtFish && timerRunaway.IsActive())
		{
			if(true == timerRunaway.IsTriggered())
			{
				FollowEnd();
			}
			// A touch skips the rest of the follow. A released fish goes straight to its item
			// popup. Any other fish ends the scene on touch only when no retry is offered; while
			// retries remain, touches are ignored and the timer decides.
			if(Input.touchCount > 0)
			{
				if(m_isReleaseFish)
				{
					FollowEndNonFadeInReleaseFish();
				}
				else if(!GameManager.GetInstance().m_isRetryFishType || GameManager.GetInstance().m_nRemainRetryCount <= 0)
				{
					FollowEndNonFadeIn();
				}
			}
		}
	}
	
	/// <summary>
	/// After this, start and end must be assigned again before another Run, because Run reads them
	/// directly.
	/// </summary>
	public void Release()
	{
		mainCamera = null;
		runawayFishCamera = null;
		
		start = null;
		end  = null;
		
		runawayFish = null;
	}
	
	public void Run(bool isReleaseFish, _FISHING_ITEM item, int count)
	{		
		m_isReleaseFish = isReleaseFish;
		m_releaseFishItem = item;
		m_releaseFishItemCount = count;

		GUIManager.GetInstance().m_playUI.ShowTimeOver(false);
		
		isStartedFollowEnd = false;
		
		// Runaway 카메라를 설정합니다.
		runawayFishCamera = GameManager.GetInstance().runawayCamera.GetComponent<LookAtTransform>();
		
		// 메인카메라는 클리어합니다.	
		mainCamera = GameManager.GetInstance().mainCamera;
		
		// 주인공 물고기를 가져옵니다.
		runawayFish = FishManager.GetInstance().GetFightingFish();
		
		// With no fish, or a fish without an Animation, there is nothing to film, so the scene
		// ends at once through FollowEnd's usual choices.
		if(runawayFish == null || null == runawayFish.animationTarget) {
			FollowEnd();
			return;
		}
		
		// 주인공 물고기의 크기를 조정합니다.
		if(runawayFish.transform.localScale.x > this.runawayFishMaxScale)
		{
			runawayFish.transform.localScale = new Vector3(this.runawayFishMaxScale, this.runawayFishMaxScale,this.runawayFishMaxScale); 
		}
		
		bool isTrash = false;
		
		// A fish whose Animation has no "landing" clip is treated as trash. It uses the trash
		// markers, moves by plain iTween instead of its AI, and gets a fixed camera position.
		if(null == runawayFish.animationTarget["landing"])
		{
			isTrash = true;
		}
		
		Vector3 startPosition;
		Vector3 endPosition;
		
		// 스타트 지점을 설정컨
		
		if(!isTrash)
		{
			startPosition = start.transform.position;
			endPosition = end.transform.position;
		}
		else
		{
			startPosition = start_trash.transform.position;
			endPosition = end_trash.transform.position;
		}


		Vector3 m = startPosition;
		// Sinks the fish to y = -0.6 times its height; for example, a height of 2 gives y = -1.2.
		m.y = runawayFish.GetHeight() * -0.6f;
		
		runawayFish.gameObject.transform.position = m;
		runawayFish.fishType = eFishType.eRunawayFish;
		runawayFish.SetSpeed(8);
		runawayFish.rotateSpeed = 50;
		runawayFish.isStop = false;
		runawayFish.AnimationPlay("idle");
		runawayFish.ShowMesh (true);
		
		MoveRunwayFishToTarget(runawayFish, isTrash);
		
		// runway 카메라는 객체를 따라가도록 시킵니다.
		runawayFishCamera.target = runawayFish.gameObject.transform;
		
		// runway 카메라의 위치를 설정합니다.
		if(!isTrash)
		{
			Transform cameraRun = runawayFishCamera.GetComponent<Transform>();
			// With the default fields, the camera goes 10 units along the start marker's forward
			// and 5 along its right, is set to y = 4, and then turns to face the fish.
			Vector3 pos = start.transform.position + start.transform.forward * RUNAWAY_CAMERA_POS_FORWARD + start.transform.right * RUNAWAY_CAMERA_POS_RIGHT;
			pos.y = RUNAWAY_CAMERA_POS_HEIGHT;
			
			cameraRun.gameObject.transform.position = pos;
			cameraRun.LookAt(runawayFish.gameObject.transform);
		}
		else
		{
			Vector3 pos = new Vector3(5.73f, 1F ,9.08f);
			
			runawayFishCamera.gameObject.transform.position = pos;
		}
		
		// 주인공 물고기를 위치 시킵니다. 	
		runawayFish.SetActive(false);
		
		StartCoroutine("ChangeToRunawayCamera");
	}
	

	
	/// <summary>
	/// A normal fish turns toward the end marker and its own AI steers it there. A trash fish has
	/// its AI stopped and iTween slides it to the trash end marker over 10 seconds.
	/// </summary>
	void MoveRunwayFishToTarget(FishAI runawayFish, bool isTrash)
	{
		Vector3 startPosition;
		Vector3 endPosition;
		
		if(!isTrash)
		{
			startPosition = start.transform.position;
			endPosition = end.transform.position;
			
			runawayFish.gameObject.transform.LookAt(endPosition);
			
			runawayFish.SetMoveTargetPosition(endPosition);
		}
		else
		{
			startPosition = start_trash.transform.position;
			endPosition = end_trash.transform.position;
			
			runawayFish.isStop = true; // No AI.
			
			Hashtable args = new Hashtable();
			
			args["position"] = endPosition;
			args["time"] = 10f;
			
			iTween.MoveTo(runawayFish.gameObject, args);
		}
	}
	
	/// <summary>
	/// The choices run in this order. The debug retry flag shows the retry popup. A released fish
	/// shows its item popup, or fades back when it has no item. A retry-type fish with retries left
	/// in competition type 0 shows the retry popup. Anything else fades back to the main camera.
	/// </summary>
	public void FollowEnd()
	{
		// 두번이상 실행되지 않도록 한다.
		if(isStartedFollowEnd)
		{
			return;
		}
		
		isStartedFollowEnd = true;
		
		timerRunaway.Stop();
		isLooAtFish = false;
		if(null != runawayFish)
		{
			runawayFish.SetActive(false);
		}
		
		if(Global.isRetryDebug)
		{
			ShowRetryPopup();
		}
		else if(m_isReleaseFish)
		{
			if(m_releaseFishItem != null)
			{
				StartCoroutine(ShowReleaseFishItemPopup());
			}
			else
			{
				ChangeToMainCamera();
			}
		}
		else if(GameManager.GetInstance().m_isRetryFishType && GameManager.GetInstance().m_nRemainRetryCount > 0 && GameState.m_nCompetitionType == 0) // GameState.m_nCompetitionType != 0인 경우는 타임어택임
		{
			ShowRetryPopup();
		}
		else
		{
			ChangeToMainCamera();
		}
	}

	/// <summary>
	/// Shows the release mark for one second when PackRunaway exists, then the item popup. The
	/// popup's OK button reaches OnInputEx, which closes the popup and fades back to the main
	/// camera.
	/// </summary>
	IEnumerator ShowReleaseFishItemPopup()
	{
		if(PackRunaway.IsExist() == true)
		{
			SoundManager.GetInstance().Play("fish_release_mark", false, false, false);
			PackRunaway.instance.m_effectGetItemReleaseFish.gameObject.SetActiveRecursively(true);
			yield return new WaitForSeconds(1.0f);
			PackRunaway.instance.m_effectGetItemReleaseFish.gameObject.SetActiveRecursively(false);
		}
		
		if(m_releaseFishItem != null)
		{
			PopupLanding.GetInstance().ShowModal(GUIManager.GetInstance().m_GUICamera, GUIManager.GetInstance().gameObject.transform, this, PopupLanding.Type.Item );
			PopupLanding.GetInstance().SetItem(m_releaseFishItem.llItemId, m_releaseFishItemCount);
		}
		yield return null;
	}
	
	public override void OnInputEx(GameObject go)
	{
		if (go.name == "PopupLanding Button OK")
		{
			if (PopupLanding.GetInstance() != null)
			{
				PopupLanding.DelInstance();
			}
			ChangeToMainCamera();
		}
	}
	
	public void ShowRetryPopup()
	{
		if(null != runawayFish) {
			runawayFish.isStop = true;
			runawayFish.SetActive(false);
		}
		PopupRetryFight.GetInstance().ShowModal(GUIManager.GetInstance().transform, GUIManager.GetInstance().m_GUICamera ,GUIManager.GetInstance(), null, GameManager.GetInstance().m_nRemainRetryCount, GameManager.GetInstance().m_lRetryCashCost);
	}
	
	/// <summary>
	/// The touch ending: unlike FollowEnd, it switches cameras at once through FinishedRunaway,
	/// with no fade and no popup.
	/// </summary>
	public void FollowEndNonFadeIn()
	{
		isStartedFollowEnd = true;
		
		timerRunaway.Stop();
		isLooAtFish = false;
		
		FinishedRunaway();
	}
	
	void FollowEndNonFadeInReleaseFish()
	{
		isStartedFollowEnd = true;
		
		timerRunaway.Stop();
		isLooAtFish = false;
		
		iTween.Stop(runawayFish.gameObject);
		runawayFish.SetActive(false);
		
		if(m_releaseFishItem != null)
		{
			StartCoroutine(ShowReleaseFishItemPopup());
		}
		else
		{
			ChangeToMainCamera();
		}
	}
	/// <summary>
	/// Names RunawayFadeInDone as the next step and then fades in. Every later fade step follows
	/// the same pattern with its own handler name, and each name must match its method name
	/// exactly.
	/// </summary>
	IEnumerator ChangeToRunawayCamera()
	{
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "RunawayFadeInDone";

		CFadeInOut.FadeIn();		
		yield return null;
	}
	
	public void RunawayFadeInDone()
	{
		mainCamera.gameObject.SetActiveRecursively(false);
		runawayFishCamera.gameObject.SetActiveRecursively(true);
		
		runawayFish.SetActive(true);
		
		runawayFish.SetAnimationSpeed ("idle", 4f);
		runawayFish.AnimationPlay("idle");
		
		GUIManager.GetInstance().SetState(eGUIState.eCutSceneRunaway);
		
		if(m_isReleaseFish)
		{
			SoundManager.GetInstance().Play("fish_release", false, false, false);
			if(PackRunaway.IsExist() == true)
			{
				PackRunaway.instance.HideTip();
			}
		}

		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "RunawayFadeOutDone";
		CFadeInOut.FadeOut();
	}
	
	public void RunawayFadeOutDone()
	{
		// Only from this point do the timer and touches in Update take effect.
		isLooAtFish = true;
		timerRunaway.Start(FOLLOW_TIME);
	}
	
	public void ChangeToMainCamera()
	{
		StartCoroutine(_changeToMainCamera());
	}
	
	IEnumerator _changeToMainCamera()
	{
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "MainCameraFadeInDone";
		
		CFadeInOut.FadeIn();
		
		yield return null;
	}
	
	/// <summary>
	/// Called from the touch ending, the main-camera fade and the retry fade. It idles the player,
	/// stops and hides the fish, resets its idle speed to 1, restores the main camera and sets the
	/// landing-fail GUI state. Without a fish it does nothing, and the cameras stay as they were.
	/// </summary>
	private void FinishedRunaway()
	{
		if( null == runawayFish ) {
			return;
		}

		GameManager.GetInstance().player.Idle();

		iTween.Stop(runawayFish.gameObject);
		runawayFish.SetAnimationSpeed ("idle", 1f);
		runawayFish.SetActive(false);
		
		mainCamera.gameObject.SetActiveRecursively(true);
		runawayFishCamera.gameObject.SetActiveRecursively(false);
		
		GUIManager.GetInstance().SetState(eGUIState.eLandigFailCutSceneEnd);
	}

	public void MainCameraFadeInDone()
	{	
		FinishedRunaway();
		
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "MainCameraFadeIOutDone";
		
		CFadeInOut.FadeOut();
		
	}
	
	public void MainCameraFadeIOutDone()
	{
		// A released fish returns the GUI to fishing. Deactivating this object then also stops its
		// coroutines.
		if(m_isReleaseFish)
		{
			GUIManager.GetInstance().OnFishing();
		}
		gameObject.SetActiveRecursively(false);
	}
	
	public void ChangeToRetry()
	{
		StartCoroutine(_changeToRetry());
	}
	
	IEnumerator _changeToRetry()
	{
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "ChangeToRetryFadeInDone";
		
		CFadeInOut.FadeIn();
		
		yield return null;
	}
	
	/// <summary>
	/// The retry-fight state replaces the landing-fail state that FinishedRunaway has just set.
	/// ChangeToRetryFadeIOutDone then starts DoFightingRetry and deactivates this object.
	/// </summary>
	void ChangeToRetryFadeInDone()
	{
		FinishedRunaway();
		GUIManager.GetInstance().SetState(eGUIState.eFightingRetry);
		
		CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
		CFadeInOut.GetInstance().m_methodToInvokeEnd = "ChangeToRetryFadeIOutDone";
		
		CFadeInOut.FadeOut();
		
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY);
	}
	
	public void ChangeToRetryFadeIOutDone()
	{		
		StartCoroutine(StartRetryFighting());
	}
	
	private IEnumerator StartRetryFighting()
	{
		GameManager.GetInstance().DoFightingRetry();
		
		gameObject.SetActiveRecursively(false);
		yield return null;
	}	
	
	/// <summary>
	/// A debug preview. The camera follows an empty "target" object that slides from 2 units below
	/// the start marker's z to the end marker over 20 seconds. Camera placement matches Run, but
	/// there is no fish, fade or timer.
	/// </summary>
	public void _DebugRun()
	{
		isStartedFollowEnd = false;
		
		runawayFishCamera = GameManager.GetInstance().runawayCamera.GetComponent<LookAtTransform>();
		
		mainCamera = GameManager.GetInstance().mainCamera;
		
		mainCamera.gameObject.SetActiveRecursively(false);
		runawayFishCamera.gameObject.SetActiveRecursively(true);
		
		Vector3 startPosition = start.transform.position;
		startPosition.z -= 2f;
		Vector3 endPosition = end.transform.position;
		
		GameObject target = new GameObject("target");
		target.transform.position = startPosition;
		
		Hashtable args = new Hashtable();
		
		args["position"] = endPosition;
		args["time"] = 20f;
		iTween.MoveTo(target.gameObject, args);
		
		// runway 카메라는 객체를 따라가도록 시킵니다.
		runawayFishCamera.target = target.gameObject.transform;
		
		Transform cameraRun = runawayFishCamera.GetComponent<Transform>();
		Vector3 pos = start.transform.position + start.transform.forward * RUNAWAY_CAMERA_POS_FORWARD + start.transform.right * RUNAWAY_CAMERA_POS_RIGHT;
		pos.y = RUNAWAY_CAMERA_POS_HEIGHT;
		
		cameraRun.gameObject.transform.position = pos;
		cameraRun.LookAt(target.gameObject.transform);
	}
}
