/*
 * Checks for purchases that were paid but not yet delivered. When the network is connected, Start
 * registers for network and Caramel purchase callbacks, shows a loading popup and asks the shop
 * controller to deliver. OnPurchase copies the delivered items from the "Purchasing.Delivery"
 * flavor into a queue, and ShowPurchaseSuccess credits and shows them one at a time through
 * PopupChargeResult. A Caramel purchase error or an empty queue ends the check through the private
 * Destroy, which sets the static m_checked flag and removes the game object.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckPurchase : MonoBehaviourEx
{
	/// <summary>
	/// Set to true by Destroy; nothing in this class clears it.
	/// </summary>
	public static bool m_checked = false;

	public static CheckPurchase m_instance;
	[System.NonSerialized] public Camera m_cam;

	List<Item> m_goods;

	static public void Create( Camera cam, UIInputEx recv, Transform parent, float zValue )
	{
		GameObject parentObj = new GameObject( "PCR CheckPurchase" );
		parentObj.transform.parent = parent;
		CUtility.SetLocalZPosition( parentObj, zValue );
		m_instance = parentObj.AddComponent<CheckPurchase>();
		m_instance.Init( cam, recv );
	}

	public void Init( Camera cam, UIInputEx recv )
	{
		m_cam = cam;
		p_recv = recv;
	}

	void Start()
	{
		if( !NetFish.instance.IsConnected() ) { Destroy(); return; }

		NetFish.instance.HandlerAdd( this );
		CaramelBehaviour.AddHandler<string>( ref Caramel.instance.OnPurchase,  OnPurchase  );

		PopupLoading.Create( m_cam, transform.position.z );
		Caramel.instance.controller.XShopDeliver();
	}

	void OnDestroy()
	{
		m_instance = null;

		// Handlers are added only after Start passes the connection check, so this test avoids
		// removing handlers that were never added.
		if( NetFish.instance.IsHandlerRegistered( this ) )
		{
			NetFish.instance.HandlerRemove( this );
			CaramelBehaviour.RemoveHandler<string>( ref Caramel.instance.OnPurchase,  OnPurchase );
		}
	}

	void OnPurchase( string goods )
	{
		Flavor itemsFlavor = Caramel.instance.GetFlavor( "Purchasing.Delivery" );
		if( itemsFlavor != null )
		{
			Item[] items = itemsFlavor.Get<Item[]>( "Items" );

			m_goods = new List<Item>();

			foreach( Item item in items )
		 	{
				m_goods.Add( item );
			}
		}

		PopupLoading.DelInstance();

		ShowPurchaseSuccess();
	}

	public void ShowPurchaseSuccess()
	{
		// A missing delivery flavor leaves m_goods null, so this also ends the check when nothing
		// was delivered.
		if( null == m_goods || 0 == m_goods.Count ) { Destroy(); return; }

		Item item = m_goods[ 0 ];
		m_goods.RemoveAt( 0 );

		// Each call takes the head of the queue. A null entry is dropped without being shown, and
		// the item's _remainCount is credited to cash before the result popup opens.
		if( item != null )
		{
			GameGlobal.me.MoneyAddCash( item._remainCount );
			if( PackMoney.IsExist() ) PackMoney.instance.SetMoney( GameGlobal.me );
		
			PopupChargeResult.GetInstance().ShowPurchase( m_cam, this, transform, item );
		}
	}

	public override bool OnNetCaramelError()
	{
		PopupLoading.DelInstance();

		bool notifyError = false;

		if( Caramel.instance.errorDomain == Caramel.Domain.Caramel )
		{
			if( Caramel.instance.error == Caramel.Error.PurchaseFailed     ) notifyError = true;
			if( Caramel.instance.error == Caramel.Error.PurchaseUndelivered ) notifyError = true;
		}

		// Only PurchaseFailed and PurchaseUndelivered in the Caramel domain end the check and
		// return false; any other error returns true and keeps it open.
		if( notifyError ) { Destroy(); return false; }

		return true;
	}

	public override void OnInputEx( GameObject go )
	{
		if( go.name.StartsWith( "PCR " ) )
		{
			SoundManager.GetInstance().Play( "fish_button", false, false );

			if( go.name.EndsWith( "OK" ) ) base.OnInputEx( go );
		}
	}

	void Destroy()
	{
		PopupChargeResult.DelInstance();

		m_checked = true;
		m_instance = null;
		base.OnInputEx( gameObject );
		Destroy( gameObject );
	}
}
