/*
 * Shows up to two ticket offers, each with a period and a cash price. When a button is pressed, it
 * checks the player's cash, then asks the parent's CSpecialBuyTicket to show either the buy popup
 * or the money error popup. SetTicketData must run before either button handler, because the
 * handlers read the stored ticket infos, types and parent.
 */
using UnityEngine;

public class PremiumTicketItemData : MonoBehaviour
{
	public SpriteText m_firstPeriod;
	public SpriteText m_firstCash;
	
	public SpriteText m_secondPeriod;
	public SpriteText m_secondCash;
	
	public GameObject m_second;
	
	private FISHING_SpecialMapTicketInfo m_firstTicketInfo;
	private FISHING_SpecialMapTicketInfo m_secondTicketInfo;
	private int m_nType1;
	private int m_nType2;
	
	private Transform m_parent;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Stores both offers and their types for the button handlers. firstTicketInfo must not be
	/// null, since its fields are read without a check.
	/// </summary>
	public void SetTicketData(Transform parent, FISHING_SpecialMapTicketInfo firstTicketInfo, FISHING_SpecialMapTicketInfo secondTicketInfo, int nType1, int nType2)
	{
		m_firstTicketInfo = firstTicketInfo;
		m_secondTicketInfo = secondTicketInfo;
		m_nType1 = nType1;
		m_nType2 = nType2;
		m_parent = parent;
		
		m_firstPeriod.Text = CommonClass.GetStringFromllSecond(firstTicketInfo.llSec);
		m_firstCash.Text = CommonClass.GetCommaString(firstTicketInfo.nFishPrice);
		
		// Without a second offer, its row is deactivated and also moved to z 10000.
		if(secondTicketInfo != null)
		{
			m_secondPeriod.Text = CommonClass.GetStringFromllSecond(secondTicketInfo.llSec);
			m_secondCash.Text = CommonClass.GetCommaString(secondTicketInfo.nFishPrice);
		}
		else
		{	
			m_second.SetActiveRecursively(false);
			m_second.transform.localPosition = new Vector3(m_second.transform.localPosition.x, m_second.transform.localPosition.y, 10000);
		}
	}
	
	void OnBtnCash1()
	{
		{
			if(IsCashMoneyOK(m_firstTicketInfo.nFishPrice))
			{
				m_parent.GetComponent<CSpecialBuyTicket>().ShowTicketBuyPopup(m_firstTicketInfo.llSec, m_firstTicketInfo.nFishPrice, m_nType1);
			}
			else
			{
				m_parent.GetComponent<CSpecialBuyTicket>().ShowMoneyErrPopup();
			}
			
		}
	}
	
	void OnBtnCash2()
	{
		{
			if(IsCashMoneyOK(m_secondTicketInfo.nFishPrice))
			{
				m_parent.GetComponent<CSpecialBuyTicket>().ShowTicketBuyPopup(m_secondTicketInfo.llSec, m_secondTicketInfo.nFishPrice, m_nType2);
			}
			else
			{
				m_parent.GetComponent<CSpecialBuyTicket>().ShowMoneyErrPopup();
			}
		}
	}
	
	/// <summary>
	/// Returns true when the price is at most the player's cash, so an exact match (price 500 with
	/// cash 500) is enough to buy.
	/// </summary>
	bool IsCashMoneyOK(long llCash)
	{
		bool bRet = false;
		
		if(llCash <= GameGlobal.me.MoneyGetCash())
		{
			bRet = true;
		}
		
		return bRet;
	}
}
