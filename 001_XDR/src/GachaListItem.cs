/*
 * Makes one entry of a GachaScrollList out of up to three child parts (a sprite, a text and a
 * button) and presents them as a single list object. Start fills any unset part from the children
 * and registers each part with the container. Hide, clipping, collider updates and Delete are
 * passed on to whichever parts exist. OnInput compares the pointer's travel with the list's drag
 * threshold to decide between tap and drag, lets the input delegate adjust the event, and then
 * scrolls the list or ends the drag.
 */
using UnityEngine;

public class GachaListItem : MonoBehaviour, IUIContainer, IUIObject, IUIListObject
{
    protected bool m_started = false;
    public SpriteRoot sprite;
    public SpriteText spriteText;
    public SpriteRoot button;

    GachaScrollList list;
    Rect3D clippingRect;
    bool clipped = false;

    Vector2 topLeftEdge = default(Vector2);
    Vector2 bottomRightEdge = default(Vector2);

    /// <summary>
    /// Size follows the sprite part, so Width and Height are both 0 when there is no sprite.
    /// </summary>
    public float Width
    {
        get
        {
            if (sprite != null)
            {
                return sprite.width;
            }

            return 0;
        }
    }

    public float Height
    {
        get
        {
            if (sprite != null)
            {
                return sprite.height;
            }

            return 0;
        }
    }

    void Start()
    {
        // Guards against rescanning, which would register the parts with the container a second
        // time.
        if (m_started)
        {
            return;
        }

        m_started = true;
        ScanChildren();
    }

    public void ScanChildren()
    {
        // Parts assigned in the inspector are kept. Only missing parts are looked up among the
        // children, and each part found is added to the container when one is set.
        if (sprite == null)
        {
            sprite = transform.GetComponentInChildren<PackedSprite>();
        }

        if ((container != null) && (sprite != null))
        {
            container.AddChild(sprite.gameObject);
        }

        if (spriteText == null)
        {
            spriteText = transform.GetComponentInChildren<SpriteText>();
        }

        if ((container != null) && (spriteText != null))
        {
            container.AddChild(spriteText.gameObject);
        }

        if (button == null)
        {
            button = transform.GetComponentInChildren<UIButton>();
        }

        if (button != null)
        {
            if ((button is AutoSpriteControlBase) && (((AutoSpriteControlBase)button).Container != this))
            {
                ((AutoSpriteControlBase)button).Container = this;
            }

            if (container != null)
            {
                container.AddChild(button.gameObject);
            }
        }
    }

    /// <summary>
    /// Stores the scroll list that OnInput scrolls and releases; it must be set before the first
    /// input event reaches OnInput.
    /// </summary>
    public void SetList(GachaScrollList c)
    {
        list = c;
    }

    #region IUIContainer Members

    public void AddChild(GameObject go)
    {
        // noop, we automanage this
    }

    public void RemoveChild(GameObject go)
    {
        // noop, we automanage this
    }

    public void AddSubject(GameObject go)
    {
    }

    public void RemoveSubject(GameObject go)
    {
    }

    public bool IsContainer()
    {
        return true;
    }

    #endregion

    //
    // IUIListObject Functions
    //
    // Items that actually go into list views have to implement this
    // interface.
    //

    public void FindOuterEdges()
    {
    }

    /// <summary>
    /// Both edges keep the zero vectors they start with, since nothing assigns them and
    /// FindOuterEdges leaves them unchanged.
    /// </summary>
    public Vector2 TopLeftEdge
    {
        get { return topLeftEdge; }
    }

    public Vector2 BottomRightEdge
    {
        get { return bottomRightEdge; }
    }

    public void Hide(bool tf)
    {
        if (sprite != null)
        {
            sprite.Hide(tf);
        }

        if (spriteText != null)
        {
            spriteText.Hide(tf);
        }

        if (button != null)
        {
            button.Hide(tf);
        }
    }

    public bool Managed
    {
        get
        {
            return false;
        }
    }

