/*
 * Runs the mailbox screen. It asks the server through NetFish for one page of received or sent
 * mail, then builds the scroll list from the reply in a coroutine that adds one item per frame,
 * plus a navigation item when other pages exist. Selecting, checking, claiming attachments and
 * deleting come in through list item delegates and modal popups. Popup button presses return
 * through OnInputEx, which tells popups apart by their title text. Deletion runs in stages:
 * SendDeleteMail keeps the mails in m_vecDeleteMails, OnNetDeleteMail picks a full or partial
 * refresh, and MakeMailList removes those items in place before it appends the new page.
 */
using XDR;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 메일박스 화면
/// </summary>
public class MailBoxScene : MonoBehaviourEx 
{
	
	/// <summary>
	/// Page size sent with every list request; the server's isNextPage flag in the reply decides
	/// whether a next-page button is offered.
	/// </summary>
	const int	MAIL_COUNT_PER_PAGE			= 10;

	/// <summary>
	/// Attachment slot of a mail's item (the key of _HSPMailContent.listItem); mails carry their item in slot 1.
	/// </summary>
	public enum MAIL_ITEM_SLOT
	{
		/// <summary>
		/// MAIL_ITEM_SLOT.GROUP_1 is the listItem key that the code below reads as the literal 1.
		/// </summary>
		GROUP_1	= 1,
	}
	
	public Camera				uiCamera;
	public UIGroup				ui;

    public UIButtonScaleEx      m_btnCombo              = null;
    public UIButtonScaleEx      m_btnCheckAll           = null;
    public UIButtonScaleEx      m_btnDelete             = null;
    public UIButtonScaleEx      m_btnChangeListMode     = null;

    public UIButtonScaleEx      m_btnCombo1             = null;
    public UIButtonScaleEx      m_btnCombo2             = null;
    public UIButtonScaleEx      m_btnCombo3             = null;

    public UIButtonScaleEx      m_btnSend               = null;
    
	public UIScrollListEx		m_mailList				= null;

	public GameObject			mailListItemPrefab;
	public GameObject			mailListNavItemPrefab;


    public GameObject           m_comboObj              = null;
	public GameObject			m_topCenterObj			= null;
	public GameObject			m_sentModeTitleObj		= null;

    public SpriteText           m_textNoMail            = null;

    public SpriteText           m_textRecvMailCount     = null;
    public PackedSprite         m_exclamationMark       = null;

	// 세부
	MailListItem				selected;
	public MailReadView			mailReadView			= null;
	public MailWriteView		mailWriteView			= null;


	/// <summary>
	/// NonSerialized keeps Unity from saving this public field with the scene, so each load starts
	/// in RECEIVED mode from the initializer.
	/// </summary>
	[NonSerialized]
	public MAIL_LIST_TYPE		m_mailListType			= MAIL_LIST_TYPE.RECEIVED;

	/// <summary>
	/// One-based page number; OnBtnNavList and OnNetDeleteMail never let it drop below 1.
	/// </summary>
	int							m_curPageNo				= 1;
	/// <summary>
	/// Flag from the last server reply; OnNetDeleteMail uses it to decide whether an emptied page
	/// should step back.
	/// </summary>
	bool						m_isNextPage			= false;
	/// <summary>
	/// True while a list request is unanswered, so OnNetRestoreLobby can repeat it after a
	/// reconnect.
	/// </summary>
	bool						m_requestList			= false;
    /// <summary>
    /// Received-mail filter sent to the server: 0, 1 and 2 are set together with the All, Friend
    /// and F. I. Team combo labels.
    /// </summary>
    int                         m_mailListFilter        = 0;
    bool                        m_checkedAll            = false;

    public static int           m_dailySendPermitCount      = 0;
    public static int           m_remainSendPermitCount     = 0;
    public static int           m_dailyRecvPermitCount      = 0;
    public static int           m_remainRecvPermitCount     = 0;

    /// <summary>
    /// Viewable height captured in Awake; Update offsets the list from this base value.
    /// </summary>
    float                       m_listViewInitY         = 0.0f;
    /// <summary>
    /// Last seen top-center Y. It starts at the layout's 320, so Update changes nothing until the
    /// object moves.
    /// </summary>
    float                       m_topCenterPosY         = 320.0f;
    List<_HSPMail>              m_vecSelectedMails      = null;
    /// <summary>
    /// Mails sent for deletion. MakeMailList removes their rows in place, and a clearing
    /// RefreshList empties it.
    /// </summary>
    List<_HSPMail>              m_vecDeleteMails        = new List<_HSPMail>();
    /// <summary>
    /// Set by OnBtnDelete when any checked mail still has an unclaimed attachment; it triggers a
    /// second confirmation.
    /// </summary>
    bool                        m_existItem_inSelectedList = false;

