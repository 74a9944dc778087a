/*
 * Shows a store item's detail popup as a singleton that is created on first use. ShowModal places
 * the popup in one of three ways and fills in the item's name, remaining quantity or durability,
 * rarity, level, specs, set marker and grade marker. It also prices the Buy button, then calls
 * SetLayout to shift the lower info block up over gaps left by empty spec lines. Button presses
 * play a sound and then go on to the base Popup handling. Destroy runs RollBackPreview first, so
 * an item tried on through preview is taken off the avatar and the in-game player before the popup
 * goes.
 */
using XDR;
using UnityEngine;

public class PopupItemStore : Popup
{
	public PackedSprite	m_imageLayoutRound;
	public PackedSprite	m_imageLayout;

	public SimpleSprite		m_imageIcon;
	public PackedSprite[]	m_imageGrade;

	public PackedSprite		m_imageSet;
	public PackedSprite		m_imageDiscount;

	public UIButtonEx		m_buttonCancel;
	public UIButtonScaleEx	m_buttonPreview;
	public UIButtonScaleEx	m_buttonBuy;

	public SpriteText	m_textDiscount;
	public SpriteText	m_textName;
	public SpriteText	m_textDesc;
	public SpriteText	m_textRemain;
	public SpriteText	m_textBreakable;
	public SpriteText	m_textWorn;
	public SpriteText	m_textGrade;
	public SpriteText	m_textLevel;
	public SpriteText[]	m_textSpec;
	
	public GameObject[] m_infoObj;

	[HideInInspector]
	public _FISHING_ITEM_MAST	m_item			= null;

	[HideInInspector]
	public bool					m_previewAct	= false;

	[HideInInspector]
	public bool					m_cash;

	[HideInInspector]
	public _FISHING_LvUpDiscountShopInfo	m_discount;

	// singleton
	protected static PopupItemStore	m_instance = null;

	/// <summary>
	/// Builds the popup from its prefab on first use and hands back that same object until
	/// DelInstance or OnDestroy clears the static field.
	/// </summary>
	public static PopupItemStore GetInstance()
	{
		if ( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupItemStore>("Prefab/Popup/Popup Item Store");
		}
		
		return m_instance;		
	}

