/*
 * Abstract base for components that draw through the nearest PatchBehaviour found up the
 * hierarchy, falling back to PatchController.singleton when none is found. Awake resolves that
 * patcher, and OnEnable registers the fragment in the patcher's first fragment list and creates
 * the subclass's patch. Each frame, a subclass Update calls UpdatePatch, which writes the
 * fragment's patcher-relative transform and tint into the shared _patched params and folds its
 * change flags into the patcher's _unchanged flag. The patcher later calls UpdateFragment to
 * rebuild geometry and link patches into its sorter lists. OnDisable unregisters the fragment and
 * clears _patcher, so the next OnEnable resolves the patcher again.
 */
using UnityEngine;

//------------------------------------------------------------------------------
public abstract class PatchFragment : MonoBehaviour
{
    #region definitions
    /// <summary>
    /// Resolved at runtime by AwakePatcher, and set to null again by OnDisable.
    /// </summary>
    [System.NonSerialized]
    public PatchBehaviour _patcher;
    [HideInInspector]
    public int _index;
    [HideInInspector]
    public int _offset;
    [HideInInspector]
    public Color _color = Color.white;
    [HideInInspector]
    public float _width, _height;
    [HideInInspector]
    public TextAnchor _pivot;
    /// <summary>
    /// Set when removing this fragment from the patcher's list reports true; subclasses OR it into
    /// the patcher's cacher on destroy.
    /// </summary>
    protected bool _clear;
    [HideInInspector]
    public bool _input;
    /// <summary>
    /// While false, the subclass's UpdateFragment recomputes geometry from atlas or text data and
    /// then sets it to true; Reset and Invalidate clear it.
    /// </summary>
    [System.NonSerialized]
    public bool _unchanged;
    /// <summary>
    /// Transform and colors shared with the subclass's patch, which is built from this object in
    /// PickPatch; color slot 0 holds the fragment's own tint.
    /// </summary>
    public Patch.Params _patched = new Patch.Params();
    //--------------------------------------------------------------------------
    #endregion

    #region properties
    public int index
    {
        get { return _index; }
        set
        {
            _index = value;
            // The cache is rebuilt only when InsertFragment reports true for the new index.
            if (null != _patcher && _patcher.InsertFragment(this, 0))
                _patcher.RebuildCache();
        }
    }
    //--------------------------------------------------------------------------
    #endregion

