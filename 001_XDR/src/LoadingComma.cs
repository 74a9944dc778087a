/*
 * Cycles a row of dots by showing the first N of m_commas every m_term seconds.
 */
using UnityEngine;
using System.Collections;

public class LoadingComma : MonoBehaviour {
	public GameObject[] m_commas;
	public float m_term;

	private int m_index = 1;
	
	private void Start()
	{
		StartCoroutine(Looping());
	}
	
	private IEnumerator Looping()
	{
		do
		{
			DisplayComma(m_index);
			yield return new WaitForSeconds(m_term);
			
			m_index = m_index + 1;
			// N runs from 1 up to m_commas.Length and then wraps to 0, so with 3 commas it goes 1,
			// 2, 3, 0, 1.
			if(m_index > m_commas.Length)
				m_index = 0;
			
		} while (true);
	}

	private void DisplayComma(int count)
	{
		foreach (GameObject comma in m_commas)
		{
			if (0 < count)
			{
				comma.renderer.enabled = true;
			}
			else
			{
				comma.renderer.enabled = false;
			}
			--count;
		}
	}
}
