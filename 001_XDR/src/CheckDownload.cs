/*
 * Makes sure a DownloadScript exists on scene start: it spawns the download prefab when none is
 * registered, otherwise it restarts the existing one's default download.
 */
using UnityEngine;

public class CheckDownload : MonoBehaviour
{
	void Start()			
	{	
		if(DownloadManager.dwScript == null)
		{
			Object dlPref= Resources.Load("Prefab/Update/download") as Object ;	
			
			GameObject obj		=  (GameObject)Instantiate(dlPref,
																new Vector3(-0.0662632f, -0.1466932f, 3.431188f),
															 	Quaternion.identity);
			obj.name = dlPref.name;
			
		}
		else
		{
			DownloadManager.dwScript.Initialize();
		}
	}

}
