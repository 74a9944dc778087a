/*
 * Shows a text message in a popup; on OK it plays a click sound and hides the popup by moving it
 * to x 1000 instead of destroying it.
 */
using UnityEngine;

public class CPopupText : MonoBehaviour {

	public	SpriteText		m_text;
	// Use this for initialization
	void Start () {
		if(m_text != null)
			m_text.Text = string.Empty;
	}
	void OnBtnOK()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		this.gameObject.transform.localPosition = new Vector3(1000, 0, -10);
	}

	public void SetText(string strText)
	{
		if(m_text != null)
			m_text.Text = strText;
	}

	public void ReleaseHandler()
	{
		m_text = null;
	}
}
