/*
 * Shows a small generic message popup with the same OK or left/right layouts, obtainable in two
 * ways. GetInstance returns the shared lazily created instance, while CreateInstance returns an
 * independent copy the caller keeps. m_isInstance records which kind an object is, so OnInputEx
 * can close it the matching way. A static counter rises on each creation and falls on each
 * Destroy. SetText recentres a lone title or comment, and the button-name setters steer which
 * OnInputEx branch handles a click.
 */
using UnityEngine;

public class PopupBasicS : Popup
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
    /// True only for the object created by GetInstance. OnInputEx uses it to choose between
    /// DelInstance and a direct Destroy.
    /// </summary>
    protected bool              m_isInstance;

    /// <summary>
    /// Shared by all PopupBasicS objects. It is incremented on each creation through GetInstance or
    /// CreateInstance and decremented in each Destroy call.
    /// </summary>
    protected static int        m_instanceCount = 0;

    private Vector3             posCenter = new Vector3(0.0f, 15.0f, -10.0f);

    public PopupBasicS()
    : base()
    {
    }

    protected static PopupBasicS    m_instance = null;
    public static PopupBasicS GetInstance()
    {
        if (null == m_instance)
        {
            // The count and the m_isInstance flag are set only when the shared instance is first
            // created, not on later calls.
            m_instance = CUtility.Instantiate<PopupBasicS>("Prefab/Popup/Popup Basic S");
            m_instanceCount++;
            m_instance.m_isInstance = true;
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


    /// <summary>
    /// The new popup is not stored in m_instance, so GetInstance, IsExist and DelInstance do not
    /// see it. The caller keeps the returned reference.
    /// </summary>
    public static PopupBasicS CreateInstance()
    {
        PopupBasicS instance = CUtility.Instantiate<PopupBasicS>("Prefab/Popup/Popup Basic S");
        m_instanceCount++;
        instance.m_isInstance = false;

        return instance;
    }

    public override void Destroy()
    {
        base.Destroy();
        if (null != m_objectGlobalView)
        {
            SceneUtility.DestroyGlobalView(m_objectGlobalView);
            m_objectGlobalView = null;
        }

        // Runs after the base teardown on every Destroy call, whether reached through DelInstance
        // or directly.
        m_instanceCount --;
    }

    public void ShowGlobal(UIInputEx recv, Layout layout, bool warning = false, bool close = false)
    {
        m_objectGlobalView = SceneUtility.CreateGlobalView(true);
        Camera camera = m_objectGlobalView.GetComponent<Camera>();
        base.Show(camera);

        Show_Common(camera.transform, camera, recv, layout, warning, close);
    }

    public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, Layout layout, bool warning = false, bool close = false)
    {
        base.ShowModal(ui, cam);
        Show_Common(parent, cam, recv, layout, warning, close);
    }

    protected void Show_Common(Transform parent, Camera cam, UIInputEx recv, Layout layout, bool warning, bool close)
    {
        transform.parent = parent;
        p_recv           = recv;

        m_align.SetCamera(cam);

        // Unlike the L and M popups, no clipping box is set for the comment. Texts and labels are
        // cleared here, so SetText and SetButton belong after showing.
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

        // Both strings must be non-null since their Length is read. A lone non-empty title or
        // comment moves to posCenter with a middle-centre anchor. Show_Common does not undo this.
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

    public void SetButtonName(string leftName, string rightName)
    {
        m_buttonLeft.name  = leftName;
        m_buttonRight.name = rightName;
    }

	public void SetOKButtonName(string okName)
	{
		m_buttonOK.name = okName;
	}

    public void AppendButtonName(string leftName, string rightName)
    {
        m_buttonLeft.name  += leftName;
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
        // The shared instance closes through DelInstance so that the static reference is cleared
        // as well. An independent popup only destroys itself and leaves m_instance untouched.
        if (go.name.EndsWith("OK"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            if (m_isInstance)
            {
                DelInstance();
            }
            else {
                Destroy();
            }
        }
        else if (go.name.EndsWith("Close"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            if (m_isInstance)
            {
                DelInstance();
            }
            else
            {
                Destroy();
            }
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

    /// <summary>
    /// Show_Common does not reset these character sizes, so they persist on a reused shared
    /// instance.
    /// </summary>
    public void SetFontSize(int nTitleSize, int nCommentSize)
    {
		m_textTitle.SetCharacterSize(nTitleSize);
		m_textComment.SetCharacterSize(nCommentSize);
    }
};
