/*
 * A pet that reacts to touch and signals when the aquarium set collection is complete, so the
 * player can collect it with a tap. SetActivity runs a small state machine in m_state. DoReady
 * checks completion through AquariumManager and moves to AquaSetDone, which shows a mark prefab
 * and plays the maxgold animation. A touch in that state sends a collect request through NetFish,
 * and AquaSetGet hides the mark and plays a coin particle. Update polls the first touch each frame
 * and returns finished animations to idle.
 */
using UnityEngine;

public class PetAquaSetPickup : Pet
{
	/// <summary>
	/// Cached from the same GameObject. Release sets it to null, after which Update and Idle return
	/// early.
	/// </summary>
	private Animation		m_animationTarget;
	public PetState			m_state;
	private CElapse			m_timerIdleAnimation = new CElapse();	
	
	/// <summary>
	/// Created the first time the mark is shown, then only switched active or inactive, so later
	/// shows reuse it.
	/// </summary>
	public GameObject		m_aquaFullPack;
	
	/// <summary>
	/// Looks up Dummy_mark here. If it is absent, ShowAquaSetFull places the mark at a fixed local
	/// offset instead.
	/// </summary>
	private void Awake()	
	{
		// Get Component
		m_petType = PetType.AquaSetPickup;
		m_animationTarget = GetComponent<Animation>();
			
		// 초기에 자동으로 생성되는 Default Pet은 방향을 반대로 지정해 줘야 한다.
		SetDirection(PetDirection.Backward);
		
		EffectInit();
		
		// Mark
		m_markRoot = UtilityFunction.GetChildObject(gameObject, "Dummy_mark");
	}
	
	private void Start()	
	{
	}
	
	/// <summary>
	/// Returns at once when the pet has no EffectSpecipic child.
	/// </summary>
	private void EffectInit()
	{
		GameObject effectSpecipic = UtilityFunction.GetChildObject(gameObject, "EffectSpecipic");
		if( effectSpecipic == null )
			return;
		
		GameObject goAnimationNames = UtilityFunction.GetChildObject(effectSpecipic, "AnimationName");
		Transform tsAnimationName = goAnimationNames.gameObject.transform.GetChild(0);
		
		GameObject goAnimationTimes = UtilityFunction.GetChildObject(effectSpecipic, "AnimationTime");
		Transform tsAnimationTime = goAnimationTimes.gameObject.transform.GetChild(0);
		
		GameObject goEffectNames = UtilityFunction.GetChildObject(effectSpecipic, "EffectName");
		Transform tsEffectName = goEffectNames.gameObject.transform.GetChild(0);
		
		GameObject goEffectTypes = UtilityFunction.GetChildObject(effectSpecipic, "EffectType");
		Transform tsEffectType = goEffectTypes.gameObject.transform.GetChild(0);
	}
	
	/// <summary>
	/// Finished animations are handled even in equip mode, because that return comes after them.
	/// Touch input is skipped in equip mode, while the GUI is casting, when touch is disabled,
	/// behind the curtain, or when the GUI refuses touch.
	/// </summary>
	private void Update()
	{
		if( m_isEnableUpdate == false)
			return;
	
		
		if(m_animationTarget == null)
			return;
		
		if(m_timerIdleAnimation == null)
			return;
		
		if(Global.isUpdateDisable == true)
			return;
		
		if(m_state == PetState.eFighting)
			return;
		
		// A finished touch only crossfades back to idle_01 and keeps m_state. A finished
		// maxgold_touch goes through SetActivity(Idle), which also resets m_state to eIdle and
		// ends the collect sequence.
		if(m_animationTarget.IsPlaying("touch") == true)
		{
			if(m_animationTarget["touch"].normalizedTime >= 1.0f)
			{
				Idle();				
			}
		}		
		else if(m_animationTarget.IsPlaying("maxgold_touch") == true)
		{
			if(m_animationTarget["maxgold_touch"].normalizedTime >= 1.0f)
			{
				SetActivity(PetActivityType.Idle, null);				
			}
			
		}
		
		if(m_state == PetState.eEquipMode)
			return;
		
		
		if(GUIManager.GetInstance() != null)
		{
			if(GUIManager.GetInstance().IsStartCasting() == true)
				return;
		}
		
		if(m_isEnableTouch == false)
			return;
		
		// 만약 커튼 상태라면 터치 가능하지 않도록 한다.
		if(GameState.m_bCurtain == false)
		{
			if(GUIManager.GetInstance() != null)
			{
				if(GUIManager.GetInstance().IsEnableTouch() == false)
					return;
			}
			
			// Only the first touch is tested, and it is tested on every frame it is held, so the
			// IsPlaying checks and the resend delay in TouchedPetAquaSetPickup absorb the repeats.
			if(Input.touchCount > 0)
			{
				Vector2		pos = Vector3.zero;
				
				pos = Input.GetTouch(0).position;
				if(IsTouchPet(pos))
				{
					TouchedPetAquaSetPickup();
				}
			}
		}
	}
	
