using XDR;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MailBoxScene's view for writing a mail: the receiver is picked from the friend list (or set by
/// a reply), the message typed in the text field, and Send hands both to the server. The scene's
/// OnNetSendMail closes the loading popup and reports the result.
/// </summary>
public class MailWriteView : MonoBehaviour
{
	/// <summary>
	/// The message type every mail written here is sent with, as the gift mail does.
	/// </summary>
	const int				MAIL_MESSAGE_TYPE	= 1;
	
	public UIBigScrollList	friendList;
	public UITextField		inputMessage;
	public SpriteText		receiverName;
	
	public UIButton			buttonSend;
	public UIButton			buttonClose;
	
	long					m_receiverNo		= 0;
	List<FriendItemData>	m_friends			= new List<FriendItemData>();
	
	public void Show(bool show)
	{
		MailListItem.BindButton(buttonSend, this, "OnBtnSend");
		MailListItem.BindButton(buttonClose, this, "OnBtnClose");
		
		gameObject.SetActiveRecursively(show);
		
		if (show)
		{
			MakeFriendList();
		}
		else
		{
			// A closed view forgets the receiver and the text, so the next mail starts empty.
			SetReceiver(0, string.Empty);
			if (null != inputMessage) inputMessage.Text = string.Empty;
		}
	}
	
	/// <summary>
	/// Answers the mail: its sender becomes the receiver.
	/// </summary>
	public void SetUserToSend(_HSPMail mail)
	{
		SetReceiver(mail.llOpponentMemberNo, mail.strOpponentNick);
	}
	
	/// <summary>
	/// The friend list came again from the server: the shown list is rebuilt.
	/// </summary>
	public void OnNetUpdateFriends()
	{
		if (gameObject.active)
		{
			MakeFriendList();
		}
	}
	
	void SetReceiver(long memberNo, string nick)
	{
		m_receiverNo = memberNo;
		if (null != receiverName) receiverName.Text = nick;
	}
	
	/// <summary>
	/// One row per friend, the current receiver shown as selected.
	/// </summary>
	void MakeFriendList()
	{
		if (null == friendList)
		{
			return;
		}
		
		friendList.ClearList(true);
		m_friends.Clear();
		
		int index = 0;
		foreach (User user in BuddyData.m_buddyFishSort)
		{
			FriendItemData data = new FriendItemData();
			data.m_index = index++;
			data.m_user = user;
			data.m_delegate = OnSelectFriend;
			data.m_selected = ((long)user._number == m_receiverNo);
			m_friends.Add(data);
			friendList.AddItem(data);
		}
	}
	
	/// <summary>
	/// Only one friend is the receiver: the others are unchecked.
	/// </summary>
	public void OnSelectFriend(FriendItemData selected)
	{
		foreach (FriendItemData data in m_friends)
		{
			data.m_selected = (data == selected);
		}
		// The pooled rows on screen show the check of the data they hold.
		for (int i = 0; i < friendList.Count; ++i)
		{
			MailFriendListItem row = friendList.GetItem(i) as MailFriendListItem;
			if (null != row && null != row.m_data && row.m_data != selected)
			{
				row.SetSelect(false);
			}
		}
		SetReceiver((long)selected.m_user._number, selected.m_user._nick);
	}
	
	public void OnBtnSend()
	{
		SoundManager.GetInstance().Play("fish_button");
		
		string text = (null != inputMessage) ? inputMessage.Text : string.Empty;
		
		if (0 == m_receiverNo)
		{
			MiniPopup.GetInstance().ShowPopup("Select a friend to send mail to.");
			return;
		}
		if (string.IsNullOrEmpty(text))
		{
			MiniPopup.GetInstance().ShowPopup("Enter a message.");
			return;
		}
		
		if (NetFish.instance.IsConnected())
		{
			PopupLoading.Create(Camera.mainCamera, MailBoxScene.instance.transform, 0.0f);
			NetFish.instance.Send_SendMail((ulong)m_receiverNo, MAIL_MESSAGE_TYPE, text, null);
			Show(false);
		}
	}
	
	public void OnBtnClose()
	{
		SoundManager.GetInstance().Play("fish_button");
		Show(false);
	}
}
