using UnityEngine;
using System.Collections.Generic;

public static class Define
{
	public static string strDefaultEditor_url 	= "http://203.0.113.10/sfishing/AssetBundles/";
	public static string strDefaultAndroid_url	= "http://203.0.113.10/sfishing/AssetBundles/";
	public static string strDefaultIPhone_url   = "http://203.0.113.10/sfishing/AssetBundles/";

    /// <summary>
    /// Both cache paths end in a slash so helpers can append relative folders directly.
    /// </summary>
    public static string strDownloadEditorPath  = "file://" + Application.temporaryCachePath + "/";
	public static string strDownloadIPhonePath	= "file://" + Application.temporaryCachePath + "/";	

	/// <summary>
	/// Extension appended by every helper except GetHabPath2, whose local strExt hides it.
	/// </summary>
	public static string strExt = ".hab";
	
	/// <summary>
	/// Always uses the Android base URL; default.mul gives that URL with default.mul appended.
	/// </summary>
	public static string GetMulPath(string strMulName)
	{
		return strDefaultAndroid_url + strMulName;
	}
	
	public static string GetDownLoadPath()
	{
		return strDownloadIPhonePath;
	}
	
	/// <summary>
	/// Maps the type to a folder under AssetBundles/ and an extension, then asks the Caramel
	/// controller for the cached location of that relative path; Fish with F01 gives
	/// AssetBundles/Fish/F01.prefab before the lookup. Types without a case leave the relative path
	/// empty but still go through the lookup.
	/// </summary>
	public static string GetHabPath2(eResourceType type, string strObjectName)
	{
        string path = string.Empty;
        string strExt = ".prefab";
        string strMp3 = ".mp3";
        string strPNG = ".png";
        string strTxt = ".txt";
        string iphone = "AssetBundles/";
        switch (type)
        {
            case eResourceType.Fish:
                path = iphone + "Fish/" + strObjectName + strExt;
                break;
                
            case eResourceType.Fishery:
                path = iphone + "Fishery/" + strObjectName + strExt;
                break;
                
            case eResourceType.FishingFloat:
                path = iphone + "Item/Float/" + strObjectName + strExt;
                break;
                
            case eResourceType.Hair:
                path = iphone + "Item/Hair/" + strObjectName + strExt;
                break;
                
            case eResourceType.Lower:
                path = iphone + "Item/Lower/" + strObjectName + strExt;
                break;
                
            case eResourceType.Rod:
                path = iphone + "Item/Rod/" + strObjectName + strExt;
                break;
                
            case eResourceType.Upper:
                path = iphone + "Item/Upper/" + strObjectName + strExt;
                break;
                
            case eResourceType.Texture:
                path = iphone + "Texture/" + strObjectName + strPNG;
                break;
                
            case eResourceType.Audio:
                path = iphone + "Audio/" + strObjectName + strMp3;
                break;
                
            case eResourceType.Aqua:
                path = iphone + "Aqua/" + strObjectName + strExt;
                break;
                
            case eResourceType.IconItem:
                path = iphone + "Icon/Item/" + strObjectName + strPNG;
                break;

            case eResourceType.Pet:
                path = iphone + "Pet/" + strObjectName + strExt;
                break;

            case eResourceType.TextAsset:
                path = iphone + "Data/" + strObjectName + strTxt;
                break;
                
            default:
                break;
        }
        string fullPath = "file://" + Caramel.instance.controller.GetCachePath(path);
        
        return fullPath;
	}
	
	/// <summary>
	/// Builds paths under BundleResources/Android in the cache, always with .hab, and Hair, Upper,
	/// Lower, Rod and FishingFloat share the Item folder. Fish with F01 gives the cache path plus
	/// BundleResources/Android/Fish/F01.hab, while unhandled types such as Pet return an empty
	/// string.
	/// </summary>
	public static string GetHabPath(eResourceType type, string strObjectName)
	{
		string strObjectPath 	= string.Empty;
		string strDownloadPath 	= string.Empty;
		string downURLPath  	= "BundleResources/";

		
		strDownloadPath = "Android";
		
            switch (type)
            {
                case eResourceType.Fish:
                    strObjectPath = strDownloadEditorPath + 
                        downURLPath + strDownloadPath + "/Fish/" +
                        strObjectName + strExt;
                    break;
                    
                case eResourceType.Fishery:
                    strObjectPath = strDownloadEditorPath + 
                        downURLPath + strDownloadPath + "/Fishery/" + 
                        strObjectName + strExt;
                    break;
                    
                case eResourceType.Hair:
                case eResourceType.Upper:
                case eResourceType.Lower:
                case eResourceType.Rod:
                case eResourceType.FishingFloat:
                    strObjectPath = strDownloadEditorPath + 
                                    downURLPath + strDownloadPath + "/Item/" + 
                                    strObjectName + strExt;
                    break;
                    
                case eResourceType.Texture:
                    strObjectPath = strDownloadEditorPath + 
                                    downURLPath + strDownloadPath + "/Texture/" + 
                                    strObjectName + strExt;
                    break;
                    
                case eResourceType.Audio:
                    strObjectPath = strDownloadEditorPath + 
                                    downURLPath + strDownloadPath + "/Audio/" + 
                                    strObjectName + strExt;
                    break;
                    
                case eResourceType.Aqua:
                    strObjectPath = strDownloadEditorPath + 
                                    downURLPath + strDownloadPath + "/Aqua/" + 
                                    strObjectName + strExt;
                    break;
                
                    default:
                    break;
            }
		return strObjectPath;
	}

    /// <summary>
    /// These GetDownLoad helpers prefix a cache path with a fixed Update folder; the Fish variant
    /// uses Editor, the others IPhone, and both cache fields hold the same value.
    /// </summary>
    public static string GetDownLoadFisheryPath(string strObjectName)
    {
        string strPath = string.Empty;
		strPath = strDownloadIPhonePath + "Update/IPhone/Fishery/" + strObjectName + strExt;

        return strPath;
    }

    /// <summary>
    /// Places the file directly in the cache root, so abc gives the cache path plus abc.hab.
    /// </summary>
    public static string GetDownLoadHabPath(string strObjectName)
    {
        string strPath = string.Empty;
		strPath = strDownloadIPhonePath + strObjectName + strExt;

        return strPath;
    }

    public static string GetDownLoadFishPath(string strObjectName)
    {
        string strPath = string.Empty;
        strPath = strDownloadEditorPath + "Update/Editor/Fish/" + strObjectName + strExt;
        return strPath;
    }

    public static string GetDownLoadItemPath(string strObjectName)
    {
        string strPath = string.Empty;
        strPath = strDownloadIPhonePath + "Update/IPhone/Item/" + strObjectName + strExt;
        return strPath;
    }

    public static string GetDownLoadCharPath(string strObjectName)
    {
        string strPath = string.Empty;
        strPath = strDownloadIPhonePath + "Update/IPhone/Character/" + strObjectName + strExt;
        return strPath;
    }

    public static string GetDownLoadTexturePath(string strObjectName)
    {
        string strPath = string.Empty;
        strPath = strDownloadIPhonePath + "Update/IPhone/Texture/" + strObjectName + strExt;
        return strPath;
    }

    /// <summary>
    /// Resolves relative to the folder above Application.dataPath; LoadLocalFisheryHAB uses it for
    /// bundles kept beside the app.
    /// </summary>
    public static string GetLocalHABPath(string strObjectName)
    {
        string strPath = string.Empty;
		strPath = "file://" + Application.dataPath + "/../" + strObjectName + strExt;

        return strPath;
    }

}
