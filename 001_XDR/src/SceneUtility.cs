/*
 * Static helpers shared by the game's scenes. They cover cached default textures, stacked overlay
 * cameras registered with UIManager, button handlers for the item popups, and handlers that apply
 * server replies for buying, wearing, repairing, selling and bag expansion. Most item actions run
 * in two halves: an OnInputEx_* handler checks money or level, shows the loading popup and sends a
 * NetFish request, and the matching reply handler (Buy, Wear, Repair, Sell, Upgrade) updates
 * GameGlobal.me, refreshes whichever Pack panels exist and swaps the popups. Scene loading,
 * per-scene Awake/Start wiring, exception reporting, stat text formatting and a debug keyboard
 * command table round it out.
 */
using XDR;
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// Every member is static. Awake, Start, Update and OnGUI are ordinary static methods, so Unity
/// does not call them on this class; a scene script has to call them itself.
/// </summary>
public class SceneUtility
{
    /// <summary>
    /// Null until GetDefaultIcon first runs; after a successful load the same texture is returned
    /// on every call.
    /// </summary>
    protected static Texture2D m_defaultIcon = null;
    /// <summary>
    /// Null until GetDefaultPhoto first runs, then reused the same way as the default icon.
    /// </summary>
    protected static Texture2D m_defaultPhoto = null;
    
    /// <summary>
    /// Lower end of the x range for global view cameras; after the range is exhausted, x wraps back
    /// to this value.
    /// </summary>
    protected static float m_globalViewPosMin  = 10000f;
    /// <summary>
    /// Upper bound for x. A camera may sit exactly here; the next step past it wraps to the
    /// minimum.
    /// </summary>
    protected static float m_globalViewPosMax  = 50000f;
    /// <summary>
    /// Each created global view camera moves the next one 2000 along x. Starting at 10000, this
    /// gives 21 x positions (10000, 12000, ..., 50000) before wrapping.
    /// </summary>
    protected static float m_globalViewPosStep = 2000f;
    /// <summary>
    /// Position the next global view camera will use. Only x changes; y stays 5000 and z stays 0.
    /// </summary>
    protected static Vector3 m_globalViewPos   = new Vector3(m_globalViewPosMin, 5000f, 0f);
    /// <summary>
    /// Lowest camera depth handed out to global view cameras.
    /// </summary>
    protected static float m_globalViewDepthMin  = 100f;
    /// <summary>
    /// Highest depth handed out. Depths 100 to 200 give 101 slots before wrapping.
    /// </summary>
    protected static float m_globalViewDepthMax  = 200f;
    /// <summary>
    /// Each new global view camera renders one depth step above the previous one.
    /// </summary>
    protected static float m_globalViewDepthStep = 1f;
    /// <summary>
    /// Depth the next global view camera will use. CreateGlobalView advances it and
    /// DestroyGlobalView steps it back.
    /// </summary>
    protected static float m_globalViewDepth     = m_globalViewDepthMin;
    
    /// <summary>
    /// If Texture2D_Load returns null, the field stays null and the load is retried on the next
    /// call.
    /// </summary>
    public static Texture2D GetDefaultIcon()
    {
        if (null == m_defaultIcon)
        {
            m_defaultIcon = CUtility.Texture2D_Load("Icon/Item/no_item");
        }
        return m_defaultIcon;
    }
    
    public static Texture2D GetDefaultPhoto()
    {
        if (null == m_defaultPhoto)
        {
            m_defaultPhoto = CUtility.Texture2D_Load("Icon/Photo/no_picture");
        }
        return m_defaultPhoto;
    }
    
    /// <summary>
    /// Returns the bag-full message for the bag that the item's type check selects. The checks run
    /// in the order fish, consume, general, parts, and the first match wins. An id that matches
    /// none returns an empty string. Buy uses it for result 104 and Wear for result 105.
    /// </summary>
    public static string GetGaBangFullMent(long id)
    {
        string ment = string.Empty;
        if (ItemData.IsTypeFish(id)) {
            ment = "Gear Bag is full.\nPlease empty your bag and try again.";
        }
        else if (ItemData.IsTypeFishConsume(id)) {
            ment = "Consumables Bag is full.\nPlease empty your bag and try again.";
        }
        else if (ItemData.IsTypeGeneral(id)) {
            ment = "General Bag is full.\nPlease empty your bag and try again.";
        }
        else if (ItemData.IsTypeParts(id)) {
            ment = "Parts Bag is full.\nPlease empty your bag and try again.";
        }
        
        return ment;
    }
    
    public static void SetAutoRotate()
    {
        // Landscape orientations are allowed to autorotate; both portrait orientations are
        // switched off.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        
        // All four on-screen keyboard autorotation flags are turned off, so the keyboard does not
        // follow device rotation at all.
        TouchScreenKeyboard.autorotateToPortrait = false;
        TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
        TouchScreenKeyboard.autorotateToLandscapeRight = false;
        TouchScreenKeyboard.autorotateToLandscapeLeft = false;
    }
    
    /*	GlobalViewCamera
     */
    public static GameObject CreateGlobalView(bool block)
    {
        // Builds a depth-only orthographic overlay camera at the current shared position and
        // depth, registers it with UIManager, then advances both counters so the next call gets
        // the next slot. For example, the first call places a camera at x 10000 with depth 100,
        // named "GlobalView Camera 100". The second call uses x 12000 and depth 101.
        GameObject obj   = new GameObject();
        Camera     cam   = obj.AddComponent<Camera>();
        cam.transform.position = m_globalViewPos;
        cam.depth = m_globalViewDepth;
        cam.orthographic = true;
        // The orthographic camera shows 320 world units above and below its centre.
        cam.orthographicSize = 320f;
        // Only the depth buffer is cleared, so whatever lower-depth cameras drew stays visible
        // underneath this camera.
        cam.clearFlags = CameraClearFlags.Depth;
        cam.gameObject.active = true;
        
        // Depth is formatted with no decimals, for example "GlobalView Camera 100".
        cam.name = "GlobalView Camera " + cam.depth.ToString("F0");
        
        // When the scene has no UIManager, the camera's own object hosts a new one. The later
        // calls go through UIManager.instance in either case.
        UIManager uiMgr = Object.FindObjectOfType(typeof(UIManager)) as UIManager;
        if (null == uiMgr)
        {
            uiMgr = obj.AddComponent<UIManager>();
            uiMgr.warnOnNonUiHits = false;
            uiMgr.pointerType = UIManager.POINTER_TYPE.AUTO_TOUCHPAD;
        }
        
        // The " block" suffix is the marker DestroyGlobalView looks for to release the block with
        // BlockCamera(false).
        if (block)
        {
            cam.name += " block";
            UIManager.instance.BlockCamera(true);
        }
        
        UIManager.instance.AddCamera(cam, -1, float.PositiveInfinity, 0);
        
        // Depth wraps to 100 once it passes 200, so the 102nd camera created without any destroys
        // reuses depth 100.
        m_globalViewDepth += m_globalViewDepthStep;
        if (m_globalViewDepthMax < m_globalViewDepth)
        {
            m_globalViewDepth = m_globalViewDepthMin;
        }
        
        // X wraps to 10000 once it passes 50000.
        m_globalViewPos.x += m_globalViewPosStep;
        if (m_globalViewPosMax < m_globalViewPos.x)
        {
            m_globalViewPos.x = m_globalViewPosMin;
        }
        
        return obj;
    }
    
    /*  GlobalViewCamera
     */
    public static void DestroyGlobalView(GameObject go)
    {
        // Removes the camera from UIManager, releases the camera block if the name carries the "
        // block" suffix, and destroys the object. This only happens when the object has a Camera
        // and a UIManager instance exists.
        Camera cam = go.GetComponent<Camera>();
        if (null != cam && null != UIManager.instance)
        {
            UIManager.instance.RemoveCamera(cam);
            if (cam.name.EndsWith(" block"))
            {
                UIManager.instance.BlockCamera(false);
            }
            GameObject.Destroy(go);
        }

        // Both counters step back one slot whether or not a camera was found. So creating two
        // cameras (next depth 102) and destroying one hands depth 101 to the next camera.
        m_globalViewDepth -= m_globalViewDepthStep;
        m_globalViewPos.x -= m_globalViewPosStep;
    }
    
    /// <summary>
    /// Simulates a purchase without the server. It deducts the list price from local money by
    /// payment type, builds a one-item reply and passes it to Buy as if the server had answered.
    /// The discount is not considered here.
    /// </summary>
    public static void _DebugBuy(Transform trans, UIInputEx recv, _FISHING_ITEM_MAST im, bool cash)
    {
        // check payment
        if (ItemData.IsPaymentFree(im)) {
            // nothing to do
        }
        else if (ItemData.IsPaymentGame(im) || (ItemData.IsPaymentGameCash(im) && !cash)) {
            // GameCash items are charged in game money unless cash is true, the same branch rule
            // OnInputEx_PopupItemOKCancel uses.
            GameGlobal.me.MoneyAddGame(-im.llSaleGameMoney);
        }
        else if (ItemData.IsPaymentCash(im) || (ItemData.IsPaymentGameCash(im) && cash)) {
            GameGlobal.me.MoneyAddCash(-im.llSaleCashMoney);
        }
        
        // sndin
        CYLERIX_FISHING_BuyItemResultToC bi = new CYLERIX_FISHING_BuyItemResultToC();
        // The current DateTime.Now.Ticks value is passed as the second argument, so each simulated
        // item gets a different value there.
        _FISHING_ITEM item = ItemData._DebugCreateItem(im.llItemId, System.DateTime.Now.Ticks, ITEM_SLOT.NONE, 100L, 200L);
        bi.lstItemList.AddLast(item);
        // Money is read after the deduction, so Buy's MoneySet keeps the reduced balances.
        bi.llGameMoney = GameGlobal.me.MoneyGetGame();
        bi.llCashMoney = GameGlobal.me.MoneyGetCash();
        Buy(bi, trans, recv);
    }
    
