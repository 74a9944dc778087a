/*
 * Forwards mouse-down events on this object's collider to m_MouseDownEventHandler, and does
 * nothing when no handler is attached.
 */
using UnityEngine;

public class CharacterModel : MonoBehaviour
{
	public event MouseDownDelegate m_MouseDownEventHandler;

	void Start()
	{

	}
	
	void Update()
	{

	}
	
	void OnMouseDown()
	{	
		if ( m_MouseDownEventHandler != null )
		{
			m_MouseDownEventHandler();
		}
	}
}
