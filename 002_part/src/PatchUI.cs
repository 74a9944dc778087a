/*
 * Builds a tree of screen-space UI nodes over GameObjects, feeds a single touch pointer into it
 * and refreshes it every frame. Enabling a component links its sibling patcher, scroll, table,
 * text and transition components, finds the nearest ancestor node and joins that node's child list
 * or the static root list; disabling undoes this. Once per frame the static UpdateAll turns touch
 * phases into down, drag and up events and hit-tests cached screen rectangles: children before
 * parents, the nearest depth wins, and only the last modal root is searched when any exist. The
 * hit captured control or scroll view is then driven, and the handlers bound by name in Awake are
 * fired. It then updates every root depth-first: scroll, table and text views until stable, then
 * alignment, transitions and clipping, while nodes attached after that pass join a late list
 * served by later UpdateAll calls in the same frame.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Patch/UI")]
[ExecuteInEditMode]
public class PatchUI : MonoBehaviour
{
	/// <summary>
	/// Topmost keeps the node a root even when nested under another node, and stops it from
	/// resetting a parent's scroll, table and text views when it moves.
	/// </summary>
	[HideInInspector] public Usage _usage = Usage.None;	// Identify the feature like modal window.
	[NonSerialized] public PatchBehaviour _patcher = null;	// Optional components that are attached according to usage.
	[NonSerialized] public PatchScrollView _scrollView = null;
	[NonSerialized] public PatchTableView _tableView = null;
	[NonSerialized] public PatchTextView _textView = null;
	[NonSerialized] public PatchUI _parentUI = null;	// Holding outer UI component.
	[HideInInspector] public bool _modal = false;	// Modal, or child with additional handlers.
	/// <summary>
	/// Also the size of the body hit rectangle kept at index 0 of _bounds; a zero side gives an
	/// empty rectangle that never catches input.
	/// </summary>
	[HideInInspector] public Vector2 _extent = Vector2.zero;	// Selective width and height, for scroll, align and box clip. Zero means align is disabled.
	/// <summary>
	/// Number of slots of _bounds in use after index 0, so indices 1 to _boundsCount are live and
	/// slots beyond that are kept for reuse.
	/// </summary>
	[NonSerialized] public int _boundsCount = 0;	// Interactive bounds.
	[NonSerialized] public List<PatchUI> _childUIs = new List<PatchUI>();
	/// <summary>
	/// Index 0 is the body of this node; later entries are fragment or control regions registered
	/// by AddBounds.
	/// </summary>
	public List<Bounds2D> _bounds = new List<Bounds2D>();
	[NonSerialized] public PatchTransition _transition = null;
	[HideInInspector] public bool _clip = false;	// Scissor or scroll view.
	[HideInInspector] public bool _clipChildren = false;
	[HideInInspector] public bool _showBounds = false;
	/// <summary>
	/// When set, UpdateAll still tracks touches but dispatches no down, drag or up events.
	/// </summary>
	public static bool NoInput;	// Escape user input.
	[NonSerialized] public Camera _camera = null;
	// Interactive handler attributes.
	[HideInInspector] public GameObject[] _targets = new GameObject[HandlerMax];
	[HideInInspector] public string[] _methods = new string[HandlerMax];
	public Action<EventArgs>[] _handlers = new Action<EventArgs>[HandlerMax];	// Interface to fire handlers.
	/// <summary>
	/// -1 means no alignment; a TextAnchor value places the node inside its outer bounds when the
	/// extent is positive.
	/// </summary>
	[HideInInspector] public TextAnchor _align = (TextAnchor)(-1);
	// Record of align attributes.
	private TextAnchor _aligned = (TextAnchor)(-1);

	// Stacked UI components.
	public static List<PatchUI> _allUIs = new List<PatchUI>();
	/// <summary>
	/// Enabled root nodes marked modal, in enable order; while any exists only the last one is
	/// hit-tested.
	/// </summary>
	public static List<PatchUI> _modals = new List<PatchUI>();
	// Internal methods to stack UI.
	public void Awake()
	{
		// No child bounds are specified, create one for the body itself, which is the landing point of mouse down.
		if (_bounds.Count <= 0) {
			// Awake also runs from every OnEnable, so each step here only fills what is still
			// missing and repeated calls add nothing twice.
			_bounds.Add(new Bounds2D(this));
		}
		// Resize in case version up.
		if (_handlers.Length < HandlerMax) {
			// Keeps handler slots indexable by every Handler value when the serialized array came
			// in shorter than HandlerMax.
			Array.Resize(ref _handlers, HandlerMax);
		}
		// Compose event handlers.
		for (int i = 0; i < HandlerMax && i < _targets.Length && i < _methods.Length; i++) {
			// Slots with no target, no method name or an already bound delegate are skipped.
			if ((_targets[i] == null) || string.IsNullOrEmpty(_methods[i]) || _handlers[i] != null)
				continue;
			MonoBehaviour[] behaviors = _targets[i].GetComponents<MonoBehaviour>();
			foreach (MonoBehaviour behavior in behaviors) {
				// Only public instance methods declared on the component's own class with that
				// exact name are found; inherited ones are not.
				MemberInfo[] infos = behavior.GetType().FindMembers(MemberTypes.Method,
					BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance, Type.FilterName, _methods[i]);
				foreach (MemberInfo info in infos) {
					MethodInfo method = (MethodInfo)info;
					ParameterInfo[] parameters = method.GetParameters();
					// typeof(EventArgs) here is the nested PatchUI.EventArgs, so the method must
					// take exactly that one argument; the first matching overload of each
					// component is bound, and several components on the same target add up into
					// one multicast delegate.
					if (parameters.Length == 1 && parameters[0].ParameterType == typeof(EventArgs)) {
						_handlers[i] += (Action<EventArgs>)Delegate.CreateDelegate(typeof(Action<EventArgs>), behavior, _methods[i]);
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Routes destruction through the same detach path as disabling; the list removals used there
	/// tolerate a node that is already gone.
	/// </summary>
	private void OnDestroy()
	{
		OnDisable();
	}
	/// <summary>
	/// Four, one per Handler value; sizes the per-node handler arrays.
	/// </summary>
	public static int HandlerMax = Enum.GetValues(typeof(Handler)).Length;
	public enum Handler { OnClick, OnChange, OnUpdate, OnTransit }
	public enum Usage { None, Topmost, ScrollBar, Cell, Contents, Header, Footer }	// For story of scrolling flicker clearance.
	/// <summary>
	/// Time.frameCount of the last full UpdateAll pass; later calls in the same frame only serve
	/// _lateUpdated.
	/// </summary>
	public static int _frameUpdated = -1;	// Update once per frame.
	public static List<PatchUI> _lateUpdated = new List<PatchUI>();	// Updated children, not from root Awake.
	/// <summary>
	/// Uses this node's own scroll view, or else the parent's, then resets it and re-blocks its
	/// scroll bars. The table and text variants below pick their view the same way.
	/// </summary>
	public void ResetScroll()
	{
		// Scroll belongs to self, it may be reset as a result of size change.
		PatchScrollView scrollView = _scrollView != null ? _scrollView : (_parentUI != null ? _parentUI._scrollView : null);
		if (scrollView != null) {
			scrollView.Reset();
			scrollView.BlockScrollBars();
		}
	}
	public void InvalidateScroll()
	{
		// Scroll belongs to parent, it can be invalidated as a result of bounds change.
		PatchScrollView scrollView = _scrollView != null ? _scrollView : (_parentUI != null ? _parentUI._scrollView : null);
		if (scrollView != null) {
			scrollView.Invalidate();
		}
	}
	/// <summary>
	/// Passes an externally chosen bar ratio, as DragControl does when a scroll bar control moves.
	/// </summary>
	public void InvalidateScroll(float scroll)
	{
		// Scroll belongs to parent, set the bar offset ratio by externally.
		PatchScrollView scrollView = _scrollView != null ? _scrollView : (_parentUI != null ? _parentUI._scrollView : null);
		if (scrollView != null) {
			scrollView.Invalidate(scroll);
		}
	}
	public void ResetTable()
	{
		// Table belongs to self, it may be reset as a result of size change.
		PatchTableView tableView = _tableView != null ? _tableView : (_parentUI != null ? _parentUI._tableView : null);
		if (tableView != null) {
			tableView.Reset();
			tableView.BlockCells();
		}
	}
	public void InvalidateTable()
	{
		// Table belongs to parent, it can be invalidated as a result of size change.
		PatchTableView tableView = _tableView != null ? _tableView : (_parentUI != null ? _parentUI._tableView : null);
		if (tableView != null) {
			tableView.Invalidate();
		}
	}
	public void ResetText()
	{
		// Text belongs to self, it may be reset as a result of size change.
		PatchTextView textView = _textView != null ? _textView : (_parentUI != null ? _parentUI._textView : null);
		if (textView != null) {
			textView.Reset();
			textView.BlockContents();
		}
	}
	public void InvalidateText()
	{
		// Text belongs to parent, it can be invalidated as a result of size change.
		PatchTextView textView = _textView != null ? _textView : (_parentUI != null ? _parentUI._textView : null);
		if (textView != null) {
			textView.Invalidate();
		}
	}
	/// <summary>
	/// Can run repeatedly: each sibling component is looked up only while its field is null, then
	/// linked back to this node and reset so its layout starts fresh.
	/// </summary>
	public void AttachUI()
	{
		if (_patcher == null) {
			_patcher = GetComponent<PatchBehaviour>();
			if (_patcher != null) {
				_patcher._ui = this;
			}
		}
		if (_scrollView == null) {
			_scrollView = GetComponent<PatchScrollView>();
			if (_scrollView != null) {
				_scrollView._ui = this;
				_scrollView.Reset();
				_scrollView.BlockScrollBars();
			}
		}
		if (_tableView == null) {
			_tableView = GetComponent<PatchTableView>();
			if (_tableView != null) {
				_tableView._ui = this;
				_tableView.Reset();
				_tableView.BlockCells();
			}
		}
		if (_textView == null) {
			_textView = GetComponent<PatchTextView>();
			if (_textView != null) {
				_textView._ui = this;
				_textView.Reset();
				_textView.BlockContents();
			}
		}
		if (_transition == null) {
			_transition = GetComponent<PatchTransition>();
			if (_transition != null) {
				_transition._ui = this;
			}
		}
		PatchUI parentUI = null;	// Searching for parent UI.
		// A Topmost node skips the search and stays a root even inside another node's hierarchy.
		if (_usage != Usage.Topmost) {
			for (Transform parent = transform.parent; parent != null; parent = parent.parent) {
				parentUI = parent.GetComponent<PatchUI>();
				if (parentUI != null)
					break;
			}
		}
		// Only a change of parent moves the node between lists. Leaving a parent resets that
		// parent's views unless this node is Topmost; a node coming from the root list always
		// gains a parent here, since two nulls cannot differ. When the parent is unchanged and
		// null, a root missing from _allUIs is added, which is how a root first joins.
		if (_parentUI != parentUI) {
			if (_parentUI != null) {
				// Remove from old parent.
				_parentUI._childUIs.Remove(this);
				// Reset scroll, which is issued by the old parent, like enabling it from inhibit scroll attribute.
				if (_usage != Usage.Topmost) {
					_parentUI.ResetScroll();
					_parentUI.ResetTable();
					_parentUI.ResetText();
				}
				// Append to new parent.
				if (parentUI != null) {
					AddToUIList(parentUI._childUIs);
				} else {
					AddToUIList(_allUIs);
				}
			} else {
				// Remove from root list.
				_allUIs.Remove(this);
				// Append to new parent.
				AddToUIList(parentUI._childUIs);
			}
			// New parent always gets a right scroll state.
			_parentUI = parentUI;
			// Resets the new parent's views so their content size accounts for the added child.
			if (parentUI != null && _usage != Usage.Topmost) {
				parentUI.ResetScroll();
				parentUI.ResetTable();
				parentUI.ResetText();
			}
		} else if (_parentUI == null && _allUIs.IndexOf(this) < 0) {
			// The UI has been unloaded from root list for some reason.
			AddToUIList(_allUIs);
		}
	}
	/// <summary>
	/// Appends to the given list and, when this frame's main update has already run, also queues
	/// the node on _lateUpdated so a later UpdateAll call in the same frame still updates it.
	/// </summary>
	private void AddToUIList(List<PatchUI> uiList)
	{
		uiList.Add(this);
		// Add to late array to update for immediate operations.
		if (_frameUpdated >= Time.frameCount && _lateUpdated.IndexOf(this) < 0) {
			_lateUpdated.Add(this);
		}
	}
	/// <summary>
	/// Reverses AttachUI. A pointer capture held by this node is stopped as a cancel first, so no
	/// click fires and a dragged switch returns to its pre-drag value.
	/// </summary>
	public void DetachUI()
	{
		// Cancel mouse capture.
		if (_capture != null && _capture._ui == this) {
			StopControl(_capture, Vector2.zero, true);
			_capture = null;
		}
		if (_patcher != null) {
			_patcher._ui = null;
			_patcher = null;
		}
		if (_scrollView != null) {
			_scrollView._ui = null;
			_scrollView = null;
		}
		if (_tableView != null) {
			_tableView._ui = null;
			_tableView = null;
		}
		if (_textView != null) {
			_textView._ui = null;
			_textView = null;
		}
		if (_transition != null) {
			_transition._ui = null;
			_transition = null;
		}
		if (_parentUI != null) {
			// Remove from old parent.
			_parentUI._childUIs.Remove(this);
			_parentUI = null;
		} else {
			// Remove from root list.
			_allUIs.Remove(this);
		}
		// Remove from late update list.
		_lateUpdated.Remove(this);
	}
	/// <summary>
	/// Order matters: Awake ensures body bounds and handlers exist before AttachUI links views and
	/// joins the tree, and only a node that ended up a root is registered as modal.
	/// </summary>
	private void OnEnable()
	{
		Awake();
		AttachUI();
		if (_parentUI == null && _modal) {
			_modals.Add(this);
		}
		PickCamera();
	}
	/// <summary>
	/// Removing from _modals first stops picking from being confined to a node that is going away.
	/// </summary>
	private void OnDisable()
	{
		_modals.Remove(this);
		DetachUI();
	}
	// Register bounds, to excess together at pick mouse event.
	public void AddBounds(PatchFragment fragment, PatchBehaviour.Group group)
	{
		// Takes the next free slot above _boundsCount when one exists, clearing fields left from
		// its previous use, or else appends a new one. For example with 3 entries and _boundsCount
		// 0, the first two calls reuse slots 1 and 2 and the third appends slot 3.
		Bounds2D bounds;
		// Fill pre-allocated array, 0 is reserved for the bounds of itself.
		if (_boundsCount < _bounds.Count - 1) {
			bounds = _bounds[++_boundsCount];
			bounds._control = null;
			bounds._unchanged = false;
		} else {
			bounds = new Bounds2D(this);
			_bounds.Add(bounds);
			_boundsCount++;
		}
		bounds._fragment = fragment;
		bounds._group = group;
	}
	/// <summary>
	/// Same slot reuse as the fragment overload, but records a block control and the params whose
	/// transform Contains uses to place it.
	/// </summary>
	public void AddBounds(PatchBehaviour.Params behaved, PatchBlock.Control control, PatchBehaviour.Group group)
	{
		Bounds2D bounds;
		// Fill pre-allocated array, 0 is reserved for the bounds of itself.
		if (_boundsCount < _bounds.Count - 1) {
			bounds = _bounds[++_boundsCount];
			bounds._fragment = null;
			bounds._unchanged = false;
		} else {
			bounds = new Bounds2D(this);
			_bounds.Add(bounds);
			_boundsCount++;
		}
		bounds._behaved = behaved;
		bounds._control = control;
		bounds._group = group;
	}
	// Invalidate bounds, to exclude unchanged bounds at per frame mouse event.
	public void InvalidateBounds()
	{
		// Marks the live slots of this node and all descendants stale, so the next Contains or
		// BoundsRect re-projects them to screen space.
		for (int i = _boundsCount; i >= 0; i--) {
			_bounds[i]._unchanged = false;
		}
		foreach (PatchUI ui in _childUIs) {
			ui.InvalidateBounds();
		}
	}
	/// <summary>
	/// Screen rectangle of the body, re-projected from extent and transited transform only when
	/// stale.
	/// </summary>
	public Rect BoundsRect()
	{
		Bounds2D bounds = _bounds[0];
		if (!bounds._unchanged) {
			bounds.Update();
		}
		return bounds._bounds;
	}
	/// <summary>
	/// Unlike the cached field, this getter finds a PatchTransition on the object or adds one, so
	/// reading it can create a component.
	/// </summary>
	public PatchTransition transition {
		get {
			if (_transition == null) {
				_transition = gameObject.GetComponent<PatchTransition>();
				if (_transition == null) {
					_transition = gameObject.AddComponent<PatchTransition>();
				}
			}
			return _transition;
		}
	}
	/// <summary>
	/// Resolution order: the patcher's transited transform, then the transition applied to the
	/// plain matrix, then the plain matrix.
	/// </summary>
	public Matrix4x4 transitedTransform {
		get {
			if (_patcher != null) {
				return _patcher.transitedTransform;
			}
			if (_transition != null) {
				return _transition.TransitTransform(gameObject, transform.localToWorldMatrix);
			}
			return transform.localToWorldMatrix;
		}
	}

	// Transition has not affection to physical transform of the object, which makes scroll action not to appear.
	public Vector3 transitedPosition {
		// Same resolution order as transitedTransform, for the world position used by clipping and
		// alignment offsets.
		get {
			if (_patcher != null) {
				return _patcher.transitedPosition;
			}
			if (_transition != null) {
				return _transition.TransitPosition(gameObject, transform.position);
			}
			return transform.position;
		}
	}
	public Vector3 transitedLocalPosition {
		get {
			if (_patcher != null) {
				return _patcher.transitedLocalPosition;
			}
			if (_transition != null) {
				return _transition.TransitPosition(gameObject, transform.localPosition);
			}
			return transform.localPosition;
		}
	}
	/// <summary>
	/// Expects _patcher to be set; UpdateUI calls it only then. No own clip and no clipping parent
	/// disables the clip; no own clip under a clipping parent uses the parent's rectangle in root
	/// space; own clip alone uses own extent at the root's transited position, or the origin when
	/// the root transform is unchanged; both intersect the two rectangles.
	/// </summary>
	public void UpdateClip()
	{
		Patch.Clip clip = _patcher._clip;
		// Rectangular clipping.
		if (!_clip) {
			if (_parentUI == null || !_parentUI._clip || !_parentUI._clipChildren) {
				clip.Disable();
			} else {
				// Depends on parent's clip.
				clip.Update(RectClip(_patcher._root.transform.InverseTransformPoint(_parentUI.transitedPosition), _parentUI._extent));
			}
		} else {
			if (_parentUI == null || !_parentUI._clip || !_parentUI._clipChildren) {
				// Indepent clip.
				clip.Update(RectClip(
					!_patcher._root._transited._unchangedTransform ? _patcher._root._transited.position : Vector3.zero,
					_extent));
			} else {
				// Both clip, combine the ranges.
				clip.Update(RectClip(
					!_patcher._root._transited._unchangedTransform ? _patcher._root._transited.position : Vector3.zero,
					_extent,
					_patcher._root.transform.InverseTransformPoint(_parentUI.transitedPosition), _parentUI._extent));
			}
		}
		// The clip stays marked unchanged only if it already was and either clipping is off or the
		// patcher has no local change; otherwise the patcher cache is rebuilt.
		clip._unchanged &= (!clip._enable) | (!_patcher._localChanged);
		if (!clip._unchanged) {
			_patcher.RebuildCache();
		}
	}
	/// <summary>
	/// Centres a w by h box on (x, y) with grid-rounded edges: the near edge is the floored centre
	/// minus the ceiled half size, and the far edge adds the ceiled full size. Ignoring rounding, x
	/// = 10 and w = 100 give left -40 and right 60.
	/// </summary>
	private static void RectClip(out float left, out float top, out float right, out float bottom, float x, float y, float w, float h)
	{
		// Detect positions, not extends.
		left = -Patch.GridCeil(w / 2) + Patch.GridFloor(x);
		top = -Patch.GridCeil(h / 2) + Patch.GridFloor(y);
		right = left + Patch.GridCeil(w);
		bottom = top + Patch.GridCeil(h);
	}
	/// <summary>
	/// Clamps the first rectangle into the second; when they do not overlap the far edge is pulled
	/// to the near edge, giving zero size. For example [0, 10] against [20, 30] ends as [20, 20].
	/// </summary>
	private static void IntersectClip(ref float left, ref float top, ref float right, ref float bottom, float l, float t, float r, float b)
	{
		if (left < l) {
			left = l;
		}
		if (top < t) {
			top = t;
		}
		if (right > r) {
			right = r;
		}
		if (bottom > b) {
			bottom = b;
		}
		if (right < left) {
			right = left;
		}
		if (bottom < top) {
			bottom = top;
		}
	}
	public static Rect RectClip(Vector3 pos, Vector2 extent)
	{
		float left, top, right, bottom;
		RectClip(out left, out top, out right, out bottom, pos.x, pos.y, extent.x, extent.y);
		return Rect.MinMaxRect(left, top, right, bottom);
	}
	/// <summary>
	/// Intersection of own box and a parent's box, the case where both clip.
	/// </summary>
	public static Rect RectClip(Vector3 pos, Vector2 extent, Vector3 pos0, Vector2 extent0)
	{
		float left, top, right, bottom;
		RectClip(out left, out top, out right, out bottom, pos.x, pos.y, extent.x, extent.y);
		float left0, top0, right0, bottom0;
		RectClip(out left0, out top0, out right0, out bottom0, pos0.x, pos0.y, extent0.x, extent0.y);
		IntersectClip(ref left, ref top, ref right, ref bottom, left0, top0, right0, bottom0);
		return Rect.MinMaxRect(left, top, right, bottom);
	}
	/// <summary>
	/// Here x and y are reused as outputs for the left and top edges before intersecting with the
	/// given rectangle.
	/// </summary>
	public static Rect RectClip(float x, float y, Vector2 extent, Rect rect)
	{
		float right, bottom;
		RectClip(out x, out y, out right, out bottom, x, y, extent.x, extent.y);
		IntersectClip(ref x, ref y, ref right, ref bottom, rect.x, rect.y, rect.xMax, rect.yMax);
		return Rect.MinMaxRect(x, y, right, bottom);
	}
	/// <summary>
	/// Removing before adding keeps a delegate from being registered twice however often this is
	/// called.
	/// </summary>
	public void SetHandler(Handler handler, Action<EventArgs> delegator)
	{
		_handlers[(int)handler] -= delegator;
		_handlers[(int)handler] += delegator;
	}
	/// <summary>
	/// Drops the old delegate and installs the new one once, even if the new one was already
	/// present.
	/// </summary>
	public void ResetHandler(Handler handler, Action<EventArgs> oldDelegator, Action<EventArgs> newDelegator)
	{
		_handlers[(int)handler] -= oldDelegator;
		_handlers[(int)handler] -= newDelegator;
		_handlers[(int)handler] += newDelegator;
	}
	/// <summary>
	/// Argument objects are only created when some handler is bound to the slot.
	/// </summary>
	public void FireEvent(Handler handler, PatchBlock.Control control)
	{
		if (_handlers[(int)handler] != null) {
			_handlers[(int)handler](new ControlArgs(handler, this, control));
		}
	}
	public void FireEvent(Handler handler, PatchFragment fragment, PatchBehaviour.Frame.State state)
	{
		if (_handlers[(int)handler] != null) {
			_handlers[(int)handler](new FragmentArgs(handler, this, fragment, state));
		}
	}
	public void FireEvent(Handler handler, PatchTableView.Cell cell)
	{
		if (_handlers[(int)handler] != null) {
			_handlers[(int)handler](new CellArgs(handler, this, cell));
		}
	}
	public void FireEvent(Handler handler, PatchBehaviour.Group contents)
	{
		if (_handlers[(int)handler] != null) {
			_handlers[(int)handler](new ContentArgs(handler, this, contents));
		}
	}
	public void FireEvent(Handler handler, PatchTransition transition)
	{
		if (_handlers[(int)handler] != null) {
			_handlers[(int)handler](new TransitArgs(handler, this, transition));
		}
	}
	// Camera to use with mouse events.
	public void PickCamera()
	{
		// Takes the first enabled camera in Camera.allCameras whose culling mask includes this
		// object's layer; with no match the previous _camera is kept.
		int mask = 1 << gameObject.layer;
		Camera[] cameras = Camera.allCameras;
		foreach (Camera camera in cameras) {
			if (camera.enabled && (camera.cullingMask & mask) != 0) {
				_camera = camera;
				break;
			}
		}
	}
	// Translation diff of the specified delta.
	public Vector3 CameraDelta(Vector2 newPos, Vector2 oldPos, float depth)
	{
		// Each side fixes one coordinate from each position, so x is the world change from old to
		// new screen x and y is the change from new to old screen y, opposite in sign to screen
		// motion. DragControl sets the sign per control type.
		return _camera.ScreenToWorldPoint(new Vector3(newPos.x, oldPos.y, depth)) -
			   _camera.ScreenToWorldPoint(new Vector3(oldPos.x, newPos.y, depth));
	}
	// UI alignment, flushing around the edge of parent UI.
	private bool alignable {
		// Needs an anchor set and both extent sides positive.
		get { return _align >= 0 && _extent.x > 0 && _extent.y > 0; }
	}
	private bool needsAlign {
		// True until AlignUI records the current anchor in _aligned; RealignUI clears the record
		// to force another pass.
		get { return _aligned != _align && alignable; }
	}
	private Rect outerBounds {
		get {
			// Walks up to the nearest ancestor with a positive extent and aligns it first, so this
			// node lines up with where that ancestor ends up this frame.
			for (PatchUI parent = _parentUI; parent != null; parent = parent._parentUI) {
				if (parent._extent.x > 0 && parent._extent.y > 0) {
					if (parent.needsAlign) {
						parent.AlignUI();
					}
					return parent.BoundsRect();
				}
			}
			// Pick alignment rectangle by the un-scaled, full screen size of current camera.
			return new Rect(0, 0, _camera.pixelWidth, _camera.pixelHeight);
		}
	}
	/// <summary>
	/// Moves the node so its body screen rectangle sits at the anchor inside the outer rectangle,
	/// with screen y growing upward. For example an outer rectangle of 800 by 600 at the origin and
	/// a body of 100 by 50 with UpperRight gives x 700 and y 550.
	/// </summary>
	public void AlignUI()
	{
		if (_camera == null) {
			PickCamera();
			if (_camera == null) {
				return;
			}
		}
		Rect rect = BoundsRect();
		Rect rect0 = outerBounds;
		switch (_align) {
		case TextAnchor.UpperLeft:
			rect.x = rect0.x;
			rect.y = rect0.y + rect0.height - rect.height;
			break;
		case TextAnchor.UpperCenter:
			rect.x = rect0.x + (rect0.width - rect.width) / 2;
			rect.y = rect0.y + rect0.height - rect.height;
			break;
		case TextAnchor.UpperRight:
			rect.x = rect0.x + rect0.width - rect.width;
			rect.y = rect0.y + rect0.height - rect.height;
			break;
		case TextAnchor.MiddleLeft:
			rect.x = rect0.x;
			rect.y = rect0.y + (rect0.height - rect.height) / 2;
			break;
		case TextAnchor.MiddleCenter:
			rect.x = rect0.x + (rect0.width - rect.width) / 2;
			rect.y = rect0.y + (rect0.height - rect.height) / 2;
			break;
		case TextAnchor.MiddleRight:
			rect.x = rect0.x + rect0.width - rect.width;
			rect.y = rect0.y + (rect0.height - rect.height) / 2;
			break;
		case TextAnchor.LowerLeft:
			rect.x = rect0.x;
			rect.y = rect0.y;
			break;
		case TextAnchor.LowerCenter:
			rect.x = rect0.x + (rect0.width - rect.width) / 2;
			rect.y = rect0.y;
			break;
		case TextAnchor.LowerRight:
			rect.x = rect0.x + rect0.width - rect.width;
			rect.y = rect0.y;
			break;
		}
		Vector2 xy = rect.center;
		// The new screen centre goes back to world space at the body's nearest depth, then becomes
		// a local position relative to the parent.
		Vector3 pos = _camera.ScreenToWorldPoint(new Vector3(xy.x, xy.y, _bounds[0]._depths.x));
		if (_parentUI != null) {
			Vector3 pos0 = _parentUI.transitedPosition;	// Consider scroll translation.
			pos.x -= pos0.x;
			pos.y += pos0.y;	// Vertical is reverse.
		}
		Vector3 xyz = transform.localPosition;
		transform.localPosition = new Vector3(pos.x, pos.y, xyz.z);
		// Bounds of this subtree are stale after the move.
		InvalidateBounds();
		_aligned = _align;
	}
	/// <summary>
	/// Clears the alignment record of this subtree so each alignable node realigns on its next
	/// update; returns whether any node in the subtree can align.
	/// </summary>
	public bool RealignUI()
	{
		bool updated = alignable;
		_aligned = (TextAnchor)(-1);
		for (int i = 0; i < _childUIs.Count; i++) {
			updated |= _childUIs[i].RealignUI();
		}
		return updated;
	}
	private void UpdateUI()
	{
		// Suppress burst events.
		_lateUpdated.Remove(this);
		// Removing itself from _lateUpdated first keeps a late UpdateAll call in the same frame
		// from updating this node again.
		bool invalidate = false;
		Vector2 scroll = new Vector2(0, 0);
		// Scroll, table and text views feed each other: the scroll offset goes to the table, the
		// table may change it, and any view reporting invalidation restarts the loop with the
		// scroll view forced to recompute at the adjusted offset, until a pass reports nothing.
		do {
			if (_scrollView != null) {
				// Reset second or later scroll.
				if (invalidate) {
					_scrollView._unchanged = false;
					_scrollView._scroll = scroll;
				}
				invalidate = _scrollView.UpdateScroll();
				scroll = _scrollView._scroll;
			}
			invalidate = (_tableView != null && _tableView.UpdateTable(ref scroll, invalidate)) |
						 (_textView != null && _textView.UpdateText(invalidate));
		} while (invalidate);
		if (needsAlign) {
			AlignUI();
		}
		// OnTransit fires only for an active transition whose ratio changed; storing the ratio
		// afterwards stops the same value from firing again.
		if (_transition != null && _transition._transition >= 0 && _transition.changed) {
			_transition.UpdateTransition(-1);
			FireEvent(Handler.OnTransit, _transition);
			_transition._lastRatio = _transition._ratio;
		}
		if (_patcher != null) {
			_patcher.UpdateRoot();
			UpdateClip();
		}
		// UI tree is updated by depth-first.
		for (int i = 0; i < _childUIs.Count; i++) {
			_childUIs[i].UpdateUI();
		}
	}
	// Event collector, it's better to be empty if the capture is missing sometimes.
	private static UnityEngine.EventType _mouseEvent = EventType.Ignore;
	/// <summary>
	/// fingerId of the tracked touch, or -1 when none is tracked.
	/// </summary>
	private static int _mouseIndex = -1;
	/// <summary>
	/// Last seen screen size; zero before the first pass so the first frame does not count as a
	/// resize.
	/// </summary>
	private static int _screenWidth;
	private static int _screenHeight;
	/// <summary>
	/// Seconds a touch must be held before an unmoved hold starts dragging.
	/// </summary>
	public static float HoverTolerance = 0.125f;
	/// <summary>
	/// One pointer sample: pressed state, time and screen position.
	/// </summary>
	private class MouseInput
	{
		public bool _down;
		public float _time;
		public UnityEngine.Vector2 _position;
		public MouseInput(bool down, float time, UnityEngine.Vector2 position)
		{
			_down = down;
			_time = time;
			_position = position;
		}
	}
	/// <summary>
	/// Every enabled node calls this each frame; only the first call in a frame does the full pass.
	/// </summary>
	private void Update()
	{
		UpdateAll();
	}
	public static void UpdateAll()
	{
		// Repeat calls in the same frame only update nodes attached after the main pass.
		if (_frameUpdated == Time.frameCount) {
			// Exclude of linkage loop by late updated list.
			for (int i = 0; i < _lateUpdated.Count; i++) {
				_lateUpdated[i].UpdateUI();
			}
			return;
		}
		_frameUpdated = Time.frameCount;
		_lateUpdated.Clear();
		// _hit for the new frame starts from whether an earlier pick hit a node with no release
		// since.
		_hit = _hit2;
		List<MouseInput> mouse = new List<MouseInput>();
		int touchIndex = 0;
		for (; touchIndex < Input.touchCount; touchIndex++) {
			Touch touch = Input.touches[touchIndex];
			// Without a tracked touch the first touch in the Began phase is adopted; when it
			// reports a positive deltaTime an extra earlier sample at its previous position is
			// queued first, giving a drag that starts this frame a start point.
			if (_mouseIndex < 0) {
				// Capture the first touch.
				if (touch.phase == TouchPhase.Began) {
					_mouseTime = Time.time;
					_mouseIndex = touch.fingerId;
					if (touch.deltaTime > 0)
						mouse.Add(new MouseInput(true, _mouseTime - touch.deltaTime, touch.position - touch.deltaPosition));
					mouse.Add(new MouseInput(true, _mouseTime, touch.position));
					break;
				}
			} else {
				// With a tracked touch only the matching finger is read: Stationary and Moved add
				// a pressed sample, Ended and Canceled a release, and Began adds nothing.
				if (_mouseIndex == touch.fingerId) {
					_mouseTime = Time.time;
					// Add latest position.
					switch (touch.phase) {
					case TouchPhase.Stationary:
					case TouchPhase.Moved:
						mouse.Add(new MouseInput(true, _mouseTime, touch.position));
						break;
					case TouchPhase.Canceled:
					case TouchPhase.Ended:
						_mouseIndex = -1;
						mouse.Add(new MouseInput(false, _mouseTime, touch.position));
						break;
					}
					break;
				}
			}
		}
		// Given cancel at end and none input.
		if (touchIndex >= Input.touchCount) {
			// Finishing of multi-touch, cancel all.
			if (_mouseIndex >= 0) {
				// The loop ran out without meeting the tracked finger, so it is gone; a release at
				// NaN is queued, which makes every later Contains check fail and so fires no
				// click.
				_mouseTime = Time.time;
				_mouseIndex = -1;
				mouse.Add(new MouseInput(false, _mouseTime, new Vector2(float.NaN, float.NaN)));	// Cancel.
			}
		}
		// DO mouse events.
		for (int i = 0; !NoInput && i < mouse.Count; i++) {
			MouseInput input = mouse[i];
			_mouseTime = input._time;
			// A change between held and not held becomes a down or up event; _mouseStart records
			// the down time and 0 means released.
			if ((_mouseStart != 0) != input._down) {
				// Delay click event until up event comes, for diagonal drags, no more movement by default.
				if (input._down) {
					DoGUI(EventType.MouseDown, input._position, 0);
					_mouseStart = _mouseTime;
				} else {
					DoGUI(EventType.MouseUp, input._position, 0);
					_mouseStart = 0;
				}
			} else {
				// Mouse move only fires after dragged.
				if ((_mouseEvent == EventType.MouseDown && (MouseDragged(input._position) || Time.time - _mouseStart > HoverTolerance)) || _mouseEvent == EventType.MouseDrag) {
					// A held pointer turns into drags only after it moves beyond DragTolerance or
					// is held longer than HoverTolerance, for example 0.2 s after the down with
					// the 0.125 default; once dragging, each sample is a drag.
					DoGUI(EventType.MouseDrag, input._position, 0);
				}
			}
		}
		// Update UI every frame.
		bool resized = (_screenWidth > 0 && _screenWidth != Screen.width) || (_screenHeight > 0 && _screenHeight != Screen.height);
		_screenWidth = Screen.width;
		_screenHeight = Screen.height;
		for (int i = 0; i < _allUIs.Count; i++) {
			PatchUI ui = _allUIs[i];
			// First resize the UI to be invalidated.
			if (resized) {
				ui.RealignUI();
			}
			// Then update them.
			ui.UpdateUI();
		}
	}
	private static bool MouseDragged(Vector2 pos)
	{
		return MouseMoved(pos, DragTolerance);
	}
	/// <summary>
	/// Compares with the last dispatched position per axis; with no recorded position the offset is
	/// zero, so it never counts as moved.
	/// </summary>
	private static bool MouseMoved(Vector2 pos, float tolerance)
	{
		Vector2 pos0 = pos - (_mousePosition != null ? _mousePosition.Value : pos);
		return pos0.x > tolerance || pos0.x < -tolerance || pos0.y > tolerance || pos0.y < -tolerance;
	}
	/// <summary>
	/// Records the dispatched type as _mouseEvent, which the drag logic uses to tell a fresh down
	/// from an ongoing drag.
	/// </summary>
	private static void DoGUI(EventType eventType, Vector2 mousePosition, float mouseScroll)
	{
		switch (eventType) {
		case EventType.MouseDrag:
			OnMouseDrag(mousePosition);
			break;
		case EventType.MouseDown:
			OnMouseDown(mousePosition);
			break;
		case EventType.MouseUp:
			OnMouseUp(mousePosition);
			break;
		}
		_mouseEvent = eventType;
	}
	// Mouse status.
	public static float BoundTolerance = 0.0f, DragTolerance = 0.0f;
	/// <summary>
	/// Time of the sample being dispatched.
	/// </summary>
	public static float _mouseTime = 0;
	/// <summary>
	/// Position of the last down or drag; null after release.
	/// </summary>
	private static Nullable<Vector2> _mousePosition = null;
	private static float _mouseStart = 0;
	/// <summary>
	/// Bounds receiving the current gesture. After a release on a body with a text view it stays
	/// set, so the next down elsewhere can end text input.
	/// </summary>
	public static Bounds2D _capture = null;
	/// <summary>
	/// Set when a pick lands on any bounds of a node, including bodies that do not capture.
	/// </summary>
	public static bool _hit;	// Catched by UI.
	/// <summary>
	/// Carries a hit across frames until release; _hit is reloaded from it at the start of each
	/// pass.
	/// </summary>
	private static bool _hit2;
	/// <summary>
	/// If the down found nothing, the down position is picked again in dragging mode, which lets a
	/// scroll view body or a draggable control take the gesture.
	/// </summary>
	private static void OnMouseDrag(Vector2 pos)
	{
		// Capture mouse-drag target as scroll.
		if (_capture == null && _mouseEvent == EventType.MouseDown) {
			_capture = DoMouseDown(_mousePosition.Value, true);
		}
		// When the captured control is not draggable, sits in a node whose parent has a scroll
		// view and the pointer moved, a different bounds picked in dragging mode takes over: the
		// control is cancelled and the loop drags the new capture instead.
		while (_capture != null) {
			// Drag captured target.
			if (_capture._control != null) {
				// Interrupt scroll by drag.
				if (_capture._ui._parentUI != null && _capture._ui._parentUI._scrollView != null && _mousePosition != pos && !_capture._control.draggable) {
					// Pick bounds under mouse.
					Bounds2D pick = DoMouseDown(pos, true);
					if (pick != null && _capture != pick) {
						_capture._ui.StopControl(_capture, pos, true);
						_capture = pick;
						continue;
					}
				}
				_capture._ui.DragControl(_capture, pos, _mousePosition.Value);
			} else if (_capture._ui._scrollView != null) {
				// Relative translation from start to end.
				_capture._ui._scrollView.DragScroll(pos, _mousePosition.Value);
			}
			break;
		}
		_mousePosition = pos;
	}
	/// <summary>
	/// A down picks in non-dragging mode and signals the press: a fragment gets OnChange with
	/// Highlighted, a control a plain OnChange.
	/// </summary>
	private static void OnMouseDown(Vector2 pos)
	{
		_capture = DoMouseDown(pos, false);
		if (_capture != null) {
			// Refresh fragment to highlight it, or-like functionality.
			if (_capture._fragment != null) {
				_capture._ui.FireEvent(Handler.OnChange, _capture._fragment, PatchBehaviour.Frame.State.Highlighted);
			} else if (_capture._control != null) {
				_capture._ui.FireEvent(Handler.OnChange, _capture._control);
			}
		}
		_mousePosition = pos;
	}
	/// <summary>
	/// Starts the picked control, or the scroll view of a picked body. _capture still holds the
	/// previous gesture's target here, so an active text input there stops when the new pick misses
	/// its node or lands on a control.
	/// </summary>
	private static Bounds2D DoMouseDown(Vector2 pos, bool dragging)
	{
		Bounds2D pick = PickMouse(pos, dragging);
		if (pick != null) {
			if (pick.withControl) {
				// Captured control, which does not scroll the scroll view.
				pick._ui.StartControl(pick);
			} else {
				PatchScrollView scroll = pick._ui._scrollView;
				if (scroll != null) {
					// Scroll view needs to capture mouse to drag.
					scroll.StartScroll();
				}
			}
		}
		if (_capture != null) {
			// Suspend and hide cursor of input text on click-away.
			PatchTextView text = _capture._ui._textView;
			if (text != null && text._inputting) {
				if (pick == null || pick._ui != _capture._ui || pick.withControl) {
					text.StopInput();
				}
			}
		}
		return pick;
	}
	/// <summary>
	/// With modal roots present only the last registered one is searched; otherwise the smallest
	/// near depth across roots wins.
	/// </summary>
	private static Bounds2D PickMouse(Vector2 pos, bool dragging)
	{
		Bounds2D res = null;
		if (_modals.Count > 0) {
			res = _modals[_modals.Count - 1].PickUI(pos, dragging);
		} else {
			foreach (PatchUI ui in _allUIs) {
				// Nearest bounds among the root UIs.
				Bounds2D bounds = ui.PickUI(pos, dragging);
				if (bounds != null) {
					if (res == null || res._depths.x > bounds._depths.x) {
						res = bounds;
					}
				}
			}
		}
		return res;
	}
	/// <summary>
	/// A control release stops it and clears capture. A body release ends scrolling with the last
	/// drag position; with a text view the capture is kept and input started, otherwise capture
	/// clears. In every case the hit carry and stored position reset.
	/// </summary>
	private static void OnMouseUp(Vector2 pos)
	{
		if (_capture != null) {
			if (_capture.withControl) {
				_capture._ui.StopControl(_capture, pos, false);
				_capture = null;
			} else {
				PatchScrollView scroll = _capture._ui._scrollView;
				if (scroll != null) {
					scroll.StopScroll(pos, _mousePosition.Value);
				}
				// Restart input of text by click on it.
				PatchTextView text = _capture._ui._textView;
				if (text != null) {
					text.StartInput();
				} else {
					_capture = null;
				}
			}
		}
		_hit2 = false;
		_mousePosition = null;
	}
	// Pick the bounds under the mouse, children first.
	public Bounds2D PickUI(Vector2 pos, bool draggable)
	{
		// Returns null if no enabled camera can be found.
		if (_camera == null) {
			PickCamera();
			if (_camera == null) {
				return null;
			}
		}
		if (!_camera.enabled) {
			return null;
		}
		Bounds2D res = null;
		// Children and own control bounds are skipped while this node's scroll view is in a begun
		// transition, leaving only the body test.
		if (_scrollView == null || _transition == null || !_transition.begun) {
			// With _clipChildren set, children are searched only when the pointer is inside the
			// body; the nearest child result beats own bounds.
			if (!_clipChildren || _bounds[0].Contains(pos)) {
				for (int i = 0; i < _childUIs.Count; i++) {
					Bounds2D bounds = _childUIs[i].PickUI(pos, draggable);
					if (bounds != null) {
						if (res == null || res._depths.x > bounds._depths.x) {
							res = bounds;
						}
					}
				}
			}
			if (res != null) {
				return res;
			}
			// Own bounds, except the body itself.
			for (int i = _boundsCount; i > 0; i--) {
				res = _bounds[i];
				if (res._control == null || ((!draggable || res._control.draggable) && res._control._state != PatchBehaviour.Frame.State.Disabled && !res._control._frame._hidden)) {
					if (res.Contains(pos)) {
						_hit = true;
						_hit2 = true;
						return res;
					}
				}
			}
		}
		// The body catches the mouse for scroll or text input.
		res = _bounds[0];
		if (res.Contains(pos)) {
			_hit = true;
			_hit2 = true;
			if ((draggable && _scrollView != null) || (!draggable && _textView != null)) {
				return res;
			}
		}
		return null;
	}
	/// <summary>
	/// Screen-space rectangle of one interactive region with its near and far screen depths in
	/// _depths, cached until _unchanged is cleared.
	/// </summary>
	public class Bounds2D
	{
		public Rect _bounds = new Rect(0, 0, 0, 0);
		public Vector2 _depths;
		public bool _unchanged;
		public PatchUI _ui;
		public PatchFragment _fragment;
		public PatchBehaviour.Group _group;
		public PatchBlock.Control _control;
		public PatchBehaviour.Params _behaved;
		public Bounds2D(PatchUI ui)
		{
			_ui = ui;
		}
		public float width { get { return _bounds.width; } }
		public float height { get { return _bounds.height; } }
		/// <summary>
		/// True for fragments and controls, false for a node body.
		/// </summary>
		public bool withControl { get { return _fragment != null || _control != null; } }
		/// <summary>
		/// A stale rectangle is re-projected from the fragment's size and world matrix, the
		/// control's size under the params and frame transforms, or the node's extent and transited
		/// transform. Empty rectangles never contain, and BoundTolerance widens each edge.
		/// </summary>
		public bool Contains(Vector2 position)
		{
			if (!_unchanged) {
				if (_fragment != null) {
					// Track fragment position change.
					Update(Points(_fragment._width, _fragment._height, _fragment.transform.localToWorldMatrix));
				} else if (_control != null) {
					Update(Points(_control._width, _control._height, _behaved._transform * _control._frame._transform));
				} else {
					Update(Points(_ui._extent.x, _ui._extent.y, _ui.transitedTransform));
				}
			}
			// Note: return rect.Contains(position) is unless due to precision error.
			return _bounds.width > 0 && _bounds.height > 0 &&
				Rect.MinMaxRect(
					_bounds.x - BoundTolerance, _bounds.y - BoundTolerance,
					_bounds.xMax + BoundTolerance, _bounds.yMax + BoundTolerance).Contains(position);
		}
		public void Update()
		{
			Update(Points(_ui._extent.x, _ui._extent.y, _ui.transitedTransform));
		}
		/// <summary>
		/// Corners of an x by y box centred on the origin, moved by the matrix; extent 100 by 50
		/// gives corners at plus or minus 50 and 25 before transforming.
		/// </summary>
		private Vector3[] Points(float x, float y, Matrix4x4 transform)
		{
			// Y is inverse, _bounds.yMax is left-bottom of UI.
			x /= 2;
			y /= 2;
			Vector3[] points = new Vector3[]{ new Vector3(-x, -y, 0), new Vector3(x, -y, 0), new Vector3(x, y, 0), new Vector3(-x, y, 0) };
			points[0] = transform.MultiplyPoint3x4(points[0]);
			points[1] = transform.MultiplyPoint3x4(points[1]);
			points[2] = transform.MultiplyPoint3x4(points[2]);
			points[3] = transform.MultiplyPoint3x4(points[3]);
			return points;
		}
		/// <summary>
		/// Projects the corners through the node's camera and keeps their enclosing box, so a
		/// rotated region becomes its axis-aligned screen box; the near z goes to _depths.x for
		/// depth ordering.
		/// </summary>
		private void Update(Vector3[] points)
		{
			points[0] = _ui._camera.WorldToScreenPoint(points[0]);
			points[1] = _ui._camera.WorldToScreenPoint(points[1]);
			points[2] = _ui._camera.WorldToScreenPoint(points[2]);
			points[3] = _ui._camera.WorldToScreenPoint(points[3]);
			Bounds bounds = new Bounds(points[0], Vector3.zero);
			bounds.Encapsulate(points[1]);
			bounds.Encapsulate(points[2]);
			bounds.Encapsulate(points[3]);
			Vector3 min = bounds.min, max = bounds.max;
			_bounds.x = min.x;
			_bounds.y = min.y;	// Vertical is also positive.
			_depths.x = min.z;
			_bounds.xMax = max.x;
			_bounds.yMax = max.y;
			_depths.y = max.z;
			_unchanged = true;
		}
	}
	/// <summary>
	/// Base argument for every handler: which Handler fired and on which node.
	/// </summary>
	public class EventArgs
	{
		public Handler _handler;
		public PatchUI _ui;
		public EventArgs() {}
	}
	public class ControlArgs : EventArgs
	{
		public PatchBehaviour.Group _group;
		public PatchBlock.Control _control;
		protected ControlArgs() {}
		/// <summary>
		/// The group comes from the current _capture, not from the control, so a capture must be
		/// set when this is built.
		/// </summary>
		public ControlArgs(Handler handler, PatchUI ui, PatchBlock.Control control)
		{
			_handler = handler;
			_ui = ui;
			_group = _capture._group;
			_control = control;
		}
		/// <summary>
		/// Position of the control's frame within its group's frames.
		/// </summary>
		public virtual int index { get { return _group._frames.IndexOf(_control._frame); } }
		public virtual string name { get { return _control._frame._name; } }
		public virtual PatchBehaviour.Frame.State state { get { return _control._state; } }
		public virtual float value { get { return _control._value; } }
		public PatchBlock block { get { return (PatchBlock)_group._patcher; } }
		/// <summary>
		/// Searches the parent node's table cells for one whose groups include this group; null
		/// when there is no table or no match.
		/// </summary>
		public PatchTableView.Cell cell {
			get {
				if (_ui._parentUI._tableView != null) {
					foreach (PatchTableView.Cell cell in _ui._parentUI._tableView._cells.Values) {
						if (Array.IndexOf(cell._groups, _group) >= 0)
							return cell;
					}
				}
				return null;
			}
		}
		public PieceType FindPiece<PieceType>(string name) where PieceType : PatchBehaviour.Piece
		{
			return block.FindPiece<PieceType>(name, _group._frames);
		}
	}
	public class FragmentArgs : ControlArgs
	{
		public PatchFragment _fragment;
		public PatchBehaviour.Frame.State _state;
		/// <summary>
		/// State is passed in rather than read from the fragment, so a release can report Normal.
		/// </summary>
		public FragmentArgs(Handler handler, PatchUI ui, PatchFragment fragment, PatchBehaviour.Frame.State state)
		{
			_handler = handler;
			_ui = ui;
			_group = _capture._group;
			_control = null;
			_fragment = fragment;
			_state = state;
		}
		public override int index { get { return _fragment._index; } }
		public override string name { get { return _fragment.name; } }
		public override PatchBehaviour.Frame.State state { get { return _state; } }
		public override float value { get { return 0; } }
	}
	public class CellArgs : EventArgs
	{
		public PatchTableView.Cell _cell;
		public CellArgs(Handler handler, PatchUI ui, PatchTableView.Cell cell)
		{
			_handler = handler;
			_ui = ui;
			_cell = cell;
		}
		public PatchBlock block { get { return _ui._tableView._blocks[0]; } }
		public PatchBehaviour.Group group { get { return _cell._groups[0]; } }
		/// <summary>
		/// Blocks and cell groups are parallel: block i is searched within group i, and the first
		/// piece found is returned, or null.
		/// </summary>
		public PieceType FindPiece<PieceType>(string name) where PieceType : PatchBehaviour.Piece
		{
			PieceType piece = null;
			for (int i = 0; i < _ui._tableView._blocks.Length; i++) {
				piece = _ui._tableView._blocks[i].FindPiece<PieceType>(name, _cell._groups[i]._frames);
				if (piece != null)
					return piece;
			}
			return piece;
		}
	}
	public class ContentArgs : ControlArgs
	{
		/// <summary>
		/// The group comes from the argument, not from the capture, and _control stays null.
		/// </summary>
		public ContentArgs(Handler handler, PatchUI ui, PatchBehaviour.Group contents)
		{
			_handler = handler;
			_ui = ui;
			_group = contents;
		}
	}
	public class TransitArgs : EventArgs
	{
		public PatchTransition _transition;
		public TransitArgs(Handler handler, PatchUI ui, PatchTransition transition)
		{
			_handler = handler;
			_ui = ui;
			_transition = transition;
		}
	}
	/// <summary>
	/// Highlights the control and invalidates it for redraw; fragment bounds carry no control and
	/// are left alone.
	/// </summary>
	public void StartControl(Bounds2D capture)
	{
		PatchBlock.Control control = capture._control;
		if (control == null)
			return;
		control._state = PatchBehaviour.Frame.State.Highlighted;
		((PatchBlock)capture._group._patcher).InvalidateControl(control);
		if (control._type == PatchBlock.Control.Type.Slider || control._type == PatchBlock.Control.Type.Switch) {
			_uncappedValue = control._value;	// To track pinned status.
		}
	}
	/// <summary>
	/// Unclamped drag value; by collecting overshoot it keeps the control pinned at 0 or 1 until
	/// the pointer returns. For example from 0.9 a drag of +0.3 gives 1.2 and value 1; a drag back
	/// of -0.1 gives 1.1, still 1.
	/// </summary>
	private float _uncappedValue = 0;
	/// <summary>
	/// Value before the current drag began, used to undo or compare a switch drag.
	/// </summary>
	private float _undraggedValue = 0;
	/// <summary>
	/// Converts pointer motion to a fraction of the control's width or height at the capture's
	/// depth. Horizontal controls add the x change; vertical ones subtract the y change, and scroll
	/// bars add it instead.
	/// </summary>
	public void DragControl(Bounds2D capture, Vector2 newPos, Vector2 oldPos)
	{
		PatchBlock.Control control = capture._control;
		// Caution: transition does not affect to physical transform, may cause inconsistency between picking and actual position.
		if (!control.vertical) {
			_uncappedValue += CameraDelta(newPos, oldPos, capture._depths.x).x / control._width;
		} else if (control._type != PatchBlock.Control.Type.ScrollBar) {	// Vertical of scroll bar is reverse.
			_uncappedValue -= CameraDelta(newPos, oldPos, capture._depths.x).y / control._height;
		} else {
			_uncappedValue += CameraDelta(newPos, oldPos, capture._depths.x).y / control._height;
		}
		float value = Mathf.Clamp01(_uncappedValue);
		if (control._value != value) {
			// The first real change of a drag saves the prior value and marks dragging, which
			// StopControl reads.
			if (!control._dragging) {
				_undraggedValue = control._value;
				control._dragging = true;
			}
			control._value = value;
			((PatchBlock)capture._group._patcher).InvalidateControl(control);
			switch (control._type) {
			case PatchBlock.Control.Type.ScrollBar:
				// A scroll bar drives the parent's scroll view with the new ratio.
				_parentUI.InvalidateScroll(value);
				FireEvent(Handler.OnChange, capture._control);
				break;
			case PatchBlock.Control.Type.Slider:
				FireEvent(Handler.OnChange, capture._control);
				break;
			}
		}
	}
	/// <summary>
	/// A true cancel comes from detaching or a capture switch and suppresses clicks; a click also
	/// needs the release point inside the bounds.
	/// </summary>
	public void StopControl(Bounds2D capture, Vector2 pos, bool cancel)
	{
		PatchBlock.Control control = capture._control;
		if (control == null) {
			// Turn fragment state to initial values.
			PatchFragment fragment = capture._fragment;
			if (fragment != null) {
				FireEvent(Handler.OnChange, fragment, PatchBehaviour.Frame.State.Normal);
				if (!cancel && capture._bounds.Contains(pos)) {
					FireEvent(Handler.OnClick, fragment, PatchBehaviour.Frame.State.Normal);
				}
			}
			return;
		}
		// Note: It may be that mouse up event is missed by some reason, just as hiding at while dragging etc., thus parts are also highlighted continuously.
		PatchBlock parent = capture._group != null ? (PatchBlock)capture._group._patcher : null;
		bool dragged = control._dragging;
		control._dragging = false;
		control._state = PatchBehaviour.Frame.State.Normal;
		switch (control._type) {
		case PatchBlock.Control.Type.Button:
			if (parent != null) {
				parent.InvalidateControl(control);
			}
			FireEvent(Handler.OnChange, control);
			if (!cancel && capture._bounds.Contains(pos)) {
				FireEvent(Handler.OnClick, control);
			}
			break;
		case PatchBlock.Control.Type.Switch:
			if (!cancel) {
				if (!dragged) {
					// Commit only click on it.
					if (capture._bounds.Contains(pos)) {
						// Snaps and flips: 0.3 becomes 1 and 0.8 becomes 0.
						control._value = 1 - (control._value < 0.5f ? 0 : 1);
						if (parent != null) {
							parent.InvalidateControl(control);
						}
						FireEvent(Handler.OnChange, control);
					}
				} else {
					if (parent != null) {
						parent.InvalidateControl(control);
					}
					// After a drag, OnChange fires only if the value differs from the snapped
					// pre-drag value.
					if (control._value != (_undraggedValue < 0.5f ? 0 : 1)) {
						FireEvent(Handler.OnChange, control);
					}
				}
			} else {
				// A cancelled drag restores the pre-drag value.
				if (dragged) {
					control._value = _undraggedValue;	// Cancel.
				}
				if (parent != null) {
					parent.InvalidateControl(control);
				}
			}
			break;
		// Remaining types, sliders and scroll bars, only redraw and report OnChange.
		default:
			if (parent != null) {
				parent.InvalidateControl(control);
			}
			FireEvent(Handler.OnChange, control);
			break;
		}
	}
}
