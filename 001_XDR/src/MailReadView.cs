using XDR;
using UnityEngine;

/// <summary>
/// MailBoxScene's view of one mail: sender, time, message and the attached item, with buttons to
/// claim the item, to reply and to close. Claiming goes through the scene, whose reply handler
/// calls ResultGetMailItem while this view is shown.
/// </summary>
public class MailReadView : MonoBehaviour
{
	public SpriteText		nickname;
	public SpriteText		date;
	public SpriteText		message;
	public SpriteText		itemText;
	
	public UIButton			buttonGetItem;
	public UIButton			buttonReply;
	public UIButton			buttonClose;
	
	_HSPMail				m_mail			= null;
	
	public void Show(bool show)
	{
		MailListItem.BindButton(buttonGetItem, this, "OnBtnGetItem");
		MailListItem.BindButton(buttonReply, this, "OnBtnReply");
		MailListItem.BindButton(buttonClose, this, "OnBtnClose");
		
		gameObject.SetActiveRecursively(show);
	}
	
	public void SetMail(_HSPMail mail)
	{
		m_mail = mail;
		
		if (null != nickname) nickname.Text = mail.strOpponentNick;
		if (null != date) date.Text = MailBoxScene.ChangeToDisplayTime(mail.strTimeStamp);
		if (null != message) message.Text = mail.mailContent.strMessageContent;
		
		bool received = MAIL_LIST_TYPE.RECEIVED == MailBoxScene.instance.m_mailListType;
		
		// Mail from an NPC cannot be answered; sent mail has no reply either.
		int npcIndex;
		if (null != buttonReply)
		{
			buttonReply.Hide(!received || MailBoxScene.IsNpcMail(mail, out npcIndex));
		}
		
		ShowItem();
	}
	
	/// <summary>
	/// The reply to the claim made from this view: the scene's loading popup is closed here.
	/// </summary>
	public void ResultGetMailItem(bool success)
	{
		PopupLoading.DelInstance();
		
		if (success)
		{
			MiniPopup.GetInstance().ShowPopup("Item received.");
		}
		ShowItem();
	}
	
	/// <summary>
	/// The claim button shows for an unclaimed attachment of received mail only.
	/// </summary>
	void ShowItem()
	{
		bool hasItem = 0 < m_mail.mailContent.listItem.Count;
		bool canGet = hasItem
			&& MAIL_LIST_TYPE.RECEIVED == MailBoxScene.instance.m_mailListType
			&& false == m_mail.mailContent.listItem[1].bUsed;
		
		if (null != itemText)
		{
			itemText.Text = string.Empty;
			if (hasItem)
			{
				_HSPMailAttachItemInfo info = m_mail.mailContent.listItem[1];
				_FISHING_ITEM_MAST mast = ItemData.Get(long.Parse(info.strItemId));
				string itemName = (null != mast) ? mast.strItemName : info.strItemId;
				itemText.Text = string.Format("{0} x{1:D}", itemName, info.nItemCount);
			}
		}
		if (null != buttonGetItem)
		{
			buttonGetItem.Hide(!canGet);
		}
	}
	
	public void OnBtnGetItem()
	{
		SoundManager.GetInstance().Play("fish_button");
		MailBoxScene.instance.GetMailItem(m_mail);
	}
	
	public void OnBtnReply()
	{
		SoundManager.GetInstance().Play("fish_button");
		Show(false);
		MailBoxScene.instance.OnButtonReply(m_mail);
	}
	
	public void OnBtnClose()
	{
		SoundManager.GetInstance().Play("fish_button");
		Show(false);
	}
}