    /// <summary>
    /// Counts mail rows only, never the nav row. Loops over indexes 0 to m_mailItemCount-1 rely on
    /// every mail row coming before the nav row.
    /// </summary>
    int                         m_mailItemCount         = 0;
    /// <summary>
    /// True when the last list entry is the nav row, so it can be removed before rows are appended.
    /// </summary>
    bool                        m_isShowNavBtn          = false;


    /// <summary>
    /// Set in Awake; the static GetIconIndex reads the list mode through it.
    /// </summary>
    public static MailBoxScene instance = null;

    void Awake()
	{
        instance = this;

		SceneUtility.Awake();
		
		// The top menu and money bar are placed at local Z -70 and -100 so they layer over the
		// list.
		PackTopMenu ptm = PackTopMenu.Create(ui.transform, uiCamera, this, PackTopMenu.Layout.Mail);
        CUtility.SetLocalZPosition(ptm.gameObject, -70.0f);
		PackMoney pm = PackMoney.Create(ui.transform, uiCamera, null, GameGlobal.me, PackMoney.Layout.Right);
		CUtility.SetLocalZPosition(pm.gameObject, -100.0f);

        m_btnCombo.m_texts[0].Text = "All";
        m_btnCheckAll.m_texts[0].Text = "Select All";
        m_btnDelete.m_texts[0].Text = "Delete";
        m_btnChangeListMode.m_texts[0].Text = "Sent Mail";

        m_btnCombo1.m_texts[0].Text = "All";
        m_btnCombo2.m_texts[0].Text = "Friend";
        m_btnCombo3.m_texts[0].Text = "F. I. Team";

        m_btnSend.m_texts[0].Text = "Send Mail";

        m_comboObj.SetActiveRecursively(false);
		m_sentModeTitleObj.SetActiveRecursively(false);

        // Captured before Update can shift the list.
        m_listViewInitY = m_mailList.viewableArea.y;

        // The daily receive notice stays blank and the warning mark stays hidden until
        // OnNetMailExtraInfo supplies counts.
        m_textRecvMailCount.Text = string.Empty;
        m_exclamationMark.Hide(true);
    }

	void Start () {
		SceneUtility.BackgroundAvatarCamera();
		SceneUtility.Start(this);
		
		GameGlobal.PNF_Set(transform, Camera.mainCamera);

		// Both detail views start hidden; selecting a mail or pressing Send opens one of them.
		mailReadView.Show(false);
		mailWriteView.Show(false);

		RefreshList(true);
	}
	
	void Update () {
		SceneUtility.Update();

        // TopMenu, MoneyUI 생성시 listView의 viewableArea를 설정해준다.
        float curPosY = m_topCenterObj.transform.localPosition.y;
        // Resizes the list when the top center moves. Example: the Y drops from 320 to 300, so
        // diff is -20, the viewable height becomes the initial height minus 40, and the list is
        // moved to half of that height.
        if (curPosY != m_topCenterPosY)
        {
            float diff = curPosY - 320.0f;
            m_mailList.viewableArea.y = m_listViewInitY + (diff * 2.0f);
            CUtility.SetLocalYPosition(m_mailList.gameObject, m_mailList.viewableArea.y * 0.5f);

            m_topCenterPosY = curPosY;
        }
	}


    void OnGUI()
    {
        SceneUtility.OnGUI();
    }

    private void OnDestroy()
    {
        // Unregisters the scene so network replies no longer reach a destroyed object.
        NetFish.instance.HandlerRemove(this);
    }

