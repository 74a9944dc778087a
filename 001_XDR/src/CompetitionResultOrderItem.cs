/*
 * Fills one row of a competition result list with the reward for that rank and either a ranked
 * player or a reward band that has no player. SetOrderItem sets a placeholder photo first and lays
 * out the rank area as the reward list rows do. It then either starts a photo download and formats
 * the score and nickname, or labels the row "Contest Rewards". Reward parts that do not apply are
 * moved to a far local z through CUtility.SetLocalZPosition. Tapping the row sends UserVisit with
 * the member number to the parent.
 */
using UnityEngine;

public class CompetitionResultOrderItem : MonoBehaviour {

	public GameObject		m_Gold = null;
	public GameObject		m_Item = null;

	public SimpleSprite 	m_ssUserPhoto = null;
	public SpriteText		m_stUserName = null;
	public SpriteText		m_stResult = null;
	public SpriteText 		m_PrizeMoney = null;
	public GameObject 		m_Cash = null;
	public SpriteText 		m_stCash = null;
	public GameObject 		m_ItemCount = null;
	public SpriteText		m_stItemCount = null;
	public SimpleSprite		m_ssItem = null;
	public SpriteText		m_stItemName = null;

	// scale audition
	public PackedSprite		m_psTrophy1 = null;
	public PackedSprite 	m_psTrophy2 = null;
	public PackedSprite 	m_psTrophy3 = null;
	public GameObject		m_Between = null;
	public SpriteText		m_stMaxOrder = null;
	public SpriteText		m_stMinOrder = null;
	public GameObject		m_Luckey = null;
	public SpriteText		m_stLuckeyOrder = null;


	Transform				m_parent = null;

	/// <summary>
	/// Kept for OnBtnUser; it is null on reward-band rows.
	/// </summary>
	[HideInInspector]
	public _FISHING_CompetitionResult_UserInfo 		m_userInfo = null;

	float		m_fAwayZValue = 10000.0f;

	void Start () {
	
	}

