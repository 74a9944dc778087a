/*
 * Shows a modal "Select Character" prompt whose full-screen collider reports taps to this popup. A
 * timeout becomes a fake input that follows the same path as a tap. Both play the close sound and
 * then go to the base Popup handling.
 */
using UnityEngine;

public class PopupCharacterSelect : Popup
{
	public SpriteText m_textComment;

	public UIBoxCollider m_collider;

	protected static PopupCharacterSelect m_instance;

	public static PopupCharacterSelect GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCharacterSelect>("Prefab/Popup/Popup Character Select");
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
		return null != m_instance;
	}

	public void ShowModal(Camera cam, Transform parent, UIInputEx recv, UIGroup ui)
	{
		ShowModal(ui, cam);
		p_recv = recv;
		base.transform.parent = parent;
		// The collider sends its taps to this popup's OnInputEx, not directly to recv, and it
		// needs the camera to hit-test them.
		m_collider.scriptToInvokeEx = this;
		m_collider.m_camera = cam;
		m_textComment.Text = "Select Character";
	}

	public override void OnInputEx(GameObject go)
	{
		if (go.name.EndsWith("Collider"))
		{
			SoundManager.GetInstance().Play("fish_popup_close");
		}
		else if (go.name.EndsWith("TimeOut"))
		{
			SoundManager.GetInstance().Play("fish_popup_close");
		}
		base.OnInputEx(go);
	}

	protected override void OnTimeOut()
	{
		// The name ends in "TimeOut", so OnInputEx treats it like a real input event and plays the
		// close sound before the base handler runs.
		SendInputEx("PCS TimeOut");
	}
}
