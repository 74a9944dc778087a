/*
 * Shows an attendance popup with a row of reward slots and a scrolling announcement line, held as
 * one lazily created instance that DelInstance destroys. ShowGlobal builds its own camera view,
 * while ShowModal uses the caller's parent and camera. Both then go through Show_Common, which
 * wires the button callbacks, loads the notice and fills the slots through UpdateItems. SetNotice
 * decides whether the notice scrolls by storing m_scrollLength. Update reads that value each frame
 * to move the text, and UpdateNoticePos re-clips it after every move.
 */
using UnityEngine;

public class PopupAttendance : Popup
{
    /// <summary>
    /// Frame indices passed to CUtility.SetFrame for a slot. The colour frame marks the slot that
    /// matches the user's current depth, and the gray frame marks every other filled slot.
    /// </summary>
    public const int    IMAGE_COLOR = 0;
    public const int    IMAGE_GRAY  = 1;

    public PackedSprite[]       m_imageItem;
    public UIButtonScaleEx      m_buttonGetNow;
    public UIButtonScaleEx      m_buttonGetLater;
    public UIBoxCollider        m_colliderNotice;
    public SpriteText           m_textGoalDesc;
    public SpriteText           m_textNoticeName;
    public SpriteText           m_textNoticeValue;
    public PackedSprite         m_imageNotice;

    /// <summary>
    /// Notice window geometry in the text's parent space. The visible strip runs from x = 68 to
    /// SCROLL_START = 668, and scrolling text moves left at 70 units per second.
    /// </summary>
    protected const float       SCROLL_LENGTH   = 600.0f;
    protected const float       SCROLL_LEFT     = 68.0f;
    protected const float       SCROLL_SPEED    = 70.0f;
    protected const float       SCROLL_START    = SCROLL_LEFT + SCROLL_LENGTH;

    /// <summary>
    /// Zero means the notice fits and stays still. Otherwise it holds the text width plus 600,
    /// which is the whole distance the text travels from 668 before it jumps back.
    /// </summary>
    protected float             m_scrollLength  = 0.0f;
    /// <summary>
    /// Set only by ShowGlobal. Destroy tears down this view when it is present.
    /// </summary>
    protected GameObject        m_objectGlobalView;

    public PopupAttendance()
    : base()
    {
    }

    protected static PopupAttendance    m_instance = null;
    public static PopupAttendance GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupAttendance>("Prefab/Popup/Popup Attendance");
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

    public void ShowGlobal(UIInputEx recv, NetUser user)
    {
        m_objectGlobalView = SceneUtility.CreateGlobalView(true);
        Camera camera = m_objectGlobalView.GetComponent<Camera>();
        base.Show(camera);

        // In the global case the popup is parented under the new view's own camera.
        Show_Common(camera.transform, camera, recv, user);
    }

