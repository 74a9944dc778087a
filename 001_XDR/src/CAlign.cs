/*
 * Keeps a UI object placed, sized and layered relative to a camera, storing its placement as
 * screen fractions so that it follows resolution changes. UpdateAll does one full pass. It sets
 * the orthographic size and caches the visible world size, reads the current placement back once
 * after Reset, reapplies position, size and depth, then snapshots the settings into a
 * CAlignMirror. Update runs that pass only when the snapshot differs. Setters that write the
 * transform directly switch off the matching automatic step so that the next pass does not undo
 * them.
 */
using UnityEngine;


/// <summary>
/// ExecuteInEditMode makes Awake and Update also run in the editor, so edits to the fields below
/// move the object without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class CAlign : MonoBehaviour
{

    public enum LIST_ANCHOR  {
		LEFT_TOP,
		LEFT_BOTTOM,
		RIGHT_TOP,
		RIGHT_BOTTOM,		
		CENTER,	
	}; 
	
	/// <summary>
	/// Design resolution with ratio 1.5: Update_Cam keeps either 960 world units across or 640 down
	/// visible, and Target2Current scales offsets against it.
	/// </summary>
	public const float TARGET_SCREEN_WIDTH = 960.0f;
	public const float TARGET_SCREEN_HEIGHT = 640.0f;		
	public const float ROUNDING_SIZE = 0.5f;
				
    /// <summary>
    /// When true, GetCamera replaces m_camera with Camera.main on every call.
    /// </summary>
    public bool m_cameraMainOn = false;
    public Camera m_camera = null;

    public bool m_sizeOn = false;
    /// <summary>
    /// When true, each pass sets the object's z from m_depth; SetDistance clears it.
    /// </summary>
    public bool m_depthOn = false;
    /// <summary>
    /// Set only by Reset; it makes the next UpdateAll read position, depth and size back from the
    /// current transform and components.
    /// </summary>
    protected bool m_firstTime = false;
	
	/// <summary>
	/// Which corner of a UIScrollListEx m_position refers to; it is ignored when no scroll list is
	/// attached.
	/// </summary>
	public LIST_ANCHOR m_optListAnchor = LIST_ANCHOR.CENTER;
	/// <summary>
	/// Swaps which m_size axis drives a UISlider's height in Update_Size.
	/// </summary>
	public bool m_optSliderVertical = true;
	
	//Variables
	public bool m_positionOn = true;
	/// <summary>
	/// Fraction of the camera's pixel width and height, as Init_Position computes it; for example,
	/// screen point (480,320) on a 960x640 camera gives (0.5,0.5).
	/// </summary>
	public Vector2 m_position = new Vector2(0,0);
	/// <summary>
	/// World-space offset added by Update_Position after alignment.
	/// </summary>
	public Vector2 m_positionOffset = new Vector2(0,0);
	/// <summary>
	/// Fraction of m_cameraSize per axis; a value of 0 or less keeps that dimension as it is.
	/// </summary>
	public Vector2 m_size = new Vector2(1,1);
	/// <summary>
	/// Fraction of the near-to-far range: 0 maps to the near plane and 1 to the far plane.
	/// </summary>
	public float m_depth = 0.9f;
    /// <summary>
    /// Visible world width and height, refreshed by Update_Cam at the start of each UpdateAll.
    /// </summary>
    protected Vector2 m_cameraSize = new Vector2(0,0);
	
	/// <summary>
	/// Copy of the last applied settings, used by Update to skip passes when nothing changed.
	/// </summary>
	CAlignMirror m_mirror = new CAlignMirror();
		
	//DEBUG
	void _DebugPrint()
	{
	}
	
	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset; the flag defers the
	/// capture to the next UpdateAll so the object keeps its place instead of jumping to the
	/// default fractions.
	/// </summary>
	void Reset()
	{
		m_firstTime = true;		
	}
	
	protected virtual void Awake()
	{
		UpdateAll();
	}
	
    /// <summary>
    /// In the editor any edited field triggers a pass; in a build only a change of camera pixel
    /// size does, so fields assigned directly at runtime take effect only through a setter or the
    /// next resolution change.
    /// </summary>
    protected virtual void Update()
    {
        if (Application.isEditor)
        {
            if (m_mirror.IsChanged(this))
                UpdateAll();
        }
        else
        {
            if (m_mirror.IsChanged())
                UpdateAll();
        }
    }
	
	public Camera GetCamera()
	{
		//if have to do
		if( m_cameraMainOn ) {
			// Refetched on every call so a new main camera is picked up; this also overwrites any
			// camera assigned by hand.
			m_camera = Camera.main;
		}
		
		//return
		return m_camera;
	}
	
	public void SetCamera(Camera cam)
	{
		m_camera = cam;
		// Cleared so that GetCamera does not replace the camera just set.
		m_cameraMainOn = false;
		
		UpdateAll();
	}
	
	
	public void SetCameraSize(float size)
	{
		Camera cam = this.GetCamera();
		cam.orthographicSize = size;
	}
	
	
	public Vector2 GetCameraSize()
	{
		Camera cam = this.GetCamera();
		
		return CAlign.GetCameraSize(cam);
	}
	
	public Vector3 GetAlignToWorld(float x, float y)
	{
		Camera cam = this.GetCamera();
		
		// The result of CUtility.Align2Screen is used as a screen point, and the object's own z is
		// passed as the depth argument.
		Vector2 align = CUtility.Align2Screen( cam, x, y );
		Vector3 world = cam.ScreenToWorldPoint(new Vector3(align.x, align.y, this.transform.position.z));		
		
		return world;
	}
	
	public Vector3 GetScreenToWorld(float x, float y)
	{
		Camera cam = this.GetCamera();
		
		return cam.ScreenToWorldPoint(new Vector3(x, y, this.transform.position.z));
	}
	
	public void SetPositionWorld(Vector3 pos)
	{
		this.transform.position = pos;
		// Cleared so later passes do not move the object back to its aligned place.
		m_positionOn = false;
	}
	
	public void SetPositionLocal(Vector3 local)
	{
		this.transform.localPosition = new Vector3(local.x, local.y, local.z);
		m_positionOn = false;
	}
	
	public void SetPositionAlign(Vector2 pos)
	{
		// Turning positioning back on makes later passes keep applying this alignment.
		m_position = pos;
		m_positionOn = true;		
		
        Update_Position();
	}
	
    public void SetPositionAlign(Vector2 pos, Vector2 offset)
    {
        m_positionOffset = offset;
        m_position = pos;
        m_positionOn = true;

        Update_Position();
    }

    public void SetPositionOffset(Vector2 offset)
    {
        m_positionOffset = offset;
        m_positionOn = true;

        Update_Position();
    }

	public void SetDistance(float distance)
	{
		Camera cam = this.GetCamera();
		Vector3 pos = this.transform.position;
		// Puts the object at the camera's z plus distance, keeping x and y.
		this.transform.position = new Vector3(pos.x,pos.y,cam.transform.position.z + distance);
		// Cleared so Update_Depth does not override this z.
		m_depthOn = false;
	}
	
	public void SetSize(Vector2 size)
	{
		// Stored even when sizing is off, so a later EnableSize(true) applies it.
		m_size = size;
		
		if( m_sizeOn ) {
			Update_Size();
		}
	}	
	
	public void EnableSize(bool enable)
	{
		if( enable ) {
			m_sizeOn = true;
			Update_Size();
		} else {
			// Disabling leaves the current size as it is; nothing is restored.
			m_sizeOn = false;
		}
	}
	
	//PRIVATES
	
    private void UpdateAll()
    {
        // Order matters. Update_Cam runs first because Init_Size and Update_Size use m_cameraSize.
        // The first-time capture must come before Update_Position, or the default m_position would
        // overwrite the current placement.
        Update_Cam();
        Update_FirstTime();

        if (m_positionOn)
        {
            Update_Position();
        }
        if (m_sizeOn)
        {
            Update_Size();
        }

        // Subclass hook, run after placement and before the snapshot, so any mirrored field it
        // changes counts as applied.
        OnUpdate();

        // Taken last so that the fields rewritten by the first-time capture do not trigger another
        // pass.
        m_mirror.Set(this);
    }

    protected virtual void OnUpdate()
    {
    }
	
    private void Update_Cam()
    {
        Camera cam = this.GetCamera();

        if (null != cam)
        {
            // Depth is applied before measuring so that the perspective size below uses the new z.
            if (m_depthOn)
                Update_Depth();

            if (true == cam.isOrthoGraphic)
            {
                // Example for 1024x768: ratio 1.333 < 1.5, f = 640*1.333 = 853.3, scale =
                // 960/853.3 = 1.125, orthographic size 360, so 720 units tall and 960 wide are
                // visible.
                float ratio = (float)cam.pixelWidth / (float)cam.pixelHeight;

                if (ratio < 1.5f)
                {
                    float f = CAlign.TARGET_SCREEN_HEIGHT * ratio;
                    float scale = (CAlign.TARGET_SCREEN_WIDTH / f);

                    SetCameraSize(scale * CAlign.TARGET_SCREEN_HEIGHT / 2.0f);
                }
                else
                {
                    // 320 is half of TARGET_SCREEN_HEIGHT, so on screens of ratio 1.5 or wider 640
                    // world units span the height.
                    SetCameraSize(320.0f);
                }

                m_cameraSize = this.GetCameraSize();
            }
            else
            {
                // For a perspective camera the screen corners are projected at the object's
                // distance from the camera, so m_cameraSize is the visible area in the object's
                // plane.
                Vector3 from = cam.ScreenToWorldPoint(new Vector3(0, 0, this.transform.position.z - cam.transform.position.z));
                Vector3 to = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight, this.transform.position.z - cam.transform.position.z));

                m_cameraSize = new Vector2(to.x - from.x, to.y - from.y);
            }
        }
    }
	
    private void Init_Position(Camera cam)
    {
        // Inverse of Update_Position: the world position is projected to the screen and divided by
        // the pixel size.
        Vector3 screen = cam.WorldToScreenPoint(this.transform.position);
        UIScrollListEx scrollList = this.GetComponent<UIScrollListEx>();

        if (null != scrollList)
        {
            // For a scroll list the stored point is the chosen corner, half of viewableArea away
            // from the centre; Update_Position reverses this shift.
            if (m_optListAnchor == LIST_ANCHOR.LEFT_TOP)
            {
                m_position.x = (screen.x - scrollList.viewableArea.x / 2.0f) / cam.pixelWidth;
                m_position.y = (screen.y + scrollList.viewableArea.y / 2.0f) / cam.pixelHeight;
            }
            else if (m_optListAnchor == LIST_ANCHOR.RIGHT_TOP)
            {
                m_position.x = (screen.x + scrollList.viewableArea.x / 2.0f) / cam.pixelWidth;
                m_position.y = (screen.y + scrollList.viewableArea.y / 2.0f) / cam.pixelHeight;
            }
            else if (m_optListAnchor == LIST_ANCHOR.LEFT_BOTTOM)
            {
                m_position.x = (screen.x - scrollList.viewableArea.x / 2.0f) / cam.pixelWidth;
                m_position.y = (screen.y - scrollList.viewableArea.y / 2.0f) / cam.pixelHeight;
            }
            else if (m_optListAnchor == LIST_ANCHOR.RIGHT_BOTTOM)
            {
                m_position.x = (screen.x + scrollList.viewableArea.x / 2.0f) / cam.pixelWidth;
                m_position.y = (screen.y - scrollList.viewableArea.y / 2.0f) / cam.pixelHeight;
            }
            else if (m_optListAnchor == LIST_ANCHOR.CENTER)
            {
                m_position.x = screen.x / cam.pixelWidth;
                m_position.y = screen.y / cam.pixelHeight;
            }
        }
        else
        {
            // Example: screen point (240,480) on a 960x640 camera gives m_position (0.25,0.75).
            m_position.x = screen.x / cam.pixelWidth;
            m_position.y = screen.y / cam.pixelHeight;
        }
    }
	
    private void Init_Size(Camera cam)
    {
        // Only a SpriteRoot contributes; otherwise m_size keeps its value. Example: a box 480 wide
        // with m_cameraSize.x 960 gives m_size.x 0.5.
        SpriteRoot box = this.GetComponent<SpriteRoot>();

        if (null != box)
        {
            m_size.x = box.width / m_cameraSize.x;
            m_size.y = box.height / m_cameraSize.y;
        }
    }
	
    private void Init_Depth(Camera cam)
    {
        // Inverse of Update_Depth.
        m_depth = (this.transform.position.z - cam.transform.position.z - cam.near) / (cam.far - cam.near);
    }
	
    private void Update_FirstTime()
    {
        Camera cam = this.GetCamera();

        //FIRST TIME
        if (m_firstTime && null != cam)
        {
            // Cleared before initialising so the capture happens once per Reset; with no camera
            // the flag stays set until one is available.
            m_firstTime = false;
            Init_Position(cam);
            Init_Depth(cam);
            Init_Size(cam);
        }
    }
	
    private void Update_Depth()
    {
        Camera cam = this.GetCamera();

        if (null != cam)
        {
            // Example: camera at z -10, near 0.3, far 1000, m_depth 0.9 gives d = -10 + 0.3 +
            // 999.7*0.9 = 889.43.
            float d = cam.transform.position.z + cam.near + (cam.far - cam.near) * m_depth;
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, d);
        }
    }
	
    private void Update_Position()
    {
        Camera cam = this.GetCamera();

        if (null != cam)
        {
            // This is the aligned point; for a scroll list it is the anchor corner, shifted below
            // to the list's centre.
            Vector3 pos = this.GetAlignToWorld(m_position.x, m_position.y);
            UIScrollListEx scrollList = this.GetComponent<UIScrollListEx>();

            if (null != scrollList)
            {
                if (m_optListAnchor == LIST_ANCHOR.LEFT_TOP)
                {
                    // The top-left corner is the anchor, so the centre lies half the area to the
                    // right and below.
                    pos.x = pos.x + scrollList.viewableArea.x / 2.0f;
                    pos.y = pos.y - scrollList.viewableArea.y / 2.0f;
                }
                else if (m_optListAnchor == LIST_ANCHOR.RIGHT_TOP)
                {
                    pos.x = pos.x - scrollList.viewableArea.x / 2.0f;
                    pos.y = pos.y - scrollList.viewableArea.y / 2.0f;
                }
                else if (m_optListAnchor == LIST_ANCHOR.LEFT_BOTTOM)
                {
                    pos.x = pos.x + scrollList.viewableArea.x / 2.0f;
                    pos.y = pos.y + scrollList.viewableArea.y / 2.0f;
                }
                else if (m_optListAnchor == LIST_ANCHOR.RIGHT_BOTTOM)
                {
                    pos.x = pos.x - scrollList.viewableArea.x / 2.0f;
                    pos.y = pos.y + scrollList.viewableArea.y / 2.0f;
                }
            }
            // The offset is added after anchoring, and z is kept because depth is handled by
            // Update_Depth.
            this.transform.position = new Vector3(pos.x + m_positionOffset.x, pos.y + m_positionOffset.y, this.transform.position.z);
        }
    }
	
    private void Update_Size()
    {
        Camera cam = this.GetCamera();

        if (null == cam)
        {
            return;
        }

        // Only one component is sized, checked in this order: UISlider, then SpriteRoot, then
        // UIScrollListEx.
        UISlider slider = this.GetComponent<UISlider>();

        if (null != slider)
        {
            if (m_optSliderVertical)
            {
                // Vertical slider: m_size.x drives the height and m_size.y the width. Example:
                // m_cameraSize.x 960 with m_size.x 0.5 gives h = 480.5 once ROUNDING_SIZE is
                // added.
                float h = 0.0f < m_size.x ? (m_cameraSize.x * m_size.x + ROUNDING_SIZE) : slider.height;
                float w = 0.0f < m_size.y ? (m_cameraSize.y * m_size.y + ROUNDING_SIZE) : slider.width;

                // The knob's width is subtracted from the width passed on.
                slider.SetSize(w - slider.knobSize.x, h);
            }
            else
            {
                float w = 0.0f < m_size.x ? (m_cameraSize.x * m_size.x + ROUNDING_SIZE) : slider.width;
                float h = 0.0f < m_size.y ? (m_cameraSize.y * m_size.y + ROUNDING_SIZE) : slider.height;

                slider.SetSize(w - slider.knobSize.x, h);
            }
        }
        else
        {
            SpriteRoot box = this.GetComponent<SpriteRoot>();

            if (null != box)
            {
                float w = 0.0f < m_size.x ? (m_cameraSize.x * m_size.x + ROUNDING_SIZE) : box.width;
                float h = 0.0f < m_size.y ? (m_cameraSize.y * m_size.y + ROUNDING_SIZE) : box.height;

                box.SetSize(w, h);
            }
            else
            {
                UIScrollListEx scrollList = this.GetComponent<UIScrollListEx>();

                if (null != scrollList)
                {
                    float w = 0.0f < m_size.x ? (m_cameraSize.x * m_size.x + ROUNDING_SIZE) : scrollList.viewableArea.x;
                    float h = 0.0f < m_size.y ? (m_cameraSize.y * m_size.y + ROUNDING_SIZE) : scrollList.viewableArea.y;

                    scrollList.viewableArea.x = w;
                    scrollList.viewableArea.y = h;
                    BoxCollider collider = scrollList.GetComponent<BoxCollider>();

                    // Collider, clipping rectangle and item layout are updated only when a
                    // BoxCollider exists; otherwise only viewableArea changes.
                    if (null != collider)
                    {
                        collider.size = new Vector3(w, h, collider.size.z);
                        scrollList.CalcClippingRect();
                        scrollList.RepositionItems();
                    }
                }
            }
        }
    }

	//STATIC
    public static Vector3 Target2Current(Camera cam, Vector3 target)
    {
        // Stretches a point's offset from the camera by how far the visible area exceeds the
        // design size. Example: visible width 1136 and a target 100 units right of the camera move
        // x by 100*176/960 = 18.33. z passes through unchanged.
        Vector3 current = new Vector3();
        float h = cam.orthographicSize * 2;
        float w = h * (float)cam.pixelWidth / (float)cam.pixelHeight;

        Vector3 diff = target - cam.transform.position;

        current.x = target.x + diff.x * (w - CAlign.TARGET_SCREEN_WIDTH) / CAlign.TARGET_SCREEN_WIDTH;
        current.y = target.y + diff.y * (h - CAlign.TARGET_SCREEN_HEIGHT) / CAlign.TARGET_SCREEN_HEIGHT;
        current.z = target.z;

        return current;
    }
	
	public static Vector2 GetCameraSize(Camera cam)
	{
		Vector2 size = new Vector2();
		
		// Example: orthographic size 320 on a 960x640 view gives 640 tall and 960 wide.
		size.y = cam.orthographicSize * 2;
		size.x = size.y * (float)cam.pixelWidth / (float)cam.pixelHeight;
		
		return size;
	}

}
