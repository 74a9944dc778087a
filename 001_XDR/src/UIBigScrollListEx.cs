/*
 * Scrolls a long list of IBigScrolItemDataEx entries while building only viewable length / step +
 * 2 list objects and reusing them. AddItem returns whether it built a new object, and the first
 * object fixes the step used for slots, positions and extents. ClipItems binds each data index in
 * view to slot index % m_minItemCount and repositions and Resets the object when its slot changes
 * index. It also passes each item's clipped or unclipped state on to ClipChilds. Slider events and
 * ScrollListTo then call OnScrollCompleted so the data entries can update their bound objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBigScrollListEx : UIScrollListEx
{
	/// <summary>
	/// All entries in list order; their count, not the object count, drives the scroll extent.
	/// </summary>
	protected List<IBigScrolItemDataEx> m_dataList = new List<IBigScrolItemDataEx>();
	/// <summary>
	/// Slot count, starting at 1 so the first AddItem builds an object; it stays 1 when the
	/// measured step is 0.
	/// </summary>
	private int m_minItemCount = 1;
	public GameObject m_prefabItem;
	
	/// <summary>
	/// Objects built so far, capped by the slot count.
	/// </summary>
	private int m_createdItemCount;
	/// <summary>
	/// Item size plus any spacing on the scroll axis, taken from the first object; 0 until then.
	/// </summary>
	private float m_contentHeight;
	
	/// <summary>
	/// Scroll-axis position of the first object; data index n sits at this value minus n steps.
	/// </summary>
	private float m_firstItemPos;
	/// <summary>
	/// Data index shown by each slot, or -1; created on the first AddItem and cleared to null by
	/// ClearList.
	/// </summary>
	private int[] m_vecLinkInfo;

	public override void Start ()
	{
		if( m_started == true )
			return;
		
		base.Start();
		// The slider is optional here; without one, only ScrollListTo triggers OnScrollCompleted.
		if( null != slider )
		{
			slider.AddInputDelegate(SliderMoveDone);
		}
	}
	
	public override void ClearList(bool destroy)
	{
		m_dataList.Clear();
		
		base.ClearList(destroy);
		
		// Restored to 1 so the next AddItem measures the step again.
		m_minItemCount = 1;
		m_createdItemCount = 0;
		m_contentHeight = 0;
		m_firstItemPos = 0;
		m_vecLinkInfo = null;
	}
	
	public IBigScrolItemDataEx GetData(int index)
	{
		// Indices at or past the end return null.
		if( m_dataList.Count <= index )
			return null;
		
		return m_dataList[index];
	}
	
	public int GetDataCount()
	{
		return m_dataList.Count;
	}

	public bool AddItem(IBigScrolItemDataEx data)
	{
		m_dataList.Add( data );
		
		// True means a new object was built for this entry. False means the entry was only stored
		// and the extent grew by one step.
		if( m_minItemCount > m_createdItemCount )
		{
			IUIListObjectEx item = CreateItem( m_prefabItem );
			
			data.Reset(item);
			data.OnScrollCompleted(item);
			
			// The first object sets the step and slot count. Example: viewable width 320 and step
			// 64 give 320/64+2 = 7 slots, all marked -1.
			if( m_createdItemCount == 0 )
			{
				m_contentHeight = GetContentHeight(item);
				if( orientation == ORIENTATION.HORIZONTAL )
				{
					m_firstItemPos = item.transform.localPosition.x;
					if ( m_contentHeight != 0 )
						m_minItemCount = (int)(viewableArea.x / m_contentHeight) + 2;
				}
				else
				{
					m_firstItemPos = item.transform.localPosition.y;
					if ( m_contentHeight != 0 )
						m_minItemCount = (int)(viewableArea.y / m_contentHeight) + 2;
				}
				
				m_vecLinkInfo = new int[m_minItemCount];
				for( int i = 0; i < m_vecLinkInfo.Length; ++i )
				{
					m_vecLinkInfo[i] = -1;
				}
				
				ClipItems();
			}
			
			// The n-th built object is slot n showing data index n, matching n % m_minItemCount
			// while n is below the slot count.
			m_vecLinkInfo[m_createdItemCount] = m_createdItemCount;
			m_createdItemCount++;
			
			return true;
		}
		
		contentExtents += m_contentHeight;
		
		return false;
	}
	
	/// <summary>
	/// Object now bound to a data index, or null when that index has no slot in view.
	/// </summary>
	public IUIListObjectEx IsVisibleItem(int index)
	{
		for( int i = 0; i < m_vecLinkInfo.Length; ++i )
		{
			if( m_vecLinkInfo[i] == index )
			{
				return items[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Edge-to-edge size on the scroll axis; itemSpacing is added when items already exist or
	/// spacingAtEnds is set.
	/// </summary>
	float GetContentHeight(IUIListObjectEx item)
	{
		float retvalue = 0;
		bool  added    = false;
		
		if( orientation == ORIENTATION.HORIZONTAL )
		{
			if( items.Count > 0 )
				added = true;
			else if (spacingAtEnds)
			    added = true;
			
			retvalue = item.BottomRightEdge.x - item.TopLeftEdge.x + (added ? itemSpacing: 0);		
		}
		else
		{
			if( items.Count > 0 )
				added = true;
			else if (spacingAtEnds)
			    added = true;
			
			retvalue = item.TopLeftEdge.y - item.BottomRightEdge.y + (added ? itemSpacing: 0);
		}
		
		return retvalue;
	}
	
	/// <summary>
	/// Mover offset divided by the step, truncated, with negatives as 0. Example: offset 130 and
	/// step 64 give 2. Returns -1 before any step is known.
	/// </summary>
	int GetFirstItemIndex()
	{
		float pos = 0;
		
		if( orientation == ORIENTATION.HORIZONTAL )
		{
			pos = mover.transform.localPosition.x;
		}
		else
		{
			pos = mover.transform.localPosition.y;
		}
		
		int index = -1;
		if ( m_contentHeight != 0 )
		{
			if( pos < 0 )
				pos = 0;
			
			index = (int)(pos / m_contentHeight);
		}
		return index;
	}
	
	/// <summary>
	/// Wraps a data index onto the slots; with 7 slots, index 15 uses slot 1.
	/// </summary>
	int GetLinkItemIndex(int index)
	{
		int itemIndex = -1;
		if ( m_minItemCount != 0 )
			itemIndex = index % m_minItemCount;
		
		return itemIndex;
	}
	
	public override void ClipItems ()
	{
		// Layout is skipped without a mover or objects, with clipping off, or while inactive.
		if ( mover == null || items.Count <= 0 || !clipContents || !gameObject.active)
            return;
	
		if( orientation == ORIENTATION.HORIZONTAL )
		{
			int startItemIndex = GetFirstItemIndex();
			
			if( startItemIndex == -1 )
				return;
			
			float moverPos    = mover.transform.localPosition.x;
			// The view edges are moved into the mover's local space by subtracting its offset.
			float clipTop     = (viewableArea.x * 0.5f) - moverPos;
			float clipBottom  = (viewableArea.x * -0.5f) - moverPos;
			
			// One pass over a window of slot-count indices, touching each slot once since
			// consecutive indices wrap to distinct slots.
			for( int index = startItemIndex; index < startItemIndex+m_minItemCount; ++index )
			{			
				// The window has run past the data, so the slot's object is turned off and the
				// slot marked unbound.
				if( index >= m_dataList.Count )
				{
					int itemIndex = GetLinkItemIndex(index);
					if( itemIndex != -1 )
					{
						if( itemIndex < items.Count )
						{
							items[itemIndex].gameObject.SetActiveRecursively(false);
						}
						
						m_vecLinkInfo[itemIndex] = -1;
					}
					continue;
				}
				
				int linkItem = GetLinkItemIndex(index);
				if( linkItem == -1 )
					continue;
				
				IUIListObjectEx item = items[linkItem];
				
				// The slot shows a different index, so the object is placed at this index's
				// position and refilled by its entry.
				if( m_vecLinkInfo[linkItem] != index )
				{
					Vector3 pos = item.transform.localPosition;
					pos.x = m_firstItemPos - (m_contentHeight * index);
					
					item.transform.localPosition = pos;
					m_dataList[index].Reset(item);

					m_vecLinkInfo[linkItem] = index;
				}
				
				float pos2 = item.transform.localPosition.x;
				
				// Objects reaching a view bound take the clipping rect, and objects fully inside
				// are unclipped; ClipChilds receives the same choice.
				if( ((item.TopLeftEdge.x + pos2) >= clipTop)
					|| ((item.BottomRightEdge.x + pos2) <= clipBottom) )
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
					item.ClippingRect = clientClippingRect;
					ClipChilds( item, true );
				}
				else
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
			        item.Clipped = false;
					ClipChilds( item, false );
				}
			}
		}
		else
		{
			int startItemIndex = GetFirstItemIndex();
			
			if( startItemIndex == -1 )
				return;
			
			float moverPos    = mover.transform.localPosition.y;
			float clipTop     = (viewableArea.y * 0.5f) - moverPos;
			float clipBottom  = (viewableArea.y * -0.5f) - moverPos;
			
			for( int index = startItemIndex; index < startItemIndex+m_minItemCount; ++index )
			{
				if( index >= m_dataList.Count )
				{
					int itemIndex = GetLinkItemIndex(index);
					if( itemIndex != -1 )
					{
						if( itemIndex < items.Count )
						{
							items[itemIndex].gameObject.SetActiveRecursively(false);
						}
						
						m_vecLinkInfo[itemIndex] = -1;
					}
					continue;
				}
				
				int linkItem = GetLinkItemIndex(index);
				if( linkItem == -1 )
					continue;
				
				IUIListObjectEx item = items[linkItem];
				
				if( m_vecLinkInfo[linkItem] != index )
				{
					Vector3 pos = item.transform.localPosition;
					// Y falls by one step per data index.
					pos.y = m_firstItemPos - (m_contentHeight * index);
					
					item.transform.localPosition = pos;
					m_dataList[index].Reset(item);

					m_vecLinkInfo[linkItem] = index;
				}
				
				float pos2 = item.transform.localPosition.y;
				
				if( ((item.TopLeftEdge.y + pos2) >= clipTop)
					|| ((item.BottomRightEdge.y + pos2) <= clipBottom) )
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
					item.ClippingRect = clientClippingRect;
					ClipChilds( item, true );
				}
				else
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
			        item.Clipped = false;
					ClipChilds( item, false );
				}
			}
		}
	}

	/// <summary>
	/// Added to the slider in Start; release, tap and release outside the control each mark the end
	/// of a scroll.
	/// </summary>
	public void SliderMoveDone( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE )
		{
			OnScrollCompleted();
		}
		else if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			OnScrollCompleted();
		}
		else if( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF )
		{
			OnScrollCompleted();
		}

	}
	
	/// <summary>
	/// After moving, the entries bound at the new offset are refreshed.
	/// </summary>
	public override void ScrollListTo ( float pos )
	{
		base.ScrollListTo (pos);
		
		OnScrollCompleted();
	}
	
	protected override void OnScrollCompleted()
	{
		int firstItemIndex = GetFirstItemIndex();
		// With no measured step there is no window to walk.
		if( firstItemIndex == -1 )
			return;
		
		// Each object in the current window is handed to the data entry it shows, stopping at the
		// last entry.
		for( int index = firstItemIndex; index < firstItemIndex+m_minItemCount; ++index )
		{
			if( index >= m_dataList.Count )
				break;
			
			int itemIndex = GetLinkItemIndex(index);
			if( itemIndex != -1 && itemIndex < items.Count )
			{
				IUIListObjectEx item = items[itemIndex];
				m_dataList[index].OnScrollCompleted(item);
			}
		}
	}

	/// <summary>
	/// The extent becomes step times entry count, covering entries with no object built.
	/// </summary>
	protected override void PositionVertically(bool updateExtents)
	{
		base.PositionVertically( updateExtents );
		
		contentExtents = m_contentHeight * m_dataList.Count;
	}
	
	protected override void PositionHorizontally(bool updateExtents)
	{
		base.PositionHorizontally( updateExtents );
		
		contentExtents = m_contentHeight * m_dataList.Count;
	}
}
