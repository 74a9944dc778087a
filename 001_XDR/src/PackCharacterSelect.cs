/*
 * Loads the character-select panel from a prefab into a static singleton, points its slide and its
 * boy and girl buttons at a camera and script from the caller, and on a reselect gives the other
 * character the given user's equipment, then places level panels and pets for both. Create clears
 * the reselect flag, so SetReSelect must run after Create if Destroy is to clear
 * PackLevel.instance as well. SetReSelect reads both the boy and the girl players of
 * PackAvatar.instance, so both must already exist there, as after PackAvatar.ReSelect_Load.
 */
using UnityEngine;

public class PackCharacterSelect : MonoBehaviourPack {
	/// <summary>
	/// Static, so it outlives the instance; only SetReSelect sets it, each Create clears it, and
	/// Destroy reads it after the instance is gone.
	/// </summary>
	public static bool			m_isReSelect		= false;
	///
	/// 전역
	///
	protected static PackCharacterSelect s_instance;
	//==============================
	// 멤버 변수
	//==============================
	public UIButtonEx			m_buttonBoy			= null;
	public UIButtonEx			m_buttonGirl		= null;
	//==============================
	// 함수
	//==============================
	///
	/// 인스턴스 반환
	/// return PackCharacterSelect 인스턴스 반환
	///
	public static PackCharacterSelect instance { get { return s_instance; }}
	//==============================
	// 생성/삭제/변경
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
	/// return Pack_CharacterSelect
	///
	public static PackCharacterSelect Create( Transform parent ) {
		// Cleared here so that a plain Create after an earlier reselect does not make Destroy
		// clear PackLevel.instance.
		m_isReSelect = false;
		//
		// Key는 Prefab속의 File명
		// Assets/Resources 에부터의 경로
		//
		Object prefab	= Resources.Load( "Prefab/Pack/Pack CharacterSelect" );
		s_instance		= CUtility.Instantiate<PackCharacterSelect>( prefab );
		s_instance.transform.parent = parent;
		prefab = null;
		return s_instance;
	}
	///
	///	생성후 초기화 함수 호출 (Create) 
	///
	public static PackCharacterSelect Create( Transform parent, Camera cam, MonoBehaviourEx mono ) {
		PackCharacterSelect pack = Create( parent );
		// Setup runs right after the prefab is instantiated, so both buttons invoke mono from
		// their first press.
		pack.Setup( cam, mono );
		return pack;
	}
	///
	/// s_instance Destroy 
	/// param
	/// return 
	///
	public static void Destroy() {
		if( null != s_instance )	{
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
		// 다시 돌아갈 경우에는 수동으로 Script를 Destroy 해준다.
		if( m_isReSelect ) {
			PackLevel.instance = null;
		}
	}
	//==============================
	// 이벤트
	//==============================
	
	///
	/// Notifies the object that script has been reloaded.
	///
	public override void Start() {
		base.Start();
	}

	/// 
	/// Destroyed
	///
	public override void OnDestroy() {
		base.OnDestroy();
		// 변수 초기화
		if( null != s_instance && s_instance == this ) {
			s_instance = null;
		}
	}
	///
	/// Setup 
	/// param cam			- 기준 카메라
	/// param mono			- 이벤트 호출 스크립트
	/// return 
	///
	public void Setup( Camera cam, MonoBehaviourEx mono ) {
		// The slide is given the camera before it moves to its start position.
		m_slide.SetCamera( cam );
		m_slide.MoveToStart();
		m_buttonBoy.scriptToInvokeEx	= mono;
		m_buttonGirl.scriptToInvokeEx	= mono;
	}
	public void SetReSelect( NetUser other ) {
		m_isReSelect = true;
		//
		//// Create Level
		//
		if( GameGlobal.me.m_userInfo.nCharacterGender == 0 ) {	// 플레이어 남자
			PackAvatar.instance.m_playerGirl.ApplyEquipInfo( other );
			CreateLevel( NetUser.GENDER.BOY, GameGlobal.me );
			// A level of 0 on other creates no panel for that side, so only the player's panel is
			// shown.
			if( other.m_userInfo.nLevel != 0 ) {
				CreateLevel( NetUser.GENDER.GIRL, other );
			}
		} else {
			PackAvatar.instance.m_playerBoy.ApplyEquipInfo( other );
			CreateLevel( NetUser.GENDER.GIRL, GameGlobal.me );
			if( other.m_userInfo.nLevel != 0 ) {
				CreateLevel( NetUser.GENDER.BOY, other );
			}
		}
		
		////
		//// PetManage이동으로 인해 ReSelect중에  Pet위치 조정
		////
		if( null != PackAvatar.instance.m_playerGirl.m_pet ){
			// Each pet that exists is placed relative to its player's parent and set to the
			// CharacterSelect activity; a missing pet is skipped.
			PackAvatar.instance.m_playerGirl.m_pet.SetPosition( PackAvatar.instance.m_playerGirl.transform.parent.gameObject ,
																PackAvatar.instance.m_playerGirl.gameObject ,
																PetPosition.CharacterSelect_Girl_RightTop);
			
			PackAvatar.instance.m_playerGirl.m_pet.SetActivity(PetActivityType.CharacterSelect, null);
		}
		
		if( null != PackAvatar.instance.m_playerGirl.m_petSecond ){
			PackAvatar.instance.m_playerGirl.m_petSecond.SetPosition(PackAvatar.instance.m_playerGirl.transform.parent.gameObject ,
																PackAvatar.instance.m_playerGirl.gameObject ,
																PetPosition.CharacterSelect_Girl_LeftTop);
			
			PackAvatar.instance.m_playerGirl.m_petSecond.SetActivity(PetActivityType.CharacterSelect, null);
		}
		
		if( null != PackAvatar.instance.m_playerBoy.m_pet ){
			PackAvatar.instance.m_playerBoy.m_pet.SetPosition( PackAvatar.instance.m_playerBoy.transform.parent.gameObject ,
				PackAvatar.instance.m_playerBoy.gameObject ,
				PetPosition.CharacterSelect_Boy_RightTop);
			
			PackAvatar.instance.m_playerBoy.m_pet.SetActivity(PetActivityType.CharacterSelect, null);
		}
		
		if( null != PackAvatar.instance.m_playerBoy.m_petSecond ){
			PackAvatar.instance.m_playerBoy.m_petSecond.SetPosition(PackAvatar.instance.m_playerBoy.transform.parent.gameObject ,
				PackAvatar.instance.m_playerBoy.gameObject ,
				PetPosition.CharacterSelect_Boy_LeftTop);
			
			PackAvatar.instance.m_playerBoy.m_petSecond.SetActivity(PetActivityType.CharacterSelect, null);
		}
	}
	///
	/// Pack_Level 만들기 
	/// param 
	/// return 
	///
	private void CreateLevel( NetUser.GENDER gender, NetUser user ) {
		// The panel is parented to this pack, so destroying the pack also removes it.
		PackLevel pack = PackLevel.Create( transform, null, null, user, PackLevel.Layout.Fighting );
		if( gender == NetUser.GENDER.BOY ) {
			// The boy panel sits on the left at x -400 and the girl panel on the right at x 190,
			// both at y -290.
			pack.m_slide.SetPositionLocal( new Vector3( -400.0f, -290.0f, 0.0f ) );
			// The label is fixed by gender and not taken from user.
			pack.m_textID.Text = "Max";
		} else {
			pack.m_slide.SetPositionLocal( new Vector3( 190.0f, -290.0f, 0.0f ) );
			pack.m_textID.Text = "Amy";
		}
	}
}
