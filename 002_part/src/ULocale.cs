/*
 * Keeps a list of languages with Unknown at index 0 and tracks a current index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ULocale
{
	public static int _current;
	public static List<SystemLanguage> _languages = new List<SystemLanguage>()
	{
		SystemLanguage.Unknown,
	};

	public static SystemLanguage currentLanguage
	{
		get
		{
			return _languages[_current];
		}
		// Inserts before the first later entry greater than value, keeping entries after index 0
		// in ascending order.
		set
		{
			for(int i = 1; i < _languages.Count; ++i)
				if(value < _languages[i])
				{
					_current = i;
					_languages.Insert(i, value);
					return;
				}
			_current = _languages.Count;
			_languages.Add(value);
		}
	}
}
