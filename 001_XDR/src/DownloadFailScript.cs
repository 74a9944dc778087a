/*
 * Button handlers for the download failure view. Retry restarts the last file through the
 * registered DownloadScript, next-time runs its scene change instead, and both do nothing when
 * there is no DownloadScript.
 */
using UnityEngine;

public class DownloadFailScript : MonoBehaviour {    

	// Use this for initialization
	void Start ()
	{	

	}

	// Update is called once per frame
	void Update ()
	{		
	}

    public void OnBtnRetry()
    {
        if (DownloadManager.dwScript != null)
        {
            DownloadManager.dwScript.DownloadStart(DownloadManager.dwScript.m_strFileName);
        }        
    }

    public void OnBtnNextTime()
    {
        if (DownloadManager.dwScript != null)
        {
            DownloadManager.dwScript.SceneChange();
        }
    }
}
