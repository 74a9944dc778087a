/*
 * Models a textured quad, or a grid of tiled quads, that writes four vertices per tile plus UVs
 * and colors into shared arrays from _index * 4. Setters such as UpdateSize, UpdatePivot,
 * UpdateFill and Update lower the _unchanged flags when an input differs, and CopyVertices, CopyUV
 * and CopyColors raise them after rewriting. CopyUV uses the clip fractions from the last
 * CopyVertices, so vertices go first when both are stale. Released patches wait in a static
 * circular list headed by a sentinel; Pick takes from it, Drop appends to it, and the same _link
 * pair serves Uncache when splicing out of neighbors.
 */
using System;
using UnityEngine;



public class Patch
{
    public const int              ClipFill = int.MinValue + 1; // 0x80000001
    /// <summary>
    /// Indices into _link.
    /// </summary>
    public const int              Previous = 0;
    public const int              Next     = 1;
    public enum Offset { Previous = Patch.Previous, Next = Patch.Next }

    /// <summary>
    /// Shared transform and colors; several patches may hold the same Params.
    /// </summary>
    public        Params          _patched;
    public        float           _width;
    public        float           _height;
    /// <summary>
    /// False means CopyVertices must rewrite this patch's vertices; setters only clear it, and
    /// CopyVertices sets it.
    /// </summary>
    public        bool            _unchangedVertices;
    public        Clip            _clip;
    public        PatchWorker.Atlas _atlas;
    public        int             _texture;
    /// <summary>
    /// With _mapY, _mapW and _mapH, the source rect in atlas pixels, y measured from the top;
    /// CopyUV flips it into texture space.
    /// </summary>
    public        float           _mapX;
    public        float           _mapY;
    public        float           _mapW;
    public        float           _mapH;
    public        bool            _unchangedUV;
    public        Flip            _flip;
    /// <summary>
    /// Index into _patched._colors; that color is used for every vertex.
    /// </summary>
    public        int             _color;
    public        bool            _unchangedColors;
    public        PatchCache      _cache;
    /// <summary>
    /// Must equal _cache._batch for Uncache to remove this patch's counts from the cache.
    /// </summary>
    public        int             _batch;
    /// <summary>
    /// Quad slot: vertex, UV and color writes start at _index * 4 and cover _fill * 4 entries.
    /// </summary>
    public        int             _index;
    /// <summary>
    /// Subtracted from every local position before the transform, so this point lands on the
    /// transform's origin.
    /// </summary>
    public        Vector3         _pivot = Vector3.zero;
    /// <summary>
    /// Per tile, the left, top, right and bottom fractions still visible after cutting; 0, 0, 1, 1
    /// means the whole tile.
    /// </summary>
    private       float[]         _clipped = new float[4];
    /// <summary>
    /// Tile count; CopyVertices writes one tile before it checks the count, so this must be at
    /// least 1.
    /// </summary>
    public        int             _fill = 1;
    public        Patch[]         _link = new Patch[2]; // @Previous,Next

    public class Params
    {
        public              Matrix4x4       _transform;
        public              bool            _unchangedTransform;
        public              Color32[]       _colors = new Color32[1];
        public              bool            _unchangedColor;

        public Params(){}

        /// <summary>
        /// The copy gets its own colors array, and both its flags start false so patches bound to
        /// it rewrite.
        /// </summary>
        public Params Clone()
        {
            Params i = (Params)MemberwiseClone();
            i._colors = (Color32[])_colors.Clone();
            i._unchangedTransform = false;
            i._unchangedColor = false;
            return i;
        }
    } // @Params

    public class Clip
    {
        public bool     _enable;
        public bool     _unchanged;
        /// <summary>
        /// Defaults to a rect spanning the float range, so an unset clip cuts nothing.
        /// </summary>
        public Rect     _rect = _infinity;

        private static Rect _infinity = Rect.MinMaxRect(float.MinValue, float.MinValue, float.MaxValue, float.MaxValue);

        public Clip(){}

        public Clip(Rect rect)
        {
            _enable = true; _rect = rect;
        }

        /// <summary>
        /// _unchanged stays true only when the clip was already off.
        /// </summary>
        public void Disable()
        {
            _unchanged = !_enable;
            _enable = false;
            _rect = _infinity;
        }

        /// <summary>
        /// Unchanged only if the clip was already on with an equal rect.
        /// </summary>
        public void Update(Rect rect)
        {
            _unchanged = _enable && _rect == rect;
            _enable = true;
            _rect = rect;
        }

