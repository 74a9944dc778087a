/*
 * Downloads the default mul file, then loads asset bundles and moves to the next scene, living
 * across scenes as DownloadManager.dwScript. Initialize asks the Caramel controller for the
 * download; its completion sets the success flag and calls SceneChange. SceneChange first starts
 * any paths queued in LoadAssetData and only loads the success or failure scene once none are
 * pending. Asynchronous loads are AssetRequest entries whose WWW objects Update polls, one
 * completion per frame, raising m_loadAsyncEventHandler; LoadFromHAB instead runs a coroutine that
 * raises m_loadSyncEventHandler.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Handlers receive the object name and the bundle's main asset, or null on failure; the async form
/// adds the requesting script name so listeners can pick out their own results.
/// </summary>
public delegate void LoadAssetbundleDelegate(string strObjectName, UnityEngine.Object obj);
public delegate void LoadAssetbundleAsyncDelegate(string strObjectName, UnityEngine.Object obj, string scriptName);

public class DownloadScript : MonoBehaviour
{
	#region handler
	public event LoadAssetbundleDelegate	m_loadSyncEventHandler;
	public event LoadAssetbundleAsyncDelegate m_loadAsyncEventHandler;
	#endregion
    #region Variable
    /// <summary>
    /// WWW objects cached by path for LoadFromHAB, so repeated loads of a path share one download.
    /// </summary>
    private LinkedList<wwwListItem> m_wwwList 
                                    = new LinkedList<wwwListItem>();

    private LinkedList<AssetRequest> m_wwwRequest 
                                    = new LinkedList<AssetRequest>();

    private WWW                     m_www               = null;
    /// <summary>
    /// How many entries of m_wwwRequest have finished; Update compares it with the list size to
    /// detect the end of a batch.
    /// </summary>
    private int                     m_iAsyncLoadCount   = 0;

    /// <summary>
    /// Spawned from the animationObject prefab on the first DownloadStart, then only shown or
    /// hidden.
    /// </summary>
    private GameObject              m_animationObject   = null;
    public GameObject               animationObject              = null;
    private int                     m_iConnectCount     = 0;
    public string                   m_strFileName       = string.Empty;
    private bool                    m_bDownloadSuc      = false;
    private bool                    m_bSyncLoadStart    = false;
    private UnityEngine.Object      m_object            = null;

    private string m_strDefaultName = "http://down.gameportal.example/mul/sfishing/Iphone/default.mul";
    private Dictionary<string, AssetFile> 
                                    m_mapAssetFile = new Dictionary<string, AssetFile>();
    private bool                    m_bAsyncLoadStart   = false;
    private DownloadScene           m_downloadScene     = null;
    /// <summary>
    /// Set by UnLoadAssetbundle to stop Update polling until the next load call.
    /// </summary>
    private bool                    m_bUnload           = false;
    /// <summary>
    /// Later requests for a bundle path that is still loading; DispatchLoadedRequests answers them
    /// when it finishes.
    /// </summary>
    private LinkedList<AssetRequest> m_loadedRequest     = new LinkedList<AssetRequest>();

    public DateTime                 startDownloadMul;
    public TimeSpan                 _elapsedTime;
    public bool                     downloadCompleted = false;   //file(mul) download completed ?   
    public bool                     m_downloadFailed  = false;   //mul download failed ?
	#endregion
    #region Properties
    /// <summary>
    /// Empty until the default download completes, then the time since Initialize in TimeSpan
    /// format.
    /// </summary>
    public string elapsedTime
    {
        get
        {
            if (downloadCompleted == false)
            {
                return string.Empty;
            }
            
            return string.Format("{0}", _elapsedTime);
        }
    }
    #endregion
    #region Start Update
    void Start ()
	{
        CaramelBehaviour.AddHandler(ref Caramel.instance.OnError, new Caramel.Handler(OnError));
		
		if(Global.isUseHABLoad)
		{
            Initialize();
        }
        else
        {
            DefaultFileDownComplete( null );
        }
	}

    /// <summary>
    /// Resets completion flags and timing, finds the DownloadScene view, and asks the controller to
    /// fetch default.mul with DefaultFileDownComplete on completion and OnFileDownloaded per file.
    /// </summary>
    public void Initialize()
    {
        m_strFileName = "default.mul";

        if (m_strFileName != string.Empty)
        {
            startDownloadMul = System.DateTime.Now;
            m_iConnectCount ++;
            downloadCompleted = false;
            m_downloadFailed = false;

            FindDownloadScene();
            Caramel.instance.controller._downloadUpdateInterval = 0.001f;
            Caramel.instance.controller.DownloadUpdate(m_strFileName,
                                                       DefaultFileDownComplete,
                                                       OnFileDownloaded);
        }
    }

    private void FindDownloadScene()
    {
        m_downloadScene = null;

        GameObject sceneObj =  GameObject.Find("DownloadScene");
        if (null != sceneObj)
        {
            m_downloadScene = sceneObj.GetComponent<DownloadScene>();
        }
    }

    /// <summary>
    /// Passes each downloaded file name on to the DownloadScene view when one was found.
    /// </summary>
    private void OnFileDownloaded(string asset, object cache)
    {
        if (m_downloadScene)
        {
            m_downloadScene.OnFileDownloaded(asset);
        }
    }

    private bool? OnEvaluator(string asset)
    {
        if (m_downloadScene)
        {
            return m_downloadScene.OnDownloadEvaluator();
        }

        return true;
    }

	#endregion
    #region Handler Release
    public void LoadAssetSyncEventHandlerRelease()
    {
        m_loadSyncEventHandler=null;
    }
    public void LoadAssetAsyncEventHandlerRelease()
    {
        m_loadAsyncEventHandler=null;
    }
    #endregion

    #region Update
    /// <summary>
    /// While fewer requests have finished than are queued, handles the first whose WWW is done and
    /// not yet handled. It marks that request, answers its waiters and fires the async handler with
    /// the main asset, or with null on any error or missing bundle or asset. When all requests have
    /// finished and a batch from LoadAssetBundleStart is active, it marks success, clears the batch
    /// flag and the sync handlers, and calls SceneChange.
    /// </summary>
    void Update()
	{
        if (m_bUnload == true )
        {
            return;
        }

        if (m_wwwRequest.Count > 0 &&
           m_iAsyncLoadCount < m_wwwRequest.Count)
        {
            foreach( AssetRequest Request in m_wwwRequest)
            {
                if( null != Request.m_www &&
                   Request.m_www.isDone == true &&
                   Request.m_bLoadComplete == false)
                {
                    if( Request.m_www.error == null && Request.m_www.assetBundle != null && Request.m_www.assetBundle.mainAsset != null )
                    {
                        Request.m_bLoadComplete = true;
                        m_iAsyncLoadCount ++;
                        DispatchLoadedRequests(Request, Request.m_www.assetBundle.mainAsset);

                        if (m_loadAsyncEventHandler!=null)
                        {
                            m_loadAsyncEventHandler(Request.m_strObjectName 
                                                    , Request.m_www.assetBundle.mainAsset
                                                    , Request.m_strScriptName);
                        }
                        // Breaking limits handling to one request per frame and never resumes
                        // enumerating m_wwwRequest after handlers that could change it have run.
                        break;
                    }
                    else
                    {
                        Request.m_bLoadComplete = true;
                        m_iAsyncLoadCount ++;
                        DispatchLoadedRequests(Request, null);

                        if (m_loadAsyncEventHandler!=null)
                        {
                            m_loadAsyncEventHandler(Request.m_strObjectName, null, Request.m_strScriptName);
                        }
                        break;
                    }
                }
            }
        }
        else if( m_iAsyncLoadCount == m_wwwRequest.Count &&
          m_bAsyncLoadStart == true)
        {
            m_bDownloadSuc = true;
            m_bAsyncLoadStart = false;
            LoadAssetSyncEventHandlerRelease();
            SceneChange();
        }
	}
	#endregion
#region Default mul File Download Complete
    /// <summary>
    /// Completion for default.mul, also called with null from Start. Skipped when m_downloadFailed
    /// is set; otherwise it records the elapsed time, notifies the DownloadScene object and calls
    /// SceneChange with success set.
    /// </summary>
    private void DefaultFileDownComplete(WWW w )
    {
        if (m_downloadFailed == true)
        {
            return;
        }
        
        _elapsedTime = System.DateTime.Now - startDownloadMul;
        downloadCompleted = true;

        //Notify mul download completed
        GameObject dlToDlScene =  GameObject.Find("DownloadScene");
        if (null != dlToDlScene)
        {
            dlToDlScene.SendMessage("OnDownloadComplete"
                    , SendMessageOptions.DontRequireReceiver);
        }

        m_bDownloadSuc = true;
        SceneChange();
    }
#endregion
#region LocalFisheryLoad

    /// <summary>
    /// Routes a fishery bundle stored beside the app through the async queue; the result arrives on
    /// m_loadAsyncEventHandler under strScriptName.
    /// </summary>
    public void LoadLocalFisheryHAB(string strObjectName , string strScriptName)
    {
        string strPath = Define.GetLocalHABPath(strObjectName);
        LoadFromHABAsync(strPath , strScriptName);
    }
#endregion
#region LoadFromHAB
    /// <summary>
    /// Ignored while another coroutine load runs or for an empty path. A file missing on disk is
    /// reported at once to the sync handler with the name "null" and no object.
    /// </summary>
    public void LoadFromHAB( string path  )
	{
        // Any load call re-enables Update polling after an unload.
        m_bUnload = false;
		
		if( m_bSyncLoadStart )
		{
			return;
		}
		
		if( path == string.Empty )
		{
			return;
		}
        
        if( GetCheckPath(path) == false)
        {
            if (m_loadSyncEventHandler!=null)
            {
                m_loadSyncEventHandler("null" , null);
            }
            return;
        }
			
		m_bSyncLoadStart = true;
		
		StartCoroutine(LoadAsset(path));
	}
	
	/// <summary>
	/// Reuses the cached WWW for the path or creates and caches one, waits for it, then reports the
	/// main asset or null to the sync handler; an error also hides the progress animation. The busy
	/// flag is cleared last so the next LoadFromHAB can run.
	/// </summary>
	IEnumerator LoadAsset(string path)
    {
		m_object = null;
		string strObjectName  = GetObjectName(path);
			
		if( strObjectName == string.Empty )
		{
            if (m_loadSyncEventHandler!=null)
            {
                m_loadSyncEventHandler(string.Empty , null);
            }
            m_bSyncLoadStart = false;
			yield return 0;
		}

        m_www = null;
        foreach( wwwListItem List in m_wwwList )
	    {
		    if( List.m_strPath == path  )
		    {
				m_www = List.m_www;
                break;
		    }
	    }
		
        if (m_www == null)
		{
		    m_www = new WWW( path );
		    wwwListItem listItem = new wwwListItem();
        	listItem.m_www = m_www;
        	listItem.m_strPath = path;
        	m_wwwList.AddLast(listItem);
		}

        yield return m_www;
		
		if( m_www.error == null )
        {
            if (m_www.assetBundle != null )
            {
                m_object = m_www.assetBundle.mainAsset;
                if (m_object == null)
                {
                    if (m_loadSyncEventHandler!=null)
                    {
                       m_loadSyncEventHandler(strObjectName, null);
                    }
                }
                else if (m_loadSyncEventHandler!=null)
                {
                    m_loadSyncEventHandler(strObjectName, m_object);
                }
            }
		}
        else
        {
            //fail to download
            FailToDownload();
            if (m_loadSyncEventHandler!=null)
            {
                m_loadSyncEventHandler(strObjectName, null);
            }
        }
		
		m_bSyncLoadStart = false;
	}
#endregion
#region UnLoadAssetBundle
	/// <summary>
	/// Unloads every bundle in the sync cache and the async queue together with their loaded
	/// objects, empties those lists and the waiters, resets the counter and busy flag, and pauses
	/// Update. Bundles in m_mapAssetFile stay open.
	/// </summary>
	public void UnLoadAssetbundle()
	{
        m_bUnload = true;
		foreach( wwwListItem Item in m_wwwList)
	    {
		    if( null!=Item.m_www && null != Item.m_www.assetBundle )
		    {  
			    // Unload(true) also destroys assets already taken from the bundle, so objects
			    // handed out earlier become invalid.
			    Item.m_www.assetBundle.Unload(true);
				Item.m_strPath = string.Empty;
		    }
	    }
		
		m_wwwList.Clear();
		
		foreach( AssetRequest Item in m_wwwRequest)
	    {
		    if( null != Item.m_www && null != Item.m_www.assetBundle )
		    {  
			    Item.m_www.assetBundle.Unload(true);
				Item.m_strObjectName = string.Empty;
		    }
	    }
		
		m_wwwRequest.Clear();
        m_loadedRequest.Clear();
		
		m_iAsyncLoadCount = 0;
        m_bSyncLoadStart = false;
    }

    /// <summary>
    /// Unloads the matching async bundle while keeping its loaded assets, drops its entry and
    /// lowers the finished count to match the shorter list.
    /// </summary>
    public void UnloadAsset( string strObjectName , string strScriptName )
    {
        foreach( AssetRequest Item in m_wwwRequest)
	    {
		    if( null != Item.m_www &&
               ( null != Item.m_www.assetBundle ) &&
               Item.m_strObjectName == strObjectName&&
               Item.m_strScriptName == strScriptName)
		    {  
			    Item.m_www.assetBundle.Unload(false);
                Item.m_www = null;
                m_wwwRequest.Remove( Item );
                m_iAsyncLoadCount --;
                // Leaving right after Remove avoids enumerating a changed LinkedList, which would
                // throw.
                break;
		    }
	    }
    }
#endregion
#region MulListLoad

	/// <summary>
	/// Any name but mulList just changes scene; for mulList the text asset is parsed into mulData,
	/// and handlers and bundles are released before the scene change.
	/// </summary>
	private void MulListLoadComplete( string strObjectName , UnityEngine.Object obj)
	{		
		if( strObjectName != "mulList"  )
		{
			SceneChange();
		}
		else
		{
			if( obj )
		    {
			    TextAsset ta = (TextAsset)obj;
                if (mulData.LoadmulData(ta))
                {
                    mulData.PrintmulData();
                }
		    }
			
			LoadAssetSyncEventHandlerRelease();
			UnLoadAssetbundle();
			SceneChange();
			
		}
	}
#endregion
#region Misc
    /// <summary>
    /// Takes the text between the last slash and the last dot, cut at any _Editor marker, so
    /// .../Fish/F01_Editor.hab gives F01. A name without a dot makes Substring throw.
    /// </summary>
    private string GetObjectName(string path)
    {
		string strName = string.Empty;
        int idx = path.LastIndexOf("/");
        strName = path.Substring(idx+1);
        idx = strName.LastIndexOf(".");
        strName = strName.Substring(0, idx);
		
		idx = -1;
		idx = strName.IndexOf("_Editor");
		if( idx != -1 )
		{
			strName = strName.Substring(0 , idx);
		}
		
        return strName;
    }
	
	/// <summary>
	/// Collects the waiters for the same bundle path first, then removes and answers each, so
	/// m_loadedRequest is not changed while being enumerated.
	/// </summary>
	private void DispatchLoadedRequests( AssetRequest Request, UnityEngine.Object obj )
	{
		List<AssetRequest> pending = new List<AssetRequest>();
		foreach( AssetRequest Item in m_loadedRequest )
		{
			if( Item.m_strBundlePath == Request.m_strBundlePath )
			{
				pending.Add( Item );
			}
		}
		foreach( AssetRequest Item in pending )
		{
			m_loadedRequest.Remove( Item );
			if (m_loadAsyncEventHandler!=null)
			{
				m_loadAsyncEventHandler(Item.m_strObjectName, obj, Item.m_strScriptName);
			}
		}
	}
	
	private void FailToDownload()
	{
		if( m_animationObject != null )
		{
			m_animationObject.SetActiveRecursively( false );
		}
	}
	
	/// <summary>
	/// Only the DownloadFailed error is handled here, and its effect is to hide the progress
	/// animation.
	/// </summary>
	public void OnError()
	{
		if( Caramel.instance.error == Caramel.Error.DownloadFailed )
		{
			string strUrl = Caramel.instance.errorDescription;
			
			int iEndIdx = strUrl.LastIndexOf( "/test" );
			
			iEndIdx+=5;
			
			if( m_animationObject != null )
			{
				m_animationObject.SetActiveRecursively( false );
			}
		}
	}

#endregion
	
    /// <summary>
    /// Survives scene loads and registers itself as the shared instance reached through
    /// DownloadManager.
    /// </summary>
    void Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
		DownloadManager.dwScript = this;
	}
	
	/// <summary>
	/// Clearing the shared reference lets CheckDownload and the failure buttons see that no
	/// instance exists.
	/// </summary>
	void OnDestroy()
	{
		UnLoadAssetbundle();
		DownloadManager.dwScript = null;
	}
	
	/// <summary>
	/// Stores the name and, unless it is empty, downloads it through the controller: the default
	/// name completes in DefaultFileDownComplete, anything else in SubCompletedown. The progress
	/// animation is spawned once from its prefab and re-shown on later calls.
	/// </summary>
	public void DownloadStart( string strPath )
	{
		m_strFileName = strPath;
			
		if( strPath != string.Empty )
		{
		    m_iConnectCount ++;
			
			if( m_strFileName == m_strDefaultName )
			{
    		    Caramel.instance.controller.DownloadUpdate( strPath , DefaultFileDownComplete);
			}
			else
			{
				Caramel.instance.controller.DownloadUpdate( strPath , SubCompletedown);
			}

		    if( null== m_animationObject )
		    {
				
			    if( null != animationObject )
			    {			
				    m_animationObject = (GameObject)Instantiate(animationObject, 
							                                    new Vector3(-0.0662632f, -0.1466932f, 3.431188f), 
							                                    Quaternion.identity);
			    }
		    }
		    else
		    {
			    m_animationObject.SetActiveRecursively(true);
		    }
		}
	}
	
	/// <summary>
	/// Marks success, hides the animation, flags the mulData entry named after m_strFileName as
	/// downloaded, then changes scene.
	/// </summary>
	void SubCompletedown( WWW w )
	{	
		m_bDownloadSuc = true;
		
		if( null != m_animationObject )
		{
			m_animationObject.SetActiveRecursively(false);
		}

        m_iConnectCount = 0;
		string strMulName = GetMulName();		
		foreach( mulSpec spec in mulData.m_mulList )
		{			
			if( spec.m_mulName == strMulName )
			{	
				spec.downComplete(true);
				break;
			}
		}
		SceneChange();
	}
	
	/// <summary>
	/// Same extraction as GetObjectName, but returns empty when no file name is stored;
	/// .../abc_Editor.mul gives abc.
	/// </summary>
	private string GetMulName()
	{
		string strMulName = string.Empty;
		if( m_strFileName != string.Empty )
		{
			string strMul = m_strFileName;
        	int idx = strMul.LastIndexOf("/");
        	strMul = strMul.Substring(idx+1);
        	strMul = strMul.Substring(0 , strMul.LastIndexOf( "." ));
			
			idx = strMul.LastIndexOf("_Editor");
			if( idx != -1  )
			{
				strMul = strMul.Substring(0 , idx);
			}
			
			strMulName = strMul;
		}
		return strMulName;
	}
	
	public bool GetCheckPath(string strPath)
	{
		string strLocation = string.Empty;
		
		int idx = strPath.IndexOf( "file://" );
		if( idx != -1  )
		{
			strLocation = strPath.Substring(idx+7);
			
			if( UnityEngine.Application.platform == RuntimePlatform.OSXEditor )
			{
				idx = strLocation.IndexOf( "c:" );
				if( idx != -1 )
				{
					strLocation = strLocation.Substring(idx+2);
				}
			}
			
			if( System.IO.File.Exists(strLocation) == true )
			{
				return true;
			}
		}
				
		return false;
	}
	
	public UnityEngine.Object LoadCreateFromFile( string strPath , string strScriptName )
	{
		if( GetCheckPath(strPath) == false )
		{
			return null;
		}	

		string fromfile = "file://";	
		if( strPath.Contains(fromfile) == true )
		{
			strPath = strPath.Substring(fromfile.Length);
		}
		
		// Dictionary.Add below throws on a duplicate key, so the old entry is unloaded and removed
		// first.
		if( m_mapAssetFile.ContainsKey(strPath ) == true )
		{		
			UnloadCreateFileAsset( strPath );
		}
		
		AssetBundle Asset = AssetBundle.CreateFromFile( strPath );
		if( null == Asset || null == Asset.mainAsset )
		{
            Caramel.instance.controller.ClearCachePath(strPath);
           	return null;
			
		}
		
		AssetFile File = new AssetFile();
		File.m_asset = Asset;
		File.m_strScriptName = strScriptName;
		m_mapAssetFile.Add( strPath, File );
		
        return Asset.mainAsset;
	}
	
	/// <summary>
	/// The indexer throws for an unknown path, so callers check ContainsKey first; Unload(false)
	/// keeps loaded assets.
	/// </summary>
	private void UnloadCreateFileAsset( string path ) 
	{
		AssetFile File = m_mapAssetFile[path];
        if  ( null != File && null != File.m_asset )
        {
            File.m_asset.Unload(false);

            m_mapAssetFile.Remove( path );
        }
	}
	
	/// <summary>
	/// Unloads the first file-opened bundle whose main asset name and script name match, then
	/// stops, because the dictionary was just changed.
	/// </summary>
	public void UnloadCreateFileAsset( string strObjectName  , string strScriptName )
	{		
		AssetFile tFile = null;

		foreach( string path in m_mapAssetFile.Keys )
		{
			tFile = m_mapAssetFile[path];
				
			if( tFile.m_asset != null)
    		{
			    if( tFile.m_asset.mainAsset == null )
				{
					continue;
				}
				
				if( (tFile.m_asset.mainAsset.name == strObjectName ) &&
				   	( tFile.m_strScriptName == strScriptName ) )
				{
					tFile.m_asset.Unload(false);
					m_mapAssetFile.Remove( path );
						
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Queues an async load reported through m_loadAsyncEventHandler; a missing file is reported at
	/// once with null. A path and object already queued get their finished asset at once, or a
	/// waiter in m_loadedRequest while still loading, so one WWW serves each bundle. Otherwise a
	/// new request starts its WWW for Update to poll.
	/// </summary>
	public void LoadFromHABAsync( string strPath , string strScriptName )
	{	
        
        m_bUnload = false;
		m_www = null;
        string strObjectName = GetObjectName( strPath );

		if( GetCheckPath( strPath ) == false )
		{
            Debug.LogError("LoadFromHABAsync() file not found. path = " + strPath);
			if (m_loadAsyncEventHandler != null)
			{
                m_loadAsyncEventHandler(strObjectName , null, strScriptName);
			}	
			return;
		}
			
        if (strObjectName == string.Empty)
        {
            Debug.LogError("strObjectName is null");
            return;
        }

		foreach( AssetRequest Request in m_wwwRequest )
		{
			if( strPath == Request.m_strBundlePath
			   && strObjectName == Request.m_strObjectName
			   && Request.m_www != null  )
			{
				if(Request.m_bLoadComplete == true )
				{
					// Overwrites the stored script name, so UnloadAsset must then be given the
					// latest caller's name.
					Request.m_strScriptName = strScriptName;
					
					if (m_loadAsyncEventHandler!=null)
                        {
						m_loadAsyncEventHandler(Request.m_strObjectName , 
												Request.m_www.assetBundle.mainAsset, 
												Request.m_strScriptName);
                    }
				}
				else
				{
					AssetRequest Item = new AssetRequest();
					Item.m_strBundlePath = strPath;
					Item.m_strObjectName = Request.m_strObjectName;
					Item.m_strScriptName = strScriptName;
					
					m_loadedRequest.AddLast( Item );
				}
				
				return;
			}	
		}

		AssetRequest item = new AssetRequest();
		item.m_www 				= new WWW( strPath );
		item.m_strObjectName 	= strObjectName;
		item.m_strScriptName    = strScriptName;
		item.m_strBundlePath	= strPath;
		
		m_wwwRequest.AddLast(item);
        
	}
	
	/// <summary>
	/// Resets connection state and hides the animation. If LoadAssetBundleStart queued paths, it
	/// returns and Update calls it again when they finish. Otherwise success fires the one-shot
	/// debug callback and loads the success scene, clearing its name, while failure loads the
	/// failure scene. An empty scene name loads nothing.
	/// </summary>
	public void SceneChange( )
	{		
		m_iConnectCount   = 0;
        m_bSyncLoadStart  = false;
		
		if( null != m_animationObject )
		{
			m_animationObject.SetActiveRecursively(false);
		}
		
		if( LoadAssetBundleStart() == true )
		{
			return;
		}		
		else if( m_bDownloadSuc == true )
		{
            // The flag is set before invoking, so the callback runs at most once per process.
            if (!DownloadManager._debugExecuted) {
                if (DownloadManager._debugComplete != null) {
                    DownloadManager._debugExecuted = true;
                    DownloadManager._debugComplete();
                }
            }

			m_bDownloadSuc = false;
			if(String.Empty != DownloadManager.strSucNextSceneName)
			{
				Application.LoadLevel(DownloadManager.strSucNextSceneName);
				DownloadManager.strSucNextSceneName = String.Empty;
			}
		}
		else
		{
			if(String.Empty != DownloadManager.strFailNextSceneName)
			{
				SceneUtility.LoadLevel(DownloadManager.strFailNextSceneName);
				DownloadManager.strFailNextSceneName = String.Empty;
			}
		}
	}
	
	
	//LoadAsync Event handler.
	private void GetAssetBundleAsync( string strObjectName, UnityEngine.Object obj, string scriptName)
	{
		// Records each async asset, or null, by object name in LoadAssetData for GetLoadData to
		// find.
		LoadAssetDataManager Manager = new LoadAssetDataManager();
		Manager.SetAssetBundle( strObjectName , obj);
	}
	
	/// <summary>
	/// Starts async loads for all paths queued through AddLoadData under this script's name, then
	/// empties the queue; a true result means SceneChange must wait for Update to finish the batch.
	/// </summary>
	public bool LoadAssetBundleStart()
	{
		bool bResult = false;
		
		if( LoadAssetData.m_strLoadPath.Count > 0 )
		{
			m_bAsyncLoadStart = true;
			bResult = true;
			
			m_loadAsyncEventHandler += GetAssetBundleAsync;
			
			
			foreach( string strPath in LoadAssetData.m_strLoadPath )
			{
				LoadFromHABAsync( strPath , "DownloadScript");
			}
			LoadAssetData.m_strLoadPath.Clear();
		}
		
		return bResult;
	}
	
	/// <summary>
	/// Opens a bundle from the temporary cache by file name, takes its main asset and unloads the
	/// bundle while keeping that asset; returns null if the file or bundle is missing.
	/// </summary>
	public UnityEngine.Object LoadFromFile(string strFile)
	{ 
		string loadpath =  Application.temporaryCachePath + "/" + strFile;
		
		//file assert
		if(false == System.IO.File.Exists(loadpath))
		{
			return null;
		}
		
		//load
		AssetBundle bundle = AssetBundle.CreateFromFile(loadpath);
		if(null == bundle)
		{
			return null;
		}
		
		UnityEngine.Object obj = bundle.mainAsset;
		bundle.Unload(false);
		return obj as UnityEngine.Object;
	}
}
