/*
 * A manifest component, stored in a list bundle, that names the items to download with their
 * version and bundle kind. UDownload removes successful items from _items and keeps failed ones at
 * the front, counting both.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UDownloadList : MonoBehaviour
{
	public const int iOS = 0;
	public const int Android = 1;
	public static RuntimePlatform[] TargetPlatforms = { RuntimePlatform.IPhonePlayer, RuntimePlatform.Android };
	public static string[] TargetNames = { "iOS", "Android" };
	public static int targetPlatform
	{
		get
		{
			// Unknown platforms clamp to index 0, so an editor run reports "iOS".
			return Mathf.Min(Mathf.Max(Array.IndexOf(TargetPlatforms, Application.platform), 0), TargetPlatforms.Length - 1);
		}
	}
	public static string targetName
	{
		get
		{
			return TargetNames[targetPlatform];
		}
	}

	public const string ZipExtension = ".bytes";
	public const string BundleExtension = ".unity3d";

	public enum Bundle
	{
		CompressedBundle,
		UncompressedBundle,
		ZippedBundle,
		ZippedRaw,
	};

	/// <summary>
	/// When set, items skip Unity's versioned cache and rely on file-based cache checks.
	/// </summary>
	public bool _immediate;
	[Serializable]
	public class Item
	{
		public string _path;
		public int _version;
		public Bundle _bundle;
		[NonSerialized]
		public string _cachePath;

		public Item(string path, int version, Bundle bundle)
		{
			_path = path;
			_version = version;
			_bundle = bundle;
		}
	}
	public static Dictionary<string, Item> _history = new Dictionary<string, Item>();

	public List<Item> _items;

	[NonSerialized]
	public int _downloadSucceeds;
	[NonSerialized]
	public int _downloadFails;
	[NonSerialized]
	public WWW _www;

	public Item item
	{
		get
		{
			// Returns the first item that has not failed, since failed items occupy the first
			// _downloadFails slots.
			return _downloadFails < _items.Count ? _items[_downloadFails] : null;
		}
	}
	public int count
	{
		get
		{
			// Total item count: items still listed plus those already removed as successes.
			return _items.Count + _downloadSucceeds;
		}
	}
	public int remains
	{
		get
		{
			return _items.Count - _downloadFails;
		}
	}
	public int downloads
	{
		get
		{
			return _downloadSucceeds + _downloadFails;
		}
	}

	public void RemoveDownloaded()
	{
		Item item = _items[_downloadFails];
		_history[item._path] = item;
		_items.RemoveAt(_downloadFails);
		++_downloadSucceeds;
	}

	public Item FindPath(string path)
	{
		return _items.Find(delegate(Item i) { return i._path == path; });
	}

	public void AddPath(string path, int version, Bundle bundle)
	{
		_items.Add(new Item(path, version, bundle));
	}
}
