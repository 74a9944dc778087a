/*
 * Keeps achievement definitions and the player's achievement progress in static lists, and records
 * newly completed achievement ids per world in PlayerPrefs. Definitions arrive through LoadMaster
 * or SetMaster, progress through SetAchieveInfo, and lookups by id search these lists linearly.
 * SetAchieveComplete needs the definitions to be loaded first, because it reads the target count
 * and the world from them. It then appends the id to a comma-separated string that
 * GetNewAchieveCompleted parses back and ClearNewAchieveCompleted deletes.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
using System.Text;

public class AchieveData
{
	/// <summary>
	/// One key per world for the list of newly completed ids; {0:D} writes the integer in decimal,
	/// so world 3 gives AchieveData.new.3.
	/// </summary>
	private const string AchieveNewKeyFormat = "AchieveData.new.{0:D}";
	private const char CharSeparator = ',';

	public static int	m_nVersion	= 0;
	/// <summary>
	/// Definitions, searched by nId; SetMastData replaces the whole list object.
	/// </summary>
	private static List<_FISHING_AchieveMastInfo> m_mastList = new List<_FISHING_AchieveMastInfo>(); 
	/// <summary>
	/// Per-player progress; SetAchieveInfo replaces it wholesale and SetAchieveComplete edits its
	/// entries.
	/// </summary>
	private static List<_FISHING_AchieveInfo> m_infoList = new List<_FISHING_AchieveInfo>(); 

	public static void LoadMaster()
	{
		SetMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_AchieveMastToC>( GamePath.AchieveMastInfoPath ) );
	}

	public static void SetMaster( CYLERIX_FISHING_AchieveMastToC msg )
	{
		if( null == msg )
			return;

		m_nVersion		= msg.nVersion;
		
		SetMastData( msg.vecInfo );
	}

	public static void SetMastData( List<_FISHING_AchieveMastInfo> dataList )
	{
		// Clear empties the list held so far, which is whatever list was passed in last time. The
		// field then points at the caller's new list, which is not copied.
		m_mastList.Clear();
		m_mastList = dataList;
	}

	public static List<_FISHING_AchieveMastInfo> GetMastData()
	{
		return m_mastList;
	}

	public static string GetAchieveTitle( int nId )
	{
		_FISHING_AchieveMastInfo mastInfo = GetMastData(nId);
		string strTitle = string.Empty;

		if( null != mastInfo )
		{
			strTitle = mastInfo.strTitle;
		}

		return strTitle;
	}
	
	/// <summary>
	/// Linear search where the first entry with a matching nId wins; null means the id is unknown.
	/// </summary>
	public static _FISHING_AchieveMastInfo GetMastData(int nId)
	{
		foreach( _FISHING_AchieveMastInfo data in m_mastList )
		{
			if( data.nId == nId )
				return data;
		}

		return null;
	}

	public static void SetAchieveInfo( CYLERIX_FISHING_User_AchieveInfoToC msg )
	{
		if( null == msg )
			return;

		SetAchieveInfo( msg.vecAchieve );
	}

	
	// 유저가 지금까지 얼마나 업적을 달성했나 정보만 있으면 된다.
	public static void SetAchieveInfo( List< _FISHING_AchieveInfo > infolist )
	{
		m_infoList.Clear();

		m_infoList		= infolist;
		
		_DebugPrint(m_infoList);
	}

	public static List<_FISHING_AchieveInfo> GetAchieveInfo()
	{
		return m_infoList;
	}


	public static _FISHING_AchieveInfo GetAchieveInfo( int nId )
	{
		foreach( _FISHING_AchieveInfo info in m_infoList )
		{
			if( info.nId == nId )
				return info;
		}

		return null;
	}

	public static void SetAchieveComplete( int nId )
	{
		_FISHING_AchieveMastInfo mastInfo = GetMastData(nId);
		_FISHING_AchieveInfo info = GetAchieveInfo(nId);

		if( null != mastInfo )
		{
			if( null != info )
			{
				// Marks progress as full by copying the target count. When no progress entry is
				// loaded for this id nothing is changed here, but the id is still recorded as new
				// below.
				info.nAchieveCount		= mastInfo.nTargetCount;
			}

			// Ids are grouped by the definition's world, so GetNewAchieveCompleted must be asked
			// with that same world number.
			string sKey = string.Format(AchieveNewKeyFormat, mastInfo.nWorld);
			string sData = string.Empty;
			if (PlayerPrefs.HasKey(sKey))
			{
				sData = PlayerPrefs.GetString(sKey, string.Empty);
			}

			// The separator is added only when something is already stored: with "12,15" stored
			// and nId 20 the result is "12,15,20". Nothing stops the same id from being appended
			// twice.
			if (sData.Length > 0)
			{
				sData += CharSeparator;
			}
				
			sData += nId.ToString();
			PlayerPrefs.SetString(sKey, sData);
			// Save writes PlayerPrefs to disk so the new-completion marks persist.
			PlayerPrefs.Save();
		}
	}

	public static List<int> GetNewAchieveCompleted(int nWorld)
	{
		List<int> vecData = new List<int>();

		string sKey = string.Format(AchieveNewKeyFormat, nWorld);
		string sData = string.Empty;

		if (PlayerPrefs.HasKey(sKey))
		{
			sData = PlayerPrefs.GetString(sKey, string.Empty);
		}

		if (sData.Length > 0)
		{
			string[] vecStr = sData.Split(CharSeparator);
			int nData = 0;
			for (int i = 0; i < vecStr.Length; ++i)
			{
				// Pieces that are not integers, such as the empty piece from two separators in a
				// row, are skipped instead of failing the whole read.
				if (int.TryParse(vecStr[i], out nData))
				{
					vecData.Add(nData);
				}
			}
		}

		return vecData;
	}

	public static void ClearNewAchieveCompleted(int nWorld)
	{
		string sKey = string.Format(AchieveNewKeyFormat, nWorld);
		// Deleting the key empties that world's list; Save is called only when a key existed.
		if (PlayerPrefs.HasKey(sKey))
		{
			PlayerPrefs.DeleteKey(sKey);
			PlayerPrefs.Save();
		}
	}
	
	

	
	public static void _DebugPrint( List<_FISHING_AchieveInfo> listInfo )
	{
		foreach( _FISHING_AchieveInfo info in listInfo )
		{
			_DebugPrint(info);
		}
	}
	
	public static void _DebugPrint(_FISHING_AchieveInfo info)
	{
	}

	public static void _DebugPrint(_FISHING_AchieveMastInfo data)
	{
	}

	public static void _DebugPrint( List<_FISHING_AchieveMastInfo> list )
	{
		foreach( _FISHING_AchieveMastInfo data in list )
		{
			_DebugPrint(data);
		}
	}	

	public static void _DebugPrintMaster()
	{
		_DebugPrint(m_mastList);
	}
}
