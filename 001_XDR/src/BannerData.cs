/*
 * Tracks rolling banner image files by name and revision, together with the download base URL and
 * a version number, and keeps the banner folder in step with that list. LoadMaster and SaveMaster
 * move this state to and from a file. SetMaster compares an incoming list with the stored one and
 * deletes local files whose revision went up or that are not yet recorded. It then adopts the new
 * list and runs CleanUp to remove files that are no longer listed, and it returns the names whose
 * deletion failed.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class BannerData
{	
	public static int								m_nVersion = 0;
	public static string							m_strURL = string.Empty;
	/// <summary>
	/// Maps banner file name to revision number; the names are matched against plain file names in
	/// the banner folder.
	/// </summary>
	public static Dictionary<string, int>			m_dicBannerInfo = new Dictionary<string, int>();
	
	
	// 0보다 작음 - 실패, 0이상 - 성공
	public static int GetIndex(string file)
	{
		int index = 0;
		foreach(KeyValuePair<string, int> element in m_dicBannerInfo)
		{
			if (file.CompareTo(element.Key) == 0)
				return index;
			index++;
		}
		return -1;
	}
	
	// 사용하지 않는
	// 파일 목록 확인 후 정리
	public static List<string> CleanUp()
	{
		List<string> list = new List<string>();
		if (Directory.Exists(GamePath.Banner))
		{
			string[] fileList = Directory.GetFiles(GamePath.Banner);
			foreach (string path in fileList)
			{
				string file = Path.GetFileName(path);
				// Files still listed are kept; every other file is deleted, and names for which
				// CUtility.DeleteFile returned false are reported.
				if (m_dicBannerInfo.ContainsKey(file))
					continue;
				
				if (!CUtility.DeleteFile(path))
				{
					list.Add(file);
				}
			}
		}
		return list;
	}
	
	

	public static void LoadMaster()
	{
		CYLERIX_FISHING_RollingBannerMastToC msg = CUtility.LoadMessageFromFile<CYLERIX_FISHING_RollingBannerMastToC>(GamePath.BannerInfoPath);
		// A null message leaves the in-memory state as it was.
		if (null == msg)
			return;
		
		m_nVersion		= msg.nVersion;
		m_strURL		= msg.strURL;
		m_dicBannerInfo	= msg.mapBannerInfo;
	}
	
	public static void SaveMaster()
	{
		CYLERIX_FISHING_RollingBannerMastToC msgTemp	= new CYLERIX_FISHING_RollingBannerMastToC();
		msgTemp.nVersion			= m_nVersion;
		msgTemp.strURL				= m_strURL;
		msgTemp.mapBannerInfo 		= m_dicBannerInfo;
		
		CUtility.SaveMessageToFile(msgTemp, GamePath.BannerInfoPath);
	}

	public static List<string> SetMaster( CYLERIX_FISHING_RollingBannerMastToC msg )
	{
		List<string> list = new List<string>();
		
		_DebugPrintMaster();
		_DebugPrint(msg);
		
		// 배너 정보 갱신
		// 파일 존재 여부 확인
		// -> 없거나 파일이 바뀐 경우 다운로드 명령
		
		if (Directory.Exists(GamePath.Banner))
		{
			foreach(KeyValuePair<string, int> element in msg.mapBannerInfo)
			{
				string path = GamePath.Banner + "/" + element.Key;
				if (true == m_dicBannerInfo.ContainsKey(element.Key))
				{
					int newRevision = element.Value;
					int oldRevision = m_dicBannerInfo[element.Key];
					// Only a higher revision triggers deletion; an equal or lower revision keeps
					// the current file.
					if (oldRevision < newRevision)
					{
						if (!CUtility.DeleteFile(path))
						{
							list.Add(element.Key);
						}
					}
				}
				else if (File.Exists(path))
				{
					if (!CUtility.DeleteFile(path))
					{
						list.Add(element.Key);
					}
				}
			}
		}
		
		
		// 다운 받아야 할 목록
		if (0 < list.Count)
		{
			m_strURL		= msg.strURL;
			m_dicBannerInfo	= msg.mapBannerInfo;
			
			foreach(string fail in list)
			{
				if (m_dicBannerInfo.ContainsKey(fail))
				{
					m_dicBannerInfo.Remove(fail);
				}
			}
		}
		else
		{
			m_nVersion		= msg.nVersion;
			m_strURL		= msg.strURL;
			m_dicBannerInfo	= msg.mapBannerInfo;	
		}
		
		_DebugPrintMaster();
		// CleanUp runs against the list just adopted, so files for banners dropped from it are
		// deleted; its own failures are not added to the result.
		CleanUp();
		
		return list;
	}
	
	public static void _DebugPrintMaster()
	{
		_DebugPrint(new CYLERIX_FISHING_RollingBannerMastToC()
		{
			nVersion = m_nVersion,
			strURL = m_strURL,
			mapBannerInfo = m_dicBannerInfo
		});
	}
	
	public static void _DebugPrint(CYLERIX_FISHING_RollingBannerMastToC msg)
	{
		foreach(KeyValuePair<string, int> element in msg.mapBannerInfo)
		{
		}
	}
}
