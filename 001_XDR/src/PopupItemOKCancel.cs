/*
 * Asks the player to confirm one item action: buying, selling, repairing, expanding slots, or the
 * GwiSok equip notice. GetInstance loads the prefab once and keeps it in a static field, which
 * DelInstance and OnDestroy clear. Each ShowModal variant places the popup and picks its frame
 * from the camera and discount arguments. It then wires the buttons to this popup and fills the
 * icon, grade, set, enhance and comment widgets. Last, it stores the action in m_type along with
 * the item or slot data, which remain readable on the public fields after it is shown. Button
 * clicks pass through OnInputEx, which plays the close sound for Cancel before handing every click
 * to the base Popup.
 */
using XDR;
using UnityEngine;
using System;

public class PopupItemOKCancel : Popup
{
	protected static PopupItemOKCancel m_instance = null;
	/// <summary>
	/// Returns the shared popup, loading the prefab on the first call; later calls reuse it until
	/// DelInstance or OnDestroy empties the field.
	/// </summary>
	public static PopupItemOKCancel GetInstance()
	{
		if(null == m_instance){
			m_instance = CUtility.Instantiate<PopupItemOKCancel>(
			"Prefab/Popup/Popup Item OKCancel");
		}
		return m_instance;
	}
	
	public static bool IsExist()
	{
		// True only while the static field holds a popup; it does not create one.
		return (null==m_instance) ? false
			: true;
	}
	
	public static void DelInstance()
	{
		if(null != m_instance){
			// The field is cleared here as well as in OnDestroy, so the next GetInstance loads a
			// new popup.
			m_instance.Destroy();
			m_instance = null;
		}else{
		}
	}

	/// <summary>
	/// Records which ShowModal variant last filled the popup; it stays None until one of them runs.
	/// </summary>
	public enum Type
	{
		None = 0,

		Buy,
		Sell,
		Repair,
		Slot,

		GwiSok,
	}

	public PackedSprite	m_imageLayoutRound;
	public PackedSprite	m_imageLayout;
	public UIButtonEx	m_buttonCancelTop;
	public UIButtonScaleEx	m_buttonOK;
	public UIButtonScaleEx	m_buttonCancel;
	public UIButtonScaleEx	m_buttonExtGold;
	public UIButtonScaleEx	m_buttonExtCash;
	public SpriteText	m_textTitle;
	public SimpleSprite	m_imageIcon;
	public PackedSprite	m_imageIconLayout;
	public PackedSprite[]	m_imageGrade;
	public PackedSprite	m_imageBelonging;
	public PackedSprite	m_imageSetOn;
	public PackedSprite	m_imageSetOff;
	public SpriteText	m_textEnhance;
	public SpriteText	m_textCommentCenter;
	public SpriteText	m_textCommentL1;
	/// <summary>
	/// Turned into a colour tag by CUtility.GetColorTag and put in front of the item name on the
	/// first comment line.
	/// </summary>
	public Color		m_colorItem = new Color(0f, 0f, 0f, 1f);
	public SpriteText	m_textCommentL2;
	public Color		m_colorText = new Color(0f, 0f, 0f, 1f);
	public SpriteText	m_textCommentL3;
	public PackedSprite	m_imageFish;
	public PackedSprite	m_imageCoin;

	/// <summary>
	/// Discount passed to ShowModalGwiSok or ShowModalBuy; in ShowModalBuy it also goes into the
	/// price lookups.
	/// </summary>
	[HideInInspector]
	public _FISHING_LvUpDiscountShopInfo	m_discount;

	// Buy
	[HideInInspector]
	public _FISHING_ITEM_MAST	m_itemBuy;
	/// <summary>
	/// The cash flag given to ShowModalBuy, which passes it to ItemData.IsPaymentGame and
	/// IsPaymentCash to choose the price branch.
	/// </summary>
	[HideInInspector]
	public bool			m_itemBuyForceCash;

	// Sell
	[HideInInspector]
	public GameItem		m_itemSell;

	// Repair
	[HideInInspector]
	public GameItem		m_itemRepair;

	// Gwi Sok
	[HideInInspector]
	public GameItem		m_itemGwiSok;

