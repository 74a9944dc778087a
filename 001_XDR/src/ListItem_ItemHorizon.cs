/*
 * Renders one list cell in one of two modes kept in m_type: an item view, or a slot-expansion view
 * showing one of four buttons per bag type. The item overload of Set first shows every item widget
 * via ClearItem(false). It then hides or fills each widget from the master record, the owned item
 * (null for shop listings), the user's level, payment type and any discount. It stores the item
 * and gift flag that IconIsGray reads, so IconSet must run after Set to reach the right sprite.
 */
using XDR;
using System;
using UnityEngine;

public class ListItem_ItemHorizon : MonoBehaviour {
	public UIButtonScaleEx m_buttonSlotFish;
	public UIButtonScaleEx m_buttonSlotFishConsume;
	public UIButtonScaleEx m_buttonSlotGeneral;
	public UIButtonScaleEx m_buttonSlotParts;
	public SimpleSprite m_icon = null;
	public SimpleSprite m_iconGrayscale = null;
	public SpriteText m_text1 = null;
	public SpriteText m_text2 = null;
	public SpriteText m_text3 = null;
	public SpriteText m_textLevel = null;
	public SpriteText m_textEnhance = null;
	public SpriteText m_textLock = null;
	
	public SpriteText m_discountRatio = null;
	public SpriteText m_discountPrice = null;
	public PackedSprite m_discountLayout = null;
	public PackedSprite m_discountCash = null;
	public PackedSprite m_discountGold = null;
	public PackedSprite m_discountArrow = null;
	public PackedSprite m_lock = null;
	public PackedSprite m_new = null;
	public PackedSprite m_sale = null;
	public PackedSprite m_set = null;
	public PackedSprite m_mujehan = null;
	public PackedSprite m_gibon = null;
	public PackedSprite m_moneyCash = null;
	public PackedSprite m_moneyGold = null;

	public SpriteText m_textCount = null;
	public SpriteText m_textGrade = null;

	public Color m_colorLevelOn;
	public Color m_colorLevelOff;

	public PackedSprite[] m_imageGrades = null;

	/// <summary>
	/// Runtime-only copies of the last item Set arguments; IconIsGray reads m_item and m_gift.
	/// </summary>
	[NonSerialized] public bool m_cash;
	[NonSerialized] public object m_data;
	[NonSerialized] public _FISHING_LvUpDiscountShopInfo m_discount;
	[NonSerialized] public bool m_gift;
	[NonSerialized] public _FISHING_ITEM m_item;
	[NonSerialized] public _FISHING_ITEM_MAST m_itemMaster;

	#region VIRIABLE
	/// <summary>
	/// Layout positions captured in Awake and restored in Set before each AlignParam, so every Set
	/// starts from the prefab layout.
	/// </summary>
	protected Vector3 m_text2_local;
	protected Vector3 m_textLevel_local;
	protected Vector3 m_discountPrice_local;

	/// <summary>
	/// None until the first Set; Item for filled and empty item cells alike, Expansion for
	/// expansion cells.
	/// </summary>
	protected Type m_type = Type.None;
	#endregion

	#region INTERFACE_PROPERTY
	public Type p_type
	{
		get { return m_type; }
	}
	#endregion

	#region MONO_FUNCTION
	void Awake() {
		m_text2_local = m_text2.transform.localPosition;
		m_textLevel_local = m_textLevel.transform.localPosition;
		m_discountPrice_local = m_discountPrice.transform.localPosition;
	}
	void Start() {
	}

	void Update() {
	}
	#endregion

	public void ClearExpansion(bool hide)
	{
		m_buttonSlotFish.Hide(hide);
		m_buttonSlotFishConsume.Hide(hide);
		m_buttonSlotGeneral.Hide(hide);
		m_buttonSlotParts.Hide(hide);
	}

