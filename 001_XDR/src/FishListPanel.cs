/*
 * Drives a fish list panel that slides up from its resting place by the height of its scroll list.
 * It lists the fish in the current aquarium, numbered empty slots, and an optional slot-extend
 * entry. Open and close buttons start iTween moves, and the tween's completion callbacks swap
 * which button is visible. Opening hides the production panel and the scene's UI buttons and turns
 * off aquarium touch gestures, and closing restores them except in buddy mode. Building the list
 * refills it from AquariumScene.Instance.CurrentAquarium only when debugging is off and NetFish is
 * connected. A first-use tooltip is shown once per device, tracked through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class FishListPanel : MonoBehaviour 
{
	private const string ButtonSlotExtend = @"Button SlotExtend";
	
	public UIButtonScaleEx		buttonOn;
	public UIButtonScaleEx		buttonOff;

	public UIScrollListEx		listFish;
	
	public SpriteText m_name;
	
	public GameObject			listFishItemPrefab;
	public GameObject			listFishItemEmptyPrefab;
	public GameObject			listFishItemSlotExtendPrefab;
	
	public FishPanel			fishPanel;
	public ProductionPanel		productionPanel;
	public FishSetPanel			fishSetPanel;
	
	public PackedSprite			toolTip;
	public SpriteText			toolTipText;
	private int					toolTipCount;

	private Vector3				posOff = Vector3.zero;
	private Vector3				posOn = Vector3.zero;

	public 	float				moveTime = 0.5f;
	
	void Awake()
	{
		InitText();
	}
	
	void InitText()
	{	
		// Shows a placeholder caption until OnUpdateAquariumFish writes the real name and fish
		// count.
		m_name.Text = string.Format(@"[#b2d4e2ff]{0}  [#ffffffff]{1:D}/{2:D}", "Aquarium", 0, GameConst.MaxAquariumSizeForDebug);
	}

	void Start()
	{
		float viewableAreaY = listFish.viewableArea.y;

		// The position in the scene is the closed position, and the open position is raised by the
		// list's viewable height. For example, y = -200 with a height of 150 opens at y = -50.
		posOff = gameObject.transform.localPosition;
		posOn = new Vector3(posOff.x, posOff.y + viewableAreaY, posOff.z);

		listFish.dragThreshold = CUtility.GetDragThreshold();
		
		// start fully hidden
		QuickOff();
		
		// The tooltip appears only while the saved count is 0 and the panel is not in buddy mode.
		toolTipCount = PlayerPrefs.GetInt(@"ToolTip_FishListPanel", 0);
		if (toolTipCount == 0 && !GameGlobal.BuddyModeCheck())
		{
			ShowToolTip(true);
		}
		else
		{
			ShowToolTip(false);
		}
	}
	
	void Update()
	{
	}
	
	bool IsShow()
	{
		return gameObject.active;
	}

	/// <summary>
	/// Showing activates the objects first, so that IsShow is true inside QuickOff and the open
	/// button is shown. Hiding snaps the panel closed before deactivating it.
	/// </summary>
	public void Show(bool show)
	{
		if (show == true)
		{
			gameObject.SetActiveRecursively(true);
			QuickOff();
			
			OnUpdateAquariumFish();
		}
		else
		{
			QuickOff();
			gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Disables the open button so it cannot restart the tween. OnMovedOn shows the close button
	/// when the move ends.
	/// </summary>
	public void OnButtonOn()
	{
		// sound effect
		SoundManager.GetInstance().Play(@"fish_button", false, false);
		
		Hashtable args = new Hashtable();
		args[@"time"] = moveTime;
		args[@"easetype"] = @"easeInOutQuad";
		args[@"position"] = posOn;
		args[@"islocal"] = true;
		args[@"oncomplete"] = @"OnMovedOn";

		// Without an "oncompletetarget", iTween calls OnMovedOn on the tweened object, which is
		// this panel.
		iTween.MoveTo(gameObject, args);
		
		buttonOn.controlIsEnabled = false;
		productionPanel.Show(false);
		productionPanel.Show(false);
		AquariumScene.Instance.ShowButtonUIOnOff(false);
		
		// The first opening stores the tooltip flag, so the tooltip is not shown again on this
		// device.
		if (toolTipCount == 0)
		{
			toolTipCount = 1;	// one toolTip per device
			PlayerPrefs.SetInt(@"ToolTip_FishListPanel", 1);
			PlayerPrefs.Save();
			ShowToolTip(false);
		}
		
		AquariumScene.Instance.EnableTouchGestureForAqua(false);
	}

	public void OnButtonOff()
	{
		// sound effect
		SoundManager.GetInstance().Play(@"fish_button", false, false);
		
		Hashtable args = new Hashtable();
		args[@"time"] = moveTime;
		args[@"easetype"] = @"easeInOutQuad";
		args[@"position"] = posOff;
		args[@"islocal"] = true;
		args[@"oncomplete"] = @"OnMovedOff";

		iTween.MoveTo(gameObject, args);
		
		buttonOff.controlIsEnabled = false;
		DeselectList();
    	
    	// In buddy mode the production panel and the scene buttons stay hidden after the panel
    	// closes.
    	if (GameGlobal.BuddyModeCheck())
    	{
			productionPanel.Show(false);
			AquariumScene.Instance.ShowButtonUIOnOff(false);
    	}
    	else
    	{
			productionPanel.Show(true);
			AquariumScene.Instance.ShowButtonUIOnOff(true);
    	}
    	
		AquariumScene.Instance.EnableTouchGestureForAqua(true);
	}	

	public void OnMovedOff()
	{
		SetButtonOn(true);
		DeselectList();
	}

	public void OnMovedOn()
	{
		SetButtonOn(false);
	}

	/// <summary>
	/// Only one of the two buttons is active at a time, and the visible one is re-enabled.
	/// </summary>
	void SetButtonOn(bool on)
	{
		if (on == true)
		{
			buttonOff.gameObject.SetActiveRecursively(false);
			buttonOn.gameObject.SetActiveRecursively(true);
			buttonOn.controlIsEnabled = true;
		}
		else
		{
			buttonOn.gameObject.SetActiveRecursively(false);
			buttonOff.gameObject.SetActiveRecursively(true);
			buttonOff.controlIsEnabled = true;
		}
	}
	
	/// <summary>
	/// Closes the panel at once without a tween, resets the list scroll, and hides the fish detail
	/// panel.
	/// </summary>
	public void QuickOff()
	{
		transform.localPosition = posOff;
		buttonOff.controlIsEnabled = false;
		DeselectList();
		
		if (listFish != null)
		{
			listFish.ScrollListTo(0);
		}
		
		// The button swap is skipped while the panel is inactive.
		if (IsShow() == true)
		{
			SetButtonOn(true);
		}
		
		fishPanel.Show(false);
	}
	
	void DeselectList()
	{
		if (listFish != null)
		{
			// -1 clears the list selection, and the fish panel is then told to show no fish.
			listFish.SetSelectedItem(-1);
			listFish.RepositionItems();
		}
		
		fishPanel.OnShowFish(false);	// deselect
	}
	
	public void ClearListFish()
	{
		ClearListFish(true);
	}
	
	public void ClearListFish(bool off)
	{
		DeselectList();
		
		if (off)
		{
			QuickOff();
		}
		
		if (listFish != null)
		{
			listFish.ClearList(true);
		}
	}
	
	public void BuildListFish()
	{
		BuildListFish(true);
	}
	
	public void BuildListFish(bool off)	// off: hide the panel
	{
		// The scroll position is saved before the list is cleared and restored after it is
		// rebuilt, so a refresh keeps the user's place.
		float posList = listFish.ScrollPosition;
		
		ClearListFish(off);
		
		if (Global.Debugging == false && NetFish.instance.IsConnected() == true)
		{
			_FISHING_AquariumInfo fai = AquariumScene.Instance.CurrentAquarium;
			if (fai != null)
			{
				// real fishes
				foreach (_FishTankFishInfo fi in fai.lstAquariumFishInfo)
				{
					ListAddFish(fi);
				}

				// empty slots
				for (int seq = listFish.Count; seq < fai.nAquariumSize; ++seq)
				{
					ListAddFishEmpty(seq);
				}
				
				// slot extend
				if (GameGlobal.BuddyModeCheck() == false)
				{
					_FISHING_ITEM_MAST fiMast = ItemData.Get(fai.llAquariumItemId);	// aquarium type item info
					if (fiMast != null && fai.nAquariumSize < fiMast.nAquariumMaxSlotCnt)
					{
						ListAddFishSlotExtend(fiMast.nAddSlot);
					}
				}
			}
		}

		OnUpdateAquariumFish();

		listFish.ScrollPosition = posList;		
	}
	
	void ListAddFish(_FishTankFishInfo fi)
	{
		AquariumFishListItem item = (AquariumFishListItem)listFish.CreateItem(listFishItemPrefab);
		
		// The item is activated for the duration of SetData and then returned to its earlier
		// active state.
		bool activeSelf = item.gameObject.active;
		if (!activeSelf)
		{
			item.gameObject.SetActiveRecursively(true);
		}
		item.SetData(fi);
		
		if (!activeSelf)
		{
			item.gameObject.SetActiveRecursively(false);
		}

		OnUpdateAquariumFish();
	}
	
	void ListAddFishEmpty(int index)
	{
		UIListItemEx item = (UIListItemEx)listFish.CreateItem(listFishItemEmptyPrefab);
		
		bool activeSelf = item.gameObject.active;
		if (!activeSelf)
		{
			item.gameObject.SetActiveRecursively(true);
		}
		
		item.spriteText.Text = (index + 1).ToString();
		
		if (!activeSelf)
		{
			item.gameObject.SetActiveRecursively(false);
		}
	}
	
	void ListAddFishSlotExtend(int slotCountToExtend)
	{
		UIListItemEx item = (UIListItemEx)listFish.CreateItem(listFishItemSlotExtendPrefab);
		
		bool activeSelf = item.gameObject.active;
		if (!activeSelf)
		{
			item.gameObject.SetActiveRecursively(true);
		}
		
		item.spriteText.Text = string.Format("Expand by {0:D} slot(s)", slotCountToExtend);
		
		Transform btn = item.transform.FindChild(ButtonSlotExtend);
		if (btn != null)
		{
			// Routes the extend button's press to OnButtonSlotExtend on this panel by method name.
			UIButtonScaleEx butto = (UIButtonScaleEx)btn.gameObject.GetComponent<UIButtonScaleEx>();
			if (butto != null)
			{
				butto.scriptWithMethodToInvoke = this;
				butto.methodToInvoke = "OnButtonSlotExtend";
			}
		}
		
		if (!activeSelf)
		{
			item.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// A selected fish is removed through the selection and the list is deselected. Any other fish
	/// is found by a linear search on llFishSeq, and only the first match is removed.
	/// </summary>
	void ListRemoveFish(long fishSeq)
	{
		UIListItemEx item = null;
		
		if (fishSeq == GetSelectedFishSequence())
		{
			item = (UIListItemEx)listFish.SelectedItem;
			if (item == null || item.data == null)
			{
				return;
			}

			listFish.RemoveItem(item, true);
			
			DeselectList();
		}
		else
		{
			_FishTankFishInfo fi = null;
			
			// search all items
			for (int i = 0; i < listFish.Count; ++i)
			{
				item = (UIListItemEx)listFish.GetItem(i);
				if (item == null || item.data == null)
				{
					continue;
				}
				fi = (_FishTankFishInfo)item.data;
				
				if (fi != null && fi.llFishSeq == fishSeq)
				{
					listFish.RemoveItem(item, true);
					break;
				}
			}
		}
		
		OnUpdateAquariumFish();
	}
	
	/// <summary>
	/// Opens the fish panel for the selected item. The sound plays only when LoadFish reports
	/// success, and nothing happens while debugging or offline.
	/// </summary>
	public void OnSelectFish()
	{
		UIListItemEx item = (UIListItemEx)listFish.SelectedItem;
		if (item == null)
		{
			return;
		}
		
		if (item.data == null)
		{
			return;
		}
		
		bool played = false;
		
		if (Global.Debugging == false && 
			NetFish.instance.IsConnected() == true)
		{
			_FishTankFishInfo fi = (_FishTankFishInfo)item.data;
			
			fishPanel.Show(true);
			played = fishPanel.LoadFish(fi);
		}
		
		if (played)
		{
			// sound effect
			SoundManager.GetInstance().Play(@"fish_button", false, false);
		}
	}
	
	void OnButtonSlotExtend()
	{
		AquariumScene.Instance.AskToExtendSlot();
		
		// sound effect
		SoundManager.GetInstance().Play(@"fish_button", false, false);
	}

	
	/// <summary>
	/// Returns 0 when nothing is selected, when the item has no data, or when debugging is on or
	/// the connection is down.
	/// </summary>
	public int GetSelectedFishType()
	{
		UIListItemEx item = (UIListItemEx)listFish.SelectedItem;
		if (item == null || item.data == null)
		{
			return 0;
		}
		
		if (Global.Debugging == false && NetFish.instance.IsConnected() == true)
		{
			_FishTankFishInfo fi = (_FishTankFishInfo)item.data;
			if (fi != null)
			{
				return fi.fishInfo.nFishType;
			}
		}
		
		return 0;
	}
	
	public long GetSelectedFishSequence()
	{
		UIListItemEx item = (UIListItemEx)listFish.SelectedItem;
		if (item == null || item.data == null)
		{
			return 0;
		}

		if (Global.Debugging == false && NetFish.instance.IsConnected() == true)
		{
			_FishTankFishInfo fi = (_FishTankFishInfo)item.data;
			if (fi != null)
			{
				_FISH_TYPE_MAST tm = FishData.GetTypeMaster(fi.fishInfo.nFishType);
				return fi.llFishSeq;
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Writes the caption as the aquarium name followed by fish count / slot count. Buddy mode uses
	/// the item's name and otherwise the player's nickname for the aquarium. An empty result falls
	/// back to "Aquarium 0/0".
	/// </summary>
	void OnUpdateAquariumFish()
	{
		m_name.Text = string.Empty;
		
		if (Global.Debugging == false && NetFish.instance.IsConnected() == true)
		{				
			_FISHING_AquariumInfo fai = AquariumScene.Instance.CurrentAquarium;
			if (fai != null)
			{
				if (GameGlobal.BuddyModeCheck())
				{
					_FISHING_ITEM_MAST im = ItemData.Get(fai.llAquariumItemId);
					if (im != null)
						m_name.Text = string.Format(@"[#b2d4e2ff]{0}  [#ffffffff]{1:D}/{2:D}", im.strItemName, fai.lstAquariumFishInfo.Count, fai.nAquariumSize);
				}
				else
				{
					m_name.Text = string.Format(@"[#b2d4e2ff]{0}  [#ffffffff]{1:D}/{2:D}", GameGlobal.me.GetAquariumNickName(fai.llItemSeq), fai.lstAquariumFishInfo.Count, fai.nAquariumSize);
				}
			}
		}
		
		if (m_name.Text.Length == 0)
			m_name.Text = string.Format(@"[#b2d4e2ff]{0}  [#ffffffff]{1:D}/{2:D}", "Aquarium", 0, 0);
	}

	/// <summary>
	/// The tooltip is shown only while the saved count is 0, and it hides itself after 10 seconds.
	/// </summary>
	public void ShowToolTip(bool show)
	{
		if (show && toolTipCount == 0)
		{
			toolTip.gameObject.SetActiveRecursively(true);
			toolTipText.Text =	"View information about your fish and\n increase your number of available slots.";

			StartCoroutine(HideToolTip());
		}
		else
		{
			toolTip.gameObject.SetActiveRecursively(false);
		}
	}
	
	IEnumerator HideToolTip()
	{
		yield return new WaitForSeconds(10);
		
		toolTip.gameObject.SetActiveRecursively(false);
	}
}
