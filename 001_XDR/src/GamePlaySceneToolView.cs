/*
 * On Awake, turns on debugging and fishery edit mode, and turns off HAB loading and the debug
 * window.
 */
using UnityEngine;

public class GamePlaySceneToolView : MonoBehaviour
{
	#region Unity

	void Awake()
	{
		Global.Debugging = true;
		Global.isUseHABLoad = false;
		Global.isFisheryEditMode = true;
		Global.ShowDebugWindow = false;
	}
	
	void Start () 
	{
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
	}
	#endregion
}
