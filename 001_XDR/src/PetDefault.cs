/*
 * A basic pet that idles, fights and reacts to touch, with no collection logic. SetActivity sets
 * m_state and calls Idle or Fighting. Idle starts a timer with a random delay, and Update reads
 * that timer each time an idle clip ends to choose among idle_01, idle_02 and idle_03. Update also
 * polls the first touch and plays the touch clip only while m_state is eIdle.
 */
using UnityEngine;

public class PetDefault : Pet 
{
	private Animation		m_animationTarget;
	public PetState			m_state;
	/// <summary>
	/// Restarted with a new random delay on every Idle call; Update reads it only when an idle clip
	/// has finished.
	/// </summary>
	private CElapse			m_timerIdleAnimation = new CElapse();	
		
	
	/// <summary>
	/// Default pets created automatically are turned backward here, before any positioning.
	/// </summary>
	private void Awake()	
	{
		// Get Component
		m_petType = PetType.Default;
		m_animationTarget = GetComponent<Animation>();
			
		// 초기에 자동으로 생성되는 Default Pet은 방향을 반대로 지정해 줘야 한다.
		SetDirection(PetDirection.Backward);
	}
	
	private void Start()	
	{
	}
	
	/// <summary>
	/// Nothing runs while fighting. Idle clips chain by finishing time, and touch input is checked
	/// after animation handling on every frame.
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
		
		// When idle_01 ends and the timer is running, a triggered timer picks idle_02 and an
		// untriggered one picks idle_03, falling back to idle_01 when the clip is missing. With no
		// running timer, idle_03 is chosen if it exists.
		if(m_animationTarget.IsPlaying("idle_01") == true)
		{
			if(m_animationTarget["idle_01"].normalizedTime >= 1.0f)
			{
				if(m_timerIdleAnimation.IsActive())
				{
					if(m_timerIdleAnimation.IsTriggered() == true)
					{
						if(m_animationTarget["idle_02"] != null)
						{
							m_animationTarget.CrossFade("idle_02");
						}
						else
						{
							m_animationTarget.CrossFade("idle_01");
						}
					}
					else
					{
						if(m_animationTarget["idle_03"] != null)
						{
							m_animationTarget.CrossFade("idle_03");
						}
						else
						{
							m_animationTarget.CrossFade("idle_01");
						}
					}
				}
				else
				{
					if(m_animationTarget["idle_03"] != null)
					{
						m_animationTarget.CrossFade("idle_03");
					}
				}
			}
		}
		else if(m_animationTarget.IsPlaying("idle_03") == true)
		{
			if(m_animationTarget["idle_03"].normalizedTime >= 1.0f)
			{
				if(m_timerIdleAnimation.IsActive())
				{
					if(m_timerIdleAnimation.IsTriggered() == true)
					{
						m_animationTarget.CrossFade("idle_02");
					}
					else
					{
						m_animationTarget.CrossFade("idle_01");
					}
				}
				else
				{
					m_animationTarget.CrossFade("idle_01");
				}
			}
			
		}
		else if(m_animationTarget.IsPlaying("idle_02") == true)
		{
			if(m_animationTarget["idle_02"].normalizedTime >= 1.0f)
			{
				Idle();	
			}		
		}
		else if(m_animationTarget.IsPlaying("touch") == true)
		{
			if(m_animationTarget["touch"].normalizedTime >= 1.0f)
			{
				Idle();				
			}
		}
				
		// 만약 커튼 상태라면 터치 가능하지 않도록 한다.
		if(GameState.m_bCurtain == false)
		{
			if(GUIManager.GetInstance() != null)
			{
				if(GUIManager.GetInstance().IsEnableTouch() == false)
					return;
			}
			
			if(Input.touchCount > 0)
			{
				Vector2		pos = Vector3.zero;
				
				pos = Input.GetTouch(0).position;
				if(IsTouchPet(pos))
				{
					TouchedPetDefault();
				}
			}
		}
	}
	
	public override void Release()
	{
		m_animationTarget = null;
	}
	
	/// <summary>
	/// Activity types not listed, including the AquaSet ones, are ignored by this pet.
	/// </summary>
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
		case PetActivityType.DoReady:			
			m_state = PetState.eIdle;
			m_isEnableUpdate = true;
			Idle();
			break;
		case PetActivityType.EquipMode:
			m_state = PetState.eEquipMode;
			Idle();
			break;
		case PetActivityType.EquipModeInFishery:
			m_state = PetState.eEquipMode;
			Idle();
			break;
		case PetActivityType.CharacterSelect:
			m_state = PetState.eEquipMode;
			Idle();
			break;
		}
	}

	private void SoundPlay(PetSound soundType, bool isLoop)
	{
		string name = GetSoundName(soundType);
		SoundManager.GetInstance().PlayEx(name, isLoop, false, true, true);
	}
	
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
		
		case PetSound.maxgold:
			name = m_name + "_maxgold";
			break;
		
		case PetSound.touch:
			name = m_name + "_touch";
			break;
			
		case PetSound.maxgold_touch:			
			name = m_name + "_maxgold_touch";
			break;
		}
		
		return name;
	}
	
	/// <summary>
	/// Random.Range with ints excludes the maximum, so the delay is 1 to 5; e.g. a roll of 3 starts
	/// the timer with 3.
	/// </summary>
	private void Idle()
	{
		if(m_animationTarget == null)
			return;
		
		m_animationTarget.CrossFade("idle_01");
		
		if(m_timerIdleAnimation.IsActive())
		{
			m_timerIdleAnimation.Stop();
		}			
	
		int 	delay;	
		delay = UnityEngine.Random.Range(1, 6);			
		
		m_timerIdleAnimation.Start(delay);		
	}
	
	private void IdleStop()
	{
		if(m_timerIdleAnimation.IsActive())
		{
			m_timerIdleAnimation.Stop();
		}
	}
	
	private void Fighting()
	{
		IdleStop();
		
		m_animationTarget.CrossFade("fighting");
	}
	
	/// <summary>
	/// Same hit rule as the pickup pet: the name must equal m_name, and a PetDefault on another
	/// slot is rejected.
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
				PetDefault 	compPetDefault;
				compPetDefault = hit.transform.gameObject.GetComponent<PetDefault>();
				
				// 혹시 다른 Slot에도 같은 Pet이 존재할지 모르니 Slot 인덱스도 비교해준다.
				if(compPetDefault != null && m_itemSlot != compPetDefault.m_itemSlot)
					return false;
				
				return true;
			}
		}
		
		return false;
	}
	
	private void TouchedPetDefault()
	{	
		if(m_state == PetState.eIdle)
		{
			if(m_animationTarget.IsPlaying("touch") == true)
				return;
			
			IdleStop();
			m_animationTarget.CrossFade("touch");

			SoundPlay(PetSound.touch, false);
		}
	}
	
	/// <summary>
	/// Fills m_mainCamera on demand. If no camera is available it returns false, and IsTouchPet
	/// ignores the touch.
	/// </summary>
	private bool CheckCameraSet()
	{ 
		if(m_mainCamera == null)
		{
			m_mainCamera = GetAvatarCamera();
			if(m_mainCamera == null)
				return false;
		}
		else if(m_guiCamera == null)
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
}
