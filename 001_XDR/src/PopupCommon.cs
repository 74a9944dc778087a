/*
 * Generic two-button modal. The caller supplies the title, comment, button labels and button
 * GameObject names. Both buttons invoke the caller's receiver directly, and the receivers in these
 * popups tell inputs apart by go.name. That is why each button object is renamed. The second
 * overload also moves the popup to a given local x and y.
 */
using UnityEngine;

public class PopupCommon : Popup
{
	public SpriteText m_title;

	public SpriteText m_comment;

	public UIButtonTextEx m_button1;

	public UIButtonTextEx m_button2;

	protected static PopupCommon m_instance;

	public static PopupCommon GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCommon>("Prefab/Popup/Popup Common");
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

	/// <summary>
	/// Parents the popup and sends both buttons' input to the scene receiver instead of to this
	/// popup.
	/// </summary>
	protected void SetScene(Transform parent, UIInputEx scene)
	{
		base.transform.parent = parent;
		m_button1.scriptToInvokeEx = scene;
		m_button2.scriptToInvokeEx = scene;
	}

	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, string title, string comment, string button1Name, string button1Text, string button2Name, string button2Text)
	{
		ShowModal(ui, cam);
		SetScene(parent, recv);
		m_title.Text = title;
		m_comment.Text = comment;
		m_button1.m_text.Text = button1Text;
		// Setting the name changes what go.name the receiver sees, for example a "...OK" suffix it
		// can match with EndsWith.
		m_button1.name = button1Name;
		m_button2.m_text.Text = button2Text;
		m_button2.name = button2Name;
	}

	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, string title, string comment, string button1Name, string button1Text, string button2Name, string button2Text, float xPos, float yPos)
	{
		ShowModal(ui, cam);
		SetScene(parent, recv);
		m_title.Text = title;
		m_comment.Text = comment;
		m_button1.m_text.Text = button1Text;
		m_button1.name = button1Name;
		m_button2.m_text.Text = button2Text;
		m_button2.name = button2Name;
		// Only x and y are replaced; the existing local z from ShowModal is kept, so the layering
		// does not change.
		base.gameObject.transform.localPosition = new Vector3(xPos, yPos, base.gameObject.transform.localPosition.z);
	}
}
