// Stand-in for EZ GUI (Unity add-on): the scroll list and its items; the list keeps its items in order under a mover, lays them out, scrolls and reports selections.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour, IUIObject
{
	public enum ORIENTATION { HORIZONTAL, VERTICAL }
	public enum DIRECTION { TOP_TO_BOTTOM, BOTTOM_TO_TOP }

	public ORIENTATION orientation = ORIENTATION.VERTICAL;
	public DIRECTION direction = DIRECTION.TOP_TO_BOTTOM;
	public Vector2 viewableArea;
	public float itemSpacing;
	public bool spacingAtEnds = true, activateWhenAdding = true, clipContents = true;
	public UISlider slider;
	public GameObject mover;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float dragThreshold = float.NaN;
	protected IUIContainer container;
	protected List<IUIListObject> items = new List<IUIListObject>(), visibleItems = new List<IUIListObject>(), tempVisItems = new List<IUIListObject>();
	protected Rect3D clientClippingRect;
	protected float contentExtents, scrollPos;
	protected bool isScrolling, m_started;
	protected IUIListObject selectedItem;
	protected EZValueChangedDelegate changeDelegate;

	public int Count { get { return items.Count; } }
	public float ScrollPosition { get { return scrollPos; } set { ScrollListTo(value); } }
	public IUIListObject SelectedItem { get { return selectedItem; } set { DidSelect(value); } }
	public IUIListObject GetItem(int index) { return index >= 0 && index < items.Count ? items[index] : null; }

	public virtual void Start()
	{
		if (m_started) return;
		m_started = true;
		if (mover == null)
		{
			mover = new GameObject("Mover");
			mover.transform.parent = transform;
			mover.transform.localPosition = Vector3.zero;
		}
		clientClippingRect = new Rect3D(new Vector3(-viewableArea.x / 2, viewableArea.y / 2, 0), new Vector3(viewableArea.x / 2, viewableArea.y / 2, 0), new Vector3(-viewableArea.x / 2, -viewableArea.y / 2, 0));
		clientClippingRect.MultFast(transform.localToWorldMatrix);
	}

	// Makes an item from the prefab (its list object, or a UIListItemContainer on it) at the end of the list.
	public IUIListObject CreateItem(GameObject prefab)
	{
		if (!m_started) Start();
		GameObject go = (GameObject)Instantiate(prefab);
		IUIListObject item = null;
		foreach (Component c in go.GetComponents<Component>())
			if ((item = c as IUIListObject) != null) break;
		if (item == null) item = go.AddComponent<UIListItemContainer>();
		InsertItem(item, items.Count, null);
		return item;
	}

	public virtual void InsertItem(IUIListObject item, int position, string text)
	{
		if (!m_started) Start();
		if (activateWhenAdding && !item.gameObject.active) item.gameObject.SetActiveRecursively(true);
		item.gameObject.layer = gameObject.layer;
		if (container != null) container.AddChild(item.gameObject);
		item.transform.parent = mover.transform;
		item.transform.localPosition = Vector3.zero;
		if (text != null) item.Text = text;
		item.SetList(this);
		item.FindOuterEdges();
		item.UpdateCollider();
		items.Insert(Mathf.Clamp(position, 0, items.Count), item);
		PositionItems();
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count) return;
		IUIListObject item = items[index];
		items.RemoveAt(index);
		visibleItems.Remove(item);
		if (selectedItem == item) selectedItem = null;
		if (container != null) container.RemoveChild(item.gameObject);
		if (destroy) { item.Delete(); Destroy(item.gameObject); }
		else item.transform.parent = null;
		PositionItems();
	}

	public virtual void ClearList(bool destroy)
	{
		while (items.Count > 0) RemoveItem(items.Count - 1, destroy);
		visibleItems.Clear();
		tempVisItems.Clear();
		contentExtents = 0;
		ScrollListTo_Internal(0);
	}

	public void SetSelectedItem(int index)
	{
		if (selectedItem != null) selectedItem.selected = false;
		selectedItem = GetItem(index);
		if (selectedItem != null) selectedItem.selected = true;
	}

	public void DidSelect(IUIListObject item)
	{
		if (selectedItem != null && selectedItem != item) selectedItem.selected = false;
		selectedItem = item;
		if (item != null) item.selected = true;
	}

	// A tap on an item: the list's script method and value-changed delegates are called.
	public virtual void DidClick(IUIListObject item)
	{
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke)) scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
		if (changeDelegate != null) changeDelegate(this);
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate d) { changeDelegate = d; }
	public void AddValueChangedDelegate(EZValueChangedDelegate d) { changeDelegate += d; }

	public void PositionItems()
	{
		if (orientation == ORIENTATION.HORIZONTAL) PositionHorizontally(true); else PositionVertically(true);
		ScrollListTo_Internal(scrollPos);
		CheckSliderUsable();
	}

	public void RepositionItems()
	{
		if (orientation == ORIENTATION.HORIZONTAL) PositionHorizontally(false); else PositionVertically(false);
		ScrollListTo_Internal(scrollPos);
		CheckSliderUsable();
	}

	protected virtual void PositionVertically(bool updateExtents)
	{
		float pos = viewableArea.y * 0.5f - (spacingAtEnds ? itemSpacing : 0);
		contentExtents = spacingAtEnds ? itemSpacing : 0;
		for (int i = 0; i < items.Count; i++)
		{
			IUIListObject it = items[i];
			if (updateExtents) it.FindOuterEdges();
			it.transform.localPosition = new Vector3(0, pos - it.TopLeftEdge.y, 0);
			float h = it.TopLeftEdge.y - it.BottomRightEdge.y + itemSpacing;
			pos -= h;
			contentExtents += h;
			it.Index = i;
		}
	}

	protected virtual void PositionHorizontally(bool updateExtents)
	{
		float pos = viewableArea.x * -0.5f + (spacingAtEnds ? itemSpacing : 0);
		contentExtents = spacingAtEnds ? itemSpacing : 0;
		for (int i = 0; i < items.Count; i++)
		{
			IUIListObject it = items[i];
			if (updateExtents) it.FindOuterEdges();
			it.transform.localPosition = new Vector3(pos - it.TopLeftEdge.x, 0, 0);
			float w = it.BottomRightEdge.x - it.TopLeftEdge.x + itemSpacing;
			pos += w;
			contentExtents += w;
			it.Index = i;
		}
	}

	public void UpdateContentExtents(float change) { contentExtents += change; }

	public void CheckSliderUsable()
	{
		if (slider != null) slider.Hide(contentExtents <= (orientation == ORIENTATION.HORIZONTAL ? viewableArea.x : viewableArea.y));
	}

	// Shows the items inside the viewable area (all of them when it has no size) and hides the others.
	public virtual void ClipItems()
	{
		if (mover == null || !clipContents) return;
		bool h = orientation == ORIENTATION.HORIZONTAL;
		float view = h ? viewableArea.x : viewableArea.y, m = h ? mover.transform.localPosition.x : mover.transform.localPosition.y;
		tempVisItems.Clear();
		foreach (IUIListObject it in items)
		{
			Vector3 p = it.transform.localPosition;
			float a = h ? p.x + it.TopLeftEdge.x + m : p.y + it.TopLeftEdge.y + m, b = h ? p.x + it.BottomRightEdge.x + m : p.y + it.BottomRightEdge.y + m;
			// An item that crosses the edge of the viewable area counts as visible and is shown
			// whole, with Clipped set to false, whereas EZ GUI clips such items to the list's
			// clipping rectangle when clipContents is on.
			bool vis = view <= 0 || (h ? b >= -view / 2 && a <= view / 2 : a >= -view / 2 && b <= view / 2);
			if (vis)
			{
				if (!it.gameObject.active) it.gameObject.SetActiveRecursively(true);
				it.Hide(false);
				it.Clipped = false;
				tempVisItems.Add(it);
			}
			else it.Hide(true);
		}
		List<IUIListObject> t = visibleItems;
		visibleItems = tempVisItems;
		tempVisItems = t;
		tempVisItems.Clear();
	}

	public virtual void ScrollListTo(float pos)
	{
		ScrollListTo_Internal(pos);
		OnScrollCompleted();
	}

	protected virtual void ScrollListTo_Internal(float pos)
	{
		if (float.IsNaN(pos) || mover == null) return;
		bool h = orientation == ORIENTATION.HORIZONTAL;
		float d = Mathf.Max(0, contentExtents - (h ? viewableArea.x : viewableArea.y)) * Mathf.Clamp01(pos);
		mover.transform.localPosition = h ? new Vector3(-d, 0, 0) : new Vector3(0, d, 0);
		scrollPos = pos;
		ClipItems();
	}

	protected virtual void OnScrollCompleted() { }
}