        /// <summary>
        /// Disjoint rects collapse to zero width or height at the larger minimum: (0,0,10,10)
        /// against (20,0,30,10) gives x 20..20.
        /// </summary>
        public void Intersect(Rect rect)
        {
            Rect i = Rect.MinMaxRect(Mathf.Max(rect.x, _rect.x), Mathf.Max(rect.y, _rect.y),
                                     Mathf.Min(rect.xMax, _rect.xMax), Mathf.Min(rect.yMax, _rect.yMax));
            if (i.xMax < i.x)
                i.xMax = i.x;
            if (i.yMax < i.y)
                i.yMax = i.y;
            Update(i);
        }
    } // @Clip

    public enum Flip
    {
        None = 0,
        CCW90,
        CCW180,
        CCW270,
        X,
        Y,
    } // @Flip

    /// <summary>
    /// For each Flip, the vertex slots that receive the (l,t), (r,t), (r,b) and (l,b) UV corners in
    /// turn; CCW90 sends the first corner to vertex 1, turning the image by one corner.
    /// </summary>
    private static readonly int[][] _flips =
    {
        new[] { 0, 1, 2, 3 }, // CCW0
        new[] { 1, 2, 3, 0 }, // CCW90
        new[] { 2, 3, 0, 1 }, // CCW180
        new[] { 3, 0, 1, 2 }, // CCW270
        new[] { 1, 0, 3, 2 }, // X
        new[] { 3, 2, 1, 0 }, // Y
    };

    public static Vector2 D3DUVCompensation = new Vector2(0.5f, 0.5f);
    public static float PixelGrid = 1;

    /// <summary>
    /// Returns its input as it is, so sizes and pivots pass through grid rounding unchanged.
    /// </summary>
    public static float GridFloor(float value)
    {
      return value;
    }

    public static Vector4 GridFloor4(Vector3 value, float w)
    {
      return new Vector4(value.x, value.y, value.z, w);
    }

    /// <summary>
    /// Returns its input as it is, like GridFloor.
    /// </summary>
    public static float GridCeil(float value)
    {
      return value;
    }

    /// <summary>
    /// Both tables are indexed in TextAnchor order, upper-left to lower-right, and give the
    /// anchor's fraction of width from the left and of height from the bottom; MiddleCenter (4)
    /// gives 0.5, 0.5.
    /// </summary>
    public static float[]  PivotXs = { 0, 0.5f,  1,  0, 0.5f,  1,  0, 0.5f,  1 };
    public static float[]  PivotYs = { 1,    1,  1, 0.5f, 0.5f, 0.5f, 0,    0,  0 };

