/*
 * A single enhancement dialog prefab reused for each message. Each ShowModal_ variant first calls
 * the private ShowModal, which parents the dialog, adds a curtain, wires every button to this
 * object and hides them all. The variant then sets the title, text and icon, and reveals only its
 * own buttons. Input is passed on through base.OnInputEx to the receiver stored in p_recv;
 * PopupEnhancing reads these presses by button name. ShowBg chooses between the normal and the
 * failure background.
 */
using Friends;
using UnityEngine;


public class PopupEnhancingDialog : Popup 
{
	////////////////////////////////////////////////////////////////

	static protected PopupEnhancingDialog m_instance = null;
	/// <summary>
	/// Creates the dialog from its prefab on the first call; later calls reuse that instance until
	/// DelInstance.
	/// </summary>
	static public PopupEnhancingDialog GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupEnhancingDialog>("Prefab/Popup/Popup Enhancing Dialog");
		}
		return m_instance;		
	}
	/// <summary>
	/// Destroys the current dialog and nulls the reference, so the next variant shown starts from a
	/// new instance.
	/// </summary>
	static public void DelInstance()
	{
		if (null != m_instance)
		{
            m_instance.Destroy();
			m_instance = null;
		}
	}
	
	////////////////////////////////////////////////////////////////
	
	public SimpleSprite m_imageIconCurrent;
	public UIButtonScaleEx m_btnOk;
	public UIButtonScaleEx m_btnCancel;
	public UIButtonScaleEx m_btnEnhancing;
	public UIButtonScaleEx m_btnBuyStone;

    public UIButtonScaleEx m_btnFailOk;

    public UIButtonScaleEx m_btnRecovering;

	public SpriteText m_textName;
	public SpriteText m_textContents;
	public SpriteText m_textEnhanceLevel;

    public GameObject m_BgNormalObj;
    public GameObject m_BgFailObj;

    public Animation m_popupAnimation;

	////////////////////////////////////////////////////////////////
	void OnDestroy()
	{
        // Reports the dialog's closing to the tutorial system whenever the object is destroyed.
        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_DIALOG_CLOSE);
	}

	public override void Awake()
	{
		base.Awake();
	}

	public override void OnInputEx(GameObject go)
	{
        base.OnInputEx(go);
	}

    /// <summary>
    /// Hides all six buttons, so each variant starts from none and shows only the ones it needs.
    /// </summary>
    private void HideAllBtn() 
    {
        m_btnOk.Hide(true);
        m_btnCancel.Hide(true);
        m_btnEnhancing.Hide(true);
        m_btnBuyStone.Hide(true);
        m_btnFailOk.Hide(true);
        m_btnRecovering.Hide(true);
    }

    private void ShowModal(Transform parent, UIInputEx recv) 
    {
		Show();

		p_recv = recv;

		transform.parent = parent;
		// Places the dialog 50 units in front of its parent along z.
		transform.localPosition = new Vector3(0.0f,0.0f,-50.0f);

        // The curtain sits one unit behind the dialog and is parented to it, so it is destroyed
        // with the dialog. At alpha 0.001 it is practically invisible.
        Curtain curtain = Curtain.Create(parent.GetComponent<CAlign>().GetCamera(), transform.position.z+1.0f);
        curtain.transform.parent = base.transform;
        curtain.SetAlpha(0.001f);

		// Every button is wired and labelled on each showing, whichever variant follows.
		m_btnCancel.scriptToInvokeEx = this;
		m_btnCancel.m_texts[0].Text = "Cancel";
		m_btnEnhancing.scriptToInvokeEx = this;
		m_btnEnhancing.m_texts[0].Text = "Enhance";
        m_btnOk.scriptToInvokeEx = this;
        m_btnOk.m_texts[0].Text = "OK";
        m_btnBuyStone.scriptToInvokeEx = this;
        m_btnBuyStone.m_texts[0].Text = "Buy";
        m_btnFailOk.scriptToInvokeEx = this;
        m_btnFailOk.m_texts[0].Text = "OK";
        m_btnRecovering.scriptToInvokeEx = this;
        m_btnRecovering.m_texts[0].Text = "Recovery";

        // The animation is off by default; only the confirm variant turns it on.
        m_popupAnimation.enabled = false;

        HideAllBtn();
    }

	public void ShowModal_Confirm(Transform parent, UIInputEx recv, GameItem item)
	{
        ShowModal(parent, recv);
        
        m_textName.Text = "Enhance";
        m_btnCancel.Hide(false);
        m_btnEnhancing.Hide(false);
        m_textContents.lineSpacing = 0.85f;
        m_textContents.Text = "If the enhancement process fails, the item's Enhancement Grade will return to 0. Proceed with enhancement?";

        CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);

        m_popupAnimation.enabled = true;
        ShowBg(m_BgNormalObj);

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_DIALOG_SHOW);
	}

    /// <summary>
    /// Example: stoneCount 1000 and level 5 produce text asking for 1000 stones to reach grade 5.
    /// </summary>
    public void ShowModal_LowStone( Transform parent, UIInputEx recv, int level, int stoneCount, GameItem item)
    {
        ShowModal(parent, recv);

        m_textName.Text = "Enhance";
        m_btnBuyStone.Hide(false);
        m_btnCancel.Hide(false);
        m_textContents.lineSpacing = 0.85f;
        m_textContents.Text = string.Format("[#FFFFFF]You don't have enough Enhancing Stones.\nYou need [#FF3639]{0:D} Enhancing Stones[#FFFFFF] to reach [#FF3639]Enhancement Grade {1:D}[#FFFFFF].", stoneCount, level);
        CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);

        ShowBg(m_BgNormalObj);
    }

    public void ShowModal_Fail(Transform parent, UIInputEx recv, GameItem item, int newLevel, long recoverCash)
    {
		SoundManager.GetInstance().Play("fish_fail", false, false, false);

        string itemName = item.m_itemMaster.strItemName;
        string conText = string.Empty;
        // Level 0 gives a message without a grade; PopupEnhancing uses it when opening an item
        // that is already waiting for recovery.
        if( newLevel == 0){
            conText = string.Format("[#FFFFFF]{0}\n[#FF3639]enhancement[#FFFFFF] failed.", itemName);
        }else{
            conText = string.Format("[#FFFFFF]{0}\nfailed to reach [#FF3639]Enhanced Grade {1:D}[#FFFFFF].", itemName, newLevel);
        }
        
        ShowModal(parent, recv);

        m_textName.Text = "[#FF3737]Enhancement failed!";
        // Recovery is not offered when the failed attempt was for grade 1. Its second label shows
        // the price with comma grouping.
        if (newLevel != 1) {
            m_btnRecovering.Hide(false);
            m_btnRecovering.m_texts[1].Text = CUtility.MoneyToStringComma(recoverCash);
        }
        m_btnFailOk.Hide(false);
        m_textContents.Text = conText;
        CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);

        ShowBg(m_BgFailObj);
    }

    /// <summary>
    /// Shows a server or local failure message with a single OK button and the failure background.
    /// </summary>
    public void ShowModal_FailMsg(Transform parent, UIInputEx recv, string text, GameItem item)
    {
        ShowModal(parent, recv);
        
        m_textName.Text = "[#FF3737]Enhancement failed!";
        m_btnOk.Hide(false);
        m_textContents.Text = text;
        CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);

        ShowBg(m_BgFailObj);

		SoundManager.GetInstance().Play("fish_fail", false, false, false);
	}

    public void ShowModal_RecoverDone(Transform parent, UIInputEx recv, GameItem item, int level)
    {
        ShowModal(parent, recv);

        string name = item.m_itemMaster.strItemName;
        // PopupEnhancing compares this exact title when OK is pressed, so changing it changes when
        // that popup closes.
        m_textName.Text = "Enhancement Recovery";
        m_btnOk.Hide(false);
        m_textContents.Text = string.Format("[#FFFFFF]{0}\n[#FF3639]Enhancement Grade {1:D} [#FFFFFF] recovery complete.", name, level); 
        CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);

        ShowBg(m_BgNormalObj);
    }

    public void ShowModal_RecoverFailMsg( Transform parent, UIInputEx recv, string text, GameItem item)
    {
        ShowModal(parent, recv);

        m_textName.Text = "[#FF3737]Recovery failed!";
        m_btnOk.Hide(false);
        m_textContents.Text = text;
        CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);
        ShowBg(m_BgFailObj);
    }

    /// <summary>
    /// Activates the given background and deactivates the other; an object that matches neither
    /// turns both off. SetActiveRecursively is called only when a state actually changes.
    /// </summary>
    void ShowBg( GameObject bgObj)
    {
        bool showNormal = false;
        bool showFail = false;

        if( m_BgNormalObj == bgObj){
            showNormal = true;
        }else if( m_BgFailObj == bgObj){
            showFail = true;
        }
        if( showNormal != m_BgNormalObj.active){
            m_BgNormalObj.SetActiveRecursively(showNormal);
        }
        if( showFail != m_BgFailObj.active){
            m_BgFailObj.SetActiveRecursively(showFail);
        }

    }
}
