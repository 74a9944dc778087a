/*
 * Binds a competition record to a pooled list row: Reset pushes m_fcmi into the row's
 * ListItem_ItemTicket and raises m_update, and OnScrollCompleted only lowers that flag again.
 */
using UnityEngine;


public class DataItemCompetition : IBigScrolItemDataEx {
	
	public _FISHING_FishingCompetitionMastInfo m_fcmi;
	
	private	bool				m_update = false;
	
	public void Reset( IUIListObjectEx listObject ) {
		UIListItemEx listItem = (UIListItemEx)listObject;
		ListItem_ItemTicket lih = listItem.GetComponent<ListItem_ItemTicket>();
		lih.Set( m_fcmi );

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