	/// <summary>
	/// Toggles every item-view widget, grade images included, in one call.
	/// </summary>
	public void ClearItem(bool hide) {
		m_icon.Hide(hide);
		m_iconGrayscale.Hide(hide);
		m_text1.Hide(hide);
		m_text2.Hide(hide);
		m_text3.Hide(hide);
		m_textLevel.Hide(hide);
		m_textEnhance.Hide(hide);
		m_textLock.Hide(hide);
		m_discountCash.Hide(hide);
		m_discountGold.Hide(hide);
		m_discountLayout.Hide(hide);
		m_discountPrice.Hide(hide);
		m_discountRatio.Hide(hide);
		m_discountArrow.Hide(hide);
		m_lock.Hide(hide);
		m_set.Hide(hide);
		m_new.Hide(hide);
		m_sale.Hide(hide);
		m_mujehan.Hide(hide);
		m_gibon.Hide(hide);
		m_moneyCash.Hide(hide);
		m_moneyGold.Hide(hide);
		m_textCount.Hide(hide);
		m_textGrade.Hide(hide);
		for( int i=0; i<m_imageGrades.Length; ++i )		{ m_imageGrades[i].Hide(hide); }
	}

	public void Set(UIInputEx recv, PackMyBag.LIST type)
	{
		UIListItemEx listItemEx = GetComponent<UIListItemEx>();
		// The cell itself is not clickable in expansion mode; only its buttons react, each
		// invoking recv.
		listItemEx.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		ClearItem(true);

		m_buttonSlotFish.m_texts[0].Text = "Expand Slots";
		m_buttonSlotFish.scriptToInvokeEx = recv;

		m_buttonSlotFishConsume.m_texts[0].Text = "Expand Slots";
		m_buttonSlotFishConsume.scriptToInvokeEx = recv;

		m_buttonSlotGeneral.m_texts[0].Text = "Expand Slots";
		m_buttonSlotGeneral.scriptToInvokeEx = recv;
		
		m_buttonSlotParts.m_texts[0].Text = "Expand Slots";
		m_buttonSlotParts.scriptToInvokeEx = recv;

		// One button per bag type is shown; any other type leaves the four buttons as they were.
		if (type == PackMyBag.LIST.FISH) {
			m_buttonSlotFish.Hide(false);
			m_buttonSlotFishConsume.Hide(true);
			m_buttonSlotGeneral.Hide(true);
			m_buttonSlotParts.Hide(true);
		} else if(type == PackMyBag.LIST.FISH_CONSUME) {
			m_buttonSlotFish.Hide(true);
			m_buttonSlotFishConsume.Hide(false);
			m_buttonSlotGeneral.Hide(true);
			m_buttonSlotParts.Hide(true);
		} else if(type == PackMyBag.LIST.GENERAL) {
			m_buttonSlotFish.Hide(true);
			m_buttonSlotFishConsume.Hide(true);
			m_buttonSlotGeneral.Hide(false);
			m_buttonSlotParts.Hide(true);
		} else if(type == PackMyBag.LIST.PARTS) {
			m_buttonSlotFish.Hide(true);
			m_buttonSlotFishConsume.Hide(true);
			m_buttonSlotGeneral.Hide(true);
			m_buttonSlotParts.Hide(false);
		} else {
		}

		m_type = Type.Expansion;
	}
	
