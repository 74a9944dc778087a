/*
 * An error popup with a title, a comment text and one OK button. The comment is clipped to a box
 * 374 units tall and as wide as its maxWidth, placed in world space. OnOK plays a close sound and
 * then calls the optional handler.
 */
using System;
using UnityEngine;

public class PopupError : Popup
{
    public SpriteText m_textTitle;
    public SpriteText m_textComment;
    public UIButtonScaleEx m_buttonOK;
	public Action m_buttonOK_Handler = null;

    public void ShowModal(Camera cam, Transform parent, UIGroup ui, string title, string comment, Action okHandler)
    {
        base.ShowModal(ui, cam);

        transform.parent = parent;
        m_textTitle.Text = title;
        m_textComment.Text = comment;
        m_buttonOK.m_texts[0].Text = "OK";
		m_buttonOK_Handler = okHandler;

		Vector3 localPos = m_textComment.transform.localPosition;
		// The three corners are the comment's top-left, top-right and bottom-left points, taken
		// from its local position.
		Rect3D textComClipRc = new Rect3D( 
								new Vector3( localPos.x, localPos.y, localPos.z),
								new Vector3( localPos.x+ m_textComment.maxWidth, localPos.y, localPos.z),
								new Vector3( localPos.x, localPos.y-374.0f, localPos.z) );
		// The box is converted with the popup's local-to-world matrix before being assigned as the
		// clipping rectangle.
		textComClipRc.MultFast( base.transform.localToWorldMatrix );
		

		m_textComment.ClippingRect = textComClipRc;
    }

	public void OnOK()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		
		// With no handler set, pressing OK only plays the sound.
		if( m_buttonOK_Handler != null){
			m_buttonOK_Handler();
		}
	}
}
