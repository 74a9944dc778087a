/*
 * Lists the current special map's purchase tickets in rows of two and opens a purchase
 * confirmation for a chosen ticket. ShowPopup sets the title from the fishery and rebuilds the
 * list. While disconnected, InsertItem instead fills two empty rows. Going back closes any open
 * confirmation before hiding the ticket popup through CSpecialPopup.
 */
using UnityEngine;

public class CSpecialBuyTicket : MonoBehaviour
{
	public SpriteText			m_ticketTitle;
	public CScrollList			m_listCtrl;
	public GameObject			m_listItem;
	public CSpecialPopup		m_specialPopup;
	// Use this for initialization
	void Start ()
	{
		// When offline, the list is filled at start without waiting for ShowPopup.
		if(NetFish.instance.IsDisconnected())
		{
			InsertItem();
		}
	}

	public void ShowPopup()
	{
		if(NetFish.instance.IsDisconnected())
		{
			return;
		}

		m_ticketTitle.Text = "Purchase ticket to" + RegionData.GetFisheryPoint(m_specialPopup.m_curSpecialMap.nFisheryId).strFisheryName;

		InsertItem();
	}

	private void	InsertItem()
	{
		m_listCtrl.ClearList(true);

		if(NetFish.instance.IsDisconnected())
		{
			for (int i = 0 ; i < 2 ; i++)
			{
				UIListItemContainer item = (UIListItemContainer)m_listCtrl.CreateItem(m_listItem);
				item.transform.localPosition =  new Vector3(0, item.transform.localPosition.y ,-1);
			}
			return;
		}

		// bSpecialSingle stays true when the ticket count is even, so every row has a right
		// ticket. For example, 5 tickets give 3 rows, and only the last row leaves its right side
		// null.
		bool bSpecialSingle = true;
		int count = m_specialPopup.m_curSpecialMap.mapTicket.Count;
		int ndrawCount = count/2;
		if(count%2 == 1)
		{
			bSpecialSingle = false;
			ndrawCount +=1;
		}

		for (int i=0 ; i < ndrawCount ; i++)
		{
			int nLeftIndex = i*2;
			UIListItemContainer item = (UIListItemContainer)m_listCtrl.CreateItem(m_listItem);
			FISHING_SpecialMapTicketInfo specialLeftMapTicketInfo = m_specialPopup.m_curSpecialMap.mapTicket[nLeftIndex];
			

			int nRightIndex = i*2+1;
			FISHING_SpecialMapTicketInfo specialRightMapTicketInfo = null;
			if(bSpecialSingle)
			{
				specialRightMapTicketInfo = m_specialPopup.m_curSpecialMap.mapTicket[nRightIndex];
			}
			else
			{
				if(ndrawCount-1 != i)
					specialRightMapTicketInfo = m_specialPopup.m_curSpecialMap.mapTicket[nRightIndex];
			}


			item.transform.localPosition =  new Vector3(0, item.transform.localPosition.y , -1);
			PremiumTicketItemData ticketData = item.GetComponent<PremiumTicketItemData>();
			// Both indices are passed even when the right ticket is null.
			ticketData.SetTicketData(transform,specialLeftMapTicketInfo,specialRightMapTicketInfo, nLeftIndex, nRightIndex);
		}

	}

	public void ShowTicketBuyPopup(long llSec, long llCash, int nTicketType)
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		// The message combines the ticket duration, formatted from seconds, with the fishery name
		// shown in the special popup. The price is passed as a comma-separated string.
		string msg  = string.Format("A {0} [#845B2F]ticket to {1}.", CommonClass.GetStringFromllSecond( llSec), m_specialPopup.m_FisheryName.Text );
		string strCash = CommonClass.GetCommaString(llCash);
		string BuyMsg = " Purchase this item?";
		
		PopupCommonSmallMsg.GetInstance().SetTicketBuyMsg( m_specialPopup.m_camera , transform, msg, strCash, BuyMsg,nTicketType, m_specialPopup.m_curSpecialMap.nFisheryId);
	
	
	}

	//돈이 부족해..
	public void ShowMoneyErrPopup()
	{
		SceneUtility.ShowPopupCash();
	}

	void OnBtnPrevious()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

		if(PopupCommonSmallMsg.GetInstance() != null)
		{
			PopupCommonSmallMsg.GetInstance().Destroy();
		}
		
		m_specialPopup.ShowTicketPopup(false);
	}

	void ReleaseHandler()
	{
		m_ticketTitle = null;
		m_listCtrl = null;
		m_listItem = null;
	}

	void ClosePopup () 
	{
		OnBtnPrevious();
	}

}
