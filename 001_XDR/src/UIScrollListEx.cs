using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scroll list of the Ex item types (IUIListObjectEx: UIListItemEx, UIListItemContainerEx ...).
/// Items hang under the mover, laid out from the top (vertical) or the left (horizontal) of the
/// viewable area, each aligned by the alignment in force when it was added. The scroll position
/// runs from 0 (first item at the start) to 1 (last item at the end); dragging past either end
/// is damped and springs back after release, and a released drag glides on, slowed by
/// scrollDecelCoef each frame. Items outside the viewable area are hidden, items on its edge are
/// clipped together with their child sprites and texts. Selecting an item invokes the list's
/// method and reports the list's own GameObject to scriptToInvokeEx.
/// </summary>
public class UIScrollListEx : UIScrollList
{
	public enum ALIGNMENT
	{
		LEFT_TOP,
		CENTER
	}
	
	/// <summary>
	/// Overscroll allowed while dragging, as a fraction of the viewable length.
	/// </summary>
	protected const float overscrollAllowance = 0.5f;
	/// <summary>
	/// Fraction of the overscroll that is taken back each frame after release.
	/// </summary>
	protected const float reboundFactor = 0.3f;
	/// <summary>
	/// A glide slower than this (in scroll position per frame) stops.
	/// </summary>
	protected const float stopSpeed = 0.0001f;
	
	/// <summary>
	/// Alignment across the scroll direction of the items added from now on.
	/// </summary>
	public ALIGNMENT alignment = ALIGNMENT.LEFT_TOP;
	
	/// <summary>
	/// The glide speed is multiplied by this every frame after release.
	/// </summary>
	public float scrollDecelCoef = 0.92f;
	
	public UIInputEx scriptToInvokeEx;
	
	protected new List<IUIListObjectEx> items = new List<IUIListObjectEx>();
	/// <summary>
	/// Same order as items: the alignment each item was added with.
	/// </summary>
	protected List<ALIGNMENT> itemAlignments = new List<ALIGNMENT>();
	
	protected new IUIListObjectEx selectedItem;
	
	/// <summary>
	/// The items ClipItems hid: only these are shown again, so the controls an item hid itself stay hidden.
	/// </summary>
	HashSet<IUIListObjectEx> clipHidden = new HashSet<IUIListObjectEx>();
	
	protected float scrollDelta;
	protected bool noTouch = true;
	
