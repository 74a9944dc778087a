/*
 * A small message box that does not use the Popup base and manages its own curtain, placement and
 * closing. ShowModal shows a plain message. SetTicketBuyMsg sets up a ticket purchase
 * confirmation. SetPopupTicketEnd shows a notice with no OK button. Each setup parents the box
 * under the given transform, creates a nearly transparent curtain and places the box 300 below the
 * parent's local z. Start then scales the box in with iTween, and when the tween ends ShowEnd
 * darkens the curtain.
 */
using System.Collections;
using UnityEngine;

public class PopupCommonSmallMsg : MonoBehaviour
{
	public SpriteText m_strMsg;

	public SpriteText m_strMsg1;

	public SpriteText m_strMsg2;

	public GameObject m_btnOK;

	public Transform m_SeperateLine;

	public GameObject m_cashImg;

	public CAlign m_align;

	protected static PopupCommonSmallMsg m_instance;

	/// <summary>
	/// Set only by SendReqCloseToParent. When true, closing sends "PopupCommonSmallMsgClose" to the
	/// parent.
	/// </summary>
	private bool m_bSendReq;

	/// <summary>
	/// Recorded by every setup method; used as the target of SendMessage on close and on ticket
	/// purchase.
	/// </summary>
	private Transform m_parent;

	private int m_nFisheryId;

	/// <summary>
	/// -1 means "not a ticket purchase". Only SetTicketBuyMsg sets it, and OnBtnOK uses it to
	/// decide whether to buy.
	/// </summary>
	private int m_nSpecialTicketType = -1;

	/// <summary>
	/// Must be set by one of the three setup methods before the scale tween finishes, because
	/// ShowEnd uses it.
	/// </summary>
	private Curtain m_curtain;

	public static PopupCommonSmallMsg GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCommonSmallMsg>("Prefab/Popup/Popup Common Small Msg");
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

	/// <summary>
	/// Drops the component references, then destroys the whole GameObject, curtain child included.
	/// </summary>
	public virtual void Destroy()
	{
		ReleaseHandler();
		Object.Destroy(base.gameObject);
	}

	private void Start()
	{
		Hashtable hashtable = new Hashtable();
		hashtable["time"] = 0.3f;
		hashtable["delay"] = 0.1f;
		hashtable["easetype"] = iTween.EaseType.easeOutCubic;
		hashtable["isLocal"] = true;
		// iTween calls ShowEnd on this GameObject when the scale tween finishes, 0.1 s delay plus
		// 0.3 s.
		hashtable["oncomplete"] = "ShowEnd";
		hashtable["oncompletetarget"] = base.gameObject;
		iTween.ScaleBy(base.gameObject, hashtable);
	}

	private void ShowEnd()
	{
		// Raises the curtain from the near-invisible 0.01 set during setup to 0.4, so the
		// background dims only after the box has scaled in.
		m_curtain.SetAlpha(0.4f);
	}

	public void ShowModal(Camera cam, Transform parent, string strMsg)
	{
		base.transform.parent = parent;
		m_parent = parent;
		m_curtain = Curtain.Create(cam, base.transform);
		m_curtain.SetAlpha(0.01f);
		m_align.SetCamera(cam);
		// Keeps the parent's local x and y and subtracts 300 from its local z.
		base.transform.localPosition = new Vector3(parent.localPosition.x, parent.localPosition.y, parent.localPosition.z - 300f);
		// The cash image is hidden here and in SetPopupTicketEnd. SetTicketBuyMsg leaves it in its
		// prefab state.
		m_cashImg.SetActiveRecursively(false);
		m_strMsg.Text = strMsg;
		m_strMsg1.Text = string.Empty;
		m_strMsg2.Text = string.Empty;
	}

	public void SetTicketBuyMsg(Camera cam, Transform parent, string strMsg1, string strMsg2, string strMsg3, int nSpecialTicketType, int nFisheryId)
	{
		base.transform.parent = parent;
		m_parent = parent;
		m_align.SetCamera(cam);
		m_curtain = Curtain.Create(cam, base.transform);
		m_curtain.SetAlpha(0.01f);
		base.transform.localPosition = new Vector3(parent.localPosition.x, parent.localPosition.y, parent.localPosition.z - 300f);
		// Storing a type other than -1 turns OK into a purchase action; see OnBtnOK.
		m_nSpecialTicketType = nSpecialTicketType;
		m_nFisheryId = nFisheryId;
		Color mTextColor = new Color(35f / 255f, 86f / 255f, 90f / 255f);
		m_strMsg.Text = mTextColor + strMsg2;
		// In ticket layouts, m_strMsg1 serves as the title at character size 34, and m_strMsg and
		// m_strMsg2 carry the body.
		m_strMsg1.SetCharacterSize(34f);
		m_strMsg1.Text = strMsg1;
		m_strMsg2.Text = strMsg3;
	}

	public void SetPopupTicketEnd(Camera cam, Transform parent, string strTitle, string strMsg)
	{
		base.transform.parent = parent;
		m_parent = parent;
		m_curtain = Curtain.Create(cam, base.transform);
		m_curtain.SetAlpha(0.01f);
		m_align.SetCamera(cam);
		base.transform.localPosition = new Vector3(parent.localPosition.x, parent.localPosition.y, parent.localPosition.z - 300f);
		// This layout has no OK button, so the box can only be closed through the close handler.
		m_btnOK.SetActiveRecursively(false);
		m_cashImg.SetActiveRecursively(false);
		// Moves the separator line to local y 57 and keeps its x and z.
		m_SeperateLine.localPosition = new Vector3(m_SeperateLine.localPosition.x, 57f, m_SeperateLine.localPosition.z);
		m_strMsg1.SetCharacterSize(34f);
		m_strMsg1.Text = strTitle;
		m_strMsg.Text = string.Empty;
		m_strMsg2.Text = strMsg;
	}

	private void OnBtnClose()
	{
		// Notifies the parent only if a caller asked for it and the parent is still set.
		if (m_bSendReq && null != m_parent)
		{
			m_parent.SendMessage("PopupCommonSmallMsgClose");
		}
		SoundManager.GetInstance().Play("fish_popup_close");
		DelInstance();
	}

	private void OnBtnOK()
	{
		// For a ticket purchase, finds the "WorldMap" object, calls the buy on its CWorldMapScene,
		// and tells the parent to close its popup, all before this box closes.
		if (m_nSpecialTicketType != -1)
		{
			GameObject gameObject = GameObject.Find("WorldMap");
			gameObject.GetComponent<CWorldMapScene>().SpecialTicketBuy(m_nSpecialTicketType, m_nFisheryId);
			m_parent.SendMessage("ClosePopup");
		}
		// Both branches end in the close path, so the sound and DelInstance always follow OK.
		OnBtnClose();
	}

	public void SendReqCloseToParent()
	{
		m_bSendReq = true;
	}

	private void ReleaseHandler()
	{
		m_align = null;
		m_strMsg = null;
		m_strMsg1 = null;
		m_strMsg2 = null;
		m_btnOK = null;
		m_SeperateLine = null;
		m_cashImg = null;
	}
}
