/*
 * Holds no state of its own; every instance works on the static LoadAssetData lists.
 */
using UnityEngine;
using System;

public class LoadAssetDataManager
{
	public LoadAssetDataManager()
	{
		
	}
	
	/// <summary>
	/// Adds a path to the pending batch only if it is not already queued; the next SceneChange
	/// consumes the list.
	/// </summary>
	public void AddLoadData( string strPath )
	{
		foreach(string path in LoadAssetData.m_strLoadPath)
		{
			if( strPath == path )
			{
				return;
			}
		}
		LoadAssetData.m_strLoadPath.AddLast(strPath);
	}
	
	/// <summary>
	/// Returns the first stored asset with that name, or null; an earlier entry wins over later
	/// duplicates.
	/// </summary>
	public UnityEngine.Object GetLoadData( string strObjectName )
	{
		foreach(LoadedAssetBundleData Data in LoadAssetData.m_loadData )
		{
			if( Data.m_strObjectName == strObjectName )
			{
				return Data.m_object;
			}
		}
		return null;
	}
	
	public void SetAssetBundle( string strObjectName, UnityEngine.Object obj)
	{
		LoadedAssetBundleData ListItem 	= new LoadedAssetBundleData();
		ListItem.m_strObjectName 	= strObjectName;
		ListItem.m_object			= obj;		
		LoadAssetData.m_loadData.AddLast( ListItem );
	}
	
	/// <summary>
	/// Clears the stored assets only when a DownloadScript exists, after it has unloaded all its
	/// bundles.
	/// </summary>
	public void UnloadAll()
	{
		if( DownloadManager.dwScript != null )
		{
			DownloadManager.dwScript.UnLoadAssetbundle();
			LoadAssetData.m_loadData.Clear();
		}
	}
}
