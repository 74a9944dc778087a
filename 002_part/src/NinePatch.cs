/*
 * Lays out sprite pieces from Patch quads. TriPatch places three or four pieces along a strip, and
 * NinePatch places nine pieces in a frame; in each, every piece is bound to the one Patch.Params
 * passed in. A full Update sizes every piece from the caps or edges, gives it a source slice of
 * the map rect and a tile count, then sets each pivot so the pieces sit edge to edge around the
 * anchor. UpdateSize redoes only sizes and pivots. TriPatch.UpdateSize also adjusts the cap source
 * widths and reuses the flip stored by the last full Update. These methods only lower the pieces'
 * _unchanged flags; Patch's Copy methods raise them again, and Drop returns the pieces to Patch's
 * pool.
 */
using UnityEngine;



/// <summary>
/// Lays out a left cap, one or two stretch pieces and a right cap, either along the width or, when
/// the flip turns by 90 or 270, along the height.
/// </summary>
public class TriPatch
{
    /// <summary>
    /// Source widths of the two caps: x is read from the start of the map rect and y from its end;
    /// when not _fixed, the on-screen sizes may be scaled down to fit.
    /// </summary>
    public                                  Vector2     _cap;
    /// <summary>
    /// When not _fixed, caps are scaled to fit within 1 - _ratio of the length and _ratio of it is
    /// held back from the middle; when _fixed, it is the share of the middle given to
    /// _secondStretch.
    /// </summary>
    public                                  float       _ratio;
    /// <summary>
    /// Source pixels dropped from each stretch slice: stretches read mm - _gap wide, and the second
    /// one also starts _gap further in.
    /// </summary>
    public                                  float       _gap;
    /// <summary>
    /// When set, caps keep their size and the middle is split between the two stretches; when
    /// clear, _secondStretch gets no new size and m1 is 0.
    /// </summary>
    public                                  bool        _fixed;

    public                                  Patch       _leftCap;
    public                                  Patch       _middleStretch;
    /// <summary>
    /// Sized and mapped only when _fixed, but always given a pivot and the merged vertex flag.
    /// </summary>
    public                                  Patch       _secondStretch;
    public                                  Patch       _rightCap;

    /// <summary>
    /// Takes four patches from Patch's pool, each bound to the same Params, so transform and color
    /// come from one place.
    /// </summary>
    public TriPatch(Patch.Params patched)
    {
        _leftCap        = Patch.Pick(patched); _middleStretch  = Patch.Pick(patched);
        _secondStretch  = Patch.Pick(patched);
        _rightCap       = Patch.Pick(patched);
    }

    /// <summary>
    /// Hands one Clip instance to all four pieces, so later changes to that object reach every
    /// piece.
    /// </summary>
    public Patch.Clip clip  { set {     _leftCap._clip      = value;
                                        _middleStretch._clip= value;
                                        _secondStretch._clip= value;
                                        _rightCap._clip     = value;
    } }

    /// <summary>
    /// Returns every piece to Patch's pool; Pick may hand them out again, so this TriPatch must not
    /// be used afterwards.
    /// </summary>
    public void Drop()      {           _leftCap.Drop();
                                        _middleStretch.Drop();
                                        _secondStretch.Drop();
                                        _rightCap.Drop();
    }

    public void Uncache()   {           _leftCap.Uncache();
                                        _middleStretch.Uncache();
                                        _secondStretch.Uncache();
                                        _rightCap.Uncache();
    }

    /// <summary>
    /// Folds the shared Params' transform and color flags into each piece; reading them from
    /// _leftCap is enough because every piece holds the same Params.
    /// </summary>
    public void Update()
    {
        bool xform, color;

        xform = _leftCap._patched._unchangedTransform;
        color = _leftCap._patched._unchangedColor;
        _leftCap._unchangedVertices     &= xform;
        _leftCap._unchangedColors       &= color;
        _middleStretch._unchangedVertices &= xform;
        _middleStretch._unchangedColors &= color;
        _secondStretch._unchangedVertices&= xform;
        _secondStretch._unchangedColors &= color;
        _rightCap._unchangedVertices    &= xform;
        _rightCap._unchangedColors      &= color;
    }

