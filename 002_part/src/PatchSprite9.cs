/*
 * Draws a nine-slice sprite as a NinePatch: four corners, four borders and a center cut from one
 * trimmed atlas rect using _edge insets. UpdateFragment copies the edges and clip on every call,
 * recomputes the geometry only while _unchanged is false, and while caching links all nine pieces
 * row by row into the patcher's sorter list. Update uses the top-left corner to detect atlas, map
 * origin, edge or texture changes, and either forces a cache rebuild or folds the result into the
 * patcher's unchanged flag.
 */
using UnityEngine;

//------------------------------------------------------------------------------
[AddComponentMenu("Patch/Sprite 9"), ExecuteInEditMode]
public class PatchSprite9 : PatchFragment
{
    #region variables
    [HideInInspector]
    public Vector4 _edge;
    [HideInInspector]
    public bool _bordersOnly;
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
    public NinePatch _patch;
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
            _patch = new NinePatch(_patched);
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
        _patch._edge = _edge;
        _patch.clip = _patcher._clip;
        if (!_unchanged)
        {
            PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[(int)_atlas];
            Vector4 trim = _trim;
            Rect map = atlas._maps[(int)_map];
            // Example: map (10,10,40,40) with trim (1,1,1,1) becomes (11,11,38,38) before slicing.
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
        // The pieces form one chain from the top-left corner to the bottom-right corner, in row
        // order: the top row, then the left border, center and right border, then the bottom row.
        // It is spliced in just before the sorter anchor.
        Patch sorter = _patcher._sorters[_offset];
        _patch._leftTopCorner._link[0] = sorter._link[0];
        _patch._leftTopCorner._link[1] = _patch._topBorder;
        _patch._topBorder._link[0] = _patch._leftTopCorner;
        _patch._topBorder._link[1] = _patch._rightTopCorner;
        _patch._rightTopCorner._link[0] = _patch._topBorder;
        _patch._rightTopCorner._link[1] = _patch._leftBorder;
        _patch._leftBorder._link[0] = _patch._rightTopCorner;
        _patch._leftBorder._link[1] = _patch._centerStretch;
        _patch._centerStretch._link[0] = _patch._leftBorder;
        _patch._centerStretch._link[1] = _patch._rightBorder;
        _patch._rightBorder._link[0] = _patch._centerStretch;
        _patch._rightBorder._link[1] = _patch._leftBottomCorner;
        _patch._leftBottomCorner._link[0] = _patch._rightBorder;
        _patch._leftBottomCorner._link[1] = _patch._bottomBorder;
        _patch._bottomBorder._link[0] = _patch._leftBottomCorner;
        _patch._bottomBorder._link[1] = _patch._rightBottomCorner;
        _patch._rightBottomCorner._link[0] = _patch._bottomBorder;
        _patch._rightBottomCorner._link[1] = sorter;
        // These two lines read and then replace the sorter's predecessor, so their order matters.
        sorter._link[0]._link[1] = _patch._leftTopCorner;
        sorter._link[0] = _patch._rightBottomCorner;
    }
    //--------------------------------------------------------------------------
    void Update()
    {
        if (!UpdatePatch())
            return;
        PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[(int)_atlas];
        // The top-left corner stands in for all nine pieces when checking the atlas, map and
        // cached texture.
        if (_patch._leftTopCorner._atlas != atlas)
        {
            _unchanged = false;
            _patcher.RebuildCache();
            if (!_patcher._atlases.Contains((int)_atlas))
                _patcher._atlases.Add((int)_atlas);
        }
        else
        {
            Rect map = atlas._maps[(int)_map];
            // Only the map origin and edge insets are compared; a map size change alone does not
            // clear _unchanged.
            _unchanged &= _patch._leftTopCorner._mapX == map.x &
                _patch._leftTopCorner._mapY == map.y & _patch._edge == _edge;
            if (null == _patch._leftTopCorner._cache || atlas._textures.Length <= (int)_texture ||
                _patch._leftTopCorner._cache.texture != atlas._textures[(int)_texture])
                _patcher.RebuildCache();
            else
                _patcher._unchanged &= _unchanged;
        }
    }
    //--------------------------------------------------------------------------
    #endregion
}
