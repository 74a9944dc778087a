/*
 * Runs the keepnet screen: it lists the fish in the user's keepnet (lstFishTank), followed by
 * numbered empty slots and, below the maximum size, an expand slot. For the selected fish it shows
 * size, grade and sale gold, loads its 3D model, and lets the user sell it, sell everything,
 * release it or move it to an aquarium. The screen runs either as a popup (m_bPopup true,
 * registered with NetFish so the OnNet overrides get replies) or as a standalone scene driven by
 * SceneUtility. When connected, Start asks for one-day info, that reply asks for upgrade info, and
 * only the second reply builds the list. Later replies write the server's data into GameGlobal.me
 * and rebuild the list in a fixed order: List_Build, List_Update_Slider, List_Set_Focus,
 * FishInfo_Update, then Button_Update_State. The popup collider moves to m_fColliderDepth while a
 * popup is open and back to m_fColliderDepthRelease when it closes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class KeepnetScene : MonoBehaviourEx
{
	public const int LIST_ITEM_COUNT = 4;
	private const int LIST_FISH_SHOW = 6;

	public UIGroup m_UI = null;
	public GameObject m_popupCollider = null;
	public UIButtonScaleEx m_buttonSell = null;
	public UIButtonScaleEx m_buttonSellAll = null;
	public UIButtonScaleEx m_buttonMove = null;
	public UIButtonScaleEx m_buttonRelease = null;
	public GameObject m_fishInfo = null;
	public SpriteText m_textSize = null;
	public SimpleSprite m_fishSizeGrade;
	public SpriteText m_textGettableGold = null;
	public UIScrollListEx m_listFish = null;
	public Camera m_cameraUI = null;
	public Camera m_camera3D = null;
    public GameObject m_fishPos;
    private GameObject m_fishObject;
	public TouchGestureForFish touchGesture = null;	

	/// <summary>
	/// Expansion prices copied from the upgrade-info reply. Whichever one is positive decides
	/// whether buying slots goes through gold or cash.
	/// </summary>
	private long m_llChargeGameMoney = 0;
	private long m_llChargeCashMoney = 0;
	/// <summary>
	/// Number of slots one expansion adds. It appears in the expand list item text and in the
	/// BuySlot prompt.
	/// </summary>
	private int m_nAddSlotCnt = 0; 
	/// <summary>
	/// Never reassigned in this class. It is sent with every upgrade request, and OnNetUpgradeItem
	/// rejects any reply whose nType differs from it.
	/// </summary>
	private int m_nBagType = 0;

	//Oneday
    public enum ONEDAY_TYPE // Z_CYLERIX_REQ_DB_SELECT_MEMBER_ONEDAY_INFO 에서 응답을 받은 후 타입이 결정됨.
    {
        ITEM = 1,
        FISH = 2,
    }
    [HideInInspector]
    public ONEDAY_TYPE m_onedayType;
    [HideInInspector]
    public int m_onedayFishType;
    [HideInInspector]
    public int m_onedayFishBonus;
    /// <summary>
    /// One-day goods from OnNetGetOneDayInfo. Its nFishType marks the matching fish in the list and
    /// detail panel, its nFishAddValueRatio sets the bonus gold shown, and its nFishType is also
    /// sent with every sale request.
    /// </summary>
    public _ONEDAY_GOODS m_myOneDay;
	/// <summary>
	/// Set by InitKeepnet. When true, Start skips the background camera setup and OnBtnClose
	/// removes m_cameraUI from UIManager.
	/// </summary>
	bool m_bCameraAdd;

	/// <summary>
	/// Static, so the mode chosen for one instance carries over to the next. It selects popup
	/// behaviour (true) or standalone scene behaviour in Awake, Start, OnBtnClose and
	/// OnNetRestoreLobby.
	/// </summary>
	public static bool m_bPopup = true;
	protected static KeepnetScene m_instance;
	/// <summary>
	/// Creates the popup prefab lazily on first use. Awake also fills m_instance if it is empty, so
	/// the first instance to wake becomes the shared one.
	/// </summary>
	public static KeepnetScene GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<KeepnetScene>( "Prefab/Popup/Popup Keepnet" );
		}
		return m_instance;
	}
	/// <summary>
	/// OnBtnClose does the full teardown, including the close callback. Clearing the reference
	/// afterwards lets the next GetInstance build a fresh popup.
	/// </summary>
	public static void DelInstance()
	{
		if( null != m_instance )
		{
			m_instance.OnBtnClose();
			m_instance = null;	
		}
	}
	/// <summary>
	/// Besides destroying the object, this reports the keepnet-close touch point to the tutorial.
	/// </summary>
	public virtual void Destroy()
	{
		Destroy( gameObject );

		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_KEEPNET_CLOSE );
	}
	public static bool IsExist()
	{
		if( null == m_instance )
		{
			return false;
		}
		return true;
	}


	void Transit_Start_Post()
	{

	}

	//로딩에서 각자 화면으로 들어갈때
	void Transit_Back( string scene )
	{
		ResourceManager.GetInstance().Release( false );
		SceneUtility.LoadLevel(scene);
	}

	/// <summary>
	/// Only standalone mode needs SceneUtility's per-scene setup; in popup mode the hosting scene
	/// has already done it.
	/// </summary>
	void Awake()
	{
		if( m_instance == null )
		{
			m_instance = this;
		}
		if( !m_bPopup )
		{
			SceneUtility.Awake();		
		}
	}

	// Use this for initialization
	void Start ()
	{		
		// All four action buttons start hidden. They only reappear once list data exists and
		// Button_Update_State shows them.
		GameGlobal.PNF_Set( transform, m_cameraUI, null, 100.0f );

		m_popupCollider.GetComponent<CAlign>().SetCamera( m_cameraUI );

		m_buttonSell.Hide( true );
		m_buttonSellAll.Hide( true );
		m_buttonMove.Hide( true );
		m_buttonRelease.Hide( true );

		// In popup mode, registering with NetFish is what routes server replies to the OnNet
		// overrides below. OnBtnClose removes the registration again.
		if( m_bPopup )
		{
			if( !m_bCameraAdd )
				SceneUtility.BackgroundAvatarCamera( false, false, false );
			NetFish.instance.HandlerAdd( this );			
		}
		else
		{
			// KeepnetScene 으로 직접 들어 왔을 때만 PNF를 차감 하므로
			SceneUtility.BackgroundAvatarCamera( false, false, false );
			SceneUtility.Start( this );	
		}

		m_listFish.dragThreshold = CUtility.GetDragThreshold();

		// sound
		SoundManager.GetInstance().Play("fish_aquarium", true, true, true);
		// In standalone mode the close callback is closeKeepnet, which leaves for the previous
		// scene once OnBtnClose finishes.
		if( !m_bPopup )
		{
			InItScene(closeKeepnet);
		}

		// Fish Size Grade Image
		CUtility.SetTexture( m_fishSizeGrade, "c" );

		m_textGettableGold.Text = string.Empty;

		// PackMoney is reused if it already exists. PackTopMenu is always destroyed and recreated,
		// so it is rebuilt with the Keepnet layout and this screen as its owner.
		if( !PackMoney.IsExist() )
		{
			PackMoney.Create( gameObject.transform, m_cameraUI, null, GameGlobal.me, PackMoney.Layout.Keepnet, m_fPackMoneyOffset );
			PackMoney.instance.transform.localPosition = new Vector3( PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, m_fPackMoneyZ );
		}
             		
		if( PackTopMenu.IsExist() )
		{
			PackTopMenu.Destroy();
		}
		PackTopMenu.Create( transform, m_cameraUI, this, PackTopMenu.Layout.Keepnet );
		PackTopMenu.instance.transform.localPosition = new Vector3( PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, m_fPackTopMenuZ );

		// Model loads requested in FishInfo_Update arrive through LoadComplete. OnBtnClose removes
		// this subscription.
		ResourceManager.GetInstance().m_loadHabEventHandler += new LoadHabDelegate( LoadComplete );

        // Buddy mode never allows moving fish to an aquarium, so the Move button stays hidden and
        // the Sell button is widened and shifted to take its place.
        if (GameGlobal.BuddyModeCheck())
        {
            m_buttonMove.Hide(true);            
            m_buttonSell.SetSize(419.0f, 78.0f);
            m_buttonSell.transform.localPosition = new Vector3(291.0f, m_buttonSell.transform.localPosition.y, m_buttonSell.transform.localPosition.z);
        }

        m_buttonSell.spriteText.Text = "Sell";
        m_buttonMove.spriteText.Text = "Move to\nAquarium";
        m_buttonSellAll.spriteText.Text = "Sell All";
        m_buttonRelease.spriteText.Text = "Release";

		m_textSize.Text = string.Empty;

		m_fishInfo.SetActiveRecursively( false );
		
		// Disconnected 이면 임의의 가짜 데이터로 초기화 합니다.
		if( NetFish.instance.IsConnected() )
		{
			m_popupCollider.SetActiveRecursively( true );

			CYLERIX_FISHING_GetOneDayInfoToS reqMsg = new CYLERIX_FISHING_GetOneDayInfoToS();
			reqMsg.llMemberNo = (long)GameGlobal.me.m_user._number;
			NetFish.instance.Send_GetOneDayInfo( reqMsg );

			PopupLoading.Create( m_cameraUI, transform, 200.0f );
		}
		else
		{
			m_fishInfo.SetActiveRecursively( true );

			List_Build();
			List_Update_Slider();		
			m_fScrollPos = 0.0f;	
			List_Set_Focus( 0 );
			FishInfo_Update();
			Button_Update_State();
			m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepth ); 
		}
	}

	/// <summary>
	/// The first link of the startup chain: store the one-day goods, then request upgrade info,
	/// whose reply builds the list.
	/// </summary>
	public override bool OnNetGetOneDayInfo(CYLERIX_FISHING_GetOneDayInfoToC msg)
	{
		m_myOneDay = msg.onedayGoods;
		NetFish.instance.Send_UpgradeItemInfo( m_nBagType );

		return false;
	}

	/// <summary>
	/// The loading popup is removed on any result. Only result 0 stores prices and slot count and
	/// builds the list, and focus 0 is set only when at least one fish exists. The collider returns
	/// to release depth on every path.
	/// </summary>
	public override bool OnNetUpgradeItemInfo( CYLERIX_FISHING_UpgradeItemInfoToC msg )
	{
		if( PopupLoading.IsExist() )
		{
			PopupLoading.DelInstance();
		}

		if( msg.nResult == 0 )
		{
			m_llChargeCashMoney = msg.llChargeCashMoney;
			m_llChargeGameMoney = msg.llChargeGameMoney;
			m_nAddSlotCnt = msg.nAddSlotCnt;

			List_Build();
			List_Update_Slider();
			NetUser user = GameGlobal.me;
			if( 0 < user.m_userInfo.lstFishTank.Count )
			{
				m_fishInfo.SetActiveRecursively( true );
				List_Set_Focus( 0 );
			}
			else
			{
				m_fishInfo.SetActiveRecursively( false );
			}

			FishInfo_Update();
			Button_Update_State();
		}
		else
		{
		}

		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepthRelease ); 
		return false;
	}

	/// <summary>
	/// Result 0 is a completed purchase: money and tank size come from the reply, and a new
	/// upgrade-info request follows so prices and the list are refreshed in OnNetUpgradeItemInfo.
	/// 101 opens a top-up popup, checking cash before gold. 102 and 103 show messages, and any
	/// other code does nothing.
	/// </summary>
	public override bool OnNetUpgradeItem( CYLERIX_FISHING_UpgradeItemToC msg )
	{
		if( msg.nResult == 0 )
		{
			//Cash와 Gold를 구매했을 때 null을 반환하기 때문에
			//안전성 체크!
			if (msg.nType != m_nBagType)
			{
				Debug.LogError("bag type is strange");
				return false;
			}

			GameGlobal.me.m_userInfo.llCashMoney = msg.llCashMoney;
			GameGlobal.me.m_userInfo.llGameMoney = msg.llGameMoney;			
			
			if( PackMoney.IsExist() )
			{
				PackMoney.instance.SetMoney( GameGlobal.me );
			}

			GameGlobal.me.m_userInfo.nFishTankSize = msg.nSlotCnt;
			ShowMsgPopup("Purchase complete.");

			NetFish.instance.Send_UpgradeItemInfo( m_nBagType );
		}
		else if( msg.nResult == 101 )
		{
			if( m_llChargeCashMoney > 0 )
			{
				SceneUtility.ShowPopupCash();
			}			
			else if( m_llChargeGameMoney > 0 )
			{
				SceneUtility.ShowPopupGold();
			}
		}
		else if( msg.nResult == 102 )
		{
			ShowMsgPopup("You cannot expand your keepnet any further.");
		}
		else if( msg.nResult == 103 )
		{
			ShowMsgPopup("Invalid currency.");
		}
		else
		{
		}

		return false;
	}

	// Update is called once per frame
	void Update()
	{
		// Forwards the frame tick to SceneUtility in both modes.
		SceneUtility.Update();
	}

	#region REUSEAGE_UIROOT
    void OnGUI()
	{
		SceneUtility.OnGUI();
	}
	
	/// <summary>
	/// Invoked at the end of OnBtnClose without a null check, so InItScene or InitKeepnet must have
	/// set it before the screen can close.
	/// </summary>
	System.Action callback;
	void InItScene( System.Action complete )
	{
		callback = complete;
	}

	/// <summary>
	/// Must run before Start for m_bCameraAdd to take effect, because Start reads it during camera
	/// setup. It also forces popup mode.
	/// </summary>
	public void InitKeepnet(System.Action complete, bool bCameraAdd)
	{
		m_bCameraAdd = bCameraAdd;
		m_bPopup = true;
		callback = complete;
	}
	#endregion

	/// <summary>
	/// Closes competing popups, then reads the selected list item. Fish types whose master record
	/// has bCollection false get a message instead. Otherwise the 3D view and gestures are turned
	/// off and the aquarium picker opens; its choice comes back through OnSelectAquariumToMoveFish.
	/// </summary>
	void OnButtonMove()
	{
		if( PopupSellFishAll.IsExist() )
		{
			PopupSellFishAll.DelInstance();
		}
		if( PopupBasicM.IsExist() )
		{
			PopupBasicM.DelInstance();
		}
		if( PopupSellFish.IsExist() )
		{
			PopupSellFish.DelInstance();
		}
		SoundManager.GetInstance().Play("fish_button", false, false, false);

		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepthRelease ); 
		UIListItemEx currentItem = ( UIListItemEx )m_listFish.SelectedItem;		
		_FishTankFishInfo fishInfo = ( _FishTankFishInfo )currentItem.data;

		_FISH_TYPE_MAST fishTypeMaster = FishData.GetTypeMaster( fishInfo.fishInfo.nFishType );	
		if (false == fishTypeMaster.bCollection)
		{
			ShowMsgPopup("This fish cannot be placed\nin your aquarium.");

			return;
		}

		m_camera3D.gameObject.SetActiveRecursively( false );
		TouchGestureEnable( false );

		if( !PackAquariumListSelect.IsExist() )
		{
			PackAquariumListSelect.Create( transform, m_cameraUI, 0.0f );
		}	
		PackAquariumListSelect.GetInstance().Show( fishInfo.fishInfo.nFishType );
	}

	/// <summary>
	/// The UI block set in OnSelectAquariumToMoveFish is lifted first. The three known failure
	/// codes show a message and stop. Success, and any result code not listed, go on to the local
	/// move and the aquarium refresh requests.
	/// </summary>
	public override bool OnNetMoveFromFishTankToAquarium( CYLERIX_FISHING_MoveFromFishTankToAquariumToC msg )
	{
		m_UI.Block( false );

		if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NoErr )
		{
			m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepthRelease ); 
			m_camera3D.gameObject.SetActiveRecursively( true );
			TouchGestureEnable( true );
		}
		else if( msg.nResult == ( int )CYLERIX_SubResultCode.AQUARIUM_IS_FULL )
		{
			ShowMsgPopup("Your aquarium is full.\nYou need to upgrade it.");
			return true;
		}
		else if( msg.nResult == ( int )CYLERIX_SubResultCode.ALREADY_EXIST_FISH_ID )
		{
			ShowMsgPopup("This fish is already in your aquarium.");
			return true;
		}
		else if( msg.nResult == ( int )CYLERIX_SubResultCode.NOT_FOUND_FISH_ID_IN_FISHTANK )
		{
			ShowMsgPopup("Fish ID not found in your keepnet.");
			return true;
		}

		// The local lists change only after the server replies. The two follow-up requests then
		// fetch production data for the aquarium that received the fish.
		OnMoveFromFishTankToAquarium( msg.llItemSeq );	
		NetFish.instance.Send_AquariumProduceInfo( msg.llItemSeq );

		// 수조 지급 확률표, 수조에 있는 물고기들의 정보는 서버가 알고 있기 때문에
		// 수조에 이동했을 시 이 곳에서 적용시켜 준다
		NetFish.instance.Send_AquariumSetCollectionProduceRefresh( msg.llItemSeq );
		return true;
	}

	/// <summary>
	/// Moves the selected fish object from lstFishTank into the first aquarium whose llItemSeq
	/// matches, then rebuilds the list. List_Get_Selected must run before List_Remove_Selected,
	/// because it records the index and scroll position that List_Set_Focus reuses after the
	/// rebuild.
	/// </summary>
	public void OnMoveFromFishTankToAquarium( long llAquarium )
	{
		_FishTankFishInfo fi = List_Get_Selected();
		bool bRemove = GameGlobal.me.m_userInfo.lstFishTank.Remove( fi );

		foreach( _FISHING_AquariumInfo fai in GameGlobal.me.m_userInfo.listAquarium )
		{
			if( fai.llItemSeq == llAquarium )
			{
				fai.lstAquariumFishInfo.AddLast( fi );
				break;
			}
		}		

		if( null != m_fishObject )
		{
			Destroy( m_fishObject );
		}

		List_Remove_Selected();
		Button_Update_State();
		List_Build();
		List_Update_Slider();

		NetUser user = GameGlobal.me;
		if( 0 < user.m_userInfo.lstFishTank.Count )
		{			
			List_Set_Focus( m_nSelectListIndex );
		}
		FishInfo_Update();
	}

	#region UIINPUT
	/// <summary>
	/// Button events are told apart by the clicked object's name. The prefix picks the popup and
	/// the suffix picks the action. Whatever branch runs, the collider goes back to release depth
	/// at the end.
	/// </summary>
	public override void OnInputEx(GameObject go)
	{
		if( go.name.StartsWith( "PSF Button" ) )
		{		
			if( go.name.EndsWith( "Cancel" ) )
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);

				if( PopupSellFish.IsExist() )
				{
					PopupSellFish.DelInstance();
				}
				TouchGestureEnable( true );
				FishInfo_Update();	
			}
			else if( go.name.EndsWith( "OK" ) )
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);

				if( PopupSellFish.IsExist() )
				{
					PopupSellFish.DelInstance();
				}
			}
			else if( go.name.EndsWith( "Sell" ) )
			{
				// A one-element sequence list is sent with the popup's sale price. The UI stays
				// blocked until OnNetSaleFishResult lifts the block. Offline, the popup just
				// closes and no local data changes.
				SoundManager.GetInstance().Play("fish_money", false, false, false);
				
				LinkedList<long> ll = new LinkedList<long>( );
				ll.AddLast( PopupSellFish.GetInstance().m_toSell.llFishSeq );

				if( NetFish.instance.IsConnected() )
				{
					NetFish.instance.Send_SaleFish( m_myOneDay.nFishType, PopupSellFish.GetInstance().m_llSalePrice, ll );
					
					if( PopupSellFish.IsExist() )
					{
						PopupSellFish.DelInstance();
					}
					m_UI.Block( true );
					TouchGestureEnable( true );
				}
				else
				{
					if( PopupSellFish.IsExist() )
					{
						PopupSellFish.DelInstance();
					}
					m_camera3D.gameObject.SetActiveRecursively( true );
					TouchGestureEnable( true );
				}
			}
			else
			{
			}
		}
		else if( go.name.StartsWith( "PSFA Button" ) )
		{			
			// Cancel calls SetButtonState rather than FishInfo_Update. If the expand slot is
			// selected, this keeps Sell All usable and does not reopen the purchase prompt.
			if( go.name.EndsWith( "Cancel" ) )
			{
				SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
				if (PopupSellFishAll.IsExist())
				{
					PopupSellFishAll.DelInstance();
				}
				m_camera3D.gameObject.SetActiveRecursively( true );
				TouchGestureEnable( true );
				SetButtonState();
			}
			else if( go.name.EndsWith( "Sell All" ) )
			{
				// The sale request carries the sequence of every fish in lstFishTank, together
				// with the total price held by the sell-all popup.
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				
				LinkedList<long> ll = new LinkedList<long>( );
				foreach( _FishTankFishInfo fti in GameGlobal.me.m_userInfo.lstFishTank )
				{
					ll.AddLast( fti.llFishSeq );
				}

				if( NetFish.instance.IsConnected() )
				{
					NetFish.instance.Send_SaleFish( m_myOneDay.nFishType, PopupSellFishAll.GetInstance().m_llSalePrice, ll );
					
					if( PopupSellFishAll.IsExist() )
					{
						PopupSellFishAll.DelInstance();
					}
					m_UI.Block( true );
					TouchGestureEnable( true );
				}
				else
				{
					if( PopupSellFishAll.IsExist() )
					{
						PopupSellFishAll.DelInstance();
					}
					m_camera3D.gameObject.SetActiveRecursively( true );
					TouchGestureEnable( true );
				}		
			}
			else
			{
			}
		}
		else if( go.name.StartsWith( "PASE" ) )
		{	
			// After the expansion popup closes, Sell All is enabled only when there is at least
			// one fish to sell.
			if( go.name.EndsWith( "Close" ) )
			{
				m_camera3D.gameObject.SetActiveRecursively( true );

				if( PopupAquariumSlotExtend.IsExist() )
				{
					PopupAquariumSlotExtend.DelInstance();
				}

				if( 0 < GameGlobal.me.m_userInfo.lstFishTank.Count )
				{
					m_buttonSellAll.controlIsEnabled = true;
				}
				else
				{
					m_buttonSellAll.controlIsEnabled = false;
				}
			}
			else if( go.name.EndsWith( "OK" ) )
			{
				// The purchase goes ahead only when the popup's itemSeq is 0. Gold is tried before
				// cash here, the opposite order to the result-101 handling in OnNetUpgradeItem.
				if( 0L == PopupAquariumSlotExtend.GetInstance().itemSeq )
				{
					if( PopupAquariumSlotExtend.IsExist() )
					{
						PopupAquariumSlotExtend.DelInstance();
					}

					if( 0 < m_llChargeGameMoney )
					{
						OnBtnGold();
					}
					else if( 0 < m_llChargeCashMoney )
					{
						OnBtnCash();
					}
				}
			}
			else
			{
			}
		}		
		// 수조로 보내기를 했을 때
		else if( go.name.StartsWith( "PTM" ) )
		{
			if( go.name.EndsWith( "Close" ) )
			{
				OnBtnClose();
			}
			else if( go.name.EndsWith( "Aqua" ) )
			{				
				//수조와 낚시터는 비슷한 구조이기 때문에, 만약 이 상태에서 TopMenu의 바다로 보내기 버튼을 눌러버리면
				//현재 씬을 이탈하고도 현재 상태 그대로의 화면을 유지시키게 된다. 이를 방지하기 위해 걸러놓음.
				if ( Application.loadedLevelName == "AquariumScene" )
				{
					OnBtnClose();
				}
				else
				{
					//젠킨스 에러 방지
					if (PackTopMenu.IsExist())
					{
						PackTopMenu.Destroy();
					}

					SceneUtility.LoadLevel("AquariumScene");

				}
			}			
		}
		else if( go.name.StartsWith( "PopupBasicM" ) )
		{	
			OnInputEx_PopupBasicM( go );
		}
		else if( go.name.StartsWith( "PopupLanding" ) )
		{
			if( go.name.EndsWith( "OK" ) )
			{
				if( PopupLanding.IsExist() )
				{
					PopupLanding.DelInstance();
				}
				
				// A pending sub-quest opens its content popup once, then GameState.subQuest is
				// cleared so it is not shown again.
				if( GameState.subQuest != null )
				{
					_FISHING_QuestMastInfo qmi =  QuestData.GetQuestInfo( GameState.subQuest.nSubQuestId );
					
					// 업적조건 퀘스트로그 Ing 상태이기만 하면 단순히 정보를 보여 주도록 변경.
					GameObject goPopupQuestContent = ( GameObject )Resources.Load( "Prefab/Popup/Popup Quest Content" );
					if( goPopupQuestContent != null )
					{
						GameObject goPopupQuest = ( GameObject )Instantiate( goPopupQuestContent );
						goPopupQuest.GetComponent<PopupQuestContent>().ShowGlobal( qmi, 0, QuestListItemData.QUEST_STATE.ING );
						goPopupQuest.transform.localPosition = new Vector3( goPopupQuest.transform.localPosition.x, 
																			  goPopupQuest.transform.localPosition.y, 
																			  100.0f );
						// 챕터1 서브퀘스트 리워드관련 조작.
						goPopupQuest.GetComponent<PopupQuestContent>().SetSubQuestStartNpc();

						if( GUIManager.GetInstance() != null )
						{
							goPopupQuest.GetComponent<PopupQuestContent>().SetPackQuestRequest( false );
						}
					}				
					
					GameState.subQuest = null;
				}
				
				m_camera3D.gameObject.SetActiveRecursively( true );
				TouchGestureEnable( true );
				FishInfo_Update();
			}
		}

		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepthRelease ); 
	}

	/// <summary>
	/// The release suffixes are checked before the plain "OK", because "_OK_ReleaseFish" also ends
	/// in "OK" and would otherwise be handled as a plain confirmation.
	/// </summary>
	public void OnInputEx_PopupBasicM( GameObject go )
	{
		if( go.name.EndsWith( "_OK_ReleaseFish" ) )
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			PopupBasicM.DelInstance();
            
			// If any of the four bags is full, a notice is shown and no release request is sent.
			bool bIsFullSlot = GameGlobal.me.CheckFull_FishBag() ||
								GameGlobal.me.CheckFull_GeneralBag() ||
								GameGlobal.me.CheckFull_PartsBag() ||
								GameGlobal.me.CheckFull_FishConsumeBag();
			if( bIsFullSlot )
			{
				PopupBasicM.GetInstance().ShowModal( transform, m_cameraUI, this, m_UI, PopupBasicM.Layout.OK, true, false );
				PopupBasicM.GetInstance().transform.localPosition = new Vector3( PopupBasicM.GetInstance().transform.localPosition.x,
															PopupBasicM.GetInstance().transform.localPosition.y,
															200.0f );
				PopupBasicM.GetInstance().SetText( "Notification", "Unable to release fish because your bag is full and cannot store any more items.\nPlease make space in your bag and try again." );
	       	}
			else
			{
				// The loading popup stays up until OnNetReleaseFishFromTank removes it.
				NetFish.instance.Send_ReleaseFishFromTank( false, List_Get_Selected().llFishSeq );
				if( !PopupLoading.IsExist() )
				{
					PopupLoading.Create( m_cameraUI, transform, 200.0f );
				}
			}
		}
		else if( go.name.EndsWith( "_Cancel_ReleaseFish" ) )
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			PopupBasicM.DelInstance();
			m_camera3D.gameObject.SetActiveRecursively( true );
			TouchGestureEnable( true );
		}
		else if( go.name.EndsWith( "OK" ) )
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			PopupBasicM.DelInstance();
			m_camera3D.gameObject.SetActiveRecursively( true );
			TouchGestureEnable( true );
		}
	}

	/// <summary>
	/// Refreshes the detail panel and buttons for whichever list item is now selected.
	/// </summary>
	void OnListFish()
	{		
		FishInfo_Update();
	}

	#endregion

	#region LIST
	/// <summary>
	/// The expand item carries a placeholder fish with llFishSeq -1, which FishInfo_Update
	/// recognises as the purchase slot. For example, m_nAddSlotCnt 5 gives the label "Expand by 5
	/// slots".
	/// </summary>
	void List_Add_SlotExtend()
	{
		_FishTankFishInfo fi = new _FishTankFishInfo();
		fi.llFishSeq = -1;

		// 슬롯확장(+??) 표시
		GameObject goItemSlot = ( GameObject )Resources.Load( "Prefab/ListItem/ListItem Slot" );
		if( null != goItemSlot )
		{
			UIListItemEx item = ( UIListItemEx )m_listFish.CreateItem( goItemSlot );
			string str = string.Format( "Expand by {0:D} slots", m_nAddSlotCnt );
			item.transform.FindChild( "SlotExtend" ).FindChild( "Text" ).GetComponent<SpriteText>().Text = str;
			item.data = fi;	
		}
	}

	/// <summary>
	/// The fish item prefab is loaded once and reused for every later List_Add_Fish call.
	/// </summary>
	GameObject m_prefabFish = null;
	/// <summary>
	/// Fish with type 0, or with no type master record, are skipped and get no list item.
	/// </summary>
	void List_Add_Fish( _FishTankFishInfo fi )
	{
		if( 0 == fi.fishInfo.nFishType )
		{
			return;
		}
	
		// 비정상
		_FISH_TYPE_MAST fishTypeMaster = FishData.GetTypeMaster( fi.fishInfo.nFishType );	
		if( null == fishTypeMaster )
		{
			return;
		}

		if( null == m_prefabFish )
		{
			m_prefabFish = ( GameObject )Resources.Load("Prefab/ListItem/ListItem Fish");
		}

		UIListItemEx item = ( UIListItemEx )m_listFish.CreateItem( m_prefabFish );	
		item.data = fi;		

		// GetComponentsInChildren skips inactive objects by default, so an inactive item is
		// switched on while its texts are filled and switched off again at the end.
		bool bActive = item.gameObject.active;
		if( !bActive )
		{
			item.gameObject.SetActiveRecursively( true );
		}

		// 스타
		_FISH_TYPE_MAST ftm = FishData.GetTypeMaster( fi.fishInfo.nFishType );
		if( null != ftm )
		{
			// nRareRatio is overwritten from the master record, and 0 is raised to 1, so SetData
			// always receives at least 1.
			fi.fishInfo.nRareRatio = ftm.nRareRatio;
		}
		else
		{
		}

		if( fi.fishInfo.nRareRatio == 0 )
		{
			fi.fishInfo.nRareRatio = 1;
		}
		item.transform.GetComponent<ListItem_Fish>().SetData( ( int )fi.fishInfo.nRareRatio );
		
		// Fish Size Grade
		SimpleSprite fishSizeGrade = item.transform.FindChild( "SizeGrade" ).GetComponent<SimpleSprite>();
		string strGrade = GetNameFishSizeGrade( fi.fishInfo.nFishSizeGrade );
		CUtility.SetTexture( fishSizeGrade, strGrade );


        // Oneday
        bool bOneday = false;
        if (null != m_myOneDay)
        {
            if (m_myOneDay.nFishType == fi.fishInfo.nFishType)
            {
                bOneday = true;
            }
        }

		SpriteText[] sts = item.GetComponentsInChildren<SpriteText>();
		foreach( SpriteText st in sts )
		{			
			if( "Text Fish" == st.name )
			{						
				if( null == fishTypeMaster )
				{
					st.Text = "Error";
				}
				else
				{
					st.Text = fishTypeMaster.strFishName;
				}
			}
			else if( "Text coin" == st.name )
			{
				// The per-hour value comes from the master's nProdValue weighted by size grade.
				// The coin image is placed 165 units to the right of the text's top-left corner.
				int nProdValue = GameConst.GetProductionRatioWeightedBySizeGrade( fishTypeMaster.nProdValue, fi.fishInfo.nFishSizeGrade );				
				st.Text = nProdValue.ToString() + " /hr";

				// 게임머니 콘 이미지
				Transform tfCoin = item.transform.FindChild( "coinImg" ).transform;
				tfCoin.localPosition = new Vector3( st.TopLeft.x + 165.0f, tfCoin.localPosition.y, tfCoin.localPosition.z );
			}
            else if ("OneDayPrice" == st.name)
            {
				// Unless this fish's type matches the one-day type, the one-day marker is hidden
				// and its price text is cleared.
				PackedSprite oneday = item.transform.FindChild("OneDay").transform.GetComponent<PackedSprite>();

                if (bOneday == false)
                {
                    st.Text = string.Empty;
					oneday.Hide(true);
                }
            }
		}


		if( !bActive )
		{
			item.gameObject.SetActiveRecursively( false );
		}
	}

	/// <summary>
	/// Items are added in a fixed order: fish, then empty slots, then the expand slot. Because fish
	/// come first, list indices below the fish count are fish. For example, 3 fish in a tank of
	/// size 8 give empty slots labelled 4 to 8.
	/// </summary>
	void List_Build()
	{
		m_listFish.ClearList( true );

	    NetUser user = GameGlobal.me;
		foreach( _FishTankFishInfo fi in user.m_userInfo.lstFishTank )
		{			
			List_Add_Fish( fi );
		}

		int nTankSize = user.m_userInfo.nFishTankSize;

		
		// 빈슬롯		
		GameObject goEmpty = null;
		for( int i = user.m_userInfo.lstFishTank.Count; i < nTankSize; ++i )
		{
			if( null == goEmpty )
			{
				goEmpty = ( GameObject )Resources.Load("Prefab/ListItem/ListItem Fish Empty");
			}
			UIListItemEx itemEmpty = ( UIListItemEx )m_listFish.CreateItem( goEmpty );	
			itemEmpty.transform.FindChild( "Counting" ).GetComponent<SpriteText>().Text = ( i + 1 ).ToString();
			// Empty slots have null data, which FishInfo_Update and List_Get_Selected treat as no
			// fish.
			itemEmpty.data = null;
		}		
				
		// 유료슬롯(보너스영역일 경우는 비활성 처리한다)
		if( user.m_userInfo.nFishTankSize < user.m_nMaxFishTankSize )
		{
			List_Add_SlotExtend();
		}			

		if( user.m_userInfo.lstFishTank.Count < 1 )
		{
			m_buttonMove.Hide( true );
			m_buttonSell.Hide( true );
			m_buttonSellAll.Hide( true );
			m_buttonRelease.Hide( true );
		}

		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.QUEST_KEEPNET_SHOW );
	}
	/// <summary>
	/// The count includes empty and expand slots. With 5 or more items in total the slider is
	/// shown; with 4 or fewer it is hidden.
	/// </summary>
	void List_Update_Slider()
	{
		if( 4 < m_listFish.Count )
		{
			m_listFish.slider.gameObject.SetActiveRecursively( true );
		}
		else
		{
			m_listFish.slider.gameObject.SetActiveRecursively( false );
		}
	}


	/// <summary>
	/// Written by List_Get_Selected and read by List_Set_Focus, so a rebuilt list returns to the
	/// same place. OnBtnSellAll resets the index to 0.
	/// </summary>
	int m_nSelectListIndex = 0;
	float m_fScrollPos = 0.0f;	

	/// <summary>
	/// The collider sits at 201 while a popup is open and at 400 otherwise.
	/// </summary>
	float m_fColliderDepth = 201.0f;
	float m_fColliderDepthRelease = 400.0f;

	float m_fPackMoneyZ = 300.0f;
	float m_fPackMoneyOffset = 170.0f;
	float m_fPackTopMenuZ = 250.0f;
	
	/// <summary>
	/// For an empty slot this returns null and leaves the saved index untouched. For the expand
	/// slot it returns the -1 placeholder and does save the position.
	/// </summary>
	_FishTankFishInfo List_Get_Selected()
	{
		UIListItemEx item = ( UIListItemEx )m_listFish.SelectedItem;
		if( null == item.data )
		{
			return null;
		}	

		m_nSelectListIndex = item.Index; // Scroll되기 전 위치를 지키자	
		m_fScrollPos = m_listFish.ScrollPosition;

		return ( _FishTankFishInfo )item.data;
	}

	/// <summary>
	/// The same index is focused again, and List_Set_Focus clamps it to the last fish once the
	/// removed item was the last one.
	/// </summary>
	void List_Remove_Selected()
	{
		UIListItemEx item = ( UIListItemEx )m_listFish.SelectedItem;	
		int index = item.Index;
		m_listFish.RemoveItem( item, true );

		NetUser user = GameGlobal.me;
		if( 0 < user.m_userInfo.lstFishTank.Count )
		{
			List_Set_Focus( index );
		}
	}

	/// <summary>
	/// Offline, the first item is always selected. Online, the focus is clamped to the last fish:
	/// with 3 fish, a focus of 5 selects index 2. The scroll then returns to the saved position.
	/// </summary>
	void List_Set_Focus( int focus )
	{
		// Disconnect이면 처음 항목을 선택한다
		if( NetFish.instance.IsDisconnected() )
		{
			m_listFish.SetSelectedItem( 0 );
			m_fScrollPos = 0.0f;
			return;
		}

		if( 0 < m_listFish.Count )
		{
			int nFishCount = GameGlobal.me.m_userInfo.lstFishTank.Count;

			if( focus < nFishCount )
			{
				m_listFish.SetSelectedItem( focus );
			}
			else
			{
				m_listFish.SetSelectedItem( nFishCount - 1 );
			}

            m_listFish.ScrollListTo(m_fScrollPos);
		}		
	}
	#endregion


	#region BUTTON
	/// <summary>
	/// In buddy mode the buddy's keepnet decides visibility, and Move stays hidden even when fish
	/// exist.
	/// </summary>
	void Button_Update_State()
	{
        NetUser user = null;
        if (GameGlobal.BuddyModeCheck())
        {
            user = GameGlobal.buddy;
        }
        else
        {
            user = GameGlobal.me;
        }

        if (0 < user.m_userInfo.lstFishTank.Count)
        {
            m_buttonSell.Hide(false);
            m_buttonMove.Hide(GameGlobal.BuddyModeCheck());
            m_buttonSellAll.Hide(false);
            m_buttonRelease.Hide(false);
		}
		else
		{
            m_buttonSell.Hide(true);
            m_buttonMove.Hide(true);
            m_buttonSellAll.Hide(true);
            m_buttonRelease.Hide(true);
		}
	}

	/// <summary>
	/// Maps size grades 1 to 4 to the texture names b, a, s and ss. Any other grade, 0 included,
	/// gets c.
	/// </summary>
	string GetNameFishSizeGrade( int nFishSizeGrade )
	{
		string strImgName = "c";
		if( 1 == nFishSizeGrade )
		{
			strImgName = "b";
		}
		else if( 2 == nFishSizeGrade )
		{
			strImgName = "a";
		}
		else if( 3 == nFishSizeGrade )
		{
			strImgName = "s";
		}
		else if( 4 == nFishSizeGrade )
		{
			strImgName = "ss";
		}

		return strImgName;
	}

	/// <summary>
	/// A size of 0 leaves the size text blank; otherwise it has two decimals, so 12.5 shows as
	/// "12.50cm". For the one-day fish, the bonus is the sale price times nFishAddValueRatio / 100,
	/// truncated: a price of 1000 with ratio 20 adds 200.
	/// </summary>
	void FishInfo_Set( float size, long nSalePrice, int nFishSizeGrade, bool bOneday ) // nFishSizeGrade 사이즈에 따른 물고기 그레이드 변경
	{
		string strImgName = GetNameFishSizeGrade( nFishSizeGrade );
		CUtility.SetTexture( m_fishSizeGrade, strImgName );
		
		// 사이즈		
		if( 0.0f == size )
		{
			m_textSize.Text = string.Empty;
		}
		else
		{
			m_textSize.Text = size.ToString( "F2" ) + "cm";
		}
		
		// 획득가능한 골드
        string strSalePrice = CommonClass.GetCommaString(nSalePrice); // 단순 획득골드
        // Oneday
        if (bOneday) // m_myOneDay 일 때만 보여준다
        {
            // Only reached when bOneday is true, which callers set only when m_myOneDay is
            // non-null.
            long lBonusGetGold = (long)(nSalePrice * (m_myOneDay.nFishAddValueRatio / 100.0f));
            strSalePrice = strSalePrice + " + " + CommonClass.GetCommaString(lBonusGetGold);
        }

        m_textGettableGold.Text = strSalePrice;
	}

	/// <summary>
	/// Handles four cases: no selection hides every button and the panel; an empty slot disables
	/// the buttons; the -1 expand slot disables them, removes the model and opens BuySlot; a fish
	/// enables them and fills the panel. Any call while the expand slot is selected therefore
	/// reopens the purchase prompt.
	/// </summary>
	void FishInfo_Update()
	{	
		UIListItemEx item = ( UIListItemEx )m_listFish.SelectedItem;	
		if( null == item ) // 장비를 가진 유저가 금화로 바꿔주어 텅비게 되었을 때
		{			
			FishInfo_Set( 0.0f, 0, 0, false );
			m_buttonSellAll.Hide( true );
			m_buttonSell.Hide( true );
			m_buttonRelease.Hide( true );
			m_buttonMove.Hide( true );

			m_fishInfo.SetActiveRecursively( false );
			return;
		}	

		if( null == item.data )
		{			
			FishInfo_Set( 0.0f, 0, 0, false );


			m_buttonSell.controlIsEnabled = false;
			m_buttonSellAll.controlIsEnabled = false;
			m_buttonMove.controlIsEnabled = false;
			m_buttonRelease.controlIsEnabled = false;

			m_fishInfo.SetActiveRecursively( false );
		}
		else
		{
			_FishTankFishInfo fish = ( _FishTankFishInfo )item.data;
			
			// 배열의 첫 번째 위치의 슬롯은 필수 값이라서 입구 문닫아버린다. 이게 판매인 경우는 null이니 슬롯확장이라는 FishInfo.llSeq == -1
			if( fish.llFishSeq == -1 )
			{
				m_fishInfo.SetActiveRecursively( false );

				m_buttonSell.controlIsEnabled = false;
				m_buttonSellAll.controlIsEnabled = false;
				m_buttonMove.controlIsEnabled = false;
				m_buttonRelease.controlIsEnabled = false;

				if( null != m_fishObject )
				{
					Destroy( m_fishObject );
					m_fishObject = null;
				}
				
				BuySlot(); // 확장하기 슬롯을 눌렀을 경우 자동으로 들어가지게끔

				return;
			}

			m_buttonSell.controlIsEnabled = true;
			m_buttonSellAll.controlIsEnabled = true;
			m_buttonMove.controlIsEnabled = true;
			m_buttonRelease.controlIsEnabled = true;

			_FISH_TYPE_MAST ftm = FishData.GetTypeMaster( fish.fishInfo.nFishType );

			// Trash Type, 즉, 쓰레기 물고기는 Hide
			if( 1 == ftm.nTrashType )
			{
				m_fishInfo.SetActiveRecursively( false );
				m_buttonRelease.controlIsEnabled = false;
			}
			else
			{
				m_fishInfo.SetActiveRecursively( true );

				// Oneday
                bool bOneday = false;
                if (null != m_myOneDay)
                {
                    if (m_myOneDay.nFishType == fish.fishInfo.nFishType)
                    {
                        bOneday = true;
                    }
                }

                FishInfo_Set(fish.fishInfo.fSize, fish.fishInfo.nSalePrice, fish.fishInfo.nFishSizeGrade, bOneday);

				m_buttonSell.SetControlState( UIButton.CONTROL_STATE.NORMAL);
				m_buttonSellAll.SetControlState( UIButton.CONTROL_STATE.NORMAL);
				if( 0 == ftm.nReleaseType ) // 소멸형이냐 합류형이냐 그렇지 않으면?
				{
					m_buttonRelease.SetControlState( UIButton.CONTROL_STATE.DISABLED);
					m_buttonRelease.controlIsEnabled = false;
				}
				else
				{
					m_buttonRelease.SetControlState( UIButton.CONTROL_STATE.NORMAL);
					m_buttonRelease.controlIsEnabled = true;
				}
			}

			// The model load runs asynchronously and is tagged with this object's name.
			// LoadComplete places the model when it arrives.
			if( !string.IsNullOrEmpty( ftm.str3dImgName ) )
			{
				ResourceManager.GetInstance().LoadHab( eResourceType.Fish, ftm.str3dImgName, gameObject.name );
			}
		}
	}

	/// <summary>
	/// Same logic as FishInfo_Update, except that with the expand slot selected it leaves Sell All
	/// enabled and does not open BuySlot.
	/// </summary>
	void SetButtonState()
	{
		UIListItemEx item = ( UIListItemEx )m_listFish.SelectedItem;	
		if( null == item ) // 장비를 가진 유저가 금화로 바꿔주어 텅비게 되었을 때
		{			
			FishInfo_Set( 0.0f, 0, 0, false );
			m_buttonSellAll.Hide( true );
			m_buttonSell.Hide( true );
			m_buttonRelease.Hide( true );
			m_buttonMove.Hide( true );

			m_fishInfo.SetActiveRecursively( false );
			return;
		}	

		if( null == item.data )
		{			
			FishInfo_Set( 0.0f, 0, 0, false );


			m_buttonSell.controlIsEnabled = false;
			m_buttonSellAll.controlIsEnabled = false;
			m_buttonMove.controlIsEnabled = false;
			m_buttonRelease.controlIsEnabled = false;

			m_fishInfo.SetActiveRecursively( false );
		}
		else
		{
			_FishTankFishInfo fish = ( _FishTankFishInfo )item.data;
			
			// 배열의 첫 번째 위치의 슬롯은 필수 값이라서 입구 문닫아버린다. 이게 판매인 경우는 null이니 슬롯확장이라는 FishInfo.llSeq == -1
			if( fish.llFishSeq == -1 )
			{
				m_fishInfo.SetActiveRecursively( false );

				m_buttonSell.controlIsEnabled = false;
				m_buttonSellAll.controlIsEnabled = true;
				m_buttonMove.controlIsEnabled = false;
				m_buttonRelease.controlIsEnabled = false;

				if( null != m_fishObject )
				{
					Destroy( m_fishObject );
					m_fishObject = null;
				}			

				return;
			}

			m_buttonSell.controlIsEnabled = true;
			m_buttonSellAll.controlIsEnabled = true;
			m_buttonMove.controlIsEnabled = true;
			m_buttonRelease.controlIsEnabled = true;

			_FISH_TYPE_MAST ftm = FishData.GetTypeMaster( fish.fishInfo.nFishType );

			// Trash Type, 즉, 쓰레기 물고기는 Hide
			if( 1 == ftm.nTrashType )
			{
				m_fishInfo.SetActiveRecursively( false );
				m_buttonRelease.controlIsEnabled = false;
			}
			else
			{
				m_fishInfo.SetActiveRecursively( true );

				// Oneday
                bool bOneday = false;
                if (null != m_myOneDay)
                {
                    if (m_myOneDay.nFishType == fish.fishInfo.nFishType)
                    {
                        bOneday = true;
                    }
                }


                FishInfo_Set(fish.fishInfo.fSize, fish.fishInfo.nSalePrice, fish.fishInfo.nFishSizeGrade, bOneday);

				m_buttonSell.SetControlState( UIButton.CONTROL_STATE.NORMAL);
				m_buttonSellAll.SetControlState( UIButton.CONTROL_STATE.NORMAL);
				if( 0 == ftm.nReleaseType ) // 소멸형이냐 합류형이냐 그렇지 않으면?
				{
					m_buttonRelease.SetControlState( UIButton.CONTROL_STATE.DISABLED);
					m_buttonRelease.controlIsEnabled = false;
				}
				else
				{
					m_buttonRelease.SetControlState( UIButton.CONTROL_STATE.NORMAL);
					m_buttonRelease.controlIsEnabled = true;
				}
			}

			if( !string.IsNullOrEmpty( ftm.str3dImgName ) )
			{
				ResourceManager.GetInstance().LoadHab( eResourceType.Fish, ftm.str3dImgName, gameObject.name );
			}
		}
	}

	/// <summary>
	/// Closes competing popups, makes sure the top menu is in keepnet layout, raises the collider
	/// and opens the single-sale popup. List_Get_Selected also records the position used to refocus
	/// after the sale reply, and gestures stay off until the popup closes.
	/// </summary>
	void OnBtnSell()
	{
		if (PopupSellFishAll.IsExist())
		{
			PopupSellFishAll.DelInstance();
		}
		if( PopupBasicM.IsExist() )
		{
			PopupBasicM.DelInstance();
		}
		if( PackAquariumListSelect.IsExist() )
		{
			PackAquariumListSelect.Destroy();
		}

		if( !PackTopMenu.IsExist() )
		{
			PackTopMenu.Create( transform, m_cameraUI, this, PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.transform.localPosition = new Vector3( PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, m_fPackTopMenuZ );				
		}
		else
		{
			PackTopMenu.instance.SetLayout( PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.m_buttonClose.Hide( false );
		}
		
		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepth ); 
		SoundManager.GetInstance().Play("fish_button", false, false, false);

		PopupSellFish.GetInstance().ShowModal( m_cameraUI, this, m_UI, List_Get_Selected(), m_bPopup );
		PopupSellFish.GetInstance().transform.localPosition = new Vector3( PopupSellFish.GetInstance().transform.localPosition.x, PopupSellFish.GetInstance().transform.localPosition.y, 200.0f );
		m_buttonMove.SetControlState( UIButton.CONTROL_STATE.NORMAL);
        
		TouchGestureEnable( false );
	}

	/// <summary>
	/// Resetting the saved index to 0 makes the list refocus on the first item after a sell-all
	/// reply.
	/// </summary>
	void OnBtnSellAll()
	{
		if( PopupSellFish.IsExist() )
		{
			PopupSellFish.DelInstance();
		}
		if( PopupBasicM.IsExist() )
		{
			PopupBasicM.DelInstance();
		}
		if( PackAquariumListSelect.IsExist() )
		{
			PackAquariumListSelect.Destroy();
		}

		if( !PackTopMenu.IsExist() )
		{
			PackTopMenu.Create( transform, m_cameraUI, this, PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.transform.localPosition = new Vector3( PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, m_fPackTopMenuZ );				
		}
		else
		{
			PackTopMenu.instance.SetLayout( PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.m_buttonClose.Hide( false );
		}
		
		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepth ); 
		SoundManager.GetInstance().Play("fish_button", false, false, false);

        PopupSellFishAll.GetInstance().ShowModal(m_cameraUI, this, m_UI, m_bPopup);
		PopupSellFishAll.GetInstance().transform.localPosition = new Vector3( PopupSellFishAll.GetInstance().transform.localPosition.x, PopupSellFishAll.GetInstance().transform.localPosition.y, 200.0f );
		m_buttonMove.SetControlState( UIButton.CONTROL_STATE.NORMAL);
		m_buttonSell.SetControlState( UIButton.CONTROL_STATE.NORMAL);

		TouchGestureEnable( false );

		m_nSelectListIndex = 0;
	}

	/// <summary>
	/// The fish must have a master record, a nonzero nReleaseType and bCollection true before the
	/// confirmation opens. Appending the two suffixes lets OnInputEx_PopupBasicM tell this popup's
	/// buttons apart.
	/// </summary>
	void OnBtnRelease()
	{
		if( PopupSellFishAll.IsExist() )
		{
			PopupSellFishAll.DelInstance();
		}
		if( PopupSellFish.IsExist() )
		{
			PopupSellFish.DelInstance();
		}
		if( PackAquariumListSelect.IsExist() )
		{
			PackAquariumListSelect.Destroy();
		}

		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		UIListItemEx currentItem = ( UIListItemEx )m_listFish.SelectedItem;		
		_FishTankFishInfo fishInfo = ( _FishTankFishInfo )currentItem.data;

		_FISH_TYPE_MAST fishTypeMaster = FishData.GetTypeMaster( fishInfo.fishInfo.nFishType );
		if( null == fishTypeMaster )
		{
			return;
		}

		if( 0 == fishTypeMaster.nReleaseType )
		{
			ShowMsgPopup("This fish cannot be released.");

			return;
		}

		if (false == fishTypeMaster.bCollection)
		{
			ShowMsgPopup("This fish cannot be released.");

			return;
		}

		PopupBasicM.GetInstance().ShowModal( transform, m_cameraUI, this, m_UI, PopupBasicM.Layout.Two, false, false );
		PopupBasicM.GetInstance().transform.localPosition = new Vector3( PopupBasicM.GetInstance().transform.localPosition.x,
																		 PopupBasicM.GetInstance().transform.localPosition.y,
																		 200.0f );				
		
		string strName = "Release";
		string strMsg = "Releasing certain fish may reward you with a special item.\nWould you like to release this fish?";
		
		
		PopupBasicM.GetInstance().SetText( strName, strMsg );	
		PopupBasicM.GetInstance().SetButton( "Release", "Cancel" );
		PopupBasicM.GetInstance().AppendButtonName( "_OK_ReleaseFish", "_Cancel_ReleaseFish" );	
		
		m_camera3D.gameObject.SetActiveRecursively( false );
		TouchGestureEnable( false );

		if( !PackTopMenu.IsExist() )
		{
			PackTopMenu.Create( transform, m_cameraUI, this, PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.transform.localPosition = new Vector3( PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, m_fPackTopMenuZ );				
		}
		else
		{
			PackTopMenu.instance.SetLayout( PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.m_buttonClose.Hide( false );
		}	
	}
	#endregion

	/// <summary>
	/// Loads requested by other objects are ignored by comparing the tag with this object's name. A
	/// failed load falls back to the Foxface model. Any previous model is destroyed before the new
	/// one is placed.
	/// </summary>
	void LoadComplete( UnityEngine.Object obj, eResourceType type, long id, string scriptName )
	{
		if( scriptName != gameObject.name )
		{
			return;
		}

        if( null == obj )
        {                          
            StartCoroutine( LoadDefaultFish() );
            return;
        }

		if( null != m_fishObject )
		{
			Destroy( m_fishObject as GameObject );
			m_fishObject = null;
		}

		GameObject go = ( GameObject )Instantiate( obj );	
		// The loaded asset is released right after instantiation. From then on the scene copy in
		// m_fishObject is the only one used.
		ResourceManager.GetInstance().UnLoadHab( obj.name, scriptName );

		m_fishObject = go;
		m_fishObject.transform.parent = m_fishPos.transform;
		// The model is turned 180 degrees about Y and placed at the origin of m_fishPos, and the
		// touch gesture is pointed at it.
		m_fishObject.transform.localEulerAngles = new Vector3( 0.0f, 180.0f, 0.0f );
		m_fishObject.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		touchGesture.SetTarget( m_fishObject );
	}

	System.Collections.IEnumerator LoadDefaultFish()
	{
		// Waits one frame, so the fallback request is issued outside the LoadComplete call that
		// triggered it.
		yield return null;

		ResourceManager.GetInstance().LoadHab( eResourceType.Fish, "Foxface", gameObject.name );
	}

    public bool OneDay_IsFish()
    {
        if (m_onedayType == ONEDAY_TYPE.FISH)
        {
            return true;
        }
        return false;
    }

	// Sale 응답	
	public override bool OnNetSaleFishResult( CYLERIX_FISHING_SaleFishResultToC msg )
	{	
		m_UI.Block( false );

		if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NoErr )
		{
			SoundManager.GetInstance().Play("fish_coin", false, false, false);
			GameGlobal.me.m_userInfo.lstFishTank = msg.lstFishTank;
			GameGlobal.me.m_userInfo.llGameMoney = msg.llGameMoney;

			if( null != m_fishObject as GameObject )
			{
				Destroy( m_fishObject as GameObject );
			}

		    List_Build();
		    List_Update_Slider();
			NetUser user = GameGlobal.me;
		    if( 0 < user.m_userInfo.lstFishTank.Count )
		    {
		    	List_Set_Focus( m_nSelectListIndex );
		    }
		    FishInfo_Update();
		    Button_Update_State();

			if( PackMoney.IsExist() )
			{
				PackMoney.instance.SetMoney( GameGlobal.me );
			}
		}
		else if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NotFoundFishIdInFishtank )
		{
			ShowMsgPopup("Fish ID not found in your keepnet.");
		}
		else
		{

		}

		return false;
	}

	/// <summary>
	/// The order matters: references are cleared and the load handler unsubscribed before the
	/// object is destroyed (popup mode) or resources are released (standalone). The shared packs
	/// are destroyed next, and the close callback runs last.
	/// </summary>
	public void OnBtnClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

		if( m_bCameraAdd ) // 추가된 카메라인지 체크
		{
			UIManager.instance.RemoveCamera(m_cameraUI);
		}

		if( PopupLoading.IsExist() )
		{
			PopupLoading.DelInstance();
		}

		m_UI = null;

		m_buttonSell = null;
		m_buttonSellAll = null;
		m_buttonMove = null;
		m_textSize = null;
		m_textGettableGold = null;
		m_fishSizeGrade = null;
		m_fishInfo = null;
		m_listFish = null;
		m_cameraUI = null;
		m_fishPos = null;
		ResourceManager.GetInstance().m_loadHabEventHandler -= new LoadHabDelegate( LoadComplete );

		if( m_bPopup )
		{
			NetFish.instance.HandlerRemove( this );
			Destroy( transform.gameObject );
		}
		else
		{
			ResourceManager.GetInstance().Release( false );
		}

		if( PackMoney.IsExist() )
		{
			PackMoney.Destroy();
		}
		if( PackTopMenu.IsExist() )
		{
			PackTopMenu.Destroy();
		}
		if( PackAquariumListSelect.IsExist() )
		{
			PackAquariumListSelect.Destroy();
		}

		callback();
	}

	/// <summary>
	/// An empty previous scene name falls back to GameMainScene.
	/// </summary>
	void closeKeepnet()
	{		
		if( KeepnetInfo.m_strPreviousScene == string.Empty )
		{
			SceneUtility.LoadLevel( "GameMainScene" );
		}
		else
		{
			SceneUtility.LoadLevel( KeepnetInfo.m_strPreviousScene );
		}		
	}

	/// <summary>
	/// Hides the 3D view and raises the collider before showing the message popup, which is given
	/// this object. MsgPopupClose undoes the same three settings.
	/// </summary>
	void ShowMsgPopup( string strMsg )
	{
		m_camera3D.gameObject.SetActiveRecursively( false );
		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepth ); 
		GameObject goPopupMsg = ( GameObject )Resources.Load("Prefab/Popup/Popup Msg");
		GameObject goMsg = ( GameObject )Instantiate( goPopupMsg );
		goMsg.GetComponent<PopupMsg>().SetMsg( m_cameraUI, strMsg, true, this.gameObject );
		goMsg.transform.localPosition = new Vector3( 0.0f, 0.0f, 10.0f );
		goMsg.GetComponent<CAlign>().m_camera = m_cameraUI;
	}
	
	void MsgPopupClose()
	{
		m_popupCollider.transform.localPosition = new Vector3( m_popupCollider.transform.localPosition.x, m_popupCollider.transform.localPosition.y, m_fColliderDepthRelease );
		m_camera3D.gameObject.SetActiveRecursively( true );
		TouchGestureEnable( true );
	}

	#region SLOT
	/// <summary>
	/// The prompt sits at depth 100 in popup mode and 200 in standalone mode. It receives both
	/// prices, and its OK button comes back through OnInputEx under the "PASE" prefix.
	/// </summary>
	void BuySlot()
	{
		// 자동 진입
		PopupAquariumSlotExtend.GetInstance().ShowModal( transform,
														 m_bPopup ? 100.0f : 200.0f,
														 this,
														 m_cameraUI,
														 m_UI,
													 	 string.Format( "Expand your keepnet by {0:D} slots?", m_nAddSlotCnt ),
														 string.Empty,
														 m_llChargeGameMoney, 
														 m_llChargeCashMoney );		

		m_camera3D.gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// The result arrives in OnNetUpgradeItem. OnBtnGold sends the same request with the cash flag
	/// false.
	/// </summary>
	void OnBtnCash()
	{
		// 보유량보다 높은 수치는 막혀 있다.	
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		NetFish.instance.Send_UpgradeItem( m_nBagType, true );
	}
	void OnBtnGold()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		NetFish.instance.Send_UpgradeItem( m_nBagType, false );
	}

	void PopupBuyClose()
	{
		m_camera3D.gameObject.SetActiveRecursively( true );
		TouchGestureEnable( true );
	}
	#endregion

	/// <summary>
	/// Only the standalone scene reacts. It closes its sale popups and the aquarium picker,
	/// refreshes money and reloads KeepnetScene; popup mode ignores the call.
	/// </summary>
	public override bool OnNetRestoreLobby( Lobby lobby )
	{		
		if( !m_bPopup )
		{
			if( PopupSellFish.IsExist() )
			{
				PopupSellFish.DelInstance();
			}
			if (PopupSellFishAll.IsExist())
			{
				PopupSellFishAll.DelInstance();
			}
			if( PackMoney.IsExist() )
			{
				PackMoney.instance.SetMoney( GameGlobal.me );
			}
			if( PackAquariumListSelect.IsExist() )
			{
				PackAquariumListSelect.Destroy();
			}			
			Application.LoadLevel("KeepnetScene");
		}

		return true;
	}

	
	/// <summary>
	/// Gestures are turned on and off by activating or deactivating the whole gesture object.
	/// </summary>
	void TouchGestureEnable( bool bEnable )
	{
		touchGesture.gameObject.SetActiveRecursively( bEnable );		
	}

	#region FISHSELECT
	/// <summary>
	/// The UI stays blocked until OnNetMoveFromFishTankToAquarium. List_Get_Selected also saves the
	/// position used to refocus once the fish has left the list.
	/// </summary>
	public void OnSelectAquariumToMoveFish( long aquariumSeq )
	{
		m_UI.Block( true );
		NetFish.instance.Send_MoveFromFishTankToAquarium( List_Get_Selected().llFishSeq, aquariumSeq );

		if( PackAquariumListSelect.IsExist() )
		{
			PackAquariumListSelect.GetInstance().Hide();
		}

		RestorePackLayout();
	}

	public void OnCloseAquariumListSelect()
	{
		m_camera3D.gameObject.SetActiveRecursively( true );
		TouchGestureEnable( true );

		RestorePackLayout();
	}

	void RestorePackLayout()
	{
		if( PackMoney.IsExist() )
		{
			PackMoney.instance.SetLayout( PackMoney.Layout.Keepnet, m_fPackMoneyOffset );
			PackMoney.instance.transform.localPosition = new Vector3( PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, m_fPackMoneyZ );
		}
		if( PackTopMenu.IsExist() )
		{
			PackTopMenu.instance.SetLayout( PackTopMenu.Layout.Keepnet );
			PackTopMenu.instance.transform.localPosition = new Vector3( PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, m_fPackTopMenuZ );
			PackTopMenu.instance.m_buttonClose.Hide( false );
		}	
	}

	#endregion

	/// <summary>
	/// After a successful change, the aquarium picker is refreshed if it is open. The slot and name
	/// handlers below do the same, and adding a slot also requests new production info.
	/// </summary>
	public override bool OnNetSetAquariumProfileAquarium( CYLERIX_FISHING_SetAquariumProfileAquariumToC msg )
	{
		if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NoErr )
		{
			if( PackAquariumListSelect.IsExist() )
			{
				PackAquariumListSelect.GetInstance().Refresh();
			}
		}		

		return true;
	}

	public override bool OnNetAddAquariumSlot( CYLERIX_FISHING_AddAquariumSlotToC msg )
	{
		if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NoErr )
		{
			if( PackAquariumListSelect.IsExist() )
			{
				PackAquariumListSelect.GetInstance().Refresh();
			}

			NetFish.instance.Send_AquariumProduceInfo( msg.llAquariumSeq );
		}	

		return true;
	}

	public override bool OnNetAquariumChangeName( CYLERIX_FISHING_AquariumChangeNameToC msg )
	{
		if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NoErr )
		{
			if( PackAquariumListSelect.IsExist() )
			{
				PackAquariumListSelect.GetInstance().Refresh();
			}
		}

		return true;
	}

	/// <summary>
	/// On success, the server's tank list replaces the local one and the list is rebuilt. Only the
	/// first entry of the reward id list and the first of the count list are used, and both must be
	/// positive for the item reward popup. Otherwise a no-item notice is shown. Failure codes map
	/// to a message.
	/// </summary>
	public override bool OnNetReleaseFishFromTank( CYLERIX_FISHING_ReleaseFishFromTankToC msg )
	{
		if( PopupLoading.IsExist() )
		{
			PopupLoading.DelInstance();
		}

		if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NoErr )
		{
			GameGlobal.me.m_userInfo.lstFishTank = msg.fishTank;

			if( null != m_fishObject as GameObject )
			{
				Destroy( m_fishObject as GameObject );
			}

		    List_Build();
		    List_Update_Slider();
			NetUser user = GameGlobal.me;
		    if( 0 < user.m_userInfo.lstFishTank.Count )
		    {
		    	List_Set_Focus( m_nSelectListIndex );
		    }
		    FishInfo_Update();
		    Button_Update_State();
			
			if( 0 < msg.lstItemId.Count && 0 < msg.lstItemCnt.Count )
			{				
				long itemId = 0;
				foreach( long item in msg.lstItemId )
				{
					itemId = item;
					break;
				}

				int nItemCount = 0;
				foreach( int item in msg.lstItemCnt )
				{
					nItemCount = item;
					break;
				}

				if( 0 < itemId && 0 < nItemCount )
				{
					// 맨 위의 아이템 보상용
					PopupLanding.GetInstance().ShowModal( m_UI, m_cameraUI, transform, this, PopupLanding.Type.Item );
					PopupLanding.GetInstance().SetItem( itemId, nItemCount );
					PopupLanding.GetInstance().transform.localPosition = new Vector3( PopupLanding.GetInstance().transform.localPosition.x, 
													PopupLanding.GetInstance().transform.localPosition.y, 200.0f );	
				}
				else
				{
					// Bug : 보상이 0
					PopupBasicM.GetInstance().ShowModal( transform, m_cameraUI, this, m_UI, PopupBasicM.Layout.OK, false, false );
					PopupBasicM.GetInstance().transform.localPosition = new Vector3( PopupBasicM.GetInstance().transform.localPosition.x,
													PopupBasicM.GetInstance().transform.localPosition.y,
													300.0f );
					PopupBasicM.GetInstance().SetText( string.Empty, "You released the fish.\nIt swam away happily,\nbut you didn't get an item!" );	
				}
			}
			else
			{				
				PopupBasicM.GetInstance().ShowModal( transform, m_cameraUI, this, m_UI, PopupBasicM.Layout.OK, false, false );
				PopupBasicM.GetInstance().transform.localPosition = new Vector3( PopupBasicM.GetInstance().transform.localPosition.x,
												PopupBasicM.GetInstance().transform.localPosition.y,
												500.0f );
				PopupBasicM.GetInstance().SetText( string.Empty, "You released the fish.\nIt swam away happily,\nbut you didn't get an item!" );	
			}

			if( PackMoney.IsExist() )
			{
				PackMoney.instance.SetMoney( GameGlobal.me );
			}
		}
		else
		{
			string strMsg = string.Empty;
			if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NotFoundFishIdInFishtank ||
				msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.NotFoundFishIdInNpc )
			{
				strMsg = "Fish ID not found in your keepnet.";		
			}
			else if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.CannotStoreFishBag )
			{
				strMsg = "You cannot store any more items\nin your bag.";
			}
			else if( msg.nResult == ( int )GNXPREQDB_RESULT_TYPE.GmNotFoundReleaseFishItem )
			{
				strMsg = "Cannot find Release reward.";
			}
			else
			{
				strMsg = "Invalid request.";
			}

			ShowMsgPopup( strMsg );	
		}
		return false;
	}
}	
