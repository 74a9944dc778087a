/*
 * Shows a modal confirmation for the chosen starting character. A caller gets the one shared
 * instance from GetInstance and then calls ShowModal with a camera, parent, receiver and TYPE.
 * ShowModal fills the title, description and comment for that character and points both buttons
 * back at this popup. Button presses arrive in OnInputEx, which plays the close sound and passes
 * the event on to the base Popup handling.
 */
using UnityEngine;

public class PopupCharacterDecision : Popup
{
	public enum TYPE
	{
		NOCHANGE,
		BOY,
		GIRL
	}

	public UIButtonScaleEx m_ok;

	public UIButtonScaleEx m_cancel;

	public SpriteText m_textTitle;

	public SpriteText m_textDesc;

	public SpriteText m_textComment;

	/// <summary>
	/// Lazily created singleton. DelInstance destroys it and nulls this field, so the next
	/// GetInstance loads a fresh copy from the prefab.
	/// </summary>
	protected static PopupCharacterDecision m_instance;

	public static PopupCharacterDecision GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCharacterDecision>("Prefab/Popup/Popup Character Decision");
		}
		return m_instance;
	}

	public static void DelInstance()
	{
		if (null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	public void ShowModal(Camera cam, Transform parent, UIInputEx recv, UIGroup ui, TYPE type)
	{
		ShowModal(ui, cam);
		p_recv = recv;
		base.transform.parent = parent;
		m_cancel.scriptToInvokeEx = this;
		m_ok.scriptToInvokeEx = this;
		m_ok.m_texts[0].Text = "Start Game";
		// TYPE.NOCHANGE matches neither branch, so the three texts keep whatever the prefab or an
		// earlier call left in them; only the OK label is set.
		if (type == TYPE.BOY)
		{
			m_textComment.Text = "You can change your character \nfrom the Settings menu.";
			m_textTitle.Text = "Max";
			m_textDesc.Text = "[#821A09]Max[#5A5A5A] came to [#23BAE3]Fish Island[#5A5A5A] after spotting a giant sea creature's shadow floating near the shoreline.\n\nHe won't stop until he finds out what he saw!";
		}
		else if (type == TYPE.GIRL)
		{
			m_textComment.Text = "You can change your character \nfrom the Settings menu.";
			m_textTitle.Text = "Amy";
			m_textDesc.Text = "[#821A09]Amy[#5A5A5A] heard that the sea surrounding [#23BAE3]Fish Island[#5A5A5A] is home to lots of beautiful and mysterious creatures.\n\nShe hopes to see every last one!";
		}
		// Reports the character-choice touch point to the tutorial each time the popup is shown.
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.CHAR_CHOOSE);
	}

	public override void OnInputEx(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			SoundManager.GetInstance().Play("fish_popup_close");
		}
		else if (go.name.EndsWith("Cancel"))
		{
			SoundManager.GetInstance().Play("fish_popup_close");
		}
		base.OnInputEx(go);
	}
}