// A list item that is a button: a tap selects it in its list.
public class UIListItem : UIButton, IUIListObject
{
	protected UIScrollList list;
	protected int index;
	protected bool m_selected;

	public bool IsContainer() { return false; }
	public void SetList(UIScrollList c) { list = c; }
	public int Index { get { return index; } set { index = value; } }
	public SpriteText TextObj { get { return spriteText; } }
	public bool selected
	{
		get { return m_selected; }
		set { m_selected = value; if (m_ctrlState != CONTROL_STATE.DISABLED) SetControlState(value ? CONTROL_STATE.ACTIVE : CONTROL_STATE.NORMAL); }
	}
	public void CalcEdges() { FindOuterEdges(); }

	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if (m_controlIsEnabled && !deleted && list != null && ptr.evt == whenToInvoke) { list.DidSelect(this); list.DidClick(this); }
	}
}

// A list item made of the sprites and texts under it.
public class UIListItemContainer : ControlBase, IUIContainer, IUIListObject
{
	protected UIScrollList list;
	protected int index;
	protected bool m_selected, m_hidden, clipped;
	protected Rect3D clippingRect;
	protected Vector2 topLeftEdge, bottomRightEdge;

	public bool IsContainer() { return true; }
	public void SetList(UIScrollList c) { list = c; }
	public int Index { get { return index; } set { index = value; } }
	public SpriteText TextObj { get { return spriteText; } }
	public bool selected { get { return m_selected; } set { m_selected = value; } }
	public bool Managed { get { return false; } }
	public Vector2 TopLeftEdge { get { return topLeftEdge; } }
	public Vector2 BottomRightEdge { get { return bottomRightEdge; } }

