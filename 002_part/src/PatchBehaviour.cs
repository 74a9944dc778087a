using UnityEngine;
using UnityEngine.Rendering;
using System; 
using System.Collections.Generic; 
using System.Diagnostics;

using Debug = UnityEngine.Debug; 

public class PatchBehaviour : MonoBehaviour
{
	public class Params
	{
		public Matrix4x4			_transform			= Matrix4x4.identity;
		public int					_layer				= 0;
		public int					_queue				= 0;

		public static Params		_null				= new Params();
	}

	public enum Type
	{
		Sprite, 
		Sprite3, 
		Sprite9, 
		Text, 
		Draw, 
		Control = 100
	}

	public struct Layout
	{
		public enum Arrange
		{
			NoLayout, 
			Horizontal, 
			Vertical
		}

		public Arrange			_arrange;
		public float			_left;
		public float			_top;
		public float			_right;
		public float			_bottom;
	}	

	[Serializable]
	public class Frame
	{
		[Flags]
		public enum State
		{
			Background				= 0, 
			Normal					= 1, 
			Highlighted				= (1 << 1), 
			Selected				= (1 << 2), 
			Disabled				= (1 << 3), 
			Hovered					= (1 << 4), 
			Focused					= (1 << 5), 
			SelectionLocked			= (1 << 6), 
			PartiallySelected		= (1 << 7), 
			PartiallyLocked			= (1 << 8), 
			Hidden					= (1 << 9), 
			Overlay					= (1 << 10) - 1
		}

		public Type							_type;
		public int							_id;
		public string						_name;
		public bool							_hidden;
		public Vector3						_position;
		public Vector3						_rotation;
		public Vector3						_scale				= Vector3.one;
		public Color32						_color				= PatchFont._white32;
		[NonSerialized]
		public Matrix4x4					_transform;
		[NonSerialized]
		public bool							_unchanged;

		public PatchTransition.Params		_transited			= PatchTransition.Params._null;
		public Patch.Params					_patched			= new Patch.Params();

		public int							_offset;
		public Piece						_piece;
		public string						_controller			= string.Empty;
		[NonSerialized]
		public Piece						_control			= null;
		public State						_states;


		public Frame(int id)                
        {
            _id = id;
        }
		
		public Frame Clone(int id)
		{
			Frame frame = (Frame) MemberwiseClone();
			frame._id = id;
			frame._patched = _patched.Clone();
			frame._control = null;

			return frame;
		}
		
		public void CopyTo(Frame frame)
		{    
			frame._name = _name;
			frame._hidden = _hidden;
			frame._position = _position;
			frame._rotation = _rotation;
			frame._scale = _scale;
			frame._color = _color;
			
			Array.Resize(ref frame._patched._colors, _patched._colors.Length);
			_patched._colors.CopyTo(frame._patched._colors, 0);

			frame._offset = _offset;
			_piece.CopyTo(frame._piece);
			frame._control = null;
			frame._controller = _controller;
			frame._states = _states;
		}
	}

	public class Piece
	{
		public Frame						_frame;
		public float						_width;
		public float						_height;
		public TextAnchor					_pivot;
		[NonSerialized]
		public bool							_unchanged;

		public virtual Piece Clone(Frame frame) 
		{
			return null;
		}

		public virtual void CopyTo(Piece piece) 
		{
		}

		public virtual void DropPatch()
		{
		}

		public static Func<Frame, Piece>	_thisAllocator		= (Frame f) => {f._piece._unchanged = false; return f._piece;};
	}

	public class Group
	{
		public List<Frame>					_frames;
		public PatchBehaviour				_patcher;
		public Frame						_frame;
		public Layout[]						_layouts			= new Layout[8];
		public int							_layout;
		public float						_layoutWidth;
		public float						_layoutHeight;

		public Group(PatchBehaviour patcher, Frame frame)
		{
			_frames = new List<Frame>();        
            _patcher = patcher;                
            _frame = frame;                
		}
		
		public Group(List<Frame> frames, PatchBehaviour patcher, Frame frame)
		{
			_frames = frames;
			_patcher = patcher;
			_frame = frame;
		}

		public int size
		{
			get {return _frames.Count;}
		}
	}

	protected List<MeshFilter>				_meshFilters		= new List<MeshFilter>();
	protected List<MeshRenderer>			_meshRenderers		= new List<MeshRenderer>();

	public Params							_behaved			= Params._null;

	public Patch.Clip						_clip				= new Patch.Clip();
	public List<Group>						_groups				= new List<Group>();

	public static PatchWorker				_worker;
	public PatchCacher						_cacher;
	[HideInInspector]
	public PatchCache.Params[]				_cached;
	public Patch[]							_sorters			= new Patch[0];
	[HideInInspector]
	public int								_order;
	