	protected bool m_controlIsEnabled = true;
	public bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}
	
	public new int Count
	{
		get { return items.Count; }
	}
	
	public float ContentExtents
	{
		get { return contentExtents; }
	}
	
	public new IUIListObjectEx SelectedItem
	{
		get { return selectedItem; }
		set
		{
			if (null != selectedItem && selectedItem != value)
			{
				selectedItem.selected = false;
			}
			selectedItem = value;
			if (null != selectedItem)
			{
				selectedItem.selected = true;
			}
		}
	}
	
	public override void Start()
	{
		if (m_started)
			return;
		m_started = true;
		
		if (null == mover)
		{
			mover = new GameObject("Mover");
			mover.transform.parent = transform;
			mover.transform.localPosition = Vector3.zero;
			mover.transform.localRotation = Quaternion.identity;
			mover.transform.localScale = Vector3.one;
		}
		
		// NaN means not set: UIManager's threshold is taken.
		if (Single.IsNaN(dragThreshold))
		{
			dragThreshold = UIManager.instance.dragThreshold;
		}
		
		if (null != slider)
		{
			slider.SetValueChangedDelegate(SliderMoved);
		}
		
		CalcClippingRect();
		PositionItems();
	}
	
	/// <summary>
	/// The viewable area, centred on the list, in world space.
	/// </summary>
	public void CalcClippingRect()
	{
		float halfX = viewableArea.x * 0.5f;
		float halfY = viewableArea.y * 0.5f;
		clientClippingRect = new Rect3D(new Vector3(-halfX, halfY, 0f), new Vector3(halfX, halfY, 0f), new Vector3(-halfX, -halfY, 0f));
		clientClippingRect.MultFast(transform.localToWorldMatrix);
	}
	
	#region Items
	
	/// <summary>
	/// Adds an instance of the prefab at the end; null when the prefab holds no list item.
	/// </summary>
	public new IUIListObjectEx CreateItem(GameObject prefab)
	{
		if (!m_started)
			Start();
		
		GameObject go = (GameObject)Instantiate(prefab);
		IUIListObjectEx item = (IUIListObjectEx)go.GetComponent(typeof(IUIListObjectEx));
		if (null == item)
		{
			Destroy(go);
			return null;
		}
		
		InsertItem(item, items.Count);
		return item;
	}
	
	public void AddItem(IUIListObjectEx item)
	{
		InsertItem(item, items.Count);
	}
	
	/// <summary>
	/// A position out of range is clamped: past the end appends, below 0 inserts first. An item
	/// already in the list is moved.
	/// </summary>
	public void InsertItem(IUIListObjectEx item, int position)
	{
		if (!m_started)
			Start();
		
		int old = items.IndexOf(item);
		if (old >= 0)
		{
			items.RemoveAt(old);
			itemAlignments.RemoveAt(old);
		}
		
		if (activateWhenAdding && !item.gameObject.active)
		{
			item.gameObject.SetActiveRecursively(true);
		}
		item.gameObject.layer = gameObject.layer;
		if (null != container)
		{
			container.AddChild(item.gameObject);
		}
		item.transform.parent = mover.transform;
		item.transform.localPosition = Vector3.zero;
		item.SetList(this);
		item.FindOuterEdges();
		item.UpdateCollider();
		
		position = Mathf.Clamp(position, 0, items.Count);
		items.Insert(position, item);
		itemAlignments.Insert(position, alignment);
		
		PositionItems();
	}
	
	public new IUIListObjectEx GetItem(int index)
	{
		if (index < 0 || index >= items.Count)
			return null;
		return items[index];
	}
	
	public void RemoveItem(IUIListObjectEx item, bool destroy)
	{
		RemoveItem(items.IndexOf(item), destroy);
	}
	
	/// <summary>
	/// Destroys the item, or keeps it inactive outside the list.
	/// </summary>
	public new void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
			return;
		
		IUIListObjectEx item = items[index];
		items.RemoveAt(index);
		itemAlignments.RemoveAt(index);
		
		if (item == selectedItem)
		{
			selectedItem = null;
		}
		DropItem(item, destroy);
		
		PositionItems();
	}
	
	public override void ClearList(bool destroy)
	{
		for (int i = 0; i < items.Count; ++i)
		{
			DropItem(items[i], destroy);
		}
		items.Clear();
		itemAlignments.Clear();
		selectedItem = null;
		
		scrollDelta = 0;
		noTouch = true;
		isScrolling = false;
		scrollPos = 0;
		PositionItems();
	}
	
	void DropItem(IUIListObjectEx item, bool destroy)
	{
		if (null != container)
		{
			container.RemoveChild(item.gameObject);
		}
		if (destroy)
		{
			item.Delete();
			Destroy(item.gameObject);
		}
		else
		{
			item.transform.parent = null;
			item.gameObject.SetActiveRecursively(false);
		}
	}
	
	public new void SetSelectedItem(int index)
	{
		SelectedItem = GetItem(index);
	}
	
	/// <summary>
	/// An item was tapped: it becomes the selection and the list reports it.
	/// </summary>
	public void DidSelect(IUIListObjectEx item)
	{
		SelectedItem = item;
		DidClick(item);
	}
	
	/// <summary>
	/// The list's method is invoked as UIScrollList's; the handler receives the list's object, not the item.
	/// </summary>
	public void DidClick(IUIListObjectEx item)
	{
		if (null != scriptWithMethodToInvoke && !string.IsNullOrEmpty(methodToInvoke))
		{
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
		}
		if (null != scriptToInvokeEx)
		{
			scriptToInvokeEx.OnInputEx(gameObject);
		}
	}
	
	#endregion
	
	#region Layout
	
	/// <summary>
	/// Measures every item again and lays the list out.
	/// </summary>
	public new void RepositionItems()
	{
		for (int i = 0; i < items.Count; ++i)
		{
			items[i].FindOuterEdges();
			items[i].UpdateCollider();
		}
		PositionItems();
	}
	
	/// <summary>
	/// Lays the items out and puts the mover at the scroll position for the new length.
	/// </summary>
	public new void PositionItems()
	{
		if (orientation == ORIENTATION.HORIZONTAL)
			PositionHorizontally(true);
		else
			PositionVertically(true);
		
		ScrollListTo_Internal(scrollPos);
	}
	
	/// <summary>
	/// From the top down. contentExtents is the height of all items with the spacing between
	/// them (and at both ends with spacingAtEnds).
	/// </summary>
	protected override void PositionVertically(bool updateExtents)
	{
		float start = viewableArea.y * 0.5f;
		float y = start - (spacingAtEnds ? itemSpacing : 0f);
		
		for (int i = 0; i < items.Count; ++i)
		{
			IUIListObjectEx item = items[i];
			float x;
			if (itemAlignments[i] == ALIGNMENT.CENTER)
				x = -(item.TopLeftEdge.x + item.BottomRightEdge.x) * 0.5f;
			else
				x = viewableArea.x * -0.5f - item.TopLeftEdge.x;
			
			item.transform.localPosition = new Vector3(x, y - item.TopLeftEdge.y, item.transform.localPosition.z);
			item.Index = i;
			
			y -= item.TopLeftEdge.y - item.BottomRightEdge.y;
			if (i < items.Count - 1 || spacingAtEnds)
				y -= itemSpacing;
		}
		
		if (updateExtents)
		{
			contentExtents = start - y;
		}
	}
	
	/// <summary>
	/// From the left to the right, as PositionVertically.
	/// </summary>
	protected override void PositionHorizontally(bool updateExtents)
	{
		float start = viewableArea.x * -0.5f;
		float x = start + (spacingAtEnds ? itemSpacing : 0f);
		
		for (int i = 0; i < items.Count; ++i)
		{
			IUIListObjectEx item = items[i];
			float y;
			if (itemAlignments[i] == ALIGNMENT.CENTER)
				y = -(item.TopLeftEdge.y + item.BottomRightEdge.y) * 0.5f;
			else
				y = viewableArea.y * 0.5f - item.TopLeftEdge.y;
			
			item.transform.localPosition = new Vector3(x - item.TopLeftEdge.x, y, item.transform.localPosition.z);
			item.Index = i;
			
			x += item.BottomRightEdge.x - item.TopLeftEdge.x;
			if (i < items.Count - 1 || spacingAtEnds)
				x += itemSpacing;
		}
		
		if (updateExtents)
		{
			contentExtents = x - start;
		}
	}
	
	/// <summary>
	/// Items wholly outside the viewable area are hidden; the others are shown, clipped to it when
	/// they cross its edge.
	/// </summary>
	public override void ClipItems()
	{
		if (null == mover || !clipContents)
			return;
		
		bool vertical = orientation != ORIENTATION.HORIZONTAL;
		float moverPos = vertical ? mover.transform.localPosition.y : mover.transform.localPosition.x;
		float half = (vertical ? viewableArea.y : viewableArea.x) * 0.5f;
		
		for (int i = 0; i < items.Count; ++i)
		{
			IUIListObjectEx item = items[i];
			float startEdge, endEdge;
			if (vertical)
			{
				// Top and bottom in the list's space; y grows upward.
				startEdge = item.transform.localPosition.y + moverPos + item.TopLeftEdge.y;
				endEdge = item.transform.localPosition.y + moverPos + item.BottomRightEdge.y;
				if (endEdge >= half || startEdge <= -half)
				{
					item.Hide(true);
					clipHidden.Add(item);
					continue;
				}
				if (clipHidden.Remove(item))
					item.Hide(false);
				ClipItem(item, startEdge > half || endEdge < -half);
			}
			else
			{
				startEdge = item.transform.localPosition.x + moverPos + item.TopLeftEdge.x;
				endEdge = item.transform.localPosition.x + moverPos + item.BottomRightEdge.x;
				if (startEdge >= half || endEdge <= -half)
				{
					item.Hide(true);
					clipHidden.Add(item);
					continue;
				}
				if (clipHidden.Remove(item))
					item.Hide(false);
				ClipItem(item, startEdge < -half || endEdge > half);
			}
		}
	}
	
	void ClipItem(IUIListObjectEx item, bool clip)
	{
		if (clip)
			item.ClippingRect = clientClippingRect;
		else
			item.Clipped = false;
		ClipChilds(item, clip);
	}
	
	/// <summary>
	/// Clips (or unclips) the sprites and texts under the item that the item does not clip itself.
	/// </summary>
	public void ClipChilds(IUIListObjectEx item, bool clip)
	{
		foreach (SpriteRoot sprite in item.gameObject.GetComponentsInChildren<SpriteRoot>())
		{
			if ((object)sprite == (object)item)
				continue;
			if (clip)
				sprite.ClippingRect = clientClippingRect;
			else
				sprite.Unclip();
		}
		foreach (SpriteText text in item.gameObject.GetComponentsInChildren<SpriteText>())
		{
			if (clip)
				text.ClippingRect = clientClippingRect;
			else
				text.Unclip();
		}
	}
	
	#endregion
	
	#region Scrolling
	
	/// <summary>
	/// How far the mover can travel: the content beyond the viewable length, never below 0.
	/// </summary>
	protected float ScrollableAmount()
	{
		float view = (orientation == ORIENTATION.HORIZONTAL) ? viewableArea.x : viewableArea.y;
		return Mathf.Max(0f, contentExtents - view);
	}
	
	/// <summary>
	/// Jumps to the position (0..1) and stops any glide.
	/// </summary>
	public override void ScrollListTo(float pos)
	{
		scrollDelta = 0;
		noTouch = true;
		isScrolling = false;
		ScrollListTo_Internal(Mathf.Clamp01(pos));
	}
	
	/// <summary>
	/// Moves the mover to the position; positions outside 0..1 show the overscroll. Before Start
	/// the position is only kept, for Start to apply.
	/// </summary>
	protected override void ScrollListTo_Internal(float pos)
	{
		if (Single.IsNaN(pos))
			return;
		
		scrollPos = pos;
		if (null == mover)
			return;
		float amount = ScrollableAmount() * pos;
		if (orientation == ORIENTATION.HORIZONTAL)
			mover.transform.localPosition = new Vector3(-amount, mover.transform.localPosition.y, mover.transform.localPosition.z);
		else
			mover.transform.localPosition = new Vector3(mover.transform.localPosition.x, amount, mover.transform.localPosition.z);
		
		if (null != slider && !Mathf.Approximately(slider.Value, Mathf.Clamp01(pos)))
		{
			slider.Value = Mathf.Clamp01(pos);
		}
		ClipItems();
	}
	
	/// <summary>
	/// The mover was placed by hand: the scroll position follows it.
	/// </summary>
	public void UpdatePosFromMover()
	{
		float amount = ScrollableAmount();
		float moved = (orientation == ORIENTATION.HORIZONTAL) ? -mover.transform.localPosition.x : mover.transform.localPosition.y;
		scrollPos = (amount > 0f) ? moved / amount : 0f;
		ClipItems();
	}
	
	/// <summary>
	/// Lets the list settle by itself, as after a release: a position left outside 0..1 (e.g. by
	/// removed items) springs back.
	/// </summary>
	public void ScrollingAuto()
	{
		scrollDelta = 0;
		noTouch = true;
		isScrolling = true;
	}
	
	/// <summary>
	/// The slider was moved; its own echo of ScrollListTo_Internal is ignored.
	/// </summary>
	void SliderMoved(IUIObject obj)
	{
		if (!Mathf.Approximately(slider.Value, Mathf.Clamp01(scrollPos)))
		{
			ScrollListTo(slider.Value);
		}
	}
	
	/// <summary>
	/// A drag over the list or one of its items moves the content with the pointer.
	/// </summary>
	public void ListDragged(POINTER_INFO ptr)
	{
		if (!m_controlIsEnabled)
			return;
		
		noTouch = false;
		isScrolling = true;
		
		if (ptr.inputDelta.sqrMagnitude == 0)
		{
			scrollDelta = 0;
			return;
		}
		
		// The pointer's rays are cut with the list's plane and taken into the list's space.
		Plane plane = new Plane(transform.forward * -1, transform.position);
		float dist;
		plane.Raycast(ptr.ray, out dist);
		Vector3 point = transform.InverseTransformPoint(ptr.ray.origin + ptr.ray.direction * dist);
		plane.Raycast(ptr.prevRay, out dist);
		Vector3 prevPoint = transform.InverseTransformPoint(ptr.prevRay.origin + ptr.prevRay.direction * dist);
		Vector3 drag = point - prevPoint;
		
		float amount = ScrollableAmount();
		if (amount <= 0f)
		{
			scrollDelta = 0;
			return;
		}
		// Upward drags scroll a vertical list on, leftward drags a horizontal one.
		scrollDelta = ((orientation == ORIENTATION.HORIZONTAL) ? -drag.x : drag.y) / amount;
		
		// Past either end each step is damped by how far the overscroll has gone.
		float view = (orientation == ORIENTATION.HORIZONTAL) ? viewableArea.x : viewableArea.y;
		float scrollMax = view / amount * overscrollAllowance;
		float newPos = scrollPos + scrollDelta;
		if (newPos > 1f)
			scrollDelta *= Mathf.Clamp01(1f - (newPos - 1f) / scrollMax);
		else if (newPos < 0f)
			scrollDelta *= Mathf.Clamp01(1f + newPos / scrollMax);
		
		ScrollListTo_Internal(scrollPos + scrollDelta);
	}
	
	/// <summary>
	/// The pointer left the list: the last drag glides on in Update.
	/// </summary>
	public void PointerReleased()
	{
		noTouch = true;
	}
	
	/// <summary>
	/// Glide and spring-back after release; the scroll is complete once both have stopped.
	/// </summary>
	void Update()
	{
		if (!isScrolling || !noTouch)
			return;
		
		float pos = scrollPos + scrollDelta;
		scrollDelta *= scrollDecelCoef;
		
		if (pos < 0f || pos > 1f)
		{
			float bound = (pos < 0f) ? 0f : 1f;
			scrollDelta = 0;
			pos -= (pos - bound) * reboundFactor;
			if (Mathf.Abs(pos - bound) < stopSpeed)
				pos = bound;
		}
		ScrollListTo_Internal(pos);
		
		if (Mathf.Abs(scrollDelta) < stopSpeed && pos >= 0f && pos <= 1f)
		{
			scrollDelta = 0;
			isScrolling = false;
			OnScrollCompleted();
		}
	}
	
	#endregion
}
