/*
 * Scene controller for the hall of fame. It builds the top menu and money bars, asks the server
 * for the main summary, and switches between the main page and the sub page for Rare or Fish.
 * Server replies arrive through the OnNet handlers, which store each message in a public field
 * that HallOfFameSub reads when shown, so the field must be set before ChangeView switches to that
 * type. Rare and Fish details are requested only while no reply is stored; later clicks reuse the
 * stored reply. A loading popup covers each pending request and is removed when the reply arrives.
 */
using System;
using CustomDaltetecProtocol;
using UnityEngine;

public class HallOfFameScene : MonoBehaviourEx
{
	public enum RankingType
	{
		Main,
		Rare,
		Fish,
	}
	/// <summary>
	/// Depth at which ShowPopupLoading creates the loading popup.
	/// </summary>
	private const float popupLoadingZ = 100f;
	
	public Camera		uiCamera;
	public UIGroup		ui;
	public HallOfFameMain	main;
	public HallOfFameSub	sub;
	
	public RankingType		rankingType;

	/// <summary>
	/// Last replies from the server, null until the matching request is answered; HallOfFameSub
	/// reads rareData and fishData directly.
	/// </summary>
	[HideInInspector] public CYLERIX_FISHING_MoveHallOfFameToC			mainData;
	[HideInInspector] public CYLERIX_FISHING_FishingRareKingInfoToC		rareData;
	[HideInInspector] public CYLERIX_FISHING_FishingEventKingInfoToC		contestData;
	[HideInInspector] public CYLERIX_FISHING_FishingMajorityKingInfoToC	fishData;
	
	/// <summary>
	/// Set when the main summary arrives; OnNetRestoreLobby uses it to decide whether to repeat the
	/// request after a reconnect.
	/// </summary>
	private bool		dataReceived = false;
	
	/// <summary>
	/// Member chosen by ShowPopupVisitFriend, sent when the popup's left button is pressed.
	/// </summary>
	private long		userNoToVisit = 0;
	
	void Awake()
	{
		SceneUtility.Awake();
		
		PackTopMenu.Create(transform, uiCamera, this, PackTopMenu.Layout.Fame);
		// Keeps the menu's x and y but moves it to z 300, so it sits at a different depth from the
		// money bar at z 200.
		PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, 300f);
		
