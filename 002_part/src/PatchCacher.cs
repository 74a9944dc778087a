/*
 * Arranges patches into a ring of PatchCache batches headed by the sentinel _caches, with _cache
 * as the batch being filled. CachePatch adds each patch to that batch when texture, shader, mode,
 * colour and behaviour allow; otherwise it finds or creates a matching cache, moves it beside the
 * cursor and flushes the one it leaves. FlushCache flushes the last batch, optionally unloads
 * caches past the cursor and resets the cursor, and a static registry of cachers backs IsCached.
 */
using System.Collections.Generic;
using UnityEngine;

using Atlas = PatchWorker.Atlas;
using Font = PatchFont;

public class PatchCacher
{
	public bool _clear;

	public int _count;

	public PatchCache _caches;

	private PatchCache _cache;

	public List<Font> _fonts = new List<Font>();

	public int _flushLock;

	public bool[] _flushed = {false, true};

	public PatchCache _last;

	public PatchCacher()
	{}

	private static List<PatchCacher> _allCachers = new List<PatchCacher>();

	public static PatchCacher Alloc()
	{
		var cacher = new PatchCacher();
		cacher._caches = new PatchCache();
		cacher._caches._previous = cacher._caches;
		cacher._caches._next = cacher._caches;
		cacher._cache = cacher._caches;

		_allCachers.Add(cacher);

		return cacher;
	}

	public void Free()
	{
		Clear();

		// Unregistering before unloading keeps IsCached from counting this cacher's own caches
		// when Unload decides whether to remove an atlas.
		_allCachers.Remove(this);

		var cache = _caches._next;
		while (cache != _caches)
		{
			cache.Unload();
			cache = cache._next;
		}

		_caches._previous = _caches;
		_caches._next = _caches;

		foreach (var font in PatchBehaviour._worker._fonts)
		{
			if (font._charAtlas != null)
				for (var i = 0; i < font._charAtlas._textures.Length; ++ i)
					if (font._charAtlas._textures[i] == null)
						font.RemoveTexture(i);
		}
	}

	public void Clear()
	{
		_cache = _caches;
		_count = 0;

		_flushed[0] = false;
		_flushed[1] = false;

		_flushLock = 0;

		_last = null;
	}

	public static bool IsCached(Atlas atlas)
	{
		for (var index = 0; index < _allCachers.Count; ++ index)
		{
			var cacher = _allCachers[index];

			var cache = cacher._caches._next;
			while (cache != cacher._caches)
			{
				if (cache._atlas == atlas)
					return true;

				// A different atlas still counts as cached when it shares any texture object with
				// this cache's atlas.
				foreach (var texture in atlas._textures)
				{
					var subIndex = System.Array.IndexOf(cache._atlas._textures, texture);
					if (subIndex >= 0)
						return true;
				}

				cache = cache._next;
			}
		}

		return false;
	}

	public void CachePatch(PatchCache.Params cached, PatchBehaviour.Params behaved, Patch patch)
	{
		var reusable = _cache._atlas != null
			&& _cache._atlas._textures[_cache._texture] == patch._atlas._textures[patch._texture]
			&& _cache._material != null && _cache._material.shader == cached._shader
			&& _cache._mode == cached._mode;

		if (reusable && _cache._material.color != cached._color)
		{
			// The material colour is shared by the whole batch, so a cache that already holds
			// patches cannot take a new colour, while an empty one is simply recoloured.
			if (_cache._count > 0)
				reusable = false;
			else
				_cache._material.color = cached._color;
		}

		if (!reusable
			|| _cache._behaved != behaved) {
			// Only caches after the cursor are searched, so caches already filled since the cursor
			// was reset are not reused.
			var cache = _cache._next;
			while (cache != _caches)
			{
				if ((object) cache._atlas == patch._atlas
					&& cache._texture == patch._texture
					&& cache._material.shader == cached._shader
					&& cache._mode == cached._mode
					&& cache._behaved == behaved)
					break;

				cache = cache._next;
			}

			if (cache == _caches)
			{
				cache = new PatchCache(patch._atlas, patch._texture, cached._shader);
				cache._mode = cached._mode;
				cache._behaved = behaved;
			}
			else
			{
				cache._previous._next = cache._next;
				cache._next._previous = cache._previous;
			}

			cache._material.color = cached._color;
			// Stack caches take negated orders, so the third new batch gets -2 and later Stack
			// batches land lower in the render queue.
			cache._order = _count++;
			if (cache._mode == PatchCache.Mode.Stack)
				cache._order = -cache._order;
			cache.Clear();

			// An empty cursor other than the sentinel stays after the new cache, where a later
			// _clear flush can unload it.
			if (_cache._count > 0 || _cache == _caches) // insert after _cache & flush
			{
				cache._previous = _cache;
				cache._next = _cache._next;
				_cache._next._previous = cache;
				_cache._next = cache;

				if (_cache._count > 0)
				{
					_cache.Flush();
					_last = _cache;
				}
				else
				{
					_last = null;
				}
			}
			else // insert before _cache
			{
				cache._previous = _cache._previous;
				cache._next = _cache;
				_cache._previous._next = cache;
				_cache._previous = cache;
			}

			_cache = cache;
		}

		_cache.Batch(patch);

		_flushed[(int) PatchCache.Mode.Stack] = false;
	}

	public void FlushCache()
	{
		if (_cache._count > 0)
		{
			_cache.Flush();
			_last = _cache;
		}
		else if (_count <= 0)
		{
			_last = null;
		}

		for (var i = 0; i < _fonts.Count; ++ i)
			_fonts[i].FlushTypes();
		_fonts.Clear();

		if (_clear)
		{
			// Cutting the ring after the cursor first detaches every unused cache, and the walk
			// still follows their old _next links.
			var cache = _cache._next;
			_cache._next = _caches;
			_caches._previous = _cache;

			while (cache != _caches)
			{
				cache.Unload();
				cache = cache._next;
			}

			_clear = false;
		}

		_cache = _caches;
		_count = 0;
	}
}
