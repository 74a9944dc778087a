/*
 * Renders formatted text as a StringPatch, one glyph patch per letter. EnablePatcher and
 * Invalidate parse the resolved text into a formed string, escapes and a color table.
 * UpdateFragment multiplies those colors by the tint into the shared params, lays out lines only
 * while _unchanged is false, and while caching links the glyphs into the sorter list grouped by
 * texture. Update compares font, formed string and escapes against the patch: any difference
 * forces a cache rebuild, otherwise only spacing and alignment decide whether the layout stays.
 */
using UnityEngine;
using System;

//------------------------------------------------------------------------------
[ExecuteInEditMode, AddComponentMenu("Patch/Text")]
public class PatchText : PatchFragment
{
    #region variables
    [HideInInspector]
    public string _text = string.Empty;
    [HideInInspector]
    public int _font;
    [HideInInspector]
    public PatchForms.Align _align;
    [HideInInspector]
    public float _letterSpace, _lineSpace;
    [HideInInspector]
    public int _lineLimit;
    [HideInInspector]
    public bool _wordWrap;
    /// <summary>
    /// Selects the text source: a value of 0 or more uses _text literally, falling back to
    /// _strings[_string] when _text is empty; a negative value treats _text as a lookup key.
    /// </summary>
    [HideInInspector]
    public int _string;
    [NonSerialized]
    public Color32[] _colors = new Color32[0];
    [NonSerialized]
    public string _formed;
    public PatchForms.Escape[] _escapes;
    public StringPatch _patch;
    //--------------------------------------------------------------------------
    #endregion
    
    #region methods
    //--------------------------------------------------------------------------
    public string text
    {
        get
        {
            // Example: with _string 3 and an empty _text the worker's string 3 is returned; with
            // _string -1 and _text "title", StringForKey("title") is returned.
            if (_string >= 0)
                return _text.Length > 0 ? _text : PatchBehaviour._worker._strings[_string];
            if (_text.Length <= 0)
                return _text;
            return PatchBehaviour._worker.StringForKey(_text);
        }
        set
        {
            // A non-empty value makes _text literal (0); an empty one sets -1, so the getter
            // returns an empty string.
            _string = value.Length <= 0 ? -1 : 0;
            _text = value;
            Invalidate();
        }
    }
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
            _patch = new StringPatch(_patched);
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
        // Registers the font once, then parses using the patcher's font list.
        if (_patcher._fonts.IndexOf(_font) < 0)
            _patcher._fonts.Add(_font);
        _formed = PatchForms.Parse(text, PatchBehaviour._worker._fonts[_font],
            out _escapes, ref _colors, _patcher._fonts);
    }
    //--------------------------------------------------------------------------
    public override void UpdateFragment(bool caching)
    {
        // Slot 0 keeps the fragment tint written by ApplyFrame, and the parsed colors follow.
        // Example: two parsed colors give an array of length 3.
        Array.Resize(ref _patched._colors, _colors.Length + 1);
        for (int i = 0; i < _colors.Length; i++)
        {
            Color32 color32 = _colors[i];
            PatchBehaviour.MultiplyColor32(ref color32, _color);
            // Like the transform flags, this only goes from true to false here.
            _patched._unchangedColor &= _patched._colors[i + 1].Equals(color32);
            _patched._colors[i + 1] = color32;
        }
        if (!_unchanged)
        {
            _patch._word._font = _font;
            // Layout settings are copied into the first word and line templates before Update lays
            // out the formed text.
            _patch._word._color = 0;
            _patch._word._letterSpace = _letterSpace;
            _patch._lines[0]._space = _lineSpace;
            _patch._lines[0]._align = _align;
            _patch._valign = PatchForms.VAlign.Middle;
            _patch.Update(_formed, _escapes, _width, 0.0f, _lineLimit, _wordWrap, Vector2.one);
            _unchanged = true;
        }
        // Runs on every call to apply the clip and width and to place the glyphs with the cacher's
        // fonts, even when the layout was kept.
        _patch.Update(_patcher._clip, _width, TextAnchor.MiddleCenter, _patcher._cacher._fonts);
        if (!caching)
            return;
        Patch sorter = _patcher._sorters[_offset];
        // Maps each texture to the last glyph linked for it, so glyphs sharing a texture end up
        // adjacent in the list.
        System.Collections.Generic.Dictionary<Texture2D, Patch>
            textureSorters = new System.Collections.Generic.Dictionary<Texture2D, Patch>();
        // insert to sorter
        for (int i = 0; i < _patch._lineCount; i++)
        {
            StringPatch.Line line = _patch._lines[i];
            for (int j = 0; j < line._count; j++)
            {
                StringPatch.Letter letter = line._letters[j];
                Patch glyph = letter._glyph;
                if (null == letter._glyph)
                    continue;
                Texture2D texture = glyph._atlas._textures[glyph._texture];
                Patch tail;
                // The first glyph of a texture goes just before the sorter anchor; later ones go
                // right after the previous glyph of that texture. Example: A(t1), B(t2), C(t1)
                // yields A, C, B, sorter.
                if (!textureSorters.TryGetValue(texture, out tail))
                    tail = sorter;
                else
                    tail = tail._link[1];
                // insert to linked list
                textureSorters[texture] = glyph;
                glyph._link[0] = tail._link[0];
                glyph._link[1] = tail;
                tail._link[0]._link[1] = glyph;
                tail._link[0] = glyph;
            }
        }
    }
    //--------------------------------------------------------------------------
    void Update()
    {
        if (!UpdatePatch())
            return;
        if (_patch._word._font != _font || _patch._formed != _formed ||
            !PatchForms.SameEscapes(_patch._escapes, _escapes))
        {
            _unchanged = false;
            _patcher.RebuildCache();
        }
        else
        {
            // Plain assignment rather than AND: the flag is recomputed from spacing and alignment
            // alone before being folded into the patcher.
            _unchanged = _patch._word._letterSpace == _letterSpace &
                _patch._lines[0]._space == _lineSpace &
                _patch._lines[0]._align == _align;
            _patcher._unchanged &= _unchanged;
        }
    }
    //--------------------------------------------------------------------------
    public override void Invalidate()
    {
        Reset();
        _formed = PatchForms.Parse(text, PatchBehaviour._worker._fonts[_font],
            out _escapes, ref _colors, _patcher._fonts);
    }
    //--------------------------------------------------------------------------
    #endregion
}
