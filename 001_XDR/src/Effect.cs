/*
 * Switches every object in an effect hierarchy on or off, and reports the effect alive only when
 * every node, the root included, is active.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetAlive(bool alive)
	{
		// Inactive children are included so that SetAlive(true) can revive them. Reviving
		// re-enables each MeshRenderer and restarts animation 0 on any PackedSprite on the same
		// object.
		Transform[] children = gameObject.GetComponentsInChildren<Transform>(true);

		foreach(Transform t in children)
		{
			t.gameObject.active = alive;
			
			if(alive)
			{
				MeshRenderer renderer = t.GetComponent<MeshRenderer>();
				if(renderer)
				{
					renderer.enabled = true;
					
					PackedSprite sprite = t.GetComponent<PackedSprite>();
					if(sprite)
					{
						sprite.PlayAnim(0);
					}
				}
			}
		}
	}
	
	public bool GetAlive()
	{
		Transform[] children = gameObject.GetComponentsInChildren<Transform>(true);

		foreach(Transform t in children)
		{
			if(!t.gameObject.active)
			{
				return false;
			}
		}
		
		return true;
	}
}
