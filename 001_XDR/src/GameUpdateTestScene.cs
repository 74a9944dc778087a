/*
 * Sets the scene names stored in DownloadManager for success and for failure, then loads
 * DownloadScene when the button is pressed.
 */
using UnityEngine;
 
public class GameUpdateTestScene : MonoBehaviour
{
	void Start()
	{
		DownloadManager.strSucNextSceneName = "GameUpdateSuccessTestScene";
		DownloadManager.strFailNextSceneName = "GameUpdateFailTestScene";
	}

	void Update()
	{

	}

	void OnGUI()
	{
		if ( GUI.Button( new Rect( 100f, 100f, 200f, 50f ), "Game Update Start" ) )
		{
			Application.LoadLevel( "DownloadScene" );
		}
	}
}