    /// <summary>
    /// Walks the tiles row by row, each mw by mh. The last column and row are cut at _width and
    /// _height, then every tile at the clip rect. It writes four transformed corners per tile and
    /// records the kept fractions for CopyUV, returning false in every case.
    /// </summary>
    public bool CopyVertices(Vector3[] vertices)
    {
        int ii = _index << 2;
        int ei = _fill << 2;
        int i = 0;
        float vx = 0, vy = 0;

        float x = _pivot.x, y = _pivot.y;
        // Only the x and y columns and the translation are read; local z is taken as 0.
        float xx = _patched._transform.m00, xy = _patched._transform.m01, xz = _patched._transform.m03;
        float yx = _patched._transform.m10, yy = _patched._transform.m11, yz = _patched._transform.m13;
        float zx = _patched._transform.m20, zy = _patched._transform.m21, zz = _patched._transform.m23;

        // The clip rect is shifted by the transform's translation so it can be compared with local
        // coordinates.
        float l = _clip._rect.x            - xz, r = _clip._rect.xMax - xz;
        float t = _clip._rect.y            - yz, b = _clip._rect.yMax - yz;

        float mw, mh;
        // A tiled patch steps by the source size; a single tile covers the whole patch.
        if (_fill != 1)
        {
            mw = GridCeil(_mapW);
            mh = GridCeil(_mapH);
        }
        else
        {
            mw = _width;
            mh = _height;
        }

        for (;;)
        {
            bool clipL = false;
            bool clipT = false;
            bool clipR = false;
            bool clipB = false;

            float uvx = vx - x;
            float uvy = vy - y;
            float vlx = uvx;
            float vlt = uvy;
            float vrx = vx + mw;
            // The trailing tile is cut at the patch edge: with _width 100 and mw 40, the third
            // tile starts at 80 and stops at 100, so its right fraction is 20 / 40 = 0.5.
            if (vrx > _width)
            {
                vrx = _width;
                clipR = true;
            }
            vrx -= x;
            float vrb = vy + mh;
            if (vrb > _height)
            {
                vrb = _height;
                clipB = true;
            }
            vrb -= y;

            if (_clip._enable)
            {
                if (vlx < l)
                {
                    vlx = l;
                    clipL = true;
                }
                if (vrx > r)
                {
                    vrx = r;
                    clipR = true;
                }

                // When a tile lies wholly outside the clip, its quad is zeroed so it draws
                // nothing.
                if (vlx >= vrx)
                    goto Unclip;

                if (vlt < t)
                {
                    vlt = t;
                    clipT = true;
                }
                if (vrb > b)
                {
                    vrb = b;
                    clipB = true;
                }

                if (vlt >= vrb)
                    goto Unclip;
            }
            _clipped[i + 0] = clipL ? (vlx - uvx) / mw : 0;
            _clipped[i + 1] = clipT ? (vlt - uvy) / mh : 0;
            _clipped[i + 2] = clipR ? (vrx - uvx) / mw : 1;
            _clipped[i + 3] = clipB ? (vrb - uvy) / mh : 1;

            // Corners go left-top, right-top, right-bottom, left-bottom in local y, the order
            // _flips permutes.
            vertices[ii + i++].Set(xx * vlx + xy * vlt + xz, yx * vlx + yy * vlt + yz, zx * vlx + zy * vlt + zz);
            vertices[ii + i++].Set(xx * vrx + xy * vlt + xz, yx * vrx + yy * vlt + yz, zx * vrx + zy * vlt + zz);
            vertices[ii + i++].Set(xx * vrx + xy * vrb + xz, yx * vrx + yy * vrb + yz, zx * vrx + zy * vrb + zz);
            vertices[ii + i++].Set(xx * vlx + xy * vrb + xz, yx * vlx + yy * vrb + yz, zx * vlx + zy * vrb + zz);
            goto Unclip_;

            Unclip:
            vertices[ii + i++] = Vector3.zero;
            vertices[ii + i++] = Vector3.zero;
            vertices[ii + i++] = Vector3.zero;
            vertices[ii + i++] = Vector3.zero;
            // The UVs of a removed tile are never read, so its clip fractions are left as they
            // were; the other tiles' UVs still follow their new fractions.
            Unclip_:

            if (i >= ei)
            {
                break;
            }
            vx += mw;
            // Past the row end, the walk wraps to the start of the next row.
            if (vx >= _width)
            {
                vx = 0;
                vy += mh;
            }
        }

        _unchangedVertices = true;
        return false;
    } // @CopyVertices

    public void UpdatePivot(TextAnchor pivot)
    {
        UpdatePivot(GridFloor(_width * PivotXs[(int) pivot]), GridFloor(_height * PivotYs[(int) pivot]));
    }

    public void UpdatePivot(float x, float y)
    {
        // A clipped patch's UV fractions depend on vertex positions, so moved vertices also make
        // the UVs stale.
        _unchangedVertices &= _pivot.x == x & _pivot.y == y;
        _pivot.x = x;
        _pivot.y = y;
        _unchangedUV &= !_clip._enable | _unchangedVertices;
    }

    public bool flipXY
    {
        get
        {
            return FlipXY(_flip);
        }
    }

    public static bool FlipXY(Flip flip)
    {
      return flip == Flip.CCW90 || flip == Flip.CCW270;
    }

    public bool CopyUV(Vector2[] uv)
    {
        int[] f = _flips[(int) _flip];
        int ii = _index << 2;

        // Converts the pixel rect to normalized UV with v flipped: h 256, _mapY 0 and _mapH 64
        // give t 0.75 and b 1.
        float w = _atlas._widths[_texture], h = _atlas._heights[_texture];
        float l =                     _mapX / w;
        float t = (h - _mapY - _mapH) / h;
        float r = (_mapX + _mapW)     / w;
        float b = (h - _mapY)         / h;

        for (int i = 0; i < _fill << 2; i += 4)
        {
            // Narrows the UV span by the fractions CopyVertices stored for this tile.
            float sl = l + _clipped[i + 0] * (r - l);
            float sr = l + _clipped[i + 2] * (r - l);
            float st = t + _clipped[i + 1] * (b - t);
            float sb = t + _clipped[i + 3] * (b - t);

            var v = ii + i + f[0];
            var u = ii + i + f[1];
            var x = ii + i + f[2];
            var y = ii + i + f[3];

            uv[v].x = sl;    uv[v].y = st;
            uv[u].x = sr;    uv[u].y = st;
            uv[x].x = sr;    uv[x].y = sb;
            uv[y].x = sl;    uv[y].y = sb;
        }

        _unchangedUV = true;
        return false;
    } // @CopyUV

