/*
 * Static shared lists: paths waiting for DownloadScript's next batched async load, and the assets
 * that batch produced, keyed by object name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LoadedAssetBundleData
{	
	public string 	m_strObjectName;
	public UnityEngine.Object 	m_object;
	
	public LoadedAssetBundleData()
	{
		m_strObjectName = string.Empty;
		m_object = null;
	}
}

public static class LoadAssetData
{	
	public static LinkedList<string> m_strLoadPath = new LinkedList<string>();	
	public static LinkedList<LoadedAssetBundleData> m_loadData = new LinkedList<LoadedAssetBundleData>();
}
