/*
 * Shows a singleton popup for buying a competition entry ticket with either cash or game money.
 * GetInstance instantiates the prefab on first use, and the caller must then call ShowPopup to
 * parent it, keep the camera and fill the two price buttons from the competition data. Start plays
 * a scale-up tween whose completion runs ShowEnd, which adds the money pack and a dimming curtain
 * using that camera. Each buy button checks the connection and the player's balance, then forwards
 * the purchase to the CWorldMapScene component found in ShowPopup and closes the popup through
 * OnBtnX.
 */
using UnityEngine;
using System.Collections;

public class CTicketBuyPopup : MonoBehaviour {

	public SpriteText		m_stCompetitionType = null;
	public SpriteText		m_stMsgText = null;
	public UIButtonTextExt	m_btnCash = null;
	public UIButtonTextExt	m_btnFish = null;
	public CAlign			m_align = null;

	Camera		m_camera = null;
	Curtain		m_curtain = null;
	/// <summary>
	/// Scene object that receives the purchase request; it is found by name in ShowPopup and stays
	/// null if neither name exists, in which case the buy buttons do nothing after the balance
	/// check.
	/// </summary>
	GameObject	m_sendTicketObj = null;

	_FISHING_FishingCompetitionMastInfo m_competitionMastInfo = null;

	protected static CTicketBuyPopup m_instance = null;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static CTicketBuyPopup GetInstance() {
		// Creates the popup from its prefab only on the first call; later calls return the same
		// component until DelInstance clears the reference.
		if( null == m_instance ) {
			m_instance = CUtility.Instantiate<CTicketBuyPopup>("Prefab/Popup/Popup Buy Ticket");
		}

		return m_instance;
	}

	/// <summary>
	/// Dels the instance.
	/// </summary>
	public static void DelInstance() {
		if( null != m_instance ) {
			m_instance.Destroy();
			m_instance = null;
		}
		else {
		}
	}

	/// <summary>
	/// Determines whether this instance is exist.
	/// </summary>
	/// <returns><c>true</c> if this instance is exist; otherwise, <c>false</c>.</returns>
	public static bool IsExist() {
		if( m_instance != null ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public virtual void Destroy()
	{
		// The gameObject argument selects Unity's static Object.Destroy overload, not this
		// parameterless method, so the call does not recurse.
		Destroy(gameObject);
	}

	////////////////////////////////////////////////////////////////////////////////////////////////
	// MonoBehaviour
	void Start () {
		Hashtable ht = new Hashtable();

		// Starts almost invisible; scaling by 100 on each axis brings 0.01 back to 1.0 over 0.3 s,
		// after a 0.1 s delay.
		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

		ht["amount"] = new Vector3(100.0f,100.0f,100.0f);
		ht["time"] = 0.3f;
		ht["delay"] = 0.1f;
		ht["easetype"] = iTween.EaseType.easeOutCubic;
		// ShowEnd is named by string and called on the target below, so renaming the method
		// requires changing this string too.
		ht["oncomplete"] = "ShowEnd";
		ht["isLocal"] = true;
		ht["oncompletetarget"] = gameObject;

		iTween.ScaleBy( gameObject, ht );
	}

	void ShowEnd() {
		// The money pack is created only when none exists and ShowPopup has supplied a camera; the
		// z move below then applies to whichever instance exists.
		if( PackMoney.IsExist() == false ) {
			if( m_camera != null ) {
				PackMoney.Create(transform, m_camera, null, GameGlobal.me, PackMoney.Layout.Left);
			}
		}
		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x
			, PackMoney.instance.transform.localPosition.y
			, -50.0f );

		if( m_camera != null ) {
			// Dims the background at 40% alpha; it needs the camera set in ShowPopup, so ShowPopup
			// must run before the tween finishes.
			m_curtain = Curtain.Create(m_camera, transform, 1.0f);
			m_curtain.SetAlpha(0.4f);
		}
	}

	/// <summary>
	/// Shows the popup.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="cam">Cam.</param>
	/// <param name="competitionMastInfo">Competition mast info.</param>
	public void ShowPopup(Transform parent, Camera cam
		, _FISHING_FishingCompetitionMastInfo competitionMastInfo ) {

		m_camera = cam;
		transform.parent = parent;

		m_competitionMastInfo = competitionMastInfo;

		m_stMsgText.Text = "Buy an entry ticket";

		int nType = competitionMastInfo.nCompetitionType;
		m_stCompetitionType.Text = CompetitionData.GetCompetitionTypeText(nType);

		// A zero or negative price blanks that button's label and disables it, so only the payment
		// options that have a price can be pressed.
		if( competitionMastInfo.nTicketPriceCash > 0 ) {
			m_btnCash.m_buttonText.Text = CommonClass.GetCommaString(competitionMastInfo.nTicketPriceCash);
		} else {
			m_btnCash.m_buttonText.Text = string.Empty;
			m_btnCash.SetControlEnable (false);
		}

		if( competitionMastInfo.nTicketPriceMoney > 0 ) {
			m_btnFish.m_buttonText.Text = CommonClass.GetCommaString(competitionMastInfo.nTicketPriceMoney);
		} else {
			m_btnFish.m_buttonText.Text = string.Empty;
			m_btnFish.SetControlEnable (false);
		}

		m_sendTicketObj = GameObject.Find ("WorldMap");
		if( m_sendTicketObj == null ) {
			m_sendTicketObj = GameObject.Find ("GameMainScene");
		}
	}



	void OnBtnCash() {
		SoundManager.GetInstance().Play("fish_button", false, false, false);

		if( NetFish.instance.IsDisconnected() == true ) {
			return;
		}

		// With too little cash, the cash shop popup opens and this popup closes instead of sending
		// a request.
		if( GameGlobal.me.MoneyGetCash() < m_competitionMastInfo.nTicketPriceCash ) {
			SceneUtility.ShowPopupCash();
			OnBtnX();
			return;
		}

		if( m_sendTicketObj != null ) {
			// A first argument of 1 marks a cash purchase; OnBtnFish sends 0 for game money.
			m_sendTicketObj.GetComponent<CWorldMapScene>()
							.CompeitionTicketBuy(1, m_competitionMastInfo.nFisheryId, m_competitionMastInfo.nCompetitionID );

			OnBtnX ();
		}
	}

	void OnBtnFish() {
		SoundManager.GetInstance().Play("fish_button", false, false, false);

		if( NetFish.instance.IsDisconnected() == true ) {
			return;
		}

		if(GameGlobal.me.m_userInfo.llGameMoney < m_competitionMastInfo.nTicketPriceMoney ) {
			SceneUtility.ShowPopupGold();
			OnBtnX();
			return;
		}

		if( m_sendTicketObj != null ) {
			int nIsCash = 0;
			m_sendTicketObj.GetComponent<CWorldMapScene>()
							.CompeitionTicketBuy(nIsCash, m_competitionMastInfo.nFisheryId, m_competitionMastInfo.nCompetitionID );

			OnBtnX ();
		}
	}

	void OnBtnX() {
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		// Drops the references to the child widgets before the GameObject itself is destroyed.
		m_stCompetitionType = null;
		m_stMsgText = null;
		m_btnCash = null;
		m_btnFish = null;
		m_align = null;

		DestroyObject (gameObject);
	}
}