	// Slot
	[HideInInspector]
	public int		m_slotType;

	/// <summary>
	/// Slot prices as given to ShowModalSlot; a value of -1 marks the currency that is not offered.
	/// </summary>
	[HideInInspector]
	public long		m_slotGold;

	[HideInInspector]
	public long		m_slotCash;


	
	[HideInInspector]
	public Type m_type = Type.None;
	
	/// <summary>
	/// Buttons are told apart by the end of their GameObject name. Only Cancel adds a sound, and
	/// every click, matched or not, still goes on to base.OnInputEx.
	/// </summary>
	public override void	OnInputEx(GameObject go)
	{
		if(go.name.EndsWith("OK")){
		}else if(go.name.EndsWith("Cancel")){
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		}else if(go.name.EndsWith("Ext Gold")){
		}else if(go.name.EndsWith("Ext Cash")){
		}else{
		}

		base.OnInputEx(go);
	}
	
	// 귓속말
	public void ShowModalGwiSok(
		Transform parent, UIInputEx recv,
		UIGroup ui, Camera cam, GameItem gi,
		_FISHING_LvUpDiscountShopInfo discount
	)
	{
		// Three layouts. With a camera, the popup sits 250 units from it behind a fully
		// transparent curtain, in the rounded frame. With no camera but a discount, it sits at
		// local (62, -62, -100) in the rounded frame. Otherwise it sits at (-302, 233, -100) in
		// the square frame.
		p_recv = recv;
		transform.parent = parent;
		if(null != cam){
			base.ShowModal(ui, cam);
			Curtain.Create(cam, transform, 10f).SetAlpha(0f);

			SetDistance(250f);
			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else if(discount != null)
		{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(62f, -62f, -100f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(-302f, 233f, -100f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = false;
			m_imageLayout.gameObject.active = true;
		}

		// Routes the button clicks to this popup and resets the labels, because the shared popup
		// can keep text from an earlier variant.
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";
		m_buttonCancelTop.scriptToInvokeEx = this;

		// The expand buttons belong to the Slot variant, so they are hidden here.
		m_buttonExtGold.gameObject.SetActiveRecursively(false);
		m_buttonExtCash.gameObject.SetActiveRecursively(false);

		m_imageIconLayout.gameObject.SetActiveRecursively(false);
		
		// SetOn shows when the item belongs to a set the player fully owns, SetOff when the set is
		// incomplete, and neither when the item has no set.
		if(ItemData.HasSetValue(gi.m_itemMaster)){
			if(GameGlobal.me.HasFullSet(
				ItemData.GetSetValue(gi.m_itemMaster))){
				m_imageSetOn.Hide(false);
				m_imageSetOff.Hide(true);
			}else{
				m_imageSetOn.Hide(true);
				m_imageSetOff.Hide(false);
			}
		}else{
			m_imageSetOn.Hide(true);
			m_imageSetOff.Hide(true);
		}
		// The belonging marker is always hidden here, while the sell/repair variant shows it for
		// locked items.
		m_imageBelonging.Hide(true);

		SceneUtility.PrintEnhancingLevel(
			m_textEnhance, gi.m_item);
		
		CUtility.SetIconItemTexture(m_imageIcon, gi.m_itemMaster.str2dImgName);
	
		// Only the sprite whose index equals nItemGrade stays visible; grade 2 shows index 2, and
		// a grade beyond the array hides every sprite.
		for(int i=0; i<m_imageGrade.Length; ++i){
			m_imageGrade[i].Hide((i == gi.m_itemMaster.nItemGrade)
				? false
				: true);
		}

		m_textTitle.Text = "Announcement";
		m_itemGwiSok = gi;
		m_discount = discount;
		m_type = Type.GwiSok;

		// Only this variant uses the centred comment; the three line comments are cleared so no
		// earlier text remains.
		m_textCommentCenter.Text = "[#685038]If you equip this item,\nit will become [#BB3A00]bound[#685038] to you.\nYou cannot give [#BB3A00]bound items[#685038] as gifts.";
		m_textCommentL1.Text = string.Empty;
		m_textCommentL2.Text = string.Empty;
		m_textCommentL3.Text = string.Empty;
		
		m_imageFish.Hide(true);
		m_imageCoin.Hide(true);
	}

	/// <summary>
	/// The repair flag picks between two branches that differ in title, stored item field, price
	/// source and m_type. Layout and markers are shared with the other variants, except that there
	/// is no discount layout here.
	/// </summary>
	public void	ShowModalSellRepair(
		Transform parent, UIInputEx recv,
		UIGroup ui, Camera cam, GameItem gi,
		bool repair
	)
	{
		p_recv = recv;
		transform.parent = parent;
		if(null != cam){
			base.ShowModal(ui, cam);
			Curtain.Create(cam, transform, 10f).SetAlpha(0f);

			SetDistance(250f);
			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(-302f, 233f, -100f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = false;
			m_imageLayout.gameObject.active = true;
		}
		
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";
		m_buttonCancelTop.scriptToInvokeEx = this;

		m_buttonExtGold.gameObject.SetActiveRecursively(false);
		m_buttonExtCash.gameObject.SetActiveRecursively(false);

		if(ItemData.HasSetValue(gi.m_itemMaster)){
			if(GameGlobal.me.HasFullSet(
				ItemData.GetSetValue(gi.m_itemMaster))){
				m_imageSetOn.Hide(false);
				m_imageSetOff.Hide(true);
			}else{
				m_imageSetOn.Hide(true);
				m_imageSetOff.Hide(false);
			}
		}else{
			m_imageSetOn.Hide(true);
			m_imageSetOff.Hide(true);
		}

		// A locked item (bLock) shows the belonging marker.
		if(gi.m_item.bLock){
			m_imageBelonging.Hide(false);
		}else{
			m_imageBelonging.Hide(true);
		}

		SceneUtility.PrintEnhancingLevel(
			m_textEnhance, gi.m_item);
		
		CUtility.SetIconItemTexture(m_imageIcon, gi.m_itemMaster.str2dImgName);
	
		for(int i=0; i<m_imageGrade.Length; ++i){
			m_imageGrade[i].Hide((i == gi.m_itemMaster.nItemGrade)
				? false
				: true);
		}

		m_textCommentCenter.Text = string.Empty;
		// The first line holds the item name in m_colorItem; the title and the next two lines are
		// filled below, once the action is known.
		m_textCommentL1.Text = CUtility.GetColorTag(m_colorItem) +
			gi.m_itemMaster.strItemName;
		
		if(repair){
			m_textTitle.Text = "Repair";
			m_itemRepair = gi;
			m_textCommentL2.Text = "[#000000ff]Repair for";
			// Repair shows llFixGameMoneyPrice. Sell shows dRefundPrice cast to long, so any
			// fraction is dropped: 1234.9 is shown as 1,234.
			m_textCommentL3.Text = string.Format("[#d1b44cff]{0}[#000000ff]?", CUtility.MoneyToStringComma(gi.m_item.llFixGameMoneyPrice));
			m_type = Type.Repair;
		}else{
			m_textTitle.Text = "Sell";
			m_itemSell = gi;
			m_textCommentL2.Text = "[#000000ff]Sell for";
			m_textCommentL3.Text = string.Format("[#d1b44cff]{0}[#000000ff]?", CUtility.MoneyToStringComma((long)gi.m_item.dRefundPrice));	
			m_type = Type.Sell;
		}
		// Both prices use the fish icon, which CUtility.AlignParam lines up against the third
		// comment line with a spacing value of 6.
		m_imageFish.Hide(false);
		m_imageCoin.Hide(true);

		CUtility.AlignParam(
			m_textCommentL3.transform.position, CUtility.Anchor.LEFT, 0,
			m_imageFish, 6, m_textCommentL3);
	}

	/// <summary>
	/// Buy works from the master record alone, so there is no owned item, lock state or enhance
	/// level to show.
	/// </summary>
	public void	ShowModalBuy(
		Transform parent, UIInputEx recv,
		UIGroup ui, Camera cam,
		_FISHING_ITEM_MAST im, bool cash,
		_FISHING_LvUpDiscountShopInfo discount
	)
	{
		p_recv = recv;
		transform.parent = parent;
		if(null != cam){
			base.ShowModal(ui, cam);
			Curtain.Create(cam, transform, 10f).SetAlpha(0f);

			SetDistance(250f);
			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else if(discount != null)
		{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(62f, -62f, -100f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(-302f, 233f, -100f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = false;
			m_imageLayout.gameObject.active = true;
		}
		
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";
		m_buttonCancelTop.scriptToInvokeEx = this;

		m_buttonExtGold.gameObject.SetActiveRecursively(false);
		m_buttonExtCash.gameObject.SetActiveRecursively(false);
		
		// There is no owned item here, so the enhance text is switched off rather than filled.
		m_textEnhance.gameObject.active = false;
		
		m_textTitle.Text = "Buy";
		m_textCommentCenter.Text = string.Empty;
		m_textCommentL1.Text = CUtility.GetColorTag(m_colorItem) +
			im.strItemName;
		
		m_imageBelonging.Hide(true);
		// SetOn is switched off outright, and SetOff shows for any set item, because set ownership
		// is not checked in this variant.
		m_imageSetOn.gameObject.active = false;
		if(ItemData.HasSetValue(im)){
			m_imageSetOff.Hide(false);
		}else{
			m_imageSetOff.Hide(true);
		}

		CUtility.SetIconItemTexture(m_imageIcon, im.str2dImgName);
	
		for(int i=0; i<m_imageGrade.Length; ++i){
			m_imageGrade[i].Hide((i == im.nItemGrade)
				? false
				: true);
		}
		
		// The payment checks run in order: free first, then game money, then cash. The cash flag
		// goes to both later checks, so it can move the same item between the two priced branches,
		// and the discount is applied by the price lookups.
		if(ItemData.IsPaymentFree(im)){
			m_imageFish.Hide(true);
			m_imageCoin.Hide(true);
			m_textCommentL2.Text = string.Format("[#000000ff]Get for [#b2473dff]free[#000000ff]?");
			m_textCommentL3.Text = string.Empty;
		}else if(ItemData.IsPaymentGame(im, cash)){
			long price = ItemData.GetPriceGame(im, discount);
			
			m_imageFish.Hide(false);
			m_imageCoin.Hide(true);
			m_textCommentL2.Text = "[#000000ff]Purchase for?";
			m_textCommentL3.Text = string.Format("[#b2473dff]{0}[#000000ff]?", CUtility.MoneyToStringComma(price));

			// The fish icon is aligned with spacing 0 here, unlike the 6 used for the sell/repair
			// price.
			CUtility.AlignParam(
				m_textCommentL3.transform.position, CUtility.Anchor.LEFT, 0,
				m_imageFish, 0, m_textCommentL3);
		}else if(ItemData.IsPaymentCash(im, cash)){
			long price = ItemData.GetPriceCash(im, discount);

			m_imageFish.Hide(true);
			m_imageCoin.Hide(false);
			m_textCommentL2.Text = "[#000000ff]Purchase for";
			m_textCommentL3.Text = string.Format("[#509cccff]{0}[#000000ff]?", CUtility.MoneyToStringComma(price));

			CUtility.AlignParam(
				m_textCommentL3.transform.position, CUtility.Anchor.LEFT, 0,
				m_imageCoin, 0, m_textCommentL3);
		}else{
			// 가격 오류
		}
		
		// The discount, item and cash flag are stored with m_type only after the text is built,
		// and they stay on the popup's public fields.
		m_discount = discount;
		
		m_itemBuy = im;
		m_itemBuyForceCash = cash;
		m_type = Type.Buy;

		// 튜토리얼중 팝업 뜨면 알려준다
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEMOK_SHOW);
	}

	/// <summary>
	/// The slot variant ignores any camera and always uses the fixed top-left offset. OK and Cancel
	/// are hidden, so the Ext Gold and Ext Cash buttons act as the confirm choices.
	/// </summary>
	public void	ShowModalSlot(
		Transform parent, UIInputEx recv,
		UIGroup ui, int type, long gold, long cash, int add
	)
	{
		p_recv = recv;
		// Unlike the other variants, base.ShowModal runs here before the parent and position are
		// set.
		base.ShowModal(ui, null);
		transform.parent = parent;
		transform.localPosition = new Vector3(-302f, 233f, -100f);

		m_buttonCancelTop.scriptToInvokeEx = this;

		m_buttonExtGold.scriptToInvokeEx = this;
		m_buttonExtCash.scriptToInvokeEx = this;
		
		m_textTitle.Text = "Expand";
		m_textEnhance.gameObject.active = false;

		m_buttonOK.gameObject.SetActiveRecursively(false);
		m_buttonCancel.gameObject.SetActiveRecursively(false);

		m_imageIconLayout.gameObject.SetActiveRecursively(false);
		
		m_imageFish.gameObject.active = false;
		m_imageCoin.gameObject.active = false;
		for(int i=0; i<m_imageGrade.Length; ++i){
			m_imageGrade[i].gameObject.active = false;
		}
		m_imageSetOn.gameObject.active = false;
		m_imageSetOff.gameObject.active = false;
		m_imageBelonging.Hide(true);

		m_textCommentL1.gameObject.active = false;
		
		// The second and third comment lines are re-anchored to the centre at local x 0, so the
		// slot message is centred on the popup.
		m_textCommentL2.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
		m_textCommentL2.SetAlignment(SpriteText.Alignment_Type.Center);
		CUtility.SetLocalXPosition(m_textCommentL2.gameObject, 0);
		
		m_textCommentL3.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
		m_textCommentL3.SetAlignment(SpriteText.Alignment_Type.Center);
		CUtility.SetLocalXPosition(m_textCommentL3.gameObject, 0);

		m_textCommentCenter.Text = string.Empty;
		
		// Types 1, 2, 3 and 19 write the message: add 5 gives "Expand by 5 slots?". Any other type
		// leaves the third line as it was.
		if(type == 1){
			m_textCommentL3.Text = string.Format(
				"Expand by [#b2473dff]{0:D}[#000000ff] slots?", add);
		}else if(type == 2){
			m_textCommentL3.Text = string.Format("Expand by [#b2473dff]{0:D}[#000000ff] slots?", add);
		}else if(type == 3){
			m_textCommentL3.Text = string.Format("Expand by [#b2473dff]{0:D}[#000000ff] slots?", add);
		}else if(type == 19){
			m_textCommentL3.Text = string.Format(
				"Expand by [#b2473dff]{0:D}[#000000ff] slots?", add);
		}else{
		}

		// A single currency is offered. Gold -1 with cash 300 shows only the cash button, labelled
		// 300; cash -1 with gold at or above 0 shows only gold. Any other pair, such as both at or
		// above 0, changes neither button.
		if(gold == -1 && 0 <= cash)
		{
			m_buttonExtCash.m_texts[0].Text = GameConst.m_colorCashMoney +
				CUtility.MoneyToStringComma(cash);

			CUtility.AlignParam(
				m_buttonExtCash.m_texts[0].transform.position, 
				CUtility.Anchor.CENTER, 0,
				m_buttonExtCash.m_images[0], 6, m_buttonExtCash.m_texts[0]);

			m_buttonExtGold.gameObject.SetActiveRecursively(false);
		}
		else if(0 <= gold && cash == -1)
		{
			m_buttonExtGold.m_texts[0].Text = GameConst.m_colorGoldMoney +
				CUtility.MoneyToStringComma(gold);

			CUtility.AlignParam(
				m_buttonExtGold.m_texts[0].transform.position, 
				CUtility.Anchor.CENTER, 0,
				m_buttonExtGold.m_images[0], 6, m_buttonExtGold.m_texts[0]);
			
			m_buttonExtCash.gameObject.SetActiveRecursively(false);
		}
		else{
		}

		// The slot type and both prices are kept as passed, including any -1.
		m_type = Type.Slot;
		m_slotType = type;
		m_slotGold = gold;
		m_slotCash = cash;
	}

	/// <summary>
	/// The static field is cleared only when it refers to this object, so destroying some other
	/// copy keeps the shared one. The tutorial is then told the popup closed.
	/// </summary>
	public override void	OnDestroy()
	{
		base.OnDestroy();

		if(null != m_instance && m_instance == this){
			m_instance = null;
		}

		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEMOK_CLOSE);
	}
}
