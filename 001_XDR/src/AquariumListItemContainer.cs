using UnityEngine;

/// <summary>
/// Groups several AquariumItem children into one entry of an AquariumScrollList, forwarding
/// container membership, hiding and pointer input on their behalf.
/// </summary>
public class AquariumListItemContainer : MonoBehaviour , IUIContainer , IUIObject , IUIListObjectEx
{
	private const float minWidth = 960;
	private const float minHeight = 640;
	
	protected bool m_started = false;
	
	public AquariumItem[] aquariumItems;
	
	private AquariumScrollList list = null;
	
	// For integration into 3DMask setup
	private Rect3D clippingRect = new Rect3D();
	private bool clipped = false;
	
	// Extra variables needed for list integration
	protected int index = -1;
	private bool m_selected = false;
	[HideInInspector]
    public object data = null;
	
	// Standard dependant variables
	protected IUIContainer container = null;
	protected EZInputDelegate inputDelegate = null;
	protected EZValueChangedDelegate changeDelegate = null;
	
	// Collider edge stuff
	private Vector2 topLeftEdge = new Vector2();
	private Vector2 bottomRightEdge = new Vector2();
	
	public float Width
	{
		// Width never drops below 960 and height never below 640, even when the list's viewable
		// area is smaller or no list is set yet.
		get{ float w = (list != null ? list.viewableArea.x : minWidth); return Mathf.Max(w,minWidth); }
	}
	
	public float Height
	{
		get{ float h = (list != null ? list.viewableArea.y : minHeight); return Mathf.Max(h, minHeight); }
	}

	// Use this for initialization
	void Start() 
	{
		// Start may be reached more than once, so the flag keeps ScanChildren to a single pass.
		if( m_started == true ) return;
		m_started = true;
		
		ScanChildren();
	}

	
	// Scan children and initialize their container to this
	public void ScanChildren()
	{
		// Throws if aquariumItems is null or holds a null entry; every slot must be assigned.
		foreach( AquariumItem child in aquariumItems )
		{
			child.SetContainer(this);	
		}
	}

	// Set the list this button belongs to
	public void SetList(UIScrollListEx c)
	{
		
	}
	
	public void SetList(AquariumScrollList c)
	{
		list = c;
	}

	public void AddChild( GameObject go )
	{
		SpriteRoot tmp = (SpriteRoot)go.GetComponent(typeof(SpriteRoot));
		if( tmp != null && tmp is AutoSpriteControlBase )
		{
			// To prevent recursive looping
			if( (tmp as AutoSpriteControlBase).Container != this )
				(tmp as AutoSpriteControlBase).Container = this;
		
			// Add the control to this container
			if( container != null ) container.AddSubject(go);
		}
	}
	
	public void RemoveChild( GameObject go )
	{
		SpriteRoot tmp = (SpriteRoot)go.GetComponent(typeof(SpriteRoot));
		if( tmp != null )
		{
			// Only clears the child's container when it still points here, so a child already
			// moved to another container keeps it.
			if( (tmp is AutoSpriteControlBase) && (tmp as AutoSpriteControlBase).Container == this)
				(tmp as AutoSpriteControlBase).Container = null;
			
			// Remove the control to this container
			if( container != null ) container.RemoveSubject(go);
		}
	}
	
	public void AddSubject( GameObject go ){}
	public void RemoveSubject( GameObject go ){}
	public bool IsContainer()
	{
		return true;	
	}
	
	public void FindOuterEdges(){}

	// Get the vectors specifying the collider edges
	public Vector2 TopLeftEdge
	{
		get{ return topLeftEdge; }
	}
	
	public Vector2 BottomRightEdge
	{
		get{ return bottomRightEdge; }
	}

	public void Hide(bool tf)
	{
		foreach( AquariumItem item in aquariumItems )
		{
			item.Hide(tf);
		}
	}

	/* ==== For integration into 3D Mask setup ==== */
	public bool Managed
	{
		get { return false; }
	}
	
	public Rect3D ClippingRect
	{
		get{ return clippingRect; }
		// Assigning a rectangle always turns clipping on.
		set{ clipped = true; clippingRect = value; }	
	}
	
	public bool Clipped
	{
		get{ return clipped; }
		set
		{
			// If we're turning clipping on and we are not currently using clipping then just use 
			// the current values in the clippingRect to clip the control and turn on the clipping flag
			if( value == true && clipped == false ) {
				clipped = true;
				// Reassigns the stored rectangle through the setter, which sets clipped again.
				ClippingRect = clippingRect;
			}
			else if( clipped == true ) Unclip();
			clipped = value;
		}
	}
	
	public void Unclip()
	{
		clipped = false;
	}
	
	public void UpdateCollider()
	{
		
	}
	
	
	/* ==== Extra stuff needed by lists ==== */
	// Do not try to use this as a parent if you're not using it as a list item...
	public void SetList(UIScrollList c)
	{
	}
	
	// For list objects
	// Set the index for this object
	// The list should handle this part for you =D
	public int Index
	{
		get{ return index; }
		set{ index = value; }
	}
	
	public object Data
	{
		get{ return data; }
		set{ data = value; }
	}
	
