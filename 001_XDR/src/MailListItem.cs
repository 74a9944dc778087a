using XDR;
using UnityEngine;

/// <summary>
/// One mail row of MailBoxScene's list: sender, time, message and icon, a check box for deleting
/// (received mail only) and a button that claims the attached item. A tap on the row opens the
/// mail. The scene binds its handlers with the Set*Delegate calls right after CreateItem.
/// </summary>
public class MailListItem : UIListItemContainerEx
{
	public SpriteText		nickname;
	public SpriteText		date;
	public SpriteText		message;
	public PackedSprite		icon;
	
	public UIStateToggleBtn	buttonCheck;
	public UIButton			buttonRead;
	public UIButton			buttonGetItem;
	
	[System.NonSerialized]
	public _HSPMail			mailData		= null;
	[System.NonSerialized]
	public bool				m_isChecked		= false;
	
	MAIL_LIST_TYPE			m_listType		= MAIL_LIST_TYPE.RECEIVED;
	
	// 델리게이트
	public delegate void MailItemDelegate(MailListItem item);
	MailItemDelegate		m_selectDelegate;
	MailItemDelegate		m_getItemDelegate;
	MailItemDelegate		m_checkDelegate;
	
	/// <summary>
	/// Shows the mail. The buttons call back into this row by name, so renaming OnBtn* breaks them.
	/// </summary>
	public void SetItem(_HSPMail mail, MAIL_LIST_TYPE listType)
	{
		mailData = mail;
		m_listType = listType;
		
		BindButton(buttonRead, this, "OnBtnRead");
		BindButton(buttonGetItem, this, "OnBtnGetItem");
		if (null != buttonCheck)
		{
			buttonCheck.scriptWithMethodToInvoke = this;
			buttonCheck.methodToInvoke = "OnBtnCheck";
		}
		
		if (null != nickname) nickname.Text = mail.strOpponentNick;
		if (null != date) date.Text = MailBoxScene.ChangeToDisplayTime(mail.strTimeStamp);
		if (null != message) message.Text = mail.mailContent.strMessageContent;
		
		// Only received mail can be deleted, so the check box shows in that mode only.
		if (null != buttonCheck)
		{
			buttonCheck.Hide(MAIL_LIST_TYPE.RECEIVED != listType);
		}
		ChangeCheck(false);
		
		Refresh();
	}
	
	public void SetSelectDelegate(MailItemDelegate del)
	{
		m_selectDelegate = del;
	}
	
	public void SetGetItemDelegate(MailItemDelegate del)
	{
		m_getItemDelegate = del;
	}
	
	public void SetCheckDelegate(MailItemDelegate del)
	{
		m_checkDelegate = del;
	}
	
	/// <summary>
	/// Sets the check mark without calling the check delegate (select all sets every row itself).
	/// </summary>
	public void ChangeCheck(bool check)
	{
		m_isChecked = check;
		
		if (null != buttonCheck)
		{
			buttonCheck.SetToggleState(check ? "Check" : "Uncheck");
		}
	}
	
	/// <summary>
	/// Called once the server has handed over the attached item: the attachment counts as claimed.
	/// The attachment is read at [1] as MailBoxScene reads it.
	/// </summary>
	public void GetItemInMail()
	{
		if (null != mailData && 0 < mailData.mailContent.listItem.Count)
		{
			mailData.mailContent.listItem[1].bUsed = true;
		}
		Refresh();
	}
	
	/// <summary>
	/// The claim button shows for an unclaimed attachment of received mail only.
	/// </summary>
	void Refresh()
	{
		if (null != icon)
		{
			icon.PlayAnim(MailBoxScene.GetIconIndex(mailData));
		}
		
		bool canGet = MAIL_LIST_TYPE.RECEIVED == m_listType
			&& 0 < mailData.mailContent.listItem.Count
			&& false == mailData.mailContent.listItem[1].bUsed;
		if (null != buttonGetItem)
		{
			buttonGetItem.Hide(!canGet);
		}
	}
	
	// a view's button calls the view's method (the mail views bind theirs at their start)
	public static void BindButton(UIButton button, MonoBehaviour view, string method)
	{
		if (null != button)
		{
			button.scriptWithMethodToInvoke = view;
			button.methodToInvoke = method;
		}
	}
	
	public void OnBtnRead()
	{
		SoundManager.GetInstance().Play("fish_button");
		
		if (null != m_selectDelegate)
		{
			m_selectDelegate(this);
		}
	}
	
	public void OnBtnGetItem()
	{
		if (null != m_getItemDelegate)
		{
			m_getItemDelegate(this);
		}
	}
	
	public void OnBtnCheck()
	{
		SoundManager.GetInstance().Play("fish_button");
		
		ChangeCheck(!m_isChecked);
		
		if (null != m_checkDelegate)
		{
			m_checkDelegate(this);
		}
	}
}
