/*
 * Raises m_EventHandler on every frame in which the mouse position or the first touch lies over
 * this object's GUITexture.
 */
using UnityEngine;

public class TriggerButton : MonoBehaviour
{
	private GUITexture gui;
	
	public event TriggerButtonDelegate m_EventHandler;
	
	// Use this for initialization
	void Start ()
	{
		gui = (GUITexture)this.gameObject.GetComponent("GUITexture");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Hovering is enough, with no click needed. The mouse check also runs when touches exist,
		// so one frame can raise the event twice when both hit.
		if(gui.HitTest(Input.mousePosition) && m_EventHandler != null)
		{
			m_EventHandler();
		}
		
		if(Input.touchCount == 0)
		{
			return;
		}
		Touch t = Input.GetTouch(0);

		if(gui.HitTest(t.position) && m_EventHandler != null)
		{
			m_EventHandler();
		}
	}
}
