/*
 * Binds a special-map record to a pooled list row: Reset hands m_smi to the row's
 * ListItem_ItemTicket and sets m_update, which OnScrollCompleted clears without touching the row
 * further.
 */
using UnityEngine;

public class DataItemSpecial : IBigScrolItemDataEx {
	
	public CYLERIX_FISHING_SpecialMapInfo m_smi;
	
	private	bool				m_update = false;

	public void Reset( IUIListObjectEx listObject ) {
		UIListItemEx listItem = (UIListItemEx)listObject;
		ListItem_ItemTicket lih = listItem.GetComponent<ListItem_ItemTicket>();
		lih.Set( m_smi );
		
		m_update = true;
	}
	
	public void OnScrollCompleted (IUIListObjectEx listObject) {
		if ( m_update ) {
			UIListItemEx listItem = (UIListItemEx)listObject;
			ListItem_ItemTicket lih = listItem.GetComponent<ListItem_ItemTicket>();
			
			m_update = false;
		}
	}
}