    /// <summary>
    /// Re-lays out the strip for a new size, keeping the source rects apart from the cap widths; it
    /// reads the flip from _leftCap, so a full Update must already have set it.
    /// </summary>
    public void UpdateSize(float width, float height, TextAnchor pivot)
    {
        float g = Patch.GridCeil(_cap.x), h = Patch.GridCeil(_cap.y);
        float w = Patch.GridCeil(width),  v = Patch.GridCeil(height);

        float m0, m1;
        if (!_leftCap.flipXY)
        {
            if (!_fixed)
            {
                CalcSize(ref g, ref h, w, out m0, out m1);
            }
            else // if (_fixed)
            {
                CalcFixedSize(g, h, w, out m0, out m1);
                // Only fixed mode sizes the second stretch; CalcSize sets m1 to 0, so the pivot
                // chain below gives it no width.
                _secondStretch.UpdateSize(m1, v);
            }

            _leftCap.UpdateSize(g, v);
            _middleStretch.UpdateSize(m0, v);
            _rightCap.UpdateSize(h, v);

            // w becomes the anchor's distance from the left edge, and each later pivot subtracts
            // the pieces before it. E.g. width 100, MiddleCenter, fixed with g 20, m0 45, m1 15, h
            // 20: pivots 50, 30, -15, -30, so the pieces span -50..-30, -30..15, 15..30 and
            // 30..50.
            w = Patch.GridFloor(width * Patch.PivotXs[(int) pivot]);
            UpdatePivot(w, w - g, w - g - m0, w - g - m0 - m1, Patch.GridFloor(height * Patch.PivotYs[(int) pivot]), _leftCap._flip);
        }
        else
        {
            if (!_fixed)
            {
                CalcVerticalSize(ref g, ref h, v, out m0, out m1);
            }
            else // if (_fixed)
            {
                CalcFixedVerticalSize(g, h, v, out m0, out m1);
                _secondStretch.UpdateSize(w, m1);
            }

            _leftCap.UpdateSize(w, g);
            _middleStretch.UpdateSize(w, m0);
            _rightCap.UpdateSize(w, h);

            v = Patch.GridFloor(height * Patch.PivotYs[(int) pivot]);
            UpdateVerticalPivot(Patch.GridFloor(width * Patch.PivotXs[(int) pivot]), v, v - g, v - g - m0, v - g - m0 - m1, _leftCap._flip);
        }

        // The left cap's source width follows g, which CalcSize may have scaled; UV is marked
        // stale only if the width differs.
        _leftCap._unchangedUV       &= _leftCap._mapW == g;
        _leftCap._mapW              = g;

        // The right cap keeps its source right edge and moves its left edge: mapX 80, mapW 20 and
        // h 15 give mapX 85, mapW 15.
        float wh = _rightCap._mapX + _rightCap._mapW - h;
        _rightCap._unchangedUV      &= _rightCap._mapX == wh & _rightCap._mapW == h;
        _rightCap._mapX             = wh;
        _rightCap._mapW             = h;
    } // @UpdateSize

    /// <summary>
    /// Scales both caps by k so together they take at most 1 - _ratio of w, and gives the middle
    /// what is left after holding back _ratio * w. E.g. _ratio 0, w 30, caps 20+20: m is -10, k is
    /// 1 / (40/30) = 0.75, caps become 15 each and m0 is 0; with w 100, k stays 1 and m0 is 60.
    /// </summary>
    private void CalcSize(ref float cap0, ref float cap1, float w, out float m0, out float m1)
    {
        float m = w - cap0 - cap1;
        float k = Mathf.Min((1 - _ratio) / (1 - m / w), 1);

        m0 = Mathf.Max(m - Patch.GridFloor(_ratio * w), 0);
        m1 = 0;
        cap0 *= k; cap1 *= k;
    } // @CalcSize

