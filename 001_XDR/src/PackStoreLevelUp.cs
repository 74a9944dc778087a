/*
 * Shows the level-up discount store as a single static instance, either under a given parent or
 * inside its own global view camera. Setup fills the store's texts and starts a coroutine that
 * builds the item list from the server's discount entries. Button input is routed by object-name
 * prefix to popup handlers. When a purchase fails because the inventory is full, the store either
 * borrows an open PackMyBag, saving its state to restore later, or creates one for the level-up
 * flow. Closing asks the server first and only destroys the store when the close reply arrives.
 * PackTile is a separate single-instance backdrop that shows a green or brown tile depending on
 * its type.
 */
#define WBERS

using XDR;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class PackStoreLevelUp : MonoBehaviourPack {
	
	private const int LIST_SHOW_HORIZON = 4;
	public GameObject m_PSLU;
	public UIButtonScaleEx m_buttonClose;
	public UIBigScrollListEx m_list;
	public SpriteText m_textTitle;
	public SpriteText m_textComment;
	public SimpleSprite m_npc;
	
	protected NetUser m_user;
	protected GameObject m_prefabHorizon;
	protected GameObject m_objectGlobalView;
	// MY BAG
	protected bool m_mybagBackup;
	/// <summary>
	/// Set while the bag is shown; OnInputEx then handles only bag input and MyBagHide does nothing
	/// when it is false.
	/// </summary>
	protected bool m_mybagOn;
	/// <summary>
	/// The saved depth, mode, receiver, camera and list tab of a borrowed bag, captured in
	/// MyBagShow and written back in MyBagHide.
	/// </summary>
	protected float m_mybagDepth;
	protected PackMyBag.Mode m_mybagMode;
	protected UIInputEx m_mybagInput;
	protected Camera m_mybagCamera;
	protected PackMyBag.LIST m_mybagListType;
	
	// instance
	protected static PackStoreLevelUp m_instance = null;
	public static PackStoreLevelUp instance
	{
		get {
			return m_instance;
		}
	}
	
	// Create / Destroy

#region Create/Destroy
	public static bool IsExist()
	{
		if (null == m_instance) {
			return false;
		}
		return true;
	}

	public static PackStoreLevelUp Create(Transform parent)
	{
		UnityEngine.Object prefab = Resources.Load("Prefab/Pack/Pack StoreLevelUp");
		// Assigns the new instance to the static field without checking IsExist, so callers decide
		// whether one already exists.
		m_instance = CUtility.Instantiate<PackStoreLevelUp>(prefab);
		m_instance.transform.parent = parent;
		prefab = null;
		return m_instance;
	}

	public static PackStoreLevelUp CreateGlobal(UIInputEx recv, NetUser user, List<_FISHING_LvUpDiscountShopInfo> listDiscount)
	{
		// Order matters: the global view comes first so the pack can be parented under its camera,
		// and it is kept so Destroy can remove it.
		GameObject prefab = SceneUtility.CreateGlobalView(true);
		Camera cam = prefab.GetComponent<Camera>();
		PackStoreLevelUp script = Create(cam.transform);
		script.m_objectGlobalView = prefab;
		script.Setup(cam, recv, user, listDiscount);
		return script;
	}

	public static void Destroy()
	{
		// ClosePopups runs first so a borrowed bag gets its state back before the store and its
		// global view are destroyed.
		if (null != m_instance) {
			m_instance.ClosePopups();
			if (null != m_instance.m_objectGlobalView) {
				SceneUtility.DestroyGlobalView(m_instance.m_objectGlobalView);
				m_instance.m_objectGlobalView = null;
			}
			GameObject.Destroy(m_instance.gameObject);
			m_instance.m_prefabHorizon = null;
			m_instance = null;
		}
	}

	public void Setup(Camera cam, UIInputEx recv, NetUser user, List<_FISHING_LvUpDiscountShopInfo> listDiscount)
	{
		// Must run before any input arrives: it stores the receiver, binds the slide camera and
		// makes this script the target of the close button and list.
		p_recv = recv;
		m_slide.SetCamera(cam);
		m_user = user;

		m_buttonClose.scriptToInvokeEx = this;
		m_list.scriptToInvokeEx = this;
		m_textTitle.Text = "Level Up Store";
		m_textComment.Text = "[#685038]The Level Up Store will only open when you've leveled up.\nThe store features [#BB3A00]discount prices[#685038] on all sorts of items!";
		string file = "npc1";
		CUtility.SetTexture(m_npc, file);
		//itemset
		ListBuild(listDiscount);
		
		// A curtain at depth 50 with alpha 0.4 is placed behind the store.
		Curtain.Create(cam, transform, 50f).SetAlpha(0.4f);
	}
#endregion
	
	// unity

	public override void Awake()
	{
		base.Awake();
		m_list.dragThreshold = CUtility.GetDragThreshold();
		// Registers for network callbacks; OnDestroy removes the same registration.
		NetFish.instance.HandlerAdd(this);
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		NetFish.instance.HandlerRemove(this);
		// Clears the static reference only if it still points at this object, so destroying an
		// older object cannot drop a newer live instance.
		if (null != m_instance && m_instance == this) {
			m_instance.m_prefabHorizon = null;
			m_instance = null;
		}
	}
	
	// event

#region PopupItemOK
	public void OnInputEx_PopupItemOK(GameObject go)
	{
		if (go.name.EndsWith("Cancel")) {
			// On Cancel, the Buy modes only close the popup, while the Wear modes destroy the
			// whole store.
			if (PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Buy_InventoryFull ||
				PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Buy_Unknown) {
			} else if (PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Wear_InventoryFull ||
				PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Wear_Unknown) {
				Destroy();
			} else {
			}
			PopupItemOK.DelInstance();
		} else if (go.name.EndsWith("OK")) {
			// On OK with a full inventory, the bag is opened so the player can make room.
			if (PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Buy_InventoryFull) {
				MyBagShow();
			} else if (PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Buy_Unknown) {
			} else if (PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Wear_InventoryFull ||
				PopupItemOK.GetInstance().m_mode == PopupItemOK.Mode.Wear_Unknown) {
				Destroy();
			} else {
			}
			PopupItemOK.DelInstance();
		} else {
		}
	}
#endregion
	
#region MyBag
	public void MyBagShow()
	{
		// Uses the currently selected list row to choose the bag tab from the item's type, with
		// FISH as the fallback; for example, a general item opens the GENERAL tab.
		UIListItemEx dataItemSelected = m_list.SelectedItem as UIListItemEx;
		ListItem_ItemHorizon item = dataItemSelected.GetComponent<ListItem_ItemHorizon>();
		_FISHING_ITEM_MAST itemMaster = dataItemSelected.data as _FISHING_ITEM_MAST;
		PackMyBag.LIST listType;
		if(ItemData.IsTypeFish(itemMaster.llItemId))
		{
			listType = PackMyBag.LIST.FISH;
		}else if(ItemData.IsTypeFishConsume(itemMaster.llItemId))
		{
			listType = PackMyBag.LIST.FISH_CONSUME;
		}else if(ItemData.IsTypeGeneral(itemMaster.llItemId))
		{
			listType = PackMyBag.LIST.GENERAL;
		}else if(ItemData.IsTypeParts(itemMaster.llItemId))
		{
			listType = PackMyBag.LIST.PARTS;
		}else
		{
			listType = PackMyBag.LIST.FISH;
		}

		// An open bag is repurposed rather than recreated: its state is saved, its popups are
		// hidden, it is set to LevelUp mode with closing skipped, and it is given this store as
		// receiver and this camera.
		if (PackMyBag.IsExist()) {
			m_mybagBackup = true;
			m_mybagDepth = PackMyBag.instance.transform.localPosition.z;
			m_mybagMode = PackMyBag.instance.m_mode;
			m_mybagInput = PackMyBag.instance.p_recv;
			m_mybagCamera = PackMyBag.instance.m_slide.GetCamera();
			m_mybagListType = PackMyBag.instance.p_listType;
			PopupEnhancing.DelInstance();
			PackMyBag.instance.PopupHideAll();
			PackMyBag.instance.ListEnable(true);
			PackMyBag.instance.SetMode(PackMyBag.Mode.LevelUp);
			PackMyBag.instance.SkipClose(true);
			PackMyBag.instance.p_recv = this;
			PackMyBag.instance.m_slide.SetCamera(m_slide.GetCamera());
			PackMyBag.instance.ListSelect(listType);
			// Both branches move the bag to local z 200.
			CUtility.SetLocalZPosition(PackMyBag.instance.gameObject, 200f);
		} else {
			m_mybagBackup = false;
			PackMyBag.CreateLevelUp(transform.parent, m_slide.GetCamera(), this, m_user, listType);
			CUtility.SetLocalZPosition(PackMyBag.instance.gameObject, 200f);
		}
		
		m_mybagOn = true;
	}
	
	public void MyBagHide()
	{
		if (m_mybagOn) {
			// A borrowed bag gets back its mode, camera, tab, receiver and depth; a bag this store
			// created is destroyed instead.
			if (m_mybagBackup) {
				PackMyBag.instance.SetMode(m_mybagMode);
				PackMyBag.instance.SkipClose(false);
				PackMyBag.instance.m_slide.SetCamera(m_mybagCamera);
				PackMyBag.instance.ListSelect(m_mybagListType);
				PackMyBag.instance.p_recv = m_mybagInput;
				CUtility.SetLocalZPosition(PackMyBag.instance.gameObject, m_mybagDepth);
			} else {
				PackMyBag.Destroy();
			}
			m_mybagOn = false;
		}
	}
	
	public void OnInputEx_PackMyBag(GameObject go)
	{
		if (go.name.EndsWith("Close")) {
			MyBagHide();
		} else {
		}
	}
#endregion
	
#region PackShop
	public void OnInputEx_PackStoreLevelUp( GameObject go )
	{
		if (go.name.EndsWith("Close")) {
			// Close does not destroy at once; it sends a close request and shows loading until
			// OnNetLvUpDiscountShopClose answers.
			NetFish.instance.Send_LvUpDiscountShopClose();
			SceneUtility.ShowPopupLoading(m_slide.GetCamera(), 50f);
		} else if (go.name.EndsWith("List")) {
		UIListItemEx dataItemSlected = m_list.SelectedItem as UIListItemEx;
		ListItem_ItemHorizon item = dataItemSlected.GetComponent<ListItem_ItemHorizon>();
			// A list tap opens the store popup with the selected row's item, its cash flag and its
			// discount entry.
			PopupItemStore.GetInstance().ShowModal(transform, this, m_UI, null, dataItemSlected.data as _FISHING_ITEM_MAST, item.m_cash, item.m_discount);

		} else {
		}
	}
#endregion
	
	public override void OnInputEx( GameObject go )
	{
		// While the bag is shown, only "PMB " input is handled and everything else is ignored, but
		// the base class still receives every input.
		if (m_mybagOn) {
			if (go.name.StartsWith("PMB ")) {
				OnInputEx_PackMyBag(go);
			}
		} else if (go.name.StartsWith("PIS ")) {
			SceneUtility.OnInputEx_PopupItemStore(go, transform, this, m_slide.GetCamera());
		} else if (go.name.StartsWith("PIOC ")) {
			SceneUtility.OnInputEx_PopupItemOKCancel(go, transform, this, m_slide.GetCamera());
		} else if (go.name.StartsWith("PIOW ")) {
			SceneUtility.OnInputEx_PopupItemOKWear(go, m_slide.GetCamera());
		} else if (go.name.StartsWith("PIO ")) {
			OnInputEx_PopupItemOK(go);
		} else if (go.name.StartsWith("PSLU ")) {
			OnInputEx_PackStoreLevelUp(go);
		} else {
		}
		base.OnInputEx(go);
	}
	
	public void ListBuild(List<_FISHING_LvUpDiscountShopInfo> listDiscount )
	{
		m_list.ClearList(true);
		List<_FISHING_ITEM_MAST> listMaster = new List<_FISHING_ITEM_MAST>();
		// One master lookup per discount entry, null results included, keeps both lists aligned by
		// index for the coroutine.
		foreach(_FISHING_LvUpDiscountShopInfo info in listDiscount){
			_FISHING_ITEM_MAST master = ItemData.Get(info.llItemId);
			listMaster.Add(master);
		}

		StartCoroutine(ListBuild_Coroutine(listDiscount, listMaster));
	}

	IEnumerator ListBuild_Coroutine( List<_FISHING_LvUpDiscountShopInfo> listDiscount, List<_FISHING_ITEM_MAST> listMaster)
	{
		Camera cam = m_slide.GetCamera();
		// The loading popup sits 250 units along z from the camera and is removed when the loop
		// ends.
		PopupLoading.Create(cam, cam.transform.position.z + 250f);
		
		m_list.ScrollPosition = 0f;
		int counter = 0;
		
		for (int indexMaster = 0; indexMaster < listDiscount.Count; indexMaster++) 
		{			
			_FISHING_ITEM_MAST im = listMaster[indexMaster];
			_FISHING_LvUpDiscountShopInfo discount = listDiscount[indexMaster];
			// An entry with no master record is logged and skipped, with no row added.
			if (im == null) {
				WBERS.Log("PackStoreLevelUp.ListBuild_Coroutine(), im=null, "
							+discount.llItemId+", "
							+m_user.m_user._number+", "
							+m_user.m_userInfo.nLevel+", "
							+ItemData.m_nVersion);
			} 
			else {
				// Items that fail the user's gender check are skipped without yielding a frame.
				if (!m_user.CheckGender(im)) {
					continue;
				}
				
				// Items paid in game cash get two rows, a gold row (m_cash false) and a cash row;
				// for example, 3 entries where one is game-cash yield 4 rows.
				if (ItemData.IsPaymentGameCash(im)) {
					//ゴールド
					DataItemHorizon data = new DataItemHorizon();
					data.m_itemMaster = im;
					data.m_item = null;
					data.m_user = m_user;
					data.m_cash = false;
					data.m_data = im;
					data.m_discount = discount;
					data.m_gift = false;
					data.m_iconCache = null;
					m_list.AddItem(data);
					
					//キャッシュ
					data = new DataItemHorizon();
					data.m_itemMaster = im;
					data.m_item = null;
					data.m_user = m_user;
					data.m_cash = true;
					data.m_data = im;
					data.m_discount = discount;
					data.m_gift = false;
					data.m_iconCache = null;
					m_list.AddItem(data);
					
					counter += 2;
				} else {
					DataItemHorizon data = new DataItemHorizon();
					data.m_itemMaster = im;
					data.m_item = null;
					data.m_user = m_user;
					data.m_cash = false;
					data.m_data = im;
					data.m_discount = discount;
					data.m_gift = false;
					m_list.AddItem(data);
					
					counter++;
				}
				// Yields one frame per added entry, spreading the list build over several frames.
				yield return null;
			}
		}
		PopupLoading.DelInstance();
	}
	
	// List
	
	private void ListAdd_Horizon( _FISHING_ITEM_MAST im, bool cash, int index, _FISHING_LvUpDiscountShopInfo discount)
	{
		// Reuses an existing row when the index is below the count and otherwise creates one; for
		// example, with Count 3, index 3 creates a new row and index 2 overwrites a row.
		if (m_list.Count <= index) {
			ListCreate_Horizon(im, cash, index, discount);
		} else {
			ListSet_Horizon(im, cash, index, discount);
		}
	}
	
	private void ListCreate_Horizon(_FISHING_ITEM_MAST im, bool cash, int index, _FISHING_LvUpDiscountShopInfo discount)
	{
		if (null == m_prefabHorizon) {
			// The row prefab is loaded once and cached; Destroy and OnDestroy clear the cache.
			m_prefabHorizon = (GameObject)Resources.Load("Prefab/ListItem/ListItem Item Horizon");
		}
		UIListItemEx uiItem = (UIListItemEx)m_list.CreateItem(m_prefabHorizon);
		uiItem.activeOnlyWhenSelected = false;
		uiItem.data = im;
		// An inactive row is activated while Set runs and then set back to inactive.
		bool active = uiItem.gameObject.active;
		if (!active) {
			uiItem.gameObject.SetActiveRecursively(true);
		}
		ListItem_ItemHorizon item = uiItem.GetComponent<ListItem_ItemHorizon>();
		if (null == im) {
			// blank item
			item.Set(null, null, null, false, null, null, false);
		} else {
			item.Set(im, null, m_user, cash, im, discount, false);
		}
		if (!active) {
			uiItem.gameObject.SetActiveRecursively(false);
		}
	}
	
	private void ListSet_Horizon(_FISHING_ITEM_MAST im, bool cash, int index, _FISHING_LvUpDiscountShopInfo discount)
	{
		UIListItemEx uiItem = (UIListItemEx)m_list.GetItem(index);
		uiItem.data = im;
		ListItem_ItemHorizon item = uiItem.GetComponent<ListItem_ItemHorizon>();
		if (null == im) {
			// blank item
			item.Set(null, null, null, false, null, null, false);
		} else {
			item.Set(im, null, m_user, cash, im, discount, false);
		}
	}
	
	public void ClosePopups()
	{
		// MyBagHide comes first so a borrowed bag is restored before the other popups are removed.
		MyBagHide();
		PopupItemStore.DelInstance();
		PopupItemOKCancel.DelInstance();
		PopupItemOKWear.DelInstance();
		PopupItemOK.DelInstance();
	}
	
#region packetsでの受け取り
	public override bool OnNetBuyItemResult( CYLERIX_FISHING_BuyItemResultToC msg )
	{
		// Hides the loading popup shown for the purchase and passes the result to
		// SceneUtility.Buy; it returns false.
		SceneUtility.HidePopupLoading();
		SceneUtility.Buy(msg, transform, this);
		return false;
	}
	
	//ショップを閉じる返信が来たら、Destroyする
	public override bool OnNetLvUpDiscountShopClose(CYLERIX_FISHING_LvUpDiscountShopCloseToC msg)
	{
		// Server confirmation of the close request is the only place where the store destroys
		// itself.
		SceneUtility.HidePopupLoading();
		Destroy();
		return false;
	}
#endregion
}

