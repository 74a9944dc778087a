/*
 * Confirms the sale of one fish from the keepnet as a singleton modal popup, showing the fish's
 * price with any one-day bonus added. ShowModal parents the popup to the caller, sends the sell
 * and cancel buttons to that caller, finds the KeepnetScene by object name (popup or scene
 * variant), computes the price, shows or hides the one-day marker and stores the fish in m_toSell.
 * The popup starts at 0.01 scale, and Start grows it with an iTween ScaleBy of 100, which reaches
 * full size 1 after 0.3 s and then calls ShowEnd.
 */
using UnityEngine;


public class PopupSellFish : Popup 
{
	protected KeepnetScene m_sceneKeepnet;		// Parent.
	public SpriteText m_textMoneyFish;
	public UIButtonTextEx m_buttonSell;
	public UIButtonEx m_buttonCancel;
	public PackedSprite m_imageOneday;
	public SpriteText m_staticOneday;

	[HideInInspector] public _FishTankFishInfo m_toSell;
	public long m_llSalePrice;
	
	#region Instance
	protected static PopupSellFish m_instance = null;
	static public PopupSellFish GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupSellFish>("Prefab/Popup/Popup Sell Fish");
		}

		return m_instance;
	}

	new static public void DelInstance()
	{
		if( null != m_instance )
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	static public bool IsExist()
	{
		if( null == m_instance )
		{
			return false;
		}

		return true;
	}
	#endregion

	protected void SetScene( MonoBehaviourEx scene )
	{
		transform.parent			= scene.transform;
		m_buttonSell.scriptToInvokeEx	= scene;
		m_buttonCancel.scriptToInvokeEx	= scene;
	}

	public override void Start()
	{
		base.Start();

        System.Collections.Hashtable p = new System.Collections.Hashtable();
		Vector3 pos = transform.localPosition;
	    p["amount"] = new Vector3(100, 100, 100);
        p["time"] = 0.3f;
        p["easetype"] = iTween.EaseType.easeOutCubic;
		p["isLocal"] = true; 
		p["oncomplete"] = "ShowEnd";
		p["oncompletetarget"] = gameObject;

        iTween.ScaleBy(gameObject, p); 
	}

	
	/// <summary>
	/// A fish counts as one-day when the keepnet has a one-day entry whose fish type equals that of
	/// the type master looked up for this fish; m_sceneKeepnet must already be set.
	/// </summary>
	protected bool IsOneDay(_CatchedFishInfo fish)
	{
		_FISH_TYPE_MAST master = FishData.GetTypeMaster(fish.nFishType);
		if (m_sceneKeepnet.m_myOneDay != null && m_sceneKeepnet.m_myOneDay.nFishType == master.nFishType)
			return true;

		return false;

	}

	protected void HideOneDay()
	{
		m_imageOneday.Hide(true);
		m_staticOneday.Hide(true);
	}

	protected void ShowOneDay()
	{
		long gemRatio = 0;
		if (m_sceneKeepnet.m_myOneDay != null) gemRatio = m_sceneKeepnet.m_myOneDay.nFishAddValueRatio;

        m_imageOneday.Hide(false);
        m_staticOneday.Hide(false);

		m_textMoneyFish.alignment = SpriteText.Alignment_Type.Left;
		m_textMoneyFish.anchor = SpriteText.Anchor_Pos.Middle_Left;

	}

	protected void SetFish_NoOneDay()
	{
	}

	protected void SetFish(_CatchedFishInfo fish)
	{

		if (IsOneDay(fish))
		{
			// The bonus is a whole percent of the base price, using integer division: for example,
			// price 250 with ratio 30 gives 250 + 7500/100 = 325.
			m_llSalePrice = fish.nSalePrice + fish.nSalePrice * m_sceneKeepnet.m_myOneDay.nFishAddValueRatio / 100;
			
		}
		else
		{
			m_llSalePrice = fish.nSalePrice;
		}
		m_textMoneyFish.Text = CUtility.MoneyToStringComma(m_llSalePrice);

	}

	protected void SetButtonSell()
	{
		m_buttonSell.Hide(false);
		m_buttonCancel.Hide(false);
	}

	protected void SetMono(MonoBehaviourEx mono)
	{
		transform.parent = mono.transform;

		m_buttonSell.scriptToInvokeEx = mono;
		m_buttonCancel.scriptToInvokeEx = mono;
	}

	#region Show Function
	/// <summary>
	/// This variant sets no fish or price and leaves m_toSell null, but it still shows the one-day
	/// marker and left-aligns the money text.
	/// </summary>
	public void ShowModal_NoOneDay(Camera cam, MonoBehaviourEx mono, UIGroup ui)
	{
		base.ShowModal(ui, cam);

		SetMono(mono);

		m_sceneKeepnet = CUtility.GetComponent<KeepnetScene>("KeepnetScene");

		// Text.
		SetFish_NoOneDay();
		ShowOneDay();

		m_toSell = null;

		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	public void ShowModal(Camera cam, MonoBehaviourEx mono, UIGroup ui, _FishTankFishInfo fish, bool bPopup)
	{
		base.ShowModal(ui, cam);
		
		SetMono(mono);

		if (bPopup)
		{
			m_sceneKeepnet = CUtility.GetComponent<KeepnetScene>("Popup Keepnet");
		}
		else
		{
			m_sceneKeepnet = CUtility.GetComponent<KeepnetScene>("KeepnetScene");
		}

		if (m_sceneKeepnet == null)
		{
			Debug.LogError("m_sceneKeepnet null");
		}

		// Text.
		SetFish(fish.fishInfo);

		if (IsOneDay(fish.fishInfo))
			ShowOneDay();
		else
			HideOneDay();

		// Button.
		SetButtonSell();

		m_toSell = fish;

		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}
	#endregion

	private void ReleaseHandler()
	{
	}

	private void OnBtnX()
	{
		ReleaseHandler();
	}

}