	/// <param name="parent">Parent.</param>
	/// <param name="nCompetitionType">N competition type.</param>
	/// <param name="nOrder">N order.</param>
	/// <param name="nMinOrder">N minimum order.</param>
	/// <param name="nMaxOrder">N max order.</param>
	/// <param name="userInfo">User info.</param>
	/// <param name="rewardInfo">Reward info.</param>
	public void SetOrderItem( Transform parent, int nCompetitionType, int nOrder, int nMinOrder, int nMaxOrder,
	                          _FISHING_CompetitionResult_UserInfo userInfo,
	                          _FISHING_CompetitionRewardInfo rewardInfo )
	{

		m_parent = parent;
		m_userInfo = userInfo;

		// Placeholder photo that shows until the download below completes, when a user is given.
		CUtility.SetTexture(m_ssUserPhoto, "Icon/Photo", "no_picture");

		if( nOrder != 0 ) {
			CUtility.SetLocalZPosition(m_Between, m_fAwayZValue);
			CUtility.SetLocalZPosition(m_Luckey, m_fAwayZValue);

			if( nOrder == 1) {
				m_psTrophy1.Hide(false);
				m_psTrophy2.Hide(true);
				m_psTrophy3.Hide(true);
			}
			else if( nOrder == 2 ) {
				m_psTrophy1.Hide(true);
				m_psTrophy2.Hide(false);
				m_psTrophy3.Hide(true);
			}
			else if( nOrder == 3 ) {
				m_psTrophy1.Hide(true);
				m_psTrophy2.Hide(true);
				m_psTrophy3.Hide(false);
			}
		}
		else {	// Contest Rewards
			m_psTrophy1.Hide(true);
			m_psTrophy2.Hide(true);
			m_psTrophy3.Hide(true);
			
			if( nMinOrder == nMaxOrder ) {
				CUtility.SetLocalZPosition(m_Between, m_fAwayZValue);
				// Min and max are equal here, so either one gives the single rank, for example
				// "#7".
				m_stLuckeyOrder.Text = "#" + nMaxOrder.ToString();
			}
			else {
				CUtility.SetLocalZPosition(m_Luckey, m_fAwayZValue);
				m_stMinOrder.Text = nMinOrder.ToString();
				m_stMaxOrder.Text = nMaxOrder.ToString();
			}
		}

		if( userInfo != null ) 
		{
			// The download is keyed by the member number and hands its result to the
			// OnDownloadComplete handler of the CWWWImage on the photo sprite.
			Caramel.instance.controller.DownloadPhoto((ulong)userInfo.llMemberNo, m_ssUserPhoto.GetComponent<CWWWImage>().OnDownloadComplete);

			m_stResult.Text = GetResultText( nCompetitionType, userInfo.dScore );
			m_stUserName.Text = GetUserNick(userInfo.strNick);

		} else {
			CUtility.SetLocalZPosition(m_ssUserPhoto.gameObject, m_fAwayZValue);
			m_ssUserPhoto.Hide(true);
			
			m_stResult.Text = string.Empty;
			m_stUserName.Text = "Contest Rewards";
			// Without a photo, the label is moved to a fixed local x and y in the row and keeps
			// its z.
			m_stUserName.transform.localPosition = new Vector3(85.00127f, -38.25726f, m_stUserName.transform.localPosition.z);
		}

		if( rewardInfo.llGameMoney > 0 ) {
			m_PrizeMoney.Text = CommonClass.GetCommaString(rewardInfo.llGameMoney);
		} else {
			m_PrizeMoney.Text = string.Empty;
			CUtility.SetLocalZPosition(m_Gold, m_fAwayZValue);
		}
		
		// Cash rewards hide the item name and count and reuse the item sprite for the cash icon;
		// otherwise the cash group is moved away.
		if( rewardInfo.llCashMoney > 0 ) {
			m_stItemName.Hide(true);
			CUtility.SetLocalZPosition(m_ItemCount, m_fAwayZValue);
			m_stCash.Text = CommonClass.GetCommaString( rewardInfo.llCashMoney );
			CUtility.SetTexture(m_ssItem, "cash_item");
		} else {			
			CUtility.SetLocalZPosition(m_Cash, m_fAwayZValue);

			long nItemID = rewardInfo.llItemId;
			if(rewardInfo.llItemId > 0 )
			{
				_FISHING_ITEM_MAST itemMastInfo = ItemData.Get(nItemID);
				if( itemMastInfo != null ) {
					m_ssItem.Hide(false);
					m_stItemName.Hide(false);

					m_stItemName.Text = itemMastInfo.strItemName;
					
					CUtility.SetIconItemTexture(m_ssItem, itemMastInfo.str2dImgName	);
					
					if (ItemData.IsKindTicket (nItemID)) {
						// Ticket counts are divided by 3600 and shown as truncated whole hours, so
						// 5400 gives "1h".
						m_stItemCount.Text = (rewardInfo.nItemCount/3600).ToString() + "h";
					} else {
						if (ItemData.HasCount (itemMastInfo)) {
							m_stItemCount.Text = rewardInfo.nItemCount.ToString ();
						} else {
							CUtility.SetLocalZPosition(m_ItemCount, m_fAwayZValue);
						}
					}
				} else {
					// With no master record, the whole item group is moved away along with the
					// count.
					m_stItemName.Text = string.Empty;
					m_ssItem.Hide(true);
					CUtility.SetLocalZPosition(m_ItemCount, m_fAwayZValue);
					CUtility.SetLocalZPosition(m_Item, m_fAwayZValue);
				}
			}
			else {
				m_stItemName.Text = string.Empty;
				m_ssItem.Hide(true);
				CUtility.SetLocalZPosition(m_ItemCount, m_fAwayZValue);
				CUtility.SetLocalZPosition(m_Item, m_fAwayZValue);
			}
		}
	}

	private string GetResultText( int nCompetitionType, double dScore ) 
	{		
		string result = string.Empty;
		// Types 1 and 3 report a fish count, truncated to an integer. Types 2 and 4 report a
		// length with two decimals, so 45.678 becomes "45.68cm". Any other type gives an empty
		// string.
		if( nCompetitionType == 1 || nCompetitionType == 3) {
			result = ((int)dScore).ToString() + " fish";
		} else if( nCompetitionType == 2 || nCompetitionType == 4) {
			result = dScore.ToString("F2") + "cm";
		}

		return result;
	}

	private string GetUserNick( string strUser ) 
	{
		// Nicknames over 10 characters keep their first 10 characters plus "...", so a
		// 14-character name shows as 13 characters.
		if( strUser.Length > 10 ) {
			strUser = strUser.Substring(0, 10 );
			strUser += "...";
		}

		return strUser;
	}

	void OnBtnUser() {
		long nMemberNo = m_userInfo.llMemberNo;

		// Tapping one's own row does nothing; for other rows, only a positive member number is
		// sent to the parent.
		if( (long)GameGlobal.me.m_user._number == nMemberNo ) {
			return;
		}

		if( (long)GameGlobal.me.m_user._number != nMemberNo && nMemberNo > 0 ) {
			m_parent.SendMessage("UserVisit", nMemberNo );
		}
	}
}
