/*
 * Shows a row of items that scrolls sideways and snaps so that one item sits at the list's origin.
 * Items are parented under a generated "Mover" child, and scrolling moves only that child. During
 * a drag, the mover follows the pointer through a normalized scrollPos, where 0 puts the first
 * item at the origin and 1 shifts the row by its content width minus the viewport width. On
 * release, PointerReleased either steps one item on a fast swish or picks the nearest item, then
 * ScrollTo tweens the mover with iTween. Input is dropped while isMoving is set, and
 * OnCompleteMove clears the flag, re-derives scrollPos and raises the value-changed delegate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class AquariumScrollList : MonoBehaviour, IUIObject
{
	/// <summary>
	/// Depth of the auto-created background collider behind the items, along the local forward
	/// axis.
	/// </summary>
	protected const float backgroundColliderOffset = 0.01f;
	/// <summary>
	/// Fraction of the viewport width that a drag may pull the row past either end before
	/// resistance stops it fully.
	/// </summary>
	protected const float overscrollAllowance = 0.5f;
	
	/// <summary>
	/// Parent of every item, created in Awake; moving it scrolls the whole row at once.
	/// </summary>
	private GameObject mover;
	
	/// <summary>
	/// Gap between the edges of neighbouring items, added to half of each width to get
	/// center-to-center distances.
	/// </summary>
	public float itemSpacing;
	public int defaultIndex;
	/// <summary>
	/// Index of the item the mover is centered on. ScrollTo sets it as soon as a tween starts, not
	/// when the tween ends.
	/// </summary>
	int currentIndex;
	
	public int CurrentIndex
	{
		get { return currentIndex; }
	}
	
	public Vector2 viewableArea;
	/// <summary>
	/// Total row width, which is the sum of item widths plus the gaps between them. RepositionItems
	/// recomputes it.
	/// </summary>
	protected float contentExtents;
	/// <summary>
	/// Overscroll limit in normalized scroll units, which is overscrollAllowance of the viewport
	/// width divided by the scrollable width.
	/// </summary>
	protected float scrollMax;
	
	private float scrollDelta;
	/// <summary>
	/// Normalized scroll position on the same scale as ScrollListTo_Internal, where 0 is the first
	/// item at the origin.
	/// </summary>
	protected float scrollPos;
	/// <summary>
	/// Horizontal input delta of the last drag frame with movement. A frame with no movement resets
	/// it to 0, so pausing before release cancels a swish.
	/// </summary>
	private float lastInputDelta;
	// the speed at which a swish is recognized
	private float swishThreshold;
	
	protected bool m_controlIsEnabled = true;
	public bool controlIsEnabled
	{
		get
		{
			return m_controlIsEnabled;
		}
		set
		{
			m_controlIsEnabled = value;
		}
	}
	
	protected bool detargetOnDisable;
	public virtual bool DetargetOnDisable
	{
		get
		{
			return detargetOnDisable;
		}
		set
		{
			detargetOnDisable = value;
		}
	}
	
	protected IUIContainer container;
	public virtual IUIContainer Container
	{
		get
		{
			return container;
		}
		set
		{
			// Items move from the old container to the new one only when the container really
			// changes. AddItemsToContainer does nothing when the new value is null.
			if (value != container)
			{
				if (container != null)
				{
					RemoveItemsFromContainer();
				}
				container = value;
				AddItemsToContainer();
			}
			else
			{
				container = value;
			}
		}
	} 
	
	protected EZInputDelegate inputDelegate;
	protected EZValueChangedDelegate changeDelegate;
	
	/// <summary>
	/// NaN marks "not set", and Start then replaces it with the UIManager default.
	/// </summary>
	public float dragThreshold = Single.NaN;
	
	protected List<AquariumListItemContainer> items = new List<AquariumListItemContainer>();
	/// <summary>
	/// True while an iTween move of the mover is running. ScrollTo and OnInput do nothing while it
	/// is set.
	/// </summary>
	private bool isMoving;
	private float scrollingTime = 0.3f;
	
	void Awake()
	{
		// create mover
		if (mover == null)
		{
			mover = new GameObject("Mover");
			mover.transform.parent = transform;
			mover.transform.localPosition = moverPosition;
		}
	}
	
	public Vector3 moverPosition = Vector3.zero;
	
	protected bool m_started = false;
	
	/// <summary>
	/// Creates a trigger collider the size of the viewport so the empty list area still receives
	/// pointer input, and derives the thresholds.
	/// </summary>
	void Start()
	{	// Only called once, ever
		if (m_started) return;
		m_started = true;
		
		// If there's no collider make one
		if (collider == null)
		{
			BoxCollider boxCol = gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
			boxCol.size = new Vector3(viewableArea.x, viewableArea.y, 0.001f);
			boxCol.center = Vector3.forward * backgroundColliderOffset;
			boxCol.isTrigger = true;
		}
		
		// A dragThreshold assigned before Start, as FishListPanel does, is kept.
		if (Single.IsNaN(dragThreshold))
		{
			dragThreshold = UIManager.instance.dragThreshold;
		}
		
		// A dpi of 0 means the display density is unknown. Otherwise 3 mm becomes pixels, so at
		// 254 dpi the threshold is 3/25.4*254 = 30.
		if (Screen.dpi == 0)
		{
			// fallback
			swishThreshold = dragThreshold;
		}
		else
		{
			// 3 mm in pixels
			swishThreshold = (3f / 25.4f) * Screen.dpi;
		}
	}
	
	/// <summary>
	/// Requires Awake to have run so that mover exists. Every item's scale is reset to one and the
	/// row is laid out left to right starting at x = 0.
	/// </summary>
	public void AddItem(AquariumListItemContainer newItem)
	{
		newItem.SetList(this);
		
		if (container != null)
		{
			container.AddChild(newItem.gameObject);
		}
		
		newItem.transform.parent = mover.transform;
		
		items.Add(newItem);
		
		// reposition 
		float offset = 0f;
		for (int i=0; i< items.Count; ++i)
		{
			if (i == 0)
			{
	    		items[i].transform.localScale = Vector3.one;
				items[i].transform.localPosition = new Vector3(offset, 0, -1f);
			}
			else
			{
	    		items[i].transform.localScale = Vector3.one;
				// Center-to-center step: with widths 2 and 4 and a spacing of 1, the second item
				// sits at 2/2 + 1 + 4/2 = 4.
				offset += items[i - 1].Width * items[i - 1].transform.localScale.x / 2f + itemSpacing + items[i].Width * items[i].transform.localScale.x / 2f;
				items[i].transform.localPosition = new Vector3(offset, 0, 0);
			}
			
			Debug.Log("i=" + i + ", items[i].transform.localPosition=" + items[i].transform.localPosition);
		}
		
		// Recomputes contentExtents and scrollMax, and re-centers the mover on currentIndex.
		RepositionItems();
	}				
	
	/// <summary>
	/// Out-of-range indexes are ignored. A kept item is only deactivated, so the caller can reuse
	/// it.
	/// </summary>
	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
		{
			return;
		}
		
		if (container != null)
		{
			container.RemoveChild(items[index].gameObject);
		}
		
		if (destroy)
		{
    		Destroy(items[index].gameObject);
		}
		else
		{
		    items[index].gameObject.SetActiveRecursively(false);
		}
		
		items.RemoveAt(index);
		
		float offset = 0f;
		for (int i=0; i< items.Count; ++i)
		{
			if (i == 0)
			{
	    		items[i].transform.localScale = Vector3.one;
				items[i].transform.localPosition = new Vector3(offset, 0, -1f);
			}
			else
			{
	    		items[i].transform.localScale = Vector3.one;
				offset += items[i - 1].Width * items[i - 1].transform.localScale.x / 2f + itemSpacing + items[i].Width * items[i].transform.localScale.x / 2f;
				items[i].transform.localPosition = new Vector3(offset, 0, 0);
			}
		}
		
		// Indexes left past the shortened list fall back to the first item, so RepositionItems
		// still finds an item to center.
		if (defaultIndex >= items.Count)
		{
			defaultIndex = 0;
		}
		if (currentIndex >= items.Count)
		{
			currentIndex = 0;
		}
		
		RepositionItems();
	}
	
	public AquariumListItemContainer GetItem(int index)
	{
		if (index < 0 || index >= items.Count)
		{
			return null;
		}
		
		return items[index];
	}
	
	/// <summary>
	/// Lays out the items, computes contentExtents, and snaps the mover without animation so that
	/// currentIndex sits at the origin.
	/// </summary>
	private void RepositionItems()
	{
		Debug.Log("AquariumScrollList.RepositionItems");
		
		float offset = 0f;
		contentExtents = 0;
		
		Debug.Log("items.Count=" + items.Count);
		
		for (int i=0; i< items.Count; ++i)
		{
    		items[i].transform.localScale = Vector3.one;
			
			if (i > 0)
			{
				offset += items[i - 1].Width * items[i - 1].transform.localScale.x / 2f + itemSpacing + items[i].Width * items[i].transform.localScale.x / 2f;
			}
			
			// With widths 2 and 4 and a spacing of 1, this adds up to 3 + 5, and removing the
			// trailing gap afterwards gives 6.
			contentExtents += items[i].Width + itemSpacing;
			
			items[i].transform.localPosition = new Vector3(offset, 0, -1f);
			
			if (i == currentIndex)
			{
				mover.transform.localPosition = new Vector3(-offset, 0, 0) + moverPosition;
			}
		}
		if (items.Count > 0)
		{
			contentExtents -= itemSpacing;
		}
		
		Debug.Log("contentExtents=" + contentExtents);
		// Example: a viewport width of 4 and content of 6 give 4 / (6 - 4) * 0.5 = 1, so the row
		// may be dragged up to one full normalized unit past either end.
		scrollMax = viewableArea.x / (contentExtents - viewableArea.x) * overscrollAllowance;
		
		Debug.Log("scrollMax=" + scrollMax);
	}
	
	/// <summary>
	/// Animates the mover so that item index ends up at the origin. It also plays the button sound
	/// and marks the list as moving until OnCompleteMove runs.
	/// </summary>
	public void ScrollTo(int index)
	{
		Debug.Log("AquariumScrollList.ScrollTo index=" + index);
		
		if (index < 0 || index >= items.Count)
		{
			return;
		}
		
		if (isMoving)
		{
			return;
		}
		
		SoundManager.GetInstance().Play("fish_button", false, false);	

		Hashtable args = new Hashtable();

		float offset = 0f;
		Vector3 destPos = mover.transform.localPosition;
		for (int i=0; i<= index; ++i)
		{
			if (i > 0)
			{
				// Unscaled widths match the layout because AddItem and RepositionItems reset every
				// item's scale to one.
				offset += items[i - 1].Width / 2f + itemSpacing + items[i].Width / 2f;
			}
			if (i == index)
			{
				destPos = new Vector3(-offset, 0, 0) + moverPosition;
			}
		}
		
		args.Clear();
		args["time"] = scrollingTime;
		args["easetype"] = "easeOutExpo";
		// iTween calls OnCompleteMove on this game object by name when the tween ends, so that
		// method must stay public and keep its name.
		args["oncomplete"] = "OnCompleteMove";
		args["oncompletetarget"] = gameObject;
		args["position"] = destPos;
		args["islocal"] = true;

		iTween.MoveTo(mover, args);

		// The index is committed before the tween finishes, so GetItem(CurrentIndex) already
		// returns the target item during the animation.
		currentIndex = index;
		isMoving = true;
	}
	
	/// <summary>
	/// Syncs scrollPos with the position the tween reached, so the next drag continues from there.
	/// Example: offset 4 over a scrollable width of 2 gives scrollPos 2, which
	/// ScrollListTo_Internal maps back to x = -4.
	/// </summary>
	public void OnCompleteMove()
	{
		Debug.Log("AquariumScrollList.OnCompleteMove currentIndex=" + currentIndex);
		
		isMoving = false;
		
		float offset = 0f;
		for (int i=0; i<= currentIndex; ++i)
		{
			if (i > 0)
			{
				offset += items[i - 1].Width / 2f + itemSpacing + items[i].Width / 2f;
			}
			Debug.Log("i=" + i + ", pos=" + offset);
		}
		
		Debug.Log("previous scrollPos=" + scrollPos);
		scrollPos = offset / (contentExtents - viewableArea.x);
		Debug.Log("new scrollPos=" + scrollPos);
		
		if (changeDelegate != null)
		{
			changeDelegate(this);
		}
    }
	
	public bool RequestContainership(IUIContainer cont)
	{
		return false;
	}
	
	public bool GotFocus()
	{
		return false;
	}
	
    /// <summary>
    /// Sorts pointer events into taps and drags, runs the list's own handling, and then forwards
    /// the event to the container.
    /// </summary>
    public void OnInput(POINTER_INFO ptr)
    {
		// Events that arrive during a tween are dropped and are not forwarded to the container
		// either.
		if (isMoving)
		{
			Debug.Log("OnInput ignored while moving");
			return;
		}
		
		if (!m_controlIsEnabled)
		{
			if (Container != null)
			{
				ptr.callerIsControl = true;
				Container.OnInput(ptr);
			}
			return;
		}
		
		// Check for tap
		if (Vector3.SqrMagnitude( (ptr.origPos - ptr.devicePos) ) > dragThreshold * dragThreshold)
		{
			// wasn't a tap, don't allow single or double
			ptr.isTap = false;
			
			// A press that moved further than dragThreshold is reported as a RELEASE, so
			// PointerReleased snaps the list instead of treating it as a tap.
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
				ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
		}
		else
		{	// It is a tap
			ptr.isTap = true; // default
		}
		
		if (inputDelegate != null)
			inputDelegate(ref ptr);
		
		switch(ptr.evt)
		{
			// A held pointer reports NO_CHANGE frames, and these still drag the list.
			case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
				if (ptr.active) 
					ListDragged(ptr);
				break;
				
			case POINTER_INFO.INPUT_EVENT.DRAG:
				if (!ptr.isTap) // It wasn't a tap, they dragged!
					ListDragged(ptr);
				break;
				
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			case POINTER_INFO.INPUT_EVENT.TAP:
				PointerReleased(ptr);
				break;
				
			default:
				break;
		}
		
		if (Container != null)
		{
			ptr.callerIsControl = true;
			Container.OnInput(ptr);
		}
	}
	
	// ptr is from a drag
	public void ListDragged(POINTER_INFO ptr)
	{
		if (!controlIsEnabled)
			return;
		
		Vector3 lastRelativeDragPoint;
		Vector3 relativeDragPoint;
		
		Plane plane = new Plane();
		
		float f = 0;
		
		// A frame without movement clears the swish memory, so releasing after a pause snaps to
		// the nearest item instead of stepping.
		if (ptr.inputDelta.sqrMagnitude == 0)
		{
			lastInputDelta = 0;
			return;
		}
		
		plane.SetNormalAndPosition(mover.transform.forward * -1, mover.transform.position);
		plane.Raycast(ptr.ray, out f);
		
		relativeDragPoint = ptr.ray.origin + ptr.ray.direction * f;
		
		plane.Raycast(ptr.prevRay, out f);
		lastRelativeDragPoint = ptr.prevRay.origin + ptr.prevRay.direction * f;
		
		relativeDragPoint = this.transform.InverseTransformPoint(relativeDragPoint);
		lastRelativeDragPoint = this.transform.InverseTransformPoint(lastRelativeDragPoint);
		
		Vector3 postScrollDelta = relativeDragPoint - lastRelativeDragPoint;
		// Dragging right, which is a positive x, lowers scrollPos. Dividing by the scrollable
		// width turns the local distance into normalized units.
		scrollDelta = -postScrollDelta.x / (contentExtents - viewableArea.x);
		scrollDelta *= transform.localScale.x;
		
		float newPos = scrollPos + scrollDelta;
		// Rubber band past the ends: with scrollMax 1, a step that would reach 1.5 is halved, and
		// one that reaches 2 is cancelled. Below 0, a target of -0.25 scales the step by 0.75.
		if (newPos > 1)
			scrollDelta *= Mathf.Clamp01(1 - ((newPos - 1) / scrollMax));
					
		else if (newPos < 0)
			scrollDelta *= Mathf.Clamp01((1 + (newPos / scrollMax )));
		
		ScrollListTo_Internal(scrollPos + scrollDelta);
		
		lastInputDelta = ptr.inputDelta.x;
	}
	
	/// <summary>
	/// Maps a normalized position to mover x = -(contentExtents - viewport width) * pos, plus
	/// moverPosition. A NaN position is ignored.
	/// </summary>
	protected virtual void ScrollListTo_Internal(float pos)
	{
		Debug.Log("AquariumScrollList.ScrollListTo_Internal pos=" + pos);
		
		if (Single.IsNaN(pos))
			return;
		
		float scrollableAmount = contentExtents - viewableArea.x;
		float scrollDir = -1;
	
		mover.transform.localPosition = Vector3.right * scrollDir * Mathf.Clamp(scrollableAmount, 0, scrollableAmount) * pos + moverPosition;
		scrollPos = pos;
	}
	
	/// <summary>
	/// Only genuine taps return early, because OnInput has already turned moved taps into releases.
	/// </summary>
	public void PointerReleased(POINTER_INFO ptr)
	{
		Debug.Log("AquariumScrollList.PointerReleased ptr.evt" + ptr.evt);
		// Return immediately if tap
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		
		Debug.Log("lastInputDelta=" + lastInputDelta);
		Debug.Log("dragThreshold=" + dragThreshold);
		Debug.Log("swishThreshold=" + swishThreshold);
		
		// A fast last drag step moves one item: a leftward step goes to the next item and a
		// rightward one to the previous, clamped to the list bounds.
		if (Mathf.Abs(lastInputDelta) > swishThreshold)
		{
			if (lastInputDelta < 0)
			{
				ScrollTo(Mathf.Clamp(currentIndex + 1, 0, items.Count - 1));
			}
			else if (lastInputDelta > 0)
			{
				ScrollTo(Mathf.Clamp(currentIndex - 1, 0, items.Count - 1));
			}
			else
			{
				ScrollTo(currentIndex);
			}
		}
		else
		{
    		// find the closest item
    		Debug.Log("scrollPos=" + scrollPos);
    		// Otherwise the list picks the item whose normalized center is closest to scrollPos.
    		// Because the comparison is strict, a tie keeps the lower index.
    		int closestIndex = 0;
    		float pos = 0;
       		float minDistance = float.MaxValue;
       		
    		for (int i=0; i<items.Count; ++i)
    		{
    			if (i > 0)
    			{
    				pos += items[i - 1].Width / 2f + itemSpacing + items[i].Width / 2f;
    			}
    			
    			Debug.Log("pos=" + pos + ", pos normalized=" + (pos / (contentExtents - viewableArea.x)));
    			
        		float distance = Mathf.Abs(scrollPos - (pos / (contentExtents - viewableArea.x)));
				Debug.Log("distance=" + distance);
				
        		if (distance < minDistance)
        		{
    				closestIndex = i;
    				minDistance = distance;
    				Debug.Log("minDistance=" + minDistance + ", closestIndex=" + closestIndex);
        		}
    		}	
    		ScrollTo(closestIndex);
		}
	}
	
	public void PointerTapped(POINTER_INFO ptr)
	{
		Debug.Log("AquariumScrollList.PointerTapped");
	}
	
	public void SetInputDelegate(EZInputDelegate del)
	{
	    inputDelegate = del;
	}
	
	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}
	
	public void RemoveInputDelegate(EZInputDelegate del)
	{
    	inputDelegate -= del;
	}
	
	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}
	
	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate += del;
	}
	
	public void RemoveValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate -= del;
	}
	
	/// <summary>
	/// Draws the viewport rectangle in the editor, centered on the transform and scaled by
	/// lossyScale.
	/// </summary>
	void OnDrawGizmosSelected()
	{
		Vector3 tl, tr, bl, br;
		tl = transform.position 
		   - transform.TransformDirection(Vector3.right * viewableArea.x * 0.5f * transform.lossyScale.x) 
		   + transform.TransformDirection(Vector3.up * viewableArea.y * 0.5f * transform.lossyScale.y);
		bl = transform.position 
		   - transform.TransformDirection(Vector3.right * viewableArea.x * 0.5f * transform.lossyScale.x) 
		   - transform.TransformDirection(Vector3.up * viewableArea.y * 0.5f * transform.lossyScale.y);
		br = transform.position 
		   + transform.TransformDirection(Vector3.right * viewableArea.x * 0.5f * transform.lossyScale.x) 
		   - transform.TransformDirection(Vector3.up * viewableArea.y * 0.5f * transform.lossyScale.y);
		tr = transform.position 
		   + transform.TransformDirection(Vector3.right * viewableArea.x * 0.5f * transform.lossyScale.x) 
		   + transform.TransformDirection(Vector3.up * viewableArea.y * 0.5f * transform.lossyScale.y);
		   
		Gizmos.color = new Color(1.0f, 0f, 0.5f, 1.0f);
		Gizmos.DrawLine(tl, bl);
		Gizmos.DrawLine(bl, br);
		Gizmos.DrawLine(br, tr);
		Gizmos.DrawLine(tr, tl);
	}
	
	/// <summary>
	/// Used by the Container setter when a new container is assigned.
	/// </summary>
	protected void AddItemsToContainer()
	{
		// iterate through and add all the items in our list to the container, if we have one
		if (container == null)
			return;
		
		for (int i = 0; i < items.Count; i++)
		{
			container.AddChild(items[i].gameObject);
		}
	}
	
	protected void RemoveItemsFromContainer()
	{		
		// iterate through and remove all the items in our list to the container, if we have one
		if (container == null)
			return;
		
		for (int i = 0; i < items.Count; i++)
		{
			container.RemoveChild(items[i].gameObject);
		}
	}
	
	public void PositionItems()
	{
	}
	
	public int Count
	{
		get
		{
		    return items.Count;
		}
	}

	#region IUIObject members

	/// <summary>
	/// Explicit IUIObject members return this component's own game object and transform.
	/// </summary>
	GameObject IUIObject.gameObject
	{
	    get
	    {
	         return gameObject;
	    }
	}
	
	Transform IUIObject.transform
	{
	    get
	    {
	         return transform;
	    }
	}
	
	#endregion // IUIObject members
}
