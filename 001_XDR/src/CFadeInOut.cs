/*
 * Full-screen fade drawn in OnGUI. A fade call sets the start and target alpha, and each repaint
 * steps alpha toward the target and draws the style's texture over the screen tinted by it. When
 * the target is reached, the configured method is invoked once. Static calls find the instance by
 * its GameObject name.
 */
using UnityEngine;

public class CFadeInOut : MonoBehaviour
{
	//인스턴스
	public static string OWNER_GAMEOBJECT_NAME = "CFadeInOut";
	
	//VARIABLES
	
	public Texture2D	m_fadeTexture = null;
		
	public float m_fadeDuration = 2;

	public int	m_fadeDepth = -5000;
	
	public bool	m_fadeIn = true;			//Fade In when the program starts?
	public bool	m_startOnPlay = true;		//Start automatically when the scene loads?
	
	private float m_currentAlpha;
	private float m_targetAlpha;
	/// <summary>
	/// Size of the whole change, clamped to 0..1; together with the direction it sets the per-frame
	/// step.
	/// </summary>
	private float m_alphaDifference;
	private int m_fadeDirection = -1;		// 1 = fade in, -1 = fade out
	
	private Texture2D m_dummyTex;	
	private GUIStyle m_backgroundStyle = new GUIStyle();
	 
	public MonoBehaviour m_scriptToInvokeEnd = null;
    protected bool m_invokedEnd = false;

	/// <summary>
	/// Called with zero delay through MonoBehaviour.Invoke on m_scriptToInvokeEnd.
	/// </summary>
	public string m_methodToInvokeEnd = string.Empty;
			
	//PROTECTED
	protected void InvokeEnd()
	{
		if(null != m_scriptToInvokeEnd){
			if(m_methodToInvokeEnd != null){
				m_scriptToInvokeEnd.Invoke(m_methodToInvokeEnd,0);
			}
		}		
	}
	
	protected void _Init()
	{		
		m_dummyTex = new Texture2D(1,1);
		m_dummyTex.SetPixel(0,0,Color.clear);
	}
	
	//Fade
    protected void _Fade(Texture2D texture, float duration, float from, float to, bool fadeIn)
	{
        _Init();
		
		 m_backgroundStyle.normal.background = texture;
		
		m_fadeDuration = duration;
		 m_currentAlpha = from;
		m_targetAlpha = to;
		
		if(fadeIn){
			// If to lies on the wrong side for fadeIn, this clamps to 0 and alpha never moves.
			m_alphaDifference = Mathf.Clamp01(m_targetAlpha - m_currentAlpha);
			m_fadeDirection = 1;				
		} else {
			m_alphaDifference = Mathf.Clamp01(m_currentAlpha - m_targetAlpha);		
			m_fadeDirection = -1;
		}
		
        // Re-arms the completion call for this fade.
        m_invokedEnd = false;
	}
	
	protected void _FadeOut()
	{
		// Alpha goes from 1 to 0, so the overlay clears.
		_Fade(m_fadeTexture, m_fadeDuration, 1, 0, false);
	}
	
	protected void _FadeIn()
    {
		_Fade(m_fadeTexture, m_fadeDuration, 0, 1, true);
	}
	
	//STATICS
    public static void Fade(Texture2D texture, float duration, float from, float to, bool fadeIn)
	{
		GetInstance()._Fade(texture, duration, from, to, fadeIn);
	}
		
	public static void FadeIn()
    {
		GetInstance()._FadeIn();
	}
	
	public static void FadeOut()
    {
		GetInstance()._FadeOut();
	}
	
	public static CFadeInOut GetInstance()
    {
		GameObject obj = GameObject.Find(OWNER_GAMEOBJECT_NAME);
		
		if(null == obj) {
			// Returns null when no object has that name or it lacks the component, so the static
			// calls need that object in the scene.
			return null;
		}
		
		CFadeInOut fade = obj.GetComponent<CFadeInOut>();
		
		if(null == fade){
			return null;
		}
		
		return fade;
	}
			
	//EVENTS	
	public void Start()
	{
		if(m_startOnPlay){
			if(m_fadeIn){
				_FadeIn();
			} else{
				_FadeOut();
			}
		}
	}
	
	private Color alphaColor;
	
	public void OnGUI()
    {
		if(Event.current.type == EventType.Repaint) {
		
			if((m_fadeDirection == -1 && m_currentAlpha > m_targetAlpha)
			   || (m_fadeDirection == 1 && m_currentAlpha < m_targetAlpha)){
				 // Example: from 0 to 1 over 2 seconds with 0.016 s frames, each step is 0.008,
				 // about 125 repaints.
				 m_currentAlpha += m_fadeDirection * m_alphaDifference * (Time.deltaTime / m_fadeDuration);
				 m_currentAlpha = Mathf.Clamp01(m_currentAlpha);
			}
			
			if(m_currentAlpha > 0){
				alphaColor.r = 1;
				alphaColor.g = 1;
				alphaColor.b = 1;
				alphaColor.a = m_currentAlpha;
				
				GUI.color = alphaColor;
                // Lower GUI.depth values draw on top, so -5000 keeps the overlay above most GUI.
                GUI.depth = m_fadeDepth;
				// The clear dummy texture is the content; the visible image is the style's
				// background tinted by GUI.color.
				GUI.Label(new Rect(0, 0, Screen.width, Screen.height), m_dummyTex, m_backgroundStyle);
			}
			
			// Exact equality is met for targets of 0 or 1 because Clamp01 pins alpha there.
			if(m_currentAlpha == m_targetAlpha && !m_invokedEnd){
                InvokeEnd();
                m_invokedEnd = true;
			}
		}		
	}	
}