    public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, NetUser user)
    {
        base.ShowModal(ui, cam);
        Show_Common(parent, cam, recv, user);
    }

    protected void Show_Common(Transform parent, Camera cam, UIInputEx recv, NetUser user)
    {
        transform.parent = parent;
        p_recv           = recv;

        m_align.SetCamera(cam);

        // Setting scriptToInvokeEx to this routes clicks on these controls to OnInputEx.
        m_colliderNotice.scriptToInvokeEx   = this;
        m_colliderNotice.m_camera           = cam;
        m_buttonGetNow.scriptToInvokeEx     = this;
        m_buttonGetNow.m_texts[0].Text      = "Gimme Now";
        m_buttonGetLater.scriptToInvokeEx   = this;
        m_buttonGetLater.m_texts[0].Text    = "Gimme Later";
        m_textGoalDesc.Text                 = string.Empty;
        m_textNoticeName.Text               = "Announcement";
        m_textNoticeValue.Text              = string.Empty;

        // Scroll.
        Notice  notice = GameGlobal.PNG_GetScroll();
        // When there is no notice, the name, value and icon are hidden and the notice collider
        // gets m_block set.
        if (null != notice) SetNotice(notice._text);
        else
        {
            m_textNoticeName.Hide(true);
            m_textNoticeValue.Hide(true);
            m_imageNotice.Hide(true);

            m_colliderNotice.m_block = true;
        }

        UpdateItems(user);
    }

    public void UpdateItems(NetUser user)
    {
        // Once cycle is true, every remaining slot is hidden. It starts true when the user has no
        // event 1 record, so in that case all slots are hidden.
        bool    cycle = false;

        // Today.
        _FISHING_EventUserInfo  evInfo = user.GetEvent(1);
        if (null == evInfo) cycle = true;

        int     index = 0;
        int     depth = 1;
        // index and depth advance together, so slot i shows depth i + 1 of event 1. The first
        // missing depth hides that slot and every slot after it.
        while (index < m_imageItem.Length)
        {
            _FISHING_EventInfo  evInfo2 = EventData.GetEvent(1, depth);
            if (null == evInfo2 || true == cycle)
            {
                m_imageItem[index].gameObject.SetActiveRecursively(false);
                cycle = true;
            }
            else
            {
                if (depth == 1)
                {
                    // Only the depth 1 entry supplies the goal description text.
                    m_textGoalDesc.Text = evInfo2.strGoalDesc;   // Goal Description.
                }

                SpriteText      textCount  = m_imageItem[index].gameObject.GetComponentInChildren<SpriteText>();
                PackedSprite[]  psCheckList = m_imageItem[index].gameObject.GetComponentsInChildren<PackedSprite>();
                PackedSprite    psCheck = null;
                PackedSprite    psComment = null;
                // Each slot needs children whose names end in Check and Comment, plus
                // SimpleSprites ending in Gray and Color, because the Hide calls below use them
                // directly.
                foreach (PackedSprite ps in psCheckList)
                {
                    if (ps.name.EndsWith("Check"))      psCheck = ps;
                    else if (ps.name.EndsWith("Comment"))   psComment = ps;
                }

                SimpleSprite[]  ssCheckList = m_imageItem[index].gameObject.GetComponentsInChildren<SimpleSprite>();
                SimpleSprite    ssColor = null;
                SimpleSprite    ssGray = null;
                foreach (SimpleSprite ss in ssCheckList)
                {
                    if (ss.name.EndsWith("Gray")) ssGray = ss;
                    else if (ss.name.EndsWith("Color")) ssColor = ss;
                }

                _FISHING_ITEM_MAST  item = null;
                // A single reward entry is used as is. With two entries, the player's character
                // gender cast to int picks one: value 0 takes the first and 1 the second. Any
                // other count leaves item null, so the icons are not set and the count label stays
                // empty.
                if (1 == evInfo2.vecReward.Count)
                {
                    item = ItemData.Get(evInfo2.vecReward[0]);
                }
                else if (2 == evInfo2.vecReward.Count)
                {
                    item = ItemData.Get(evInfo2.vecReward[(int)GameGlobal.me.m_userInfo.nCharacterGender]);
                }
                else
                {
                    // Unknown.
                }

                textCount.Text = string.Empty;
                if (null != item)
                {
                    CUtility.SetIconItemTexture(ssGray, item.str2dImgName);
                    CUtility.SetIconItemTexture(ssColor, item.str2dImgName);

                    if (ItemData.HasCount(item) == true)
                    {
                        if (true == ItemData.IsKindTicket(item.llItemId))
                        {
                            // Ticket counts are divided by 60 and shown in minutes. For example,
                            // 180 gives "3m", while anything under 60 gives 0 and leaves the label
                            // empty.
                            int count = evInfo2.nRewardCount / 60;
                            if (0 < count)  textCount.Text = count + "m";
                            else            textCount.Text = string.Empty;
                        }
                        else  textCount.Text = evInfo2.nRewardCount.ToString();
                    }
                }

                // evInfo cannot be null here, because a null record set cycle before the loop. The
                // slot at the user's current depth gets the colour frame, the colour icon and the
                // check mark. Other slots get gray with the check hidden, and the comment sprite
                // is shown in both cases.
                if (depth == evInfo.nDepth)
                {
                    CUtility.SetFrame(m_imageItem[index], IMAGE_COLOR);

                    ssColor.Hide(false);
                    ssGray.Hide(true);
                    psCheck.Hide(false);
                    psComment.Hide(false);                   
                }
                else
                {
                    CUtility.SetFrame(m_imageItem[index], IMAGE_GRAY);

                    ssColor.Hide(true);
                    ssGray.Hide(false);
                    psCheck.Hide(true);
                    psComment.Hide(false);                   
                }
            }
            ++index;
            ++depth;
        }
    }

    protected void SetNotice(string text)
    {
        m_textNoticeValue.Text = text;

        // The width comes from the rendered bounds, so it is measured after Text is assigned.
        // Example: a text 900 wide exceeds 600, starts at x = 668 and gets m_scrollLength 1500.
        float       textWidth = m_textNoticeValue.BottomRight.x - m_textNoticeValue.TopLeft.x;
        if (textWidth <= SCROLL_LENGTH)
        {
            CUtility.SetLocalXPosition(m_textNoticeValue.gameObject, SCROLL_LEFT);
            m_scrollLength = 0.0f;
        }
        else
        {
            UpdateNoticePos(SCROLL_START);
            m_scrollLength = textWidth + SCROLL_LENGTH;
        }
    }

    public override void Update()
    {
        base.Update();

        // Each frame moves the notice left by 70 × deltaTime. The reset threshold 68 −
        // (m_scrollLength − 600) works out to 68 minus the text width. For width 900 that is −832,
        // reached after 1500 units, about 21 seconds.
        if (0.0f < m_scrollLength)
        {
            Vector3     pos = m_textNoticeValue.transform.localPosition;
            UpdateNoticePos(pos.x - SCROLL_SPEED * Time.deltaTime);
            if (m_textNoticeValue.transform.localPosition.x < SCROLL_LEFT - (m_scrollLength - SCROLL_LENGTH))
            {
                UpdateNoticePos(SCROLL_START);
            }
        }
    }

    protected void UpdateNoticePos(float x)
    {
        CUtility.SetLocalXPosition(m_textNoticeValue.gameObject, x);

        Vector3     pos = m_textNoticeValue.transform.localPosition;
        // The clip box spans x from 68 to 668 and reaches 15 units above and below the text's
        // current y. It is built in the parent's local space and then converted to world space
        // before assignment.
        Rect3D      rect = new Rect3D(
                                        new Vector3(SCROLL_LEFT, pos.y + (15.0f), pos.z),
                                        new Vector3(SCROLL_START, pos.y + (15.0f), pos.z),
                                        new Vector3(SCROLL_LEFT, pos.y - (15.0f), pos.z)
                                    );
        rect.MultFast(m_textNoticeValue.transform.parent.localToWorldMatrix);			// World Space
        m_textNoticeValue.ClippingRect = rect;
    }

    public override void OnInputEx(GameObject go )
    {
        // Both Get buttons only play the close sound here, and the notice collider opens the event
        // URL. Every input, matched or not, is then passed to base.OnInputEx.
        if (go.name.EndsWith("Get Later"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
        }
        else if (go.name.EndsWith("Get Now"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
        }
        else if (go.name.EndsWith("Collider Notice"))
        {
            SceneUtility.OpenEventURL();
        }
        else {}
        base.OnInputEx(go);
    }
};
