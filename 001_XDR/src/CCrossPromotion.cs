/*
 * Shows a cross-promotion button driven by Caramel flavor events, kept as a static singleton
 * instantiated from a prefab under a given parent. Start hides the button, registers handlers for
 * the Promoting.Button and Promoting.Reward flavors, then asks the controller for promotion
 * status. A Promoting.Button flavor either launches the promotion when already rewarded, or
 * downloads the promotion image and reveals the button once it arrives. A Promoting.Reward flavor
 * asks the controller for the reward, and OnDestroy unregisters both handlers.
 */
using UnityEngine;

public class CCrossPromotion : MonoBehaviourEx
{
	public CWWWImage PromotionImage;	
	public SimpleSprite DownloadSprite;
	public UIButton btnEmptyButton;
    public SlideLayout m_layout;

	CaramelController m_CaramelController;

	/// <summary>唯一のインスタンス</summary>
	protected static CCrossPromotion s_instance = null;

	/// <summary>唯一のインスタンスを取得する</summary>
	public static CCrossPromotion instance
	{
		get
		{
			return s_instance;
		}
		set
		{
			s_instance = value;	
		}
	}
	/// <summary>自分が生成したか</summary>
	public static bool IsExist()
	{
		if( s_instance == null ){ return false; }
		return true;
	}

	/// <summary>つぶす</summary>
	public static void DellInstance()
	{
		if( null != s_instance )
		{
			Object.Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}

	/// <summary>インスタンスを生成する</summary>
	public static CCrossPromotion Create(Transform parent)
	{
		// Create assigns the new copy to s_instance before parenting it, so instance and IsExist
		// reflect it immediately.
		Object obj = Resources.Load("Prefab/etc/CrossPromotion");
		s_instance = CUtility.Instantiate<CCrossPromotion>(obj);
		s_instance.transform.parent = parent;
		obj = null;
		return s_instance;
	}
	// Use this for initialization
	void Start () 
	{
		ShowCrossPromotionButton( false );
		// Keeps the x and y set by the prefab and only moves z to 400.
		transform.localPosition = new Vector3( transform.localPosition.x, transform.localPosition.y, 400.0f );

		// Crossプロモーション準備完了
		CaramelBehaviour.FlavorHandler( ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>( OnCrossPromoting ), "Promoting.Button" );
		CaramelBehaviour.FlavorHandler( ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>( OnReward ), "Promoting.Reward" );
		// Both flavor handlers are registered before PromotionStatus is requested.
		m_CaramelController = Caramel.instance.controller;
		m_CaramelController.PromotionStatus();
	}

	void OnDestroy()
	{
		CaramelBehaviour.RemoveHandler<Flavor>( ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>( OnCrossPromoting ) );
		CaramelBehaviour.RemoveHandler<Flavor>( ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>( OnReward ) );

		PromotionImage	= null;
		DownloadSprite	= null;

		m_CaramelController = null;
	}

	/// <summary>インスタンスを生成する</summary>
	public static CCrossPromotion CrossPromotion( Transform parent, Camera cam )
	{
		CCrossPromotion Pack = CCrossPromotion.Create( parent );
		// The SlideLayout receives the camera only after the prefab copy exists.
		Pack.Setup( cam );
		return Pack;
	}
    /// <summary>セットアップ</summary>
    void Setup( Camera cam )
    {
        m_layout.SetCamera( cam );
    }
	void OnCrossPromoting(Flavor flavor)
	{	
		if (flavor.gone == false)
		{
			// This is an unboxing cast, so a value that is not a bool throws InvalidCastException.
			bool bRward = (bool)flavor["Rewarded"];
			if (bRward)			{		m_CaramelController.LaunchPromotion();ShowCrossPromotionButton( false );		}
			else
			{
				var url = (string)flavor["URL"];
				DownloadSprite.gameObject.active = true;
				// The completion delegate is set before DownloadImage, so the button appears only
				// after the image has loaded.
				PromotionImage.SetDownloadCompleteDelegate(DownloadCompleteCrossPromotionImage);
				PromotionImage.DownloadImage(url);
			}
		}
		else
		{
			// A gone flavor hides the button instead.
			ShowCrossPromotionButton( false );
		}
	}

	void OnReward(Flavor flavor)
	{	
		if( flavor.gone == false)
		{
			m_CaramelController.XPromotionReward();
		}
	}
	

	void DownloadCompleteCrossPromotionImage()
	{
		ShowCrossPromotionButton( true );
	}
	
	public void ShowCrossPromotionButton(bool bShow)
	{
		if(bShow)
		{
			DownloadSprite.Hide( false );
			btnEmptyButton.Hide( false );
		}
		else
		{
			DownloadSprite.Hide( true );
			btnEmptyButton.Hide( true );		
		}
	}

	void ClickCrossPromotionButton()
	{
		m_CaramelController.LaunchPromotion();
	}

}
