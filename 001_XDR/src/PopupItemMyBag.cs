/*
 * Shows one item-detail popup for the player's bag, created once from a prefab and removed by
 * DelInstance, which also reports a tutorial touch point. ShowModal picks a placement, wires and
 * labels every button, stores the item and gift flag, and then calls UpdateContents.
 * UpdateContents fills texts and images and then chooses which buttons show in one of three modes:
 * gift, exchange board (while PackBuddyHome exists) or normal. It ends with SetLayout, which moves
 * the info blocks vertically from the positions saved in Awake. IsMixable decides the Combine
 * button by comparing owned distinct parts against the master list.
 */
using UnityEngine;

/// <summary>
/// マイ バッグ ポップアップ.
/// </summary>
public class PopupItemMyBag : Popup
{
	public PackedSprite m_imageLayoutRound;		// 背景枠.
	public PackedSprite m_imageLayout;			// 背景枠.
	public SimpleSprite m_imageIcon;			// アイコン.
	public PackedSprite[] m_imageGrade;			// レア画像.

	public PackedSprite m_imageBelonging;		// 所属アギト.

	public PackedSprite m_imageSetOn;			// セット装備.
	public PackedSprite m_imageSetOff;			// セット装備.

	public PackedSprite m_imageEnhancingComplete;// 強化完了.

	public UIButtonEx m_buttonCancel;			// ボタン(X).
	public UIButtonScaleEx m_buttonCancelBottom;// ボタン(下部中央取り消し).
	public UIButtonScaleEx m_buttonRepair;		// ボタン(修理).
	public UIButtonScaleEx m_buttonWear;		// ボタン(装備).
	public UIButtonScaleEx m_buttonSell;		// ボタン(売る).
	public UIButtonScaleEx m_buttonTakeOff;		// ボタン(外す).
	public UIButtonScaleEx m_buttonGift;		// ボタン(プレゼント).
	public UIButtonScaleEx m_buttonMix;			// ボタン(混ぜる).
	public UIButtonScaleEx m_buttonEnhancing;	// ボタン(強化).
	public UIButtonScaleEx m_buttonBreak;		// ボタン(破棄).
	public UIButtonScaleEx m_buttonGacha;		// ボタン(使用).

	public SpriteText m_textName;				// テキスト(名前).
	public SpriteText m_textDesc;				// テキスト(説明).
	public SpriteText m_textRemain;				// テキスト(残数).
	public SpriteText m_textBreakable;			// テキスト(破棄可).

	public SpriteText m_textEnhance;			// ルアー強化.
	public SpriteText m_textEnhanceComplate;	// ルアー強化完了.

	public SpriteText m_textGrade;				// テキスト(レア).
	public SpriteText m_textLevel;				// テキスト(レベル).
	public SpriteText[] m_textSpec;				// テキスト(スペック).
	public UIScrollList m_specScrollList;		// スクロールリスト専用.

	public GameObject m_buttonPartObj;			// ボタングループ(敷き詰めるやつ).
	public GameObject[] m_infoObj;				// 座標移動オブジェクト.
	/// <summary>
	/// Filled once in Awake, so SetLayout always offsets from the prefab positions instead of
	/// piling offsets onto earlier ones.
	/// </summary>
	private Vector3[] m_infoObjInitPos;			// 座標移動オブジェクトの初期座標.

