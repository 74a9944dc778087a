/*
 * Shows frames per second by counting Update calls in one-second windows. Check adds to the count
 * while under a second has passed since Reset. When it returns false, Update writes the count to
 * fpsText and starts a new window.
 */
using UnityEngine;

public class FPSCheck : MonoBehaviour
{
	public	const	float	DEFAULT_FPS	= 30.0f;
	
	public GUIText	fpsText;
	
	private	float	m_fFPS				= DEFAULT_FPS;
 
    public	int		m_nFrame;
    private	float	m_fLastUpdate;
	
	
	public	FPSCheck( float fFPS )
	{
		FPS		= fFPS;
		
		Reset();
	}
	
	public float FPS
	{
		get	{ return m_fFPS; }
		// Zero and negative values are ignored, so FPS stays positive.
		set	{ if( 0.0f < value ) m_fFPS = value; }
	}
	
	public void Reset()
	{
		m_fLastUpdate = Time.time;
        	m_nFrame		= 0;
	}
	
	public bool Check()
	{
		if(Time.time - m_fLastUpdate < (1.0f))
		{
        		m_nFrame++;
			return true;
		}
		
		return false;
	}
	
	// Use this for initialization
	void Start ()
	{
		Reset();
		
        	if( fpsText == null )
		{
			// When no GUIText is assigned, it falls back to the object named "FrameText", which
			// must exist and carry a GUIText.
			fpsText = (GameObject.Find( "FrameText" )).GetComponent< GUIText >();
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if( Check() == false )
		{
			fpsText.text = "FPS = " + m_nFrame;
			Reset();
		}
	}
}
