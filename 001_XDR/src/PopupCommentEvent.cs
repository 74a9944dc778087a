/*
 * Asks the player to rate the game and leave a comment. Start fills the fixed texts, adds a
 * curtain, and sets the three button labels. SetRecv wires the buttons to this popup. "Don't Ask
 * Again" and "Rate Now" both store -1 under "CommentEventLevel" in PlayerPrefs. "Rate Now" also
 * notifies the server and opens the market URL. Every button plays a sound and ends with
 * DelInstance.
 */
using UnityEngine;

public class PopupCommentEvent : Popup
{
	public SpriteText m_staticText1;

	public SpriteText m_staticText2;

	public SpriteText m_staticText3;

	public SpriteText m_staticText4;

	public UIButtonScaleEx m_btnNoWrite;

	public UIButtonScaleEx m_btnNext;

	public UIButtonScaleEx m_btnWrite;

	protected static PopupCommentEvent m_instance;

	public static PopupCommentEvent GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCommentEvent>("Prefab/Popup/Popup Comment Event");
		}
		return m_instance;
	}

	public static void DelInstance()
	{
		if (null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	public override void Start()
	{
		m_staticText1.Text = "Thank you for playing Fish Island!";
		m_staticText2.Text = "Please rate the game and leave a comment";
		m_staticText3.Text = "Players who rate the game and leave a comment\nwill receive a small gift in their mailbox the next day.";
		m_staticText4.Text = "Would you like to leave a comment now?";
		m_btnNoWrite.m_texts[0].Text = "Don't Ask Again";
		m_btnNext.m_texts[0].Text = "Not Now";
		m_btnWrite.m_texts[0].Text = "Rate Now";
		Curtain.Create(null, base.transform);
	}

	public void ShowModal(float z)
	{
		// The check on the object's active state stops repeated calls from showing the popup again
		// or moving its z after it is already visible.
		if (!base.gameObject.active)
		{
			Show();
			CUtility.SetLocalZPosition(base.gameObject, z);
		}
	}

	public void OnBtnNoWrite()
	{
		SoundManager.GetInstance().Play("fish_button");
		PlayerPrefs.SetInt("CommentEventLevel", -1);
		// Save writes the value to disk right away, so the choice is kept even if the app is
		// closed before a normal save.
		PlayerPrefs.Save();
		DelInstance();
	}

	public void OnBtnNext()
	{
		SoundManager.GetInstance().Play("fish_button");
		DelInstance();
	}

	public void OnBtnWrite()
	{
		SoundManager.GetInstance().Play("fish_button");
		PlayerPrefs.SetInt("CommentEventLevel", -1);
		PlayerPrefs.Save();
		// The server message is sent before the external market page opens, while the app is still
		// in the foreground.
		NetFish.instance.Send_CommentEvent();
		Application.OpenURL(Caramel.instance.controller._marketUrl);
		DelInstance();
	}

	public void SetRecv(UIInputEx recv)
	{
		p_recv = recv;
		// The buttons report to this popup, while recv is stored as p_recv for the base Popup.
		m_btnNoWrite.scriptToInvokeEx = this;
		m_btnNext.scriptToInvokeEx = this;
		m_btnWrite.scriptToInvokeEx = this;
	}

	public override void OnInputEx(GameObject go)
	{
		base.OnInputEx(go);
	}
}
