/*
 * Lays out items in a horizontal row under a generated "Mover" child, with the selected item
 * scaled to scaleUp, the others to scaleDown, and the mover shifted so the selected item sits at
 * the list's origin. Awake sets the item labels and builds the layout, and Start adds a trigger
 * collider and resolves the drag threshold. OnInput sorts taps from drags and hands drags to
 * ListDragged, which works out the drag direction and steps the selection by one through ScrollTo.
 * ScrollTo animates every item and the mover with iTween, and isMoving blocks further steps until
 * the mover's tween calls OnCompleteMove.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Container for items into a non-clipped scrollable list.
/// </summary>
public class GachaScrollList : MonoBehaviour, IUIObject
{
	/// <summary>
	/// Pushes the auto-created collider's center slightly along the local forward axis; it is used
	/// only in Start.
	/// </summary>
	protected const float backgroundColliderOffset = 0.01f;
	
	/// <summary>
	/// Get the current index
	/// </summary>
	public int CurrentIndex
	{
		get { return currentIndex;}
	}
	
	/////////////////////////////////////////////////////////////////////////
	// Protected members
	/////////////////////////////////////////////////////////////////////////
	private GameObject mover;
	
	/// <summary>
	/// Items to include in list.  Must be children of list.
	/// </summary>
	public GachaListItem[] items;
	
	/// <summary>
	/// Threshold for detecting taps versus drags (in pixels)
	/// </summary>
	public float dragThreshold = float.NaN;
		
	/// <summary>
	/// Space between items in the list
	/// </summary>
	public float itemSpacing;
	
	/// <summary>
	/// Default selected item.
	/// </summary>
	public int defaultIndex;
	
	/// <summary>
	/// Index of the enlarged item, set from defaultIndex in Init and changed by ScrollTo as soon as
	/// an animation starts, not when it ends.
	/// </summary>
	private int currentIndex;
	
	private Vector2 touchBegan;
	private Vector2 touchMoved;
	
	/// <summary>
	/// Uniform scale for every unselected item; it also feeds the spacing math, so changing it
	/// changes the gaps between items.
	/// </summary>
	public float scaleDown = .5f;
	
	public float scaleUp = 1;
	
	/// <summary>
	/// Area the list should appear to inhibit.  Use this to set the width and height of your list.
	/// </summary>
	public Vector2 viewableArea;
		
    /// <summary>
    /// Init adds the items to this container only if it is already set when Awake runs; later
    /// assignments go through the Container setter.
    /// </summary>
    protected IUIContainer container;
    protected EZInputDelegate inputDelegate;
    protected EZValueChangedDelegate changeDelegate;
	
	/// <summary>
	/// Length in seconds of every tween in ScrollTo, which is also how long further scroll steps
	/// are ignored.
	/// </summary>
	public float scrollingTime = .5f;
	
	/// <summary>
	/// Set when ScrollTo starts its tweens and cleared only by OnCompleteMove; while it is true,
	/// ScrollTo returns without doing anything.
	/// </summary>
	bool isMoving;
	
	void Awake()
	{
		InitTexts();
		Init ();
	}
	
    protected bool m_started = false;
	
	private void Start()
    {
        // Guards the setup so a repeated call to Start doesn't add a second collider.
        if (m_started)
        {
            return;
        }

        m_started = true;
		
		// With no collider present, adds a thin trigger box covering viewableArea, centered
		// backgroundColliderOffset along forward.
		if (collider == null)
		{
			BoxCollider c = gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
			c.size = new Vector3(viewableArea.x, viewableArea.y, 0.001f);
	        c.center = (Vector3.forward * backgroundColliderOffset);
	        c.isTrigger = true;
		}

        // NaN marks the inspector value as unset, so the global UIManager threshold is used only
        // when none was given.
        if (float.IsNaN(dragThreshold))
        {
            dragThreshold = UIManager.instance.dragThreshold;
        }
    }
	
	protected bool m_controlIsEnabled = true;
    public bool controlIsEnabled
    {
        get { return m_controlIsEnabled; }
        set
        {
            m_controlIsEnabled = value;
        }
    }

    protected bool m_detargetOnDisable = false;
    public virtual bool DetargetOnDisable
    {
        get { return m_detargetOnDisable; }
        set { m_detargetOnDisable = value; }
    }
	
	/// <summary>
	/// Gives item i the text GameString.strGachaType[i]; the loop stops at the shorter array, so
	/// extra items keep their text and extra strings are ignored.
	/// </summary>
	void InitTexts()
	{
		for(int i = 0; i < items.Length && i < GameString.strGachaType.Length; i++)
		{
			items[i].spriteText.Text = GameString.strGachaType[i];
		}
	}

    public virtual IUIContainer Container
    {
        get
        {
            return container;
        }
        set
        {
            // A new container takes the items from the old one; assigning null removes them, and
            // AddItemsToContainer then returns early.
            if (value != container)
            {
                // Remove from old container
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
	
	/// <summary>
	/// The first pass lays items out as if item 0 were selected, then RepositionItems redoes scales
	/// and positions for the real currentIndex.
	/// </summary>
	void Init()
	{
		if (mover == null)
		{
			mover = new GameObject("Mover");
			mover.transform.parent = transform; // parent mover to control center
			mover.transform.localPosition = Vector3.zero; 
		}
		
		float tempPos = 0;

		for (int i = 0 ; i < items.Length; i++)
		{
			items[i].SetList(this);
			
			if (container!=null)
				container.AddChild(items[i].gameObject);

			items[i].transform.parent = mover.transform;
			if (i == 0)
			{
				items[i].transform.localScale = scaleUp * Vector3.one;
				items[i].transform.localPosition = new Vector3(tempPos, 0, -1);
			}
			else
			{
				items[i].transform.localScale = scaleDown * Vector3.one;
				// Centers are spaced by half of each neighbour's scaled width plus itemSpacing;
				// with widths 100, scaleUp 1, scaleDown 0.5 and spacing 10, item 0 sits at 0, item
				// 1 at 50+10+25=85 and item 2 at 85+25+10+25=145.
				tempPos += (items[i-1].Width * items[i-1].transform.localScale.x / 2 + itemSpacing + items[i].Width * items[i].transform.localScale.x / 2);
				items[i].transform.localPosition = new Vector3(tempPos, 0, 0);
			}
		}
					
		// An index past the end falls back to the first item.
		if (defaultIndex >= items.Length)
		{
			defaultIndex = 0;
		}
		currentIndex = defaultIndex;
		RepositionItems();
	}
	
	/// <summary>
	/// Sums each item's width at its display scale, using scaleUp only for currentIndex;
	/// itemSpacing is not included.
	/// </summary>
	float GetTotalLength(int index)
	{
		float totalLength = 0;
		for (int i = 0 ; i < items.Length; i++)
		{
			if (i == currentIndex)
			{
				totalLength += items[i].Width * scaleUp;
			}
			else
			{
				totalLength += items[i].Width * scaleDown;
			}
			
		}
		return totalLength;
	}
	
	/// <summary>
	/// Sets positions immediately, with no animation. Each item's scale is set before its position
	/// is computed, so the gap uses the final scales of both neighbours. The selected item is
	/// placed at z -1 and the mover at minus its x, so it lands on the list origin. With widths
	/// 100, scaleDown 0.5, spacing 10 and currentIndex 1, item 1 goes to 25+10+50=85 and the mover
	/// to -85.
	/// </summary>
	void RepositionItems()
	{
		float tempPos = 0;

		for (int i = 0 ; i < items.Length; i++)
		{
			if (i == currentIndex)
			{
				items[i].transform.localScale = scaleUp * Vector3.one;
				if (i > 0)
					tempPos += (items[i-1].Width * items[i-1].transform.localScale.x / 2 + itemSpacing + items[i].Width * items[i].transform.localScale.x / 2);
				items[i].transform.localPosition = new Vector3(tempPos, 0, -1);
				mover.transform.localPosition = new Vector3(-tempPos, 0, 0);
			}
			else
			{
				items[i].transform.localScale = scaleDown * Vector3.one;
				if (i > 0)
					tempPos += (items[i-1].Width * items[i-1].transform.localScale.x / 2 + itemSpacing + items[i].Width * items[i].transform.localScale.x / 2);
				items[i].transform.localPosition = new Vector3(tempPos, 0, 0);
			}		
		}
	}
	
	/// <summary>
	/// Out-of-range, unchanged or mid-animation requests return before any sound, tween or index
	/// change.
	/// </summary>
	void ScrollTo(int index)
	{
		if (index < 0 || index >= items.Length)
			return;
		
		if (index == currentIndex)
			return;
		
		if (isMoving)
			return;
		
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		Hashtable args = new Hashtable();

		// Target positions are computed from scaleUp and scaleDown instead of the transforms,
		// because the scale tweens have only just started and the transforms still hold the old
		// sizes.
		float tempPos = 0;
		Vector3 moverPos = mover.transform.localPosition;
		
		for (int i = 0 ; i < items.Length; i++)
		{
			if (i == index) // new selected item
			{
				args.Clear();
				args["time"] = scrollingTime;
				args["easetype"] = "easeInOutQuad";
				args["scale"] = scaleUp * Vector3.one;
				args["islocal"] = true;
				iTween.ScaleTo(items[i].gameObject, args);
				
				if (i > 0)
					tempPos += (items[i-1].Width * scaleDown / 2 + itemSpacing + items[i].Width * scaleUp / 2);
				args.Clear();
				args["time"] = scrollingTime;
				args["easetype"] = "easeInOutQuad";
				args["position"] = new Vector3(tempPos, 0, 0);
				args["islocal"] = true;
				iTween.MoveTo(items[i].gameObject, args);
				moverPos = new Vector3(-tempPos, 0, 0);
			}
			else // other items
			{
				args.Clear();
				args["time"] = scrollingTime;
				args["easetype"] = "easeInOutQuad";
				args["scale"] = scaleDown * Vector3.one;
				args["islocal"] = true;
				iTween.ScaleTo(items[i].gameObject, args);
				
				if (i > 0)
					if (i-1 == index)
						tempPos += (items[i-1].Width * scaleUp / 2 + itemSpacing + items[i].Width * scaleDown / 2);
					else
						tempPos += (items[i-1].Width * scaleDown / 2 + itemSpacing + items[i].Width * scaleDown / 2);
				
				args.Clear();
				args["time"] = scrollingTime;
				args["easetype"] = "easeInOutQuad";
				args["position"] = new Vector3(tempPos, 0, 0);
				args["islocal"] = true;
				iTween.MoveTo(items[i].gameObject, args);
			}		
		}
		// Only the mover's tween reports completion, and that callback is what clears isMoving.
		args.Clear();
		args["time"] = scrollingTime;
		args["easetype"] = "easeInOutQuad";
		args["oncomplete"] = "OnCompleteMove";
		args["oncompletetarget"] = this.gameObject;
		args["position"] = moverPos;
		args["islocal"] = true;
		iTween.MoveTo(mover, args); 
		isMoving = true;
		// The index and the change delegate are updated at once, so listeners see the new
		// selection while the items are still moving.
		currentIndex = index;
		
		if (changeDelegate != null)
			changeDelegate(this);
	}

	/// <summary>
	/// iTween calls this by name through oncomplete, so renaming it would leave isMoving stuck at
	/// true.
	/// </summary>
	public void OnCompleteMove()
	{
		isMoving = false;
	}
	
    /////////////////////////////////////////////////////////////////////////
    // Event handling

    public bool RequestContainership(IUIContainer cont)
    {
        return false;
    }

    public bool GotFocus()
    {
        return false;
    }

    /// <summary>
    /// When disabled, the event goes straight to the container, marked as coming from a control,
    /// with no tap check, delegate call or scrolling.
    /// </summary>
    public void OnInput(POINTER_INFO ptr)
    {
        if (!m_controlIsEnabled)
        {
            if (Container != null)
            {
                // If the callerIsControl property is present, it means that our parent
                // container is checking to see if there is a valid peer to give
                // input to.
                ptr.callerIsControl = true;
                Container.OnInput(ptr);
            }
            return;
        }
		
        // Check for taps
        if ((ptr.devicePos - ptr.origPos).sqrMagnitude > dragThreshold * dragThreshold)
        {
            ptr.isTap = false;
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
            }
        }
        else
        {
            ptr.isTap = true;
        }
		
        // Pass the event
        if (inputDelegate != null)
        {
            // The delegate gets ptr by reference, so it can change evt before the switch below
            // acts on it.
            inputDelegate (ref ptr);
        }

        // An active pointer with no change and a non-tap drag both scroll; the release events go
        // to PointerReleased, which does nothing.
        switch (ptr.evt)
        {
            case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
                {
                    if (ptr.active)
                    {
                        // Dragging this widget
                        ListDragged(ptr);
                    }
                    break;
                }
			case POINTER_INFO.INPUT_EVENT.DRAG:
			{
				if (!ptr.isTap)
				{
					ListDragged(ptr);
				}
				break;
			}
            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                {
                    // Stop dragging - User released our widget
                    PointerReleased();
                    break;
                }
        }
		
        // if we are contained, pass the input to our container
        if (Container != null)
        {
            // let our container know it's a control asking
            ptr.callerIsControl = true;
            Container.OnInput(ptr);
        }
    }

    public void ListDragged(POINTER_INFO ptr)
    {
        if (!controlIsEnabled)
        {
            return;
        }
		
		// A zero delta means the pointer didn't move, so there is no direction to step in.
		if (ptr.inputDelta.sqrMagnitude == 0)
		{
			return; // no contact
		}
		
		// create plane out of item
		Vector3 biaObj, prevBiaObj, vecObj;
		
		float raycastDist;
		
		// Both the current and the previous pointer ray are intersected with a plane through the
		// mover facing back along its forward axis, giving two points on the list surface.
		Plane objPlane = new Plane();
		objPlane.SetNormalAndPosition(
										mover.transform.forward * -1.0f,
		                              mover.transform.position);
		objPlane.Raycast(ptr.ray, out raycastDist);
		biaObj = ptr.ray.origin + (ptr.ray.direction * raycastDist);
		objPlane.Raycast(ptr.prevRay, out raycastDist);
		prevBiaObj = ptr.prevRay.origin + (ptr.prevRay.direction * raycastDist);
		
		// Converting into the list's local space measures the drag along the list's own x-axis,
		// whatever its rotation.
		biaObj = transform.InverseTransformPoint(biaObj);
		prevBiaObj = transform.InverseTransformPoint(prevBiaObj);
		vecObj = biaObj - prevBiaObj;
		
		// Only the sign of x is used: a positive x selects the previous item, and anything else,
		// including a purely vertical drag, selects the next. Each event steps at most one item,
		// and isMoving drops steps during the tween.
		if (vecObj.x > 0)
			ScrollTo(currentIndex-1);
		else
			ScrollTo(currentIndex+1);
    }
	
	public void PointerReleased()
	{


    }

    /////////////////////////////////////////////////////////////////////////
    // Helper functions

    /// <summary>This input delegate is called whenever something happens to this control.</summary>
    public void SetInputDelegate(EZInputDelegate del)
    {
        inputDelegate = del;
    }

    /// <summary>This input delegate is called whenever something happens to this control.  This is in addition to existing delegate.</summary>
    public void AddInputDelegate(EZInputDelegate del)
    {
        inputDelegate += del;
    }

    /// <summary>Removes the specified input delegate.</summary>
    public void RemoveInputDelegate(EZInputDelegate del)
    {
        inputDelegate -= del;
    }

    /// <summary>This value changed delegate is called whenever our value changes.</summary>
    public void SetValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate = del;
    }

    /// <summary>This value changed delegate is called whenever our value changes.  This is in addition to the existing delegate.</summary>
    public void AddValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate += del;
    }

    /// <summary>Remove the specified change delegate.</summary>
    public void RemoveValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate -= del;
    }
	
    /// <summary>
    /// Outlines viewableArea in the editor, centered on the transform and sized by lossyScale, so
    /// the list bounds can be matched to the collider that Start will create.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Vector3 topLeft = transform.position - 
            transform.TransformDirection(Vector3.right*viewableArea.x*0.5f*transform.lossyScale.x) + 
            transform.TransformDirection(Vector3.up*viewableArea.y*0.5f * transform.lossyScale.y);
        Vector3 bottomLeft = transform.position -
            transform.TransformDirection(Vector3.right*viewableArea.x*0.5f * transform.lossyScale.x) - 
            transform.TransformDirection(Vector3.up*viewableArea.y*0.5f * transform.lossyScale.y);
        Vector3 bottomRight = transform.position + 
            transform.TransformDirection(Vector3.right*viewableArea.x*0.5f * transform.lossyScale.x) - 
            transform.TransformDirection(Vector3.up*viewableArea.y*0.5f * transform.lossyScale.y);
        Vector3 topRight = transform.position +
            transform.TransformDirection(Vector3.right*viewableArea.x*0.5f * transform.lossyScale.x)+ 
            transform.TransformDirection(Vector3.up*viewableArea.y*0.5f * transform.lossyScale.y);
        Gizmos.color = new Color(1, 0, 0.5f, 1);
        Gizmos.DrawLine(topLeft, bottomLeft);
        Gizmos.DrawLine(bottomLeft, bottomRight);
        Gizmos.DrawLine(bottomRight, topRight);
        Gizmos.DrawLine(topRight, topLeft);
    }
    #region IUIObject Members

    /// <summary>
    /// Only needed when the container is assigned after Init, which already adds the items to any
    /// container present at that time.
    /// </summary>
    protected void AddItemsToContainer()
    {
        if (container == null)
        {
            return;
        }

        for (int i = 0 ; i < items.Length; ++i)
        {
            container.AddChild(items[i].gameObject);
        }
    }

    protected void RemoveItemsFromContainer()
    {
        if (container == null)
        {
            return;
        }

        for (int i = 0 ; i < items.Length; ++i)
        {
            container.RemoveChild(items[i].gameObject);
        }
    }

    public void PositionItems()
    {
       
    }

    #endregion
	
	/// <summary>
	/// Explicit IUIObject members that return this component's own gameObject and transform.
	/// </summary>
	GameObject IUIObject.gameObject{
		get{
			return this.gameObject;
		}
	}
	
	Transform IUIObject.transform{
		get{
			return this.transform;
		}
	}
}