    #region 메일 목록  
    /// <summary>
    /// 메일 목록을 만든다.
    /// </summary>
    /// <param name="pageNo"></param>
    /// <param name="vecMail"></param>
    /// <param name="isNextPage"></param>
    /// <returns></returns>
    private IEnumerator MakeMailList(int pageNo, List<_HSPMail> vecMail, bool isNextPage)
    {
        // Page state is recorded first because OnNetDeleteMail and the nav buttons read it later.
        m_curPageNo = pageNo;
        m_isNextPage = isNextPage;
        m_textNoMail.Text = string.Empty;


        // 방금 삭제한 메일 처리
        bool skipExistItem = false;
        // Partial refresh after a delete: the deleted rows are removed in place instead of
        // rebuilding the list.
        if (0 < m_vecDeleteMails.Count)
        {
            skipExistItem = true;
            // Scroll position is saved so removing rows doesn't make the view jump.
            Vector3 moverPos = m_mailList.mover.transform.localPosition;
            foreach (_HSPMail mail in m_vecDeleteMails)
            {
                // Returns -1 for mails that aren't shown, and those are skipped.
                int index = FindListItem(mail.llMailNo);
                if (index >= 0)
                {
                    m_mailList.RemoveItem(index, true);
                    --m_mailItemCount;
                }
            }
            m_vecDeleteMails.Clear();
            
            // 네비게이션 버튼 삭제
            if (m_isShowNavBtn)
            {
                // The nav row is always created last, so it sits at Count-1 and is rebuilt below
                // if still needed.
                m_mailList.RemoveItem(m_mailList.Count - 1, true);
                m_isShowNavBtn = false;
            }

            m_mailList.mover.transform.localPosition = moverPos;
            m_mailList.UpdatePosFromMover();
        }
        


        foreach (_HSPMail mail in vecMail)
        {
            // 방금 지울 항목일 경우 임시 제외처리
            if (skipExistItem && FindListItem(mail.llMailNo) >= 0)
            {
                continue;
            }

            // npc 메일인지 체크
            {
                // NPC mails carry an integer in mailContent.reserved. For reserved "3", the nick
                // becomes the string bundle entry "npc_name3".
                int npcIndex = 0;
                if (IsNpcMail(mail, out npcIndex))
                {
                    mail.strOpponentNick = StringBundle.GetInstance().GetString("npc_name" + npcIndex);
                }
            }

            // A null result is skipped, so m_mailItemCount counts only rows that were really
            // created.
            MailListItem item = (MailListItem)m_mailList.CreateItem(mailListItemPrefab);
			if (item != null)
			{
				item.SetItem(mail, m_mailListType);
				item.SetSelectDelegate(OnSelelctMail);
				item.SetGetItemDelegate(OnGetItem);
                item.SetCheckDelegate(OnCheckMail);

                ++m_mailItemCount;
			}

			// Yields one frame per mail to spread item creation over frames.
			yield return null;
		}
		
        // <<< 네비게이션 버튼 생성 >>>
		bool isBeginPage = (1 == m_curPageNo);
		// The nav row appears on any page after the first or when a next page exists. Page 1 with
		// isNextPage false gets none.
		if (false == isBeginPage || isNextPage) 
		{
            // Alignment is switched to CENTER only while the nav row is created, then restored for
            // mail rows.
            m_mailList.alignment = UIScrollListEx.ALIGNMENT.CENTER;
			MailListNavItem navItem = (MailListNavItem)m_mailList.CreateItem(mailListNavItemPrefab);
            m_mailList.alignment = UIScrollListEx.ALIGNMENT.LEFT_TOP;

			navItem.SetButton(isBeginPage, isNextPage);
			navItem.SetNavBtnDelegate(OnBtnNavList);

            m_isShowNavBtn = true;
		}
		
        if (skipExistItem)
        {
            m_mailList.ScrollingAuto();
        }


        // No mail 표시
        if (0 == m_mailList.Count)
        {
            if (m_mailListType == MAIL_LIST_TYPE.RECEIVED)
                m_textNoMail.Text = "No mail.";
            else
                m_textNoMail.Text = "No sent mail.";
        }
        
		// The loading popup is closed only after the last row has been built.
		PopupLoading.DelInstance();
    }

	/// <summary>
	/// 받은 메일 목록
	/// </summary>
	/// <param name="msg"></param>
	public override bool OnNetGetReceivedMails(CYLERIX_LBBY_HSPGetReceivedMailsByPageToC msg)
	{
		// Clearing the flag first stops OnNetRestoreLobby from asking for a list that has already
		// arrived.
		m_requestList = false;

		StartCoroutine(MakeMailList(msg.nPageNo, msg.vecMail, msg.isNextPage));
		return false;
	}

	/// <summary>
	/// 보낸 메일 목록
	/// </summary>
	/// <param name="msg"></param>
	public override bool OnNetGetSentMails(CYLERIX_LBBY_HSPGetSentMailsByPageToC msg)
	{
		m_requestList = false;

		StartCoroutine(MakeMailList(msg.nPageNo, msg.vecMail, msg.isNextPage));
		return false;
	}

	/// <summary>
	/// 메일 보냄 
	/// </summary>
	/// <param name="msg"></param>
	public override bool OnNetSendMail(CYLERIX_LBBY_HSPSendMailToC msg) {
		PopupLoading.DelInstance();

        MiniPopup.GetInstance().ShowPopup("Mail sent.");

		return false;
	}

	/// <summary>
	/// 메일 삭제
	/// </summary>
	/// <param name="msg"></param>
	public override bool OnNetDeleteMail(CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC msg) {
		PopupLoading.DelInstance();

        // Any failed mail number discards the pending removals and reloads the whole page.
        if (0 < msg.lstFailMailNo.Count)
        {
            // 일부 메일 처리 실패
            ShowPopupOK(transform, this, "Failed to delete.", string.Empty);
            m_vecDeleteMails.Clear();
            RefreshList(true);
        }
        else
        {
            // Example: 3 mail rows with 3 deleted gives 0. With no next page, the current page
            // goes back by one, but never below 1.
            int itemCount = m_mailItemCount - m_vecDeleteMails.Count; // 별도 배열로 저장된 것이므로 m_mailItemCount는 아직 지워지기 전 상태이다.
            if (false == m_isNextPage && 0 == itemCount)
            {
                m_curPageNo = Mathf.Max(1, m_curPageNo - 1);
            }

            // 리스트 갱신
            if (0 == itemCount)
            {
                // 1. n개 전체가 선택 되었을 경우;
                m_vecDeleteMails.Clear();

                // An emptied page is rebuilt from scratch, either as the previous page or as this
                // page refilled from later mail.
                RefreshList(true);
            }
            else
            {
                // 2. k개를 선택한 후 k개의 항목만 지운후 목록을 갱신
                RefreshList(false);
            }

            SoundManager.GetInstance().Play("fish_mailbox_delete");
            MiniPopup.GetInstance().ShowPopup("Mail deleted.");
        }
		return false;
	}


