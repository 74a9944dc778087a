/*
 * Closes a popup after a fixed delay. Start records Time.time, and each frame Update destroys
 * m_popup once m_iDurationTime whole seconds have passed since then. SetProcessing marks the
 * process sprite to stay visible and moves the text object down.
 */
using UnityEngine;

public class CVanishPopup : MonoBehaviour
{
	public GameObject		m_popup;
	public int				m_iDurationTime = 3;	//초
	float m_fCurrentTime;

	public PackedSprite		m_process;
	private bool			m_bShowProcess;

	public GameObject		m_textObject;

	void Start()
	{
		m_fCurrentTime = Time.time;

		if( m_process != null && false == m_bShowProcess )
			m_process.Hide( true );
	}

	// Update is called once per frame
	void Update()
	{
		float fCompareTime	= Time.time;

		if( fCompareTime - m_fCurrentTime >= m_iDurationTime )
		{
			if( m_popup != null )
				DestroyObject( (Object)m_popup );
		}
	}

	/// <summary>
	/// Must run before this component's Start to keep m_process visible, because Start reads
	/// m_bShowProcess only once.
	/// </summary>
	public void SetProcessing()
	{
		m_bShowProcess = true;
		m_textObject.transform.Translate( Vector3.down * 50.0f );
	}
}
