/*
 * Runs one pet's on-screen behaviour: it cycles idle animations, reacts to touches, shows a "coin
 * full" marker and asks the server to collect the stacked aquarium coins. SetActivity is the entry
 * point that other code and this class's own methods call to change m_state. Update polls the
 * playing clip each frame to choose the next idle clip or return to idle, then reads the first
 * touch. Touching the pet while m_state is eMaxGold, or touching the marker, sends a collect
 * request with a five-second cooldown. When SetActivity later receives AquaCoinGet, it clears the
 * pending flag and plays the collect animation and effects.
 */
using UnityEngine;

public class Pinky : Pet
{
	/// <summary>
	/// Started by Idle with a random duration; Update reads it when an idle clip ends to decide
	/// whether idle_02 plays next.
	/// </summary>
	CElapse 	m_timerIdleAnimation = new CElapse();
	Animation m_animationTarget = null;
	GameObject m_coinFull;
	/// <summary>
	/// Created on first demand in ShowAquaCoinFull and then reused; it is shown or hidden rather
	/// than destroyed.
	/// </summary>
	public GameObject m_aquaFullPack = null;
	/// <summary>
	/// Read by Update and TouchedPinky to gate animation changes and touch handling; written only
	/// through SetActivity.
	/// </summary>
	public PetState m_state = PetState.eIdle;
	
	public Pinky()
	{

	}
	// Use this for initialization
	void Awake ()
	{
		m_petType = PetType.Pinky;
		m_animationTarget = this.GetComponent<Animation>();
		// Stays null if the object has no Dummy_mark child, and ShowAquaCoinFull then places the
		// marker at a fixed offset instead.
		SetDirection(PetDirection.Backward);

		m_markRoot = UtilityFunction.GetChildObject(gameObject, "Dummy_mark");
	}

	void Start() {
	}
	