    /// <summary>
    /// Keeps the caps as given and splits the middle: w 100, caps 20+20 and _ratio 0.25 leave 60,
    /// of which m1 gets 15 and m0 45.
    /// </summary>
    private void CalcFixedSize(float cap0, float cap1, float w, out float m0, out float m1)
    {
        m0 = w - cap0 - cap1;
        m1 = Patch.GridFloor(m0 * _ratio);
        m0 = m0 - m1;
    } // @CalcFixedSize

    /// <summary>
    /// CalcSize with the height in place of the width.
    /// </summary>
    private void CalcVerticalSize(ref float cap0, ref float cap1, float h, out float m0, out float m1)
    {
        float m = h - cap0 - cap1;
        float k = Mathf.Min((1 - _ratio) / (1 - m / h), 1);

        m0 = Mathf.Max(m - Patch.GridFloor(_ratio * h), 0);
        m1 = 0;
        cap0 *= k; cap1 *= k;
    } // @CalcVerticalSize

    /// <summary>
    /// CalcFixedSize with the height in place of the width.
    /// </summary>
    private void CalcFixedVerticalSize(float cap0, float cap1, float h, out float m0, out float m1)
    {
        m0 = h - cap0 - cap1;
        m1 = Patch.GridFloor(m0 * _ratio);
        m0 = m0 - m1;
    } // @CalcFixedVerticalSize

    /// <summary>
    /// Full layout of sizes, source slices, tile counts, flip and pivots. The map rect is in atlas
    /// pixels: the left cap reads from its left end, the right cap from its right end and the
    /// stretches from between them.
    /// </summary>
    public void Update(float width, float height, TextAnchor pivot, bool tiled, PatchWorker.Atlas atlas, int texture, Rect map, Patch.Flip flip)
    {
        float g = Patch.GridCeil(_cap.x), h = Patch.GridCeil(_cap.y);
        float w = Patch.GridCeil(width), v = Patch.GridCeil(height);

        float m0, m1;
        float mx = map.x, my = map.y, mw = map.width, mh = map.height;
        // mm is the source middle between the two unscaled caps; in fixed mode half of it becomes
        // me and goes to the second stretch.
        float mm = mw - _cap.x - _cap.y;
        float me = 0;
        if (!Patch.FlipXY(flip))
        {
            if (!_fixed)
            {
                CalcSize(ref g, ref h, w, out m0, out m1);
            }
            else // if (_fixed)
            {
                me = mm / 2;
                mm -= me;

                CalcFixedSize(g, h, w, out m0, out m1);
                // A tiled stretch repeats its source slice. The count is m1 / (me - _gap), raised
                // by 0.999 and truncated, with a minimum of 1: 45 / 20 = 2.25 gives 3 tiles.
                _secondStretch.UpdateFill(!tiled ? 1 : Mathf.Max((int)(m1 / (me - _gap) + 0.999f), 1), 1);
                _secondStretch.UpdateSize(m1, v);
                // The second stretch reads the upper half of the source middle, starting _gap past
                // the end of the first half.
                _secondStretch.Update(atlas, texture, mx + _cap.x + mm + _gap, my, me - _gap, mh, flip);
            } // if (_fixed)

            _leftCap.UpdateSize(g, v);
            // The source width is g, not _cap.x, so a scaled-down cap reads fewer source pixels.
            _leftCap.Update(atlas, texture, mx, my, g, mh, flip);
            _middleStretch.UpdateFill(!tiled ? 1 : Mathf.Max((int)(m0 / (mm - _gap) + 0.999f), 1), 1);
            _middleStretch.UpdateSize(m0, v);
            _middleStretch.Update(atlas, texture, mx + _cap.x, my, mm - _gap, mh, flip);
            _rightCap.UpdateSize(h, v);
            // The right cap's source starts h before the map's right edge, so it ends flush with
            // that edge.
            _rightCap.Update(atlas, texture, mx + mw - h, my, h, mh, flip);

            w = Patch.GridFloor(width * Patch.PivotXs[(int) pivot]);
            UpdatePivot(w, w - g, w - g - m0, w - g - m0 - m1, Patch.GridFloor(height * Patch.PivotYs[(int) pivot]), flip);
        }
        else
        {
            // Pieces stack along the height, while source slices are still cut along the map's x
            // axis; CopyUV turns them by the flip.
            if (!_fixed)
            {
                CalcVerticalSize(ref g, ref h, v, out m0, out m1);
            }
            else // if (_fixed)
            {
                me = mm / 2; mm -= me;

                CalcFixedVerticalSize(g, h, v, out m0, out m1);
                // Tiles repeat along y here because the strip runs vertically.
                _secondStretch.UpdateFill(1, !tiled ? 1 : Mathf.Max((int) (m1 / (me - _gap) + 0.999f), 1));
                _secondStretch.UpdateSize(w, m1);
                _secondStretch.Update(atlas, texture, mx + _cap.x + mm + _gap, my, me - _gap, mh, flip);
            } // if (_fixed)

            _leftCap.UpdateSize(w, g);
            _leftCap.Update(atlas, texture, mx, my, g, mh, flip);
            _middleStretch.UpdateFill(1, !tiled ? 1 : Mathf.Max((int) (m0 / (mm - _gap) + 0.999f), 1));
            _middleStretch.UpdateSize(w, m0);
            _middleStretch.Update(atlas, texture, mx + _cap.x, my, mm - _gap, mh, flip);
            _rightCap.UpdateSize(w, h);
            _rightCap.Update(atlas, texture, mx + mw - h, my, h, mh, flip);

            v = Patch.GridFloor(height * Patch.PivotYs[(int) pivot]);
            UpdateVerticalPivot(Patch.GridFloor(width * Patch.PivotXs[(int) pivot]), v, v - g, v - g - m0, v - g - m0 - m1, flip);
        }
    } // @Update

