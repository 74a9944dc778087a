/*
 * A cash shop popup. On Start it registers for network and Caramel shop and purchase callbacks,
 * then either builds the list from the static m_items or requests the shop list. When that list
 * arrives, OnUpdateShop fills m_items and builds the list. Buying records the chosen item and
 * launches a store purchase, and OnPurchase credits the cash and shows PopupChargeResult. Caramel
 * errors remove curtains and loading, and undelivered purchases go through a retry sequence
 * counted by m_retryCount that ends in a dialog offering a reload. Destroy, run from OnDestroy,
 * undoes the registrations and the optional global view.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupCash : Popup
{
	public UIScrollListEx m_list;
	public SpriteText m_staticChargeCash;
	public GameObject m_popup;
	public UIButtonScaleEx m_btnClose;

	GameObject m_objectGlobalView = null;
	Curtain m_buyCurtain;
	static protected PopupCash m_instance = null;
	/// <summary>
	/// Copied from the chosen item in OnBtnBuyCash because the purchase callback only receives a
	/// goods string.
	/// </summary>
	string m_buyItem_Type = string.Empty;
	int m_buyItem_TotalCount;
	int m_buyItem_RemainCount;
	/// <summary>
	/// Number of delivery retries for the current purchase; each new purchase resets it to zero.
	/// </summary>
	int m_retryCount;

	private enum DIALOG_TYPE
	{
		NONE = 0,
		MAX_CASH,				//! 최대 소지 한도 초과
		PURCHASE_FAILED,		//! 구매실패
		PURCHASE_UNDELIVERED,	//! 코인미지급
		PURCHASE_UNDELIVERED_REBOOT,	//! 코인미지급 후 재시작
	};
	/// <summary>
	/// Records which PopupBasicS dialog is open, so OnInputEx can tell what its buttons mean.
	/// </summary>
	DIALOG_TYPE m_dialogType = DIALOG_TYPE.NONE;

	static public PopupCash GetInstance()
	{
		if( null == m_instance )
			m_instance = CUtility.Instantiate<PopupCash>( "Prefab/Popup/Popup Cash" );
		return m_instance;
	}

	static public void DelInstance()
	{
		if( null != m_instance )
		{
			GameObject.Destroy( m_instance.gameObject );
			m_instance = null;
		}
		else
		{
			CAssert.Test( false );
		}
	}

	static public bool IsExist()
	{
		return null != m_instance;
	}

	public override void Destroy()
	{
		CaramelBehaviour.RemoveHandler<string>( ref Caramel.instance.OnUpdateShop, OnUpdateShop );
		CaramelBehaviour.RemoveHandler<string>( ref Caramel.instance.OnPurchase,   OnPurchase   );
		NetFish.instance.HandlerRemove( this );

		if( null != m_objectGlobalView ) { SceneUtility.DestroyGlobalView( m_objectGlobalView ); m_objectGlobalView = null; }

		m_list = null;
		m_staticChargeCash = null;
		m_popup = null;
	}

	/// <summary>
	/// Shop items shared across instances; OnUpdateShop fills it and OnDestroy clears it.
	/// </summary>
	public static List<Item> m_items = null;

	public void ShowGlobal(  UIInputEx recv )
	{
		m_objectGlobalView = SceneUtility.CreateGlobalView( true );
		Camera cam = m_objectGlobalView.GetComponent<Camera>();
		transform.parent = cam.transform;
		Show( cam, recv );
		p_recv = recv;
	}

	public override void Start()
	{
		base.Start();

		m_staticChargeCash.Text = "Need more cash?";
		m_btnClose.scriptToInvokeEx = this;

		NetFish.instance.HandlerAdd( this );
		CaramelBehaviour.AddHandler<string>( ref Caramel.instance.OnUpdateShop, OnUpdateShop );
		CaramelBehaviour.AddHandler<string>( ref Caramel.instance.OnPurchase,   OnPurchase   );

		if( null == m_items ) RequestShopList();
		else MakeCashList();
	}

	public override void OnDestroy()
	{
		Destroy();

		m_instance = null;
		m_items = null;
		base.OnDestroy();
	}

	public void OnBtnBuyCash( Item item )
	{
		SoundManager.GetInstance().Play( "fish_button", false, false );

		long totalCash = item._totalCount + GameGlobal.me.MoneyGetCash();
		// Refuses a purchase that would push cash past 9,999,999. For example, holding 9,990,000
		// and buying 20,000 gives 10,010,000, so the limit dialog opens and no purchase starts.
		if( 9999999L < totalCash ) { ShowDialog( DIALOG_TYPE.MAX_CASH ); return; }

		// This curtain stays until OnPurchase or OnNetCaramelError destroys it.
		m_buyCurtain = Curtain.Create( m_align.GetCamera(), transform, -50.0f );

		m_buyItem_Type = item._type;
		m_buyItem_TotalCount = item._totalCount;
		m_buyItem_RemainCount = item._remainCount;
		m_retryCount = 0;

		Caramel.instance.controller.LaunchPurchase( item._goods );		
	}

	public override void OnInputEx( GameObject go )
	{
		if( go.name.StartsWith( "PopupBasicS " ) )
		{
			SoundManager.GetInstance().Play( "fish_button", false, false );

			// For the plain undelivered dialog, any button retries delivery.
			if( m_dialogType == DIALOG_TYPE.PURCHASE_UNDELIVERED )
			{
				RetryDeliver();
			}
			else if( m_dialogType == DIALOG_TYPE.PURCHASE_UNDELIVERED_REBOOT )
			{
				if( go.name.EndsWith( "Left" ) )
				{
					// Cancel drops the stored purchase flavor, trying "Purchasing.InApp" first and
					// then "Purchasing.Delivery", and restarts from LogoRatingScene.
					Flavor inApp = Caramel.instance.GetFlavor( "Purchasing.InApp" );
					if( inApp == null )
						inApp = Caramel.instance.GetFlavor( "Purchasing.Delivery" );

					if( inApp != null )
						Caramel.instance.RemoveFlavor( inApp );

					Application.LoadLevel( "LogoRatingScene" );
				}
				else if( go.name.EndsWith( "Right" ) )
				{
					RetryDeliver();
				}
			}

			// Every PopupBasicS answer closes the dialog, including MAX_CASH and PURCHASE_FAILED,
			// which need no other action.
			PopupBasicS.DelInstance();
		}
		else if( go.name.StartsWith( "PCR " ) )
		{
			if( go.name.EndsWith( "OK" ) )
			{
				SoundManager.GetInstance().Play( "fish_popup_close", false, false );

				PopupChargeResult.DelInstance();
				DelInstance();
			}
		}
		else if( go.name.StartsWith( "PCH " ) )
		{
			SoundManager.GetInstance().Play( "fish_popup_close", false, false );

			DelInstance();
		}
		
		// All input, handled or not, is also passed on to the base handler.
		base.OnInputEx( go );
	}

	void ShowPopup()
	{
		Curtain curtain = Curtain.Create( m_align.GetCamera(), transform.position.z + 1.0f );
		curtain.transform.parent = transform;

		m_popup.SetActiveRecursively( true );
	}

	void MakeCashList()
	{
		if( null == m_items ) return;

		ShowPopup();

		GameObject itemRow = Resources.Load( "Prefab/ListItem/ListItem Cash" ) as GameObject;

		int index = 0;
		ListItem_ItemCash cashListItem = null;

		foreach( Item item in m_items )
		{
			// Each row holds three items, and a new row is made whenever index wraps to 0. For
			// example, seven items give rows of 3, 3 and 1.
			if( 0 == index )
			{
				IUIListObjectEx listItem = m_list.CreateItem( itemRow );
				cashListItem = listItem.gameObject.GetComponent<ListItem_ItemCash>();
			}

			cashListItem.SetItem( index, item, OnBtnBuyCash );

			index = ( index + 1 ) % 3;
		}
	}

	public void Show( Camera cam, UIInputEx recv )
	{
		if( null == cam ) cam = Camera.mainCamera;
		p_recv = recv;
		base.Show( cam );

		CUtility.SetLocalZPosition( gameObject, cam.transform.position.z + 100.0f );
		// The body stays hidden until MakeCashList calls ShowPopup.
		m_popup.SetActiveRecursively( false );
	}

	void RequestShopList()
	{
		if( false == NetFish.instance.IsConnected() ) return;

		PopupLoading.Create( m_align.GetCamera(), transform.position.z - 10.0f );

		// Markets SA and SG use a mall id with their code appended; all others use the plain id.
		string mall = "10185";
		if( Caramel.instance.controller._marketCode == "SA" || Caramel.instance.controller._marketCode == "SG" )
			mall = "10185_" + Caramel.instance.controller._marketCode;

		Caramel.instance.controller.XShopList( mall, "0" );
	}

	void OnUpdateShop( string shop )
	{
		m_items = new List<Item>();

		foreach( Item item in Caramel.instance._shops[ shop ] )
		{
			m_items.Add( item );
		}

		PopupLoading.DelInstance();
		MakeCashList();
	}

	public override bool OnNetCaramelError()
	{
		if( null != m_buyCurtain ) { Destroy( m_buyCurtain.gameObject ); m_buyCurtain = null; }

		PopupLoading.DelInstance();

		// Only PurchaseFailed and PurchaseUndelivered in the Caramel domain are handled here and
		// return false; any other error is logged and returns true.
		if( Caramel.instance.errorDomain == Caramel.Domain.Caramel )
		{
			if( Caramel.instance.error == Caramel.Error.PurchaseFailed      ) { ShowDialog( DIALOG_TYPE.PURCHASE_FAILED      ); return false; }
			// For an undelivered purchase, the first error retries silently, errors with
			// m_retryCount 1 to 5 show the Retry dialog, and later ones show Cancel/Retry with a
			// reload. For example, after the silent retry the count is 1, so the next failure
			// opens the Retry dialog.
			if( Caramel.instance.error == Caramel.Error.PurchaseUndelivered ) { if( 0 == m_retryCount ) RetryDeliver(); else if( 5 >= m_retryCount ) ShowDialog( DIALOG_TYPE.PURCHASE_UNDELIVERED ); else ShowDialog( DIALOG_TYPE.PURCHASE_UNDELIVERED_REBOOT ); return false; }
		}

		// Keeps only the last nine digits of the user number so that it fits in an int for the
		// report.
		int sno = (int)( GameGlobal.me.m_user._number % 1000000000 );
		string report = "PopupCash-CaramelError: sno:" + sno + " domain:" + Caramel.instance.errorDomain + " error:" + Caramel.instance.error + " msg:" + Caramel.instance.errorMessage + " desc:" + Caramel.instance.errorDescription;
		WBERS.Log( report );

		return true;
	}

	void RetryDeliver()
	{
		// Each retry shows loading and counts itself; success comes back through OnPurchase and
		// failure through OnNetCaramelError.
		PopupLoading.Create( m_align.GetCamera(), transform, -30.0f );

		++m_retryCount;
		Caramel.instance.controller.XShopDeliver();
	}

	void OnPurchase( string goods )
	{
		// Also checks the curtain's game object, since the field can still refer to a Unity object
		// that has already been destroyed.
		if( null != m_buyCurtain && null != m_buyCurtain.gameObject) { Destroy( m_buyCurtain.gameObject ); m_buyCurtain = null; }

		PopupLoading.DelInstance();

		// Credits the full total count, while the result popup shows the remaining count.
		GameGlobal.me.MoneyAddCash( m_buyItem_TotalCount );
		if( PackMoney.IsExist() ) PackMoney.instance.SetMoney( GameGlobal.me );
		
		base.OnInputEx( gameObject );

		// A remaining count of 0 is shown as the total instead.
		if( 0 == m_buyItem_RemainCount ) m_buyItem_RemainCount = m_buyItem_TotalCount;
		PopupChargeResult.GetInstance().ShowPurchase( m_align.GetCamera(), this, transform, m_buyItem_Type, m_buyItem_RemainCount );
	}

	void ShowDialog( DIALOG_TYPE dialogType )
	{
		PopupLoading.DelInstance();

		m_dialogType = dialogType;

		PopupBasicS popup = PopupBasicS.GetInstance();

		if( dialogType == DIALOG_TYPE.MAX_CASH )
		{
			popup.ShowModal( transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK, false, false );
			popup.SetText( "Cannot purchase.", "This purchase will exceed the cash limit. You may only have up to 9,999,999 cash." );
		}
		else if( dialogType == DIALOG_TYPE.PURCHASE_FAILED )
		{
			popup.ShowModal( transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK, false, false );
			popup.SetText( "Purchase Cash", "Payment unsuccessful.\nPlease try again." );
		}
		else if( dialogType == DIALOG_TYPE.PURCHASE_UNDELIVERED )
		{
			popup.ShowModal( transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK, false, false );
			popup.SetText( "Purchase Cash", "Payment timed out.\nPlease try again." );
			popup.m_buttonOK.m_texts[ 0 ].Text = "Retry";
		}
		else if( dialogType == DIALOG_TYPE.PURCHASE_UNDELIVERED_REBOOT )
		{
			popup.ShowModal( transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.Two, true, false );
			popup.SetText( "Purchase Cash", "Payment timed out.\nPlease try again." );
			popup.SetButton( "Cancel", "Retry" );
		}

		// Every dialog sits at local z -50 with its own curtain one unit behind it.
		CUtility.SetLocalZPosition( popup.gameObject, -50.0f );
		Curtain curtain = Curtain.Create( m_align.GetCamera(), popup.transform.position.z + 1.0f );
		curtain.transform.parent = popup.transform;
	}
}
