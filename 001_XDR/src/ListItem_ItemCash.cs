/*
 * Fills one of three cash-item rows of a list container and brings it to local z 0.
 */
using UnityEngine;

public class ListItem_ItemCash : UIListItemContainerEx {
	public PopupCashItemRow[] m_Items = null;
	
	void OnDestroy() {
		m_Items = null;
		
	}
	
	public void SetItem( int row, Item item, PopupCashItemRow.BuyCashCallback buyCallBack ) {
		PopupCashItemRow citem = null;
		// Fill rows in ascending order: setting row 0 moves rows 1 and 2 to z 5000, row 1 moves
		// only row 2, so two items leave row 2 away.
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
