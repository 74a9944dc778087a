/*
 * Slides the chat panel in and out by a fixed x offset. Start derives the offset from the panel's
 * x relative to the camera and adjusts it for whichever scene manager it finds. Showing moves the
 * panel left, hides the show button and resets the keyboard manager; hiding reverses the move and
 * brings the button back.
 */
using UnityEngine;

public class ChatSceneManager : MonoBehaviour 
{
	public GameObject m_chatObject;
	public GameObject m_btnChatShow;
	
	public GameObject CameraObject;
	
	private float		m_fChatObjectX;	
	private bool		m_bShowChatMode;

	/// <summary>ゲームメインシーンのマネージャー</summary>
    private GameMainScene	m_gameMainScene;
	private GameManager		m_gamePlaySceneManager;

	// Use this for initialization
	void Start () 
	{
		m_bShowChatMode = false;
		
		if(CameraObject != null)
		{
			// Example: panel x 600 and camera x 100 give 500, which becomes 540 in the main scene
			// or 61 in the play scene.
			m_fChatObjectX = m_chatObject.transform.localPosition.x - CameraObject.transform.localPosition.x;
		}
		else
		{
			m_fChatObjectX = m_chatObject.transform.localPosition.x;
		}
		GameObject mainScene = GameObject.Find ("GameMainScene");
		if( mainScene != null)
		{	
			m_fChatObjectX += 40;
       		m_gameMainScene = mainScene.GetComponent<GameMainScene>();
		}
		else
		{
			mainScene = GameObject.Find ("GameManager");
			if( mainScene != null)
			{	
				m_fChatObjectX -= 439;
       			m_gamePlaySceneManager = mainScene.GetComponent<GameManager>();
			}
		}
		 
		if(Application.platform == RuntimePlatform.Android && m_chatObject != null)
		{
			// On Android the ComunityArea child is disabled, matching CKeyboardManager, which also
			// skips the communication area there.
			m_chatObject.transform.FindChild("ComunityArea").gameObject.SetActiveRecursively(false);
		}
	}

	void OnBtnChatShow()
	{
		m_bShowChatMode = true;
		m_chatObject.transform.Translate(Vector3.left * m_fChatObjectX); 
		m_btnChatShow.SetActiveRecursively(false);
		m_chatObject.transform.FindChild("ChatManager").GetComponent<CKeyboardManager>().Initialize();
		
		if( m_gameMainScene != null)
		{
		}
		else if( m_gamePlaySceneManager != null )
		{
		}
	}
	
	public void OnBtnChatHide()
	{
		if( m_gameMainScene != null)
		{
		}
		else if( m_gamePlaySceneManager != null )
		{
		}
		m_bShowChatMode = false;
		m_chatObject.transform.Translate(Vector3.right * m_fChatObjectX); 
		m_btnChatShow.SetActiveRecursively(true);
	}

	public bool GetChatShowState()
	{
		return m_bShowChatMode;
	}

	/// <summary>
	/// Only resyncs the show button to the stored mode and resets the keyboard manager; the panel
	/// is not moved.
	/// </summary>
	public void SetShowHide()
	{
		if(m_bShowChatMode)
		{
			m_btnChatShow.SetActiveRecursively(false);
			if( m_gamePlaySceneManager != null )
			{
			}
		}
		else
		{
			m_btnChatShow.SetActiveRecursively(true);
		}
		
		m_chatObject.transform.FindChild("ChatManager").GetComponent<CKeyboardManager>().Initialize();
	}
}
