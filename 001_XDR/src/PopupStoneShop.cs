/*
 * Runs a singleton popup that lists the enhancing stones sold for money and buys them over the
 * network. Start shows the player's cash, registers the popup as a NetFish handler and builds the
 * list. A buy sends a request and puts up a loading popup. OnNetBuyItemResult removes the loading
 * popup, applies money and item changes, and shows a result popup. Pressing OK there calls the buy
 * callback with true and closes; the close button passes false.
 */
using XDR;
using UnityEngine;
using XPWEBAPILib;

public class PopupStoneShop : Popup
{
	public delegate void BuyCallback(bool buy);
	private BuyCallback m_buyCallback = null;

	public UIScrollListEx m_list = null;
	public SpriteText m_textCash = null;
	public SpriteText m_staticTitle = null;

	// Instance

	protected static PopupStoneShop m_instance = null;
	public static PopupStoneShop GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupStoneShop>("Prefab/Popup/Popup Stone Shop");
		} 

		return m_instance;
	}
    public static void DelInstance()
    {
        if (null != m_instance)
        {
            m_instance.Destroy();
            // Cleared so the next GetInstance loads a fresh popup.
            m_instance = null;
        }
    }
    public static bool IsExist()
    {
        return (null != m_instance);
    }

    public override void Destroy()
	{
		base.Destroy();

		if (null != NetFish.instance)
		{
			// Unregisters the popup from network messages so a later result does not reach it
			// after it is destroyed.
			NetFish.instance.HandlerRemove(this);
		}

		m_list = null;
		m_textCash = null;
		m_staticTitle = null;
	}

	// Override : Popup

	public override void Start()
	{
		base.Start();

      	m_staticTitle.Text = "Buy Enhancing Stones";
		
		long llCash = 0;
		if (null != GameGlobal.me)
		{
			llCash = GameGlobal.me.MoneyGetCash();
		}
		m_textCash.Text = CUtility.MoneyToStringComma(llCash);

		// Net Receiver

		if (null != NetFish.instance)
		{
			NetFish.instance.HandlerAdd(this);
		}

		// List
		MakeList();
	}

	private void MakeList()
	{
		GameObject resObj = Resources.Load("Prefab/ListItem/ListItem StoneShop") as GameObject;

		uint nItemMastId = 1;
		// Walks master ids 1, 2, 3… and stops at the first one not in the item master. An id that
		// is missing ends the list, even if later ids exist.
		while (true)
		{
			long llItemId = ItemData.Encode(ITEM_KIND.ENHANCE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP_FIELD, nItemMastId);
			if (false == ItemData.m_dicItemMaster.ContainsKey(llItemId))
			{
				break;
			}
			
			_FISHING_ITEM_MAST itemMast = ItemData.Get(llItemId);
			IUIListObjectEx item = m_list.CreateItem(resObj);
			ListItem_StoneShop _item = item.gameObject.GetComponent<ListItem_StoneShop>();
			_item.SetItem(itemMast, new ListItem_StoneShop.BuyCallback(OnBtnBuy));
			
			nItemMastId++;
		}
	}

	// Button Event

	public void OnBtnBuy(_FISHING_ITEM_MAST itemMast)
	{
		// If the price exceeds current cash, the cash popup opens and no request is sent.
		if (itemMast.llSaleCashMoney > GameGlobal.me.MoneyGetCash())
		{
			SceneUtility.ShowPopupCash();
		}
		else
		{
			// Sound
			SoundManager.GetInstance().Play("fish_button", false, false, false);

			if (NetFish.instance.IsConnected())
			{
				NetFish.instance.Send_BuyItem(itemMast.llItemId, 1, 1);
				
				// The loading popup stays until OnNetBuyItemResult removes it.
				PopupLoading.Create(null, this.transform, -10);
			}
		}
	}

	public void OnBtnClose()
	{
		// Sound
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

		if (null != m_buyCallback)
		{
			m_buyCallback(false);
		}

		DelInstance();
	}

	// Input EX

	public override void OnInputEx(GameObject go)
	{
		// This popup passes itself as the result popup's receiver, so the result popup's OK button
		// arrives here.
		if (go.name.EndsWith("OK"))
		{
			// Sound
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

			PopupBasicS.DelInstance();

			if (null != m_buyCallback)
			{
				m_buyCallback(true);
			}

			DelInstance();
		}
	}

    // Utility
    public void Show(Camera cam, Transform parent, float zLocalValue)
    {
        if (null == cam)
        {
            cam = Camera.mainCamera;
        }

        // Common

        Show(cam);
        // Puts the dimming curtain behind the popup at local z 1.
        Curtain.Create(cam, this.transform, 1f);

        this.transform.parent = parent;
        CUtility.SetLocalZPosition(this.gameObject, zLocalValue);
    }
	public void SetBuyCallback(PopupStoneShop.BuyCallback callback)
	{
		m_buyCallback = callback;
	}

	// Net Handler

	public override bool OnNetBuyItemResult(CYLERIX_FISHING_BuyItemResultToC msg)
	{
		PopupLoading.DelInstance();

		string strMsg	= string.Empty;

		// A result of 0 means success. Known failure codes get their own message, and anything
		// else gets a generic one.
		if (0 == msg.nResult)	// OK
		{
			GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
			if (true == PackMoney.IsExist())
			{
				PackMoney.instance.SetMoney(GameGlobal.me);
			}

			foreach (_FISHING_ITEM item in msg.lstItemList)
			{
				GameGlobal.me.UpdateItem(item);
			}

          	strMsg = @"Purchase complete.";
		}
		else
		{
			switch(msg.nResult)
			{
			case 100:	// 구매 하기 위한 돈이 부족하다.
              strMsg = @"Not enough money.";
				break;
			
			case 103:	// 아이템을 더는 살 수 없다(인벤토리 가득참 에러)
              strMsg = @"You have exceeded the max amount for this item.";
				break;

			case 104:	// 인벤토리 풀시 
				strMsg = "Your bag is full.\nMake some space and try again.";
				break;
			
			default:	// Fail
              strMsg = @"Purchase failed.";
				break;
			}
		}

		// ResultPopup
		
		PopupBasicS popupBasic	= PopupBasicS.GetInstance();
			popupBasic.ShowModal(this.transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK, false, false);
			// Puts the result popup at local z -50, in front of the shop, with its own curtain
			// behind it.
			CUtility.SetLocalZPosition(popupBasic.gameObject, -50f);
			popupBasic.SetText("Buy", strMsg);

			Curtain.Create(m_align.GetCamera(), popupBasic.transform, 1f);

		return false;
	}
}
