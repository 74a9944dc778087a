/*
 * Runs the item store screen: it shows a scrolling list of sale items for one category tab, and it
 * routes taps on the tabs, the list and the item popups. Create loads the prefab and stores it in
 * s_instance, and Setup wires the camera, user and input receiver before the first list is chosen.
 * ListSelect rebuilds the list through a coroutine only when the tab actually changes. Popups are
 * opened modally and the list is disabled while they are up. It is re-enabled when a tab is
 * pressed or a PopupItemOK closes with no store or bag popup left. Purchase, repair and sale
 * replies from the network are passed on to SceneUtility.
 */
using XDR;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PackStore : MonoBehaviourPack {

	public UIBigScrollListEx	m_list;
	public UIStateToggleBtnEx	m_buttonRod;				// 낚시대.
	public UIStateToggleBtnEx	m_buttonFloat;				// 찌.
	public UIStateToggleBtnEx	m_buttonLineBaitPastebait;	// 원줄, 미끼, 떡밥.
	public UIStateToggleBtnEx	m_buttonClothHair;			// 옷, 헤어.
	public UIStateToggleBtnEx	m_buttonAccPet;				// 악세, 펫.
	
	public const int		WIDTH	= 604;
	public const int		HEIGHT	= 576;

	private const int		LIST_SHOW_HORIZON = 5;

	protected GameObject	m_prefabHorizon;
	protected Camera		m_cam;
	protected NetUser		m_user;

	/// <summary>
	/// NonSerialized keeps Unity from saving this value. Because it starts at NONE, the first
	/// ListSelect with a real category always builds the list.
	/// </summary>
	[NonSerialized]
	public LIST				m_listNow = LIST.NONE;

	public enum LIST {
		NONE	= 0,
		ROD		= 1,
		FLOAT	= 2,
		CONSUME	= 3,
		CLOTH_HAIR	= 4,
		ACC_PET	= 5,
	}

	protected static PackStore s_instance = null;
	public static PackStore instance {
		get {
			return s_instance;
		}
	}

	public static bool IsExist( ) {
		if ( null == s_instance )
			return false;
		return true;
	}

	/// <summary>
	/// Loads and instantiates the store prefab and makes it the current s_instance, replacing any
	/// earlier reference. The list is not built here, so the Setup overload is needed before
	/// anything appears.
	/// </summary>
	public static PackStore Create( Transform parent ) {
		UnityEngine.Object	res = Resources.Load("Prefab/Pack/Pack Store");
		s_instance = CUtility.Instantiate<PackStore>(res);
		s_instance.transform.parent = parent;
		res = null;

		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE);
		
		return s_instance;
	}

	public static PackStore Create( Transform parent, Camera cam, UIInputEx recv, NetUser user, LIST type ) {
		PackStore pack = Create(parent);
		pack.Setup(cam, recv, user, type);
		return pack;
	}

	/// <summary>
	/// Deletes every item popup first, while the store still exists, then destroys the store
	/// object. OnDestroy later finds s_instance already null and skips its own reset.
	/// </summary>
	public static void Destroy( ) {
		// 여기서는 팝업창을 먼저 제거하자.
		PopupItemStore.DelInstance();
		PopupItemMyBag.DelInstance();
		PopupItemOKCancel.DelInstance();
		PopupItemSell.DelInstance();
		PopupItemOKWear.DelInstance();
		PopupItemOK.DelInstance();

		if ( null != s_instance ) {
			UnityEngine.Object.Destroy( s_instance.gameObject );
			s_instance.m_prefabHorizon = null;
			s_instance = null;
		}

	}

	/// <summary>
	/// Registers with NetFish so the OnNet* overrides below receive replies. OnDestroy removes the
	/// registration, so the two must stay paired.
	/// </summary>
	public override void Awake() {
		base.Awake();
		m_list.dragThreshold = CUtility.GetDragThreshold();
		m_list.scrollDecelCoef = 0.8f;
		NetFish.instance.HandlerAdd(this);
	}

	public override void Start() {
		base.Start();
	}

	public override void OnDestroy() {
		base.OnDestroy();
		NetFish.instance.HandlerRemove(this);
		// Only clears the static reference if it still points at this object, so destroying an
		// older copy leaves a newer instance registered.
		if( null != s_instance &&
			s_instance == this ) {
			s_instance.m_prefabHorizon = null;
			s_instance = null;
		}

		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE);
	}

	public void ListEnable( bool enable ) {
		m_list.controlIsEnabled = enable;
	}

	/// <summary>
	/// Names are matched by suffix. "List" opens the purchase popup for the tapped row and locks
	/// the list. Each tab switches the list, closes all popups, unlocks the list, and moves the
	/// slot pack to FISH for rod, float and consumables or to GENERAL for cloth/hair and
	/// accessory/pet.
	/// </summary>
	public void OnInputEx_PackStore( GameObject go ) {
		if ( go.name.EndsWith("List") ) {// 상점 아이템 선택.
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			UIListItemEx itemEx = m_list.SelectedItem as UIListItemEx;
			ListItem_ItemHorizon lih = itemEx.GetComponent<ListItem_ItemHorizon>();
			_FISHING_ITEM_MAST pMast = itemEx.data as _FISHING_ITEM_MAST;
			// lih.m_cash tells the popup whether this row is the cash-priced or the
			// game-money-priced entry of the item.
			PopupItemStore.GetInstance().ShowModal(transform, this, null, null, pMast, lih.m_cash, null);
			ListEnable(false);
		}
		else if ( go.name.EndsWith("Rod")) {	
			SoundManager.GetInstance().Play("fish_tab", false, false, false);
			ListSelect(LIST.ROD);
			PopupHideAll();
			ListEnable(true);
			if ( PackSlot.IsExist() ) {	PackSlot.instance.SlotSelect(PackSlot.TYPE.FISH); }
		}
		else if ( go.name.EndsWith("Float") ) {
			SoundManager.GetInstance().Play("fish_tab", false, false, false);
			ListSelect(LIST.FLOAT);
			PopupHideAll();
			ListEnable(true);
			if ( PackSlot.IsExist() ) {	PackSlot.instance.SlotSelect(PackSlot.TYPE.FISH); }
		}
		else if ( go.name.EndsWith("Consume") ) {
			SoundManager.GetInstance().Play("fish_tab", false, false, false);
			ListSelect(LIST.CONSUME);
			PopupHideAll();
			ListEnable(true);
			if ( PackSlot.IsExist() ) {	PackSlot.instance.SlotSelect(PackSlot.TYPE.FISH); }
		}
		else if ( go.name.EndsWith("ClothHair") ) {
			SoundManager.GetInstance().Play("fish_tab", false, false, false);
			ListSelect(LIST.CLOTH_HAIR);
			PopupHideAll();
			ListEnable(true);
			if ( PackSlot.IsExist() ) {	PackSlot.instance.SlotSelect(PackSlot.TYPE.GENERAL); }
		}
		else if ( go.name.EndsWith("AccPet") ) {
			SoundManager.GetInstance().Play("fish_tab", false, false, false);
			ListSelect(LIST.ACC_PET);
			PopupHideAll();
			ListEnable(true);
			if ( PackSlot.IsExist() ) {	PackSlot.instance.SlotSelect(PackSlot.TYPE.GENERAL); }
		}
	}

	/// <summary>
	/// The popup mode is read before DelInstance, so this order must be kept. The list is unlocked
	/// only when no store or bag popup remains and the mode is not GwiSok.
	/// </summary>
	public void OnInputEx_PopupItemOK( GameObject go ) {
		if( go.name.EndsWith("Cancel") ||
			go.name.EndsWith("OK") ) {
			if( !PopupItemStore.IsExist() &&
				!PopupItemMyBag.IsExist() &&
				PopupItemOK.GetInstance().m_mode != PopupItemOK.Mode.GwiSok ) {
				ListEnable(true);
			}
			PopupItemOK.DelInstance();
		}
	}

	/// <summary>
	/// Each prefix ends with a space, so "PIO " does not catch "PIOC " or "PIOW " names.
	/// base.OnInputEx runs after every branch, including names that match none.
	/// </summary>
	public override void OnInputEx( GameObject go ) {
		if ( go.name.StartsWith("PIS ") ) {
			SceneUtility.OnInputEx_PopupItemStore(go, transform, this, m_cam);
		}
		else if ( go.name.StartsWith("PIMB ") ) {
			SceneUtility.OnInputEx_PopupItemMyBag(go, transform, this, m_cam);
		}
		else if ( go.name.StartsWith("PIOC ") ) {
			SceneUtility.OnInputEx_PopupItemOKCancel(go, transform, this, m_cam);
		}
		else if ( go.name.StartsWith("PITS ") ) {
			SceneUtility.OnInputEx_PopupItemSell(go, transform, this, m_cam);
		}
		else if ( go.name.StartsWith("PIOW ") ) {
			SceneUtility.OnInputEx_PopupItemOKWear(go, m_cam);
		}
		else if ( go.name.StartsWith("PIO ") ) {
			OnInputEx_PopupItemOK(go);
		}
		else if ( go.name.StartsWith("PS ") ) {	// 상점 전체 화면에서의 입력.
			OnInputEx_PackStore(go);
		}

		base.OnInputEx(go);
	}
	
	/// <summary>
	/// p_recv and m_slide come from the base pack. The tab buttons and the list are pointed at this
	/// object afterwards, so their taps reach OnInputEx.
	/// </summary>
	public void Setup( Camera cam, UIInputEx recv, NetUser user, LIST type ) {
		p_recv = recv;
		m_slide.SetCamera(cam);
		m_cam = cam;
		m_user = user;
		ListSelect(type);

		m_buttonRod.scriptToInvokeEx		= this;
		m_buttonFloat.scriptToInvokeEx		= this;
		m_buttonLineBaitPastebait.scriptToInvokeEx	= this;
		m_buttonClothHair.scriptToInvokeEx	= this;
		m_buttonAccPet.scriptToInvokeEx	= this;
		m_list.scriptToInvokeEx = this;
	}

	public void ShowPopupItemMyBag( GameItem item ) {
		PopupItemMyBag.GetInstance().ShowModal(transform, this, null, null, item, false);
		ListEnable(false);
	}

	public _FISHING_ITEM_MAST ListGetSelectedItem( ) {
		return m_list.SelectedItem.Data as _FISHING_ITEM_MAST;
	}

	/// <summary>
	/// Choosing the tab that is already shown does nothing. For example, with ROD shown,
	/// ListSelect(FLOAT) rebuilds the float list, sets the float toggle to 1 and the others to 0,
	/// and blocks input on the float tab so it cannot be pressed again.
	/// </summary>
	public  void ListSelect( LIST type ) {
		if ( m_listNow != type ) {
			ListBuild(type);
			m_buttonRod.SetToggleState( LIST.ROD==type? 1:0 );
			m_buttonFloat.SetToggleState( LIST.FLOAT==type? 1:0 );
			m_buttonLineBaitPastebait.SetToggleState( LIST.CONSUME==type?1:0 );
			m_buttonClothHair.SetToggleState( LIST.CLOTH_HAIR==type?1:0 );
			m_buttonAccPet.SetToggleState( LIST.ACC_PET==type?1:0 );

			m_buttonRod.BlockInput( LIST.ROD==type);
			m_buttonFloat.BlockInput( LIST.FLOAT==type );
			m_buttonLineBaitPastebait.BlockInput( LIST.CONSUME==type );
			m_buttonClothHair.BlockInput( LIST.CLOTH_HAIR==type );
			m_buttonAccPet.BlockInput( LIST.ACC_PET==type );

			m_listNow = type;
			TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_LIST_CHANGE);
		}
	}

    public void PopupHideAll()
    {
        PopupItemMyBag.DelInstance();
        PopupItemOK.DelInstance();
        PopupItemOKCancel.DelInstance();
        PopupItemOKWear.DelInstance();
        PopupItemSell.DelInstance();
        PopupItemStore.DelInstance();
    }

	/// <summary>
	/// CONSUME gathers seven item lists into one view, and the cloth/hair and pet/accessory tabs
	/// join two lists each. NONE and any other value start no rebuild.
	/// </summary>
	protected void ListBuild(  LIST type ) {
		switch ( type ) {
			case LIST.ROD:
				StartCoroutine(ListBuild_Horizon(ItemData.m_listRod));
			break;
			case LIST.FLOAT:
				StartCoroutine(ListBuild_Horizon(ItemData.m_listFloat));
			break;
			case LIST.CONSUME:
				StartCoroutine(ListBuild_Horizon(ItemData.m_listLine, ItemData.m_listBait, ItemData.m_listPasteBait,
													ItemData.m_listEnhance, ItemData.m_listAnes,
													ItemData.m_listStrength, ItemData.m_listEnergy));
			break;
			case LIST.CLOTH_HAIR:	// 옷.
				StartCoroutine(ListBuild_Horizon(ItemData.m_listCloth, ItemData.m_listHair));
			break;
			case LIST.ACC_PET:
				StartCoroutine(ListBuild_Horizon(ItemData.m_listPet, ItemData.m_listAccessory));
			break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Runs as a coroutine: a loading popup covers the screen, the list is cleared, and items are
	/// added across all given lists in order. The coroutine yields one frame after each successful
	/// AddItem, so a large category fills in over several frames and the loading popup is removed
	/// only at the end.
	/// </summary>
	private IEnumerator ListBuild_Horizon( params List<_FISHING_ITEM_MAST>[] args ) {
		PopupLoading.Create(m_cam,  m_cam.transform.position.z + 250.0f);
		m_list.ClearList(true);
		int counter = 0;
		foreach ( List<_FISHING_ITEM_MAST> srcList in args ) {
			foreach ( _FISHING_ITEM_MAST im in srcList ) {
				bool add = false;
				// Items not marked for shop sale, or whose gender check fails for the user, are
				// skipped entirely.
				if( !im.bShopSale ||
					!m_user.CheckGender(im) ) {	// 판매 품목이 아니거나 성별이 맞지 않으면 리스트에 표시하지 말자.
					continue;
				}

				// An item also payable in cash gets two rows that differ only in m_cash (false,
				// then true), so one master item can appear twice.
				if ( ItemData.IsPaymentGameCash(im) ) {	// 캐쉬도 얻을수 있는 아이템은 게임머니, 캐쉬 2개를 보여준다.
					DataItemHorizon dataGwi = new DataItemHorizon();
					dataGwi.m_itemMaster = im;
					dataGwi.m_item = null;
					dataGwi.m_user = m_user;
					dataGwi.m_cash = false;
					dataGwi.m_data = im;
					dataGwi.m_discount = null;
					dataGwi.m_gift = false;
					dataGwi.m_iconCache = null;
					add = m_list.AddItem(dataGwi);

					DataItemHorizon dataSean = new DataItemHorizon();
					dataSean.m_itemMaster = im;
					dataSean.m_item = null;
					dataSean.m_user = m_user;
					dataSean.m_cash = true;
					dataSean.m_data = im;
					dataSean.m_discount = null;
					dataSean.m_gift = false;
					dataSean.m_iconCache = null;
					add = m_list.AddItem(dataSean);
					counter += 2;
				}
				else {		// 캐쉬는 얻을 수 없는 아이템이면 게임머니만 보여준다.
					DataItemHorizon data = new DataItemHorizon();
					data.m_itemMaster = im;
					data.m_item = null;
					data.m_user = m_user;
					data.m_cash = false;
					data.m_data = im;
					data.m_discount = null;
					data.m_gift = false;
					data.m_iconCache = null;
					add = m_list.AddItem(data);
					++counter;
				}

				// add holds only the result of the last AddItem. For a two-row item, only the
				// second row decides whether to yield.
				if ( add ) {
					yield return null;
				}
			}
		}

		PopupLoading.DelInstance();
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_STORE_SHOW);
	}

	/////////////////////////////////////////////// Net 처리.
	public override bool OnNetBuyItemResult( CYLERIX_FISHING_BuyItemResultToC msg ) {
		SceneUtility.HidePopupLoading();
		SceneUtility.Buy(msg, transform, this);
		return false;
	}

	public override bool OnNetFixItem( CYLERIX_FISHING_FixItemToC msg ) {
		// Replies carrying zero or several items are ignored. Only the single first item and the
		// returned money totals are passed on.
		if ( 1 != msg.lstItemList.Count ) {
			return false;
		}

		SceneUtility.Repair(msg.lstItemList.First.Value, msg.llGameMoney, msg.llCashMoney, transform, this);
		return false;
	}
	
	// 아이템 상점에서 판매 했을 때.
	public override bool OnNetSaleItemResult( CYLERIX_FISHING_SaleItemResultToC msg  ) {
		// The loading popup is hidden before the sale result is applied, the same as for
		// purchases.
		SceneUtility.HidePopupLoading();
		SceneUtility.Sell(msg.llItemSeq, msg.llSaleGameMoney, msg.nRemainCount, msg.dRefundMoney, transform, this);
		return false;
	}
}