	public string Text
	{
		get{ return string.Empty; }
		// Assigning text only triggers FindOuterEdges; the value is dropped and the getter stays
		// empty.
		set{ FindOuterEdges(); }
	}
	
	public SpriteText TextObj
	{
		get { return null; }
	}
	
	// Return true if this item is selected, this and false if not.
	// It doesn't matter what you do at this point, the list will only use
	// the value to find out which item is selected.
	public bool selected
	{
		get{ return m_selected; }
		set{ m_selected = value; }
	}
	
	public void Delete()
	{
		
	}
	
	/* ==== Standard delegated parent methods ==== */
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
	
	private bool detargetOnDisable = false;
	public bool DetargetOnDisable
	{
		get{ return detargetOnDisable; }
		set{ detargetOnDisable = value; }
	}
	
	// This is the parent container for this object
	public IUIContainer Container
	{
		get{ return container; }
		set
		{
			// Items are taken out of the old container before joining the new one, so no item is
			// registered in both.
			if( container != null )
			{
				foreach( AquariumItem item in aquariumItems )
				{
	                container.RemoveChild(item.gameObject);
				}
			}
			if( value != null )
			{
				foreach( AquariumItem item in aquariumItems )
				{
					value.AddChild(item.gameObject);
					// Each item is also pointed at the new container directly, in addition to the
					// container adopting it.
					item.SetContainer(value);
				}
			}
			container = value;
		}
	}
	
	/// <summary>
	/// Accepts the container only if it is an ancestor reached before any other IUIContainer on the
	/// way up; a nearer container wins.
	/// </summary>
	public bool RequestContainership( IUIContainer cont )
	{
		Transform p = base.transform.parent;
		Transform tx = ((IUIObject)cont).transform;
		
		while( p != null )
		{
			if( p == tx )
			{
				Container = cont; 
				return true;	
			}
			
			// No need to continue since we're already nested in a container...
			else if( p.gameObject.GetComponent("IUIContainer") != null )
			 return false;
			
			p = p.parent;
		}
		
		return false;
	}

	public bool GotFocus()
	{
		return false;
	}
	
	// Set/Add/Remove delegates for a variety of actions
	public virtual void SetInputDelegate( EZInputDelegate del ){ inputDelegate = del; }
	public virtual void AddInputDelegate( EZInputDelegate del ){ inputDelegate += del; }
	public virtual void RemoveInputDelegate( EZInputDelegate del ){ inputDelegate -= del; }
	
	public virtual void SetValueChangedDelegate( EZValueChangedDelegate del ){ changeDelegate = del; }
	public virtual void AddValueChangedDelegate( EZValueChangedDelegate del ){ changeDelegate += del; }
	public virtual void RemoveValueChangedDelegate( EZValueChangedDelegate del ){ changeDelegate -= del; }
	
	// Main input function
	// Handles drags and taps
	public void OnInput( POINTER_INFO ptr )
	{
		// Just relay it to the parent if controlIsEnabled is false
		if( controlIsEnabled == false )
		{
			// With the control disabled, no tap-distance check is made and the input delegate is
			// skipped; drags and releases go straight to the list.
			switch( ptr.evt )
			{
			case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
			case POINTER_INFO.INPUT_EVENT.DRAG:
				list.ListDragged( ptr );
				break;
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			case POINTER_INFO.INPUT_EVENT.TAP:
				list.PointerReleased( ptr );	
				break;
			}
			
			// Handle the input in our containing control
			if( Container != null )
			{
				// Marks the pointer as relayed by a control before handing it up to the parent
				// container.
				ptr.callerIsControl = true;
				Container.OnInput(ptr);
			}
			
			return;
		}
		
		// If the pointer has moved beyond the drag threshold, it's not a tap
		// Change the event accordingly.
		if( Vector3.SqrMagnitude( (ptr.origPos - ptr.devicePos)  ) > (list.dragThreshold * list.dragThreshold) )
		{
			ptr.isTap = false;
			
			// A tap after the pointer has moved too much is treated as a release
			if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
			ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
		}
		else
		{
			ptr.isTap = true;
		}
		
		// Call the input delegate
		if( inputDelegate != null ) inputDelegate(ref ptr);
		
		// Let the list manage the input events
		// Sometimes setting the NO_CHANGE condition to handle a drag 
		// may create buggy behavior (may change this later if so)
		switch( ptr.evt )
		{
		case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
			// NO_CHANGE only counts as a drag while the pointer is still held down.
			if( ptr.active == true ) list.ListDragged( ptr );	 
			break;
		case POINTER_INFO.INPUT_EVENT.DRAG:
			if( ptr.isTap == false ) list.ListDragged( ptr );	 
			break;
			
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			list.PointerReleased( ptr );	 
			break;	
			
		case POINTER_INFO.INPUT_EVENT.TAP:
			list.PointerReleased( ptr );
			break;
		}
	}
	
	/// <summary>
	/// Out-of-range indices return null instead of throwing.
	/// </summary>
	public AquariumItem GetItem(int index)
	{
		if( index < 0 || index >= aquariumItems.Length )
		{
			return null;
		}
		return aquariumItems[index];	
	}
	
	GameObject IUIObject.gameObject { get { return base.gameObject; } }
	Transform IUIObject.transform { get { return base.transform; } }
}
