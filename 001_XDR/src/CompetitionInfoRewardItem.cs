/*
 * Fills one row of a competition reward list from a rank and a reward record. A part that should
 * not show is moved to a far local z offset, or hidden with Hide where the widget supports that.
 * The rank area shows a trophy for places 1 to 3, a single "#n" label, or a min-to-max range. The
 * reward area shows game money, then either a cash amount or an item with its name, icon and
 * count. Parts moved away are never moved back by this code.
 */
using UnityEngine;

public class CompetitionInfoRewardItem : MonoBehaviour {

	public PackedSprite			m_psTrophy1 = null;
	public PackedSprite			m_psTrophy2 = null;
	public PackedSprite			m_psTrophy3 = null;
	public GameObject			m_objLuckey = null;
	public GameObject			m_objBetween = null;

	public SpriteText 			m_PrizeMoney = null;
	public GameObject			m_ItemCount = null;
	public SpriteText			m_stItemName = null;
	public GameObject			m_Cash = null;
	public SpriteText 			m_stCash = null;

	public SimpleSprite			m_ssItem = null;
	public SpriteText			m_stItemCount = null;
	public SpriteText			m_stMinOrder = null;
	public SpriteText			m_stMaxOrder = null;
	public SpriteText			m_stLuckeyOrder = null;


	public GameObject			m_Gold = null;

	/// <summary>
	/// The local z value used to push a part out of the row's visible layout.
	/// </summary>
	float		m_fAwayZValue = 10000.0f;


	// Use this for initialization
	void Start () {
	
	}

	/// <param name="nOrder">N order.</param>
	/// <param name="nMinOrder">N minimum order.</param>
	/// <param name="nMaxOrder">N max order.</param>
	/// <param name="rewardInfo">Reward info.</param>
	public void SetRewardItem( int nOrder, int nMinOrder, int nMaxOrder, _FISHING_CompetitionRewardInfo rewardInfo )
	{
		// A non-zero nOrder is a placed rank: both range widgets go away and only the matching
		// trophy shows. Orders above 3 leave the trophies as the prefab set them.
		if( nOrder != 0 ) {
			m_objBetween.transform.localPosition = new Vector3(m_objBetween.transform.localPosition.x
			                                                   , m_objBetween.transform.localPosition.y
			                                                   , m_fAwayZValue );
			
			m_objLuckey.transform.localPosition = new Vector3(m_objLuckey.transform.localPosition.x
			                                                  , m_objLuckey.transform.localPosition.y
			                                                  , m_fAwayZValue );
			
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
			// An nOrder of 0 marks a rank band. For example, 4 and 10 show the range 4 to 10
			// through the between widget, while 5 and 5 show "#5" through the single-rank widget.
			m_psTrophy1.Hide(true);
			m_psTrophy2.Hide(true);
			m_psTrophy3.Hide(true);

			if( nMinOrder == nMaxOrder ) {
				m_objBetween.transform.localPosition = new Vector3(m_objBetween.transform.localPosition.x
				                                                   , m_objBetween.transform.localPosition.y
				                                                   , m_fAwayZValue );
				m_stLuckeyOrder.Text = "#" + nMinOrder.ToString();
			}
			else {
				m_objLuckey.transform.localPosition = new Vector3(m_objLuckey.transform.localPosition.x
				                                                  , m_objLuckey.transform.localPosition.y
				                                                  , m_fAwayZValue );

				m_stMinOrder.Text = nMinOrder.ToString();
				m_stMaxOrder.Text = nMaxOrder.ToString();
			}
		}

		// Zero or negative game money moves the whole gold group away and blanks its text.
		if( rewardInfo.llGameMoney > 0 ) {
			m_PrizeMoney.Text = CommonClass.GetCommaString(rewardInfo.llGameMoney);
		} else {
			m_Gold.transform.localPosition = new Vector3(m_Gold.transform.localPosition.x
				                                                , m_Gold.transform.localPosition.y
			                                                	, m_fAwayZValue );

			m_PrizeMoney.Text = string.Empty;
		}

		// A positive cash reward takes precedence over an item: the count group is moved away, the
		// name is blanked and the item sprite is reused with the cash texture.
		if( rewardInfo.llCashMoney > 0 ) {
			m_ItemCount.transform.localPosition = new Vector3(m_ItemCount.transform.localPosition.x
			                                                  , m_ItemCount.transform.localPosition.y
			                                                  , m_fAwayZValue );
						
			m_stItemName.Text = string.Empty;
			m_stCash.Text = CommonClass.GetCommaString( rewardInfo.llCashMoney );
			
			CUtility.SetTexture(m_ssItem, "cash_item");
		} else {

			m_Cash.transform.localPosition = new Vector3(m_Cash.transform.localPosition.x
			                                           , m_Cash.transform.localPosition.y
			                                           , m_fAwayZValue );

			long nItemID = rewardInfo.llItemId;
			// Item rewards need both a positive id and a master record; otherwise the icon is
			// hidden, the name is blanked and the count group is moved away.
			if(rewardInfo.llItemId > 0 )
			{
				_FISHING_ITEM_MAST itemMastInfo = ItemData.Get(nItemID);
				if( itemMastInfo != null ) {
					m_ssItem.Hide(false);

					m_stItemName.Text = itemMastInfo.strItemName;

					CUtility.SetIconItemTexture(m_ssItem, itemMastInfo.str2dImgName	);

					if( ItemData.IsKindTicket(nItemID) ) {
						// Ticket counts are divided by 3600 and shown as whole hours, truncated:
						// 7200 gives "2h" and 5400 gives "1h".
						m_stItemCount.Text = (rewardInfo.nItemCount/3600).ToString() + "h";
					} else {
						// Items without a count move the count group away instead of showing a
						// number.
						if( ItemData.HasCount(itemMastInfo) ) {
							m_stItemCount.Text = rewardInfo.nItemCount.ToString();
						}
						else {
							m_ItemCount.transform.localPosition = new Vector3(m_ItemCount.transform.localPosition.x
								                                                  , m_ItemCount.transform.localPosition.y
								                                                  , m_fAwayZValue );
						}
					}
				} else {
					m_stItemName.Text = string.Empty;
					m_ssItem.Hide(true);
					m_ItemCount.transform.localPosition = new Vector3(m_ItemCount.transform.localPosition.x
					                                                  , m_ItemCount.transform.localPosition.y
					                                                  , m_fAwayZValue );
				}
			}
			else {
				m_stItemName.Text = string.Empty;
				m_ssItem.Hide(true);
				m_ItemCount.transform.localPosition = new Vector3(m_ItemCount.transform.localPosition.x
				                                                  , m_ItemCount.transform.localPosition.y
				                                                  , m_fAwayZValue );
			}
		}
	}


}
