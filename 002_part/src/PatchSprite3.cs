/*
 * Draws a three-slice sprite, with left cap, stretchable middle and right cap, as a TriPatch built
 * from one trimmed atlas rect. Cap size and gap are copied to the patch on every UpdateFragment,
 * and the full geometry is recomputed only while _unchanged is false. While caching, the pieces
 * are linked in order into the patcher's sorter list at _offset. Update detects atlas, map origin,
 * cap, gap or texture changes through the left cap piece.
 */
using UnityEngine;

//------------------------------------------------------------------------------
[AddComponentMenu("Patch/Sprite 3"), ExecuteInEditMode]
public class PatchSprite3 : PatchFragment
{
    #region variables
    [HideInInspector]
    public Vector2 _cap;
    [HideInInspector]
    public float _gap;
    [HideInInspector]
    public PatchBlock.Sprite.Fill _fill;
    [HideInInspector]
    public float _atlas;
    [HideInInspector]
    public float _texture;
    [HideInInspector]
    public float _map;
    [HideInInspector]
    public Vector4 _trim;
    [HideInInspector]
    public Patch.Flip _flip;
    /// <summary>
    /// Exposes _leftCap, _middleStretch and _rightCap, plus _secondStretch, which is linked in only
    /// when _fixed is set.
    /// </summary>
    public TriPatch _patch;
    //--------------------------------------------------------------------------
    #endregion

    #region methods
    //--------------------------------------------------------------------------
    void OnDestroy()
    {
        if (null != _patch)
            _patch.Drop();
        if (null != _patcher)
            _patcher._cacher._clear |= _clear;
    }
    //--------------------------------------------------------------------------
    protected override void PickPatch()
    {
        if (null == _patch)
            _patch = new TriPatch(_patched);
    }
    //--------------------------------------------------------------------------
    protected override void UncachePatch()
    {
        if (null != _patch)
            _patch.Uncache();
    }
    //--------------------------------------------------------------------------
    protected override void EnablePatcher()
    {
        base.EnablePatcher();
        // Registers the atlas with the patcher once.
        if (_patcher._atlases.IndexOf((int)_atlas) >= 0)
            return;
        _patcher._atlases.Add((int)_atlas);
    }
    //--------------------------------------------------------------------------
    public override void UpdateFragment(bool caching)
    {
        _patch._cap = _cap;
        _patch._gap = _gap;
        _patch.clip = _patcher._clip;
        if (!_unchanged)
        {
            PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[(int)_atlas];
            Vector4 trim = _trim;
            Rect map = atlas._maps[(int)_map];
            // Trim shrinks the map the same way as in the single sprite: the origin moves by x and
            // y, the size shrinks by x+z and y+w.
            map.Set(map.x + trim.x, map.y + trim.y,
                map.width - trim.x - trim.z, map.height - trim.y - trim.w);
            _patch.Update(_width, _height, _pivot,
                PatchBlock.Sprite.Fill.Tile == _fill, atlas, (int)_texture, map, _flip);
            _unchanged = true;
        }
        else
            _patch.UpdateSize(_width, _height, _pivot);
        if (!caching)
            return;
        // The chain leftCap, middle[, second], rightCap is spliced in before the sorter anchor;
        // the splice needs the sorter's old predecessor, so the last two assignments must stay in
        // this order.
        Patch sorter = _patcher._sorters[_offset];
        _patch._leftCap._link[0] = sorter._link[0];
        _patch._leftCap._link[1] = _patch._middleStretch;
        _patch._middleStretch._link[0] = _patch._leftCap;
        // When _fixed is set, a second stretch piece sits between the middle stretch and the right
        // cap.
        if (!_patch._fixed)
        {
            _patch._middleStretch._link[1] = _patch._rightCap;
            _patch._rightCap._link[0] = _patch._middleStretch;
        }
        else
        {
            _patch._middleStretch._link[1] = _patch._secondStretch;
            _patch._secondStretch._link[0] = _patch._middleStretch;
            _patch._secondStretch._link[1] = _patch._rightCap;
            _patch._rightCap._link[0] = _patch._secondStretch;
        }
        _patch._rightCap._link[1] = sorter;
        sorter._link[0]._link[1] = _patch._leftCap;
        sorter._link[0] = _patch._rightCap;
    }
    //--------------------------------------------------------------------------
    void Update()
    {
        if (!UpdatePatch())
            return;
        PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[(int)_atlas];
        // The left cap stands in for the whole patch when checking atlas and texture.
        if (_patch._leftCap._atlas != atlas)
        {
            _unchanged = false;
            _patcher.RebuildCache();
            if (!_patcher._atlases.Contains((int)_atlas))
                _patcher._atlases.Add((int)_atlas);
        }
        else
        {
            Rect map = atlas._maps[(int)_map];
            // Only the map origin is compared, so a change to the map's width or height alone does
            // not clear _unchanged here.
            _unchanged &= _patch._leftCap._mapX == map.x & _patch._leftCap._mapY == map.y
                & _patch._cap == _cap & _patch._gap == _gap;
            if (null == _patch._leftCap._cache || atlas._textures.Length <= (int)_texture ||
                _patch._leftCap._cache.texture != atlas._textures[(int)_texture])
                _patcher.RebuildCache();
            else
                _patcher._unchanged &= _unchanged;
        }
    }
    //--------------------------------------------------------------------------
    #endregion
}