    /// <summary>
    /// Dispatches on the suffix of the pressed button's name. Cancel closes the popup; the Ext Cash
    /// and Ext Gold buttons request a bag slot expansion; OK acts according to the popup's m_type.
    /// Each accepted request shows the loading popup before sending, and the reply handlers
    /// (Upgrade, Wear, Repair, Buy) take over from there.
    /// </summary>
    public static void OnInputEx_PopupItemOKCancel(GameObject go, Transform trans, UIInputEx recv, Camera cam)
    {
        if (go.name.EndsWith("Cancel"))
        {
            // Slot popups were opened over the bag list. The type is read before DelInstance
            // removes the popup, and the bag list is re-enabled.
            if (PopupItemOKCancel.GetInstance().m_type == PopupItemOKCancel.Type.Slot)
            {
                PackMyBag.instance.ListEnable(true);
            }
            PopupItemOKCancel.DelInstance();
            return;
        }
        
        if (go.name.EndsWith("Ext Cash"))
        {
            // When cash is below the expansion price, the cash purchase popup opens and nothing is
            // sent. Otherwise the upgrade request goes out with true for cash, and Upgrade handles
            // the reply.
            if (GameGlobal.me.MoneyGetCash() < PopupItemOKCancel.GetInstance().m_slotCash)
            {
                SoundManager.GetInstance().Play("fish_button", false, false, false);
                SceneUtility.ShowPopupCash();
            }
            else
            {
                SceneUtility.ShowPopupLoading(cam, 50f);
                NetFish.instance.Send_UpgradeItem(PopupItemOKCancel.GetInstance().m_slotType, true);
            }
            return;
        }
        
        if (go.name.EndsWith("Ext Gold"))
        {
            // Same as the cash case but compared against game money, and the request is sent with
            // false.
            if (GameGlobal.me.MoneyGetGame() < PopupItemOKCancel.GetInstance().m_slotGold)
            {
                SoundManager.GetInstance().Play("fish_button", false, false, false);
                SceneUtility.ShowPopupGold();
            }
            else
            {
                SceneUtility.ShowPopupLoading(cam, 50f);
                NetFish.instance.Send_UpgradeItem(PopupItemOKCancel.GetInstance().m_slotType, false);
            }
            return;
        }
        
        if (go.name.EndsWith("OK"))
        {
            // OK on a GwiSok confirmation sends the wear request for the item stored in the popup;
            // Wear handles the reply and closes this popup.
            if (PopupItemOKCancel.GetInstance().m_type == PopupItemOKCancel.Type.GwiSok)
            {
                PopupItemOKCancel.GetInstance();
                GameItem gameItem = PopupItemOKCancel.GetInstance().m_itemGwiSok;
                SceneUtility.ShowPopupLoading(cam, 50f);
                NetFish.instance.Send_WearReq(gameItem);
                return;
            }

            if (PopupItemOKCancel.GetInstance().m_type == PopupItemOKCancel.Type.Repair)
            {
                PopupItemOKCancel.GetInstance();
                GameItem gameItem = PopupItemOKCancel.GetInstance().m_itemRepair;
                
                // The repair is sent only when game money covers llFixGameMoneyPrice. The request
                // carries a one-element list with the item's seq and a count of 1.
                if (GameGlobal.me.MoneyGetGame() < gameItem.m_item.llFixGameMoneyPrice)
                {
                    SoundManager.GetInstance().Play("fish_button", false, false, false);
                    SceneUtility.ShowPopupGold();
                }
                else 
                {
                    SceneUtility.ShowPopupLoading(cam, 50f);
                    LinkedList<long> listSeq = new LinkedList<long>();
                    listSeq.AddLast(gameItem.GetSeq());
                    NetFish.instance.Send_FixItem(listSeq, 1);
                }
                return;
            }

            if (PopupItemOKCancel.GetInstance().m_type == PopupItemOKCancel.Type.Buy)
            {
                // A non-null discount replaces the list price in the money check. The request
                // itself carries only item id, count 1, and 4 for free items or 1 for paid ones.
                _FISHING_LvUpDiscountShopInfo discount = PopupItemOKCancel.GetInstance().m_discount;
                _FISHING_ITEM_MAST im = PopupItemOKCancel.GetInstance().m_itemBuy;
                bool cash = PopupItemOKCancel.GetInstance().m_itemBuyForceCash;

                if (ItemData.IsPaymentFree(im))
                {
                    SoundManager.GetInstance().Play("fish_money", false, false, false);
                    SceneUtility.ShowPopupLoading(cam, 50f);
                    NetFish.instance.Send_BuyItem(im.llItemId, 1, 4);
                    return;
                }

                // GameCash items are paid with game money unless the popup forces cash. For
                // example, with llSaleGameMoney 500, a discount whose llAfterMoneyPrice is 400,
                // and 450 gold, the request is sent. Without the discount, the gold popup opens
                // instead.
                if (ItemData.IsPaymentGame(im) || (ItemData.IsPaymentGameCash(im) && !cash))
                {
                    long goldCost = (discount != null) ? discount.llAfterMoneyPrice : im.llSaleGameMoney;
                    if (GameGlobal.me.MoneyGetGame() < goldCost)
                    {
                        SoundManager.GetInstance().Play("fish_button", false, false, false);
                        SceneUtility.ShowPopupGold();
                    }
                    else
                    {
                        SceneUtility.ShowPopupLoading(cam, 50f);
                        NetFish.instance.Send_BuyItem(im.llItemId, 1, 1);
                    }
                    return;
                }

                // Cash items, and GameCash items when cash is forced, are checked against cash
                // money using llAfterCashPrice when a discount exists.
                if (ItemData.IsPaymentCash(im) || (ItemData.IsPaymentGameCash(im) && cash))
                {
                    long cashCost = (discount != null) ? discount.llAfterCashPrice : im.llSaleCashMoney;
                    if (GameGlobal.me.MoneyGetCash() < cashCost)
                    {
                        SoundManager.GetInstance().Play("fish_button", false, false, false);
                        SceneUtility.ShowPopupCash();
                    } else {
                        SceneUtility.ShowPopupLoading(cam, 50f);
                        NetFish.instance.Send_BuyItem(im.llItemId, 1, 1);
                    }
                    return;
                }
            }
        }
        
    }
    
    /// <summary>
    /// Sell sends the item's seq with m_sellCount from the sell popup; the Sell reply handler later
    /// deletes this popup and the bag popup. Cancel takes no action here.
    /// </summary>
    public static void OnInputEx_PopupItemSell(GameObject go, Transform trans, UIInputEx recv, Camera cam)
    {
        if (go.name.EndsWith("Cancel"))
        {
            // nothing to do
            return;
        }
        
        if (go.name.EndsWith("Sell"))
        {
            PopupItemSell.GetInstance();
            GameItem gameItem = PopupItemSell.GetInstance().m_item;
            SceneUtility.ShowPopupLoading(cam, 50f);
            NetFish.instance.Send_SaleItem(gameItem.GetSeq(), PopupItemSell.GetInstance().m_sellCount);
            return;
        }
    }
    
    /// <summary>
    /// Handles the store item popup: Preview tries the item on, Buy opens the purchase
    /// confirmation, and Cancel closes the popup.
    /// </summary>
    public static void OnInputEx_PopupItemStore(GameObject go, Transform trans, UIInputEx recv, Camera cam)
    {
        if (go.name.EndsWith("Preview"))
        {
            // m_previewAct makes Preview apply the item once per popup; repeated presses do
            // nothing until a new popup resets it.
            if (PopupItemStore.GetInstance().m_previewAct == false)
            {
                _FISHING_ITEM_MAST im = PopupItemStore.GetInstance().m_item;
                if (PackAvatar.IsExist())
                {
                    // Before a cloth item is previewed, any cloth set worn in CLOTH_TOP_SET is
                    // taken off, then ChangeItem applies the previewed item. This is done for the
                    // PackAvatar avatar here and for the in-game player below.
                    if(ItemData.IsCloth(im.llItemId))
                    {
                        GameItem top = GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
                        if(top != null && ItemData.IsClothSet(top.m_item.llItemId))
                        {
                            PackAvatar.instance.m_playerAvatar.TakeOffItem(ITEM_SLOT.CLOTH_TOP_SET, top.m_item.llItemId);
                        }
                    }

                    PackAvatar.instance.m_playerAvatar.ChangeItem(im.llItemId);

                    PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.EquipMode, null);
                }
                
                // The in-game player gets the same preview, but only when GameManager and its
                // player both exist.
                if (GameManager.GetInstance() != null && GameManager.GetInstance().GetPlayer() != null)
                {                    
                    if (ItemData.IsCloth(im.llItemId))
                    {
                        GameItem top = GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
                        if (top != null && ItemData.IsClothSet(top.m_item.llItemId))
                        {
                            GameManager.GetInstance().GetPlayer().TakeOffItem(ITEM_SLOT.CLOTH_TOP_SET, top.m_item.llItemId);
                        }
                    }

                    GameManager.GetInstance().GetPlayer().ChangeItem(im.llItemId);

                    GameManager.GetInstance().GetPlayer().PetActiveAll(PetActivityType.EquipMode, null);
                }
                
                // The slot and spec panels, when present, show the previewed item's values through
                // their preview update methods.
                if (PackSlot.IsExist())
                {
                    PackSlot.instance.UpdateSlotPreview(im);
                }
                if (PackLevel.IsExist())
                {
                    PackLevel.instance.UpdateSpecPreview(im);
                }
                
                PopupItemStore.GetInstance().m_previewAct = true;
            }
            return;
        }
        
        if (go.name.EndsWith("Buy"))
        {
            PopupItemStore instance = PopupItemStore.GetInstance();
            // Opens the OK/Cancel buy confirmation with the store popup's item, m_cash flag and
            // discount. Its OK button is handled by OnInputEx_PopupItemOKCancel.
            PopupItemOKCancel.GetInstance().ShowModalBuy(trans, recv, instance.m_UI, instance.GetCamera(),
                instance.m_item, instance.m_cash, instance.m_discount);
            
            return;
        }
        
