/*
 * Chat input and log for the chat panel. Start looks for a GameMainScene object, else a
 * GameManager object, records the popup's x offset only when the network is connected, and hides
 * the communication area. OnBtnKeyboard opens the touch keyboard; Update copies its text each
 * frame and, once the keyboard reports done, posts the text through SetListItem in the cases
 * below. SetListItem wraps the text and appends it to one list, or two off Android. Selecting a
 * row slides the name popup in until OnBtnOK slides it back.
 */
using UnityEngine;

public class CKeyboardManager : MonoBehaviour 
{
	public CScrollList m_listCtrl;
	public GameObject m_listItem;
	public GameObject m_CommunicationArea;
	public CScrollList m_listCtrl2;
	public GameObject m_popup;
	public GameObject m_ChatArea;
	
	private TouchScreenKeyboard keyboard;
	private string	strIPhoneText = "";

	private float	m_fMoveX;
	private GameMainScene			m_gameMainScene;	/// <summary>ゲームメインシーンのマネージャー</summary>
	private GameManager				m_gamePlaySceneManager;

	// Use this for initialization
	void Start () 
	{
		GameObject mainScene = GameObject.Find ("GameMainScene");
		
		if( mainScene != null)
		{	
       		m_gameMainScene = mainScene.GetComponent<GameMainScene>();
		}	
		else
		{
			mainScene = GameObject.Find ("GameManager");
			
			if( mainScene != null)
			{	
       			m_gamePlaySceneManager = mainScene.GetComponent<GameManager>();
			}
		}
		
		if(NetFish.instance.IsConnected())
		{
			if( m_popup != null)
			{
				// m_fMoveX stays 0 when not connected or without a popup, so the popup
				// translations in OnSelectItem and OnBtnOK then move nothing.
				m_fMoveX = m_popup.transform.localPosition.x;
			}
		}

		m_CommunicationArea.SetActiveRecursively(false);
	}

	void OnBtnKeyboard()
	{
		keyboard = TouchScreenKeyboard.Open ("", TouchScreenKeyboardType.Default);
		if(Application.platform != RuntimePlatform.Android)
		{
			m_CommunicationArea.SetActiveRecursively(true);
		}
	}

	// Update is called once per frame
	void Update () 
	{

		bool Complate = false;
		// On the done frame this branch sees the text copied on an earlier frame, because the copy
		// below runs after it.
		if (keyboard != null && keyboard.done == true )
		{
			m_CommunicationArea.SetActiveRecursively(false);
			if(strIPhoneText != "")
			{
				if(!NetFish.instance.IsConnected())
				{
					// Offline entries are cut to 28 characters and posted as user with member
					// number 1.
					if(strIPhoneText.Length > 28)
					{
						strIPhoneText = strIPhoneText.Substring (0, 28);
					}

					SetListItem("user", strIPhoneText, 1);
				}
				else
				{
					if( m_gameMainScene != null )
					{
						if(strIPhoneText.Length > 28)
						{
							strIPhoneText = strIPhoneText.Substring (0, 28);
						}
					}
					else if( m_gamePlaySceneManager != null )
					{
						if(strIPhoneText.Length > 28)
						{
							strIPhoneText = strIPhoneText.Substring (0, 28);
						}
					}
					else
					{
						// When connected and neither manager was found, the text is posted without
						// truncation.
						SetListItem("user", strIPhoneText, 1);
					}
				}
				m_CommunicationArea.SetActiveRecursively(false);
				strIPhoneText = "";
				Complate = true;
			}
		}

		if (keyboard != null )
		{
			strIPhoneText = keyboard.text;
			
			if(Complate)
			{
				keyboard = null;
			}
		}

	}

	public void SetListItem(string strID, string strContent, long llMemberNo)
	{
		if (m_listItem == null)
			return;
		
		int Line_Max =100;
		// When the first list holds 100 rows, the oldest row is removed from both lists.
		if(m_listCtrl.Count >= Line_Max)
		{
			m_listCtrl.RemoveItem(0, true);		
			m_listCtrl2.RemoveItem(0, true);		
		}

		int LineCount = 14;
		int LineCnt = 0;
		string strLocation = strContent;
		strContent = "";

		// Wraps every 14 characters; a 30-character text becomes 14, newline, 14, newline, 2, with
		// LineCnt 2.
		while(strLocation.Length > LineCount)
		{
			strContent += strLocation.Substring (0, LineCount);
			strLocation = strLocation.Substring (LineCount, strLocation.Length - LineCount);
			strContent += "\n"; 
			LineCnt ++;
		}
		strContent += strLocation; 
		
		var colorUser = new Color(97.0f/255.0f, 70.0f/255.0f, 179.0f/255.0f, 1.0f);
		var colorMessage = new Color(46.0f/255.0f, 46.0f/255.0f, 46.0f/255.0f, 1.0f);
		
		string strTotalString = colorUser + "[" + strID + "]\n" + colorMessage + strContent;
		
		float fHeight, fWidth;
		float fLineHeight;
		fHeight = fWidth =0;
		
		fHeight = m_listItem.transform.GetComponent<UIListItem>().height;
		fWidth = m_listItem.transform.GetComponent<UIListItem>().width;
		// The template itself grows by half its height per added line, so the clone inherits that
		// height; with height 60 and LineCnt 2 it becomes 120 until restored below.
		fLineHeight = LineCnt * (fHeight / 2);
		m_listItem.transform.GetComponent<UIListItem>().height += fLineHeight;
		UIListItem OneItem= (UIListItem)m_listCtrl.CreateItem(m_listItem);
		OneItem.transform.FindChild("DisplaySpriteText").GetComponent<SpriteText>().Text = strTotalString;
		CChatData ChatData = OneItem.transform.FindChild("data").GetComponent<CChatData>();
		ChatData.m_llMemberNo = llMemberNo;
		ChatData.m_strUserName = strID;
		m_listCtrl.ScrollListTo(1);
		m_listCtrl.PositionItems();

		if(Application.platform != RuntimePlatform.Android)
		{
			// The second list gets a 940-wide clone showing the same text.
			m_listItem.transform.GetComponent<UIListItem>().width = 940;
			OneItem= (UIListItem)m_listCtrl2.CreateItem(m_listItem);
			OneItem.transform.FindChild("DisplaySpriteText").GetComponent<SpriteText>().Text = strTotalString;
			m_listCtrl2.ScrollListTo(1);
			m_listCtrl2.PositionItems();
			m_CommunicationArea.SetActiveRecursively(false);
		}

		// Restores the template so the next item starts from the original size.
		m_listItem.transform.GetComponent<UIListItem>().height = fHeight;
		m_listItem.transform.GetComponent<UIListItem>().width = fWidth;
	}

	void OnSelectItem()
	{
		UIListItem SelectedData= (UIListItem)m_listCtrl.SelectedItem;
		string strUserName = SelectedData.transform.GetComponentInChildren<CChatData>().m_strUserName;
		
		if (m_popup == null)
			return;

		SpriteText NameText = m_popup.transform.FindChild("display").GetComponent<SpriteText>();
		NameText.Text = strUserName;

		m_popup.transform.Translate(Vector3.left * m_fMoveX); 
	}

	public void Initialize()
	{
		m_listCtrl.SetSelectedItem(-1);
		m_listCtrl.ScrollListTo(1);
		m_listCtrl.PositionItems();
		
		m_CommunicationArea.SetActiveRecursively(false);
	}

	void OnBtnOK()
	{
		if (m_popup == null)
			return;
		
		m_popup.transform.Translate(Vector3.right * m_fMoveX); 
		m_listCtrl.SetSelectedItem(-1);
	}


}
