/*
 * Makes sure GameGlobal.me holds a NetUser, creating one if it is empty, then calls its
 * _DebugSetItemForGirl.
 */
using UnityEngine;

public class sample_test : MonoBehaviour
{
	public GameObject fish;
	
	void Start()
	{
		if ( GameGlobal.me == null )
		{
			GameGlobal.me = new NetUser();
		}
		
		GameGlobal.me._DebugSetItemForGirl();
	}
	
	void Update()
	{
	}
}
