/*
 * Fills one of three gold-item rows of a list container with a master item and buy callback,
 * bringing that row to local z 0.
 */
using UnityEngine;

public class ListItem_ItemGold : UIListItemContainerEx {
	public PopupGoldItemRow[] m_Items = null;
	
	void OnDestroy() {
		m_Items = null;
		
	}
	
	public void SetItem( int row, _FISHING_ITEM_MAST item, PopupGoldItemRow.BuyGoldCallback buyCallBack ) {
		PopupGoldItemRow citem = null;
		// Rows must be set in ascending order: row 0 moves rows 1 and 2 to z 5000, row 1 moves
		// only row 2.
		if ( 0 == row ) {
			citem = m_Items[0];
			CUtility.SetLocalZPosition( m_Items[1].gameObject, 5000.0f );
			CUtility.SetLocalZPosition( m_Items[2].gameObject, 5000.0f );
		}else if ( 1 == row ){
			citem = m_Items[1];
			CUtility.SetLocalZPosition( m_Items[2].gameObject, 5000.0f );
		}else if ( 2 == row ){
			citem = m_Items[2];
			
		}
		CUtility.SetLocalZPosition( citem.gameObject, 0.0f);
		citem.SetItem( item, buyCallBack);
	}
	
}