        if (go.name.EndsWith("Cancel"))
        {
            // The store list is re-enabled after the popup is deleted, mirroring the cancel path
            // of the bag popup.
            PopupItemStore.DelInstance();
            if (PackStore.IsExist())
            {
                PackStore.instance.ListEnable(true);
            }
            return;
        }
    }
    
    /// <summary>
    /// Routes the bag item popup's buttons by name suffix to wear, take off, sell, repair, gift,
    /// enhance, break and mix actions. Some send a request directly; others open a second popup
    /// over this one.
    /// </summary>
    public static void OnInputEx_PopupItemMyBag(GameObject go, Transform trans, UIInputEx recv, Camera cam)
    {
        if (go.name.EndsWith("Cancel"))
        {
            PopupItemMyBag.DelInstance();
            if (PackMyBag.IsExist())
            {
                PackMyBag.instance.ListEnable(true);
            }
            if (PackStore.IsExist())
            {
                PackStore.instance.ListEnable(true);
            }
            return;
        }
        
        if (go.name.EndsWith("Wear"))
        {
            GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
            // Items above the player's level are refused with a message, and no request is sent.
            if (GameGlobal.me.CheckLevel(gameItem.m_itemMaster) == false)
            {
                string ment = "You haven't reached\nthe required level to equip this item.";
                PopupItemOK.GetInstance().ShowModal(trans, recv, PopupItemMyBag.GetInstance().GetCamera(), PopupItemMyBag.GetInstance().m_UI,
                    "Cannot Equip", ment, false);
            }
            else
            {
                // A cloth set cannot be equipped while both the top-set and bottom slots are
                // filled unless the general bag has at least one free slot. With 0 remaining, the
                // bag-full message is shown instead.
                if (ItemData.IsClothSet(gameItem.m_itemMaster.llItemId) &&
                    GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_TOP_SET) != null &&
                    GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_BOTTOM) != null &&
                    1 > GameGlobal.me.GetRemain_GeneralBag())
                {
                    PopupItemOK.GetInstance().ShowModal(trans, recv, PopupItemMyBag.GetInstance().GetCamera(), PopupItemMyBag.GetInstance().m_UI,
                        "Cannot Equip", "General Bag is full.\nPlease empty your bag and try again.", false);
                }
                else
                {
					// Items for which CanGwiSok is true go through the GwiSok confirmation first;
					// its OK sends the wear request from OnInputEx_PopupItemOKCancel.
					if (gameItem.CanGwiSok())
					{
                    	PopupItemOKCancel.GetInstance().ShowModalGwiSok(trans, recv, PopupItemMyBag.GetInstance().m_UI, PopupItemMyBag.GetInstance().GetCamera(),
                        	gameItem, null);
					}
                    else
                    {
                        SceneUtility.ShowPopupLoading(cam, 50f);
                        NetFish.instance.Send_WearReq(PopupItemMyBag.GetInstance().m_item);
                    }
				}
            }
            return;
        }
        
        // Take off sends the same wear request as Wear. The reply tells the two apart: Wear plays
        // the take-off sound when the result holds one entry with slot 0.
        if (go.name.EndsWith("TakeOff"))
        {
            // send request
            GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
            SceneUtility.ShowPopupLoading(cam, 50f);
            NetFish.instance.Send_WearReq(PopupItemMyBag.GetInstance().m_item);
            return;
        }
        
        if (go.name.EndsWith("Sell"))
        {
            GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
            // Opens the sell popup on top of the bag popup; its Sell button is handled by
            // OnInputEx_PopupItemSell.
            PopupItemSell.GetInstance().ShowModal(trans, recv, PopupItemMyBag.GetInstance().m_UI, PopupItemMyBag.GetInstance().GetCamera(),
                gameItem);

            return;
        }
        
        if (go.name.EndsWith("Repair"))
        {
            GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
            // Opens the repair confirmation with true as the last argument; its OK is handled by
            // the Repair branch of OnInputEx_PopupItemOKCancel.
            PopupItemOKCancel.GetInstance().ShowModalSellRepair(trans, recv, PopupItemMyBag.GetInstance().m_UI, PopupItemMyBag.GetInstance().GetCamera(),
                gameItem, true);
            
            return;
        }
        
        if (go.name.EndsWith("Gift"))
        {
            // The bag popup is deleted first, so the item is read from PackMyBag's selected list
            // entry instead. This path needs PackMyBag to exist.
            PopupItemMyBag.DelInstance();
            GameItem gameItem = (GameItem)PackMyBag.instance.m_list.SelectedItem.Data;
            PopupItemGift.GetInstance().ShowModal(trans, recv, null,gameItem, PackMyBag.instance.m_giftReceiverNick);
            return;
        }
		
		if (go.name.EndsWith("Enhancing"))
		{
			GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
			// Enhancing gets the whole GameItem; the Break and Mix dialogs below get only the
			// item's seq.
			PopupEnhancing.GetInstance().ShowModal(cam, trans, recv, null, gameItem);
			
			return;
		}
		
		if (go.name.EndsWith("Break"))
		{			
			GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
			PopupBreakItemDialog.GetInstance().ShowModal(cam, trans, recv, gameItem.GetSeq());
			
			return;
		}
		
		if (go.name.EndsWith("Mix"))
		{
			GameItem gameItem = PopupItemMyBag.GetInstance().m_item;
			PopupMixItemDialog.GetInstance().ShowModal(cam, trans, recv, gameItem.GetSeq());
			
			return;
		}
    }
    
    /// <summary>
    /// Handles the popup shown after a purchase. OK and Cancel both close it, re-enable the store
    /// list and hide the PSLU panel; Wear equips the bought item.
    /// </summary>
    public static void OnInputEx_PopupItemOKWear(GameObject go, Camera cam)
    {
        if (go.name.EndsWith("Cancel"))
        {
            PopupItemOKWear.DelInstance();
            if (PackStore.IsExist())
            {
                PackStore.instance.ListEnable(true);
            }
            if (GameGlobal.PSLU_IsExist())
            {
                GameGlobal.PSLU_Hide();
            }
            return;
        }
        
        if (go.name.EndsWith("OK"))
        {
            PopupItemOKWear.DelInstance();
            if (PackStore.IsExist())
            {
                PackStore.instance.ListEnable(true);
            }
            if (GameGlobal.PSLU_IsExist())
            {
                GameGlobal.PSLU_Hide();
            }
            return;
        }
        
        if (go.name.EndsWith("Wear"))
        {
            PopupItemOKWear instance = PopupItemOKWear.GetInstance();
            GameItem gameItem = instance.m_item;
            // The bought item follows the same GwiSok rule as the bag's Wear button, and the
            // purchase discount is passed along to the confirmation.
            if (gameItem.CanGwiSok())
            {
                PopupItemOKCancel.GetInstance().ShowModalGwiSok(instance.transform.parent, instance.p_recv,
                    instance.m_UI, instance.GetCamera(), gameItem, instance.m_discount);
            }
            else
            {
                SceneUtility.ShowPopupLoading(cam, 50f);
                NetFish.instance.Send_WearReq(gameItem);
            }

            return;
        }
    }
    
    // CYLERIX_FISHING_UPGRADEITEM_TOC CYLERIX_REP_FISHING_UPGRADEITEM
    public static void Upgrade(CYLERIX_FISHING_UpgradeItemToC msg, Transform trans, UIInputEx recv)
    {
        // Applies a bag expansion reply. Money comes from the server; nType chooses which bag size
        // gets nSlotCnt: 1 fish, 2 fish item, 3 general, 19 parts. Any other type changes no size.
        // The confirmation is then closed and a completion popup shown.
        SoundManager.GetInstance().Play("fish_repair", false, false, false);
        GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
        if (PackMoney.IsExist()) {
            PackMoney.instance.SetMoney(GameGlobal.me);
        }
        
        if (msg.nType == 1)
        {
            GameGlobal.me.m_userInfo.nFishBagSize = msg.nSlotCnt;
        }
        else if (msg.nType == 2)
        {
            GameGlobal.me.m_userInfo.nFishItemBagSize = msg.nSlotCnt;
        }
        else if (msg.nType == 3)
        {
            GameGlobal.me.m_userInfo.nGeneralBagSize = msg.nSlotCnt;
        }
        else if (msg.nType == 19)
        {
            GameGlobal.me.m_userInfo.nPartsBagSize = msg.nSlotCnt;
        }
        else
        {
        }
        
        if(PackMyBag.IsExist()) {
            // The scroll preset is applied before ListUpdate rebuilds the list with the new size,
            // the same order Sell uses.
            PackMyBag.instance.ListScroll_Preset(1f);
            
            PackMyBag.instance.ListUpdate();
        }

        PopupItemOKCancel.DelInstance();

        PopupItemOK.GetInstance().ShowModal(trans, recv, null, null, string.Empty, "Expansion complete.", false);        
    }
    
    // CYLERIX_FISHING_BUYITEM_TOC CYLERIX_REP_FISHING_BUYITEM
    public static void Buy(CYLERIX_FISHING_BuyItemResultToC msg, Transform trans, UIInputEx recv)
    {
        // Result 0 is success, 104 means the target bag is full, and any other value is shown as
        // an error code.
        if (msg.nResult == 0)
        {
            GameItem recent = null;
            // Each returned item is merged into the player's data. recent ends up as the last
            // one's GameItem, or stays null when the list is empty.
            foreach(_FISHING_ITEM item in msg.lstItemList) 
            {
                recent = GameGlobal.me.UpdateItem(item);
            }
            GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);

            if (PackSlotFighting.IsExist())
            {
                PackSlotFighting.instance.UpdateSlot();
            }

            if (PackMoney.IsExist()) {
                PackMoney.instance.SetMoney(GameGlobal.me);
            }
            
            if (PackSlot.IsExist())
            {
                PackSlot.instance.UpdateSlot();
            }
            if (PackLevel.IsExist())
            {
                PackLevel.instance.UpdateSpec();
            }

            // The confirmation is kept in a local before DelInstance so its camera and discount
            // can still be passed to the follow-up popup.
            PopupItemOKCancel popup = PopupItemOKCancel.GetInstance();
            PopupItemOKCancel.DelInstance();
            
            // The store popup's UI parent is captured before the store popup is deleted; the
            // post-purchase popup is parented to it.
            UIGroup uiparent = PopupItemStore.GetInstance().m_UI.GetParent();
            PopupItemStore.DelInstance();
            // A post-purchase popup left from an earlier buy is removed before the new one is
            // shown.
            if (PackStore.IsExist() && PopupItemOKWear.IsExist()) 
            {
                PopupItemOKWear.DelInstance();
                PackStore.instance.ListEnable(true);
            }
            PopupItemOKWear.GetInstance().ShowModal(trans, recv, uiparent, popup.GetCamera(), recent, popup.m_discount);
            
            SoundManager.GetInstance().Play("fish_money", false, false, false);
        }
        else if (msg.nResult == 104)
        {
            // The bag-full message depends on the type of the item being bought, read from the
            // confirmation before it is deleted.
            _FISHING_ITEM_MAST im = PopupItemOKCancel.GetInstance().m_itemBuy;
            string ment = GetGaBangFullMent(im.llItemId);

            PopupItemOKCancel.DelInstance();

            // When the PSLU panel is present, the popup is shown with true and its OK button is
            // relabelled "Organize Bag".
            if (GameGlobal.PSLU_IsExist())
            {
                PopupItemOK.GetInstance().ShowModal(trans, recv, PopupItemStore.GetInstance().GetCamera(), PopupItemStore.GetInstance().m_UI, "Cannot Purchase",
                    ment, true, PopupItemOK.Mode.Buy_InventoryFull);

                PopupItemOK.GetInstance().SetTextOK("Organize Bag");
            }
            else
            {
                PopupItemOK.GetInstance().ShowModal(trans, recv, PopupItemStore.GetInstance().GetCamera(), PopupItemStore.GetInstance().m_UI, "Cannot Purchase",
                    ment, false, PopupItemOK.Mode.Buy_InventoryFull);
            }
            
            SoundManager.GetInstance().PlayEx("fish_popup_close", false, false, false, true);
        }
        else
        {
            PopupItemOKCancel.DelInstance();

            PopupItemOK.GetInstance().ShowModal(trans, recv, PopupItemStore.GetInstance().GetCamera(), PopupItemStore.GetInstance().m_UI, "Cannot Purchase", "Failed to sell.(" + msg.nResult + ")", GameGlobal.PSLU_IsExist());
            
            SoundManager.GetInstance().PlayEx("fish_popup_close", false, false, false, true);
        }
    }
        
    // CYLERIX_FISHING_SETITEMSLOT_TOC CYLERIX_REP_FISHING_SETITEMSLOT
    public static void Wear(CYLERIX_FISHING_SetItemSlotToC msg)
    {
        // The loading popup is removed before any result is handled, so every outcome clears it.
        HidePopupLoading();

        if (msg.nResult == 0)
        {
            // On success the worn state is applied to the player's data, then to the avatar panel,
            // the slot, spec and fighting slot panels, and the in-game player, wherever each
            // exists.
            GameGlobal.me.Wear(msg.listItemResult);
            
            if (PackAvatar.IsExist())
            {
                PackAvatar.instance.Avatar_Wear(msg.listItemResult);
            }
            
            if (PackSlot.IsExist())
            {
                PackSlot.instance.UpdateSlot();
            }
            
            if (PackLevel.IsExist())
            {
                PackLevel.instance.UpdateSpec();
            }

            if (PackSlotFighting.IsExist())
            {
                PackSlotFighting.instance.UpdateSlot();
            }
            
            if (GameManager.GetInstance() != null && GameManager.GetInstance().GetPlayer() != null)
            {
                GameManager.GetInstance().GetPlayer().Wear(msg.listItemResult);
            }            
            
            // All three popups that can start a wear request are closed, whichever one started it.
            PopupItemOKCancel.DelInstance();
            PopupItemOKWear.DelInstance();
            PopupItemMyBag.DelInstance();
            
            // refresh my bag and detach from store
            if (PackMyBag.IsExist())
            {
                PackMyBag.instance.ListEnable(true);
                PackMyBag.instance.ListUpdate();
            }
            if (PackStore.IsExist())
            {
                PackStore.instance.ListEnable(true);
            }
            // The PSLU panel is hidden only when no bag panel is open.
            if (GameGlobal.PSLU_IsExist() && !PackMyBag.IsExist())
            {
                GameGlobal.PSLU_Hide();
            }
            
            // Exactly one result entry with slot 0 plays the take-off sound. For example,
            // unequipping yields one entry with slot 0, while an equip that swaps out another item
            // returns two entries and plays the put-on sound.
            if (msg.listItemResult.Count == 1 && msg.listItemResult.First.Value.nEqipSlot == 0) {
                // unwear
                SoundManager.GetInstance().Play("fish_item_out", false, false, false);
            }
            else {
                SoundManager.GetInstance().Play("fish_item_in", false, false, false);
            }
        }
        else if (msg.nResult == 105)
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
       
            PopupItemOKCancel.DelInstance();
            
            if (PopupItemMyBag.IsExist())
            {
                PopupItemMyBag instance = PopupItemMyBag.GetInstance();
                GameItem gameItemWear = PopupItemMyBag.GetInstance().m_item;
                
                string title;
                // An item that already has a slot was being taken off, so the title reads "Cannot
                // Unequip".
                if (gameItemWear.HasSlot())
                {
                    title = "Cannot Unequip";
                }
                else
                {
                    title = "Cannot Equip";
                }
                PopupItemOK.GetInstance().ShowModal(instance.transform.parent, instance.p_recv, instance.GetCamera(), instance.m_UI, title,
                    GetGaBangFullMent(gameItemWear.m_item.llItemId), false, PopupItemOK.Mode.Wear_InventoryFull);
            }
            else if (PopupItemOKWear.IsExist())
            {
                PopupItemOKWear instance = PopupItemOKWear.GetInstance();
                GameItem gameItemWear = PopupItemOKWear.GetInstance().m_item;
                
                PopupItemOKWear.DelInstance();
                
                PopupItemOK.GetInstance().ShowModal(instance.transform.parent, instance.p_recv, instance.GetCamera(), instance.m_UI.m_parent, 
                    "Cannot Equip", GetGaBangFullMent(gameItemWear.m_item.llItemId), GameGlobal.PSLU_IsExist(), PopupItemOK.Mode.Wear_InventoryFull);
            }
            else
            {
            }
        }
        else
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            
            PopupItemOKCancel.DelInstance();
            
            // Other failures follow the same popup choice as 105 but show the numeric result in
            // the message with Wear_Unknown mode.
            if (PopupItemMyBag.IsExist())
            {
                PopupItemMyBag instance = PopupItemMyBag.GetInstance();
                GameItem gameItemWear = PopupItemMyBag.GetInstance().m_item;
                
                string title;
                string description;
                if (gameItemWear.HasSlot())
                {
                    title = "Cannot Unequip";
                    description = "Failed to unequip item.(" + msg.nResult + ")";
                }
                else
                {
                    title = "Cannot Equip";
                    description = "Failed to equip item.(" + msg.nResult + ")";
                }

                PopupItemOK.GetInstance().ShowModal(instance.transform.parent, instance.p_recv, instance.GetCamera(), instance.m_UI, title,
                    description, false, PopupItemOK.Mode.Wear_Unknown);
            }
            else if (PopupItemOKWear.IsExist())
            {
                PopupItemOKWear instance = PopupItemOKWear.GetInstance();
                GameItem gameItemWear = PopupItemOKWear.GetInstance().m_item;
                
                PopupItemOKWear.DelInstance();
                
                PopupItemOK.GetInstance().ShowModal(instance.transform.parent, instance.p_recv, instance.GetCamera(), instance.m_UI.m_parent, 
                    "Cannot Equip", "Failed to equip item.(" + msg.nResult + ")", GameGlobal.PSLU_IsExist(), PopupItemOK.Mode.Wear_Unknown);
            }
            else
            {
            }
        }
    }
    
    public static void Repair(_FISHING_ITEM item, long game, long cash, Transform trans, UIInputEx recv)
    {
        // Applies a repair reply. It sets money, merges the repaired item, refreshes every present
        // panel, updates the bag popup with the repaired item, then closes the confirmation and
        // shows a completion popup.
        HidePopupLoading();
        GameGlobal.me.MoneySet(game, cash);
        GameItem updated = GameGlobal.me.UpdateItem(item);
        SoundManager.GetInstance().Play("fish_repair", false, false, false);
        
        if (PackMoney.IsExist()) {
            PackMoney.instance.SetMoney(GameGlobal.me);
        }
        if (PackSlot.IsExist())
        {
            PackSlot.instance.UpdateSlot();
        }
        if (PackSlotFighting.IsExist())
        {
            PackSlotFighting.instance.UpdateSlot();
        }
        if (PackMyBag.IsExist())
        {
            PackMyBag.instance.ListUpdate();
        }
        if (PackLevel.IsExist())
        {
            PackLevel.instance.UpdateSpec();
        }
        
        PopupItemMyBag instance = PopupItemMyBag.GetInstance();
        instance.UpdateContents(updated);

        Camera cam = PopupItemOKCancel.GetInstance().GetCamera();

        PopupItemOKCancel.DelInstance();

        PopupItemOK.GetInstance().ShowModal(trans, recv, instance.GetCamera(), instance.m_UI, "Repair", "Repair complete.", false);
    }
    
    public static void Sell(long seq, long sell, int count, double refundMoney, Transform trans, UIInputEx recv)
    {
        // The sale amount is added to local game money rather than set from a server total.
        GameGlobal.me.MoneyAddGame(sell);
        // count is written as nRemainCount, so 0 means no units remain. For example, selling all
        // 10 of a stack arrives with count 0 and removes the item, while selling 3 leaves count 7
        // and a new refund price.
        if (count == 0)
        {
            // An item sold while equipped is taken off the avatar and the in-game player before
            // being removed from the player's data.
            GameItem before = GameGlobal.me.FindItem_Slot(seq);
            if (before != null)
            {
                ITEM_SLOT slot = (ITEM_SLOT)before.m_item.nEqipSlot;
                if (PackAvatar.IsExist()) {
                    PackAvatar.instance.TakeOff(slot, before.m_item.llItemId);
                }
                if (GameManager.GetInstance() != null && GameManager.GetInstance().GetPlayer() != null) {
                    GameManager.GetInstance().GetPlayer().TakeOffItem(slot, before.m_item.llItemId);
                }
            }
            GameGlobal.me.Remove(seq);
        }
        else
        {
            GameItem item = GameGlobal.me.FindItem(seq);
            if (item != null)
            {
                item.m_item.nRemainCount = count;
                item.m_item.dRefundPrice = refundMoney;
            }
        }

        // Stats are recalculated before the panels refresh, so the spec panel shows the values
        // after an equipped item is gone.
        GameGlobal.me.UpdateSpec();

        if (PackMoney.IsExist()) {
            PackMoney.instance.SetMoney(GameGlobal.me);
        }
        if (PackSlot.IsExist())
        {
            PackSlot.instance.UpdateSlot();
        }
        if (PackSlotFighting.IsExist())
        {
            PackSlotFighting.instance.UpdateSlot();
        }
        if (PackLevel.IsExist())
        {
            PackLevel.instance.UpdateSpec();
        }
        
        if (PackMyBag.IsExist())
        {
            PackMyBag.instance.ListEnable(true);

            // The current scroll position is read and preset again so the rebuilt bag list stays
            // where the player left it.
            float pos = PackMyBag.instance.ListScroll_GetPos();
            PackMyBag.instance.ListScroll_Preset(pos);

            PackMyBag.instance.ListUpdate();
        }
        if (PackStore.IsExist())
        {
            PackStore.instance.ListEnable(true);
        }
        
        PopupItemMyBag.DelInstance();
        PopupItemSell.DelInstance();
    }

    /*	LoadLevel
     */
    public enum From
    {
        /// <summary>
        /// Values for m_from, which the LoadLevel methods set before a scene load.
        /// </summary>
        fromDebug,
        fromGameMainScene,
        fromLoginScene,
        fromCharacterSelectScene,
        fromSlide,
        fromLoadLevel
    }
    
    /// <summary>
    /// Sets m_from, then delegates to the single-argument overload.
    /// </summary>
    public static void LoadLevel(string scene, From from)
    {
        m_from = from;
        LoadLevel(scene);
    }
    
    public static void LoadLevel(string scene)
    {
        // No scene load starts while the error popup is showing; the call simply returns.
        if(PopupErrorUtility.IsActive() == true) {
            return;
        }
        
        // create a loading popup
        PopupLoading.CreateChangeScene();
        
        // loading scene
        m_from = From.fromLoadLevel;
        
        // While memory checking is on, TempScene is loaded first and the real target waits in
        // nextLevel.
        if (Global.isCheckingMemory) {
            nextLevel = scene;
            Application.LoadLevel("TempScene");
        }
        else {
            Application.LoadLevel(scene);
        }
        
        // Application.LoadLevel completes only after the current frame, so this unload runs while
        // the old scene is still loaded.
        Resources.UnloadUnusedAssets();
    }
    
    public static void LoadLevelAdditive(string scene, From from)
    {
        m_from = from;
        LoadLevelAdditive(scene);
    }
    
    public static void LoadLevelAdditive(string scene)
    {
        // Additive loads keep the current scene and are also blocked while the error popup is
        // showing.
        if(PopupErrorUtility.IsActive() == true) {
            return;
        }

        Application.LoadLevelAdditive(scene);
    }
    
    /// <summary>
    /// Target scene held while TempScene is loaded during memory checking.
    /// </summary>
    public static string nextLevel = string.Empty;

    public static AsyncOperation LoadLevelAdditiveAsync(string name)
    {
        // Returns null instead of an AsyncOperation while the error popup is active, so callers
        // must check before waiting on it.
        if(PopupErrorUtility.IsActive() == true) {
            return null;
        }

        return Application.LoadLevelAdditiveAsync(name);
    }
    
    /*  CreateController
     */
    public static GameObject CreateCaramelController()
    {
        // The static instance is cleared and any existing controller is destroyed immediately, so
        // the Find by name cannot return the old object and only one controller exists afterwards.
        Caramel._instance = null;
        
        GameObject old = GameObject.Find("Caramel Controller");
        if(null != old)
        {
            GameObject.DestroyImmediate(old);
        }
        
        Object obj = Resources.Load("Prefab/Update/Caramel Controller");
        GameObject go = (GameObject)GameObject.Instantiate(obj);
        // Renaming drops the "(Clone)" suffix Unity adds, so the object is named after the prefab
        // again.
        go.name = obj.name;
        
        return go;
    }
    
    /*  Nick
     */
    public static void SetUserItemInfo(SpriteText l, SpriteText r, int[] la, int[] ra, NetUser user, Color name, Color value, Color plus, Color minus)
    {
        string nameTag = CUtility.GetColorTag(name);
        string valueTag = CUtility.GetColorTag(value);
        string plusTag = CUtility.GetColorTag(plus);
        string minusTag = CUtility.GetColorTag(minus);
        
        // Stats are truncated to int. Nonzero values get a leading "+", so 12 shows as "+12" while
        // 0 stays "0".
        string left1 = ((int)user.m_specChiMyeongTaYul).ToString();
        if (user.m_specChiMyeongTaYul != 0) {
            left1 = "+" + left1;
        }
        
        string right0 = ((int)user.m_specDaeMulRyeok).ToString();
        if (user.m_specDaeMulRyeok != 0) {
            right0 = "+" + right0;
        }
        
        string right3 = ((int)user.m_specChuGaExp).ToString();
        if (user.m_specChuGaExp != 0) {
            right3 = "+" + right3;
        }
        
        string right4 = ((int)user.m_specChuGaGold).ToString();
        if (user.m_specChuGaGold != 0) {
            right4 = "+" + right4;
        }
        
        string left5 = ((int)user.m_specPoisonChance).ToString();
        if (user.m_specPoisonChance != 0) {
            left5 = "+" + left5;
        }
        
        string left4 = ((int)user.m_specStunChance).ToString();
        if (user.m_specStunChance != 0) {
            left4 = "+" + left4;
        }
        
        string left6 = ((int)user.m_specTimeUp).ToString();
        if (user.m_specTimeUp != 0) {
            left6 = "+" + left6;
        }
        
        string[] lsa = new string[] {
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
        };
        if (null != la)
        {
            for (int i = 0; i < la.Length; ++i)
            {
                if (0 < la[i])
                {
                    lsa[i] = plusTag + "+" + la[i];
                }
                else if (la[i] < 0)
                {
                    lsa[i] = minusTag + la[i];
                }
            }
        }
        
        string[] rsa = new string[] {
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
        };
        if (null != ra)
        {
            for (int i = 0; i < ra.Length; ++i)
            {
                if (0 < ra[i])
                {
                    rsa[i] = plusTag + "+" + ra[i];
                }
                else if (ra[i] < 0)
                {
                    rsa[i] = minusTag + ra[i];
                }
            }
        }

        // Variable names do not match panel sides: right0 and right3 appear on the left label, and
        // left1, left5 and left6 on the right.
        l.Text = nameTag + "Attack:" + valueTag + (int)user.m_specGongGyeokRyeok + lsa[0] + "\n" +  
            nameTag + "Critical Hit:" + valueTag + (int)user.m_specChiMyeongTa + lsa[1] + "\n" +
            nameTag + "Lunker Chance:" + valueTag + right0 + lsa[2] + valueTag + "%\n" + 
            nameTag + "Extra Exp:" + valueTag + right3 + lsa[3] + valueTag + "%\n" + 
            nameTag + "Stun Chance:" + valueTag + left4 + lsa[4] + valueTag + "%\n" +
            nameTag + "Poison Damage:" + valueTag + (int)user.m_specPoisonDamage + lsa[5] + valueTag;

        r.Text = nameTag + "Hearts:" + valueTag + (int)user.m_specHoePi + rsa[0] + "\n" +
            nameTag + "Critical Hit Rate:" + valueTag + left1 + rsa[1] + valueTag + "%\n" +
            nameTag + "Luck:" + valueTag + (int)user.m_specHaengUnRyeok + rsa[2] + "\n" + 
            nameTag + "Extra Gold:" + valueTag + right4 + rsa[3] + valueTag + "%\n" + 
            nameTag + "Extra Time:" + valueTag + left6 + rsa[4] + valueTag + "%\n" +
            nameTag + "Poison Chance:" + valueTag + left5 + rsa[5] + valueTag + "%";
    }

    /*	Item
     */    
    public static void SetItemInfoClear(SpriteText[] st)
    {
        // st must hold at least 12 labels; all 12 are blanked before being refilled.
        st[0].Text = string.Empty;
        st[1].Text = string.Empty;
        st[2].Text = string.Empty;
        st[3].Text = string.Empty;
        st[4].Text = string.Empty;
        st[5].Text = string.Empty;
        st[6].Text = string.Empty;
        st[7].Text = string.Empty;
        st[8].Text = string.Empty;
        st[9].Text = string.Empty;
        st[10].Text = string.Empty;
        st[11].Text = string.Empty;
    }
    
    /// <summary>
    /// Writes only the master item's positive stats, packed upward from st[0] in a fixed order, so
    /// the labels have no gaps. For example, an item with damage 30 and luck 5 fills st[0] with
    /// "Attack:" + colorTag + "30" and st[1] with "Luck:" + colorTag + "5"; the rest stay empty.
    /// With 12 possible stats the index never passes 11. desc is optional.
    /// </summary>
    public static void SetItemInfo(_FISHING_ITEM_MAST im, SpriteText[] st, SpriteText desc, string colorTag)
    {
        SetItemInfoClear(st);
        
        int index = 0;
        if (0 < im.nDefaultDamage) {
            st[index++].Text = "Attack:" + colorTag + im.nDefaultDamage;
        }
        if (0 < im.nMissCount) {
            st[index++].Text = "Hearts:" + colorTag + im.nMissCount;
        }
        if (0 < im.nCriticalDamage) {
            st[index++].Text = "Critical Hit:" + colorTag + im.nCriticalDamage;
        }
        if (0 < im.nCriticalChance) {
            st[index++].Text = "Critical Hit Rate:" + colorTag + im.nCriticalChance + "%";
        }
        if (0 < im.nBigFishChance) {
            st[index++].Text = "Lunker Chance:" + colorTag + im.nBigFishChance + "%";
        }
        if (0 < im.nFortune) {
            st[index++].Text = "Luck:" + colorTag + im.nFortune;
        }
        if (0 < im.nEP) {
            st[index++].Text = "Extra Exp:" + colorTag + im.nEP + "%";
        }
        if (0 < im.nMoneyRatio) {
            st[index++].Text = "Extra Gold:" + colorTag + im.nMoneyRatio + "%";
        }
        if (0 < im.fStunChance) {
            st[index++].Text = "Stun Chance:" + colorTag + im.fStunChance + "%";
        }
        if (0 < im.nTimeup) {
            st[index++].Text = "Extra Time:" + colorTag + im.nTimeup + "%";
        }
        if (0 < im.nPoisonDamage) {
            st[index++].Text = "Poison Damage:" + colorTag + im.nPoisonDamage;
        }
        if (0 < im.fPoisonChance) {
            st[index++].Text = "Poison Chance:" + colorTag + im.fPoisonChance + "%";
        }
        if (null != desc)
        {
            desc.Text = im.strItemDesc;
        }
    }

    public static void SetItemInfo(GameItem gameItem, SpriteText[] st, SpriteText desc, string colorTag)
    {
        SetItemInfoClear(st);
        
        // Same layout as the master overload, but values come from GetMasterProperty as uint, so
        // only zero is skipped.
        uint defaultDamage = gameItem.GetMasterProperty(ITEM_PROPERTY.DEFAULT_DAMAGE);
        uint missCount = gameItem.GetMasterProperty(ITEM_PROPERTY.MISS_COUNT);
        uint criticalDamage = gameItem.GetMasterProperty(ITEM_PROPERTY.CRITICAL_DAMAGE);
        uint criticalChance = gameItem.GetMasterProperty(ITEM_PROPERTY.CRITICAL_CHANCE);
        uint bigFishChance = gameItem.GetMasterProperty(ITEM_PROPERTY.BIG_FISH_CHANCE);
        uint fortune = gameItem.GetMasterProperty(ITEM_PROPERTY.FORTUNE);
        uint additionExp = gameItem.GetMasterProperty(ITEM_PROPERTY.ADDITION_EXP);
        uint moneyRatio = gameItem.GetMasterProperty(ITEM_PROPERTY.MONEY_RATIO);
        uint stunChance = gameItem.GetMasterProperty(ITEM_PROPERTY.STUN_CHANCE);
        uint timeup = gameItem.GetMasterProperty(ITEM_PROPERTY.TIME_UP);
        uint poisonDamage = gameItem.GetMasterProperty(ITEM_PROPERTY.POISON_DAMAGE);
        uint poisonChance = gameItem.GetMasterProperty(ITEM_PROPERTY.POISON_CHANCE);
        
        int index = 0;
        if (0 < defaultDamage) {
            st[index++].Text = "Attack:" + colorTag + defaultDamage;
        }
        if (0 < missCount) {
            st[index++].Text = "Hearts:" + colorTag + missCount;
        }
        if (0 < criticalDamage) {
            st[index++].Text = "Critical Hit:" + colorTag + criticalDamage;
        }
        if (0 < criticalChance) {
            st[index++].Text = "Critical Hit Rate:" + colorTag + criticalChance + "%";
        }
        if (0 < bigFishChance) {
            st[index++].Text = "Lunker Chance:" + colorTag + bigFishChance + "%";
        }
        if (0 < fortune) {
            st[index++].Text = "Luck:" + colorTag + fortune;
        }
        if (0 < additionExp) {
            st[index++].Text = "Extra Exp:" + colorTag + additionExp + "%";
        }
        if (0 < moneyRatio) {
            st[index++].Text = "Extra Gold:" + colorTag + moneyRatio + "%";
        }
        if (0 < stunChance) {
            st[index++].Text = "Stun Chance:" + colorTag + stunChance + "%";
        }
        if (0 < timeup) {
            st[index++].Text = "Extra Time:" + colorTag + timeup + "%";
        }
        if (0 < poisonDamage) {
            st[index++].Text = "Poison Damage:" + colorTag + poisonDamage;
        }
        if (0 < poisonChance) {
            st[index++].Text = "Poison Chance:" + colorTag + poisonChance + "%";
        }
        if (null != desc)
        {
            desc.Text = gameItem.m_itemMaster.strItemDesc;
        }
    }

    public static void AddCameraUI(GameObject obj, Camera cam)
    {
        // When no UIManager exists, one is added to obj and cam is not registered; otherwise cam
        // is registered with the existing manager.
        UIManager uiMgr = Object.FindObjectOfType(typeof(UIManager)) as UIManager;
        if(null == uiMgr) 
        {
            uiMgr = obj.AddComponent<UIManager>();
            uiMgr.warnOnNonUiHits = false;
        }
        else 
        {
            uiMgr.AddCamera(cam, -1, float.PositiveInfinity, 0);
        }
    }
    
    public static void RemoveCameraUI()
    {
        // Removes the camera at position 0 of the manager's camera list.
        UIManager.instance.RemoveCamera(0);
    }
    
    /*  Device
     */
    private static int m_screenWidth  = 0;
    /// <summary>
    /// Screen size captured by Screen_Set; 0 after Screen_Reset.
    /// </summary>
    private static int m_screenHeight = 0;
    
    // comm options
    [HideInInspector]
    public static From m_from = From.fromDebug;
    
    // <<logo rating - intro>>
    public static bool m_secLoaded        = false;
    /// <summary>
    /// Set to true on the first Awake and never cleared here.
    /// </summary>
    public static bool m_logAwaked        = false;
    /*  MonoBehavior
     */
    public static void Awake()
    {
        if (false == m_logAwaked)
        {
            m_logAwaked = true;
        }

        // Per-scene setup: routes debug keyboard input to OnKeyboard, locks keyboard rotation,
        // sends log messages to OnException, resets the PNF state, and enables PNG and PSLU with
        // null.
        CLog.SetKeyboardHandler(OnKeyboard);
        CUtility.LockKeyboardRotation();
        
        // check exception
        Application.RegisterLogCallback(OnException);
        
        GameGlobal.PNF_Reset();
        GameGlobal.PNG_Enable(null);
        
        GameGlobal.PSLU_Enable(null);
    }
    
    public static void Start()
    {
        // The FPS viewer is attached to the main camera only when the developer option is on.
        if(DevOption.m_showFPS) {
            FPSViewer.GetInstance().SetCamera(Camera.main);
        }
        
        if (null != UIManager.instance)
        {
            UIManager.instance.dragThreshold = CUtility.GetDragThreshold();
        }

        // Aquarium updates and event callbacks are enabled in every scene except the four boot
        // scenes, and only when an AquariumManager exists.
        if (Application.loadedLevelName != "LogoRatingScene"
            && Application.loadedLevelName != "IntroMovieScene"
            && Application.loadedLevelName != "DownloadScene"
            && Application.loadedLevelName != "SendOffScene"
            && AquariumManager.GetInstance() != null)
        {
            AquariumManager.GetInstance().m_isEnableUpdate = true;
            AquariumManager.GetInstance().SetAquariumEventDelegate(OnAquariumEvent);
        }
    }
    
    public static void Start(NetFishHandler netHandler)
    {
        Start();
        
        // The scene's network handler is installed first, then the aquarium manager is added as an
        // extra handler outside the boot scenes.
        NetFish.instance.HandlerSet(netHandler);
        
        if (Application.loadedLevelName != "LogoRatingScene"
            && Application.loadedLevelName != "IntroMovieScene"
            && Application.loadedLevelName != "DownloadScene"
            && Application.loadedLevelName != "SendOffScene")
        {
            NetFish.instance.HandlerAdd(AquariumManager.GetInstance());
        }
    }
    
    public static void Update()
    {
    }
    
    public static void OnGUI()
    {        
    }
    
    /// <summary>
    /// Lets other code push an aquarium event through the same filtering as the manager's callback.
    /// </summary>
    public static void SetAquariumEvent(AquariumManager.AquariumEvent eventType)
    {
        OnAquariumEvent(eventType);
    }
    
    /// <summary>
    /// Hides an aquarium notice when an equipped harvest item already covers it. GoldFull is
    /// dropped while a gold harvest item is worn; SetCollectionCompleted is dropped while a set
    /// harvest item is worn; All drops whichever is covered. For example, All with only gold
    /// harvest becomes SetCollectionCompleted. The menus get the filtered value, while the pause
    /// popup and the pet reactions use the original event.
    /// </summary>
    private static void OnAquariumEvent(AquariumManager.AquariumEvent eventType)
    {
        if (GameGlobal.me != null)
        {
            AquariumManager.AquariumEvent newEventType = eventType;
            if (eventType == AquariumManager.AquariumEvent.GoldFull)
            {
                if (GameGlobal.me.HasHarvestGold() != ITEM_SLOT.NONE &&
                    GameGlobal.me.HasHarvestSet() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.None;
                }
                else if (GameGlobal.me.HasHarvestGold() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.None;
                }
                else if (GameGlobal.me.HasHarvestSet() != ITEM_SLOT.NONE)
                {
                    // keep eventType
                }
            }
            else if (eventType == AquariumManager.AquariumEvent.SetCollectionCompleted)
            {
                if (GameGlobal.me.HasHarvestGold() != ITEM_SLOT.NONE &&
                    GameGlobal.me.HasHarvestSet() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.None;
                }
                else if (GameGlobal.me.HasHarvestGold() != ITEM_SLOT.NONE)
                {
                    // keep eventType
                }
                else if (GameGlobal.me.HasHarvestSet() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.None;
                }
            }
            else if (eventType == AquariumManager.AquariumEvent.All)
            {
                if (GameGlobal.me.HasHarvestGold() != ITEM_SLOT.NONE &&
                    GameGlobal.me.HasHarvestSet() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.None;
                }
                else if (GameGlobal.me.HasHarvestGold() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.SetCollectionCompleted;
                }
                else if (GameGlobal.me.HasHarvestSet() != ITEM_SLOT.NONE)
                {
                    newEventType = AquariumManager.AquariumEvent.GoldFull;
                }
            }
            
            if (PackGameMainMenu.IsExist())
            {
                PackGameMainMenu.instance.ShowAquaFull(newEventType);
            }
            
            if (PackTopMenu.IsExist() && PackTopMenu.instance.GetLayout() == PackTopMenu.Layout.Fighting)
            {
                PackTopMenu.instance.ShowAquaFull(newEventType);
            }
            
            if (PopupPause.IsExist())
            {
                PopupPause.GetInstance().ShowAquaFull(eventType);
            }
            
            if (eventType == AquariumManager.AquariumEvent.GoldFull)
            {
                PetActiveCoinFull();
            }
            else if (eventType == AquariumManager.AquariumEvent.SetCollectionCompleted)
            {
                PetActiveSetDone();
            }
            else if (eventType == AquariumManager.AquariumEvent.All)
            {
                PetActiveCoinFull();
                PetActiveSetDone();
            }
        }
    }
    
    private static void ListTextures()
    {
        // Logs every loaded texture with a non-empty name, along with its native pointer and size.
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(Texture));
        foreach (Texture tex in objs)
        {
            if (null != tex && 0 < tex.name.Length)
            {
                CLog.Add("Texture------>" + tex.name + ", " + tex.GetNativeTexturePtr() + " [" + tex.width + ", " + tex.height + "]");
            }
        }
    }
    
    private static void ListAudioClips()
    {
        // Logs the name of every loaded audio clip with a non-empty name.
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(AudioClip));
        foreach (AudioClip acl in objs)
        {
            if (null != acl && 0 < acl.name.Length)
            {
                CLog.Add("AudioClip-->" + acl.name);
            }
        }
    }
    
    private static void ListAnimationClips()
    {
        // Logs the name of every loaded animation clip with a non-empty name.
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(AnimationClip));
        foreach (AnimationClip amc in objs)
        {
            if (null != amc && 0 < amc.name.Length)
            {
                CLog.Add("AnimationClip-->" + amc.name);
            }
        }
    }
    
    private static void ListGameObjects()
    {
        // Logs the name of every loaded GameObject with a non-empty name, including inactive ones
        // that FindObjectsOfTypeAll returns.
        Object[] objs = Resources.FindObjectsOfTypeAll(typeof(GameObject));
        foreach (GameObject go in objs)
        {
            if (null != go && 0 < go.name.Length)
            {
                CLog.Add("GameObject-->" + go.name);
            }
        }
    }
    
    /*  Exception
     */
    public static void OnException(string message, string stack, LogType type)
    {
        // Only LogType.Exception is handled. The player leaves the lobby and sees an error popup
        // whose OK returns to the logo scene.
        if (type == LogType.Exception)
        {
            NetFish.instance.DoLobbyLeave();
            
            PopupErrorUtility.ShowException("An unexpected error has occurred.",
                OnExceptionOK);
            
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On Android and iOS, a bug report form is posted with the first four _bugReports
                // entries, the client version, the message and the call stack.
                WWWForm form = new WWWForm();
                form.AddField("project", Caramel.instance.controller._bugReports[0]);
                form.AddField("subject", Caramel.instance.controller._bugReports[1]);
                form.AddField("version", Caramel.instance.controller._clientVersion);
                form.AddField("os_version", Caramel.instance.controller._bugReports[2]);
                form.AddField("model_name", Caramel.instance.controller._bugReports[3]);
                form.AddField("exception", message);
                form.AddField("callstack", stack);
                WWW www = new WWW("http://" +
                    Caramel.instance.controller.addresses[CaramelController.Address.Bug] + ":" +
                    Caramel.instance.controller.ports[CaramelController.Address.Bug] +
                    Caramel.instance.controller.uris[CaramelController.Address.Bug],
                    form);
                // unregister callback
                Application.RegisterLogCallback(null);
            }
            else
            {
            }
        }
    }
    
    public static void OnExceptionOK()
    {
        PopupErrorUtility.HidePopup();
        LoadLevel("LogoRatingScene");
    }

    public static void Screen_Reset()
    {
        // Zero sizes make the next Screen_IsChanged return true for any nonzero screen size.
        m_screenWidth = 0;
        m_screenHeight = 0;
    }
    
    public static void Screen_Set()
    {
        m_screenWidth = Screen.width;
        m_screenHeight = Screen.height;
    }
    
    public static bool Screen_IsChanged()
    {
        // True when either dimension differs from the size captured by the last Screen_Set.
        if (m_screenWidth != Screen.width)
        {
            return true;
        }
        if (m_screenHeight != Screen.height)
        {
            return true;
        }
        return false;
    }
    
    /*  recursive SetLayer
     */
    public static void SetLayerRecursively(GameObject go, int layer)
    {
        // Sets the layer depth-first on the object and all its descendants, since iterating a
        // transform visits every child, active or not.
        go.layer = layer;

        foreach (Transform tf in go.transform)
        {
            SetLayerRecursively(tf.gameObject, layer);
        }
    }
    
    /*  CreateDownloadScript
     */
     public static void CreateDownloadScript()
     {
         // The download prefab is created only when no download script is registered yet. Renaming
         // it removes the "(Clone)" suffix.
         if(null == DownloadManager.dwScript)
         {
            Object obj = Resources.Load("Prefab/Update/download");
            GameObject dwObj = (GameObject)GameObject.Instantiate(obj, new Vector3(-0.0662632f, -0.1466932f, 3.431188f), Quaternion.identity);
            dwObj.name = obj.name;
         }
     }

    /*  Utility
     */
    public static void OnKeyboard(string input)
    {
        // asset
        if (input.Equals("check asset", System.StringComparison.OrdinalIgnoreCase))
        {
        }
        // master data
        else if (input.Equals("banner master", System.StringComparison.OrdinalIgnoreCase))
        {
            BannerData._DebugPrintMaster();
        }
        else if (input.Equals("aqua master", System.StringComparison.OrdinalIgnoreCase))
        {
            AquariumSetData._DebugPrintMaster();
        }
        else if (input.Equals("event master", System.StringComparison.OrdinalIgnoreCase))
        {
            EventData._DebugPrintMaster();
        }
        else if (input.Equals("event refined", System.StringComparison.OrdinalIgnoreCase))
        {
            EventData._DebugPrintRefined();
        }
        else if (input.Equals("fish master", System.StringComparison.OrdinalIgnoreCase))
        {
            FishData._DebugPrintMaster();
        }
        else if (input.Equals("fish type master", System.StringComparison.OrdinalIgnoreCase))
        {
            FishData._DebugPrintTypeMaster();
        }
        else if (input.Equals("item master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrintMaster();
        }
        else if (input.Equals("region master", System.StringComparison.OrdinalIgnoreCase))
        {
            RegionData._DebugPrintMaster();
        }
        else if (input.Equals("quest master", System.StringComparison.OrdinalIgnoreCase))
        {
            QuestData._DebugPrintMaster();
        }
        else if (input.Equals("log master", System.StringComparison.OrdinalIgnoreCase))
        {
            FishCollectionData._DebugPrintMaster();
        }
        else if (input.Equals("set master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrintSetMaster();
        }
        else if (input.Equals("line master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrint(ItemData.m_listLine);
        }
        else if (input.Equals("bait master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrint(ItemData.m_listBait);
        }
        else if (input.Equals("pastebait master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrint(ItemData.m_listPasteBait);
        }
        else if (input.Equals("enhance master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrint(ItemData.m_listEnhance);
        }
        else if (input.Equals("acc master", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemData._DebugPrint(ItemData.m_listAccessory);
        }
        else if (input.Equals("enhance data", System.StringComparison.OrdinalIgnoreCase))
        {
            ItemEnhancingData._DebugPrintMaster();
        }
        // my data
        else if (input.Equals("my slot", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                GameGlobal.me._DebugPrintItemSlot();
            }
        }
        else if (input.Equals("my fish", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                ItemData._DebugPrint(GameGlobal.me.m_itemListFish);
            }
        }
        else if (input.Equals("my consume", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                ItemData._DebugPrint(GameGlobal.me.m_itemListFishConsume);
            }
        }
        else if (input.Equals("my general", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                ItemData._DebugPrint(GameGlobal.me.m_itemListGeneral);
            }
        }
        else if (input.Equals("my parts", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                ItemData._DebugPrint(GameGlobal.me.m_itemListParts);
            }
        }
        else if (input.Equals("my gift", System.StringComparison.OrdinalIgnoreCase))
        {
            BuddyData._DebugPrintGiftHistory();
            BuddyData._DebugPrintGiftInfo();
        }
        else if (input.Equals("my etc", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                ItemData._DebugPrint(GameGlobal.me.m_itemListEtc);
            }
        }
        else if (input.Equals("my aqua", System.StringComparison.OrdinalIgnoreCase))
        {
            AquariumSetData._DebugPrint(AquariumSetData.GetProduceInfo());
        }
        else if (input.Equals("competition", System.StringComparison.OrdinalIgnoreCase))
        {
            CompetitionData._DebugPrint();
        }
        else if (input.Equals("premium", System.StringComparison.OrdinalIgnoreCase))
        {
            WorldMapData._DebugPrintPremium();
        }
        else if (input.Equals("me", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                GameGlobal.me._DebugPrint();
            }
        }
        else if (input.Equals("me event", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                GameGlobal.me._DebugPrintEventUserInfo();
            }
        }
        else if (input.Equals("me signin", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                GameGlobal.me._DebugPrintSignin();
            }
        }
        // social
        else if (input.Equals("buddy", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.buddy) {
                GameGlobal.buddy._DebugPrint();
            }
        }
        else if (input.Equals("buddy social", System.StringComparison.OrdinalIgnoreCase))
        {
            BuddyData._DebugPrintSocialPoint();
        }
        else if (input.Equals("buddy sort", System.StringComparison.OrdinalIgnoreCase))
        {
            BuddyData._DebugPrintBuddyFishSort();
        }
        else if (input.Equals("buddy list", System.StringComparison.OrdinalIgnoreCase))
        {
            BuddyData._DebugPrintBuddyFish();
        }
        else if (input.StartsWith("buddy rank", System.StringComparison.OrdinalIgnoreCase))
        {
            BuddyData._DebugPrintBuddyRank();
        }
        else if (input.StartsWith("buddy posts", System.StringComparison.OrdinalIgnoreCase))
        {
            BuddyData._DebugPrintBuddyPosts();
        }
        else if (input.StartsWith("buddy req", System.StringComparison.OrdinalIgnoreCase))
        {
            NetFish.instance.DoFriendList_Debug();
        }
        else if (input.StartsWith("buddy add", System.StringComparison.OrdinalIgnoreCase))
        {
            ulong[] sno = new ulong[]{0};
            // "buddy add " is 10 characters, so "buddy add 12345" parses 12345 and sends it with
            // false. Text that does not parse sends nothing.
            if (ulong.TryParse(input.Substring(10), out sno[0]))
            {
                NetFish.instance.Send_AddHSPFriend(sno, false);
            }
            else
            {
            }
        }
        else if (input.StartsWith("buddy remove", System.StringComparison.OrdinalIgnoreCase))
        {
            ulong[] sno = new ulong[]{0};
            // The start index is clamped to the input length, so a bare "buddy remove" parses an
            // empty string, fails, and sends nothing. A parsed number is sent with true.
            if (ulong.TryParse(input.Substring(Math.Min(13, input.Length)), out sno[0]))
            {
                NetFish.instance.Send_AddHSPFriend(sno, true);
            }
            else
            {
            }
        }
        else if (input.Equals("net handler", System.StringComparison.OrdinalIgnoreCase))
        {
            NetFish.instance._DebugPrintHandler();
        }
        else if (input.Equals("master version", System.StringComparison.OrdinalIgnoreCase))
        {
            NetFish.instance.MakeMasterDataVerify();
        }
        // option && env
        else if (input.Equals("game option", System.StringComparison.OrdinalIgnoreCase))
        {
            GameOption._DebugPrint();
        }
        else if (input.Equals("lobby", System.StringComparison.OrdinalIgnoreCase))
        {
            if (null != GameGlobal.me) {
                GameGlobal.me._DebugPrintChannel();
            }
        }
        else if (input.Equals("notice", System.StringComparison.OrdinalIgnoreCase))
        {
            GameGlobal._DebugPNGPrint(GameGlobal.m_noticeList);
        }
        else if (input.Equals("path", System.StringComparison.OrdinalIgnoreCase))
        {
            CaramelController.PrintPath();
        }
        else if (input.Equals("system", System.StringComparison.OrdinalIgnoreCase))
        {
            CaramelController.PrintSystemInfo();
        }
        else if (input.Equals("NetUser spec", System.StringComparison.OrdinalIgnoreCase))
        {
            // Without a logged-in user the command just returns.
            if (null == GameGlobal.me) {
                return;
            }
            GameGlobal.me._DebugPrintUserSpec();
        }
        // log
        else if (input.Equals("clear", System.StringComparison.OrdinalIgnoreCase))
        {
            CLog.Clear();
        }
        else if (input.Equals("time on", System.StringComparison.OrdinalIgnoreCase))
        {
            CLog.TimeOn();
        }
        else if (input.Equals("time off", System.StringComparison.OrdinalIgnoreCase))
        {
            CLog.TimeOff();
        }
        else if (input.Equals("reset indent", System.StringComparison.OrdinalIgnoreCase))
        {
            CLog.ResetIndent();
        }
    }
    
    /*  Gameplay
     */
    public static void DontDestroyPack_Set()
    {
        // Marks the avatar and background packs to survive scene loads; DontDestroyPack_Destroy
        // removes them again.
        PackAvatar.DontDestroy();
        PackBackground.DontDestroy();
    }
    
    public static void DontDestroyPack_Destroy()
    {
        PackAvatar.Destroy();
        PackBackground.Destroy();
    }
    
    public static void BackgroundAvatarCamera(bool bg = false, bool me = false, bool buddy = false)
    {
        // Every flag defaults to false, so a call with no arguments turns the background, own
        // avatar and buddy cameras all off.
        if (PackBackground.IsExist())
        {
            PackBackground.instance.CameraAct(bg);
        }
        
        if (PackAvatar.IsExist())
        {
            PackAvatar.instance.Avatar_Camera(me);
            PackAvatar.instance.Buddy_Camera(buddy);
        }
    }
    
    public static GameObject InstantiateFish(Object prefab, Transform trans, _FISH_TYPE_MAST ftm)
    {
        GameObject go = (GameObject)GameObject.Instantiate(prefab);
        go.transform.name = prefab.name;
        // The parent is set before the local values, so position, scale and rotation are relative
        // to trans: centred at its origin and scaled 160 times.
        go.transform.parent = trans;
        go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        go.transform.localScale = new Vector3(160.0f, 160.0f, 160.0f);
        // Fish with nAquariumDepth 1 also get a 90 degree roll about z; all others only get the
        // -90 degree turn about y.
        if (ftm.nAquariumDepth == 1)
        {
            go.transform.localEulerAngles = new Vector3(0, -90, 90);
        }
        else
        {
            go.transform.localEulerAngles = new Vector3(0, -90, 0);
        }
        return go;
    }
    
    public static void PrintEnhancingLevel(SpriteText st, _FISHING_ITEM item)
    {
        _FISHING_ITEM_MAST im = ItemData.Get(item.llItemId);
        
        st.Text = string.Empty;
        // A level appears only for items whose master nEnhancingType is nonzero and whose level is
        // positive, so level 3 shows "+3" and anything else shows blank.
        if (im.nEnhancingType != 0)
        {
            if (0 < item.nUpgradeLv)
            {
                st.Text = "+" + item.nUpgradeLv;
            }
        }
    }
    
    public static void PrintItemCount(_FISHING_ITEM_MAST im, _FISHING_ITEM item,
        SpriteText count, PackedSprite gibon, PackedSprite mujehan)
    {
        // Picks one of three displays. For IsMujehan items it shows the gibon sprite when IsGiBon
        // is true and the mujehan sprite otherwise; when that sprite is null, the label gets
        // "Basic" or "Unlimited". Other items hide both sprites and show the remaining count text.
        if (ItemData.IsMujehan(im))
        {
            count.gameObject.active = false;
            if (ItemData.IsGiBon(im))
            {
                if (null != mujehan) {
                    mujehan.gameObject.active = false;
                }
                if (null != gibon)
                {
                    gibon.gameObject.active = true;
                    count.gameObject.active = false;
                }
                else
                {
                    count.Text = "Basic";
                }
            }
            else
            {
                if (null != gibon) {
                    gibon.gameObject.active = false;
                }
                if (null != mujehan)
                {
                    mujehan.gameObject.active = true;
                    count.gameObject.active = false;
                }
                else
                {
                    count.Text = "Unlimited";
                }
            }
        }
        else
        {
            if (null != mujehan) {
                mujehan.gameObject.active = false;
            }
            if (null != gibon) {
                gibon.gameObject.active = false;
            }
            count.gameObject.active = true;
            count.Text = ItemData.GetItemRemain(im, item);
        }
    }
    
    public static void ShowPopupLoading(Camera cam, float depth = 50f)
    {
        // The loading popup is placed at the camera's z plus depth. For example, a camera at z
        // -100 with the default 50 puts it at z -50.
        PopupLoading.Create(cam, cam.transform.position.z + depth);
    }
    
    public static void HidePopupLoading()
    {
        PopupLoading.DelInstance();
    }
    
    public static void PetActiveCoinFull()
    {
        // petshow
        if (GameManager.GetInstance() != null && GameManager.GetInstance().GetPlayer() != null)
        {
            // Pet reactions are sent to the in-game player and to the avatar panel's player, each
            // only when it exists.
            GameManager.GetInstance().GetPlayer().PetActiveAquaCoinFull();
        }
        
        if (PackAvatar.IsExist() && PackAvatar.instance.m_playerAvatar != null)
        {
            PackAvatar.instance.m_playerAvatar.PetActiveAquaCoinFull();
        }
    }
    
    public static void PetActiveSetDone()
    {
        if (GameManager.GetInstance() != null && GameManager.GetInstance().GetPlayer() != null)
        {
            GameManager.GetInstance().GetPlayer().PetActiveAquaSetFull();
        }
        
        if (PackAvatar.IsExist() && PackAvatar.instance.m_playerAvatar != null)
        {
            PackAvatar.instance.m_playerAvatar.PetActiveAquaSetFull();
        }
    }
    
    public static void OpenEventURL()
    {
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Mobile only. The frame rate target is lowered to 5, then the event page opens for
            // the current user's number, with the page chosen by server zone.
            Application.targetFrameRate = 5;
            string url;
            if (Caramel.instance.controller._serverZone == CaramelController.ServerZone.REAL)
            {
                url = "http://event.example/event?sno=" + GameGlobal.me.m_user._number;
            }
            else
            {
                url = "http://alpha-event.example/event?sno=" + GameGlobal.me.m_user._number;
            }
			Caramel.instance.controller.LaunchWeb("Event", url);
        }
    }
    
    public static void ShowPopupCash()
    {
        // The shop opens only when signed in as the Default SNS; otherwise the login popup is
        // shown instead.
        if (Caramel.instance.SignedinAs(Caramel.SNS.Default))
        {
            PopupCash.GetInstance().ShowGlobal(null);
        }
        else
        {
            PopupLogin.GetInstance().ShowGlobal(null, true);
        }
    }
    
    public static void ShowPopupGold()
    {
        if (Caramel.instance.SignedinAs(Caramel.SNS.Default))
        {
            PopupGold.GetInstance().ShowGlobal(null);
        }
        else
        {
            PopupLogin.GetInstance().ShowGlobal(null, true);
        }
    }	

    public static void SocialNetworkHandler()
    {
        // A social network failure shows a retry popup with ID 108, and a cancellation does
        // nothing. Any other error value leaves the lobby, logs off and returns to the logo scene.
        if (Caramel.instance.error == Caramel.Error.SocialNetworkFailed)
        {
            PopupBasicM.GetInstance().ShowGlobal(null, PopupBasicM.Layout.OK, false, false);
            PopupBasicM.GetInstance().SetText("Login", "Request failue. Please try again.");
            PopupBasicM.GetInstance().SetID(108);
        }
        else if (Caramel.instance.error == Caramel.Error.SocialNetworkCancelled)
        {
            // nothing to do
        }
        else
        {
			NetFish.instance.DoLobbyLeave();
			NetFish.instance.DoLogoff();
            LoadLevel("LogoRatingScene");
        }
    }
}
