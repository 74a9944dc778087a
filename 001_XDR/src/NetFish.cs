/*
 * Acts as the game's network hub. It subscribes to the Caramel connection events, tracks the
 * player's login and lobby state, and sends every incoming XDR message down an ordered chain of
 * NetFishHandler objects, matched by protocol ID. It also builds outgoing requests and relays them
 * through the joined lobby. After HandlerClear the chain begins and ends with this object, so each
 * of its own overrides acts either before every screen handler (head) or after them (tail), and
 * any handler can stop the chain by returning false. Awake must run first: it binds the events,
 * fixes the master-data file paths, loads cached master data and seeds the chain. Errors are
 * routed by domain and code into lobby-list, lobby-join, login or logout retries, a lobby restore,
 * or a generic popup, and pause and disconnect times decide between restoring the lobby and
 * returning to the first scene.
 */
#define WBERS

using XDR;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using System;

/// <summary>
/// NetFish derives from NetFishHandler and also sits in its own handler list, so the same override
/// methods serve two roles. They are called by each dispatch loop, and they hold the game's
/// built-in reaction to that event.
/// </summary>
public class NetFish : NetFishHandler
{
	/// <summary>
	/// Minimum gap between two throttled sends of the same message ID, checked by CheckInterval.
	/// With 1000 ms, a second GetRand request 400 ms after the first is refused, while one 1200 ms
	/// later goes through. Stored as a double and compared against TimeSpan.TotalMilliseconds.
	/// </summary>
	private const double MinIntervalToSendInMillisecond	= 1000.0f;

	// Singleton
	protected static	NetFish	m_instance;
	/// <summary>
	/// Set in Awake, not in the constructor, so it is null until the component has awoken. A later
	/// Awake on another NetFish replaces it.
	/// </summary>
	public static		NetFish	instance { get { return m_instance; } }
	

	/***** here for pandora section *****/
	private bool isLogin = false;
	
	/// <summary>
	/// A Disconnected.Lobby flavor overrides everything and gives false even while joinedLobby is
	/// still set; otherwise the result is whether a lobby is joined. Send_XLobbyRelay applies the
	/// same two checks, in the same order, before relaying anything.
	/// </summary>
	public bool IsConnected()
	{
		if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			return false;
		}
		
		if (Caramel.instance.joinedLobby != null)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Plain negation of IsConnected, so having no joined lobby also counts as disconnected.
	/// </summary>
	public bool IsDisconnected()
	{
		return !IsConnected();
	}
	

	// Handler
	protected	List<NetFishHandler>	m_handlerList;
	/// <summary>
	/// Position of the handler that a dispatch loop is currently calling; -1 until the first
	/// dispatch. It is a field rather than a loop local so that HandlerIsHead and HandlerIsTail,
	/// called inside a handler, can tell which slot NetFish is being invoked from. A dispatch
	/// started from inside a handler reuses this field, so after it returns the outer loop
	/// continues after the index where the inner loop stopped. If the inner loop ran to the end,
	/// the outer loop ends at once.
	/// </summary>
	protected 	int						m_handlerIndex;
	
	public int		HandlerIndex { get { return m_handlerIndex; } }
	
	
	/***** for debug section *****/
	public bool m_debugUpdateFriends = false;
	

	/// <summary>
	/// Time of the last forced disconnection seen by CheckRestoreAvailable. OnNetShouldRestoreLobby
	/// stops restoring and asks for a fresh login once more than 120 seconds have passed since it.
	/// MinValue means no disconnection has been recorded, which also counts as far over that limit.
	/// </summary>
	private DateTime lastDisconnected = DateTime.MinValue;
	/// <summary>
	/// Stamped by TryToRestoreLobbyInternal each time it sends a restore join. The restore
	/// coroutine keeps attempts at least one second apart by measuring from this value.
	/// </summary>
	private DateTime lastRestore = DateTime.MinValue;
	/// <summary>
	/// Stamped when a restore starts without a Restoring.Lobby flavor. If a restore is still
	/// running more than 10 seconds after this stamp, OnNetShouldRestoreLobby shows the manual
	/// restore popup instead of re-showing the restoring popup.
	/// </summary>
	private DateTime lastRestorePopup = DateTime.MinValue;
	/// <summary>
	/// Written only through SetGameMainLoaded. CheckRestoreAvailable restores a force-disconnected
	/// lobby only once this is true; before that it sends the player back to log in.
	/// </summary>
	private bool gameMainLoaded = false;
	
	/// <summary>
	/// Lobby type passed to every lobby-list request: after login, after a Listing.Lobby flavor
	/// mismatch, and from the lobby-list retry popup. NonSerialized keeps Unity from storing it
	/// with the component, so each run starts from the initializer value.
	/// </summary>
	[NonSerialized]
	public int m_lobbyType = 10;	// LCT_DEFAULT
	
	/// <summary>
	/// Time of the last application pause. On resume, the time since this stamp decides what
	/// happens: nothing, a disconnect (over 15 s), or a return to the logo scene (over 120 s).
	/// </summary>
	private DateTime lastlyPaused = DateTime.MinValue;
	
	/// <summary>
	/// Last request sent by Send_FixItem. OnNetFixItem reads it for a log line when the reply
	/// passes the head, and clears it at the tail.
	/// </summary>
	public CYLERIX_FISHING_FixItemToS m_lastFixItem = null;
	/// <summary>
	/// Request most recently passed to Send_UserSocialGiftSend, stored after the relay call.
	/// </summary>
	public CYLERIX_FISHING_User_SocialGiftSendToS			m_lastUserSocialGiftSend = null;
	/// <summary>
	/// Request most recently built by Send_GlobalFriendInfoUpdate, stored after the relay call.
	/// </summary>
	public CYLERIX_FISHING_Global_FriendInfoUpdateToS		m_lastGlobalFriendInfoUpdate = null;
	
	/// <summary>
	/// Maps a protocol ID to the time a throttled Send_ method last relayed it. CheckInterval reads
	/// it and RecordLastlySent writes it. An ID with no entry has never been throttled and is
	/// always allowed.
	/// </summary>
	private Dictionary<int, DateTime> m_dicLastlySent;

	/// <summary>
	/// The handler list starts empty here and Awake fills it through HandlerClear. HandlerAdd
	/// inserts at index 1, which needs at least one entry already in the list.
	/// </summary>
	public	NetFish()
	{
		m_dicLastlySent = new Dictionary<int, DateTime>();
		
		m_handlerList = new List<NetFishHandler>();
		m_handlerIndex = -1;
	}
	
	/// <summary>
	/// True while the dispatcher is calling slot 0. After HandlerClear that slot is NetFish itself,
	/// so code guarded by this runs before any screen handler sees the event.
	/// </summary>
	public bool HandlerIsHead() { return m_handlerIndex == 0; }
	/// <summary>
	/// True at the last slot, which after HandlerClear is also NetFish. Guarded code runs only if
	/// no earlier handler returned false, after every screen handler has had its turn. With no
	/// screen handlers the list is [this, this], and the two slots are still distinct indices.
	/// </summary>
	public bool HandlerIsTail() { return m_handlerIndex == m_handlerList.Count - 1; }
	
	/// <summary>
	/// Inserts right after the head copy of NetFish, so the newest handler is called first among
	/// the screen handlers and the tail copy stays last. Example: [NetFish, A, NetFish] plus B
	/// gives [NetFish, B, A, NetFish]. Adding the same handler twice leaves it in the list twice,
	/// and it is then called twice per event.
	/// </summary>
	public void HandlerAdd(NetFishHandler handler)
	{
		m_handlerList.Insert(1, handler);
		_DebugPrintHandler();
	}
	
	/// <summary>
	/// Removes only the first matching entry. Passing NetFish itself drops the head copy, leaving
	/// the other copy at the tail only.
	/// </summary>
	public void HandlerRemove(NetFishHandler handler)
	{
		m_handlerList.Remove(handler);
		_DebugPrintHandler();
	}
	
	/// <summary>
	/// Replaces all screen handlers with one: the list is reset to [NetFish, NetFish], then the
	/// handler is inserted, giving [NetFish, handler, NetFish].
	/// </summary>
	public void HandlerSet(NetFishHandler handler)
	{
		HandlerClear();
		HandlerAdd(handler);
	}
	
	public bool IsHandlerRegistered(NetFishHandler handler)
	{
		return m_handlerList.Contains(handler);
	}

	/// <summary>
	/// Resets the chain to two entries that are both this object: index 0 is the head slot and the
	/// last index the tail slot. NetFish overrides check HandlerIsHead or HandlerIsTail to choose
	/// which of the two calls does the work. An override without such a check runs at both
	/// positions, unless a handler in between returns false.
	/// </summary>
	public void HandlerClear()
	{
		m_handlerList.Clear();
		m_handlerList.Add(this);
		m_handlerList.Add(this);
	}

	public void _DebugPrintHandler()
	{
		foreach (NetFishHandler eachHandler in m_handlerList)
		{
		}
	}

	//============================================================
	// MonoBehaviour

