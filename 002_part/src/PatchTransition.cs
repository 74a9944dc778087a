/*
 * Drives keyframed UI transitions: each named transition owns a list of Timeline key tracks that
 * move, rotate, scale, tint, switch sprite frames, apply a 2x2 matrix or run another transition,
 * while an Animation clip animates the _ratio field from 0 to 1. Begin looks up or creates a
 * transition, optionally writes a two-key timeline, and BeginAnimation plays the clip.
 * UpdateTransition finds each timeline's key segment for _ratio, blends the values per target and
 * writes them into a Params object shared with the PatchBehaviour, PatchBlock, group or frame it
 * targets. Targets are keyed by a 64-bit id packing instance id, group and frame, and _transited
 * holds one such dictionary per transition index, which Add, Remove and ClearTransited keep
 * aligned with _ids. Awake rebuilds _transitions from the serialized _timelines before any lookup
 * by index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Transition は、内容の自動移動の機能を実現するコンポーネントです。
/// </summary>
/// <remarks>
/// PatchTransition に Animation を適用することで、移動の実現を可能にしています。
/// </remarks>
[ExecuteInEditMode]
[AddComponentMenu("Patch/Transition")]
[RequireComponent(typeof(PatchUI))]
public class PatchTransition : MonoBehaviour
{


	/// <summary>
	/// トランジションのタイプ（種類）。
	/// </summary>
	public enum Type
	{
		/// <summary>
		/// Move は、位置を変更します。
		/// </summary>
		Move,


		/// <summary>
		/// Rotate は、回転を変更します。
		/// </summary>
		Rotate,


		/// <summary>
		/// Scale は、スケールを変更します。
		/// </summary>
		Scale,


		/// <summary>
		/// Color は、色を変更します。
		/// </summary>
		Color,


		/// <summary>
		/// Sprite は、表示フレームを指定します。
		/// </summary>
		Sprite,


		/// <summary>
		/// Matrix2x2 は、マトリックスを変更します。
		/// </summary>
		Matrix2x2,


		/// <summary>
		/// Transition は、他のトランジションを動作、停止します。
		/// </summary>
		Transition,


		/// <summary>
		/// Custom は、カスタム処理に使用します。
		/// </summary>
		Custom
	}


	/// <summary>
	/// Number of members in Type, counted at run time through System.Enum; with the eight members
	/// declared above it is 8.
	/// </summary>
	public static int TypeMax = System.Enum.GetValues( typeof(Type) ).Length;


	/// <summary>
	/// Timeline は、トランジションの時間設定です。
	/// </summary>
	[System.Serializable]
	public class Timeline
	{


		/// <summary>
		/// Index of the transition (position in _ids and key in _transitions) this timeline belongs
		/// to; Awake groups timelines by it and Remove renumbers it when earlier transitions are
		/// deleted.
		/// </summary>
		public int _index;


		/// <summary>
		/// Object は、対象のオブジェクト。
		/// </summary>
		public UnityEngine.Object _object;


		/// <summary>
		/// Type は、タイプの種類。
		/// </summary>
		public Type _type;


		/// <summary>
		/// Group は、Behaviour に与えられたグループ。
		/// </summary>
		public int _group = -1;


		/// <summary>
		/// Frame は、グループに与えられたフレーム。
		/// </summary>
		public int _frame = -1;


		/// <summary>
		/// Time は、時間設定。
		/// </summary>
		public float[] _times;


		/// <summary>
		/// Value は、値設定。
		/// </summary>
		public Vector4[] _values;


		/// <summary>
		/// Segment は、TimeとValue の位置。
		/// </summary>
		[System.NonSerialized]
		public int[] _segment = new int[2];


		/// <summary>
		/// セグメントの時間スロット。この情報は、読み込み用のスロットです（書き込みは行えません）。
		/// </summary>
		/// <value>最初と最後のタイム セグメントには値が含まれます。</value>
		public SegmentTime segmentTime
		{
			// Created on first access and then reused; it reads through _segment, so it sees the
			// keys chosen by the latest UpdateTransition.
			get { return _segmentTime ?? (_segmentTime = new SegmentTime( this )); }
		}
		private SegmentTime _segmentTime;


		/// <summary>
		/// セグメントのバリュースロット。この情報は、読み込み用のスロットです（書き込みは行えません）。
		/// </summary>
		/// <value>最初と最後のバリューセグメントには値が含まれます。</value>
		public SegmentValue segmentValue
		{
			get { return _segmentValue ?? (_segmentValue = new SegmentValue( this )); }
		}
		private SegmentValue _segmentValue;


		/// <summary>
		/// Indexer view over _times: index 0 gives the time of the key that starts the current
		/// segment, index 1 the time of the key that ends it, as selected by _segment.
		/// </summary>
		public class SegmentTime
		{


			private Timeline _timeline;


			public SegmentTime( Timeline timeline )
			{
				_timeline = timeline;
			}


			/// <summary>
			/// Only 0 and 1 are valid indexes because _segment has two slots; the setter writes
			/// into the timeline's own _times array.
			/// </summary>
			public float this[int index]
			{
				get { return _timeline._times[_timeline._segment[index]]; }
				set { _timeline._times[_timeline._segment[index]] = value; }
			}


		}


		/// <summary>
		/// Same view as SegmentTime, over _values: 0 is the value the segment starts from and 1 the
		/// value it blends toward.
		/// </summary>
		public class SegmentValue
		{


			private Timeline _timeline;


			public SegmentValue( Timeline timeline )
			{
				_timeline = timeline;
			}


			public Vector4 this[int index]
			{
				get { return _timeline._values[_timeline._segment[index]]; }
				set { _timeline._values[_timeline._segment[index]] = value; }
			}


		}


		/// <summary>
		/// Reverse は、反転情報。
		/// </summary>
		public bool _reverse;


		/// <summary>
		/// Rebuild は、キャッシュの再構築条件。
		/// </summary>
		public CacheRebuild _rebuild;


		/// <summary>
		/// トランジションのオブジェクト生成。
		/// </summary>
		/// <param name="index">入力インデックス先。</param>
		public Timeline( int index )
		{
			_index = index;
		}


		/// <summary>
		/// 対象を設定。
		/// </summary>
		public void SetTarget( PatchUI ui, object[] targets )
		{
			// targets[0] must be a PatchBehaviour.Group and targets[1] a boxed int frame index;
			// anything else in targets[0] leaves the timeline untouched.
			PatchBehaviour.Group group = targets[0] as PatchBehaviour.Group;
			if (group == null)
			{
				return;
			}


			// The group's index is looked up first in the UI's own patcher when it is a
			// PatchBlock, then in each table view block and each text view block, stopping at the
			// first block whose _groups contains it.
			PatchBlock block = ui._patcher as PatchBlock;
			if (block != null)
			{
				_group = block._groups.IndexOf( group );
			}


			if (_group < 0 && ui._tableView != null)
			{
				foreach (PatchBlock item in ui._tableView._blocks)
				{
					_group = item._groups.IndexOf( group );
					if (_group >= 0)
					{
						break;
					}
				}
			}


			if (_group < 0 && ui._textView != null)
			{
				foreach (PatchBlock item in ui._textView._blocks)
				{
					_group = item._groups.IndexOf( group );
					if (_group >= 0)
					{
						break;
					}
				}
			}


			// Group not found in any block: the object and frame are left as they were.
			if (_group < 0)
			{
				return;
			}


			// The target object is the GameObject of the group's own patcher, while _group holds
			// the index found above; the cast throws if targets[1] is not a boxed int.
			_object = group._patcher.gameObject;
			_frame = (int)targets[1];
		}


		/// <summary>
		/// 対象の識別情報。
		/// </summary>
		public ulong Target( UnityEngine.Object defaultObj )
		{
			// Falls back to defaultObj when no object is set; the group and frame still come from
			// this timeline.
			return Target( ( _object ? _object : defaultObj ).GetInstanceID(), _group, _frame );
		}


		/// <summary>
		/// 対象の識別情報。
		/// </summary>
		public static ulong Target( int id, int group, int frame )
		{
			// Packs the instance id into the upper 32 bits, the low 16 bits of group into bits 16
			// to 31 and the low 16 bits of frame into bits 0 to 15. Example: id 5, group 2, frame
			// 3 gives 0x0000000500020003; group -1 and frame -1 each become 0xFFFF, so the
			// whole-object key for id 5 is 0x00000005FFFFFFFF, the key TransitTransform and
			// TransitPosition look up.
			return (ulong)id << 32 | (ulong)( group << 16 ) & 0xFFFF0000 | (ulong)frame & 0xFFFF;
		}


		/// <summary>
		/// FirstTime は、時間の第一情報。
		/// </summary>
		public float firstTime
		{
			// These four accessors assume the arrays hold at least one key; timelines made by
			// AddTimeline start with two.
			get { return _times[0]; }
		}


		/// <summary>
		/// lastTime は、時間の最終情報。
		/// </summary>
		public float lastTime
		{
			get { return _times[_times.Length - 1]; }
		}


		/// <summary>
		/// FirstValue は、値の第一情報。
		/// </summary>
		public Vector4 firstValue
		{
			get { return _values[0]; }
		}


		/// <summary>
		/// lastValue は、値の最終情報。
		/// </summary>
		public Vector4 lastValue
		{
			get { return _values[_values.Length - 1]; }
		}


		/// <summary>
		/// Size は、Time & Value の長さ。
		/// </summary>
		public int size
		{
			// Counts _values only; _times is expected to have the same length, as AddValue and
			// AddTimeline keep it.
			get { return _values != null ? _values.Length : 0; }
		}


		/// <summary>
		/// 値の w 成分が一致する最初の時間を取得。
		/// </summary>
		public float firstTimeWithValueW( float w )
		{
			// Linear scan in key order; returns -1 when no key's w component matches.
			for (int i = 0; i < _times.Length; ++i)
			{
				if (_values[i].w == w)
				{
					return _times[i];
				}
			}


			return -1;
		}


		/// <summary>
		/// AddValue は、TimeValue の追加。
		/// </summary>
		public void AddValue( float time, Vector4 value )
		{
			// Grows both arrays by one so _times and _values stay the same length; the new key
			// goes at the end unsorted, so keys must be added in increasing time for the segment
			// search in UpdateTransition to bracket the ratio.
			int length = _values != null ? _values.Length : 0;
			System.Array.Resize( ref _times, length + 1 );
			System.Array.Resize( ref _values, length + 1 );
			_times[length] = time;
			_values[length] = value;
		}


		/// <summary>
		/// Time をスケール変更。
		/// </summary>
		public void ScaleTime( float time )
		{
			if (_times != null)
			{
				for (int i = 0; i < _times.Length; i++)
				{
					// Divides every key time, which normalises the keys when time is the total
					// duration: keys {0, 1, 2} with time 2 become {0, 0.5, 1}.
					_times[i] /= time;
				}
			}
		}


		/// <summary>
		/// Clone は、指定の対象でタイムラインを複製。
		/// </summary>
		public Timeline CloneWithTarget( UnityEngine.Object obj, int group, int frame )
		{
			// MemberwiseClone copies array references, so the arrays are cloned below to keep key
			// edits on the copy away from the original, and the copy gets its own two-slot
			// _segment.
			Timeline target = (Timeline)this.MemberwiseClone();
			target._object = obj;
			target._group = group;
			target._frame = frame;
			target._times = (float[])_times.Clone();
			target._values = (Vector4[])_values.Clone();
			target._segment = new int[2];
			return target;
		}


	}


	/// <summary>
	/// Params は、コンテンツ内にある設定対象パラメータ。
	/// </summary>
	public class Params : Patch.Params
	{


		/// <summary>
		/// Sprite は、表示フレームの情報。
		/// </summary>
		public Vector3 _sprite;


		/// <summary>
		/// UnchangedSprite は、表示フレームが変更されていないかどうかの情報。
		/// </summary>
		public bool _unchangedSprite;


		/// <summary>
		/// Block は、フレーム変更時に必要となる PatchBlock の情報。
		/// </summary>
		public PatchBlock _block;


		/// <summary>
		/// Position は、位置。
		/// </summary>
		public Vector3 position
		{
			// Reads the translation column of _transform, so a Move timeline shows up here as the
			// interpolated offset.
			get { return new Vector3( _transform.m03, _transform.m13, _transform.m23 ); }
		}


		/// <summary>
		/// _null は、初期状態の Params。
		/// </summary>
		public static Params _null = new Params();


		/// <summary>
		/// 初期化。
		/// </summary>
		public Params()
		{
			// Neutral state: identity transform, white color and zero sprite, with each unchanged
			// flag set so a fresh entry reports no change.
			_transform = Matrix4x4.identity;
			_unchangedTransform = true;
			_colors[0] = PatchFont._white32;
			_unchangedColor = true;
			_sprite = Vector3.zero;
			_unchangedSprite = true;
		}


	}


	/// <summary>
	/// Link to the required PatchUI, set in OnEnable and cleared in OnDisable; PatchUI._transition
	/// points back here while enabled.
	/// </summary>
	[System.NonSerialized]
	public PatchUI _ui;


	/// <summary>
	/// Transited は、コンテンツ内にある設定対象の辞書をトランジション毎に保持。
	/// </summary>
	public Dictionary<ulong, Params>[] _transited;


	/// <summary>
	/// Timelines は、すべてのトランジション設定。
	/// </summary>
	/// <value>トランジションのすべて。編集ツールでのみ使用して下さい。</value>
	[HideInInspector]
	public List<Timeline> _timelines = new List<Timeline>();


	/// <summary>
	/// id は、トランジションの識別 id。
	/// </summary>
	[HideInInspector]
	public List<string> _ids = new List<string>();


	/// <summary>
	/// Transition は、現在設定されているトランジションの番号。
	/// </summary>
	[HideInInspector]
	public int _transition = -1;


	/// <summary>
	/// Transitions は、ひもづいているトランジション番号とリストの辞書情報。
	/// </summary>
	public Dictionary<int, List<Timeline>> _transitions = new Dictionary<int, List<Timeline>>();


	/// <summary>
	/// Ratio は、今現在のトランジションの比率。
	/// </summary>
	/// <value>0->1</value>
	[HideInInspector]
	public float _ratio;


	/// <summary>
	/// lastRatio は、前回のトランジションの比率。
	/// </summary>
	/// <value>0->1</value>
	[System.NonSerialized]
	public float _lastRatio = 0;


	/// <summary>
	/// TimeScale は、次のトランジションへのタイムスケール。
	/// </summary>
	[HideInInspector]
	public float _timeScale = 0;


	/// <summary>
	/// LastTime は、前のトランジションへのタイム。
	/// </summary>
	[System.NonSerialized]
	public float _lastTime = 0;


	/// <summary>
	/// TimeCount は、トランジション切り替えの回数。
	/// </summary>
	[System.NonSerialized]
	public int _timeCount = 0;


	/// <summary>
	/// CacheRebuild は、キャッシュの再構築条件。
	/// </summary>
	[System.Flags]
	public enum CacheRebuild
	{
		/// <summary>
		/// Never adds no flag; OnlyOnClipping is bit 1 and Always is 3, which contains that bit, so
		/// UpdateTransition tests Always by equality and OnlyOnClipping with a mask.
		/// </summary>
		Never = 0,
		Always = 3,
		OnlyOnClipping = 1
	}


	/// <summary>
	/// Changed は、トランジションに変化があったかどうか。
	/// </summary>
	[System.NonSerialized]
	public bool _changed = false;


	/// <summary>
	/// Rebuilds the per-transition lookup from the flat serialized _timelines list, grouping by
	/// each timeline's _index; Unity does not serialize the Dictionary, so lookups by transition
	/// index depend on this running first.
	/// </summary>
	public void Awake()
	{
		_transitions.Clear();
		foreach (Timeline timeline in _timelines)
		{
			// _segment is not serialized; Resize creates a two-slot array when it is null and
			// otherwise keeps it at two slots.
			System.Array.Resize( ref timeline._segment, 2 );
			List<Timeline> list;
			if (!_transitions.TryGetValue( timeline._index, out list ))
			{
				list = new List<Timeline>();
				list.Add( timeline );
				_transitions[timeline._index] = list;
			}
			else
			{
				list.Add( timeline );
			}
		}
	}


	private void OnEnable()
	{
		// Links to the PatchUI only when no link exists yet and registers this component on it.
		if (_ui == null)
		{
			_ui = GetComponent<PatchUI>();
			if (_ui != null)
			{
				_ui._transition = this;
			}
		}


		// Gives each id one empty dictionary so the next UpdateTransition creates fresh Params for
		// every target.
		ClearTransited();
		// A _lastRatio of -1 differs from any ratio between 0 and 1, so Begun and changed report a
		// change on the next check.
		_lastRatio = -1;


		// A non-positive period would keep the counting loop in UpdateTransition from finishing,
		// so it falls back to one second.
		if (_timeScale <= 0)
		{
			_timeScale = 1;
		}
		_lastTime = Time.time;
		_timeCount = 0;
	}


	private void OnDisable()
	{
		if (_ui != null)
		{
			_ui._transition = null;
			_ui = null;
		}


		// Disabling detaches from PatchUI and resets the targets of every timeline to
		// Params._null.
		ClearAll();
	}


	/// <summary>
	/// トランジションのクリア。
	/// </summary>
	public void ClearAll()
	{
		// Clears the targets of all timelines across all transitions, then empties and resizes
		// every dictionary.
		Clear( _timelines );
		ClearTransited();
	}


	/// <summary>
	/// トランジションのクリア。
	/// </summary>
	public void Clear( int index )
	{
		if (index == _transition)
		{
			Clear();
		}
	}


	/// <summary>
	/// トランジションのクリア。
	/// </summary>
	public void Clear( string id )
	{
		// An unknown id gives -1, which matches only when no transition is current, and Clear()
		// then returns early.
		if (_ids.IndexOf( id ) == _transition)
		{
			Clear();
		}
	}


	/// <summary>
	/// トランジションのクリア。
	/// </summary>
	public void Clear()
	{
		if (_transition < 0)
		{
			return;
		}


		// End stops the clip and sets _ratio to 1; it is reset to 0 right after, so Ended reports
		// false for a cleared transition.
		End();
		_ratio = 0;
		_lastRatio = 0;
		// Requires _transitions to hold the current index, as after Awake or Add.
		Clear( _transitions[_transition] );
	}


	/// <summary>
	/// トランジションのクリア。
	/// </summary>
	/// <param name="timelines">Timelines.</param>
	private void Clear( List<Timeline> timelines )
	{
		// Each transition's dictionary is checked for the timeline's key, since the same target
		// key can be registered under several transitions.
		foreach (Timeline timeline in timelines)
		{
			// Built with this GameObject as fallback, matching the keys UpdateTransition creates.
			ulong target = timeline.Target( gameObject );
			for (int i = 0; i < _transited.Length; ++i)
			{
				Params trans;
				if (!_transited[i].TryGetValue( target, out trans ))
				{
					continue;
				}
				else if (timeline._group < 0)
				{
					// Whole-object entries are cleared on the timeline's GameObject, or on this
					// component's own GameObject when the timeline names none.
					GameObject go = timeline._object as GameObject;
					if (go == null)
					{
						go = gameObject;
					}
					PatchBehaviour behaviour = go.GetComponent<PatchBehaviour>();
					if (behaviour != null)
					{
						// Params._null is one shared static instance, so every holder reset here
						// points at the same neutral Params and its fields must stay untouched.
						behaviour._transited = Params._null;
					}
					PatchTableView tableView = go.GetComponent<PatchTableView>();
					if (tableView != null)
					{
						for (int j = 0; j < tableView._blocks.Length; j++)
						{
							tableView._blocks[j]._transited = Params._null;
						}
					}
					PatchTextView textView = go.GetComponent<PatchTextView>();
					if (textView != null)
					{
						for (int j = 0; j < textView._blocks.Length; j++)
						{
							textView._blocks[j]._transited = Params._null;
						}
					}
				}
				else if (trans._block != null && trans._block._groups.Count > timeline._group)
				{
					// Group targets reach their group through the PatchBlock stored in the entry
					// when it was created; the bounds checks skip groups or frames that no longer
					// exist.
					PatchBehaviour.Group group = trans._block._groups[timeline._group];
					if (timeline._frame < 0)
					{
						// Frame -1 means the group's own _frame rather than an entry of _frames.
						group._frame._transited = Params._null;
					}
					else if (group._frames.Count > timeline._frame)
					{
						group._frames[timeline._frame]._transited = Params._null;
					}
				}


				// The entry is removed even when no holder was reached, so the next
				// UpdateTransition creates a new Params for it.
				_transited[i].Remove( target );
			}
		}
	}


	/// <summary>
	/// コンテンツ内にある設定対象の初期化。
	/// </summary>
	private void ClearTransited()
	{
		// Resize keeps existing dictionaries, drops extra ones and adds null slots; null slots are
		// filled and kept ones emptied.
		System.Array.Resize( ref _transited, _ids.Count );
		for (int i = 0; i < _transited.Length; i++)
		{
			if (_transited[i] == null)
			{
				_transited[i] = new Dictionary<ulong, Params>();
			}
			else
			{
				_transited[i].Clear();
			}
		}
	}


	/// <summary>
	/// Id は、トランジションの識別 ID。
	/// </summary>
	public string id
	{
		// Empty string when no transition is current; setting an unknown id makes _transition -1.
		get { return _transition >= 0 ? _ids[_transition] : string.Empty; }
		set { _transition = _ids.IndexOf( value ); }
	}


	/// <summary>
	/// 現在のトランジションのタイムライン。
	/// </summary>
	public List<Timeline> timelines
	{
		// Needs a current transition: the Dictionary indexer throws KeyNotFoundException for -1 or
		// an index with no list.
		get { return _transitions[_transition]; }
	}


	/// <summary>
	/// トランジションの追加。
	/// </summary>
	public void Add( string id )
	{
		// The new transition takes the next index and becomes current; _ids, _transitions and
		// _transited grow together so the index is valid in each. An id that already exists gets a
		// second entry, and IndexOf finds only the first.
		_transition = _ids.Count;
		_transitions[_transition] = new List<Timeline>();
		_ids.Add( id );
		System.Array.Resize( ref _transited, _ids.Count );
		_transited[_transited.Length - 1] = new Dictionary<ulong, Params>();
	}


	/// <summary>タイムラインの追加。</summary>
	public Timeline AddTimeline(Type type)
	{
		// Untargeted timeline: no object, group -1 and frame -1, which Target resolves against
		// this GameObject.
		return AddTimeline(type, null, -1, -1);
	}


	/// <summary>タイムラインの追加。</summary>
	public Timeline AddTimeline(Type type, Object obj, int group, int frame)
	{
		// Returns the existing timeline with the same type, object, group and frame in the current
		// transition, so repeated calls don't stack duplicates.
		List<Timeline> list = _transitions[_transition];
		Timeline timeline = list.Find(
			(Timeline t) => {
				return t._type == type && t._object == obj && t._group == group && t._frame == frame;
			}
		);
		if (timeline != null) {
			return timeline;
		}
		timeline = new Timeline(_transition);
		timeline._type = type;
		timeline._object = obj;
		timeline._group = group;
		timeline._frame = frame;
		// New timelines get two keys at times 0 and 1; Scale and Color start at one, the neutral
		// factor for multiplication, and the other types at zero.
		timeline._times = new float[]
		{
			0,
			1
		};
		timeline._values = ((type != Type.Scale && type != Type.Color) ? new Vector4[]{ Vector4.zero, Vector4.zero } : new Vector4[]{ Vector4.one, Vector4.one });
		list.Add(timeline);
		// Also added to the flat _timelines list, which is the serialized list Awake rebuilds
		// _transitions from.
		_timelines.Add(timeline);
		return timeline;
	}


	/// <summary>トランジションの再登録。</summary>
	public void AddTimeline( Timeline timeline )
	{
		// Finds a timeline with the same type, object, group and frame in the current transition;
		// below it is replaced, with the swap mirrored in _timelines, or the new one is appended,
		// after re-indexing it to the current transition.
		List<Timeline> timelines = _transitions[_transition];
		int index = timelines.FindIndex(
			( Timeline t ) => {
				return t._type == timeline._type && t._object == timeline._object && t._group == timeline._group && t._frame == timeline._frame;
			}
		);


		timeline._index = _transition;
		if (index < 0)
		{
			timelines.Add( timeline );
			_timelines.Add( timeline );
		}
		else
		{
			Timeline _timeline = timelines[index];
			timelines[index] = timeline;
			_timelines.Remove( _timeline );
			_timelines.Add( timeline );
		}
		Debug.Log("AddTimeline,group="+timeline._group);
	}


	/// <summary>
	/// トランジションの削除。
	/// </summary>
	public void Remove()
	{
		// Removes the current transition and leaves none current.
		if (_transition >= 0)
		{
			Remove( _transition );
			_transition = -1;
		}
	}


	/// <summary>
	/// トランジションの削除。
	/// </summary>
	public void Remove( int index )
	{
		// Unknown index: nothing changes.
		List<Timeline> timelines;
		if (!_transitions.TryGetValue( index, out timelines ))
		{
			return;
		}
		foreach (Timeline item in timelines)
		{
			_timelines.Remove( item );
		}
		_transitions.Remove( index );
		_ids.RemoveAt( index );
		// Closes the gap: each later transition moves down one index in _transitions, in its
		// timelines' _index and in _transited. Example: ids {a, b, c}, removing 0 moves b to 0 and
		// c to 1.
		for (int i = index; i < _ids.Count; ++i)
		{
			if (_transitions.TryGetValue( i + 1, out timelines ))
			{
				_transitions.Remove( i + 1 );
				_transitions[i] = timelines;
				timelines.ForEach( ( Timeline t ) => { t._index = i; } );
			}
			// _transited still has its old length here, so i + 1 is in range; the last slot is
			// dropped by the Resize below.
			_transited[i] = _transited[i + 1];
		}
		System.Array.Resize( ref _transited, _ids.Count );
	}


	/// <summary>
	/// トランジションが開始したどうかの情報を取得。
	/// </summary>
	/// <value>トランジション開始時は false。 UpdateTransition 後に true を返します。</value>
	public bool begun
	{
		get { return Begun( _transition ); }
	}


	/// <summary>
	/// トランジションが開始したどうかの情報を取得。
	/// </summary>
	/// <value>トランジション開始時は false。 UpdateTransition 後に true を返します。</value>
	public bool Begun( string id )
	{
		return Begun( _ids.IndexOf( id ) );
	}


	/// <summary>
	/// トランジションが開始したどうかの情報を取得。
	/// </summary>
	/// <value>トランジション開始時は false。 UpdateTransition 後に true を返します。</value>
	public bool Begun( int index )
	{
		// True only for the current transition while _ratio differs from the last recorded ratio
		// or _changed is set; BeginAnimation syncs both, so it is false right after Begin.
		return index >= 0 && index == _transition && (_ratio != _lastRatio || _changed);
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin()
	{
		// These four overloads replay the current transition by its id and need _transition to be
		// valid; with duration 0 a clip named after the id must already exist.
		BeginAnimation( _ids[_transition], WrapMode.Default, 0, 0, 0 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( WrapMode mode )
	{
		BeginAnimation( _ids[_transition], mode, 0, 0, 0 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( float duration, float tan0, float tan1 )
	{
		BeginAnimation( _ids[_transition], WrapMode.Default, duration, tan0, tan1 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( WrapMode mode, float duration, float tan0, float tan1 )
	{
		BeginAnimation( _ids[_transition], mode, duration, tan0, tan1 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id )
	{
		Begin( id, WrapMode.Default, 0, 0, 0 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, WrapMode mode )
	{
		Begin( id, mode, 0, 0, 0 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, float duration, float tan0, float tan1 )
	{
		Begin( id, WrapMode.Default, duration, tan0, tan1 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, WrapMode mode, float duration, float tan0, float tan1 )
	{
		// An unknown id sets _transition to -1 and starts nothing.
		_transition = _ids.IndexOf( id );
		if (_transition < 0)
		{
			return;
		}
		BeginAnimation( id, mode, duration, tan0, tan1 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Color color, params object[] targets )
	{
		Begin( id, color, false, WrapMode.Default, 0, 0, 0, targets );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Color color, bool reverse, WrapMode mode, params object[] targets )
	{
		Begin( id, color, reverse, mode, 0, 0, 0, targets );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Color color, float duration, float tan0, float tan1, params object[] targets )
	{
		Begin( id, color, false, WrapMode.Default, duration, tan0, tan1, targets );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Color color, bool reverse, WrapMode mode, float duration, float tan0, float tan1, params object[] targets )
	{
		// Unlike the plain overloads, an unknown id here creates the transition.
		_transition = _ids.IndexOf( id );
		if (_transition < 0)
		{
			Add( id );
		}
		// The lookup runs before targeting, so it reuses only a still-untargeted Color timeline;
		// SetTarget then retargets that one.
		Timeline timeline = AddTimeline( Type.Color );
		if (targets.Length > 0)
		{
			timeline.SetTarget( _ui, targets );
		}
		// Any existing keys are replaced by exactly two keys at times 0 and 1.
		System.Array.Resize( ref timeline._times, 2 );
		timeline._times[0] = 0.0f;
		timeline._times[1] = 1.0f;
		System.Array.Resize( ref timeline._values, 2 );
		// Color keys run from white (all ones) to the given color.
		timeline._values[0] = Vector4.one;
		timeline._values[1] = color;
		timeline._reverse = reverse;
		BeginAnimation( id, mode, duration, tan0, tan1 );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Type type, Vector3 value, params  object[] targets )
	{
		Begin( id, type, value, false, WrapMode.Default, 0, 0, 0, targets );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Type type, Vector3 value, bool reverse, WrapMode mode, params  object[] targets )
	{
		Begin( id, type, value, reverse, mode, 0, 0, 0, targets );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Type type, Vector3 value, float duration, float tan0, float tan1, params  object[] targets )
	{
		Begin( id, type, value, false, WrapMode.Default, duration, tan0, tan1, targets );
	}


	/// <summary>
	/// トランジションを開始。
	/// </summary>
	public void Begin( string id, Type type, Vector3 value, bool reverse, WrapMode mode, float duration, float tan0, float tan1, params  object[] targets )
	{
		_transition = _ids.IndexOf( id );
		if (_transition < 0)
		{
			Add( id );
		}
		Timeline timeline = AddTimeline( type );
		if (targets.Length > 0)
		{
			timeline.SetTarget( _ui, targets );
		}
		System.Array.Resize( ref timeline._times, 2 );
		timeline._times[0] = 0.0f;
		timeline._times[1] = 1.0f;
		System.Array.Resize( ref timeline._values, 2 );
		// Scale starts from one and the other types from zero; the Vector3 converts with w 0, so
		// the start key of a Move has w 0, which selects the interpolation branch in
		// UpdateTransition.
		timeline._values[0] = type == Type.Scale ? Vector4.one : Vector4.zero;
		timeline._values[1] = value;
		timeline._reverse = reverse;
		BeginAnimation( id, mode, duration, tan0, tan1 );
	}


	/// <summary>
	/// アニメーションを開始。
	/// </summary>
	private void BeginAnimation( string id, WrapMode mode, float duration, float tan0, float tan1 )
	{
		// Adds an Animation component on first use.
		Animation animation = GetComponent<Animation>();
		if (animation == null)
		{
			animation = gameObject.AddComponent<Animation>();
		}


		// Without a duration the clip must already exist under the id; otherwise a two-key clip
		// animating _ratio from 0 at time 0 to 1 at duration is built with tan0 as out tangent and
		// tan1 as in tangent and added under the id.
		if (duration <= 0)
		{
			if (!animation.HasClip( id ))
			{
				Debug.LogError( "Transition has no animation with the name " + id + '!' );
				return;
			}
		}
		else
		{
			AnimationClip clip = new AnimationClip();
			clip.SetCurve( string.Empty, typeof( PatchTransition ), "_ratio", new AnimationCurve( new Keyframe( 0, 0, 0, tan0 ), new Keyframe( duration, 1, tan1, 0 ) ) );
			animation.AddClip( clip, id );
		}


		// Rewinds the state and applies ratio 0 once with no base, so targets show their first
		// keys before the clip runs; the -1 makes nested Transition timelines restart their
		// timing, and syncing _lastRatio afterwards keeps Begun false until the clip moves _ratio.
		_ratio = 0;
		_lastRatio = -1;
		_lastTime = Time.time;
		_timeCount = 0;
		UpdateTransition( -1 );
		_lastRatio = _ratio;
		_changed = false;


		// The wrap mode is set on the whole Animation before Play.
		animation.wrapMode = mode;
		animation.Play( id );
	}


	/// <summary>
	/// トランジションが終了しているかどうかの情報を取得。
	/// </summary>
	public bool ended
	{
		get { return Ended( _transition ); }
	}


	/// <summary>
	/// トランジションが終了しているかどうかの情報を取得。
	/// </summary>
	public bool Ended( string id )
	{
		return Ended( _ids.IndexOf( id ) );
	}


	/// <summary>
	/// トランジションが終了しているかどうかの情報を取得。
	/// </summary>
	public bool Ended( int index )
	{
		// True once the current transition has _ratio 1 or more and has not moved since the last
		// recorded ratio; End forces _ratio to 1.
		return index >= 0 && index == _transition && _ratio >= 1 && _ratio == _lastRatio && !_changed;
	}


	/// <summary>
	/// トランジションを中断する。
	/// </summary>
	public void End( string id )
	{
		if (_ids.IndexOf( id ) != _transition)
		{
			return;
		}
		End();
	}


	/// <summary>
	/// トランジションを中断する。
	/// </summary>
	public void End( int index )
	{
		if (index != _transition)
		{
			return;
		}
		End();
	}


	/// <summary>
	/// トランジションを中断する。
	/// </summary>
	public void End()
	{
		if (_transition < 0)
		{
			return;
		}


		Animation animation = GetComponent<Animation>();
		if (animation != null)
		{
			// Stops only the clip named after the current id.
			animation.Stop( _ids[_transition] );
		}


		// Forcing the ratio to 1 lets Ended report completion once _lastRatio matches it.
		_ratio = 1;
	}


	/// <summary>
	/// 対象のトランジションの変換を適用。
	/// </summary>
	public Matrix4x4 TransitTransform( Object obj, Matrix4x4 value )
	{
		Params trans;
		// Only whole-object entries (group and frame -1) are looked up for the given object.
		ulong target = Timeline.Target( obj.GetInstanceID(), -1, -1 );
		if (_transition >= 0 && _transited[_transition].TryGetValue( target, out trans ))
		{
			// Right-multiplied, so a point gets the transition's matrix applied before value.
			value *= trans._transform;
		}
		return value;
	}


	/// <summary>
	/// 対象のトランジションの位置を適用。
	/// </summary>
	public Vector3 TransitPosition( Object obj, Vector3 value )
	{
		Params trans;
		ulong target = Timeline.Target( obj.GetInstanceID(), -1, -1 );
		if (_transition >= 0 && _transited[_transition].TryGetValue( target, out trans ))
		{
			// Adds only the translation part of the transition; rotation and scale are ignored
			// here.
			value += trans.position;
		}
		return value;
	}


	/// <summary>
	/// トランジションを再更新。
	/// </summary>
	public void Refresh()
	{
		// Same reset as at the start of BeginAnimation but with _ratio kept, so the next check
		// reports a change and nested timing restarts.
		_lastRatio = -1;
		_lastTime = Time.time;
		_timeCount = 0;
	}


	/// <summary>
	/// Changed は、トランジションの比率が変化したか否か。
	/// </summary>
	public bool changed
	{
		get
		{
			// Reading this property also stores the result in _changed, which Begun and Ended then
			// use.
			_changed = !(_lastRatio == _ratio);
			return _changed;
		}
	}


	/// <summary>
	/// トランジションの更新。
	/// </summary>
	/// <param name="baseTransition">ベーストランジション。</param>
	public void UpdateTransition( int baseTransition )
	{
		// Counts whole _timeScale periods since _lastTime into _timeCount and keeps the remainder.
		// Example: _timeScale 1, _lastTime 10, Time.time 12.5 gives two periods, _timeCount grows
		// by 2 and _lastTime becomes 12.
		float lastTimeCheck = Time.time - _lastTime;
		if (lastTimeCheck >= _timeScale)
		{
			do
			{
				lastTimeCheck -= _timeScale;
				_timeCount++;
			}
			while (lastTimeCheck >= _timeScale);
			_lastTime = Time.time - lastTimeCheck;
		}


		List<Timeline> timelines;
		// No current transition or no list for it: nothing else is updated.
		if (!_transitions.TryGetValue( _transition, out timelines ))
		{
			return;
		}
		for (int i = 0; i < timelines.Count; ++i)
		{
			Timeline timeline = timelines[i];
			// Reversed timelines read their keys from the far end: ratio 0.2 samples time 0.8.
			float _time = !timeline._reverse ? _ratio : 1.0f - _ratio;
			int j;
			// Finds the first key later than _time; with times {0, 0.5, 1} and _time 0.7, j is 2
			// and the segment is keys 1 and 2, while at _time 1 no key is later, j is 3 and both
			// ends clamp to key 2.
			for (j = 0; j < timeline._times.Length; j++)
			{
				if (timeline._times[j] > _time)
				{
					break;
				}
			}
			timeline._segment[0] = Mathf.Max( j - 1, 0 );
			timeline._segment[1] = Mathf.Min( j, timeline.size - 1 );


			// Custom timelines get their segment set but no Params entry, and the blending below
			// has no case for them.
			if (timeline._type == Type.Custom)
			{
				continue;
			}
			ulong target = timeline.Target( gameObject );
			Params trans;
			// A Params entry is created once per target and handed to its holder; later calls
			// reuse it, so holders keep reading the same object.
			if (_transited[_transition].TryGetValue( target, out trans ))
			{
				continue;
			}
			trans = new Params();
			_transited[_transition][target] = trans;
			// Whole-object targets: an explicit GameObject's PatchBehaviour gets the Params, and
			// without one the UI's patcher and all table and text view blocks share it.
			if (timeline._group < 0)
			{
				GameObject go = timeline._object as GameObject;
				if (go != null)
				{
					PatchBehaviour behaviour = go.GetComponent<PatchBehaviour>();
					if (behaviour != null)
					{
						behaviour._transited = trans;
					}
				}
				else if (_ui != null)
				{
					if (_ui._patcher != null)
					{
						_ui._patcher._transited = trans;
					}
					if (_ui._tableView != null)
					{
						foreach (PatchBlock block in _ui._tableView._blocks)
						{
							block._transited = trans;
						}
					}
					if (_ui._textView != null)
					{
						foreach (PatchBlock block in _ui._textView._blocks)
						{
							block._transited = trans;
						}
					}
				}
			}
			else if (!(timeline._object is PatchTransition))
			{
				// Group targets, except those whose object is a PatchTransition, go to the
				// PatchBlock on the object or on this GameObject; the block is kept in Params for
				// Clear and for cache rebuilds.
				GameObject gameObject = timeline._object as GameObject;
				if (gameObject == null)
				{
					gameObject = this.gameObject;
				}
				trans._block = gameObject.GetComponent<PatchBlock>();
				if (trans._block != null)
				{
					PatchBehaviour.Group group = trans._block._groups[timeline._group];
					// Frame -1 attaches to the group's own frame, otherwise to that entry of
					// _frames when it exists.
					if (timeline._frame < 0)
					{
						group._frame._transited = trans;
					}
					else if (group._frames.Count > timeline._frame)
					{
						group._frames[timeline._frame]._transited = trans;
					}
				}
			}
		}
		// Second pass: for each target key, every matching non-Transition timeline is folded into
		// one matrix, color and sprite, starting from identity, white and zero.
		foreach (ulong target in _transited[_transition].Keys)
		{
			Matrix4x4 global = Matrix4x4.identity;
			Color color = Color.white;
			Vector3 sprite = Vector3.zero;
			CacheRebuild rebuild = CacheRebuild.Never;
			for (int i = 0; i < timelines.Count; ++i)
			{
				Timeline timeline = timelines[i];
				if (timeline._type == Type.Transition || timeline.Target( gameObject ) != target)
				{
					continue;
				}
				// progress is how far the sample time lies between the two segment keys, clamped
				// to 0..1; the 1e-10 floor avoids dividing by zero when both ends are the same
				// key. Example: keys at 0.5 and 1 with time 0.7 give 0.4.
				float progress = Mathf.Clamp01( ( ( !timeline._reverse ? _ratio : 1.0f - _ratio ) - timeline.segmentTime[0] ) / Mathf.Max( timeline.segmentTime[1] - timeline.segmentTime[0], 1e-10f ) );
				Vector4 valueFrom = timeline.segmentValue[0];
				Vector4 valueTo = timeline.segmentValue[1];
				switch (timeline._type)
				{
					case Type.Move:
						// Move writes the translation column directly instead of multiplying, so
						// its effect depends on where it sits among the timelines; a non-zero w in
						// the start key replaces the whole matrix with zero.
						if (valueFrom.w == 0)
						{
							global.SetColumn( 3, Patch.GridFloor4( (Vector3)( valueFrom + ( valueTo - valueFrom ) * progress ), 1 ) );
						}
						else
						{
							global = Matrix4x4.zero;
						}
						break;
					case Type.Rotate:
						// Rotate, Scale and Matrix2x2 right-multiply into global in timeline
						// order.
						global *= Matrix4x4.TRS( Vector3.zero, Quaternion.Euler( valueFrom + ( valueTo - valueFrom ) * progress ), Vector3.one );
						break;
					case Type.Scale:
						global *= Matrix4x4.Scale( valueFrom + ( valueTo - valueFrom ) * progress );
						break;
					case Type.Color:
						color = valueFrom + ( valueTo - valueFrom ) * progress;
						break;
					case Type.Sprite:
						// Sprite does not blend: it holds the start key until progress reaches 1.
						sprite = progress < 1 ? (Vector3)valueFrom : (Vector3)valueTo;
						break;
					case Type.Matrix2x2:
						global *= Matrix2x2To4x4( valueFrom + ( valueTo - valueFrom ) * progress );
						break;
				}


				// Rebuild flags from every matching timeline are combined.
				rebuild |= timeline._rebuild;
			}
			Params trans = _transited[_transition][target];
			Params baseTrans;
			// With a base transition, the base's entry keyed by this component's instance id and
			// the current transition index as group is composed in front, so the nested output is
			// premultiplied by that entry's matrix and color.
			if (baseTransition >= 0 && _transited[baseTransition].TryGetValue( Timeline.Target( GetInstanceID(), _transition, -1 ), out baseTrans ))
			{
				global = baseTrans._transform * global;
				color = baseTrans._colors[0] * color;
			}
			// Each unchanged flag compares against the previous update's value before it is
			// overwritten.
			trans._unchangedTransform = trans._transform == global;
			trans._transform = global;
			trans._unchangedColor = trans._colors[0] == color;
			trans._colors[0] = color;
			trans._unchangedSprite = trans._sprite == sprite;
			trans._sprite = sprite;


			if (trans._block != null)
			{
				// Always forces a cache rebuild, and OnlyOnClipping does so only while the block's
				// clip is enabled; otherwise the block's _unchanged is cleared if any of the three
				// values changed and is not set back to true here.
				if (rebuild == CacheRebuild.Always || ( rebuild & CacheRebuild.OnlyOnClipping ) == CacheRebuild.OnlyOnClipping && trans._block._clip._enable)
				{
					trans._block.RebuildCache();
				}
				else
				{
					trans._block._unchanged &= trans._unchangedTransform && trans._unchangedColor && trans._unchangedSprite;
				}
			}


			// Transition timelines run another transition recursively by swapping in its index and
			// timing; the state is saved here and restored after the loop.
			int transitionTemp = _transition;
			int timeCountTemp = _timeCount;
			float ratioTemp = _ratio;
			float lastRatioTemp = _lastRatio;
			float timeScaleTemp = _timeScale;
			float lastTimeTemp = _lastTime;
			for (int j = 0; j < timelines.Count; ++j)
			{
				Timeline timeline = timelines[j];
				if (timeline._type != Type.Transition || timeline.Target( gameObject ) != target)
				{
					continue;
				}


				_transition = timeline._group;
				// values[0] of a Transition timeline holds state: x is the nested time period, and
				// y and z keep the nested _lastRatio and _lastTime between calls.
				_timeScale = timeline._values[0].x;
				// Maps this transition's period count plus ratio onto the span between keys 0 and
				// 1, whole part into _timeCount. Example: _timeCount 3, ratio 0.25, times {1, 3}
				// give 1.125, so _timeCount 1 and _ratio 0.125; times {5, 7} give -0.875,
				// _timeCount 0 and a negative ratio.
				_ratio = (float)( timeCountTemp + ratioTemp - timeline._times[0] ) / ( timeline._times[1] - timeline._times[0] );
				_timeCount = (int)_ratio;
				_ratio -= _timeCount;


				// When the parent has just been restarted, the nested timing restarts too;
				// otherwise the stored values continue it.
				if (lastRatioTemp < 0)
				{
					_lastRatio = -1;
					_lastTime = Time.time;
				}
				else
				{
					_lastRatio = timeline._values[0].y;
					_lastTime = timeline._values[0].z;
				}


				// Before the nested start the target's matrix is zeroed; it counts as unchanged
				// only when the stored last ratio is negative too.
				if (_ratio < 0)
				{
					trans._unchangedTransform = _ratio * _lastRatio > 0;
					trans._transform = Matrix4x4.zero;
				}


				// This transition's index is passed as the base so the nested result is combined
				// with the parent's entry.
				UpdateTransition( transitionTemp );
				// The nested timing after the update is written back so the next call resumes from
				// it.
				timeline._values[0].y = _lastRatio;
				timeline._values[0].z = _lastTime;
			}


			_transition = transitionTemp;
			_timeCount = timeCountTemp;
			_ratio = ratioTemp;
			_lastRatio = lastRatioTemp;
			_timeScale = timeScaleTemp;
			_lastTime = lastTimeTemp;
		}
	}


	/// <summary>
	/// Matrix の 2x2 から 4x4 への変換。
	/// </summary>
	private static Matrix4x4 Matrix2x2To4x4( Vector4 value )
	{
		// Puts x and y on the diagonal and z, w off it in the upper-left 2x2, leaving the rest
		// identity. Example: (1, 1, 0.5, 0) maps a point (x, y) to (x + 0.5y, y).
		Matrix4x4 m = Matrix4x4.identity;
		m.m00 = value.x;
		m.m11 = value.y;
		m.m01 = value.z;
		m.m10 = value.w;
		return m;
	}


}


/// <summary>
/// Extension used by BeginAnimation to ask an Animation whether a clip with the given name exists.
/// </summary>
public static class PatchAnimationExtension
{
	public static bool HasClip( this Animation animation, string clip )
	{
		// Enumerating an Animation yields one AnimationState per clip; the first state whose name
		// matches returns true.
		foreach (AnimationState state in animation)
		{
			if (state.name == clip)
			{
				return true;
			}
		}
		return false;
	}
}
