/*
 * Message popup with a top and a bottom line of text that scales in with iTween when it starts.
 * When the tween ends it adds a 40% curtain, but only if a camera was passed to SetMsg and
 * collider use was not turned off. Closing through OnBtnX removes the curtain, sends MsgPopupClose
 * to the parent given to SetMsg and destroys the popup.
 */
using UnityEngine;
using System.Collections;

public class PopupMsg : MonoBehaviour 
{
	public SpriteText		m_topMsg;
	public SpriteText		m_bottomMsg;
	
	public UIButtonExt		m_btnX;
	
	public CAlign			m_align;
	
	// 팝업 형태
	private GameObject		m_parent;
	
	private Camera			m_camera;
	private	Curtain			m_curtain;
	
	/// <summary>
	/// Cleared only by the four-argument SetMsg, which suppresses the curtain in ShowEnd.
	/// </summary>
	private bool			m_bColliderEnable = true;

	void Start()
	{
		// X 버튼 비활성화
		m_btnX.gameObject.SetActiveRecursively(false);
		
		// 팝업 시간
		Hashtable		args = new Hashtable();
		
		args["time"] = 0.3f;
		args["delay"] = 0.1f;
		args["easetype"] = iTween.EaseType.easeOutCubic;
		
		// Local 좌표로 이동
		args["isLocal"] = true;
		
		// 팝업이 완료되면 알림이 호출된다
		args["oncomplete"] = "ShowEnd";
		// iTween calls ShowEnd by name on this object once the 0.3 second scale-in, delayed by 0.1
		// seconds, completes.
		args["oncompletetarget"] = gameObject;
		
		iTween.ScaleBy(gameObject, args);
	}
	
	void ShowEnd()
	{
		if ( m_bColliderEnable && 
			 null != m_camera ) {
			m_curtain = Curtain.Create(m_camera, transform, 1.0f);
			m_curtain.SetAlpha(0.4f);
		}
	}
	
	public void SetCamera(Camera cam)
	{
		if ( null != m_align ) {
			m_align.SetCamera(cam);
		}
	}
	
	public void SetMsg(Camera cam, string strTop, string strBottom)
	{
		m_camera = cam;
		
		m_topMsg.Text = strTop;
		m_bottomMsg.Text = strBottom;
	}
	
	public void SetMsg(Camera cam, string strMsg)
	{
		m_camera = cam;
		
		m_topMsg.Text = string.Empty;
		m_bottomMsg.Text = strMsg;
	}
	
	public void SetMsg(Camera cam, string strMsg, bool bColliderEnable, GameObject parent)
	{
		// The parent must be non-null here; it also becomes the receiver of MsgPopupClose.
		transform.parent = parent.transform;
		
		m_parent = parent;
		
		m_camera = cam;
		
		m_topMsg.Text = string.Empty;
		m_bottomMsg.Text = strMsg;
		
		m_bColliderEnable = bColliderEnable;
	}
	
	void OnBtnX()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		
		// 커튼 삭제
		if ( null != m_curtain ) {
			DestroyObject(m_curtain);
			m_curtain = null;
		}
		
		// 텍스트 삭제
		m_topMsg = null;
		m_bottomMsg = null;
		
		// 정렬 삭제
		m_align = null;
		
		// 메시지 팝업 콜백
		if ( null != m_parent ) {
			// The parent is told after the curtain and references are dropped and before this
			// object is destroyed.
			m_parent.SendMessage("MsgPopupClose");
		}
		
		// 팝업 삭제
		DestroyObject(gameObject);
	}
}