		PackMoney.Create(transform, uiCamera, null, GameGlobal.me, PackMoney.Layout.Right);
		PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, 200f);
	}

	// Use this for initialization
	void Start ()
	{
		GameState.m_strPreviousSubScene = "HallOfFameScene";
		
		SceneUtility.BackgroundAvatarCamera(false, false, false);
		SceneUtility.Start(this);

		GameGlobal.PNF_Set(transform, uiCamera, null, 200f);
		
		// The main page is shown at once and stays empty until the summary reply fills it.
		ChangeView(RankingType.Main);

		// In debugging mode or when offline no request is sent, so no loading popup appears and
		// the page stays empty.
		if (!Global.Debugging && NetFish.instance.IsConnected())
		{
			ShowPopupLoading(true);
		    RequestData();
		}
		
		SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
	}
	
	void OnDestroy()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		SceneUtility.Update();
	}
	
	void OnGUI()
	{
		SceneUtility.OnGUI();
	}

	public void OnButtonMoreRare()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		// Once any Rare reply is stored the view switches straight to it; otherwise the request is
		// sent and OnNetFishingRareKingInfo switches the view when the reply arrives.
		if (null != rareData)
		{
			ChangeView(RankingType.Rare);
			return;
		}

		ShowPopupLoading(true);
		NetFish.instance.Send_GetHallOfFameInfo((int)RankingType.Rare, 1, 10);
	}
	
	public void OnButtonMoreFish()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if (null != fishData)
		{
			ChangeView(RankingType.Fish);
			return;
		}
		
		ShowPopupLoading(true);
		NetFish.instance.Send_GetHallOfFameInfo((int)RankingType.Fish, 1, 10);
	}
	
	/// <summary>
	/// sub.Show(true) makes HallOfFameSub rebuild its list from rankingType, so rankingType must be
	/// assigned before the pages are toggled, as here.
	/// </summary>
	private void ChangeView(RankingType newType)
	{
		rankingType = newType;
		switch (rankingType)
		{
		case RankingType.Rare:
		case RankingType.Fish:
			main.Show(false);
			sub.Show(true);
			break;
		case RankingType.Main:
			main.Show(true);
			sub.Show(false);
			break;
		}
	}
	
	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		// From a sub page Close only returns to the main page; from the main page it leaves the
		// scene.
		switch (rankingType)
		{
		case RankingType.Rare:
		case RankingType.Fish:
			ChangeView(RankingType.Main);
			break;
		case RankingType.Main:
			GameState.m_strPreviousSubScene = string.Empty;

			// Returning to a fishery: special fisheries and competitions are handed to the world
			// map scene through static flags. Any other fishery is re-entered through the server,
			// and the loading popup waits for that reply.
			if (GameState.m_strPreviousScene == "LoadFisheryScene")
	        {
				bool bSpecialFish = false;
                foreach (CYLERIX_FISHING_SpecialMapInfo info in WorldMapData.m_specialMap)
				{
					if (info.nFisheryId == GameState.m_selectedFisheryPoint)
					{
						bSpecialFish = true;
						break;
					}
				}

				// 스페셜 낚시터 정보는 월드맵에서 처리한다.
				if (bSpecialFish)
				{
					CWorldMapScene.m_bSpecial = true;
					
					SceneUtility.LoadLevel("NewWorldMapScene");
					return;
				}
				
		        if (GameState.m_nCompetitionId != 0)
                {
					CWorldMapScene.m_bCompetition = true;

					SceneUtility.LoadLevel("NewWorldMapScene");
		            return;
		        }

		        NetFish.instance.Send_Enter_FisheryInfo(GameState.m_selectedFisheryPoint, 0);
				
				if (!PopupLoading.IsExist())
					ShowPopupLoading(true);
					
	        }
	        else
	        {
		        SceneUtility.LoadLevel(GameState.m_strPreviousScene);
	        }

			break;
		}
	}
	
	/// <summary>
	/// Input from the shared menus and the popup is routed by object name prefix; names with other
	/// prefixes are ignored.
	/// </summary>
	public override void OnInputEx(GameObject go)
	{
		if (go.name.StartsWith("PTM"))
		{
			OnInputEx_PackTopMenu(go);
		}
		else if (go.name.StartsWith("PM"))
		{
			OnInputEx_PackMoney(go);
		}
		else if (go.name.StartsWith("PopupBasicS"))
		{
			OnInputEx_PopupBasicS(go);
		}
	}

	public void OnInputEx_PopupBasicS(GameObject go)
	{
		// Left is the "Visit" button and Right is "Cancel", as set in ShowPopupVisitFriend. When
		// offline, Visit only plays the sound and leaves the popup open.
		if (go.name.EndsWith("Left"))
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			// Visit Friend's Home
			if (NetFish.instance.IsConnected())
			{
				NetFish.instance.Send_VisitFriend(userNoToVisit);
				PopupBasicS.DelInstance();
				ShowPopupLoading(true);
			}
		}
		else if (go.name.EndsWith("Right"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			PopupBasicS.DelInstance();
		}
	}
	
	public void OnInputEx_PackMoney(GameObject go)
	{
		if (go.name.EndsWith("Gold"))
		{
		}
		else if (go.name.EndsWith("Cash"))
		{
		}
	}
	
	public void OnInputEx_PackTopMenu(GameObject go)
	{
		if (go.name.EndsWith("Close"))
		{
			OnButtonClose();
		}
	}
	
	/// <summary>
	/// Both more buttons start hidden. A button is shown again only for a type that has at least
	/// one non-null entry with a member number above zero.
	/// </summary>
	public override bool OnNetMoveHallOfFame(CYLERIX_FISHING_MoveHallOfFameToC msg)
	{
		mainData = msg;
		
		ShowPopupLoading(false);
		dataReceived = true;
		
		main.Init(msg);
		
		main.HideMoreButton(RankingType.Rare, true);
		main.HideMoreButton(RankingType.Fish, true);
		foreach (FisingDefaultHallOfFameInfo info in msg.vecHallInfo)
		{
			if (info == null)
				continue;
			if (info.llMemberNo <= 0)
				continue;

			if (info.nType == (int)RankingType.Rare)
				main.HideMoreButton(RankingType.Rare, false);
			else if (info.nType == (int)RankingType.Fish)
				main.HideMoreButton(RankingType.Fish, false);
		}

		return false;
	}
	
	public override bool OnNetFishingRareKingInfo(CYLERIX_FISHING_FishingRareKingInfoToC msg)
	{
		ShowPopupLoading(false);
		rareData = msg;
		
		// A failed or empty reply hides the more button instead of opening an empty sub page; the
		// reply stays stored in rareData.
		if (rareData.nResult != 0 || rareData.vecInfo == null || rareData.vecInfo.Count == 0)
		{
			main.HideMoreButton(RankingType.Rare, true);
		}
		else
		{
			ChangeView(RankingType.Rare);
		}

		return false;
	}
	
	public override bool OnNetMajorityKingInfo(CYLERIX_FISHING_FishingMajorityKingInfoToC msg)
	{
		ShowPopupLoading(false);
		fishData = msg;
		
		if (fishData.nResult != 0 || fishData.vecInfo == null || fishData.vecInfo.Count == 0)
		{
			main.HideMoreButton(RankingType.Fish, true);
		}
		else
		{
			ChangeView(RankingType.Fish);
		}

		return false;
	}
	
	/// <summary>
	/// After the lobby connection is restored, the money bar is refreshed, and the summary is
	/// requested again only if it never arrived.
	/// </summary>
	public override bool OnNetRestoreLobby(Lobby lobby)
	{
		if (PackMoney.IsExist())
			PackMoney.instance.SetMoney(GameGlobal.me);
		
		if (!dataReceived)
		{
			RequestData();
			ShowPopupLoading(true);
		}
		else
		{
			ShowPopupLoading(false);
		}
		
		return false;
	}
	
	/// <summary>
	/// Creates the popup only when none exists and removes it only when one exists, so repeated
	/// calls in the same direction do nothing extra.
	/// </summary>
	public void ShowPopupLoading(bool show)
	{
		if (show)
		{
			if (!PopupLoading.IsExist())
				PopupLoading.Create(uiCamera, popupLoadingZ);
		}
		else
		{
			if (PopupLoading.IsExist())
				PopupLoading.DelInstance();
		}
	}
	
	private void RequestData()
	{
		NetFish.instance.Send_MoveHallOfFame();
	}

	/// <summary>
	/// Opens the two-button modal with the nickname wrapped in colour tags, and remembers userNo
	/// for OnInputEx_PopupBasicS.
	/// </summary>
	public void ShowPopupVisitFriend(long userNo, string nickName)
	{
		PopupBasicS.GetInstance().ShowModal(transform, uiCamera, this, ui, PopupBasicS.Layout.Two, false, false);
		PopupBasicS.GetInstance().SetButton("Visit", "Cancel");
		PopupBasicS.GetInstance().SetText("Visit Friend", string.Format("Visit [#1E8FBB]{0}[#525568]'s home page?", nickName));
		
		userNoToVisit = userNo;
	}
	
	/// <summary>
	/// The friend's home loads as GameMainScene once the server answers the visit.
	/// </summary>
	public override bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg)
	{
		ShowPopupLoading(false);
		
		SceneUtility.LoadLevel("GameMainScene");
		
		return false;
	}
}
