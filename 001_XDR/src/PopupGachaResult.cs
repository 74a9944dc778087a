/*
 * Lists gacha results two per row and lets the player accept or sell the selected ones through
 * NetFish. SetItems fills the scroll list and chooses which buttons show. UpdateSelected rebuilds
 * mapSelected from the rows and toggles Select All and Deselect All. Accept, or a confirmed Sell,
 * sends the selected keys to the server. OnNetGetGachaItem handles the reply: it shows a short
 * auto-closing message, refills the list with the items the server returns, and warns when the bag
 * is full.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupGachaResult : Popup
{
	public UIScrollListEx listGachaResult;
	public GameObject listItemPrefab;
	
	public PackedSprite imageCongratulation;
	public UIButtonScaleEx buttonGet;
	public UIButtonScaleEx buttonSell;
	public UIButtonScaleEx buttonCheckAll;
	public UIButtonScaleEx buttonUncheckAll;
	public UIButtonScaleEx buttonOK;
	public UIButtonScaleEx buttonMiniPopup;
	
	[HideInInspector]
	public Dictionary<int, _FISHING_GACHA_ITEM> mapSelected = new Dictionary<int, _FISHING_GACHA_ITEM>();
	
	protected static PopupGachaResult m_instance = null;

	public static PopupGachaResult GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupGachaResult>("Prefab/Popup/Popup Gacha Result");
		}
		
		return m_instance;
	}
	public static void DelInstance()
	{
		if(null != m_instance)
		{
			// Stops the mini popup's auto-close timer before the object is destroyed.
			m_instance.StopAllCoroutines();
			m_instance.Destroy();
			m_instance = null;
		}
	}
	public static bool IsExist()
	{
		return m_instance != null;
	}
	
	#region MonoBehaviour overrides

	public override void Start()
	{
		base.Start();
		
		// Registration lets NetFish deliver replies such as OnNetGetGachaItem; OnDestroy removes
		// it again.
		NetFish.instance.HandlerAdd(this);
	}
	
	public override void OnDestroy()
	{
		NetFish.instance.HandlerRemove(this);
		
		base.OnDestroy();
	}
	
	#endregion	

	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui)
	{
		base.ShowModal(ui, cam);
		
		p_recv = recv;
		
		transform.parent = parent;
		// The z offset is local to the parent, so it is applied only when a parent was given.
		if(null != transform.parent)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		
		// The curtain sits 10 units further along z than the popup and is parented to it, so it
		// goes away with the popup.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10);
		curtain.transform.parent = transform;
		
		buttonGet.spriteText.Text = "Accept";
		buttonSell.spriteText.Text = "Sell";
		buttonCheckAll.spriteText.Text = "Select All";
		buttonUncheckAll.spriteText.Text = "Deselect All";
		
		buttonCheckAll.Hide(false);
		buttonUncheckAll.Hide(true);
		
		buttonOK.spriteText.Text = "OK";
		buttonOK.Hide(true);
		
		// The mini popup stays hidden until a server reply shows it.
		HideMiniPopup();
	}
	
	public void SetItems(Dictionary<int, _FISHING_GACHA_ITEM> mapGachaItem)
	{
		listGachaResult.ClearList(true);
		
		GachaResultItemRow row = null;
		
		int cnt = 0;
		bool active = false;
		// Items fill rows in pairs. An even count creates a new row and fills slot 0; an odd count
		// fetches row cnt / 2 and fills slot 1. With five items, rows 0 and 1 get both slots and
		// row 2 only slot 0.
		foreach(KeyValuePair<int, _FISHING_GACHA_ITEM> kv in mapGachaItem)
		{
			if(cnt % 2 == 0)
			{
				row = (GachaResultItemRow)listGachaResult.CreateItem(listItemPrefab);
				if(null != row)
				{
					active = row.gameObject.active;
					// An inactive row is switched on for SetItem and switched back off afterwards,
					// so its visibility is kept.
					if(!active) row.gameObject.SetActiveRecursively(true);
					
					row.SetItem(0, kv.Key, kv.Value);
					
					if(!active) row.gameObject.SetActiveRecursively(false);
				}
			}
			else
			{
				row = (GachaResultItemRow)listGachaResult.GetItem(cnt / 2);
				if(null != row)
				{
					active = row.gameObject.active;
					if(!active) row.gameObject.SetActiveRecursively(true);
					
					row.SetItem(1, kv.Key, kv.Value);
					
					if(!active) row.gameObject.SetActiveRecursively(false);
				}
			}
			
			cnt++;
		}
		
		listGachaResult.RepositionItems();
		
		// With nothing selectable, only OK is offered; otherwise Accept, Sell and Select All show,
		// and Deselect All and OK hide.
		int sellable_cnt = GetSelectableCount();
		if(sellable_cnt == 0)
		{
			buttonGet.Hide(true);
			buttonSell.Hide(true);
			buttonCheckAll.Hide(true);
			buttonUncheckAll.Hide(true);	
			
			buttonOK.Hide(false);
		}
		else
		{
			buttonGet.Hide(false);
			buttonSell.Hide(false);
			buttonCheckAll.Hide(false);
			buttonUncheckAll.Hide(true);
			
			buttonOK.Hide(true);
		}
	}
	
	/// <summary>
	/// Counts the items in all rows whose IsSelectable is set, skipping missing rows and empty
	/// slots.
	/// </summary>
	int GetSelectableCount()
	{
		GachaResultItemRow row = null;
		IGachaResultItem item = null;
		int sellable_cnt = 0;
		
		for(int i = 0; i < listGachaResult.Count; i++)
		{
			row = (GachaResultItemRow)listGachaResult.GetItem(i);
			if(null == row) continue;
			
			for(int j = 0; j < row.Length; j++)
			{
				item = row.GetItem(j);
				if(null == item) continue;
				if(false == item.IsSelectable) continue;
				
				sellable_cnt++;
			}
		}
		
		return sellable_cnt;
	}
	
	/// <summary>
	/// Rebuilds mapSelected from scratch and returns its size. Selected items with a negative Key
	/// are not collected.
	/// </summary>
	int UpdateSelected()
	{
		mapSelected.Clear();
		
		GachaResultItemRow row = null;
		IGachaResultItem item = null;
		int selectable = 0;
		
		for(int i = 0; i < listGachaResult.Count; i++)
		{
			row = (GachaResultItemRow)listGachaResult.GetItem(i);
			if(null == row) continue;
			
			for(int j = 0; j < row.Length; j++)
			{
				item = row.GetItem(j);
				if(null == item) continue;
				
				if(item.IsSelected && item.Key >= 0)
				{
					// Add needs each key to appear only once across all rows.
					mapSelected.Add(item.Key, item.Item);
				}
				
				if(item.IsSelectable)
				{
					selectable++;
				}
			}
		}
		
		// If more items are selected than are selectable, neither branch runs and both buttons
		// keep their state.
		if(mapSelected.Count < selectable)
		{
			buttonCheckAll.Hide(false);
			buttonUncheckAll.Hide(true);
		}
		else if(mapSelected.Count == selectable)
		{
			buttonCheckAll.Hide(true);
			buttonUncheckAll.Hide(false);
		}
		
		return mapSelected.Count;
	}
	
	public void OnButtonGet()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		UpdateSelected();
		
		int cnt = mapSelected.Count;
		if(cnt == 0)
		{
			ShowPopupOK("Please select item.");
			return;
		}
		
		// The loading popup stays until OnNetGetGachaItem removes it.
		ShowPopupLoading(true);
		
		List<int> listIndex = new List<int>(mapSelected.Keys);
		// false marks a receive request; the sell confirmation passes true with the same key list,
		// and the reply's bSell picks the message.
		NetFish.instance.Send_GetGachaItem(false, listIndex);
	}
	
	long GetSelectedTotalPrice()
	{
		long price = 0;
		foreach(_FISHING_GACHA_ITEM item in mapSelected.Values)
		{
			// Sums refunds in a long; for example, items refunding 100, 250 and 50 give 400.
			price += item.nRefundMoney;
		}
		
		return price;
	}
	
	public void OnButtonSell()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		UpdateSelected();
		
		int cnt = mapSelected.Count;
		if(cnt == 0)
		{
			ShowPopupOK("Please select item.");
			return;
		}
		
		long price = GetSelectedTotalPrice();
		
		PopupBasicS.GetInstance().ShowGlobal(this, PopupBasicS.Layout.Two, false, false);
		// {1:N0} adds the current culture's digit grouping, so 12500 can show as 12,500; the
		// bracket tags colour the text.
		PopupBasicS.GetInstance().SetText(string.Format("[#4e4e4eff]Sell {0:D} items for\n[#d1b44cff]{1:N0} gold[#4e4e4eff]?", cnt, price), "");
		PopupBasicS.GetInstance().SetButton("OK", "Cancel");
		// These suffixes on the button names let OnInputEx_PopupBasicS tell this dialog's OK and
		// Cancel apart.
		PopupBasicS.GetInstance().AppendButtonName("_OK_SellItem", "_Cancel_SellItem");
	}
	
	public void OnButtonCheckAll()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		bool active = false;
		GachaResultItemRow row = null;
		IGachaResultItem item = null;
		for(int i = 0; i < listGachaResult.Count; i++)
		{
			row = (GachaResultItemRow)listGachaResult.GetItem(i);
			if(null == row) continue;
			
			for(int j = 0; j < row.Length; j++)
			{
				// Each row is switched on around the update and restored afterwards, as in
				// SetItems.
				active = row.gameObject.active;
				if(!active) row.gameObject.SetActiveRecursively(true);
						
				item = row.GetItem(j);
				if(null != item)
				{
					if(item.IsSelectable)
					{
						item.SelectItem(true);
					}
				}
				
				if(!active) row.gameObject.SetActiveRecursively(false);
			}
		}
		
		// The buttons are set directly without calling UpdateSelected, so mapSelected keeps the
		// old selection until the next UpdateSelected.
		buttonCheckAll.Hide(true);
		buttonUncheckAll.Hide(false);
	}
	
	public void OnButtonUncheckAll()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		bool active = false;
		GachaResultItemRow row = null;
		IGachaResultItem item = null;
		for(int i = 0; i < listGachaResult.Count; i++)
		{
			row = (GachaResultItemRow)listGachaResult.GetItem(i);
			if(null == row) continue;
			
			for(int j = 0; j < row.Length; j++)
			{
				active = row.gameObject.active;
				if(!active) row.gameObject.SetActiveRecursively(true);
						
				item = row.GetItem(j);
				if(null != item)
				{
					if(item.IsSelectable)
					{
						item.SelectItem(false);
					}
				}
				
				if(!active) row.gameObject.SetActiveRecursively(false);
			}
		}
		
		buttonCheckAll.Hide(false);
		buttonUncheckAll.Hide(true);
	}
	
	public override bool OnNetGetGachaItem(CYLERIX_FISHING_GetGachaItemToC msg)
	{
		ShowPopupLoading(false);
		
		// nResult 0 is handled as success and 100 as a full bag; any other value only removes the
		// loading popup.
		if(msg.nResult == 0)
		{
			if(msg.bSell)
				ShowMiniPopup("Sold item.");
			else
				ShowMiniPopup("Received item..");
			
			// Clears all selection marks before the list is refilled from the server's remaining
			// items.
			OnButtonUncheckAll();
			
			if(msg.mapGachaItem.Count > 0)
			{
				SetItems(msg.mapGachaItem);
			}
			else
			{
				// An empty reply leaves an empty list, so dismissing the mini popup then closes
				// this popup.
				listGachaResult.ClearList(true);
			}

			//인벤토리에 공간이 없을때
			if(!msg.bAllRecv)
			{
				PopupBasicS.GetInstance().ShowGlobal(this, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("Cannot claim item.", "Your bag is full.\nMake some space and try again.");
				PopupBasicS.GetInstance().AppendOKButtonName("_OK_MyBagFull");
			}	
		}
		else if(msg.nResult == 100)
		{
			//인벤토리에 공간이 없을때
			PopupBasicS.GetInstance().ShowGlobal(this, PopupBasicS.Layout.OK, true, false);
			PopupBasicS.GetInstance().SetText("Cannot claim item.", "Your bag is full.\nMake some space and try again.");
			PopupBasicS.GetInstance().AppendOKButtonName("_OK_MyBagFull");
		}
		
		return true;
	}
	
	void ShowMiniPopup(string message)
	{
		buttonMiniPopup.Hide(false);
		buttonMiniPopup.spriteText.Text = message;
		
		// The mini popup dismisses itself after 1.2 seconds unless the player taps it first.
		StartCoroutine(AutoCloseCoroutine());
	}
	
	void HideMiniPopup()
	{
		buttonMiniPopup.Hide(true);
	}
	
	public	void OnButtonMiniPopup()
	{
		// Stops the timer so the tap and the timer do not both dismiss the mini popup.
		StopAllCoroutines();
		HideMiniPopup();
		
		// With no results left, the OK button is passed to the receiver as if OK were pressed, and
		// the popup closes.
		if(listGachaResult.Count == 0)
		{
			if(null != p_recv) p_recv.OnInputEx(buttonOK.gameObject);
			
			DelInstance();
		}
	}
	
	IEnumerator AutoCloseCoroutine()
	{
		yield return new WaitForSeconds(1.2f);
		OnButtonMiniPopup();
	}
	
	public void ShowPopupLoading(bool show)
	{
		if(show)
		{
			if(!PopupLoading.IsExist())
				PopupLoading.Create(GetCamera(), 50);
		}
		else
		{
			if(PopupLoading.IsExist())
				PopupLoading.DelInstance();
		}
	}
	
	#region Popup overrides
	public override void OnInputEx(GameObject go)
	{
		// Only presses from PopupBasicS dialogs are handled here; the base handler is not called.
		if(go.name.StartsWith("PopupBasicS"))
		{
			OnInputEx_PopupBasicS(go);
		}
	}
	#endregion
	
    public  void OnInputEx_PopupBasicS(GameObject go)
    {
        // The plain OK test does not catch the suffixed names, because they end in SellItem or
        // MyBagFull.
        if( go.name.EndsWith("OK") )
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            if( PopupBasicS.IsExist() ) PopupBasicS.DelInstance();
        }
		else if(go.name.EndsWith("_OK_SellItem"))
		{
			SoundManager.GetInstance().Play("fish_money", false, false, false);
			if(PopupBasicS.IsExist()) PopupBasicS.DelInstance();
			
			List<int> listIndex = new List<int>(mapSelected.Keys);
			// Sends the keys collected when Sell was pressed, with true marking a sale.
			NetFish.instance.Send_GetGachaItem(true, listIndex);
			
			ShowPopupLoading(true);
		}
		else if(go.name.EndsWith("_Cancel_SellItem"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			if(PopupBasicS.IsExist()) PopupBasicS.DelInstance();
		}
		else if(go.name.EndsWith("_OK_MyBagFull"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			if(PopupBasicS.IsExist()) PopupBasicS.DelInstance();
			
			//보유장비창으로넘어감
			if(GachaScene.IsExist()) GachaScene.Instance.TransitMyBag();
		}
    }
    
    public void ShowPopupOK(string message)
    {
        PopupBasicS.GetInstance().ShowGlobal(this, PopupBasicS.Layout.OK, false, false);
        PopupBasicS.GetInstance().SetText("", message);
        PopupBasicS.GetInstance().SetFontSize(32, 32);
    }
    
    public void OnSelect()
    {
		// Refreshes mapSelected and the select buttons from the current row states.
		UpdateSelected();
    }
    
    public void OnButtonMyBag()
    {
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
        //보유장비창으로넘어감
		if(GachaScene.IsExist()) GachaScene.Instance.TransitMyBag();
    }
	
	public void OnButtonOK()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		
		// The OK button is passed to the receiver before this popup is destroyed.
		if(null != p_recv) p_recv.OnInputEx(buttonOK.gameObject);
		
		DelInstance();
	}
}
