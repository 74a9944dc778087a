using UnityEngine;

/// <summary>
/// Holds a banner in one of three kinds (both, gold, set), each with an up and a down object; at
/// most one of the six is active after SetType.
/// </summary>
public class PackAquaFull : MonoBehaviourPack {
	protected AquariumManager.AquariumEvent	m_type = AquariumManager.AquariumEvent.None;
	protected bool							m_up;
	public Animation						m_aniDown = null;
	public Animation						m_aniUp = null;
	public GameObject						m_bothD = null;
	public GameObject						m_bothU = null;
	public GameObject						m_goldD = null;
	public GameObject						m_goldU = null;
	public GameObject						m_setD = null;
	public GameObject						m_setU = null;
	//===============================
	// Make/Destroy/Get/Set
	//===============================
	///
	/// 타입 가져오기
	/// return 타입
	///
	public AquariumManager.AquariumEvent p_type { get { return m_type; } }
	//================================
	// create / delete
	//================================
	///
	/// 공통 생성
	/// param parent 부모 Transform
	/// return 생성된 PackAquaFull 객체
	///
	protected static PackAquaFull Create_Common( Transform parent ) {
		// Shared by both Create overloads; the loaded path is fixed, so a missing prefab fails
		// here for every caller.
		Object prefab = Resources.Load( "Prefab/Pack/Pack AquaFull" );
		PackAquaFull aquaFull = CUtility.Instantiate<PackAquaFull>( prefab );
		aquaFull.transform.parent = parent;
		prefab = null;
		return aquaFull;
	}
	///
	/// 생성 (숨김)
	/// param parent 부모 Transform
	/// return 생성된 PackAquaFull 객체
	/// <exception cref="Warning">기본으로 this.gameObject는 Hide 상태로 됨.</exception>
	///
	public static PackAquaFull Create( Transform parent ) {
		PackAquaFull aquaFull = Create_Common( parent );
		// Hiding leaves m_type as None, so a later SetHide(false) shows nothing until SetType is
		// called.
		aquaFull.SetHide( true );
		return aquaFull;
	}
	///
	/// 생성 (아쿠아리움 이벤트 출력)
	/// param parent 부모 Transform
	/// param evt 아쿠아리움 이벤트 종류
	/// param up true:위로 붙음, false:아래로 붙음
	/// return 생성된 PackAquaFull 객체
	///
	public static PackAquaFull Create( Transform parent, AquariumManager.AquariumEvent type, bool up ) {
		PackAquaFull aquaFull = Create_Common( parent );
		aquaFull.SetType( type, up );
		return aquaFull;
	}

	//===============================
	// MonoBehaviour Functions
	//===============================
	public override void Awake() {
		base.Awake();
	}

	public override void Start() {
		base.Start();
	}
	///
	/// 삭제
	///
	public void Destroy() {
		Object.Destroy( this.gameObject );
	}
	//===============================
	// Item Functions
	//===============================
	///
	/// 켜짐/꺼짐 설정
	/// param hide true:꺼짐, false:켜짐
	///
	public void SetHide( bool hide ) {
		// Hiding turns off all six objects but keeps m_type and m_up, so showing again restores
		// the last banner.
		if( hide ) {
			m_bothD.gameObject.SetActiveRecursively( !hide );
			m_bothU.gameObject.SetActiveRecursively( !hide );
			m_goldD.gameObject.SetActiveRecursively( !hide );
			m_goldU.gameObject.SetActiveRecursively( !hide );
			m_setD.gameObject.SetActiveRecursively( !hide );
			m_setU.gameObject.SetActiveRecursively( !hide );
		//
		// 켜짐 경우에는 타입 재 설정
		//
		} else {
			if( m_type != AquariumManager.AquariumEvent.None ) {
				// SetType re-enables only the objects for the stored kind and replays the matching
				// animation.
				SetType( m_type, m_up );
			} else {
				//
				// 이벤트 없음
				//
			}
		}
	}
	///
	/// 타입 설정
	/// param type 타입
	/// param up true:위로 붙음, false:아래로 붙음
	///
	public void SetType( AquariumManager.AquariumEvent type, bool up = false ) {
		//
		// 황금 물고기 + 도감완성 출력
		//
		if( type == AquariumManager.AquariumEvent.All ) {
			// The up and down variants are exclusive; which animation plays follows the same flag,
			// so both must be wired even if only one side is used.
			if( up == true ) {
				m_bothD.gameObject.SetActiveRecursively( false );
				m_bothU.gameObject.SetActiveRecursively( true );
				m_aniUp.Play();
			} else {
				m_bothD.gameObject.SetActiveRecursively( true );
				m_bothU.gameObject.SetActiveRecursively( false );
				m_aniDown.Play();
			}
			m_goldD.gameObject.SetActiveRecursively( false );
			m_goldU.gameObject.SetActiveRecursively( false );
			m_setD.gameObject.SetActiveRecursively( false );
			m_setU.gameObject.SetActiveRecursively( false );
		//
		// 황금 물고기 만석 출력
		//
		} else if( type == AquariumManager.AquariumEvent.GoldFull ) {
			m_bothD.gameObject.SetActiveRecursively( false );
			m_bothU.gameObject.SetActiveRecursively( false );
			if( up == true ) {
				m_goldD.gameObject.SetActiveRecursively( false );
				m_goldU.gameObject.SetActiveRecursively( true );
				m_aniUp.Play();
			} else {
				m_goldD.gameObject.SetActiveRecursively( true );
				m_goldU.gameObject.SetActiveRecursively( false );
				m_aniDown.Play();
			}
			m_setD.gameObject.SetActiveRecursively( false );
			m_setU.gameObject.SetActiveRecursively( false );
		//
		// 모두 수집 완료 출력
		//
		} else if( type == AquariumManager.AquariumEvent.SetCollectionCompleted ) {
			m_bothD.gameObject.SetActiveRecursively( false );
			m_bothU.gameObject.SetActiveRecursively( false );
			m_goldD.gameObject.SetActiveRecursively( false );
			m_goldU.gameObject.SetActiveRecursively( false );
			if( up == true ) {
				m_setD.gameObject.SetActiveRecursively( false );
				m_setU.gameObject.SetActiveRecursively( true );
				m_aniUp.Play();
			} else {
				m_setD.gameObject.SetActiveRecursively( true );
				m_setU.gameObject.SetActiveRecursively( false );
				m_aniDown.Play();
			}
		//
		// 아무것도 출력 안 함
		//
		} else if( type == AquariumManager.AquariumEvent.None ) {
			// None clears every banner and plays no animation.
			m_bothD.gameObject.SetActiveRecursively( false );
			m_bothU.gameObject.SetActiveRecursively( false );
			m_goldD.gameObject.SetActiveRecursively( false );
			m_goldU.gameObject.SetActiveRecursively( false );
			m_setD.gameObject.SetActiveRecursively( false );
			m_setU.gameObject.SetActiveRecursively( false );
		} else {
			//
			// Switch문 Bug대비.
			// 정상적인 조건문으로는 들어오지 않음.
			// Switch Case에서 0이 들어 오지 않는 문제가 발생함.
			//
		}
		// Stored even for None and for unknown values, so SetHide(false) later reuses exactly what
		// was last requested.
		m_type = type;
		m_up = up;
	}
}