	/// <summary>
	/// 메일에 첨부된 아이템을 가져온 결과
	/// </summary>
	/// <param name="msg"></param>
	public override bool OnNetGetMailItem(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC msg) {		

		// On failure only the loading popup closes; the mail stays unclaimed.
		if (0 < msg.failItemList.Count) {
			PopupLoading.DelInstance();
			return false;
		}
        
		// selected was set by OnGetItem or OnSelelctMail before the claim request was sent.
		selected.GetItemInMail();

        if (mailReadView.gameObject.active)
        {
            // With the read view open, the result goes to that view.
            mailReadView.ResultGetMailItem(true);
        }
        else
        {
            PopupLoading.DelInstance();

            // 현재 MailRead화면이 아닌데 이경우는 메일 리스트에서 버튼으로 가지고 왔을 경우뿐인 케이스
            long itemId = long.Parse(selected.mailData.mailContent.listItem[1].strItemId);
            if (ItemData.GetKind(itemId) == ITEM_KIND.GOLD)
            {
                // 골드 혹은 캐시에 따른 split 처리
                string kind = "Gold";
                _FISHING_ITEM_MAST masterData = ItemData.Get(itemId);
                if (null != masterData)
                {
                    // Gold-kind items whose master data has a non-zero llSaleCashMoney are
                    // reported as Cash.
                    if (masterData.llSaleCashMoney != 0)
                        kind = "Cash";
                }

                // Example: nItemCount 500 gives "500 Gold received.".
                string msgText = string.Format("{0:D} {1} received.", selected.mailData.mailContent.listItem[1].nItemCount, kind);

                MiniPopup.GetInstance().ShowPopup(msgText);
                SoundManager.GetInstance().Play("fish_coin");
            }
            else
            {
                string msgText = "Item received.";

                // 귀속 아이템일 경우 메시지 추가 
                _FISHING_ITEM_MAST masterData = ItemData.Get(itemId);
                // Bound items get a second line of text and pass 130f to the popup.
                if (null != masterData && ItemData.CanGwiSok(masterData.llItemId))
                    msgText = "Item received.\nIt will become bound to you.";

                MiniPopup.GetInstance().ShowPopup(msgText, 130f);
            }
        }
				
		return false;
	}
    #endregion
    
    /// <summary>
    /// Linear scan by mail number that skips non-mail rows such as the nav row; returns -1 when
    /// nothing matches.
    /// </summary>
    private int FindListItem(long mailNo)
    {
        int itemCount = m_mailList.Count;
        for (int index = 0; index < itemCount; ++index)
        {
            IUIListObjectEx item = m_mailList.GetItem(index);
            if (item != null && item is MailListItem)
            {
                MailListItem mailItem = (MailListItem)item;
                if (mailItem.mailData != null && mailItem.mailData.llMailNo == mailNo)
                    return index;
            }
        }
        return -1;
    }
    
    /// <summary>
    /// Shows a modal OK popup whose presses go to recv through OnInputEx. Its title doesn't match
    /// either delete title there, so any press just closes it.
    /// </summary>
    public void ShowPopupOK(Transform parent, UIInputEx recv, string title, string comment)
    {
        PopupBasicS popup = PopupBasicS.GetInstance();
        popup.ShowModal(parent, Camera.mainCamera, recv, null, PopupBasicS.Layout.OK);
        popup.SetText(title, comment);
        CUtility.SetLocalZPosition(popup.gameObject, -50.0f);
        
        Curtain curtain = Curtain.Create(Camera.mainCamera, popup.transform);
    }

	public void OnBtnNavList(bool back) {
		// Going back is clamped at page 1; going forward has no upper bound here.
		if (back) {
			--m_curPageNo;
			if (1 > m_curPageNo) {
				m_curPageNo = 1;
			}
		} else {
			++m_curPageNo;
		}

        RefreshList(true);
	}

