/*
 * Shows a shared popup after a purchase, offering to equip the item that was bought. GetInstance
 * loads the prefab once into a static field, which DelInstance and OnDestroy clear. ShowModal lays
 * out the popup in the same three ways as the other item popups. It then decides whether the Equip
 * button is usable and stores the item and discount in non-serialized fields.
 */
using XDR;
using UnityEngine;
using System;


public class PopupItemOKWear : Popup
{
	protected static PopupItemOKWear m_instance = null;
	public static PopupItemOKWear GetInstance()
	{
		if(null == m_instance){
			m_instance = CUtility.Instantiate<PopupItemOKWear>(
			"Prefab/Popup/Popup Item OKWear");
		}
		return m_instance;
	}
	
	public static void DelInstance()
	{
		if(null != m_instance){
			m_instance.Destroy();
			m_instance = null;
		}else{
		}
	}
	
	public static bool IsExist()
	{
		return (null==m_instance) ? false
			: true;
	}
	
	public PackedSprite	m_imageLayoutRound;
	public PackedSprite	m_imageLayout;
	public UIButtonScaleEx	m_buttonOK;
	public UIButtonScaleEx	m_buttonWear;
	public UIButtonEx	m_buttonCancel;
	public SpriteText	m_textComment1;
	public SpriteText	m_textComment2;


	[NonSerialized]
	public GameItem m_item;

	[NonSerialized]
	public _FISHING_LvUpDiscountShopInfo m_discount;
	
	private void	OnButtonWear()
	{
	}
	
	/// <summary>
	/// Cancel and OK only play the close sound here.
	/// </summary>
	private void OnButtonCancel()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
	}
	
	private void OnButtonOK()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
	}
	
	public void ShowModal(
		Transform parent, UIInputEx recv,
		UIGroup ui, Camera cam, GameItem gi,
		_FISHING_LvUpDiscountShopInfo discount
	)
	{
		p_recv = recv;
		transform.parent = parent;
		if(null != cam){
			base.ShowModal(ui, cam);
			Curtain.Create(cam, transform, 10f).SetAlpha(0f);

			// This popup sits 350 units from the camera and at z -50, nearer than the 250 and -100
			// used by the other item popups.
			SetDistance(350f);
			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else if(discount != null)
		{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(62f, -62f, -50f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}else{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(-302f, 233f, -50f);
			base.ShowModal(ui, null);

			m_imageLayoutRound.gameObject.active = false;
			m_imageLayout.gameObject.active = true;
		}
		
		m_textComment1.Text = "Purchase complete.";
		m_textComment2.Text = "Purchased items can be equipped immediately.";

		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		m_buttonWear.scriptToInvokeEx = this;
		// The checks run in order, and the first that fails disables Equip with a dimmed label:
		// level, then bEquipItem, then gender, then whether the item is already slotted. Gender 1
		// with a boy-only item, or 0 with a girl-only item, counts as a mismatch.
		if(false == GameGlobal.me.CheckLevel(gi.m_itemMaster)){
			m_buttonWear.m_texts[0].Text = GameConst.m_colorDim +
				"Too Low Level";
			m_buttonWear.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}else if(false == gi.m_itemMaster.bEquipItem){
			m_buttonWear.m_texts[0].Text = GameConst.m_colorDim +
				"Cannot Equip";
			m_buttonWear.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}else if(
			(GameGlobal.me.m_userInfo.nCharacterGender == 1 &&
				ItemData.IsBoy(gi.m_itemMaster.llItemId)) ||
			(GameGlobal.me.m_userInfo.nCharacterGender == 0 &&
				ItemData.IsGirl(gi.m_itemMaster.llItemId))
		){
			m_buttonWear.m_texts[0].Text = GameConst.m_colorDim +
				"Cannot Equip";
			m_buttonWear.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}else if(gi.HasSlot()){
			m_buttonWear.m_texts[0].Text = GameConst.m_colorDim +
				"Equipped";
			m_buttonWear.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}else{
			m_buttonWear.m_texts[0].Text = "Equip";
		}

		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.Hide(false);

		// The item and discount are stored after the button state is decided.
		m_item = gi;
		m_discount = discount;
	}
	
	public override void	OnDestroy()
	{
		base.OnDestroy();
		
		// The static field is cleared only when it refers to this object.
		if(null != m_instance && m_instance == this){
			m_instance = null;
		}
	}
}
