/*
 * Debug buttons for asset loading. Init subscribes LoadHabComplete to the resource manager's load
 * event. Other buttons request rod, fish, fishery and cached prefab loads, play a sound or start a
 * download.
 */
using UnityEngine;

public class CaramelDoanloadTest : MonoBehaviour{
	
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update (){
        
	}
	
	void OnGUI()
	{
        if (GUI.Button(new Rect(0, 50, 100, 50), "Init"))
        {
            // Each press adds one more subscription, so after two presses every later load calls
            // LoadHabComplete twice.
            ResourceManager.GetInstance().m_loadHabEventHandler += new LoadHabDelegate(LoadHabComplete);
        }
        else if (GUI.Button(new Rect(0, 100, 100, 50), "Asset Load"))
        {
            string s = string.Empty;
            s = "file://" + Caramel.instance.controller.GetCachePath("Resources/Prefab/Fish/Afro-fish.prefab");

            if (DownloadManager.dwScript != null)
            {
                // Subscription happens on every press, so repeated presses stack handlers and
                // LoadComplete runs once per handler.
                DownloadManager.dwScript.m_loadAsyncEventHandler += new LoadAssetbundleAsyncDelegate(LoadComplete);
                DownloadManager.dwScript.LoadFromHABAsync(s, "CaramelDoanloadTest");
            }
            else
            {
            }
        }
        else if (GUI.Button(new Rect(0, 150, 100, 50), "rod"))
        {
            ResourceManager.GetInstance().LoadHab(eResourceType.Rod, "U_RodNormal_001", "CaramelDownloadTest");
        }
        else if (GUI.Button(new Rect(0, 200, 100, 50), "fish"))
        {
            ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Liopleurodon", "CaramelDownloadTest");
        }
        else if (GUI.Button(new Rect(100, 200, 100, 50), "Afro-fish"))
        {
            ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Afro-fish", "CaramelDownloadTest");
        }
        else if (GUI.Button(new Rect(0, 250, 100, 50), "sound"))
        {
            SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
        }
        else if (GUI.Button(new Rect(0, 300, 100, 50), "NewCaledoniaA Down"))
        {
            // SubCompletedown is passed as the download callback and does nothing with the result.
            Caramel.instance.controller.DownloadUpdate("NewCaledoniaA.mul", SubCompletedown);
        }
        else if (GUI.Button(new Rect(100, 300, 100, 50), "NewCaledoniaA Load"))
        {
            ResourceManager.GetInstance().LoadHab(eResourceType.Fishery, "NewCaledoniaA", "CaramelDownloadTest");
        }
	}
	
	public void LoadHabComplete(UnityEngine.Object obj, eResourceType type, long id, string scriptName)
	{
        // Audio results are not instantiated; any other type is cast to GameObject and cloned into
        // the scene.
        if (type == eResourceType.Audio)
        {
        }
        else
        {
            GameObject model = (GameObject)Instantiate(obj);
        }
	}

    public void LoadComplete(string objectName, UnityEngine.Object obj, string strScriptName)
    { 
        GameObject go  = (GameObject)Instantiate(obj);
    }

    private void SubCompletedown(WWW w)
    {
    }
}
