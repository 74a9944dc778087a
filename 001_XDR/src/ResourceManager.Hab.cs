/*
 * Loads game assets either from asset bundle files through DownloadManager.dwScript or from the
 * Resources folder, chosen by Global.isUseHABLoad. The result goes to every listener of
 * m_loadHabEventHandler, together with the resource type, an id and the requester's script name.
 * Asynchronous requests record a count per asset name in dicHabNameType before loading;
 * LoadCompleteHab takes one count back when the asset arrives and reports the type and id stored
 * for that name. Init has to run before asynchronous bundle loads can complete, because it hooks
 * LoadCompleteHab to the download script's async event. Release drops all listeners and counts,
 * and can also unload the bundles.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Signature every load listener receives; on a failed bundle load obj is null, type is None and id
/// is -1, so listeners have to check obj first.
/// </summary>
public delegate void LoadHabDelegate(UnityEngine.Object obj, eResourceType type, long id, string scriptName);

public class ResourceManager : MonoBehaviour
{
    #region PARAM

    private bool isInit;
    private bool isShowLog;
    /// <summary>
    /// Time.time when the singleton was created, or at Init if still zero by then.
    /// </summary>
    public float createdTime;

    private static ResourceManager _inst;

    public string m_defaultFishery = "NewCaledonia";
    public string m_defaultFishName = "Foxface";
    public string m_defaultFishingFloatName = "U_Float_001_0";


    public string m_defaultBoyFace = "M_Hair_001_0";
    public string m_defaultGirlFace = "F_Hair_001_0";

    public string m_defaultBoyUpper = "M_Upper_001_0";
    public string m_defaultBoyLower = "M_Lower_001_0";

    public string m_defaultGirlUpper = "F_Upper_001_0";
    public string m_defaultGirlLower = "F_Lower_001_0";

    public string m_defaultRod = "U_RodNormal_001";

    /// <summary>
    /// Pending request counts per asset name, with the id and type of the first request for that
    /// name; an entry is removed when its count reaches zero.
    /// </summary>
    private Dictionary<string, strItemInfo> dicHabNameType = new Dictionary<string, strItemInfo>();

    #endregion

    /// <summary>
    /// When false, the four-argument LoadHab uses the download script's async call, and the sync
    /// LoadHab&lt;T&gt; returns null.
    /// </summary>
    public static bool useZip = true;

    public event LoadHabDelegate m_loadHabEventHandler;

    public static ResourceManager GetInstance()
    {
        if (_inst == null)
        {
            if (GameObject.Find("ResourceManager") == null)
            {
                GameObject obj = new GameObject("ResourceManager");
                _inst = obj.AddComponent<ResourceManager>();
                _inst.Init();

                _inst.createdTime = Time.time;

                return _inst;
            }
            else
            {
                // A found object is not initialised here; its Start calls Init later.
                _inst = GameObject.Find("ResourceManager").GetComponent<ResourceManager>();
            }
        }
        return _inst;
    }

    public static bool IsExist()
    {
        return _inst != null ? true : false;
    }

    // Use this for initialization
    void Start()
    {
        // Init is guarded by isInit, so the call from GetInstance and this one from Start
        // subscribe LoadCompleteHab only once.
        Init();
    }

    public void Init()
    {
        if (isInit == true)
            return;

        isInit = true;

        if (createdTime == 0)
        {
            createdTime = Time.time;
        }

        // If the download script does not exist yet at this point, the handler is never attached
        // later, since isInit already blocks a second Init.
        if (DownloadManager.dwScript != null)
        {
            DownloadManager.dwScript.m_loadAsyncEventHandler += LoadCompleteHab;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Release()
    {
        dicHabNameType.Clear();
        // Setting the event to null drops every subscriber, so components such as SoundManager
        // have to subscribe again before later loads reach them.
        m_loadHabEventHandler = null;

        if (DownloadManager.dwScript != null)
        {
            DownloadManager.dwScript.LoadAssetAsyncEventHandlerRelease();
            DownloadManager.dwScript.LoadAssetSyncEventHandlerRelease();
            DownloadManager.dwScript.UnLoadAssetbundle();
        }
    }

    /// <summary>
    /// Same as Release, except the bundles stay loaded when isUnloadHAB is false.
    /// </summary>
    public void Release(bool isUnloadHAB)
    {
        dicHabNameType.Clear();
        m_loadHabEventHandler = null;

        if (DownloadManager.dwScript != null)
        {
            DownloadManager.dwScript.LoadAssetAsyncEventHandlerRelease();
            DownloadManager.dwScript.LoadAssetSyncEventHandlerRelease();
            if (isUnloadHAB == true)
            {
                DownloadManager.dwScript.UnLoadAssetbundle();
            }
        }
    }

    /// <summary>
    /// Always reports true.
    /// </summary>
    public static bool ReadyToUse
    {
        get
        {
            return true;
        }
    }

    ///LoadHab- Usage: use it when u want to load asset sync.
    public T LoadHab<T>(eResourceType type, string name) where T : Object
    {
        if (Global.isUseHABLoad == false)
        {
            return LoadResource<T>(type, name);
        }

        if (DownloadManager.dwScript == null)
        {
            return null;
        }

        // This synchronous path counts no request for the name: it never calls LoadCompleteHab,
        // which takes back the counts that LoadHab records.
        string path = string.Empty;
        path = Define.GetHabPath2(type, name);

        if (useZip == true)
        {
            // base.name is this component's GameObject name, so the load is made under the
            // manager's own name rather than a caller's; the direct cast below throws if the
            // object is not a T.
            Object obj = DownloadManager.dwScript.LoadCreateFromFile(path, base.name);

            if (obj != null)
            {
                return (T)obj;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    ///LoadHab- Usage: use it when u want to load asset async. - if u want to add the function on complete, add listner on complete code.
    public void LoadHab(eResourceType type, string name, string scriptName)
    {
        if (Global.isUseHABLoad == false)
        {
            LoadResource(type, name, 0, scriptName);
            return;
        }
        // The Resources path above skips the request count that this four-argument overload would
        // record.
        LoadHab(type, name, 0, scriptName);
    }

    public void LoadHab(eResourceType type, string name, long id, string scriptName, bool isAssetBundle)
    {
        if (isAssetBundle == true)
        {
            LoadHab(type, name, id, scriptName);
        }
        else
        {
            LoadResource(type, name, id, scriptName);
        }
    }

    ///LoadHab- Usage: use it when u want to load asset async. - if u want to add the function on complete, add listner on complete code.
    public void LoadHab(eResourceType type, string name, long id, string scriptName)
    {
        // Example: two requests for "Foxface" with ids 5 and 9 leave refCount 2 and id 5. The
        // first completion drops the count to 1 and reports id 5; the second removes the entry and
        // again reports id 5.
        strItemInfo strInfo = new strItemInfo();

        strInfo.id = id;
        strInfo.resourceType = type;

        if (dicHabNameType.ContainsKey(name) == false)
        {
            strInfo.refCount = 1;
            dicHabNameType.Add(name, strInfo);
        }
        else
        {
            strItemInfo getItem = dicHabNameType[name];
            getItem.refCount++;
            dicHabNameType[name] = getItem;
        }

        if (Global.isUseHABLoad == false)
        {
            LoadResource(type, name, id, scriptName);
            return;
        }

        if (DownloadManager.dwScript == null)
        {
            return;
        }

        string path = string.Empty;
        path = Define.GetHabPath2(type, name);

        if (useZip == true)
        {
            Object obj = DownloadManager.dwScript.LoadCreateFromFile(path, scriptName);

            if (obj != null)
            {
                // Completion is called directly, so with useZip the listeners are notified before
                // LoadHab returns; the count is looked up by the loaded object's name, which has
                // to equal the requested name for the count to be taken back.
                LoadCompleteHab(obj.name, obj, scriptName);
            }
            else
            {
                // On a null result the requested name is passed on, so the failure branch can
                // unload by that name.
                LoadCompleteHab(name, obj, scriptName);
            }
        }
        else
        {
            // The result arrives later through m_loadAsyncEventHandler, which Init points at
            // LoadCompleteHab.
            DownloadManager.dwScript.LoadFromHABAsync(path, scriptName);
        }
    }

    void LoadCompleteHab(string strObjectName, Object obj, string scriptName)
    {
        if (obj == null)
        {
            //처리 실패
            if (m_loadHabEventHandler != null)
            {
                // Failure is broadcast to every listener with scriptName so the requester can
                // recognise it.
                m_loadHabEventHandler(null, eResourceType.None, -1, scriptName);
            }

            if (DownloadManager.dwScript != null)
            {
                DownloadManager.dwScript.UnloadAsset(strObjectName, scriptName);
            }
            return;
        }

        strItemInfo strInfo = new strItemInfo();

        // Untracked assets are still passed on, but with the id and type of a new strItemInfo
        // rather than a caller's values.
        if (dicHabNameType.ContainsKey(obj.name) == true)
        {
            strInfo = dicHabNameType[obj.name];
            strInfo.refCount--;
            if (strInfo.refCount <= 0)
            {
                dicHabNameType.Remove(obj.name);
            }
        }
        else
        {
            //ex) 매쉬파일로 따로 보낸 경우
        }

        if (m_loadHabEventHandler != null)
        {
            // Every subscriber receives every load and has to filter by scriptName and type, as
            // SoundManager.LoadComplete does.
            m_loadHabEventHandler(obj, strInfo.resourceType, strInfo.id, scriptName);
        }
        else
        {
            ///Resources[남아있게됨. WWW를 이용해서 해결할 방법이 없을까???]
            ///AssetBundle.Unload[mesh말고 다 메모리에서 제거됨. prefab으로 만들면 됨.]
        }
    }

    /// <summary>
    /// Builds a Resources path from a folder per type plus the name, e.g. Rod with
    /// "U_RodNormal_001" gives "Prefab/Item/Rod/U_RodNormal_001"; types without a case, such as
    /// Audio, get the bare name with no folder.
    /// </summary>
    string _getPathInPackage(eResourceType type, string objName)
    {
        string path = string.Empty;

        switch (type)
        {
            case eResourceType.Hair:
                path += "Prefab/Item/Hair/";
                break;

            case eResourceType.Lower:
                path += "Prefab/Item/Lower/";
                break;

            case eResourceType.Upper:
                path += "Prefab/Item/Upper/";
                break;

            case eResourceType.Rod:
                path += "Prefab/Item/Rod/";
                break;

            case eResourceType.Fish:
                path += "Prefab/Fish/";
                break;

            case eResourceType.Fishery:
                path += "Prefab/Fishery/";
                break;

            case eResourceType.TextAsset:
                path += "Prefab/Data/";
                break;

            case eResourceType.FishingFloat:
                path += "Prefab/Item/Float/";
                break;

            case eResourceType.Character:
                path += "Prefab/Character/";
                break;

            case eResourceType.Aqua:
                path += "Prefab/Aqua/";
                break;

            case eResourceType.IconItem:
                path += "Icon/Item/";
                break;

            case eResourceType.Texture:
                path += "Textures/";
                break;

            case eResourceType.Pet:
                path += "Prefab/Pet/";
                break;
        }

        path += objName;

        return path;
    }

    public string GetDefaultItemName(long id)
    {
        uint itemFlag = 0;
        uint itemKind = 0;
        uint itemId = 0;
        uint itemTime = 0;
        // Only the kind decoded from the id picks the name; the other decoded parts are not used.
        ItemData.Decode(id, out itemKind, out itemFlag, out itemId, out itemTime);

        string defaultItemName = string.Empty;

        // Kinds 7 and 8 give the same girl upper name, and 10 and 11 the same boy upper name; any
        // kind without a case returns an empty string.
        switch (itemKind)
        {
            case 7:
                {
                    defaultItemName = m_defaultGirlUpper;
                }
                break;

            case 8:
                {
                    defaultItemName = m_defaultGirlUpper;
                }
                break;

            case 9:
                {
                    defaultItemName = m_defaultGirlLower;
                }
                break;

            case 10:
                {
                    defaultItemName = m_defaultBoyUpper;
                }
                break;

            case 11:
                {
                    defaultItemName = m_defaultBoyUpper;
                }
                break;

            case 12:
                {
                    defaultItemName = m_defaultBoyLower;
                }
                break;

            case 14:
                {
                    defaultItemName = m_defaultGirlFace;
                }
                break;

            case 15:
                {
                    defaultItemName = m_defaultBoyFace;
                }
                break;

            case 1:
                {
                    defaultItemName = m_defaultRod;
                }
                break;
        }
        return defaultItemName;
    }

    /// <summary>
    /// Adds the behaviour for the four listed types and nothing for others; calling it twice on one
    /// object adds a second component of the same type.
    /// </summary>
    public void AssignScrip(eResourceType type, GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        switch (type)
        {
            case eResourceType.Fish:
                obj.AddComponent<FishAI>();
                break;

            case eResourceType.Character:
                obj.AddComponent<Player>();
                break;

            case eResourceType.FishingFloat:
                obj.AddComponent<FishingFloat>();
                break;

            case eResourceType.Rod:
                obj.AddComponent<FishingRod>();
                break;
        }
    }

    public T LoadResource<T>(eResourceType type, string name) where T : Object
    {
        string path = string.Empty;
        path = _getPathInPackage(type, name);

        // Resources.Load gives null for a missing path; the cast throws only if an asset exists
        // but is not a T.
        return (T)Resources.Load(path);
    }

    public void LoadResource(eResourceType type, string name, long id, string scriptName)
    {
        string path = string.Empty;
        path = _getPathInPackage(type, name);

        Object obj = Resources.Load(path);

        // A missing asset ends the call silently, with no failure notice to listeners, unlike the
        // bundle path.
        if (obj == null)
        {
            return;
        }

        // With no listener the loaded asset is dropped and nothing is reported.
        if (m_loadHabEventHandler != null)
        {
            m_loadHabEventHandler(obj, type, id, scriptName);
            obj = null;
        }
        else
        {
            //  Resources[남아있게됨. WWW를 이용해서 해결할 방법이 없을까???]
            //  AssetBundle.Unload[mesh말고 다 메모리에서 제거됨. prefab으로 만들면 됨.]
            return;
        }
    }
    public GameObject LoadResourceSync(eResourceType type, string name)
    {
        string path = string.Empty;
        path = _getPathInPackage(type, name);
        // The cast throws if the path names an asset that is not a GameObject.
        GameObject obj = (GameObject)Resources.Load(path);

        if (obj == null)
            return null;

        return obj;
    }
    public void UnLoadHab(string objectName)
    {
        // Uses this manager's GameObject name as the script name.
        UnLoadHab(objectName, name);
    }
    public void UnLoadHab(string objectName, string scriptName)
    {
        if (DownloadManager.dwScript != null)
        {
            DownloadManager.dwScript.UnloadCreateFileAsset(objectName, scriptName);
        }
    }
}
