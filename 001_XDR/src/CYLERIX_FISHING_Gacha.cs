using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pulldown entry for a parts draw level band, holding the server's band info and a subtype
/// value passed in by the caller, and enabled only when the player's level is high enough.
/// </summary>
public class GachaPulldownItem : UIListItemEx
{
	[HideInInspector]
	public int subtype;
	public _FISHING_PARTS_GACHA_INFO info;

	/// <summary>
	/// False when no info is set. Only the minimum is checked, so a player above nMaxLevel can
	/// still select the band: with nMinLevel 10 and nMaxLevel 19, level 12 and level 25 both give
	/// true, and level 5 gives false.
	/// </summary>
	public bool IsSelectable
	{
		get
		{
			return info != null && info.nMinLevel <= GameGlobal.me.m_userInfo.nLevel;
		}
	}
	/// <summary>
	/// Start is forced first so the label and control state exist before they are written to. The
	/// subtype and info are stored before the text is built, because IsSelectable reads info.
	/// </summary>
	public void Init(int _subtype, _FISHING_PARTS_GACHA_INFO _info)
	{
		if (!m_started) Start();

		subtype = _subtype;
		info = _info;

		if (info != null)
		{
			// The third argument is one of two colour tags, chosen by IsSelectable, and it colours
			// only the trailing " Parts" text. For example, a band of 10 to 19 yields "Draw Lv.
			// 10~19 " followed by the tag and " Parts".
			spriteText.Text = string.Format("[#ffffffff]Draw Lv. {0:D}~{1:D} {2} Parts",
				info.nMinLevel, info.nMaxLevel,
				IsSelectable ? "[#c4f13bff]" : "[#b5b5b5ff]");
		}
		else
		{
			spriteText.Text = string.Empty;
		}

		// A band the player cannot select is disabled as a control, not hidden, so it stays
		// visible in the list.
		controlIsEnabled = IsSelectable;
	}

	/// <summary>
	/// Rebuilds the label and enabled state from the stored info against the player's current
	/// level, without changing the subtype or info.
	/// </summary>
	public void Refresh()
	{
		if (!m_started) Start();

		if (info != null)
		{
			spriteText.Text = string.Format("[#ffffffff]Draw Lv. {0:D}~{1:D} {2} Parts",
				info.nMinLevel, info.nMaxLevel,
				IsSelectable ? "[#c4f13bff]" : "[#b5b5b5ff]");
		}
		else
		{
			spriteText.Text = string.Empty;
		}

		controlIsEnabled = IsSelectable;
	}
}
public class GachaPung : MonoBehaviour
{
	void Start()
	{
	}
	void Update()
	{
	}

	/// <summary>
	/// SetActiveRecursively(false) deactivates the object and all its children, so the effect stays
	/// hidden until something reactivates it.
	/// </summary>
	public void OnAnimationEnd()
	{
		animation.Stop();
		gameObject.SetActiveRecursively(false);
	}
}
/// <summary>
/// A toggle button for one drawn item in the result list. It keeps its own selection flag and
/// notifies the owning scroll list on every selection call.
/// </summary>
public class GachaResultItem : UIStateToggleBtnEx, IGachaResultItem
{
	public SimpleSprite imageIcon;
	public PackedSprite imageIconBg;
	public SpriteText textItemName;
	public SpriteText textItemCount;
	public PackedSprite imageGrade;
	public SpriteText textGrade;
	public SpriteText textLevel;
	public PackedSprite imageCheck;

	protected UIScrollListEx list;

	private bool isSelected = false;
	private int key = -1;
	private _FISHING_GACHA_ITEM item = null;

	public bool IsSelectable { get { return true; } }
	public bool IsSelected { get { return isSelected; } }
	/// <summary>
	/// A slot counts as filled only when both a non-negative key and an item are set. The defaults
	/// of -1 and null make a new instance empty, so clicks on it are ignored.
	/// </summary>
	public bool IsEmpty { get { return key >= 0 && item != null ? false : true; } }

	public int Key { get { return key; } }
	public _FISHING_GACHA_ITEM Item { get { return item; } }

	/// <summary>
	/// Routes the button's click to OnButton, which the base button invokes by name on this script.
	/// </summary>
	public override void Start()
	{
		base.Start();

		scriptWithMethodToInvoke = this;
		methodToInvoke = "OnButton";
	}

