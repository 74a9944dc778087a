/*
 * Draws one atlas sprite, optionally tiled, as a single Patch owned by this fragment.
 * UpdateFragment looks up the atlas and map rect by index in the shared worker, trims the rect,
 * sizes and tiles the patch, and while caching links it into the patcher's sorter list at _offset.
 * Update compares the patch's atlas, map rect and cached texture against the current indices. A
 * different atlas or texture forces a cache rebuild; otherwise the map comparison only decides
 * whether the patcher can stay unchanged.
 */
using UnityEngine;

//------------------------------------------------------------------------------
[AddComponentMenu("Patch/Sprite"), ExecuteInEditMode]
public class PatchSprite : PatchFragment
{
    #region variables
    [HideInInspector]
    public PatchBlock.Sprite.Fill _fill;
    /// <summary>
    /// Atlas, texture and map indices are stored as floats and truncated to int wherever they are
    /// used.
    /// </summary>
    [HideInInspector]
    public float _atlas;
    [HideInInspector]
    public float _texture;
    [HideInInspector]
    public float _map;
    /// <summary>
    /// Trim insets on the map rect: x and y move the origin, and x+z and y+w shrink the width and
    /// height.
    /// </summary>
    [HideInInspector]
    public Vector4 _trim;
    [HideInInspector]
    public Patch.Flip _flip;
    public Patch _patch;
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
            _patch = Patch.Pick(_patched);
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
        // Registers the sprite's atlas with the patcher once; duplicates are skipped.
        if (_patcher._atlases.Contains((int)_atlas))
            return;
        _patcher._atlases.Add((int)_atlas);
    }
    //--------------------------------------------------------------------------
    public override void UpdateFragment(bool caching)
    {
        _patch._clip = _patcher._clip;
        if (!_unchanged)
        {
            PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[(int)_atlas];
            Vector4 trim = _trim;
            Rect map = atlas._maps[(int)_map];
            // Without a fill mode, or when no size has been set, the sprite takes the map's own
            // size.
            if (PatchBlock.Sprite.Fill.None == _fill || (0.0f == _width && 0.0f == _height))
            {
                _width = map.width;
                _height = map.height;
            }
            if (PatchBlock.Sprite.Fill.Tile != _fill)
                _patch.UpdateFill(1, 1);
            else
                _patch.UpdateFill(Mathf.Max((int)(_width / map.width + 0.999f), 1),
                    Mathf.Max((int)(_height / map.height + 0.999f), 1));
            _patch.UpdateSize(Patch.GridCeil(_width), Patch.GridCeil(_height));
            // Example: map (0,0,64,64) with trim (2,3,4,5) samples (2,3,58,56).
            _patch.Update(atlas, (int)_texture, map.x + trim.x, map.y + trim.y,
                map.width - trim.x - trim.z, map.height - trim.y - trim.w, _flip);
            _unchanged = true;
        }
        else
            _patch.UpdateSize(Patch.GridCeil(_width), Patch.GridCeil(_height));
        // Pivot and size are reapplied on every call, including when the geometry itself was
        // unchanged.
        _patch.UpdatePivot(_pivot);
        if (!caching)
            return;
        // The sorter acts as an anchor in a doubly linked list (_link[0] previous, _link[1] next);
        // the patch is inserted just before it, so patches sharing an offset keep their caching
        // order.
        Patch sorter = _patcher._sorters[_offset];
        _patch._link[0] = sorter._link[0];
        _patch._link[1] = sorter;
        // Must run before sorter._link[0] is overwritten on the next line, because it reaches the
        // old predecessor through that link.
        sorter._link[0]._link[1] = _patch;
        sorter._link[0] = _patch;
        if (_input && null != _patcher._ui)
        {
            // Hit bounds are registered only when the patcher is a PatchBlock, against its first
            // group.
            PatchBlock block = _patcher as PatchBlock;
            if (null != block)
                block._ui.AddBounds(this, block._groups[0]);
        }
    }
    //--------------------------------------------------------------------------
    void Update()
    {
        if (!UpdatePatch())
            return;
        PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[(int)_atlas];
        // A different atlas cannot be patched in place, so the cache is rebuilt and the atlas is
        // registered.
        if (_patch._atlas != atlas)
        {
            _unchanged = false;
            _patcher.RebuildCache();
            if (!_patcher._atlases.Contains((int)_atlas))
                _patcher._atlases.Add((int)_atlas);
        }
        else
        {
            Rect map = atlas._maps[(int)_map];
            // Non-short-circuit AND: any change to the map rect clears _unchanged so the next
            // UpdateFragment reloads it.
            _unchanged &= _patch._mapX == map.x & _patch._mapY == map.y &
                _patch._mapW == map.width & _patch._mapH == map.height;
            // A missing cache, an out-of-range texture index or a different texture forces a
            // rebuild; otherwise the sprite's own flag is folded into the patcher's.
            if (null == _patch._cache || atlas._textures.Length <= (int)_texture ||
                _patch._cache.texture != atlas._textures[(int)_texture])
                _patcher.RebuildCache();
            else
                _patcher._unchanged &= _unchanged;
        }
    }
    //--------------------------------------------------------------------------
    #endregion
}