	/// <summary>
	/// After this runs, the null timer makes Update return early on every frame.
	/// </summary>
	public override void Release()
	{
		m_coinFull = null;
		m_animationTarget = null;	
		m_timerIdleAnimation = null;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if (m_isEnableUpdate == false)
			return;

		if (m_animationTarget == null)
			return;

		if (m_timerIdleAnimation == null)
			return;

		if (Global.isUpdateDisable == true)
			return;

		// While fighting, no idle cycling or touch handling runs.
		if (m_state == PetState.eFighting)
			return;
			

	    // idle_01 and idle_03 alternate until the timer has fired. If Idle started it with 3
	    // seconds, the first idle clip to end after those 3 seconds cross-fades to idle_02. When
	    // idle_02 ends, Idle() restarts idle_01 with a new timer.
	    if (m_animationTarget.IsPlaying("idle_01"))	
	    { 
			// A normalizedTime of 1 or more means the clip has reached its end at least once.
			if (m_animationTarget["idle_01"].normalizedTime >= 1)
			{
				if (m_timerIdleAnimation.IsActive())
				{
					if (m_timerIdleAnimation.IsTriggered()) 
					{
						m_animationTarget.CrossFade("idle_02");
					}
					else 
					{
						m_animationTarget.CrossFade("idle_03");
					}
				}
				else 
				{
					m_animationTarget.CrossFade("idle_03");
				}
			}
		}
		else if (m_animationTarget.IsPlaying("idle_03"))	
	    { 
			if (m_animationTarget["idle_03"].normalizedTime >= 1)
			{
				if (m_timerIdleAnimation.IsActive())
				{
					if (m_timerIdleAnimation.IsTriggered()) 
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
		else if (m_animationTarget.IsPlaying("idle_02"))	
	    { 
			if (m_animationTarget["idle_02"].normalizedTime >= 1)
			{
				Idle();
			}
		}
		else if (m_animationTarget.IsPlaying("touch"))	
	    { 
			if (m_animationTarget["touch"].normalizedTime >= 1)
			{
				Idle();
			}
		}
		else if (m_animationTarget.IsPlaying("maxgold_touch"))
		{
			// Ending the collect animation goes through SetActivity so that m_state returns to
			// eIdle after the eWaiting set by AquaCoinGet.
			if (m_animationTarget["maxgold_touch"].normalizedTime >= 1)
			{
				m_animationTarget.Stop("maxgold_touch");

				SetActivity(PetActivityType.Idle, null);
			}
		}

		// The animation handling above also runs in equip mode; only the touch handling below is
		// skipped.
		if (m_state == PetState.eEquipMode)
			return;
		if (GUIManager.GetInstance() != null && GUIManager.GetInstance().IsStartCasting() )
		{
			return;
		}

		if (m_isEnableTouch == false)
			return;

		if (GameState.m_bCurtain == true)
			return;

		if (GUIManager.GetInstance() != null && GUIManager.GetInstance().IsEnableTouch() == false)
			return;
		
		
		// Only the first touch counts, and it is checked against this pet before the coin-full
		// marker.
		if (Input.touchCount > 0)
		{
			Vector2 touchPos  = new Vector2( 0, 0);
			touchPos = Input.GetTouch(0).position;
			if (IsTouchPinky(touchPos) == true)
			{
				TouchedPinky();
			}
			else
			{
				if ( IsTouchCoinFull(touchPos) == true )
				{
					// Marks this pet as the one the player used, so that AquaCoinGet shows the
					// coin particle.
					m_isSelected = true;	
					GetAquaCoinAll();
				}
			}
		}

	}	
	
	void TouchedPinky()
	{
		// Only eIdle and eMaxGold respond; touches in eWaiting, eEquipMode and other states are
		// ignored.
		if (m_state == PetState.eIdle)
		{
			TouchAction();
		}
		else if (m_state == PetState.eMaxGold)
		{
			m_isSelected = true;
			GetAquaCoinAll();
		}
	}
	
	
	void GetAquaCoinAll()
	{
		// The debug path skips the server and delivers a fixed 500 coins straight to SetActivity.
		if (Global.Debugging)
		{
			ActivityData_AquaCoinGet data = new ActivityData_AquaCoinGet();
			data.money = 500;
			SetActivity(PetActivityType.AquaCoinGet, data);
			return;
		}


		if (m_isAlreadySendToServerGet == true )
		{
			// Example: a request sent at 10.0 s blocks a touch at 13.0 s (a gap of 3, under 5),
			// but a touch at 15.2 s sends again.
			float diffTime = Time.time -  m_timeSendToServerGet;
			const int coolTime = 5;
			if ( diffTime < coolTime )
			{ 
				return;
			}			
		}

		// The flag and timestamp are set only when the send succeeds, so a failed send leaves no
		// cooldown.
		if( SendToServer_GetAquaCoinFullAll() )
		{ 
			m_isAlreadySendToServerGet = true;
			m_timeSendToServerGet = Time.time;
		}
	}
	
	
	
	/////////////////////////////////////////////////////////////////
	// sound 
	void PinkySoundPlay(PetSound soundType, bool isLoop)
	{
		string soundName = GetSoundName(soundType);
		// A sound named after m_name in an asset bundle is preferred; otherwise a fixed Pinky_
		// clip is played.
		if (UtilityFunction.IsExistAssetBundle(eResourceType.Audio, soundName))
		{
			SoundManager.GetInstance().PlayEx(soundName, isLoop, false, true, true);
		}
		else 
		{
			switch(soundType) 
			{ 
				case PetSound.idle:		SoundManager.GetInstance().Play("Pinky_idle", isLoop, false, false); break;
				case PetSound.fight:	SoundManager.GetInstance().Play("Pinky_fight", isLoop, false, false); break;
				case PetSound.maxgold:  SoundManager.GetInstance().Play("Pinky_maxgold", isLoop, false, false); break;
				case PetSound.maxgold_touch:  SoundManager.GetInstance().PlayEx("Pinky_maxgold_touch", isLoop, false, false, true); break;
				case PetSound.touch:	SoundManager.GetInstance().Play("Pinky_touch", isLoop, false, false); break;
			}
		}
	}

    public void Idle()
	{
		if(m_animationTarget==null)return;	
		// Cross-fades back to idle_01 and restarts the timer with a whole number from 1 to 5,
		// because the int Random.Range excludes its upper bound.
		m_animationTarget.CrossFade("idle_01");
		
		if (m_timerIdleAnimation.IsActive())
		{
			m_timerIdleAnimation.Stop();	
		}
		
		int randomTime = Random.Range(1, 6);
		m_timerIdleAnimation.Start(randomTime);
	}	
	
	public void IdleStop()
	{
		if (m_timerIdleAnimation.IsActive())
		{
			m_timerIdleAnimation.Stop();	
		}
	}
	
	void TouchAction()
	{
		// Repeated touches during the touch clip don't restart it or replay its sound.
		if (m_animationTarget.IsPlaying("touch"))
			return;
			
		IdleStop();
		m_animationTarget.CrossFade("touch");
		PinkySoundPlay(PetSound.touch, false);
	}
	
	public void Fighting()
	{
		ShowAquaCoinFull(false);
		IdleStop();
		m_animationTarget.CrossFade("fighting");
	}

	public void MaxGold()
	{
		IdleStop();
		// Play switches to the clip at once, without the blend that CrossFade uses elsewhere.
		m_animationTarget.Play("maxgold");
	}
	
	void MaxGoldTouch()
	{
		IdleStop();
		m_animationTarget.CrossFade("maxgold_touch");
	}
	
	string GetSoundName(PetSound soundType)
	{
		// A sound type that isn't listed returns an empty name.
		string sound = string.Empty;
		switch(soundType) 
		{ 
			case PetSound.idle:		sound = m_name + "_idle"; break;
			case PetSound.fight:	sound = m_name + "_fight"; break;
			case PetSound.maxgold:  sound = m_name + "_maxgold"; break;
			case PetSound.touch:	sound = m_name + "_touch"; break;
			case PetSound.maxgold_touch:  sound = m_name + "_maxgold_touch"; break;
		}
		return sound;
	}
	
	// activity ///////////////////////////////////////////////
	public override void SetActivity(PetActivityType activity, ActivityData data)
	{
		
		switch(activity)
		{
			case PetActivityType.Idle:			m_state = PetState.eIdle;
														Idle();	break;
			case PetActivityType.IdleStop:			IdleStop();	break;														
			case PetActivityType.Fighting:		m_state = PetState.eFighting;
														PinkySoundPlay(PetSound.fight, false);
														Fighting();	break;
			// The order matters: update is re-enabled and the state is set to eIdle before
			// CheckAquaCoinFull, which may call back into AquaCoinFull, whose guards need both.
			case PetActivityType.DoReady:
				ShowAquaCoinFull(false);
				m_state = PetState.eIdle;
				m_isEnableUpdate = true;
				Idle();	
				CheckAquaCoinFull();
				break;														

			case PetActivityType.AquaCoinFull:
				{
						// The marker is refused when updates are off, in equip mode, for a
						// friend's pet, or while the GUI isn't in eReady.
						if (m_isEnableUpdate == false)
							break;
						
						if (m_state == PetState.eEquipMode)
							break;
		
						if ( m_isFriendPet == true )
							break;

						if ( GUIManager.GetInstance() != null && GUIManager.GetInstance().GetState() != eGUIState.eReady)
						{
							break;
						}
						
						// While a collect request is pending, the full state is not shown again.
						if (m_isAlreadySendToServerGet == false)
						{
							m_state = PetState.eMaxGold;
							ShowAquaCoinFull(true);
							MaxGold(); 
							PinkySoundPlay(PetSound.maxgold, false);
						}
				}	
				break;		
													
			case PetActivityType.AquaCoinFullHide:			
				{
						ShowAquaCoinFull(false);
						SoundManager.GetInstance().Stop(GetSoundName(PetSound.maxgold));
				}  break;		

			case PetActivityType.AquaCoinGet:			
				{
						SoundManager.GetInstance().Stop(GetSoundName(PetSound.maxgold));
						PinkySoundPlay(PetSound.maxgold_touch, false);
						// eWaiting makes TouchedPinky ignore touches until Update sees
						// maxgold_touch end and returns the pet to Idle.
						m_state = PetState.eWaiting;	
						ShowAquaCoinFull(false);
						MaxGoldTouch();
						m_isAlreadySendToServerGet = false;
						
						if (m_isSelected == false)
							return;
						m_isSelected = false;
						// The cast expects data to be an ActivityData_AquaCoinGet.
						ActivityData_AquaCoinGet coinGetData = (ActivityData_AquaCoinGet)data;
						ShowCoinParticle(coinGetData.money);
				}  break;		
			
			case PetActivityType.EquipMode:			m_state = PetState.eEquipMode; 	
														ShowAquaCoinFull(false);
														Idle();	break;
			case PetActivityType.EquipModeInFishery:			m_state = PetState.eEquipMode; 	
														ShowAquaCoinFull(false);
														Idle();	break;
			case PetActivityType.CharacterSelect: ShowAquaCoinFull(false); m_state = PetState.eEquipMode; Idle(); break;
		}
		
	}
	
	// touch event true is touched pinky 
	bool IsTouchPinky(Vector3 pos)
	{
		if ( false == CheckCameraSet() )
		{
			return false;
		}
		
		
		// The ray reaches 100 units. A hit counts only if it is a Pinky with the same m_itemSlot,
		// so another pet instance doesn't claim the touch.
		Ray ray = m_mainCamera.ScreenPointToRay(pos);
		RaycastHit rayHit = new RaycastHit();
		if(Physics.Raycast(ray, out rayHit, 100))
		{
			Pinky selectedPinky = rayHit.transform.gameObject.GetComponent<Pinky>();
			if( selectedPinky != null )
			{
				if( selectedPinky.m_itemSlot == this.m_itemSlot )
				{ 
					return true;
				}
			}
		}
		return false;
	}
	
	// touch event is touched coin full ?
	bool IsTouchCoinFull(Vector3 pos)
	{
		if ( false == CheckCameraSet() )
		{
			return false;
		}
		
		Ray ray = m_mainCamera.ScreenPointToRay(pos);
		RaycastHit rayHit = new RaycastHit();
		// The ray reaches 1000 units, and a hit is matched by the exact object name CoinFull.
		if(Physics.Raycast(ray, out rayHit, 1000))
		{
			 if( rayHit.transform.gameObject.name == "CoinFull")
			{
				return true;
			}
		}
		return false;
	}
	
	
	bool CheckCameraSet()
	{
		// Each call fills at most one missing camera: the main camera first, then the GUI camera
		// on a later call once the main camera is set.
		if (m_mainCamera == null)
		{	
			m_mainCamera = GetAvatarCamera();
			if (m_mainCamera == null)
			{
				return false;
			}
		}
		else if (m_guiCamera == null)
		{	
			m_guiCamera = GetGUICamera(); 
			if (m_guiCamera == null)
			{
				return false;
			}
		}
		
		return true;
	}
	
	// UI
	public void ShowAquaCoinFull(bool show)
	{
		if (false == CheckCameraSet()) 
		{ 
			return;
		}
		
		if ( show )
		{
			// The marker is parented to the first SkinnedMeshRenderer in the children; with no
			// renderer, nothing is shown.
			if( m_aquaFullPack == null )
			{ 
				SkinnedMeshRenderer renderer = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
				if(renderer == null) return;
				GameObject prefab = (GameObject)Resources.Load("Prefab/GamePlayScene/CoinFull");
				m_aquaFullPack = (GameObject)GameObject.Instantiate(prefab);
				 m_aquaFullPack.transform.parent = renderer.transform;
			}		
			
			m_aquaFullPack.gameObject.SetActiveRecursively(true);
			
			if (m_markRoot == null)
			{
				m_aquaFullPack.transform.localPosition = new Vector3(0.06f, 0.0f, 0.26f);
				m_aquaFullPack.transform.localScale = new Vector3(0.004f, 0.004f, 0.004f);
			    m_aquaFullPack.transform.localEulerAngles = new Vector3(270.0f, 180.0f, 0.0f);
			}
			else 
			{ 
				// With a mark root, the marker is moved under it and centred there; scale and
				// rotation match the fallback branch.
				m_aquaFullPack.transform.parent = m_markRoot.transform;
				m_aquaFullPack.transform.localPosition = Vector3.zero;
				m_aquaFullPack.transform.localScale = new Vector3(0.004f, 0.004f, 0.004f);
			    m_aquaFullPack.transform.localEulerAngles = new Vector3(270.0f, 180.0f, 0.0f);
			}
		}
		else 
		{
			if( m_aquaFullPack != null )
			{ 			
				m_aquaFullPack.gameObject.SetActiveRecursively(false);
			}			
		} 
	}
	// UI
	public void ShowCoinParticle(long money)
	{
		if (false == CheckCameraSet()) 
		{ 
			return;
		}
	
		//Particle
		GameObject coinParticleObj = GameObject.Find("CoinParticle");
		ParticleSystem particleSystem;
		if (null == coinParticleObj) 
		{
			particleSystem = CUtility.Instantiate<ParticleSystem>("Prefab/Effect/CoinParticle");
			particleSystem.gameObject.transform.parent = this.transform;
		}
		else 
		{
			particleSystem = coinParticleObj.GetComponent<ParticleSystem>();
		}
					
		Vector3 pos = this.transform.position;
		// The pet's world position is projected to the screen by the main camera, then back into
		// world space by the GUI camera, then shifted so the effect sits in front of and below the
		// pet.
		Vector3 posWorldToScreenPoint = m_mainCamera.WorldToScreenPoint( pos );
		Vector3 posScreenToWorldPoit = m_guiCamera.ScreenToWorldPoint(posWorldToScreenPoint);
		posScreenToWorldPoit.z += 100.0f;
		posScreenToWorldPoit.y -= 100.0f;
	
		particleSystem.transform.position = posScreenToWorldPoit;
	
		//NumberEffect	
		GameObject numberEffectObj = GameObject.Find("NumberEffect");
		// A new burst and number effect start only when the last burst has finished and no
		// NumberEffect exists, so collections in quick succession don't stack effects.
		if ( particleSystem.IsAlive() == false && null == numberEffectObj) 
		{
			NumberEffect numberEffect = CUtility.Instantiate<NumberEffect>("Prefab/Effect/NumberEffect");
			numberEffect.transform.position = particleSystem.transform.position;
			numberEffect.PlayAnim( money );
			SoundManager.GetInstance().Play("fish_coin", false, false, true);
			particleSystem.Play();
		}
	
	}
	
	Camera GetAvatarCamera()
	{
		// The avatar pack's camera is preferred when it exists; otherwise the game manager's main
		// camera is used.
		if ( PackAvatar.IsExist() )
		{
			return PackAvatar.instance.m_cameraAvatar;
		}
		else if (GameManager.GetInstance() != null )
		{ 
			return GameManager.GetInstance().mainCamera;
		}
		return null;
	}

	Camera GetGUICamera()
	{
		if ( PackAvatar.IsExist() )
		{
			GameObject cameraGUI = GameObject.Find ("Camera 7 UI");
			if(cameraGUI == null) return null;
			Camera guiCamera = cameraGUI.GetComponent<Camera>();
			
			return guiCamera;
		}
		else if (GUIManager.GetInstance() != null )
		{
			return GUIManager.GetInstance().m_GUICamera;
		}
		return null;
	}

	public bool SendToServer_GetAquaCoinFullAll()
	{
		// When disconnected, the pending flag is cleared and a lobby restore is attempted; the
		// method then returns false, so no cooldown starts.
		if (NetFish.instance.IsConnected())
		{
			return NetFish.instance.Send_GetAquariumStackPointAll();
		}
		else 
		{ 
			m_isAlreadySendToServerGet = false;
			NetFish.instance.TryToRestoreLobby();
		}
		return false;
	}
	
	void CheckAquaCoinFull()
	{
		if (AquariumManager.GetInstance() == null)
			return;
			
		// Enters the full state through SetActivity only when the aquarium reports its gold as
		// full.
		if (AquariumManager.GetInstance().CheckAquariumGoldFull())
		{
			SetActivity(PetActivityType.AquaCoinFull, null);
		}
	}
}
