using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Single scene holder for the player's avatar, a friend's avatar, and the boy and girl used in
/// character selection; s_instance points to the last created copy.
/// </summary>
public class PackAvatar : MonoBehaviourPack {
	//==============================
	// Constants
	//==============================
	public const float MOVE_DURATION= 0.7f;
	//==============================
	// Members
	//==============================
	protected static PackAvatar	s_instance	= null;

	[HideInInspector]
	public static Vector3		m_posCamIntro		= new Vector3( 4.0f, 0.0f			,0.0f );
	[HideInInspector]
	public static Vector3		m_posCamShow		= new Vector3( 4.0f, -106.0f		,0.0f );
	[HideInInspector]
	public static Vector3		m_posCamHide		= new Vector3( 7.0f, -106.0f		,0.0f );
	public static Vector3		m_posAvatar			= new Vector3( 3.19f, -106.81f		,3.4f );
	public static Vector3		m_rotAvatar			= new Vector3( 0.0f, -180.0f		,0.0f );
	public static Vector3		m_posGirl			= new Vector3( 4.6f, -106.74f		,3.1f );
	public static Vector3		m_rotGirl			= new Vector3( 0.0f, -180.0f		,0.0f );
	public static Vector3		m_posBoy			= new Vector3( 3.39f, -106.74f		,3.1f );
	public static Vector3		m_rotBoy			= new Vector3( 0.0f, -180.0f		,0.0f );
	/// <summary>
	/// Sits 100 units to the right of m_posAvatar in x, so the friend is placed apart from the
	/// player's avatar.
	/// </summary>
	public static Vector3		m_posBuddy			= new Vector3( 103.19f, -106.81f	,3.4f );
	public static Vector3		m_rotBuddy			= new Vector3( 0.0f, -180.0f		,0.0f );
	public static Vector3		m_posShadow			= new Vector3( 0.015f, -0.05f		,-0.12f );
	//==============================
	// Member Variables
	//==============================
	public Camera				m_cameraAvatar		= null;
	public Camera				m_cameraBuddy		= null;
	
	public TouchGesture2 touchGesture;//drag in gym
	
	[HideInInspector]
	public Player				m_playerGirl		= null;
	[HideInInspector]
	public Player				m_playerBoy			= null;
	[HideInInspector]
	public Player				m_playerAvatar		= null;
	[HideInInspector]
	public Player				m_playerBuddy		= null;
	
	//====================================
	// Get/Set
	//====================================
	///
	/// 인스턴스 반환
	/// return PackAvatar 인스턴스 반환
	///
	public static PackAvatar instance { get { return s_instance; }}

