using UnityEngine;

public class AquaFishTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		// Sound test buttons; only one branch runs per GUI pass, since the else-if is skipped once
		// the first button fires.
		if (GUI.Button(new Rect(0, 0, 100, 50), "EFF_Button1")) {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
		} else if (GUI.Button(new Rect(0, 50, 100, 50), "BGM BGM_GameMain")) {
			SoundManager.GetInstance().Play("fish_main_bg", true, true, false);
		}
	}
}
