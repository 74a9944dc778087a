/*
 * Passes collection fish info to one of the container's rows, ignoring indexes past the end, and
 * can move a row to local z 5000.
 */
using UnityEngine;

public class ListItem_ItemCollectionFishList : UIListItemContainerEx {
	public CollectionFishListRow[] m_row = null;
	
	public void SetFishInfo( int row, CollectFishInfo fishInfo ) {
		if ( row >= m_row.Length ) {
			return ;
		}
		
		m_row[row].SetFishInfo( fishInfo );
		
	}
	
	public void HideRow( int row ) {
		CUtility.SetLocalZPosition( m_row[row].gameObject, 5000.0f);
	}
}