    public bool CopyColors(Color32[] colors)
    {
        // Writes one color to every vertex of every tile.
        Color32 color = _patched._colors[_color];
        int ii = _index << 2;

        for (int i = 0; i < _fill << 2;)
        {
            colors[ii + i++] = color;
            colors[ii + i++] = color;
            colors[ii + i++] = color;
            colors[ii + i++] = color;
        }

        _unchangedColors = true;
        return false;
    } // @CopyColors

    /// <summary>
    /// Folds the shared Params' flags into this patch; UVs also go stale when clipped vertices
    /// change.
    /// </summary>
    public void Update()
    {
        _unchangedVertices &= _patched._unchangedTransform;
        _unchangedUV &= !_clip._enable | _unchangedVertices;
        _unchangedColors &= _patched._unchangedColor;
    }

    public void UpdateFill(int x, int y)
    {
        UpdateFill(x * y);
    }

    /// <summary>
    /// A change in tile count makes vertices, UVs and colors stale, since each covers _fill * 4
    /// entries; _clipped is resized to four entries per tile.
    /// </summary>
    public void UpdateFill(int fill)
    {
        bool c = _fill == fill;
        _unchangedVertices &= c;
        _unchangedUV       &= c;
        _unchangedColors   &= c;
        _fill = fill;
        Array.Resize(ref _clipped, fill << 2);
    }

    public void UpdateSize(float w, float h)
    {
        _unchangedVertices &= _width == w & _height == h & _patched._unchangedTransform;
        _width = w;
        _height = h;
        // Size affects UVs only when the fractions can differ from 0 and 1, that is when the patch
        // is clipped or tiled.
        _unchangedUV       &= !((_clip._enable || _fill != 1) & !_unchangedVertices);
        _unchangedColors   &= _patched._unchangedColor;
    }

    public void Update(PatchWorker.Atlas atlas, int texture, float mapX, float mapY, float mapW, float mapH, Flip flip)
    {
        // Any change in the source, atlas, texture or flip makes the UVs stale.
        _unchangedUV &= _atlas == atlas & _texture == texture & _mapX == mapX & _mapY == mapY & _mapW == mapW & _mapH == mapH & _flip == flip;
        _atlas = atlas;
        _texture = texture;
        _mapX = mapX;
        _mapY = mapY;
        _mapW = mapW;
        _mapH = mapH;
        _flip = flip;
    }

    /// <summary>
    /// Leaves the cache only if it is still in the same batch, taking one patch and _fill * 4
    /// vertices off its counts. It then unlinks itself from its neighbors, changing each side only
    /// if that side still points back here, and leaves its own _link as it is.
    /// </summary>
    public void Uncache()
    {
        if (_cache != null && _cache._batch == _batch)
        {
            if (_cache._count > 0)
            {
                _cache._count--;
                _cache._vertexCount -= _fill << 2;
            }
            _cache = null;
        }
        if (_link[Previous] != null && _link[Previous]._link[Next] == this)
        {
            _link[Previous]._link[Next] = _link[Next];
        }
        if (_link[Next] != null && _link[Next]._link[Previous] == this)
        {
            _link[Next]._link[Previous] = _link[Previous];
        }
    }

    /// <summary>
    /// A sentinel linked to itself marks an empty list.
    /// </summary>
    public static Patch MakePool()
    {
        Patch i = new Patch();
        i._link[Previous] = i;
        i._link[Next] = i;
        return i;
    }

    private static Patch _pool = MakePool();

    /// <summary>
    /// Takes the first pooled patch, or a new one when the sentinel points to itself. It resets the
    /// tile count, flags, texture, flip and color; other fields keep old values, but the false
    /// flags force a full rewrite.
    /// </summary>
    public static Patch Pick(Params patched)
    {
        Patch i;
        if (_pool._link[Next] == _pool)
        {
            i = new Patch();
        }
        else
        {
            i = _pool._link[Next];
            _pool._link[Next] = i._link[Next];
            _pool._link[Next]._link[Previous] = _pool;
            i._link[Previous] = null;
            i._link[Next] = null;
            i._fill = 1;
            Array.Resize(ref i._clipped, 4);
            i._unchangedVertices = false;
            i._texture = 0;
            i._flip = Flip.None;
            i._unchangedUV = false;
            i._color = 0;
            i._unchangedColors = false;
        }
        i._patched = patched;
        return i;
    }

    /// <summary>
    /// Uncache runs first because it reads _link as neighbor links; only after that is _link reused
    /// to append this patch at the pool's tail.
    /// </summary>
    public void Drop()
    {
        Uncache();
        _patched = null;
        _atlas = null;
        _link[Previous] = _pool._link[Previous];
        _link[Next] = _pool;
        _pool._link[Previous]._link[Next] = this;
        _pool._link[Previous] = this;
    }
}
