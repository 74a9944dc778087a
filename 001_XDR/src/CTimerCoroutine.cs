using System.Collections;
using UnityEngine;

/// <summary>
/// The script of "Prefab/prefabCTimer" (CUtility.CreateCTimer sets its name, m_ID and m_period).
/// From Start it waits m_period seconds and calls m_handler, again and again while the handler
/// returns true; then the timer object destroys itself.
/// </summary>
public class CTimerCoroutine : MonoBehaviour
{
	public int						m_ID;
	public float					m_period;
	public CTimerCoroutineDelegate	m_handler;

	IEnumerator Start()
	{
		while (true)
		{
			yield return new WaitForSeconds(m_period);

			if (null == m_handler || false == m_handler(this))
				break;
		}

		Destroy(gameObject);
	}
}
