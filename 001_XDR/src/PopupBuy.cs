/*
 * A small buy prompt showing a cash price, a gold price and a message. Its buttons forward
 * OnBtnCash or OnBtnGold to the parent object through SendMessage and then close the prompt.
 */
using UnityEngine;

public class PopupBuy : MonoBehaviour
{
	public SpriteText	m_sptMessage;
	public UIButtonExt	m_btnCash;
	public UIButtonExt	m_btnGold;

	GameObject m_parent;
	bool m_bSendCloseMsg;

	void Start()
	{
	}

	/// <summary>
	/// Leaves m_bSendCloseMsg as it was, which is false on a fresh component, so the parent gets no
	/// close notice.
	/// </summary>
	public void SetPopup( long llCash, long llGold, string strMsg, GameObject parent )
	{
		m_parent = parent;
		m_btnCash.spriteText.Text = CommonClass.GetCommaString( llCash );
		m_btnGold.spriteText.Text = CommonClass.GetCommaString( llGold );
		m_sptMessage.Text = strMsg;
	}

	public void SetPopup( long llCash, long llGold, string strMsg, GameObject parent, bool bSendCloseMsg )
	{
		m_parent = parent;
		m_btnCash.spriteText.Text = CommonClass.GetCommaString( llCash );
		m_btnGold.spriteText.Text = CommonClass.GetCommaString( llGold );
		m_sptMessage.Text = strMsg;
		m_bSendCloseMsg = bSendCloseMsg;
	}

	void OnBtnX()
	{
		SoundManager.GetInstance().Play( "fish_popup_close", false, false );

		// With the flag set, a cash or gold choice reaches the parent as two messages: first the
		// choice, then PopupBuyClose.
		if( m_bSendCloseMsg && m_parent != null )
			m_parent.SendMessage( "PopupBuyClose" );

		m_btnCash = null;
		m_btnGold = null;
		m_sptMessage = null;
		Destroy( gameObject );
	}

	void OnBtnCash()
	{
		SoundManager.GetInstance().Play( "fish_button", false, false );

		if( m_parent != null )
			m_parent.SendMessage( "OnBtnCash" );

		OnBtnX();
	}

	void OnBtnGold()
	{
		SoundManager.GetInstance().Play( "fish_button", false, false );

		if( m_parent != null )
			m_parent.SendMessage( "OnBtnGold" );

		OnBtnX();
	}
}
