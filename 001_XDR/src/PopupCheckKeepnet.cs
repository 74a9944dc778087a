/*
 * Warns the player that the keepnet is full and that continuing switches to Release mode.
 * ShowModal sets the fixed title and message and hands the collider's input straight to the
 * caller's receiver. This class handles none of the taps itself, so the receiver decides what
 * happens next and when DelInstance is called.
 */
using UnityEngine;

public class PopupCheckKeepnet : Popup
{
	public SpriteText m_textTitle;

	public SpriteText m_textComment;

	public UIBoxCollider m_collider;

	protected static PopupCheckKeepnet m_instance;

	public static PopupCheckKeepnet GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCheckKeepnet>("Prefab/Popup/Popup CheckKeepnet");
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

	public static bool IsExist()
	{
		if (null == m_instance)
		{
			return false;
		}
		return true;
	}

	public void ShowModal(Camera cam, Transform parent, UIInputEx recv, UIGroup ui)
	{
		ShowModal(ui, cam);
		m_textTitle.Text = "Make space in your keepnet!";
		m_textComment.Text = "Your keepnet is full,\nso you won't be able to keep any new fish you catch.\nIf you continue, you will be switched to Release mode";
		base.transform.parent = parent;
		// Unlike most popups here, input goes to recv rather than to this object, so this class
		// has no OnInputEx handling.
		m_collider.scriptToInvokeEx = recv;
		m_collider.m_camera = cam;
	}

	private void OnCollider()
	{
	}
}