	SpriteRoot[] Sprites { get { return GetComponentsInChildren<SpriteRoot>(true); } }
	SpriteText[] Texts { get { return GetComponentsInChildren<SpriteText>(true); } }

	public void FindOuterEdges()
	{
		topLeftEdge = bottomRightEdge = Vector2.zero;
		Matrix4x4 inv = transform.worldToLocalMatrix;
		foreach (SpriteRoot s in Sprites) Grow(inv, s.transform, s.UnclippedTopLeft, s.UnclippedBottomRight);
		foreach (SpriteText t in Texts) Grow(inv, t.transform, t.UnclippedTopLeft, t.UnclippedBottomRight);
	}
	void Grow(Matrix4x4 inv, Transform t, Vector3 tl, Vector3 br)
	{
		Matrix4x4 m = t.localToWorldMatrix;
		Vector3 a = inv.MultiplyPoint3x4(m.MultiplyPoint3x4(tl)), b = inv.MultiplyPoint3x4(m.MultiplyPoint3x4(br));
		topLeftEdge = new Vector2(Mathf.Min(topLeftEdge.x, a.x), Mathf.Max(topLeftEdge.y, a.y));
		bottomRightEdge = new Vector2(Mathf.Max(bottomRightEdge.x, b.x), Mathf.Min(bottomRightEdge.y, b.y));
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
		foreach (SpriteRoot s in Sprites) s.Hide(tf);
		foreach (SpriteText t in Texts) t.Hide(tf);
	}
	public bool IsHidden() { return m_hidden; }

	public Rect3D ClippingRect
	{
		get { return clippingRect; }
		set
		{
			clipped = true;
			clippingRect = value;
			foreach (SpriteRoot s in Sprites) s.ClippingRect = value;
			foreach (SpriteText t in Texts) t.ClippingRect = value;
		}
	}
	public bool Clipped { get { return clipped; } set { if (value) ClippingRect = clippingRect; else Unclip(); } }
	public void Unclip()
	{
		clipped = false;
		foreach (SpriteRoot s in Sprites) s.Unclip();
		foreach (SpriteText t in Texts) t.Unclip();
	}

	public override void UpdateCollider()
	{
		foreach (SpriteRoot s in Sprites) if (s is AutoSpriteControlBase) ((AutoSpriteControlBase)s).UpdateCollider();
	}

	public void Delete()
	{
		foreach (SpriteRoot s in Sprites) s.Delete();
		foreach (SpriteText t in Texts) t.Delete();
	}

	public void AddChild(GameObject go) { }
	public void RemoveChild(GameObject go) { }
	public void AddSubject(GameObject go) { }
	public void RemoveSubject(GameObject go) { }

	public override void OnInput(POINTER_INFO ptr)
	{
		if (deleted) return;
		if (m_controlIsEnabled)
		{
			if (inputDelegate != null) inputDelegate(ref ptr);
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				if (list != null) { list.DidSelect(this); list.DidClick(this); }
				if (changeDelegate != null) changeDelegate(this);
			}
		}
		base.OnInput(ptr);
	}
}
