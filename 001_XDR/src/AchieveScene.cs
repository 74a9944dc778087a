using UnityEngine;

public class AchieveScene : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Starts the main background music when the scene starts.
		SoundManager.GetInstance().Play("fish_main_bg" , true , true , false );
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
