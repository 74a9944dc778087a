using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/**
 * Base class from which all sprite fonts are derived
 */
public class SpriteFont
{
	/** A font definition file generated using the AngelCode BMFont tool */
	public TextAsset fontDef;

	/** Array of sprite characters, indexed through charMap */
	protected SpriteChar[] chars;
	/** A mapping from font character values to this.chars indices */
	protected Dictionary<char, int> charMap = new Dictionary<char, int>();

	/** Height between successive text lines */
 	protected int lineHeight;
	/** Height from the top of the line to the base of the letters */
 	protected int baseHeight;
 	
 	/** Width of the font atlas texture */
	protected int texWidth;
	/** Height of the font atlas texture */
	protected int texHeight;
	/** Name of the font */
	protected string face;

	/** Pixel size of the generated font */
	protected int pxSize;
	/** How much extra space to add between characters */
	protected float charSpacing = 1.0f;
	/** Character advances as read from the font definition */
	private float[] origAdvances;
	
	/** Access the line height */
	public int LineHeight
	{
		get { return lineHeight; }
		set { lineHeight = value; }
	}
	
	/** Access the base line height */
	public int BaseHeight
	{
		get { return baseHeight; }
	}
	
	/** Access the pixel size of the font */
	public int PixelSize
	{
		get { return pxSize; }
	}
	
	/** Access character spacing */
	public float CharacterSpacing
	{
		get { return charSpacing; }
		set {
			float orig = charSpacing;
			charSpacing = value;
			// Rescales only when the value actually changes and glyphs are loaded. Kernings are
			// rebuilt from origKernings, so they always equal spacing times the file amount.
			if (orig != charSpacing && chars != null)
			{
				for (int i = 0; i < chars.Length; ++i)
				{
					chars[i].xAdvance = charSpacing * origAdvances[i];
					if (chars[i].kernings != null)
 	                   	foreach(char c in chars[i].origKernings.Keys)
 	                   		chars[i].kernings[c] = charSpacing * chars[i].origKernings[c];
 	            }
			}
		}
	}

	enum LoadState
	{
		Initial,
		Key,
		Value,
		String,
		Number,
		NumberNext
	}

	enum LoadHeader
	{
		None,
		Info,
		Common,
		Page,
		Chars,
		Char,
		Kernings,
		Kerning
	}

	enum LoadKey
	{
		None,
		Face,
		Size,
		Bold,
		Italic,
		Charset,
		Unicode,
		StretchH,
		Smooth,
		AA,
		Padding,
		Spacing,
		Outline,
		LineHeight,
		Base,
		ScaleW,
		ScaleH,
		Pages,
		Packed,
		AlphaChnl,
		RedChnl,
		GreenChnl,
		BlueChnl,
		ID,
		File,
		Count,
		X,
		Y,
		Width,
		Height,
		XOffset,
		YOffset,
		XAdvance,
		Page,
		Chnl,
		First,
		Second,
		Amount
	}
	
