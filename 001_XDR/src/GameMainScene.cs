/*
 * Drives the game's main lobby scene: it brings up the lobby, the friend list and friend home, the
 * bag and store, and character selection. Start either moves straight into the lobby when the
 * client is already connected, or logs in and waits for network callbacks that end in
 * TransitGameMain. Each screen change is a Transit method, mostly a coroutine, that destroys the
 * screens it replaces and creates the next ones, yielding a frame between steps. Button presses
 * arrive in OnInputEx, which routes on the object's name prefix to a per-screen handler. The
 * m_showStartUpPopups flag drives ShowStartUpPopups, which shows one pending startup popup at a
 * time; closing each popup re-enters it.
 */
using XDR;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

using Mail;
using UnityEngine;

using GameMassageType;
using AVProWindowsMedia;

/// <summary>
/// Scene controller whose static m_startScene picks the first screen, and whose instance fields
/// carry state between the input handlers, network callbacks and Transit coroutines.
/// </summary>
public class GameMainScene : MonoBehaviourEx
{
	/// <summary>
	/// Which screen Start opens when the scene loads while the client is already connected.
	/// </summary>
	public enum StartScene
	{
		GameMain,
		Buddy,
	}

	[HideInInspector] public UIGroup m_UI;
	public Camera m_cameraUI_7;
	/// <summary>
	/// Set when startup popups should be shown. ShowStartUpPopups clears it only after every check
	/// in its chain has passed without showing anything.
	/// </summary>
	protected bool m_showStartUpPopups;
	/// <summary>
	/// Raised by OnNetGaeaPromotionMastData when the promotion data has the matching event entry.
	/// Check_ShowCommentEvent reads it.
	/// </summary>
	protected bool m_showCommentEvent;
	/// <summary>
	/// Set by the top menu's Close button when leaving a friend's home that was opened from the
	/// friend list. TransitBuddy then opens the list in Buddy mode instead of Add mode and clears
	/// the flag.
	/// </summary>
	private bool m_bBuddyHomeClose;
	/// <summary>
	/// The gender picked on the character select screen. It starts as GIRL and is overwritten by
	/// the Boy or Girl button before the decision popup is shown.
	/// </summary>
	protected NetUser.GENDER m_gender = NetUser.GENDER.GIRL;

	/// <summary>
	/// Static, so it keeps its value across scene loads. LoadLevel(StartScene) sets it before
	/// reloading this scene, and Start reads it.
	/// </summary>
	protected static StartScene m_startScene = StartScene.GameMain;

	/// <summary>
	/// Records the wanted start screen and then reloads this scene. For example,
	/// LoadLevel(StartScene.Buddy) makes the next Start open the friend list, provided the client
	/// is connected.
	/// </summary>
	public static void LoadLevel(StartScene startScene)
	{
		m_startScene = startScene;
		SceneUtility.LoadLevel("GameMainScene");
	}

	/// <summary>
	/// Per-load setup. It caps the frame rate at 60, adds the UI group, and turns off the three
	/// global popups (PNG, PVI, PSLU); TransitGameMain_Coroutine turns them back on once the lobby
	/// is built. It also makes sure the avatar and background packs exist before marking packs to
	/// survive scene loads.
	/// </summary>
	void Awake()
	{
        Application.targetFrameRate = 60;
		m_UI = gameObject.AddComponent<UIGroup>();
		SceneUtility.Awake();
		GameGlobal.PNG_Disable();
		GameGlobal.PVI_Disale();
		GameGlobal.PSLU_Disable();
		// The avatar and background packs may already exist from an earlier scene. They are
		// created only when missing, so there is never more than one of each.
		if (PackAvatar.IsExist() == false)
		{
			PackAvatar.Create(null);
		}
		if (PackBackground.IsExist() == false)
		{
			PackBackground.Create(null);
		}
		else
		{//! 카메라 항상 켜기
			PackBackground.instance.CameraAct(true);
		}
		// Runs after both packs are certain to exist.
		SceneUtility.DontDestroyPack_Set();
		StringBundle.GetInstance().LoadStrings();	// 공용문구 로딩
		PopupManager.GetInstance().AddExitAction();
	}
	// Use this for initialization
	void Start()
	{
		// SceneUtility.Start runs before PNF_Set is given this transform and the UI camera.
		SceneUtility.Start(this);
		GameGlobal.PNF_Set(transform, m_cameraUI_7);

        bool isConnected = NetFish.instance.IsConnected();

		// Connected: the lobby, or the friend list when requested, is built at once from data
		// already on the client. Not connected: a loading popup stays up while the login or
		// lobby-list request runs, and the rest is done by the network callbacks below.
		if (NetFish.instance.IsConnected())
		{
			if (m_startScene == StartScene.GameMain)
			{
				TransitGameMain();
			}
			else if (m_startScene == StartScene.Buddy)
			{
				TransitBuddy();
				// The Buddy start applies to one load only. Resetting it means a later plain
				// reload of this scene opens the lobby.
				m_startScene = StartScene.GameMain;
			}
		}
		else
		{
			ShowPopupLoading();

			// A fresh login should show the startup popups once the lobby is built.
			m_showStartUpPopups = true;

            bool isLogin = NetFish.instance.IsLogin();

			if (isLogin)
			{
				NetFish.instance.DoLobbyList((uint)NetFish.instance.m_lobbyType);
			}
			else
			{
                NetFish.instance.DoLogin();
			}
		}
	}

	void TransitGameMain()
	{
		StartCoroutine(TransitGameMain_Coroutine());
	}

