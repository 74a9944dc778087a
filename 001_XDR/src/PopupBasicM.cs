/*
 * Shows a medium generic message popup with a title, a clipped comment and either an OK button or
 * a left/right pair, held as one lazily created instance. ShowGlobal makes a dedicated camera view
 * that Destroy removes, while ShowModal uses the caller's camera. Both run Show_Common, which
 * resets texts and labels and applies the layout. Callers then set text, labels, an ID and
 * optionally button names. Renaming buttons matters because OnInputEx picks its action by the
 * suffix of the clicked object's name.
 */
using UnityEngine;

public class PopupBasicM : Popup
{
    public enum Layout
    {
        None,
        OK,
        Two,
    };

    public UIButtonScaleEx      m_buttonOK;
    public UIButtonScaleEx      m_buttonClose;
    public UIButtonScaleEx      m_buttonLeft;
    public UIButtonScaleEx      m_buttonRight;
    public SpriteText           m_textTitle;
    public SpriteText           m_textComment;
    public PackedSprite         m_imageExclam;

    protected Layout            m_layout;
    protected GameObject        m_objectGlobalView;
    protected int               m_ID = -1;

	/// <summary>
	/// Local position used to centre the title or the comment when the other string is empty.
	/// </summary>
	private Vector3 posCenter = new Vector3(0.0f, 15.0f, -10.0f);

    public PopupBasicM()
    : base()
    {
    }

    protected static PopupBasicM    m_instance = null;
    public static PopupBasicM GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupBasicM>("Prefab/Popup/Popup Basic M");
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
        else
        {
        }
    }

    public static bool IsExist()
    {
        return (null == m_instance) ? false : true;
    }

    public override void Destroy()
    {
        base.Destroy();
        if (null != m_objectGlobalView)
        {
            SceneUtility.DestroyGlobalView(m_objectGlobalView);
            m_objectGlobalView = null;
        }
    }

    public void ShowGlobal(UIInputEx recv, Layout layout, bool warning = false, bool close = false)
    {
        m_objectGlobalView = SceneUtility.CreateGlobalView(true);
        Camera camera = m_objectGlobalView.GetComponent<Camera>();
        base.Show(camera);

        Show_Common(camera.transform, camera, recv, layout, warning, close);
    }

    public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, Layout layout, bool warning, bool close)
    {
        base.ShowModal(ui, cam);
        Show_Common(parent, cam, recv, layout, warning, close);
    }

    protected void Show_Common(Transform parent, Camera cam, UIInputEx recv, Layout layout, bool warning, bool close)
    {
        transform.parent = parent;
        p_recv           = recv;

        m_align.SetCamera(cam);

        // Init.
        Vector3     pos = m_textComment.transform.localPosition;
        // The clip box is maxWidth wide and reaches 97 units above and below the comment's
        // position. It is converted from local space to world space before assignment.
        Rect3D      rect = new Rect3D(
										new Vector3(pos.x - m_textComment.maxWidth / 2.0f, pos.y + (97.0f), pos.z),
										new Vector3(pos.x + m_textComment.maxWidth / 2.0f, pos.y + (97.0f), pos.z),
										new Vector3(pos.x - m_textComment.maxWidth / 2.0f, pos.y - (97.0f), pos.z)
                                    );
        rect.MultFast(transform.localToWorldMatrix);			// World Space
        m_textComment.ClippingRect = rect;

        // Clicks on every button reach OnInputEx. The texts cleared here mean SetText, SetButton
        // and SetOKButton must follow ShowGlobal or ShowModal.
        m_buttonClose.scriptToInvokeEx      = this;
        m_buttonOK.scriptToInvokeEx         = this;
        m_buttonOK.m_texts[0].Text          = "OK";
        m_buttonLeft.scriptToInvokeEx       = this;
        m_buttonLeft.m_texts[0].Text        = string.Empty;
        m_buttonRight.scriptToInvokeEx      = this;
        m_buttonRight.m_texts[0].Text       = string.Empty;
        m_textTitle.Text                    = string.Empty;
        m_textComment.Text                  = string.Empty;

        // Layout.
        if (layout == Layout.OK)
        {
            m_buttonOK.gameObject.SetActiveRecursively(true);
            m_buttonLeft.gameObject.SetActiveRecursively(false);
            m_buttonRight.gameObject.SetActiveRecursively(false);
        }
        else if (layout == Layout.Two)
        {
            m_buttonLeft.gameObject.SetActiveRecursively(true);
            m_buttonRight.gameObject.SetActiveRecursively(true);
            m_buttonOK.gameObject.SetActiveRecursively(false);
        }
        else {}

        // Warning.
        m_imageExclam.gameObject.active = warning;

        // Close.
        m_buttonClose.gameObject.active = close;
    }

    //  -- Public Function --
    public void SetText(string title, string comment)
    {
        m_textTitle.Text = title;
        m_textComment.Text = comment;

		// Both strings must be non-null because their Length is read. If exactly one is non-empty,
		// that text moves to posCenter with a middle-centre anchor. If both or neither are empty,
		// positions are left alone. Show_Common does not restore a moved position or anchor.
		if (title.Length > 0 && comment.Length == 0)
		{
			m_textTitle.transform.localPosition = posCenter;
			m_textTitle.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
		}
		else if (title.Length == 0 && comment.Length > 0)
		{
			m_textComment.transform.localPosition = posCenter;
			m_textComment.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
		}
    }

    public void SetButton(string left, string right)
    {
        m_buttonLeft.m_texts[0].Text    = left;
        m_buttonRight.m_texts[0].Text   = right;
    }

    /// <summary>
    /// Sets the OK label. Show_Common resets it to "OK" each time the popup is shown.
    /// </summary>
    public void SetOKButton(string okText)
    {
        m_buttonOK.m_texts[0].Text = okText;
    }

    /// <summary>
    /// Renaming changes which OnInputEx branch a click takes, since matching is by name suffix. For
    /// example, a left button renamed to end in "OK" closes the popup.
    /// </summary>
    public void SetButtonName(string leftName, string rightName)
    {
        m_buttonLeft.name = leftName;
        m_buttonRight.name = rightName;
    }

    public void SetOKButtonName(string okName)
    {
        m_buttonOK.name = okName;
    }

    /// <summary>
    /// Appending can break suffix matching. A name ending in Left with "_1" appended no longer
    /// reaches the Left branch and falls through to the empty else.
    /// </summary>
    public void AppendButtonName(string leftName, string rightName)
    {
        m_buttonLeft.name += leftName;
        m_buttonRight.name += rightName;
    }

    public void AppendOKButtonName(string okName)
    {
        m_buttonOK.name += okName;
    }

    public void SetID(int ID)
    {
        m_ID = ID;
    }

    public int GetID()
    {
        return m_ID;
    }

    //  -- Event Function --
    public override void OnInputEx(GameObject go)
    {
        // OK and Close play the close sound and destroy the shared instance. Left and Right do
        // nothing here. Every click is then passed to base.OnInputEx.
        if (go.name.EndsWith("OK"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            DelInstance();
        }
        else if (go.name.EndsWith("Close"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            DelInstance();
        }
        else if (go.name.EndsWith("Left"))
        {
        }
        else if (go.name.EndsWith("Right"))
        {
        }
        else
        {
        }
        base.OnInputEx(go);
    }
};
