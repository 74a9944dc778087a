/*
 * Stores the success and failure scene names in DownloadManager's static fields. Each button then
 * starts a download of a region's .mul file, whose path comes from Define.GetMulPath.
 */
using UnityEngine;

public class FisheryUpdateTestScene : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{		
		DownloadManager.strSucNextSceneName = "FisheryUpdateSuccessTest";
		DownloadManager.strFailNextSceneName = "FisheryUpdateFailTest";		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{		
		if(GUI.Button(new Rect(100f, 100f, 200f, 50f), "Australia"))
		{
			string url = Define.GetMulPath("Australia_IPhone.mul");
			// The download starts only when the static download script exists; otherwise the click
			// does nothing.
			if(DownloadManager.dwScript != null)
			{
				DownloadManager.dwScript.DownloadStart(url);
			}
		}		
		else if(GUI.Button(new Rect(100f, 150f, 200f, 50f), "korea"))
		{				
			string url = Define.GetMulPath("korea_IPhone.mul");	
			if(DownloadManager.dwScript != null)
			{
				DownloadManager.dwScript.DownloadStart(url);
			}
		}	
	}
}
