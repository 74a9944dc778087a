/*
 * Keeps one shared instance that holds texture atlases, fonts and localized strings, and loads and
 * releases atlas textures on demand. The first call to Instantiate (or to singleton) runs
 * Initialize. It takes PatchResources from a scene object, then from Resources, and otherwise
 * builds a one-atlas dummy set. It copies those lists with language overrides applied and creates
 * the 1x1 null texture that marks free slots. LoadAtlas fills an atlas's slot 0 from Resources,
 * from a WWW download or from an asset bundle file, and the follow-up work goes as coroutines onto
 * PatchController.singleton._coroutines. The RemoveAtlas overloads unload or destroy each texture
 * according to its destroyable flag and then free the slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UObject = UnityEngine.Object;

// ワーカー
public class PatchWorker
{
	// デフォルトアトラス
	public const string DefaultName = "patch_default";

	// アトラス
	public const string AtlasName = "patch_atlas";

	// フォント
	public const string FontName = "patch_font";

	// ドロー
	public const string DrawName = "patch_draw";

	// パッチコントローラ
	public const string ControllerName = "Patch Controller";

	// パッチリソース
	public const string ResourcesName = "Patch Resources";

	// パッチレンダラー
	public const string RendererName = "Patch Renderer";

	// シェーダータイプ
	public const string TransparentType = "Transparent";
	/// <summary>
	/// Shader type keys; each one pairs with the shader name at the same position in the list
	/// below.
	/// </summary>
	public const string PremultipliedType = "Premultiplied";
	public const string OpaqueType = "Opaque";
	public const string TextType = "Text";

	// シェーダー名
	public const string TransparentShader = "Patch Transparent";
	public const string PremultipliedShader = "Patch Premultiplied";
	public const string OpaqueShader = "Patch Opaque";
	public const string TextShader = "Patch Text";

	// テクスチャ品質
	public static int TextureQuality;

	// ダウンロードディレクトリ
	public const string DownloadsDirectory = "Patch/Downloads";

	// アトラスダウンローダー
	public static Func<string, WWW> AtlasDownloader;

	// アトラスパスファインダ
	public static Func<string, string> AtlasPathfinder;

	// アトラスリカバラ
	public static Action<string> AtlasRecoverer;

	// アトラス拡張子
	public const string TextureExtension = ".png";
	public const string MaterialExtension = ".mat";
	public const string MeshExtension = ".mesh";

	// フォント拡張子
	public const string FontExtension = ".ttf";

	// アトラスリスト
	public List<Atlas> _atlases;

	// アトラスバンドル
	public Dictionary<string, AssetBundle> _atlasBundles = new Dictionary<string, AssetBundle>();

	// フォントリスト
	public List<PatchFont> _fonts;

	// 文字列リスト
	public List<string> _strings;

	// 文字列キー
	public Dictionary<string, int> _stringKeys;

	/// <summary>
	/// Bit flags for InstantiateTexture, combined with |, for example AlphaOnly | PointFilter gives
	/// an Alpha8 texture with point filtering.
	/// </summary>
	[Flags]
	public enum TextureFlags
	{
		None = 0,
		AlphaOnly = 1,
		PointFilter = 2,
		ClampMode = 4,
		ClearPixels = 8,
		ClearPixelsReadable = 16,
		MarkROnly = 32
	}


	///////////////////////////////////////////////////////////////////////////////
	//
	// アトラス

	[Serializable]
	public class Atlas
	{
		/// <summary>
		/// _textures, _destroyables, _widths and _heights are parallel arrays indexed by slot, and
		/// a slot holding _nullTexture counts as free. _destroyables marks textures created in
		/// code, which are destroyed, as opposed to loaded assets, which are unloaded. Slot 0 is
		/// the one that LoadAtlas fills.
		/// </summary>
		public string _name;
		public bool _download;
		public bool _dynamic;
		[NonSerialized]
		public bool _persistent;
		public Vector2 _size;
		public int _quality;
		public int _padding;
		public int _format;

		// 特別なフィールドたち
		// 特別なフィールドは、エディタからは初期化されない
		[NonSerialized]
		public Texture2D[] _textures;
		[NonSerialized]
		public bool[] _destroyables;
		[NonSerialized]
		public float[] _widths;
		[NonSerialized]
		public float[] _heights;

		public Rect[] _maps;

		// ロック
		int _lock = -1;

		// ヌルテクスチャ
		public static Texture2D _nullTexture;

		// ピクセル
		Color32[] _pixels;
		/// <summary>
		/// _pixels caches the pixels of the slot in _lock, or nothing when _lock is -1, and _handle
		/// pins that array while LockPixels is in effect.
		/// </summary>
		GCHandle _handle;

		// 品質
		public int quality
		{
		    get
			{
			    // A negative per-atlas value turns downscaling off; any other value defers to the
			    // global TextureQuality. For example, _quality -1 gives -1, so no downscale, while
			    // _quality 0 with TextureQuality 1 gives 1, so the size is halved.
			    return _quality < 0 ? _quality : TextureQuality;
			}
		}

		// アトラスにテクスチャがない
		public bool noTexture
		{
		    get
		    {
		        // True when there is no slot at all or slot 0 is still the null placeholder, which
		        // is how LoadAtlas decides it must load.
		        return _textures.Length <= 0 || _textures[0] == _nullTexture;
		    }
		}

		// ワーカー初期化用
		public Atlas()
		{
			_textures = new Texture2D[0];
			_widths = new float[0];
			_heights = new float[0];
			_maps = new Rect[0];
		}

		// ビルド用
		public Atlas(string name)
		{
			_name = name;
			_textures = new Texture2D[0];
			_widths = new float[0];
			_heights = new float[0];
			_maps = new Rect[0];
		}

		// ワーカー初期化用
		// テクスチャをキャッシュし、サイズと位置を指定する
		public Atlas(string name, Texture2D texture, bool destroyable)
		{
			_name = name;
			_size = new Vector2(texture.width, texture.height);
			_textures = new Texture2D[] { texture };
			_destroyables = new [] { destroyable };
			_widths = new [] { _size.x };
			_heights = new [] { _size.y };
			_maps = new Rect[0];
		}

		// ワーカー初期化用
		// テクスチャをキャッシュし、サイズを指定する
		public Atlas(string name, Texture2D texture, bool destroyable, int mapCount)
		{
			_name = name;
			_size = new Vector2(texture.width, texture.height);
			_textures = new Texture2D[] { texture };
			_destroyables = new [] { destroyable };
			_widths = new [] { _size.x };
			_heights = new [] { _size.y };
			_maps = new Rect[mapCount];
		}

		// ワーカー初期化用
		public Atlas(string name, Vector2 size, Rect[] maps)
		{
			_name = name;
			_size = size;
			_textures = new Texture2D[0];
			_widths = new float[0];
			_heights = new float[0];
			_maps = maps;
		}


		///////////////////////////////////////////////////////////////////////////////
		//
		// テクスチャ

		public int AllocTexture(Texture2D texture, bool destroyable)
		{
		    return AllocTexture(texture, destroyable, texture.width, texture.height);
		}

		public int AllocTexture(Texture2D texture, bool destroyable, int width, int height)
		{
			// テクスチャ存在チェック
			var i = Array.IndexOf(_textures, texture);
			// A texture that is already present keeps its slot, so adding the same texture twice
			// never takes a second slot.
			if (i >= 0)
			{
				return i;
			}

			// 完全一致のスロットを探す
			for (i = 0; i < _textures.Length; ++i)
			{
				// Freed slots keep their old width and height, so an exact-size match is reused
				// first. For example, with slots [A, free 64x64, free 32x32], a 32x32 texture goes
				// to slot 2 and a 16x16 one goes to slot 1.
				if (_textures[i] == _nullTexture && _widths[i] == width && _heights[i] == height)
				{
					break;
				}
			}

			// 完全一致のスロットがない
			if (i == _textures.Length)
			{
				// 空きスロットを探す
				for (i = 0; i < _textures.Length; ++i)
				{
					if (_textures[i] == _nullTexture)
					{
						break;
					}
				}
			}

			// 空きスロットがない場合は追加する
			if (i == _textures.Length)
			{
				// With no free slot, all four parallel arrays grow together so they keep one
				// length.
				Array.Resize(ref _textures, i + 1);
				Array.Resize(ref _destroyables, i + 1);
				Array.Resize(ref _widths, i + 1);
				Array.Resize(ref _heights, i + 1);
			}

			_textures[i] = texture;
			_destroyables[i] = destroyable;
			_widths[i] = width;
			_heights[i] = height;

			return i;
		}

		public void FreeTexture(int i)
		{
			// テクスチャ解除中はピクセル解放
			if (_lock == i)
			{
				// If this slot's pixels are cached or pinned, they are released first so a later
				// GetPixels does not hand back the old buffer.
				FreePixels();
			}

			// Only the texture and flag are cleared; width and height stay so AllocTexture can
			// match the size later.
			_textures[i] = _nullTexture;
			_destroyables[i] = false;
		}

		public void FreeTextures()
		{
			// テクスチャ解除中はピクセル解放
			if (_lock >= 0)
			{
				FreePixels();
			}

			for (var i = 0; i < _textures.Length; ++i)
			{
				_textures[i] = _nullTexture;
				_destroyables[i] = false;
			}
		}

		public int InsertTexture(int i, Texture2D texture, bool destroyable, int width, int height)
		{
		    // Grows every array by one and shifts slots i and above up one place. For example,
		    // inserting at 1 into 3 slots moves old slots 1 and 2 to 2 and 3. The return value is
		    // the new length, not the slot index.
		    var last = _textures.Length + 1;
		    Array.Resize(ref _textures, last);
		    Array.Resize(ref _destroyables, last);
		    Array.Resize(ref _widths, last);
		    Array.Resize(ref _heights, last);

		    for (--last; last > i; --last)
		    {
		        _textures[last] = _textures[last - 1];
		        _destroyables[last] = _destroyables[last - 1];
		        _widths[last] = _widths[last - 1];
                _heights[last] = _heights[last - 1];
		    }

            _textures[i] = texture;
            _destroyables[i] = destroyable;
            _widths[i] = width;
            _heights[i] = height;

		    return _textures.Length;
		}


		///////////////////////////////////////////////////////////////////////////////
		//
		// ピクセル

		public Color32[] GetPixels(int i)
		{
		    // Only one slot's pixels are cached at a time. Asking for another slot releases the
		    // current cache and pin, while asking for the same slot returns the same array, so
		    // edits build up until SetPixels.
		    if (_lock != i)
		    {
				if (_lock >= 0)
				{
					FreePixels();
				}

				_lock = i;
				_pixels = _textures[i].GetPixels32();
		    }

			return _pixels;
		}

		public void SetPixels(bool makeNoLongerReadable)
		{
			if (_lock < 0)
			{
				return;
			}

			// Writes the cached array back to the locked slot and uploads it without mipmaps. When
			// makeNoLongerReadable is true, Unity drops the CPU copy, so that texture can no
			// longer be read with GetPixels32.
			_textures[_lock].SetPixels32(_pixels);
			_textures[_lock].Apply(false, makeNoLongerReadable);
		}

		public IntPtr LockPixels(int i)
		{
			// The array is pinned only once; later calls return the address already pinned until
			// FreePixels releases it, so native code can write into the buffer.
			if (!_handle.IsAllocated)
			{
				_handle = GCHandle.Alloc(GetPixels(i), GCHandleType.Pinned);
			}

			return _handle.AddrOfPinnedObject();
		}

		public void UnlockPixels()
		{
			UnlockPixels(true);
		}

		public void UnlockPixels(bool makeNoLongerReadable)
		{
			// Write-back has to come before FreePixels, because FreePixels drops the cached array
			// and resets _lock, after which SetPixels does nothing.
			SetPixels(makeNoLongerReadable);
			FreePixels();
		}

		public void FreePixels()
		{
			if (_handle.IsAllocated)
			{
				_handle.Free();
			}
			_pixels = null;
			_lock = -1;
		}

		public override string ToString()
		{
			var s = "Atlas: " + _name + ',' + _textures.Length + '\n';

			for (var i = 0; i < _textures.Length; ++i)
			{
				s += i + "]=";

				if (_textures[i] != null)
				{
					s += _textures[i].name + ",w=" + _widths[i] + ",h=" + _heights[i] + '\n';
				}
				else
				{
					s += "(null)";
				}
			}

			return s;
		}
	}

	///////////////////////////////////////////////////////////////////////////////

	public string StringForKey(string key)
	{
		int i;
		// An unknown key gives an empty string instead of throwing.
		return _stringKeys.TryGetValue(key, out i) ? _strings[i] : string.Empty;
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	public void InstantiateAsset(UObject asset)
	{
	}

	public Texture2D InstantiateTexture(int w, int h, TextureFlags flags, string name)
	{
		// Alpha-only textures use Alpha8 and all others ARGB32; the fourth constructor argument
		// (mipmap) is false, so these textures have no mip levels.
		var alphaOnly = (flags & TextureFlags.AlphaOnly) == TextureFlags.AlphaOnly;
		name += TextureExtension;
		// The last argument is linear, so textures are created with linear set to
		// false.
		var texture = new Texture2D(w, h, alphaOnly ? TextureFormat.Alpha8 : TextureFormat.ARGB32, false, false);
		if ((flags & TextureFlags.PointFilter) == TextureFlags.PointFilter)
		{
			texture.filterMode = FilterMode.Point;
		}

		// Either clear flag fills every pixel with PatchFont._clear32. ClearPixels then makes the
		// texture unreadable, while ClearPixelsReadable keeps it readable so it can still be
		// written later.
		if ((flags & (TextureFlags.ClearPixels | TextureFlags.ClearPixelsReadable)) != 0)
		{
			var pixels = texture.GetPixels32();
			for (var i = 0; i < pixels.Length; ++i)
			{
				pixels[i] = PatchFont._clear32;
			}

			texture.SetPixels32(pixels);
			texture.Apply(false, (flags & TextureFlags.ClearPixelsReadable) == 0);
		}

		if ((flags & TextureFlags.ClampMode) == TextureFlags.ClampMode)
		{
			texture.wrapMode = TextureWrapMode.Clamp;
		}

		texture.name = name;
		return texture;
	}

	public Material InstantiateMaterial(Shader shader, string name)
	{
		var material = new Material(shader);
		material.name = name + MaterialExtension;
		return material;
	}

	public Mesh InstantiateMesh(string name)
	{
		var mesh = new Mesh();
		mesh.name = name + MeshExtension;
		return mesh;
	}

	/// <summary>
	/// Indexed by quality: quality q divides each side by PowerOfTwos[q], which is 2^q, matching
	/// the size of mip level q that GetPixels32(q) reads.
	/// </summary>
	public static int[] PowerOfTwos = { 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536 };

	/// <summary>
	/// Private so the only way to get an instance is Instantiate, which stores it in
	/// PatchBehaviour._worker.
	/// </summary>
	private PatchWorker()
	{
	}

	public static bool available
	{
		get
		{
			// Reports whether the worker already exists without creating it, unlike singleton.
			return PatchBehaviour._worker != null;
		}
	}

	public static PatchWorker singleton
	{
		get
		{
    	    return Instantiate();
		}
	}

	public static PatchWorker Instantiate()
	{
		// Created lazily; Initialize runs once, right after the instance is stored.
		if (PatchBehaviour._worker == null)
		{
			PatchBehaviour._worker = new PatchWorker();
			PatchBehaviour._worker.Initialize();
		}

		return PatchBehaviour._worker;
	}

	// 初期化
	private void Initialize()
	{
		// Touch tolerances scale with screen density. For example, 320 dpi gives a bound tolerance
		// of 32 and a drag tolerance of 16; when Unity reports dpi as 0, both become 0.
		PatchUI.BoundTolerance = (int)(Screen.dpi / 10.0f);
		PatchUI.DragTolerance = (int)(Screen.dpi / 20.0f);

		// リソースを探す
		PatchResources resources = null;
		// A scene object takes precedence, and only if none is found is a prefab of the same name
		// loaded from Resources.
		var resourcesObject = GameObject.Find(ResourcesName);
		
		if(resourcesObject == null)
		    resourcesObject = (GameObject)Resources.Load(ResourcesName);
		
		if (resourcesObject != null)
		{
			resources = resourcesObject.GetComponent<PatchResources>();
		}

		// 見つからなかった場合は、ダミーリソースを使用する
		if (resources == null)
		{
			// Fallback set: one default atlas with fixed map rectangles, the null font, one empty
			// string and no string keys.
			resources = new PatchResources();

			// アトラス
			resources._atlases = new List<Atlas> { new Atlas(DefaultName) };
			resources._atlases[0]._maps = new[]
			{
				new Rect(00,  0, 32, 32), // Wallpaper
				new Rect(32,  0, 32, 32), // Icon
				new Rect( 0, 32, 22, 22), // Initial Indicator
				new Rect(22, 33, 11, 22), // Cursor Stop
				new Rect( 0, 54,  4,  2)  // Tar
			};

			// フォント
			resources._fonts = new List<PatchFont> { PatchFont._null };

			// 文字列
			resources._strings = new List<string> { string.Empty };
			resources._stringKeys = new List<string>();
		}

		ChangeLocale(resources);

		// Every font starts unloaded; LoadFont loads each one when it is first asked for.
		for (var i = 0; i < _fonts.Count; ++i)
		{
			_fonts[i].Unload();
		}

		// 文字列キーからインデックスへ
		_stringKeys = new Dictionary<string, int>();
		for (var i = 0; i < resources._stringKeys.Count; ++i)
		{
		    // Key position i maps to string index i; empty keys are skipped, and a repeated
		    // non-empty key makes Dictionary.Add throw.
		    if (resources._stringKeys[i].Length > 0)
		        _stringKeys.Add(resources._stringKeys[i], i);
		}

		// ヌルテクスチャを確保
		Atlas._nullTexture = InstantiateTexture(1, 1, TextureFlags.ClearPixels, "patch_null");
	}

	// アプリケーションが選択した言語を処理する
	// マルチ言語リソースはロケール開始時に1回だけ解決する
	private void ChangeLocale(PatchResources resources)
	{
		// Each locale entry packs a list index in its high 16 bits and a language in its low 16
		// bits. For example, (3 << 16) | language replaces entry 3 when language equals the
		// current language.
		var currentLanguage = ULocale.currentLanguage;

		// アトラス
		_atlases = new List<Atlas>(resources._atlases);
		for (var i = 0; i < resources._localizedAtlases.Count; ++i)
		{
			var locale = resources._atlasLocales[i];
			if ((locale & 0xffff) == (int)currentLanguage)
			{
				_atlases[locale >> 16] = resources._localizedAtlases[i];
			}
		}

		// フォント
		_fonts = new List<PatchFont>(resources._fonts);

		// 文字列
		_strings = new List<string>(resources._strings);
		for (var i = 0; i < resources._localizedStrings.Count; ++i)
		{
			var locale = resources._stringLocales[i];
			if ((locale & 0xffff) == (int)currentLanguage)
			{
				_strings[locale >> 16] = resources._localizedStrings[i];
			}
		}
	}

	public int FindAtlas(string name)
	{
	    var i = 0;
		// Linear search by name that returns the index of the first match, or -1 when there is
		// none.
		foreach (var atlas in _atlases)
		{
		    if (atlas._name == name)
				return i;
			++i;
		}

		return -1;
	}

	public Atlas LoadAtlas(int atlas)
	{
		var pAtlas = _atlases[atlas];
		// An atlas whose slot 0 already holds a real texture is returned unchanged.
		if (!pAtlas.noTexture)
			return pAtlas;

		if (pAtlas._textures.Length <= 0)
		{
			Array.Resize(ref pAtlas._textures, 1);
			Array.Resize(ref pAtlas._destroyables, 1);
			Array.Resize(ref pAtlas._widths, 1);
			Array.Resize(ref pAtlas._heights, 1);
		}

		var texture = Atlas._nullTexture;
		var destroyable = false;
		float w = 0.0f;
		float h = 0.0f;
		int quality;

		if (!pAtlas._download)
		{
			// A language-specific folder is tried first, then the plain name.
			texture = (Texture2D)Resources.Load(ULocale.currentLanguage + "/" + _atlases[atlas]._name, typeof(Texture2D));
			if (texture == null)
			{
				texture = (Texture2D)Resources.Load(_atlases[atlas]._name, typeof(Texture2D));
			}

			// w and h keep the source size even after downscaling, so the stored width and height
			// stay in the source's pixel space. For example, 1024x512 at quality 1 gives a 512x256
			// texture but records 1024x512.
			w = texture.width;
			h = texture.height;
			quality = pAtlas.quality;

			// ダウングレード品質が指定されている場合
			if (quality >= 0)
			{
				var origin = texture;
				var n = PowerOfTwos[quality];
				var width = w / n;
				var height = h / n;

				texture = InstantiateTexture((int)width, (int)height, origin.format == TextureFormat.Alpha8 ? TextureFlags.AlphaOnly : 0, origin.name + '(' + quality + ')');
				texture.SetPixels32(origin.GetPixels32(quality));
				texture.Apply(false, !pAtlas._dynamic);
				destroyable = true;

				Resources.UnloadAsset(origin);
			}
		}
		else if (AtlasDownloader != null)
		{
			// The caller gets a 1x1 readable placeholder right away. DownloadAtlas later resizes
			// it in place or swaps it out, and being destroyable lets it be destroyed at that
			// point.
			PatchController.singleton._coroutines.Add(DownloadAtlas(atlas, AtlasDownloader(DownloadsDirectory + "/" + pAtlas._name + TextureExtension)));
			texture = InstantiateTexture(1, 1, TextureFlags.ClearPixelsReadable, pAtlas._name);
			destroyable = true;
		}
		else if (AtlasPathfinder != null)
		{
			var path = AtlasPathfinder(DownloadsDirectory + "/" + pAtlas._name + TextureExtension);

			AssetBundle bundle;
			// Bundles are cached by path so one file is opened only once while it stays in the
			// dictionary.
			if (!_atlasBundles.TryGetValue(path, out bundle))
			{
				bundle = AssetBundle.CreateFromFile(path);
                if (bundle != null)
                {
                    _atlasBundles[path] = bundle;
                }
			}

			var loaded = false;
			if (bundle != null)
			{
				texture = bundle.mainAsset as Texture2D;
				if (texture == null)
				{
					// A bundle whose main asset is not a texture is unloaded together with
					// everything loaded from it.
					PatchController.singleton._coroutines.Add(UnbundleAtlas(path, true));
				}
				else
				{
					w = texture.width;
					h = texture.height;
					quality = pAtlas.quality;

					// ダウングレード品質が指定されている場合
					if (quality >= 0)
					{
						var origin = texture;
						var n = PowerOfTwos[quality];
						var width = w / n;
						var height = h / n;

						texture = InstantiateTexture((int)width, (int)height, origin.format == TextureFormat.Alpha8 ? TextureFlags.AlphaOnly : 0, origin.name + '(' + quality + ')');
						texture.SetPixels32(origin.GetPixels32(quality));
						texture.Apply(false, !pAtlas._dynamic);
						destroyable = true;

						// Once pixels are copied into a new texture, the bundle and its source
						// texture can go; without downscaling, the bundle is unloaded with false
						// so the texture taken from it stays alive.
						PatchController.singleton._coroutines.Add(UnbundleAtlas(path, true));
					}
					else
					{
						PatchController.singleton._coroutines.Add(UnbundleAtlas(path, false));
					}

					loaded = true;
				}
			}

			if (!loaded)
			{
				// On failure slot 0 stays the null texture, and the recoverer, if one is set, is
				// called one frame later with the path.
				texture = Atlas._nullTexture;

				if (AtlasRecoverer != null)
				{
					PatchController.singleton._coroutines.Add(RecoverAtlas(path));
				}
			}
		}

		// An atlas with no declared size takes the loaded size, with at least 1 on each side; a
		// declared size fills in when nothing loaded. For example, a failed bundle with size
		// 512x512 records 512x512.
		if (pAtlas._size == Vector2.zero)
		{
			if (w <= 0.0f) w = 1.0f;
			if (h <= 0.0f) h = 1.0f;
			pAtlas._size.Set(w, h);
		}
		else
		{
			if (w <= 0.0f) w = pAtlas._size.x;
			if (h <= 0.0f) h = pAtlas._size.y;
		}

		pAtlas._textures[0] = texture;
		pAtlas._destroyables[0] = destroyable;
		pAtlas._widths[0] = w;
		pAtlas._heights[0] = h;

		return pAtlas;
	}

	IEnumerator DownloadAtlas(int atlas, WWW www)
	{
		yield return www;

		// On error the placeholder stays in slot 0 and the atlas keeps its current texture.
		if (www.error != null)
		{
			Debug.LogError("PatchWorker.DownloadAtlas,www.error=" + www.error);
			yield break;
		}

		var patlas = _atlases[atlas];
		var bundle = www.assetBundle;
		www.Dispose();

		var texture = (Texture2D)bundle.mainAsset;
		var width = texture.width;
		var height = texture.height;
		var quality = patlas.quality;

		if (quality >= 0)
		{
			var origin = texture;
			var n = PowerOfTwos[quality];
			var newWidth = width / n;
			var newHeight = height / n;

			// Downscaled pixels go into the existing placeholder, resized, so every reference
			// already handed out keeps working.
			texture = patlas._textures[0];
			texture.Resize((int)newWidth, (int)newHeight, origin.format, false);
			texture.SetPixels32(origin.GetPixels32(quality));
			texture.Apply(false, !patlas._dynamic);

			texture.name = origin.name + '(' + quality + ')';

			bundle.Unload(true);
		}
		else
		{
			var replace = patlas._textures[0];
			patlas._textures[0] = texture;

			// Font character atlases that share the placeholder are pointed at the new texture
			// before the placeholder is released.
			foreach (var font in _fonts)
			{
				if (font._charAtlas == null)
					continue;

				var textures = font._charAtlas._textures;
				for (var i = 0; i < textures.Length; ++i)
				{
					if (textures[i] == replace)
					{
						textures[i] = texture;
					}
				}
			}

			if (!patlas._destroyables[0])
			{
				Resources.UnloadAsset(replace);
			}
			else
			{
				UObject.DestroyImmediate(replace, true);
			}

			// The new texture belongs to the bundle, which is unloaded with false so the texture
			// stays alive, so it is marked as one to unload, not destroy.
			patlas._destroyables[0] = false;

			bundle.Unload(false);
		}

		patlas._widths[0] = width;
		patlas._heights[0] = height;
	}

	IEnumerator UnbundleAtlas(string path, bool unloadAllLoadedObjects)
	{
	    // Waits one frame before unloading, so the bundle is still loaded for the rest of the
	    // frame LoadAtlas ran in.
	    yield return null;

		AssetBundle bundle;
		if (_atlasBundles.TryGetValue(path, out bundle))
		{
			_atlasBundles.Remove(path);
			bundle.Unload(unloadAllLoadedObjects);
			UObject.DestroyImmediate(bundle, true);
		}
	}

	static IEnumerator RecoverAtlas(string path)
	{
		// AtlasRecoverer is read when this runs, one frame after it was queued.
		yield return null;

		AtlasRecoverer(path);
	}

	// アトラスにテクスチャを追加する
	// テクスチャインデックスを返す
	public int AddAtlas(Atlas atlas, int w, int h, TextureFlags flags)
	{
		// Records the requested size as the atlas size, while the texture itself is rounded up to
		// powers of two. For example, 300x200 creates a 512x256 clamped texture, and the slot
		// stores 512x256.
		if ((int)atlas._size.x != w || (int)atlas._size.y != h)
		{
			atlas._size.Set(w, h);
		}

		flags |= TextureFlags.ClampMode;
		var texture = InstantiateTexture(Mathf.NextPowerOfTwo(w), Mathf.NextPowerOfTwo(h), flags, atlas._name + '_' + atlas._textures.Length);
		return atlas.AllocTexture(texture, true);
	}

	public void AddAtlas(Atlas atlas, int i, Texture2D texture)
	{
		var size = atlas._textures.Length;
		// Slots added to reach index i are filled with the null texture and the atlas size; for
		// example, length 1 and i 3 fill slots 1 to 3, then slot 3 takes the texture.
		if (size <= i)
		{
			Array.Resize(ref atlas._textures, i + 1);
			Array.Resize(ref atlas._destroyables, i + 1);
			Array.Resize(ref atlas._widths, i + 1);
			Array.Resize(ref atlas._heights, i + 1);
			do
			{
				atlas._textures[size] = Atlas._nullTexture;
				atlas._widths[size] = atlas._size.x;
				atlas._heights[size] = atlas._size.y;
			}
			while (++size < i);
		}

		atlas._textures[i] = texture;
		atlas._widths[i] = texture.width;
		atlas._heights[i] = texture.height;
	}

	public int AddAtlas(string category, Texture2D texture, bool destroyable, ref int i)
	{
		var iAtlas = FindAtlas(category);
	    Atlas atlas;

		if (iAtlas < 0)
		{
			// A new category becomes a new atlas whose only map covers the whole texture, and its
			// texture slot is 0.
			atlas = new Atlas(category, texture, destroyable, 1);
			atlas._maps[0].Set(0.0f, 0.0f, texture.width, texture.height);

			iAtlas = _atlases.Count;
			_atlases.Add(atlas);
			i = 0;
		}
		else
		{
			atlas = _atlases[iAtlas];
			// Returns the atlas index, while the texture slot comes back through i.
			i = atlas.AllocTexture(texture, destroyable);
		}

		return iAtlas;
	}

	// アトラスを永続化する
	public void PersistAtlas(int atlas)
	{
	    _atlases[atlas]._persistent = true;
	}

	public void RemoveAtlas(int atlas, int i)
	{
		RemoveAtlas(_atlases[atlas], i);
	}

	public void RemoveAtlas(Atlas atlas, int i)
	{
		var texture = atlas._textures[i];

		if (texture != Atlas._nullTexture)
		{
		    // Non-destroyable textures are assets and are unloaded; destroyable ones were created
		    // in code and are destroyed, with asset destruction allowed.
		    if (!atlas._destroyables[i])
			{
				Resources.UnloadAsset(texture);
			}
			else
			{
				UObject.DestroyImmediate(texture, true);
			}
		}

		atlas.FreeTexture(i);
	}

	public void RemoveAtlas(Atlas atlas)
	{
		for (var i = 0; i < atlas._textures.Length; ++i)
		{
			var texture = atlas._textures[i];

			if (texture != Atlas._nullTexture)
			{
                if (!atlas._destroyables[i])
				{
					Resources.UnloadAsset(texture);
				}
				else
				{
					UObject.DestroyImmediate(texture, true);
				}
			}
		}

		// The atlas stays in the list with all slots free, so a later LoadAtlas sees noTexture and
		// loads it again.
		atlas.FreeTextures();
	}

	public void RemoveAtlas(int i)
	{
		RemoveAtlas(_atlases[i]);
		// Removing from the list shifts every later atlas index down by one.
		_atlases.RemoveAt(i);
	}

	public void RemoveAtlas(string category)
	{
		var i = FindAtlas(category);

		if (i >= 0)
		{
			RemoveAtlas(i);
		}
	}

	public void RemoveAtlases()
	{
		// Releases textures but keeps every atlas in the list.
		foreach (var atlas in _atlases)
			RemoveAtlas(atlas);
	}

	// フォント

	public PatchFont LoadFont(int font)
	{
		var pFont = _fonts[font];

		// A font counts as loaded when its _id is at least 0, or, for a slave font, once it has a
		// master.
		if (pFont._id >= 0 || (pFont._family == PatchFont.Family.Slave && pFont._master != null))
		{
			return pFont;
		}

		if (pFont._family != PatchFont.Family.Slave)
		{
			pFont.Load();
		}
		else
		{
			// A slave font unloads itself and loads its master font instead, found among this
			// worker's fonts.
			pFont.Unload();

			pFont._master = pFont.FindMaster(_fonts);
			pFont._master.Load();
		}

		return pFont;
	}

	public int FindFont(float height, float outline, bool bold, string faceName)
	{
	    var i = 0;
		foreach (var font in _fonts)
		{
		    // All four values must match exactly, floats included; the first match wins, and -1
		    // means none matched.
		    if (font._height == height
		        && font._outline == outline
		        && font._bold == bold
		        && font._faceName == faceName)
		    {
		        return i;
		    }

            ++i;
		}

		return -1;
	}
}