	public override void Release()
	{
		m_animationTarget = null;
	}
	
	public override void SetActivity(PetActivityType activity, ActivityData data)
	{
		switch(activity)
		{
		case PetActivityType.Idle:
			m_state = PetState.eIdle;
			Idle();
			break;
		case PetActivityType.IdleStop:
			IdleStop();
			break;
		case PetActivityType.Fighting:
			m_state = PetState.eFighting;
			SoundPlay(PetSound.fight, false);
			
			Fighting();
			break;
		// State and flags are reset before CheckAquaSetFull because AquaSetDone refuses to run
		// while update is disabled or m_state is eEquipMode; with this order, a completed
		// collection shows its mark at once.
		case PetActivityType.DoReady:
			if(m_animationTarget != null)
				m_animationTarget.Stop();
				
			ShowAquaSetFull(false);
			m_state = PetState.eIdle;
			m_isEnableUpdate = true;
			m_isAlreadySendToServerGet = false;
			Idle();
			
			CheckAquaSetFull();
			break;
		case PetActivityType.EquipMode:
			m_state = PetState.eEquipMode;
			ShowAquaSetFull(false);
			Idle();
			break;
		case PetActivityType.EquipModeInFishery:
			m_state = PetState.eEquipMode;
			ShowAquaSetFull(false);
			Idle();
			break;
		case PetActivityType.CharacterSelect:			
			ShowAquaSetFull(false);
			m_state = PetState.eEquipMode;
			Idle();
			break;
		// Ignored when updates are off, in equip or character select mode, for a friend's pet, or
		// when the GUI is not in eReady.
		case PetActivityType.AquaSetDone:
			
			if(m_isEnableUpdate == false)
				break;
			
			// 캐릭터 선택 상태에서는 AquaSet이 바뀌면 수집을 기대하지 않는다.
			if(m_state == PetState.eEquipMode)
				break;
			
			// 보조로 있는 펫이라면 할필요없다.
			if(m_isFriendPet == true)
				break;
			
			// GUIManager가 NULL 이아니면 해당 상태가 아니면 수행하지 않는다.
			if(GUIManager.GetInstance() != null)
			{
				if(GUIManager.GetInstance().GetState() != eGUIState.eReady)
					break;
			}
			
			// Skipped while a collect request is still pending, so a repeated completion notice
			// does not restart the maxgold animation.
			if(m_isAlreadySendToServerGet == false)
			{
				m_state = PetState.eAquaSetDone;
				
				ShowAquaSetFull(true);
				SetDone();
				SoundPlay(PetSound.setdone, false);
			}
			break;
		case PetActivityType.AquaSetDoneHide:
			
			ShowAquaSetFull(false);
			SoundManager.GetInstance().Stop(GetSoundName(PetSound.setdone));			
			break;
		// Clears m_isAlreadySendToServerGet so the next completion can be shown and collected
		// again.
		case PetActivityType.AquaSetGet:
			
			SoundManager.GetInstance().Stop(GetSoundName(PetSound.setdone));
			SoundPlay(PetSound.setdone_touch, false);
			m_state = PetState.eWaiting;
			
			ShowAquaSetFull(false);
			SetDoneTouch();		
			
			m_isAlreadySendToServerGet = false;
			
			// The particle and coin sound play only on the pet that was tapped, since
			// TouchedPetAquaSetPickup sets m_isSelected; this return leaves the switch just as
			// break would.
			if(m_isSelected == false)
				return;
			
			m_isSelected = false;
						
			ShowSetParticle();					
			break;
		}
	}

	private void SoundPlay(PetSound soundType, bool isLoop)
	{
		string name = GetSoundName(soundType);
		
		SoundManager.GetInstance().PlayEx(name, isLoop, false, true, true);
		
	}
	
	/// <summary>
	/// Appends a fixed suffix to m_name; e.g. m_name "Pet_A" with setdone gives "Pet_A_maxgold".
	/// Any value not listed returns an empty string.
	/// </summary>
	private string GetSoundName(PetSound soundType)
	{
		string name = string.Empty;	
		
		switch(soundType)
		{
		case PetSound.idle:
			name = m_name + "_idle";
			break;
		
		case PetSound.fight:
			name = m_name + "_fight";
			break;
		
		case PetSound.setdone:
			name = m_name + "_maxgold";
			break;
		
		case PetSound.touch:
			name = m_name + "_touch";
			break;
			
		case PetSound.setdone_touch:
			name = m_name + "_maxgold_touch";
			break;
		}
		
		return name;
	}
	