	[NonSerialized]
	public List<PatchBehaviour>				_patchers			= new List<PatchBehaviour>();
	[NonSerialized]
	public PatchBehaviour					_root;
	public static Matrix4x4					_nullTransform		= Matrix4x4.zero;
	[NonSerialized]
	public Matrix4x4						_localTransform		= Matrix4x4.identity;
	[NonSerialized]
	public bool								_localChanged;
	[NonSerialized]
	public PatchUI							_ui;

	public PatchTransition.Params			_transited			= PatchTransition.Params._null;
	[NonSerialized]
	public bool								_unchanged;
	[NonSerialized]
	public int[]							_fragment			= new int[0];
	public List<PatchFragment>[]			_fragments			= new List<PatchFragment>[0];
	[NonSerialized]
	public List<int>						_atlases			= new List<int>();
	[NonSerialized]
	public List<int>						_fonts				= new List<int>();

	
	public bool cacheRebuilding
	{
		get {return _cacher == null ? true : !_cacher._flushed[0];}
	}

	public bool cacheRebuildingReserved
	{
		get {return _cacher == null ? true : !_cacher._flushed[_cacher._flushLock];}
	}

	public void RebuildCache()
	{	
		if (_cacher != null) 
		{
			_cacher._flushed[_cacher._flushLock] = false;
		}
	}

	public void ReserveRebuildCache()
	{
		if (_cacher != null) 
		{
			_cacher._flushed[1] = false;
		}
	}
	
	public bool LockCache()
	{
		_cacher._flushLock = 1;
		return !_cacher._flushed[0];
	}
	
	public bool UnlockCache()
	{
		bool flushed = _cacher._flushed[0];
		
		if (_cacher._flushLock > 0)
		{
			_cacher._flushed[0] = _cacher._flushed[1];
			_cacher._flushLock = 0;
		}
		_cacher._flushed[1] = true;
		
		return !flushed;
	}
	
	public void ResizeSorters()
	{
		Array.Resize(ref _sorters, _cached.Length);

		for (int s = 0; s < _sorters.Length; s++)
		{
			if (_sorters[s] == null)
			{
				_sorters[s] = Patch.MakePool();
			}
		}
	}
	
	protected void SortPatcher(PatchBehaviour patcher)
	{	
		List<PatchBehaviour> patchers = _root != null ? _root._patchers : _patchers;
		
		int p = patchers.IndexOf(patcher);
		
		if (p >= 0)
		{
			patchers.RemoveAt(p);	
		}
		
		for (p = 0; p < patchers.Count; p++)
		{
			if (_order < patchers[p]._order)
			{
				patchers.Insert(p, patcher);
				return;
			}
		}
		patchers.Add(patcher);
	}

	public PatchBehaviour AwakeRoot()
	{
		Transform parent = transform.parent;
		
		if (parent != null)
		{
			_root = parent.GetComponent<PatchBehaviour>();
			
			if (_root != null)
			{
				if (_root._root != null) _root = _root._root;
				else
				{
					_root = _root.AwakeRoot();
				}
			}
			else 
			{
				_root = transform.root.GetComponent<PatchBehaviour>();

				if (_root == null) _root = this;
			}
		}
		else 
		{
			_root = transform.root.GetComponent<PatchBehaviour>();

			if (_root == null) _root = this;
		}

		if (_root != this) _behaved = Params._null;

		if (_root._behaved == Params._null)
		{
			_root._behaved = new Params();
		}

		if (_root._cacher == null)
		{
			_root._cacher = PatchCacher.Alloc();
		}
		_cacher = _root._cacher;
		
		return _root;
	}
	
	public void UpdateRoot()
	{
		if (_root == null) return;
		
		Transform	rootTransform = _root.transform;
		Transform	thisTransform = transform;
		
		_root._behaved._layer = _root.gameObject.layer;
		_root._behaved._transform = rootTransform.localToWorldMatrix;

		if (thisTransform != rootTransform)
		{
			Matrix4x4 transform = rootTransform.localToWorldMatrix.inverse * thisTransform.localToWorldMatrix; 
			transform.m03 = Patch.GridFloor(transform.m03);
			transform.m13 = Patch.GridFloor(transform.m13);

			if (_transited != PatchTransition.Params._null)
			{
				transform *= _transited._transform; 
			}
			
			_localChanged = _localTransform != transform;
			_localTransform = transform;
		}
		else if (_transited != PatchTransition.Params._null)
		{
			_localChanged = _localTransform != _transited._transform;
			_localTransform = _transited._transform;
		}
		else if (_localTransform != Matrix4x4.identity)
		{
			_localChanged = true;
			_localTransform = Matrix4x4.identity;
		}
		else _localChanged = false;

		_localChanged |= !_transited._unchangedColor;
	}
	
