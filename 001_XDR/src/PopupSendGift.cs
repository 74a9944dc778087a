/*
 * Lets the player pick an item from their bag and mail it as a gift to a given receiver. The popup
 * registers with NetFish in Awake and unregisters in Destroy, so it receives the mail-sent and
 * sale-result callbacks. ShowModal stores the receiver and adds a curtain and a gift-mode
 * PackMyBag. OnInputEx routes clicks by name prefix: Gift reads the chosen item and count from
 * PopupItemGift, destroys the bag and sends the mail. When the server confirms, a PopupBasicS
 * reports success, and clicks whose names start with its prefix close both popups.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupSendGift : Popup
{
    private ulong m_receiverNo;
    private string m_receiverNick;
    private Camera m_camera;

    #region Instance
    protected static PopupSendGift m_instance = null;
    static public PopupSendGift GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupSendGift>("Prefab/Popup/Popup Send Gift");
        }

        return m_instance;
    }

    new static public void DelInstance()
    {
        if (null != m_instance)
        {
            m_instance.Destroy();
            m_instance = null;
        }
    }
    #endregion

    public override void Awake()
    {
        base.Awake();
        NetFish.instance.HandlerAdd(this);
    }

    public override void Destroy()
    {
        base.Destroy();
        NetFish.instance.HandlerRemove(this);
    }

    #region Show Function
    public void ShowModal(Transform parent, Camera cam, ulong receiverNo, string receiverNick)
    {
        m_camera = cam;
        // The camera is kept because OnNetSendMail later shows its confirmation box with it.
        base.ShowModal((UIGroup)null, cam);

        transform.parent = parent;
        m_receiverNo = receiverNo;
        m_receiverNick = receiverNick;

        Curtain curtain = Curtain.Create(cam, transform.position.z + 50.0f);
        curtain.transform.parent = transform;

        PackMyBag bag = PackMyBag.CreateGift(transform, cam, this, GameGlobal.me, PackMyBag.LIST.FISH, receiverNick);

        // The bag's local z is set to -1, relative to the popup it is parented under.
        Vector3 pos = bag.transform.localPosition;
        pos.z = -1;
        bag.transform.localPosition = pos;
    }
    #endregion

    #region UI Input
    public override void OnInputEx(GameObject go)
    {
        if (go.name.StartsWith("PIO"))       // Start with "Popup Item Info"
        {
        }
        else if (go.name.StartsWith("PMB"))       // Start with "Popup My Bag *"
        {
            if (go.name.EndsWith("Close"))        // End with "*Close"
            {
                DelInstance();
            }

        }
		else if( go.name.StartsWith("PIMB") )		// Start with "Popup Item Info My Bag *"
		{
		}
		else if( go.name.StartsWith("PIG") )
		{
			if( go.name.EndsWith("Gift") )
			{
				// 선물 실행 - 우편물로 보낸다.
				// 선물 내용물을 우편물 정보에 추가
				GameItem item = PopupItemGift.GetInstance().m_item;
				// The item and the count come from the PopupItemGift singleton, so that popup must
				// still hold the selection when Gift is pressed.
				long nItemSeq = item.m_item.llItemSeq;
				int nItemCount = PopupItemGift.GetInstance().m_giftCount;

				// Destroy
				PackMyBag.Destroy();

				string title = string.Format("{0} has sent a gift.", GameGlobal.me.m_user.nick);
				
				_HSPSendItemInfo sendItemInfo = new _HSPSendItemInfo();
				sendItemInfo.llItemSeq = nItemSeq;
				sendItemInfo.nCount = nItemCount;

				// 우편물 보낸다.
				NetFish.instance.Send_SendMail(m_receiverNo, 1/*type*/, title, sendItemInfo);
			}
			else if (go.name.EndsWith("OK"))		// PopupBasicS OK
			{
				DelInstance();
			}
		}
		else if (go.name.StartsWith("PopupBasicS "))
		{
			PopupBasicS.DelInstance();
			DelInstance();
		}
        else
        {
        }
    }
    #endregion

    // Override.
    public override bool OnNetSendMail(CYLERIX_LBBY_HSPSendMailToC msg)
    {
		string comment = string.Format("{0}'s gift has been sent.", m_receiverNick);
		PopupBasicS msgBox = PopupBasicS.GetInstance();
		msgBox.ShowModal(transform, m_camera, this, null, PopupBasicS.Layout.OK, false, false);
		msgBox.SetText("Send Mail", comment);
		CUtility.SetLocalZPosition(msgBox.gameObject, -50f);
		Curtain curtain = Curtain.Create(m_camera, msgBox.transform, 1f);
		curtain.SetAlpha(0.0f);
        return false;
    }

    public override bool OnNetSaleItemResult(CYLERIX_FISHING_SaleItemResultToC msg)
    {
        // A remaining count of 0 removes the item. Otherwise the item that is found gets the new
        // remaining count and refund price, and an unknown sequence is ignored.
        if (msg.nRemainCount == 0)
        {
            GameGlobal.me.Remove(msg.llItemSeq);
        }           // 부분구매부터  내 아이템정보 업데이트
        else
        {
			GameItem item = GameGlobal.me.FindItem(msg.llItemSeq);
			if (item != null)
			{
				item.m_item.nRemainCount = msg.nRemainCount;
				item.m_item.dRefundPrice = msg.dRefundMoney;
			}
        }

        return false;
    }
}
