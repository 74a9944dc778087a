/*
 * Offers to restore a lost network connection through a lazily created single popup. GetInstance
 * loads the prefab on first use, and ShowGlobal then creates a separate global camera view, shows
 * the popup on it and sets up the texts, buttons and a 0.3-alpha curtain. Pressing OK or Cancel
 * plays the close sound and destroys the instance, which also tears down the global view. OK then
 * records the time and asks NetFish to restore the lobby, while Cancel loads the logo scene.
 */
using UnityEngine;

public class PopupRestore : Popup 
{
    public UIButtonScaleEx m_buttonOK;
    public UIButtonScaleEx m_buttonCancel;
    public SpriteText m_textTitle;
    public SpriteText m_textComment;
	public PackedSprite m_imageExclam;

	// Global View.
	protected GameObject			m_objectGlobalView;

    //////////////////////////////////////////////////////
    protected static PopupRestore m_instance = null;
    static public PopupRestore GetInstance()
    {
        if( null == m_instance )
        {
            m_instance = CUtility.Instantiate<PopupRestore>("Prefab/Popup/Popup Restore (Popup Basic)");
        }

        return m_instance;
    }

    /// <summary>
    /// Clears the static reference after Destroy, so the next GetInstance builds a fresh popup from
    /// the prefab.
    /// </summary>
    new static public void DelInstance()
    {
        if( null != m_instance )
        {
            m_instance.Destroy();
            m_instance = null;
        }
    }

    static public bool IsExist()
    {
        return (null == m_instance) ? false : true;
    }

	// Override
	public override void Destroy()
	{
		base.Destroy();

		if( null != m_objectGlobalView )
		{
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}

	// Global Show.
	public void ShowGlobal()
	{
		m_objectGlobalView	= SceneUtility.CreateGlobalView(true);
		Camera cam			= m_objectGlobalView.GetComponent<Camera>();

		// Set PopupBasic instance.
		base.Show(cam);
		Show_Common(cam.transform, cam);
	}

	// Common Show.
	protected void Show_Common(Transform parent, Camera cam)
	{
		base.transform.parent	= parent;

		m_align.SetCamera(cam);

		// Button
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "Restore";

		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";

		// Text
		m_textTitle.Text = "The connection has been lost due to a network error. Attempt to restore connection?";
        m_textComment.Text = "Your game results may not be reflected if the connection is not restored.";

		// The curtain is placed 10 units behind the popup in z and parented to it, so it follows
		// the popup's transform.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10f);
		curtain.transform.parent = transform;
		curtain.SetAlpha(0.3f);
	}



    public void SetText(string title, string comment)
    {
        m_textTitle.Text = title;
        m_textComment.Text = comment;
    }

	public override void OnInputEx(GameObject go)
	{
		// Buttons are matched only by name suffix, so any clicked object whose name ends in OK or
		// Cancel takes these branches; base.OnInputEx still runs afterwards in every case.
		if( go.name.EndsWith("OK"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			DelInstance();

            // 마지막 팝업 띄운시간 저장
            NetFish.instance.SetLastRestorePopupTimeNow();
			// 복구요청
			NetFish.instance.TryToRestoreLobby(true);

		}
		else if( go.name.EndsWith("Cancel"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			DelInstance();
			SceneUtility.LoadLevel("LogoRatingScene");
		}

		base.OnInputEx(go);
	}
}