	/// <summary>
	/// Pass false only after a delete, to keep rows for MakeMailList to patch; pass true to rebuild
	/// from scratch.
	/// </summary>
	public void RefreshList(bool clearList)
	{
        if (clearList)
        {
            if (null != m_mailList && 0 < m_mailList.Count)
            {
                m_mailList.ClearList(true);
                m_mailItemCount = 0;
                m_isShowNavBtn = false;
                m_vecDeleteMails.Clear();
            }
        }

        // Every refresh resets the check-all button to "Select All".
        ChangeCheckAllBtn(false);
                
		// 서버로그 요청
		m_requestList = true;
		// When disconnected, no request is sent and no loading popup is shown.
		if (NetFish.instance.IsConnected()) {
			PopupLoading.Create(Camera.mainCamera, transform);
			if (m_mailListType == MAIL_LIST_TYPE.RECEIVED) {
                NetFish.instance.Send_GetReceivedMails(m_mailListFilter, m_curPageNo, MAIL_COUNT_PER_PAGE);
			} else {
				// The sent list doesn't use m_mailListFilter and always passes 1.
				NetFish.instance.Send_GetSentMails(1, m_curPageNo, MAIL_COUNT_PER_PAGE);
			}
		}
	}

	public override bool OnNetUpdateFriends()
	{
		mailWriteView.OnNetUpdateFriends();
		return true;
	}

	public void OnSelelctMail(MailListItem item) {
		// Kept so that a claim from the read view can update this row when OnNetGetMailItem
		// arrives.
		selected = item;
		mailReadView.Show(true);
		mailReadView.SetMail(item.mailData);
	}

    public void OnCheckMail(MailListItem item)
    {
        bool checkAll = IsCheckedAll();
        ChangeCheckAllBtn(checkAll);
    }

	public void OnGetItem(MailListItem item) {
        // Claiming is ignored while the sent list is shown.
        if (m_mailListType == MAIL_LIST_TYPE.SENT) return;

		SoundManager.GetInstance().Play("fish_button");
		selected = item;
		GetMailItem(item.mailData);
	}


	public void GetMailItem(_HSPMail mail) 
	{
		if (NetFish.instance.IsConnected()) {
			PopupLoading.Create(Camera.mainCamera, transform);
			// The reply arrives in OnNetGetMailItem; nothing is sent when disconnected.
			NetFish.instance.Send_GetMailItem(mail.llMailNo, mail.llOpponentMemberNo);
		}
	}

	public void OnButtonSend() {
		SoundManager.GetInstance().Play("fish_button");
		mailWriteView.Show(true);
	}

    /// <summary>
    /// 목록보기 방식 선택
    /// </summary>
    public void OnBtnCombo()
    {
        // Opens the filter dropdown; OnComboBack and each option close it again.
        m_comboObj.SetActiveRecursively(true);
    }
    public void OnComboBack()
    {
        m_comboObj.SetActiveRecursively(false);
    }
    public void OnBtnCombo1()
    {
        m_comboObj.SetActiveRecursively(false);

        // Each filter option sets the value, the label and page 1, then rebuilds the list.
        m_mailListFilter = 0;
        m_btnCombo.m_texts[0].Text = "All";
        m_curPageNo = 1;

        RefreshList(true);
    }

    public void OnBtnCombo2()
    {
        m_comboObj.SetActiveRecursively(false);

        m_mailListFilter = 1;
        m_btnCombo.m_texts[0].Text = "Friend";
        m_curPageNo = 1;

        RefreshList(true);
    }

    public void OnBtnCombo3()
    {
        m_comboObj.SetActiveRecursively(false);

        m_mailListFilter = 2;
        m_btnCombo.m_texts[0].Text = "F. I. Team";
        m_curPageNo = 1;

        RefreshList(true);
    }

    /// <summary>
    /// 전체선택
    /// </summary>
    public void OnBtnCheckAll()
    {
        // Toggles from the button's last state instead of scanning the rows.
        bool checkAll = !m_checkedAll;

        int itemCount = m_mailItemCount;
        for (int index = 0; index < itemCount; ++index)
        {
            // The cast assumes the first m_mailItemCount entries are mail rows, which holds
            // because the nav row is always last.
            MailListItem item = (MailListItem)m_mailList.GetItem(index);
            if (null != item)
            {
                item.ChangeCheck(checkAll);
            }
        }

        ChangeCheckAllBtn(checkAll);
    }

    private void ChangeCheckAllBtn(bool checkAll)
    {
        // The label is only rewritten when the state really changes.
        if (m_checkedAll != checkAll)
        {
            if (checkAll)
                m_btnCheckAll.m_texts[0].Text = "Deselect All";
            else
                m_btnCheckAll.m_texts[0].Text = "Select All";

            m_checkedAll = checkAll;
        }
    }

    private bool IsCheckedAll()
    {
        // With zero mail rows the loop doesn't run and the result is true.
        int itemCount = m_mailItemCount;
        for (int index = 0; index < itemCount; ++index)
        {
            MailListItem item = (MailListItem)m_mailList.GetItem(index);
            if (null != item && false == item.m_isChecked)
                return false;
        }

        return true;
    }
    