	public void Set( _FISHING_ITEM_MAST itemMaster, _FISHING_ITEM item, NetUser user, bool cash, object data, _FISHING_LvUpDiscountShopInfo discount, bool gift) {
		UIListItemEx listItemEx = GetComponent<UIListItemEx>();
		listItemEx.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		// A null master yields an empty, clickable cell with every widget hidden; the stored item
		// fields are left as they were.
		if ( null == itemMaster ) {
			ClearItem( true );
			ClearExpansion( true );
			m_type = Type.Item;
			return ;
		}
		// Showing every widget here is what makes the discount ratio, layout, price and arrow
		// visible later, since the discounted path never unhides them.
		ClearItem( false );
		ClearExpansion( true );
		
		m_cash = cash;
		m_data = data;
		m_gift = gift;
		m_item = item;
		m_itemMaster = itemMaster;
		
		// For parts the name breaks at its last space: "Red Rod Tip" becomes "Red Rod" over "Tip";
		// a name without a space stays on one line.
		if ( ItemData.IsTypeParts(itemMaster.llItemId) ) {
			string text1 = itemMaster.strItemName;
			int idx = text1.LastIndexOf(' ');
			if ( -1 != idx ) {
				text1 = text1.Substring(0, idx) + "\n" + text1.Substring(idx+1);
			}
			m_text1.Text = text1;
			
		}else {
			m_text1.Text = itemMaster.strItemName;
		}
		
		m_text3.Text = itemMaster.strItemSubName;

		// Parts show no count or badge; items for which IsMujehan holds show the gibon badge when
		// IsGiBon holds, else the mujehan badge; the rest show their remaining count.
		if ( ItemData.IsTypeParts(itemMaster.llItemId) ) {
			m_textCount.Hide(true);
			m_mujehan.Hide(true);
			m_gibon.Hide(true);
		} else if (ItemData.IsMujehan(itemMaster))
		{
			m_textCount.Hide(true);

			if (ItemData.IsGiBon(itemMaster)) {
				m_mujehan.Hide(true);
				m_gibon.Hide(false);
			} else {
				m_mujehan.Hide(false);
				m_gibon.Hide(true);
			}
			
		}else {
			m_textCount.Text = ItemData.GetItemRemain(itemMaster,item);
			m_mujehan.Hide(true);
			m_gibon.Hide(true);
		}

		m_textGrade.Text = string.Empty;
		// Only the image whose index equals nItemGrade stays visible: grade 2 shows image 2, and a
		// grade outside the array hides them all.
		for (int i = 0; i < m_imageGrades.Length; ++i )
		{
			m_imageGrades[i].Hide( i != itemMaster.nItemGrade );
		}


		// The new badge appears only for unowned listings whose master is flagged bNew.
		if ( null == item ) {
			if ( itemMaster.bNew ) {
				m_new.Hide(false);
			}else {
				m_new.Hide(true);
			}
		}else {
			m_new.Hide(true);
		}

		if ( null == item ) {
			m_textEnhance.Text = "";
		}else {
			SceneUtility.PrintEnhancingLevel(m_textEnhance, item);
		}

		if ( ItemData.HasSetValue( itemMaster ) ) {
			m_set.Hide(false);
		}else {
			m_set.Hide(true);
		}

		m_sale.Hide(true);

		m_textLevel.transform.localPosition = m_textLevel_local;
		
		// False only when the item has a level the user has not reached; items without a level
		// count as reachable.
		bool levelOnOff;
		if ( false == ItemData.HasLevel(itemMaster) ) {
			m_textLevel.Text = "";
			levelOnOff = true;
			
			CUtility.AlignParam( m_textLevel.transform.position, CUtility.Anchor.LEFT, 0, m_textLevel, 0, m_text1 );
		}else {
			// user is read only in this branch. A level 8 user and an item needing 10 give an
			// off-colored "Lv.10", and prices then take that same color.
			if ( user.m_userInfo.nLevel < itemMaster.nLevel ) {
				m_textLevel.Text = CUtility.GetColorTag(m_colorLevelOff)
								+ "Lv." + itemMaster.nLevel;
				levelOnOff = false;
			}else {
				m_textLevel.Text = CUtility.GetColorTag(m_colorLevelOn)
								+ "Lv." + itemMaster.nLevel;
				levelOnOff = true;
			}
			CUtility.AlignParam( m_textLevel.transform.position, CUtility.Anchor.LEFT, 0, m_textLevel, 6, m_text1 );
		}

		string priceTextTag = "";

		// The price color is gold or cash by payment type when the level is met, empty when
		// neither applies, and the level-off color otherwise.
		if ( levelOnOff ) {
			if ( ItemData.IsPaymentGame( itemMaster, cash ) ) {
				priceTextTag = GameConst.m_colorGoldMoney;
			}else if ( ItemData.IsPaymentCash( itemMaster, cash ) ) {
				priceTextTag = GameConst.m_colorCashMoney;
			}else {
				
			}
		}else {
			priceTextTag = CUtility.GetColorTag(m_colorLevelOff);
		}

		bool discounted = false;
		// Discounts apply only to unowned listings that have a discount record or a positive
		// nSalePer.
		if( null == item ) {
			if ( null != discount || 0 < m_itemMaster.nSalePer) {
				// The discount record wins for the ratio text: nDiscountPer 30 shows "30%" even
				// when nSalePer is also set.
				if ( null != discount ) {
					m_discountRatio.Text = discount.nDiscountPer.ToString()+"%";
					m_discount = discount;
				}else if ( 0 < m_itemMaster.nSalePer ) {
					m_discountRatio.Text = m_itemMaster.nSalePer.ToString()+"%";
				}
				
				m_discountPrice.transform.localPosition = m_discountPrice_local;
				if ( ItemData.IsPaymentGame( itemMaster, cash ) ) { // show discountGold
					// discount is still null here when only nSalePer triggered the branch, and is
					// passed on as is.
					long gold = ItemData.GetPriceGame( itemMaster, discount );
					
					m_discountCash.Hide(true);
					m_discountGold.Hide(false);
					m_discountPrice.Text = priceTextTag + CUtility.MoneyToStringComma( gold );
					CUtility.AlignParam( m_discountPrice.transform.position, CUtility.Anchor.LEFT, 0, m_discountGold, 2, m_discountPrice );
				}else if ( ItemData.IsPaymentCash( itemMaster, cash ) ) { // show discountCash
					long cashPrice = ItemData.GetPriceCash(itemMaster, discount);
					
					m_discountCash.Hide(false);
					m_discountGold.Hide(true);
					m_discountPrice.Text = priceTextTag + CUtility.MoneyToStringComma( cashPrice );
					CUtility.AlignParam( m_discountPrice.transform.position, CUtility.Anchor.LEFT, 0, m_discountCash, 4, m_discountPrice );
				}else {
					
				}
				discounted = true;
			}
		}
		
		// Hides the whole discount group and forgets m_discount for owned items and undiscounted
		// listings.
		if ( !discounted ) {
			// no discount
			m_discountRatio.Hide(true);
			m_discountLayout.Hide(true);
			m_discountGold.Hide(true);
			m_discountCash.Hide(true);
			m_discountPrice.Hide(true);
			m_discountArrow.Hide(true);
			m_discount = null;
		}
		
		// Unowned listings show the base sale price with a gold or cash icon; text2 is reset to
		// its captured position so the alignment starts from the layout.
		if ( null == item ) {
			m_lock.Hide(true);
			m_textLock.Text = "";
			
			m_text2.transform.localPosition = m_text2_local;
			if ( ItemData.IsPaymentGame( itemMaster, cash ) ) {
				m_text2.Text = priceTextTag + CUtility.MoneyToStringComma( itemMaster.llSaleGameMoney );
				m_moneyCash.Hide(true);
				m_moneyGold.Hide(false);
				
				CUtility.AlignParam( m_text2.transform.position, CUtility.Anchor.LEFT, 0, m_moneyGold, 2, m_text2);
			}else if ( ItemData.IsPaymentCash( itemMaster, cash ) ) {
				m_text2.Text = priceTextTag + CUtility.MoneyToStringComma( itemMaster.llSaleCashMoney );
				m_moneyCash.Hide(false);
				m_moneyGold.Hide(true);
				
				CUtility.AlignParam( m_text2.transform.position, CUtility.Anchor.LEFT, 0, m_moneyCash, 4, m_text2);
			}else {
				
			}
		}else {
			// Owned items show no price; a locked item shows the lock sprite, and in gift mode
			// also a lock message, hides texts and grades and disables the cell.
			m_text2.Text = "";
			if ( item.bLock ) {
				m_lock.Hide(false);
				if ( gift ) {
					m_textLock.Text = GameString.ListItem_Item_Horizon_Lock;
					m_textLevel.Hide(true);
					m_text1.Hide(true);
					m_text2.Hide(true);
					m_text3.Hide(true);
					m_textGrade.Hide(true);
					for( int i=0; i<m_imageGrades.Length; ++i )		{ m_imageGrades[i].Hide(true); }
					listItemEx.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				}else {
					m_textLock.Text = "";
				}
			}else {
				m_lock.Hide(true);
				m_textLock.Text = "";
			}
			m_moneyCash.Hide(true);
			m_moneyGold.Hide(true);
		}
		
		
		// Exactly one of the color and grayscale icons stays visible, chosen by IconIsGray.
		m_icon.Hide(IconIsGray());
		m_iconGrayscale.Hide(!IconIsGray());
		
		m_type = Type.Item;
	}

	/// <summary>
	/// Writes the texture to whichever icon sprite Set left visible.
	/// </summary>
	public void IconSet(Texture2D tex)
	{
		if (IconIsGray()) {
			CUtility.SetTexture(m_iconGrayscale, tex);
		} else {
			CUtility.SetTexture(m_icon, tex);
		}
	}
	
	/// <summary>
	/// Gray only for an owned item that is locked while the cell is in gift mode; unowned listings
	/// are never gray.
	/// </summary>
	public bool IconIsGray() {
		bool ret = false;
		if ( null == m_item ) {
				
		}else if ( m_item.bLock && m_gift ) {
			ret = true;
		}
		
		return ret;
	}

	#region NESTED_CLASS
	public enum Type
	{
		None,
		Item,
		Expansion
	}
	#endregion
}
