using UnityEngine;

/// <summary>
/// Scene shown after a failed game update; its button does nothing.
/// </summary>
public class GameUpdateFailTestScene : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnGUI()
	{		
		if(GUI.Button(new Rect(100f, 200f, 100f, 50f), "Download Fail"))
		{				
		}		
	}
}