	public static void DelInstance()
	{
		if ( null != m_instance )
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	public static bool IsExist()
	{
		return ( null == m_instance ) ? false : true;
	}

	public override void Destroy ()
	{
		// Undo any preview before the base teardown, while m_item is still readable.
		RollBackPreview();

		base.Destroy ();
	}

	public void RollBackPreview()
	{
		// Reverts both places a preview can dress: the PackAvatar avatar and the GameManager
		// player. Each looks up the item's slot, takes that item off, reapplies the real equipment
		// from GameGlobal.me and restores pets. Slot and level views are refreshed in between so
		// they show real stats again.
		if ( m_previewAct )
		{
			if( PackAvatar.IsExist() )
			{
				ITEM_SLOT iSlot = GameGlobal.me.GetSlot2Go(PopupItemStore.GetInstance().m_item.llItemId);
				PackAvatar.instance.m_playerAvatar.TakeOffItem(iSlot, PopupItemStore.GetInstance().m_item.llItemId, true);
				PackAvatar.instance.m_playerAvatar.ApplyEquipInfo(GameGlobal.me);
				PackAvatar.instance.m_playerAvatar.PetActiveAll( PetActivityType.EquipMode, null );
			}

			if (PackSlot.IsExist())
			{
				PackSlot.instance.UpdateSlot();
			}

			if (PackLevel.IsExist())
			{
				PackLevel.instance.UpdateSpec();
			}


			if(null != GameManager.GetInstance())
			{
				ITEM_SLOT iSlot = GameGlobal.me.GetSlot2Go(PopupItemStore.GetInstance().m_item.llItemId);
				GameManager.GetInstance().GetPlayer().TakeOffItem(iSlot, PopupItemStore.GetInstance().m_item.llItemId, true);
				GameManager.GetInstance().GetPlayer().ApplyEquipInfo(GameGlobal.me);
				GameManager.GetInstance().PetPositioning(true);	
			}

			m_previewAct = false;
		}
	}

	public override void OnInputEx ( GameObject go )
	{
        // Only the sound depends on the name suffix; every press, matched or not, still reaches
        // base.OnInputEx.
        if (go.name.EndsWith("Buy"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);
        }
        else if (go.name.EndsWith("Cancel"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
        }
        else if (go.name.EndsWith("Preview"))
        {
            SoundManager.GetInstance().Play("fish_item_in", false, false, false);
        }

		base.OnInputEx (go);
	}

	public void ShowModal ( Transform parent, UIInputEx recv, UIGroup ui, Camera cam, _FISHING_ITEM_MAST im, bool cash, _FISHING_LvUpDiscountShopInfo discount )
	{
		p_recv		= recv;

		transform.parent	= parent;
		// With a camera the popup opens modal with a curtain at distance 350; without one it is
		// pinned to a fixed local position with alignment off. Camera and discount cases use the
		// round layout, the plain case the square one.
		if( null != cam )
		{
			ShowModal( ui, cam );
			Curtain.Create( cam, transform, 10.0f ).SetAlpha( 0.0f );
			
			SetDistance(350.0f);
            m_imageLayoutRound.gameObject.active = true;
            m_imageLayout.gameObject.active = false;
		}
		else if( null != discount )
		{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(62.0f, - 62.0f, -50.0f);
			ShowModal( ui, null );
            m_imageLayoutRound.gameObject.active = true;
            m_imageLayout.gameObject.active = false;
		}
		else
		{
			m_align.m_positionOn = false;
			transform.localPosition = new Vector3(-302.0f, 233.0f, -50.0f);
			ShowModal( ui, null );
            m_imageLayoutRound.gameObject.active = false;
            m_imageLayout.gameObject.active = true;
		}

		// The percent comes from the level-up discount first, then from the item's own sale
		// percent when above zero; e.g. nSalePer 20 with no discount shows "20%". Otherwise the
		// badge and its text are hidden.
		if( null != discount )
		{
			m_textDiscount.Text = discount.nDiscountPer + "%";
		}
		else if( 0 < im.nSalePer )
		{
			m_textDiscount.Text = im.nSalePer + "%";
		}
		else
		{
			m_imageDiscount.Hide(true);
			m_textDiscount.Hide(true);
		}

		m_buttonPreview.scriptToInvokeEx	= this;
		m_buttonPreview.m_texts[0].Text		= "Preview";

		m_buttonBuy.scriptToInvokeEx		= this;
		m_buttonBuy.m_texts[0].Text			= "Buy";

		m_buttonCancel.scriptToInvokeEx		= this;
		m_buttonCancel.Hide(false);

		m_textWorn.Text						= "Equipped";

		m_item								= im;
		m_cash								= cash;

		m_previewAct = false;

		m_discount							= discount;

		m_textName.Text		= im.strItemName;

		// Count items show quantity and durable items show durability, with count checked first;
		// others leave the line empty.
		if( ItemData.HasCount(im) )
		{
			m_textRemain.Text = "Quantity: " + ItemData.GetItemRemain(im, null);
		}
		else if( ItemData.HasHP(im) )
		{	
			m_textRemain.Text = "Durability: " + ItemData.GetItemRemain(im, null);
		}
		else
		{
			m_textRemain.Text = string.Empty;
		}

        m_textGrade.Text = "Rarity Level: " + CUtility.GetColorTag(ItemData.GetItemColor(im.nItemGrade)) + ItemData.GetItemGrade(im.nItemGrade);
        m_textLevel.Text = "Level: " + GameConst.m_colorSpec + im.nLevel;

		
		
		SceneUtility.SetItemInfo(im, m_textSpec, m_textDesc, GameConst.m_colorSpec);

		if( 0 != im.nDestroyType )
		{
			m_textBreakable.Text	= "Breakable";
		}
		else
		{
			m_textBreakable.Text	= string.Empty;
		}
		


		if( ItemData.HasSetValue(im) )
		{
			m_imageSet.Hide(false);
		}
		else
		{
			m_imageSet.Hide(true);
		}


		CUtility.SetIconItemTexture(m_imageIcon, im.str2dImgName);
		// Only the grade sprite whose index equals nItemGrade stays visible; a grade outside the
		// array hides all of them.
		for( int i=0; i<m_imageGrade.Length; ++i )
		{
			m_imageGrade[i].Hide(!(im.nItemGrade == i));
		}

		

		// Preview is offered only without a discount, and only for an equippable rod, cloth, hair,
		// float or pet that no slot of GameGlobal.me holds yet; if a slot holds it, "Equipped"
		// shows instead.
		if( null != discount )
		{
			m_buttonPreview.Hide(true);
			m_textWorn.Hide(true);
		}
		else
		{

			if( m_item.bEquipItem == true &&
				(	ItemData.IsKindRod(m_item.llItemId)  ||
					ItemData.IsCloth(m_item.llItemId) ||
					ItemData.IsHair(m_item.llItemId) ||
					ItemData.IsKindFloat(m_item.llItemId) ||
					ItemData.IsKindPet(m_item.llItemId) 
				)
			)
			{
				if( null != GameGlobal.me.IsExist_Slot(im.GetID()) )
				{
					m_buttonPreview.Hide(true);
					m_textWorn.Hide(false);
				}
				else
				{
					m_buttonPreview.Hide(false);
					m_textWorn.Hide(true);
				}
			}
			else
			{
				m_buttonPreview.Hide(true);
				m_textWorn.Hide(true);
			}
		}


		// Payment kinds are checked in the order free, game money, cash. images[1] goes with game
		// money and images[0] with cash, and the shown icon and price text are passed to
		// AlignParam, centred on the text's position. If no kind matches, the Buy texts and images
		// are left as they were.
		if( ItemData.IsPaymentFree(im) )
		{
            m_buttonBuy.m_texts[ 1 ].Text = GameConst.m_colorFreeMoney + "Free";
			m_buttonBuy.m_images[ 0 ].Hide( true );
			m_buttonBuy.m_images[ 1 ].Hide( true );
		}
		else if( ItemData.IsPaymentGame(im, cash) )
		{
			long price = ItemData.GetPriceGame(im, discount);
            m_buttonBuy.m_texts[ 1 ].Text = GameConst.m_colorGoldMoney + CUtility.MoneyToStringComma( price );
			m_buttonBuy.m_images[ 0 ].Hide( true );
			m_buttonBuy.m_images[ 1 ].Hide( false );
			CUtility.AlignParam( 
				m_buttonBuy.m_texts[ 1 ].transform.position,
				CUtility.Anchor.CENTER,
				0,
				m_buttonBuy.m_images[ 1 ],
				4,
				m_buttonBuy.m_texts[ 1 ] );
		}
		else if( ItemData.IsPaymentCash(im, cash) )
		{
			long price = ItemData.GetPriceCash(im, discount);
            m_buttonBuy.m_texts[ 1 ].Text = GameConst.m_colorCashMoney + CUtility.MoneyToStringComma( price );
			m_buttonBuy.m_images[ 0 ].Hide( false );
			m_buttonBuy.m_images[ 1 ].Hide( true );
			CUtility.AlignParam( 
				m_buttonBuy.m_texts[ 1 ].transform.position,
				CUtility.Anchor.CENTER,
				0,
				m_buttonBuy.m_images[ 0 ],
				4,
				m_buttonBuy.m_texts[ 1 ] );
		}

		SetLayout();
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEM_SHOW);
	}
		
	
	/// <summary>
	/// Spec texts sit two per row, with m_textSpec[2] one row below m_textSpec[0]. The first empty
	/// text at index i gives (i + 1) / 2 used rows. m_infoObj[2] is moved back by the unused rows
	/// times the row step. Example: with six texts and index 2 empty, half is 3 and used rows are
	/// (2 + 1) / 2 = 1, so the block moves two row steps toward the first row. With no empty text
	/// the height is zero and nothing moves. This needs at least three spec texts and three info
	/// objects.
	/// </summary>
	private void SetLayout()
	{
		
		int specTextHalfLength = m_textSpec.Length / 2;
		int specCount = specTextHalfLength;
		for( int i = 0; i < m_textSpec.Length; ++i )
		{
			if( m_textSpec[i].Text.Length == 0 )
			{
				specCount = (i + 1) / 2;
				break;
			}
		}
		
		float y = m_textSpec[2].transform.localPosition.y - m_textSpec[0].transform.localPosition.y;
		float height = ( ( specTextHalfLength - specCount ) * y );
		
		float currentY = m_infoObj[2].transform.localPosition.y - height;
		CUtility.SetLocalYPosition( m_infoObj[2], currentY );
		
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();

		// Clears the static field only when it still points at this object, so destroying another
		// copy leaves the current singleton in place.
		if( null != m_instance && m_instance == this )
		{
			m_instance = null;
		}

		// Pairs with the QUEST_STORE_ITEM_SHOW touch point sent at the end of ShowModal.
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEM_CLOSE);
	}
}
