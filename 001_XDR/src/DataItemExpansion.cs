/*
 * Supplies the slot-expansion row of a bag list: Reset configures the row's ListItem_ItemHorizon
 * with the input receiver and bag type, and the scroll-completed hook only clears the update flag.
 */
using UnityEngine;

public class DataItemExpansion : IBigScrolItemDataEx {
	public UIInputEx m_recv;
	public PackMyBag.LIST m_type;

	private	bool				m_update = false;
	
	public void Reset( IUIListObjectEx listObject ) {
		UIListItemEx listItem = (UIListItemEx)listObject;
		ListItem_ItemHorizon lih = listItem.GetComponent<ListItem_ItemHorizon>();
		lih.Set( m_recv, m_type );
		m_update = true;
	}
	
	public void OnScrollCompleted (IUIListObjectEx listObject) {
		if ( m_update ) {
			m_update = false;
		}
	}
}
