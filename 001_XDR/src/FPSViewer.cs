/*
 * Averages the per-frame frame rate over one-second windows and writes it to a text label.
 * GetInstance loads the viewer from a prefab once and reuses it.
 */
using UnityEngine;

public class FPSViewer : MonoBehaviour
{
	public SpriteText	m_textFPS;
	public CAlign		m_align;
    private float m_updateInterval = 1.0F;

	private float m_updateTimeLeft;
	private float m_accTime;
	private int m_accFrame;

	protected static FPSViewer m_instance = null;
	
	// MonoBehaviour

	void Start()
	{
		m_updateTimeLeft = m_updateInterval;
	}

    void Update()
    {
		m_updateTimeLeft	-= Time.deltaTime;
		// Each frame adds its instantaneous rate, scaled by timeScale. At 60 frames of 1/60 s, the
		// sum is 3600 over 60 frames, which shows 60.00 FPS.
		m_accTime			+= Time.timeScale / Time.deltaTime;
		m_accFrame			++;

		if (m_updateTimeLeft <= 0.0)
		{
			float accFPS = m_accTime / m_accFrame;
			string strFPS = string.Format("{0:F2} FPS", accFPS);
			
			m_textFPS.Text = strFPS;

			m_updateTimeLeft	= m_updateInterval;
			m_accTime			= 0f;
			m_accFrame			= 0;
		}
    }

	// Utility

	public static FPSViewer GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<FPSViewer>("Prefab/etc/FPS Viewer");
		} 

		return m_instance;
	}

	public void SetCamera(Camera cam)
	{
		m_align.SetCamera(cam);
	}
}
