/*
 * Binds a User to a ListItemBuddy row. Reset fills the row and shows the default photo, and the
 * next OnScrollCompleted downloads the real photo once, only while NetFish is connected; m_update
 * is cleared either way.
 */
using UnityEngine;
using CaramelHelper;
using XLO.Client;

public class ListItemBuddyData : IBigScrolItemDataEx
{
	/// <see cref="IBigScrolItemDataEx"/>
	public UIInputEx m_recv;
	public User m_user;
	
	bool m_update;
	
	public ListItemBuddyData()
	{
	}
	
	/// <see cref="IBigScrollListItemInputCallback"/>
	public void Reset (IUIListObjectEx listObject)
	{
		ListItemBuddy item = ((UIListItemEx)listObject).GetComponent<ListItemBuddy>();
		item.Set(m_recv, m_user);
		item.DefaultMyPhoto();
		
		m_update = true;
	}
	
	/// <see cref="IBigScrollListItemInputCallback"/>
	public void OnScrollCompleted (IUIListObjectEx listObject)
	{
		if(m_update) {
			ListItemBuddy item = ((UIListItemEx)listObject).GetComponent<ListItemBuddy>();
			if(NetFish.instance.IsConnected()) {
				item.UpdateMyPhoto();
			}
			m_update = false;
		}
	}
}
