/*
 * Spawns a copy of the friendPopup prefab when OnBtnFriendList is invoked, if one is assigned.
 */
using UnityEngine;
using XDR;

public class CTestSceneManager : MonoBehaviour {
	public GameObject	friendPopup;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void	OnBtnFriendList()
	{
		if( friendPopup != null )
		{
			GameObject.Instantiate( friendPopup );
		}
	}

}
