/*
 * Lets the player pick how many of an item to sell and shows the refund for that count.
 * GetInstance loads the prefab once into a static field. Awake hooks the slider to
 * OnSliderValueChanged, which stores the count and calls SetCountText; ShowModal also calls
 * SetCountText once after setup. Clicks go through OnInputEx, where Cancel destroys the popup.
 */
using UnityEngine;
using System;

public class PopupItemSell : Popup
{
	protected static PopupItemSell m_instance = null;
	public static PopupItemSell GetInstance()
	{
		if(null == m_instance){
			m_instance = CUtility.Instantiate<PopupItemSell>(
				"Prefab/Popup/Popup Item Sell");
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
	
	public PackedSprite	m_imageLayoutRound;
	public PackedSprite	m_imageLayout;
	public SimpleSprite	m_imageIcon;
	public PackedSprite[]	m_imageGrade;
	public PackedSprite	m_imageBelonging;
	public PackedSprite	m_imageSetOn;
	public PackedSprite	m_imageSetOff;	
	
	public UIButtonEx	m_buttonX;
	public UIButtonScaleEx	m_buttonCancel;
	public UIButtonScaleEx	m_buttonSell;
	public SpriteText	m_textName;
	public SpriteText	m_textCount;
	public SpriteText	m_textCountDesc;
	public SpriteText	m_textGold;
	public SpriteText	m_textDesc1;
	public SpriteText	m_textDesc2;
	public SpriteText	m_textEnhance;
	public SliderItemCount	m_slider;
	
	[HideInInspector]
	public GameItem	m_item;
	
	/// <summary>
	/// The count chosen for sale. ShowModal starts it at the item's full remaining count, and the
	/// slider changes it.
	/// </summary>
	[NonSerialized]
	public int	m_sellCount = 1;

	public override void Awake()
	{
		base.Awake();

		// The slider delegate is registered once, when the object wakes, not on each ShowModal.
		m_slider.SetSliderValueChangeDelegate(OnSliderValueChanged);
	}

	public override void	OnInputEx(GameObject go)
	{
		// Sell plays the money sound. Cancel plays the close sound and destroys the popup through
		// DelInstance, and base.OnInputEx still gets the click afterwards.
		if(go.name.EndsWith("Sell")){
			SoundManager.GetInstance().Play("fish_money", false, false, false);
		}else if(go.name.EndsWith("Cancel")){
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			DelInstance();
		}else{
		}

		base.OnInputEx(go);
	}
	
	public void	ShowModal(
		Transform parent, UIInputEx recv,
		UIGroup ui, Camera cam, GameItem gi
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
		
		m_buttonSell.scriptToInvokeEx = this;
		m_buttonSell.m_texts[0].Text = "OK";

		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";
		m_buttonX.scriptToInvokeEx = this;

		m_textName.Text = gi.m_itemMaster.strItemName;
		m_item = gi;

		m_textCountDesc.Text = "for ";
		m_textDesc1.Text = "Sell ";
		m_textDesc2.Text = "?";
		
		// nRemainCount is cast to int, so the slider and count work on int values.
		m_sellCount = (int)gi.m_item.nRemainCount;
		
		if(m_item.m_item.bLock){
			m_imageBelonging.Hide(false);
		}else{
			m_imageBelonging.Hide(true);
		}
		
		SceneUtility.PrintEnhancingLevel(
			m_textEnhance, m_item.m_item);
		
		if(ItemData.HasSetValue(m_item.m_itemMaster)){
			if(GameGlobal.me.HasFullSet(
				ItemData.GetSetValue(m_item.m_itemMaster))){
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
		
		// An item with nHp 0 gets a slider from 1 to the remaining count, starting at the maximum.
		// For any other item, the count widgets and slider are switched off and the whole stack is
		// sold.
		if(gi.m_itemMaster.nHp == 0){
			m_slider.SetRange(1, m_sellCount);
			m_slider.SetValue(m_sellCount);
		}else{
			m_textCount.gameObject.SetActiveRecursively(false);
			m_textCountDesc.gameObject.SetActiveRecursively(false);
			m_slider.gameObject.SetActiveRecursively(false);
			m_textDesc1.Text = "Sell  for ";
		}
		
		SetCountText();
		CUtility.SetIconItemTexture(m_imageIcon, gi.m_itemMaster.str2dImgName);
	
		for(int i=0; i<m_imageGrade.Length; ++i){
			m_imageGrade[i].Hide((i == gi.m_itemMaster.nItemGrade)
				? false
				: true);
		}
	}
	
	public	void	OnSliderValueChanged(int value)
	{
		m_sellCount = value;

		SetCountText();
	}
	
	private void	SetCountText()
	{
		// The count label is updated only while it is active. The description is then moved to 5
		// units right of the label's rendered right edge: a label ending at x 100 puts "for " at
		// 105.
		if(m_textCount.gameObject.active){
			m_textCount.Text = string.Format("[#B44532]{0:D}[#525568]/{1:D}",
				m_sellCount, m_item.m_item.nRemainCount);
		
			Vector3 max = m_textCount.GetComponent<Renderer>().bounds.max;
			Vector3 pos = m_textCountDesc.transform.position;
			pos.x = max.x + 5f;
			m_textCountDesc.transform.position = pos;
		}
		
		long	gold = 0;
		// The refund is proportional: dRefundPrice × sellCount / nRemainCount. Selling 3 of 10
		// with a refund of 1000 gives 300. It stays 0 when nothing remains, which keeps the
		// division from running on a zero count, and the cast to long drops any fraction.
		if(0 != m_item.m_item.nRemainCount){
			gold = (long)(m_item.m_item.dRefundPrice *
				((float)m_sellCount / m_item.m_item.nRemainCount));
		}
		m_textGold.Text = gold.ToString();

		// The "?" is moved to 5 units right of the gold text, using the same rendered-bounds rule
		// as the count label.
		Vector3 maxG = m_textGold.GetComponent<Renderer>().bounds.max;
		Vector3 posG = m_textDesc2.transform.position;
		posG.x = maxG.x + 5f;
		m_textDesc2.transform.position = posG;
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