	public PatchUI parentUI
	{
		get {return (_ui != null) && (_ui._parentUI != null) ? _ui._parentUI : null;}
	}
	
	public Matrix4x4 transitedTransform
	{
		get {return transform.localToWorldMatrix * _transited._transform;}
	}
	
	public Vector3 transitedPosition
	{
		get {return transform.position + _transited.position;}
	}

	public Vector3 transitedLocalPosition
	{
		get {return transform.localPosition + _transited.position;}
	}

	public virtual void Reset()
	{
		for (int f = 0; f < _fragments.Length; f++)
		{
			List<PatchFragment> fragments = _fragments[f];
			
			for (int i = 0; i < fragments.Count; i++)
			{
				fragments[i]._unchanged = false;
			}
		}
		
		RebuildCache();
	}
	
	public virtual void Invalidate()
	{
		for (int f = 0; f < _fragments.Length; f++)
		{
			List<PatchFragment> fragments = _fragments[f];
			
			for (int i = 0; i < fragments.Count; i++)
			{
				fragments[i]._unchanged = false;
			}
		}
		_unchanged = false;
	}
	
	public void ResizeFragments(int count)
	{
		int old = _fragments.Length;
		
		Array.Resize(ref _fragment, count);
		Array.Resize(ref _fragments, count);

		for (; old < count; old++)
		{
			_fragments[old] = new List<PatchFragment>();
		}
	}
	
	public bool InsertFragment(PatchFragment fragment, int group)
	{
		List<PatchFragment> fragments = _fragments[group];
		
		int previous = fragments.IndexOf(fragment);
		
		if (previous >= 0)
		{
			fragments.RemoveAt(previous);
		}

		for (int i = 0; i < fragments.Count; i++)
		{
			if (fragments[i]._index > fragment._index)
			{
				fragments.Insert(i, fragment);
				return i != previous;
			}
		}
		fragments.Add(fragment);
		return true;
	}
	
	public void UpdateFragments(bool caching, int index, int group)
	{
		List<PatchFragment>		fragments = _fragments[group];
		Frame					frame = _groups[group]._frame;

		while ((_fragment[group] < fragments.Count) && (fragments[_fragment[group]]._index == index))
		{
			PatchFragment fragment = fragments[_fragment[group]];
			fragment.ApplyFrame(frame);
			fragment.UpdateFragment(caching);
			_fragment[group]++;
		}
	}

	public void UpdateFragments(bool caching, int group)
	{
		List<PatchFragment>		fragments = _fragments[group];
		Frame					frame = _groups[group]._frame;
		
		while (_fragment[group] < fragments.Count)
		{
			PatchFragment fragment = fragments[_fragment[group]];
			fragment.ApplyFrame(frame);
			fragment.UpdateFragment(caching);
			_fragment[group]++;
		}
	}

	public virtual void EnableSelf()
	{
	}

	public virtual void UpdateSelf()
	{
	}

	protected void ClearRenderer(int r)
	{
		do 
		{
			MeshRenderer renderer = _meshRenderers[r];
			
			_meshFilters.RemoveAt(r);
			_meshRenderers.RemoveAt(r);
			
			if (renderer) DestroyImmediate(renderer.gameObject);
		} while (_meshRenderers.Count > r);
	}