    /// <summary>
    /// The left cap, middle and right cap vertex flags are merged and written to all four pieces.
    /// Pivots chain from widths, so a size change in one piece makes every piece redo its vertices.
    /// </summary>
    private void UpdatePivot(float pivotL, float pivotC0, float pivotC1, float pivotR, float pivotY, Patch.Flip flip)
    {
        bool b = _leftCap._unchangedVertices & _middleStretch._unchangedVertices & _rightCap._unchangedVertices;
        _leftCap._unchangedVertices =
        _middleStretch._unchangedVertices =
        _secondStretch._unchangedVertices =
        _rightCap._unchangedVertices = b;

        // Under CCW180 or X the left cap takes the right-end pivot and the right cap the left-end
        // pivot; the stretches keep theirs.
        if (flip == Patch.Flip.CCW180 || flip == Patch.Flip.X)
        {
            _leftCap.UpdatePivot(pivotR, pivotY);
            _rightCap.UpdatePivot(pivotL, pivotY);
        }
        else
        {
            _leftCap.UpdatePivot(pivotL, pivotY);
            _rightCap.UpdatePivot(pivotR, pivotY);
        }
        _middleStretch.UpdatePivot(pivotC0, pivotY);
        _secondStretch.UpdatePivot(pivotC1, pivotY);
    } // @UpdatePivot

    private void UpdateVerticalPivot(float pivotX, float pivotB, float pivotM0, float pivotM1, float pivotT, Patch.Flip flip)
    {
        bool b = _leftCap._unchangedVertices & _middleStretch._unchangedVertices & _rightCap._unchangedVertices;
        _leftCap._unchangedVertices =
        _middleStretch._unchangedVertices =
        _secondStretch._unchangedVertices =
        _rightCap._unchangedVertices = b;

        // Under CCW270 the caps swap ends: the left cap takes pivotT and the right cap pivotB.
        if (flip == Patch.Flip.CCW270)
        {
            _leftCap.UpdatePivot(pivotX, pivotT);
            _rightCap.UpdatePivot(pivotX, pivotB);
        }
        else
        {
            _leftCap.UpdatePivot(pivotX, pivotB);
            _rightCap.UpdatePivot(pivotX, pivotT);
        }
        _middleStretch.UpdatePivot(pivotX, pivotM0);
        _secondStretch.UpdatePivot(pivotX, pivotM1);
    } // @UpdateVerticalPivot
} // @TriPatch

