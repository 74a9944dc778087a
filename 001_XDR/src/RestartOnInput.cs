/*
 * On any input, leaves the lobby, logs off and loads LogoRatingScene.
 */
#region Using
using UnityEngine;
#endregion

public class RestartOnInput : MonoBehaviourEx
{
	public override void OnInputEx(GameObject go)
	{
		NetFish.instance.DoLobbyLeave();
		NetFish.instance.DoLogoff();
		
		SceneUtility.LoadLevel("LogoRatingScene");
    }
}