    public Rect3D ClippingRect
    {
        get
        {
            return this.clippingRect;
        }

        set
        {
            // Setting a rect also marks the item as clipped and pushes the same rect to every part
            // that is present.
            this.clipped = true;
            this.clippingRect = value;

            if (sprite != null)
            {
                sprite.ClippingRect = value;
            }

            if (spriteText != null)
            {
                spriteText.ClippingRect = value;
            }

            if (button != null)
            {
                button.ClippingRect = value;
            }
        }
    }

    public bool Clipped
    {
        get
        {
            return this.clipped;
        }

        set
        {
            // Turning clipping on reapplies the stored rect; turning it off calls Unclip first.
            if (value && !this.clipped)
            {
                this.clipped = true;
                this.ClippingRect = this.clippingRect;
            }
            else if (!value && this.clipped)
            {
                this.Unclip();
            }

            // Assigning the flag last keeps it equal to value in every branch, including when it
            // already matched and neither branch ran.
            this.clipped = value;
        }
    }

    public void Unclip()
    {
        this.clipped = false;

        if (sprite != null)
        {
            sprite.Unclip();
        }

        if (spriteText != null)
        {
            spriteText.Unclip();
        }

        if (button != null)
        {
            button.Unclip();
        }
    }

    public void UpdateCollider()
    {
        // Only parts that are AutoSpriteControlBase get their collider updated; parts of any other
        // type are skipped.
        if ((sprite != null) && (sprite is AutoSpriteControlBase))
        {
            ((AutoSpriteControlBase)sprite).UpdateCollider();
        }

        if ((button != null) && (button is AutoSpriteControlBase))
        {
            ((AutoSpriteControlBase)button).UpdateCollider();
        }
    }

    public void SetList(UIScrollList c)
    {
        // noop, we're not an automanaged object
    }

    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    [HideInInspector]
    public object data;

    public object Data
    {
        get { return data; }
        set { data = value; }
    }

    public string Text
    {
        get
        {
            if (spriteText != null)
            {
                return spriteText.Text;
            }

            return string.Empty;
        }
        // Needs spriteText to be present, unlike the getter, which returns an empty string when
        // there is no text part.
        set
        {
            spriteText.Text = value;
            FindOuterEdges();
        }
    }

    public SpriteText TextObj
    {
        get { return spriteText; }
    }

    protected int index;

    private bool m_selected = false;
    public bool selected
    {
        get { return m_selected; }
        set { m_selected = value; }
    }

    /// <summary>
    /// Deletes each part that is present; the item's own GameObject is not touched here.
    /// </summary>
    public void Delete()
    {
        if (sprite != null)
        {
            sprite.Delete();
        }

        if (spriteText != null)
        {
            spriteText.Delete();
        }

        if (button != null)
        {
            button.Delete();
        }
    }

    protected bool m_controlIsEnabled = true;
    /// <summary>
    /// When false, OnInput skips tap detection and the input delegate; it only scrolls or releases
    /// the list and passes the event on to the container.
    /// </summary>
    public bool controlIsEnabled
    {
        get { return m_controlIsEnabled; }
        set { m_controlIsEnabled = value; }
    }

    protected bool m_detargetOnDisable;
    public bool DetargetOnDisable
    {
        get { return m_detargetOnDisable; }
        set { m_detargetOnDisable = value; }
    }

    protected IUIContainer container;
    /** @property container
        Sets/gets the container for this object.*/
    public IUIContainer Container
    {
        get
        {
            return container;
        }
        set
        {
            // Parts are first removed from the old container and then added to the new one.
            // Reassigning the same container therefore removes and re-adds them, and null just
            // detaches them.
            if (container != null)
            {
                if (sprite != null)
                {
                    container.RemoveChild(sprite.gameObject);
                }

                if (spriteText != null)
                {
                    container.RemoveChild(spriteText.gameObject);
                }

                if (button != null)
                {
                    container.RemoveChild(button.gameObject);
                }
            }

            if (value != null)
            {
                if (sprite != null)
                {
                    value.AddChild(sprite.gameObject);
                }

                if (spriteText != null)
                {
                    value.AddChild(spriteText.gameObject);
                }

                if (button != null)
                {
                    value.AddChild(button.gameObject);
                }
            }

            container = value;
        }
    }