/// <summary>
/// Nine pieces bound to one Params: four corners, four borders and a center, each with its own
/// source slice.
/// </summary>
public class NinePatch
{
    /// <summary>
    /// When set, the center piece stays allocated, but its sizing, mapping, pivot setting and flag
    /// folding are skipped, so it keeps its last state.
    /// </summary>
    public                                  bool        _bordersOnly;
    /// <summary>
    /// _edge.x is the left column's source width, y the top row's height, z the right column's
    /// width and w the bottom row's height.
    /// </summary>
    public                                  Vector4     _edge = Vector4.zero;

    public                                  Patch       _leftTopCorner;
    public                                  Patch       _topBorder;
    public                                  Patch       _rightTopCorner;
    public                                  Patch       _leftBorder;
    public                                  Patch       _centerStretch;
    public                                  Patch       _rightBorder;
    public                                  Patch       _leftBottomCorner;
    public                                  Patch       _bottomBorder;
    public                                  Patch       _rightBottomCorner;

    /// <summary>
    /// Takes nine patches from the pool, each bound to the same Params.
    /// </summary>
    public NinePatch(Patch.Params patched)
    {
        _leftTopCorner    = Patch.Pick(patched); _topBorder    = Patch.Pick(patched); _rightTopCorner    = Patch.Pick(patched);
        _leftBorder       = Patch.Pick(patched); _centerStretch= Patch.Pick(patched); _rightBorder       = Patch.Pick(patched);
        _leftBottomCorner = Patch.Pick(patched); _bottomBorder = Patch.Pick(patched); _rightBottomCorner = Patch.Pick(patched);
    }

    /// <summary>
    /// Hands one Clip instance to all nine pieces.
    /// </summary>
    public Patch.Clip clip  { set {     _leftTopCorner._clip    = value; _topBorder._clip    = value; _rightTopCorner._clip   = value;
                                        _leftBorder._clip       = value; _centerStretch._clip= value; _rightBorder._clip      = value;
                                        _leftBottomCorner._clip = value; _bottomBorder._clip = value; _rightBottomCorner._clip= value;
    } }

    /// <summary>
    /// Returns every piece, the center included, to Patch's pool.
    /// </summary>
    public void Drop()      {           _leftTopCorner.Drop(); _topBorder.Drop(); _rightTopCorner.Drop();
                                        _leftBorder.Drop(); _centerStretch.Drop(); _rightBorder.Drop();
                                        _leftBottomCorner.Drop(); _bottomBorder.Drop(); _rightBottomCorner.Drop(); }

    public void Uncache()   {           _leftTopCorner.Uncache(); _topBorder.Uncache(); _rightTopCorner.Uncache();
                                        _leftBorder.Uncache(); _centerStretch.Uncache(); _rightBorder.Uncache();
                                        _leftBottomCorner.Uncache(); _bottomBorder.Uncache(); _rightBottomCorner.Uncache(); }

    /// <summary>
    /// Folds the shared Params' transform and color flags into each piece; the center is left out
    /// when _bordersOnly is set.
    /// </summary>
    public void Update()
    {
        bool xform, color;

        xform = _leftTopCorner._patched._unchangedTransform;
        color = _leftTopCorner._patched._unchangedColor;
        _leftTopCorner._unchangedVertices &= xform;
        _leftTopCorner._unchangedColors &= color;
        _topBorder._unchangedVertices &= xform;
        _topBorder._unchangedColors &= color;
        _rightTopCorner._unchangedVertices&= xform;
        _rightTopCorner._unchangedColors &= color;
        _leftBorder._unchangedVertices &= xform;
        _leftBorder._unchangedColors &= color;
        if (!_bordersOnly)
        {
            _centerStretch._unchangedVertices &= xform;
            _centerStretch._unchangedColors &= color;
        }
        _rightBorder._unchangedVertices &= xform;
        _rightBorder._unchangedColors &= color;
        _leftBottomCorner._unchangedVertices &= xform;
        _leftBottomCorner._unchangedColors &= color;
        _bottomBorder._unchangedVertices &= xform;
        _bottomBorder._unchangedColors &= color;
        _rightBottomCorner._unchangedVertices &= xform;
        _rightBottomCorner._unchangedColors &= color;
    }

