/*
 * Gold shop popup where the player exchanges cash for gold. Start registers with NetFish. If the
 * static m_items list is null, it requests the list from the server and builds it in
 * OnNetExchangeInfo; otherwise it builds from the cached list at once. Buying checks the player's
 * cash and asks PopupChargeResult for confirmation. A "PCR ... Purchase" input then sends the
 * exchange, and OnNetExchange applies the new balances. Destroy unregisters the handler and
 * removes any global view created by ShowGlobal.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupGold : Popup
{
	public UIScrollListEx m_list;

	public SpriteText m_staticChargeCash;

	public GameObject m_popup;

	public UIButtonScaleEx m_btnClose;

	protected static PopupGold m_instance;

	private GameObject m_objectGlobalView;

	/// <summary>
	/// The item id chosen in OnBtnBuyGold, kept until the confirmation popup sends its "Purchase"
	/// input.
	/// </summary>
	private long m_selectedItemid;

	/// <summary>
	/// True from sending an exchange until its reply. OnNetRestoreLobby uses it to close the popup
	/// if the lobby is restored while the exchange is pending.
	/// </summary>
	private bool m_requesting;

	/// <summary>
	/// Static cache of exchangeable item ids. It outlives DelInstance, so a later instance skips
	/// the request; nothing in this class clears it.
	/// </summary>
	public static List<long> m_items;

	public static PopupGold GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupGold>("Prefab/Popup/Popup Gold");
		}
		return m_instance;
	}

	public static void DelInstance()
	{
		if (null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	public static bool IsExist()
	{
		return m_instance != null;
	}

	public override void Destroy()
	{
		base.Destroy();
		// Unregisters from NetFish so replies that arrive after closing do not reach this
		// destroyed popup.
		NetFish.instance.HandlerRemove(this);
		if (null != m_objectGlobalView)
		{
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
		m_list = null;
		m_staticChargeCash = null;
		m_popup = null;
	}

	public void ShowGlobal(UIInputEx recv)
	{
		// Creates a separate global view camera and parents the popup under it; Destroy tears that
		// view down again.
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		Camera globalCamera = m_objectGlobalView.GetComponent<Camera>();
		base.transform.parent = globalCamera.transform;
		Show(globalCamera, recv);
		p_recv = recv;
	}

	public override void Start()
	{
		base.Start();
		m_staticChargeCash.Text = "Need more gold?";
		m_btnClose.scriptToInvokeEx = this;
		NetFish.instance.HandlerAdd(this);
		if (m_items == null)
		{
			RequestGoldList();
		}
		else
		{
			MakeGoldList();
		}
	}

	private void RequestGoldList()
	{
		// When there is no connection, no request is sent and the list is never built. m_popup
		// stays hidden, because Show deactivated it.
		if (NetFish.instance.IsConnected())
		{
			PopupLoading.Create(m_align.GetCamera(), base.transform.position.z - 10f);
			NetFish.instance.Send_ExchangeInfo();
		}
	}

	public void OnBtnBuyGold(_FISHING_ITEM_MAST item)
	{
		SoundManager.GetInstance().Play("fish_button");
		// For example, a price of 50 cash with 30 in hand shows "Not enough cash" and opens no
		// confirmation.
		if (item.llSaleCashMoney > GameGlobal.me.MoneyGetCash())
		{
			ShowResult("Not enough cash.", "Purchase more cash and try again.");
			return;
		}
		m_selectedItemid = item.llItemId;
		PopupChargeResult.GetInstance().ShowChargeGoldConfirm(m_align.GetCamera(), this, base.transform, item);
	}

	public override void OnInputEx(GameObject go)
	{
		// Inputs prefixed "PCR " come from the confirmation or result popups opened through this
		// one. "Close" removes only the PopupBasicS result box, while "OK" also closes this popup.
		if (go.name.StartsWith("PCR "))
		{
			if (go.name.EndsWith("Purchase"))
			{
				SoundManager.GetInstance().Play("fish_button");
				if (NetFish.instance.IsConnected())
				{
					PopupLoading.Create(m_align.GetCamera(), base.transform.position.z - 70f);
					NetFish.instance.Send_Exchange(m_selectedItemid);
					// Set only if the request was actually sent; OnNetExchange clears it.
					m_requesting = true;
				}
			}
			else if (go.name.EndsWith("Close"))
			{
				SoundManager.GetInstance().Play("fish_popup_close");
				PopupBasicS.DelInstance();
			}
			else if (go.name.EndsWith("OK"))
			{
				SoundManager.GetInstance().Play("fish_popup_close");
				PopupBasicS.DelInstance();
				DelInstance();
			}
		}
		else if (go.name.StartsWith("PCH ") && go.name.EndsWith("Close"))
		{
			SoundManager.GetInstance().Play("fish_popup_close");
			DelInstance();
		}
		base.OnInputEx(go);
	}

	private void ShowPopup()
	{
		Curtain curtain = Curtain.Create(m_align.GetCamera(), base.transform.position.z + 1f);
		curtain.transform.parent = base.transform;
		m_popup.SetActiveRecursively(true);
	}

	private void MakeGoldList()
	{
		ShowPopup();
		GameObject prefab = Resources.Load("Prefab/ListItem/ListItem Gold") as GameObject;
		int column = 0;
		ListItem_ItemGold row = null;
		// Ids missing from the item master are skipped without using up a column. Items fill rows
		// of three as column goes 0, 1, 2. For example, five valid ids give two rows, the second
		// with columns 0 and 1 filled.
		foreach (long itemId in m_items)
		{
			if (!ItemData.m_dicItemMaster.ContainsKey(itemId))
			{
				continue;
			}
			_FISHING_ITEM_MAST item = ItemData.Get(itemId);
			if (column == 0)
			{
				IUIListObjectEx listObject = m_list.CreateItem(prefab);
				row = listObject.gameObject.GetComponent<ListItem_ItemGold>();
			}
			row.SetItem(column, item, OnBtnBuyGold);
			column = (column + 1) % 3;
		}
	}

	public void Show(Camera cam, UIInputEx recv)
	{
		if (null == cam)
		{
			cam = Camera.mainCamera;
		}
		p_recv = recv;
		Show(cam);
		// Places the popup 100 along z from the camera's position.
		CUtility.SetLocalZPosition(base.gameObject, cam.transform.position.z + 100f);
		// The content stays hidden until MakeGoldList calls ShowPopup, which activates it and adds
		// a curtain one unit behind it.
		m_popup.SetActiveRecursively(false);
	}

	public override bool OnNetExchangeInfo(CYLERIX_FISHING_ExchangeInfoToC msg)
	{
		PopupLoading.DelInstance();
		// Caches the server list in the static field for later instances, then builds the rows.
		m_items = msg.vecItemId;
		MakeGoldList();
		return false;
	}

	public override bool OnNetExchange(CYLERIX_FISHING_ExchangeToC msg)
	{
		PopupLoading.DelInstance();
		m_requesting = false;
		// Only result 0 updates the stored money and the money display; any other result just
		// clears the loading indicator and the request flag.
		if (msg.nResult == 0)
		{
			GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
			if (PackMoney.IsExist())
			{
				PackMoney.instance.SetMoney(GameGlobal.me);
			}
			PopupChargeResult.GetInstance().ShowChargeGoldSuccess();
		}
		return false;
	}

	public override bool OnNetRestoreLobby(Lobby lobby)
	{
		// If a purchase was pending when the lobby was restored, the displayed money is refreshed
		// and the gold popup closes.
		if (m_requesting)
		{
			if (PackMoney.IsExist())
			{
				PackMoney.instance.UpdateMoney();
			}
			DelInstance();
		}
		return true;
	}

	private void OnError()
	{
	}

	private void ShowResult(string title, string comment)
	{
		PopupBasicS instance = PopupBasicS.GetInstance();
		instance.ShowModal(base.transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK);
		// Places the result box at local z -50 with its own curtain one unit behind it.
		CUtility.SetLocalZPosition(instance.gameObject, -50f);
		instance.SetText(title, comment);
		Curtain curtain = Curtain.Create(m_align.GetCamera(), instance.transform.position.z + 1f);
		curtain.transform.parent = instance.transform;
	}
}
