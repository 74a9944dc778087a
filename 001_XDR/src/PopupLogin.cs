/*
 * Login prompt popup for guest accounts, kept as a single instance. ShowGlobal shows it over a
 * newly created global view camera, and ShowModal shows it under a given parent. Both then go
 * through Show_Common, which wires the buttons and uses the close flag to choose the layout and
 * wording. The popup is registered with NetFish from Start until Destroy. A social update closes
 * it and passes control to SceneUtility.SocialNetworkHandler, and any global view it created is
 * destroyed along with it.
 */
using UnityEngine;

public class PopupLogin : Popup
{
	// UI
	public UIButtonScaleEx		m_buttonLogin1;
	public UIButtonScaleEx		m_buttonLogin2;
	public UIButtonScaleEx		m_buttonClose;
	public SpriteText			m_textComment;
	
	/// <summary>
	/// Set only by ShowGlobal; Destroy releases it through SceneUtility so the extra camera does
	/// not outlive the popup.
	/// </summary>
	protected GameObject		m_objectGlobalView;
	
	private Vector3				posCenter = new Vector3(0.0f, 15.0f, -10.0f);
	
	// Singleton
	protected static PopupLogin m_instance = null;
	
	public static PopupLogin
	GetInstance()
	{
		if ( null == m_instance ) {
			m_instance = CUtility.Instantiate<PopupLogin>("Prefab/Popup/Popup Login (Popup Basic)");
		}
		
		return m_instance;
	}
	
	public static void
	DelInstance()
	{
		if ( null != m_instance ) {
			// Destroy also unregisters the popup from NetFish and removes its global view.
			m_instance.Destroy();
			m_instance = null;
		}
		else {
		}
	}
	
	public static bool
	IsExist()
	{
		return ( null == m_instance ) ? false : true;
	}
	
	public override void
	Destroy()
	{
		base.Destroy();
		
		NetFish.instance.HandlerRemove(this);
		
		if ( null != m_objectGlobalView ) {
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}
	
	public override void
	Start()
	{
		base.Start();
		
		NetFish.instance.HandlerAdd(this);
	}
	
	public void
	ShowGlobal(UIInputEx recv, bool close)
	{
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		Camera		cam = m_objectGlobalView.GetComponent<Camera>();
		
		// 팝업 세팅
		Show(cam);
		// ShowGlobal reparents the popup under the new camera, while ShowModal uses the caller's
		// parent.
		Show_Common(cam.transform, cam, recv, close);
	}
	
	public void
	ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, bool close)
	{
		ShowModal(ui, cam);
		Show_Common(parent, cam, recv, close);
	}
	
	protected void
	Show_Common(Transform parent, Camera cam, UIInputEx recv, bool close)
	{
		// 기본 세팅
		transform.parent = parent;
		p_recv = recv;
		m_align.SetCamera(cam);
		
		// 텍스트 서피스 클리핑 영역 계산
		Vector3			posCenter = m_textComment.transform.localPosition;
        Rect3D          rc = new Rect3D(new Vector3(posCenter.x - m_textComment.maxWidth * 0.5f, posCenter.y + 97.0f, posCenter.z),
										new Vector3(posCenter.x + m_textComment.maxWidth * 0.5f, posCenter.y + 97.0f, posCenter.z),
										new Vector3(posCenter.x - m_textComment.maxWidth * 0.5f, posCenter.y - 97.0f, posCenter.z));
		
        rc.MultFast(transform.localToWorldMatrix);
        m_textComment.ClippingRect = rc;
		
		// 버튼 제목 설정
		m_buttonLogin1.scriptToInvokeEx = this;
		m_buttonLogin1.m_texts[0].Text = "Login";
		m_buttonLogin2.scriptToInvokeEx = this;
		m_buttonLogin2.m_texts[0].Text = "Login";
		m_buttonClose.scriptToInvokeEx = this;
		m_buttonClose.m_texts[0].Text = "Close";
		
		// 버튼과 코멘트 세팅
		if ( close == true ) {
			m_buttonLogin1.gameObject.SetActiveRecursively(false);
			m_textComment.Text = "Unable to use with a guest account. Complete your G Square verification for full access.";
		}
		else {
			m_buttonLogin2.gameObject.SetActiveRecursively(false);
			m_buttonClose.gameObject.SetActiveRecursively(false);
			m_textComment.Text = "Guest accounts only playable up to Level 10. Complete your G Square verification to continue playing.";
		}
	}
	
	public override void
	OnInputEx(GameObject go)
	{
		// Both login buttons start the same default sign-in; only the Close button removes the
		// popup here.
		if ( go.name.EndsWith("Login1") ) {
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			
			Caramel.instance.controller.LaunchSignin(Caramel.SNS.Default);
		}
		else if ( go.name.EndsWith("Login2") ) {
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			
			Caramel.instance.controller.LaunchSignin(Caramel.SNS.Default);
		}
		else if ( go.name.EndsWith("Close") ) {
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			
			DelInstance();
		}
		else {
		}
		
		// The base handler runs after every branch, including after Close has already cleared the
		// singleton.
		base.OnInputEx(go);
	}
	
	public override bool
	OnNetUpdateSocial(Flavor flavor)
	{
		// A social update closes the prompt before SocialNetworkHandler takes over.
		DelInstance();
		
	    SceneUtility.SocialNetworkHandler();

		return false;
	}
}
