/*
 * Shows a long list but builds only enough list objects to cover the viewable area plus two, and
 * reuses them as the list scrolls. AddItem stores every data entry and builds objects until that
 * count is reached. The first object also sets the per-item step, which sizes the slot window and
 * the scroll extents. ClipItems maps each data index in the visible window to slot index %
 * m_minItemCount. When that slot held another index, ClipItems moves the object into place and has
 * the data entry Reset it. Slider releases, taps and ScrollListTo call OnScrollCompleted, which
 * hands each bound object to its data entry, and clicks also notify scriptToInvokeEx.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIBigScrollList : UIScrollList
{
	/// <summary>
	/// Every data entry in list order; its count, not the number of list objects, sets the scroll
	/// extent.
	/// </summary>
	protected List<IBigScrolItemData> m_dataList = new List<IBigScrolItemData>();
	/// <summary>
	/// Number of reusable slots. It starts at 1 so the first AddItem always builds an object, then
	/// becomes viewable length / step + 2, and stays 1 if the step is 0.
	/// </summary>
	private int m_minItemCount = 1;
	public GameObject m_prefabItem;
	public UIInputEx scriptToInvokeEx;
	
	/// <summary>
	/// List objects built so far; AddItem stops building once this reaches m_minItemCount.
	/// </summary>
	private int m_createdItemCount;
	/// <summary>
	/// Distance between neighbouring items on the scroll axis, meaning item size plus any spacing,
	/// measured from the first object; it is 0 before that.
	/// </summary>
	private float m_contentHeight;
	
	/// <summary>
	/// Scroll-axis position of the first object; data index n is placed at this value minus n times
	/// the step.
	/// </summary>
	private float m_firstItemPos;
	/// <summary>
	/// For each slot, the data index it currently shows, or -1 for none; allocated by the first
	/// AddItem and set back to null by ClearList.
	/// </summary>
	private int[] m_vecLinkInfo;
	
	public override void Start ()
	{
		// Skips base setup and the delegate registration when m_started is already set, so the
		// slider delegate is added only once.
		if( m_started == true )
			return;
		
		base.Start();
		slider.AddInputDelegate(SliderMoveDone);
	}
	
	public override void ClearList(bool destroy)
	{
		m_dataList.Clear();
		
		base.ClearList(destroy);
		
		// Back to 1, so the next AddItem again builds one object and measures the step again.
		m_minItemCount = 1;
		m_createdItemCount = 0;
		m_contentHeight = 0;
		m_firstItemPos = 0;
		m_vecLinkInfo = null;
	}
	
	public IBigScrolItemData GetData(int index)
	{
		// An index at or past the end gives null instead of throwing.
		if( m_dataList.Count <= index )
			return null;
		
		return m_dataList[index];
	}

	public void AddItem(IBigScrolItemData data)
	{
		m_dataList.Add( data );
		
		// Below the slot count, a new object is built and filled from this entry. Otherwise only
		// the scroll extent grows by one step.
		if( m_minItemCount > m_createdItemCount )
		{
			IUIListObject item = CreateItem( m_prefabItem );
			
			data.Reset(item);
			data.OnScrollCompleted(item);
			
			// For the first object, this measures the step, sizes the slot window and marks every
			// slot unbound. Example: viewable height 500 and step 100 give 500/100+2 = 7 slots.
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
				
				// Runs while every slot is -1, so the first object is moved to its position for
				// data index 0 and Reset.
				ClipItems();
			}
			
			// Objects are built in data order, so object n is slot n and shows data index n, which
			// equals n % m_minItemCount while n is below the slot count.
			m_vecLinkInfo[m_createdItemCount] = m_createdItemCount;
			m_createdItemCount++;		
		}
		else
		{
			contentExtents += m_contentHeight;
		}
	}
	
	/// <summary>
	/// Returns the object now showing a data index, or null when no slot holds it; slot i is
	/// items[i].
	/// </summary>
	public IUIListObject IsVisibleItem(int index)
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
	/// Item size along the scroll axis taken from its edges, plus itemSpacing when the list already
	/// holds items or spacingAtEnds is set.
	/// </summary>
	float GetContentHeight(IUIListObject item)
	{
		float retvalue = 0;
		bool added = false;
		
		if( orientation == ORIENTATION.HORIZONTAL )
		{
			if (items.Count > 0)
				added = true;
			else if (spacingAtEnds)
			    added = true;
			
			retvalue = item.BottomRightEdge.x - item.TopLeftEdge.x + (added ? itemSpacing: 0);		
		}
		else
		{
			if (items.Count > 0)
				added = true;
			else if (spacingAtEnds)
			    added = true;
			
			retvalue = item.TopLeftEdge.y - item.BottomRightEdge.y + (added ? itemSpacing: 0);
		}
		
		return retvalue;
	}
	
	/// <summary>
	/// Data index at the start of the view is the mover offset divided by the step and truncated,
	/// with negative offsets counted as 0. Example: offset 250 and step 100 give 2. It is -1 while
	/// the step is 0.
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
	/// Slot showing a data index is the index modulo the slot count; for example, index 9 with 7
	/// slots uses slot 2.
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
		// Nothing is laid out without a mover, with no objects, with clipping off or while this
		// object is inactive.
		if ( mover == null || items.Count <= 0 || !clipContents || !gameObject.active)
            return;
	
		if( orientation == ORIENTATION.HORIZONTAL )
		{
			int startItemIndex = GetFirstItemIndex();
			
			if( startItemIndex == -1 )
				return;
			
			float moverPos = mover.transform.localPosition.x;
			// View bounds in the mover's local space: half the viewable length either side,
			// shifted against the mover offset.
			float clipTop = (viewableArea.x * 0.5f) - moverPos;
			float clipBottom = (viewableArea.x * -0.5f) - moverPos;
			
			// Walks one window of m_minItemCount data indices; consecutive indices map to distinct
			// slots, so each slot is visited once.
			for( int index = startItemIndex; index < startItemIndex+m_minItemCount; ++index )
			{			
				// The window runs past the data, so that slot's object is deactivated and the slot
				// marked unbound.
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
				
				IUIListObject item = items[linkItem];
				
				// The slot shows another index, so the object moves to this index's position and
				// the data entry fills it.
				if( m_vecLinkInfo[linkItem] != index )
				{
					Vector3 pos = item.transform.localPosition;
					pos.x = m_firstItemPos - (m_contentHeight * index);
					
					item.transform.localPosition = pos;
					m_dataList[index].Reset(item);

					m_vecLinkInfo[linkItem] = index;
				}
				
				float pos2 = item.transform.localPosition.x;
				
				// An object reaching either view bound gets the clipping rect, and one wholly
				// inside is shown unclipped; both paths reactivate and unhide it.
				if( ((item.TopLeftEdge.x + pos2) >= clipTop)
					|| ((item.BottomRightEdge.x + pos2) <= clipBottom) )
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
					item.ClippingRect = clientClippingRect;
				}
				else
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
			        item.Clipped = false;
				}
			}
		}
		else
		{
			int startItemIndex = GetFirstItemIndex();
			
			if( startItemIndex == -1 )
				return;
			
			float moverPos = mover.transform.localPosition.y;
			float clipTop = (viewableArea.y * 0.5f) - moverPos;
			float clipBottom = (viewableArea.y * -0.5f) - moverPos;
			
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
				
				IUIListObject item = items[linkItem];
				
				if( m_vecLinkInfo[linkItem] != index )
				{
					Vector3 pos = item.transform.localPosition;
					// Y positions fall as the data index grows.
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
				}
				else
				{
					if( !item.gameObject.active )
					{
						item.gameObject.SetActiveRecursively(true);
					}
					
					item.Hide( false );
			        item.Clipped = false;
				}
			}
		}
	}

	/// <summary>
	/// Registered on the slider in Start; a release, a tap or a release outside the control each
	/// ends a scroll.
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
	/// After the jump, the entries bound at the new position are refreshed.
	/// </summary>
	public override void ScrollListTo ( float pos )
	{
		base.ScrollListTo (pos);
		
		OnScrollCompleted();
	}
	
	/// <summary>
	/// Gives each object in the current window to the data entry it shows, stopping at the end of
	/// the data.
	/// </summary>
	protected override void OnScrollCompleted()
	{
		int firstItemIndex = GetFirstItemIndex();
		
		for( int index = firstItemIndex; index < firstItemIndex+m_minItemCount; ++index )
		{
			if( index >= m_dataList.Count )
				break;
			
			int itemIndex = GetLinkItemIndex(index);
			if( itemIndex != -1 && itemIndex < items.Count )
			{
				IUIListObject item = items[itemIndex];
				m_dataList[index].OnScrollCompleted(item);
			}
		}
	}
	
	/// <summary>
	/// Base click handling runs first, then scriptToInvokeEx receives the list's game object.
	/// </summary>
	public override void DidClick( IUIListObject item )
	{
		base.DidClick(item);
		
		if( scriptToInvokeEx != null )
		{
			scriptToInvokeEx.OnInputEx(gameObject);
		}
	}

	/// <summary>
	/// Replaces the base extent with step times data count, so scrolling reaches entries that have
	/// no object of their own.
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
