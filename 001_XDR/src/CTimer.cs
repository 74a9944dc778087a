using UnityEngine;

/// <summary>
/// A repeating timer component: every m_period seconds of game time it calls m_handler with itself.
/// </summary>
public class CTimer : MonoBehaviour
{
	public int				m_ID;
	public float			m_period;
	public CTimerDelegate	m_handler;

	private float			m_elapsed;

	void Update()
	{
		if (m_period <= 0f)
			return;

		m_elapsed += Time.deltaTime;
		if (m_elapsed >= m_period)
		{
			m_elapsed -= m_period;
			if (null != m_handler)
			{
				m_handler(this);
			}
		}
	}
}