	//==============================
	// Create / Destroy
	//==============================
	///
	/// 유무 체크
	/// return true:존재, false=없음
	///
	public static bool	IsExist() {
		if( null == s_instance ) { return false; }
		return true;
	}
	///
	/// s_instance 생성 
	/// return Pack_Avatar
	///
	public static PackAvatar Create( Transform parent ) {
		//
		// Key는 Prefab속의 File명
		// Assets/Resources 에부터의 경로
		//
		Object prefab	= Resources.Load("Prefab/Pack/Pack Avatar");
		// Create replaces s_instance without destroying an earlier instance.
		s_instance		= CUtility.Instantiate<PackAvatar>( prefab );
		s_instance.transform.parent = parent;
		prefab = null;
		return s_instance;
	}
	///
	/// DontDestroyOnLoad 호출 
	/// param
	/// return
	///
	public static void DontDestroy() {
		// Requires Create to have run first; s_instance is dereferenced without a null check.
		DontDestroyOnLoad( s_instance.gameObject );
	}
	///
	/// s_instance Destory 
	/// param
	/// return
	///
	public static void Destroy() {
		if( null != s_instance )	{
			// Release runs before the object is destroyed so the avatar is removed while its
			// components are still live.
			s_instance.Release();
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}

	//==============================
	// Event
	//==============================

	///
	/// Notifies the object that script has been reloaded.
	///
	public override void Start() {
		base.Start();
	}

	/// 
	/// Destoryed
	///
	public override void OnDestroy() {
		base.OnDestroy();
		// Clears the static only when this object is the registered one, so destroying a stray
		// copy leaves the live instance in place.
		if( null != s_instance && s_instance == this ) {
			s_instance = null;
		}
	}
	///
	/// Awake 
	/// param
	/// return
	///
	public override void Awake() {
		base.Awake();

		// Both cameras start off; they are turned on only once a character is loaded or shown.
		Avatar_Camera( false );

		Buddy_Camera( false );
	}
	//====================================
	// Avatar Functions
	//====================================
	///
	/// 아바타 존재여부 체크
	/// return true:존재, false:없음
	///
	public bool Avatar_Exist() {
		bool ret = false;
		if( null != m_playerAvatar ) { ret = true; }
		return ret;
	}
	///
	/// Avatar 생성 
	/// param player = 유저정보
	/// return
	///
	public void Avatar_Load( NetUser user ) {
		Character_Load( user, false );
		
		Avatar_Camera( true );
	}
	///
	/// Character 생성
	/// param user = 유저정보
	/// return
	///
	public void Character_Load( NetUser user, bool buddy ) {
		// Gender 0 selects the boy model; any other value selects the girl.
		string fileName = user.m_userInfo.nCharacterGender == 0 ? Global.BoyFileName : Global.GirlFileName;
		Object nPrefab	= ResourceManager.GetInstance().LoadResource<Object>( eResourceType.Character, fileName );
		
		GameObject copyiedObject = (GameObject)GameObject.Instantiate( nPrefab );
		copyiedObject.name = nPrefab.name;
		
		Player player = copyiedObject.GetComponent<Player>();
		player.transform.parent = transform;
		
		player.isAnimationUpdate = true;
		player.isCheckEquipInIdle = true;
		
		// 아바타가 보유하고 있는 아이템 장착 신규 유저/기존 유저 구분없이 아이템 착용
		player.ApplyEquipInfo( user );
		
		// set touchGesture of PackAvatar.
		touchGesture.targetObject = player.gameObject;
		
		// 친구 정보일 경우 친구 플레이어쪽에 세팅 합니다.
		if( buddy ) {
			player.transform.localEulerAngles	= m_rotBuddy;
			// The friend is placed relative to m_cameraBuddy, the player relative to
			// m_cameraAvatar.
			player.transform.localPosition 		= RepositionPlayer( m_posBuddy, true );
			
			m_playerBuddy = player;
			
			if( null != m_playerBuddy.m_pet ){
				m_playerBuddy.m_pet.SetFriendPet(true);
				GameObject cameraNGUI = GameObject.Find("Camera 7 UI");
				Camera cameraUI = cameraNGUI.GetComponent<Camera>();
				// Friend pets use the avatar camera, not the buddy camera.
				m_playerBuddy.m_pet.SetCamera(m_cameraAvatar, cameraUI);
				m_playerBuddy.m_pet.SetPosition( m_playerBuddy.gameObject.transform.parent.gameObject, m_playerBuddy.gameObject, PetPosition.MainRightTop);	
			}
			if( null != m_playerBuddy.m_petSecond ){
				m_playerBuddy.m_petSecond.SetFriendPet(true);
				
				GameObject cameraNGUI = GameObject.Find("Camera 7 UI");
				Camera cameraUI = cameraNGUI.GetComponent<Camera>();
				m_playerBuddy.m_petSecond.SetCamera(m_cameraAvatar, cameraUI);
				m_playerBuddy.m_petSecond.SetPosition( m_playerBuddy.gameObject.transform.parent.gameObject,m_playerBuddy.gameObject,PetPosition.MainLeftTop);
			}
		} else {
			player.transform.localEulerAngles	= m_rotAvatar;
			player.transform.localPosition 		= RepositionPlayer( m_posAvatar, false );
			
			m_playerAvatar = player;
			if( null != m_playerAvatar.m_pet ){
				GameObject cameraNGUI = GameObject.Find("Camera 7 UI");
				Camera cameraUI = cameraNGUI.GetComponent<Camera>();
				m_playerAvatar.m_pet.SetCamera(m_cameraAvatar, cameraUI);
				m_playerAvatar.m_pet.SetPosition(m_playerAvatar.gameObject.transform.parent.gameObject ,m_playerAvatar.gameObject ,PetPosition.RightTop);
			}
			if( null != m_playerAvatar.m_petSecond ){
				GameObject cameraNGUI = GameObject.Find("Camera 7 UI");
				Camera cameraUI = cameraNGUI.GetComponent<Camera>();
				m_playerAvatar.m_petSecond.SetCamera(m_cameraAvatar, cameraUI);
				m_playerAvatar.m_petSecond.SetPosition( m_playerAvatar.gameObject.transform.parent.gameObject,m_playerAvatar.gameObject ,PetPosition.LeftTop);	
			}
		}
		
		nPrefab = null;
	}
	
	///
	/// 	캐릭터의 위치를 화면 비율에 따라 노출 시키게끔 조정 합니다.(와이드는 중앙 정렬, 기본 화면 비율은 오른쪽으로 치우침.)
	/// param	localPos	기본 위치
	/// param	buddy		PackAvatar/PackBuddy 캐릭터 일 경우, true/false 
	/// ret		Vector3		조정된 위치.
	private Vector3 RepositionPlayer( Vector3 localPos, bool buddy ) {
		Camera cam = m_cameraAvatar;
		if( buddy )
			cam = m_cameraBuddy;
		
		// Only the depth (z) of this viewport point is kept; x and y are replaced below.
		Vector3 pos = cam.WorldToViewportPoint( this.transform.position+localPos );
		float has		= (float)Screen.width/(float)Screen.height;
		// Aspect 1.5 or less gives 0, 2.5 or more gives 1; 16:9 (about 1.78) gives about 0.28.
		float hasTrim	= Mathf.Clamp01( has - 1.5f );	// 0.0:1.5, same 1.5:

		float hasTrim2	= -hasTrim * 0.3f;
		
		//원래 이코드는 있었으나 Camera transform에 의해서 모두 변경 되었을 경우 화면이 제대로 나오지 않으므로 수정 함. 
		pos.x = 0.182f - hasTrim2;//오른쪽으로 붙게 됨
		pos.y = 0.056f;
		
		Vector3 worldPos = cam.ViewportToWorldPoint( pos );
		// Returned as an offset from this object, ready to assign to a child's localPosition.
		return ( worldPos - this.transform.position );
	}
	
	///
	/// 새로운 아바타에 연계된 아이템 착용 
	/// param listSheet	장착될 아이템 목록 -> 서버에서 유저의 정보를 받아옵니다AvatarManager.instance.Player().GetEquipItem();
	/// return 
	///
	public void Avatar_Wear( LinkedList<_FISHING_ITEM> listItem ) {
		// Needs a loaded avatar; m_playerAvatar is not null-checked.
		m_playerAvatar.Wear( listItem );
	}
	
	///
	/// 아바타 컴포넌트 상태 반환
	/// return true:켜짐, false:꺼짐
	///
	public bool Avatar_CameraState() {
		return m_cameraAvatar.gameObject.active;
	}
	///
	/// 아바타 컴포넌트 활성화
	/// param active = 활성화 유무 true:켜짐, false=꺼짐
	/// return
	///
	public void Avatar_Camera( bool act ) {
		// Turning the camera on also gives drag input to the avatar; turning it off takes drag
		// input away only if the avatar had it.
		m_cameraAvatar.gameObject.active = act;
		//
		// 월드 화면 켜기/끄기
		//	World/ButtonModel연동
		// 광고용 Avatar보기, World E-Mail Avatar보기
		//
		if( Avatar_Exist() ) {
			if( act ) {
				touchGesture.targetObject = m_playerAvatar.gameObject;
				m_playerAvatar.PetActiveAll( PetActivityType.DoReady, null );
			} else {
				if( touchGesture.targetObject == m_playerAvatar.gameObject ) {
					touchGesture.targetObject = null;
				}
			}
		}
	}
	///
	/// 아바타 보이기 
	/// return
	///
	public void Avatar_Show( float dur ) {
		// The camera is turned on when the move starts, so the slide is visible.
		AnimatePosition.Do( m_cameraAvatar . gameObject ,
			EZAnimation.ANIM_MODE.To,
			m_posCamShow ,
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuarticEaseIn),
			dur,
			0.0f,
			delegate(EZAnimation ez){
				Avatar_Camera( true );
			},
			null);
	}
	///
	/// 아바타 숨기기 
	/// return
	///
	public void Avatar_Hide( float dur ) {
		// The camera is turned off only when the move ends, so the slide stays visible.
		AnimatePosition.Do( m_cameraAvatar . gameObject ,
			EZAnimation.ANIM_MODE.To,
			m_posCamHide ,
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuarticEaseIn),
			dur,
			0.0f,
			null,
			delegate(EZAnimation ez){
				Avatar_Camera( false );
			});
	}
	///
	/// 아바타 삭제 
	/// return
	///
	public void Avatar_Delete() {
		if( null != m_playerAvatar ) {
			Avatar_Camera( false );
			m_playerAvatar.Release();
			Destroy( m_playerAvatar.gameObject );
			m_playerAvatar = null;
		}
	}

	//==============================
	// Intro
	//==============================
	///
	/// 인트로 
	/// param
	/// return
	///
	public void Intro( System.Action complete ) {
		// Jumps to the intro spot first so each intro runs the same path; the move starts after a
		// 0.8 s delay and lasts 1 s.
		m_cameraAvatar.transform.localPosition = m_posCamIntro;
		AnimatePosition.Do( m_cameraAvatar . gameObject ,
			EZAnimation.ANIM_MODE.To,
			m_posCamShow ,
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuarticEaseIn),
			1.0f,
			0.8f,
			delegate(EZAnimation anim){
				Avatar_Camera( true );
			},
			delegate(EZAnimation anim){
				// complete may be null.
				if( null != complete ) { complete(); }
			});
	}
	//====================================
	// Buddy Functions
	//====================================
	///
	/// Buddy 생성 
	/// param player = 펫 종류
	/// param pos = 펫의 로컬 좌표, Y값은 절대값을 사용 - World좌표	
	/// return
	///	
	public void Buddy_Load( NetUser user ) {
		Character_Load( user, true );
		
		Buddy_Camera( true );
	}
	///
	/// Buddy 컴포넌트 활성화
	/// param active = 활성화 유무 true:켜짐, false=꺼짐
	/// return
	///
	public void Buddy_Camera( bool act ) {
		// Same drag-input rule as Avatar_Camera, applied to the friend.
		m_cameraBuddy.gameObject.active = act;
		//
		// 월드 화면 켜기/끄기
		//	World/ButtonModel연동
		// 광고용 Avatar보기, World E-Mail Avatar보기
		//
		if( Buddy_Exist() ) {
			if( act ) {
				touchGesture.targetObject = m_playerBuddy.gameObject;
			} else {
				if( touchGesture.targetObject == m_playerBuddy.gameObject ) {
					touchGesture.targetObject = null;
				}
			}
		}
	}

	///
	/// 버디 존재여부 체크
	/// return true:존재, false:없음
	///
	public bool Buddy_Exist() {
		bool ret = false;
		if( null != m_playerBuddy ) { ret = true; }
		return ret;
	}
	///
	/// Buddy 삭제 
	/// return
	///
	public void Buddy_Delete() {
		if( null != m_playerBuddy ) {
			Buddy_Camera( false );
			m_playerBuddy.Release();
			Destroy( m_playerBuddy.gameObject );
			m_playerBuddy = null;
		}
	}
	//====================================
	// CharacterSelect Functions
	//====================================
	///
	/// 소년/소녀 만들기 
	/// return
	///
	public void Select_Load() {
		//
		// Boy
		//
		Object prefab = ResourceManager.GetInstance().LoadResource<Object>( eResourceType.Character, Global.BoyFileName );
		// Select_SubLoad sorts each model into boy or girl by its instance name, so the two loads
		// may run in either order.
		Select_SubLoad( prefab );
		prefab = null;
		//
		// Girl
		//
		prefab = ResourceManager.GetInstance().LoadResource<Object>( eResourceType.Character, Global.GirlFileName );
		Select_SubLoad( prefab );
		prefab = null;

		// No character takes drag input while both are on screen.
		touchGesture.targetObject = null;//For drag to cast in start room
		
		Avatar_Camera( true );
	}
	///
	/// Select_Load 서브 함수
	/// param prefab
	/// return
	///
	private void Select_SubLoad( Object prefab ) {
		GameObject copyiedObject = (GameObject)GameObject.Instantiate( prefab );
		// The name is copied from the prefab because Select_SubLoad compares it with the file
		// names to tell boy from girl.
		copyiedObject.name = prefab.name;

		Player player = copyiedObject.GetComponent<Player>();
		player.transform.parent = transform;
		player.isAnimationUpdate = true;
		if( player.name == Global.GirlFileName ) {
			m_playerGirl = player;
			player.transform.localEulerAngles	= m_rotGirl;
			player.transform.localPosition 		= m_posGirl;
		} else if( player.name == Global.BoyFileName ) {
			m_playerBoy = player;
			player.transform.localEulerAngles	= m_rotBoy;
			player.transform.localPosition 		= m_posBoy;
		} else {
			//
			// Switch문 Bug대비.
			// 정상적인 조건문으로는 들어오지 않음.
			// Switch Case에서 0이 들어 오지 않는 문제가 발생함.
			//
		}
		// Both selection models always hold the default rod, whatever they had on.
		player.ChangeItemInResource( eResourceType.Rod, "U_RodNormal_Default" );
	}

	///
	/// 소년/소녀 만들기 (리셋 할 경우)
	/// return
	///
	public void ReSelect_Load() {
		if( GameGlobal.me.m_userInfo.nCharacterGender == 0 ) { 		// boy
			// The current avatar is reused as the player's own gender; only the other gender is
			// loaded new.
			m_playerBoy = m_playerAvatar;
			m_playerBoy.transform.localEulerAngles	= m_rotBoy;
			m_playerBoy.transform.localPosition 	= m_posBoy;
			
			Object prefab = ResourceManager.GetInstance().LoadResource<Object>( eResourceType.Character, Global.GirlFileName );
			Select_SubLoad( prefab );
		} else {													// girl
			m_playerGirl = m_playerAvatar;
			m_playerGirl.transform.localEulerAngles	= m_rotGirl;
			m_playerGirl.transform.localPosition 	= m_posGirl;
			
			Object prefab = ResourceManager.GetInstance().LoadResource<Object>( eResourceType.Character, Global.BoyFileName );
			Select_SubLoad( prefab );
		}

		touchGesture.targetObject = null;//For drag to cast in start room
		Avatar_Camera( true );
	}
	///
	/// 소년/소녀 만들기 (리셋 할 경우, 가운데로 이동)
	/// return
	///
	public void Select_Align() {
		// Moves the chosen character to the usual avatar spot over 0.3 s; m_playerAvatar must
		// already be set by Select_Gender.
		Vector3 v = RepositionPlayer( m_posAvatar, false );
		AnimatePosition.Do( m_playerAvatar.gameObject ,
			EZAnimation.ANIM_MODE.To,
			v ,
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuarticEaseIn),
			0.3f,
			0.0f,
			null,
			null);
	}
	///
	/// 소년/소녀 제거
	/// param gender 남겨질 성별
	/// return
	///
	public void Select_Gender( NetUser.GENDER gender ) {
		if( gender == NetUser.GENDER.GIRL ) {
			// The character not chosen is released and destroyed, and the chosen one becomes
			// m_playerAvatar.
			this.m_playerBoy.Release();
			Destroy( m_playerBoy.gameObject );
			m_playerBoy = null;
			
			touchGesture.targetObject=this.m_playerGirl.gameObject;
			
			this.m_playerGirl.isCheckEquipInIdle = true;
			m_playerAvatar = m_playerGirl;
		} else if( gender == NetUser.GENDER.BOY ) {
			m_playerGirl.Release();
			Destroy( m_playerGirl.gameObject );
			m_playerGirl = null;
			
			touchGesture.targetObject=this.m_playerBoy.gameObject;
			
			m_playerBoy.isCheckEquipInIdle = true;
			m_playerAvatar = m_playerBoy;
		} else {
			//
			// Switch문 Bug대비.
			// 정상적인 조건문으로는 들어오지 않음.
			// Switch Case에서 0이 들어 오지 않는 문제가 발생함.
			//
		}
	}
	///
	/// 초기화
	///
	public void Release() {
		if( m_playerAvatar != null && m_playerAvatar != null ) {
			m_playerAvatar.Release();
			Destroy( m_playerAvatar.gameObject );
			m_playerAvatar = null;
		}
	}
	
	///
	/// 슬롯에 의한 아이템 벗기기(PackAvatar Layout)
	/// UIPackTakeOff.cs -\- > PackAvatar
	/// parma slot = 슬루 번호, itemID = 아이템 키값
	public void TakeOff(ITEM_SLOT slot, long itemID){
		// Does nothing when no avatar is loaded.
		if( m_playerAvatar == null ){
			return;
		}
		m_playerAvatar.TakeOffItem( slot, itemID );
	}
}