	public void Awake()
	{
		// rebind instance
		m_instance = this;
		
		// bind events
		CaramelBehaviour.AddHandler<string>(ref Caramel.instance.OnLogin,			new Caramel.Handler<string>(_OnNetLogin));
		// Each Caramel event is bound to one of the underscore-prefixed dispatchers below, which
		// walk the handler chain. The login dispatcher also starts the lobby list. Awake sets the
		// singleton first, then binds events, sets file paths, loads cached master data and
		// finally seeds the chain, so no dispatch can find an empty handler list once Awake has
		// returned.
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnLogout,					new Caramel.Handler(_OnNetLogout));
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnUpdateLobbies,			new Caramel.Handler(_OnNetUpdateLobbies));
		CaramelBehaviour.AddHandler<Lobby>(ref Caramel.instance.OnJoinLobby,		new Caramel.Handler<Lobby>(_OnNetJoinLobby));
		CaramelBehaviour.AddHandler<Lobby>(ref Caramel.instance.OnLeaveLobby,		new Caramel.Handler<Lobby>(_OnNetLeaveLobby));
		CaramelBehaviour.AddHandler<XDR.IMessage[]>(ref Caramel.instance.OnMessages,	new Caramel.Handler<XDR.IMessage[]>(_OnNetMessages));
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnError,					new Caramel.Handler(_OnNetCaramelError));
		CaramelBehaviour.AddHandler<User>(ref Caramel.instance.OnUpdateFriend,		new Caramel.Handler<User>(_OnNetUpdateFriend));
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnUpdateFriends,			new Caramel.Handler(_OnNetUpdateFriends));
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnUpdateNotices,			new Caramel.Handler(_OnNetUpdateNotices));
		CaramelBehaviour.AddHandler<Flavor>(ref Caramel.instance.OnFlavor,			new Caramel.Handler<Flavor>(_OnCaramelFlavor));
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnPause,					new Caramel.Handler(_OnCaramelPause));
		CaramelBehaviour.AddHandler(ref Caramel.instance.OnResume,					new Caramel.Handler(_OnCaramelResume));
		CaramelBehaviour.AddHandler<string>(ref Caramel.instance.OnGallery,			new Caramel.Handler<string>(_OnCaramelGallery));
		// Plain assignment rather than AddHandler, so this replaces whatever callback the
		// controller held. _OnFinishNomad then runs the OnFinishNomad chain.
		Caramel.instance.controller.OnFinishNomad	= new System.Action(_OnFinishNomad);
		
		// bind path string
		if (Application.isEditor)
		{
			// for test mode
			string dbPath = System.Environment.CurrentDirectory + "/Master";
			// In the editor the master files live in a Master folder under the working directory.
			// The folder is created if it is missing, so the saves in the master-data handlers
			// have a directory to write into.
			if (!Directory.Exists(dbPath)) Directory.CreateDirectory(dbPath);
			GamePath.FishTypeMastInfoPath	= dbPath + "/" + GameConst.FishTypeMastInfo	+ ".fmi";
			GamePath.FishMastInfoPath		= dbPath + "/" + GameConst.FishMastInfo		+ ".fmi";
			GamePath.FisheryListPath		= dbPath + "/" + GameConst.FisheryList		+ ".fmi";
			GamePath.ItemMastInfoPath		= dbPath + "/" + GameConst.ItemMastInfo		+ ".fmi";
			GamePath.QuestMastListPath		= dbPath + "/" + GameConst.QuestMastList	+ ".fmi";
			GamePath.EnhanchingMastInfoPath	= dbPath + "/" + GameConst.EnhanchingMastInfo	+ ".fmi";
			GamePath.FishingLogPath			= dbPath + "/" + GameConst.FishingLog			+ ".fmi";
			GamePath.AquariumSetMastInfoPath= dbPath + "/" + GameConst.AquariumSetMastInfo	+ ".fmi";
			GamePath.GameOptionPath			= dbPath + "/" + GameConst.GameOption			+ ".fmi";
			GamePath.AchieveMastInfoPath	= dbPath + "/" + GameConst.AchieveMastInfo		+ ".fmi";
			GamePath.BannerInfoPath			= dbPath + "/" + GameConst.BannerInfo			+ ".fmi";
			GamePath.EventMastPath			= dbPath + "/" + GameConst.EventMast			+ ".fmi";
		}
		else
		{
			// On devices the files go to Unity's temporary cache path. Each file name is its
			// GameConst name plus .fmi; the master-data handlers pass these same paths to
			// CUtility.SaveMessageToFile when fresh data arrives.
			GamePath.FishTypeMastInfoPath	= Application.temporaryCachePath + "/" + GameConst.FishTypeMastInfo	+ ".fmi";
			GamePath.FishMastInfoPath 		= Application.temporaryCachePath + "/" + GameConst.FishMastInfo		+ ".fmi";
			GamePath.FisheryListPath		= Application.temporaryCachePath + "/" + GameConst.FisheryList		+ ".fmi";
			GamePath.ItemMastInfoPath		= Application.temporaryCachePath + "/" + GameConst.ItemMastInfo		+ ".fmi";
			GamePath.QuestMastListPath		= Application.temporaryCachePath + "/" + GameConst.QuestMastList	+ ".fmi";
			GamePath.EnhanchingMastInfoPath	= Application.temporaryCachePath + "/" + GameConst.EnhanchingMastInfo	+ ".fmi";
			GamePath.FishingLogPath			= Application.temporaryCachePath + "/" + GameConst.FishingLog			+ ".fmi";
			GamePath.AquariumSetMastInfoPath= Application.temporaryCachePath + "/" + GameConst.AquariumSetMastInfo	+ ".fmi";
			GamePath.GameOptionPath			= Application.temporaryCachePath + "/" + GameConst.GameOption			+ ".fmi";
			GamePath.AchieveMastInfoPath	= Application.temporaryCachePath + "/" + GameConst.AchieveMastInfo		+ ".fmi";
			GamePath.BannerInfoPath			= Application.temporaryCachePath + "/" + GameConst.BannerInfo			+ ".fmi";
			GamePath.EventMastPath			= Application.temporaryCachePath + "/" + GameConst.EventMast			+ ".fmi";
		}
		
		// Loads run only after every path above is assigned. MakeMasterDataVerify later reports
		// the m_nVersion values held by these same data classes when joining a lobby.
		FishData.LoadMaster();
		FishData.LoadTypeMaster();
		RegionData.LoadMaster();
		ItemData.LoadMaster();
		QuestData.LoadMaster();
		GameOption.LoadMaster();
		ItemEnhancingData.LoadMaster();
		FishCollectionData.LoadMaster();
		AchieveData.LoadMaster();
		EventData.LoadMaster();
		BannerData.LoadMaster();
		BannerData._DebugPrintMaster();
		BannerData.CleanUp();
		
		// setup my handler jobs
		this.HandlerClear();
	}
	
	private void _DebugPrintFlavor(Flavor flavor, string key)
	{
		if (flavor[key]._object != null)
		{
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Launches the platform login unless a Logging.In flavor shows one is already running, and
	/// returns false only in that case. OnErrorByCaramel removes that flavor first when it needs to
	/// force a new login through here.
	/// </summary>
	public bool DoLogin()
	{
		bool isDone = false;
		
		if (Caramel.instance.HasFlavor("Logging.In") == true)
		{
			// impossible
			isDone = false;
		}
		else
		{
			Caramel.instance.controller.LaunchLogin();
			isDone = true;
		}

		return isDone;
	}
	
	/// <summary>
	/// Trusts the isLogin flag set by _OnNetLogin only while Caramel still holds a non-empty
	/// ticket. If the ticket is gone, the flag is cleared here, so later calls return false even if
	/// a ticket reappears, until the next login event sets it again.
	/// </summary>
	public bool	IsLogin()
	{
		if (isLogin == true)
		{
			if (Caramel.instance.ticket == null || Caramel.instance.ticket.Length == 0)
			{
				isLogin = false;
				return false;
			}
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Clears only the local login flag and sends nothing to the controller. It is called after a
	/// pause of over 120 seconds and from the logout and duplicate-connection popups, just before
	/// returning to the logo scene.
	/// </summary>
	public void DoLogoff()
	{
		isLogin = false;
	}
	
	/// <summary>
	/// Clears the local flag and asks the controller to log out. The _OnNetLogout dispatcher clears
	/// the flag again when the logout event arrives.
	/// </summary>
	public void DoLogout()
	{
		isLogin = false;
		Caramel.instance.controller.LaunchLogout(false);
	}

	/// <summary>
	/// Disconnects the joined lobby's connection directly, but only when IsConnected is true. It
	/// does nothing during a Disconnected.Lobby state or with no lobby, so OnApplicationPause can
	/// call it unconditionally.
	/// </summary>
	public virtual void DoDisconnect()
	{
		if (this.IsConnected() == true)
		{
			Caramel.instance.joinedLobby._join.Disconnect();
		}
	}
	
	/// <summary>
	/// Requests the lobby list for a lobby type. When Caramel then raises OnUpdateLobbies,
	/// NetFish's head handler in OnNetUpdateLobbies joins a lobby automatically.
	/// </summary>
	public virtual void DoLobbyList(uint type)
	{
		Caramel.instance.controller.XLobbyList((uint)type);
	}
	
	/// <summary>
	/// Builds the verification message attached to every lobby join. It has one entry per master
	/// table, pairing the table's GameConst id with the version number its data class holds: twelve
	/// entries, always in the order below. Each call builds fresh entries, so the message reflects
	/// the versions held at the moment of the join.
	/// </summary>
	public CYLERIX_FISHING_MasterDataVerify MakeMasterDataVerify()
	{
		CYLERIX_FISHING_MasterDataVerify msg = new CYLERIX_FISHING_MasterDataVerify();
		
		_FISHING_MasterDataVerifyInfo info = null;
		
		// FishMastInfo
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.FishMastInfo;
		info.nVersion = FishData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// FishTypeMastInfo
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.FishTypeMastInfo;
		info.nVersion = FishData.m_nTypeVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// FisheryList
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.FisheryList;
		info.nVersion = RegionData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// ItemMastInfo
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.ItemMastInfo;
		info.nVersion = ItemData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// QuestMastList
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.QuestMastList;
		info.nVersion = QuestData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);

		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.EnhanchingMastInfo;
		info.nVersion = ItemEnhancingData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// FishingLog
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.FishingLog;
		info.nVersion = FishCollectionData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// AquariumSetMastInfo
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.AquariumSetMastInfo;
		info.nVersion = AquariumSetData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// GameOption
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.GameOption;
		info.nVersion = GameOption.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// AchieveMastInfo
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.AchieveMastInfo;
		info.nVersion = AchieveData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// BannerInfo
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.BannerInfo;
		info.nVersion = BannerData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		// EventMast
		info = new _FISHING_MasterDataVerifyInfo();
		info.strMasterDataId = GameConst.EventMast;
		info.nVersion = EventData.m_nVersion;
		msg.vecMasterDataInfo.Add(info);
		
		foreach (_FISHING_MasterDataVerifyInfo each in msg.vecMasterDataInfo)
		{
		}
		
		return msg;
	}
	
	/// <summary>
	/// Both overloads attach the master-data verification as the only extra message of the join
	/// request. DoLobbyJoinAuto uses this uint form with the lobby picked by GetQuietLobby.
	/// </summary>
	public virtual bool DoLobbyJoin(uint index)
	{
		CYLERIX_FISHING_MasterDataVerify msg = MakeMasterDataVerify();
		Caramel.instance.controller.XLobbyJoin((uint)index, new XDR.IMessage[] { msg });
	
		return true;
	}
	
	/// <summary>
	/// Int form of the same join. TryToRestoreLobbyInternal does not go through here: it calls the
	/// controller directly with index -1 and no extra messages.
	/// </summary>
	public virtual bool DoLobbyJoin(int index)
	{
		CYLERIX_FISHING_MasterDataVerify msg = MakeMasterDataVerify();
		Caramel.instance.controller.XLobbyJoin(index, new XDR.IMessage[] { msg });
	
		return true;
	}
	
	/// <summary>
	/// Picks and joins a lobby from Caramel's current list. Any Restoring.Lobby flavor is removed
	/// first, so OnNetJoinLobby treats the resulting join as a normal join rather than a restore.
	/// With no lobbies listed, it sets a Client-domain error with the NO_LOBBY description instead
	/// of joining.
	/// </summary>
	public virtual void DoLobbyJoinAuto()
	{
		if (Caramel.instance.HasFlavor("Restoring.Lobby"))
		{
			Caramel.instance.RemoveFlavor("Restoring.Lobby");
		}

		if (0 < Caramel.instance.lobbies.Count)
		{
			uint quietLobby = GetQuietLobby(Caramel.instance.lobbies);
			DoLobbyJoin((uint)quietLobby);
		}
		else
		{
			Caramel.instance.SetError(
					1
					, Caramel.Domain.Client
					, "Server Lobby Not exist."
					, NetFishError.NO_LOBBY.ToString());
		}
	}
	
	/// <summary>
	/// Leaves only when a lobby is joined and has a live join object; otherwise it does nothing.
	/// This lets the retry and error paths call it without checking first.
	/// </summary>
	public virtual void DoLobbyLeave()
	{
		Lobby leave = Caramel.instance.joinedLobby;
		if (leave != null && leave._join != null)
		{
			Caramel.instance.controller.XLobbyLeave();
		}
	}

	/// <summary>
	/// Clears the cached friend list before asking for the full list from index 0.
	/// OnNetUpdateFriends therefore rebuilds BuddyData only from the new reply.
	/// </summary>
	public virtual void DoFriendList()
	{
		Caramel.instance.friends.Clear();
		Caramel.instance.controller.XFriendList(0);
	}
	
	/// <summary>
	/// Requests a page of friends without clearing the cache, so entries already held remain.
	/// </summary>
	public virtual void DoFriendList(int index, int count)
	{
		Caramel.instance.controller.XFriendList(index, count);
	}
	
	/// <summary>
	/// Sets the flag that makes OnNetUpdateFriends return false once. The next friend update then
	/// stops right after NetFish's head handler rebuilds BuddyData, and no screen handler sees it.
	/// </summary>
	public virtual void DoFriendList_Debug()
	{
		m_debugUpdateFriends = true;
		DoFriendList();
	}
	
	/// <summary>
	/// Forwards to the controller's record request with the second argument fixed at 1.
	/// OnCaramelFlavor routes a finished Listing.Record flavor into the record chain.
	/// </summary>
	public virtual void DoRecords(int factor, string field, List<User> users)
	{
		Caramel.instance.controller.RequestRecords(factor, 1, field, users);
	}

	/// <summary>
	/// CheckRestoreAvailable reads this to choose between restoring the lobby and retrying login
	/// after a forced disconnection.
	/// </summary>
	public void SetGameMainLoaded(bool b)
	{
		this.gameMainLoaded = b;
	}
	
	public bool IsGameMainLoaded()
	{
		return this.gameMainLoaded;
	}

	/// <summary>
	/// Asks for quest progress with group 0 when a sub-quest completion popup closes. The reply
	/// passes through OnNetQuestProgressInfo, which uses m_bSubQuestResult to decide whether to
	/// open the next sub-quest popup.
	/// </summary>
	public void SubQuestCompleteClose()
	{
		NetFish.instance.Send_QuestProgressInfo(0);
	}

	//============================================================
	// NetFishHandler forwards

	public override bool OnCaramelFlavor(Flavor flavor)
	{
		// Acts only at the head and only once the flavor is finished (gone): Listing.Record and
		// Loading.Social flavors start their own record and social chains. Those nested dispatches
		// reuse m_handlerIndex, so the outer flavor loop then resumes after wherever they stopped.
		// If they ran to the end, the raw flavor reaches no further handler, even though this
		// method returns true.
		if (HandlerIsHead() && flavor.gone)
		{
			if ("Listing.Record" == flavor.kind)
			{
				_OnNetUpdateRecord(flavor);
			}
			else if ("Loading.Social" == flavor.kind)
			{
				_OnNetUpdateSocial(flavor);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// At the head, rebuilds BuddyData from Caramel's friend list, then adds the player's own rank
	/// entry. It skips the shared User._empty sentinel, compared by reference, and any friend
	/// without extra info.
	/// </summary>
	public override bool OnNetUpdateFriends()
	{
		if (HandlerIsHead())
		{
			BuddyData.Buddy_Clear();
			foreach (User each in Caramel.instance.friends)
			{
				if (!object.ReferenceEquals(each, User._empty) && each.GetExtraInfo() != null)
				{
					BuddyData.Buddy_Add(each);
				}
			}
			BuddyData.Me_AddRank();
			
			if (m_debugUpdateFriends)
			{
				m_debugUpdateFriends = false;
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// At the head, every lobby list update triggers an automatic join, so a single DoLobbyList
	/// call both lists and joins.
	/// </summary>
	public override bool OnNetUpdateLobbies()
	{
		if (HandlerIsHead())
		{
			DoLobbyJoinAuto();
		}
		
		return true;
	}
	
	/// <summary>
	/// Runs at the tail, after every screen handler could stop the chain, and never in
	/// GamePlayScene. Shows the server's error message in a single popup, replacing any existing
	/// one. The popup's button quits on Android and loads LogoRatingScene elsewhere. The lobby is
	/// left as soon as the popup is shown, not when the player dismisses it.
	/// </summary>
	public override bool OnNetServicePause()
	{
		if (HandlerIsTail() && Application.loadedLevelName != "GamePlayScene")
		{
			if (PopupErrorM.IsExist())
			{
				PopupErrorM.DelInstance();
			}
			PopupErrorM.GetInstance().ShowGlobal(delegate() {
					if (Application.platform == RuntimePlatform.Android)
					{
						Application.Quit();
					}
					else
					{
						SceneUtility.LoadLevel("LogoRatingScene");
					}
					});
			PopupErrorM.GetInstance().SetText("Announcement", Caramel.instance.errorMessage);
			
			instance.DoLobbyLeave();
		}
		
		return true;
	}

	/// <summary>
	/// Unity calls this on pause and on resume. While a Loading.Nomad flavor exists both are
	/// ignored, so no pause time is recorded either. On resume outside the logo, intro and download
	/// scenes, a logged-in player paused over 120 seconds is disconnected, logged off and sent to
	/// LogoRatingScene; over 15 seconds the player is only disconnected. Example: 60 seconds away
	/// gives a disconnect only, 10 seconds gives nothing, and a logged-out player is never touched.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (Caramel.instance.HasFlavor("Loading.Nomad") == true)
		{
			return;
		}
		
		if (pause == true)
		{
			this.lastlyPaused = System.DateTime.Now;
		}
		else
		{
			if (Application.loadedLevelName == "LogoRatingScene" ||
				Application.loadedLevelName == "IntroMovieScene" ||
				Application.loadedLevelName == "DownloadScene")
			{
				// skip
			}
			else
			{
				System.TimeSpan ts = System.DateTime.Now - lastlyPaused;

				if (this.IsLogin() == true)
				{
					if (ts.TotalSeconds > 120.0f)
					{
						this.DoDisconnect();
						this.DoLogoff();
						SceneUtility.LoadLevel("LogoRatingScene");
					}
					else if (ts.TotalSeconds > 15.0f)
					{
						this.DoDisconnect();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// At the head, a finished nomad load is followed by an HSP update request through the lobby
	/// relay.
	/// </summary>
	public override bool OnFinishNomad()
	{
		if (HandlerIsHead())
		{
			this.Send_HSPUpdate();
		}
		
		return true;
	}

	//============================================================
	// NetFish Dispatcher
	
	public override bool OnNetSetItemSlot(CYLERIX_FISHING_SetItemSlotToC msg)
	{
		if (HandlerIsHead())
		{
			SceneUtility.Wear(msg);
		}
		
		// Returning false ends the dispatch at the head, after the slot result is applied. Screen
		// handlers never receive this message and the tail call never happens.
		return false;
	}
	
	/// <summary>
	/// At the head, hands Caramel's notice list to GameGlobal, then shows the notice view only if
	/// GameGlobal reports it enabled.
	/// </summary>
	public override bool OnNetUpdateNotices()
	{
		if (HandlerIsHead())
		{
			foreach (Notice each in Caramel.instance._notices)
			{
				
			}
			GameGlobal.PNG_Set(Caramel.instance._notices);
			if (GameGlobal.PNG_IsEnable() == true)
			{
				GameGlobal.PNG_Show();
			}
		}
		
		return true;
	}

	
	/// <summary>
	/// Sets game money from the cheer reply, refreshes the money pack only if it is on screen, then
	/// plays the cheer notice.
	/// </summary>
	public override bool OnNetFishNoticeCheer(CYLERIX_FISHING_FishNoticeCheerToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.me.MoneySetGame(msg.llGameMoney);
			if (PackMoney.IsExist())
			{
				PackMoney.instance.SetMoney(GameGlobal.me);
			}
			
			GameGlobal.PNF_Cheer();
		}
		
		return true;
	}
	
	/// <summary>
	/// The fishing notice is shown at the head only; the message still continues to screen
	/// handlers.
	/// </summary>
	public override bool OnNetFishingNotice(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.PNF_Show(msg);
		}
		
		return true;
	}

	/// <summary>
	/// Only result 0 opens buddy mode. The visited user's record comes from BuddyData when the
	/// member is a known friend. Otherwise the new NetUser keeps its own user object and gets just
	/// the member number and nick from the reply.
	/// </summary>
	public override bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				NetUser user = new NetUser();
				user.m_bIsSetCharacter	= msg.bIsSetCharacter;
				user.m_userInfo			= msg.userInfo;
				user.SetItemList(msg.lstItemList);
				user.m_nMaxAquariumCount= msg.nMaxAquariumCount;
				
				User whom = BuddyData.Buddy_GetFish(msg.llMemberNo);
				if (whom == null)
				{
					user.m_user._number	= (ulong)msg.llMemberNo;
					user.m_user._nick	= msg.userNick;
				}
				else
				{
					user.m_user			= whom;
				}

				GameGlobal.BuddyModeEnable(user);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Stores the one-day goods for later readers in GameGlobal; no UI is touched here.
	/// </summary>
	public override bool OnNetGetOneDayInfo(CYLERIX_FISHING_GetOneDayInfoToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.m_msgOneday = msg.onedayGoods;
		}
		
		return true;
	}
	
	public override bool OnNetCompetitionJackpotPush(CYLERIX_FISHING_CompetitionJackpotPushToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.m_msgCompetitionJackpot = msg;
		}
		
		return true;
	}
	
	/// <summary>
	/// Stores the special map info at the head and returns false, so no screen handler receives
	/// this message.
	/// </summary>
	public override bool OnNetSpecialMapInfo(CYLERIX_FISHING_SpecialMapInfoToC msg)
	{
		if (HandlerIsHead())
		{
			WorldMapData.m_specialMap = msg.specialMapInfo;
		}
		
		return false;
	}

	/// <summary>
	/// Head-only quest completion. If a sub quest is active and no completion is pending yet, the
	/// message is parked in GameState.questComplete and the chain stops, deferring everything
	/// below. Otherwise released fish are removed from the tank, one clear popup is built per
	/// completed quest, and during the tutorial the matching main-quest progress entries are marked
	/// clear.
	/// </summary>
	public override bool OnNetQuestComplete(CYLERIX_FISHING_QuestCompleteToC msg)
	{
		if (HandlerIsHead())
		{
			if ((GameState.subQuest != null) && (GameState.questComplete == null))
			{
				GameState.questComplete =  msg;
				return false;
			}
			
			if (msg.vecReleaseFishSeq.Count > 0)
			{
				// Each released sequence number removes at most one tank entry. The inner break is
				// also required because removing from the list while enumerating it would throw on
				// the next step.
				foreach (long llSeq in msg.vecReleaseFishSeq)
				{
					foreach (_FishTankFishInfo info in GameGlobal.me.m_userInfo.lstFishTank)
					{
						if (llSeq == info.llFishSeq)
						{
							GameGlobal.me.m_userInfo.lstFishTank.Remove(info);
							break;
						}
					}
				}
			}
			
			GameObject gpScene = GameObject.Find("GamePlayScene");
			bool bCurtain = GameState.m_bCurtain;
			int index = 0;
			foreach (var questInfo in msg.lstQuestInfo)
			{
				_FISHING_QuestMastInfo mastinfo = QuestData.GetQuestInfo(questInfo.nCompleteQuestId);
				// A quest group above 99 marks a sub quest. The flag is set before the popup below
				// is built, so a sub quest at index 0 suppresses its own pack request;
				// OnNetQuestProgressInfo later consumes and clears the flag.
				if (mastinfo.nQuestGroup > 99)
				{
					GameState.m_bSubQuestResult = true;
				}

				GameObject prefab = (GameObject)(UnityEngine.Resources.Load("Prefab/Popup/Popup Quest Content"));
				if (prefab != null)
				{
					GameObject pqc = (GameObject)GameObject.Instantiate(prefab);
					pqc.GetComponent<PopupQuestContent>().ShowGlobal(mastinfo, mastinfo.nTargetCnt, QuestListItemData.QUEST_STATE.CLEAR);
					// Stacks the popups by z, five units lower for each quest: index 0 at 100,
					// index 1 at 95, index 2 at 90.
					pqc.transform.localPosition = new Vector3(pqc.transform.localPosition.x, pqc.transform.localPosition.y, 100f - index * 5);
					// Only the first popup may carry the pack quest request, and only when no
					// curtain is up, the gameplay scene object exists and no sub-quest result was
					// flagged.
					if (index == 0 && !bCurtain && gpScene != null && GameState.m_bSubQuestResult == false)
					{
						pqc.GetComponent<PopupQuestContent>().SetPackQuestRequest(true);
					}
				}
				// Counts every quest, including those whose prefab failed to load, so each popup's
				// z offset stays tied to the quest's position in the reply.
				index++;
			}
			
			// With the curtain up, no popup gets the pack request and the gameplay scene's GUI
			// manager is flagged instead.
			if (bCurtain && gpScene != null)
			{
				gpScene.GetComponent<GamePlayScene>().SetGUIManagerQuestFlag(true);
			}

			// While the tutorial is incomplete, each completed quest id is looked up across the
			// main progress groups. The first match is marked clear and the tutorial is notified,
			// then both loops stop for that quest, so a quest id listed twice is cleared only
			// once.
			if (TutorialManager.IsTutorialCompleted() == false)
			{
				foreach (_FISHING_QuestComplete questInfo in msg.lstQuestInfo)
				{
					bool check = false;
					foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint ii in QuestData.m_lstMainQuestProgressInfo)
					{
						foreach (_FISHING_QuestProgressInfo jj in ii.lstProgressInfo)
						{
							if (jj.nId == questInfo.nCompleteQuestId)
							{
								jj.bClear = true;
								check = true;
								TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED);
								break;
							}
						}
						if (check == true)
						{
							break;
						}
					}
				}
			}
		}
		return true;
	}
	
	public override bool OnNetLogout()
	{
		if (HandlerIsHead())
		{
		}
		return true;
	}
	
	/// <summary>
	/// Head-only error router. Any restoring popup is removed first. If CheckRestoreAvailable finds
	/// a recoverable situation, the error counts as handled. Otherwise the error domain picks one
	/// routine, and only when no domain matches does an in-progress lobby listing, join or restore
	/// lead to a login retry. Anything still unhandled leaves the lobby and shows the generic
	/// Caramel error popup, whose OK runs SceneUtility.OnExceptionOK.
	/// </summary>
	public override bool OnNetCaramelError()
	{
		if (HandlerIsHead())
		{
			// should not exist
			if (PopupRestoring.IsExist())
			{
				PopupRestoring.DelInstance();
			}
			
			bool isKnownError = false;
			
			// Checked before the domain, so a recoverable forced disconnection or failed restore
			// never reaches the per-domain routines.
			if (this.CheckRestoreAvailable() == true)
			{
				isKnownError = true;
			}
			
			// goto each error
			else if (Caramel.instance.errorDomain == Caramel.Domain.Caramel)
			{
				isKnownError |= this.OnErrorByCaramel();
			}
			else if (Caramel.instance.errorDomain == Caramel.Domain.Server)
			{
				isKnownError |= this.OnErrorByServer();
			}
			else if (Caramel.instance.errorDomain == Caramel.Domain.NOMAD)
			{
				isKnownError |= this.OnErrorByNOMAD();
			}
			else if (Caramel.instance.errorDomain == (Caramel.Domain)0) // Caramel.Domain.SILOS
			{
				isKnownError |= this.OnErrorBySILOS();
			}
			else if (Caramel.instance.errorDomain == Caramel.Domain.XLO)
			{
				isKnownError |= this.OnErrorByXLO();
			}
			else if (Caramel.instance.errorDomain == Caramel.Domain.Client)
			{
				isKnownError |= this.OnErrorByClient();
			}
			
			else if (Caramel.instance.HasFlavor("Listing.Lobby") || Caramel.instance.HasFlavor("Joining.Lobby") || Caramel.instance.HasFlavor("Restoring.Lobby"))
			{
				// This branch does not set isKnownError, so the generic error popup below follows
				// the login retry popup.
				this.OnShouldRetryLogin();
			}
			
			// go fatal error
			if (!isKnownError)
			{
				instance.DoLobbyLeave();
				PopupErrorUtility.ShowCaramel(Caramel.instance, SceneUtility.OnExceptionOK);
			}
		}
		
		return true;
	}

	/// <summary>
	/// Decides whether an error should be answered by a restore or a login retry instead of
	/// per-domain handling, and carries that answer out. It never acts in the logo, intro, download
	/// or send-off scenes, and acts only while logged in. A forced disconnection records its time,
	/// then retries login if the main game scene never loaded, or restores when the
	/// Disconnected.Lobby flavor carries Restore. A Server or XLO error during a running restore
	/// retries login when RestoreServer is false, and otherwise restores again. Every other case
	/// returns false.
	/// </summary>
	private bool CheckRestoreAvailable()
	{
		// restore only in fishing area except intro area

		if (Application.loadedLevelName == "LogoRatingScene" ||
			Application.loadedLevelName == "IntroMovieScene" ||
			Application.loadedLevelName == "DownloadScene" ||
			Application.loadedLevelName == "SendOffScene")
		{
			return false;
		}

		// logoff or lobby removed
		if (this.IsLogin() == true)
		{
			// if kicked, expect restoring
			if (Caramel.instance.errorDomain == Caramel.Domain.Caramel
					&& Caramel.instance.error == Caramel.Error.ForcedDisconnection)
			{
				this.lastDisconnected = System.DateTime.Now;

				// if login scene restored, it is already init status
				if (this.IsGameMainLoaded() == false)
				{
					this.OnShouldRetryLogin();

					return true;
				}
				
				// This checks for the Restore key that OnErrorByXLO removes from the flavor's
				// ingredients. If the check fails, the method falls through to false and the
				// domain routines take over.
				if (Caramel.instance.HasFlavor("Disconnected.Lobby", "Restore"))
				{
					_OnNetShouldRestoreLobby();
					return true;
				}
			}

			// restored, but fails
			else if (Caramel.instance.HasFlavor("Restoring.Lobby"))
			{
				if (Caramel.instance.errorDomain == Caramel.Domain.Server || Caramel.instance.errorDomain == Caramel.Domain.XLO)
				{
					// gone transaction server
					Flavor d2l = Caramel.instance.GetFlavor("Disconnected.Lobby");
					// A RestoreServer value of false sends the player to a login retry instead of
					// another restore attempt. The value is read only when the flavor exists.
					if (d2l != null && (bool)d2l["RestoreServer"] == false)
					{
						this.OnShouldRetryLogin();
						return true;
					}
					
					if (Caramel.instance.HasFlavor("Disconnected.Lobby", "Restore"))
					{
						_OnNetShouldRestoreLobby();
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Classifies Caramel-domain errors. Most codes are simply marked known and get no further
	/// handling here. A forced disconnection counts as known only in the logo, intro, download and
	/// send-off scenes; elsewhere it falls to the generic popup unless CheckRestoreAvailable
	/// already handled it. A Listing.Lobby flavor mismatch clears that flavor and lists again. A
	/// manual-only login clears Logging.In so that DoLogin is allowed to launch again. Unlisted
	/// codes return false.
	/// </summary>
	private bool OnErrorByCaramel()
	{
		bool isKnownError = false;
		
		if (Caramel.instance.error == Caramel.Error.DownloadFailed)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.DownloadCancelled)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.ForcedDisconnection)
		{
			if (Application.loadedLevelName == "LogoRatingScene" ||
				Application.loadedLevelName == "IntroMovieScene" ||
				Application.loadedLevelName == "DownloadScene" ||
				Application.loadedLevelName == "SendOffScene")
			{
				isKnownError = true;
			}
		}
		else if (Caramel.instance.error == Caramel.Error.ClientVersionMismatch)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.NowInMaintenance)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.PlatformNotAvailable)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.FlavorMismatching)
		{
			if (Caramel.instance.errorDescription == "Listing.Lobby")
			{
				// re-try doing list
				Caramel.instance.RemoveFlavor("Listing.Lobby");
				DoLobbyList((uint)this.m_lobbyType);	// LCT_DEFAULT
				isKnownError = true;
			}
			else
			{
				// got impossible error (caramel or pandora bug)
				isKnownError = true;
			}
		}
		else if (Caramel.instance.error == Caramel.Error.PurchaseFailed)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.PurchaseUndelivered)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.ProtocolNotFound)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.LoginManualOnly)
		{
			if (Caramel.instance.HasFlavor("Logging.In"))
			{
				Caramel.instance.RemoveFlavor("Logging.In");
			}
			DoLogin();
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.LoginCancelled)
		{
			// ignore, tier only
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.LobbyMissingJoin)
		{
			isKnownError = true;
		}
		else if (Caramel.instance.error == Caramel.Error.SocialNetworkCancelled)
		{
			// ignore, tier only
			isKnownError = true;
		}
		
		return isKnownError;
	}

	/// <summary>
	/// Server-domain errors are split by PandoraError into a main and a sub code. Under main 1, sub
	/// codes map to a lobby-list, lobby-join or login retry, a logout, the duplicate-connection
	/// popup or the service-pause chain; any unlisted sub code also retries login, and only sub 2
	/// is left unhandled. Under main 4, subs 1 and 2 show the server's message. Any other main code
	/// returns false and falls to the generic popup.
	/// </summary>
	private bool OnErrorByServer()
	{
		bool isKnownError = false;

		int main = PandoraError.CheckPandoraError(Caramel.instance.intError);
		int sub = PandoraError.GetPandoraError(Caramel.instance.intError);
		if (main == 1)
		{
			// pandora totally error
			if (sub == 2)
			{
			}

			// flavor mismatch
			else if (sub == 6 || sub == 10)
			{
				// Checked in this order, so a listing in progress wins over a join, and a join
				// over a restore.
				if (Caramel.instance.HasFlavor("Listing.Lobby"))
				{
					// try init process
					this.OnShouldRetryLobbyList();
					isKnownError = true;
				}
				else if (Caramel.instance.HasFlavor("Joining.Lobby"))
				{
					// try init process
					this.OnShouldRetryLobbyJoin();
					isKnownError = true;
				}
				else if (Caramel.instance.HasFlavor("Restoring.Lobby"))
				{
					// expected by server logout
					isKnownError = true;
				}
				else
				{
					// try init process
					this.OnShouldRetryLogin();
					isKnownError = true;
				}
			}

			// token mismatch, when the client uses invalid future token
			else if (sub == 7)
			{
				this.OnShouldLogout();
				isKnownError = true;
			}
			// user conflict
			else if (sub == 8 || sub == 15)
			{
				this.OnDuplicatedConnection();
				isKnownError = true;
			}

			// lobby userno mismatch
			else if (sub == 11)
			{
				this.OnShouldRetryLogin();
				isKnownError = true;
			}
			// member no not found
			else if (sub == 13)
			{
				this.OnShouldRetryLogin();
				isKnownError = true;
			}

			// try service pause
			else if (sub == 14)
			{
				// Runs the whole service-pause chain from inside the error dispatch. NetFish's own
				// reaction happens at its tail copy, and the nested loop reuses m_handlerIndex.
				_OnNetServicePause();
				isKnownError = true;
			}

			else
			{
				this.OnShouldRetryLogin();
				isKnownError = true;
			}
		}
		else if (main == 4)
		{
			// 서버에서 사전에 차단된 클라이언트로 판정된 상태
			if (sub == 1)
			{
				// Any loading popup is removed before the OK popup with the server's message is
				// shown. This popup gets no callback target.
				if (PopupLoading.IsExist()) PopupLoading.DelInstance();
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", Caramel.instance.errorMessage);
				isKnownError = true;
			}
			else if (sub == 2)
			{
				if (PopupLoading.IsExist()) PopupLoading.DelInstance();
				// A new GameObject carrying a RestartOnInput component is created on each such
				// error and passed to the popup as its callback target.
				GameObject go = new GameObject("RestartOnInput");
				RestartOnInput restarter = (RestartOnInput)go.AddComponent(typeof(RestartOnInput));
				PopupBasicS.GetInstance().ShowGlobal(restarter, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", Caramel.instance.errorMessage);
				isKnownError = true;
			}
		}
		
		return isKnownError;
	}
	
	/// <summary>
	/// XLO-domain errors are matched on errorDescription first, then on intError. Three codes plus
	/// -1 share one pattern: retry listing while listing, retry joining while joining, do nothing
	/// while restoring, and retry listing otherwise. Any unlisted code is marked known with no
	/// action. Only the 0x111001 branch leaves the result false, so the generic popup appears for
	/// that code alone.
	/// </summary>
	private bool OnErrorByXLO()
	{
		bool isKnownError = false;
		
		if (Caramel.instance.errorDescription == "XLO_UNKNOWN_ERROR")
		{
			this.OnShouldRetryLobbyList();
			isKnownError = true;
		}

		// request timeout
		else if (Caramel.instance.intError == 0x111002)
		{
			this.OnShouldRetryLobbyJoin();
			isKnownError = true;
		}

		// lobby creation fail
		else if (Caramel.instance.intError == 0x113101)
		{
			this.OnShouldRetryLobbyList();
			isKnownError = true;
		}
		else if (Caramel.instance.intError == 0x0F2008)
		{
			if (Caramel.instance.HasFlavor("Listing.Lobby"))
			{
				this.OnShouldRetryLobbyList();
				isKnownError = true;
			}
			else if (Caramel.instance.HasFlavor("Joining.Lobby"))
			{
				this.OnShouldRetryLobbyJoin();
				isKnownError = true;
			}
			else if (Caramel.instance.HasFlavor("Restoring.Lobby"))
			{
				// let the server to decide
				isKnownError = true;
			}
			else
			{
				this.OnShouldRetryLobbyList();
				isKnownError = true;
			}
		}
		else if (Caramel.instance.intError == 0x113002)
		{
			if (Caramel.instance.HasFlavor("Listing.Lobby"))
			{
				this.OnShouldRetryLobbyList();
				isKnownError = true;
			}
			else if (Caramel.instance.HasFlavor("Joining.Lobby"))
			{
				this.OnShouldRetryLobbyJoin();
				isKnownError = true;
			}
			else if (Caramel.instance.HasFlavor("Restoring.Lobby"))
			{
				// let the server to decide
				isKnownError = true;
			}
			else
			{
				this.OnShouldRetryLobbyList();
				isKnownError = true;
			}
		}
		else if (Caramel.instance.intError == 0x111011)
		{
			// already kicked by timeout
			this.OnShouldLogout();
			isKnownError = true;
		}
		else if (Caramel.instance.intError == 0x111001)
		{
			// disconnected flavor mismatch
			{
				// Removing Restore makes every later Disconnected.Lobby Restore check fail, so
				// CheckRestoreAvailable and TryToRestoreLobbyInternal stop attempting restores.
				// isKnownError stays false and the generic popup follows.
				Flavor d2l = Caramel.instance.GetFlavor("Disconnected.Lobby");
				if (d2l != null)
					d2l.ingredients.Remove("Restore");
			}
		}
		// internal server error
		else if (Caramel.instance.intError == 0x111013)
		{
			this.OnShouldRetryLogin();
			isKnownError = true;			
		}
		else if (Caramel.instance.intError == -1)
		{
			// when client sends a broken packet or web connection refused
			if (Caramel.instance.HasFlavor("Listing.Lobby"))
			{
				this.OnShouldRetryLobbyList();
				isKnownError = true;
			}
			else if (Caramel.instance.HasFlavor("Joining.Lobby"))
			{
				this.OnShouldRetryLobbyJoin();
				isKnownError = true;
			}
			else if (Caramel.instance.HasFlavor("Restoring.Lobby"))
			{
				// let the server to decide
				isKnownError = true;
			}
			else
			{
				this.OnShouldRetryLobbyList();
				isKnownError = true;
			}
		}
		else
		{
			// not enough flavor, as a result, withdraw login
			isKnownError = true;
		}
		
		return isKnownError;
	}

	/// <summary>
	/// Every NOMAD-domain error is answered the same way: a login retry popup, and the error counts
	/// as known.
	/// </summary>
	private bool OnErrorByNOMAD()
	{
		bool isKnownError = false;

		// try init process
		this.OnShouldRetryLogin();
		isKnownError = true;
		
		return isKnownError;
	}

	/// <summary>
	/// Errors in domain 0 get the same treatment as NOMAD errors: a login retry popup, and the
	/// error counts as known.
	/// </summary>
	private bool OnErrorBySILOS()
	{
		bool isKnownError = false;
		
		// try init process
		this.OnShouldRetryLogin();
		isKnownError = true;

		return isKnownError;
	}	
	/// <summary>
	/// Only client error code 1 is handled, by retrying the lobby list. Any other client code
	/// returns false and reaches the generic popup.
	/// </summary>
	private bool OnErrorByClient()
	{
		bool isKnownError = false;
		
		if (Caramel.instance.intError == 0x000001)
		{
			this.OnShouldRetryLobbyList();
			isKnownError = true;
		}
		
		return isKnownError;
	}

	/// <summary>
	/// Resets the 10-second window that OnNetShouldRestoreLobby uses to choose between re-showing
	/// the restoring popup and showing the manual restore popup.
	/// </summary>
	public void SetLastRestorePopupTimeNow()
	{
		this.lastRestorePopup = DateTime.Now;
	}
	
	/// <summary>
	/// Runs at the tail of the should-restore chain, after PopupLoading is reset. More than 120
	/// seconds after the recorded disconnection, it gives up and retries login. While a restore is
	/// already running, it re-shows the restoring popup within 10 seconds of the last stamp, and
	/// after that shows PopupRestore for the player. With no restore running, it stamps the time
	/// and starts one with the restoring popup shown. Example: disconnected 30 s ago, restore
	/// running, stamp 12 s old, gives PopupRestore.
	/// </summary>
	public override bool OnNetShouldRestoreLobby()
	{
		if (HandlerIsTail())
		{
			// for nomad resource level loading, dirty fix
			PopupLoading.Reset();
			
			// If no disconnection was recorded, lastDisconnected is MinValue and the span is far
			// above 120 seconds, so this also leads to a login retry.
			TimeSpan ts = System.DateTime.Now - lastDisconnected;
			
			if (ts.TotalSeconds > 120.0)
			{
				this.OnShouldRetryLogin();
			}
			else
			{
				// avoid race condition
				if (Caramel.instance.HasFlavor("Restoring.Lobby") == true)
				{
					// after a while, retry restore
					if ((DateTime.Now - lastRestorePopup).TotalSeconds > 10.0f)
					{
						if (PopupRestore.IsExist())
						{
							PopupRestore.DelInstance();
						}
						
						PopupRestore.GetInstance().ShowGlobal();
					}
					else
					{
						// pre-try
						TryToRestoreLobby(true);
					}
				}
				else
				{
					this.SetLastRestorePopupTimeNow();
					TryToRestoreLobby(true);	// ManualRetry
				}
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// At the head, a join that lands in the logo, intro, download or send-off scene is left at
	/// once and the chain stops. Otherwise the restoring popup is removed. If the join came from a
	/// restore, the restore chain runs and false stops the join chain, so screen handlers see
	/// either a restore or a join for the same event, never both.
	/// </summary>
	public override bool OnNetJoinLobby(Lobby lobby)
	{
		if (HandlerIsHead())
		{
			if (Application.loadedLevelName == "LogoRatingScene" ||
				Application.loadedLevelName == "IntroMovieScene" ||
				Application.loadedLevelName == "DownloadScene" ||
				Application.loadedLevelName == "SendOffScene")
			{
				this.DoLobbyLeave();
				return false;
			}
			
			if (PopupRestoring.IsExist())
			{
				PopupRestoring.DelInstance();
			}

			bool isRestoring = Caramel.instance.HasFlavor("Restoring.Lobby");
			if (isRestoring == true)
			{
				_OnNetRestoreLobby(lobby);
			}

			return isRestoring == false;
		}
		
		return true;
	}

	/// <summary>
	/// At the head after a restore, outside the early scenes, recomputes the player's spec. It then
	/// refreshes each pack or popup that is currently open and shows bag, level, slot or money
	/// data, so they show the state after the restore.
	/// </summary>
	public override bool OnNetRestoreLobby(Lobby lobby)
	{
		if (HandlerIsHead())
		{
			if (Application.loadedLevelName == "LogoRatingScene" ||
				Application.loadedLevelName == "IntroMovieScene" ||
				Application.loadedLevelName == "DownloadScene" ||
				Application.loadedLevelName == "SendOffScene")
			{
				this.DoLobbyLeave();
				return false;
			}
			
			GameGlobal.me.UpdateSpec();
			if (PackMyBag.IsExist())
			{
				PackMyBag.instance.ListUpdate();
			}
			if (PackStore.IsExist())
			{
			}
			if (PackLevel.IsExist())
			{
				PackLevel.instance.UpdatePhoto();
				PackLevel.instance.UpdateInfo();
				PackLevel.instance.UpdateSpec();
			}
			if (PackSlot.IsExist())
			{
				PackSlot.instance.UpdateSlot();
			}
			if (PackSlotFighting.IsExist())
			{
				PackSlotFighting.instance.UpdateSlot();
			}
			if (PackMoney.IsExist())
			{
				PackMoney.instance.UpdateMoney();
			}
			if (PopupItemMyBag.IsExist())
			{
				PopupItemMyBag.GetInstance().UpdateContents();
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Copies the member info reply into GameGlobal.me, which must already exist. Without a local
	/// user the reply cannot be applied, and a login retry popup is shown instead. Besides the size
	/// limits and user info, it builds a profile-extras entry from the player's own data and
	/// initializes the aquarium manager.
	/// </summary>
	public override bool OnNetCommon_MemberInfo(CYLERIX_FISHING_Common_MemberInfoToC msg)
	{
		bool result = true;
		if (HandlerIsHead())
		{
			if (GameGlobal.me == null)
			{
				this.OnShouldRetryLogin();
			}
			else
			{
				GameGlobal.me.m_user					= Caramel.instance.user;
				
				GameGlobal.me.m_bIsSetCharacter			= msg.bIsSetCharacter;
				GameGlobal.me.m_nMaxFishTankSize		= msg.nMaxFishTankSize;
				GameGlobal.me.m_nMaxFishBagSize			= msg.nMaxFishBagSize;
				GameGlobal.me.m_nMaxFishItemBagSize		= msg.nMaxFishItemBagSize;
				GameGlobal.me.m_nMaxAquariumCount		= msg.nMaxAquariumCount;
				GameGlobal.me.m_nMaxGeneralBagSize		= msg.nMaxGeneralBagSize;
				GameGlobal.me.m_nMaxPartsBagSize		= msg.nMaxPartsBagSize;
				
				GameGlobal.me.m_userInfo	= msg.userInfo;
				
				// for main profile
				_FISHING_FriendExtraInfoForGlobal info 	= new _FISHING_FriendExtraInfoForGlobal();
				info.llMemberNo							= msg.llMemberNo;
				info.nProfileFishType					= msg.userInfo.nFishTankSize;
				info.nLv								= (int)msg.userInfo.nLevel;
				info.bVisited							= false;
				info.fFishSize							= 0.0f;
				info.nFishSizeGrade						= 0;
				info.fProduceValue						= 0.0f;
				info.nSelectedAchieveId					= msg.userInfo.nSelectedAchieveId;
				info.strRecentMessage					= string.Empty;

				// Key used for the player's own profile extras; Table.Add replaces an entry already
				// stored under it, so a later member info reply on the same user object overwrites it.
				GameGlobal.me.m_user._extras.Add(210007914, info);
				
				AquariumManager.GetInstance().InitInfo();
				
				if (Caramel.instance.HasFlavor("Restoring.Lobby"))
				{
					result = false;	// dirty flag, block handlers
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Replaces the player's item list at the head. With no local user a login retry popup is shown
	/// instead. During a restore, false stops the chain, as it does for member info.
	/// </summary>
	public override bool OnNetMemberItemList(CYLERIX_FISHING_MemberItemListToC msg)
	{
		bool result = true;
		
		if (HandlerIsHead())
		{
			if (GameGlobal.me == null)
			{
				this.OnShouldRetryLogin();
			}
			else
			{
				GameGlobal.me.SetItemList(msg.lstItemList);
				
				if (Caramel.instance.HasFlavor("Restoring.Lobby"))
				{
					result = false;
				}
			}
		}
		return result;
	}
	
	/// <summary>
	/// Stores the per-fishery fishing log for the world map and returns false, so only the head
	/// sees this message.
	/// </summary>
	public override bool OnNetFishingLogByFisheryPoint (CYLERIX_FISHING_FishingLog_By_FisheryPointToC msg)
	{
		if (HandlerIsHead())
		{
			WorldMapData.m_lstFishingLog = msg.lstFishingLog;
		}

		return false;
	}

	/// <summary>
	/// Restore without the restoring popup; if that popup is already open, the coroutine closes it.
	/// </summary>
	public void TryToRestoreLobby()
	{
		TryToRestoreLobby(false);	// bPopup=false
	}

	/// <summary>
	/// Starts the restore as a coroutine on this MonoBehaviour, so it stops if this object is
	/// destroyed or deactivated before the wait ends.
	/// </summary>
	public void TryToRestoreLobby(bool showPopupRestoring)
	{
		StartCoroutine(this.TryToRestoreLobbyCoroutine(showPopupRestoring));
	}

    /// <summary>
    /// Shows or closes the restoring popup first, then waits so that restore joins are at least one
    /// second apart, and then makes the attempt. Example: a restore sent 0.3 s ago gives a 0.7 s
    /// wait; one sent 2 s ago gives a single-frame yield.
    /// </summary>
    IEnumerator TryToRestoreLobbyCoroutine(bool showPopupRestoring)
    {
		if (showPopupRestoring)
		{
			PopupRestoring.GetInstance().ShowGlobal();
		}
		else if (PopupRestoring.IsExist())
		{
           	PopupRestoring.DelInstance();
		}
		
		
        TimeSpan ts = System.DateTime.Now - lastRestore;

        float waitTime = 0;
		if (ts.TotalSeconds > 1)
		{
			waitTime = 0.0f;
		}
		else
		{
            waitTime = (float)(1 - ts.TotalSeconds);
		}

        if (waitTime > 0.0f)
        {
            yield return new WaitForSeconds(waitTime);
        }
        else
        {
            yield return null;
        }
		
		this.TryToRestoreLobbyImmediately();
    }
	
	/// <summary>
	/// When no restore could be started, the restoring popup is closed and the login retry popup
	/// takes its place.
	/// </summary>
	public void TryToRestoreLobbyImmediately()
	{
		if (this.TryToRestoreLobbyInternal() == false)
		{
			if (PopupRestoring.IsExist())
			{
				PopupRestoring.DelInstance();
			}
			
			this.OnShouldRetryLogin();
		}
	}
	
	/// <summary>
	/// Returns true when a restore is already running or a restore join was just sent. Returns
	/// false when there is no Restore ingredient, or when RestoreServer is present and false. The
	/// join uses index -1 with no extra messages and stamps lastRestore for the one-second spacing.
	/// </summary>
	private bool TryToRestoreLobbyInternal()
	{
		if (Caramel.instance.HasFlavor("Restoring.Lobby"))
		{
			return true;
		}
		
		if (Caramel.instance.HasFlavor("Disconnected.Lobby", "Restore"))
		{
			// gone restore server
			Flavor d2l = Caramel.instance.GetFlavor("Disconnected.Lobby");
			if (Caramel.instance.HasFlavor("Disconnected.Lobby", "RestoreServer") && d2l != null && (bool)d2l["RestoreServer"] == false)
			{
				return false;
			}
			
			this.lastRestore = DateTime.Now;
			Caramel.instance.controller.XLobbyJoin(-1, new XDR.IMessage[0]);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Builds one line per flavor ingredient in the form kind, key, value, and returns an empty
	/// string when there are no flavors. It concatenates strings in a loop, so cost grows with the
	/// number of ingredients.
	/// </summary>
	public static string CaramelFlavorsDump()
	{
		string dump = string.Empty;
		
		foreach (Flavor flavor in Caramel.instance.flavors)
		{
			foreach (string each in flavor.ingredients.Keys)
			{
				dump += string.Format("kind={0}, key={1}, value={2}\n", flavor.kind, each, flavor.ingredients[each]);
			}
		}
		
		return dump;
	}
	
	/// <summary>
	/// The placeholder order differs from the argument order: errorMessage is argument 4 and
	/// errorDescription argument 3. error is printed as a decimal number and intError in
	/// hexadecimal.
	/// </summary>
	public static string CaramelErrorDump()
	{
		return string.Format("errorDomain={0}, error={1:D}, intError={2:X}, errorMessage={4}, errorDescription={3}", Caramel.instance.errorDomain.ToString(), Caramel.instance.error, Caramel.instance.intError, Caramel.instance.errorDescription, Caramel.instance.errorMessage);
	}

	/// <summary>
	/// Leaves the lobby, replaces any error popup, and wires the popup's button to a new automatic
	/// lobby join.
	/// </summary>
	private void OnShouldRetryLobbyJoin()
	{
		instance.DoLobbyLeave();
		
		if (PopupErrorM.IsExist())
		{
			PopupErrorM.DelInstance();
		}
		PopupErrorM.GetInstance().ShowGlobal(delegate() {
				this.DoLobbyJoinAuto();
				});
		
		PopupErrorM.GetInstance().SetText("Failed to connect to the server.", "Your phone may be set to\nAirplane mode or \nthere might be a network error.");		
	}
	
	/// <summary>
	/// Leaves the lobby, replaces any error popup, and wires the button to a new lobby list of the
	/// default type, which joins again through OnNetUpdateLobbies.
	/// </summary>
	private void OnShouldRetryLobbyList()
	{
		instance.DoLobbyLeave();
		
		if (PopupErrorM.IsExist())
		{
			PopupErrorM.DelInstance();
		}
		PopupErrorM.GetInstance().ShowGlobal(delegate() {
				this.DoLobbyList((uint)this.m_lobbyType);	// LCT_DEFAULT
				});
		PopupErrorM.GetInstance().SetText("Failed to connect to the server.", "Your phone may be set to\nAirplane mode or \nthere might be a network error.");		
	}
	
	/// <summary>
	/// Leaves the lobby, replaces any error popup, and wires the button to load LogoRatingScene,
	/// which restarts the login flow.
	/// </summary>
	private void OnShouldRetryLogin()
	{
		instance.DoLobbyLeave();
		
		if (PopupErrorM.IsExist())
		{
			PopupErrorM.DelInstance();
		}
		PopupErrorM.GetInstance().ShowGlobal(delegate() {
				SceneUtility.LoadLevel("LogoRatingScene");
				});
		PopupErrorM.GetInstance().SetText("Failed to connect to the server.", "Your phone may be set to\nAirplane mode or \nthere might be a network error.");		
	}
	
	/// <summary>
	/// Unlike the retry helpers, the lobby is left and the session logged off only when the player
	/// presses the button, just before LogoRatingScene loads.
	/// </summary>
	private void OnShouldLogout()
	{
		if (PopupErrorM.IsExist())
		{
			PopupErrorM.DelInstance();
		}
		PopupErrorM.GetInstance().ShowGlobal(delegate() {		
				instance.DoLobbyLeave();
				instance.DoLogoff();
				SceneUtility.LoadLevel("LogoRatingScene");
				});	
		PopupErrorM.GetInstance().SetText("Failed to connect to the server.", "Your phone may be set to\nAirplane mode or \nthere might be a network error.");				
	}
	
	/// <summary>
	/// Same flow as OnShouldLogout, but the popup shows the server's own error message with extra
	/// comment spacing.
	/// </summary>
	private void OnDuplicatedConnection()
	{
		if (PopupErrorM.IsExist())
		{
			PopupErrorM.DelInstance();
		}
		PopupErrorM.GetInstance().ShowGlobal(delegate() {		
				instance.DoLobbyLeave();
				instance.DoLogoff();
				SceneUtility.LoadLevel("LogoRatingScene");
				});
		PopupErrorM.GetInstance().SetText("Failed to connect to the server.", Caramel.instance.errorMessage);
		PopupErrorM.GetInstance().SetCommentGapY(25);
	}

	/// <summary>
	/// Handles the fishery entry reply with no head or tail check, so it runs at every NetFish
	/// position the dispatch reaches. The loading popup is removed in every case. Result 0 stores
	/// the weather, destroys the packs kept across scenes and loads LoadFisheryScene. Codes 100 to
	/// 104 each show a fixed message, and any other failure is only logged.
	/// </summary>
	public override bool OnNetMove_FisheryInfo(CYLERIX_FISHING_Enter_FisheryInfoToC msg)
	{
		if (PopupLoading.IsExist())
		{
			PopupLoading.DelInstance();
		}
		
		if (msg.nResult == 0)
		{
			GameState.m_nWeather = msg.nWeather;

			SceneUtility.DontDestroyPack_Destroy();
            SceneUtility.LoadLevel("LoadFisheryScene");
		}
		else
		{
			Debug.LogError("Move Fishery Error");
			if (msg.nResult == 100)
			{
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", "Unable to receive data for the selected fishery.\nReturn to the main page,\nand press Start to try entering again.");
			}
			else if (msg.nResult == 101)
			{
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", "Contest has not yet started.\nPlease check the scheduled date and time.");
			}
			else if (msg.nResult == 102)
			{
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", "You don't have a valid ticket for entry.\nPlease check your tickets in the Tickets tab in My Bag.");
			}
			else if (msg.nResult == 103)
			{
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", "You haven't reached the required level to enter.\nPlease check your level.");
			}
			else if (msg.nResult == 104)
			{
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetFontSize(0, 26);
				PopupBasicS.GetInstance().SetText("", "Contest cannot proceed due to an unknown error.\nUsers who have purchased tickets to this contest\n will be reimbursed via their mailbox.\nWe apologize for any inconvenience.");
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Aquarium-set produce updates are handed to AquariumSetData at the head only.
	/// </summary>
	public override bool OnNetAquariumSetProduceInfo(CYLERIX_FISHING_AquariumSetProduceInfoToC msg)
	{
		if (HandlerIsHead())
		{
			AquariumSetData.SetProduceInfo(msg);
		}
		
		return true;
	}
	
	public override bool OnNetAquariumSetCollectionProduceRefresh(CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg)
	{
		if (HandlerIsHead())
		{
			AquariumSetData.UpdateProduceInfo(msg);
		}
		
		return true;
	}
	
	/// <summary>
	/// On success, adds reward items to the bag but skips gold and cash entries, whose totals come
	/// from llGameMoney and llCashMoney, set right after.
	/// </summary>
	public override bool OnNetGetAquariumSetCollectionProduceItem (CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				foreach (_FISHING_ITEM item in msg.lstRewardItemList)
				{
					if (!ItemData.IsKindGold(item.llItemId) && !ItemData.IsKindCash(item.llItemId))
					{
						GameGlobal.me.UpdateItem(item);
					}
				}
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Stores the level-up discount shop data, and opens the shop only if GameGlobal reports it
	/// enabled.
	/// </summary>
	public override bool OnNetLvUpDiscountShopInfo(CYLERIX_FISHING_LvUpDiscountShopInfoToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.PSLU_SetShopInfo(msg);
			if (GameGlobal.PSLU_IsEnable() == true)
			{
				GameGlobal.PSLU_Show();
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Master-data replies share one pattern: at the head, install the new table, then save the
	/// message to the path Awake assigned for it.
	/// </summary>
	public override bool OnNetGameOption(CYLERIX_FISHING_GameOptionToC msg)
	{
		if (HandlerIsHead())
		{
			GameOption.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.GameOptionPath);
		}
		
		return true;
	}
	
	public override bool OnNetAquariumSetMastInfo(CYLERIX_FISHING_AquariumSetMastInfoToC msg)
	{
		if (HandlerIsHead())
		{
			AquariumSetData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.AquariumSetMastInfoPath);
		}
		
		return true;
	}
	
	public override bool OnNetFishingLogMast(CYLERIX_FISHING_FishingLog_MastToC msg)
	{
		if (HandlerIsHead())
		{
			FishCollectionData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.FishingLogPath);
		}
		
		return true;
	}
	
	/// <summary>
	/// Creates a new NetUser for GameGlobal.me on every character master reply, discarding any
	/// previous one. The member info and item list handlers need this object to exist.
	/// </summary>
	public override bool OnNetCharMastInfoList(CYLERIX_LBBY_CharMastInfoListToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.me = new NetUser();
			GameGlobal.me.m_charMastInfo = msg;
		}
		
		return true;
	}
	
	public override bool OnNetEnhancingMastInfo(CYLERIX_FISHING_EnhanchingMastInfoToC msg)
	{
		if (HandlerIsHead())
		{
			ItemEnhancingData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.EnhanchingMastInfoPath);
		}
		
		return true;
	}
	
	public override bool OnNetFisheryList(CYLERIX_FISHING_FisheryListToC msg)
	{
		if (HandlerIsHead())
		{
			RegionData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.FisheryListPath);
		}
		
		return true;
	}
	
	public override bool OnNetItemMastInfo(CYLERIX_FISHING_ItemMastInfoToC msg)
	{
		if (HandlerIsHead())
		{
			ItemData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.ItemMastInfoPath);
		}
		
		return true;
	}
	
	public override bool OnNetFishTypeMastInfo(CYLERIX_FISHING_Common_FishTypeMastInfoToC msg)
	{
		if (HandlerIsHead())
		{
			FishData.SetTypeMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.FishTypeMastInfoPath);
		}
		
		return true;
	}
	
	public override bool OnNetFishMastInfo(CYLERIX_FISHING_Common_FishMastInfoToC msg)
	{
		if (HandlerIsHead())
		{
			FishData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.FishMastInfoPath);
		}
		
		return true;
	}
	
	/// <summary>
	/// At the head, a reply that does not hold exactly one item is logged together with the last
	/// request. At the tail the stored request is cleared, after every screen handler is done with
	/// it.
	/// </summary>
	public override bool OnNetFixItem(CYLERIX_FISHING_FixItemToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.lstItemList.Count != 1)
			{
				WBERS.Log("NetFish.OnNetFixItem(), " + msg.lstItemList.Count + ", " + msg.nResult + ", " + msg.nMeans + ", " + instance.m_lastFixItem.listllItemSeq + ", " + GameGlobal.me.m_user._number);
			}
		}
		else if (HandlerIsTail())
		{
			this.m_lastFixItem = null;
		}
		
		return true;
	}
	
	/// <summary>
	/// With bAll set, removes the whole aquarium and its nickname; otherwise removes each listed
	/// fish. On success both balances are set from the reply either way.
	/// </summary>
	public override bool OnNetSaleAquariumFish(CYLERIX_FISHING_SaleAquariumFishToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				// Success
				if (msg.bAll == true)
				{
					GameGlobal.me.RemoveAquarium(msg.llAquariumItemSeq);
					GameGlobal.me.RemoveAquariumNickName(msg.llAquariumItemSeq);
				}
				else
				{
					foreach (long eachFishSeq in msg.lstFishSeq)
					{
						GameGlobal.me.RemoveAquariumFish(msg.llAquariumItemSeq, eachFishSeq);
					}
				}
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// On success, the profile fish sequence and type are copied into the local user info.
	/// </summary>
	public override bool OnNetSetAquariumProfileFish(CYLERIX_FISHING_SetAquariumProfileFishToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				GameGlobal.me.m_userInfo.llFishSeq = msg.llFishSeq;
				GameGlobal.me.m_userInfo.nFishType = msg.nFishType;
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	public override bool OnNetAquariumMoveFish(CYLERIX_FISHING_AquariumMoveFishToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				GameGlobal.me.MoveAquariumFish(msg.llCurrentAquariumItemSeq, msg.llTargetAquariumItemSeq, msg.llFishSeq);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// On success, the whole local aquarium list is replaced by the reply's list.
	/// </summary>
	public override bool OnNetAquariumInfo(CYLERIX_FISHING_AquariumInfoToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				GameGlobal.me.m_userInfo.listAquarium = msg.listAquarium;
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Adds the bought fish both to the aquarium and to the fishing log, then updates only the cash
	/// balance.
	/// </summary>
	public override bool OnNetBuyAquariumFish(CYLERIX_FISHING_BuyAquariumFishToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				_FishTankFishInfo fti = new _FishTankFishInfo();
				
				fti.fishInfo = msg.fishingLogInfo;
				fti.llFishSeq = msg.llFishSeq;
				
				GameGlobal.me.AddAquariumFish(msg.llAquariumItemSeq, fti);
				GameGlobal.me.m_userInfo.lstFishingLogInfo.AddLast(msg.fishingLogInfo);
				
				GameGlobal.me.MoneySetCash(msg.llCashMoney);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Copies the produce values only if the aquarium is known locally; replies for unknown
	/// aquariums are dropped.
	/// </summary>
	public override bool OnNetAquariumProduceInfo(CYLERIX_FISHING_AquariumProduceInfoToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				_FISHING_AquariumInfo ai = GameGlobal.me.GetAquariumInfoBySeq(msg.llAquariumItemSeq);
				if (ai != null)
				{
					ai.dStackedValue	= msg.dStackedValue;
					ai.nDelay			= msg.nDelay;
					ai.fProduceValue	= msg.fProduceValue;
				}
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	public override bool OnNetGetAquariumStackedPoint(CYLERIX_FISHING_GetAquariumStackedPointToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				GameGlobal.me.MoneySetGame(msg.llGameMoney);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	public override bool OnNetSetAquariumProfileAquarium(CYLERIX_FISHING_SetAquariumProfileAquariumToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				// Success
				GameGlobal.me.m_userInfo.llProfileAquariumItemSeq = msg.llAquariumItemSeq;
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}

	/// <summary>
	/// Copies the new size, slot prices, produce limits and refund into the local aquarium record,
	/// then updates both balances.
	/// </summary>
	public override bool OnNetAddAquariumSlot(CYLERIX_FISHING_AddAquariumSlotToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(msg.llAquariumSeq);
				info.nAquariumSize = msg.nAquariumSize;
				info.llAddSlotPrcCashMoney = msg.llAddSlotPrcCashMoney;
				info.llAddSlotPrcGameMoney = msg.llAddSlotPrcGameMoney;
				info.llProduceMax = msg.llProduceMax;
				info.llProduceNextUpgradeMax = msg.llProduceNextUpgradeMax;
				info.llRefundGameMoney = msg.llRefundGameMoney;
				
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Each listed aquarium's stacked value is zeroed locally, skipping unknown aquariums, and game
	/// money is set from the reply.
	/// </summary>
	public override bool OnNetGetAquariumStackPointAll(CYLERIX_FISHING_GetAquariumStackPointAllToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				_FISHING_AquariumInfo info = null;
				foreach (_FISHING_Aquarium_StackPoint s in msg.vecInfo)
				{
					info = GameGlobal.me.GetAquariumInfoBySeq(s.llAquariumSeq);
					if (info != null)
					{
						info.dStackedValue = 0;
					}
				}
				
				GameGlobal.me.MoneySetGame(msg.llGameMoney);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// The banner master is saved through BannerData itself rather than through
	/// CUtility.SaveMessageToFile.
	/// </summary>
	public override bool OnNetRollingBannerMast(CYLERIX_FISHING_RollingBannerMastToC msg)
	{
		if (HandlerIsHead())
		{
			BannerData.SetMaster(msg);
			BannerData.SaveMaster();
		}
		
		return true;
	}
	
	/// <summary>
	/// Claims produce from all sets at once. Reward items from successful entries go to the bag
	/// (currency excluded), refreshed produce info is applied, then both balances are set. Any
	/// success shows the collection popup; results that all failed show a bag-full popup; an empty
	/// result list shows nothing. The pet failure flag is true whenever nothing succeeded,
	/// including the empty case. Example: 3 results and 0 successes give the bag-full popup and set
	/// the flag.
	/// </summary>
	public override bool OnNetGetAquariumSetProduceAll(CYLERIX_FISHING_GetAquariumSetProduceAllToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				int resultCount = 0;
				int successCount = 0;
				foreach (CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC info in msg.vecInfo)
				{
					if (info.nResult == 0)
					{
						foreach (_FISHING_ITEM item in info.lstRewardItemList)
						{
							if (!ItemData.IsKindGold(item.llItemId) && !ItemData.IsKindCash(item.llItemId))
							{
								GameGlobal.me.UpdateItem(item);
							}
						}
						successCount++;
					}
					resultCount++;
				}
				foreach (CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC info in msg.vecRefreshInfo)
				{
					AquariumSetData.UpdateProduceInfo(info);
				}
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
				
				if (PopupSetCollectionFull.IsExist())
				{
					PopupSetCollectionFull.DelInstance();
				}
				
				if (0 < successCount)
				{
					PopupSetCollectionFull.GetInstance().ShowGlobal(null, msg);
				}
				else if (0 < resultCount)
				{
					if (PopupBasicS.IsExist())
					{
						PopupBasicS.DelInstance();
					}
					
					PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
					PopupBasicS.GetInstance().SetText("Cannot claim item.", "Your bag is full.\nMake some space and try again.");
				}
				
				GameGlobal.m_isPetFailItemPickup = successCount == 0;
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	public override bool OnNetAchieveMast(CYLERIX_FISHING_AchieveMastToC msg)
	{
		if (HandlerIsHead())
		{
			AchieveData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.AchieveMastInfoPath);
		}
		return true;
	}
	
	public override bool OnNetAchieveInfo(CYLERIX_FISHING_User_AchieveInfoToC msg)
	{
		if (HandlerIsHead())
		{
			AchieveData.SetAchieveInfo(msg);
		}
		return true;
	}
	
	/// <summary>
	/// Also skipped when no local user exists yet.
	/// </summary>
	public override bool OnNetAchieveSelected(CYLERIX_FISHING_User_AchieveSelectedToC msg)
	{
		if (HandlerIsHead() && GameGlobal.me != null)
		{
			GameGlobal.me.m_userInfo.nSelectedAchieveId = msg.nId;
		}
		else
		{
			// Fail
		}

		return true;
	}
	
	/// <summary>
	/// Marks the achievement complete, then shows its title only if the master data knows the id.
	/// </summary>
	public override bool OnNetAchieveComplete(CYLERIX_FISHING_User_AchieveCompleteToC msg)
	{
		if (HandlerIsHead())
		{
			AchieveData.SetAchieveComplete(msg.nId);
			_FISHING_AchieveMastInfo mi = AchieveData.GetMastData(msg.nId);
			if (mi != null)
			{
				GameGlobal.PNF_Show_Achieve(mi.strTitle);
			}
		}
		return true;
	}
	
	public override bool OnNetAquariumExtraData(CYLERIX_FISHING_AquariumExtraDataToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.me.m_mapAquariumExtraData = msg.mapData;
		}
		else
		{
			// Fail
		}

		return true;
	}
	
	public override bool OnNetAquariumChangeName(CYLERIX_FISHING_AquariumChangeNameToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				// Success
				GameGlobal.me.SetAquariumNickName(msg.llItemSeq, msg.strName);
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	public override bool OnNetEventComplete(CYLERIX_FISHING_EventCompleteToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.PNF_Show(msg);
		}
		
		return true;
	}
	
	public override bool OnNetEventMast(CYLERIX_FISHING_EventMastToC msg)
	{
		if (HandlerIsHead())
		{
			EventData.SetMaster(msg);
			CUtility.SaveMessageToFile(msg, GamePath.EventMastPath);
		}
		
		return true;
	}
	
	public override bool OnNetEventUserInfo(CYLERIX_FISHING_EventUserInfoToC msg)
	{
		if (HandlerIsHead())
		{
			GameGlobal.me.m_eventUserInfo = msg;
		}
		
		return true;
	}
	
	/// <summary>
	/// Replaces BuddyData's gift info with the reply's list at the head.
	/// </summary>
	public override bool OnNetUserSocialGiftInfo(CYLERIX_FISHING_User_SocialGiftInfoToC msg)
	{
		if (HandlerIsHead())
		{
			BuddyData.m_giftInfo = msg.vecSocialGiftInfo;
		}
		
		return true;
	}
	
	/// <summary>
	/// Replaces the gift history, social points and remaining visit reward count in BuddyData at
	/// the head.
	/// </summary>
	public override bool OnNetFriendsListExtrainfoForGlobal(CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC msg)
	{
		if (HandlerIsHead())
		{
			BuddyData.m_giftHistroy = msg.giftHist.mapHist;
			
			BuddyData.SocialPoint_Set(msg.point.mapPoint);
			
			BuddyData.m_nRemainFriendVisitRewardCount = msg.nRemainFriendVisitRewardCount;
		}
		
		return true;
	}
	
	public override bool OnNetFriendInfoListForGlobal( CYLERIX_FISHING_FriendInfoListForGlobalToC msg )
	{
		if (HandlerIsHead())
		{
			BuddyData.Buddy_UpdateExtraInfo(msg);
		}
		
		return true;
	}
	
	/// <summary>
	/// Sets cash and game money separately, then adds the released-fish reward items except gold
	/// and cash.
	/// </summary>
	public override bool OnNetReleaseFishFromTank(CYLERIX_FISHING_ReleaseFishFromTankToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				GameGlobal.me.MoneySetCash(msg.llCashMoney);
				GameGlobal.me.MoneySetGame(msg.llGameMoney);
				foreach (_FISHING_ITEM item in msg.itemList)
				{
					if (!ItemData.IsKindGold(item.llItemId) && !ItemData.IsKindCash(item.llItemId))
					{
						GameGlobal.me.UpdateItem(item);
					}
				}
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Stores the new sub quest unless a sub-quest result is pending. Result 100 shows a fixed
	/// popup, moved to z 100.
	/// </summary>
	public override bool OnNetSubQuestGet(CYLERIX_FISHING_SubQuestGetToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				if (GameState.m_bSubQuestResult == false)
				{
					GameState.subQuest = msg;
				}
			}
			else if (msg.nResult == 100)
			{
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, true);
				PopupBasicS.GetInstance().SetFontSize(27, 27);
				PopupBasicS.GetInstance().SetText("Cannot get subquest \nbecause it will exceed the maximum number of subquests allowed.", "You can abandon subquests from the Quest menu.");
				CUtility.SetLocalZPosition(PopupBasicS.GetInstance().gameObject, 100);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Adds every coupon item without a currency filter, then sets both balances and refreshes the
	/// money pack if it is open. The many-time gacha reply below does the same.
	/// </summary>
	public override bool OnNetGetRand(CYLERIX_FISHING_GetRandToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				foreach (_FISHING_ITEM info in msg.lstCoupon)
				{
					GameGlobal.me.UpdateItem(info);
				}
				
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
				if (PackMoney.IsExist())
				{
					PackMoney.instance.SetMoney(GameGlobal.me);
				}
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	public override bool OnNetGetManyTimeGacha(CYLERIX_FISHING_GetManyTimeGachaToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				foreach (_FISHING_ITEM info in msg.lstCoupon)
				{
					GameGlobal.me.UpdateItem(info);
				}
				
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
				if (PackMoney.IsExist())
				{
					PackMoney.instance.SetMoney(GameGlobal.me);
				}
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Nothing to apply for entering the gacha; returning true lets screen handlers receive the
	/// reply.
	/// </summary>
	public override bool OnNetEnterGacha(CYLERIX_FISHING_EnterGachaToC msg)
	{
		return true;
	}
	
	/// <summary>
	/// Unlike the rand replies, gacha items skip gold and cash entries before balances are set from
	/// the reply.
	/// </summary>
	public override bool OnNetGetGachaItem(CYLERIX_FISHING_GetGachaItemToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				foreach (_FISHING_ITEM info in msg.lstItem)
				{
					if (!ItemData.IsKindGold(info.llItemId) && !ItemData.IsKindCash(info.llItemId))
					{
						GameGlobal.me.UpdateItem(info);
					}
				}

				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
				if (PackMoney.IsExist())
				{
					PackMoney.instance.SetMoney(GameGlobal.me);
				}
			}
			else
			{
				// Fail
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Not gated on head or tail, but it acts at most once per reply because the first call clears
	/// m_bSubQuestResult. Only the first sub-quest group is examined. An open, unaccepted entry is
	/// skipped while index is still 0, since continue also skips the increment; index advances only
	/// on an entry that fails that test. Example: [open A, open B, accepted C, open D] skips A and
	/// B and may pick D. A later match in a group above 99 replaces an earlier one, and a READY
	/// popup opens for the last match.
	/// </summary>
	public override bool OnNetQuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToC msg)
	{
		if (GameState.m_bSubQuestResult == true)
		{
			_FISHING_QuestMastInfo info = null;
			foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup gi in QuestData.m_lstSubQuestProgressInfo)
			{
				int index = 0;
				foreach (_FISHING_QuestProgressInfo ii in gi.lstProgressInfo)
				{
					if (!ii.bAccept && ii.bOpen)
					{
						if (index == 0)
						{
							continue;
						}
						else
						{
							foreach (_FISHING_QuestMastInfo qi in QuestData.m_lstQuest)
							{
								if (ii.nId == qi.nId && qi.nQuestGroup > 99)
								{
									info = qi;
									break;
								}
							}
						}
					}
					index++;
				}
				break;
			}
			
			if (info != null)
			{
				GameObject prefab = (GameObject)(UnityEngine.Resources.Load("Prefab/Popup/Popup Quest Content"));
				if (prefab != null)
				{
					GameState.m_bExistSubQuestReadyPopup = true;
					GameObject pqc = (GameObject)GameObject.Instantiate(prefab);
					pqc.GetComponent<PopupQuestContent>().ShowGlobal(info, 0, QuestListItemData.QUEST_STATE.READY);
					pqc.GetComponent<PopupQuestContent>().SetSubQuestAccept();
					pqc.transform.localPosition = new Vector3(pqc.transform.localPosition.x, pqc.transform.localPosition.y, 100f);
				}
			}
			
			GameState.m_bSubQuestResult = false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Only logs failures; success needs no action here.
	/// </summary>
	public override bool OnNetQuestAccept(CYLERIX_FISHING_QuestAcceptToC msg)
	{
		if (msg.nResult == 0)
		{
			// Success
		}
		else if (msg.nResult == 101)
		{
			Debug.LogError("============= not open quest or not Clear quest");
		}
		else
		{
			Debug.LogError("============= msg.nResult : " + msg.nResult);
		}
		
		return true;
	}
	
	public override bool OnNetReleaseFishFromAquarium(CYLERIX_FISHING_ReleaseFishFromAquariumToC msg)
	{
		if (HandlerIsHead())
		{
			if (msg.nResult == 0)
			{
				foreach (long fishSeq in msg.lstFishSeq)
				{
					GameGlobal.me.RemoveAquariumFish(msg.llAquariumItemSeq, fishSeq);
				}
				foreach (_FISHING_ITEM item in msg.itemList)
				{
					if (!ItemData.IsKindGold(item.llItemId) && !ItemData.IsKindCash(item.llItemId))
					{
						GameGlobal.me.UpdateItem(item);
					}
				}
				GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
				if (PackMoney.IsExist())
				{
					PackMoney.instance.SetMoney(GameGlobal.me);
				}
			}
			else
			{
				// Fail
			}
		}
		return true;
	}
	
	/// <summary>
	/// Copies the four mail send and receive permit counts into MailBoxScene's static fields.
	/// </summary>
	public override bool OnNetMailExtraInfo(CYLERIX_FISHING_MailExtraInfoToC msg)
	{
		if (HandlerIsHead())
		{
			MailBoxScene.m_dailySendPermitCount = msg.nDailySendPermit;
			MailBoxScene.m_remainSendPermitCount = msg.nRemainSendPermit;
			MailBoxScene.m_dailyRecvPermitCount = msg.nDailyRecvPermit;
			MailBoxScene.m_remainRecvPermitCount = msg.nRemainRecvPermit;
		}
		
		return true;
	}
	
	//============================================================
	// NetFishHandler Dispatcher
	
	protected void _OnNetUpdateSocial(Flavor flavor)
	{
		// Every dispatcher follows this loop: call each handler in list order, with m_handlerIndex
		// pointing at it, and stop at the first false. The list is indexed live rather than
		// copied, so a handler added or removed during the loop shifts which entries are still to
		// be called.
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetUpdateSocial(flavor) == false)
			{
				break;
			}
		}
	}

	protected void _OnNetUpdateRecord(Flavor flavor)
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetUpdateRecord(flavor) == false)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Started from CheckRestoreAvailable inside the error chain. NetFish's own reaction sits at
	/// its tail copy.
	/// </summary>
	protected void _OnNetShouldRestoreLobby()
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetShouldRestoreLobby() == false)
			{
				break;
			}
		}
	}
	
	protected void _OnNetServicePause()
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetServicePause() == false)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Started from OnNetJoinLobby when the join turned out to be a restore.
	/// </summary>
	protected void _OnNetRestoreLobby(Lobby lobby)
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetRestoreLobby(lobby) == false)
			{
				break;
			}
		}
	}

	protected void _OnCaramelResume()
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnCaramelResume() == false)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Caramel's pause and resume events run their own chains. OnApplicationPause is separate and
	/// driven by Unity.
	/// </summary>
	protected void _OnCaramelPause()
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnCaramelPause() == false)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Runs as the controller's nomad-finish callback set in Awake.
	/// </summary>
	protected void _OnFinishNomad()
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnFinishNomad() == false)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Every flavor, whatever its kind, goes through the same chain; Listing.Photo is singled out
	/// only by the branch.
	/// </summary>
	protected void _OnCaramelFlavor(Flavor flavor)
	{
		if ("Listing.Photo" == flavor.kind)
		{
			for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
			{
				if (m_handlerList[m_handlerIndex].OnCaramelFlavor(flavor) == false)
				{
					break;
				}
			}
		}
		else
		{
			foreach (string key in flavor.ingredients.Keys)
			{
			}

			for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
			{
				if (m_handlerList[m_handlerIndex].OnCaramelFlavor(flavor) == false)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Social network failures are dropped before dispatch, so no handler sees them, including
	/// NetFish's error router.
	/// </summary>
	protected void _OnNetCaramelError()
	{
		if (Caramel.instance.error == Caramel.Error.SocialNetworkFailed)
		{
			// ignore social networking error
		}
		else
		{
			for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
			{
				if (m_handlerList[m_handlerIndex].OnNetCaramelError() == false)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sets the login flag before handlers run, so IsLogin is already true inside them. It then
	/// always requests the lobby list, even if a handler stopped the chain.
	/// </summary>
	protected void _OnNetLogin(string ticket)
	{
		this.isLogin = true;

		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetLogin(ticket) == false)
			{
				break;
			}
		}
		
		DoLobbyList((uint)this.m_lobbyType);	// LCT_DEFAULT
	}
	
	/// <summary>
	/// Clears the flag before dispatch so handlers see the logged-out state.
	/// </summary>
	protected void _OnNetLogout()
	{
		this.isLogin = false;
		
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetLogout() == false)
			{
				break;
			}
		}
	}

	protected void _OnNetUpdateFriend(User user)
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetUpdateFriend(user) == false)
			{
				break;
			}
		}
	}

	protected void _OnNetUpdateFriends()
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetUpdateFriends() == false)
			{
				break;
			}
		}
	}

	protected void _OnNetUpdateNotices()
	{
		GameGlobal._DebugPNGPrint(Caramel.instance._notices);
		
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetUpdateNotices() == false)
			{
				break;
			}
		}
	}

	protected void _OnNetUpdateLobbies()
	{
		int labelPringCount = 0;

		foreach (KeyValuePair<uint, Lobby> each in Caramel.instance.lobbies)
		{
			Lobby check = each.Value;
		}
		
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetUpdateLobbies() == false)
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Comparer that orders larger floats first. Equal values compare as 0, which SortedList treats
	/// as the same key.
	/// </summary>
	class DescendOrder : IComparer<float>
	{
	    public int Compare( float x, float y )
	    {
	        if( x < y ) return 1;
	        if( x == y ) return 0;
	        return -1;
	    }
	}

	/// <summary>
	/// Splits lobbies by fill rate: below 80% is good, the rest full. It picks uniformly at random
	/// from the good ones, or from the full ones when no lobby is good. Example: lobbies at 40/100
	/// and 90/100 always give the first. The only caller checks that at least one lobby exists, so
	/// the chosen list is never empty. A zero _userMax gives NaN or infinity, neither below 0.80,
	/// so such a lobby counts as full.
	/// </summary>
	private uint GetQuietLobby(Table<uint, Lobby> lobbies)
	{
		List<uint> full = new List<uint>();
		List<uint> good = new List<uint>();
		
		/**/ foreach (KeyValuePair<uint, Lobby> pair in lobbies)
		{
			Lobby check	= pair.Value;
			
			float rate = ((float)check._userCount / (float)check._userMax);
			if (rate < 0.80f)
			{
				good.Add(pair.Key);
			}
			else
			{
				full.Add(pair.Key);
			}
		}
		
		/**/ foreach (uint each in good)
		{
		}
		
		/**/ foreach (uint each in full)
		{
		}
		
		uint retLobby;
		if (good.Count == 0)
		{
			// The integer Random.Range excludes its upper bound, so the index always falls inside
			// the list.
			int index = UnityEngine.Random.Range(0, full.Count);
			retLobby = full[index];
		}
		else
		{
			int index = UnityEngine.Random.Range(0, good.Count);
			retLobby = good[index];
		}
		
		return retLobby;
	}
	
	/// <summary>
	/// Alternative picker: rates above 80% go to an ascending list and the rest to a descending
	/// one, so exactly 80% counts as good here, while GetQuietLobby counts it as full. It returns
	/// the fullest lobby at or under 80%, else the emptiest above 80%, else uint.MaxValue for an
	/// empty table. Lobbies with equal rates share a key, so only the last one seen is kept.
	/// </summary>
	private uint GetQuietLobby_80(Table<uint, Lobby> lobbies)
	{
		SortedList<float, uint> sortedFull = new SortedList<float, uint>();
		SortedList<float, uint> sortedGood = new SortedList<float, uint>(new DescendOrder());

    	/**/ foreach (KeyValuePair<uint, Lobby> pair in lobbies)
        {
			Lobby check	= pair.Value;
            
            float rate = ((float)check._userCount / (float)check._userMax);
            if (rate > 0.80f)
            {
                sortedFull[rate] = pair.Key;
            }
            else
            {
                sortedGood[rate] = pair.Key;
            }
        }
		
		// sorted high rate
		if (sortedGood.Count > 0)
		{
			return sortedGood.Values[0];
		}
		
		// fatal?
		if (sortedFull.Count > 0)
		{
			return sortedFull.Values[0];
		}
		
		return uint.MaxValue;
	}

	protected void _OnCaramelGallery(string path)
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnCaramelGallery(path) == false)
			{
				break;
			}
		}
	}

	protected void _OnNetJoinLobby(Lobby lobby)
	{
		User me = Caramel.instance.user;

		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetJoinLobby(lobby) == false)
			{
				break;
			}
		}
	}
	
	protected void _OnNetLeaveLobby(Lobby lobby)
	{
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetLeaveLobby(lobby) == false)
			{
				break;
			}
		}
	}

	//============================================================
	// NetWork HacBub, SiyoMessage Dispatcher

	protected void _OnNetMessages(XDR.IMessage[] messages)
	{
		// First offers the whole batch to every handler through OnNetMessages; a false there ends
		// only that first pass. Each message is then matched by protocol ID, in arrival order, and
		// sent down its own typed chain. IDs not listed here get only the batch pass. Some
		// branches print debug data before dispatch.
		for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
		{
			if (m_handlerList[m_handlerIndex].OnNetMessages(messages) == false)
			{
				break;
			}
		}
		
		foreach (XDR.IMessage message in messages)
		{
			if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_RecommendFriendListToC)
			{
				#region ID_CYLERIX_FISHING_RecommendFriendListToC
				CYLERIX_FISHING_RecommendFriendListToC msg = (CYLERIX_FISHING_RecommendFriendListToC)message;
				
				foreach (_FISHING_SearchFriendInfo friend in msg.vecFriendInfo)
				{
					BuddyData._DebugPrint(friend);
				}
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetRecommendFriendList(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SearchFriendBySnoToC)
			{
				#region ID_CYLERIX_FISHING_SearchFriendBySnoToC
				CYLERIX_FISHING_SearchFriendBySnoToC msg = (CYLERIX_FISHING_SearchFriendBySnoToC)message;
				
				foreach (_FISHING_SearchFriendInfo friend in msg.vecFriendInfo)
				{
					BuddyData._DebugPrint(friend);
				}
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSearchFriendBySno(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SearchFriendByNickToC)
			{
				#region ID_CYLERIX_FISHING_SearchFriendByNickToC
				CYLERIX_FISHING_SearchFriendByNickToC msg = (CYLERIX_FISHING_SearchFriendByNickToC)message;
				
				foreach (_FISHING_SearchFriendInfo friend in msg.vecFriendInfo)
				{
					BuddyData._DebugPrint(friend);
				}
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSearchFriendByNick(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Global_HSPFriendAddToC)
			{
				#region ID_CYLERIX_FISHING_Global_HSPFriendAddToC
				CYLERIX_FISHING_Global_HSPFriendAddToC msg = (CYLERIX_FISHING_Global_HSPFriendAddToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetHSPFriendAdd(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Global_HSPFriendRemoveToC)
			{
				#region ID_CYLERIX_FISHING_Global_HSPFriendRemoveToC
				CYLERIX_FISHING_Global_HSPFriendRemoveToC msg = (CYLERIX_FISHING_Global_HSPFriendRemoveToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetHSPFriendRemove(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FriendInfoListForGlobalToC)
			{
				#region ID_CYLERIX_FISHING_FriendInfoListForGlobalToC
				CYLERIX_FISHING_FriendInfoListForGlobalToC msg = (CYLERIX_FISHING_FriendInfoListForGlobalToC)message;
				int z = 0;
				foreach (_FISHING_FriendExtraInfoForGlobal info in msg.lstFriendExtrInfo)
				{
					BuddyData._DebugPrint(info);
				}
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFriendInfoListForGlobal(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC)
			{
				#region ID_CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC
				CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC msg = (CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC)message;

				BuddyData._DebugPrintGiftHistory(msg.giftHist.mapHist);
				
				BuddyData._DebugPrintSocialPoint(msg.point.mapPoint);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFriendsListExtrainfoForGlobal(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Global_SocialEvtToC)
			{
				#region ID_CYLERIX_FISHING_Global_SocialEvtToC
				CYLERIX_FISHING_Global_SocialEvtToC msg = (CYLERIX_FISHING_Global_SocialEvtToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGlobalSocialEvt(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_User_SocialGiftInfoToC)
			{
				#region ID_CYLERIX_FISHING_User_SocialGiftInfoToC
				CYLERIX_FISHING_User_SocialGiftInfoToC msg = (CYLERIX_FISHING_User_SocialGiftInfoToC)message;

				BuddyData._DebugPrintGiftInfo(msg.vecSocialGiftInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetUserSocialGiftInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_User_SocialGiftSendToC)
			{
				#region ID_CYLERIX_FISHING_User_SocialGiftSendToC
				CYLERIX_FISHING_User_SocialGiftSendToC msg = (CYLERIX_FISHING_User_SocialGiftSendToC)message;
				
				BuddyData._DebugPrintGiftInfo(msg.socialGiftInfo.vecSocialGiftInfo);
				
				foreach (KeyValuePair<long, int> eachKV in msg.mapSendResult)
				{
					User user = null;
					if (BuddyData.m_buddyFish.ContainsKey((long)eachKV.Key) == true)
					{
						user = BuddyData.m_buddyFish[(long)eachKV.Key];
					}
					
					string nick = "unknown";
					if (user != null)
					{
						nick = user.nick;
					}
					
				}
				
				foreach (KeyValuePair<long, _FISHING_SERVER_SocialPointInfo> eachKV in msg.socialPoint.mapPoint)
				{
					User user = null;
					if (BuddyData.m_buddyFish.ContainsKey((long)eachKV.Key) == true)
					{
						user = BuddyData.m_buddyFish[(long)eachKV.Key];
					}
					
					string nick = "unknown";
					if (user != null)
					{
						nick = user.nick;
					}
					
					long lastTime = eachKV.Value.tLastUpdateTime;
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetUserSocialGiftSend(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_HSPUpdateToC)
			{
				#region ID_CYLERIX_FISHING_HSPUpdateToC
				CYLERIX_FISHING_HSPUpdateToC msg = (CYLERIX_FISHING_HSPUpdateToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetHSPUpdate(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EventCompleteToC)
			{
				#region ID_CYLERIX_FISHING_EventCompleteToC
				CYLERIX_FISHING_EventCompleteToC msg = (CYLERIX_FISHING_EventCompleteToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEventComplete(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EventMastToC)
			{
				#region ID_CYLERIX_FISHING_EventMastToC
				CYLERIX_FISHING_EventMastToC msg = (CYLERIX_FISHING_EventMastToC)message;

				EventData._DebugPrint(msg);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEventMast(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EventUserInfoToC)
			{
				#region ID_CYLERIX_FISHING_EventUserInfoToC
				CYLERIX_FISHING_EventUserInfoToC msg = (CYLERIX_FISHING_EventUserInfoToC)message;
	
				NetUser._DebugPrint(msg);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEventUserInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_AddHSPFriendToC)
			{
				#region ID_CYLERIX_LBBY_AddHSPFriendToC
				CYLERIX_LBBY_AddHSPFriendToC msg = (CYLERIX_LBBY_AddHSPFriendToC)message;
				
				foreach (long eachMemberNo in msg.vecMemberNo)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAddHSPFriend(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_RollingBannerMastToC)
			{
				#region ID_CYLERIX_FISHING_RollingBannerMastToC
				CYLERIX_FISHING_RollingBannerMastToC msg = (CYLERIX_FISHING_RollingBannerMastToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetRollingBannerMast(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GameOptionToC)
			{
				#region ID_CYLERIX_FISHING_GameOptionToC
				CYLERIX_FISHING_GameOptionToC msg = (CYLERIX_FISHING_GameOptionToC)message;
				
				foreach (KeyValuePair<string, string> each in msg.mapData)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGameOption(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_LvUpDiscountShopCloseToC)
			{
				#region ID_CYLERIX_FISHING_LvUpDiscountShopCloseToC
				CYLERIX_FISHING_LvUpDiscountShopCloseToC msg = (CYLERIX_FISHING_LvUpDiscountShopCloseToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetLvUpDiscountShopClose(msg) == false)
					{
						break;
					}
				}
			    #endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_LvUpDiscountShopInfoToC)
			{
				#region ID_CYLERIX_FISHING_LvUpDiscountShopInfoToC
				CYLERIX_FISHING_LvUpDiscountShopInfoToC msg = (CYLERIX_FISHING_LvUpDiscountShopInfoToC)message;
				
				foreach (_FISHING_LvUpDiscountShopInfo info in msg.vecItemInfo)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetLvUpDiscountShopInfo(msg) == false)
					{
						break;
					}
				}
			    #endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishNoticeCheerToC)
			{
				#region ID_CYLERIX_FISHING_FishNoticeCheerToC
				CYLERIX_FISHING_FishNoticeCheerToC msg = (CYLERIX_FISHING_FishNoticeCheerToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishNoticeCheer(msg) == false)
					{
						break;
					}
				}
			    #endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishingNoticeToC)
			{
				#region ID_CYLERIX_FISHING_FishingNoticeToC
				CYLERIX_FISHING_FishingNoticeToC msg = (CYLERIX_FISHING_FishingNoticeToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishingNotice(msg) == false)
					{
						break;
					}
				}
			    #endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_VisitFriendToC)
			{
				#region ID_CYLERIX_FISHING_VisitFriendToC
				CYLERIX_FISHING_VisitFriendToC msg = (CYLERIX_FISHING_VisitFriendToC)message;
				
				NetUser._DebugPrintCatchedFish(msg.userInfo.lstFishingLogInfo);
				NetUser._DebugPrintFishTank(msg.userInfo.lstFishTank);
				NetUser._DebugPrintAquariumInfo(msg.userInfo.listAquarium);
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetVisitFriend(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MoveFromFishTankToAquariumToC)
			{
				#region ID_CYLERIX_FISHING_MoveFromFishTankToAquariumToC
				CYLERIX_FISHING_MoveFromFishTankToAquariumToC msg = (CYLERIX_FISHING_MoveFromFishTankToAquariumToC)message;
				
				NetUser._DebugPrint(msg.fishInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMoveFromFishTankToAquarium(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ItemMastInfoToC)
			{
				#region ID_CYLERIX_FISHING_ItemMastInfoToC
				CYLERIX_FISHING_ItemMastInfoToC msg = (CYLERIX_FISHING_ItemMastInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetItemMastInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Common_FishMastInfoToC)
			{
				#region ID_CYLERIX_FISHING_Common_FishMastInfoToC
				CYLERIX_FISHING_Common_FishMastInfoToC msg = (CYLERIX_FISHING_Common_FishMastInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishMastInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Common_FishTypeMastInfoToC)
			{
				#region ID_CYLERIX_FISHING_Common_FishTypeMastInfoToC
				CYLERIX_FISHING_Common_FishTypeMastInfoToC msg = (CYLERIX_FISHING_Common_FishTypeMastInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishTypeMastInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FisheryListToC)
			{
				#region FISHING_FisheryListToC
				CYLERIX_FISHING_FisheryListToC msg = (CYLERIX_FISHING_FisheryListToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFisheryList(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ItemUseToC)
			{
				#region ID_CYLERIX_FISHING_ItemUseToC
				CYLERIX_FISHING_ItemUseToC msg = (CYLERIX_FISHING_ItemUseToC)message;
				
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetItemUse(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_QuestMastListToC)
			{
				#region ID_CYLERIX_FISHING_QuestMastListToC
				CYLERIX_FISHING_QuestMastListToC msg = (CYLERIX_FISHING_QuestMastListToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishingQuestMastList(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_QuestProgressInfoToC)
			{
				#region ID_CYLERIX_FISHING_QuestProgressInfoToC
				CYLERIX_FISHING_QuestProgressInfoToC msg = (CYLERIX_FISHING_QuestProgressInfoToC)message;
				// Quest progress is copied into QuestData before any handler runs, so handlers
				// read the new lists. GROUP_MAIN updates the main list, GROUP_ONEDAY the one-day
				// list, and ALL all three lists; any other request type changes nothing.
				if (msg.nReqType == (int)QuestData.QuestType.GROUP_MAIN)
				{
					QuestData.m_lstMainQuestProgressInfo = msg.lstMainQuestProgressInfo;
				}
				else if (msg.nReqType == (int)QuestData.QuestType.GROUP_ONEDAY)
				{
					QuestData.m_lstOnedayQuestProgressInfo = msg.lstOnedayQuestProgressInfo;
				}
				else if (msg.nReqType == (int)QuestData.QuestType.ALL)
				{
					QuestData.m_lstMainQuestProgressInfo = msg.lstMainQuestProgressInfo;
					QuestData.m_lstOnedayQuestProgressInfo = msg.lstOnedayQuestProgressInfo;
					QuestData.m_lstSubQuestProgressInfo = msg.lstSubQuestProgressInfo;
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetQuestProgressInfo(msg) == false)
					{
						break;
					}
				}
				// The tutorial is told that quest data changed after the chain, even if a handler
				// stopped it early.
				TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED);
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_QuestAcceptToC)
			{
				#region ID_CYLERIX_FISHING_QuestAcceptToC
				CYLERIX_FISHING_QuestAcceptToC msg = (CYLERIX_FISHING_QuestAcceptToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetQuestAccept(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_LandingQuestProgressInfoToC)
			{
				#region ID_CYLERIX_FISHING_LandingQuestProgressInfoToC
				CYLERIX_FISHING_LandingQuestProgressInfoToC msg = (CYLERIX_FISHING_LandingQuestProgressInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetLandingQuestProgressInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_QuestCompleteRewardToC)
			{
				#region ID_CYLERIX_FISHING_QuestCompleteRewardToC
				CYLERIX_FISHING_QuestCompleteRewardToC msg = (CYLERIX_FISHING_QuestCompleteRewardToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetQuestCompleteReward(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_IsFirstLoginTodayToC)
			{
				#region ID_CYLERIX_FISHING_IsFirstLoginTodayToC
				CYLERIX_FISHING_IsFirstLoginTodayToC msg = (CYLERIX_FISHING_IsFirstLoginTodayToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetIsFirstLoginToday(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_QuestCompleteToC)
			{
				#region ID_CYLERIX_FISHING_QuestCompleteToC
				// OnNetQuestComplete may park this message at the head and return false, so screen
				// handlers see it only when it is not deferred.
				CYLERIX_FISHING_QuestCompleteToC msg = (CYLERIX_FISHING_QuestCompleteToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetQuestComplete(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_CompetitionResult_RankInfoToC)
			{
				#region ID_CYLERIX_FISHING_CompetitionResult_RankInfoToC
				CYLERIX_FISHING_CompetitionResult_RankInfoToC msg = (CYLERIX_FISHING_CompetitionResult_RankInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCompetitionResult_RankInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_CompetitionResult_RankInfoPushToC)
			{
				#region ID_CYLERIX_FISHING_CompetitionResult_RankInfoPushToC
				CYLERIX_FISHING_CompetitionResult_RankInfoPushToC msg = (CYLERIX_FISHING_CompetitionResult_RankInfoPushToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCompetitionResult_RankInfoPush(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_CompetitionInfoMainPushToC)
			{
				#region ID_CYLERIX_FISHING_CompetitionInfoMainPushToC
				CYLERIX_FISHING_CompetitionInfoMainPushToC msg = (CYLERIX_FISHING_CompetitionInfoMainPushToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCompetitionInfoMainPush(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_CompetitionJackpotPushToC)
			{
				#region ID_CYLERIX_FISHING_CompetitionJackpotPushToC
				CYLERIX_FISHING_CompetitionJackpotPushToC msg = (CYLERIX_FISHING_CompetitionJackpotPushToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCompetitionJackpotPush(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_CompectCompetitionPushInfoToC)
			{
				#region ID_CYLERIX_FISHING_CompectCompetitionPushInfoToC
				CYLERIX_FISHING_CompectCompetitionPushInfoToC msg = (CYLERIX_FISHING_CompectCompetitionPushInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCompectCompetitionPushInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ChangeWeatherPushToC)
			{
				#region ID_CYLERIX_FISHING_ChangeWeatherPushToC
				CYLERIX_FISHING_ChangeWeatherPushToC msg = (CYLERIX_FISHING_ChangeWeatherPushToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetChangeWeatherPush(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_UpgradeItemToC)
			{
				#region ID_CYLERIX_FISHING_UpgradeItemToC
				CYLERIX_FISHING_UpgradeItemToC msg = (CYLERIX_FISHING_UpgradeItemToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetUpgradeItem(msg) == false)
					{
						break;
					}
				}
			    #endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_UpgradeItemInfoToC)
			{
				#region ID_CYLERIX_FISHING_UpgradeItemInfoToC
				CYLERIX_FISHING_UpgradeItemInfoToC msg = (CYLERIX_FISHING_UpgradeItemInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetUpgradeItemInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishingLog_MastToC)
			{
				#region ID_CYLERIX_FISHING_FishingLog_MastToC
				CYLERIX_FISHING_FishingLog_MastToC msg = (CYLERIX_FISHING_FishingLog_MastToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishingLogMast(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FirstPublicRankingInfoToC)
			{
				#region ID_CYLERIX_FISHING_FirstPublicRankingInfoToC
				CYLERIX_FISHING_FirstPublicRankingInfoToC msg = (CYLERIX_FISHING_FirstPublicRankingInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFirstPublicRankingInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_UserFishRankToC)
			{
				#region ID_CYLERIX_FISHING_UserFishRankToC
				CYLERIX_FISHING_UserFishRankToC msg = (CYLERIX_FISHING_UserFishRankToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetUserFishRank(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_CharMastInfoListToC)
			{
				#region ID_CYLERIX_LBBY_CharMastInfoListToC
				CYLERIX_LBBY_CharMastInfoListToC msg = (CYLERIX_LBBY_CharMastInfoListToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCharMastInfoList(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Common_MemberInfoToC)
			{
				#region ID_CYLERIX_FISHING_Common_MemberInfoToC
				CYLERIX_FISHING_Common_MemberInfoToC msg = (CYLERIX_FISHING_Common_MemberInfoToC)message;

				NetUser._DebugPrintFishTank(msg.userInfo.lstFishTank);
				NetUser._DebugPrintAquariumInfo(msg.userInfo.listAquarium);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCommon_MemberInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_VisitIncentiveCouponToC)
			{
				#region ID_CYLERIX_FISHING_VisitIncentiveCouponToC
				CYLERIX_FISHING_VisitIncentiveCouponToC msg = (CYLERIX_FISHING_VisitIncentiveCouponToC)message;

				ItemData._DebugPrint(msg.itemInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetVisitIncentiveCoupon(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SetCharacterInfoToC)
			{
				#region ID_CYLERIX_FISHING_SetCharacterInfoToC
				CYLERIX_FISHING_SetCharacterInfoToC msg = (CYLERIX_FISHING_SetCharacterInfoToC)message;
				
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSetCharacterInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetCharInfoListToC)
			{
				#region ID_CYLERIX_FISHING_GetCharInfoListToC
				CYLERIX_FISHING_GetCharInfoListToC msg = (CYLERIX_FISHING_GetCharInfoListToC)message;

				if (msg.mapCharInfo.ContainsKey(0))
				{
					_FISHING_CharInfo m = msg.mapCharInfo[0];
					if (m != null)
					{
						ItemData._DebugPrint(m.itemList);
					}
				}
				if (msg.mapCharInfo.ContainsKey(1))
				{
					_FISHING_CharInfo m = msg.mapCharInfo[1];
					if (m != null)
					{
						ItemData._DebugPrint(m.itemList);
					}
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetCharInfoList(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MoveGameMainToC)
			{
				#region ID_CYLERIX_FISHING_MoveGameMainToC
				CYLERIX_FISHING_MoveGameMainToC msg = (CYLERIX_FISHING_MoveGameMainToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMoveGameMain(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishingLog_By_FisheryPointToC)
			{
				#region ID_CYLERIX_FISHING_FishingLog_By_FisheryPointToC
				CYLERIX_FISHING_FishingLog_By_FisheryPointToC msg = (CYLERIX_FISHING_FishingLog_By_FisheryPointToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishingLogByFisheryPoint(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MOVE_WorldMapToC)
			{
				#region ID_CYLERIX_FISHING_MOVE_WorldMapToC
				CYLERIX_FISHING_MOVE_WorldMapToC msg = (CYLERIX_FISHING_MOVE_WorldMapToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMoveWorldMap(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_WorldMapInfoPushToC)
			{
				#region ID_CYLERIX_FISHING_WorldMapInfoPushToC
				CYLERIX_FISHING_WorldMapInfoPushToC msg = (CYLERIX_FISHING_WorldMapInfoPushToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetWorldMapInfoPush(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_BuyTicketToC)
			{
				#region ID_CYLERIX_FISHING_BuyTicketToC
				CYLERIX_FISHING_BuyTicketToC msg = (CYLERIX_FISHING_BuyTicketToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetBuyTicket(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetTicketStateToC)
			{
				#region ID_CYLERIX_FISHING_GetTicketStateToC
				CYLERIX_FISHING_GetTicketStateToC msg = (CYLERIX_FISHING_GetTicketStateToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetTicketState(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SpecialMapInfoToC)
			{
				#region ID_CYLERIX_FISHING_SpecialMapInfoToC
				CYLERIX_FISHING_SpecialMapInfoToC msg = (CYLERIX_FISHING_SpecialMapInfoToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSpecialMapInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetSpecialFisheryInfoToC)
			{
				#region ID_CYLERIX_FISHING_GetSpecialFisheryInfoToC
				CYLERIX_FISHING_GetSpecialFisheryInfoToC msg = (CYLERIX_FISHING_GetSpecialFisheryInfoToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetSpecialFisheryInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FisheryPointBossRankToC)
			{
				#region ID_CYLERIX_FISHING_FisheryPointBossRankToC
				CYLERIX_FISHING_FisheryPointBossRankToC msg = (CYLERIX_FISHING_FisheryPointBossRankToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFisheryPointBossRank(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Enter_FisheryInfoToC)
			{
				#region ID_CYLERIX_FISHING_Enter_FisheryInfoToC
				CYLERIX_FISHING_Enter_FisheryInfoToC msg = (CYLERIX_FISHING_Enter_FisheryInfoToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMove_FisheryInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EXIT_FisheryInfoToC)
			{
				#region ID_CYLERIX_FISHING_EXIT_FisheryInfoToC
				CYLERIX_FISHING_EXIT_FisheryInfoToC msg = (CYLERIX_FISHING_EXIT_FisheryInfoToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEXIT_FisheryInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ReHookingFishToC)
			{
				#region ID_CYLERIX_FISHING_ReHookingFishToC
				CYLERIX_FISHING_ReHookingFishToC msg = (CYLERIX_FISHING_ReHookingFishToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetReHookingFish(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GAME_CastingToC)
			{
				#region ID_CYLERIX_FISHING_GAME_CastingToC
				CYLERIX_FISHING_GAME_CastingToC msg = (CYLERIX_FISHING_GAME_CastingToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGAME_Casting(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GAME_LandingToC)
			{
				#region ID_CYLERIX_FISHING_GAME_LandingToC
				CYLERIX_FISHING_GAME_LandingToC msg = (CYLERIX_FISHING_GAME_LandingToC)message;

				NetUser._DebugPrintFishTank(msg.updatedUserInfo.fishTank);
				ItemData._DebugPrint(msg.lstItemList);
				ItemData._DebugPrint(msg.updatedUserInfo.lstUseItemResult);

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGAME_Landing(msg) == false)
					{
						break;
					}
				}

				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_RELEASE_FishToC)
			{
				#region ID_CYLERIX_FISHING_RELEASE_FishToC
				CYLERIX_FISHING_RELEASE_FishToC msg = (CYLERIX_FISHING_RELEASE_FishToC)message;

				NetUser._DebugPrint(msg.fishTank);

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetRELEASE_Fish(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MoveShopToC)
			{
				#region ID_CYLERIX_FISHING_MoveShopToC
				CYLERIX_FISHING_MoveShopToC msg = (CYLERIX_FISHING_MoveShopToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMoveShop(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MemberItemListToC)
			{
				#region ID_CYLERIX_FISHING_MemberItemListToC
				CYLERIX_FISHING_MemberItemListToC msg = (CYLERIX_FISHING_MemberItemListToC)message;
				
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMemberItemList(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FixItemToC)
			{
				#region ID_CYLERIX_FISHING_FixItemToC
				CYLERIX_FISHING_FixItemToC msg = (CYLERIX_FISHING_FixItemToC)message;
				
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFixItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_BuyItemResultToC)
			{
				#region ID_CYLERIX_FISHING_BuyItemResultToC
				CYLERIX_FISHING_BuyItemResultToC msg = (CYLERIX_FISHING_BuyItemResultToC)message;
				
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetBuyItemResult(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SetItemSlotToC)
			{
				#region ID_CYLERIX_FISHING_SetItemSlotToC
				CYLERIX_FISHING_SetItemSlotToC msg = (CYLERIX_FISHING_SetItemSlotToC)message;
				
				ItemData._DebugPrint(msg.listItemResult);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSetItemSlot(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SaleItemResultToC)
			{
				#region ID_CYLERIX_FISHING_SaleItemResultToC
				CYLERIX_FISHING_SaleItemResultToC msg = (CYLERIX_FISHING_SaleItemResultToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSaleItemResult(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SaleFishResultToC)
			{
				#region ID_CYLERIX_FISHING_SaleFishResultToC
				CYLERIX_FISHING_SaleFishResultToC msg = (CYLERIX_FISHING_SaleFishResultToC)message;
				
				NetUser._DebugPrintFishTank(msg.lstFishTank);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSaleFishResult(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetOneDayInfoToC)
			{
				#region ID_CYLERIX_FISHING_GetOneDayInfoToC
				CYLERIX_FISHING_GetOneDayInfoToC msg = (CYLERIX_FISHING_GetOneDayInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetOneDayInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_Move_RandMachineToC)
			{
				#region ID_CYLERIX_FISHING_Move_RandMachineToC
				CYLERIX_FISHING_Move_RandMachineToC msg = (CYLERIX_FISHING_Move_RandMachineToC)message;
				NetUser._DebugPrintRandMachineResultInfo(msg.vecInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMoveRandMachine(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetRandToC)
			{
				#region ID_CYLERIX_FISHING_GetRandToC
				CYLERIX_FISHING_GetRandToC msg = (CYLERIX_FISHING_GetRandToC)message;

				ItemData._DebugPrint(msg.lstCoupon);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetRand(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SaleAquariumFishToC)
			{
				#region ID_CYLERIX_FISHING_SaleAquariumFishToC
				CYLERIX_FISHING_SaleAquariumFishToC msg = (CYLERIX_FISHING_SaleAquariumFishToC)message;
				
				foreach (long llSeq in msg.lstFishSeq)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSaleAquariumFish(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SetAquariumProfileFishToC)
			{
				#region ID_CYLERIX_FISHING_SetAquariumProfileFishToC
				CYLERIX_FISHING_SetAquariumProfileFishToC msg = (CYLERIX_FISHING_SetAquariumProfileFishToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSetAquariumProfileFish(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumMoveFishToC)
			{
				#region ID_CYLERIX_FISHING_AquariumMoveFishToC
				CYLERIX_FISHING_AquariumMoveFishToC msg = (CYLERIX_FISHING_AquariumMoveFishToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumMoveFish(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_BuyAquariumToC)
			{
				#region ID_CYLERIX_FISHING_BuyAquariumToC
				CYLERIX_FISHING_BuyAquariumToC msg = (CYLERIX_FISHING_BuyAquariumToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetBuyAquarium(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumInfoToC)
			{
				#region ID_CYLERIX_FISHING_AquariumInfoToC
				CYLERIX_FISHING_AquariumInfoToC msg = (CYLERIX_FISHING_AquariumInfoToC)message;
				
				NetUser._DebugPrintAquariumInfo(msg.listAquarium);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_HSPGetReceivedMailsByPageToC)
			{
				#region ID_CYLERIX_LBBY_HSPGetReceivedMailsByPageToC
				CYLERIX_LBBY_HSPGetReceivedMailsByPageToC msg = (CYLERIX_LBBY_HSPGetReceivedMailsByPageToC)message;
				
				int i = 0;
				foreach (_HSPMail mail in msg.vecMail)
				{
					if (0 < mail.mailContent.listItem.Count)
					{
						// Reads the first attachment whenever the list is not empty; the attachments
						// are keyed from 1.
						_HSPMailAttachItemInfo itemInfo = mail.mailContent.listItem[1];
					}
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetReceivedMails(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_HSPGetSentMailsByPageToC)
			{
				#region ID_CYLERIX_LBBY_HSPGetSentMailsByPageToC
				CYLERIX_LBBY_HSPGetSentMailsByPageToC msg = (CYLERIX_LBBY_HSPGetSentMailsByPageToC)message;
				
				int i = 0;
				foreach (_HSPMail mail in msg.vecMail)
				{
					if (0 < mail.mailContent.listItem.Count)
					{
						_HSPMailAttachItemInfo itemInfo = mail.mailContent.listItem[1];
					}
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetSentMails(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_HSPSendMailToC)
			{
				#region ID_CYLERIX_LBBY_HSPSendMailToC
				CYLERIX_LBBY_HSPSendMailToC msg = (CYLERIX_LBBY_HSPSendMailToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSendMail(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC)
			{
				#region ID_CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC
				CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC msg = (CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC)message;
				
				string log = "Success:";
				foreach (long llMailNo in msg.lstSuccessMailNo)
				{
					log += llMailNo.ToString() + ",";
				}
				log += "\nFail:";
				foreach (long llMailNo in msg.lstFailMailNo)
				{
					log += llMailNo.ToString() + ",";
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetDeleteMail(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC)
			{
				#region ID_CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC
				CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC msg = (CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetMailItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_LBBY_HSPGetNewMailCountToC)
			{
				#region ID_CYLERIX_LBBY_HSPGetNewMailCountToC
				CYLERIX_LBBY_HSPGetNewMailCountToC msg = (CYLERIX_LBBY_HSPGetNewMailCountToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetNewMailCount(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MoveHallOfFameToC)
			{
				#region ID_CYLERIX_FISHING_MoveHallOfFameToC
				CYLERIX_FISHING_MoveHallOfFameToC msg = (CYLERIX_FISHING_MoveHallOfFameToC)message;
				DebugPrint(msg.vecHallInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMoveHallOfFame(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishingRareKingInfoToC)
			{
				#region ID_CYLERIX_FISHING_FishingRareKingInfoToC
				CYLERIX_FISHING_FishingRareKingInfoToC msg = (CYLERIX_FISHING_FishingRareKingInfoToC)message;
				DebugPrint(msg.myInfo);
				DebugPrint(msg.vecInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishingRareKingInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishingEventKingInfoToC)
			{
				#region ID_CYLERIX_FISHING_FishingEventKingInfoToC
				CYLERIX_FISHING_FishingEventKingInfoToC msg = (CYLERIX_FISHING_FishingEventKingInfoToC)message;
				DebugPrint(msg.myInfo);
				DebugPrint(msg.vecInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetFishingEventKingInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_FishingMajorityKingInfoToC)
			{
				#region ID_CYLERIX_FISHING_FishingMajorityKingInfoToC
				CYLERIX_FISHING_FishingMajorityKingInfoToC msg = (CYLERIX_FISHING_FishingMajorityKingInfoToC)message;
				DebugPrint(msg.myInfo);
				DebugPrint(msg.vecInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMajorityKingInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GiveItemToC)
			{
				#region ID_CYLERIX_FISHING_GiveItemToC
				CYLERIX_FISHING_GiveItemToC msg = (CYLERIX_FISHING_GiveItemToC)message;

				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGiveItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EnhanchingMastInfoToC)
			{
				#region ID_CYLERIX_FISHING_EnhanchingMastInfoToC
				CYLERIX_FISHING_EnhanchingMastInfoToC msg = (CYLERIX_FISHING_EnhanchingMastInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEnhancingMastInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EnhanchingItemToC)
			{
				#region ID_CYLERIX_FISHING_EnhanchingItemToC
				CYLERIX_FISHING_EnhanchingItemToC msg = (CYLERIX_FISHING_EnhanchingItemToC)message;
				ItemData._DebugPrint(msg.lstItem);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEnhancingItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EnhancingFailedConfirmToC)
			{
				#region ID_CYLERIX_FISHING_EnhancingFailedConfirmToC
				CYLERIX_FISHING_EnhancingFailedConfirmToC msg = (CYLERIX_FISHING_EnhancingFailedConfirmToC)message;
				ItemData._DebugPrint(msg.item);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEnhancingFailedConfirm(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_RevertEnhanchingItemToC)
			{
				#region ID_CYLERIX_FISHING_RevertEnhanchingItemToC
				CYLERIX_FISHING_RevertEnhanchingItemToC msg = (CYLERIX_FISHING_RevertEnhanchingItemToC)message;
				
				ItemData._DebugPrint(msg.lstItem);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetRevertEnhancingItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_BuyAquariumFishToC)
			{
				#region ID_CYLERIX_FISHING_BuyAquariumFishToC
				CYLERIX_FISHING_BuyAquariumFishToC msg = (CYLERIX_FISHING_BuyAquariumFishToC)message;

				NetUser._DebugPrint(msg.fishingLogInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetBuyAquariumFish(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumProduceInfoToC)
			{
				#region ID_CYLERIX_FISHING_AquariumProduceInfoToC
				CYLERIX_FISHING_AquariumProduceInfoToC msg = (CYLERIX_FISHING_AquariumProduceInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumProduceInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetAquariumStackedPointToC)
			{
				#region ID_CYLERIX_FISHING_GetAquariumStackedPointToC
				CYLERIX_FISHING_GetAquariumStackedPointToC msg = (CYLERIX_FISHING_GetAquariumStackedPointToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetAquariumStackedPoint(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SetAquariumProfileAquariumToC)
			{
				#region ID_CYLERIX_FISHING_SetAquariumProfileAquariumToC
				CYLERIX_FISHING_SetAquariumProfileAquariumToC msg = (CYLERIX_FISHING_SetAquariumProfileAquariumToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSetAquariumProfileAquarium(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_VisitFriendAquariumToC)
			{
				#region ID_CYLERIX_FISHING_VisitFriendAquariumToC
				CYLERIX_FISHING_VisitFriendAquariumToC msg = (CYLERIX_FISHING_VisitFriendAquariumToC)message;

				foreach (KeyValuePair<long, _FISHING_SERVER_SocialPointInfo> eachKV in msg.socialPoint.mapPoint)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetVisitFriendAquarium(msg) == false)
					{
						break;
					}
				}

				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ExchangeInfoToC)
			{
				#region ID_CYLERIX_FISHING_ExchangeInfoToC
				CYLERIX_FISHING_ExchangeInfoToC msg = (CYLERIX_FISHING_ExchangeInfoToC)message;
				
				foreach (long llItemId in msg.vecItemId)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetExchangeInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ExchangeToC)
			{
				#region ID_CYLERIX_FISHING_ExchangeToC
				CYLERIX_FISHING_ExchangeToC msg = (CYLERIX_FISHING_ExchangeToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetExchange(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AddAquariumSlotToC)
			{
				#region ID_CYLERIX_FISHING_AddAquariumSlotToC
				CYLERIX_FISHING_AddAquariumSlotToC msg = (CYLERIX_FISHING_AddAquariumSlotToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAddAquariumSlot(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_XDR_GaeaPromotionMastDataToC)
			{
				#region ID_XDR_GaeaPromotionMastDataToC
				XDR_GaeaPromotionMastDataToC msg = (XDR_GaeaPromotionMastDataToC)message;
				
				foreach (_GaeaPromotionMastInfo info in msg.listPromotionMastInfo)
				{
				}
				
				foreach (_GaeaPromotionUserInfo info in msg.listPromotionUserInfo)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGaeaPromotionMastData(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumSetMastInfoToC)
			{
				#region ID_CYLERIX_FISHING_AquariumSetMastInfoToC
				CYLERIX_FISHING_AquariumSetMastInfoToC msg = (CYLERIX_FISHING_AquariumSetMastInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumSetMastInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumSetProduceInfoToC)
			{
				#region ID_CYLERIX_FISHING_AquariumSetProduceInfoToC
				CYLERIX_FISHING_AquariumSetProduceInfoToC msg = (CYLERIX_FISHING_AquariumSetProduceInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumSetProduceInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC)
			{
				#region ID_CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC
				CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg = (CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC)message;
				AquariumSetData._DebugPrint(msg.vecAquariumSetCollectionProduceInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumSetCollectionProduceRefresh(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC)
			{
				#region ID_CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC
				CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg = (CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC)message;
				
				ItemData._DebugPrint(msg.lstRewardItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetAquariumSetCollectionProduceItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetAquariumStackPointAllToC)
			{
				#region ID_CYLERIX_FISHING_GetAquariumStackPointAllToC
				CYLERIX_FISHING_GetAquariumStackPointAllToC msg = (CYLERIX_FISHING_GetAquariumStackPointAllToC)message;
				DebugPrint(msg.vecInfo);

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetAquariumStackPointAll(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_CheckContestStateToC)
			{
				#region ID_CYLERIX_FISHING_CheckContestStateToC
				CYLERIX_FISHING_CheckContestStateToC msg = (CYLERIX_FISHING_CheckContestStateToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetCheckContestState(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetAquariumSetProduceAllToC)
			{
				#region ID_CYLERIX_FISHING_GetAquariumSetProduceAllToC
				CYLERIX_FISHING_GetAquariumSetProduceAllToC msg = (CYLERIX_FISHING_GetAquariumSetProduceAllToC)message;
				DebugPrint(msg.vecInfo);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetAquariumSetProduceAll(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AchieveMastToC)
			{
				#region ID_CYLERIX_FISHING_AchieveMastToC
				CYLERIX_FISHING_AchieveMastToC msg = (CYLERIX_FISHING_AchieveMastToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAchieveMast(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_User_AchieveInfoToC)
			{
				#region ID_CYLERIX_FISHING_User_AchieveInfoToC
				CYLERIX_FISHING_User_AchieveInfoToC msg = (CYLERIX_FISHING_User_AchieveInfoToC)message;
				AchieveData._DebugPrint(msg.vecAchieve);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAchieveInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_User_AchieveSelectedToC)
			{
				#region ID_CYLERIX_FISHING_User_AchieveSelectedToC
				CYLERIX_FISHING_User_AchieveSelectedToC msg = (CYLERIX_FISHING_User_AchieveSelectedToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAchieveSelected(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_User_AchieveCompleteToC)
			{
				#region ID_CYLERIX_FISHING_User_AchieveCompleteToC
				CYLERIX_FISHING_User_AchieveCompleteToC msg = (CYLERIX_FISHING_User_AchieveCompleteToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAchieveComplete(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumExtraDataToC)
			{
				#region ID_CYLERIX_FISHING_AquariumExtraDataToC
				CYLERIX_FISHING_AquariumExtraDataToC msg = (CYLERIX_FISHING_AquariumExtraDataToC)message;

				NetUser._DebugPrint(msg.mapData);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumExtraData(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_AquariumChangeNameToC)
			{
				#region ID_CYLERIX_FISHING_AquariumChangeNameToC
				CYLERIX_FISHING_AquariumChangeNameToC msg = (CYLERIX_FISHING_AquariumChangeNameToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetAquariumChangeName(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_InGameEvt_GetRewardToC)
			{
				#region ID_CYLERIX_FISHING_InGameEvt_GetRewardToC
				CYLERIX_FISHING_InGameEvt_GetRewardToC msg = (CYLERIX_FISHING_InGameEvt_GetRewardToC)message;
				
				ItemData._DebugPrint(msg.lstItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetInGameEvt_GetReward(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC)
			{
				#region ID_CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC
				CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC msg = (CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetInGameEvt_GetRewardLater(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_QuestCountInfoToC)
			{
				#region ID_CYLERIX_FISHING_QuestCountInfoToC
				CYLERIX_FISHING_QuestCountInfoToC msg = (CYLERIX_FISHING_QuestCountInfoToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetQuestCountInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_BreakItemToC)
			{
				#region ID_CYLERIX_FISHING_BreakItemToC
				CYLERIX_FISHING_BreakItemToC msg = (CYLERIX_FISHING_BreakItemToC)message;
				
				ItemData._DebugPrint(msg.itemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetBreakItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MixPartsToC)
			{
				#region ID_CYLERIX_FISHING_MixPartsToC
				CYLERIX_FISHING_MixPartsToC msg = (CYLERIX_FISHING_MixPartsToC)message;
				
				foreach (long llUsedPartSeq in msg.lstUsedPartsSeq)
				{
				}
				
				ItemData._DebugPrint(msg.getItemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMixParts(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ReleaseFishFromAquariumToC)
			{
				#region ID_CYLERIX_FISHING_ReleaseFishFromAquariumToC
				CYLERIX_FISHING_ReleaseFishFromAquariumToC msg = (CYLERIX_FISHING_ReleaseFishFromAquariumToC)message;
				
				foreach (long llItemId in msg.lstItemId)
				{
				}
				
				foreach (int nCnt in msg.lstItemCnt)
				{
				}
				
				foreach (long llFishSeq in msg.lstFishSeq)
				{
				}
				
				ItemData._DebugPrint(msg.itemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetReleaseFishFromAquarium(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_ReleaseFishFromTankToC)
			{
				#region ID_CYLERIX_FISHING_ReleaseFishFromTankToC
				CYLERIX_FISHING_ReleaseFishFromTankToC msg = (CYLERIX_FISHING_ReleaseFishFromTankToC)message;
				
				foreach (long llFishSeq in msg.lstFishSeq)
				{
				}
				
				ItemData._DebugPrint(msg.itemList);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetReleaseFishFromTank(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SubQuestGetToC)
			{
				#region ID_CYLERIX_FISHING_SubQuestGetToC
				CYLERIX_FISHING_SubQuestGetToC msg = (CYLERIX_FISHING_SubQuestGetToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSubQuestGet(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_SubQuestGiveupToC)
			{
				#region ID_CYLERIX_FISHING_SubQuestGiveupToC
				CYLERIX_FISHING_SubQuestGiveupToC msg = (CYLERIX_FISHING_SubQuestGiveupToC)message;
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetSubQuestGiveup(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetManyTimeGachaToC)
			{
				#region ID_CYLERIX_FISHING_GetManyTimeGachaToC
				CYLERIX_FISHING_GetManyTimeGachaToC msg = (CYLERIX_FISHING_GetManyTimeGachaToC)message;
				
				DebugPrint(msg.mapGachaItem);
				ItemData._DebugPrint(msg.lstCoupon);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetManyTimeGacha(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_EnterGachaToC)
			{
				#region ID_CYLERIX_FISHING_EnterGachaToC
				CYLERIX_FISHING_EnterGachaToC msg = (CYLERIX_FISHING_EnterGachaToC)message;
				
				DebugPrint(msg.mapGachaItem);

				foreach (KeyValuePair<int, long> eachKV in msg.mapCouponItemId)
				{
				}
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetEnterGacha(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_GetGachaItemToC)
			{
				#region ID_CYLERIX_FISHING_GetGachaItemToC
				CYLERIX_FISHING_GetGachaItemToC msg = (CYLERIX_FISHING_GetGachaItemToC)message;
				
				DebugPrint(msg.mapGachaItem);
				
				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetGetGachaItem(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else if (message.GetID() == ProtocolID.ID_CYLERIX_FISHING_MailExtraInfoToC)
			{
				#region ID_CYLERIX_FISHING_MailExtraInfoToC
				CYLERIX_FISHING_MailExtraInfoToC msg = (CYLERIX_FISHING_MailExtraInfoToC)message;

				for (m_handlerIndex = 0; m_handlerIndex < m_handlerList.Count; m_handlerIndex++)
				{
					if (m_handlerList[m_handlerIndex].OnNetMailExtraInfo(msg) == false)
					{
						break;
					}
				}
				#endregion
			}
			else
			{
			}
		}
	}
	
	public static void DebugPrint(List<FisingDefaultHallOfFameInfo> listInfo)
	{
		foreach (FisingDefaultHallOfFameInfo info in listInfo)
		{
			DebugPrint(info);
		}
	}
	
	public static void DebugPrint(FisingDefaultHallOfFameInfo info)
	{
	}
	
	public static void DebugPrint(List<FishingRareKingInfo> listInfo)
	{
		foreach (FishingRareKingInfo info in listInfo)
		{
			DebugPrint(info);
		}
	}
	
	/// <summary>
	/// King-info entries print their shared default info through the hall-of-fame overload before
	/// walking their extra key-value pairs.
	/// </summary>
	public static void DebugPrint(FishingRareKingInfo info)
	{
		DebugPrint(info.defaultinfo);
		
		foreach (KeyValuePair<string, string> extraInfo in info.mapExtraInfo)
		{
		}
	}
	
	public static void DebugPrint(List<FishingCompetitionKingInfo> listInfo)
	{
		foreach (FishingCompetitionKingInfo info in listInfo)
		{
			DebugPrint(info);
		}
	}
	
	public static void DebugPrint(FishingCompetitionKingInfo info)
	{
		DebugPrint(info.defaultinfo);
		
		foreach (KeyValuePair<string, string> extraInfo in info.mapExtraInfo)
		{
		}
	}
	
	public static void DebugPrint(List<FishingMajorityKingInfo> listInfo)
	{
		foreach (FishingMajorityKingInfo info in listInfo)
		{
			DebugPrint(info);
		}
	}
	
	public static void DebugPrint(FishingMajorityKingInfo info)
	{
		DebugPrint(info.defaultinfo);
		
		foreach (KeyValuePair<string, string> extraInfo in info.mapExtraInfo)
		{
		}
	}
	
	public static void DebugPrint(List<_FISHING_Aquarium_StackPoint> listInfo)
	{
		foreach (_FISHING_Aquarium_StackPoint info in listInfo)
		{
			DebugPrint(info);
		}
	}
	
	public static void DebugPrint(_FISHING_Aquarium_StackPoint info)
	{
	}
	
	public static void DebugPrint(List<CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC> listInfo)
	{
		foreach (CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC info in listInfo)
		{
			ItemData._DebugPrint(info.lstRewardItemList);
		}
	}
	
	public static void DebugPrint(Dictionary<int, _FISHING_GACHA_ITEM> mapInfo)
	{
		foreach (int each in mapInfo.Keys)
		{
			DebugPrint(mapInfo[each]);
		}
	}
	
	public static void DebugPrint(_FISHING_GACHA_ITEM info)
	{
	}
	
	/// <summary>
	/// True when this ID has never been throttled, or when at least MinIntervalToSendInMillisecond
	/// has passed since RecordLastlySent stored it. Example: last send at 10:00:00.000 and a check
	/// at 10:00:00.600 is refused; a check at 10:00:01.000 passes, since 1000 is not below 1000. It
	/// uses local time, so a clock change can lengthen or shorten the wait.
	/// </summary>
	private bool CheckInterval(int msgid)
	{
		DateTime n = System.DateTime.Now;
        
        if (m_dicLastlySent.ContainsKey(msgid) == true)
        {
        	if ((n - m_dicLastlySent[msgid]).TotalMilliseconds < MinIntervalToSendInMillisecond)
        	{
        		return false;
        	}
        	
        	return true;
        }
        
        return true;
	}
	
    /// <summary>
    /// Stores the current time for the ID, adding or overwriting. Callers run it right after
    /// relaying, whether or not the relay had a lobby to send through.
    /// </summary>
    private void RecordLastlySent(int msgid)
    {
		DateTime n = System.DateTime.Now;
        
        if (m_dicLastlySent.ContainsKey(msgid) == true)
        {
            m_dicLastlySent[msgid] = n;
        }
        else
        {
            m_dicLastlySent.Add(msgid, n);
        }
    }
	
	/// <summary>
	/// Every Send_ method that relays ends here. Messages go out only when there is no
	/// Disconnected.Lobby flavor and a lobby is joined; otherwise they are dropped with no error
	/// and no queue, so callers cannot tell a dropped request from a sent one.
	/// </summary>
	public void Send_XLobbyRelay(params XDR.IMessage[] messages)
	{
		if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
		}
    	else if (Caramel.instance.joinedLobby != null)
    	{
    	    Caramel.instance.controller.XLobbyRelay(messages);
    	}
    	else
    	{
    	}
	}
	
	/// <summary>
	/// Overload pairs follow one pattern: the parameter form builds the request and the message
	/// form relays it, so callers can also prebuild a message and pass it in.
	/// </summary>
	public void Send_ReqJoinAfter()
	{
		CYLERIX_FISHING_ReqJoinAfterToS msg = new CYLERIX_FISHING_ReqJoinAfterToS();
		Send_ReqJoinAfter(msg);
	}
	
	public void Send_ReqJoinAfter(CYLERIX_FISHING_ReqJoinAfterToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_HSPUpdate()
	{
		CYLERIX_FISHING_HSPUpdateToS msg = new CYLERIX_FISHING_HSPUpdateToS();
		Send_HSPUpdate(msg);
	}
	
	public void Send_HSPUpdate(CYLERIX_FISHING_HSPUpdateToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	#region Buddy-Fish
	public void Send_VisitFriend(long llMemberNo)
	{
		CYLERIX_FISHING_VisitFriendToS msg = new CYLERIX_FISHING_VisitFriendToS();
		msg.llMemberNo = llMemberNo;
		Send_VisitFriend(msg);
	}
	
	public void Send_VisitFriend(CYLERIX_FISHING_VisitFriendToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion
	
	#region Aquarium-Fish
	public void Send_MoveFromFishTankToAquarium(long llFishSeq, long llItemSeq)
	{
		CYLERIX_FISHING_MoveFromFishTankToAquariumToS msg = new CYLERIX_FISHING_MoveFromFishTankToAquariumToS();
		msg.llFishSeq = llFishSeq;
		msg.llItemSeq = llItemSeq;
		Send_MoveFromFishTankToAquarium(msg);
	}
	
	public void Send_MoveFromFishTankToAquarium(CYLERIX_FISHING_MoveFromFishTankToAquariumToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion
	
	#region ItemUse
	/// <summary>
	/// Always uses one item per request.
	/// </summary>
	public void Send_ItemUse(long llItemSeq)
	{
		CYLERIX_FISHING_ItemUseToS msg = new CYLERIX_FISHING_ItemUseToS();
		msg.llItemSeq = llItemSeq;
		msg.nCount = 1;
		Send_ItemUse(msg);
	}
	
	public void Send_ItemUse(CYLERIX_FISHING_ItemUseToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion
	
	#region MemberInfo
	public void Send_SelectCharInfo(int index)
	{
		CYLERIX_LBBY_SelectCharInfoToS msg = new CYLERIX_LBBY_SelectCharInfoToS();
		msg.nSelectCharIdx = index;
		Send_SelectCharInfo(msg);
	}
	
	public void Send_SelectCharInfo(CYLERIX_LBBY_SelectCharInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_GetCharInfoList()
	{
		CYLERIX_LBBY_GetCharInfoListToS msg = new CYLERIX_LBBY_GetCharInfoListToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SetCharacterInfo(uint gender)
	{
		CYLERIX_FISHING_SetCharacterInfoToS msg = new CYLERIX_FISHING_SetCharacterInfoToS();
		msg.nCharacterGender = gender;
		Send_SetCharacterInfo(msg);
	}
	
	public void Send_SetCharacterInfo(CYLERIX_FISHING_SetCharacterInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_MoveQuestAchieveMain(CYLERIX_FISHING_MoveQuestAchieveMainToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_MoveGameMain()
	{
		CYLERIX_FISHING_MoveGameMainToS msg = new CYLERIX_FISHING_MoveGameMainToS();
		Send_MoveGameMain(msg);
	}
	public void Send_MoveGameMain(CYLERIX_FISHING_MoveGameMainToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_Enter_FisheryInfo(int fisheryID, int nCompetitionType)
	{
		CYLERIX_FISHING_Enter_FisheryInfoToS msg = new CYLERIX_FISHING_Enter_FisheryInfoToS();
		msg.nFishingCompetitionType = nCompetitionType;
		msg.nFisheryId = fisheryID;
		Send_Enter_FisheryInfo(msg);
	}
	public void Send_Enter_FisheryInfo(CYLERIX_FISHING_Enter_FisheryInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_EXIT_FisheryInfo()
	{
		CYLERIX_FISHING_EXIT_FisheryInfoToS msg = new CYLERIX_FISHING_EXIT_FisheryInfoToS();
		Send_EXIT_FisheryInfo(msg);
	}
	public void Send_EXIT_FisheryInfo(CYLERIX_FISHING_EXIT_FisheryInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion

	#region Fishing

	public void Send_GAME_Casting(bool isNiceHook, bool isTutorial)
	{
		CYLERIX_FISHING_GAME_CastingToS msg = new CYLERIX_FISHING_GAME_CastingToS();
		msg.bNiceHook = isNiceHook;
		msg.bTutorial = isTutorial;
		Send_GAME_Casting(msg);
	}
	public void Send_GAME_Casting(CYLERIX_FISHING_GAME_CastingToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_GAME_Landing(bool fightingResult)
	{
		CYLERIX_FISHING_GAME_LandingToS msg = new CYLERIX_FISHING_GAME_LandingToS();
		msg.blsFightingResult = fightingResult;
		Send_GAME_Landing(msg);
	}
	/// <summary>
	/// Copies each fight statistic into its matching message field as a plain int, including the
	/// fields whose names begin with f.
	/// </summary>
	public void Send_GAME_Landing(
			bool fightingResult,
			int missCount,
			int defaultHP,
			int fishHP,
			int totalDamage,
			int attackCount,
			int bonusCount,
			int attackDamage,
			int criticalDamage,
			int criticalChance,
			int stunChance,
			int timeupChance,
			int poisonChance,
			int poisonDamage)
	{
		CYLERIX_FISHING_GAME_LandingToS msg = new CYLERIX_FISHING_GAME_LandingToS();
		msg.blsFightingResult = fightingResult;
		msg.nMissCnt = missCount;
		msg.nDefaultHP = defaultHP;
		msg.nFishTotalHP = fishHP;
		msg.nTotalDamage = totalDamage;
		msg.nAttackCount = attackCount;
		msg.nBonusHPCount = bonusCount;
		msg.nAttackDamage = attackDamage;
		msg.nCriticalDamage = criticalDamage;
		msg.nCriticalChance = criticalChance;
		msg.fStunChance = stunChance;
		msg.nTimeup = timeupChance;
		msg.fPoisonChance = poisonChance;
		msg.fPoisonDamage = poisonDamage;
		Send_GAME_Landing(msg);
	}
	public void Send_GAME_Landing(CYLERIX_FISHING_GAME_LandingToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_RELEASE_Fish(long llFishSeq)
	{
		CYLERIX_FISHING_RELEASE_FishToS msg = new CYLERIX_FISHING_RELEASE_FishToS();
		msg.llFishSeq = llFishSeq;
		Send_RELEASE_Fish(msg);
	}
	public void Send_RELEASE_Fish(CYLERIX_FISHING_RELEASE_FishToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	#endregion
	
	#region Shop
	public void Send_MoveShop(long llFriendMemberNo)
	{
		CYLERIX_FISHING_MoveShopToS msg = new CYLERIX_FISHING_MoveShopToS();
		msg.llFriendMemberNo = llFriendMemberNo;
		Send_MoveShop(msg);
	}
	
	public void Send_MoveShop(CYLERIX_FISHING_MoveShopToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion
	
	#region FixItem
	public void Send_FixItem(LinkedList<long> listllItemSeq, int nMeans)
	{
		CYLERIX_FISHING_FixItemToS msg = new CYLERIX_FISHING_FixItemToS();
		msg.listllItemSeq = listllItemSeq;
		msg.nMeans = nMeans;
		Send_FixItem(msg);
	}
	
	/// <summary>
	/// Stores the request after relaying it, so OnNetFixItem can log it. It is stored even when the
	/// relay dropped the message.
	/// </summary>
	public void Send_FixItem(CYLERIX_FISHING_FixItemToS msg)
	{
		foreach (long l in msg.listllItemSeq)
		{
		}
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
		m_lastFixItem = msg;
	}
	#endregion
	
	#region TUTORIAL
	public void Send_TutorialFinish()
	{
		CYLERIX_FISHING_TutorialFinishToS msg = new CYLERIX_FISHING_TutorialFinishToS();
		Send_TutorialFinish(msg);
	}
	
	public void Send_TutorialFinish(CYLERIX_FISHING_TutorialFinishToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion

	#region NoReward
	public void Send_MoveAcuarium()
	{
		CYLERIX_FISHING_MoveAcuariumToS msg = new CYLERIX_FISHING_MoveAcuariumToS();
		Send_MoveAcuarium(msg);
	}
	
	public void Send_MoveAcuarium(CYLERIX_FISHING_MoveAcuariumToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SetItemSlot(long llItemSeq, int nSlotNo, bool bSwitch)
	{
		CYLERIX_FISHING_SetItemSlotToS msg = new CYLERIX_FISHING_SetItemSlotToS();
		msg.llItemSeq = llItemSeq;
		msg.nSlotNo = nSlotNo;
		msg.bSwitch = bSwitch;
		Send_SetItemSlot(msg);
	}
	
	public void Send_SetItemSlot(CYLERIX_FISHING_SetItemSlotToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_BuyItem(long llItemId, int nCount, int nMeans)
	{
		CYLERIX_FISHING_BuyItemToS msg = new CYLERIX_FISHING_BuyItemToS();
		msg.llItemId = llItemId;
		msg.nCount = nCount;
		msg.nMeans = nMeans;
		Send_BuyItem(msg);
	}
	
	public void Send_BuyItem(CYLERIX_FISHING_BuyItemToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SaleItem(long llItemSeq, int count)
	{
		CYLERIX_FISHING_SaleItemToS msg = new CYLERIX_FISHING_SaleItemToS();
		msg.llItemSeq = llItemSeq;
		msg.nCount = count;
		Send_SaleItem(msg);
	}
	
	public void Send_SaleItem(CYLERIX_FISHING_SaleItemToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SaleFish(int nOneDayFishId, long nSalePrice, LinkedList<long> lstFishSeq)
	{
		CYLERIX_FISHING_SaleFishToS msg = new CYLERIX_FISHING_SaleFishToS();
		msg.nOneDayFishId = nOneDayFishId;
		msg.nSalePrice = nSalePrice;
		msg.lstFishSeq = lstFishSeq;
		Send_SaleFish(msg);		
	}
	
	// ID_CYLERIX_FISHING_SaleFishToS
	public void Send_SaleFish(CYLERIX_FISHING_SaleFishToS msg)
	{
		if (0 < msg.lstFishSeq.Count)
		{
			int seqIndex = 0;
			foreach (long lFishSeq in msg.lstFishSeq)
			{
				seqIndex++;
			}
		}

		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_FirstPublicRankingInfo(int fishType)
	{
		CYLERIX_FISHING_FirstPublicRankingInfoToS msg = new CYLERIX_FISHING_FirstPublicRankingInfoToS();
		msg.nFishType = fishType;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Reads the member number and gender from GameGlobal.me, so the local user must be set before
	/// calling.
	/// </summary>
	public void Send_UserFishRank(int fishType)
	{
		CYLERIX_FISHING_UserFishRankToS msg = new CYLERIX_FISHING_UserFishRankToS();
		msg.llMemberNo = (long)GameGlobal.me.m_user._number;
		msg.nGender = (int)GameGlobal.me.m_userInfo.nCharacterGender;
		msg.nFishType = fishType;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Flags the world-map request as user-initiated.
	/// </summary>
	public void Send_MoveWorldMap()
	{
		CYLERIX_FISHING_MOVE_WorldMapToS msg = new CYLERIX_FISHING_MOVE_WorldMapToS();
		msg.bUserReq = true;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_BuyTicket(int nType, int nCashType,int nFisheryId,int nCompetitionId)
    {
		CYLERIX_FISHING_BuyTicketToS msg = new CYLERIX_FISHING_BuyTicketToS();
		msg.nType = nType;
		msg.nCashType = nCashType;
		msg.nFisheryId = nFisheryId;
		msg.nCompetitionID = nCompetitionId;
		Send_BuyTicket(msg);
    }

	public void Send_BuyTicket(CYLERIX_FISHING_BuyTicketToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetOneDayInfo(long llMemberNo)
	{
		CYLERIX_FISHING_GetOneDayInfoToS msg = new CYLERIX_FISHING_GetOneDayInfoToS();
		msg.llMemberNo = llMemberNo;
		Send_GetOneDayInfo(msg);
	}
	
	public void Send_GetOneDayInfo(CYLERIX_FISHING_GetOneDayInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetTicketState()
    {
		CYLERIX_FISHING_GetTicketStateToS msg = new CYLERIX_FISHING_GetTicketStateToS();
		Send_GetTicketState(msg);
    }

	public void Send_GetTicketState(CYLERIX_FISHING_GetTicketStateToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetSpecialFisheryInfo()
    {
		CYLERIX_FISHING_GetSpecialFisheryInfoToS msg = new CYLERIX_FISHING_GetSpecialFisheryInfoToS();
		Send_GetSpecialFisheryInfo(msg);
    }

	public void Send_GetSpecialFisheryInfo(CYLERIX_FISHING_GetSpecialFisheryInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Throttled: returns false without sending when the previous GetRand went out less than a
	/// second ago. Otherwise it relays, records the time and returns true.
	/// </summary>
	public bool Send_GetRand(int type, int subtype, bool useCoupon)
    {
		bool bSendReady = false;
		
		if (CheckInterval(ProtocolID.ID_CYLERIX_FISHING_GetRandToS))
		{
			CYLERIX_FISHING_GetRandToS msg = new CYLERIX_FISHING_GetRandToS();
			msg.nType = type;
			msg.nSubType = subtype;
			msg.bCoupon = useCoupon;
			Send_XLobbyRelay(new XDR.IMessage[] {msg});
			RecordLastlySent(ProtocolID.ID_CYLERIX_FISHING_GetRandToS);
			
			bSendReady = true;
		}
		
		return bSendReady;
    }
	
	public void Send_MoveRandMachine(int type, int subtype)
    {
		CYLERIX_FISHING_Move_RandMachineToS msg = new CYLERIX_FISHING_Move_RandMachineToS();
		msg.nType = type;
		msg.nSubType = subtype;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
    }
	
	/// <summary>
	/// An item already in a slot is sent with slot 0 and no switch. Otherwise the slot comes from
	/// GetSlot2Go for the item's ID and switch is set.
	/// </summary>
	public void Send_WearReq(GameItem gi)
	{
		if (gi.HasSlot())
		{
			Send_SetItemSlot(gi.GetSeq(), 0, false);
		}
		else
		{
			Send_SetItemSlot(gi.GetSeq(), (int)GameGlobal.me.GetSlot2Go(gi.GetID()), true);
		}
	}
	
	public void Send_UpgradeItemInfo(int nType)
	{
		CYLERIX_FISHING_UpgradeItemInfoToS msg = new CYLERIX_FISHING_UpgradeItemInfoToS();
		msg.nType = nType;
		Send_UpgradeItemInfo(msg);
	}
	
	public void Send_UpgradeItemInfo(CYLERIX_FISHING_UpgradeItemInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_UpgradeItem(int nType, bool bChargeCashMoney)
	{
		CYLERIX_FISHING_UpgradeItemToS msg = new CYLERIX_FISHING_UpgradeItemToS();
		msg.nType = nType;
		msg.bChargeCashMoney = bChargeCashMoney;
		Send_UpgradeItem(msg);
	}
	
	public void Send_UpgradeItem(CYLERIX_FISHING_UpgradeItemToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// The whole-aquarium form sets bAll and lists no fish. The single-fish form below clears bAll
	/// and lists one sequence number.
	/// </summary>
	public void Send_SaleAquariumFish(long itemSeq)
	{
		CYLERIX_FISHING_SaleAquariumFishToS msg = new CYLERIX_FISHING_SaleAquariumFishToS();
		msg.llAquariumItemSeq = itemSeq;
		msg.bAll = true;
		Send_SaleAquariumFish(msg);
	}

	public void Send_SaleAquariumFish(long itemSeq, long fishSeq)
	{
		CYLERIX_FISHING_SaleAquariumFishToS msg = new CYLERIX_FISHING_SaleAquariumFishToS();
		msg.llAquariumItemSeq = itemSeq;
		msg.bAll = false;
		msg.lstFishSeq.AddLast(fishSeq);
		Send_SaleAquariumFish(msg);
	}

	public void Send_SaleAquariumFish(CYLERIX_FISHING_SaleAquariumFishToS msg)
	{
		foreach (long llSeq in msg.lstFishSeq)
		{
		}
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SetAquariumProfileFish(long itemSeq, long fishSeq)
	{
		CYLERIX_FISHING_SetAquariumProfileFishToS msg = new CYLERIX_FISHING_SetAquariumProfileFishToS();
		msg.llAquariumItemSeq = itemSeq;
		msg.llFishSeq = fishSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_AquariumMoveFish(long currentItemSeq, long targetItemSeq, long fishSeq)
	{
		CYLERIX_FISHING_AquariumMoveFishToS msg = new CYLERIX_FISHING_AquariumMoveFishToS();
		msg.llCurrentAquariumItemSeq = currentItemSeq;
		msg.llTargetAquariumItemSeq = targetItemSeq;
		msg.llFishSeq = fishSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Maps the flag to Caramel's Gold or Cash currency value for nMeans.
	/// </summary>
	public void Send_BuyAquarium(long itemId, bool isGameMoney)
	{
		CYLERIX_FISHING_BuyAquariumToS msg = new CYLERIX_FISHING_BuyAquariumToS();
		msg.llItemId = itemId;
		msg.nMeans = (isGameMoney == true) ? (int)Caramel.Purchase.Currency.Gold : (int)Caramel.Purchase.Currency.Cash;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	/// <summary>
	/// Page requests always send an empty last timestamp.
	/// </summary>
	public void Send_GetReceivedMails(int nMessageType, int nPageNo, int nCount)
	{
		CYLERIX_LBBY_HSPGetReceivedMailsByPageToS msg = new CYLERIX_LBBY_HSPGetReceivedMailsByPageToS();
		msg.nMessageType = nMessageType;
		msg.nPageNo = nPageNo;
		msg.nCount = nCount;
		msg.strLastTimeStamp = string.Empty;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetSentMails(int nMessageType, int nPageNo, int nCount)
	{
		CYLERIX_LBBY_HSPGetSentMailsByPageToS msg = new CYLERIX_LBBY_HSPGetSentMailsByPageToS();
		msg.nMessageType = nMessageType;
		msg.nPageNo = nPageNo;
		msg.nCount = nCount;
		msg.strLastTimeStamp = string.Empty;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// The attached item is optional; null sends the mail with no items.
	/// </summary>
	public void Send_SendMail(ulong llReceiverMemberNo, int nMessageType, string strMessageContent, _HSPSendItemInfo itemInfo)
	{
		CYLERIX_LBBY_HSPSendMailToS msg = new CYLERIX_LBBY_HSPSendMailToS();
		msg.llReceiverMemberNo = (long)llReceiverMemberNo;
		msg.nMessageType = nMessageType;
		msg.strMessageContent = strMessageContent;
		if (itemInfo != null)
		{
			msg.vecSendItem.Add(itemInfo);
		}
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Builds three parallel lists with one entry per mail: the mail number, the local player as
	/// receiver, and the mail's opponent as sender.
	/// </summary>
	public void Send_DeleteMail(List<_HSPMail> vecMails)
	{
		CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS msg = new CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS();
		foreach (_HSPMail each in vecMails)
		{
			msg.lstMailNo.AddLast(each.llMailNo);
			msg.lstRcvrUserNo.AddLast((long)GameGlobal.me.m_user._number);
			msg.lstSndrUserNo.AddLast(each.llOpponentMemberNo);
		}
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Requests the GROUP_1 item slot only.
	/// </summary>
	public void Send_GetMailItem(long mailNo, long senderId)
	{
		CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS msg = new CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS();
		msg.llMailNo = mailNo;
		msg.llRcvrUserNo = (long)GameGlobal.me.m_user._number;
		msg.llSndrUserNo = senderId;
		msg.nItemSlotNo.Add((int)MailBoxScene.MAIL_ITEM_SLOT.GROUP_1);
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Requests counts for both message types at once.
	/// </summary>
	public void Send_GetNewMailCount()
	{
		CYLERIX_LBBY_HSPGetNewMailCountToS msg = new CYLERIX_LBBY_HSPGetNewMailCountToS();
		msg.nMessageType = (int)_HSPMessageType.BOTH;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
    public void Send_FishNoticeCheer()
	{
		CYLERIX_FISHING_FishNoticeCheerToS msg = new CYLERIX_FISHING_FishNoticeCheerToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
    public void Send_FishNoticeCheer(CYLERIX_FISHING_FishNoticeCheerToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_MoveHallOfFame()
	{
		CYLERIX_FISHING_MoveHallOfFameToS msg = new CYLERIX_FISHING_MoveHallOfFameToS();
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetHallOfFameInfo(int type, int offset, int count)
	{
		CYLERIX_FISHING_GetHallOfFameInfoToS msg = new CYLERIX_FISHING_GetHallOfFameInfoToS();
		msg.nType = type;
		msg.nOffset = offset;
		msg.nCount = count;
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_EnhancingItem(long itemSeq)
	{
		CYLERIX_FISHING_EnhanchingItemToS msg = new CYLERIX_FISHING_EnhanchingItemToS();
		msg.llItemSeq = itemSeq;
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_EnhancingFailedConfirm(long itemSeq)
	{
		CYLERIX_FISHING_EnhancingFailedConfirmToS msg = new CYLERIX_FISHING_EnhancingFailedConfirmToS();
		msg.llItemSeq = itemSeq;
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_RevertEnhancingItem(long itemSeq)
	{
		CYLERIX_FISHING_RevertEnhanchingItemToS msg = new CYLERIX_FISHING_RevertEnhanchingItemToS();
		msg.llItemSeq = itemSeq;
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_QuestProgressInfo(int nType)
	{
		CYLERIX_FISHING_QuestProgressInfoToS msg = new CYLERIX_FISHING_QuestProgressInfoToS();
		msg.nQuestGroup = nType;
		Send_QuestProgressInfo(msg);
	}
	
	public void Send_QuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToS msg)
	{
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_BuyAquariumFish(int fishType, long itemSeq)
	{
		CYLERIX_FISHING_BuyAquariumFishToS msg = new CYLERIX_FISHING_BuyAquariumFishToS();
		msg.nFishType = fishType;
		msg.llAquariumItemSeq = itemSeq;
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_AquariumProduceInfo(long itemSeq)
	{
		CYLERIX_FISHING_AquariumProduceInfoToS msg = new CYLERIX_FISHING_AquariumProduceInfoToS();
		msg.llAquariumItemSeq = itemSeq;
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetAquariumStackPoint(long itemSeq)
	{
		CYLERIX_FISHING_GetAquariumStackPointToS msg = new CYLERIX_FISHING_GetAquariumStackPointToS();
		msg.llAquariumItemSeq = itemSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SetAquariumProfileAquarium(long itemSeq)
	{
		CYLERIX_FISHING_SetAquariumProfileAquariumToS msg = new CYLERIX_FISHING_SetAquariumProfileAquariumToS();
		msg.llAquariumItemSeq = itemSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_VisitFriendAquarium(long memberNo)
	{
		CYLERIX_FISHING_VisitFriendAquariumToS msg = new CYLERIX_FISHING_VisitFriendAquariumToS();
		msg.llFriendMemberNo = memberNo;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_ExchangeInfo()
	{
		CYLERIX_FISHING_ExchangeInfoToS msg = new CYLERIX_FISHING_ExchangeInfoToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_Exchange(long itemId)
	{
		CYLERIX_FISHING_ExchangeToS msg = new CYLERIX_FISHING_ExchangeToS();
		msg.llItemId = itemId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_AddAquariumSlot(long aquariumSeq)
	{
		CYLERIX_FISHING_AddAquariumSlotToS msg = new CYLERIX_FISHING_AddAquariumSlotToS();
		msg.llAquariumSeq = aquariumSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_QuestAccept(int nId)
	{
		CYLERIX_FISHING_QuestAcceptToS msg = new CYLERIX_FISHING_QuestAcceptToS();
		msg.nId = nId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_QuestCompleteReward(int nId)
	{
		CYLERIX_FISHING_QuestCompleteRewardToS msg = new CYLERIX_FISHING_QuestCompleteRewardToS();
		msg.nId = nId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	/// <summary>
	/// Sends one fixed key-value entry with value 1; both numeric parameters are 0 and the string
	/// parameter is empty.
	/// </summary>
	public void Send_CommentEvent()
	{
		XDR_GaeaEventFromClientToS msg = new XDR_GaeaEventFromClientToS();

		msg.m_nLPARAM = 0;
		msg.m_nHPARAM = 0;
		msg.m_strPARAM = string.Empty;
		
		_GaeaKeyValue kv1 = new _GaeaKeyValue();
		kv1.m_strName = "EVENT_REVIEWER_000001";
		kv1.m_nValue = 1;
		msg.listValue.AddLast(kv1);

		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_QuestCheckPrgress(int type)
	{
		CYLERIX_FISHING_Quest_CheckPrgressToS msg = new CYLERIX_FISHING_Quest_CheckPrgressToS();
		msg.nType = type;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_GAME_ReHookingFish()
	{
		CYLERIX_FISHING_ReHookingFishToS msg = new CYLERIX_FISHING_ReHookingFishToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_AquariumSetCollectionProduceRefresh(long aquariumSeq)
	{
		CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS msg = new CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToS();
		msg.llAquariumSeq = aquariumSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_GetAquariumSetCollectionProduceItem(long aquariumSeq, int mastId)
	{
		CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS msg = new CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToS();
		msg.llAquariumSeq = aquariumSeq;
		msg.nMastId = mastId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_InGameEvt_GetReward(int type)
    {
		CYLERIX_FISHING_InGameEvt_GetRewardToS msg = new CYLERIX_FISHING_InGameEvt_GetRewardToS();
		msg.nEvtType = type;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
    }
	
	public void Send_InGameEvt_GetRewardLater(int type)
    {
		CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS msg = new CYLERIX_FISHING_InGameEvnt_GetRewardLaterToS();
		msg.nEvtType = type;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
    }
	
	/// <summary>
	/// Throttled the same way as Send_GetRand: returns false when the previous call was under a
	/// second ago.
	/// </summary>
	public bool Send_GetAquariumStackPointAll()
	{
		bool bSendReady = false;
		
		if (CheckInterval(ProtocolID.ID_CYLERIX_FISHING_GetAquariumStackPointAllToS))
		{
			CYLERIX_FISHING_GetAquariumStackPointAllToS msg = new CYLERIX_FISHING_GetAquariumStackPointAllToS();
			Send_XLobbyRelay(new XDR.IMessage[] {msg});
			RecordLastlySent(ProtocolID.ID_CYLERIX_FISHING_GetAquariumStackPointAllToS);
			
			bSendReady = true;
		}
		
		return bSendReady;
	}
	
	public void Send_LvUpDiscountShopClose()
	{
		CYLERIX_FISHING_LvUpDiscountShopCloseToS msg = new CYLERIX_FISHING_LvUpDiscountShopCloseToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_CheckContestState()
	{
		CYLERIX_FISHING_CheckContestStateToS msg = new CYLERIX_FISHING_CheckContestStateToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public bool Send_GetAquariumSetProduceAll()
	{
		bool bSendReady = false;
		
		if (CheckInterval(ProtocolID.ID_CYLERIX_FISHING_GetAquariumSetProduceAllToS))
		{
			CYLERIX_FISHING_GetAquariumSetProduceAllToS msg = new CYLERIX_FISHING_GetAquariumSetProduceAllToS();
			Send_XLobbyRelay(new XDR.IMessage[] {msg});
			RecordLastlySent(ProtocolID.ID_CYLERIX_FISHING_GetAquariumSetProduceAllToS);
			
			bSendReady = true;
		}
		
		return bSendReady;
	}
	
	public void Send_GetAchieveInfo()
	{
		CYLERIX_FISHING_User_AchieveInfoToS msg = new CYLERIX_FISHING_User_AchieveInfoToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_AchieveSelected(int nId)
	{
		CYLERIX_FISHING_User_AchieveSelectedToS msg = new CYLERIX_FISHING_User_AchieveSelectedToS();
		msg.nId = nId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_FisheryPointBossRank(List<int> lstFisheryId)
	{
		CYLERIX_FISHING_FisheryPointBossRankToS msg = new CYLERIX_FISHING_FisheryPointBossRankToS();
		msg.vecFisheryId = lstFisheryId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_AquariumChangeName(long aquariumSeq, string name)
    {
		CYLERIX_FISHING_AquariumChangeNameToS msg = new CYLERIX_FISHING_AquariumChangeNameToS();
		msg.llItemSeq = aquariumSeq;
		msg.strName = name;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
    }
	
	public void Send_BreakItem(long itemSeq)
	{
		CYLERIX_FISHING_BreakItemToS msg = new CYLERIX_FISHING_BreakItemToS();
		msg.llItemSeq = itemSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_MixParts(long itemSeq)
	{
		CYLERIX_FISHING_MixPartsToS msg = new CYLERIX_FISHING_MixPartsToS();
		msg.llItemSeq = itemSeq;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Registers friends through the controller instead of Send_XLobbyRelay, so the relay's
	/// disconnection check does not apply.
	/// </summary>
	public void Send_AddHSPFriend(ulong[] users, bool block)
	{
		foreach (ulong each in users)
		{
		}
		
		Caramel.instance.controller.RegisterFriends(users, block);
	}
	
	public void Send_ReleaseFishFromAquarium(long itemSeq, long fishSeq)
	{
		CYLERIX_FISHING_ReleaseFishFromAquariumToS msg = new CYLERIX_FISHING_ReleaseFishFromAquariumToS();
		msg.llAquariumItemSeq = itemSeq;
		msg.lstFishSeq.AddLast(fishSeq);
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_ReleaseFishFromTank(bool bRecent, long fishSeq)
	{
		CYLERIX_FISHING_ReleaseFishFromTankToS msg = new CYLERIX_FISHING_ReleaseFishFromTankToS();
		msg.bRecent = bRecent;
		msg.lstFishSeq.AddLast(fishSeq);
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SubQuestGiveup(int nSubQuestGroupId)
	{
		CYLERIX_FISHING_SubQuestGiveupToS msg = new CYLERIX_FISHING_SubQuestGiveupToS();
		msg.nSubQuestGroupId = nSubQuestGroupId;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Throttled like Send_GetRand, but the method returns nothing, so callers cannot tell whether
	/// the request went out.
	/// </summary>
	public void Send_GetManyTimeGacha(int type, int subtype, bool useCoupon)
    {
		bool bSendReady = false;
		
		if (CheckInterval(ProtocolID.ID_CYLERIX_FISHING_GetManyTimeGachaToS))
		{
			CYLERIX_FISHING_GetManyTimeGachaToS msg = new CYLERIX_FISHING_GetManyTimeGachaToS();
			msg.nType = type;
			msg.nSubType = subtype;
			msg.bCoupon = useCoupon;
			Send_XLobbyRelay(new XDR.IMessage[] {msg});
			RecordLastlySent(ProtocolID.ID_CYLERIX_FISHING_GetManyTimeGachaToS);
			
			bSendReady = true;
		}
    }
	
	public void Send_EnterGacha()
	{
		CYLERIX_FISHING_EnterGachaToS msg = new CYLERIX_FISHING_EnterGachaToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Copies the caller's keys one by one into the message's own list.
	/// </summary>
	public void Send_GetGachaItem(bool sell, List<int> listItem)
	{
		CYLERIX_FISHING_GetGachaItemToS msg = new CYLERIX_FISHING_GetGachaItemToS();
		msg.bSell = sell;
		foreach (int each in listItem)
		{
			msg.nGachaItemKey.AddLast(each);
		}
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_Enter_FisheryInfoAfter()
	{
		CYLERIX_FISHING_Enter_FisheryInfoAfterToS msg = new CYLERIX_FISHING_Enter_FisheryInfoAfterToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	/// <summary>
	/// Sent through the controller's instant-message call rather than the lobby relay, addressed by
	/// the recipient's number.
	/// </summary>
	public void Send_InstantMessage(UInt64 sno, string msg)
	{
		Caramel.instance.controller.InstantMessage(Caramel.SNS.KakaoTalk, sno, msg);
	}
	
	public void Send_GlobalSocialEvt(int nType)
	{
		CYLERIX_FISHING_Global_SocialEvtToS msg = new CYLERIX_FISHING_Global_SocialEvtToS();
		msg.nType = nType;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	/// <summary>
	/// The caller's list becomes the message's vecSno, and the request is stored after relaying.
	/// </summary>
	public void Send_GlobalFriendInfoUpdate(List<long> listSno)
	{
		foreach (long each in listSno)
		{
		}

		CYLERIX_FISHING_Global_FriendInfoUpdateToS msg = new CYLERIX_FISHING_Global_FriendInfoUpdateToS();
		msg.vecSno = listSno;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
		m_lastGlobalFriendInfoUpdate = msg;
	}
	
	public void Send_UserSocialGiftSend(List<_FISHING_User_SocialGift> gift)
	{
		CYLERIX_FISHING_User_SocialGiftSendToS msg = new CYLERIX_FISHING_User_SocialGiftSendToS();
		msg.vecSocialGift = gift;
		Send_UserSocialGiftSend(msg);
	}
	
	/// <summary>
	/// Stores the gift request in m_lastUserSocialGiftSend after relaying it.
	/// </summary>
	public void Send_UserSocialGiftSend(CYLERIX_FISHING_User_SocialGiftSendToS msg)
	{
		foreach (_FISHING_User_SocialGift each in msg.vecSocialGift)
		{
		}
		
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
		m_lastUserSocialGiftSend = msg;
	}
	
	public void Send_RecommendFriendList()
	{
		CYLERIX_FISHING_RecommendFriendListToS msg = new CYLERIX_FISHING_RecommendFriendListToS();
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_SearchFriendBySno(long llMemberNo)
	{
		CYLERIX_FISHING_SearchFriendBySnoToS msg = new CYLERIX_FISHING_SearchFriendBySnoToS();
		msg.llMemberNo = llMemberNo;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}

	public void Send_SearchFriendByNick(string strNick)
	{
		CYLERIX_FISHING_SearchFriendByNickToS msg = new CYLERIX_FISHING_SearchFriendByNickToS();
		msg.strNick = strNick;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_HSPFriendAdd(long llMemberNo)
	{
		CYLERIX_FISHING_Global_HSPFriendAddToS msg = new CYLERIX_FISHING_Global_HSPFriendAddToS();
		msg.llMemberNo = llMemberNo;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	
	public void Send_HSPFriendRemove(long llMemberNo)
	{
		CYLERIX_FISHING_Global_HSPFriendRemoveToS msg = new CYLERIX_FISHING_Global_HSPFriendRemoveToS();
		msg.llMemberNo = llMemberNo;
		Send_XLobbyRelay(new XDR.IMessage[] {msg});
	}
	#endregion
}
