/*
 * Backs the mail friend list. FriendItemData holds per-row state for a list that reuses row views:
 * Reset binds it to a MailFriendListItem, and OnScrollCompleted asks for the friend's photo once
 * per binding. MailFriendListItem shows nickname, level and member number, toggles its check mark,
 * and passes its data to the select delegate.
 */
using UnityEngine;

/// <summary>
/// mail_friend_list_item.prefab
/// </summary>
public class FriendItemData : IBigScrolItemData
{
    public int                          m_index;
    public User                         m_user;
    public MailFriendListItem.SelectDelegate   m_delegate;
    public bool                         m_selected      = false;

    /// <summary>
    /// Cleared on every Reset, so a reused row downloads its photo again.
    /// </summary>
    private bool                        m_showDetail    = false;


    public void Reset(IUIListObject listObject)
    {
        MailFriendListItem item = (MailFriendListItem)listObject;

        item.UpdateData(this);
        m_showDetail = false;
    }

    public void OnScrollCompleted(IUIListObject listObject)
    {
        if (false == m_showDetail)
        {
            MailFriendListItem item = (MailFriendListItem)listObject;
            
            if (NetFish.instance.IsConnected())
            {
                // The photo is only requested while connected, yet the flag is set either way, so
                // there's no retry before the next Reset.
                Caramel.instance.controller.DownloadPhoto(m_user._number, item.photo.GetComponent<CWWWImage>().OnDownloadComplete);
            }

            m_showDetail = true;
        }
    }
}

/// <summary>
/// mail_friend_list_item.prefab
/// </summary>
public class MailFriendListItem : UIListItemContainer
{
    public SimpleSprite photo;
    public SpriteText level;
    public SpriteText nickname;
    public SpriteText userNo;
    public UIStateToggleBtn buttonSelect;
    
    public ulong userId;
    public Texture2D m_defaultPhoto = null;

    [System.NonSerialized]
    public FriendItemData m_data                = null;

    // 델리게이트 
    public delegate void SelectDelegate(FriendItemData data);
    public SelectDelegate selectDelegate;
    
    // <<< implement virtual methods >>>
    protected override void Awake()
    {
        base.Awake();

        if (buttonSelect != null)
        {
            // The toggle button calls OnSelect by name.
            buttonSelect.scriptWithMethodToInvoke = this;
            buttonSelect.methodToInvoke = "OnSelect";
        }
    }

    public override void Start()
    {
        base.Start();
    }
    // <<< end implement virtual methods >>>

    // <<< public functions >>>
    #region public functions
    public void UpdateData(FriendItemData data)
    {
        m_data = data;
        nickname.Text = data.m_user._nick;
        // Level shows 1 when the user has no extra info.
        int nLv = 1;
        {
            _FISHING_FriendExtraInfoForGlobal gextra = data.m_user.GetExtraInfo();
            if (null != gextra)
            {
                nLv = gextra.nLv;
            }
        }
        level.Text = "Lv." + nLv;
        userNo.Text = "Member No. : " + data.m_user._number;
        // The default photo shows until a download replaces it.
        photo.renderer.material.mainTexture = m_defaultPhoto;
        SetSelectDelegate(data.m_delegate);
        // SetSelect also writes the state back into the data, so a reused row keeps it.
        SetSelect(data.m_selected);
    }
    
	public void OnSelect()
	{
		SoundManager.GetInstance().Play("fish_button");

		// Selecting always checks this row; clearing other rows is left to the delegate's owner.
		SetSelect(true);
        
        if (selectDelegate != null)
        {
            selectDelegate(m_data);
        }
	}

	/// <summary>
	/// 선택시 행동할 델리게이트 지정
	/// </summary>
	/// <param name="del"></param>
	public void SetSelectDelegate(SelectDelegate del)
	{
		selectDelegate = del;
	}

    public override string ToString()
    {
        return base.name + " " + level.Text + " " + nickname.Text;
    }

    /// <summary>
    /// set check mark
    /// </summary>
    /// <param name="tf"></param>
    public void SetSelect(bool tf)
    {
        if (tf)
        {
            if (buttonSelect.StateName == "Uncheck")
            {
                buttonSelect.SetToggleState("Check");
            }
        }
        else
        {
            if (buttonSelect.StateName == "Check")
            {
                buttonSelect.SetToggleState("Uncheck");
            }
        }

        // Written back so the state survives when the row view is reused.
        m_data.m_selected = tf;
    }

    #endregion
    // <<< end public functions >>>
    
}
