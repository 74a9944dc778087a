/*
 * Holds the data for one item row in a recycled list and loads its icon lazily. Reset binds the
 * fields to the row's ListItem_ItemHorizon and shows the cached icon or a default one. After a
 * Reset, OnScrollCompleted loads the icon once scrolling stops and keeps it for later Resets.
 */
using XDR;
using UnityEngine;

public class DataItemHorizon : IBigScrolItemDataEx {
	
	public _FISHING_ITEM_MAST 	m_itemMaster;
	public _FISHING_ITEM	  	m_item;
	public NetUser 				m_user;
	public bool					m_cash = false;
	public object 				m_data = null;
	public _FISHING_LvUpDiscountShopInfo m_discount = null;
	public bool					m_gift = false;
	
	/// <summary>
	/// Null until a load succeeds; a failed load leaves it null, so the next Reset and scroll
	/// completion try again.
	/// </summary>
	public Texture2D			m_iconCache = null;
	
	private	bool				m_update = false;
	
	public void Reset( IUIListObjectEx listObject ) {
		UIListItemEx listItem = (UIListItemEx)listObject;
		listItem.data = m_data;
		ListItem_ItemHorizon lih = listItem.GetComponent<ListItem_ItemHorizon>();
		lih.Set( m_itemMaster, m_item, m_user, m_cash, m_data, m_discount, m_gift );
		
		if ( null != m_iconCache ) {
			lih.IconSet( m_iconCache );
		}else {
			lih.IconSet( SceneUtility.GetDefaultIcon() );
		}
		m_update = true;
	}
	
	public void OnScrollCompleted (IUIListObjectEx listObject) {
		if ( m_update ) {
			
			UIListItemEx listItem = (UIListItemEx)listObject;
			ListItem_ItemHorizon lih = listItem.GetComponent<ListItem_ItemHorizon>();
			
			if ( null == m_iconCache && null != m_itemMaster ) {
				m_iconCache = ResourceManager.GetInstance().LoadHab<Texture2D>( eResourceType.IconItem, m_itemMaster.str2dImgName);
				if ( null == m_iconCache ) {
					lih.IconSet( SceneUtility.GetDefaultIcon() );
				}else {
					lih.IconSet( m_iconCache );
				}
			}
			
			m_update = false;
		}
	}
}
