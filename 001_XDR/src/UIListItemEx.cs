/*
 * A button that serves as one entry of a UIScrollListEx. It forwards drag and release gestures to
 * the list, reports a release as a selection through DidSelect, and ties its control state to the
 * selected flag. Awake records the edges of a custom box collider, and the Truncate and Untruncate
 * overrides reshape that collider from the stored edges as the list clips the item. Without a
 * custom collider, those overrides defer to UpdateCollider, and FindOuterEdges copies the computed
 * edges into colliderTL and colliderBR.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/List Item Ex")]
public class UIListItemEx : UIButton, IUIObject, IUIListObjectEx
{
	#region Members (5) 

/// <summary>
/// While true, tapping drags and MOVE events leave the state alone instead of switching it to
/// ACTIVE.
/// </summary>
[HideInInspector]
public bool activeOnlyWhenSelected = true;

protected int m_index;
protected bool m_selected = false;
protected UIScrollListEx list;
/// <summary>
/// Collider edges in local space; colliderTL holds the larger y.
/// </summary>
protected Vector2 colliderTL, colliderBR;
protected Vector3 colliderCenter;

#endregion Members 

#region UnityOverrides 


protected override void Awake(){
	base.Awake();
	
	// determine content size
	if(customCollider && collider is BoxCollider){
		BoxCollider bc = (BoxCollider)collider;
		colliderTL.x = bc.center.x-bc.size.x*0.5f;
		colliderTL.y = bc.center.y+bc.size.y*0.5f;
		colliderBR.x = bc.center.x+bc.size.x*0.5f;
		colliderBR.y = bc.center.y-bc.size.y*0.5f;
		colliderCenter = bc.center;
	}
	includeTextInAutoCollider = true;
}
#endregion

#region Input


/// <summary>
/// Minimal handling used when the control is disabled: the list still scrolls and the container
/// still receives the event.
/// </summary>
protected void DoNeccessaryInput(ref POINTER_INFO ptr){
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
}
public override void OnInput(ref POINTER_INFO ptr)
{	
	if(deleted) return;
	
	if(!m_controlIsEnabled){
		DoNeccessaryInput(ref ptr);
		return;
	}
	
	// This is the same tap test as the container. A move whose squared length is greater than
	// dragThreshold squared is a drag, and a RELEASE after such a move counts as RELEASE_OFF.
	if((ptr.origPos - ptr.devicePos).sqrMagnitude > list.dragThreshold*list.dragThreshold){
		ptr.isTap = false;
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE){ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE_OFF;}
	} else {
		ptr.isTap = true;
	}

	if(inputDelegate!=null){
		inputDelegate(ref ptr);
	}
	
	// Checked again because the input delegate may have disabled the control.
	if(!m_controlIsEnabled){
		DoNeccessaryInput(ref ptr);
		return;
	}
	
	switch(ptr.evt){
	case POINTER_INFO.INPUT_EVENT.PRESS:
		if(ptr.active){
			list.ListDragged( ptr );
		}
		break;
	case POINTER_INFO.INPUT_EVENT.HOVER:
		// Hovering never changes a selected item, and the over sound plays only when entering the
		// OVER state.
		if(!selected){
			if(soundOnOver!=null && m_ctrlState!=CONTROL_STATE.OVER) {
				soundOnOver.PlayOneShot(soundOnOver.clip);
			}
			SetControlState(CONTROL_STATE.OVER);
		}
		break;
	case POINTER_INFO.INPUT_EVENT.DRAG:
		if(!ptr.isTap){
			// reset state
			if(!selected)
				SetControlState(CONTROL_STATE.NORMAL);
			list.ListDragged( ptr );
		} else if(!activeOnlyWhenSelected) SetControlState(CONTROL_STATE.ACTIVE);
		break;
	
	case POINTER_INFO.INPUT_EVENT.MOVE:
		if(!activeOnlyWhenSelected) SetControlState(CONTROL_STATE.ACTIVE);
		break;
	case POINTER_INFO.INPUT_EVENT.RELEASE:
		// DidSelect is called before PointerReleased.
		list.DidSelect(this);
		list.PointerReleased();
		break;
	case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
	case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
		
		if(!selected)
			SetControlState(CONTROL_STATE.NORMAL);
		
		list.PointerReleased();
	break;
	case POINTER_INFO.INPUT_EVENT.NO_PRESS:
		// reset state
		if(!selected)
			SetControlState(CONTROL_STATE.NORMAL);
	break;				
	}
	if(Container!=null){
		ptr.callerIsControl = true;
		Container.OnInput( ptr );
	}

	// With repeat, the action fires on every event while ACTIVE. Otherwise it fires only on the
	// whenToInvoke event, and the click sound plays only then.
	if(repeat){
		if(m_ctrlState != CONTROL_STATE.ACTIVE)	return;
	} else {
		if(ptr.evt != whenToInvoke) return;
	}
	
	if(ptr.evt == whenToInvoke && soundOnClick!=null) {soundOnClick.PlayOneShot(soundOnClick.clip);}
	
	if(scriptWithMethodToInvoke!=null){
		scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
	}
	if(changeDelegate!=null){
		changeDelegate(this);
	}
}
#endregion  

#region IControl


/// <summary>
/// Keeps the control state across base.OnDisable and restores it afterwards.
/// </summary>
protected override void OnDisable(){
	CONTROL_STATE ctrlState = controlState;
	base.OnDisable();
	SetControlState(ctrlState);
}

public override void Copy(SpriteRoot s){
	Copy(s, ControlCopyFlags.All);
}
/// <summary>
/// The list reference and the collider data are copied only when their flags are set and the source
/// is also a UIListItemEx.
/// </summary>
public override void Copy(SpriteRoot s, ControlCopyFlags flags){
	base.Copy(s, flags);
	if(!(s is UIListItemEx)) return;
	UIListItemEx reference = (UIListItemEx)s;
	if((flags & ControlCopyFlags.List)==ControlCopyFlags.List){
		list = reference.list;
	}
	if((flags & ControlCopyFlags.Collider) == ControlCopyFlags.Collider){
		topLeftEdge = reference.topLeftEdge;
		bottomRightEdge = reference.bottomRightEdge;
		colliderTL = reference.colliderTL;
		colliderBR = reference.colliderBR;
		colliderCenter = reference.colliderCenter;
		customCollider = reference.customCollider;
	}
}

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

public override void FindOuterEdges()
{
	base.FindOuterEdges();
	if(!customCollider){
		colliderTL = topLeftEdge;
		colliderBR = bottomRightEdge;
	}
}
/// <summary>
/// Example: colliderTL.x -2, colliderBR.x 2 and pct 0.5 give a centre x of -1 and a width of 2, so
/// the box covers -2..0. The centre is measured from the origin, not from colliderCenter.
/// </summary>
public override void TruncateRight(float pct)
{
	base.TruncateRight(pct);
	if(collider != null && collider is BoxCollider){
		if(customCollider){
			// just keep with the collider's original transform
			BoxCollider bc = (BoxCollider)collider;
			Vector3 c = bc.center;
			c.x = (1.0f-pct)*(colliderBR.x-colliderTL.x)*-0.5f;
			bc.center = c;
			c = bc.size;
			c.x = (pct)*(colliderBR.x-colliderTL.x);
			bc.size = c;
		} else {
			UpdateCollider();
		}
	}
}
/// <summary>
/// With the same numbers, the centre x becomes +1 and the box covers 0..2.
/// </summary>
public override void TruncateLeft(float pct)
{
	base.TruncateLeft(pct);
	if(collider != null && collider is BoxCollider){
		if(customCollider){
			// just keep with the collider's original transform
			BoxCollider bc = (BoxCollider)collider;
			Vector3 c = bc.center;
			c.x = (1.0f-pct)*(colliderBR.x-colliderTL.x)*0.5f;
			bc.center = c;
			c = bc.size;
			c.x = (pct)*(colliderBR.x-colliderTL.x);
			bc.size = c;
		} else {
			UpdateCollider();
		}
	}
}
/// <summary>
/// The height term colliderBR.y-colliderTL.y is negative. With y from -1 to 1 and pct 0.5, the
/// centre y is -0.5 and the height is 1, keeping -1..0.
/// </summary>
public override void TruncateTop(float pct)
{
	base.TruncateTop(pct);
	if(collider != null && collider is BoxCollider){
		if(customCollider){
			// just keep with the collider's original transform
			BoxCollider bc = (BoxCollider)collider;
			Vector3 c = bc.center;
			c.y = (1.0f-pct)*(colliderBR.y-colliderTL.y)*0.5f;
			bc.center = c;
			c = bc.size;
			c.y = pct*(colliderTL.y-colliderBR.y);
			bc.size = c;
		} else {
			UpdateCollider();
		}
	}
}
/// <summary>
/// With y from -1 to 1 and pct 0.5, the centre y is +0.5 and the height is 1, keeping 0..1.
/// </summary>
public override void TruncateBottom(float pct)
{
	base.TruncateBottom(pct);
	if(collider != null && collider is BoxCollider){
		if(customCollider){
			// just keep with the collider's original transform
			BoxCollider bc = (BoxCollider)collider;
			Vector3 c = bc.center;
			c.y = (1.0f-pct)*(colliderBR.y-colliderTL.y)*-0.5f;
			bc.center = c;
			c = bc.size;
			c.y = pct*(colliderTL.y-colliderBR.y);
			bc.size = c;
		} else {
		UpdateCollider();
		}
	}
}
/// <summary>
/// A custom collider gets back its recorded centre and full size, with a depth of 0.001.
/// </summary>
public override void Untruncate()
{
	base.Untruncate();
	if(collider != null && collider is BoxCollider){
		if(customCollider){
			BoxCollider bc = (BoxCollider)collider;
			if(!customCollider){
				bc.center = Vector3.zero;
			} else {
				bc.center = colliderCenter;
			}
			// reset the size as well
			bc.size = new Vector3(colliderBR.x-colliderTL.x, colliderTL.y-colliderBR.y, 0.001f);
		} else {
			UpdateCollider();
		}
	}
}

/// <summary>
/// The text object is switched inactive or active rather than hidden.
/// </summary>
public override void Hide(bool tf)
{
	base.Hide(tf);
	for(int n = 0; n<layers.Length; n++){
		layers[n].Hide(tf);
	}
	if(spriteText!=null){
		if(tf){
			spriteText.gameObject.active = false;
		} else {
			spriteText.gameObject.active = true;
		}
	}
}
#endregion  



#region IUIListObject


public void SetList(UIScrollListEx c)
{
	list = c;
}

public int Index{
	get{return m_index;}
	set{m_index = value;}
}

/// <summary>
/// Finds the text.
/// </summary>
public void FindText(){
	if(spriteText == null){
		spriteText = (SpriteText)GetComponentInChildren(typeof(SpriteText));	
	}
	if(spriteText!=null){
		spriteText.gameObject.layer = gameObject.layer;
		spriteText.Parent = this;
	}
}

public SpriteText TextObj{
	get{
		return spriteText;
	}
}

public bool IsContainer()
{
	return false;
}

/// <summary>
/// Selecting forces ACTIVE; deselecting returns to NORMAL unless the control is DISABLED.
/// </summary>
public bool selected{
	get{return m_selected;}
	set{
		m_selected = value;
		if(m_selected){
			this.SetControlState(CONTROL_STATE.ACTIVE);
		} else {
			if(m_ctrlState != CONTROL_STATE.DISABLED){
				this.SetControlState(CONTROL_STATE.NORMAL);
			}
		}
	}
}
#endregion

// create it without defaults
public static UIListItemEx Create(string name, Vector3 pos){
	GameObject go = new GameObject(name);
	go.transform.position = pos;
	return (UIListItemEx)go.AddComponent(typeof(UIListItemEx));
}

/// <summary>
/// Create the specified name and pos.
/// </summary>
/// <param name="name">Name.</param>
/// <param name="pos">Position.</param>
/// <param name="rotation">Rotation.</param>
public static UIListItemEx Create(string name, Vector3 pos, Quaternion rotation){
	GameObject go = new GameObject(name);
	go.transform.position = pos;
	go.transform.rotation = rotation;
	return (UIListItemEx)go.AddComponent(typeof(UIListItemEx));
}

public virtual void OnFocus(bool focus)
{
}

/// <summary>
/// These explicit interface members forward to the base control's values.
/// </summary>
Vector2 IUIListObjectEx.TopLeftEdge {
	get {
		return base.TopLeftEdge;
	}
}

Vector2 IUIListObjectEx.BottomRightEdge {
	get {
		return base.BottomRightEdge;
	}
}

bool IUIListObjectEx.Managed {
	get {
		return base.Managed;
	}
}
}