	/** Load the font definition file */
	public void Load(TextAsset def)
	{
		if (def == null) return;
		fontDef = def;
		
		LoadState loadState = LoadState.Initial;
		LoadHeader loadHeader = LoadHeader.None;
		LoadKey loadKey = LoadKey.None;

		char[] token = new char[256];
		int tokIdx = 0;

		// Token values may be negative, so we'll start by 
		// initializing the first value to 0 in the Number state
		int[] tokenValues = new int[4];
		int tokenValueIdx = 0;
		bool isNegative = false;

		// Digits are not letters here, so a digit ends a key.
		Func<char, bool> isAlpha = (char t) => {
			return ('a' <= t && t <= 'z') || ('A' <= t && t <= 'Z') || t == '_';
		};
		Func<char, bool> isNumeric = (char t) => {
			return ('0' <= t && t <= '9');
		};
		Func<char, int> toInt = (char t) => {
			return t - '0';
		};

		// Matches only when the token equals the word exactly, so "char" never matches "chars".
		Func<string, bool> compStr = (string word) => {
			int i = 0;
			for (; i < token.Length && i < word.Length; i++)
				if (token[i] == new char() || token[i] != word[i]) return false;

			return token[i] == '\0';
		};


		// These values are used by multiple parser delegates
		float tu = 0, tv = 0, tw = 0, th = 0;
		int firstChar = 0, secondChar = 0, amt = 0;
		int idx = 0;

		string s = fontDef.text;
		for (int i = 0; i < s.Length; ++i)
		{
			char c = s[i];
			switch (loadState)
			{
				// Look for word boundaries
				case LoadState.Initial:
					// A newline clears the header, so the first word on each line is read as its
					// header.
					if (isAlpha(c))
					{
						tokIdx = 0;
						token[tokIdx++] = c;
						loadState = LoadState.Key;
					}
					else if (c == '\r' || c == '\n')
						loadHeader = LoadHeader.None;

					break;
				
				// Read alphanumeric characters from the header
				case LoadState.Key:
					if (isAlpha(c))
					{
						token[tokIdx++] = c;
					}
					else
					{
						token[tokIdx] = '\0';

						// If we don't know which header we are in, we expect a keyword that declares the header
						if (loadHeader == LoadHeader.None)
						{
							if (compStr("info"))
								loadHeader = LoadHeader.Info;
							else if (compStr("common"))
								loadHeader = LoadHeader.Common;
							else if (compStr("page"))
								loadHeader = LoadHeader.Page;
							else if (compStr("chars"))
								loadHeader = LoadHeader.Chars;
							else if (compStr("char"))
								loadHeader = LoadHeader.Char;
							else if (compStr("kernings"))
								loadHeader = LoadHeader.Kernings;
							else if (compStr("kerning"))
								loadHeader = LoadHeader.Kerning;
							// An unrecognised header word leaves the header as None, so the next
							// word is tried as a header again.
							loadState = LoadState.Initial;
						}
						// If we know which header, we expect keyword:value,...,value pairs,
						// but some may be on separate lines
						else
						{
							if (compStr("face"))
								loadKey = LoadKey.Face;
							else if (compStr("charset"))
								loadKey = LoadKey.Charset;
							else if (compStr("size"))
								loadKey = LoadKey.Size;
							else if (compStr("bold"))
								loadKey = LoadKey.Bold;
							else if (compStr("italic"))
								loadKey = LoadKey.Italic;
							else if (compStr("unicode"))
								loadKey = LoadKey.Unicode;
							else if (compStr("stretchH"))
								loadKey = LoadKey.StretchH;
							else if (compStr("smooth"))
								loadKey = LoadKey.Smooth;
							else if (compStr("aa"))
								loadKey = LoadKey.AA;
							else if (compStr("padding"))
								loadKey = LoadKey.Padding;
							else if (compStr("spacing"))
								loadKey = LoadKey.Spacing;
							else if (compStr("outline"))
								loadKey = LoadKey.Outline;
							else if (compStr("lineHeight"))
								loadKey = LoadKey.LineHeight;
							else if (compStr("base"))
								loadKey = LoadKey.Base;
							else if (compStr("scaleW"))
								loadKey = LoadKey.ScaleW;
							else if (compStr("scaleH"))
								loadKey = LoadKey.ScaleH;
							else if (compStr("pages"))
								loadKey = LoadKey.Pages;
							else if (compStr("packed"))
								loadKey = LoadKey.Packed;
							else if (compStr("alphaChnl"))
								loadKey = LoadKey.AlphaChnl;
							else if (compStr("redChnl"))
								loadKey = LoadKey.RedChnl;
							else if (compStr("greenChnl"))
								loadKey = LoadKey.GreenChnl;
							else if (compStr("blueChnl"))
								loadKey = LoadKey.BlueChnl;
							else if (compStr("id"))
								loadKey = LoadKey.ID;
							else if (compStr("file"))
								loadKey = LoadKey.File;
							else if (compStr("count"))
								loadKey = LoadKey.Count;
							else if (compStr("x"))
								loadKey = LoadKey.X;
							else if (compStr("y"))
								loadKey = LoadKey.Y;
							else if (compStr("width"))
								loadKey = LoadKey.Width;
							else if (compStr("height"))
								loadKey = LoadKey.Height;
							else if (compStr("xoffset"))
								loadKey = LoadKey.XOffset;
							else if (compStr("yoffset"))
								loadKey = LoadKey.YOffset;
							else if (compStr("xadvance"))
								loadKey = LoadKey.XAdvance;
							else if (compStr("page"))
								loadKey = LoadKey.Page;
							else if (compStr("chnl"))
								loadKey = LoadKey.Chnl;
							else if (compStr("first"))
								loadKey = LoadKey.First;
							else if (compStr("second"))
								loadKey = LoadKey.Second;
							else if (compStr("amount"))
								loadKey = LoadKey.Amount;
							else
								loadKey = LoadKey.None;
								
							loadState = LoadState.Value;
						}
					}
					break;
				
				// Find the start of the token value
				case LoadState.Value:
					// Skips '=' and anything else until a quote, a minus sign or a digit starts
					// the value.
					if (c == '"')
					{
						tokIdx = 0;
						loadState = LoadState.String;
					}
					else if (c == '-')
					{
						// The digits accumulate from 0 and the sign is applied when the number
						// ends. Example: "-12" reads as 12, then becomes -12.
						tokenValueIdx = 0;
						tokenValues[tokenValueIdx] = 0;
						isNegative = true;
						loadState = LoadState.Number;
					}
					else if (isNumeric(c))
					{
						tokenValueIdx = 0;
						tokenValues[tokenValueIdx] = toInt(c);
						isNegative = false;
						loadState = LoadState.Number;
					}
					break;
				
				// Read the string until the closing quote
				case LoadState.String:
					if (c != '"')
						token[tokIdx++] = c;
					else
					{
						token[tokIdx] = '\0';
						switch (loadKey)
						{
							case LoadKey.Face:
								// The face is the only quoted value that is kept.
								face = new String(token, 0, tokIdx);
								break;
						}
						
						if (c == '\r' || c == '\n')
							loadHeader = LoadHeader.None;
							
						loadState = LoadState.Initial;
					}
					break;
				
				// Read base 10 number till next delimiter
				case LoadState.Number:
					if (isNumeric(c))
						tokenValues[tokenValueIdx] = tokenValues[tokenValueIdx] * 10 + toInt(c);
					else if (c == ',')
					{
						if (isNegative) tokenValues[tokenValueIdx] = -tokenValues[tokenValueIdx];
						tokenValueIdx++;
						loadState = LoadState.NumberNext;
					}
					else
					{
						if (isNegative) tokenValues[tokenValueIdx] = -tokenValues[tokenValueIdx];
						// Only the first list element is applied, so extra values such as padding
						// or spacing are parsed but discarded.
						switch (loadKey)
						{
							// Stored as an absolute value because the file's size can be negative.
							case LoadKey.Size: pxSize = Mathf.Abs(tokenValues[0]); break;
							case LoadKey.LineHeight: lineHeight = tokenValues[0]; break;
							case LoadKey.Base: baseHeight = tokenValues[0]; break;
							case LoadKey.ScaleW: texWidth = tokenValues[0]; break;
							case LoadKey.ScaleH: texHeight = tokenValues[0]; break;
							// Only a message is logged; parsing continues with the first atlas
							// assumed.
							case LoadKey.Pages: if (tokenValues[0] > 1) Debug.LogError("Multiple pages/textures detected for font \"" + face + "\". only one font atlas is supported."); break;
							case LoadKey.Count:
								// Sized from the chars count, which must precede the char lines
								// that fill it in order through idx. A count under the kernings
								// header is ignored.
								if (loadHeader == LoadHeader.Chars) chars = new SpriteChar[tokenValues[0] + 1];
								break;
							case LoadKey.ID:
								if (loadHeader == LoadHeader.Char) chars[idx].id = tokenValues[0];
								break;
							// Coordinates are divided by scaleW/scaleH, so the common line must
							// come before any char line. Example: x=64, texWidth=256 gives
							// tu=0.25.
							case LoadKey.X: tu = (float)tokenValues[0] / (float)texWidth; break;
							// V is flipped to run upward. Example: y=0 gives tv=1; with height 32
							// and texHeight 256, th=0.125, so the glyph spans V 0.875 to 1.
							case LoadKey.Y: tv = 1.0f - (float)tokenValues[0] / (float)texHeight; break;
							case LoadKey.Width: tw = (float)tokenValues[0] / (float)texWidth; break;
							case LoadKey.Height: th = (float)tokenValues[0] / (float)texHeight; break;
							case LoadKey.XOffset: chars[idx].xOffset = tokenValues[0]; break;
							// Negated so the offset follows the same upward axis as the flipped V
							// coordinate.
							case LoadKey.YOffset: chars[idx].yOffset = -tokenValues[0]; break;
							case LoadKey.XAdvance: chars[idx].xAdvance = tokenValues[0]; break;
							// ignore page
							// ignore chnl
							case LoadKey.First: firstChar = tokenValues[0]; break;
							case LoadKey.Second: secondChar = tokenValues[0]; break;
							case LoadKey.Amount: amt = tokenValues[0]; break;
						}
						
						// A char or kerning record is committed only when a newline directly ends
						// a number. The header is then cleared so the next line starts with a
						// header word.
						if (c == '\r' || c == '\n')
						{
							switch (loadHeader)
							{
								// Assign UV's based on the parsed position
								case LoadHeader.Char:
									{
										chars[idx].UVs.x = tu;
										chars[idx].UVs.y = tv - th;
										chars[idx].UVs.xMax = tu + tw;
										chars[idx].UVs.yMax = tv;
									
										// Dictionary.Add throws on a duplicate character id, and
										// Convert.ToChar throws OverflowException for ids outside
										// 0 to 65535.
										charMap.Add(Convert.ToChar(chars[idx].id), idx);
										idx++;
									}
								break;
							case LoadHeader.Kerning:
								{	
									// The kerning is stored on the second character and keyed by
									// the first, so width code asks the current glyph for its
									// kerning against the previous one.
									SpriteChar sc = GetSpriteChar(Convert.ToChar(secondChar));
									if (sc.kernings == null)
									{
										sc.kernings = new Dictionary<char, float>();
										sc.origKernings = new Dictionary<char, float>();
									}
									sc.kernings.Add( Convert.ToChar(firstChar), (float)amt);
									sc.origKernings.Add( Convert.ToChar(firstChar), (float)amt);
								}
								break;
							}
							loadHeader = LoadHeader.None;
						}
						loadState = LoadState.Initial;
					}
					break;
					
				// See if there are any extra tokenValues to load
				// (for tokenValues that are lists, e.g: padding=2,2,1,2)
				case LoadState.NumberNext:
					// Each comma-separated element carries its own sign. Example: padding=2,-1
					// gives 2 and -1.
					if (isNumeric(c))
					{
						tokenValues[tokenValueIdx] = toInt(c);
						isNegative = false;
						loadState = LoadState.Number;
					}
					else if (c == '-')
					{
						tokenValues[tokenValueIdx] = 0;
						isNegative = true;
						loadState = LoadState.Number;
					}
					break;
			}
		}

		// Reset spacing to the desired by toggling it
		origAdvances = chars == null ? null : Array.ConvertAll(chars, ch => ch.xAdvance);
		float csp = charSpacing;
		// Zeroing first makes the setter see a change, so it rescales advances and rebuilds
		// kernings for the loaded glyphs. If the spacing is 0, nothing is rescaled.
		charSpacing = 0;
		CharacterSpacing = csp;
	}
	
