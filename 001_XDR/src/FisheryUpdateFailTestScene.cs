using UnityEngine;

/// <summary>
/// Scene shown after a failed fishery download; its button does nothing.
/// </summary>
public class FisheryUpdateFailTestScene : MonoBehaviour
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
