/*
 * Tells the player the keepnet is full and offers to buy more slots. Start fills the message and
 * registers the popup with NetFish for replies. ShowModal attaches the popup and hides the extend
 * button once the tank is at its maximum size. Extending takes two server round trips. OnBtnExtend
 * asks for upgrade info, and OnNetUpgradeItemInfo stores the prices and opens
 * PopupAquariumSlotExtend. That popup's OK button sends the purchase in gold or cash, and
 * OnNetUpgradeItem applies the new money and tank size. OnBtnX unregisters from NetFish and
 * deletes the singleton.
 */
using UnityEngine;

public class PopupKeepnetFull : MonoBehaviourEx
{
    public SpriteText m_stContent = null;
    public UIButtonScaleEx m_btnKeepnet = null;
    public GameObject m_btnExtendSlot = null;    

    private Camera m_camera = null;

    /// <summary>
    /// Prices from the last upgrade-info reply; a value above zero picks that currency when buying
    /// and when pointing to a top-up popup.
    /// </summary>
    private long m_llChargeCashMoney;
    private long m_llChargeGameMoney;
    private int m_nAddSlotCnt;

    /// <summary>
    /// Upgrade type sent with both requests and matched against the reply's nType.
    /// </summary>
    private int m_nBagType;
    /// <summary>
    /// Set only after a successful purchase, so closing the confirmation message also closes this
    /// popup.
    /// </summary>
    private bool m_bSuccessExtend = false;

    // singleton.
    protected static PopupKeepnetFull m_instance = null;
    public static PopupKeepnetFull GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupKeepnetFull>("Prefab/Popup/Popup Keepnet Full");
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
        if (m_instance != null)
        {
            return true;
        }

