/*
 * A list entry that groups several child sprites and text objects so a scroll list can treat them
 * as one item. Start runs ScanChildren once to fill uiObjs and textObjs from the hierarchy, and
 * AddChild, RemoveChild and MakeChild keep those lists in step afterwards. Hide, ClippingRect and
 * Unclip are forwarded to each tracked child and to spriteText, while Delete reaches only the
 * tracked children. FindOuterEdges merges the children's bounds into this object's local space.
 * OnInput turns pointer events into drag and release calls on the owning list before passing them
 * to its own container.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("EZ GUI/Controls/List Item Container Ex")]
public class UIListItemContainerEx : ControlBase, IUIContainer, IUIObject, IUIListObjectEx
{
	#region Members (5) 

/// <summary>
/// OnInput calls into this list without checking it, so SetList must have assigned it before
/// pointer events arrive.
/// </summary>
[HideInInspector]
public UIScrollListEx list;
/// <summary>
/// Guards Start so ScanChildren runs once; FindOuterEdges calls Start itself so the child lists are
/// filled before bounds are measured.
/// </summary>
protected bool m_started = false;

protected int index;
bool m_selected = false;
/// <summary>
/// While true, Hide does nothing; only HideDisable changes it.
/// </summary>
protected bool m_hideDisable = false;
/// <summary>
/// Sprites found under this object, minus controls whose RequestContainership returned false.
/// </summary>
protected List<SpriteRoot> uiObjs = new List<SpriteRoot>();
/// <summary>
/// Only text objects with no Parent are kept, so text owned by a control is left to that control.
/// </summary>
protected List<SpriteText> textObjs = new List<SpriteText>();
#endregion Members 

#region IUIListObject 


public bool IsContainer()
{
	return true;
}

/// <summary>
/// The box starts at the local origin, so it always contains it. For example, one child spanning
/// local x -2..3 and y 1..4 gives TopLeftEdge (-2,4) and BottomRightEdge (3,0), not (3,1), because
/// the bottom edge is min(0,1).
/// </summary>
public void FindOuterEdges()
{
	if(!m_started) Start();
	topLeftEdge = bottomRightEdge = Vector2.zero;
	
	Matrix4x4 mat;
	// Each child point goes from the child's local space to world space, then into this object's
	// local space, so all bounds are compared in one frame.
	Matrix4x4 invParentMat = transform.worldToLocalMatrix;
	Vector3 edge, edge2;
	
	if(spriteText!=null){
		mat = spriteText.transform.localToWorldMatrix;
		edge = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( spriteText.UnclippedTopLeft ) );
		edge2 = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( spriteText.UnclippedBottomRight ) );
		topLeftEdge.x = Mathf.Min(topLeftEdge.x, edge.x);
		topLeftEdge.y = Mathf.Max(topLeftEdge.y, edge.y);
		bottomRightEdge.x = Mathf.Max(bottomRightEdge.x, edge2.x);
		bottomRightEdge.y = Mathf.Min(bottomRightEdge.y, edge2.y);
	}
	
	for(int n = 0; n<textObjs.Count; n++){
		mat = textObjs[n].transform.localToWorldMatrix;

		edge = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( textObjs[n].UnclippedTopLeft ) );
		edge2 = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( textObjs[n].UnclippedBottomRight ) );
		topLeftEdge.x = Mathf.Min(topLeftEdge.x, edge.x);
		topLeftEdge.y = Mathf.Max(topLeftEdge.y, edge.y);
		bottomRightEdge.x = Mathf.Max(bottomRightEdge.x, edge2.x);
		bottomRightEdge.y = Mathf.Min(bottomRightEdge.y, edge2.y);
	}
	
	for(int n = 0; n<uiObjs.Count; n++){
		mat = uiObjs[n].transform.localToWorldMatrix;
		// Controls recompute their own edges first, so their TopLeftEdge and BottomRightEdge are
		// current before being merged.
		if(uiObjs[n] is AutoSpriteControlBase){
			((AutoSpriteControlBase)uiObjs[n]).FindOuterEdges();
			edge = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( ((AutoSpriteControlBase)uiObjs[n]).TopLeftEdge ) );
			edge2 = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( ((AutoSpriteControlBase)uiObjs[n]).BottomRightEdge ) );
		} else {
			edge = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( uiObjs[n].UnclippedTopLeft ) );
			edge2 = invParentMat.MultiplyPoint3x4( mat.MultiplyPoint3x4( uiObjs[n].UnclippedBottomRight ) );
		}
		topLeftEdge.x = Mathf.Min(topLeftEdge.x, edge.x);
		topLeftEdge.y = Mathf.Max(topLeftEdge.y, edge.y);
		bottomRightEdge.x = Mathf.Max(bottomRightEdge.x, edge2.x);
		bottomRightEdge.y = Mathf.Min(bottomRightEdge.y, edge2.y);
	}
}

Vector2 topLeftEdge;
/// <summary>
/// Gets the top left.
/// </summary>
/// <returns>The top left.</returns>
public Vector2 TopLeftEdge{
	get{return topLeftEdge;}
}

Vector2 bottomRightEdge;
/// <summary>
/// Gets the bottom right.
/// </summary>
/// <returns>The bottom right.</returns>
public Vector2 BottomRightEdge{
	get{return bottomRightEdge;}
}


public void Hide(bool tf)
{
	if(!m_hideDisable){
		for(int n = 0; n<uiObjs.Count; n++){
			uiObjs[n].Hide(tf);
		}
		
		for(int n = 0; n<textObjs.Count; n++){
			textObjs[n].Hide(tf);
		}
		
		if(spriteText!=null) spriteText.Hide(tf);
	}
}

public void HideDisable(bool tf)
{
	m_hideDisable = tf;
}

public bool Managed{
	get{return false;}
}

Rect3D clippingRect;
/// <summary>
/// Setting a rectangle also marks the container as clipped and pushes the same rectangle to every
/// tracked child and to spriteText.
/// </summary>
public Rect3D ClippingRect{
	get{return clippingRect;}
	set{
		clipped = true;
		clippingRect = value;
		for(int n = 0; n<uiObjs.Count; n++){
			uiObjs[n].ClippingRect = value;
		}
		
		for(int n = 0; n<textObjs.Count; n++){
			textObjs[n].ClippingRect = value;
		}
		
		if(spriteText!=null) spriteText.ClippingRect = value;
	}
}

bool clipped = false;
/// <summary>
/// Apply/Remove clipping.
/// </summary>
public bool Clipped{
	get{return clipped;}
	// Turning clipping on reapplies the stored rectangle; turning it off calls Unclip; setting the
	// same value again changes nothing on the children.
	set{
		if(value && !clipped){
			clipped = true;
			ClippingRect = clippingRect;
		} else if(!value && clipped){
			Unclip();
		}
		clipped = value;
	}
}


public void Unclip()
{
	clipped = false;
	for(int n = 0; n<uiObjs.Count; n++){
		uiObjs[n].Unclip();
	}
	
	for(int n = 0; n<textObjs.Count; n++){
		textObjs[n].Unclip();
	}
	
	if(spriteText!=null) spriteText.Unclip();
}

/// <summary>
/// Only child controls get their colliders refreshed; plain sprites and this object's own collider
/// are left as they are.
/// </summary>
public override void UpdateCollider()
{
	for(int n = 0; n<uiObjs.Count; n++){
		if(uiObjs[n] is AutoSpriteControlBase){
			((AutoSpriteControlBase)uiObjs[n]).UpdateCollider();
		}
	}
}

public void SetList(UIScrollListEx c)
{
	list = c;
}

public int Index {
	get{return index;}
	set{index = value;}
}

/// <summary>
/// Edges are recomputed after every text change, but a re-layout of the whole list is asked for
/// only when the text has a positive maxWidth and a list is attached.
/// </summary>
public override string Text {
	set {
		base.Text = value;
		FindOuterEdges();
		if(spriteText!=null && spriteText.maxWidth > 0){
			if(list!=null){
				list.PositionItems();
			}
		}
	}
}

public SpriteText TextObj{
	get{
		return spriteText;
	}
}

public bool selected{
	get{
		return m_selected;
	}
	set{
		m_selected = value;
	}
}

/// <summary>
/// spriteText is not deleted here, only the tracked sprites and texts.
/// </summary>
public void Delete(){
	for(int n = 0; n<uiObjs.Count; n++){
		uiObjs[n].Delete();
	}
	for(int n = 0; n<textObjs.Count; n++){
		textObjs[n].Delete();
	}
}
#endregion 


#region Events (2) 

public override void Start(){
	if(m_started) return;
	m_started = true;
	ScanChildren();
}

/// <summary>
/// Scan the children.
/// </summary>
public void ScanChildren()
{
	// find all the UI objects
	uiObjs.Clear();
	SpriteRoot sr;
	// The true argument includes inactive children; the container's own component is skipped if
	// the search returns it.
	Component[] children = transform.GetComponentsInChildren( typeof( SpriteRoot ), true );
	for(int n = 0; n<children.Length; n++){
		if(children[n]==this){
			continue;
		}
		
		// Children are moved to this object's layer only when it sits on the UIManager's layer.
		if(gameObject.layer == UIManager.instance.gameObject.layer){
			UIPanelManager.SetLayerRecursively( children[n].gameObject, gameObject.layer );
		}
		sr = (SpriteRoot)children[n];
		if(sr is AutoSpriteControlBase){
			// A control that refuses containership is not tracked, yet the check below still
			// registers it with the outer container.
			if( ((AutoSpriteControlBase)sr).RequestContainership(this) ){
				uiObjs.Add( sr );
			}
		} else {
			uiObjs.Add( sr );
		}
		if(container!=null){
			container.AddSubject(sr.gameObject);
		}
	}
	// find all the UI Text objects
	textObjs.Clear();
	SpriteText st;
	children = transform.GetComponentsInChildren( typeof( SpriteText ), true );
	for(int n = 0; n<children.Length; n++){
		if(children[n]==this){
			continue;
		}
		
		st = (SpriteText)children[n];
		if(st.Parent!=null){
			continue;
		}
		if(gameObject.layer == UIManager.instance.gameObject.layer){
			UIPanelManager.SetLayerRecursively( st.gameObject, gameObject.layer );
		}
		textObjs.Add( st );
		if(container!=null){
			container.AddSubject(st.gameObject);
		}
	}
}

/// <summary>
/// Add the specified go to the panel.
/// </summary>
/// <param name="go">Go.</param>
public void AddChild(GameObject go)
{
	// A SpriteRoot takes precedence over a SpriteText on the same object. There is no duplicate
	// check, so adding an object twice lists it twice. Plain sprites are tracked but not passed to
	// the outer container.
	SpriteRoot sr = (SpriteRoot)go.GetComponent(typeof(SpriteRoot));
	if(sr!=null){
		if(sr is AutoSpriteControlBase){
			if( ((AutoSpriteControlBase)sr).Container != this )
				((AutoSpriteControlBase)sr).Container = this;
			if(container!=null){
				container.AddSubject(go);
			}
		}
		uiObjs.Add(sr);
	} else {
		SpriteText st = (SpriteText)go.GetComponent(typeof(SpriteText));
		if(st!=null){
			textObjs.Add(st);
			if(container!=null){
				container.AddSubject(go);
			}
		}
	}
}

/// <summary>
/// Removes the child.
/// </summary>
/// <param name="go">Go.</param>
public void RemoveChild(GameObject go){
	// Only the first matching entry is removed from the list.
	SpriteRoot sr = (SpriteRoot)go.GetComponent(typeof(SpriteRoot));
	if(sr!=null){
		// try to remove it from the list
		for(int n = 0; n<uiObjs.Count; n++){
			if(uiObjs[n]==sr){
				uiObjs.RemoveAt(n);
				break;
			}
		}
		if(sr is AutoSpriteControlBase){
			if( ((AutoSpriteControlBase)sr).Container == this )
				((AutoSpriteControlBase)sr).Container = null; // panel might manage its own things, so don't just remove it
		}
		if(container!=null){
			container.RemoveSubject(go);
		}
	} else {
		SpriteText st = (SpriteText)go.GetComponent(typeof(SpriteText));
		if(st!=null){
			// try to remove it from the list
			for(int n = 0; n<textObjs.Count; n++){
				if(textObjs[n]==st){
					textObjs.RemoveAt(n);
					break;
				}
			}
			if(container!=null){
				container.RemoveSubject(go);
			}
		}
	}
}

/// <summary>
/// Add a subject.
/// </summary>
/// <param name="go">Go.</param>
public void AddSubject(GameObject go)
{
}

/// <summary>
/// Remove a subject.
/// </summary>
/// <param name="go">Go.</param>
public void RemoveSubject(GameObject go)
{
}

/// <summary>
/// Moves every tracked child's subject registration from the old container to the new one before
/// storing the new reference.
/// </summary>
public override IUIContainer Container {
	get {return base.Container;}
	set {
		if(container!=null){
			// release from each child
			for(int n = 0; n<uiObjs.Count; n++){
				container.RemoveSubject( uiObjs[n].gameObject );
			}
			for(int n = 0; n<textObjs.Count; n++){
				container.RemoveSubject( textObjs[n].gameObject );
			}
		}
		if(value!=null){
			// set each child to our reference
			for(int n = 0; n<uiObjs.Count; n++){
				value.AddSubject( uiObjs[n].gameObject );
			}
			for(int n = 0; n<textObjs.Count; n++){
				value.AddSubject( textObjs[n].gameObject );
			}
		}
		base.Container = value;
	}
}

/// <summary>
/// Makes the child.
/// </summary>
/// <param name="go">Go.</param>
public void MakeChild(GameObject go)
{
	// Children are registered before reparenting, so the container already tracks the object when
	// the transform changes.
	AddChild(go);
	go.transform.parent = transform;
}
#endregion  

/// <summary>
/// Gets the element.
/// </summary>
/// <returns>The element.</returns>
public SpriteRoot GetElement(string elementName){
	// Returns the first child whose GameObject name matches exactly, or null if none does.
	for(int n = 0; n<uiObjs.Count; n++){
		if(uiObjs[n].name==elementName){
			return uiObjs[n];
		}
	}
	return null;
}
/// <summary>
/// Gets the text element.
/// </summary>
/// <returns>The text element.</returns>
public SpriteText GetTextElement(string elementName){
	for(int n = 0; n<textObjs.Count; n++){
		if(textObjs[n].name==elementName){
			return textObjs[n];
		}
	}
	return null;
}

/// <summary>
/// Perform input.
/// </summary>
/// <param name="ptr">Pointer.</param>
public override void OnInput(POINTER_INFO ptr){
	if(deleted) return;
	
	// A disabled item still passes presses, drags and releases to the list so the list keeps
	// scrolling under the pointer, then hands the event to its container.
	if(!m_controlIsEnabled){
		switch(ptr.evt){
		case POINTER_INFO.INPUT_EVENT.PRESS:
		case POINTER_INFO.INPUT_EVENT.DRAG:
			list.ListDragged( ptr );
			break;
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			list.PointerReleased();
			break;
		}
		if(Container!=null){
			ptr.callerIsControl = true;
			Container.OnInput( ptr );
		}
		return;
	}
	
	// Squared distances avoid a square root. With dragThreshold 5, a move of (3,4) gives 25, which
	// is not greater than 25, so it is a tap; a move of (4,4) gives 32, so it is a drag and a
	// RELEASE becomes RELEASE_OFF.
	if((ptr.origPos - ptr.devicePos).sqrMagnitude > list.dragThreshold*list.dragThreshold){
		ptr.isTap = false;
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE){ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE_OFF;
		}
	} else {
		ptr.isTap = true;
	}

	// The delegate gets the pointer by reference, so it can change the event that the switch below
	// and base.OnInput see.
	if(inputDelegate!=null){
		inputDelegate(ref ptr);
	}
	switch(ptr.evt){
	case POINTER_INFO.INPUT_EVENT.PRESS:
		if(ptr.active){
			list.ListDragged( ptr );
		}
		break;
	case POINTER_INFO.INPUT_EVENT.DRAG:
		if(!ptr.isTap){
			list.ListDragged( ptr );
		}
		break;
	case POINTER_INFO.INPUT_EVENT.RELEASE:
		list.PointerReleased();
		break;
	case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
	case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
		list.PointerReleased();
	break;
	}
	base.OnInput(ptr);
}

/// <summary>
/// The container has no transitions or states of its own.
/// </summary>
public override EZTransitionList GetTransitions(int index){
	return null;
}

public override EZTransitionList[] Transitions{get{return null;} set{}}
public override string[] States{get{return null;}}
}
