/*
 * Lists the fish marked for sale as a paged scroll list, ten per page, and handles buying one.
 * InitListRareFishTypeMast collects the sale list from FishData when connected. InitListCoroutine
 * rebuilds a page with a leading Prev or blank item and a trailing Next or blank item, creating
 * one fish item per frame while a loading popup is shown. Selecting a fish checks aquarium
 * capacity and cash before opening a purchase popup, whose OK button sends the buy request through
 * NetFish. Selecting Prev or Next restarts the coroutine with the page start moved by
 * countPerPage.
 */
using UnityEngine;
using System.Collections;
using soltalix.protocol.fish;
using System.Collections.Generic;


public class RareFishMarket : MonoBehaviourEx {

    public UIScrollListEx rareFishList;

    public GameObject rareFishListItemPrefab;
    public GameObject rareFishListItemBlankPrefab;
    public GameObject rareFishListItemPrevPrefab;
    public GameObject rareFishListItemNextPrefab;

    private List<_FISH_TYPE_MAST> listRareFishTypeMast = new List<_FISH_TYPE_MAST>();
    private bool m_started = false;

	private int countPerPage = 10;
    private int fromIndex = 0;

    public SpriteText textDebug;


    public bool IsShow
    {
        get { return gameObject.active; }
    }
	void Start ()
    {
        if(m_started)
            return;

        InitListRareFishTypeMast();
    }

    private void InitListRareFishTypeMast()
    {
        // Cleared first so repeated calls don't duplicate entries; the list stays empty when
        // debugging or disconnected.
        listRareFishTypeMast.Clear();
		
		if (!Global.Debugging && NetFish.instance.IsConnected()) 
        {
            // Debug라벨.
            textDebug.Hide(true);

            // 판매어 리스트 설정.
			foreach(_FISH_TYPE_MAST mast in FishData.m_fishTypeMasterDic.Values)
			{
                // 판매어 타입?
				if(mast.bSaleType)
				{
                    // 판매어 리스트에 추가.
					listRareFishTypeMast.Add(mast);
				}
			}
		}
    }

    public void Show(bool show)
    {
        gameObject.SetActiveRecursively(show);

        if (show)
        {
            // Showing always starts again from the first page.
            StartCoroutine(InitListCoroutine(0));
        }
        else
        {
            rareFishList.ClearList(true);
        }
    }

    IEnumerator InitListCoroutine(int _fromIndex)
    {
        if(m_started == false)
        {
            Start();
        }
		
		AquariumScene.Instance.ShowPopupLoading(true);
		
		rareFishList.ClearList(true);
		// One frame passes after clearing before new items are created.
		yield return null;
		
        fromIndex = _fromIndex;
        int toIndex = 0;

		// The leading item depends on the requested index before clamping. With 25 fish, Prev from
		// page 0 requests -10, gets a blank item and is clamped to 0.
		if(fromIndex > 0)
		{
			rareFishList.CreateItem(rareFishListItemPrevPrefab);
		}
		else
		{
			rareFishList.CreateItem(rareFishListItemBlankPrefab);
		}
		
		if(!Global.Debugging && NetFish.instance.IsConnected())
		{
			if(fromIndex < 0)
			{
				fromIndex = 0;
			}
			else if(fromIndex >= listRareFishTypeMast.Count)
			{
				fromIndex = 0;
			}

			// With 25 fish and fromIndex 20, toIndex is min(25, 30) = 25, so five items are
			// created.
			toIndex = Mathf.Min(listRareFishTypeMast.Count, fromIndex + countPerPage);
			_FISH_TYPE_MAST ftm = null;
			
			for(int i=fromIndex ; i<toIndex ; ++i)
			{
				ftm = listRareFishTypeMast[i];
				
				RareFishListItem item = rareFishList.CreateItem(rareFishListItemPrefab) as RareFishListItem;
                if (item != null)
                {
                    // Init is called while the item is active, and an item that was inactive is
                    // set back to inactive afterwards.
                    bool backupActive = item.gameObject.active;

                    if (backupActive == false)
                    {
                        item.gameObject.SetActiveRecursively(true);
                    }

				    item.Init(ftm.nFishType);

                    if (backupActive == false)
                    {
                        item.gameObject.SetActiveRecursively(false);
                    }
                }

                // Yielding here spreads item creation over frames, one fish per frame.
                yield return null;
			}

            // Next appears only when fish remain past this page; from 20 with 25 fish, 30 >= 25
            // gives a blank item.
            if (fromIndex + countPerPage >= listRareFishTypeMast.Count)
            {
                rareFishList.CreateItem(rareFishListItemBlankPrefab); 
            }
            else
            {
                rareFishList.CreateItem(rareFishListItemNextPrefab);
            }
		}
		
		// When disconnected, only the leading item is created before the loading popup is hidden.
		AquariumScene.Instance.ShowPopupLoading(false);
    }
	
