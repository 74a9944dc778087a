/*
 * Keeps one shared mini popup, created from a prefab when GetInstance finds none and forgotten in
 * OnDestroy. Each ShowPopup overload sets the text and background size, then runs ShowStep.
 * ShowStep hides both renderers for 0.2 seconds if they were already visible, so a repeat call
 * reads as a blink. It then shows them for m_showTime seconds and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class MiniPopup : MonoBehaviour
{
	public PackedSprite m_bg;
	public SpriteText m_text;
	public float m_showTime = 1.0f;
	float m_defaultHeight;
	bool m_shown = false;

	protected static MiniPopup m_instance = null;

	public static MiniPopup GetInstance()
	{
		if( null == m_instance ) {
			m_instance = CUtility.Instantiate<MiniPopup>("Prefab/Popup/Mini Popup");
		}
		return m_instance;
	}

	public static void DelInstance()
	{
		if( null != m_instance ) {
			Destroy( m_instance.gameObject );
		}
	}

	public static bool IsExist()
	{
		return (null != m_instance);
	}

	void OnDestroy()
	{
		m_instance = null;
	}

	void Awake()
	{
		m_defaultHeight = m_bg.height;
	}

	void Start()
	{
		if( null == m_instance ) {
			m_instance = this;
		}
		// m_shown is set by ShowPopup, so a popup shown right after creation, before Start runs,
		// is not hidden here.
		if( !m_shown ) {
			gameObject.SetActiveRecursively(false);
		}
	}

	public void ShowPopup( Vector3 pos, string text, float width )
	{
		this.transform.position = pos;

		m_bg.width = width;
		m_bg.height = m_defaultHeight;
		m_bg.CalcSize();

		ShowPopup(text);
	}

	public void ShowPopup( string text, float height )
	{
		m_text.Text = text;
		if( m_bg.height != height )
		{
			m_bg.height = height;
			m_bg.CalcSize();
		}
		
		m_shown = true;
		gameObject.SetActiveRecursively(true);
		// Stops an earlier ShowStep so its pending deactivation cannot cut this showing short.
		StopAllCoroutines();
		StartCoroutine( ShowStep() );
	}

	public void ShowPopup( string text )
	{
		ShowPopup( text, m_defaultHeight );
	}

	IEnumerator ShowStep()
	{
		if( m_bg.renderer.enabled ) {
			m_bg.renderer.enabled = false;
			m_text.renderer.enabled = false;
			yield return new WaitForSeconds( 0.2f );
		}

		m_bg.renderer.enabled = true;
		m_text.renderer.enabled = true;
		yield return new WaitForSeconds( m_showTime );

		gameObject.SetActiveRecursively(false);
	}
}
