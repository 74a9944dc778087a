/*
 * Turns tagged text into a plain string plus a list of style changes for a text renderer. Parse
 * walks the input once as a three-state machine (content, tag, colour parameter), copying ordinary
 * text to the output and, for each style tag or inline colour, adding an Escape and an EscPush
 * character; closing tags add EscPop. Escapes are kept in the same order as the EscPush
 * characters, so the n-th EscPush in the returned string belongs to escapes[n]. After the walk,
 * colour values are swapped for palette slots built with AddColor, and used font ids are gathered
 * into the caller's list. ParseColorParam turns colour names, hex pairs or float lists into packed
 * RGBA integers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public class PatchForms
{
    /// <summary>
    /// Kinds of style change an Escape can carry; the meaning of its _value depends on this kind.
    /// </summary>
    public enum Style: int
    {
        Empty      = 0,
        Font       = 1,
        Color      = 2,
        Align      = 3,
        VAlign     = 4,
        LetterSpace = 5,
        LineSpace  = 6
    }

    public enum Align: int
    {
        Left   = 0,
        Center = 1,
        Right  = 2
    }

    public enum VAlign: int
    {
        Upper  = 0,
        Middle = 1,
        Lower  = 2
    }

    /// <summary>
    /// One style change: Font holds a font id from FindFont, Color a palette slot plus one once
    /// Parse finishes, Align an Align value, and LetterSpace or LineSpace the integer written in
    /// the tag.
    /// </summary>
    public struct Escape
    {
        public Style _style;
        public int _value;

        public Escape(Style style, int value)
        {
            _style = style;
            _value = value;
        }
    }

    /// <summary>
    /// Marker characters placed in Parse's output: EscPush where an escape begins applying, EscPop
    /// where the innermost open one ends; both are Unicode noncharacters.
    /// </summary>
    public const char EscPush         = '\uFFFF';
    public const char EscPop          = '\uFFFE';
    /// <summary>
    /// Each tag has a long and a one-letter name; tag text is lowercased before it is matched
    /// against them.
    /// </summary>
    private const string HeightTag    = "height";
    private const string HeightTag0   = "h";
    private const string BoldTag      = "bold";
    private const string BoldTag0     = "b";
    private const string LeftTag      = "flushleft";
    private const string LeftTag0     = "l";
    private const string CenterTag    = "center";
    private const string CenterTag0   = "n";
    private const string RightTag     = "flushright";
    private const string RightTag0    = "r";
    private const string ColorTag     = "color";
    private const string ColorTag0    = "c";
    private const string LetterSpaceTag = "letterspace";
    private const string LetterSpaceTag0 = "s";
    private const string LineSpaceTag = "linespace";
    private const string LineSpaceTag0 = "p";
    /// <summary>
    /// A param element supplies the value for a bare enclosing height, color, letterspace or
    /// linespace tag, as in &lt;color&gt;&lt;param&gt;red&lt;/param&gt;text&lt;/color&gt;.
    /// </summary>
    private const string ParamTag     = "param";
    /// <summary>
    /// Inline colour forms recognised in plain text, RGBA(r,g,b,a) and [#hex]; either closing
    /// character ends either form.
    /// </summary>
    private const string RGBAPrefix   = "RGBA(";
    private const char RGBAPostfix    = ')';
    private const string ColorPrefix  = "[#";
    private const char ColorPostfix   = ']';

    /// <summary>
    /// Compares two escape arrays element by element using the struct's field-wise Equals; a null
    /// on either side, even both, gives false.
    /// </summary>
    public static bool SameEscapes(Escape[] escapes0, Escape[] escapes1)
    {
        if (escapes0 == null || escapes1 == null)
        {
            return false;
        }

        if (escapes0.Length != escapes1.Length)
        {
            return false;
        }

        for (int escapeId = 0; escapeId < escapes0.Length; escapeId++)
        {
            if (!escapes0[escapeId].Equals(escapes1[escapeId]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Unpacks a packed colour with red in the lowest byte and alpha in the highest, then returns
    /// its slot in colors, appending it when no equal entry exists. For 0xFF0000FF this gives red
    /// 255, green 0, blue 0, alpha 255. The search is linear, so each call costs one pass over the
    /// palette.
    /// </summary>
    public static int AddColor(ref Color32[] colors, int color)
    {
        // The alpha mask is a long so that a negative int, whose sign fills the upper bits, still
        // yields a byte from 0 to 255 after the shift.
        var addingColor = new Color32((byte)(color & 0xFF),
            (byte)((color & 0xFF00) >> 8), (byte)((color & 0xFF0000) >> 16),
            (byte)((color & 0xff000000L) >> 24));
        var colorId = Array.IndexOf(colors, addingColor);
        if (colorId < 0)
        {
            colorId = colors.Length;
            Array.Resize<Color32>(ref colors, colorId + 1);
            colors[colorId] = addingColor;
        }
        return colorId;
    }

    /// <summary>
    /// Returns the text with tags removed and EscPush/EscPop markers inserted, and outputs one
    /// Escape per EscPush. colors is cleared and refilled with the palette for this text alone;
    /// font ids used here that are not yet in fonts are appended. font supplies the starting
    /// height, outline, weight and face for FindFont lookups.
    /// </summary>
    public static string Parse(string tagged, PatchFont font, out Escape[] escapes,
        ref Color32[] colors, List<int> fonts)
    {
        var output = new StringBuilder();
        var token = new StringBuilder();
        var escapesList = new List<Escape>();
        // Holds the names of open tags, and inside a param element also the parameter text, so
        // closing tags can pop what their opening pushed.
        var tagStack = new Stack();

        const int PARSE_CONTENT = 0;
        const int PARSE_TAG     = 1;
        const int PARSE_PARAM   = 2;

        var state = PARSE_CONTENT;
        // Counts EscPush markers not yet matched by an EscPop; closing tags emit EscPop only while
        // it is above zero.
        var escapesOffset = 0;
        var inOperator = false;
        var worker = PatchBehaviour._worker;

        // Working copies of the font settings; height and bold tags update them, so later FindFont
        // calls build on earlier changes.
        var fontHeight = font._height;
        var fontOutline = font._outline;
        var fontBold = font._bold;
        var fontFace = font._faceName;

        // A '<' enters PARSE_TAG. The RGBA( and [# colour forms are read as parameters.
        for (var chars = 0; chars < tagged.Length; chars++)
        {
            var ch = tagged[chars];
            switch (state)
            {
            case PARSE_CONTENT:
                if (ch == '<')
                {
                    if (token.Length > 0)
                    {
                        // Inside <param> the text is the value that </param> takes from the stack.
                        if (tagStack.Count > 0 && (String)tagStack.Peek() == ParamTag)
                            tagStack.Push(token.ToString());
                        else
                            output.Append(token.ToString());
                        token.Remove(0, token.Length);
                    }
                    // Reset for every tag; a '/' seen before any tag character sets it again.
                    inOperator = false;
                    state = PARSE_TAG;
                }
                else if (String.Compare(tagged, chars, RGBAPrefix, 0, RGBAPrefix.Length) == 0)
                {
                    if (token.Length > 0)
                    {
                        output.Append(token.ToString());
                        token.Remove(0, token.Length);
                    }
                    // Moves to the prefix's last character; the loop increment then lands on the
                    // first parameter character.
                    chars += RGBAPrefix.Length - 1;
                    state = PARSE_PARAM;
                }
                else if (String.Compare(tagged, chars, ColorPrefix, 0, ColorPrefix.Length) == 0)
                {
                    if (token.Length > 0)
                    {
                        output.Append(token.ToString());
                        token.Remove(0, token.Length);
                    }
                    chars += ColorPrefix.Length - 1;
                    state = PARSE_PARAM;
                }
                else
                {
                    token.Append(ch);
                }
                break;

            case PARSE_TAG:
                if (ch == '>')
                {
                    // Tag text was lowercased as it was read, so '<B>' arrives here as 'b'.
                    var parseTag = token.ToString();
                    // inOperator is set by a leading '/', which marks a closing tag.
                    if (!inOperator)
                    {
                        switch (parseTag)
                        {
                        case BoldTag:
                        case BoldTag0:
                            // Bold takes a font id built from the current height, outline and face
                            // with bold on; the id may be -1 when no such font exists.
                            escapesList.Add(new Escape(Style.Font,
                                worker.FindFont(fontHeight, fontOutline, fontBold = true, fontFace)));
                            output.Append(EscPush);
                            ++escapesOffset;
                            break;

                        case LeftTag:
                        case LeftTag0:
                            escapesList.Add(new Escape(Style.Align, (int)Align.Left));
                            output.Append(EscPush);
                            ++escapesOffset;
                            break;

                        case CenterTag:
                        case CenterTag0:
                            escapesList.Add(new Escape(Style.Align, (int)Align.Center));
                            output.Append(EscPush);
                            ++escapesOffset;
                            break;

                        case RightTag:
                        case RightTag0:
                            escapesList.Add(new Escape(Style.Align, (int)Align.Right));
                            output.Append(EscPush);
                            ++escapesOffset;
                            break;

                        // Bare parameter tags emit nothing yet; they are only pushed, and a later
                        // closing param tag supplies their value.
                        case HeightTag:
                        case HeightTag0:
                        case ColorTag:
                        case ColorTag0:
                        case LetterSpaceTag:
                        case LetterSpaceTag0:
                        case LineSpaceTag:
                        case LineSpaceTag0:
                        case ParamTag:
                            break;

                        // name=value tags: the name is matched by prefix, so any name starting
                        // with 'h', 'c', 's' or 'p' qualifies, e.g. 'color=red' gives a Color
                        // escape and 'h=24' a Font escape at height 24. Tags with no '=' or
                        // another prefix add no escape but are still pushed.
                        default:
                            var param = parseTag.Split('=');
                            var isHeight = param[0].StartsWith(HeightTag) || param[0].StartsWith(HeightTag0);
                            var isColor = !isHeight && (param[0].StartsWith(ColorTag) || param[0].StartsWith(ColorTag0));
                            var isLetterSpace = !isColor && (param[0].StartsWith(LetterSpaceTag) || param[0].StartsWith(LetterSpaceTag0));
                            var isLineSpace = !isLetterSpace && (param[0].StartsWith(LineSpaceTag) || param[0].StartsWith(LineSpaceTag0));
                            if (param.Length > 1)
                            {
                                if (isHeight || isColor || isLetterSpace || isLineSpace)
                                {
                                    if (isHeight)
                                    {
                                        escapesList.Add(new Escape(Style.Font,
                                            worker.FindFont(fontHeight = Int32.Parse(param[1].Trim()), fontOutline, fontBold, fontFace)));
                                        output.Append(EscPush);
                                        ++escapesOffset;
                                    }
                                    else if (isColor)
                                    {
                                        escapesList.Add(new Escape(Style.Color, ParseColorParam(param[1].Trim())));
                                        output.Append(EscPush);
                                        ++escapesOffset;
                                    }
                                    else if (isLetterSpace)
                                    {
                                        escapesList.Add(new Escape(Style.LetterSpace, Int32.Parse(param[1].Trim())));
                                        output.Append(EscPush);
                                        ++escapesOffset;
                                    }
                                    else if (isLineSpace)
                                    {
                                        escapesList.Add(new Escape(Style.LineSpace, Int32.Parse(param[1].Trim())));
                                        output.Append(EscPush);
                                        ++escapesOffset;
                                    }
                                }
                            }
                            break;
                        }
                        // Every opening tag is pushed, recognised or not, so each closing tag has
                        // an entry to pop.
                        tagStack.Push(parseTag);
                    }
                    else
                    {
                        switch (parseTag)
                        {
                        case HeightTag:
                        case HeightTag0:
                        case BoldTag:
                        case BoldTag0:
                        case LeftTag:
                        case LeftTag0:
                        case CenterTag:
                        case CenterTag0:
                        case RightTag:
                        case RightTag0:
                        case ColorTag:
                        case ColorTag0:
                        case LetterSpaceTag:
                        case LetterSpaceTag0:
                        case LineSpaceTag:
                        case LineSpaceTag0:
                            // EscPop ends the innermost open escape, not necessarily the one this
                            // tag opened, so tags must nest in order to stay matched.
                            if (escapesOffset > 0)
                            {
                                output.Append(EscPop);
                                --escapesOffset;
                            }
                            if (tagStack.Count > 0)
                            {
                                tagStack.Pop();
                            }
                            break;

                        // Expects the stack to hold, from the top, the parameter text, 'param' and
                        // the enclosing tag. For <color><param>red</param>, 'red' and 'param' are
                        // popped, 'color' is peeked and left for its own closing tag, and a Color
                        // escape for red is added. The parameter text must be non-empty, since
                        // only non-empty text is pushed.
                        case ParamTag:
                            var param = (String)tagStack.Pop();
                            tagStack.Pop();
                            var tagName = (String)tagStack.Peek();
                            var isHeight = tagName == HeightTag || tagName == HeightTag0;
                            var isColor = !isHeight && (tagName == ColorTag || tagName == ColorTag0);
                            var isLetterSpace = !isColor && (tagName == LetterSpaceTag || tagName == LetterSpaceTag0);
                            var isLineSpace = !isLetterSpace && (tagName == LineSpaceTag || tagName == LineSpaceTag0);
                            if (isHeight || isColor || isLetterSpace || isLineSpace)
                            {
                                if (isHeight)
                                {
                                    escapesList.Add(new Escape(Style.Font,
                                        worker.FindFont(fontHeight = Int32.Parse(param), fontOutline, fontBold, fontFace)));
                                    output.Append(EscPush);
                                    ++escapesOffset;
                                }
                                else if (isColor)
                                {
                                    escapesList.Add(new Escape(Style.Color, ParseColorParam(param)));
                                    output.Append(EscPush);
                                    ++escapesOffset;
                                }
                                else if (isLetterSpace)
                                {
                                    escapesList.Add(new Escape(Style.LetterSpace, Int32.Parse(param)));
                                    output.Append(EscPush);
                                    ++escapesOffset;
                                }
                                else if (isLineSpace)
                                {
                                    escapesList.Add(new Escape(Style.LineSpace, Int32.Parse(param)));
                                    output.Append(EscPush);
                                    ++escapesOffset;
                                }
                            }
                            param = null;
                            break;

                        // Unknown closing tags just pop, emitting no EscPop.
                        default:
                            if (tagStack.Count > 0)
                            {
                                tagStack.Pop();
                            }
                            break;
                        }
                    }
                    token.Remove(0, token.Length);
                    state = PARSE_CONTENT;
                }
                else if (ch == '/' && token.Length == 0)
                {
                    inOperator = true;
                }
                else
                {
                    // Only ASCII A to Z are lowercased; other characters pass through unchanged.
                    token.Append(ch >= 'A' && ch <= 'Z' ? (char)(ch - 'A' + 'a') : ch);
                }
                break;

            case PARSE_PARAM:
                if (ch == RGBAPostfix || ch == ColorPostfix)
                {
                    // The collected text goes through ParseColorParam, so [#ff0000] reads as hex
                    // pairs and RGBA(1,0,0,1) as a float list.
                    escapesList.Add(new Escape(Style.Color, ParseColorParam(token.ToString())));
                    output.Append(EscPush);
                    ++escapesOffset;
                    token.Remove(0, token.Length);
                    state = PARSE_CONTENT;
                }
                else
                {
                    token.Append(ch);
                }
                break;
            }
        }

        // The escapes now match the EscPush markers in order; the pass below rewrites colour
        // values and collects fonts.
        escapes = escapesList.ToArray();

        // The palette is rebuilt from scratch for this text, and each colour escape's value
        // becomes its slot plus one; red, white, red gives palette [red, white] and values 1, 2,
        // 1.
        Array.Resize<Color32>(ref colors, 0);
        for (var escapeId = 0; escapeId < escapes.Length; escapeId++)
        {
            switch (escapes[escapeId]._style)
            {
            case Style.Color:
                escapes[escapeId]._value = AddColor(ref colors, escapes[escapeId]._value) + 1;
                break;

            case Style.Font:
                // A size or weight with no font in the bank (-1) keeps the current font.
                if (escapes[escapeId]._value >= 0 && fonts.IndexOf(escapes[escapeId]._value) < 0)
                {
                    fonts.Add(escapes[escapeId]._value);
                }
                break;
            }
        }

        // Leftover token text is emitted as it stands, including an unfinished tag or colour form
        // cut off by the end of the input.
        if (token.Length > 0)
        {
            output.Append(token.ToString());
        }

        return output.ToString();
    }

    /// <summary>
    /// Converts a colour parameter to a packed integer with red in the lowest byte, trying a comma
    /// list first, then one of eight lowercase names, otherwise hex pairs.
    /// </summary>
    private static int ParseColorParam(string param)
    {
        var colors = param.Split(',');
        // Comma form: four floats from 0 to 1, parsed in the invariant culture and scaled by 255
        // with truncation; '1,0,0,1' gives 255 | 255 << 24 = 0xFF0000FF. Once a comma is present,
        // four parts are read.
        if (colors.Length > 1)
        {
            return ((int)(Single.Parse(colors[0].Trim(), CultureInfo.InvariantCulture) * 255.0f)) |
                (((int)(Single.Parse(colors[1].Trim(), CultureInfo.InvariantCulture) * 255.0f)) << 8) |
                (((int)(Single.Parse(colors[2].Trim(), CultureInfo.InvariantCulture) * 255.0f)) << 16) |
                (((int)(Single.Parse(colors[3].Trim(), CultureInfo.InvariantCulture) * 255.0f)) << 24);
        }

        // Names are compared as written, case-sensitively; text reaching here from a tag is
        // already lowercased, text from RGBA( or [# is not.
        switch (param)
        {
        case "black":   return unchecked((int)0xFF000000);
        case "white":   return unchecked((int)0xFFFFFFFF);
        case "red":     return unchecked((int)0xFF0000FF);
        case "green":   return unchecked((int)0xFF00FF00);
        case "blue":    return unchecked((int)0xFFFF0000);
        case "yellow":  return unchecked((int)0xFF00FFFF);
        case "cyan":    return unchecked((int)0xFFFFFF00);
        case "magenta": return unchecked((int)0xFFFF00FF);

        // Hex form reads pairs as red, green, blue, alpha; a pair beyond the string's end stays
        // 0xFF, while a pair that fails to parse becomes 0 because TryParse writes 0 on failure.
        // 'ff8000' gives 0xFF0080FF.
        default:
            var hex = 0;
            var hexValue = 0xFF;
            if (param.Length >= 2)
            {
                Int32.TryParse(param.Substring(0, 2), NumberStyles.HexNumber, null, out hexValue);
            }
            hex |= hexValue;
            hexValue = 0xFF;
            if (param.Length >= 4)
            {
                Int32.TryParse(param.Substring(2, 2), NumberStyles.HexNumber, null, out hexValue);
            }
            hex |= hexValue << 8;
            hexValue = 0xFF;
            if (param.Length >= 6)
            {
                Int32.TryParse(param.Substring(4, 2), NumberStyles.HexNumber, null, out hexValue);
            }
            hex |= hexValue << 16;
            hexValue = 0xFF;
            if (param.Length >= 8)
            {
                Int32.TryParse(param.Substring(6, 2), NumberStyles.HexNumber, null, out hexValue);
            }
            hex |= hexValue << 24;
            return hex;
        }
    }
}
