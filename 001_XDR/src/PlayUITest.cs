/*
 * Loads PlayUI through its debug loader with a null network handler, hides the main UI while
 * showing the hooking part, and runs SceneUtility's update and GUI every frame.
 */
using UnityEngine;

public class PlayUITest : MonoBehaviour
{
	public Camera m_cameraUI = null;
	public PlayUI m_playUI = null;

	// Use this for initialization
	void Start ()
	{
		SceneUtility.Start((NetFishHandler)null);
		m_playUI = PlayUI._DebugLoad(this, m_cameraUI);
		m_playUI.Show(false);
		m_playUI.HookingShow(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		SceneUtility.Update();
	}

	void OnGUI()
	{
		SceneUtility.OnGUI();
	}

	void OnGaugeExausted()
	{
	}

	void OnButtonCasting()
	{
	}

	void OnButtonHooking()
	{
	}

	void OnPasteBaitCooldown()
	{
	}
}