    #region methods
    //--------------------------------------------------------------------------
    public void ApplyFrame(PatchBehaviour.Frame frame)
    {
        // Expresses this transform in the patcher's local space: the inverse of the patcher's
        // local-to-world matrix times this one's.
        Matrix4x4 transform = _patcher.transform.localToWorldMatrix.inverse *
            this.transform.localToWorldMatrix;
        Color32 color32 = _color;
        // Only the x and y translation are snapped to the grid; rotation, scale and z are kept as
        // they are.
        transform.m03 = Patch.GridFloor(transform.m03);
        transform.m13 = Patch.GridFloor(transform.m13);
        if (null != frame)
        {
            // The group frame is applied after (left of) the local matrix, so its transform wraps
            // the fragment's placement.
            transform = frame._transform * transform;
            PatchBehaviour.MultiplyColor32(ref color32, frame._color);
        }
        // These flags only ever go from true to false here, so once a change is seen it sticks
        // until they are set true again elsewhere.
        _patched._unchangedTransform &= _patched._transform == transform;
        _patched._transform = transform;
        _patched._unchangedColor &= _patched._colors[0].Equals(color32);
        _patched._colors[0] = color32;
    }
    //--------------------------------------------------------------------------
    protected abstract void PickPatch();
    protected abstract void UncachePatch();
    public abstract void UpdateFragment(bool caching);
    //--------------------------------------------------------------------------
    protected void Awake()
    {
        AwakePatcher();
    }
    //--------------------------------------------------------------------------
    private PatchBehaviour AwakePatcher()
    {
        // Walks up from the parent, so a PatchBehaviour on this same GameObject is not considered.
        _patcher = null;
        Transform transform = this.transform.parent;
        while (null != transform)
        {
            _patcher = transform.GetComponent<PatchBehaviour>();
            // detect patch behaviour component on groups
            if (null != _patcher)
            {
                // Callers index _fragments[0], so a patcher with no lists is given one.
                if (_patcher._fragments.Length <= 0)
                    _patcher.ResizeFragments(1);
                break;
            }
            // use the parent fragment patcher if has
            PatchFragment fragment = transform.GetComponent<PatchFragment>();
            if (null != fragment)
            {
                // A nested fragment shares its ancestor fragment's patcher and resolves it
                // recursively if that ancestor has not run Awake yet.
                _patcher = fragment._patcher ?? fragment.AwakePatcher();
                break;
            }
            transform = transform.parent;
        }
        // use default patcher
        if (null == _patcher)
        {
            // Fallback when no ancestor carries a PatchBehaviour or PatchFragment.
            _patcher = PatchController.singleton;
            if (_patcher._fragments.Length <= 0)
                _patcher.ResizeFragments(1);
        }
        return _patcher;
    }
    //--------------------------------------------------------------------------
    protected void OnEnable()
    {
        // OnDisable nulls _patcher, so a re-enabled fragment must search again; Awake has already
        // resolved it on first enable.
        if (null == _patcher)
        {
            AwakePatcher();
            if (null != _patcher)
                EnablePatcher();
        }
        else
            EnablePatcher();
        // Runs after registration; the subclasses create their patch only while it is still null,
        // so re-enabling keeps the old patch.
        PickPatch();
    }
    //--------------------------------------------------------------------------
    protected virtual void EnablePatcher()
    {
        _patcher.InsertFragment(this, 0);
        _patcher.RebuildCache();
        // A freshly registered fragment has not been removed, so the pending clear flag is reset.
        _clear = false;
    }
    //--------------------------------------------------------------------------
    public void ChangePatcher()
    {
        PatchBehaviour patcher = _patcher;
        AwakePatcher();
        if (_patcher == patcher)
            return;
        if (null != patcher)
        {
            // Moves the registration: the fragment leaves the old patcher's first list and the old
            // cache is rebuilt, then the new patcher registers it.
            if (patcher._fragments.Length > 0)
                patcher._fragments[0].Remove(this);
            patcher.RebuildCache();
        }
        if (null != _patcher)
            EnablePatcher();
    }
    //--------------------------------------------------------------------------
    protected void OnDisable()
    {
        DisablePatcher(_patcher);
        _patcher = null;   
    }
    //--------------------------------------------------------------------------
    private void DisablePatcher(PatchBehaviour patcher)
    {
        // The patch's cached data is released before the fragment leaves the list.
        UncachePatch();
        if (null != patcher)
        {
            if (patcher._fragments.Length > 0)
                _clear |= patcher._fragments[0].Remove(this);
            patcher.RebuildCache();
        }
    }
    //--------------------------------------------------------------------------
    public bool input
    {
        get { return _input; }
        set
        {
            // Hit bounds for input fragments are added while caching, so toggling input requires a
            // cache rebuild.
            _input = value;
            if (null != _patcher)
                _patcher.RebuildCache();
        }
    }
    //--------------------------------------------------------------------------
    protected bool UpdatePatch()
    {
        if (null == _patcher)
            return false;
        ApplyFrame(_patcher._groups[0]._frame);
        // Non-short-circuit AND: the patcher stays unchanged only if every fragment's transform
        // and color stayed the same.
        _patcher._unchanged &= _patched._unchangedTransform &
            _patched._unchangedColor;
        // input changed if hit rect affected
        if (_input && null != _patcher._ui && !_patcher._unchanged)
            foreach (PatchUI.Bounds2D bounds in _patcher._ui._bounds)
                if (bounds._fragment == this)
                {
                    // Triggered whenever the patcher as a whole changed, not only this fragment;
                    // only the first bounds entry owned by this fragment is marked.
                    bounds._unchanged = false;
                    break;
                }
        return true;
    }
    //--------------------------------------------------------------------------
    public void Reset()
    {
        // Full cache rebuild, whereas Invalidate only marks the patcher as changed.
        if (null != _patcher)
            _patcher.RebuildCache();
        _unchanged = false;
    }
    //--------------------------------------------------------------------------
    public virtual void Invalidate()
    {
        // force rebuild the cache
        if (null != _patcher)
            _patcher._unchanged = false;
        _unchanged = false;
    }
    //--------------------------------------------------------------------------
    #endregion
}
