/*
 * Keeps one scene-wide PatchController and creates the worker and cacher it depends on. Each
 * update advances queued coroutines, then rebuilds and sorts fragments when the cache locks or
 * something changed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class PatchController : PatchBehaviour
{
	private static PatchController _instance;

	public List<IEnumerator> _coroutines = new List<IEnumerator>();
	
	public static bool available
	{
		get {
			return _instance != null;
		}
	}

	public static PatchController singleton
	{
		get {
			if (_instance == null)
			{
				// Falls back to a scene search by GameObject name when no instance has registered
				// yet.
				var behaviourController = GameObject.Find("Patch Controller");
				if (behaviourController != null)
					_instance = behaviourController.GetComponent<PatchController>();
			}
			
			return _instance;
		}
	}
	
	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			// A second controller removes only its own component, leaving the first one as the
			// singleton.
			DestroyImmediate(this);
			return;
		}
		
		_instance = this;
		
		PatchWorker.Instantiate();
		
		_behaved = new Params();
		_cacher = PatchCacher.Alloc();
		ResizeSorters();
		
		_root = this;
	}
	
	void OnEnable()
	{
		_instance = this;
		PatchWorker.Instantiate();
		
		if (_groups.Count <= 0)
			_groups.Add(new Group(null, this, null));
	}

	public override void UpdateSelf()
	{
		Update();
	}

	void Update()
	{
		for (int i = 0; i < _coroutines.Count; ++ i)
		{
			if (_coroutines[i].MoveNext())
				continue;
			
			_coroutines.RemoveAt(i);
			// Stepping back after RemoveAt keeps the next coroutine from being skipped.
			-- i;
		}

		var cacheLocked = LockCache();
		
		if (cacheLocked)
			foreach (var index in _fonts)
				PatchBehaviour._worker.LoadFont(index);
		
		if (cacheLocked || !_unchanged)
		{
			if (_fragments.Length > 0)
			{
				_fragment[0] = 0;
				UpdateFragments(cacheLocked, 0);
				SortPatcher(this);
				_unchanged = true;
			}
		}
	}
}