	protected void LateUpdate()
	{
		if (_root != this)
		{
			if (_meshRenderers.Count > 0) ClearRenderer(0);
			return;
		}

		int p;
		int size = _patchers.Count;
		bool reset = true;
		
		if (cacheRebuilding)
		{
			List<PatchBehaviour> blocks = new List<PatchBehaviour>();
			
			for (p = 0; p < size;)
			{
				PatchBehaviour patcher = _patchers[p];
				
				if (patcher == null)
				{
					size--;
					_patchers.RemoveAt(p);
				}
				else 
				{
					if (!patcher._unchanged && (patcher is PatchBlock))
					{
						blocks.Add(patcher);
					}
					p++;
				}
			}
			
			for (p = 0; p < blocks.Count; p++)
			{
				blocks[p].UpdateSelf();
			}
			
			size = _patchers.Count;
			
			for (p = 0; p < size; p++)
			{
				PatchBehaviour patcher = _patchers[p];
				
				for (int a = 0; a < patcher._atlases.Count; a++)
				{
					_worker.LoadAtlas(patcher._atlases[a]);
				}
			}
		}
		
		_behaved._queue = _order;
		
		int s = 0;
		
		while (reset)
		{
			reset = false;

			for (p = 0; p < size; p++)
			{
				PatchBehaviour patcher = _patchers[p];
				
				if (s < patcher._sorters.Length)
				{
					Patch sorter = patcher._sorters[s];
					PatchCache.Params cache = patcher._cached[s];
					
					Patch patch = sorter._link[1];
					
					while (patch != sorter)
					{
						Patch next = patch;
						patch = patch._link[1];

						_cacher.CachePatch(cache, _behaved, next);
					}
					
					reset = true;
					sorter._link[0] = sorter;
					sorter._link[1] = sorter;
				}
			}
			s++;
		}
		
		if (UnlockCache())
		{
			_cacher.FlushCache();
		}
		else if (size > 0)
		{
			for (PatchCache cache = _cacher._caches._next; cache != _cacher._caches; cache = cache._next)
			{
				cache.Flush();
				
				if (cache == _cacher._last) break;
			}

			for (int f = 0; f < _cacher._fonts.Count; f++)
			{
				_cacher._fonts[f].FlushTypes();
			}
		}
		
		_patchers.Clear ();
		
		if (_cacher._last == null)
		{
			if (_meshRenderers.Count > 0) ClearRenderer(0);
			return;
		}
		
		int r = 0;
		Vector3 center = transform.position;
		
		center.x = Patch.GridFloor(center.x) - center.x;
		center.y = Patch.GridFloor(center.y) - center.y;
		center.z = 0f;
		
		for (PatchCache cache = _cacher._caches._next; cache != _cacher._caches; cache = cache._next)
		{
			cache._material.mainTexture = cache._atlas._textures[cache._texture];
			
			MeshFilter			meshFilter;
			MeshRenderer		renderer;
			
			if (_meshRenderers.Count > r)
			{
				meshFilter = _meshFilters[r];
				renderer = _meshRenderers[r];
				
				renderer.transform.localPosition = center;
			}
			else
			{
				GameObject		gob = new GameObject("Patch Renderer" + '(' + name + ',' + r + ')', typeof(MeshFilter), typeof(MeshRenderer));
				Transform		trans = gob.transform;
				
				trans.parent = transform;
				trans.localPosition = center;
				trans.localRotation = Quaternion.identity;
				trans.localScale = Vector3.one;
				
				meshFilter = gob.GetComponent<MeshFilter>();
				_meshFilters.Add(meshFilter);

				renderer = gob.GetComponent<MeshRenderer>();
				renderer.castShadows = false;
				renderer.receiveShadows = false;

				_meshRenderers.Add(renderer);
			}
			meshFilter.mesh = cache._mesh;
			
			renderer.material = cache._material;
			renderer.gameObject.layer = cache._behaved._layer;
			r++;
			
			if (cache == _cacher._last) break;
		}
		
		if (_meshRenderers.Count > r) ClearRenderer(r);
	}
	
	[Conditional("UNITY_EDITOR")]
	[Conditional("DEVELOPMENT_BUILD")]
	[Conditional("PATCH_LOG")]
	public static void LOG(string format, params object[] args)
	{
		#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJNI.PushLocalFrame(0);
		AndroidJavaClass log = new AndroidJavaClass("android.util.Log");
		log.CallStatic<int>("i", "Patch", string.Format(format, args));
		AndroidJNI.PopLocalFrame(IntPtr.Zero);
		#else
		Debug.Log(string.Format(format, args));
		#endif
	}

	[Conditional("PATCH_LOG")]
	[Conditional("DEVELOPMENT_BUILD")]
	[Conditional("UNITY_EDITOR")]
	public static void ASSERT(bool expression, string format, params object[] args)
	{
		if (!expression) Debug.LogError(string.Format(format, args));
	}

	public static void MultiplyColor32(ref Color32 color, Color32 c)
	{
		color.r = (byte)(color.r * c.r / 255);
		color.g = (byte)(color.g * c.g / 255);
		color.b = (byte)(color.b * c.b / 255);
		color.a = (byte)(color.a * c.a / 255);
	}
	
	public static void BitBlt(Color32[] pixels0, int x0, int y0, int w0, int h0, int p0, int r0,
							  Color32[] pixels1, int x1, int y1, int p1, int r1)
	{
		for (int y = 0; y < h0; y++)
		{
			#if UNITY_EDITOR
			System.Array.Copy(pixels1, (r1 - y1 - y - 1) * p1 + x1, pixels0, (r0 - y0 - y - 1) * p0 + x0, w0);
			#elif UNITY_5_0_0
			System.Array.Copy(pixels1, (r1 - y1 - y - 1) * p1 + x1, pixels0, (r0 - y0 - y - 1) * p0 + x0, w0);
			#else
			Array.ConstrainedCopy(pixels1, (r1 - y1 - y - 1) * p1 + x1, pixels0, (r0 - y0 - y - 1) * p0 + x0, w0);
			#endif
		}
	}
}

public class PATCH : PatchBehaviour 
{
}