	/// <summary>
	/// Shared entry into the lobby. The branch is chosen from whichever screen pack still exists:
	/// friend home mode, the friend list, character select, the full bag, the full store, or none
	/// of them. Each lobby branch removes its own leftover packs, sets the background and avatar
	/// cameras, and waits for TransitGameMain_Coroutine_Core. Afterwards the global popups are
	/// enabled and shown, and the startup popup chain starts before the loading popup is hidden.
	/// </summary>
	IEnumerator TransitGameMain_Coroutine()
	{
		ShowPopupLoading();
		SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
		// Waits one frame so the loading popup and music start before any packs are built.
		yield return null;
		// In friend home mode the friend's home is built, not the player's lobby. The camera flags
		// differ from the lobby branches (false, true in place of true, false).
		if (GameGlobal.BuddyModeCheck() == true)
		{
			SceneUtility.BackgroundAvatarCamera(true, false, true);
			yield return StartCoroutine(TransitBuddyHome_Coroutine());
		}
		else if (PackBuddy.IsExist() == true)
		{
			PackBuddy.Destroy();
			PackMoney.Destroy();
			SceneUtility.BackgroundAvatarCamera(true, true, false);
			yield return StartCoroutine(TransitGameMain_Coroutine_Core());
		}
		// 캐릭터 선택할때 쓰던것
		else if (PackCharacterSelect.IsExist() == true)
		{
			PackCharacterSelect.Destroy();
			// Applies the gender picked on the select screen (m_gender) to the avatar pack before
			// the lobby loads.
			PackAvatar.instance.Select_Gender(m_gender);
			PackAvatar.instance.Select_Align();
		
			SceneUtility.BackgroundAvatarCamera( true, true, false );

           

           
			// This branch waits for the core coroutine, so the equip and pet steps below
			// run after the lobby packs are created.
			yield return StartCoroutine(TransitGameMain_Coroutine_Core());
			//! 펫
			if (PackAvatar.IsExist() == true)
			{
				// The avatar can be missing even when the pack exists, so each call checks it.
				if (PackAvatar.instance.m_playerAvatar != null)
				{
					PackAvatar.instance.m_playerAvatar.ApplyEquipInfo(GameGlobal.me);
				}
				if (PackAvatar.instance.m_playerAvatar != null)
				{
					PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.DoReady);
				}
			}
			// Runs after the character select pack is destroyed and the lobby packs are created,
			// so the assets used only by the select screen can be freed.
			Resources.UnloadUnusedAssets();
		}
		else if (PackMyBag.IsExist() == true)
		{
			// Coming back from the bag: its full-screen pack is removed before the lobby packs are
			// rebuilt. The store branch below does the same for the store.
			PackMyBagFull.Destroy();
			SceneUtility.BackgroundAvatarCamera(true, true, false);
			yield return StartCoroutine(TransitGameMain_Coroutine_Core());
		}
		else if (PackStore.IsExist() == true)
		{
			PackStoreFull.Destroy();
			SceneUtility.BackgroundAvatarCamera(true, true, false);
			yield return StartCoroutine(TransitGameMain_Coroutine_Core());
		}
		else
		{
			SceneUtility.BackgroundAvatarCamera(true, true, false);
			yield return StartCoroutine(TransitGameMain_Coroutine_Core());
		}
		// Turns the lobby's extra and enhance buttons back on; the friend, bag and store
		// transitions turn them off.
		GameGlobal.PNF_EnableEtc(true);
		GameGlobal.PNF_EnableEnhance(true);
		GameGlobal.PVI_Enable(this);
		GameGlobal.PSLU_Enable(this);
		GameGlobal.PSLU_Show();
		GameGlobal.PNG_Enable(this);
		GameGlobal.PNG_Show();
		ShowStartUpPopups();
		SceneUtility.HidePopupLoading();
	}

	/// <summary>
	/// Builds the lobby's own packs, waiting one frame between each. It is idempotent: each pack is
	/// created only if missing (PackLevel gets its lobby layout instead), and the friend-home top
	/// menu is destroyed. Calling it again therefore reuses what is already on screen.
	/// </summary>
	IEnumerator TransitGameMain_Coroutine_Core()
	{
        // Marks the lobby as the previous scene, so GotoPreviousScene and other scenes can return
        // here.
        GameState.m_strPreviousScene = "GameMainScene";

		yield return null;
		if (PackGameMainTop.IsExist() == true)
		{
		}
		else
		{
			PackGameMainTop.Create(transform, m_cameraUI_7, this);
		}
		if (PackTopMenu.IsExist() == true)
		{
			PackTopMenu.Destroy();
		}
		yield return null;
		if (PackGameMainMenu.IsExist() == true)
		{
		}
		else
		{
			PackGameMainMenu.Create(transform, m_cameraUI_7, this);
		}
		yield return null;
		if (PackLevel.IsExist())
		{
			PackLevel.instance.SetLayout(PackLevel.Layout.GameMain);
		}
		else
		{
			PackLevel.Create(transform, m_cameraUI_7, this, GameGlobal.me, PackLevel.Layout.GameMain);
		}
		yield return null;
		if (PackNoticeDay.IsExist() == true)
		{
		}
		else
		{
			PackNoticeDay.Create(transform, m_cameraUI_7, this);
		}
		yield return null;
		// The avatar pack can be gone after other screens. It is recreated, and the player's
		// avatar is loaded only if none is loaded yet.
		if (PackAvatar.IsExist() == false)
		{
			PackAvatar.Create(null);
		}
		if (PackAvatar.instance.Avatar_Exist() == true)
		{
		}
		else
		{
			PackAvatar.instance.Avatar_Load(GameGlobal.me);
		}
		// Tells the network layer the lobby is loaded; OnNetJoinLobby clears this again.
		NetFish.instance.SetGameMainLoaded(true);
		// Outside equip mode the pets take their lobby positions and respond to touch.
		if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
		{
			PackAvatar.instance.m_playerAvatar.SetEquipMode(false);
			PackAvatar.instance.m_playerAvatar.PetPositioningGameMain();
			PackAvatar.instance.m_playerAvatar.PetEnableTouch(true);
		}
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.MAIN_DONE);
	}

	/// <summary>
	/// Builds a friend's home from GameGlobal.buddy. It is started after a successful visit reply,
	/// or by TransitGameMain_Coroutine in friend home mode. Any previous friend avatar is deleted
	/// first, so at most one is ever loaded. The friend list and money packs are destroyed before
	/// the home, top menu, friend avatar, level and slot packs are created one frame apart.
	/// </summary>
	IEnumerator TransitBuddyHome_Coroutine()
	{
		ShowPopupLoading();
		GameGlobal.PNF_EnableEtc(false);
		GameGlobal.PNF_EnableEnhance(false);
		if (CCrossPromotion.IsExist())
		{
			CCrossPromotion.DellInstance();
		}
		// Buddy_Delete runs only when a friend avatar exists. This keeps a second visit from
		// stacking two friend avatars.
		if (PackAvatar.instance.Buddy_Exist() == true)
		{
			PackAvatar.instance.Buddy_Delete();
		}
		SceneUtility.BackgroundAvatarCamera(true, false, true);
		PackBuddy.Destroy();
		PackMoney.Destroy();
		yield return null;
		PackBuddyHome.Create(transform, m_cameraUI_7, this, GameGlobal.buddy);
		yield return null;
		if (PackTopMenu.IsExist() == true)
		{
			PackTopMenu.instance.SetLayout(PackTopMenu.Layout.BuddyHome);
		}
		else
		{
			PackTopMenu.Create(transform, m_cameraUI_7, this, PackTopMenu.Layout.BuddyHome);
		}
		yield return null;
		PackAvatar.instance.Buddy_Load(GameGlobal.buddy);
		yield return null;
		PackLevel.Create(transform, m_cameraUI_7, this, GameGlobal.buddy, PackLevel.Layout.Buddy);
		yield return null;
		PackSlot.Create(transform, m_cameraUI_7, this, GameGlobal.buddy, PackSlot.TYPE.BUDDY);
		SceneUtility.HidePopupLoading();
	}

	void TransitMyBag()
	{
		StartCoroutine(TransitMyBag_Coroutine());
	}

	/// <summary>
	/// Opens the full-screen bag over the lobby. The background camera goes off and the notice,
	/// main menu and store packs are destroyed. PackGameMainTop and PackLevel stay, and
	/// TransitGameMain_Coroutine reuses them on return.
	/// </summary>
	IEnumerator TransitMyBag_Coroutine()
	{
		ShowPopupLoading();
		GameGlobal.PNF_EnableEtc(false);
		GameGlobal.PNF_EnableEnhance(false);
		if (CCrossPromotion.IsExist())
		{
			CCrossPromotion.DellInstance();
		}
		yield return null;
		PackBackground.instance.CameraAct(false);
		PackNoticeDay.Destroy();
		PackGameMainMenu.Destroy();
		// The store pack is destroyed first, so the bag and the store are never open at the same
		// time.
		PackStoreFull.Destroy();
		PackMyBagFull.Create(transform, m_cameraUI_7, this, GameGlobal.me, true);
		if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
		{
			// Puts the avatar into equip mode so item changes show on it, and switches its pets to
			// equip mode.
			PackAvatar.instance.m_playerAvatar.SetEquipMode(true);
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.EquipMode);
		}
		SceneUtility.HidePopupLoading();
	}

	void TransitStore()
	{
		StartCoroutine(TransitStore_Coroutine());
	}

	/// <summary>
	/// Store counterpart of TransitMyBag_Coroutine. It is the same sequence, except that the bag
	/// pack is destroyed and the store pack is created.
	/// </summary>
	IEnumerator TransitStore_Coroutine()
	{
		ShowPopupLoading();
		GameGlobal.PNF_EnableEtc(false);
		GameGlobal.PNF_EnableEnhance(false);
		if (CCrossPromotion.IsExist())
		{
			CCrossPromotion.DellInstance();
		}
		yield return null;
		PackBackground.instance.CameraAct(false);
		PackNoticeDay.Destroy();
		PackGameMainMenu.Destroy();
		PackMyBagFull.Destroy();
		PackStoreFull.Create(transform, m_cameraUI_7, this, GameGlobal.me, true);
		if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
		{
			PackAvatar.instance.m_playerAvatar.SetEquipMode(true);
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.EquipMode);
		}
		SceneUtility.HidePopupLoading();
	}

	/// <summary>
	/// Switches to the friend list at once, within a single frame. It tears down both lobby and
	/// friend-home packs, hides the background and avatar cameras, and shows money on the left.
	/// Destroy is called on packs that may not exist, and the money pack is reused when it is
	/// present.
	/// </summary>
	void TransitBuddy()
	{
		GameGlobal.PNF_EnableEtc(false);
		GameGlobal.PNF_EnableEnhance(false);
		if (CCrossPromotion.IsExist())
		{
			CCrossPromotion.DellInstance();
		}        
        // Records the friend list as the sub-scene, so the top menu's Close in friend home mode
        // comes back here instead of to the lobby.
        GameState.m_strPreviousSubScene = "PackBuddy";
		PackLevel.Destroy();
		PackGameMainMenu.Destroy();
		PackNoticeDay.Destroy();
		PackBuddyHome.Destroy();
		PackSlot.Destroy();
		PackAvatar.instance.Buddy_Delete();
		PackTopMenu.Destroy();
		SceneUtility.BackgroundAvatarCamera(false, false, false);
		PackGameMainTop.Destroy();
		if (PackMoney.IsExist())
		{
			PackMoney.instance.SetLayout(PackMoney.Layout.Left);
		}
		else
		{
			PackMoney.Create(transform, m_cameraUI_7, this, GameGlobal.me, PackMoney.Layout.Left);
		}
		// Buddy mode is used when returning from a friend's home; the first entry from the lobby
		// uses Add mode. The flag is cleared afterwards so it applies once.
		if (m_bBuddyHomeClose)
		{
			PackBuddy.Create(transform, m_cameraUI_7, this, PackBuddy.Mode.Buddy);
		}
		else
		{
			PackBuddy.Create(transform, m_cameraUI_7, this, PackBuddy.Mode.Add);
		}
		m_bBuddyHomeClose = false;

        if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
        {
            PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.EquipMode);
        }
	}

	/// <summary>
	/// First-time character selection. It loads the select avatars, creates the select screen and
	/// blocks its input until SlideLayout finishes sliding in. After that, the select popup
	/// auto-closes after 2 seconds unless the character-select tutorial touch point returns true.
	/// </summary>
	void TransitCharacterSelect()
	{
		GameGlobal.PNF_EnableEtc(false);
		GameGlobal.PNF_EnableEnhance(false);

        SoundManager.GetInstance().Play("fish_main_bg", true, true, true);

		PackAvatar.instance.Select_Load();

		if ( CCrossPromotion.IsExist() == true )
		{            
			CCrossPromotion.DellInstance();
		}

		PackCharacterSelect.Create(transform, m_cameraUI_7, this);
		PackCharacterSelect.instance.m_UI.Block(true);
		SlideLayout.StepInAll(() =>
		{
			PackCharacterSelect.instance.m_UI.Block(false);

			//! 캐릭터 선택 튜토리얼을 보여줘야 한다면
			if (TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.CHAR_SELECT) == true)
			{

			}
			//! 보여줄 필요가 없다면
			else
			{
				PopupCharacterSelect.GetInstance().ShowModal(m_cameraUI_7, transform, this, PackCharacterSelect.instance.m_UI);
				PopupCharacterSelect.GetInstance().TimeOutStart(2.0f);
			}
		});
	}

	/// <summary>
	/// Change-character flow. It is started from OnNetGetCharInfoList with a preview user for the
	/// other gender. It works like TransitCharacterSelect, but marks the screen as a re-select and
	/// always shows the popup, with a 1-second timeout.
	/// </summary>
	void TransitCharacterReSelect(NetUser other)
	{
		GameGlobal.PNF_EnableEtc(false);
		GameGlobal.PNF_EnableEnhance(false);
		
		PackAvatar.instance.ReSelect_Load();
		
		if (CCrossPromotion.IsExist())
		{
			CCrossPromotion.DellInstance();
		}
		PackCharacterSelect.Create(transform, m_cameraUI_7, this);
		PackCharacterSelect.instance.SetReSelect(other);
		PackCharacterSelect.instance.m_UI.Block(true);
		SlideLayout.StepInAll(() =>
		{
			PackCharacterSelect.instance.m_UI.Block(false);
			PopupCharacterSelect.GetInstance().ShowModal(m_cameraUI_7, transform, this, PackCharacterSelect.instance.m_UI);
			PopupCharacterSelect.GetInstance().TimeOutStart(1.0f);
		});
	}

	#region Net

	/// <summary>
	/// Lobby join callback. A selected character index of -1 means no character has been chosen
	/// yet, so the select screen opens. Otherwise the stored index is sent back with the join-after
	/// request, and later callbacks build the lobby.
	/// </summary>
	public override bool OnNetJoinLobby(Lobby lobby)
	{
		NetFish.instance.SetGameMainLoaded(false);

		if (GameGlobal.me.m_charMastInfo.nSelectedMultiCharIdx == -1)
		{
			SceneUtility.HidePopupLoading();
			TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.GAME_START);
			TransitCharacterSelect();
		}
		else
		{
			NetFish.instance.Send_SelectCharInfo(GameGlobal.me.m_charMastInfo.nSelectedMultiCharIdx);
			NetFish.instance.Send_ReqJoinAfter();
		}

		return false;
	}

	public override bool OnNetCommon_MemberInfo(CYLERIX_FISHING_Common_MemberInfoToC msg)
	{
		if (PackCharacterSelect.IsExist())
		{
		}
		return false;
	}

	/// <summary>
	/// The item list arriving leads to the friend list request. The loading popup is hidden and
	/// shown again so it stays up while the friend list request runs.
	/// </summary>
	public override bool OnNetMemberItemList(CYLERIX_FISHING_MemberItemListToC msg)
	{
		SceneUtility.HidePopupLoading();
		ShowPopupLoading();
		NetFish.instance.DoFriendList();
		return false;
	}

	/// <summary>
	/// When the friend list arrives, the lobby is built unless the friend list screen is already
	/// open. That screen already holds friend data, so no transition is needed.
	/// </summary>
	public override bool OnNetUpdateFriends()
	{
		if (PackBuddy.IsExist())
		{
		}
		else
		{
			SceneUtility.HidePopupLoading();
			TransitGameMain();
		}
		return true;
	}

	public override bool OnNetVisitIncentiveCoupon(CYLERIX_FISHING_VisitIncentiveCouponToC msg)
	{
		GameGlobal.PVI_Set(msg);
		return false;
	}

	/// <summary>
	/// Counts daily quests that are neither cleared nor rewarded. For example, three daily quests,
	/// one of them cleared, give 2. The count is saved to player prefs. If the lobby top bar is
	/// missing, a flag is saved in its place.
	/// </summary>
	public override bool OnNetQuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToC msg)
	{
		if (msg.nReqType == (uint)QuestData.QuestType.GROUP_ONEDAY)
		{
			int newQuestCount = 0;
			foreach (_FISHING_QuestProgressInfo info in msg.lstOnedayQuestProgressInfo)
			{
				if (info.bClear == false && info.bReward == false)
				{
					newQuestCount++;
				}
			}
			PlayerPrefs.SetInt("QuestNewCount", newQuestCount);
			PlayerPrefs.Save();

			if (PackGameMainTop.IsExist())
			{
				PackGameMainTop.instance.SetNewQuestCount(newQuestCount, true);	// 알림받아서 새퀘스트 갯수 세팅한다
			}
			else
			{
				PlayerPrefs.SetInt("NewQuestExist", 1);
				PlayerPrefs.Save();
			}
		}
		return true;
	}
	public override bool OnNetCompetitionInfoMainPush(CYLERIX_FISHING_CompetitionInfoMainPushToC msg)
	{
		CompetitionData.SetData(msg.competitionMapInfo,
			msg.competitionResultInfo, msg.bCompetitionResultState, msg.nCompetitionState);
		return false;
	}

	public override bool OnNetGetCharInfoList(CYLERIX_FISHING_GetCharInfoListToC msg)
	{	
		// Builds a preview user for the other gender from the server's per-gender character map.
		// otherGender stays 0 unless the player is BOY, in which case it becomes GIRL's value. If
		// the map has no entry for it, the preview keeps only the gender.
		NetUser resetUser = new NetUser();
		int otherGender = 0;
		if (GameGlobal.me.m_userInfo.nCharacterGender == (int)NetUser.GENDER.BOY)
		{
			otherGender = (int)NetUser.GENDER.GIRL;
		}
		resetUser.m_userInfo.nCharacterGender = (uint)otherGender;
		if (msg.mapCharInfo.ContainsKey(otherGender))
		{
			_FISHING_CharInfo info = msg.mapCharInfo[otherGender];
			if (info != null)
			{
				//! 성별이 확실해지면 업데이트 해주자 
				resetUser.m_userInfo.nFishItemBagSize = 100000;
				resetUser.m_userInfo.nFishBagSize = 100000;
				resetUser.m_userInfo.nFishTankSize = 100000;
				resetUser.m_userInfo.nGeneralBagSize = 100000;
				resetUser.m_userInfo.nPartsBagSize = 100000;

				resetUser.m_userInfo.nLevel = info.nLevel;
				resetUser.m_userInfo.nEP = info.nEP;
				resetUser.m_userInfo.nNextLevelUpEP = info.nNextLevelUpEP;

				resetUser.SetItemList(info.itemList);
			}
		}
		// Always opens the re-select screen, with stats filled in only when the other gender's
		// data came back.
		TransitCharacterReSelect(resetUser);
		return false;
	}

	public override bool OnNetGaeaPromotionMastData(XDR_WeltevelPromotionMastDataToC msg)
	{
		// Scans every promotion entry. The comment event is enabled when the matching event code
		// has a nonzero start value; the flag is never cleared here.
		foreach (_WeltevelPromotionMastInfo info in msg.listPromotionMastInfo)
		{
			if (info.m_nEvtCode == (uint)eFISHING_PROMOTION_ONGOING.Fishing_Event_Mgr_Ready_MiroVex_Site_Spec10_2 && info.m_nStart != 0)
			{
				m_showCommentEvent = true;
			}
		}
		return false;
	}
	#endregion

	void Update()
	{
		SceneUtility.Update();
	}

	void OnGUI()
	{
		SceneUtility.OnGUI();
	}

	/// <summary>
	/// Tapping the level panel's collider opens the profile when signed in through the default SNS,
	/// or else a login popup. Taps do nothing in friend home mode, because the panel then shows the
	/// friend.
	/// </summary>
	public void OnInputEx_PackLevel(GameObject go)
	{
		if (go.name.EndsWith("Collider"))
		{
			if (GameGlobal.BuddyModeCheck() == false)
			{
				if (Caramel.instance.SignedinAs(Caramel.SNS.Default))
				{
					PopupProfile.GetInstance().ShowGlobal(this, GameGlobal.me);
				}
				else
				{
					PopupLogin.GetInstance().ShowGlobal(this, true);
				}
			}
		}
		else if (go.name.EndsWith("Down") ||
			go.name.EndsWith("Up") ||
			go.name.EndsWith("Left") ||
			go.name.EndsWith("Right"))
		{
		}
	}

	/// <summary>
	/// Confirms or cancels the picked gender. For a re-select that keeps the current gender,
	/// isGenderChenge is false, so nothing is sent to the server: the gender is written locally and
	/// the lobby opens. The same local path is taken when offline.
	/// </summary>
	public void OnInputEx_PopupCharacterDecision(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{

			
			PopupCharacterDecision.DelInstance();
			PackCharacterSelect.instance.m_UI.Block(true);
			TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.CHAR_CHOOSE, TUTORIAL_TOUCH_POINT.CHAR_CHOOSE_OK);
			bool isGenderChenge = true;
			if (PackCharacterSelect.m_isReSelect == true)//! 변경이었고
			{
				if ((int)m_gender == (int)GameGlobal.me.m_userInfo.nCharacterGender)// 성별이 동일 하면 변경하지 말아라 
				{
					isGenderChenge = false;
				}
			}
			// On a connected change, the loading popup stays up while the lobby join sequence runs
			// again with the new character index.
			if (NetFish.instance.IsConnected() && isGenderChenge)
			{
				ShowPopupLoading();
				NetFish.instance.Send_SelectCharInfo((int)m_gender);
				NetFish.instance.Send_ReqJoinAfter();
			}
			else
			{
				GameGlobal.me.m_userInfo.nCharacterGender = (uint)m_gender;
				TransitGameMain();
			}
		}
		else if (go.name.EndsWith("Cancel"))
		{
			PopupCharacterDecision.DelInstance();
			TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.CHAR_CHOOSE, TUTORIAL_TOUCH_POINT.CHAR_CHOOSE_CANCEL);
		}
		else
		{

		}
	}

	public void OnInputEx_PackCharacterSelect(GameObject go)
	{
		// TimeOut comes from the select popup's TimeOutStart timer, and Collider from a tap.
		// Either closes the select popup and leaves the screen up for a gender pick.
		if (go.name.EndsWith("TimeOut") || go.name.EndsWith("Collider"))
		{

			PopupCharacterSelect.DelInstance();
		}
		else if (go.name.EndsWith("Boy"))
		{
			// Stores the choice before opening the decision popup, because the OK handler reads
			// m_gender.
			m_gender = NetUser.GENDER.BOY;
			PopupCharacterDecision.GetInstance().ShowModal(m_cameraUI_7, transform,
				this, PackCharacterSelect.instance.m_UI, PopupCharacterDecision.TYPE.BOY);

		}
		else if (go.name.EndsWith("Girl"))
		{
			m_gender = NetUser.GENDER.GIRL;
			PopupCharacterDecision.GetInstance().ShowModal(m_cameraUI_7, transform,
				this, PackCharacterSelect.instance.m_UI, PopupCharacterDecision.TYPE.GIRL);


		}
		else
		{

		}
	}

	/// <summary>
	/// Change character needs a live connection, because it waits for the char info list reply. The
	/// lobby packs are removed first, and m_showStartUpPopups is set so the popup chain runs again
	/// once the lobby is rebuilt.
	/// </summary>
	public void OnInputEx_PopupOption(GameObject go)
	{
		if(go.name.EndsWith("ChangeChar") == true)
		{
			if(NetFish.instance.IsConnected() == false)
			{
				return;
			}
			m_showStartUpPopups = true;
			PackGameMainMenu.Destroy();
			PackTopMenu.Destroy();
			PackLevel.Destroy();
			PackNoticeDay.Destroy();
			NetFish.instance.Send_GetCharInfoList();
		}
	}

	/// <summary>
	/// Top menu buttons, used in friend home and the bag and store screens. Names are matched by
	/// suffix, so the "MyBag S" and "Store S" variants go to the same transitions as the plain
	/// ones.
	/// </summary>
	public void OnInputEx_PackTopMenu(GameObject go)
	{
		if (go.name.EndsWith("Keepnet"))
		{
			KeepnetScene.m_bPopup = false;
			KeepnetInfo.m_strPreviousScene = "GameMainScene";
			LoadLevel("KeepnetScene");
		}
		else if (go.name.EndsWith("MyBag") ||
			go.name.EndsWith("MyBag S"))
		{
			TransitMyBag();
		}
		else if (go.name.EndsWith("Option"))
		{
			PopupOption.GetInstance().ShowModal(this);
		}
		else if (go.name.EndsWith("Quest"))
		{
			PopupQuest.GetInstance().ShowModal(transform, m_cameraUI_7);
			// Pushes the quest popup to z 200 so it draws in front of the lobby UI.
			PopupQuest.GetInstance().transform.localPosition = new Vector3(PopupQuest.GetInstance().transform.localPosition.x, PopupQuest.GetInstance().transform.localPosition.y, 200);

		}
		else if (go.name.EndsWith("Store") ||
			go.name.EndsWith("Store S"))
		{
			TransitStore();
		}
		else if (go.name.EndsWith("Close"))
		{
			// Close in friend home mode returns to where the home was opened from. From the friend
			// list it rebuilds the list. From another named sub-scene it loads that scene after
			// clearing the stored name. With no sub-scene it goes to the previous scene. Friend
			// home mode is turned off on every path.
			if (GameGlobal.BuddyModeCheck() == true)
			{
				if (GameState.m_strPreviousSubScene != string.Empty)//친구에서 온거그냥 친구로 보낸다
				{
					if(GameState.m_strPreviousSubScene == "PackBuddy")
					{
						m_bBuddyHomeClose = true;
						TransitBuddy();
						GameGlobal.BuddyModeDisable();
					}
					else
					{
						GameGlobal.BuddyModeDisable();
						// The name is copied before the static is cleared, because LoadLevel needs
						// it afterwards.
						string m_strPreviousSubScene_ = GameState.m_strPreviousSubScene;
						GameState.m_strPreviousSubScene = string.Empty;
						LoadLevel(m_strPreviousSubScene_);
					}
				}
				else//게임 시작 에서 온거 이전 게임 시작 으로
				{
					GameGlobal.BuddyModeDisable();
					PackBuddyHome.Destroy();
					GotoPreviousScene();
				}
			}
			else
			{
                GotoPreviousScene();
			}
		}
		else if (go.name.EndsWith("Pause"))
		{

		}
	}
    
    /// <summary>
    /// Returns to the previous scene recorded in GameState and always clears the sub-scene. From
    /// the fishing scene it reopens the world map in special mode when the chosen spot is an event
    /// island, or in competition mode when a competition id is set. Otherwise it asks the server to
    /// re-enter the fishing spot and shows loading, so the response does the scene change. A
    /// previous scene of the lobby itself rebuilds the lobby in place.
    /// </summary>
    void GotoPreviousScene()
    {
        GameState.m_strPreviousSubScene = string.Empty;
		if (GameState.m_strPreviousScene == "LoadFisheryScene")//! 이전씬이 낚시한곳이다
		{
            bool isEvents = false;

			foreach (CYLERIX_FISHING_SpecialMapInfo specialMapInfo in WorldMapData.m_specialMap)//! 이벤트 섬중에 
			{
				if (specialMapInfo.nFisheryId == GameState.m_selectedFisheryPoint)//! 이전 선택 낚시터가 이벤트 했는섬이다 
				{
                    isEvents = true; 
                    
                    break;
				}
			}			
            if (isEvents == true)//! 이전에 선택한 낚시한곳이 섬이벤트 였소 
			{
				CWorldMapScene.m_bSpecial = true;

                SceneUtility.LoadLevel("NewWorldMapScene");
                return;
			}
			else if (GameState.m_nCompetitionId != 0)//! 이전에 선택된 곳이 대회였다면 
			{
				CWorldMapScene.m_bCompetition = true;
				SceneUtility.LoadLevel("NewWorldMapScene");
				return;
			}
			else
			{
				NetFish.instance.Send_Enter_FisheryInfo(GameState.m_selectedFisheryPoint, 0);
				
				if (PopupLoading.IsExist() == false)
				{
					ShowPopupLoading();
				}

                return; 
			}	
		}

		if (GameState.m_strPreviousScene == "GameMainScene")
		{
			TransitGameMain();
		}
		else
		{
			SceneUtility.LoadLevel(GameState.m_strPreviousScene);
		}
    }

	/// <summary>
	/// Lobby top bar buttons. The bag and store destroy the top bar before their transitions;
	/// TransitGameMain_Coroutine_Core recreates it on return.
	/// </summary>
	public void OnInputEx_PackGameMainTop(GameObject go)
	{
		if (go.name.EndsWith("Mail"))
		{
			LoadLevel ("MailBoxScene");
		}

        else if (go.name.EndsWith("Cafe"))
        {
            Application.OpenURL("http://cafe.example/");
        }
		if (go.name.EndsWith("Keepnet"))
		{
			KeepnetScene.m_bPopup = false;
			KeepnetInfo.m_strPreviousScene = "GameMainScene";
			LoadLevel("KeepnetScene");
		}
		else if (go.name.EndsWith("Mybag"))
		{
			if(PackGameMainTop.IsExist() == true)
			{
				PackGameMainTop.Destroy();
			}
			TransitMyBag();
		}
		else if (go.name.EndsWith("Option"))
		{
			PopupOption.GetInstance().ShowModal(this);
		}
		else if (go.name.EndsWith("Quest"))
		{
			PopupQuest.GetInstance().ShowModal(transform, m_cameraUI_7);
			PopupQuest.GetInstance().transform.localPosition = new Vector3(PopupQuest.GetInstance().transform.localPosition.x, PopupQuest.GetInstance().transform.localPosition.y, 200);
		}
		else if (go.name.EndsWith("Store"))
		{
			if(PackGameMainTop.IsExist() == true)
			{
				PackGameMainTop.Destroy();
			}
			TransitStore();
		}
		else if (go.name.EndsWith("Ranking"))
		{
			LoadLevel ("HallOfFameScene");
		}
		else if (go.name.EndsWith("Collection"))
		{
            FishCollectionScene.m_strPreviousScene = "GameMainScene";
			SceneUtility.LoadLevel("FishCollectionScene");
		}
		else if (go.name.EndsWith("Achieve"))
		{
			LoadLevel("AchievementScene");
		}
		else if (go.name.EndsWith("Menu"))
		{
			// Opening the menu turns off pet touch so taps reach the menu. Close turns it back on.
			if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
			{
				PackAvatar.instance.m_playerAvatar.PetEnableTouch(false);
			}
		}
		else if (go.name.EndsWith("Close"))
		{
			if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
			{
				PackAvatar.instance.m_playerAvatar.PetEnableTouch(true);
			}
		}
	}
	/// <summary>
	/// Lobby main menu. Friend opens the friend list in this scene; the other buttons load other
	/// scenes through LoadLevel(string), which first puts the pets into equip mode.
	/// </summary>
	public void OnInputEx_PackGameMainMenu(GameObject go)
	{
		if (go.name.EndsWith("Aquarium"))
		{
			LoadLevel("AquariumScene");
		}
		else if (go.name.EndsWith("Friend"))
		{
			TransitBuddy();
		}
		else if (go.name.EndsWith("Start"))
		{
			LoadLevel("newWorldMapScene");
		}
		else if (go.name.EndsWith("Gacha"))
		{
			LoadLevel("GachaScene");
		}
		else
		{

		}
	}

	public void OnInputEx_PackMoney(GameObject go)
	{
		if (go.name.EndsWith("Cash"))
		{

		}
		else if (go.name.EndsWith("Gold"))
		{

		}
	}

	/// <summary>
	/// Friend home buttons. Aqua marks the friend as visited in the extra info, when there is any,
	/// before loading the aquarium.
	/// </summary>
	public void OnInputEx_PackBuddyHome(GameObject go)
	{
		if (go.name.EndsWith("Aqua"))
		{
			User userdata = GameGlobal.buddy.m_user;
			_FISHING_FriendExtraInfoForGlobal extraInfo = userdata.GetExtraInfo();
			if (extraInfo != null)
			{
				extraInfo.bVisited = true;
			}
			LoadLevel("AquariumScene");
		}
		else if (go.name.EndsWith("Gift"))
		{
			User friend = GameGlobal.buddy.m_user;
			NetUser._DebugPrint(friend);
			// The daily gift limit is read from MailBoxScene's statics. At zero or below, an
			// OK-only notice with the daily maximum is shown at z 50 over a curtain. Otherwise the
			// send-gift popup opens 200 units in front of the UI camera.
			if (MailBoxScene.m_remainSendPermitCount <= 0)
			{
				string desc = string.Format("[#525568]Cannot send anymore gifts.\nThe maximum number of gifts you can send in one day is[#E46B6F] {0:D}[#525568].", MailBoxScene.m_dailySendPermitCount);
				PopupBasicS p = PopupBasicS.GetInstance();
				p.ShowModal(transform, m_cameraUI_7, null, null, PopupBasicS.Layout.OK, false);
				p.SetText("Cannot send gift.", desc);
				CUtility.SetLocalZPosition(p.gameObject, 50.0f);
				Curtain.Create(m_cameraUI_7, p.transform);
			}
			else
			{
				PopupSendGift p = PopupSendGift.GetInstance();
				p.transform.position = m_cameraUI_7.transform.position + Vector3.forward * 200.0f;
				p.ShowModal(transform, m_cameraUI_7, friend._number, friend.nick);
			}
		}
		else if (go.name.EndsWith("Visit"))
		{
		}
	}

	public void OnInputEx_PackBuddy(GameObject go)
	{
		if (go.name.EndsWith("Close"))
		{
			GotoPreviousScene();
		}
		else if (go.name.EndsWith("Button Visit"))
		{
			// Sends a visit request for the selected friend and keeps loading up until
			// OnNetVisitFriend answers.
			ListItemBuddy item = PackBuddy.instance.Buddy_List_GetSelected();
			User friend = item.m_user;
			NetUser._DebugPrint(friend);
			ShowPopupLoading();
			NetFish.instance.Send_VisitFriend((long)friend._number);
		}
	}

	/// <summary>
	/// The same bag popup acts differently in a friend's home, where only Cancel is handled, and in
	/// the lobby, where Gacha leaves for the gacha scene.
	/// </summary>
	public void OnInputEx_PopupItemMyBag(GameObject go)
	{
		if (PackBuddyHome.IsExist() == true)
		{
			if (go.name.EndsWith("Cancel"))
			{
				PopupItemMyBag.DelInstance();
			}
		}
		else
		{
			if (go.name.EndsWith("Gacha"))
			{
				SceneUtility.LoadLevel("GachaScene");
			}
		}
	}

	/// <summary>
	/// The charge result, notice, visit incentive, store level-up, tutorial and comment event
	/// handlers below all re-enter ShowStartUpPopups when their popup closes, so the next startup
	/// check gets its turn.
	/// </summary>
	public void OnInputEx_PopupChargeResult(GameObject go)
	{
		if (go.name.EndsWith("CheckPurchase") || go.name.EndsWith("OK"))
		{
			ShowStartUpPopups();
		}
	}

	public void OnInputEx_PopupNoticeGame(GameObject go)
	{
		if (go.name.EndsWith("Destroy"))
		{
			ShowStartUpPopups();
		}
	}

	public void OnInputEx_PopupVisitIncentive(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			ShowStartUpPopups();
		}
	}

	public void OnInputEx_PackStoreLevelUp(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			ShowStartUpPopups();
		}
	}

	public void OnInputEx_PopupTutorial(GameObject go)
	{
		if (go.name.EndsWith("Close"))
		{
			ShowStartUpPopups();
		}
		else if (go.name.EndsWith("X"))
		{
			ShowStartUpPopups();
		}
	}

	/// <summary>
	/// Both attendance choices send the matching request and show loading on the popup's own
	/// camera. The reply handlers close the popup and resume the startup chain.
	/// </summary>
	public void OnInputEx_PopupAttendance(GameObject go)
	{
		if (go.name.EndsWith("Get Now") == true)
		{
			NetFish.instance.Send_InGameEvt_GetReward(1);
			SceneUtility.ShowPopupLoading(PopupAttendance.GetInstance().m_align.GetCamera());
		}
		else if (go.name.EndsWith("Get Later") == true)
		{
			NetFish.instance.Send_InGameEvt_GetRewardLater(1);
			SceneUtility.ShowPopupLoading(PopupAttendance.GetInstance().m_align.GetCamera());
		}
	}

	public void OnInputEx_PopupCommentEvent(GameObject go)
	{
		if (go.name.EndsWith("next") || go.name.EndsWith("no write") || go.name.EndsWith("write"))
		{
			ShowStartUpPopups();
		}
	}

	/// <summary>
	/// Handles the shared message popup used for errors and the version warning. A version mismatch
	/// or missing platform on OK leaves for the logo scene, and the early return skips the popup
	/// chain. Left drops the version warning. Right opens its URL and drops it. Removing the
	/// warning keeps Check_Version from showing it again.
	/// </summary>
	public void OnInputEx_PopupBasicM(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			if (Caramel.instance.error == Caramel.Error.ClientVersionMismatch)
			{
				string url = Caramel.instance.errorDescription;
				if (!string.IsNullOrEmpty(url))
				{
					Application.OpenURL(url);
				}
				SceneUtility.LoadLevel("LogoRatingScene");
				return;
			}
			else if (Caramel.instance.error == Caramel.Error.PlatformNotAvailable)
			{
				SceneUtility.LoadLevel("LogoRatingScene");
				return;
			}
		}
		else if (go.name.EndsWith("Left"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false);
			PopupBasicM.DelInstance();

			Flavor flavor = Caramel.instance.GetFlavor("Warning.Version");
			if (flavor != null)
			{
				Caramel.instance.RemoveFlavor("Warning.Version");
			}
		}
		else if (go.name.EndsWith("Right"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false);
			PopupBasicM.DelInstance();

			Flavor flavor = Caramel.instance.GetFlavor("Warning.Version");
			if (flavor != null)
			{
				string Url = flavor.Get<string>("URL");
				Application.OpenURL(Url);
				Caramel.instance.RemoveFlavor("Warning.Version");
			}
		}

		ShowStartUpPopups();
	}

	/// <summary>
	/// Routes every input by object name prefix, and the first match wins. Prefixes are
	/// case-sensitive, so "PackLevel" and "PA" do not collide. Names that match no prefix are
	/// ignored.
	/// </summary>
	public override void OnInputEx(GameObject go)
	{
		if (go.name.StartsWith("PCD "))
		{
			OnInputEx_PopupCharacterDecision(go);
		}
		else if (go.name.StartsWith("PackLevel"))
		{
			OnInputEx_PackLevel(go);
		}
		else if (go.name.StartsWith("PA"))
		{
			OnInputEx_PopupAttendance(go);
		}
		else if (go.name.StartsWith("PCS"))
		{
			OnInputEx_PackCharacterSelect(go);
		}
		else if (go.name.StartsWith("POP "))
		{
			OnInputEx_PopupOption(go);
		}
		else if (go.name.StartsWith("PB "))
		{
			OnInputEx_PackBuddy(go);
		}
		else if (go.name.StartsWith("PBH "))
		{
			OnInputEx_PackBuddyHome(go);
		}
		else if (go.name.StartsWith("PGMM "))
		{
			OnInputEx_PackGameMainMenu(go);
		}
		else if (go.name.StartsWith("PGMT "))
		{
			OnInputEx_PackGameMainTop(go);
		}
		else if (go.name.StartsWith("PTM "))
		{
			OnInputEx_PackTopMenu(go);
		}
		else if (go.name.StartsWith("PM "))
		{
			OnInputEx_PackMoney(go);
		}
		else if (go.name.StartsWith("PNG "))
		{
			OnInputEx_PopupNoticeGame(go);
		}
		else if (go.name.StartsWith("PopupBasicM "))
		{
			OnInputEx_PopupBasicM(go);
		}
		else if (go.name.StartsWith("PopupTutorial "))
		{
			OnInputEx_PopupTutorial(go);
		}
		else if (go.name.StartsWith("PCE "))
		{
			OnInputEx_PopupCommentEvent(go);
		}
		else if (go.name.StartsWith("PCR "))
		{
			OnInputEx_PopupChargeResult(go);
		}
		else if (go.name.StartsWith("PIMB "))
		{
			OnInputEx_PopupItemMyBag(go);
		}
		else if (go.name.StartsWith("PVI "))
		{
			OnInputEx_PopupVisitIncentive(go);
		}
		else if (go.name.StartsWith("PSLU "))
		{
			OnInputEx_PackStoreLevelUp (go);	
		}
	}

    //! 퀘스트 데이터
	public override bool OnNetIsFirstLoginToday(CYLERIX_FISHING_IsFirstLoginTodayToC msg)
	{
        // Asks for quest progress with request type 1. The reply goes to OnNetQuestProgressInfo,
        // which counts new daily quests only when the type equals GROUP_ONEDAY.
        NetFish.instance.Send_QuestProgressInfo(1);
		return false;
	}

    //! 퀘스트 마스터 데이터
    public override bool OnNetFishingQuestMastList(CYLERIX_FISHING_QuestMastListToC msg)
	{
		// Keeps the quest master data in memory and also writes it to its file path.
		QuestData.SetMaster(msg);
		CUtility.SaveMessageToFile(msg, GamePath.QuestMastListPath);
		return false;
	}

	/// <summary>
	/// Scene loads from this scene's buttons go through here, so the pets are put into equip mode
	/// with touch disabled before the scene changes.
	/// </summary>
	void LoadLevel(string scene)
	{
		if (PackAvatar.IsExist() == true && PackAvatar.instance.m_playerAvatar != null)
		{
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.EquipMode);
			PackAvatar.instance.m_playerAvatar.PetEnableTouch (false);
		}
		SceneUtility.LoadLevel(scene);
	}

	/// <summary>
	/// Download failures and cancellations are left alone here; only errors in the Caramel domain
	/// are handled. A version mismatch or missing platform shows the message popup, whose OK is
	/// handled in OnInputEx_PopupBasicM. Maintenance opens the error URL when there is one. A
	/// cancelled login drops the logging-in flavor before DoLogin runs again.
	/// </summary>
	public override bool OnNetCaramelError()
	{
		if (Caramel.instance.error == Caramel.Error.DownloadFailed ||
			Caramel.instance.error == Caramel.Error.DownloadCancelled)
		{

		}
		else if (Caramel.instance.errorDomain == Caramel.Domain.Caramel)
		{
			if (Caramel.instance.error == Caramel.Error.ClientVersionMismatch)
			{
				// 클라이언트 버전이 서버 버전보다 낮을때 Error.
				PopupBasicM.GetInstance().ShowGlobal(this, PopupBasicM.Layout.OK, true, false);
				PopupBasicM.GetInstance().SetText("Please update to the latest version of the game.", "Press OK to proceed \nand be redirected to the Store.");
				PopupBasicM.GetInstance().SetID(1004);
			}
			else if (Caramel.instance.error == Caramel.Error.NowInMaintenance)
			{
				string url = Caramel.instance.errorDescription;
				if (!string.IsNullOrEmpty(url))
				{
					Application.OpenURL(url);
				}

				// FMS에서 앱 종료되어서 애플 리젝됨.
				if (Application.platform == RuntimePlatform.Android)
				{
					Application.Quit();
				}
				else
				{
					SceneUtility.LoadLevel("LogoRatingScene");
				}
			}
			else if (Caramel.instance.error == Caramel.Error.PlatformNotAvailable)
			{
				PopupBasicM.GetInstance().ShowGlobal(this, PopupBasicM.Layout.OK, true, false);
				PopupBasicM.GetInstance().SetText("Failed to connect to the server.", "Your phone may be set to Airplane mode or there might be a network error.");
				PopupBasicM.GetInstance().SetID(69);
			}
			else if (Caramel.instance.error == Caramel.Error.LoginCancelled)
			{
				//login 키 때문에 이렇게 처리해둠.
				if(Caramel.instance.HasFlavor("Logging.In")) 
				{
                    Caramel.instance.RemoveFlavor("Logging.In");
                }
                NetFish.instance.DoLogin();                
			}
		}
		return false;
	}

	/// <summary>
	/// Shows at most one startup popup per call, in priority order: SNS sign-in, visit incentive,
	/// version warning, comment event, tutorial, purchase check, attendance. It does nothing while
	/// the notice or message popup is open, because their close handlers call back in. When no
	/// check shows anything, the main tutorial point is touched and the flag is cleared, ending the
	/// chain.
	/// </summary>
	void ShowStartUpPopups()
	{
		if (m_showStartUpPopups == true && GameGlobal.PNG_IsExist() == false && PopupBasicM.IsExist() == false)
		{
			if (Check_Certification())
			{

			}
			else if (Check_PVI())
			{

			}
			else if (Check_Version())
			{

			}
			else if (Check_ShowCommentEvent())
			{

			}
			else if (Check_ShowTutorial())
			{

			}
			else if (Check_Purchase())
			{

			}
			else if (Check_Attendance())
			{

			}
			else
			{
				TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.MAIN);
				m_showStartUpPopups = false;
			}
		}
	}

	/// <summary>
	/// Asks for a sign-in only from level 10. For example, an unsigned player at level 9 passes,
	/// and one at level 10 gets the login popup.
	/// </summary>
	bool Check_Certification()
	{
		if (Caramel.instance.SignedinAs(Caramel.SNS.Default) == false)
		{
			if (GameGlobal.me.m_userInfo.nLevel >= 10)
			{
				PopupLogin.GetInstance().ShowGlobal(this, false);
				return true;
			}
		}
		return false;
	}

	bool Check_Attendance()
	{
		if (GameGlobal.PA_Show(this) == true)
		{
			return true;
		}
		return false;
	}

	bool Check_PVI()
	{
		if (GameGlobal.PVI_Show() == true)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows the update prompt for as long as the version warning flavor exists. The Left and Right
	/// buttons remove it, so the prompt shows once per warning.
	/// </summary>
	bool Check_Version()
	{
		if (Caramel.instance.HasFlavor("Warning.Version"))
		{
			PopupBasicM.GetInstance().ShowGlobal(this, PopupBasicM.Layout.Two);
			PopupBasicM.GetInstance().SetText("Please update to the latest version of the game.", "We recommend that you update your game \nfor the best possible experience.");
			PopupBasicM.GetInstance().SetButton("Update Later", "Update Now");
			PopupBasicM.GetInstance().SetID(28);
			return true;
		}
		return false;
	}

	bool Check_ShowTutorial()
	{
		return false;
	}

	/// <summary>
	/// Shows the comment event at most once per level. With no saved level, 1 is assumed. A player
	/// at level 5 gets the popup, and 5 is saved. Later calls at level 5 pass, and level 6 shows it
	/// again. Level 1 never shows it, and a saved value of -1 turns it off.
	/// </summary>
	bool Check_ShowCommentEvent()
	{
		if (!m_showCommentEvent)
		{
			return false;
		}

		int openedLevel = 1;
		if (PlayerPrefs.HasKey("CommentEventLevel"))
		{
			openedLevel = PlayerPrefs.GetInt("CommentEventLevel");
		}

		int userLevel = (int)GameGlobal.me.m_userInfo.nLevel;		
		if(userLevel > 1 && openedLevel != -1 && userLevel != openedLevel)
		{
			PlayerPrefs.SetInt("CommentEventLevel", userLevel);
			PlayerPrefs.Save();
			PopupCommentEvent.GetInstance().ShowModal(200);
			PopupCommentEvent.GetInstance().SetRecv(this);
			return true;
		}
		return false;
	}

	/// <summary>
	/// While the purchase check has not finished, this reports a popup and stops the chain. It
	/// creates the checker the first time, and later calls ask it to show its result.
	/// </summary>
	bool Check_Purchase()
	{
		if (CheckPurchase.m_checked == false)
		{
			if (null == CheckPurchase.m_instance)
			{
				CheckPurchase.Create(m_cameraUI_7, this, transform, 100);

			}
			else
			{
				CheckPurchase.m_instance.ShowPurchaseSuccess();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Credits aquarium stack points. A nonzero result only resets the pets. Otherwise the game
	/// money is set from the reply, and the pets play a coin pickup with the sum of all entries.
	/// For example, entries of 30 and 70 give 100. Without an avatar the money is still updated,
	/// but no animation plays.
	/// </summary>
	public override bool OnNetGetAquariumStackPointAll(CYLERIX_FISHING_GetAquariumStackPointAllToC msg)
	{
		if (msg.nResult != 0)
		{
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.DoReady);
			return true;
		}
		GameGlobal.me.MoneySetGame(msg.llGameMoney);
		if (PackMoney.IsExist())
		{
			PackMoney.instance.UpdateMoney();
		}

		if (!PackAvatar.IsExist())
		{
			return true;
		}
		if (PackAvatar.instance.m_playerAvatar == null)
		{
			return true;
		}
		ActivityData_AquaCoinGet actData = new ActivityData_AquaCoinGet();
		foreach (_FISHING_Aquarium_StackPoint point in msg.vecInfo)
		{
			actData.money += point.llGetGameMoney;
		}
		PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.AquaCoinGet, actData);

		return false;
	}

	public void ShowPopupLoading()
	{
		SceneUtility.ShowPopupLoading(m_cameraUI_7);
	}

	/// <summary>
	/// A nonzero result or a pet pickup failure resets the pets to ready. The same happens when the
	/// reply has no entries and both money totals match the player's, which means nothing was
	/// collected. In every other case the pets play the set-collection animation.
	/// </summary>
	public override bool OnNetGetAquariumSetProduceAll(CYLERIX_FISHING_GetAquariumSetProduceAllToC msg)
	{
		if (msg.nResult != 0)
		{
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.DoReady);
			return true;
		}
		foreach (CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC info in msg.vecInfo)
		{
			if (info.nResult == 0)
			{
				foreach (_FISHING_ITEM item in info.lstRewardItemList)
				{
					if (ItemData.IsKindGold(item.llItemId))
					{
					}
					else if (ItemData.IsKindCash(item.llItemId))
					{
					}
					else
					{
					}
				}
			}
			else
			{
			}
		}
		if (GameGlobal.m_isPetFailItemPickup)
		{
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.DoReady);
			return false;
		}

		if (msg.vecInfo.Count == 0
			&& msg.llCashMoney == GameGlobal.me.m_userInfo.llCashMoney
			&& msg.llGameMoney == GameGlobal.me.m_userInfo.llGameMoney)
		{
			PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.DoReady);
			return true;
		}
		PackAvatar.instance.m_playerAvatar.PetActiveAll(PetActivityType.AquaSetGet);

		return true;
	}

	/// <summary>
	/// Hides loading in either case. Only a zero result opens the friend's home, which loads
	/// GameGlobal.buddy.
	/// </summary>
	public override bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg)
	{
		SceneUtility.HidePopupLoading();
		if (msg.nResult == 0)
		{
			StartCoroutine(TransitBuddyHome_Coroutine());
		}
		else
		{
			// 실패
		}
		return true;
	}

	/// <summary>
	/// The attendance reward and reward-later replies both close the attendance popup and hide
	/// loading before continuing the startup popup chain.
	/// </summary>
	public override bool OnNetInGameEvt_GetReward(CYLERIX_FISHING_InGameEvt_GetRewardToC msg)
	{
		PopupAttendance.DelInstance();
		SceneUtility.HidePopupLoading();
		ShowStartUpPopups();
		return true;
	}
	public override bool OnNetInGameEvt_GetRewardLater(CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC msg)
	{
		PopupAttendance.DelInstance();
		SceneUtility.HidePopupLoading();
		ShowStartUpPopups();
		return true;
	}
}