    /// <summary>
    /// 선택 삭제
    /// </summary>
    public void OnBtnDelete()
    {
        // A fresh list on each press; SendDeleteMail later keeps this same instance as
        // m_vecDeleteMails.
        m_vecSelectedMails = new List<_HSPMail>();
        m_existItem_inSelectedList = false;

        int itemCount = m_mailItemCount;
        for (int index = 0; index < itemCount; ++index)
        {
            MailListItem item = (MailListItem)m_mailList.GetItem(index);
            if (null != item && null != item.mailData && item.m_isChecked)
            {
                m_vecSelectedMails.Add(item.mailData);

                // An attachment counts as unclaimed when slot 1's bUsed is false.
                if (0 < item.mailData.mailContent.listItem.Count && false == item.mailData.mailContent.listItem[1].bUsed)
                {
                    m_existItem_inSelectedList = true;
                }
            }
        }

        SoundManager.GetInstance().Play("fish_button");

        // With nothing checked, an OK popup explains why; OnInputEx only closes it.
        if (0 == m_vecSelectedMails.Count)
        {
            PopupBasicS popup = PopupBasicS.GetInstance();
            popup.ShowModal(transform, Camera.mainCamera, this, null, PopupBasicS.Layout.OK);
            popup.SetText("No mail selected.\nSelect mail to delete.", string.Empty);
            CUtility.SetLocalZPosition(popup.gameObject, -50.0f);

            Curtain curtain = Curtain.Create(Camera.mainCamera, popup.transform);
        }
        else
        {
            // Example: 3 checked mails gives "(Total selected: 3)".
            string totalCount = string.Format("(Total selected: {0:D})", m_vecSelectedMails.Count);

            PopupBasicS popup = PopupBasicS.GetInstance();
            popup.ShowModal(transform, Camera.mainCamera, this, null, PopupBasicS.Layout.Two);
            // OnInputEx matches this exact title to handle the answer, so both texts must change
            // together.
            popup.SetText("Deleted mail cannot be recovered.\nAre you sure you want to delete?", totalCount);
            popup.SetButton("Delete", "Cancel");
            CUtility.SetLocalZPosition(popup.gameObject, -50.0f);

            Curtain curtain = Curtain.Create(Camera.mainCamera, popup.transform);
        }
    }

	public void OnBtnChangeListMode()
	{
        // Becomes true only when switching back to received mail, which shows the filter,
        // check-all and delete buttons; the sent-mode title shows only in sent mode.
        bool bShowSendLayout = false;
		if (m_mailListType == MAIL_LIST_TYPE.RECEIVED)
		{
			m_mailListType = MAIL_LIST_TYPE.SENT;
			m_btnChangeListMode.m_texts[0].Text = "Inbox";
        }
        else
        {
            m_mailListType = MAIL_LIST_TYPE.RECEIVED;
            m_btnChangeListMode.m_texts[0].Text = "Sent Mail";
            bShowSendLayout = true;
        }

        m_btnCombo.gameObject.SetActiveRecursively(bShowSendLayout);
        m_btnCheckAll.gameObject.SetActiveRecursively(bShowSendLayout);
        m_btnDelete.gameObject.SetActiveRecursively(bShowSendLayout);
		m_sentModeTitleObj.SetActiveRecursively(!bShowSendLayout);

		// Switching mode always starts again at page 1 with a full rebuild.
		m_curPageNo = 1;
		RefreshList(true);
	}