    /// <summary>
    /// Resizes and re-pivots the pieces for a new size, keeping source rects and tile counts as
    /// they are.
    /// </summary>
    public void UpdateSize(float width, float height, TextAnchor pivot)
    {
        float b = Patch.GridCeil(_edge.x), t = Patch.GridCeil(_edge.y);
        float l = Patch.GridCeil(_edge.z), r = Patch.GridCeil(_edge.w);

        float w = Patch.GridCeil(width), h = Patch.GridCeil(height);
        // The center spans what the edges leave; nothing clamps it, so edges larger than the size
        // give a negative span.
        float sh = w - b - l, sv = h - t - r;
        float pH = Patch.GridFloor(width * Patch.PivotXs[(int) pivot]), pV = Patch.GridFloor(height * Patch.PivotYs[(int) pivot]);

        _leftTopCorner   .UpdateSize(b, t); _topBorder    .UpdateSize(sh, t); _rightTopCorner   .UpdateSize(l, t);
        _leftBorder      .UpdateSize(b, sv);                                  _rightBorder      .UpdateSize(l, sv);
        if (!_bordersOnly)
        {
            _centerStretch.UpdateSize(sh, sv);
        }
        _leftBottomCorner.UpdateSize(b, r); _bottomBorder .UpdateSize(sh, r); _rightBottomCorner.UpdateSize(l, r);

        // Chains pivots across columns and rows. E.g. 100 x 60 with every edge 10, LowerLeft:
        // columns span x 0..10, 10..90 and 90..100, and rows span y 50..60 (top), 10..50 and
        // 0..10.
        UpdatePivot(pH, pH - b, l - w + pH, t - h + pV, sv + t - h + pV, pV);
    } // @UpdateSize

    /// <summary>
    /// Full layout: sizes, source slices from the map rect, tile counts and pivots. Corners read
    /// the _edge slices, and borders and center read the spans between them.
    /// </summary>
    public void Update(float width, float height, TextAnchor pivot, bool tiled, PatchWorker.Atlas atlas, int texture, Rect map, Patch.Flip flip)
    {
        float b = Patch.GridCeil(_edge.x), t = Patch.GridCeil(_edge.y);
        float l = Patch.GridCeil(_edge.z), r = Patch.GridCeil(_edge.w);

        float w = Patch.GridCeil(width), h = Patch.GridCeil(height);
        float mx = map.x, my = map.y, mw = map.width, mh = map.height;
        float sh = w - b - l, sv = h - t - r;
        float pH = Patch.GridFloor(width * Patch.PivotXs[(int) pivot]), pV = Patch.GridFloor(height * Patch.PivotYs[(int) pivot]);

        _leftTopCorner   .UpdateSize(b, t);
        // Source rects use the raw _edge values, while on-screen sizes use the GridCeil results.
        _leftTopCorner   .Update(atlas, texture, mx,        my,         _edge.x,       _edge.y,        flip);
        // Top and bottom borders tile only along x, left and right borders only along y, and the
        // center both ways. Each count is the target span over the source middle span, raised by
        // 0.999 and truncated, at least 1: 80 / 30 gives 3.
        _topBorder       .UpdateFill(!tiled ? 1 : Mathf.Max((int) (sh / (mw - _edge.x - _edge.z) + 0.999f), 1), 1);
        _topBorder       .UpdateSize(sh, t);
        _topBorder       .Update(atlas, texture, mx + _edge.x,     my,         mw - _edge.x - _edge.z, _edge.y,        flip);
        _rightTopCorner  .UpdateSize(l, t);
        _rightTopCorner  .Update(atlas, texture, mx + mw - _edge.z, my,        _edge.z,       _edge.y,        flip);
        _leftBorder      .UpdateFill(1, !tiled ? 1 : Mathf.Max((int) (sv / (mh - _edge.y - _edge.w) + 0.999f), 1));
        _leftBorder      .UpdateSize(b, sv);
        _leftBorder      .Update(atlas, texture, mx,        my + _edge.y, _edge.x,       mh - _edge.y - _edge.w, flip);
        if (!_bordersOnly)
        {
            if (!tiled)
            {
                _centerStretch.UpdateFill(1, 1);
            }
            else // if (tiled)
            {
                _centerStretch.UpdateFill(Mathf.Max((int) (sh / (mw - _edge.x - _edge.z) + 0.999f), 1), Mathf.Max((int) (sv / (mh - _edge.y - _edge.w) + 0.999f), 1));
            } // if (tiled)

            _centerStretch.UpdateSize(sh, sv);
            _centerStretch.Update(atlas, texture, mx + _edge.x, my + _edge.y, mw - _edge.x - _edge.z, mh - _edge.y - _edge.w, flip);
        } // if (!_bordersOnly)
        _rightBorder     .UpdateFill(1, !tiled ? 1 : Mathf.Max((int) (sv / (mh - _edge.y - _edge.w) + 0.999f), 1));
        _rightBorder     .UpdateSize(l, sv);
        _rightBorder     .Update(atlas, texture, mx + mw - _edge.z, my + _edge.y, _edge.z,       mh - _edge.y - _edge.w, flip);
        _leftBottomCorner.UpdateSize(b, r);
        _leftBottomCorner.Update(atlas, texture, mx,        my + mh - _edge.w, _edge.x,      _edge.w,        flip);
        _bottomBorder    .UpdateFill(!tiled ? 1 : Mathf.Max((int) (sh / (mw - _edge.x - _edge.z) + 0.999f), 1), 1);
        _bottomBorder    .UpdateSize(sh, r);
        _bottomBorder    .Update(atlas, texture, mx + _edge.x,     my + mh - _edge.w, mw - _edge.x - _edge.z, _edge.w,        flip);
        _rightBottomCorner.UpdateSize(l, r);
        _rightBottomCorner.Update(atlas, texture, mx + mw - _edge.z, my + mh - _edge.w, _edge.z,       _edge.w,        flip);

        UpdatePivot(pH, pH - b, l - w + pH, t - h + pV, sv + t - h + pV, pV);
    } // @Update

