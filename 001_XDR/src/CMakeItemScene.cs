using UnityEngine;

public class CMakeItemScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	
	/// <summary>
	/// Button handler: leaves this scene for the world map.
	/// </summary>
	void OnBtnX()
	{
		SceneUtility.LoadLevel("NewWorldMapScene");
	}
}
