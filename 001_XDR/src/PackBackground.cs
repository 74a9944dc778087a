using UnityEngine;

/// <summary>
/// Single scene holder for the background and its scenery camera.
/// </summary>
public class PackBackground : MonoBehaviourPack {
	///
	/// 전역
	///
	protected static PackBackground	s_instance = null;
	//==============================
	// 멤버 변수
	//==============================
	[HideInInspector]
	public static Vector3	m_posBottom = new Vector3( 1.5f, -108.2761f, 3.0f );
	public Camera			m_cameraScenery = null;
	//==============================
	// 함수
	//==============================
	///
	/// 인스턴스 반환
	/// return PackBackground 인스턴스 반환
	///
	public static PackBackground instance { get { return s_instance; }}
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
	/// return Pack_Background
	///
	public static PackBackground Create( Transform parent ) {
		//
		// Key는 Prefab속의 File명
		// Assets/Resources 에부터의 경로
		//
		Object prefab	= Resources.Load( "Prefab/Pack/Pack Background" );
		s_instance		= CUtility.Instantiate<PackBackground>( prefab );
		// The camera is moved to m_posBottom before reparenting, so the local position is applied
		// under the prefab root.
		s_instance.m_cameraScenery.transform.localPosition = m_posBottom;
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
		// Needs Create first; s_instance is not null-checked.
		DontDestroyOnLoad( s_instance.gameObject );
	}
	///
	/// s_instance Destory 
	/// param
	/// return
	///
	public static void Destroy() {
		if( null != s_instance )	{
			// Unlike PackAvatar.Destroy, nothing is released first; only the object is destroyed.
			Destroy( s_instance.gameObject );
			s_instance = null;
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
	/// Destoryed
	///
	public override void OnDestroy() {
		base.OnDestroy();
		// 변수 초기화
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
	}

	public void CameraAct( bool act ) {
		// Turns the whole camera object on or off, not only the camera component.
		this.m_cameraScenery.gameObject.active = act;
	}
}