    /// <summary>
    /// Public entry for re-placing pieces. The merged flag takes in every piece's vertex flag, the
    /// center's even with _bordersOnly, so one change makes every piece redo its vertices.
    /// </summary>
    public void UpdatePivot(float pivotL, float pivotC, float pivotR, float pivotT, float pivotM, float pivotB)
    {
        bool b = _leftTopCorner._unchangedVertices & _topBorder._unchangedVertices & _rightTopCorner._unchangedVertices
               & _leftBorder._unchangedVertices & _centerStretch._unchangedVertices & _rightBorder._unchangedVertices
               & _leftBottomCorner._unchangedVertices & _bottomBorder._unchangedVertices & _rightBottomCorner._unchangedVertices;
        _leftTopCorner._unchangedVertices = b;      _leftTopCorner.UpdatePivot(pivotL, pivotT);
        _topBorder._unchangedVertices = b;          _topBorder.UpdatePivot(pivotC, pivotT);
        _rightTopCorner._unchangedVertices= b;      _rightTopCorner.UpdatePivot(pivotR, pivotT);
        _leftBorder._unchangedVertices = b;         _leftBorder.UpdatePivot(pivotL, pivotM);
        if (!_bordersOnly)
        {
            _centerStretch._unchangedVertices = b;
            _centerStretch.UpdatePivot(pivotC, pivotM);
        }
        _rightBorder._unchangedVertices = b;        _rightBorder.UpdatePivot(pivotR, pivotM);
        _leftBottomCorner._unchangedVertices = b;   _leftBottomCorner.UpdatePivot(pivotL, pivotB);
        _bottomBorder._unchangedVertices = b;       _bottomBorder.UpdatePivot(pivotC, pivotB);
        _rightBottomCorner._unchangedVertices = b;  _rightBottomCorner.UpdatePivot(pivotR, pivotB);
    } // @UpdatePivot
} // @NinePatch