    public void OnSelect()
    {
        if (rareFishList.SelectedItem == null)
        {
            return;
        }
        
		// Exact type comparison, so the three item kinds are told apart without matching derived
		// types.
		System.Type selectedItemType = rareFishList.SelectedItem.GetType();
		
		if(selectedItemType == typeof(RareFishListItem))
		{
			RareFishListItem item = rareFishList.SelectedItem as RareFishListItem;

            if (item == null)
            {
                return;
            }

			int selectedFishType = item.fishType;

			string popupMessage = string.Empty;
			
			if(!Global.Debugging && NetFish.instance.IsConnected())
			{
                // A full aquarium gets a message popup. Otherwise, cash below nSalePrice opens the
                // cash popup, and only a sufficient balance opens the purchase confirmation.
                if (GameGlobal.me.IsAquariumFull(AquariumScene.Instance.currentAquariumSeq))
                {
                    PopupAquariumOK.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset,
                           this, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui, "You cannot buy fish for this aquarium because it is full.\n" +
                           "Try your purchase again\n" +
                           "in an aquarium with an available slot.");
                }
                else
                {
                    _FISH_TYPE_MAST ftm = FishData.GetTypeMaster(selectedFishType);
				
				    if(ftm!=null)
				    {
					    if(GameGlobal.me.MoneyGetCash() < ftm.nSalePrice)
						{
						    SceneUtility.ShowPopupCash();
					    }
					    else
					    {
                            popupMessage = string.Format("Buy {0}?", ftm.strFishName);

                            PopupAquariumBuyFish.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset,
                                this, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui, popupMessage, selectedFishType, 
                                AquariumScene.Instance.CurrentAquarium.llItemSeq);                           
					    }
				    }
                }				
			}
		}
		else if(selectedItemType == typeof(RareFishListItemPrev))
		{
            StartCoroutine(InitListCoroutine(fromIndex - countPerPage));
		}
		else if(selectedItemType == typeof(RareFishListItemNext))
		{
            StartCoroutine(InitListCoroutine(fromIndex + countPerPage));
		}
    }

    /// <summary>
    /// Returns 0 when nothing is selected or the selection is not a fish item.
    /// </summary>
    public int GetSelectedFishType()
    {
        RareFishListItem item = rareFishList.SelectedItem as RareFishListItem;
        if (item == null)
        {
            return 0;
        }

        return item.fishType;
    }

	public override void OnInputEx(GameObject go) {

        // Only buttons whose names start with "PABF " are routed to the purchase popup handler.
        if (go.name.StartsWith("PABF "))
        {
            OnInputEx_PopupAquariumBuyFish(go);
        }
	}

    public void OnInputEx_PopupAquariumBuyFish(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            // The fish type and aquarium sequence come from the values stored in the popup. When
            // disconnected, the popup stays open, and the button sound plays either way.
            if (!Global.Debugging &&  NetFish.instance.IsConnected())
            {
                SoundManager.GetInstance().Play("fish_money", false, false, false);
                NetFish.instance.Send_BuyAquariumFish(PopupAquariumBuyFish.GetInstance().fishType,
                   PopupAquariumBuyFish.GetInstance().aquariumItemSeq);
                PopupAquariumBuyFish.DelInstance();
                AquariumScene.Instance.ShowPopupLoading(true);
            }

            SoundManager.GetInstance().Play("fish_button", false, false, false);
        }
        else if (go.name.EndsWith("Cancel"))
        {
            PopupAquariumBuyFish.DelInstance();
            SoundManager.GetInstance().Play("fish_button", false, false, false);
        }
    }
}
