/*
 * Frame-rate throttle: Check returns true at most once per 1/FPS seconds of Time.time, and the
 * wait restarts when it returns true.
 */
using UnityEngine;

public class CFrameChecker
{
	public const float DEFAULT_FPS = 30.0f;
	
	//VARIABLES	
	float m_fLastUpdate = 0;
	float m_fSPF = 1 / DEFAULT_FPS;
	float m_fFPS = DEFAULT_FPS;
	
	public CFrameChecker(float fFPS)
	{
		FPS = fFPS;
		Reset();
	}
	
	//PROPERTIES
	public float FPS {
		
		get{
			return m_fFPS;
		}
		
		set {
			// Values of zero or less are ignored; 30 gives 0.0333 s per frame.
			if(0.0f < value) {
				m_fFPS = value;
				m_fSPF = 1.0f/m_fFPS;	//SPF Second Per Frame
			}
		}
	}
	
	//Methods
	public void Reset()
	{
		m_fLastUpdate = Time.time;
	}

	public bool Check()
	{
		if(m_fSPF < (Time.time - m_fLastUpdate)){
			m_fLastUpdate = Time.time;
			return true;
		}
		
		return false;

	}
}