	/// <summary>
	/// The key and item are stored before the master data lookup. If ItemData.Get finds nothing,
	/// the slot still counts as filled but its visuals are left as they were.
	/// </summary>
	public void SetItem(int _key, _FISHING_GACHA_ITEM _item)
	{
		if (_item != null) Gacha.DebugPrint(_item);

		if (!m_started) Start();

		item = _item;
		key = _key;

		_FISHING_ITEM_MAST mi = ItemData.Get(item.llItemId);
		if (mi == null)
			return;

		// Resets the visual toggle and the check mark to frame 0. The isSelected flag is not
		// touched here.
		SetToggleState(0);
		imageCheck.PlayAnim(0);

		// The item grade is used directly as the animation index of the grade image.
		imageGrade.PlayAnim(mi.nItemGrade);
		textGrade.Text = string.Empty;
		textLevel.Text = string.Format("LV.{0:D}", mi.nLevel);
		textItemName.Text = mi.strItemName;
		// The count is shown only for item kinds that carry a count and when nItemCnt is not -1.
		// For example, 5 gives "5", and -1 gives an empty label.
		if (ItemData.HasCount(mi) && item.nItemCnt != -1)
		{
			textItemCount.Text = item.nItemCnt.ToString();
		}
		else
		{
			textItemCount.Text = string.Empty;
		}

		CUtility.SetIconItemTexture(imageIcon, mi.str2dImgName);
	}

	/// <summary>
	/// Clicks on empty slots do nothing. Otherwise a click plays a sound and flips the current
	/// selection.
	/// </summary>
	public void OnButton()
	{
		if (!IsEmpty)
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			SelectItem(!IsSelected);
		}
	}
	/// <summary>
	/// For a filled slot, the flag, toggle frame and check frame are updated together (1 selected,
	/// 0 not). The list's DidClick still runs for empty slots, so the list is notified on every
	/// call.
	/// </summary>
	public void SelectItem(bool select)
	{
		if (!m_started) Start();

		if (!IsEmpty)
		{
			isSelected = select;
			if (IsSelected)
			{
				SetToggleState(1);
				imageCheck.PlayAnim(1);
			}
			else
			{
				SetToggleState(0);
				imageCheck.PlayAnim(0);
			}
		}

		if (list != null)
		{
			list.DidClick(null);
		}
	}

	public void SetList(UIScrollListEx c)
	{
		list = c;
	}
}

// Cash
public class GachaResultItemCash : UIButtonScaleEx, IGachaResultItem
{
	public SimpleSprite imageIcon;
	public SpriteText textItemName;
	public SpriteText textCash;

	protected UIScrollListEx list;

	private int key = -1;
	private _FISHING_GACHA_ITEM item = null;

	/// <summary>
	/// Cash and gold results report themselves as not selectable and never selected, and their
	/// SelectItem does nothing, so they serve as display only.
	/// </summary>
	public bool IsSelectable { get { return false; } }
	public bool IsSelected { get { return false; } }
	public bool IsEmpty { get { return key >= 0 && item != null ? false : true; } }

	public int Key { get { return key; } }
	public _FISHING_GACHA_ITEM Item { get { return item; } }

	public void SetItem(int _key, _FISHING_GACHA_ITEM _item)
	{
		if (_item != null) Gacha.DebugPrint(_item);
		if (!m_started) Start();

		item = _item;
		key = _key;

		_FISHING_ITEM_MAST mi = ItemData.Get(item.llItemId);
		if (mi == null)
			return;

		textItemName.Text = mi.strItemName;
		// N0 formats with group separators and no decimals, for example 1234567 becomes
		// "1,234,567" under an English culture. The separator follows the current culture.
		textCash.Text = string.Format("{0:N0}", item.nItemCnt);

		CUtility.SetIconItemTexture(imageIcon, mi.str2dImgName);
	}
	public void SelectItem(bool select)
	{

	}

	public void SetList(UIScrollListEx c) { list = c; }
}

// Gold
public class GachaResultItemGold : UIButtonScaleEx, IGachaResultItem
{
	public SimpleSprite imageIcon;
	public SpriteText textItemName;
	public SpriteText textGold;

	protected UIScrollListEx list;

	private int key = -1;
	private _FISHING_GACHA_ITEM item = null;