	/// <summary>
	/// Crossfades to idle_01 only. Unlike PetDefault it starts no idle timer, so idle_02 and
	/// idle_03 are never chosen here.
	/// </summary>
	private void Idle()
	{
		if(m_animationTarget == null)
			return;
		
		m_animationTarget.CrossFade("idle_01");
	}
	
	private void IdleStop()
	{
		if(m_timerIdleAnimation.IsActive())
		{
			m_timerIdleAnimation.Stop();
		}
	}
	
	/// <summary>
	/// Needs m_animationTarget set by Awake, because there is no null check before CrossFade.
	/// </summary>
	private void Fighting()
	{
		ShowAquaSetFull(false);
		IdleStop();
		
		m_animationTarget.CrossFade("fighting");
	}
	
	public void SetDone()
	{
		IdleStop();
		m_animationTarget.Play("maxgold");		
	}
	
	private void SetDoneTouch()
	{
		IdleStop();
		m_animationTarget.CrossFade("maxgold_touch");		
	}
	
	/// <summary>
	/// Casts a ray up to 100 units from the main camera through the screen point. A hit counts when
	/// the object's name equals m_name, unless it carries a PetAquaSetPickup whose slot differs. A
	/// name match without that component still counts.
	/// </summary>
	private bool IsTouchPet(Vector3 pos)
	{					
		if(CheckCameraSet() == false)
			return false;
		
		Ray 		ray = m_mainCamera.ScreenPointToRay(pos);
		RaycastHit 	hit = new RaycastHit();
		
		if(Physics.Raycast(ray, out hit, 100))
		{
			if(hit.transform.gameObject.name == m_name)
			{
				PetAquaSetPickup 	compPetSetPickup;
				compPetSetPickup = hit.transform.gameObject.GetComponent<PetAquaSetPickup>();
				
				// 혹시 다른 Slot에도 같은 Pet이 존재할지 모르니 Slot 인덱스도 비교해준다.
				if(compPetSetPickup != null && m_itemSlot != compPetSetPickup.m_itemSlot)
					return false;

				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Ignores touches while touch or maxgold_touch is already playing, so a held finger does not
	/// restart them.
	/// </summary>
	private void TouchedPetAquaSetPickup()
	{
		
		if(m_animationTarget.IsPlaying("touch") == true)
			return;
		
		if(m_animationTarget.IsPlaying("maxgold_touch") == true)
			return;
				
		if(m_state == PetState.eIdle)
		{
			if(m_animationTarget.IsPlaying("touch") == true)
				return;
			
			IdleStop();
			m_animationTarget.CrossFade("touch");

			SoundPlay(PetSound.touch, false);
		}
		else if(m_state == PetState.eAquaSetDone)
		{
			m_isSelected = true;
			
			
			
			if(Global.DebuggingPet == true)
			{
				SetActivity(PetActivityType.AquaSetGet, null);
				return;
			}
			
			// Resend throttle: with a send at Time.time 10, a tap at 13 gives 3 < 5 and is
			// dropped, and a tap at 15.2 sends again.
			if(m_isAlreadySendToServerGet == true)
			{
				float		delayTime = (Time.time - m_timeSendToServerGet);
				int			delay = 5;				
				
				if(delayTime < delay)
					return;
			}
			
			// The pending flag and timestamp are set only when the send reports success. When
			// disconnected, SendToServer_GetAquaSetFullAll clears the flag itself.
			if(SendToServer_GetAquaSetFullAll() == true)
			{
				m_isAlreadySendToServerGet = true;
				m_timeSendToServerGet = Time.time;
			}
		}
	}
	
	/// <summary>
	/// Fills both cameras on first use and returns false if either cannot be found. Touch, mark
	/// display and particle placement all stop early on false.
	/// </summary>
	private bool CheckCameraSet()
	{ 
		if(m_mainCamera == null)
		{
			m_mainCamera = GetAvatarCamera();
			if(m_mainCamera == null)
				return false;
		}
		
		if(m_guiCamera == null)
		{
			m_guiCamera = GetGUICamera();
			if(m_guiCamera == null)
				return false;
		}
	
		return true;
	
	}
	
	private Camera GetAvatarCamera()
	{
		if(PackAvatar.IsExist() == true)
		{
			return PackAvatar.instance.m_cameraAvatar;
		}
		else if(GameManager.GetInstance() != null)
		{
			return GameManager.GetInstance().mainCamera;
		}
		
		return null;
	}
	
	/// <summary>
	/// In the avatar pack scene the GUI camera is found by GameObject name; otherwise GUIManager's
	/// camera is used.
	/// </summary>
	private Camera GetGUICamera()
	{
		if(PackAvatar.IsExist() == true)
		{
			GameObject 	guiCameraObject;		
			guiCameraObject = GameObject.Find("Camera 7 UI");
			if(guiCameraObject == null)
				return null;
			
			Camera	guiCamera = guiCameraObject.GetComponent<Camera>();

			return guiCamera;
		}
		else if(GUIManager.GetInstance() != null)
		{
			return GUIManager.GetInstance().m_GUICamera;
		}
		
		return	null;
	}
	
	/// <summary>
	/// Both showing and hiding return early when the cameras cannot be found.
	/// </summary>
	private void ShowAquaSetFull(bool show)
	{
		if(CheckCameraSet() == false)
			return;
				
		if(show == true)
		{
			if(m_aquaFullPack == null)
			{
				// The mark first goes under the PetMark child, then is moved to m_markRoot below
				// when that exists.
				GameObject		markRoot = UtilityFunction.GetChildObject(gameObject, "PetMark");
				GameObject		prefab = (GameObject)Resources.Load("Prefab/GamePlayScene/PetSetFull");
				m_aquaFullPack = (GameObject)Instantiate(prefab);
				m_aquaFullPack.transform.parent = markRoot.transform;
			}
			
			m_aquaFullPack.gameObject.SetActiveRecursively(true);
			
			if(m_markRoot == null)
			{
				m_aquaFullPack.transform.localPosition = new Vector3(0.09f, 0.0f, 0.32f);
				m_aquaFullPack.transform.localScale = new Vector3(0.004f, 0.004f, 0.004f);
				m_aquaFullPack.transform.localEulerAngles = new Vector3(270.0f, 180.0f, 0.0f);
			}
			else
			{
				m_aquaFullPack.transform.parent = m_markRoot.transform;
				m_aquaFullPack.transform.localPosition = Vector3.zero;
				m_aquaFullPack.transform.localScale = new Vector3(0.004f, 0.004f, 0.004f);
				m_aquaFullPack.transform.localEulerAngles = new Vector3(270.0f, 180.0f, 0.0f);
			}
		}
		else
		{
			if(m_aquaFullPack != null)
				m_aquaFullPack.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Does nothing when no AquariumManager instance exists; otherwise it enters AquaSetDone only
	/// if the set collection is complete.
	/// </summary>
	private void CheckAquaSetFull()
	{
		if(AquariumManager.GetInstance() == null)
			return;
		
		if(AquariumManager.GetInstance().CheckAquariumSetCollectionCompleted() == true)
		{
			SetActivity(PetActivityType.AquaSetDone, null);
		}
	}
	
	/// Send To Server
	public bool SendToServer_GetAquaSetFullAll()
	{
		// Debug Mode
		if(Global.Debugging == true)
			return false;
		
		// Returns false without sending when Global.Debugging is on. When disconnected it returns
		// false and asks NetFish to restore the lobby.
		if(NetFish.instance.IsConnected() == true)
		{
			// Get Coin
			return NetFish.instance.Send_GetAquariumSetProduceAll();
		}
		else
		{
			m_isAlreadySendToServerGet = false;
			NetFish.instance.TryToRestoreLobby();	
			
			return false;
		}
	}
	
	/// <summary>
	/// Reuses a scene object named PetSetParticle if one exists, otherwise instantiates the prefab
	/// under this pet. It projects the pet's world position to the screen with the main camera and
	/// back into GUI-camera world space, so the particle appears over the pet in the UI layer.
	/// </summary>
	public void ShowSetParticle()
	{
		if(CheckCameraSet() == false)
			return;
				
		GameObject		particleObject = GameObject.Find("PetSetParticle");
		ParticleSystem	particle;
		if(null == particleObject)
		{
			particle = CUtility.Instantiate<ParticleSystem>("Prefab/Effect/PetSetParticle");
			particle.gameObject.transform.parent = transform;			
		}
		else
		{			
			particle = particleObject.GetComponent<ParticleSystem>();
		}
		
		Vector3 pos = transform.position;
		Vector3 	screenPos = m_mainCamera.WorldToScreenPoint(pos);
		Vector3 	guiPos = m_guiCamera.ScreenToWorldPoint(screenPos);
		// Fixed shift in GUI world units: 100 forward in z and 20 down in y from the projected
		// point.
		guiPos.z += 100.0f;
		guiPos.y -= 20.0f;
		
		particle.transform.position = guiPos;
			
		// Starts the sound and particle only when it is not already alive, so repeated calls
		// during playback just move it.
		if(particle.IsAlive(true) == false)
		{
			SoundManager.GetInstance().Play("fish_coin", false, false, true);
			
			particle.Play(true);
		}
	}
}