    public bool RequestContainership(IUIContainer cont)
    {
        // Walks up from the parent and accepts cont only if it is reached before any other
        // ancestor that has a component found by the name IUIContainer. cont must be a
        // MonoBehaviour for the cast to succeed.
        Transform wlkr = this.transform.parent;
        Transform findMe = ((MonoBehaviour)cont).transform;

        while (wlkr != null)
        {
            if (wlkr == findMe)
            {
                this.Container = cont;
                return true;
            }

            if (wlkr.gameObject.GetComponent("IUIContainer") != null)
            {
                return false;
            }

            wlkr = wlkr.parent;
        }

        return false;
    }

    public bool GotFocus()
    {
        return false;
    }

    //
    // Delegates, Listeners, et al.
    //
    protected EZInputDelegate inputDelegate;
    protected EZValueChangedDelegate changeDelegate;

    /// <summary>
    /// Set replaces every registered handler, while Add and Remove combine or drop single handlers.
    /// </summary>
    public virtual void SetInputDelegate(EZInputDelegate del)
    {
        inputDelegate = del;
    }

    public virtual void AddInputDelegate(EZInputDelegate del)
    {
        inputDelegate += del;
    }

    public virtual void RemoveInputDelegate(EZInputDelegate del)
    {
        inputDelegate -= del;
    }

    public virtual void SetValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate = del;
    }

    public virtual void AddValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate += del;
    }

    public virtual void RemoveValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate -= del;
    }

    #region IUIObject Members

    public void OnInput(POINTER_INFO ptr)
    {
        if (!m_controlIsEnabled)
        {
            // A disabled item still lets the list scroll: moves and drags feed ListDragged, and
            // the three release events end the drag.
            switch (ptr.evt)
            {
                case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
                case POINTER_INFO.INPUT_EVENT.DRAG:
                    list.ListDragged(ptr);
                    break;
                case POINTER_INFO.INPUT_EVENT.RELEASE:
                case POINTER_INFO.INPUT_EVENT.TAP:
                case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                    list.PointerReleased();
                    break;
            }

            if (Container != null)
            {
                // Marks the event as coming from a control before forwarding it to the container,
                // then stops without running the input delegate.
                ptr.callerIsControl = true;
                Container.OnInput(ptr);
            }

            return;
        }

        // Compares squared distances to avoid a square root. For example, a threshold of 8 gives a
        // limit of 64, so a move of (6, 6, 0) gives 72 and counts as a drag, not a tap.
        if (Vector3.SqrMagnitude(ptr.origPos - ptr.devicePos) > list.dragThreshold * list.dragThreshold)
        {
            ptr.isTap = false;

            // Check for TAP to RELEASE conversion.
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                // A tap that travelled too far is turned into a release, so the input delegate and
                // the switch below see a release instead of a tap.
                ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
            }
        }
        else
        {
            ptr.isTap = true;
        }

        if (inputDelegate != null)
        {
            // The delegate receives the pointer by reference and may change its event or
            // deactivate it before the switch below acts on it.
            inputDelegate(ref ptr);
        }

        switch (ptr.evt)
        {
            case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
                // inputDelegate may have deactivated the pointer,
                // so test ptr.active first.
                if (ptr.active)
                {
                    list.ListDragged(ptr);
                }

                break;
            case POINTER_INFO.INPUT_EVENT.DRAG:
                // Drags that stay inside the threshold do not scroll, so small finger movements
                // during a tap leave the list in place.
                if (!ptr.isTap)
                {
                    list.ListDragged(ptr);
                }

                break;
            case POINTER_INFO.INPUT_EVENT.TAP:
                list.PointerReleased();
                break;
            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                list.PointerReleased();
                break;
        }
    }

    /// <summary>
    /// Explicit IUIObject members that return this component's own gameObject and transform.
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

    #endregion
} // EOF GachaListItem
