/*
 * Collects patches that share one atlas texture, shader and order mode into one mesh. Patches sit
 * in a circular doubly linked list headed by the sentinel _patches: Batch links them in, Clear
 * empties it, and Flush sizes the arrays, gives each patch its offset, copies only data that may
 * have changed and uploads it.
 */
using System;
using UnityEngine;

using Texture = UnityEngine.Texture2D;

public class PatchCache
{
	[Serializable]
	public class Params
	{
		public Shader _shader;

		public Mode _mode = Mode.Stack;

		public Color _color;
	}

	public enum Mode { Stack, Queue }

	private const int VertexMax = 16384;

	public PatchWorker.Atlas _atlas;

	public int _texture;

	public Material _material;

	public Mode _mode;

	public PatchBehaviour.Params _behaved;

	public int _order;

	public int _count;

	public int _vertexCount;

	public Patch _patches;

	public int _batch;

	public Mesh _mesh;

	public Vector3[] _vertices;

	public int[] _triangles;

	public Vector2[] _uv;

	public Color32[] _colors;

	public PatchCache _previous;

	public PatchCache _next;

	private static int _meshCount = 0;

	private static int _materialCount = 0;

	/// <summary>
	/// For every four vertices i..i+3 this table holds the triangles (i,i+1,i+2) and (i,i+2,i+3);
	/// 16384 vertices give 24576 indices.
	/// </summary>
	private static int[] _quads = new int[VertexMax / 4 * 6];

	public PatchCache()
	{}

	public PatchCache(PatchWorker.Atlas atlas, int texture, Shader shader)
	{
		this._atlas = atlas;
		this._texture = texture;
		this._material = PatchBehaviour._worker.InstantiateMaterial(shader, name: "patch_default" + _materialCount ++);
		this._patches = new Patch();
		this._mesh = PatchBehaviour._worker.InstantiateMesh(name: "patch_default" + _meshCount ++);
		this._vertices = new Vector3[0];
		this._triangles = new int[0];
		this._uv = new Vector2[0];
		this._colors = new Color32[0];
	}

	static PatchCache()
	{
		var i = 0;
		var j = 0;
		while (j < _quads.Length)
		{
			_quads[j++] = i;
			_quads[j++] = i + 1;
			_quads[j++] = i + 2;

			_quads[j++] = i;
			_quads[j++] = i + 2;
			_quads[j++] = i + 3;

			i += 4;
		}
	}

	public Texture texture
	{ get {
		return _atlas._textures[_texture];
	}}

	public void Unload()
	{
		UnityEngine.Object.DestroyImmediate(_material, true);
		_material = null;

		UnityEngine.Object.DestroyImmediate(_mesh, true);
		_mesh = null;

		// The atlas leaves the worker only if it is not persistent, is still registered, and is
		// unused by every registered cacher's caches.
		if (!_atlas._persistent
			&& PatchBehaviour._worker._atlases.IndexOf(_atlas) >= 0
			&& !PatchCacher.IsCached(_atlas))
			PatchBehaviour._worker.RemoveAtlas(_atlas);
	}

	public PatchCache Batch(Patch patch)
	{
		patch._batch = _batch;

		// Each patch is inserted right after the sentinel, so Next order runs newest first and
		// Previous order runs oldest first; Flush picks the direction from _mode.
		patch._link[(int) Patch.Offset.Next] = _patches._link[(int) Patch.Offset.Next];
		patch._link[(int) Patch.Offset.Previous] = _patches;
		_patches._link[(int) Patch.Offset.Next]._link[(int) Patch.Offset.Previous] = patch;
		_patches._link[(int) Patch.Offset.Next] = patch;

		_count++;
		// Each unit of _fill adds four vertices, so a _fill of 3 adds 12.
		_vertexCount += patch._fill << 2;

		return this;
	}

	public void Clear()
	{
		_batch++;

		_count = 0;
		_vertexCount = 0;
		_patches._link[(int) Patch.Offset.Next] = _patches;
		_patches._link[(int) Patch.Offset.Previous] = _patches;
	}

	public void Flush()
	{
		var same = !ResizeMesh();
		var differV = same;
		var differU = same;
		var differC = same;
		var start = 0;

		var forward = _mode == Mode.Stack ? (int) Patch.Offset.Next : (int) Patch.Offset.Previous;
		var patch = _patches._link[forward];
		while (patch != _patches)
		{
			// A patch may skip copying only if the arrays were not resized and it sits in the same
			// cache at the same offset as on the last Flush.
			var unchanged = same & patch._cache == this & patch._index == start;
			patch._cache = this;
			patch._index = start;

			// The & is not short-circuiting, so later patches still copy after a flag turns false;
			// a flag stays true only if every patch either skipped its copy or its copy returned
			// true.
			differV &= unchanged & patch._unchangedVertices & patch._clip._unchanged
			|| patch.CopyVertices(_vertices);
			differU &= unchanged & patch._unchangedUV & patch._clip._unchanged
			|| patch.CopyUV(_uv);
			differC &= unchanged & patch._unchangedColors
			|| patch.CopyColors(_colors);

			start += patch._fill;

			patch = patch._link[forward];
		}

		if (!same)
		{
			_mesh.Clear();
			_mesh.vertices = _vertices;
			_mesh.uv = _uv;
			_mesh.colors32 = _colors;
			_mesh.triangles = _triangles;
		}
		else
		{
			if (!differV)
			{
				_mesh.vertices = _vertices;
				_mesh.RecalculateBounds();
			}

			if (!differU)
				_mesh.uv = _uv;

			if (!differC)
				_mesh.colors32 = _colors;
		}

		_material.renderQueue = _material.shader.renderQueue + _behaved._queue + _order;
	}

	private bool ResizeMesh()
	{
		if (_vertices.Length == _vertexCount)
			return false; // no changes

		Array.Resize(ref _vertices, _vertexCount);

		var oldTriangleCount = _triangles.Length;
		// Six indices per four vertices, so 8 vertices give 12 indices. Only the grown tail is
		// copied from _quads, because the kept prefix already holds the same pattern.
		var newTriangleCount = _vertexCount / 2 * 3;

		if (oldTriangleCount != newTriangleCount)
		{
			Array.Resize(ref _triangles, newTriangleCount);
			if (oldTriangleCount < newTriangleCount)
				Array.Copy(_quads, oldTriangleCount, _triangles, oldTriangleCount, newTriangleCount - oldTriangleCount);
		}

		Array.Resize(ref _uv, _vertexCount);
		Array.Resize(ref _colors, _vertexCount);

		return true; // resized
	}
}
