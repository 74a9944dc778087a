/*
 * Describes one font by height, outline, boldness, face and fill and stroke colors, loads it
 * through the native patch library, and keeps a CharMap per character giving its size, margins,
 * advances and place on an atlas texture. Load rebuilds the runtime state from the serialized
 * baked maps, atlases and strings. MapChar measures a new glyph, SortChar packs it onto a texture
 * page and queues it, and FlushTypes later rasterizes every queued glyph into the locked page
 * pixels in batches. CharMaps are counted through _count and recycled through one pool shared by
 * all fonts; Unload and CollectChars hand back the unused ones. Load must run first, since
 * mapping, packing and flushing use the dictionary and arrays it creates.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Only the description, colors and baked data are serialized; every NonSerialized field is runtime
/// state that Load rebuilds and Unload clears.
/// </summary>
[System.Serializable]
public class PatchFont {

	/// <summary>
	/// Also used as a shift: each _bakedAtlases entry keeps an atlas id in its low 16 bits and a
	/// texture index above them, so 0x00030005 means texture 3 of atlas 5.
	/// </summary>
	public const int FaceMax = 16;
	public const int FontMax = 32;

	public const string DefaultFace = "(Default)";
	/// <summary>
	/// Folder prepended by loadName to face names ending in ".ttf".
	/// </summary>
	static public string TruetypePath = "Fonts";
	/// <summary>
	/// Multiplies _height for the size passed to the native loader and divides it out again in
	/// masterScale.
	/// </summary>
	static public float HeightCompensation = 1.0f;
	static public PatchFont _null = new PatchFont(14f, 0f, false, string.Empty);

	/// <summary>
	/// Length of the static glyph buffers and so the most glyphs FlushTypes hands to the native
	/// side in one batch.
	/// </summary>
	public const int CharacterMax = 32;
	/// <summary>
	/// Gap kept between packed glyphs and at the texture edges; it also sets the smallest bold
	/// padding of 2.
	/// </summary>
	public const int BitmapPadding = 1;

	/// <summary>
	/// Characters that Load and Unload skip when walking baked strings, so they never get a CharMap
	/// or a count from them.
	/// </summary>
	const string _symbols = "<>=";
	
	public float _height;
	public float _outline;
	public bool _bold;
	public string _faceName;
	/// <summary>
	/// Scaled height rounded up, used as the packing row height together with the paddings.
	/// </summary>
	[System.NonSerialized] public int _intHeight;
	/// <summary>
	/// Outline width rounded up, added to every glyph's width and height.
	/// </summary>
	[System.NonSerialized] public int _outlinePadding;
	[System.NonSerialized] public int _boldPadding;
	public Family _family;
	/// <summary>
	/// Load resets this to null, and the master property then falls back to the font itself.
	/// </summary>
	[System.NonSerialized] public PatchFont _master;
	/// <summary>
	/// Native font handle; -1 while unloaded, which Load and Unload test to avoid doing their work
	/// twice.
	/// </summary>
	[System.NonSerialized] public int _id;
	/// <summary>
	/// Shared counter that gives each atlas built by Load a distinct name suffix.
	/// </summary>
	private static int _alloc;

	/// <summary>
	/// Indices into the worker's string table whose characters Load preloads and counts.
	/// </summary>
	public List<int> _bakedStrings = new List<int>();
	/// <summary>
	/// Packed atlas id and texture index pairs; see FaceMax for the layout.
	/// </summary>
	public List<int> _bakedAtlases = new List<int>();
	/// <summary>
	/// Prebuilt CharMaps that Load puts straight into the dictionary, keeping their stored texture
	/// and offset.
	/// </summary>
	public List<CharMap> _bakedMaps = new List<CharMap>();

	/// <summary>
	/// When either size is zero or less, Load does not open a native font of its own and takes
	/// another font's handle.
	/// </summary>
	public int _bitmapWidth = 512;
	public int _bitmapHeight = 512;
	/// <summary>
	/// Both colors left clear means an uncolored font: its pages use the R-only flag and FlushTypes
	/// uses a preset palette.
	/// </summary>
	public UnityEngine.Color _fillColor = UnityEngine.Color.clear;
	public UnityEngine.Color _strokeColor = UnityEngine.Color.clear;

	/// <summary>
	/// The font starts unloaded with _id -1; Load must be called before any mapping.
	/// </summary>
	public PatchFont(float height, float outline, bool bold, string faceName) {
		_height = height;
		_outline = outline;
		_bold = bold;
		_faceName = faceName;
		_id = -1;
	}

	#region Session

	/// <summary>
	/// For example "a.ttf" becomes "Fonts" plus the separator plus "a.ttf"; any other name is
	/// passed unchanged.
	/// </summary>
	public string loadName {
		get { return _faceName.EndsWith(".ttf") ? TruetypePath + Path.DirectorySeparatorChar + _faceName : _faceName; }
	}

	/// <summary>
	/// Keyed by character code; created in Load, set to null in Unload.
	/// </summary>
	public Dictionary<int, CharMap> _charMaps;
	/// <summary>
	/// Per texture slot, the sentinel of a circular list of the glyphs packed there in row order. A
	/// null slot is a page this font did not pack: baked, added from outside, freed or not yet
	/// created.
	/// </summary>
	[System.NonSerialized] CharMap[] _charSorts;
	/// <summary>
	/// Per texture slot, the head of a list chained through _typing of glyphs placed but not yet
	/// rasterized, newest first.
	/// </summary>
	[System.NonSerialized] CharMap[] _charTypes;
	/// <summary>
	/// Set whenever SortChar queues a glyph; FlushTypes clears it.
	/// </summary>
	[System.NonSerialized] public bool _charTyping;
	[System.NonSerialized] public PatchWorker.Atlas _charAtlas;
	[System.NonSerialized] public float _size;
	[System.NonSerialized] public float _lineHeight;
	/// <summary>
	/// Static, so every PatchFont instance shares this and the two buffers below.
	/// </summary>
	static char[] _charBuffer = new char[CharacterMax];

	static Metric[] _metricBuffer = new Metric[CharacterMax];
	static Offset[] _offsetBuffer = new Offset[CharacterMax];
	/// <summary>
	/// Palette order is background, fill, stroke, matching what FlushTypes builds for colored
	/// fonts.
	/// </summary>
	static Color[] _normalColors = new Color[] { new Color(0, 0, 0, 0), new Color(255, 255, 255, 255), new Color(255, 255, 255, 255) };
	/// <summary>
	/// Chosen by FlushTypes instead of the normal palette when the outline is at least one pixel
	/// wide.
	/// </summary>
	static Color[] _outlineColors = new Color[] { new Color(0, 0, 0, 0), new Color(255, 0, 0, 0), new Color(255, 255, 255, 255) };
	public static Color32 _clear32 = new Color32(0, 0, 0, 0);
	public static Color32 _black32 = new Color32(0, 0, 0, 255);
	public static Color32 _white32 = new Color32(255, 255, 255, 255);
	public static Color _clear = new Color(0, 0, 0, 0);
	public static Color _black = new Color(0, 0, 0, 255);
	public static Color _white = new Color(255, 255, 255, 255);
	public static Color _red = new Color(255, 0, 0, 255);

	/// <summary>
	/// A font without a master counts as its own master.
	/// </summary>
	public PatchFont master {
		get { return _master ?? this; }
	}

	/// <summary>
	/// With height 28, a master height of 14 and compensation 1 this gives 2; a font that is its
	/// own master gets 1 / HeightCompensation.
	/// </summary>
	public float masterScale {
		get { return _height / (master._height * HeightCompensation); }
	}

	/// <summary>
	/// Unplaced glyphs and glyphs on pages this font packed are scaled to the master; glyphs on
	/// baked or externally added pages are drawn at scale 1.
	/// </summary>
	public float MapScale(CharMap charMap) {
		return charMap._texture < 0 || _charSorts[charMap._texture] != null ? this.masterScale : 1f;
	}

	/// <summary>
	/// Returns the indices of other fonts sharing every attribute but height; the font itself is
	/// excluded by reference.
	/// </summary>
	public int[] FindFamily(List<PatchFont> fonts) {
		List<int> list = new List<int>();
		for (int i = 0; i < fonts.Count; i++) {
			PatchFont font = fonts[i];
			if (font == this) continue;
			if (font._outline == _outline && font._bold == _bold && font._faceName == _faceName && font._fillColor == _fillColor && font._strokeColor == _strokeColor)
				list.Add(i);
		}
		return list.ToArray();
	}

	/// <summary>
	/// The first matching font marked Master, which can be this font itself, or null when none
	/// matches.
	/// </summary>
	public PatchFont FindMaster(List<PatchFont> fonts) {
		for (int i = 0; i < fonts.Count; i++) {
			PatchFont font = fonts[i];
			if (font._family == Family.Master && font._outline == _outline && font._bold == _bold && font._faceName == _faceName && font._fillColor == _fillColor && font._strokeColor == _strokeColor)
				return font;
		}
		return null;
	}

	/// <summary>
	/// Same test as FindMaster but returns the list index, or -1.
	/// </summary>
	public int IndexOfMaster(List<PatchFont> fonts) {
		for (int i = 0; i < fonts.Count; i++) {
			PatchFont font = fonts[i];
			if (font._family == Family.Master && font._outline == _outline && font._bold == _bold && font._faceName == _faceName && font._fillColor == _fillColor && font._strokeColor == _strokeColor)
				return i;
		}
		return -1;
	}

	#endregion
	#region Native

	public enum Family : int {
		Single = 0,
		Master = 1,
		Slave = 2
	}

	/// <summary>
	/// Structs default to sequential layout, so the field order here is the layout the native calls
	/// receive.
	/// </summary>
	public struct Metric {
		public int _width;
		public int _height;
		public int _leftMargin;
		public int _topMargin;
		public int _horizontalAdvance;
		public int _verticalAdvance;
	}

	/// <summary>
	/// FlushTypes sets _range to 1 and places _x and _y one padding up and left of the glyph's
	/// packed offset.
	/// </summary>
	public struct Offset {
		public int _range;
		public int _x;
		public int _y;
	}

	/// <summary>
	/// Inside PatchFont this byte struct hides UnityEngine.Color, so the bare name Color below
	/// always means it, and 255 means full.
	/// </summary>
	public struct Color {

		public byte _r;
		public byte _g;
		public byte _b;
		public byte _a;

		public Color(byte r, byte g, byte b, byte a) {
			_r = r; _g = g; _b = b; _a = a;
		}

		/// <summary>
		/// Each 0 to 1 channel is scaled and truncated, so 0.5 becomes 127.
		/// </summary>
		public Color(UnityEngine.Color color) {
			_r = (byte)(color.r * 255f);
			_g = (byte)(color.g * 255f);
			_b = (byte)(color.b * 255f);
			_a = (byte)(color.a * 255f);
		}

		public static Color[] FromColors(params UnityEngine.Color[] colors) {
			Color[] c = new Color[colors.Length];
			for (int i = 0; i < colors.Length; i++) c[i] = new Color(colors[i]);
			return c;
		}
	}

	/// <summary>
	/// Load treats a negative result as failure.
	/// </summary>
	[DllImport("patch")] public static extern int LoadFont(float height, float outline, bool bold, string faceName, string locale);
	[DllImport("patch")] public static extern void UnloadFont(int font);
	/// <summary>
	/// MapChar loads one character and reads only entry 0 of the measured metrics.
	/// </summary>
	[DllImport("patch")] public static extern bool LoadGlyphs(int font, [In] char[] characters, int count);
	[DllImport("patch")] public static extern void MeasureGlyphs(int font, [In][Out] Metric[] metrics);
	/// <summary>
	/// The pitch FlushTypes passes is in bytes, four per pixel, and each offset and metric entry
	/// lines up with the glyph loaded at the same index.
	/// </summary>
	[DllImport("patch")] public static extern void DrawGlyphs(int font, [In] Metric[] metrics, System.IntPtr buffer, int pitch, int rows, [In] Offset[] offsets, [In] Color[] colors);

	#endregion
	#region Load

	public bool Load() {
		// Already loaded: nothing to rebuild.
		if (_id >= 0) return true;

		float scaledFontSize = _height * HeightCompensation;

		if (_bitmapWidth > 0 && _bitmapHeight > 0) {
			_id = LoadFont(scaledFontSize, _outline, _bold, loadName, string.Empty);
			if (_id < 0) {
				Debug.LogError("Load font failed");
				return false;
			}
		}
		else {
			// Without a bitmap size of its own, the font shares the handle of the first loaded
			// font in the worker, or loads the worker's first font description.
			PatchFont font = PatchBehaviour._worker._fonts.Find(w => w._id >= 0);

			if (font != null) _id = font._id;
			else {
				font = PatchBehaviour._worker._fonts[0];
				_id = LoadFont(font._height * HeightCompensation, font._outline, font._bold, font.loadName, string.Empty);
			}
		}

		_master = null;
		// Rounds fractional heights up, so 14.2 gives 15 and 14.0 stays 14.
		_intHeight = (int)(scaledFontSize + 0.999f);
		_outlinePadding = (int)(_outline + 0.999f);
		// Division comes before the shift, so this is (size / 20) * 2 with a floor of 2: size 48
		// gives 4 and size 14 gives 2.
		_boldPadding = _bold ? Mathf.Max((int)scaledFontSize / 20 << 1, BitmapPadding * 2) : 0;
		_charMaps = new Dictionary<int, CharMap>();
		// The name includes the handle set above, for example "patch_font3-7".
		_charAtlas = new PatchWorker.Atlas(name + '-' + System.Threading.Interlocked.Increment(ref _alloc));

		for (int i = 0; i < _bakedMaps.Count; i++) {
			CharMap charMap = _bakedMaps[i];
			// Dictionary.Add throws if two baked maps share a character.
			_charMaps.Add(charMap._character, charMap);
			charMap._count++;
		}

		for (int i = 0; i < _bakedAtlases.Count; i++) {
			// The low 16 bits pick the worker atlas and the high bits pick its texture, which is
			// registered in this font's atlas in list order.
			PatchWorker.Atlas atlas = PatchBehaviour._worker.LoadAtlas(_bakedAtlases[i] & 0xFFFF);
			_charAtlas.AllocTexture(atlas._textures[_bakedAtlases[i] >> FaceMax], false, (int)atlas._size.x, (int)atlas._size.y);
		}

		// Baked pages get null packing and queue slots, so SortChar skips them and new glyphs go
		// onto pages created later.
		System.Array.Resize(ref _charSorts, _bakedAtlases.Count);
		System.Array.Resize(ref _charTypes, _bakedAtlases.Count);

		for (int i = 0; i < _bakedStrings.Count; i++) {
			string text = PatchBehaviour._worker._strings[_bakedStrings[i]];

			for (int j = 0; j < text.Length; j++) {
				char c = text[j];
				// Each character of a baked string adds one to its map's count, and Unload takes
				// it off again; a character with no texture yet is packed and queued.
				if (_symbols.IndexOf(c) < 0) {
					CharMap charMap = MapChar(c);
					if (charMap._texture < 0) SortChar(charMap);
					charMap._count++;
				}
			}
		}

		// Rasterizes everything packed above in one pass.
		if (_charTyping) FlushTypes();

		return true;
	}

	public void Unload() {
		if (_id < 0) return;

		// The counts added from baked strings in Load are removed first, so the loop below sees
		// what is left.
		if (_charMaps != null) {
			for (int i = 0; i < _bakedStrings.Count; i++) {
				string text = PatchBehaviour._worker._strings[_bakedStrings[i]];
				for (int j = 0; j < text.Length; j++) {
					char c = text[j];
					CharMap charMap;
					if (_symbols.IndexOf(c) < 0 && _charMaps.TryGetValue(c, out charMap)) charMap._count--;
				}
			}
			foreach (CharMap charMap in _charMaps.Values) {
				// Maps that are not baked lose their character, so a stale map no longer names a
				// glyph.
				if (_bakedMaps.IndexOf(charMap) < 0) charMap._character = 0;
				// Drop only relinks the map into the pool; the lists it sat in are discarded here
				// along with the dictionary.
				if (charMap._count <= 0) charMap.Drop();
			}
			_charMaps = null;
		}

		_charSorts = null;
		_charTypes = null;

		if (_charAtlas != null) {
			PatchBehaviour._worker.RemoveAtlas(_charAtlas);
			_charAtlas = null;
		}

		// Resetting _id lets a later Load run again.
		UnloadFont(_id);
		_id = -1;
	}

	#endregion
	#region Atlas

	/// <summary>
	/// Reads "patch_font-1" while unloaded.
	/// </summary>
	public string name { get { return "patch_font" + _id; } }

	/// <summary>
	/// Cached glyphs return at once. A new glyph is loaded alone, measured, and grown by the
	/// outline and bold padding. With padding 4, a width of 10 becomes 14, a left margin of 1
	/// becomes -1 and an advance of 8 becomes 9.
	/// </summary>
	public CharMap MapChar(char character) {
		CharMap charMap = null;
		if (!_charMaps.TryGetValue(character, out charMap)) {
			_charBuffer[0] = character;
			charMap = CharMap.Pick();
			charMap._character = character;
			// A glyph that fails to load is still cached with zero size, so it is not retried on
			// every call.
			if (LoadGlyphs(_id, _charBuffer, 1)) {
				int padding = _outlinePadding + _boldPadding;
				MeasureGlyphs(_id, _metricBuffer);
				charMap._width = _metricBuffer[0]._width + padding;
				charMap._height = _metricBuffer[0]._height + padding;
				charMap._leftMargin = _metricBuffer[0]._leftMargin - (padding >> 1);
				charMap._topMargin = _metricBuffer[0]._topMargin - (padding >> 1);
				charMap._horizontalAdvance = _metricBuffer[0]._horizontalAdvance + (padding >> 2);
				charMap._verticalAdvance = _metricBuffer[0]._verticalAdvance + (padding >> 2);
			}
			else {
				charMap._width = 0;
				charMap._height = 0;
				charMap._leftMargin = 0;
				charMap._topMargin = 0;
				charMap._horizontalAdvance = 0;
				charMap._verticalAdvance = 0;
			}
			// -1 marks the glyph as not yet packed; callers such as Load then call SortChar.
			charMap._texture = -1;
			_charMaps[character] = charMap;
		}
		return charMap;
	}

	public int AddTexture(PatchWorker.Atlas atlas, int texture) { return AddTexture(atlas._textures[texture], (int)atlas._widths[texture], (int)atlas._heights[texture]); }
	public int AddTexture(Texture2D texture) { return AddTexture(texture, texture.width, texture.height); }

	/// <summary>
	/// New slots in the arrays are null, so glyphs added there through AddChar report scale 1 and
	/// are never packed over.
	/// </summary>
	public int AddTexture(Texture2D texture, int width, int height) {
		int index = _charAtlas.AllocTexture(texture, false, width, height);

		if (index < _charSorts.Length)
			return index;

		System.Array.Resize(ref _charSorts, index + 1);
		System.Array.Resize(ref _charTypes, index + 1);
		return index;
	}

	public void InsertTexture(int index, Texture2D texture) { InsertTexture(index, texture, texture.width, texture.height); }
	/// <summary>
	/// Inserting at 1 among 3 textures makes the count 4, moves slots 1 and 2 up to 2 and 3, and
	/// renumbers every cached glyph on texture 1 or above.
	/// </summary>
	public void InsertTexture(int index, Texture2D texture, int width, int height) {
		int count = _charAtlas.InsertTexture(index, texture, false, width, height);
		System.Array.Resize(ref _charSorts, count);
		System.Array.Resize(ref _charTypes, count);
		for (--count; count > index; --count) {
			_charSorts[count] = _charSorts[count - 1];
			_charTypes[count] = _charTypes[count - 1];
		}
		_charSorts[index] = null;
		_charTypes[index] = null;

		foreach (CharMap charMap in _charMaps.Values)
			if (charMap._texture >= index) ++charMap._texture;
	}

	/// <summary>
	/// The slot stays in the arrays, cleared, so later textures keep their indices.
	/// </summary>
	public void RemoveTexture(int texture) {
		_charAtlas.FreeTexture(texture);
		if (_charSorts.Length > texture) {
			_charSorts[texture] = null;
			_charTypes[texture] = null;
		}

		// Iterates over a copy because removing from a Dictionary while enumerating it throws.
		foreach (CharMap charMap in new List<CharMap>(_charMaps.Values))
			if (charMap._texture == texture) _charMaps.Remove(charMap._character);
	}

	public void AddChar(char character, int texture, Rect map) {
		AddChar(character, texture, map, 0, 0, 0, 0);
	}

	/// <summary>
	/// Places a glyph by hand at a rectangle on a texture. An existing map is unlinked from
	/// whatever packing list it is in, and advances of zero or less default to the rectangle size,
	/// so a 12 by 16 rectangle with no advances advances 12 and 16.
	/// </summary>
	public void AddChar(char character, int texture, Rect map, int leftMargin, int topMargin, int horizontalAdvance, int verticalAdvance) {
		CharMap charObj;
		if (!_charMaps.TryGetValue(character, out charObj)) {
			charObj = CharMap.Pick();
			_charMaps[character] = charObj;
		}
		else
			for (int i = 0; i < _charSorts.Length; i++)
				if (_charSorts[i] != null)
					for (CharMap map2 = _charSorts[i]._next; map2 != _charSorts[i]; map2 = map2._next)
						if (map2 == charObj) {
							// The unlinked node keeps its own links, so the scan can still step on
							// through map2._next.
							map2._previous._next = map2._next;
							map2._next._previous = map2._previous;
						}

		int w = (int)map.width, h = (int)map.height;
		charObj._character = character;
		charObj._texture = texture;
		charObj._width = w;
		charObj._height = h;
		charObj._leftMargin = leftMargin;
		charObj._topMargin = topMargin;
		charObj._horizontalAdvance = horizontalAdvance > 0 ? horizontalAdvance : w;
		charObj._verticalAdvance = verticalAdvance > 0 ? verticalAdvance : h;
		charObj._offset.x = map.x;
		charObj._offset.y = map.y;
	}

	/// <summary>
	/// True if either color is not clear.
	/// </summary>
	public bool colored {
		get { return _fillColor != UnityEngine.Color.clear || _strokeColor != UnityEngine.Color.clear; }
	}

	/// <summary>
	/// First fit over pages in slot order. A null slot holding the atlas's null texture is a freed
	/// slot and is reused; any other null slot is a baked or external page and is skipped.
	/// </summary>
	public void SortChar(CharMap charMap) {
		int texture = 0;
		for (; texture < _charSorts.Length; texture++) {
			if (_charSorts[texture] != null) {
				if (SortChar(_charSorts[texture], charMap) != null) {
					charMap._texture = texture;
					charMap._typing = _charTypes[texture];
					_charTypes[texture] = charMap;
					_charTyping = true;
					return;
				}
			}
			else if (_charAtlas._textures[texture] == PatchWorker.Atlas._nullTexture) break;
		}

		// Nothing fits, so a page is added and its packing list is built at the slot the loop
		// stopped on: a freed slot or one past the end.
		PatchBehaviour._worker.AddAtlas(_charAtlas, _bitmapWidth, _bitmapHeight, colored ? 0 : PatchWorker.TextureFlags.MarkROnly);

		System.Array.Resize(ref _charSorts, Mathf.Max(_charSorts.Length, texture + 1));
		// The list head is a fresh sentinel of its own, not the shared CharMap pool.
		_charSorts[texture] = SortChar(CharMap.MakePool(), charMap);
		System.Array.Resize(ref _charTypes, Mathf.Max(_charTypes.Length, texture + 1));
		_charTypes[texture] = charMap;
		// The new glyph starts the page's queue.
		charMap._typing = null;
		charMap._texture = texture;
		_charTyping = true;
	}

	/// <summary>
	/// The Conditional attribute drops calls to this method unless DEVELOPMENT_BUILD is defined. It
	/// checks that each packed glyph lies after the one before it and that the last one fits inside
	/// the bitmap.
	/// </summary>
	[System.Diagnostics.Conditional("DEVELOPMENT_BUILD")]
	void ValidateSort(CharMap charSort, int texture) {
		CharMap current = charSort._next;
		if (current == charSort) {
			Debug.LogError("Empty character sort! " + texture);
			return;
		}

		float x = current._offset.x, y = current._offset.y;

		for (current = current._next; current != charSort; current = current._next) {
			if (x < current._offset.x || y < current._offset.y) {
				x = current._offset.x;
				y = current._offset.y;
			}
			else Debug.LogError("Invalid character sort found! " + texture + ']' + current + ",p=" + current._previous + ",n=" + current._next);
		}

		// The loop ends on the sentinel, so its previous node is the last packed glyph.
		current = current._previous;
		if (current._offset.x + current._width > _bitmapWidth || current._offset.y + current._height > _bitmapHeight)
			Debug.LogError("Exceeding bitmap size! " + current._character + '[' + texture + ']');
	}

	/// <summary>
	/// Returns charSort once charMap is linked in at its new offset, or null when the page is full.
	/// The fast path appends after the last glyph; only when that fails does it scan from the top
	/// left for a gap.
	/// </summary>
	CharMap SortChar(CharMap charSort, CharMap charMap) {
		CharMap preferred = charSort._previous;
		// Every row has the same height: the rounded height plus both paddings.
		int lineH = _intHeight + _outlinePadding + _boldPadding, offsetX, offsetY;

		if (preferred != charSort) {
			offsetY = (int)preferred._offset.y + lineH + BitmapPadding;
			// Another row fits below the last glyph: append on its row if there is room, otherwise
			// start that next row. With width 512, row height 16 and the last glyph at (500, 1)
			// with width 10, a glyph of width 8 needs x 511 but 511 > 504, so it goes to (1, 18).
			if (offsetY <= _bitmapHeight - lineH) {
				offsetX = (int)preferred._offset.x + preferred._width + BitmapPadding;
				if (offsetX <= _bitmapWidth - charMap._width) { charMap._offset.x = offsetX; charMap._offset.y = preferred._offset.y; }
				else { charMap._offset.x = BitmapPadding; charMap._offset.y = offsetY; }
				charMap._previous = charSort._previous;
				charMap._next = charSort;
				charSort._previous._next = charMap;
				charSort._previous = charMap;
				return charSort;
			}

			// No row fits below, so only the rest of the last row is left.
			offsetX = (int)preferred._offset.x + preferred._width + BitmapPadding;
			if (offsetX <= _bitmapWidth - charMap._width) {
				charMap._offset.x = offsetX;
				charMap._offset.y = preferred._offset.y;
				charMap._previous = charSort._previous;
				charMap._next = charSort;
				charSort._previous._next = charMap;
				charSort._previous = charMap;
				return charSort;
			}
		}

		offsetX = offsetY = BitmapPadding;
		for (CharMap current = charSort._next; current != charSort; current = current._next) {
			// Glyphs no longer counted are unlinked as the scan passes, freeing their space;
			// UnsortChar leaves their own links intact, so the walk still goes on.
			if (current._count <= 0) UnsortChar(current);
			else {
				int currentY = (int)current._offset.y;
				if (offsetY > currentY) continue; //skip lines before offsetY
				int currentX = (int)current._offset.x;

				// Free space lies before this glyph: it is on a later row, or the gap to its left
				// is wide enough.
				if (offsetY < currentY || offsetX + charMap._width <= currentX - BitmapPadding) {
					charMap._offset.x = offsetX;
					charMap._offset.y = offsetY;
					charMap._previous = current._previous;
					charMap._next = current;
					current._previous._next = charMap;
					current._previous = charMap;
					return charSort;
				}

				offsetX = currentX + current._width + BitmapPadding; //next minimum offsetX

				if (offsetX + charMap._width > _bitmapWidth) {
					if(_bitmapHeight <= 0) break;
					offsetX = BitmapPadding;
					offsetY += lineH + BitmapPadding;
					// The next row would pass the bottom edge, so this page has no room.
					if (offsetY + lineH > _bitmapHeight) return null;
				}
			}
			//remove outdated chars
		}

		// Past the last glyph, at a spot already checked to fit.
		charMap._offset.x = offsetX;
		charMap._offset.y = offsetY;
		charMap._previous = charSort._previous;
		charMap._next = charSort;
		charSort._previous._next = charMap;
		charSort._previous = charMap;
		return charSort;
	}

	/// <summary>
	/// Unlinks the glyph from its packing list and from its page's queue and marks it unpacked; it
	/// needs a valid _texture, since that indexes the queue array.
	/// </summary>
	public void UnsortChar(CharMap sortMap) {
		// The neighbour checks keep this from overwriting links that no longer point at this node.
		if (sortMap._previous._next == sortMap)
			sortMap._previous._next = sortMap._next;
		if (sortMap._next._previous == sortMap)
			sortMap._next._previous = sortMap._previous;

		if (sortMap == _charTypes[sortMap._texture]) {
			_charTypes[sortMap._texture] = sortMap._typing;
			sortMap._typing = null;
		} else if(_charTypes[sortMap._texture] != null) {
			// The queue is singly linked, so it is walked to find the node before the glyph.
			for (CharMap current = _charTypes[sortMap._texture]; current._typing != null; current = current._typing)
				if (sortMap == current._typing) {
					current._typing = sortMap._typing; break;
				}
		}

		sortMap._texture = -1;
	}

	public void FlushTypes() {
		// Each page with a queue is locked once, all its queued glyphs are drawn, then it is
		// unlocked.
		for (int tex = 0; tex < _charTypes.Length; tex++) {
			CharMap chr = _charTypes[tex];
			if (chr == null) continue;

			System.IntPtr pixels = _charAtlas.LockPixels(tex);
			Texture2D texture = _charAtlas._textures[tex];
			int charLoad = 0, texPitch = texture.width * 4, texRows = texture.height;
			// Colored fonts build a byte palette of clear, fill and stroke; the others pick a
			// preset palette by outline width.
			Color[] cols = colored ? Color.FromColors(UnityEngine.Color.clear, _fillColor, _strokeColor) : (_outline >= 1f ? _outlineColors : _normalColors);

			do {
				_charBuffer[charLoad] = (char)chr._character;
				chr.CopyMetric(ref _metricBuffer[charLoad]);
				_offsetBuffer[charLoad]._range = 1;
				_offsetBuffer[charLoad]._x = (int)chr._offset.x - BitmapPadding;
				_offsetBuffer[charLoad]._y = (int)chr._offset.y - BitmapPadding;
				// A full buffer of CharacterMax glyphs is drawn at once, then filling starts again
				// at index 0.
				if (++charLoad >= CharacterMax) {
					LoadGlyphs(_id, _charBuffer, charLoad);
					DrawGlyphs(_id, _metricBuffer, pixels, texPitch, texRows, _offsetBuffer, cols);
					charLoad = 0;
				}
				chr = chr._typing;
			}
			while (chr != null);

			// Draws the rest of a batch that did not fill up.
			if (charLoad > 0) {
				LoadGlyphs(_id, _charBuffer, charLoad);
				DrawGlyphs(_id, _metricBuffer, pixels, texPitch, texRows, _offsetBuffer, cols);
			}

			_charAtlas.UnlockPixels(false);
			// The queue is cleared but the glyphs stay in the packing list.
			_charTypes[tex] = null;
		}

		_charTyping = false;
	}

	/// <summary>
	/// Drops every map whose count is zero. An emptied texture is freed and its slot left empty,
	/// as RemoveTexture does, so the later textures keep their slots. Texture 0 is always kept.
	/// </summary>
	public void CollectChars() {
		int count = _charSorts.Length;
		// The empty test comes after pruning, so a page emptied in this pass is freed in the same
		// pass.
		for (int texture = count - 1; texture >= 0; texture--) {
			CharMap charSort = _charSorts[texture];
			if (charSort != null) {
				CharMap current = charSort._next;
				while (current != charSort) {
					if (current._count > 0) current = current._next;
					else {
						// Drop overwrites the node's links, so the next node is saved first.
						CharMap next = current._next;
						current._previous._next = next;
						next._previous = current._previous;
						// The dictionary key is the character code, so this removes exactly this
						// map.
						_charMaps.Remove(current._character);
						current.Drop();
						current = next;
					}
				}
			}

			if (texture > 0 && charSort != null && charSort._next == charSort) {
				_charSorts[texture] = null;
				_charTypes[texture] = null;
				PatchBehaviour._worker.RemoveAtlas(_charAtlas, texture);
			}
		}
	}

	#endregion
	#region Cache

	/// <summary>
	/// Serializable so baked maps can be stored; _count and the three links are runtime only.
	/// _previous and _next link the map into a packing list or into the pool, never both at once.
	/// </summary>
	[System.Serializable]
	public class CharMap {
		public int _character;
		public int _texture;
		public int _width;
		public int _height;
		public int _leftMargin;
		public int _topMargin;
		public int _horizontalAdvance;
		public int _verticalAdvance;
		public Vector2 _offset;

		/// <summary>
		/// Number of baked strings and other users counting this glyph; glyphs at zero or below are
		/// pruned by SortChar, CollectChars and Unload.
		/// </summary>
		[System.NonSerialized] public int _count;
		[System.NonSerialized] public CharMap _typing, _previous, _next;

		/// <summary>
		/// One sentinel shared by all fonts, holding maps that are free to reuse.
		/// </summary>
		static CharMap _pool = MakePool();

		public void CopyMetric(ref Metric metric) {
			metric._width = _width;
			metric._height = _height;
			metric._leftMargin = _leftMargin;
			metric._topMargin = _topMargin;
			metric._horizontalAdvance = _horizontalAdvance;
			metric._verticalAdvance = _verticalAdvance;
		}

		/// <summary>
		/// An empty circular list is a sentinel pointing at itself, both as the pool and as a
		/// page's packing list.
		/// </summary>
		public static CharMap MakePool() {
			CharMap pool = new CharMap();
			pool._previous = pool;
			pool._next = pool;
			return pool;
		}

		/// <summary>
		/// Reuses the first pooled map, or makes a new one when the pool is empty; the other fields
		/// keep their old values until the caller sets them.
		/// </summary>
		public static CharMap Pick() {
			if (_pool._next == _pool) return new CharMap();
			CharMap map = _pool._next;
			_pool._next = map._next;
			_pool._next._previous = _pool;
			map._previous = null;
			map._next = null;
			return map;
		}

		/// <summary>
		/// Appends to the pool's tail without detaching from any list, so callers unlink the map
		/// first or discard that list.
		/// </summary>
		public void Drop() {
			_previous = _pool._previous;
			_next = _pool;
			_pool._previous._next = this;
			_pool._previous = this;
		}

		/// <summary>
		/// Used by the packing check's error messages.
		/// </summary>
		public override string ToString() {
			return _character + "(" + _offset.x + "," + _offset.y  + "," + _width + "," + _height + ")";
		}
	}

	#endregion
	#region Utility

	/// <summary>
	/// Reads every pixel, draws into the array, writes it back and uploads it without rebuilding
	/// mipmaps.
	/// </summary>
	public void Draw(string text, Texture2D target, int x, int y, params Color[] colors) {
		Color32[] pixels = target.GetPixels32();
		Draw(text, pixels, target.width, target.height, x, y, colors);
		target.SetPixels32(pixels, 0);
		target.Apply(false, false);
	}

	public void Draw(string text, Color32[] pixels, int w, int h, int x, int y, params Color[] colors) {
		using (PatchGlyphs glyphs  = new PatchGlyphs(this, text)) {
			RectOffset bounds;
			// Pinned so the native side can write through a raw pointer; the handle is released
			// right after drawing.
			GCHandle bufferHandle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
			glyphs.Draw(glyphs.MeasureForDraw(out bounds), bufferHandle.AddrOfPinnedObject(), x, y, w, h, colors);
			bufferHandle.Free();
		}
	}

	/// <summary>
	/// Replaces texture 0 of the atlas with one just large enough for the measured text, then draws
	/// into it.
	/// </summary>
	public void Print(PatchWorker.Atlas atlas, string text, params UnityEngine.Color[] colors) {
		using (PatchGlyphs glyphs = new PatchGlyphs(this, text)) {
			RectOffset bounds;
			Metric[] metrics = glyphs.MeasureForDraw(out bounds);

			if (atlas._textures.Length > 0) PatchBehaviour._worker.RemoveAtlas(atlas, 0);
			// Adding 1 includes both edges, so bounds from 1 to 40 give 40 pixels.
			PatchBehaviour._worker.AddAtlas(atlas, bounds.right - bounds.left + 1, bounds.bottom - bounds.top + 1, 0);
			glyphs.Draw(metrics, atlas.LockPixels(0), 0, 0, (int)atlas._textures[0].width, (int)atlas._textures[0].height, PatchFont.Color.FromColors(colors));
			atlas.UnlockPixels();
		}
	}

	/// <summary>
	/// Needs at least one metric, as metrics[0] is read. Every glyph but the last adds its advance
	/// to the right edge, and the last adds its ink extent. With padding 4 and a first left margin
	/// of -1 the box starts at left 2 and right 4.
	/// </summary>
	public RectOffset MeasureBounds(Metric[] metrics) {
		RectOffset measure;
		int padding = _outlinePadding + _boldPadding;
		// The top starts half a padding above the baseline row and the bottom one padded line
		// height lower: with height 14 and padding 4, top is -2 and bottom 16.
		int baseMargin = -metrics[0]._leftMargin + 1, topMargin = -(padding >> 1);
		measure = new RectOffset(baseMargin, baseMargin + (padding >> 1), topMargin, topMargin + _intHeight + padding);

		for (int i = 0; i < metrics.Length; i++) {
			measure.right += i < metrics.Length - 1 ? metrics[i]._horizontalAdvance : metrics[i]._leftMargin + metrics[i]._width;

			// A glyph above the box moves the top up to it and the bottom down by the same amount,
			// then the bottom grows if the glyph needs more room.
			if (metrics[i]._topMargin < 0) {
				if (measure.top > metrics[i]._topMargin) { measure.bottom += measure.top - metrics[i]._topMargin; measure.top = metrics[i]._topMargin; }
				if (measure.bottom < measure.top - metrics[i]._topMargin + metrics[i]._height) measure.bottom = measure.top - metrics[i]._topMargin + metrics[i]._height;
			} else if (measure.bottom < metrics[i]._topMargin + metrics[i]._height)
				measure.bottom = metrics[i]._topMargin + metrics[i]._height;
		}
		
		return measure;
	}

	#endregion
}
