/*
 * Drives a friends panel with three tabs: a friend list with gifting, visiting and removal, a
 * search and recommendation page for adding friends, and a weekly ranking. Create instantiates the
 * prefab and Setup wires cameras, buttons and texts, then opens a starting tab through Mode_Set.
 * Button presses arrive in OnInputEx, which either changes layout locally or sends a NetFish
 * request behind a loading popup. The matching OnNet handlers hide that popup, rebuild the
 * affected lists from BuddyData and set m_updateHSP after a friend is added or removed. While that
 * flag is set, some tab changes first ask the server for an HSP update and a fresh friend list.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Only one instance is meant to be live; Create stores it in s_instance and both Destroy and
/// OnDestroy clear it.
/// </summary>
public class PackBuddy : MonoBehaviourPack
{
	public enum Mode
	{
		None,
		Add,		// 新增
		Rank,		// 排行
		Buddy,		// 朋友
	};
	
	public enum Mode_Buddy
	{
		None,
		Visit,		// 看別人水槽
		Gift,		// 送禮物
		Remove,		// 刪朋友
	};
	
	public enum Rank
	{
		None	= -1,
		Rare	= 100,
	};
	
	/// <summary>
	/// Row counts at which each list's scroll slider is shown. For example, 5 friend rows show the
	/// slider and 4 hide it. The rank list also uses LIST_MAX_BUDDY.
	/// </summary>
	public const int LIST_MAX_NEWS		= 5;
	public const int LIST_MAX_BUDDY		= 5;
	public const int LIST_MAX_RECOMMEND	= 5;
	public const int LIST_MAX_SEARCH	= 4;
	public const int LIST_MAX_GIFT		= 4;
	
	protected Color m_rank_ColorDim	 	= CUtility.GetColor(130, 223, 241);
	protected Color m_rank_ColorWhite	= CUtility.GetColor(255, 255, 255);
	
	/// <summary>
	/// Current top tab; Mode_Set(Mode, bool) writes it and Mode_Ask and
	/// OnNetFriendInfoListForGlobal read it.
	/// </summary>
	[System.NonSerialized] public Mode			m_mode				= Mode.None;
	/// <summary>
	/// Sub-mode of the friend tab. It starts as Visit, so the first Buddy tab opens in visiting
	/// mode unless Gift was already chosen.
	/// </summary>
	[System.NonSerialized] public Mode_Buddy	m_buddy_mode		= Mode_Buddy.Visit;
	
	// 2010.12.10
	public UIStateToggleBtnEx	m_buttonBuddy		= null;
	public UIStateToggleBtnEx	m_buttonAdd			= null;
	public UIStateToggleBtnEx 	m_buttonRanking		= null;
	public UIButtonScaleEx		m_buttonX			= null;
	
	public  CAlign				m_alignBL 			= null;
	public  CAlign				m_alignBR			= null;
	public  CAlign				m_alignTop			= null;
	public  CAlign				m_alignBackground	= null;
    public  CAlign              m_alignBar          = null;
	
	public GameObject	m_BL_Buddy				= null;
	public GameObject	m_BL_Add				= null;
	public GameObject	m_BL_Gift				= null;
	
	// 2010.12.10
	public GameObject 	m_BR_Buddy				= null;
	public GameObject	m_BR_Add				= null;
	public GameObject	m_BR_AddSch				= null;
	public GameObject	m_BR_Rank				= null;
	public SpriteText 	m_me_Text				= null;	
	public SpriteText 	m_me_TextRank			= null;	
	public SpriteText 	m_me_TextLevelNick		= null;	
	public SpriteText 	m_me_TextRecord			= null;
	public SimpleSprite	m_me_Image				= null;	
	public PackedSprite	m_me_ImageNo			= null;
	public UIBigScrollListEx m_rank_List		= null;
	/// <summary>
	/// Local positions read in Awake; each *_Show(true) restores its list to the saved position
	/// after it was pushed back on z to hide it.
	/// </summary>
	protected Vector3 		m_rank_ListPos		= Vector3.zero;
	protected UIListItemEx	m_rank_ListSelected	= null;
	public SimpleSprite	m_rank_Ranker			= null;
	public SpriteText 	m_rank_TextDesc			= null;
	public SpriteText 	m_rank_TextLevelNick	= null;	
	public SpriteText 	m_rank_TextScore		= null;	
	public UIBigScrollListEx m_buddy_List		= null;
	protected Vector3 		m_buddy_ListPos		= Vector3.zero;
	protected ListItemBuddy m_buddy_ListSelected = null;
	public UIScrollListEx m_buddy_ListNews		= null;
	protected Vector3 		m_buddy_ListNewsPos		= Vector3.zero;
	protected GameObject 	m_buddy_ListNewsPrefab	= null;
	public SpriteText 	m_buddy_Text			= null;
	public SpriteText 	m_buddy_TextCount		= null;
	public UIButtonScaleEx 	m_buddy_ButtonRemove= null;
	public ParticleSystem 	m_gift_Particle		= null;
	public UIButtonScaleEx 	m_gift_Button		= null;
	public UIScrollListEx 	m_gift_ListItem		= null;
	protected Vector3 		m_gift_ListItemPos		= Vector3.zero;
	protected GameObject 	m_gift_ListItemPrefab	= null;
	public UIBigScrollListEx m_add_ListRec		= null;
	protected Vector3 		m_add_ListRecPos	= Vector3.zero;
	public UIBigScrollListEx m_add_ListSch		= null;
	protected Vector3 		m_add_ListSchPos	= Vector3.zero;
	public UIScrollListEx 	m_add_ListNotice	= null;
	protected Vector3 		m_add_ListNoticePos	= Vector3.zero;
	public SpriteText 		m_add_ListNoticeText= null;
	public PackedSprite	 	m_add_Image			= null;
	public UIStateToggleBtnEx 	m_add_ButtonSearch		= null;
	public UIStateToggleBtnEx 	m_add_ButtonRecommend	= null;
	public UIButtonScaleEx 	m_add_ButtonSurfNick	= null;
	public UIButtonScaleEx 	m_add_ButtonSurfNumber	= null;
	protected ListItemAdd	m_add_ListSelected		= null;
	/// <summary>
	/// True while the search page, rather than recommendations, is showing in the Add tab; Mode_Set
	/// skips the recommendation request while it is set.
	/// </summary>
	protected bool			m_add_IsSearch			= false;
	/// <summary>
	/// Chooses how finished keyboard or console text is sent: as a nickname search when true, as a
	/// member-number search when false.
	/// </summary>
	protected bool			m_add_IsNick			= false;
	
	protected Camera		m_cam			= null; // 2010.12.09
	/// <summary>
	/// Open touch keyboard on iPhone or Android; Update polls it each frame and drops it once done.
	/// </summary>
	protected TouchScreenKeyboard	m_keyboard	= null;
	/// <summary>
	/// On other platforms, a first tap on a search button sets this to show the OnGUI text field,
	/// and a second tap sends its text and clears it.
	/// </summary>
	protected bool			m_console		= false;
	/// <summary>
	/// Set after a friend add or remove succeeds. Mode_Ask then routes some tab changes through an
	/// HSP update first. Mode_Set and Buddy_Mode_Set clear it.
	/// </summary>
	protected bool			m_updateHSP		= false;
	
	static protected PackBuddy s_instance	= null;	
	static public PackBuddy instance	{ get { return s_instance; } }
	
	/// <summary>
	/// Returns false after Destroy or once the live instance's OnDestroy has run.
	/// </summary>
	static public bool IsExist()
	{
		if(null == s_instance)	return false;
		return true;
	}
	
	/// <summary>
	/// Loads and instantiates the panel prefab and makes it the current instance, replacing any
	/// earlier reference without destroying it. Awake runs during instantiation, so its list setup
	/// is done before this returns.
	/// </summary>
	static public PackBuddy Create (Transform parent)
	{
		Object obj = Resources.Load("Prefab/CCO Buddy/Pack Buddy");
		s_instance = CUtility.Instantiate<PackBuddy>(obj);
		s_instance.transform.parent = parent;
		obj = null;
		return s_instance;
	}
	/// <summary>
	/// Preferred entry point: Setup needs Awake's saved list positions and prefabs, so it is called
	/// only after Create.
	/// </summary>
	static public PackBuddy Create (Transform parent, Camera cam, UIInputEx recv, PackBuddy.Mode mode)
	{
		PackBuddy pack = PackBuddy.Create(parent);
		pack.Setup(cam, recv, mode);
		return pack;
	}
	/// <summary>
	/// Object.Destroy is deferred by Unity, so s_instance is cleared here first; when OnDestroy
	/// later runs, its own check finds s_instance null and skips clearing it.
	/// </summary>
	static public void Destroy ()
	{
		if(null != s_instance)
		{
			Object.Destroy(s_instance.gameObject);
			s_instance.m_gift_ListItemPrefab = null;
			s_instance = null;
			Resources.UnloadUnusedAssets();
		}
	}
	
	/// <summary>
	/// Records each list's starting local position and loads the row prefabs for the big lists
	/// before Setup runs. It also registers with NetFish so the OnNet handlers below receive
	/// responses.
	/// </summary>
	public override void Awake ()
	{
		base.Awake();
		Resources.UnloadUnusedAssets();
		// List
		m_gift_ListItem.dragThreshold		= CUtility.GetDragThreshold();
		m_gift_ListItem.scrollDecelCoef		= 0.8f; // default 0.92
		// Saved so Gift_ListItem_Show(true) can undo the z push used to hide the list.
		m_gift_ListItemPos					= m_gift_ListItem.transform.localPosition;
		
		m_buddy_ListNews.dragThreshold		= CUtility.GetDragThreshold();
		m_buddy_ListNews.scrollDecelCoef	= 0.8f; // default 0.92
		m_buddy_ListNewsPos					= m_buddy_ListNews.transform.localPosition;

		// Tab Buddy
		m_buddy_List.m_prefabItem			= Resources.Load("Prefab/CCO Buddy/ListItem Buddy") as GameObject;
		m_buddy_List.dragThreshold			= CUtility.GetDragThreshold();
		m_buddy_List.scrollDecelCoef		= 0.8f; // default 0.92
		m_buddy_ListPos						= m_buddy_List.transform.localPosition;

		// Tab Ranking
		m_rank_List.m_prefabItem			= Resources.Load("Prefab/CCO Buddy/ListItem Rank") as GameObject;
		m_rank_List.dragThreshold			= CUtility.GetDragThreshold();
		m_rank_List.scrollDecelCoef			= 0.8f; // default 0.92
		
		m_rank_ListPos						= m_rank_List.transform.localPosition;

		// Tab Add
		m_add_ListRec.m_prefabItem			= Resources.Load("Prefab/CCO Buddy/ListItem Add") as GameObject;
		m_add_ListRec.dragThreshold			= CUtility.GetDragThreshold();
		m_add_ListRec.scrollDecelCoef		= 0.8f; // default 0.92
		m_add_ListRecPos					= m_add_ListRec.transform.localPosition;

		m_add_ListSch.m_prefabItem			= Resources.Load("Prefab/CCO Buddy/ListItem Add") as GameObject;
		m_add_ListSch.dragThreshold			= CUtility.GetDragThreshold();
		m_add_ListSch.scrollDecelCoef		= 0.8f; // default 0.92
		m_add_ListSchPos					= m_add_ListSch.transform.localPosition;
		// The notice list only needs its position saved; it has no prefab or scroll tuning.
		m_add_ListNoticePos					= m_add_ListNotice.transform.localPosition;
		
		
		// Paired with HandlerRemove in OnDestroy; without it, destroyed panels would keep
		// receiving network callbacks.
		NetFish.instance.HandlerAdd(this);
	}
	
	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	public override void OnDestroy ()
	{
		base.OnDestroy();
		// Only clears the static when it still points to this object, so destroying an older copy
		// cannot null out a newer one.
		NetFish.instance.HandlerRemove(this);
		if(	(null != s_instance) &&
			(s_instance == this))	
		{
			s_instance.m_gift_ListItemPrefab = null;
			s_instance = null;		
		}
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		// Handles touch keyboard input after the user closes it. Empty text sends nothing.
		// Nicknames longer than 256 characters get a popup instead of a request. Number text must
		// parse as a long: "12345" sends a search for 12345, while "12a" shows the invalid-number
		// popup.
		base.Update();
		
		if( null != m_keyboard )
		{
			if(true == m_keyboard.done)
			{
				if( string.Empty != m_keyboard.text )
				{
					if(m_add_IsNick)
					{
						if( m_keyboard.text.Length <= 256 )
						{
							ShowPopupLoading();
							NetFish.instance.Send_SearchFriendByNick(m_keyboard.text);
							// Kept so the search response handlers can quote the searched word
							// when nothing is found.
							m_lastSearchWord = m_keyboard.text;
						}else{
							ShowPopupOK(GameString.PackBuddy_Popup_Title5, GameString.PackBuddy_Popup_Comment20); // 2010.12.27
						}
					}else{
						long sno;
						if(long.TryParse(m_keyboard.text, out sno))
						{
							ShowPopupLoading();
							NetFish.instance.Send_SearchFriendBySno(sno);
							m_lastSearchWord = m_keyboard.text;
						}else{
							ShowPopupOK(GameString.PackBuddy_Popup_Title5, string.Format(GameString.PackBuddy_Popup_Comment7, m_keyboard.text));
						}
					}
				}
				// Cleared whether or not anything was sent, so a closed keyboard is handled only
				// once.
				m_keyboard = null;
			}
		}
	}
	
	protected string m_consoleString = string.Empty;
	protected string m_lastSearchWord = string.Empty;
	/// <summary>
	/// Desktop fallback for text entry: while m_console is set, draws a text field bound to
	/// m_consoleString and keeps focus on it every frame.
	/// </summary>
	void OnGUI ()
	{
		if(m_console)
		{
			GUI.SetNextControlName("m_console");
			m_consoleString = GUI.TextField(new Rect(40, 40, 180, 24), m_consoleString);
			GUI.FocusControl ("m_console");
		}
	}
	
	//////
	//////
	//////
	
	public void Setup (Camera cam, UIInputEx recv, PackBuddy.Mode mode)
	{
		// Must be called once after Create. It sets the receiver and camera, points every align
		// helper at the camera, registers this panel as the input target of lists and buttons,
		// fills fixed labels, builds the gift list from BuddyData and finally opens the given tab.
		p_recv				= recv;
		m_cam				= cam; // 2010.12.09
		// bg layout...
        m_alignBL.SetCamera(cam);
		m_alignBR.SetCamera(cam);
		m_alignTop.SetCamera(cam);
		m_alignBackground.SetCamera(cam);
        m_alignBar.SetCamera(cam);
		// List.
		m_gift_ListItem.scriptToInvokeEx			= this;
		m_buddy_List.scriptToInvokeEx				= this;
		m_add_ListRec.scriptToInvokeEx				= this;
		m_add_ListSch.scriptToInvokeEx				= this;
		// Top Tab
		m_buttonBuddy.scriptToInvokeEx					= this;
		m_buttonBuddy.m_texts[0].Text					= "Friends"; // 2010.12.10
		m_buttonAdd.scriptToInvokeEx					= this;
		m_buttonAdd.m_texts[0].Text						= "Add"; // 2010.12.10
		m_buttonRanking.scriptToInvokeEx				= this;
		m_buttonRanking.m_texts[0].Text					= "Ranking"; // 2010.12.10
		m_buttonX.scriptToInvokeEx						= this;
		// Tab Add
		m_me_TextLevelNick.Text			= "Lv." + GameGlobal.me.m_userInfo.nLevel + " " + GameGlobal.me.m_user.nick;
		m_me_TextRecord.Text			= string.Empty;
		m_me_Text.Text					= string.Empty;
		m_me_TextRank.Text				= string.Empty;
		m_me_ImageNo.Hide(true);
		Caramel.instance.controller.DownloadPhoto(GameGlobal.me.m_user._number, m_me_Image.GetComponent<CWWWImage>().OnDownloadComplete);
		// Tab NO.1
		m_rank_TextDesc.Text			= "[#82DFF1]Friend Rankings[#E1D758] are reset every Monday at 6AM(GMT +8).\n\nThe higher the number of rare fish you catch, the more points you get.";
		m_rank_TextLevelNick.Text		= string.Empty;
		m_rank_TextScore.Text			= string.Empty;
		// Tab GIFT
		m_gift_Button.scriptToInvokeEx					= this;
		// Tab Mine
		Gift_List_Build();
		// Tab Look
		m_add_ButtonRecommend.scriptToInvokeEx			= this;
		m_add_ButtonRecommend.m_texts[0].Text			= "Recommended Friends"; // 2010.12.10
		m_add_ButtonSearch.scriptToInvokeEx				= this;
		m_add_ButtonSearch.m_texts[0].Text				= "Find Friends"; // 2010.12.10
		m_add_ButtonSurfNick.scriptToInvokeEx			= this;
		m_add_ButtonSurfNick.m_texts[0].Text			= "[#545454]nickname";
		m_add_ButtonSurfNumber.scriptToInvokeEx			= this;
		m_add_ButtonSurfNumber.m_texts[0].Text			= "[#545454]member number";
		m_add_ListNoticeText.Text						= "Get the most out of [#E1D758]Fish Island[#82DFF1]!\n\n1. Invite your friends to become your [#FFFFFF]Fish Island friends[#82DFF1]\n\n2. Give each other [#FFFFFF]free gifts[#82DFF1]\n\n3. Visit friends' aquariums to get [#FFFFFF]gold and cash[#82DFF1]\n\nThe more friends you make, the more fun you'll have!\n\nEnjoy your time at [#E1D758]Fish Island[#82DFF1] making new friends and catching rare species of fish!";
		// Tab Buddy
		m_buddy_ButtonRemove.scriptToInvokeEx			= this;
		m_buddy_ButtonRemove.m_texts[0].Text			= "Edit";
		m_buddy_Text.Text								= "My Friends";
		m_buddy_TextCount.Text							= string.Empty;
		// Tab Other
		BuddyData.Buddy_SortBySocialPoint();
		Mode_Set(mode, false);
	}
	
    /// <summary>
    /// Stores the ListItemAdd of the row whose Add button was pressed; OnNetHSPFriendAdd later
    /// marks that same row as added.
    /// </summary>
    public void Add_List_SetSelected (GameObject go)
    {
        m_add_ListSelected = go.GetComponent<ListItemAdd>();
    }
    
	public ListItemAdd Add_List_GetSelected ()
	{
    	return m_add_ListSelected;
    }
	
	/// <summary>
	/// Switches the Add tab between the search page (true) and the recommended list (false). Each
	/// toggle button gets state 1 with dark text when its page is active, and state 0 with white
	/// text otherwise.
	/// </summary>
	public void Add_Search (bool show)
	{
		m_BR_AddSch.SetActiveRecursively(show);
		if(show)
		{
			Add_ListSch_Show(true);
			Add_ListRec_Show(false);
		}else{
			Add_ListSch_Show(false);
			Add_ListRec_Show(true);
		}
		// Top
		m_add_ButtonSearch.SetToggleState(true==show ? 1 : 0);
		if(show)	m_add_ButtonSearch.m_texts[0].SetColor(CUtility.GetColor(4, 47, 73));
		else		m_add_ButtonSearch.m_texts[0].SetColor(Color.white);
		m_add_ButtonRecommend.SetToggleState(true==show ? 0 : 1);
		if(!show)	m_add_ButtonRecommend.m_texts[0].SetColor(CUtility.GetColor(4, 47, 73));
		else		m_add_ButtonRecommend.m_texts[0].SetColor(Color.white);
		// Member
		m_add_IsSearch		= show;
	}
	
	//////
	//////
	//////
	
	protected void Mode_Layout (PackBuddy.Mode mode)
	{
		m_buttonBuddy.SetToggleState((mode==PackBuddy.Mode.Buddy)?1:0);
		m_buttonAdd.SetToggleState((mode==PackBuddy.Mode.Add)?1:0);
		m_buttonRanking.SetToggleState((mode==PackBuddy.Mode.Rank)?1:0);
		m_buttonBuddy.BlockInput(((mode==PackBuddy.Mode.Buddy)?true:false));
		m_buttonAdd.BlockInput(((mode==PackBuddy.Mode.Add)?true:false));
		m_buttonRanking.BlockInput(((mode==PackBuddy.Mode.Rank)?true:false));
		if(mode == PackBuddy.Mode.Add)
		{
			m_BL_Add.SetActiveRecursively(true);
			m_BL_Buddy.SetActiveRecursively(false);
			m_BL_Gift.SetActiveRecursively(false);
			m_BR_Add.SetActiveRecursively(true);
			m_BR_Buddy.SetActiveRecursively(false);
			m_BR_Rank.SetActiveRecursively(false);
			Gift_ListItem_Show(false);
			Rank_List_Show(false);
			Buddy_List_Show(false);
			Buddy_ListNews_Show(false);
			// The Add tab reopens on whichever page, search or recommended, was last used.
			Add_ListRec_Show(!m_add_IsSearch);
			Add_ListSch_Show( m_add_IsSearch);
			Add_ListNotice_Show(true);
			Add_Search(m_add_IsSearch);
		}
		else if(mode == PackBuddy.Mode.Buddy)
		{
			m_BL_Add.SetActiveRecursively(false);
			m_BL_Buddy.SetActiveRecursively(true);
			m_BL_Gift.SetActiveRecursively(true);
			m_BR_Add.SetActiveRecursively(false);
			m_BR_Buddy.SetActiveRecursively(true);
			m_BR_Rank.SetActiveRecursively(false);
			Gift_ListItem_Show(true);
			Rank_List_Show(false);
			Buddy_ListNews_Show(true);
			Buddy_List_Show(true);
			Add_ListSch_Show(false);
			Add_ListRec_Show(false);
			Add_ListNotice_Show(false);
		}
		else if(mode == PackBuddy.Mode.Rank)
		{
			m_BL_Add.SetActiveRecursively(false);
			m_BL_Buddy.SetActiveRecursively(false);
			m_BL_Gift.SetActiveRecursively(false);
			m_BR_Add.SetActiveRecursively(false);
			m_BR_Buddy.SetActiveRecursively(false);
			m_BR_Rank.SetActiveRecursively(true);
			Gift_ListItem_Show(false);
			Rank_List_Show(true);
			Buddy_ListNews_Show(false);
			Buddy_List_Show(false);
			Add_ListSch_Show(false);
			Add_ListRec_Show(false);
			Add_ListNotice_Show(false);
		}
		else{
		}
	}
	// 2010.12.10
    private void Add_ListRec_Build (List<_FISHING_SearchFriendInfo> list)
    {
		m_add_ListRec.ClearList(true);
		foreach(_FISHING_SearchFriendInfo info in list)
		{
			if(0 < info.nLv)
			{
				ListItemAddData data = new ListItemAddData();
				data.m_recv				= this;
				data.llMemberNo			= info.llMemberNo;
				data.nLv				= info.nLv;
				data.strNick			= info.strNick;
				m_add_ListRec.AddItem(data);
			}
		}
		if( LIST_MAX_RECOMMEND <= m_add_ListRec.Count )
		{
			m_add_ListRec.slider.Hide(false);
		}else{
			m_add_ListRec.slider.Hide(true);
		}
		m_add_ListSelected = null;
    }

    private void Add_ListSch_Clear ()
    {
		m_add_ListSch.ClearList(true);
		m_add_ListSch.slider.Hide(true);
    }

    /// <summary>
    /// Unlike the recommended list, search results are added without any level filter.
    /// </summary>
    private void Add_ListSch_Build (List<_FISHING_SearchFriendInfo> list)
    {
		Add_ListSch_Clear();
		foreach(_FISHING_SearchFriendInfo info in list)
		{
			ListItemAddData data = new ListItemAddData();
			data.m_recv				= this;
			data.llMemberNo			= info.llMemberNo;
			data.nLv				= info.nLv;
			data.strNick			= info.strNick;
			m_add_ListSch.AddItem(data);
		}
		if( LIST_MAX_SEARCH <= m_add_ListSch.Count )
		{
			m_add_ListSch.slider.Hide(false);
		}else{
			m_add_ListSch.slider.Hide(true);
		}
		m_add_ListSelected = null;
    }
	
	/// <summary>
	/// A rank of 0 or less shows the no-rank image with empty texts; rank 3 shows "My Rank" and
	/// "#3". A score of 0 or less reads "No Record"; otherwise it is formatted by
	/// MoneyToStringComma followed by "point".
	/// </summary>
	public void Rank_SetMyInfo (long rank, long score)
	{
		if(rank <= 0)
		{
			m_me_Text.Text	= string.Empty;
			m_me_TextRank.Text	= string.Empty;
			m_me_ImageNo.Hide(false);
		}else{
			m_me_Text.Text	= "My Rank";
			m_me_TextRank.Text	= "#" + rank;
			m_me_ImageNo.Hide(true);
		}
		if(score <= 0)
		{
			m_me_TextRecord.Text	= "No Record";
		}else{
			m_me_TextRecord.Text	= CUtility.MoneyToStringComma(score) + "point";
		}
	}
	
	//////
	//////
	//////
	
	public override void OnInputEx (GameObject go)
	{
		if(go.name.StartsWith("PB "))
		{
			if(go.name.EndsWith("Button Top X"))
			{
                SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
				// When Mode_Ask is true, the tab change is not applied now; an HSP update is
				// requested instead, and its chain ends in OnNetUpdateFriends calling Mode_Set
				// with p_recvLastName.
				if(Mode_Ask(go.name))
				{
					ShowPopupLoading();
					NetFish.instance.Send_HSPUpdate();
				}else{
					Mode_Set(go.name);
				}
			}
			else if(go.name.EndsWith("Button Top Buddy"))
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				if(Mode_Ask(go.name))
				{
					ShowPopupLoading();
					NetFish.instance.Send_HSPUpdate();
				}else{
					Mode_Set(go.name);
				}
			}
			else if(go.name.EndsWith("Button Top Rank"))
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				if(Mode_Ask(go.name))
				{
					ShowPopupLoading();
					NetFish.instance.Send_HSPUpdate();
				}else{
					Mode_Set(go.name);
				}
			}
			else if(go.name.EndsWith("Button Top Add"))
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				if(Mode_Ask(go.name))
				{
					ShowPopupLoading();
					NetFish.instance.Send_HSPUpdate();
				}else{
					Mode_Set(go.name);
				}
			}
			else if(go.name.EndsWith("Button Gift"))	// Toggle
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				// Gift toggles between Gift and Visit; from Remove it goes to Gift. Every friend
				// row is refreshed afterwards, so each row can reflect the new sub-mode.
				if(m_buddy_mode == Mode_Buddy.Gift)
				{
					Buddy_Mode_Set(Mode_Buddy.Visit); 
				}else{
					Buddy_Mode_Set(Mode_Buddy.Gift);
				}
				Buddy_List_Update();
            }
			else if(go.name.EndsWith("Button Recommend"))	// Toggle
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				Add_Search(false);
            }
			else if(go.name.EndsWith("Button Search"))		// Toggle
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				Add_Search(true);
            }
			else if(go.name.EndsWith("Button Surf Nick"))
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				m_add_IsNick = true;
				// On mobile this opens the keyboard and Update finishes the search. Elsewhere the
				// first press shows the console field; the second press sends any non-empty text
				// and hides the field.
				if( Application.platform == RuntimePlatform.IPhonePlayer ||
					Application.platform == RuntimePlatform.Android  )
				{
					m_keyboard = TouchScreenKeyboard.Open("");
				}else if(m_console) {
					
					if( string.Empty != m_consoleString )
					{
						ShowPopupLoading();
						NetFish.instance.Send_SearchFriendByNick(m_consoleString);
						m_lastSearchWord = m_consoleString;
					}
					m_console = false;
				}else{
					m_console = true;
				}
            }
			else if(go.name.EndsWith("Button Surf Number"))
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				m_add_IsNick = false;
				if( Application.platform == RuntimePlatform.IPhonePlayer ||
					Application.platform == RuntimePlatform.Android 	)
				{
					m_keyboard = TouchScreenKeyboard.Open("");
				}else if(m_console) {
					
					if( string.Empty != m_consoleString )
					{
						long sno;
						if(long.TryParse(m_consoleString, out sno))
						{
							ShowPopupLoading();
							NetFish.instance.Send_SearchFriendBySno(sno);
							m_lastSearchWord = m_consoleString;
						}else{
							ShowPopupOK(GameString.PackBuddy_Popup_Title5, string.Format(GameString.PackBuddy_Popup_Comment7, m_consoleString));
						}
					}
					m_console = false;
				}else{
					m_console = true;
				}
            }
			else if(go.name.EndsWith("Button Edit"))
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				// Edit goes through the same Mode_Ask check as the tabs, so leaving Remove mode
				// after a removal triggers an HSP update.
				if(Mode_Ask(go.name))
				{
					ShowPopupLoading();
					NetFish.instance.Send_HSPUpdate();
				}else{
					Mode_Set(go.name);
				}
            }
			else if(go.name.EndsWith("List Gift"))
			{
			}
			else if(go.name.EndsWith("List Buddy"))
			{
			}
		}
		else if(go.name.StartsWith("PBLI "))
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			// Row buttons sit under the row object, so the parent is used to find the
			// ListItemBuddy or ListItemAdd component.
			if(go.name.EndsWith("Button Gift"))
			{
				Buddy_List_SetSelected(go.transform.parent.gameObject);
				ListItemBuddy 			bud = Buddy_List_GetSelected();
				ListItemBuddyGiftTile 	tile = Gift_List_GetSelected();
				// Gifting needs a selected and enabled gift tile; otherwise the same notice popup
				// is shown for both cases.
				if(null == tile)
				{
					ShowPopupOK(GameString.PackBuddy_Popup_Title9, GameString.PackBuddy_Popup_Comment9);
				}
				else if(!tile.p_enable)
				{
					ShowPopupOK(GameString.PackBuddy_Popup_Title9, GameString.PackBuddy_Popup_Comment9);
				}
				else
				{
					// The confirmation names the friend and the item looked up by the tile's item
					// id; the actual send happens only when the popup's Right button is pressed.
					_FISHING_ITEM_MAST 	mast = ItemData.Get(tile.m_gift.llItemId);
					string 				itemName = mast.strItemName;
					PopupBuddy.GetInstance().ShowModal(transform, m_cam, this, null, true, PopupBuddy.Mode.Gift_Ask);
					PopupBuddy.GetInstance().SetButton("Cancel", "Give Gift");
					string comment = string.Format(GameString.PackBuddy_Popup_Comment18, bud.m_user.nick, itemName);
					PopupBuddy.GetInstance().SetText(GameString.PackBuddy_Popup_Title7, comment);
				}
			}
			else if(go.name.EndsWith("Button Visit"))
			{
				Buddy_List_SetSelected(go.transform.parent.gameObject);
				ListItemBuddy bud = Buddy_List_GetSelected();
				ShowPopupLoading();
				// The visit result arrives in OnNetVisitFriend.
				NetFish.instance.Send_VisitFriend((long)bud.m_user._number);
			}
			else if(go.name.EndsWith("Button Remove"))
			{
				Buddy_List_SetSelected(go.transform.parent.gameObject);
				ListItemBuddy bud = Buddy_List_GetSelected();
				PopupBuddy.GetInstance().ShowModal(transform, m_cam, this, null, true, PopupBuddy.Mode.Remove);
				PopupBuddy.GetInstance().SetButton("Cancel", "Delete");
				string comment = string.Format(GameString.PackBuddy_Popup_Comment4, bud.m_user.nick);
				PopupBuddy.GetInstance().SetText(GameString.PackBuddy_Popup_Title4, comment);
			}
			else if(go.name.EndsWith("Button Add"))
			{
				Add_List_SetSelected(go.transform.parent.gameObject);
				ListItemAdd bud = Add_List_GetSelected();
				PopupBuddy.GetInstance().ShowModal(transform, m_cam, this, null, true, PopupBuddy.Mode.Add);
				PopupBuddy.GetInstance().SetButton("Cancel", "Add");
				string comment = string.Format(GameString.PackBuddy_Popup_Comment3, bud.m_strNick);
				PopupBuddy.GetInstance().SetText(GameString.PackBuddy_Popup_Title3, comment);
			}
		}
		else if(go.name.StartsWith("PopupBuddy "))
		{
			// The popup mode is read before anything else, since PopupBuddy.DelInstance removes
			// the popup that holds it.
			if(PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.Gift_Ask)
			{
				PopupBuddy.DelInstance();
				
				if(	go.name.EndsWith("Left") ||
					go.name.EndsWith("Close")	)
				{
					// cancel
				}
				else if(go.name.EndsWith("Right"))
				{
					// Sends exactly one gift entry, made of the selected friend and the tile's
					// sequence number. OnNetUserSocialGiftSend relies on that single entry when it
					// reads the result.
					ListItemBuddyGiftTile 				tile = Gift_List_GetSelected();
					ListItemBuddy 						bud = Buddy_List_GetSelected();
					List<_FISHING_User_SocialGift> 		details = new List<_FISHING_User_SocialGift>();
					_FISHING_User_SocialGift			gift = new _FISHING_User_SocialGift();
					gift.llReceiveUserNo				= (long)bud.m_user._number;
					gift.nSeq							= tile.m_gift.nSeq;
					details.Add(gift);
					
					ShowPopupLoading();
					NetFish.instance.Send_UserSocialGiftSend(details);
				}
			}
			else if(PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.Gift_OK)
			{
				// Reached after a successful gift. The used tile is disabled with zero remaining,
				// the receiving row plays its animations, and every row refreshes gift state and
				// social points because the send updated shared BuddyData.
				PopupBuddy.DelInstance();
				
				ListItemBuddyGiftTile 	tile = Gift_List_GetSelected();
				tile.SetEnable(false);
				tile.SetRemain(0);
				ListItemBuddy 			bud = Buddy_List_GetSelected();
				bud.PlaySmile();
				bud.PlayNote();
				
				for(int i=0; i<m_buddy_List.Count; i++)
				{
					UIListItemEx 	listItem = (UIListItemEx)m_buddy_List.GetItem(i);
					ListItemBuddy 	buddy = listItem.GetComponent<ListItemBuddy>();
					buddy.UpdateGift();
					buddy.UpdateSocialPoint();
				}
				Gift_UpdateButton();
            }
			else if(PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.Add)
			{
				if( go.name.EndsWith("Left")	||
					go.name.EndsWith("Close")	)
				{
					PopupBuddy.DelInstance();
                }
				else if(go.name.EndsWith("Right"))
				{
					PopupBuddy.DelInstance();
					ListItemAdd bud = Add_List_GetSelected();
					// On success OnNetHSPFriendAdd marks the selected row as added and sets
					// m_updateHSP.
					NetFish.instance.Send_HSPFriendAdd(bud.m_llMemberNo);
					ShowPopupLoading();
				}
			}
			else if(PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.Remove)
			{
				if( go.name.EndsWith("Left")	||
					go.name.EndsWith("Close")	)
				{
					PopupBuddy.DelInstance();
                }
				else if(go.name.EndsWith("Right"))
				{
					PopupBuddy.DelInstance();
					ListItemBuddy bud = Buddy_List_GetSelected();
					// On success OnNetHSPFriendRemove drops the friend from BuddyData and sets
					// m_updateHSP.
					NetFish.instance.Send_HSPFriendRemove((long)bud.m_user._number);
					ShowPopupLoading();
				}
			}
			else if(PopupBuddy.GetInstance().GetMode() == PopupBuddy.Mode.OK)
			{
				PopupBuddy.DelInstance();
            }
		}
		// base run
		base.OnInputEx(go);
	}

	//////
	//////
	//////
	
	public 	void Gift_Show (bool show)
	{
		if(show)
		{
			CUtility.SetLocalYPosition(m_gift_ListItem.gameObject, 244);
			CUtility.SetLocalYPosition(m_BL_Gift.gameObject, 0);
			m_gift_Button.m_images[0].Hide(true);
			m_gift_Button.m_images[1].Hide(false);
		}else{
			CUtility.SetLocalYPosition(m_gift_ListItem.gameObject, -241);
			CUtility.SetLocalYPosition(m_BL_Gift.gameObject, -485);
			m_gift_Button.m_images[0].Hide(false);
			m_gift_Button.m_images[1].Hide(true);
		}
		Gift_UpdateButton();
	}
	
	/// <summary>
	/// Returns null when no gift row is selected.
	/// </summary>
	public 	ListItemBuddyGiftTile Gift_List_GetSelected ()
	{
		ListItemBuddyGiftTile listItem = null;
		UIListItemEx temp = (UIListItemEx)m_gift_ListItem.SelectedItem;
		if(null != temp)
		{
			listItem = temp.GetComponent<ListItemBuddyGiftTile>();
		}
		return listItem;
	}

	/// <summary>
	/// The button label is the gift count. In Visit or Remove the particle effect runs only when at
	/// least one gift is available; in Gift mode it is always off. In None only the label changes.
	/// </summary>
	private void Gift_UpdateButton ()
	{
		m_gift_Button.m_texts[0].Text = ""+BuddyData.Gift_GetCount();
		if(	m_buddy_mode == Mode_Buddy.Visit ||
			m_buddy_mode == Mode_Buddy.Remove	)
		{
			m_gift_Button.m_images[0].Hide(false);
			m_gift_Button.m_images[1].Hide(true);
			if(0 < BuddyData.Gift_GetCount())
			{
				m_gift_Particle.gameObject.SetActiveRecursively(true);
			}else{
				m_gift_Particle.gameObject.SetActiveRecursively(false);
			}
		}
		else if(m_buddy_mode == Mode_Buddy.Gift)
		{
			m_gift_Button.m_images[0].Hide(true);
			m_gift_Button.m_images[1].Hide(false);
			m_gift_Particle.gameObject.SetActiveRecursively(false);
		}
        else
        {
        }
	}
	
    /// <summary>
    /// Lays gifts out two per row: 5 gifts become rows (0,1), (2,3), (4,empty), which is 3 rows.
    /// The slider shows from 4 rows up.
    /// </summary>
    private void Gift_List_Build ()
    {
		// 清
		m_gift_ListItem.ClearList(true);
		int i = 0;
		while(i < BuddyData.m_giftInfo.Count)
		{
			_FISHING_User_SocialGiftInfo giftA = null;
			_FISHING_User_SocialGiftInfo giftB = null;
			giftA = BuddyData.m_giftInfo[i++];
			if(i < BuddyData.m_giftInfo.Count)	giftB = BuddyData.m_giftInfo[i++];
			else								giftB = null;
			Gift_List_Add(giftA, giftB);
		}
		if( 4 <= m_gift_ListItem.Count )
		{
			m_gift_ListItem.slider.Hide(false);
		}else{
			m_gift_ListItem.slider.Hide(true);
		}
		Gift_UpdateButton();
    }

    /// <summary>
    /// The row prefab is loaded on first use and cached until Destroy or OnDestroy clears it. An
    /// inactive row is activated while its two slots are filled and then returned to its earlier
    /// state; a null gift hides its slot.
    /// </summary>
    private void Gift_List_Add (_FISHING_User_SocialGiftInfo giftA, _FISHING_User_SocialGiftInfo giftB)
    {
		if(null == m_gift_ListItemPrefab)
		{
			m_gift_ListItemPrefab = Resources.Load("Prefab/CCO Buddy/ListItem Buddy, Gift") as GameObject;
		}
        UIListItemContainerEx listItem = (UIListItemContainerEx)m_gift_ListItem.CreateItem(m_gift_ListItemPrefab);
		ListItemBuddyGift 	gift 		= (ListItemBuddyGift)listItem;
		gift.Hide(false);
		gift.HideDisable(true);
		bool active = gift.gameObject.active;
		if(!active)	gift.gameObject.SetActiveRecursively(true);
        if(null != giftA)	gift.SetGift(0, giftA);
		else				gift.SetHide(0, true);
        if(null != giftB)	gift.SetGift(1, giftB);
		else				gift.SetHide(1, true);
		if(!active)	gift.gameObject.SetActiveRecursively(false);
    }
	
    /// <summary>
    /// Builds one row per ranked user in BuddyData.m_buddyRank order, carrying each user's _rank.
    /// OnNetUpdateRecord sorts that list before calling this.
    /// </summary>
    private void Rank_List_Build ()
    {
		// 清
		m_rank_List.ClearList(true);
		for(int i=0; i<BuddyData.m_buddyRank.Count; i++)
		{
			User	user = BuddyData.m_buddyRank[i];
			ListItemRankData data	= new ListItemRankData();
			data.m_recv				= this;
			data.m_user				= user;
			data.m_rank				= user._rank;
			m_rank_List.AddItem(data);
		}
		if(	LIST_MAX_BUDDY <= m_rank_List.Count )
		{
			m_rank_List.slider.Hide(false);
		}else{
			m_rank_List.slider.Hide(true);
		}
    }
	
    /// <summary>
    /// Hiding pushes the list back to z -1500 instead of deactivating it, so its rows stay built;
    /// showing restores the saved position and rechecks the slider.
    /// </summary>
    private void Rank_List_Show (bool show)
    {
		if(show)
		{
			m_rank_List.transform.localPosition 	= m_rank_ListPos;
			if( LIST_MAX_BUDDY <= m_rank_List.Count )
			{
				m_rank_List.slider.Hide(false);
			}else{
				m_rank_List.slider.Hide(true);
			}
		}else{
			CUtility.SetLocalZPosition(m_rank_List.gameObject, -1500);
		}
    }
	
    /// <summary>
    /// Takes true for the normal "Edit" label and false for "Complete"; Buddy_Mode_Set passes false
    /// only while in Remove mode.
    /// </summary>
    private void Remove_ButtonText (bool remove)
    {
		if(remove)
		{
			m_buddy_ButtonRemove.m_texts[0].Text	= "Edit";
		}else{
			m_buddy_ButtonRemove.m_texts[0].Text	= "Complete";
		}
    }

    /// <summary>
    /// Refreshes every existing friend row in place without rebuilding the list.
    /// </summary>
    private void Buddy_List_Update ()
    {
		for(int i=0; i<m_buddy_List.Count; i++)
		{
			UIListItemEx listItem = (UIListItemEx)m_buddy_List.GetItem(i);
			ListItemBuddy buddy = listItem.GetComponent<ListItemBuddy>();
			buddy.UpdateAll ();
		}
    }

    protected void Buddy_List_SetSelected (GameObject go)
    {
        m_buddy_ListSelected = go.GetComponent<ListItemBuddy>();
    }
    
	public ListItemBuddy Buddy_List_GetSelected ()
	{
    	return m_buddy_ListSelected;
    }

    /// <summary>
    /// Shows the friend count against the controller's friend limit, for example 3 friends with a
    /// limit of 50 reads "3 / 50". The Edit button is hidden when there are no friends.
    /// </summary>
    private void Buddy_UpdateCount ()
    {
		m_buddy_TextCount.Text	= ""+BuddyData.m_buddyFish.Count+" / "+Caramel.instance.controller.friendLimit;
		if(BuddyData.m_buddyFish.Count <= 0)
		{
			m_buddy_ButtonRemove.Hide(true);
		}else{
			m_buddy_ButtonRemove.Hide(false);
		}
	}
	
    private void Buddy_List_Clear ()
    {
		m_buddy_List.ClearList(true);
		m_buddy_List.slider.Hide(true);
    }
	
	// 2010.12.10
    private void Buddy_Mode_Set (PackBuddy.Mode_Buddy mode)
    {
		m_buddy_mode	= mode;
		if(mode == Mode_Buddy.Remove)
		{
			Gift_Show(false);
			Remove_ButtonText(false);
			Buddy_List_Update();
		}
		else if(mode == Mode_Buddy.Gift)
		{
			Gift_Show(true);
			Remove_ButtonText(true);
			Buddy_List_Update();
		}
		else if(mode == Mode_Buddy.Visit)
		{
			Gift_Show(false);
			Remove_ButtonText(true);
			if(m_updateHSP)	Buddy_List_Build();
			else			Buddy_List_Update();
			Buddy_UpdateCount();
		}
        else
        {
        }
		m_updateHSP = false;
    }

	// 2010.12.10
    private void Buddy_List_Build ()
    {
		// 清
		m_buddy_List.ClearList(true);
		foreach(User user in BuddyData.m_buddyFishSort)
		{
			ListItemBuddyData	data	= new ListItemBuddyData();
			data.m_recv					= this;
			data.m_user					= user;
			m_buddy_List.AddItem(data);
		}
		if(	LIST_MAX_BUDDY <= m_buddy_List.Count )
		{
			m_buddy_List.slider.Hide(false);
		}else{
			m_buddy_List.slider.Hide(true);
		}
		m_buddy_ListSelected = null;
    }
	
    private void Buddy_List_Show (bool show)
    {
		if(show)
		{
			m_buddy_List.transform.localPosition 	= m_buddy_ListPos;
			if( LIST_MAX_BUDDY <= m_buddy_List.Count )
			{
				m_buddy_List.slider.Hide(false);
			}else{
				m_buddy_List.slider.Hide(true);
			}
		}else{
			CUtility.SetLocalZPosition(m_buddy_List.gameObject, -1500);
		}
    }

	// 2010.12.12
    private void Add_ListSch_Show (bool show)
    {
		if(show)
		{
			m_add_ListSch.transform.localPosition 	= m_add_ListSchPos;
			if( LIST_MAX_SEARCH <= m_add_ListSch.Count )
			{
				m_add_ListSch.slider.Hide(false);
			}else{
				m_add_ListSch.slider.Hide(true);
			}
		}else{
			CUtility.SetLocalZPosition(m_add_ListSch.gameObject, -1500);
		}
    }
	// 2010.12.12
    private void Add_ListRec_Show (bool show)
    {
		if(show)
		{
			m_add_ListRec.transform.localPosition 	= m_add_ListRecPos;
			if( LIST_MAX_RECOMMEND <= m_add_ListRec.Count )
			{
				m_add_ListRec.slider.Hide(false);
			}else{
				m_add_ListRec.slider.Hide(true);
			}
		}else{
			CUtility.SetLocalZPosition(m_add_ListRec.gameObject, -1500);
		}
    }
	
    private void Add_ListNotice_Show (bool show)
    {
		if(show)
		{
			m_add_ListNotice.transform.localPosition 	= m_add_ListNoticePos;
		}else{
			CUtility.SetLocalZPosition(m_add_ListNotice.gameObject, -1500);
		}
    }

    private void Gift_ListItem_Show (bool show)
    {
		if(show)
		{
			m_gift_ListItem.transform.localPosition 	= m_gift_ListItemPos;
			if( LIST_MAX_GIFT <= m_gift_ListItem.Count )
			{
				m_gift_ListItem.slider.Hide(false);
			}else{
				m_gift_ListItem.slider.Hide(true);
			}
		}else{
			CUtility.SetLocalZPosition(m_gift_ListItem.gameObject, -1500);
		}
    }

	// 2010.12.10
    private void Buddy_ListNews_Show (bool show)
    {
		if(show)
		{
			m_buddy_ListNews.transform.localPosition 	= m_buddy_ListNewsPos;
			if( LIST_MAX_NEWS <= m_buddy_ListNews.Count )
			{
				m_buddy_ListNews.slider.Hide(false);
			}else{
				m_buddy_ListNews.slider.Hide(true);
			}
		}else{
			CUtility.SetLocalZPosition(m_buddy_ListNews.gameObject, -1500);
		}
    }
    private void Buddy_ListNews_Clear ()
    {
		m_buddy_ListNews.ClearList(true);
		m_buddy_ListNews.slider.Hide(true);
    }

    /// <summary>
    /// News rows come from the current friend rows, so this must run after Buddy_List_Build. Only
    /// friends with extra info and a non-empty recent message get a row.
    /// </summary>
    private void Buddy_ListNews_Build ()
    {
		// 清
		m_buddy_ListNews.ClearList(true);
		for(int i=0; i<m_buddy_List.Count; i++)
		{
			UIListItemEx 		listItem 	= (UIListItemEx)m_buddy_List.GetItem(i);
			ListItemBuddy		buddy		= listItem.GetComponent<ListItemBuddy>();
			_FISHING_FriendExtraInfoForGlobal extraInfo	= buddy.m_user.GetExtraInfo();
			if(	null != extraInfo &&
				string.Empty != extraInfo.strRecentMessage )
			{
				Buddy_ListNews_Add( extraInfo.nLv, buddy.m_user.nick, extraInfo.strRecentMessage );
			}
		}
		if( LIST_MAX_NEWS <= m_buddy_ListNews.Count )
		{
			m_buddy_ListNews.slider.Hide(false);
		}else{
			m_buddy_ListNews.slider.Hide(true);
		}
    }

    /// <summary>
    /// Uses the same cache-and-temporarily-activate pattern as Gift_List_Add.
    /// </summary>
    private void Buddy_ListNews_Add (int level, string nick, string msg)
    {
		if(null == m_buddy_ListNewsPrefab)
		{
			m_buddy_ListNewsPrefab = Resources.Load("Prefab/CCO Buddy/ListItem Buddy, News") as GameObject;
		}
        UIListItemEx 		listItem = (UIListItemEx)m_buddy_ListNews.CreateItem(m_buddy_ListNewsPrefab);
		bool active = listItem.gameObject.active;
		if(!active)	listItem.gameObject.SetActiveRecursively(true);
        ListItemBuddyNews	news = listItem.GetComponent<ListItemBuddyNews>();
        news.Set(level, nick, msg);
		if(!active)	listItem.gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// Returns true only when a friend was added or removed since the last mode change, and the
    /// panel is either in the Add tab or in the friend tab's Remove mode. The name argument does
    /// not affect the result.
    /// </summary>
    private bool Mode_Ask (string name)
    {
		if(m_mode == Mode.Add)
		{
			if(m_updateHSP)			return true;
			else					return false;
		}
 		else if(m_mode == Mode.Buddy)
		{
			if(m_buddy_mode == Mode_Buddy.Visit)
			{
				return false;
			}
			else if(m_buddy_mode == Mode_Buddy.Gift)
			{
				return false;
			}
			else if(m_buddy_mode == Mode_Buddy.Remove)
			{
				if(m_updateHSP)		return true;
				else				return false;
			}
		}
		else if(m_mode == Mode.Rank)
		{
			// nothing
		}
		
		return false;
	}
	
    /// <summary>
    /// Maps button-name suffixes to actions. The X button sends "PB Close" through SendInputEx.
    /// Edit moves Visit or Gift to Remove and Remove back to Visit. Unknown names do nothing.
    /// </summary>
    private void Mode_Set (string name)
    {
		if(name.EndsWith("Button Top X"))
		{
			SendInputEx("PB Close");
		}
		else if(name.EndsWith("Button Top Buddy"))
		{
			Mode_Set(Mode.Buddy, true);
		}
		else if(name.EndsWith("Button Top Rank"))
		{
			Mode_Set(Mode.Rank, true);
		}
		else if(name.EndsWith("Button Top Add"))
		{
			Mode_Set(Mode.Add, true);
		}
		else if(name.EndsWith("Button Edit"))
		{
			if(m_buddy_mode == Mode_Buddy.Remove)
			{
				Buddy_Mode_Set(Mode_Buddy.Visit);
			}
			else if(m_buddy_mode == Mode_Buddy.Gift)
			{
				Buddy_Mode_Set(Mode_Buddy.Remove);
			}
			else if(m_buddy_mode == Mode_Buddy.Visit)
			{
				Buddy_Mode_Set(Mode_Buddy.Remove);
			}
            else
            {
            }
		}
        else
        {
        }
	}
	
    /// <summary>
    /// Applies the layout, then loads data for the tab. Add requests recommendations unless the
    /// search page is open. Rank resets the ranker photo and requests score records only when there
    /// are ranked users. Buddy keeps Gift mode but turns Remove into Visit before rebuilding the
    /// friend and news lists.
    /// </summary>
    private void Mode_Set (PackBuddy.Mode mode, bool tab)
    {
		m_mode	= mode;
		Mode_Layout(mode);
		if(mode == Mode.Add)
		{
			if(!m_add_IsSearch)
			{
				m_add_ListRec.ClearList(true);
				ShowPopupLoading();
				NetFish.instance.Send_RecommendFriendList();
			}
		}
		else if(mode == Mode.Rank)
		{
			CUtility.SetTexture(m_rank_Ranker, SceneUtility.GetDefaultPhoto());
			if(0 < BuddyData.m_buddyRank.Count)
			{
				NetFish.instance.DoRecords(100, "_score", BuddyData.m_buddyRank);
				// With no ranked users no request is sent, so no loading popup is shown and the
				// rank texts keep their previous contents.
				ShowPopupLoading();
			}
		}
		else if(mode == Mode.Buddy)
		{
			// Buddy_Mode_Set clears m_updateHSP, and the full rebuild follows regardless of that
			// flag.
			Buddy_Mode_Set((m_buddy_mode==Mode_Buddy.Gift)?Mode_Buddy.Gift:Mode_Buddy.Visit);
			Buddy_List_Build();
			Buddy_ListNews_Build();
			Buddy_UpdateCount();
		}
        else
        {
        }
		m_updateHSP = false;
	}
	
	public void ShowPopupOK (string title, string comment)
	{
		PopupBuddy.GetInstance().ShowModal(transform, m_cam, this, null, true, PopupBuddy.Mode.OK);
		PopupBuddy.GetInstance().SetText(title, comment);
		PopupBuddy.GetInstance().SetOKButton("OK");		
	}
	
	public void ShowPopupLoading ()
	{
		SceneUtility.ShowPopupLoading(m_cam, 50f); // 2010.12.10
	}

    /// <summary>
    /// Success needs exactly one entry in the result map, keyed by the receiver of the last sent
    /// gift, with value 0. It then records history, updates social points and opens the Gift_OK
    /// popup. In any other case the error popup shows the code, which stays -1 when the map size is
    /// wrong or the key is missing.
    /// </summary>
    public override bool OnNetUserSocialGiftSend (CYLERIX_FISHING_User_SocialGiftSendToC msg)
    {
		SceneUtility.HidePopupLoading();
		int result = -1;
		bool ok = true;
		if(1 == msg.mapSendResult.Count)
		{
			_FISHING_User_SocialGift 	gift = NetFish.instance.m_lastUserSocialGiftSend.vecSocialGift[0];
			if(msg.mapSendResult.ContainsKey(gift.llReceiveUserNo))
			{
				result = msg.mapSendResult[gift.llReceiveUserNo];
			}
			if(0 == result)
			{
				BuddyData.Gift_AddHistory(gift.llReceiveUserNo, 0);
				BuddyData.SocialPoint_Update(msg.socialPoint.mapPoint);
				// 播動畫
				ListItemBuddy		bud = Buddy_List_GetSelected();
				PopupBuddy.GetInstance().ShowModal(transform, m_cam, this, null, true, PopupBuddy.Mode.Gift_OK);
				PopupBuddy.GetInstance().SetOKButton("OK");
				string 				comment = string.Format(GameString.PackBuddy_Popup_Comment13, bud.m_user.nick);
				PopupBuddy.GetInstance().SetText(GameString.PackBuddy_Popup_Title7, comment);
				ok = false;
			}
		}
		if(ok)	ShowPopupOK( GameString.PackBuddy_Popup_Title7_1, GameString.PackBuddy_Popup_Comment8 + " (" + result + ")" );
		return true;
    }

    /// <summary>
    /// Only result 101 has its own message; other nonzero results show a generic message with the
    /// code.
    /// </summary>
    public override bool OnNetVisitFriend (CYLERIX_FISHING_VisitFriendToC msg)
    {
		SceneUtility.HidePopupLoading();
		if(msg.nResult == 0)
		{
			ListItemBuddy		bud = Buddy_List_GetSelected();
		}else if(msg.nResult == 101){
			ShowPopupOK(GameString.PackBuddy_Popup_Title10, GameString.PackBuddy_Popup_Comment14);
		}else{
			ShowPopupOK(GameString.PackBuddy_Popup_Title10, GameString.PackBuddy_Popup_Comment15 + "(" + msg.nResult + ")");
		}
		return true;
    }
    
	// 2010.12.10
    public override bool OnNetUpdateRecord (Flavor flavor)
    {
		SceneUtility.HidePopupLoading();
		BuddyData.Rank_Sort();
		BuddyData._DebugPrintBuddyRank(BuddyData.m_buddyRank);
		m_rank_TextLevelNick.Text			= "No Winner";
		m_rank_TextScore.Text				= string.Empty;
		if(0 < BuddyData.m_buddyRank.Count)
		{
			User user	= BuddyData.m_buddyRank[0];
			if(	0 < user._rank &&
				0 < user._score	)
			{
				Caramel.instance.controller.DownloadPhoto(user._number, m_rank_Ranker.GetComponent<CWWWImage>().OnDownloadComplete);
				string level = "Unread";
				_FISHING_FriendExtraInfoForGlobal info = user.GetExtraInfo();
				if(null != info && 0 < info.nLv)
				{
					level = ""+info.nLv;
				} 
				m_rank_TextLevelNick.Text	= "Lv." + level + "  " + user.nick;
				if((long)user._score <= 0)
				{
					m_rank_TextScore.Text	= "No Record";
				}else{
					m_rank_TextScore.Text	= CUtility.MoneyToStringComma((long)user._score) + "point";
				}
			}
		}
		// The player's own rank and score come from GameGlobal.me and are refreshed alongside the
		// list.
		Rank_SetMyInfo(GameGlobal.me.m_user._rank, (long)GameGlobal.me.m_user._score);
		Rank_List_Build();
		return true;
    }
    
    /// <summary>
    /// Rebuilds gift and news lists and refreshes friend rows from the current BuddyData.
    /// </summary>
    public override bool OnNetRestoreLobby (Lobby lobby)
    {
		Gift_List_Build();
		Buddy_ListNews_Build();
		Buddy_List_Update();
		return true;
    }

    /// <summary>
    /// Only redraws when the friend tab is open; other tabs pick up the data the next time Mode_Set
    /// builds them.
    /// </summary>
    public override bool OnNetFriendInfoListForGlobal (CYLERIX_FISHING_FriendInfoListForGlobalToC msg)
    {
		SceneUtility.HidePopupLoading();
		if(m_mode == Mode.Buddy)
		{
			Buddy_ListNews_Build();
			Buddy_List_Update();
		}
		return true;
    }
	
    /// <summary>
    /// Nonzero results keep the list empty, because Mode_Set already cleared it before sending.
    /// </summary>
    public override bool OnNetRecommendFriendList (CYLERIX_FISHING_RecommendFriendListToC msg)
    {
		SceneUtility.HidePopupLoading();
		if(msg.nResult == 0)
		{
			Add_ListRec_Build(msg.vecFriendInfo);
		}else if(msg.nResult == 100){
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, "Request failue. Please try again.");
		}else{
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, GameString.PackBuddy_Popup_Comment6 + " (" + msg.nResult + ")");
		}
		return true;
    }
	
    /// <summary>
    /// The search list is cleared first, so any failure or empty result leaves the search page
    /// empty. Both an empty success and result 101 use the not-found message with the last searched
    /// word.
    /// </summary>
    public override bool OnNetSearchFriendBySno (CYLERIX_FISHING_SearchFriendBySnoToC msg)
    {
		SceneUtility.HidePopupLoading();
		Add_ListSch_Clear();
		if(msg.nResult == 0)
		{
			// 搜尋結果有人 or 無人?
			if(0 < msg.vecFriendInfo.Count)
			{
				Add_ListSch_Build(msg.vecFriendInfo);
			}else{
				ShowPopupOK(GameString.PackBuddy_Popup_Title5, string.Format(GameString.PackBuddy_Popup_Comment17, m_lastSearchWord));
			}
		}
		else if(msg.nResult == 100)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, "Request failue. Please try again.");
		}
		else if(msg.nResult == 101)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, string.Format(GameString.PackBuddy_Popup_Comment17, m_lastSearchWord));
		}
		else if(msg.nResult == 102)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, GameString.PackBuddy_Popup_Comment19);	// 2010.12.27
		}
		else
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, GameString.PackBuddy_Popup_Comment6 + " (" + msg.nResult + ")");
		}
		return true;
    }

    /// <summary>
    /// Same flow as the member-number search, but the nickname handler maps result codes 100, 101
    /// and 102 to different messages.
    /// </summary>
    public override bool OnNetSearchFriendByNick (CYLERIX_FISHING_SearchFriendByNickToC msg)
    {
		SceneUtility.HidePopupLoading();
		Add_ListSch_Clear();
		if(msg.nResult == 0)
		{
			// 搜尋結果有人 or 無人?
			if(0 < msg.vecFriendInfo.Count)
			{
				Add_ListSch_Build(msg.vecFriendInfo);
			}else{
				ShowPopupOK(GameString.PackBuddy_Popup_Title5, string.Format(GameString.PackBuddy_Popup_Comment5, m_lastSearchWord));
			}
		}
		else if(msg.nResult == 101)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, "Request failue. Please try again.");
		}
		else if(msg.nResult == 102)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, GameString.PackBuddy_Popup_Comment20);
		}
		else if(msg.nResult == 100)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, GameString.PackBuddy_Popup_Comment16);
		}
		else
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title5, GameString.PackBuddy_Popup_Comment6 + " (" + msg.nResult + ")");
		}
		return true;
    }
    
    /// <summary>
    /// Only a successful add marks the row and sets m_updateHSP; the friend list itself is
    /// refreshed later through the HSP update chain.
    /// </summary>
    public override bool OnNetHSPFriendAdd (CYLERIX_FISHING_Global_HSPFriendAddToC msg)
    {
		SceneUtility.HidePopupLoading();
		if(msg.nResult == 0)
		{
			ListItemAdd	bud = Add_List_GetSelected();
			bud.SetAdded(true);
			m_updateHSP = true;
		}
		else if(msg.nResult == 100)	// 2011.01.18
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, GameString.PackBuddy_Popup_Comment10);
		}
		else if(msg.nResult == 101)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, GameString.PackBuddy_Popup_Comment11);
		}
		else if(msg.nResult == 102)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, "Request failue. Please try again.");
		}
		else if(msg.nResult == 103)
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, GameString.PackBuddy_Popup_Comment2);
		}
		else
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title3, GameString.PackBuddy_Popup_Comment6 + " (" + msg.nResult + ")");
		}
		return true;
    }
    
    /// <summary>
    /// The selected row is refreshed in place instead of being removed; the list is rebuilt when
    /// Visit mode is set while m_updateHSP is true.
    /// </summary>
    public override bool OnNetHSPFriendRemove (CYLERIX_FISHING_Global_HSPFriendRemoveToC msg)
    {
		SceneUtility.HidePopupLoading();
		if(msg.nResult == 0)
		{
			BuddyData.Buddy_Remove(msg.llMemberNo);
			ListItemBuddy bud = Buddy_List_GetSelected();
			bud.UpdateAll();
			m_updateHSP = true;
		}
		else if(msg.nResult == 100)	// 2011.01.18
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title4, "Request failue. Please try again.");
		}
		else
		{
			ShowPopupOK(GameString.PackBuddy_Popup_Title4, GameString.PackBuddy_Popup_Comment6 + " (" + msg.nResult + ")");
		}
		return true;
    }
	

	/// <summary>
	/// Last step of the chain started by Mode_Ask. Mode_Set with p_recvLastName changes mode only
	/// when that name ends with one of its button suffixes. The loading popup is hidden here only
	/// for an empty friend list; otherwise it stays up, and OnNetFriendInfoListForGlobal is one of
	/// the handlers that hides it.
	/// </summary>
	public override bool OnNetUpdateFriends ()
	{
		Mode_Set(p_recvLastName);
		if(BuddyData.m_buddyFish.Count == 0)
		{
			SceneUtility.HidePopupLoading();
		}else{
		}
		return true;
	}

    public override bool OnNetHSPUpdate (CYLERIX_FISHING_HSPUpdateToC msg)
    {
		SceneUtility.HidePopupLoading();
		
		if(m_mode == Mode.Add)
		{
		}
		else if(m_mode == Mode.Buddy)
		{
			if(m_buddy_mode == Mode_Buddy.Remove)
			{
			}
		}
		else
		{
		}
		
		// Whatever the current tab, an HSP update is always followed by a friend list request,
		// whose response reaches OnNetUpdateFriends.
		NetFish.instance.DoFriendList();
		ShowPopupLoading();
		
		return true;
	}
	
}