	/// <summary>
	/// Same display-only behaviour as the cash item: it cannot be selected and selection calls are
	/// ignored.
	/// </summary>
	public bool IsSelectable { get { return false; } }
	public bool IsSelected { get { return false; } }
	public bool IsEmpty { get { return key >= 0 && item != null ? false : true; } }

	public int Key { get { return key; } }
	public _FISHING_GACHA_ITEM Item { get { return item; } }

	public void SetItem(int _key, _FISHING_GACHA_ITEM _item)
	{
		if (_item != null) Gacha.DebugPrint(_item);
		if (!m_started) Start();

		item = _item;
		key = _key;

		_FISHING_ITEM_MAST mi = ItemData.Get(item.llItemId);
		if (mi == null)
			return;

		textItemName.Text = mi.strItemName;
		// The gold amount comes from nItemCnt, formatted with group separators and no decimal
		// places.
		textGold.Text = string.Format("{0:N0}", item.nItemCnt);

		CUtility.SetIconItemTexture(imageIcon, mi.str2dImgName);
	}
	public void SelectItem(bool select)
	{

	}

	public void SetList(UIScrollListEx c) { list = c; }
}
/// <summary>
/// A list row holding up to MaxGachaResultItem result items side by side. Each slot gets a gold,
/// cash or generic prefab depending on the item kind.
/// </summary>
public class GachaResultItemRow : UIListItemContainerEx
{
	public const int MaxGachaResultItem = 2;
	public GameObject itemPrefab;
	public GameObject itemPrefabGold;
	public GameObject itemPrefabCash;

	/// <summary>
	/// Indexed by slot. A slot stays null until SetItem fills it.
	/// </summary>
	public IGachaResultItem[] items = new IGachaResultItem[MaxGachaResultItem];

	/// <summary>
	/// Slot 0 sits left and slot 1 sits right, at the same distance from the row centre. There must
	/// be one entry per slot up to MaxGachaResultItem.
	/// </summary>
	private Vector3[] localPositionItems = new Vector3[] {
		new Vector3(-141, 0, -1),
		new Vector3(141, 0, -1),
	};

	private UIInputEx recv;

	public int Length { get { return items.Length; } }

	public override void Start()
	{
		base.Start();

		if (m_started) return;
	}

	/// <summary>
	/// An out-of-range index is ignored. The gold check runs before the cash check, and anything
	/// that is neither uses the generic selectable prefab. Each new object is parented under the
	/// row and placed at its slot position. It then receives the item and the row's list, so its
	/// clicks reach the list.
	/// </summary>
	public void SetItem(int index, int _key, _FISHING_GACHA_ITEM _item)
	{
		if (!m_started) Start();

		if (index < 0 || index >= items.Length)
			return;

		if (ItemData.IsKindGold(_item.llItemId))
		{
			GachaResultItemGold toggle = CUtility.Instantiate<GachaResultItemGold>(itemPrefabGold);
			if (toggle != null)
			{
				toggle.name = itemPrefabGold.name;
				toggle.gameObject.transform.parent = this.transform;
				toggle.gameObject.transform.localPosition = localPositionItems[index];
				items[index] = toggle;
				if (items[index] != null)
				{
					items[index].SetItem(_key, _item);
					items[index].SetList(list);
				}
			}
		}
		else if (ItemData.IsKindCash(_item.llItemId))
		{
			GachaResultItemCash toggle = CUtility.Instantiate<GachaResultItemCash>(itemPrefabCash);
			if (toggle != null)
			{
				toggle.name = itemPrefabCash.name;
				toggle.gameObject.transform.parent = this.transform;
				toggle.gameObject.transform.localPosition = localPositionItems[index];
				items[index] = toggle;
				if (items[index] != null)
				{
					items[index].SetItem(_key, _item);
					items[index].SetList(list);
				}
			}
		}
		else
		{
			GachaResultItem toggle = CUtility.Instantiate<GachaResultItem>(itemPrefab);
			if (toggle != null) 
			{
				toggle.name = itemPrefab.name;
				toggle.gameObject.transform.parent = this.transform;
				toggle.gameObject.transform.localPosition = localPositionItems[index];
				items[index] = toggle;
				if (items[index] != null)
				{
					items[index].SetItem(_key, _item);
					items[index].SetList(list);
				}
			}
		}

		// Runs after the new child is parented, so the container's scan includes it.
		ScanChildren();
	}

