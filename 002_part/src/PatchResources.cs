/*
 * Stores atlases and strings by index, with optional per-language overrides. Base entries live in
 * _atlases and _strings; each override sits in _localizedAtlases or _localizedStrings beside a key
 * in _atlasLocales or _stringLocales that packs the index in the upper 16 bits and the language in
 * the lower 16. Lookups scan those keys linearly, and each add or remove touches the value list
 * and key list together so their positions stay aligned. Passing SystemLanguage.Unknown to the
 * getters and setters selects the base lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PatchResources : MonoBehaviour
{
	public List<PatchWorker.Atlas> _atlases;
	public List<PatchWorker.Atlas> _localizedAtlases;
	public List<int> _atlasLocales;
	public List<PatchFont> _fonts;
	public List<string> _strings;
	public List<string> _localizedStrings;
	public List<int> _stringLocales;
	/// <summary>
	/// Key names indexed by their integer id, filled by CopyStringKeys.
	/// </summary>
	public List<string> _stringKeys = new List<string>();

	/// <summary>
	/// Returns the position of the override for index and locale, or -1; index 3 with locale value
	/// 10 matches key 3 &lt;&lt; 16 | 10 = 196618.
	/// </summary>
	public int IndexOfLocalizedAtlas(int index, SystemLanguage locale)
	{
		for (var localeId = 0; localeId < _localizedAtlases.Count; localeId++)
		{
			var entry = _atlasLocales[localeId];
			if (entry >> 16 == index && (entry & 0xffff) == (int)locale)
			{
				return localeId;
			}
		}
		return -1;
	}

	public PatchWorker.Atlas LocalizedAtlas(int index, SystemLanguage locale)
	{
		if (locale == SystemLanguage.Unknown)
		{
			return index < _atlases.Count ? _atlases[index] : null;
		}
		
		var found = IndexOfLocalizedAtlas(index, locale);
		return found >= 0 ? _localizedAtlases[found] : null;
	}

	/// <summary>
	/// For Unknown, replaces the base atlas or appends when index is past the end; otherwise
	/// replaces a matching override or appends a new one together with its key.
	/// </summary>
	public void LocalizeAtlas(int index, SystemLanguage locale, PatchWorker.Atlas atlas)
	{
		if (locale == SystemLanguage.Unknown)
		{
			if (index < _atlases.Count)
			{
				_atlases[index] = atlas;
			}
			else
			{
				_atlases.Add(atlas);
			}
			return;
		}

		var localeId = 0;
		for (; localeId < _localizedAtlases.Count; localeId++)
		{
			var entry = _atlasLocales[localeId];
			if (entry >> 16 == index && (entry & 0xffff) == (int)locale)
			{
				_localizedAtlases[localeId] = atlas;
				break;
			}
		}
		if (localeId >= _localizedAtlases.Count)
		{
			_localizedAtlases.Add(atlas);
			_atlasLocales.Add(index << 16 | (int)locale);
		}
	}

	public void UnlocalizeAtlas(int index, SystemLanguage locale)
	{
		var localeId = IndexOfLocalizedAtlas(index, locale);
		if (localeId >= 0)
		{
			_localizedAtlases.RemoveAt(localeId);
			_atlasLocales.RemoveAt(localeId);
		}
	}

	/// <summary>
	/// Inverts the name-to-id map into a list indexed by id, padding gaps with empty strings; {"a":
	/// 2} gives ["", "", "a"].
	/// </summary>
	public void CopyStringKeys(Dictionary<string, int> stringKeys)
	{
		_stringKeys.Clear();
		foreach (var entry in stringKeys)
		{
			while (_stringKeys.Count <= entry.Value)
			{
				_stringKeys.Add(String.Empty);
			}
			_stringKeys[entry.Value] = entry.Key;
		}
	}

	public int IndexOfLocalizedString(int index, SystemLanguage locale)
	{
		for (var localeId = 0; localeId < _localizedStrings.Count; localeId++)
		{
			var entry = _stringLocales[localeId];
			if (entry >> 16 == index && (entry & 0xffff) == (int)locale)
			{
				return localeId;
			}
		}
		return -1;
	}

	public string LocalizedString(int index, SystemLanguage locale)
	{
		if (locale == SystemLanguage.Unknown)
		{
			return index < _strings.Count ? _strings[index] : String.Empty;
		}

		var found = IndexOfLocalizedString(index, locale);
		return found >= 0 ? _localizedStrings[found] : String.Empty;
	}

	/// <summary>
	/// Returns the base string first, paired with Unknown, then the overrides for index in
	/// ascending locale value, with allLocales parallel to the result. A required locale with no
	/// override still appears, as an empty string. With required value 14 and overrides for 10 and
	/// 5, the locales come out Unknown, 5, 10, 14.
	/// </summary>
	public List<string> LocalizedStrings(int index, SystemLanguage requiredLocale, out List<SystemLanguage> allLocales)
	{
		var outputStrings = new List<string>();
		allLocales = new List<SystemLanguage>();

		outputStrings.Add(index < _strings.Count ? _strings[index] : String.Empty);
		allLocales.Add(SystemLanguage.Unknown);
		if (requiredLocale != SystemLanguage.Unknown)
		{
			outputStrings.Add(String.Empty);
			allLocales.Add(requiredLocale);
		}
		for (var localeId = 0; localeId < _localizedStrings.Count; localeId++)
		{
			var entry = _stringLocales[localeId];
			if (entry >> 16 == index)
			{
				var checkingLocale = (SystemLanguage)(entry & 0xffff);

				// Insertion starts after position 0 so the base string stays first; an override
				// for a locale already listed replaces its text, which also fills the required
				// placeholder.
				var moveId = 1;
				for (; moveId < allLocales.Count; moveId++)
				{
					if ((int)checkingLocale < (int)allLocales[moveId])
					{
						outputStrings.Insert(moveId, _localizedStrings[localeId]);
						allLocales.Insert(moveId, checkingLocale);
						break;
					}
					else if (checkingLocale == allLocales[moveId])
					{
						outputStrings[moveId] = _localizedStrings[localeId];
						break;
					}
				}
				if (moveId >= allLocales.Count)
				{
					outputStrings.Add(_localizedStrings[localeId]);
					allLocales.Add(checkingLocale);
				}
			}
		}

		return outputStrings;
	}

	public void LocalizeString(int index, SystemLanguage locale, string localizedString)
	{
		if (locale == SystemLanguage.Unknown)
		{
			if (_strings.Count > index)
			{
				_strings[index] = localizedString;
			}
			else
			{
				_strings.Add(localizedString);
			}
			return;
		}

		var localeId = 0;
		for (; localeId < _localizedStrings.Count; localeId++)
		{
			var entry = _stringLocales[localeId];
			if (entry >> 16 == index && (entry & 0xffff) == (int)locale)
			{
				_localizedStrings[localeId] = localizedString;
				break;
			}
		}
		if (localeId >= _localizedStrings.Count)
		{
			_localizedStrings.Add(localizedString);
			_stringLocales.Add(index << 16 | (int)locale);
		}
	}

	public void UnlocalizeString(int index, SystemLanguage locale)
	{
		var localeId = IndexOfLocalizedString(index, locale);
		if (localeId >= 0)
		{
			_localizedStrings.RemoveAt(localeId);
			_stringLocales.RemoveAt(localeId);
		}
	}

	/// <summary>
	/// Removes every override of index; the position advances only when nothing was removed, since
	/// a removal shifts the next entry into place.
	/// </summary>
	public void UnlocalizeStrings(int index)
	{
		var localeId = 0;
		while (localeId < _localizedStrings.Count)
		{
			if (_stringLocales[localeId] >> 16 == index)
			{
				_localizedStrings.RemoveAt(localeId);
				_stringLocales.RemoveAt(localeId);
			}
			else
			{
				++localeId;
			}
		}
	}
}