	public void OnButtonClose() {
		SoundManager.GetInstance().Play("fish_button");

        // The top menu and money bar are destroyed before leaving the scene.
        PackTopMenu.Destroy();
        PackMoney.Destroy();

        // Coming from a fishery: a special map goes to the world map in special mode, a
        // competition goes to the world map in competition mode, and anything else asks the server
        // to re-enter the fishery and shows loading if none is showing.
        if (GameState.m_strPreviousScene == "LoadFisheryScene")
        {
            bool isSpecial = false;
            foreach (CYLERIX_FISHING_SpecialMapInfo info in WorldMapData.m_specialMap)
            {
                if (info.nFisheryId == GameState.m_selectedFisheryPoint)
                {
                    isSpecial = true;
                    break;
                }
            }

            if (isSpecial)
            {
                CWorldMapScene.m_bSpecial = true;
                SceneUtility.LoadLevel("NewWorldMapScene");
            }
            else
            {
                if (0 != GameState.m_nCompetitionId)
                {
                    CWorldMapScene.m_bCompetition = true;
                    SceneUtility.LoadLevel("NewWorldMapScene");
                }
                else
                {
                    NetFish.instance.Send_Enter_FisheryInfo(GameState.m_selectedFisheryPoint, 0);
                    if (false == PopupLoading.IsExist())
                    {
                        PopupLoading.Create(Camera.mainCamera, transform);
                    }
                }
            }
        }
        else
        {
            SceneUtility.LoadLevel(GameState.m_strPreviousScene);
        }
	}
    
    
    /// <summary>
	/// 답장보내기
	/// </summary>
    public void OnButtonReply(_HSPMail mailData)
    {
        // The recipient is taken from the mail before the write view opens.
        mailWriteView.SetUserToSend(mailData);
        mailWriteView.Show(true);
    }
    
    
    #region OnInputEx
    /// <summary>
    /// 팝업 OnInputEx()
    /// </summary>
    /// <param name="go"></param>
    public override void OnInputEx(GameObject go)
    {
        // Popup buttons are named with the "PopupBasicS " prefix and end in Left, Right or OK.
        if (go.name.StartsWith("PopupBasicS "))
        {
            SoundManager.GetInstance().Play("fish_button");

            if (true == PopupBasicS.IsExist())
            {
                // The popup is identified by its title text, so this string must match OnBtnDelete
                // exactly.
                if (PopupBasicS.GetInstance().m_textTitle.Text == "Deleted mail cannot be recovered.\nAre you sure you want to delete?")
                {
                    // 삭제 확인
                    PopupBasicS.DelInstance();
                    // Left is the Delete button; Right and OK cancel.
                    if (go.name.EndsWith("Left"))
                    {
                        // 예
                        
                        // 첨부된 아이템이 있는 메일이 포함되었는지 체크
                        if (m_existItem_inSelectedList)
                        {
                            // 포함 되었음

                            PopupBasicS popup = PopupBasicS.GetInstance();
                            // The second confirmation appears only when the selection holds
                            // unclaimed attachments.
                            popup.ShowModal(transform, Camera.mainCamera, this, null, PopupBasicS.Layout.Two, true);
                            popup.SetText("There are one or more unclaimed items\nin the mails you've selected.", "Deleted mail cannot be recovered.\nAre you sure you want to delete?");
                            popup.SetButton("Delete", "Cancel");
                            CUtility.SetLocalZPosition(popup.gameObject, -50.0f);

                            Curtain curtain = Curtain.Create(Camera.mainCamera, popup.transform);
                        }
                        else
                        {
                            // 포함되지 않았음

                            SendDeleteMail(m_vecSelectedMails);
                        }
                    }
                    else if (go.name.EndsWith("Right") || go.name.EndsWith("OK"))
                    {
                        // 아니오
                    }
                }
                else if (PopupBasicS.GetInstance().m_textTitle.Text == "There are one or more unclaimed items\nin the mails you've selected.")
                {
                    // 메일 삭제
                    PopupBasicS.DelInstance();

                    // Only Left deletes; any other button just closes the popup.
                    if (go.name.EndsWith("Left"))
                    {
                        SendDeleteMail(m_vecSelectedMails);
                    }
                }
                else
                {
                    // 경고 메시지
                    PopupBasicS.DelInstance();
                }
            }
        }
		else if(go.name.StartsWith("PTM"))
		{
			// Names starting with "PTM" come from the top menu; only Close is handled.
			OnInputEx_PackTopMenu(go);
		}
    }

	public void OnInputEx_PackTopMenu(GameObject go)
	{
		if(go.name.EndsWith("Close"))
		{
            OnButtonClose();
		}
		else
		{		
		}
	}
	#endregion // end OnInputEx
	
	/// <summary>
	/// Accepts only 14-character strings and drops the first two and last two characters. Example:
	/// "01234567890123" gives "23/45/67 89:01"; any other length gives an empty string.
	/// </summary>
	public static string ChangeToDisplayTime(string recvTime)
	{
		const int SHORT_TIME = 2;
		const int TIME_INDEX_SEC = 10;
		
		if (14 != recvTime.Length)
		{
			return string.Empty;
		}
		
		string displayTime = string.Empty;
		displayTime += recvTime.Substring(SHORT_TIME, SHORT_TIME) + "/";
		displayTime += recvTime.Substring(SHORT_TIME * 2, SHORT_TIME) + "/";
		displayTime += recvTime.Substring(SHORT_TIME * 3, SHORT_TIME) + " ";
		displayTime += recvTime.Substring(SHORT_TIME * 4, SHORT_TIME) + ":";
		displayTime += recvTime.Substring(TIME_INDEX_SEC, SHORT_TIME);

		return displayTime;
	}
	
	/// <summary>
	/// Returns 3 for a claimed attachment, 2 for an unclaimed one or for any sent mail with an
	/// attachment, and 0 when there is no attachment.
	/// </summary>
	public static int GetIconIndex(_HSPMail mail)
	{
		int index = 0;
		if (0 < mail.mailContent.listItem.Count) 
		{
			_HSPMailAttachItemInfo itemInfo = mail.mailContent.listItem[1];
			if (true == itemInfo.bUsed)
			{
				// 아이템 받음
				index = 3;
			}
			else
			{
				index = 2;
			}
            if (MailBoxScene.instance.m_mailListType == MAIL_LIST_TYPE.SENT)
            {
                index = 2;
            }
		} 
		else if (true == mail.mailContent.bOpened) 
		{
			index = 0;
		}
		
		return index;
	}