	/** Gets the sprite character for the provided char, chars that are not supported return a blank SpriteChar */
	public SpriteChar GetSpriteChar(char ch)
	{
		int index;
		// Unsupported characters yield a fresh blank SpriteChar rather than failing.
		if (!charMap.TryGetValue(ch, out index)) return new SpriteChar();
		return chars[index];
	}
	
	/** Determines if the character is supported by the current font */
	public bool ContainsCharacter(char ch)
	{
		return charMap.ContainsKey(ch);
	}
	
	/** Gets the width of a string */
	public float GetWidth(string str)
	{
		// An empty string returns 0 before str[0] is read.
		if (str.Length < 1) return 0;
		
		SpriteChar sc = GetSpriteChar(str[0]);
		float width = sc.xAdvance;
	
	    for (int i = 1; i < str.Length; i++)
	    {
	    	sc = GetSpriteChar(str[i]);
	        // Example: for "AV" the width is A.xAdvance plus V.xAdvance plus V's kerning against
	        // 'A'.
	        width += sc.xAdvance + sc.GetKerning(str[i-1]);
		}
        
        return width;
	}
	
	/** Gets the width of a portion of a string */
	public float GetWidth(string str, int start, int end)
	{
		// end is inclusive and is clamped to the last index. Example: "abc" with start 1 and end
		// 10 measures "bc".
		if (start >= str.Length || end < start) return 0;
		
		end = Mathf.Clamp(end, 0, str.Length - 1);
		
		SpriteChar sc = GetSpriteChar(str[start]);
		float width = sc.xAdvance;
	
	    for (int i = start + 1; i <= end; ++i)
	    {
	    	sc = GetSpriteChar(str[i]);
	        width += sc.xAdvance + sc.GetKerning(str[i - 1]);
		}
        
        return width;
	}
	
