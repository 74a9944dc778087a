/*
 * A Dictionary that also keeps its keys in first-insertion order for Keys, Values and the index
 * lookups. Its indexer returns default(TValue) for a missing key and writes through Add, which
 * overwrites a value without moving its key. These new members apply only through a Table
 * reference; calls through a Dictionary reference bypass _keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Table<TKey, TValue> : Dictionary<TKey, TValue> {
	public Table() : base() {}
	public Table(IDictionary<TKey, TValue> dictionary) : base(dictionary) {
		_keys = new List<TKey>();
		_keys.AddRange(dictionary.Keys);
	}

	// indexer
	new public TValue this[TKey key] {
		get {
			TValue value;
			TryGetValue(key, out value);
			return value;
		}
		set {
			Add(key, value);
		}
	}

	// override
	public IList<TKey> Keys {
		get {
			return _keys;
		}
	}
	public IList<TValue> Values {
		get {
			List<TValue> values = new List<TValue>();
			for(int i=0; i<_keys.Count; i++) {
				TValue value;
				TryGetValue(_keys[i], out value);
				values.Add(value);
			}
			return values;
		}
	}

	// method
	public int IndexOfKey(TKey key) {
		return _keys.IndexOf(key);
	}
	public int IndexOfValue(TValue value) {
		return Values.IndexOf(value);
	}
	new public void Add(TKey key, TValue value) {
		base[key] = value;
		if(_keys.IndexOf(key) < 0) {
			_keys.Add(key);
		}
	}
	new public bool Remove(TKey key) {
		// The bitwise | runs both removals, so the key leaves both stores.
		return base.Remove(key) | _keys.Remove(key);
	}
	new public void Clear() {
		base.Clear();
		_keys.Clear();
	}

	// data
	List<TKey> _keys = new List<TKey>();
}
