using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Text layout: turns a formed string (PatchForms.Parse output, with EscPush/EscPop markers and its
/// escapes) into lines of letters. Each printable letter owns one Patch that shows its glyph from
/// the word font's character atlas. The first Update lays the text out (styles, wrapping, line
/// limit, extent); the second places the glyphs every pass (alignment, pivot, clip, atlas map).
/// </summary>
public class StringPatch
{
    /// <summary>
    /// The default style the text starts with: font bank index, colour slot in Params._colors
    /// (0 is the frame tint, escapes use 1 and up) and the extra space after each letter.
    /// </summary>
    public class Word
    {
        public int _font;
        public int _color;
        public float _letterSpace;
    }

    /// <summary>
    /// One laid out line. _space is the gap below the line, _align its placement in the width.
    /// _lines[0] holds the defaults set by the caller; later lines inherit from the line before.
    /// </summary>
    public class Line
    {
        public float _space;
        public PatchForms.Align _align;
        public int _count;
        public Letter[] _letters = new Letter[0];
        /// <summary> Width of the line up to the ink of its last letter. </summary>
        public float _width;
        /// <summary> Top of the line, counted down from the top of the text. </summary>
        public float _top;
        public float _height;
        /// <summary> The gap below and the alignment in use, after the escapes. </summary>
        public float _usedSpace;
        public PatchForms.Align _usedAlign;
    }

    /// <summary>
    /// One character of a line. Blanks and characters without a glyph have a null _glyph.
    /// _x is counted from the line start, _y down from the line top, both to the glyph's top-left.
    /// </summary>
    public class Letter
    {
        public Patch _glyph;
        public char _character;
        public PatchFont _font;
        public PatchFont.CharMap _map;
        public int _color;
        public float _x, _y, _width, _height;
        public float _left, _top, _advance, _lineHeight;
        public PatchForms.VAlign _valign;
        public PatchForms.Align _align;
        public float _space;
        public bool _break;
    }

    struct Style
    {
        public int _font;
        public int _color;
        public float _letterSpace;
        public float _lineSpace;
        public PatchForms.Align _align;
        public PatchForms.VAlign _valign;
    }

    public Patch.Params _patched;
    public Word _word = new Word();
    public Line[] _lines = { new Line() };
    public int _lineCount;
    public PatchForms.VAlign _valign = PatchForms.VAlign.Middle;
    public Vector2 _extent;
    public string _formed;
    public PatchForms.Escape[] _escapes;

    /// <summary> Every letter of the last layout in text order, line breaks included. </summary>
    List<Letter> _all = new List<Letter>();
    int _allCount;

    public StringPatch(Patch.Params patched)
    {
        _patched = patched;
    }

    // -- Layout

    /// <summary>
    /// Lays out the formed text. A width above zero wraps lines (at blanks with wordWrap, else at
    /// any letter); a line limit or height above zero drops the lines beyond them.
    /// </summary>
    public void Update(string formed, PatchForms.Escape[] escapes, float width, float height, int lineLimit, bool wordWrap, Vector2 scale)
    {
        _formed = formed;
        _escapes = escapes != null ? (PatchForms.Escape[])escapes.Clone() : null;

        // The glyphs and glyph counts of the last layout are reused in text order, so a relayout
        // of the same text keeps every Patch (and its place in the cache lists).
        List<Patch> glyphs = new List<Patch>();
        List<PatchFont.CharMap> released = new List<PatchFont.CharMap>();
        for (int i = 0; i < _allCount; i++)
        {
            Letter old = _all[i];
            if (old._glyph != null) glyphs.Add(old._glyph);
            if (old._map != null) released.Add(old._map);
            old._glyph = null;
            old._map = null;
            old._font = null;
        }
        _allCount = 0;

        Style style = new Style();
        style._font = _word._font;
        style._color = _word._color;
        style._letterSpace = _word._letterSpace;
        style._lineSpace = _lines[0]._space;
        style._align = _lines[0]._align;
        style._valign = _valign;
        Stack<Style> pushed = new Stack<Style>();
        int escape = 0, reused = 0;
        string text = formed ?? string.Empty;

        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == PatchForms.EscPush)
            {
                pushed.Push(style);
                if (escapes != null && escape < escapes.Length) Apply(ref style, escapes[escape++]);
                continue;
            }
            if (c == PatchForms.EscPop)
            {
                if (pushed.Count > 0) style = pushed.Pop();
                continue;
            }
            if (c == '\r') continue;

            Letter letter = NextLetter();
            PatchFont font = LoadFont(style._font);
            letter._character = c;
            letter._font = font;
            letter._color = style._color;
            letter._valign = style._valign;
            letter._align = style._align;
            letter._space = style._lineSpace * scale.y;
            letter._lineHeight = font._height * scale.y;
            letter._break = c == '\n';
            letter._width = letter._height = letter._left = letter._top = letter._advance = 0;
            if (letter._break) continue;

            PatchFont master = font.master;
            PatchFont.CharMap map = master._charMaps != null ? master.MapChar(c) : null;
            if (map == null) continue;
            float s = MapScale(font, map);
            letter._advance = map._horizontalAdvance * s * scale.x + style._letterSpace * scale.x;
            if (char.IsWhiteSpace(c) || map._width <= 0 || map._height <= 0) continue;

            if (map._texture < 0) master.SortChar(map);
            map._count++;
            letter._map = map;
            letter._left = map._leftMargin * s * scale.x;
            letter._top = map._topMargin * s * scale.y;
            letter._width = map._width * s * scale.x;
            letter._height = map._height * s * scale.y;
            letter._glyph = reused < glyphs.Count ? glyphs[reused++] : Patch.Pick(_patched);
        }

        for (; reused < glyphs.Count; reused++) glyphs[reused].Drop();
        foreach (PatchFont.CharMap map in released) map._count--;

        BreakLines(width, height, lineLimit, wordWrap);
    }

    static void Apply(ref Style style, PatchForms.Escape escape)
    {
        switch (escape._style)
        {
            case PatchForms.Style.Font:
                if (escape._value >= 0) style._font = escape._value;
                break;
            case PatchForms.Style.Color:
                style._color = escape._value;
                break;
            case PatchForms.Style.Align:
                style._align = (PatchForms.Align)escape._value;
                break;
            case PatchForms.Style.VAlign:
                style._valign = (PatchForms.VAlign)escape._value;
                break;
            case PatchForms.Style.LetterSpace:
                style._letterSpace = escape._value;
                break;
            case PatchForms.Style.LineSpace:
                style._lineSpace = escape._value;
                break;
        }
    }

    /// <summary>
    /// A bank font, loaded on demand (a slave loads its master); an unknown index gives the
    /// word's font.
    /// </summary>
    PatchFont LoadFont(int font)
    {
        PatchWorker worker = PatchBehaviour._worker;
        if (font < 0 || font >= worker._fonts.Count) font = _word._font;
        return worker.LoadFont(font);
    }

    /// <summary>
    /// Glyphs are measured at the master's size. Glyphs the master packed itself are drawn at
    /// MapScale, and a slave scales them further to its own height.
    /// </summary>
    static float MapScale(PatchFont font, PatchFont.CharMap map)
    {
        PatchFont master = font.master;
        return master.MapScale(map) * (font == master ? 1f : font._height / master._height);
    }

    Letter NextLetter()
    {
        if (_allCount == _all.Count) _all.Add(new Letter());
        return _all[_allCount++];
    }

    /// <summary>
    /// Splits the letters into lines and stacks the lines. Letters past the line limit or the
    /// height lose their glyphs.
    /// </summary>
    void BreakLines(float width, float height, int lineLimit, bool wordWrap)
    {
        _lineCount = 0;
        float top = 0f, maxWidth = 0f;
        int start = 0, dropFrom = _allCount;

        for (;;)
        {
            // Finds where the line ends (end) and where the next one starts (next).
            int i = start, end, next;
            float x = 0f;
            bool wrapped = false;
            for (;;)
            {
                if (i >= _allCount)
                {
                    end = next = _allCount;
                    break;
                }
                Letter letter = _all[i];
                if (letter._break)
                {
                    end = i;
                    next = i + 1;
                    break;
                }
                if (width > 0f && letter._glyph != null && i > start && x + letter._left + letter._width > width)
                {
                    // The letter overflows: the line ends before it, or at the last blank with
                    // wordWrap; the blanks at the wrap point are dropped.
                    end = i;
                    if (wordWrap)
                        for (int b = i - 1; b > start; b--)
                            if (char.IsWhiteSpace(_all[b]._character))
                            {
                                end = b;
                                break;
                            }
                    next = end;
                    while (next < _allCount && !_all[next]._break && char.IsWhiteSpace(_all[next]._character)) next++;
                    wrapped = true;
                    break;
                }
                letter._x = x;
                x += letter._advance;
                i++;
            }

            Line line = AddLine(start, end);
            if (_lineCount > 1) top += _lines[_lineCount - 2]._usedSpace;
            if (height > 0f && _lineCount > 1 && top + line._height > height)
            {
                _lineCount--;
                dropFrom = start;
                break;
            }
            line._top = top;
            top += line._height;
            if (line._width > maxWidth) maxWidth = line._width;

            // The text ends, or a wrap left only blanks; a final line break gives an empty line.
            if (end >= _allCount || wrapped && next >= _allCount) break;
            if (lineLimit > 0 && _lineCount >= lineLimit)
            {
                dropFrom = next;
                break;
            }
            start = next;
        }

        // Letters that found no line give their glyphs back.
        for (int j = dropFrom; j < _allCount; j++)
        {
            Letter letter = _all[j];
            if (letter._glyph != null)
            {
                letter._glyph.Drop();
                letter._glyph = null;
            }
        }

        _extent.x = width > 0f ? width : maxWidth;
        _extent.y = height > 0f ? height : top;
    }

    /// <summary>
    /// Adds the line of letters [start, end). Its style is the one in effect at its first letter
    /// (or at the line break before an empty last line). Line 0 keeps the caller's defaults in
    /// _space and _align; the style in use is in _usedSpace and _usedAlign.
    /// </summary>
    Line AddLine(int start, int end)
    {
        if (_lineCount == _lines.Length) System.Array.Resize(ref _lines, _lineCount + 1);
        if (_lines[_lineCount] == null) _lines[_lineCount] = new Line();
        Line line = _lines[_lineCount];
        Line previous = _lineCount > 0 ? _lines[_lineCount - 1] : null;
        _lineCount++;

        int count = end - start;
        if (line._letters.Length < count) line._letters = new Letter[count];
        line._count = count;
        line._width = 0f;

        Letter first = start < _allCount ? _all[start] : (start > 0 ? _all[start - 1] : null);
        line._usedAlign = first != null ? first._align : previous != null ? previous._usedAlign : line._align;
        line._usedSpace = first != null ? first._space : previous != null ? previous._usedSpace : line._space;
        if (previous != null)
        {
            line._align = line._usedAlign;
            line._space = line._usedSpace;
        }
        line._height = first != null ? first._lineHeight : LoadFont(_word._font)._height;

        for (int j = 0; j < count; j++)
        {
            Letter letter = _all[start + j];
            line._letters[j] = letter;
            if (letter._lineHeight > line._height) line._height = letter._lineHeight;
            // The line's width ends at the ink of its last glyph (or the advance of a letter
            // without one), so trailing blanks and letter spacing do not count.
            if (!char.IsWhiteSpace(letter._character))
                line._width = Mathf.Max(line._width, letter._x + (letter._glyph != null ? letter._left + letter._width : letter._advance));
        }
        for (int j = count; j < line._letters.Length; j++) line._letters[j] = null;

        // Letters of a smaller font sit at the top, middle or bottom of the line.
        for (int j = 0; j < count; j++)
        {
            Letter letter = line._letters[j];
            float room = line._height - letter._lineHeight;
            letter._y = letter._top + (letter._valign == PatchForms.VAlign.Upper ? 0f : letter._valign == PatchForms.VAlign.Middle ? room * 0.5f : room);
        }
        return line;
    }

    // -- Placement

    /// <summary>
    /// Places the glyphs for this pass: each line aligned in the width (or in the widest line),
    /// the text box around its pivot, the clip and the glyph's atlas map. Fonts with glyphs still
    /// to be drawn into their atlas are added to fontsToFlush.
    /// </summary>
    public void Update(Patch.Clip clip, float width, TextAnchor pivot, List<PatchFont> fontsToFlush)
    {
        float boxWidth = width > 0f ? width : _extent.x;
        float textHeight = 0f;
        if (_lineCount > 0) textHeight = _lines[_lineCount - 1]._top + _lines[_lineCount - 1]._height;
        float boxHeight = _extent.y;
        // With a set height, the lines sit at the top, middle or bottom of it.
        float shift = boxHeight - textHeight;
        shift = _valign == PatchForms.VAlign.Upper ? 0f : _valign == PatchForms.VAlign.Middle ? shift * 0.5f : shift;
        float ax = Patch.GridFloor(boxWidth * Patch.PivotXs[(int)pivot]);
        float ay = Patch.GridFloor(boxHeight * Patch.PivotYs[(int)pivot]);

        for (int l = 0; l < _lineCount; l++)
        {
            Line line = _lines[l];
            float room = boxWidth - line._width;
            float left = line._usedAlign == PatchForms.Align.Left ? 0f : line._usedAlign == PatchForms.Align.Center ? room * 0.5f : room;
            for (int j = 0; j < line._count; j++)
            {
                Letter letter = line._letters[j];
                Patch glyph = letter._glyph;
                if (glyph == null) continue;

                PatchFont master = letter._font.master;
                PatchFont.CharMap map = letter._map;
                // A glyph whose texture was collected is packed again.
                if (map._texture < 0) master.SortChar(map);
                if (master._charTyping && fontsToFlush.IndexOf(master) < 0) fontsToFlush.Add(master);

                glyph._clip = clip;
                glyph.Update();
                if (glyph._color != letter._color)
                {
                    glyph._color = letter._color;
                    glyph._unchangedColors = false;
                }
                glyph.Update(master._charAtlas, map._texture, map._offset.x, map._offset.y, map._width, map._height, Patch.Flip.None);
                glyph.UpdateSize(letter._width, letter._height);
                // Box coordinates are y-up from the box bottom; the pivot moves the glyph's
                // bottom-left corner there, relative to the box's anchor.
                float x = left + letter._x + letter._left;
                float y = boxHeight - (shift + line._top + letter._y + letter._height);
                glyph.UpdatePivot(ax - x, ay - y);
            }
        }
    }

    // -- Release

    /// <summary> Takes every glyph out of its cache, keeping the layout. </summary>
    public void Uncache()
    {
        for (int i = 0; i < _allCount; i++)
            if (_all[i]._glyph != null) _all[i]._glyph.Uncache();
    }

    /// <summary> Gives every glyph back to the pool and releases the glyph counts. </summary>
    public void Drop()
    {
        for (int i = 0; i < _allCount; i++)
        {
            Letter letter = _all[i];
            if (letter._glyph != null) letter._glyph.Drop();
            if (letter._map != null) letter._map._count--;
            letter._glyph = null;
            letter._map = null;
            letter._font = null;
        }
        _allCount = 0;
        for (int l = 0; l < _lineCount; l++) _lines[l]._count = 0;
        _lineCount = 0;
        _extent = Vector2.zero;
        _formed = null;
        _escapes = null;
    }
}