	// シングルトン関連.
	protected static PopupItemMyBag m_instance = null;
	public static PopupItemMyBag GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupItemMyBag>("Prefab/Popup/Popup Item MyBag");
		}

		return m_instance;
	}
	public static void DelInstance()
	{
		if(null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;

			// チュートリアル用.
			TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_MYITEM_CLOSE );
		}
	}

	/// <summary>
	/// Reports whether a popup is currently registered without creating one, unlike GetInstance.
	/// </summary>
	public static bool IsExist()
	{
		if(null == m_instance)
		{	return false;	}
		return true;
	}

	[HideInInspector] public GameItem m_item;			// サイズ・ギフトにしたアイテム.
	private bool m_isGift;								// ギフト時はtrue.

	/// <summary>
	/// Vector3.zero marks "not captured yet"; the first priced refresh stores the text's original
	/// world position here.
	/// </summary>
	private Vector3 m_initPosBtnSellText = Vector3.zero;	// 売却ボタンのコイン表示初期座標.
	private Vector3 m_initPosBtnRepairText = Vector3.zero;	// 修理ボタンのコイン表示初期座標.

	/// <summary>
	/// Awake this instance.
	/// </summary>
	public override void Awake()
	{
		base.Awake();

		m_infoObjInitPos = new Vector3[m_infoObj.Length];
		for(int ii = 0;ii < m_infoObj.Length;ii++)
		{	m_infoObjInitPos[ii] = m_infoObj[ii].transform.localPosition;	}
	}

	public override void OnInputEx( GameObject go )
	{
		// Only objects whose names start with PIMB get a sound; Wear and TakeOff stay silent, and
		// every input still goes on to the base Popup.
		if(go.name.StartsWith("PIMB"))
		{
			if(go.name.EndsWith("Cancel"))
			{
				SoundManager.GetInstance().Play( "fish_popup_close", false, false, false );
			}
			else if( go.name.EndsWith("Wear") ||
					 go.name.EndsWith("TakeOff") )
			{}
			else if(go.name.EndsWith("Sell"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
			else if(go.name.EndsWith("Repair"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
			else if(go.name.EndsWith("Gift"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
			else if(go.name.EndsWith("Enhancing"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
			else if(go.name.EndsWith("Break"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
			else if(go.name.EndsWith("Mix"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
			else if(go.name.EndsWith("Gacha"))
			{
				SoundManager.GetInstance().Play( "fish_button", false, false, false );
			}
		}

		base.OnInputEx( go );
	}

	public void ShowModal( Transform parent, UIInputEx recv, UIGroup ui, Camera cam, GameItem item, bool gift )
	{
		p_recv = recv;

		transform.parent = parent;

		// With a camera the popup uses the round frame, a curtain and a 350 downward shift;
		// without one it sits at a fixed local position with the square frame.
		if( null != cam )
		{
			base.ShowModal( null, cam );
			Curtain.Create( cam, transform, 10.0f ).SetAlpha(0.0f);

			// ポップアップを下にずらす.
			SetDistance( 350.0f );
			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}
		else
		{
			//　マニュアルアラインに設定.
			m_align.m_positionOn = false;

			transform.localPosition = new Vector3( -302.0f, 233.0f, -50.0f );
			base.ShowModal();
			m_imageLayoutRound.gameObject.active = false;
			m_imageLayout.gameObject.active = true;
		}

		m_buttonRepair.scriptToInvokeEx = this;
		m_buttonRepair.m_texts[0].Text = "Repair";
		m_buttonWear.scriptToInvokeEx = this;
		m_buttonWear.m_texts[0].Text = "Equip";
		m_buttonSell.scriptToInvokeEx = this;
		m_buttonTakeOff.scriptToInvokeEx = this;
		m_buttonTakeOff.m_texts[0].Text = "Unequip item";
		m_buttonGift.scriptToInvokeEx = this;
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{	m_buttonGift.m_texts[0].Text = "Attach Gift";	}
		else
		{	m_buttonGift.m_texts[0].Text = "Gift";		}
		m_buttonMix.scriptToInvokeEx = this;
		m_buttonMix.m_texts[0].Text = "Combine";
		m_buttonEnhancing.scriptToInvokeEx = this;
		m_buttonEnhancing.m_texts[0].Text = "Enhance";
		// Both enhancing labels are set here, but UpdateContents clears one of them depending on
		// the item's enhancement state.
		m_buttonEnhancing.m_texts[1].Text = "Enhancement\nRecovery";
		m_buttonBreak.scriptToInvokeEx = this;
		m_buttonBreak.m_texts[0].Text = "Dismantle";
		m_buttonGacha.scriptToInvokeEx = this;
		m_buttonGacha.m_texts[0].Text = "Use Coupon";
		m_buttonCancelBottom.scriptToInvokeEx = this;
		m_buttonCancelBottom.m_texts[0].Text = "OK";

		//強化の完了表示
		m_textEnhanceComplate.Text = "Enhancement\nComplete";

		m_buttonCancel.scriptToInvokeEx = this;
		m_textName.Text = item.m_itemMaster.strItemName;

		m_item = item;
		m_isGift = gift;

		// Runs after m_item and m_isGift are set, since every button choice in UpdateContents
		// reads them.
		UpdateContents();

		// チュートリアル用.
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_MYITEM_SHOW );
	}

	/// <summary>
	/// Replaces the shown item and refreshes, letting a caller redraw the open popup after the item
	/// changes.
	/// </summary>
	public void UpdateContents( GameItem gi )
	{
		m_item = gi;
		UpdateContents();
	}

	/// <summary>
	/// Updates the contents.
	/// </summary>
	public void UpdateContents()
	{
		// Any missing item part makes the whole refresh, layout included, do nothing, leaving the
		// previous contents on screen.
		if( m_item == null || m_item.m_itemMaster == null || m_item.m_item == null )
		{	return;	}

		// Countable items show their quantity first; only items without a count but with HP show
		// durability; all others show nothing.
		if( ItemData.HasCount( m_item.m_itemMaster ) )
		{	m_textRemain.Text = "Quantity:" + ItemData.GetItemRemain( m_item.m_itemMaster, m_item.m_item );	}	// 個数
		else if( ItemData.HasHP( m_item.m_itemMaster ) )
		{	m_textRemain.Text = "Durability:" + ItemData.GetItemRemain( m_item.m_itemMaster, m_item.m_item );	}	// 耐久.
		else
		{	m_textRemain.Text = string.Empty;	}

		m_textGrade.Text = "Rarity Level:" + CUtility.GetColorTag( ItemData.GetItemColor( m_item.m_itemMaster.nItemGrade ) )
					+ ItemData.GetItemGrade( m_item.m_itemMaster.nItemGrade );
		m_textLevel.Text = "Level:" + GameConst.m_colorSpec + m_item.m_itemMaster.nLevel;
	
		SceneUtility.SetItemInfo( m_item, m_textSpec, m_textDesc, GameConst.m_colorSpec );

		if(m_item.m_itemMaster.nDestroyType != 0)
		{	m_textBreakable.Text = "Breakable";	}
		else
		{	m_textBreakable.Text = string.Empty;	}

		CUtility.SetIconItemTexture( m_imageIcon, m_item.m_itemMaster.str2dImgName );

		for(int ii = 0;ii < m_imageGrade.Length;ii++)
		{
			m_imageGrade[ii].Hide( ii != m_item.m_itemMaster.nItemGrade );
		}

		// セット装備.
		if( ItemData.HasSetValue( m_item.m_itemMaster ) == true )
		{
			if( GameGlobal.me.HasFullSet( ItemData.GetSetValue( m_item.m_itemMaster ) ) == true )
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

		// 強化表示.
		SceneUtility.PrintEnhancingLevel( m_textEnhance, m_item.m_item );

		// 所属.
		if( m_item.m_item.bLock == true )
		{
			m_imageBelonging.Hide( false );
		}
		else
		{
			m_imageBelonging.Hide( true );
		}

		// This only ever hides the Use Coupon button, for non-coupons or in gift mode; nothing in
		// this method shows it again.
		if( ItemData.IsKindCoupon( m_item.m_itemMaster.llItemId ) == false
		||	m_isGift == true )
		{	m_buttonGacha.gameObject.SetActiveRecursively( false );	}

		// ギフト.
		if(m_isGift == true)
		{
			m_buttonCancelBottom.Hide( true );
			m_buttonTakeOff.Hide( true );
			m_buttonMix.Hide( true );
			m_buttonWear.Hide( true );
			m_buttonRepair.Hide( true );
			m_buttonSell.Hide( true );
			m_buttonGift.Hide( false );	// 送るアイテム.

			// The button group goes to local z 5000, the value this method also gives every part
			// it does not show.
			CUtility.SetLocalZPosition( m_buttonPartObj, 5000.0f );
		}
		else if( PackBuddyHome.IsExist() )
		{	// 交換掲示板.
			// The bottom OK button is not touched in this mode, unlike the gift branch, so it
			// keeps whatever state it had.
			m_buttonTakeOff.Hide( true );
			m_buttonMix.Hide( true );
			m_buttonWear.Hide( true );
			m_buttonRepair.Hide( true );
			m_buttonSell.Hide( true );
			m_buttonGift.Hide( true );	// 送るアイテム.

			CUtility.SetLocalZPosition( m_buttonPartObj, 5000.0f );
		}
		else
		{	// 通常.
			m_buttonGift.Hide( true );
			m_buttonCancelBottom.Hide( true );

			// Slotted items only lose the Equip button here; their Unequip button is left as it
			// was.
			if(m_item.HasSlot() == true)
			{	// ルアー補充.
				m_buttonWear.Hide( true );
			}
			else if(m_item.m_itemMaster.bEquipItem == false)
			{	// 耐久が無いのでボタンを押せなくする「ただし、装備出来ないものであっても、パーツは表示」
				if( ItemData.IsTypeParts( m_item.GetID() ) == true )
				{	m_buttonWear.Hide( true );	}
				else
				{
					m_buttonWear.SetControlState( UIButton.CONTROL_STATE.DISABLED );
					m_buttonWear.m_texts[0].Text = GameConst.m_colorDim + "Cannot Equip";
				}
				m_buttonTakeOff.Hide( true );
			}
			else if(GameGlobal.me.m_userInfo.nCharacterGender == 1 && ItemData.IsBoy( m_item.m_itemMaster.llItemId ) ||
					GameGlobal.me.m_userInfo.nCharacterGender == 0 && ItemData.IsGirl( m_item.m_itemMaster.llItemId ))
			{	// 「性別不一致で装備出来ない」
				m_buttonWear.SetControlState( UIButton.CONTROL_STATE.DISABLED );
				m_buttonWear.m_texts[0].Text = GameConst.m_colorDim + "Cannot Equip";
				m_buttonTakeOff.Hide( true );
			}
			else
			{	// ギフトによる「外す」ボタン.
				m_buttonTakeOff.Hide( true );
				m_buttonWear.Hide(false);
			}

			// 修理.
			if( ItemData.IsTypeParts( m_item.GetID() ) == true )
			{	m_buttonRepair.Hide( true );	}
			else if( ItemData.HasHP( m_item.m_itemMaster ) )
			{
				if(ItemData.IsFullHP(m_item) == true)
				{
					m_buttonRepair.Hide(true);
				}
				else
				{
					m_buttonRepair.Hide(false);
					m_buttonRepair.m_texts[1].Text = GameConst.m_colorGoldMoney + CUtility.MoneyToStringComma(m_item.m_item.llFixGameMoneyPrice);
					m_buttonRepair.m_images[0].Hide( true );
					m_buttonRepair.m_images[1].Hide( false );

					// 「コイン表示を中央揃え」
					if( m_initPosBtnRepairText == Vector3.zero )
					{	m_initPosBtnRepairText = m_buttonRepair.m_texts[1].transform.position;	}
					CUtility.AlignParam(
						m_initPosBtnRepairText,
						CUtility.Anchor.CENTER,
						0, m_buttonRepair.m_images[1],
						4, m_buttonRepair.m_texts[1] );
				}
			}
			else
			{	m_buttonRepair.Hide(true);	}

			// 売却.
			if(m_item.m_itemMaster.bRefund == true)
			{
				// A refundable item still cannot be sold while the popup was opened with a camera;
				// selling is only offered in the fixed-position layout.
				if( null != m_align.GetCamera())
				{
					m_buttonSell.SetControlState( UIButton.CONTROL_STATE.DISABLED );
					m_buttonSell.m_texts[0].Text = string.Empty;
					m_buttonSell.m_texts[1].Text = string.Empty;
					m_buttonSell.m_texts[2].Text = GameConst.m_colorDim + "Cannot Sell";
					m_buttonSell.m_images[0].Hide( true );
				}
				else
				{
					m_buttonSell.Hide(false);
					m_buttonSell.m_texts[0].Text = "Sell";
					// The refund price is a double cast to long, so a fraction is dropped: 1234.9
					// is shown as 1,234 if MoneyToStringComma adds commas as its name suggests.
					m_buttonSell.m_texts[1].Text = CUtility.GetColorTag( 79, 46, 10 ) + CUtility.MoneyToStringComma( (long)m_item.m_item.dRefundPrice );
					m_buttonSell.m_texts[2].Text = string.Empty;
					m_buttonSell.m_images[0].Hide( false );

					// 「コイン表示を中央揃え」
					if( m_initPosBtnSellText == Vector3.zero )
					{	m_initPosBtnSellText = m_buttonSell.m_texts[1].transform.position;	}
					CUtility.AlignParam(
						m_initPosBtnSellText,
						CUtility.Anchor.CENTER,
						0, m_buttonSell.m_images[0],
						4, m_buttonSell.m_texts[1] );
				}
			}
			else
			{
				m_buttonSell.SetControlState( UIButton.CONTROL_STATE.DISABLED );
				m_buttonSell.m_texts[0].Text = string.Empty;
				m_buttonSell.m_texts[1].Text = string.Empty;
				m_buttonSell.m_texts[2].Text = GameConst.m_colorDim + "Cannot Sell";
				m_buttonSell.m_images[0].Hide( true );
			}

			// 強化ボタンの表示.
			if(m_item.m_itemMaster.nEnhancingType != 0)					// 強化データがある.
			{
				// When the current level equals the maximum, the disabled button is pushed back to
				// z 5000 and the completion image is brought forward to z -5.
				if(m_item.m_item.nUpgradeMaxLv == m_item.m_item.nUpgradeLv)	// 強化済み.
				{
					m_buttonEnhancing.SetControlState( UIButton.CONTROL_STATE.DISABLED );

					CUtility.SetLocalZPosition( m_imageEnhancingComplete.gameObject,-5.0f);
					CUtility.SetLocalZPosition( m_buttonEnhancing.gameObject,5000.0f );
				}
				else														// 強化途中.
				{
					// A revert price of 0 shows the Enhance label; any other price shows the
					// Enhancement Recovery label instead.
					if(m_item.m_item.nEnhancingRevertPrice == 0)
					{	// 価格が0となっている場合.
						// 「強化」表示.
						m_buttonEnhancing.m_texts[0].Text = "Enhance";
						m_buttonEnhancing.m_texts[1].Text = string.Empty;
					}
					else
					{	// 「還元」表示.
						m_buttonEnhancing.m_texts[0].Text = string.Empty;
						m_buttonEnhancing.m_texts[1].Text = "Enhancement\nRecovery";
					}

					m_buttonEnhancing.SetControlState( UIButton.CONTROL_STATE.NORMAL );
					CUtility.SetLocalZPosition( m_imageEnhancingComplete.gameObject,5000.0f );
					CUtility.SetLocalZPosition( m_buttonEnhancing.gameObject,-5.0f );
				}
			}
			else
			{
				CUtility.SetLocalZPosition( m_buttonEnhancing.gameObject,5000.0f );
				CUtility.SetLocalZPosition( m_imageEnhancingComplete.gameObject,5000.0f );
			}

			// 破棄ボタンの表示.
			if( m_item.HasSlot() )
			{	// スロットがある場合は廃棄ボタン非表示.
				CUtility.SetLocalZPosition( m_buttonBreak.gameObject,5000.0f );
			}
			else if(m_item.m_itemMaster.nDestroyType != 0)
			{	// 廃却データある場合はボタン表示.
				CUtility.SetLocalZPosition( m_buttonBreak.gameObject,-10.0f );

				// ボタン中央揃え.
				if(m_item.m_itemMaster.nEnhancingType == 0)
				{
					CUtility.SetLocalXPosition( m_buttonBreak.gameObject,
						m_buttonEnhancing.transform.localPosition.x );
				}
			}
			else 
			{	CUtility.SetLocalZPosition( m_buttonBreak.gameObject,5000.0f );	}

			//強化・破棄のどちらも無い場合はボタングループのZ座標を5000にする
			if(m_item.m_itemMaster.nEnhancingType != 0 || m_item.m_itemMaster.nDestroyType != 0)
			{	CUtility.SetLocalZPosition( m_buttonPartObj,-10.0f );}
			else {	CUtility.SetLocalZPosition( m_buttonPartObj,5000.0f );	}

			// Combine is only shown in normal mode; gift and exchange-board modes hide it above.
			bool mix = IsMixable();
			m_buttonMix.Hide(!mix);
		}

		// レイアウト.
		SetLayout();
	}

	/// <summary>
	/// レイアウトの設定.
	/// </summary>
	private void SetLayout()
	{
		// スクロール座標初期化.
		m_specScrollList.ScrollListTo( 0.0f );

		// 3要素ボタンの座標調整.
		// 3要素のスプライトインデックス.
		int btn3tIdx = m_textSpec.Length / 2;

		// スペック要素数.
		int specIdx = btn3tIdx;
		// Spec texts appear to come in pairs per row; the first empty one sets the row count, e.g.
		// with 8 texts and index 4 or 5 empty, specIdx becomes 2 or 3.
		for(int ii = 0;ii < m_textSpec.Length;ii++)
		{
			if( 0 == m_textSpec[ii].Text.Length )
			{
				specIdx = (ii + 1) / 2;
				break;
			}
		}

		// スペック要素1個の高さ.
		float specHeight = m_textSpec[2].transform.localPosition.y
						 - m_textSpec[0].transform.localPosition.y;

		// 基本移動距離.
		float defaultMoveY = 0.0f;
		// ボタンが2列の場合は移動距離追加.
		if(m_item.m_itemMaster.nEnhancingType != 0 || m_item.m_itemMaster.nDestroyType != 0)
		{
			// Only normal mode adds the second button row's height plus a 20 margin; gift and
			// exchange-board modes keep the original positions.
			if(m_isGift == false && PackBuddyHome.IsExist() == false)
			{	defaultMoveY = m_buttonEnhancing.renderer.bounds.size.y + 20.0f;	}	// 20.0fを余白として追加する.
		}

		// 「デフォルト座標 - defaultMoveY座標 - 動的座標」
		float tmpY = 0.0f;
		tmpY = m_infoObjInitPos[0].y - defaultMoveY;
		CUtility.SetLocalYPosition( m_infoObj[0], tmpY );
		tmpY = m_infoObjInitPos[1].y - defaultMoveY;
		CUtility.SetLocalYPosition( m_infoObj[1], tmpY );
		// With 8 texts (btn3tIdx 4) and specIdx 2, the lower block moves by two row heights,
		// closing the gap left by the missing rows.
		float moveY = (btn3tIdx - specIdx) * specHeight;
		tmpY = m_infoObjInitPos[2].y - defaultMoveY - moveY;
		CUtility.SetLocalYPosition( m_infoObj[2], tmpY );

		// 下半分の座標変更後にスクロールリストを実行する.
		m_specScrollList.ClipItems();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		if(null != m_instance)
		{
			if(m_instance == this)
			{
				// Clearing only when this object is the registered one keeps a destroyed older
				// popup from dropping a newer instance.
				m_instance = null;
			}
		}
	}

	// 混ぜられるパーツがいる場合。
	private bool IsMixable()
	{
		// Only parts can be combined; any other item hides the button.
		if(ItemData.IsTypeParts( m_item.GetID() ) == false)	// パーツではない.
		{	return false;	}

		// 混ぜるパーツの個数.
		int defCount = 0;
		// Counts how many master parts share this item's mix type, the number of distinct ones the
		// player must own.
		foreach( _FISHING_ITEM_MAST master in ItemData.m_listParts )
		{
			if( master.llMixType == m_item.m_itemMaster.llMixType )
			{	defCount++;	}
		}

		// 所有パーツの個数.
		System.Collections.Generic.List<long> vItemParts = new System.Collections.Generic.List<long>();
		foreach( GameItem gi in GameGlobal.me.m_itemListParts )
		{
			long partsId = gi.GetID();
			if( ItemData.IsTypeParts( partsId ) == false )	// 混ぜるパーツ種類外.
			{	continue;	}
			if( gi.m_itemMaster.llMixType != m_item.m_itemMaster.llMixType )	// 同じパーツ種類外.
			{	continue;	}

			// The same part ID owned twice counts once, so owning A, A and B gives 2 toward a
			// requirement of, say, 3, which returns false.
			bool duplicate = false;
			foreach(long val in vItemParts)
			{
				if(val == partsId)
				{
					duplicate = true;
					break;
				}
			}

			if(duplicate == false)
			{	vItemParts.Add( partsId );	}
		}

		// Owning at least as many distinct parts as the master lists for the mix type enables
		// Combine.
		if(defCount <= vItemParts.Count)
		{	return true;	}

		return false;
	}
}
