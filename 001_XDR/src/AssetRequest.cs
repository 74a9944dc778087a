/*
 * Plain data holders used by DownloadScript: wwwListItem caches a WWW per path for coroutine
 * loads, AssetRequest tracks one queued asynchronous bundle load, and AssetFile keeps a bundle
 * opened straight from disk together with the script that asked for it.
 */
using UnityEngine;

public class wwwListItem
{
	public WWW		m_www;
	public string	m_strPath;

    public wwwListItem ()
    {
    }
}

public class AssetRequest
{
	public string				m_strScriptName;
	public WWW					m_www;
	public AssetBundleRequest	m_request;
	public string				m_strObjectName;
	public bool					m_bLoadComplete;
	public string				m_strBundlePath;
	public bool					m_bOneObject;
	
	public AssetRequest()
	{
		m_bLoadComplete 	= false;
		m_bOneObject		= true;
		m_strScriptName		= string.Empty;
		m_strObjectName 	= string.Empty;
	}
}

public class AssetFile
{
	public AssetBundle	m_asset;
	public string		m_strScriptName;
	public AssetFile()
	{
		m_asset = null;
		m_strScriptName = string.Empty;
	}
}
