/*
 * Shows a large generic message popup with a title, a clipped comment, and either a single OK
 * button or a left/right pair, held as one lazily created instance. ShowGlobal creates a dedicated
 * camera view that Destroy later removes, while ShowModal uses the caller's parent and camera.
 * Both call Show_Common, which clears every text and applies the chosen layout. Callers then set
 * text, button labels and an ID. OK or Close clicks destroy the instance through DelInstance.
 */
using UnityEngine;

public class PopupBasicL : Popup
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
    /// <summary>
    /// A tag assigned by the caller and read through ID. It stays −1 until SetID is called.
    /// </summary>
    protected int               m_ID = -1;

    public PopupBasicL()
    : base()
    {
    }

    protected static PopupBasicL    m_instance = null;

    public int ID
    {
        get { return m_ID; }
    }

    public static PopupBasicL GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupBasicL>("Prefab/Popup/Popup Basic L");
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

    public void ShowGlobal(UIInputEx recv, Layout layout, bool warning, bool close)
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
        // The comment is clipped to a box maxWidth wide, centred on its x and reaching 160 units
        // above and below its y. The box is built in the popup's local space and converted to
        // world space.
        Rect3D      rect = new Rect3D(
                                        new Vector3(pos.x - m_textComment.maxWidth / 2.0f, pos.y + (160.0f), pos.z),
                                        new Vector3(pos.x + m_textComment.maxWidth / 2.0f, pos.y + (160.0f), pos.z),
                                        new Vector3(pos.x - m_textComment.maxWidth / 2.0f, pos.y - (160.0f), pos.z)
                                    );
        rect.MultFast(transform.localToWorldMatrix);			// World Space
        m_textComment.ClippingRect = rect;

        // Routing every button to this popup sends its clicks to OnInputEx. Texts and labels are
        // cleared here, so SetText and SetButton must be called after ShowGlobal or ShowModal or
        // they are overwritten.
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
            // Layout.None matches neither branch, so the three buttons keep whatever active state
            // they already had.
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
        m_textTitle.Text    = title;
        m_textComment.Text  = comment;
    }

    public void SetButton(string left, string right)
    {
        m_buttonLeft.m_texts[0].Text    = left;
        m_buttonRight.m_texts[0].Text   = right;
    }

    public void SetID(int ID)
    {
        m_ID = ID;
    }

    //  -- Event Function --
    public override void OnInputEx(GameObject go)
    {
        // OK and Close play the close sound and destroy the shared instance. Left and Right take
        // no action in this class. Every click is still forwarded to base.OnInputEx, after any
        // DelInstance call.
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
