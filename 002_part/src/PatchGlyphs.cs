/*
 * Loads, measures and draws the glyphs of one string in one font through PatchFont's native calls.
 * A static table records, per font, which instance last loaded glyphs; Load skips work when an
 * equal instance holds that slot, and Unload acts only for the instance that holds it. Measure
 * calls Load itself, and Draw uses the id that loading produced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PatchGlyphs : IDisposable
{
    /// <summary>
    /// Per font, the instance whose glyphs were last loaded; Load replaces the entry, and Unload
    /// removes it only for that same instance.
    /// </summary>
    static Dictionary<PatchFont, PatchGlyphs> _locks = new Dictionary<PatchFont, PatchGlyphs>();

    PatchFont _font;
    string _text;
    /// <summary>
    /// Font id used for glyph calls; it starts as the font's own id and becomes -1 after Unload.
    /// </summary>
    int _id;

    public PatchGlyphs(PatchFont font, string text)
    {
        _font = font;
        _text = text;
        _id = font._id;
    }

    ~PatchGlyphs()
    {
        Unload();
    }

    /// <summary>
    /// Equal when both wrap the same font and text, which lets Load skip reloading for another
    /// instance with the same content.
    /// </summary>
    public override bool Equals(object obj)
    {
        return (obj is PatchGlyphs && ((PatchGlyphs)obj)._font == _font &&
            ((PatchGlyphs)obj)._text == _text) || base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public void Dispose()
    {
        GC.SuppressFinalize(this);
        Unload();
    }

    public void Load()
    {
        PatchGlyphs locking;
        if (_locks.TryGetValue(_font, out locking) && Equals(locking))
        {
            return;
        }

        // With no id, a separate font is loaded from the font's settings, and Unload may free it
        // later.
        if (_id < 0)
        {
            _id = PatchFont.LoadFont(_font._height, _font._outline,
                _font._bold, _font.loadName, String.Empty);
        }

        if (_id < 0)
        {
            return;
        }

        var chars = _text.ToCharArray();
        if (!PatchFont.LoadGlyphs(_id, chars, chars.Length))
        {
            Debug.LogError("Not all characters in \"" + _text + "\" have loaded");
        }

        _locks[_font] = this;
    }

    public void Unload()
    {
        PatchGlyphs locking;
        if (_locks.TryGetValue(_font, out locking) && this == locking)
        {
            _locks.Remove(_font);

            if (_id >= 0)
            {
                // The id is freed only when it is not the font's own and no font in the worker's
                // list uses it.
                if (_font._id != _id && PatchWorker.singleton._fonts.Find((f) => f._id == _id) == null)
                {
                    PatchFont.UnloadFont(_id);
                }
                _id = -1;
            }
        }
    }

    public PatchFont.Metric[] Measure()
    {
        var metrics = new PatchFont.Metric[_text.Length];

        Load();
        PatchFont.MeasureGlyphs(_id, metrics);
        // Outline and bold padding enlarge each glyph box; with padding 3, width and height grow
        // by 3 and both margins move back by 1.
        var delta = _font._outlinePadding + _font._boldPadding;
        if (delta > 0)
        {
            var final = delta >> 1;
            for (var charId = 0; charId < metrics.Length; charId++)
            {
                metrics[charId]._width += delta;
                metrics[charId]._height += delta;
                metrics[charId]._leftMargin -= final;
                metrics[charId]._topMargin -= final;
            }
        }

        return metrics;
    }

    public PatchFont.Metric[] MeasureForDraw(out RectOffset bounds)
    {
        var metrics = Measure();
        bounds = _font.MeasureBounds(metrics);
        // The first metric's height becomes the bounds height less one and every top margin the
        // bounds top; top 2 and bottom 20 give 17. The text needs at least one character.
        metrics[0]._height = bounds.bottom - bounds.top - 1;
        for (var charId = 0; charId < metrics.Length; charId++)
        {
            metrics[charId]._topMargin = bounds.top;
        }

        return metrics;
    }

    public void Draw(PatchFont.Metric[] metrics, IntPtr buffer, int x, int y, int pitch, int rows, params PatchFont.Color[] colors)
    {
        var offsets = new PatchFont.Offset[1];
        offsets[0]._range = _text.Length;
        offsets[0]._x = x;
        offsets[0]._y = y;
        var drawColors = colors;
        // With fewer than three colours the second is repeated as the third, so at least two are
        // required.
        if (drawColors.Length < 3)
        {
            drawColors = new[] { colors[0], colors[1], colors[1] };
        }
        // The whole text is drawn as one range at (x, y); pitch is passed multiplied by four, so
        // 256 becomes 1024.
        PatchFont.DrawGlyphs(_id, metrics, buffer, pitch << 2, rows, offsets, drawColors);
    }
}