	/// <summary>
	/// Returns null for an index outside the row or for a slot that was never filled.
	/// </summary>
	public IGachaResultItem GetItem(int index)
	{
		if (!m_started) Start();

		if (index < 0 || index >= items.Length)
			return null;

		return items[index];
	}
}
/// <summary>
/// Controls the draw scene. It switches between the machine list and the play view, builds the top
/// menu and money packs, swaps them for the bag or store screens, and reacts to server replies. A
/// loading popup covers each pending request.
/// </summary>
public class GachaScene : MonoBehaviourEx
{
	public enum GachaView
	{
		List,
		Play
	}
	/// <summary>
	/// These values are written into the z of local positions to order the packs, popups and
	/// loading layer.
	/// </summary>
	public const float PackTopMenuZOrder	= 300f;
	public const float PackMoneyZOrder		= 250f;
	public const float PopupLoadingZOrder	= 100f;
	public const float PopupGachaResultZOrder	= 200f;

	public int gachaSubType = 0;

	GachaView view;

	/// <summary>
	/// Set in Awake and never cleared, so IsExist stays true after this object is destroyed.
	/// </summary>
	private static GachaScene instance = null;
	public static GachaScene Instance { get { return instance; } }

    public Gacha.GachaTypes gachaType = Gacha.GachaTypes.UNDEFINED;

	public static bool IsExist()
	{
		return (GachaScene.instance != null);
	}
	#region Camera
	public Camera uiCamera;
	public Camera uiCamera7;
	#endregion

	#region UI
	public UIGroup	ui;

	public GachaList gachaList;
	public GachaPlay gachaPlay;
	#endregion

	private bool hasSavedPhysics = false;
	private float defaultBounceThreshold;
	private float defaultMinPenetrationForPenalty;

	private Curtain curtainForUICamera;
	private Curtain curtainForUICameraOnPopupLoading;

	/// <summary>
	/// Registers the singleton first, then creates the top menu and money pack under the UI group
	/// on uiCamera. Their z is then forced to the fixed orders.
	/// </summary>
	void Awake()
	{
		instance = this;
		SceneUtility.Awake();

		PackTopMenu.Create(ui.transform, uiCamera, this, PackTopMenu.Layout.Gacha);

		PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x,
			PackTopMenu.instance.transform.localPosition.y, PackTopMenuZOrder);

