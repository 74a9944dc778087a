/*
 * Debug buttons exercise fight-related systems on the assigned fish: an effect trail, the fishing
 * line, the fighting GUI state and the fixed mode of the follow transform.
 */
using UnityEngine;

public class FishFightingTest : MonoBehaviour {
	
	public FishAI fish;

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
        if (GUI.Button(new Rect(0, 0, 100, 50), "Fight"))
        {
        }
		else if(GUI.Button(new Rect(0, 50, 100, 50), "Effect"))
		{
			// The trail target is set before isTrail is switched on.
			EffectManager.GetInstance().SetTrailTarget(fish.gameObject.transform);
			EffectManager.GetInstance().isTrail = true;
		}
		else if(GUI.Button(new Rect(0, 100, 100, 50), "Line"))
		{
			GameManager.GetInstance().fishingLine.SetActive(true, false, fish.gameObject.transform);
		}
		else if(GUI.Button(new Rect(0, 150, 100, 50), "GUI"))
		{
			GUIManager.GetInstance().SetState(eGUIState.eFighting);
		}
		else if (GUI.Button(new Rect(0, 200, 100, 50), "Follow"))
		{
			GameManager.GetInstance().followTransfom.isFixedMode = false;
		}
    }
}
