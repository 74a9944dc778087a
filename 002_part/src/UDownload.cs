/*
 * Runs a fixed number of concurrent download slots that take work from a shared queue of nodes,
 * driven by repeated calls to Iterate. A node is either a single URL or a list URL whose bundle
 * holds a UDownloadList. For a list, IterateList serves as the completer: it first turns the
 * downloaded bundle into the node's item list, then handles each item that a slot claims through
 * NextItem. Slots share list progress through node._items (items in flight) and the list's fail
 * and success counters. Per-slot state lives in the static _jobs array, which Iterate allocates.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class UDownload
{
	public const string HttpScheme = "http://";
	public const string HttpsScheme = "https://";
	public const string FileScheme = "file://";
	public const string TextureExtension = ".png";

	/// <summary>
	/// One queued request. Every hook is optional, and the wrapper methods below supply defaults
	/// when a hook is null: no-op, true, or null.
	/// </summary>
	public class Node
	{
		public string _url;
		public Action<int> _completer;
		public Func<int, bool> _validator;
		public Func<int, IEnumerator> _finder;
		public UDownloadList _list;
		/// <summary>
		/// Number of list items currently claimed by slots for this node. Together with
		/// _downloadFails it indexes the next unclaimed item.
		/// </summary>
		public int _items;
		/// <summary>
		/// Maps a cache directory path to {version, size}, read from file names of the form
		/// "size.version". Only filled for immediate lists.
		/// </summary>
		public Dictionary<string, int[]> _caches;
		public Action<string, int> _loader;
		public Func<string, bool?> _evaluator;
		/// <summary>
		/// Base URL of the list, ending in '/'; item URLs are built from it.
		/// </summary>
		public string _path;
		/// <summary>
		/// Set when the evaluator returns null. A paused node is skipped and its slots yield until
		/// it is unpaused.
		/// </summary>
		public bool _paused;

		public void Completer(int job)
		{
			if(_completer != null)
				_completer(job);
		}

		public bool Validator(int job)
		{
			return _validator != null ? _validator(job) : true;
		}

		public IEnumerator Finder(int job)
		{
			return _finder != null ? _finder(job) : null;
		}

		public void Loader(string asset, int job)
		{
			if(_loader != null)
				_loader(asset, job);
		}

		/// <summary>
		/// A null result pauses the node in NextItem, and false rejects the item. With no evaluator
		/// every item is accepted.
		/// </summary>
		public bool? Evaluator(string asset)
		{
			return _evaluator != null ? _evaluator(asset) : true;
		}
	}

	/// <summary>
	/// State of one download slot; it is held in _jobs and changed in place through the array
	/// index.
	/// </summary>
	public struct Job
	{
		public State _state;
		public string _url;
		public WWW _www;
		public float _progress;
		public float _time;
		public Node _node;
		public IEnumerator _finding;
		public UDownloadList.Item _item;
		public int _retries;

		/// <summary>
		/// When resuming, a WWW already set by the finder is kept. Immediate lists and plain nodes
		/// bypass Unity's versioned cache, and other list items use it keyed by their version.
		/// </summary>
		public void Start(bool resuming)
		{
			_state = State.Downloading;
			if(!resuming || _www == null)
			{
				if(_item == null)
				{
					_www = new WWW(_url);
				}
				else if(_node._list._immediate)
				{
					_www = new WWW(_url);
				}
				else
				{
					_www = WWW.LoadFromCacheOrDownload(_url, _item._version);
				}
			}

			_progress = 0.0f;
			_time = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Returns false only when progress has stalled for over 30 seconds after it first moved
		/// above zero. For example, progress stuck at 0.4 from t=10 fails once t passes 40, while
		/// progress stuck at 0 never times out here.
		/// </summary>
		public bool Progress()
		{
			if(_progress != _www.progress)
			{
				_progress = _www.progress;
				_time = Time.realtimeSinceStartup;
			}
			else if(_progress > 0.0f && Time.realtimeSinceStartup - _time > 30.0f)
			{
				return false;
			}
			return true;
		}

		public void Stop()
		{
			_state = State.Initial;

			if(_www != null)
			{
				_www.Dispose();
				_www = null;
			}
		}
	}

	public enum State
	{
		Initial,
		Finding,
		Downloading,
		Failed,
		Cancelled,
	}

	/// <summary>
	/// One entry per concurrent slot; Iterate resizes it to _count.
	/// </summary>
	public static Job[] _jobs;

	private static AssetBundle _zippedBundle;
	public static List<Node> _queue = new List<Node>();

	/// <summary>
	/// Number of concurrent slots; a change takes effect at the next Iterate, and Array.Resize
	/// keeps existing entries.
	/// </summary>
	public static int _count = 8;

	public static bool justQueued
	{
		get
		{
			return _queue.Count == 1;
		}
	}

	public static string url
	{
		get
		{
			return _queue.Count > 0 ? _queue[0]._url : string.Empty;
		}
	}

	/// <summary>
	/// Uses ValidateError by default, so a download with a WWW error is marked Failed or Cancelled.
	/// </summary>
	public static void Queue(string url, Action<int> completer)
	{
		Queue(url, completer, ValidateError, null);
	}

	public static void Queue(string url, Action<int> completer, Func<int, bool> validator)
	{
		Queue(url, completer, validator, null);
	}

	public static void Queue(string url, Action<int> completer, Func<int, bool> validator, Func<int, IEnumerator> finder)
	{
		Node node = new Node();

		node._url = url;
		node._completer = completer;
		node._validator = validator;
		node._finder = finder;

		_queue.Add(node);
	}

	public static void QueueList(string url, Action<int> completer)
	{
		QueueList(url, completer, null, null);
	}

	public static void QueueList(string url, Action<int> completer, Action<string, int> loader)
	{
		QueueList(url, completer, loader, null);
	}

	/// <summary>
	/// Queue appends, so the last queue entry is the node just created for this list.
	/// </summary>
	public static void QueueList(string url, Action<int> completer, Action<string, int> loader, Func<string, bool?> evaluator)
	{
		Queue(url, delegate(int job) { IterateList(job, completer); });

		Node node = _queue[_queue.Count - 1];
		node._loader = loader;
		node._evaluator = evaluator;
	}

	/// <summary>
	/// Relies on _jobs having been allocated by Iterate. Unfinished WWWs are returned undisposed so
	/// the caller can deal with them, and finished ones are disposed here.
	/// </summary>
	public static WWW[] Cancel()
	{
		List<WWW> downloads = new List<WWW>();

		_queue.Clear();

		for(int job = 0; job < _jobs.Length; job++)
		{
			_jobs[job]._state = State.Initial;
			_jobs[job]._url = null;
			if(_jobs[job]._www != null)
			{
				if(!_jobs[job]._www.isDone)
					downloads.Add(_jobs[job]._www);
				else
					_jobs[job]._www.Dispose();
				_jobs[job]._www = null;
			}
			_jobs[job]._node = null;
			_jobs[job]._finding = null;
			_jobs[job]._item = null;
			_jobs[job]._retries = 0;
		}

		return downloads.ToArray();
	}

	/// <summary>
	/// Advances each slot by at most one step per visit. The slot index only advances when a slot
	/// yields or idles, so a freed slot is refilled in the same call. Returns true if any slot is
	/// still busy, and returns as soon as an idle slot meets an empty queue.
	/// </summary>
	public static bool Iterate()
	{
		bool result = true;
		bool done = false;

		Array.Resize(ref _jobs, _count);

		for(int job = 0; job < _count; )
		{
			Node node = _jobs[job]._node;

			switch(_jobs[job]._state)
			{
				case State.Initial:
				{
					if(_queue.Count == 0)
						return done;

					if(node == null)
					{
						// Picks the first node that no slot holds, or a list node that still has
						// unclaimed items, so several slots can work through one list.
						node = _queue.Find(delegate(Node n) { return Array.FindIndex(_jobs, delegate(Job j) { return j._node == n; }) < 0 || n._list != null && n._list.Remains(n._items); });
						_jobs[job]._node = node;
					}

					if(node == null || node._paused)
					{
						job++;
						break;
					}

					_jobs[job]._finding = null;

					if(node._list == null)
					{
						_jobs[job]._url = node._url;
						_jobs[job]._finding = node.Finder(job);
					}
					else if(_jobs[job]._item == null)
					{
						// NextItem may skip cached or rejected items, set _item and _url, or pause
						// the node.
						node._list.NextItem(job);
						if(node._paused)
						{
							done |= result;
							job++;
							break;
						}
						// No items are left to claim: this slot reports completion and drops the
						// node. The node leaves the queue once no slot holds it.
						if(_jobs[job]._item == null)
						{
							node.Completer(job);

							_jobs[job]._node = null;
							if(Array.FindIndex(_jobs, delegate(Job j) { return j._node == node; }) < 0)
								_queue.Remove(node);
							break;
						}
						node._items++;
						_jobs[job]._finding = node.Finder(job);
					}
					if(_jobs[job]._finding != null)
						_jobs[job]._state = State.Finding;
					else
						_jobs[job].Start(false);
					break;
				}
				// The finder yields null to wait, true to go on to the download, or anything else
				// to abandon. Reaching the end also starts the download.
				case State.Finding:
				{
					bool more = _jobs[job]._finding.MoveNext();
					if(more && _jobs[job]._finding.Current == null)
					{
						done |= result;
						job++;
					}
					else if(!more || (bool)_jobs[job]._finding.Current)
					{
						_jobs[job]._finding = null;
						// Start(true) keeps any WWW the finder prepared.
						_jobs[job].Start(true);
					}
					else
					{
						_jobs[job]._state = _jobs[job]._finding.Current != null ? State.Failed : State.Cancelled;
						node.Completer(job);

						_jobs[job]._finding = null;
						_jobs[job]._node = null;
						if(node._list == null || !node._list.Remains(node._items))
						{
							if(Array.FindIndex(_jobs, delegate(Job j) { return j._node == node; }) < 0)
								_queue.Remove(node);
						}

						_jobs[job]._state = State.Initial;
					}
					break;
				}
				case State.Downloading:
				{
					// A finished download with a passing validator keeps the Downloading state, so
					// the completer sees success by that state.
					if(!_jobs[job]._www.isDone)
					{
						if(_jobs[job].Progress())
						{
							done |= result;
							job++;
							break;
						}
						_jobs[job]._state = State.Cancelled;
					}
					else if(!node.Validator(job))
					{
						// The result is Failed when the WWW reported no error and Cancelled when
						// it did.
						_jobs[job]._state = _jobs[job]._www.error == null ? State.Failed : State.Cancelled;
					}

					node.Completer(job);
					if(node == null || node._paused)
					{
						done |= result;
						job++;
						break;
					}

					_jobs[job].Stop();
					// With retries left, the item and node stay on the slot, so the next Initial
					// visit restarts the same item with Start(false).
					if(_jobs[job]._retries <= 0)
					{
						_jobs[job]._item = null;
						if(node._list == null || !node._list.Remains(node._items))
						{
							_jobs[job]._node = null;
							if(Array.FindIndex(_jobs, delegate(Job j) { return j._node == node; }) < 0)
								_queue.Remove(node);
						}
					}
					break;
				}
			}
		}
		return done;
	}

	/// <summary>
	/// Completer for list nodes. When the node has no list yet, this call is the list download
	/// itself; otherwise it handles one finished item.
	/// </summary>
	private static void IterateList(int job, Action<int> completer)
	{
		Node node = _jobs[job]._node;
		UDownloadList list = node._list;
		UDownloadList.Item item = _jobs[job]._item;

		if(list == null)
		{
			if(_jobs[job]._state == State.Failed || _jobs[job]._state == State.Cancelled)
			{
				if(completer != null)
					completer(job);
				return;
			}

			// The list bundle's main asset must be a GameObject carrying a UDownloadList, or the
			// job fails.
			AssetBundle bundle = _jobs[job]._www.assetBundle;
			if(bundle == null)
			{
				_jobs[job]._state = State.Failed;
				if(completer != null)
					completer(job);
				return;
			}

			UnityEngine.Object asset = bundle.mainAsset;
			if(asset is GameObject)
			{
				list = ((GameObject)asset).GetComponent<UDownloadList>();
				node._list = list;
				bundle.Unload(false);

				// The list's WWW is moved off the slot and kept until the final completer call, so
				// Stop does not dispose it.
				list._www = _jobs[job]._www;
				_jobs[job]._www = null;

				string cache = Application.temporaryCachePath;

				if(list._immediate)
				{
					node._caches = new Dictionary<string, int[]>();

					// Keys are cache directories holding exactly one file. For example,
					// ".../ui_atlas.unity3d/2048.3" gives key ".../ui_atlas.unity3d" with version
					// 3 and size 2048.
					foreach(string item1 in ListCaches(cache))
					{
						int i = item1.LastIndexOf(Path.DirectorySeparatorChar);
						string[] history = item1.Substring(i + 1).Split('.');
						if(history.Length <= 1)
							continue;

						int version, size;
						if(int.TryParse(history[1], out version) && int.TryParse(history[0], out size))
							node._caches[item1.Substring(0, i)] = new int[] { version, size };
					}
				}
				node._path = node._url.Substring(0, node._url.LastIndexOf('/') + 1);

				foreach(UDownloadList.Item item1 in list._items)
				{
					// Item paths are flattened, e.g. "ui/atlas" becomes "ui_atlas". Zipped items
					// get a local path in the temporary cache, and others get a download URL.
					string name = item1._path.Replace('/', '_');
					if(item1._bundle == UDownloadList.Bundle.ZippedBundle || item1._bundle == UDownloadList.Bundle.ZippedRaw)
					{
						item1._cachePath = cache + Path.DirectorySeparatorChar + name;
						if(item1._bundle == UDownloadList.Bundle.ZippedBundle)
							item1._cachePath += UDownloadList.BundleExtension;
					}
					else
						item1._cachePath = node._path + name + UDownloadList.BundleExtension;
				}
			}
			else
			{
				_jobs[job]._state = State.Failed;
				if(completer != null)
					completer(job);
				bundle.Unload(true);
				return;
			}
		}
		else if(_jobs[job]._state == State.Failed || _jobs[job]._state == State.Cancelled)
		{
			node.Loader(item._path, job);
			if(_jobs[job]._retries <= 0)
			{
				// Once retries are used up, the failed item stays in _items and is counted in
				// _downloadFails instead, so it is not claimed again.
				list._downloadFails++;
				node._items--;
			}
		}
		else if(!node._paused && item != null)
		{
			switch(item._bundle)
			{
				case UDownloadList.Bundle.CompressedBundle:
				case UDownloadList.Bundle.UncompressedBundle:
				{
					node.Loader(item._path, job);
					node._items--;
					list.RemoveDownloaded(item);
					break;
				}
				case UDownloadList.Bundle.ZippedBundle:
				case UDownloadList.Bundle.ZippedRaw:
				{
					State state = _jobs[job]._state;

					// Only one zipped bundle is kept loaded at a time; the previous one is
					// unloaded first.
					if(_zippedBundle != null)
						_zippedBundle.Unload(true);
					_zippedBundle = _jobs[job]._www.assetBundle;

					if(_zippedBundle == null || _zippedBundle.mainAsset as TextAsset == null)
					{
						if(_zippedBundle != null)
						{
							_zippedBundle.Unload(true);
							_zippedBundle = null;
						}
						_jobs[job]._state = State.Failed;
					}
					else
					{
						TextAsset asset = (TextAsset)_zippedBundle.mainAsset;
						if(asset != null)
						{
							byte[] bytes = asset.bytes;
							_zippedBundle.Unload(true);
							_zippedBundle = null;

							// Only the first local entry of the archive is extracted. The file is
							// written as cachePath/size.version, matching the layout that
							// ListCaches and IsCached read.
							UZip.Archive archive = new UZip.Archive(bytes);
							UZip.Entry entry = archive.ReadLocal();

							if(item._cachePath.EndsWith(UDownloadList.ZipExtension) || item._cachePath.EndsWith(UDownloadList.BundleExtension))
							{
								Directory.CreateDirectory(item._cachePath);
								item._cachePath += "/" + entry.Size + "." + item._version;
							}
							using(FileStream stream = new FileStream(item._cachePath, FileMode.Create))
								archive.ExtractLocal(entry, stream);
						}
						else
						{
							_zippedBundle.Unload(true);
							_zippedBundle = null;
							_jobs[job]._state = State.Failed;
						}
					}

					node.Loader(item._path, job);
					// The state from before extraction is restored after the loader has seen any
					// extraction failure.
					_jobs[job]._state = state;
					if(_jobs[job]._retries <= 0)
					{
						node._items--;
						list.RemoveDownloaded(item);
					}
					break;
				}
			}
		}

		// The caller's completer runs once, when no item is left unclaimed or still downloading in
		// another slot, and temporarily sees the list's WWW in the slot.
		if(node._paused || list.Remains(node._items) || node._items > 0)			return;

		if(completer != null)
		{
			WWW process = _jobs[job]._www;
			_jobs[job]._www = list._www;
			completer(job);
			_jobs[job]._www = process;
		}

		if(list._www != null)
		{
			list._www.Dispose();
			list._www = null;
		}
	}

	/// <summary>
	/// Returns the single file of each subdirectory of path and skips directories holding any other
	/// number of files.
	/// </summary>
	private static List<string> ListCaches(string path)
	{
		List<string> caches = new List<string>();
		foreach(string dir in Directory.GetDirectories(path, "*"))
		{
			string[] files = Directory.GetFiles(dir, "*.*");
			if(files.Length == 1)
				caches.Add(files[0]);
		}
		return caches;
	}

	public static bool ValidateError(int job)
	{
		return _jobs[job]._www.error == null;
	}
}

public static class UDownloadExtra
{
	/// <summary>
	/// For non-immediate lists, Unity's cache decides for regular bundles, and zipped items found
	/// there fall through to the file check. A cached file is valid when its version matches and
	/// its length is at least the recorded size but below ten times it; for size 1000, lengths 1000
	/// to 9999 pass. Stale files or directories are deleted.
	/// </summary>
	public static bool IsCached(this UDownloadList.Item item, UDownload.Node node, string url)
	{
		if(!node._list._immediate)
		{
			if(Caching.IsVersionCached(url, item._version))
			{
				if(item._bundle == UDownloadList.Bundle.CompressedBundle || item._bundle == UDownloadList.Bundle.UncompressedBundle)
					return true;
			}
			else
			{
				return false;
			}
		}

		if(node._caches == null)
			return false;

		int[] cachedVersionSize;
		if(!node._caches.TryGetValue(item._cachePath, out cachedVersionSize))
			return false;

		FileInfo file = new FileInfo(item._cachePath + "/" + cachedVersionSize[1] + '.' + cachedVersionSize[0]);
		if(file.Exists)
		{
			if(cachedVersionSize[0] == item._version)
			{
				long size = file.Length;
				if(cachedVersionSize[1] <= size && cachedVersionSize[1] * 10 > size)
					return true;
			}
			file.Delete();
		}
		else if(Directory.Exists(item._cachePath))
			Directory.Delete(item._cachePath, true);
		else if(File.Exists(item._cachePath))
			File.Delete(item._cachePath);
		return false;
	}

	/// <summary>
	/// Claims the next usable item for the slot, starting at index fails plus items in flight.
	/// Rejected items are counted as fails and stepped over. Cached items are removed from the list
	/// and the index stays put, so the shifted item is examined next.
	/// </summary>
	public static void NextItem(this UDownloadList list, int job)
	{
		UDownload.Node node = UDownload._jobs[job]._node;

		for(int i = list._downloadFails + node._items; i < list._items.Count; )
		{
			UDownloadList.Item item = list._items[i];

			bool? evaluate = node.Evaluator(item._path);

			if(!evaluate.HasValue)
			{
				node._paused = true;
				UDownload._jobs[job]._item = null;
				break;
			}
			else if(!evaluate.Value)
			{
				list._downloadFails++;
				i++;
				continue;
			}

			UDownload._jobs[job]._item = item;

			if(item._bundle == UDownloadList.Bundle.ZippedBundle || item._bundle == UDownloadList.Bundle.ZippedRaw)
			{
				// For example, a ZippedBundle item "ui_atlas" has cachePath ending
				// "ui_atlas.unity3d", giving the URL base + "ui_atlas.unity3d.bytes.unity3d".
				UDownload._jobs[job]._url = node._path + Path.GetFileName(item._cachePath) + UDownloadList.ZipExtension + UDownloadList.BundleExtension;

				if(IsCached(item, node, UDownload._jobs[job]._url))
				{
					int[] cachedVersionSize = node._caches[item._cachePath];
					item._cachePath += "/" + cachedVersionSize[1] + '.' + cachedVersionSize[0];
					node.Loader(item._path, job);
					list.RemoveDownloaded(item);
					continue;
				}
			}
			else
			{
				UDownload._jobs[job]._url = item._cachePath;

				// With a loader set, regular bundles are always downloaded so the loader runs for
				// them.
				if(node._loader == null && IsCached(item, node, UDownload._jobs[job]._url))
				{
					list.RemoveDownloaded(item);
					continue;
				}
			}
			return;
		}

		UDownload._jobs[job]._item = null;
	}

	/// <summary>
	/// True while some item is neither failed nor claimed. With 5 items, 1 fail and 3 in flight,
	/// one is left.
	/// </summary>
	public static bool Remains(this UDownloadList list, int items)
	{
		return list._items.Count > list._downloadFails + items;
	}

	/// <summary>
	/// The successful item goes into the static _history keyed by path and is dropped from _items.
	/// </summary>
	public static void RemoveDownloaded(this UDownloadList list, UDownloadList.Item item)
	{
		UDownloadList._history[item._path] = item;
		list._items.Remove(item);
		list._downloadSucceeds++;
	}
}