/// <summary>
/// Single-instance backdrop that reuses the static Create/Destroy/IsExist pattern of the store
/// above.
/// </summary>
public class PackTile : MonoBehaviourPack {
	
	public enum Type {
		None = 0,
		MyBag,	
		Store,
	}
	
	public SimpleSprite m_tileBrown;
	public SimpleSprite m_tileGreen;
	protected Type m_type;

	protected static PackTile s_instance = null;
	public static PackTile instance
	{
		get {
			return s_instance;
		}
	}
	
	public override void Awake()
	{
		base.Awake();
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// The static reference is cleared only when it still points at this object.
		if (null != s_instance && s_instance == this) {
			s_instance = null;
		}
	}

#region Create/Destroy
	public static bool IsExist()
	{
		if (null == s_instance) {
			return false;
		}
		return true;
	}

	public static PackTile Create(Transform parent)
	{
		UnityEngine.Object prefab = Resources.Load("Prefab/Pack/Pack Tile");
		s_instance = CUtility.Instantiate<PackTile>(prefab);
		s_instance.transform.parent = parent;
		prefab = null;
		return s_instance;
	}

	public static PackTile Create(Transform parent, Camera cam, Type type)
	{
		// Setup must follow Create so that the chosen tile is aligned to the given camera.
		PackTile script = Create(parent);
		script.Setup(cam, type);
		return script;
	}

	public static void Destroy()
	{
		if (null != s_instance) {
			GameObject.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	public void Setup(Camera cam, Type type)
	{
		// MyBag shows the green tile and Store shows the brown one, each aligned to the camera;
		// None leaves both tiles as the prefab has them, and the type is stored in every case.
		if (type == Type.MyBag) {
			m_tileBrown.gameObject.active = false;
			m_tileGreen.gameObject.active = true;
			CAlign align = m_tileGreen.GetComponent<CAlign>();
			align.SetCamera(cam);
		} else if (type == Type.Store) {
			m_tileGreen.gameObject.active = false;
			m_tileBrown.gameObject.active = true;
			CAlign align = m_tileBrown.GetComponent<CAlign>();
			align.SetCamera(cam);
		} else {
		}
		m_type = type;
	}
#endregion
}