		PackMoney.Create(ui.transform, uiCamera, this, GameGlobal.me, PackMoney.Layout.Gacha);
		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x,																 PackMoney.instance.transform.localPosition.y, PackMoneyZOrder);
		PackMoney.instance.SetLayout(PackMoney.Layout.Gacha, PackMoneyZOrder);
	}

	/// <summary>
	/// The loading popup is shown before Send_EnterGacha. OnNetEnterGacha hides it again when the
	/// reply arrives.
	/// </summary>
	void Start()
    {
		SceneUtility.BackgroundAvatarCamera(false, false, false);
		SceneUtility.Start(this);

		GameGlobal.PNF_Set(transform, uiCamera7, null, PopupGachaResultZOrder);
		GameGlobal.PNF_EnableGacha(true);
		GameGlobal.PNF_EnableEnhance(true);

		SoundManager.GetInstance().Play("fish_main_bg", true, true, true);

		ChangeViewList();

		ShowPopupLoading(true);
		NetFish.instance.Send_EnterGacha();
	}

	void Update()
	{
		SceneUtility.Update();
	}
	void OnGUI()
	{
		SceneUtility.OnGUI();
	}

	void OnDestroy()
	{
	}

	/// <summary>
	/// The physics defaults are captured only on the first call, so later calls do not overwrite
	/// the saved originals with the values set here.
	/// </summary>
	public void SetPhysics()
	{
		if (!hasSavedPhysics)
		{
			defaultBounceThreshold = Physics.bounceThreshold;
			defaultMinPenetrationForPenalty = Physics.minPenetrationForPenalty;
			hasSavedPhysics = true;
		}

		Physics.bounceThreshold = 200.0f;
		Physics.minPenetrationForPenalty = 1.0f;
	}
	/// <summary>
	/// Does nothing if SetPhysics was never called. The saved flag stays set, so the same defaults
	/// can be restored again later.
	/// </summary>
	public void RestorePhysics()
	{
		if (hasSavedPhysics)
		{
			Physics.bounceThreshold = defaultBounceThreshold;
			Physics.minPenetrationForPenalty = defaultMinPenetrationForPenalty;
		}
	}

	public void ChangeViewPlay(Gacha.GachaTypes newtype)
	{
		ChangeView(GachaView.Play, newtype);
	}
	public void ChangeViewList()
	{
		ChangeView(GachaView.List, Gacha.GachaTypes.UNDEFINED);
	}
	/// <summary>
	/// The List view switches panels right away. The Play view only sends a request, and
	/// OnNetMoveRandMachine switches panels once the server answers. The view field is set before
	/// the reply, so the title changes at once. The type passed in is not used for List.
	/// </summary>
	public void ChangeView(GachaView newview, Gacha.GachaTypes newtype)
	{
		view = newview;
		switch (view)
		{
			case GachaView.List:
				gachaList.Show(true);
				gachaPlay.Show(false);

				TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_GACHA_LISTMODE);
				break;
			case GachaView.Play:
				SendMoveRandMachine(newtype);
				break;
		}
		UpdateTopMenuTitle();
	}
	/// <summary>
	/// Closing works in priority order: an open bag first, then an open store, then the current
	/// view. From Play it goes back to the list, and from List it leaves the scene.
	/// </summary>
	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

		if (PackMyBagFull.IsExist())
		{
			CloseMyBag();
		}
		else if (PackStoreFull.IsExist())
		{
			CloseStore();
		}
		else
		{
			switch (view)
			{
				case GachaView.List:
					gachaList.SaveScrollPos();
					// When returning to the fishery loading scene, the world map is loaded if the
					// selected point is a special map or a competition is set. Otherwise fishery
					// info is requested and the scene waits behind the loading popup.
					if (GameState.m_strPreviousScene == "LoadFisheryScene") {
						bool special_search = false;
						foreach (CYLERIX_FISHING_SpecialMapInfo data in WorldMapData.m_specialMap) {
							if (data.nFisheryId == GameState.m_selectedFisheryPoint ) {
								special_search = true;	
								break;
							}
						}
						if(special_search) {
							CWorldMapScene.m_bSpecial = true;
							SceneUtility.LoadLevel("NewWorldMapScene");
						}
						else if(GameState.m_nCompetitionId != 0)
						{
							CWorldMapScene.m_bCompetition = true;
							SceneUtility.LoadLevel("NewWorldMapScene");
						}
						else {
							NetFish.instance.Send_Enter_FisheryInfo(GameState.m_selectedFisheryPoint, 0);
							if(!PopupLoading.IsExist())
								ShowPopupLoading(true);		
						}
						
					} else {
						SceneUtility.LoadLevel(GameState.m_strPreviousScene);
					}
					break;
				case GachaView.Play:
					ChangeViewList();
					break;
			}
		}
	}
	
	/// <summary>
	/// Input is routed by the name prefix of the touched object. Names matching no prefix are
	/// ignored. "PTM" is tested before "PM", and the bag prefix includes a trailing space.
	/// </summary>
	public override void OnInputEx(GameObject go)
	{
		if (go.name.StartsWith("PTM"))
		{
			OnInputEx_PackTopMenu(go);
		}
		else if (go.name.StartsWith("PM"))
		{
			OnInputEx_PackMoney(go);
		}
		else if (go.name.StartsWith("PopupBS"))
		{
			OnInputEx_PopupBasicS(go);
		}
		else if (go.name.StartsWith("PIMB "))
		{
			OnInputEx_PopupItemMyBag(go);
		}
		else if (go.name.StartsWith("PGR"))
		{
			OnInputEx_PGR(go);
		}
	}

	public void OnInputEx_PGR(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
		}
	}

	public void OnInputEx_PopupItemMyBag(GameObject go)
	{
		// The bag's "Gacha" button closes the bag if it is open and returns to the list view when
		// the play view is active.
		if (go.name.EndsWith("Gacha"))
		{
			if (PackMyBagFull.IsExist())
			{
				CloseMyBag();
			}

			if (view == GachaView.Play)
			{
				ChangeViewList();
			}
		}
	}

	public void OnInputEx_PopupBasicS(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			if (PopupBasicS.IsExist())
				PopupBasicS.DelInstance();

			return;
		}
	}
	public void OnInputEx_PackMoney(GameObject go)
	{
		if (go.name.EndsWith("Gold"))
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			return;
		}
		if (go.name.EndsWith("Cash"))
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			return;
		}
	}
	/// <summary>
	/// All top menu input is ignored while a draw is playing, so a machine in mid-play cannot be
	/// left.
	/// </summary>
	public void OnInputEx_PackTopMenu(GameObject go)
	{
		if (view == GachaView.Play && gachaPlay.isPlaying)
		{
			return;
		}

		// Both the normal button name and the " S" variant lead to the same bag or store
		// transition.
		if (go.name.EndsWith("Close"))
		{
			OnButtonClose();
		}
		else if (go.name.EndsWith("MyBag") || go.name.EndsWith("MyBag S"))
		{
			TransitMyBag();
		}
		else if (go.name.EndsWith("Store") || go.name.EndsWith("Store S"))
		{
			TransitStore();
		}
	}

	/// <summary>
	/// Parts machines get a subtype chosen from the player's level, and every other type uses 0.
	/// </summary>
	public void SendMoveRandMachine(Gacha.GachaTypes type)
	{
		int subtype = 0;
		if(Gacha.IsGachaTypeParts(type))
		{
			subtype = Gacha.GetProperGachaSubTypeByLevel(GameGlobal.me.m_userInfo.nLevel);
		}

		SendMoveRandMachine(type, subtype);
	}
	/// <summary>
	/// When there is no connection, nothing is sent and gachaType, gachaSubType and the loading
	/// popup stay unchanged.
	/// </summary>
	public void SendMoveRandMachine(Gacha.GachaTypes type, int subtype)
	{
		if (NetFish.instance.IsConnected())
		{
			gachaType = type;
			gachaSubType = subtype;
			ShowPopupLoading(true);
			NetFish.instance.Send_MoveRandMachine(Gacha.ConvertToServerType(gachaType), gachaSubType);
		}
	}
	/// <summary>
	/// A result of 0 swaps the list panel for the play panel and passes the message to the play
	/// view. Any other result falls back to the list. The method returns false.
	/// </summary>
	public override bool OnNetMoveRandMachine(CYLERIX_FISHING_Move_RandMachineToC msg)
	{
		if (msg.nResult == 0)
		{
			gachaList.Show(false);
			gachaPlay.Show(true);

			gachaPlay.InitGachaPlayInfo(msg);
		}
		else
		{
			ChangeViewList();
		}

		return false;
	}

	/// <summary>
	/// Gold entries are skipped. Only non-gold items are passed to UpdateItem on the player data.
	/// </summary>
	public override bool OnNetGiveItem(CYLERIX_FISHING_GiveItemToC msg)
	{
		foreach (_FISHING_ITEM item in msg.lstItemList)
		{
			if (!ItemData.IsKindGold(item.llItemId))
			{
				GameGlobal.me.UpdateItem(item);
			}
		}
		return false;
	}
	/// <summary>
	/// After a lobby restore, open bag, store and popups are removed and the money display is
	/// refreshed. The current view is then re-entered, so Play resends the machine request with the
	/// stored type and a level-based subtype. Entry data is requested again.
	/// </summary>
	public override bool OnNetRestoreLobby(Lobby lobby)
	{
		if (PackMyBagFull.IsExist())
		{
			CloseMyBag();
		}
		if (PackStoreFull.IsExist())
		{
			CloseStore();
		}
		if (PackMoney.IsExist())
		{
			PackMoney.instance.SetMoney(GameGlobal.me);
		}
		if (PopupBasicS.IsExist())
		{
			PopupBasicS.DelInstance();
		}
		if (PopupGachaResult.IsExist())
		{
			PopupGachaResult.DelInstance();
		}

		ChangeView(view, gachaType);

		ShowPopupLoading(true);
		NetFish.instance.Send_EnterGacha();

		return false;
	}

	/// <summary>
	/// Safe to call repeatedly, because the popup and curtain are created only if absent and
	/// destroyed only if present. The curtain starts at alpha 0, sits 10 units behind this object
	/// in z, and is parented to the scene.
	/// </summary>
	public void ShowPopupLoading(bool show)
	{
		if (show)
		{
			if (!PopupLoading.IsExist())
			{
				PopupLoading.Create(uiCamera7, PopupLoadingZOrder);
			}
			if (curtainForUICameraOnPopupLoading == null)
			{
				curtainForUICameraOnPopupLoading = Curtain.Create(uiCamera, this.transform.position.z + 10);
				curtainForUICameraOnPopupLoading.transform.parent = this.transform;
				curtainForUICameraOnPopupLoading.SetAlpha(0);
			}
		}
		else
		{
			if (PopupLoading.IsExist())
			{
				PopupLoading.DelInstance();
			}
			if (curtainForUICameraOnPopupLoading != null)
			{
				Destroy(curtainForUICameraOnPopupLoading.gameObject);
				curtainForUICameraOnPopupLoading = null;
			}
		}
	}

	/// <summary>
	/// Undoes TransitMyBag. The top menu and money packs are rebuilt on uiCamera with the Gacha
	/// layout, replacing the uiCamera7 versions the bag screen used. The bag's curtain is removed.
	/// </summary>
	private void CloseMyBag()
	{
		GameGlobal.PNF_EnableGacha(true);
		GameGlobal.PNF_EnableEnhance(true);

		if (PackMyBagFull.IsExist())
		{
			PackMyBagFull.Destroy();
		}

		if (PackTopMenu.IsExist())
		{
			PackTopMenu.Destroy();
		}
		if (PackMoney.IsExist())
		{
			PackMoney.Destroy();
		}

		PackTopMenu.Create(ui.transform, uiCamera, this, PackTopMenu.Layout.Gacha);

		PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x,
			PackTopMenu.instance.transform.localPosition.y, PackTopMenuZOrder);

		PackMoney.Create(ui.transform, uiCamera, this, GameGlobal.me, PackMoney.Layout.Gacha);
		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, PackMoneyZOrder);
		PackMoney.instance.SetLayout(PackMoney.Layout.Gacha, PackMoneyZOrder);

		if (curtainForUICamera != null)
		{
			Destroy(curtainForUICamera.gameObject);
			curtainForUICamera = null;
		}


		UpdateTopMenuTitle();
	}

	/// <summary>
	/// Mirrors CloseMyBag for the store. The packs are recreated rather than given a new layout.
	/// </summary>
	private void CloseStore()
	{
		GameGlobal.PNF_EnableGacha(true);
		GameGlobal.PNF_EnableEnhance(true);

		if (PackStoreFull.IsExist())
		{
			PackStoreFull.Destroy();
		}

		if (PackTopMenu.IsExist())
		{
			PackTopMenu.Destroy();
		}
		if (PackMoney.IsExist())
		{
			PackMoney.Destroy();
		}

		PackTopMenu.Create(ui.transform, uiCamera, this, PackTopMenu.Layout.Gacha);

		PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x,
			PackTopMenu.instance.transform.localPosition.y, PackTopMenuZOrder);

		PackMoney.Create(ui.transform, uiCamera, this, GameGlobal.me, PackMoney.Layout.Gacha);
		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, PackMoneyZOrder);
		PackMoney.instance.SetLayout(PackMoney.Layout.Gacha, PackMoneyZOrder);

		if (curtainForUICamera != null)
		{
			Destroy(curtainForUICamera.gameObject);
			curtainForUICamera = null;
		}

		UpdateTopMenuTitle();
	}
    
	public void TransitMyBag()
	{
		StartCoroutine(TransitMyBag_Coroutine());
	}

	/// <summary>
	/// yield return null resumes on the next frame, so the loading popup and disabled notices take
	/// effect before the packs are rebuilt. An open store is removed first, so only one full pack
	/// is open at a time.
	/// </summary>
	IEnumerator TransitMyBag_Coroutine()
	{
		ShowPopupLoading(true);
		GameGlobal.PNF_EnableGacha(false);
		GameGlobal.PNF_EnableEnhance(false);

		yield return null;

		if (PackStoreFull.IsExist())
		{
			PackStoreFull.Destroy();
		}

		SoundManager.GetInstance().Play("fish_button", false, false, false);

		if (PackTopMenu.IsExist())
		{
			PackTopMenu.Destroy();
		}
		if (PackMoney.IsExist())
		{
			PackMoney.Destroy();
		}

		PackTopMenu.Create(ui.transform, uiCamera7, this, PackTopMenu.Layout.MyBag);

		PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x,
			PackTopMenu.instance.transform.localPosition.y, PackTopMenuZOrder);

		PackMoney.Create(ui.transform, uiCamera7, this, GameGlobal.me, PackMoney.Layout.Gacha);
		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, PackMoneyZOrder);
		PackMoney.instance.SetLayout(PackMoney.Layout.Gacha, PackMoneyZOrder);

		PackMyBagFull.Create(ui.transform, uiCamera7, this, GameGlobal.me, true, null);

		if (curtainForUICamera != null)
		{
			Destroy(curtainForUICamera.gameObject);
			curtainForUICamera = null;
		}

		// A fresh curtain at alpha 0 is placed on uiCamera while the bag is open. CloseMyBag and
		// CloseStore destroy it.
		curtainForUICamera = Curtain.Create(uiCamera, this.transform.position.z + 10);
		curtainForUICamera.transform.parent = this.transform;
		curtainForUICamera.SetAlpha(0);
		ShowPopupLoading(false);
	}
	private void TransitStore()
	{
		StartCoroutine(TransitStore_Coroutine());
	}

	/// <summary>
	/// Unlike the bag, the existing top menu and money packs are kept and only re-laid out, so
	/// PackTopMenu.instance and PackMoney.instance must exist here.
	/// </summary>
	IEnumerator TransitStore_Coroutine()
	{
		ShowPopupLoading(true);
		GameGlobal.PNF_EnableGacha(false);
		GameGlobal.PNF_EnableEnhance(false);

		yield return null;

		if (PackMyBagFull.IsExist())
		{
			PackMyBagFull.Destroy();
		}

		SoundManager.GetInstance().Play("fish_button", false, false, false);

		PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Store);

		PackStoreFull.Create(ui.transform, uiCamera7, this, GameGlobal.me, true, null);

		PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x,
			PackTopMenu.instance.transform.localPosition.y, PackTopMenuZOrder);

		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, 
			PackMoney.instance.transform.localPosition.y, PackMoneyZOrder);

		if (curtainForUICamera != null)
		{
			Destroy(curtainForUICamera.gameObject);
			curtainForUICamera = null;
		}

		curtainForUICamera = Curtain.Create(uiCamera, this.transform.position.z + 10);
		curtainForUICamera.transform.parent = this.transform;
		curtainForUICamera.SetAlpha(0);

		ShowPopupLoading(false);
	}

	/// <summary>
	/// On success, coupon and parts data are stored. Pending draw results open the result popup,
	/// and otherwise the list is refreshed if it is shown. On any failure the request is sent again
	/// at once behind the loading popup, with no retry limit. This handler returns true, while the
	/// other network handlers here return false.
	/// </summary>
	public override bool OnNetEnterGacha(CYLERIX_FISHING_EnterGachaToC msg)
	{
		ShowPopupLoading(false);

		if(msg.nResult == 0)
		{
			Gacha.SetCouponItemId(msg.mapCouponItemId);
			Gacha.SetPartsGachaInfo(msg.mapPartsGachaInfo);
			if (msg.mapGachaItem.Count > 0)
			{
				PopupGachaResult p = PopupGachaResult.GetInstance();
				p.ShowModal(transform, PopupGachaResultZOrder, this, uiCamera, ui);
				p.SetItems(msg.mapGachaItem);
			}
			else if (view == GachaView.List)
			{
				gachaList.Refresh();
			}
		}
		else
		{
			ShowPopupLoading(true);
			NetFish.instance.Send_EnterGacha();
		}

		return true;
	}

	/// <summary>
	/// Does nothing while the top menu is absent. The Play title depends on gachaType, checking
	/// premium before parts, and any other type shows the list title.
	/// </summary>
	void UpdateTopMenuTitle()
	{
		if (!PackTopMenu.IsExist())
			return;

		switch (view)
		{
			case GachaView.List:
				PackTopMenu.instance.SetTextTitle("Lucky Draw");
				break;
			case GachaView.Play:
				if (Gacha.IsGachaTypePremium(gachaType))
					PackTopMenu.instance.SetTextTitle("Premium Draw");
				else if (Gacha.IsGachaTypeParts(gachaType))
					PackTopMenu.instance.SetTextTitle("Draw Parts");
				else
					PackTopMenu.instance.SetTextTitle("Lucky Draw");
				break;
		}
	}
}
