/*
 * A result and confirmation popup for cash and gold charges, kept as one instance by GetInstance
 * and DelInstance. ShowChargeGoldConfirm shows a gold offer with its cash price and a Buy button.
 * ShowChargeGoldSuccess turns the same popup into a completed state, and ShowPurchase shows a
 * finished cash purchase with only OK. Start routes all three buttons to this popup and puts a
 * curtain at alpha 0.3 behind it.
 */
using UnityEngine;

public class PopupChargeResult : Popup
{
	public SpriteText m_textTitle;
	public SpriteText m_textMoney;
	public SimpleSprite m_cashImage;
	public UIButtonScaleEx m_btnClose;
	public UIButtonScaleEx m_btnOk;
	public UIButtonScaleEx m_btnPurchase;

	static protected PopupChargeResult m_instance = null;

	static public PopupChargeResult GetInstance()
	{
		if( null == m_instance ) m_instance = CUtility.Instantiate<PopupChargeResult>( "Prefab/Popup/Popup Charge Result" );
		return m_instance;
	}

	static public void DelInstance()
	{
		// Does nothing when no instance exists.
		if( null != m_instance ) { m_instance.Destroy(); m_instance = null; }
	}

	static public bool IsExist()
	{
		return null != m_instance;
	}

	public override void Start()
	{
		base.Start();
		
		m_btnOk.m_texts[ 0 ].Text = "OK";
		m_btnPurchase.m_texts[ 1 ].Text = "Buy";

		m_btnClose.scriptToInvokeEx = this;
		m_btnOk.scriptToInvokeEx = this;
		m_btnPurchase.scriptToInvokeEx = this;

		Curtain curtain = Curtain.Create( m_align.GetCamera(), transform.position.z + 1.0f );
		curtain.transform.parent = transform;
		curtain.SetAlpha( 0.3f );
	}

	public override void OnInputEx( GameObject go )
    {
		if( go.name.StartsWith( "PopupBasicS " ) )
		{
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Close" ) )
		{
			SoundManager.GetInstance().Play( "fish_popup_close", false, false );

			DelInstance();
		}

		base.OnInputEx( go );
    }

	public void ShowChargeGoldConfirm( Camera cam, UIInputEx recv, Transform parent, _FISHING_ITEM_MAST item )
	{
		if( null == cam ) cam = Camera.mainCamera;
		p_recv = recv;
		base.Show( cam );

		transform.parent = parent;
		CUtility.SetLocalZPosition( gameObject, -50.0f );

		m_textTitle.Text = "Purchase gold?";
		m_textMoney.Text = CUtility.MoneyToStringComma( item.nBuyCount );
		m_btnPurchase.m_texts[0].Text =  CUtility.MoneyToStringComma( item.llSaleCashMoney );

		m_btnOk.Hide( true );

		CUtility.SetIconItemTexture( m_cashImage, item.str2dImgName );
	}

	public void ShowChargeGoldSuccess()
	{
		m_textTitle.Text = "Purchase complete.";

		m_btnPurchase.Hide( true );
		m_btnClose.Hide( true );
		m_btnOk.Hide( false );
	}

	public void ShowPurchase( Camera cam, UIInputEx recv, Transform parent, Item item )
	{
		ShowPurchase( cam, recv, parent, item._type, item._remainCount );
	}

	public void ShowPurchase( Camera cam, UIInputEx recv, Transform parent, string itemType, int remainCount )
	{
		if( null == cam ) cam = Camera.mainCamera;
		p_recv = recv;
		// Shown only when inactive, so a repeated call on a visible popup just replaces its
		// contents.
		if( false == gameObject.active ) base.Show( cam );

		transform.parent = parent;
		CUtility.SetLocalZPosition( gameObject, -50.0f );

		m_textTitle.Text = "Cash Purchase complete.";
		m_textMoney.Text = CUtility.MoneyToStringComma( remainCount );
		m_btnPurchase.Hide( true );

		m_btnClose.Hide( true );
		m_btnOk.Hide( false );

		string str2dImgName = "U_MoneyImage_001";
		// long.Parse throws on a non-numeric type; a type with no item data falls back to the
		// default money image.
		_FISHING_ITEM_MAST item_mst = ItemData.Get( long.Parse( itemType ) );
		if( null != item_mst ) str2dImgName = item_mst.str2dImgName;
		CUtility.SetIconItemTexture( m_cashImage, str2dImgName );
	}
}
