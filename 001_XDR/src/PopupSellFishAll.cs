/*
 * Confirms selling every fish in the player's tank at once, as a singleton modal popup parented to
 * the caller. ShowModal sends both buttons to the caller and finds the KeepnetScene by name.
 * SetFishCountPrice then totals the tank's fish count and sale price into the texts and
 * m_llSalePrice. The popup starts at 0.01 scale, and Start scales it up 100-fold over 0.3 s.
 */
using UnityEngine;

public class PopupSellFishAll : Popup
{
	/// <summary>
	/// Sets the size of the per-bucket count and price arrays; a normal fish's nRareRatio is used
	/// directly as its bucket index, so that value must be below 50.
	/// </summary>
	public const int TYPE_TOTAL = 50;

	// Data Type
	private enum TYPE : int
	{
		ONEDAY = 0,
        BIG = 11,
	}

	protected KeepnetScene m_sceneKeepnet;		// Parent.
	public SpriteText m_textMoneyFish;
	public SpriteText m_textTotalCount;
	public UIButtonTextEx m_buttonSellAll;
	public UIButtonEx m_buttonCancel;
	public SpriteText m_staticTitle;
	[HideInInspector] public long m_llSalePrice;
	
	#region Instance
	protected static PopupSellFishAll m_instance = null;
	static public PopupSellFishAll GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupSellFishAll>("Prefab/Popup/Popup Sell Fish All");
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

	public void ShowModal(Camera cam, MonoBehaviourEx mono, UIGroup ui, bool bPopup)
	{
		base.ShowModal(ui, cam);

		// Set Parent.
		transform.parent			= mono.transform;
		m_buttonSellAll.scriptToInvokeEx	= mono;
		m_buttonCancel.scriptToInvokeEx	= mono;

		// Data
		if (bPopup)
		{
			m_sceneKeepnet = CUtility.GetComponent<KeepnetScene>("Popup Keepnet");
		}
		else
		{
			m_sceneKeepnet = CUtility.GetComponent<KeepnetScene>("KeepnetScene");
		}

		// Text.
		SetFishCountPrice();				// 전체 판매 가격.

		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	protected void SetFishCountPrice()
	{
		// Each fish lands in one bucket: one-day fish in bucket 0, big fish in 11 and the rest by
		// rarity. Only the sums are shown, so rarities that share bucket 0 or 11 do not change the
		// totals.
		int[] count = new int[TYPE_TOTAL];
		int nTotal = 0;
		long[] fishPrice = new long[TYPE_TOTAL];
		long nTotalPrice = 0;

		for( int i = 0; i < TYPE_TOTAL; i++ )
		{
			count[i] = 0;
			fishPrice[i] = 0;
		}

		foreach( _FishTankFishInfo fish in GameGlobal.me.m_userInfo.lstFishTank )
		{
			if (IsOneDay(fish))
			{
				count[(int)TYPE.ONEDAY]++;
				// Uses the same integer-percent bonus as a single sale: price 250 with ratio 30
				// adds 7500/100 = 75.
				fishPrice[(int)TYPE.ONEDAY] += fish.fishInfo.nSalePrice + (fish.fishInfo.nSalePrice * m_sceneKeepnet.m_myOneDay.nFishAddValueRatio / 100);
			}
            else if (fish.fishInfo.bIsBigFish)
            {
                count[(int)TYPE.BIG]++;
                fishPrice[(int)TYPE.BIG] += fish.fishInfo.nSalePrice;
            }
            else
			{
                count[fish.fishInfo.nRareRatio]++;
                fishPrice[fish.fishInfo.nRareRatio] += fish.fishInfo.nSalePrice;
            }
		}

		// Total Count.
		for( int i = 0; i < TYPE_TOTAL; i++ ) nTotal += count[i];
		// Total Price.
		for( int i = 0; i < TYPE_TOTAL; i++ ) nTotalPrice += fishPrice[i];

		m_textMoneyFish.Text = CUtility.MoneyToStringComma(nTotalPrice);
		m_textTotalCount.Text = nTotal.ToString();

		m_llSalePrice	= nTotalPrice;
	}

	public override void Start()
	{
		base.Start();

		m_staticTitle.Text = "Sell all?";
		m_buttonSellAll.m_text.Text	= "Sell";

        System.Collections.Hashtable p = new System.Collections.Hashtable();
        Vector3 pos = transform.localPosition;
        p["amount"] = new Vector3(100, 100, 100);
        p["time"] = 0.3f;
        p["easetype"] = iTween.EaseType.easeOutCubic;
        p["isLocal"] = true;
        p["oncompletetarget"] = gameObject;

        iTween.ScaleBy(gameObject, p); 

	}


	/// <summary>
	/// Reads m_sceneKeepnet, so it can only run after ShowModal has set it.
	/// </summary>
	protected bool IsOneDay(_FishTankFishInfo fish)
	{
		_FISH_TYPE_MAST master = FishData.GetTypeMaster(fish.fishInfo.nFishType);
		if (m_sceneKeepnet.m_myOneDay != null && m_sceneKeepnet.m_myOneDay.nFishType == master.nFishType)
			return true;

		return false;

	}
}