        return false;
    }

    public virtual void Destroy()
    {
        Destroy(gameObject);
    }

    void Start()
    {
        transform.localPosition = new Vector3(-947.9474f, -999f, transform.localPosition.z);

        m_stContent.Text = GameString.strCantCasting_FishTank_Content;
        // Registers for the OnNet callbacks below; OnBtnX removes the handler again.
        NetFish.instance.HandlerAdd(this);

        m_btnKeepnet.scriptToInvokeEx = this;       
    }

    public void ShowModal(Transform parent, Camera cam, UIInputEx recv)
    {
        transform.parent = parent;
        m_camera = cam;

        p_recv = recv;

        if (cam != null)
        {
            Curtain spr = Curtain.Create(cam, transform, 1.0f);
            spr.SetAlpha(0.4f);
        }

        // At full size the extend button is hidden and the keepnet button is centred horizontally,
        // keeping its y and z.
        if (GameGlobal.me.m_userInfo.nFishTankSize >= GameGlobal.me.m_nMaxFishTankSize)
        {
            m_btnExtendSlot.SetActiveRecursively(false);
            m_btnKeepnet.transform.localPosition = new Vector3(0f, m_btnKeepnet.transform.localPosition.y, m_btnKeepnet.transform.localPosition.z);
        }
    }
    

    void OnBtnExtend()
    {        
        // The loading popup stays until OnNetUpgradeItemInfo removes it.
        NetFish.instance.Send_UpgradeItemInfo(m_nBagType);
        PopupLoading.Create(m_camera, transform, -10f);        
    }

    void OnBtnX()
    {
        SoundManager.GetInstance().Play("fish_popup_close");
        NetFish.instance.HandlerRemove(this);
        DelInstance();

    }

    public override bool OnNetUpgradeItemInfo(CYLERIX_FISHING_UpgradeItemInfoToC msg)
    {
        PopupLoading.DelInstance();
        // Only result 0 opens the confirmation; any other result just clears the loading popup.
        if (msg.nResult == 0)
        {
            m_llChargeCashMoney = msg.llChargeCashMoney;
            m_llChargeGameMoney = msg.llChargeGameMoney;            
            m_nAddSlotCnt = msg.nAddSlotCnt;

            PopupAquariumSlotExtend.GetInstance().ShowModal(transform, -10f, this, m_camera, null, 
                string.Format("Expand aquarium by {0:D} slot(s)?", m_nAddSlotCnt), string.Empty, 
                m_llChargeGameMoney, m_llChargeCashMoney);
            
            PopupAquariumSlotExtend.GetInstance().transform.localPosition = new Vector3(0f, 0f, PopupAquariumSlotExtend.GetInstance().transform.localPosition.z);
        }
        return false;
    }    

    public override void OnInputEx(GameObject go)
    {
        // Buttons of the slot-extend popup carry the PASE prefix. OK with itemSeq 0 closes that
        // popup and buys with gold when a gold price exists, else with cash; when both prices are
        // zero, nothing is sent.
        if (go.name.StartsWith("PASE"))
        {
            if (go.name.EndsWith("Close"))
            {
                if (PopupAquariumSlotExtend.IsExist())
                {
                    PopupAquariumSlotExtend.DelInstance();
                }
            }
            else if (go.name.EndsWith("OK"))
            {
                if (PopupAquariumSlotExtend.GetInstance().itemSeq == 0)
                {
                    if (PopupAquariumSlotExtend.IsExist())
                    {
                        PopupAquariumSlotExtend.DelInstance();
                    }

                    if (m_llChargeGameMoney > 0)
                    {
                        OnBtnGold();
                    }
                    else if (m_llChargeCashMoney > 0)
                    {
                        OnBtnCash();
                    }
                }
            }
        }
        else if (go.name == "PopupBasicS Button OK")
        {
            OnBtnX();
        }        

        base.OnInputEx(go);
    }

    void OnBtnCash()
    {
        SoundManager.GetInstance().Play("fish_button");
        NetFish.instance.Send_UpgradeItem(m_nBagType, true);	
    }

    void OnBtnGold()
    {
        SoundManager.GetInstance().Play("fish_button");
        NetFish.instance.Send_UpgradeItem(m_nBagType, false);
    }

    public override bool OnNetUpgradeItem(CYLERIX_FISHING_UpgradeItemToC msg)
    {
        int nResult = msg.nResult;
        if (nResult == 0)
        {
            // Only a reply for the same bag type updates the money, the money display and the tank
            // size.
            if (msg.nType == m_nBagType)
            {
                GameGlobal.me.m_userInfo.llCashMoney = msg.llCashMoney;
                GameGlobal.me.m_userInfo.llGameMoney = msg.llGameMoney;				
                if (PackMoney.IsExist())
                {
                    PackMoney.instance.SetMoney(GameGlobal.me);
                }
                GameGlobal.me.m_userInfo.nFishTankSize = msg.nSlotCnt;
                m_bSuccessExtend = true;
                ShowMsgPopup("Purchase complete.");
            }
        }		
        else if (nResult == 101)	// not enough money
        {
            // Not enough money opens the cash top-up when a cash price was quoted, otherwise the
            // gold one.
            if (m_llChargeCashMoney > 0)
            {
                SceneUtility.ShowPopupCash();
            }
            else if (m_llChargeGameMoney > 0)
            {
                SceneUtility.ShowPopupGold();
            }
        }
		else if( nResult == 102 )	// max slot count
		{
            ShowMsgPopup("You cannot expand your keepnet any further.");
		}
		else if( nResult == 103 )	// invalid money type
		{
            ShowMsgPopup("Invalid currency.");
        }

        return false;
    }

    private void ShowMsgPopup(string strMsg)
    {
        // Loads the message prefab, hands this object to PopupMsg, puts it at z -10 and aligns it
        // to the same camera as this popup.
        GameObject objPrefab = (GameObject)Resources.Load("Prefab/Popup/Popup Msg");
        GameObject obj = (GameObject)Instantiate(objPrefab);
        obj.GetComponent<PopupMsg>().SetMsg(m_camera, strMsg, true, gameObject);
        obj.transform.localPosition = new Vector3(0f, 0f, -10f);
        obj.GetComponent<CAlign>().m_camera = m_camera;
    }

    void MsgPopupClose()
    {
        // Failed purchases leave the keepnet popup open after their message, so the player can try
        // again.
        if (m_bSuccessExtend)
        {
            OnBtnX();
        }
    }
}