	/** Gets the width of a portion of a string */
	public float GetWidth(StringBuilder sb, int start, int end)
	{
		if (start >= sb.Length || end < start) return 0;
		
		end = Mathf.Clamp(end, 0, sb.Length - 1);
		
		SpriteChar sc = GetSpriteChar(sb[start]);
		float width = sc.xAdvance;
	
	    for (int i = start + 1; i <= end; ++i)
	    {
	    	sc = GetSpriteChar(sb[i]);
	        width += sc.xAdvance + sc.GetKerning(sb[i - 1]);
		}
        
        return width;
	}
	
	/** Gets the width between two successive characters, this method is provided for efficiency */
	public float GetWidth(char prevChar, char c)
	{
		// Lets layout code add one character at a time without rescanning the string.
		SpriteChar sc = GetSpriteChar(c);
		return sc.xAdvance + sc.GetKerning(prevChar);
	}
	
	/** Remove unsupported characters from a string */
	public string RemoveUnsupportedCharacters(string str)
	{
		StringBuilder sb = new StringBuilder();
		
		for (int i = 0; i < str.Length; ++i)
			if (charMap.ContainsKey(str[i]) || str[i] == '\n' || str[i] == '\t')
				sb.Append(str[i]);
		
		return sb.ToString();
	}
	
	public SpriteFont(TextAsset def)
	{
		Load(def);
	}
	
	protected delegate void ParserDel(string line);
}
