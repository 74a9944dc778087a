/*
 * Displays one collection group in a list: its title, a caught/total counter or a finish image, a
 * dotted separator unless it is last, and a selection highlight. SetInfo renders a group and
 * resets it to unselected. A touch forwards the item to the delegate set through
 * SetSelectDelegate, and OnSelect switches bar and text colors.
 */
using UnityEngine;

public class ListItem_ItemCollectionGroup : UIListItemContainerEx {
	public SpriteText m_textName = null;
	public SpriteText m_textCount = null;
	public PackedSprite m_barImage = null;
	public PackedSprite m_finishImage = null;
	public PackedSprite m_dotlineImage = null;
	public UIButton m_btn = null;
	public Color m_selectedColor;
	public Color m_unselectedColor;
	
	
	public delegate void SelectListDelegate( ListItem_ItemCollectionGroup selectedItem );
	
	private bool m_isLast = false;
	
	public CollectionGroupInfo m_groupInfo = null;
	
	private SelectListDelegate selectListDelegate = null;
	
	
	public void SetInfo( CollectionGroupInfo groupInfo, bool isLast ) {
		m_groupInfo = groupInfo;
		m_isLast = isLast;
		
		Display();
		
		OnSelect( false );
	}
	
	public void SetSelectDelegate( SelectListDelegate del ) {
		selectListDelegate = del;
	}
	
	private void Display() {
		m_textName.Text = m_groupInfo.collectionMastData.strTitle;
		int catchedCount = m_groupInfo.catchedCount;
		int fishCount = m_groupInfo.fishList.Count;
		// With 3 of 5 caught this shows "(3/5)"; at 5 of 5 or more, and also at 0 of 0, the
		// counter moves to z 5000 and the finish image to -2.
		m_textCount.Text = string.Format("({0:D}/{1:D})", catchedCount, fishCount);
		
		if ( catchedCount >= fishCount ) {
			CUtility.SetLocalZPosition( m_finishImage.gameObject, -2.0f);
			CUtility.SetLocalZPosition( m_textCount.gameObject, 5000.0f);
		}else {
			CUtility.SetLocalZPosition( m_finishImage.gameObject, 5000.0f);
			CUtility.SetLocalZPosition( m_textCount.gameObject, -2.0f);
		}
		
		// The last group in the list drops its dotted separator line.
		if ( m_isLast ) {
			CUtility.SetLocalZPosition( m_dotlineImage.gameObject, 5000.0f);
		}else {
			CUtility.SetLocalZPosition( m_dotlineImage.gameObject, -2.0f);
		}
	}
	
	private void OnBtnTouched() {
		// Touches do nothing until a delegate has been registered.
		if ( null != selectListDelegate ) {
			selectListDelegate.Invoke( this );
		}
	}
	
	public void OnSelect( bool selected ) {
		if ( selected ) {
			CUtility.SetLocalZPosition( m_barImage.gameObject, 0.0f);
			m_textName.SetColor( m_selectedColor );
			m_textCount.SetColor( m_selectedColor );
		}else {
			CUtility.SetLocalZPosition( m_barImage.gameObject, 5000.0f );
			m_textName.SetColor( m_unselectedColor );
			m_textCount.SetColor( m_unselectedColor );
		}
	}
	
}