	/// <summary>
	/// 아이템 구매 
	/// </summary>
	public override bool OnNetBuyItemResult(CYLERIX_FISHING_BuyItemResultToC msg)
	{
		// A result of 0 applies the new money, refreshes the money bar if present, and updates
		// each returned item.
		if (msg.nResult == 0)
		{
			GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
			if (PackMoney.IsExist())
				PackMoney.instance.SetMoney(GameGlobal.me);
			
			foreach (_FISHING_ITEM item in msg.lstItemList)
			{
				GameGlobal.me.UpdateItem(item);
			}
		}
		else
		{
            string errorMsg = string.Empty;
            // Codes 103 and 104 get their own message; every other code gets the generic one.
            switch (msg.nResult)
            {
                case 103: errorMsg = "You have exceeded the max amount for this item."; break;
                case 104: errorMsg = "Your bag is full.\nMake some space and try again."; break;
                default: errorMsg = "Cannot claim item."; break;
            }
            ShowPopupOK(transform, this, "Cannot claim item.", errorMsg);
		}
		return false;
	}

	/// <summary>
	/// 판매
	/// </summary>
    public override bool OnNetSaleItemResult(CYLERIX_FISHING_SaleItemResultToC msg)
    {
        // A remaining count of 0 removes the item; otherwise its count and refund price are
        // updated if it is found.
        if (msg.nRemainCount == 0)
        {
            GameGlobal.me.Remove(msg.llItemSeq);
        }
        else
        {
            GameItem item = GameGlobal.me.FindItem(msg.llItemSeq);
            if (item != null)
            {
                item.m_item.nRemainCount = msg.nRemainCount;
                item.m_item.dRefundPrice = msg.dRefundMoney;
            }
        }

        return false;
    }
    
    /// <summary>
    /// 일일 메일 받기 정보
    /// </summary>
    public override bool OnNetMailExtraInfo(CYLERIX_FISHING_MailExtraInfoToC msg)
    {
        // Stored in statics so the values stay readable through the class as well as through this
        // scene.
        m_dailySendPermitCount = msg.nDailySendPermit;
        m_remainSendPermitCount = msg.nRemainSendPermit;
        m_dailyRecvPermitCount = msg.nDailyRecvPermit;
        m_remainRecvPermitCount = msg.nRemainRecvPermit;
        
        // Example: daily 10 and remaining 4 gives "You received 6 items". The bracketed codes set
        // text colors.
        if (m_remainRecvPermitCount == 0)
        {
            m_textRecvMailCount.Text = "[#C2E36C]You cannot receive any more gifts in the mail today.";
            m_exclamationMark.Hide(false);
        }
        else
        {
            m_textRecvMailCount.Text = string.Format("[#C2E36C]You received [#FDFDFD]{0:D}[#C2E36C] items in the mail today. (Day begins at 6 AM : GMT+8)", m_dailyRecvPermitCount - m_remainRecvPermitCount);
            m_exclamationMark.Hide(true);
        }

        return true;
    }
	
	public override bool OnNetRestoreLobby(Lobby lobby)
	{
		PopupLoading.DelInstance();
		// Repeats the list request only if a reconnect happened while one was pending.
		if (m_requestList) 
		{
			RefreshList(true);
		}
		return false;
	}

    
    /// <summary>
    /// 메일 지우기
    /// </summary>
    /// <param name="vecMails"></param>
    public void SendDeleteMail(List<_HSPMail> vecMails)
    {
        if (NetFish.instance.IsConnected())
        {
            // Kept for MakeMailList to remove rows. When disconnected, nothing is sent or stored.
            m_vecDeleteMails = vecMails;
            NetFish.instance.Send_DeleteMail(vecMails);
            PopupLoading.Create(Camera.mainCamera, transform);
        }
    }
    
    /// <summary>
    /// npc 메일인지 검사
    /// </summary>
    /// <param name="mail"></param>
    /// <param name="npcIndex"></param>
    /// <returns></returns>
    public static bool IsNpcMail(_HSPMail mail, out int npcIndex)
    {
        bool isNpc = false;
        npcIndex = 0;
        // A non-empty reserved field that parses as an integer marks an NPC mail. Otherwise, or
        // for a null mail or content, the result is false with index 0.
        if (null != mail && null != mail.mailContent && 0 < mail.mailContent.reserved.Length)
        {
            int index = 0;
            if (int.TryParse(mail.mailContent.reserved, out index))
            {
                npcIndex = index;
                isNpc = true;
            }
        }
        return isNpc;
    }
}
