/*
 * Keeps one loading popup in front of a camera, showing either a small loading indicator or a full
 * scene-change screen. The two Create overloads add to a shared reference count, and DelInstance
 * destroys the popup only when that count drops back to zero. Reset zeroes the count and destroys
 * the popup at once. CreateChangeScene builds its own global view camera and a translucent curtain
 * and places both under the popup, so they are destroyed with it. A box collider slightly larger
 * than the camera's view is resized whenever the camera's orthographic size changes.
 */
using UnityEngine;

public class PopupLoading : MonoBehaviour
{
	public GameObject			m_miniLoadingObj;
	public GameObject			m_sceneLoadingObj;
	public BoxCollider			m_collider;

	// Property.

	[System.NonSerialized] public Camera				m_mainCamera;
	[System.NonSerialized] public bool					m_changeScene;
	[System.NonSerialized] public GameObject			m_objectGlobalView;

	// Private.

	private float				m_cameraOrthoSize = 0.0f;

	// Singleton
	public static PopupLoading	m_instance = null;
	/// <summary>
	/// Number of Create calls not yet matched by DelInstance; CreateChangeScene does not add to it.
	/// </summary>
	protected static int		m_reference;

	public static bool
	IsExist()
	{
		return ( null == m_instance ) ? false : true;
	}

	public static PopupLoading
	Create(Camera camera, float zValue)
	{
		m_reference++;

		return Create_Common(camera, zValue);
	}

	public static PopupLoading
	Create(Camera camera, Transform parent, float zLocalValue = -200.0f)
	{
		m_reference++;

		PopupLoading		p;

		p = Create_Common(camera, 0.0f);

		p.transform.parent = parent;
		// The popup is first placed at z 0 in world space, then moved to the requested local z
		// under the new parent, -200 by default.
		CUtility.SetLocalZPosition(p.gameObject, zLocalValue);

		return p;
	}

	// 씬 전환 팝업 생성
	public static PopupLoading
	CreateChangeScene()
	{
		// 글로벌 뷰 생성
		GameObject		objectGlobalView = SceneUtility.CreateGlobalView(false);
		Camera			camera = objectGlobalView.GetComponent<Camera>();

		// 로딩 팝업 생성
		PopupLoading	p;

		// The popup goes 10 units along z from the global view camera, and the curtain below at
		// 11, one unit further than the popup.
		p = Create_Common(camera, camera.transform.position.z + 10.0f);
		p.m_changeScene = true;
		// Awake has already run with m_changeScene still false and hidden the scene object, so
		// both objects' active states are set again here.
		p.m_miniLoadingObj.SetActiveRecursively(false);
		p.m_sceneLoadingObj.SetActiveRecursively(true);
		p.m_objectGlobalView = objectGlobalView;

		// 글로벌 뷰 보정
		objectGlobalView.transform.parent = p.transform;

		// 커튼 생성
		Curtain			curtain;

		curtain = Curtain.Create(camera, camera.transform.position.z + 11.0f);
		curtain.transform.parent = p.transform;
		curtain.SetAlpha(0.3f);

		return p;
	}

	protected static PopupLoading
	Create_Common(Camera camera, float zValue)
	{
		// 이미 로딩이 있다면 지운다
		if ( null != m_instance ) {
			// A new Create replaces any popup that already exists, whatever the reference count
			// is.
			DelInstance_Common();
		}

		if ( null == camera ) {
			camera = Camera.mainCamera;
		}

		// 생성
		PopupLoading	p;

		p = CUtility.Instantiate<PopupLoading>("Prefab/Popup/Popup Loading");

		m_instance = p;

		p.m_mainCamera = camera;

		Vector3					pos = camera.transform.position;

		pos.z = zValue;
		p.transform.position = pos;

		return p;
	}

	public static void
	Reset()
	{
		m_reference = 0;

		DelInstance_Common();
	}

	public static void
	DelInstance()
	{
		m_reference--;

		// Extra DelInstance calls cannot push the count below zero; a call made when the count is
		// already zero still destroys the popup.
		if ( m_reference < 0 ) {
			m_reference = 0;
		}

		if ( 0 == m_reference ) {
			DelInstance_Common();
		}
	}

	protected static void
	DelInstance_Common()
	{
		if ( null != m_instance ) {
			// 이펙트가 CustomObject 에 컬러값을 요청하는데 이때문에 오류가 나기 때문에
			// 즉시 지우지 않고 Destroy 로 지운다
			Object.Destroy(m_instance.gameObject);

			if ( null != m_instance.m_objectGlobalView ) {
				Object.Destroy(m_instance.m_objectGlobalView);
			}

			m_instance = null;
		}
	}

	public void
	OnDestroy()
	{
		m_objectGlobalView = null;
		m_collider = null;
	}

	private void
	Awake()
	{
		// 미니 로딩이냐 씬 로딩이냐에 따라 활성화/비활성화를 정해준다
		if ( m_changeScene ) {
			m_miniLoadingObj.SetActiveRecursively(false);
		}
		else {
			m_sceneLoadingObj.SetActiveRecursively(false);
		}

		// 상태값 초기화
		if ( null == m_mainCamera ) {
			m_mainCamera = Camera.mainCamera;
		}

		// 콜라이더 사이즈 변경
		SetColliderSize();
	}

	private void
	Update()
	{
		// 메인 카메라의 정보가 바뀌었다면
		if ( null != m_mainCamera && 
			 m_cameraOrthoSize != m_mainCamera.orthographicSize ) {
			// 콜라이더 사이즈 변경
			SetColliderSize();
		}
	}

	private void
	SetColliderSize()
	{
		if ( null != m_mainCamera ) {
			// Cached so Update can detect a change of orthographic size and resize only then.
			m_cameraOrthoSize = m_mainCamera.orthographicSize;
		}

		// 콜라이더 리사이징
		m_collider.size = new Vector3(
			Curtain.GetWidth(m_mainCamera) * 1.01f,
			Curtain.GetHeight(m_mainCamera) * 1.01f,
			0.0f);
	}

}
