/*
 * Shows one popup for giving a bag item to another user, loaded once from a prefab by GetInstance
 * and removed by DelInstance. ShowModal stores the receiver and fills the name, set, lock,
 * enhancement, icon and grade visuals from the GameItem. Slider moves then update m_giftCount and
 * the count text. Cancel input deletes the popup before the event is passed on to the base Popup.
 */
using UnityEngine;

/// <summary>
/// ギフトポップアップ.
/// </summary>
public class PopupItemGift : Popup
{
	public SimpleSprite m_imageIcon;			// アイコン.
	public PackedSprite[] m_imageGrade;			// レア画像.

	public PackedSprite m_imageBelonging;		// 所属アギト.

	public PackedSprite m_imageSetOn;			// セット装備.
	public PackedSprite m_imageSetOff;			// セット装備.

	public UIButtonEx m_buttonX;				// ボタン(X).
	public UIButtonScaleEx m_buttonCancel;		// ボタン(取り消し).
	public UIButtonScaleEx m_buttonGift;		// ボタン(ギフト).

	public SpriteText m_textName;				// テキスト(名前).
	public SpriteText m_textCount;				// テキスト(個数).
	public SpriteText m_textDesc;				// テキスト(説明).
	public SpriteText m_textEnhance;			// ルアー強化.

	public SliderItemCount m_slider;			// スライダー.

	// シングルトン関連.
	protected static PopupItemGift m_instance = null;
	public static PopupItemGift GetInstance()
	{
		if(null == m_instance)
		{
			// The prefab is instantiated only on the first call; later calls return the same
			// object until DelInstance or OnDestroy clears m_instance.
			m_instance = CUtility.Instantiate<PopupItemGift>("Prefab/Popup/Popup Item Gift");
		}

		return m_instance;
	}
	public static void DelInstance()
	{
		if(null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	[System.NonSerialized] public int m_giftCount = 1;	// ギフト個数.

	/// <summary>
	/// Awake this instance.
	/// </summary>
	public override void Awake()
	{
		// The base setup runs first, then the slider delegate is registered once, so every slider
		// move reaches OnSliderValueChanged.
		base.Awake();

		// スライダー.
		m_slider.SetSliderValueChangeDelegate( OnSliderValueChanged );
	}

	public override void OnInputEx( GameObject go )
	{
		if(go.name.EndsWith("Gift"))
		{
			SoundManager.GetInstance().Play( "fish_button", false, false, false );
		}
		else if(go.name.EndsWith("Cancel"))
		{
			SoundManager.GetInstance().Play( "fish_popup_close", false, false, false );
			// The static handle is cleared here, but base.OnInputEx below still receives the same
			// input afterwards.
			DelInstance();
		}

		base.OnInputEx( go );
	}

	// 受信者ID.
	private string m_receiverId;
	[HideInInspector] public GameItem m_item;			// ギフトにしたアイテム.
	public void ShowModal( Transform parent, UIInputEx recv, UIGroup ui, GameItem item , string receiverId )
	{
		m_receiverId = receiverId;

		base.ShowModal( ui );
		p_recv = recv;

		transform.parent = parent;
		transform.localPosition = new Vector3( -302.0f, 233.0f, -50.0f );

		m_buttonGift.scriptToInvokeEx = this;
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{	m_buttonGift.m_texts[0].Text = "OK";	}
		else
		{	m_buttonGift.m_texts[0].Text = "Gift";	}
		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";
		m_buttonX.scriptToInvokeEx = this;

		m_textName.Text = item.m_itemMaster.strItemName;

		// セット装備.
		if( ItemData.HasSetValue( item.m_itemMaster ) == true )
		{
			if( GameGlobal.me.HasFullSet( ItemData.GetSetValue( item.m_itemMaster ) ) == true )
			{
				m_imageSetOn.Hide(false);
				m_imageSetOff.Hide(true);
			}
			else
			{
				m_imageSetOn.Hide(true);
				m_imageSetOff.Hide(false);
			}
		}
		else
		{
			m_imageSetOn.Hide(true);
			m_imageSetOff.Hide(true);
		}

		// 所属.
		if( item.m_item.bLock == true )
		{
			m_imageBelonging.Hide( false );
		}
		else
		{
			m_imageBelonging.Hide( true );
		}

		// 強化.
		SceneUtility.PrintEnhancingLevel( m_textEnhance, item.m_item );

		m_item = item;
		// The popup starts at the maximum: with nRemainCount 5 the slider range is 1 to 5, its
		// value is 5 and the text reads Give 5/5.
		m_giftCount = item.m_item.nRemainCount;
		m_textDesc.Text = string.Format( "to [#1E8FBB]{0}[#525568] as a gift?", m_receiverId );
		// Items whose nHp is not zero get no slider or count text, so m_giftCount stays at the
		// full remaining count.
		if(item.m_itemMaster.nHp == 0)
		{
			m_slider.SetRange( 1, m_giftCount );
			m_slider.SetValue( m_giftCount );
			SetCountText();
		}
		else
		{
			m_textCount.gameObject.SetActiveRecursively( false );
			m_slider.gameObject.SetActiveRecursively( false );
		}
		CUtility.SetIconItemTexture( m_imageIcon, item.m_itemMaster.str2dImgName );

		for(int ii = 0;ii < m_imageGrade.Length;ii++)
		{
			// Only the sprite whose index equals nItemGrade stays visible; with grade 2 just index
			// 2 shows.
			m_imageGrade[ii].Hide( ii != item.m_itemMaster.nItemGrade );
		}
	}

	public void OnSliderValueChanged( int value )
	{
		m_giftCount = value;
		SetCountText();
	}

	private void SetCountText()
	{
		// Reads m_item, which ShowModal assigns before its first call here.
		m_textCount.Text = string.Format( "Give [#B44532]{0:D}[#525568]/{1:D} ", m_giftCount, m_item.m_item.nRemainCount );
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		if(null != m_instance)
		{
			// Clearing only when this object is the registered one keeps an older destroyed popup
			// from dropping a newer instance.
			if(m_instance == this)
			{
				m_instance = null;
			}
		}
	}
}
