/*
 * Shows a one-button notice when entering a competition fishery, with a title, text and an NPC
 * image. Start adds a curtain under the popup. The OK button calls OnClose by method name, and
 * OnClose destroys this popup. Update is overridden empty, so the base Popup's Update logic does
 * not run for this class.
 */
using UnityEngine;

public class PopupCompetitionEnterFishery : Popup
{
	public SpriteText m_title;

	public SpriteText m_contents;

	public UIButton m_buttonOK;

	public SimpleSprite m_npc;

	protected static PopupCompetitionEnterFishery m_instance;

	public static PopupCompetitionEnterFishery GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCompetitionEnterFishery>("Prefab/Popup/Popup Competition Enter Fishery");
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

	public override void Start()
	{
		base.Start();
		Curtain.Create(null, base.transform);
	}

	public override void Update()
	{
	}

	public void ShowModal(Camera cam, Transform trans, UIGroup ui, string title, string contents)
	{
		ShowModal(ui, cam);
		base.transform.parent = trans;
		m_buttonOK.scriptWithMethodToInvoke = this;
		// The method is found by this string, so renaming the private OnClose would break the
		// button without any compile error.
		m_buttonOK.methodToInvoke = "OnClose";
		m_title.Text = title;
		m_contents.Text = contents;
		CUtility.SetTexture(m_npc, "npc2");
	}

	private void OnClose()
	{
		Destroy();
	}
}
