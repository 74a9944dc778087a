/*
 * Toggles the renderer on and off every m_delay seconds, from a coroutine that Start launches and
 * that never ends on its own.
 */
using System.Collections;
using UnityEngine;

public class Blink : MonoBehaviour
{
	public float m_delay;
	
	private bool m_enable = true;
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(BlinkLoop());
	}
	
	private IEnumerator BlinkLoop()
	{
		while(true)
		{
			if(null != renderer)
			{
				renderer.enabled = m_enable;
				m_enable = !m_enable;
			}
			
			yield return new WaitForSeconds(m_delay);
		}
	}
}
