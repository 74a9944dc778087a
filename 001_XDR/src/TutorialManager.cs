/*
 * Drives a step-by-step tutorial for a fishing game: game code reports named touch points, and a
 * singleton MonoBehaviour answers by showing guide popups, pointing arrows, a dimming curtain and
 * a hole collider. Progress is a static level saved in PlayerPrefs. Levels 0 to 3 cover character
 * select, main menu, world map and a scripted first fight, 10 switches to quest hints, and 100
 * means finished. Most steps store a delegate in m_nextAction that calls TouchPoint again with the
 * following point, and the fight lesson runs as coroutines chained the same way. Quest hints are
 * recomputed on each quest data update and polled from Update.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each member is a point in the UI or gameplay that other code reports through
/// TutorialManager.TouchPoint. CheckTouchPoint and CheckTouchPoint_Quest decide whether the current
/// level reacts to it.
/// </summary>
public enum TUTORIAL_TOUCH_POINT
{
	NONE				= 0,
	
	// 처음 시작할 때 (1회)
	GAME_START,
	CHAR_SELECT,
	CHAR_SELECT2,
	CHAR_SELECT3,
	CHAR_CHOOSE,
	CHAR_CHOOSE_CANCEL,
	CHAR_CHOOSE_OK,


	// 일반
	MAIN,
	MAIN_DONE,
	WORLD_MAP,
	SHORE_POINT,


	// 인게임
	GAMEPLAY_AWAKE,
	GAMEPLAY_START,
	GAMEPLAY_CASTING_BTN1_WAIT,
	GAMEPLAY_CASTING_BTN1,
	GAMEPLAY_CASTING_BTN2_WAIT,
	GAMEPLAY_CASTING_BTN2,
	GAMEPLAY_CASTING_DONE,
	
	ATTACK_START,

	GAMEPLAY_NIBBLING,

	PLAY_START,

	GAMEPLAY_HOOKING_WAIT,
	GAMEPLAY_HOOKING,
	GAMEPLAY_HOOKING_DONE,

	GAMEPLAY_SHOW_HEART,
	GAMEPLAY_SHOW_GAUGE,
	GAMEPLAY_SHOW_TIMER,

	ATTACK_SHOW_NOTE,
	ATTACK_MOVE_FISH,
	ATTACK_SUCCESS_SHOW,
	ATTACK_SUCCESS_WAIT,
	ATTACK_SUCCESS_DONE,

	ATTACK_FAIL_SHOW,
	ATTACK_FAIL_WAIT,
	ATTACK_FAIL_DONE,

	ATTACK_SKIP,
	ATTACK_REPEAT,
	ATTACK_REPEAT_DONE,

	PLAY_FAIL,
	PLAY_SUCCESS,
	TUTORIAL_END_POPUP,


	// 퀘스트
	QUEST_GAMEPLAY_READY		= 43,
	QUEST_GAMEPLAY_CASTING,
	QUEST_GAMEPLAY_NIBBLING,
	QUEST_GAMEPLAY_HOOKING,
	QUEST_GAMEPLAY_RETRY,

	QUEST_MASTDATA_UPDATED,

	QUEST_KEEPNET_CLOSE,
	QUEST_AQUALISTSELECT_SHOW,
	QUEST_AQUALISTSELECT_CLOSE,
	QUEST_KEEPNET_SHOW,
	QUEST_KEEPNET_MOVEFISH,

	QUEST_MYBAG_CLOSE,
	QUEST_MYBAG_SHOW,
	QUEST_MYBAG_LIST_CHANGE,
	QUEST_MYBAG_CREATE,

	QUEST_MYITEM_CLOSE,
	QUEST_MYITEM_SHOW,

	QUEST_ENHANCING_CLOSE,
	QUEST_ENHANCING_SHOW,
	QUEST_ENHANCING_DIALOG_CLOSE,
	QUEST_ENHANCING_DIALOG_SHOW,

	QUEST_STORE_CLOSE,
	QUEST_STORE_SHOW,
	QUEST_STORE_LIST_CHANGE,
	QUEST_STORE_CREATE,

	QUEST_STORE_ITEM_CLOSE,
	QUEST_STORE_ITEM_SHOW,
	QUEST_STORE_ITEMOK_CLOSE,
	QUEST_STORE_ITEMOK_SHOW,

	QUEST_GACHA_LISTMODE,
	QUEST_GACHA_PLAYMODE,
	QUEST_GACHA_PLAYING,

	QUEST_POPUP_PAUSE_SHOW,
	QUEST_POPUP_PAUSE_CLOSE,


	/// <summary>
	/// Not a UI event: Update sends it every frame in quest mode so the current quest handler can
	/// poll state, as Quest1 does for the fighting arrow.
	/// </summary>
	UPDATE
}

public class TutorialManager : MonoBehaviour
{
	/// <summary>
	/// Singleton handle, set by Create and cleared when the MAIN step finds the tutorial already
	/// complete; every static entry point returns false while it is null.
	/// </summary>
	public static TutorialManager instance = null;
	
	#region TUTORIAL(최초 로그인시)
	/// <summary>
	/// Level at which hints switch from the scripted first run to per-quest arrows.
	/// TUTORIAL_END_POPUP saves it, and MAIN may set it without saving.
	/// </summary>
	const int TUTORIAL_LEVEL_QUEST = 10;
	/// <summary>
	/// Level meaning the tutorial is finished or skipped; it is the only value that survives
	/// LoadTutorialLevel.
	/// </summary>
	const int TUTORIAL_LEVEL_DONE = 100;

	/// <summary>
	/// Reads the saved level and resets anything other than TUTORIAL_LEVEL_DONE to 1. For example,
	/// a saved 3 or 10 loads as 1, and with no key the field's 0 also becomes 1, so only a finished
	/// tutorial keeps its state across launches.
	/// </summary>
	public static void LoadTutorialLevel()
	{
		if (PlayerPrefs.HasKey("TutorialLevel")) {
			m_tutorialLevel = PlayerPrefs.GetInt("TutorialLevel");
		}
		if (m_tutorialLevel != TUTORIAL_LEVEL_DONE) {
			m_tutorialLevel = 1;
		}
	}
	
	public static bool IsTutorialCompleted()
	{
		if (m_tutorialLevel == TUTORIAL_LEVEL_DONE) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// True for levels 0 to 9, the scripted first-run stages before quest mode. It is also true
	/// before any level has been loaded, when the field is still 0.
	/// </summary>
	public static bool IsMainTutorialing()
	{
		if (TUTORIAL_LEVEL_QUEST > m_tutorialLevel) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Updates the in-memory level and writes it to PlayerPrefs together. The other write to the
	/// field, MAIN's switch to quest mode, changes memory only.
	/// </summary>
	public static void SaveTutorialLevel(int level)
	{
		m_tutorialLevel = level;
		PlayerPrefs.SetInt("TutorialLevel", level);
	}
	#endregion
	


	#region UTIL
	/// <summary>
	/// Selects which of the two arrow objects to use; the REVERT variants make ShowArrow rotate the
	/// arrow 180 degrees about z.
	/// </summary>
	enum ARROW_TYPE {
		ARROW1 = 0,
		ARROW2,
		ARROW1_REVERT,
		ARROW2_REVERT,
	}
	
	/// <summary>
	/// Arrow, light and hole collider objects are assigned on the prefab. Awake uses them without
	/// null checks, so the prefab must set all of them.
	/// </summary>
	public GameObject m_arrow1Obj = null;
	public GameObject m_arrow2Obj = null;
	public GameObject m_tutorialLight = null;
	/// <summary>
	/// Full-screen dimming layer created in Awake as a child of this object; steps toggle its
	/// active flag and change its alpha.
	/// </summary>
	Curtain m_curtain = null;
	/// <summary>
	/// Animation under the first arrow, cached in Awake so UpdateFishingArrow can stop it.
	/// </summary>
	Animation m_arrow1Animation;
	
	
	public TutorialGuidePopup m_guidePopup = null;
	public HoleCollider m_holeCollider = null;
	

	/// <summary>
	/// Step to run when the guide popup advances. Outside quest mode TouchPoint sets it from its
	/// argument, and most steps then overwrite it with a delegate that calls TouchPoint for the
	/// following point. The code here only assigns it.
	/// </summary>
	public Action m_nextAction = null;

	/// <summary>
	/// Current progress: 0 before loading, 1 to 3 for the first-run stages, then
	/// TUTORIAL_LEVEL_QUEST or TUTORIAL_LEVEL_DONE. It is static so callers can check it without an
	/// instance.
	/// </summary>
	public static int m_tutorialLevel = 0;

	/// <summary>
	/// Last point CheckTouchPoint accepted, or NONE when it rejected one. IsTouching, Update and
	/// CheckSkipTouchPoint read it. Unity serialization skips it.
	/// </summary>
	[NonSerialized] public TUTORIAL_TOUCH_POINT m_touchPoint = TUTORIAL_TOUCH_POINT.NONE;
	
	
	/// <summary>
	/// Id of the first accepted and uncleared main quest, found by UpdateCurQuest; -1 means none
	/// and stops the per-frame quest polling.
	/// </summary>
	int m_curQuestId = -1;
	
	/// <summary>
	/// The gameplay Right Bottom UI group and its local z from before a step moved it to 550 or
	/// -580; steps that end a wait put this value back.
	/// </summary>
	GameObject m_rightBottomObj = null;
	float m_rightBottom_zPos = 0f;
	/// <summary>
	/// Curtain alpha saved by GAMEPLAY_CASTING_BTN2 when it clears the curtain, and restored by
	/// GAMEPLAY_CASTING_DONE.
	/// </summary>
	float m_curtainAlpha = 0f;
	BlinkUIButton m_blinkRegion1Btn = null;
	
	/// <summary>
	/// Gauge parts lifted to world z -850 or -840 during the heart, gauge and timer lessons. Each
	/// is paired with its local z, which the next step restores.
	/// </summary>
	GameObject m_heartObj = null;
	float m_heartZPos = 0f;
	GameObject m_gaugeFishObj = null;
	GameObject m_gaugeProgressObj = null;
	float m_gaugeFishZPos = 0f;
	float m_gaugeProgressZPos = 0f;
	GameObject m_timerObj = null;
	float m_timerZPos = 0f;
	/// <summary>
	/// Local z of the target UI before ShowNote moved it to 80.
	/// </summary>
	float m_targetUIZPos = 0f;
	/// <summary>
	/// The fish shadow that iTween moves in the attack lessons, and the local positions of every
	/// note pushed 10 units along -z, both filled in by MoveFish.
	/// </summary>
	GameObject m_grabObj = null;
	Vector3[] m_notePos = null;
	/// <summary>
	/// Number of failed practice fights, used by ShowFailMsg to pick one of three messages.
	/// </summary>
	int m_failCount = 0;
	
	
	/// <summary>
	/// Forwards to TouchPoint only when the last accepted point is prevtouchPoint, so a report is
	/// ignored unless the sequence is at the expected step.
	/// </summary>
	public static bool TouchPoint(TUTORIAL_TOUCH_POINT prevtouchPoint, TUTORIAL_TOUCH_POINT touchPoint)
	{
		if (false == IsTouching(prevtouchPoint)) {
			return false;
		}
		
		return TouchPoint(touchPoint);
	}
	
	public static bool TouchPoint(TUTORIAL_TOUCH_POINT touchPoint)
	{
		return TouchPoint(touchPoint, null);
	}
	
	/// <summary>
	/// Routes a report by level. At TUTORIAL_LEVEL_QUEST every point goes to CheckTouchPoint_Quest,
	/// which always returns true and ignores nextAction. At any other level only points below
	/// QUEST_GAMEPLAY_READY reach CheckTouchPoint, after nextAction is stored, and a step may
	/// replace it with its own delegate. Quest points sent outside quest mode return false.
	/// </summary>
	public static bool TouchPoint(TUTORIAL_TOUCH_POINT touchPoint, Action nextAction)
	{
		if (null == instance) {
			return false;
		}
		
		bool bReturn = false;
		
		if (m_tutorialLevel == TUTORIAL_LEVEL_QUEST) {
			bReturn = instance.CheckTouchPoint_Quest(touchPoint);
		} else if ((int)touchPoint < (int)TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY) {
			instance.m_nextAction = nextAction;
			bReturn = instance.CheckTouchPoint(touchPoint);
		}
		
		return bReturn;
	}
	
	/// <summary>
	/// Compares the point with the last accepted one; returns false when there is no instance.
	/// </summary>
	public static bool IsTouching(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if (null == instance) {
			return false;
		}
		
		if (instance.m_touchPoint == touchPoint) {
			return true;
		}
		
		return false;
	}
	
	#endregion

	/// <summary>
	/// Creates the singleton from the prefab on the first call only and keeps it across scene
	/// loads; later calls do nothing.
	/// </summary>
	public static void Create()
	{
		if (null != instance) {
			return;
		}
		
		instance = CUtility.Instantiate<TutorialManager>("Prefab/etc/Tutorial Manager");
		
		DontDestroyOnLoad(instance);
	}
	
	/// <summary>
	/// Unity runs Awake inside the instantiate call, before Create assigns instance, so this setup
	/// must not use the static entry points. It hides every guide object, builds the inactive
	/// curtain and loads the saved level.
	/// </summary>
	void Awake()
	{
		m_arrow1Animation = m_arrow1Obj.GetComponentInChildren<Animation>();
		
		m_arrow1Obj.SetActiveRecursively(false);
		m_arrow2Obj.SetActiveRecursively(false);
		m_tutorialLight.SetActiveRecursively(false);
		m_holeCollider.gameObject.SetActiveRecursively(false);
		
		m_curtain = Curtain.Create(null, transform, 1f);
		m_curtain.gameObject.active = false;
		
		LoadTutorialLevel();
	}
	
	/// <summary>
	/// The manager outlives scenes, so guides left over from the previous scene are hidden on each
	/// load. The curtain and popup are left as they are.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		m_arrow1Obj.SetActiveRecursively(false);
		m_arrow2Obj.SetActiveRecursively(false);
		m_tutorialLight.SetActiveRecursively(false);
		m_holeCollider.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Runs the first-run step for a point, mostly gated on an exact tutorial level, and records
	/// the point in m_touchPoint only when a step accepts it. Unmatched points fall through to
	/// CheckTouchPoint_InGame. A false result clears m_touchPoint to NONE.
	/// </summary>
	public bool CheckTouchPoint(TUTORIAL_TOUCH_POINT touchPoint)
	{
		bool bReturn = false;
		
		
		switch (touchPoint) {
		// Has a case but does nothing, so it returns false and leaves m_touchPoint at NONE.
		case TUTORIAL_TOUCH_POINT.GAME_START:
		{

		} break;
		// Character-select intro, level 0 only: the curtain is enabled, and the popups run
		// CHAR_SELECT, CHAR_SELECT2 and CHAR_SELECT3 in turn through m_nextAction.
		case TUTORIAL_TOUCH_POINT.CHAR_SELECT:
		{
			if (m_tutorialLevel == 0) {
				m_curtain.Init(null, 252f);
				m_curtain.gameObject.active = true;
				
				m_nextAction = delegate() {
					TouchPoint(TUTORIAL_TOUCH_POINT.CHAR_SELECT2);
				};
				
				m_guidePopup.ShowGuidePopup(string.Empty, 250f, new Vector2(60f, -5000f), new Vector2(970, 340), "[#CB3B45]Welcome to Fish Island!\n[#000000]Home to many rare and exotic species of fish unique to\nits waters, Fish Island went largely untouched by\nmankind for centuries.\nRecently however, scientists and fishermen have been\ntraveling to the island in greater numbers, drawn by the\nmultitude of secrets the lush tropical island is said to hold.", true);
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.CHAR_SELECT2:
		{
			if (m_tutorialLevel == 0) {
				
				m_nextAction = delegate() {
					TouchPoint(TUTORIAL_TOUCH_POINT.CHAR_SELECT3);
				};
				
				m_guidePopup.ShowGuidePopup(string.Empty, 250f, new Vector2(60f, -5000f), new Vector2(970, 195), "Among these new visitors are two plucky teenagers\nwho've come to the island to seek out new species of fish.\nExcitement and adventure await!", true);
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.CHAR_SELECT3:
		{
			if (m_tutorialLevel == 0) {
				
				// Last intro page: the curtain is turned off and the two arrows mark the two
				// character choices.
				m_guidePopup.ShowGuidePopup(string.Empty, 250f, new Vector2(60f, -5000f), new Vector2(950f, 190f), "[#CB3B45]Character Select\n\n[#000000]Select your adventurer", true, true);
				m_curtain.gameObject.active = false;
				
				ShowArrow(ARROW_TYPE.ARROW1, new Vector3(778f, 1250f, 350f));
				ShowArrow(ARROW_TYPE.ARROW2, new Vector3(1222f, 1250f, 350f));
				
				bReturn = true;
			}
		} break;
		// After a character is picked, the first arrow moves to a fixed position and the second is
		// hidden. CHAR_CHOOSE_CANCEL puts both back on the choices.
		case TUTORIAL_TOUCH_POINT.CHAR_CHOOSE:
		{
			if (m_tutorialLevel == 0) {
			
				ShowArrow(ARROW_TYPE.ARROW1, new Vector3(1000f, 880f, 250f));
				HideArrow(ARROW_TYPE.ARROW2);
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.CHAR_CHOOSE_CANCEL:
		{
			if (m_tutorialLevel == 0) {
			
				ShowArrow(ARROW_TYPE.ARROW1, new Vector3(778f, 1250f, 350f));
				ShowArrow(ARROW_TYPE.ARROW2, new Vector3(1222f, 1250f, 350f));
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.CHAR_CHOOSE_OK:
		{
			if (m_tutorialLevel == 0) {
			
				HideArrow(ARROW_TYPE.ARROW1);
				HideArrow(ARROW_TYPE.ARROW2);
		
				// Leaving character select saves level 1, the main menu stage.
				SaveTutorialLevel(1);
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.MAIN:
		{
			uint level = GameGlobal.me.m_userInfo.nLevel;
			
			bool bForFirstStart = false;
			// A first start means user level 1 or lower, zero EP and item slots 1 to 4 all filled.
			// Such a user gets the welcome popup at level 1.
			if (1 >= level && 0 == GameGlobal.me.m_userInfo.nEP) {
				if (GameGlobal.me.m_itemSlot[1] != null &&
					GameGlobal.me.m_itemSlot[2] != null &&
					GameGlobal.me.m_itemSlot[3] != null &&
					GameGlobal.me.m_itemSlot[4] != null) {
					bForFirstStart = true;
				}
			}
			
			if (true == bForFirstStart) {
				
				SaveTutorialLevel(1);
				
				m_guidePopup.ShowGuidePopup(string.Empty, 250f, new Vector2(281f, -106f), new Vector2(735f, 260f), "Hi there! Welcome to Fish Island!\nMy name is Ariel. Pleased to meet you!\nWhat do you say I give you a quick tour of\nthe island to get you started?\nFirst, tap [#CB3B45]\"Start\"[#000000] to see the World Map.", true, true);
				
				// The arrow sits 25 above the Start button and 10 lower in z. The hole's position
				// is the button's position relative to the main camera, minus half of its 301 by
				// 100 size in x and y and minus 100 in z.
				GameObject startBtn = GameObject.Find("/GameMainScene/Pack GameMainMenu/Bottom R/PGMM Button Start");
				if (null != startBtn) {
					ShowArrow(ARROW_TYPE.ARROW1, startBtn.transform.position + new Vector3(0, 25f, -10f));
					m_holeCollider.Set(string.Empty, startBtn.transform.position - Camera.mainCamera.transform.position - new Vector3(150.5f, 50f, 100f), new Vector2(301, 100));
				}
				
				bReturn = true;
				
			} else if (IsTutorialCompleted()) {
				
				// The tutorial is already finished, so the manager clears the singleton and
				// destroys itself; later static calls then return false.
				instance = null;
				Destroy(gameObject);
				
			} else if (4 >= level) {
				
				// Not a first start, not finished, and user level 4 or lower: quest hints start,
				// set in memory only. For example, a level 3 user enters quest mode. This branch
				// and the next return false, so m_touchPoint becomes NONE.
				m_tutorialLevel = TUTORIAL_LEVEL_QUEST;
				
				
			} else {
				
				// Any higher user level is marked done and saved; for example, a level 5 user
				// skips the tutorial entirely.
				SaveTutorialLevel(TUTORIAL_LEVEL_DONE);
				
			}
			
			
		} break;
		// A repeat report at level 1 keeps m_touchPoint at MAIN_DONE, which CheckSkipTouchPoint
		// needs. If the popup is up but the first arrow is off, for example after OnLevelWasLoaded
		// hid it, the arrow and the hole are placed on the Start button again.
		case TUTORIAL_TOUCH_POINT.MAIN_DONE:
		{
			if (m_tutorialLevel == 1) {
				
				if (m_guidePopup.gameObject.active && false == m_arrow1Obj.active) {
					
					GameObject startBtn = GameObject.Find("/GameMainScene/Pack GameMainMenu/Bottom R/PGMM Button Start");
					if (null != startBtn) {
						ShowArrow(ARROW_TYPE.ARROW1, startBtn.transform.position + new Vector3(0, 25f, -10f));
						m_holeCollider.Set(string.Empty, startBtn.transform.position - Camera.mainCamera.transform.position - new Vector3(150.5f, 50f, 100f), new Vector2(301, 100));
					}
				}
				
				bReturn = true;
			}
			
		} break;
		// Both checks run in order, so arriving from level 1 saves level 2 and then shows the map
		// lesson in the same call; a revisit at level 2 shows it again.
		case TUTORIAL_TOUCH_POINT.WORLD_MAP:
		{
			if (m_tutorialLevel == 1) {
				SaveTutorialLevel(2);
			}
			
			if (m_tutorialLevel == 2) {
				m_guidePopup.ShowGuidePopup(string.Empty, -200, new Vector2(281, -106), new Vector2(795, 260), "This is the [#CB3B45]\"World Map\"[#000000]. Depending on your level, \nyou can access different fishing areas from here.\nSince you're still learning the ropes,\nlet's head over to [#CB3B45]\"Sparkling Shore\"[#000000] for starters.\nAre you ready?", true, true);
				m_holeCollider.Set(string.Empty, new Vector3(-377f, -10f, -190), new Vector2(292, 263));
				
				
				// Hides the map's top menu and makes the first region button blink under the
				// arrow.
				TouchAction_Shore(true);

				bReturn = true;
			}
		} break;
		// Fishing point lesson at level 2. TouchAction_Shore(false) stops the region blink that
		// WORLD_MAP started.
		case TUTORIAL_TOUCH_POINT.SHORE_POINT:
		{
			if (m_tutorialLevel == 2) {
				
				m_guidePopup.ShowGuidePopup(string.Empty, -300, new Vector2(281, -106), new Vector2(800, 293), "Fisheries are divided into three or four [#CB3B45]fishing\npoints[#000000]. Each fishing point has its own required\nlevel for entry. The higher a fishing point's\nlevel, [#CB3B45]the greater the number and variety of\nrare fish it contains.\n[#000000]How about we head over to Point 1 now?", true, true);
				ShowArrow(ARROW_TYPE.ARROW1, new Vector3(0, -184, -290));
				m_holeCollider.Set(string.Empty, new Vector3(-176f, -230, -290), new Vector2(353, 75));
				
				
				TouchAction_Shore(false);

				bReturn = true;
			}
		} break;
		default:
		{
			bReturn = CheckTouchPoint_InGame(touchPoint);
		} break;
		}
		
		
		if (true == bReturn) {
			m_touchPoint = touchPoint;
		} else {
			m_touchPoint = TUTORIAL_TOUCH_POINT.NONE;
		}
		
		return bReturn;
	}
	
	/// <summary>
	/// Fight lesson steps, all gated on level 3 and reached only through CheckTouchPoint's default
	/// branch, whose caller records the result in m_touchPoint. Steps that start a coroutine return
	/// true at once while the coroutine keeps running over later frames.
	/// </summary>
	public bool CheckTouchPoint_InGame(TUTORIAL_TOUCH_POINT touchPoint)
	{
		bool bReturn = false;
		
		
		switch (touchPoint) {
		// Entering gameplay from level 2 saves level 3; the step is accepted whenever the level is
		// 3.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_AWAKE:
		{
			if (m_tutorialLevel == 2) {
				SaveTutorialLevel(3);
			}
			
			if (m_tutorialLevel == 3) {
				
				bReturn = true;
			}
		} break;
		
		// Opens the casting lesson with the curtain on; its delegate leads to
		// GAMEPLAY_CASTING_BTN1_WAIT.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_START:
		{
			if (m_tutorialLevel == 3) {
				
				m_nextAction = delegate() {
					TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1_WAIT);
				};
				
				m_guidePopup.ShowGuidePopup(string.Empty, 150, new Vector2(243, -3), new Vector2(655, 200), "It's time to try your hand at casting!\nFirst, press the [#CB3B45]\"Cast\"[#000000] button \nto activate the cast gauge.", true);
				
				m_curtain.Init(null, 250f);
				m_curtain.gameObject.active = true;
				
				bReturn = true;
			}
		} break;
		
		// Finds the Right Bottom group, remembers its local z and moves it to 550 while the arrow
		// points at it. If the group is missing, the field stays null and the later steps that
		// check it skip their work.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1_WAIT:
		{
			if (m_tutorialLevel == 3) {
				
				m_rightBottomObj = GameObject.Find("/GamePlayScene/GUI/PlayUI/Right Bottom");
				if (null != m_rightBottomObj) {
					m_rightBottom_zPos = m_rightBottomObj.transform.localPosition.z;
					CUtility.SetLocalZPosition(m_rightBottomObj, 550);
				}
				
				ShowArrow("/GamePlayScene/GUI/PlayUI/Right Bottom", ARROW_TYPE.ARROW1, new Vector3(-142, 240, -540));
				
				bReturn = true;
			}
		} break;
		// First cast press: the group returns to its saved z, the arrow hides, and the popup
		// explains the timing before leading to GAMEPLAY_CASTING_BTN2_WAIT.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1:
		{
			if (m_tutorialLevel == 3) {
				
				m_nextAction = delegate() {
					TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2_WAIT);
				};
				
				m_guidePopup.ShowGuidePopup(string.Empty, 150, new Vector2(243, -3), new Vector2(737, 330), "When the yellow marker touches the\n[#CB3B45]green bar[#000000], press the \"Cast\" button again!\nIf you time it right,\nyou'll receive an additional [#CB3B45]15% bonus[#000000]\nto your chances of landing a lunker!\nDon't worry if you find it tricky to begin with.\nRemember: practice makes perfect!", true);
				
				CUtility.SetLocalZPosition(m_rightBottomObj, m_rightBottom_zPos);
				HideArrow(ARROW_TYPE.ARROW1);
				bReturn = true;
			}
		} break;
		// Same highlight as the first wait, reusing the z already saved.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2_WAIT:
		{
			if (m_tutorialLevel == 3) {
				
				if (null != m_rightBottomObj) {
					CUtility.SetLocalZPosition(m_rightBottomObj, 550);
				}
				ShowArrow("/GamePlayScene/GUI/PlayUI/Right Bottom", ARROW_TYPE.ARROW1, new Vector3(-142, 240, -540));
				
				bReturn = true;
			}
		} break;
		// Second press: restores the z and hides the arrow, then saves the curtain's alpha and
		// sets it to 0. GAMEPLAY_CASTING_DONE brings the alpha back.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2:
		{
			if (m_tutorialLevel == 3) {

				if (null != m_rightBottomObj) {
					CUtility.SetLocalZPosition(m_rightBottomObj, m_rightBottom_zPos);
				}
				HideArrow(ARROW_TYPE.ARROW1);
				
				m_curtainAlpha = m_curtain.GetAlpha();
				m_curtain.SetAlpha(0);
				
				bReturn = true;
			}
		} break;
		// The popup is shown with its last flag false; the next button only appears at
		// GAMEPLAY_NIBBLING.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_DONE:
		{
			if (m_tutorialLevel == 3) {
				
				if (null != m_rightBottomObj) {
					m_guidePopup.ShowGuidePopup(string.Empty, 40, new Vector2(243, -3), new Vector2(736, 306), "Nice job! \nNow, you see your float \nat the top right hand corner of the screen?\n[#CB3B45]When your float is pulled under the water[#000000],\nan [#CB3B45]exclamation mark[#000000] will appear above it.\nPress the [#CB3B45]\"Hit\" button[#000000] when you see it!", false);
					m_curtain.SetAlpha(m_curtainAlpha);
				}
				
				bReturn = true;
			}
		} break;
		
		
		// When a bite starts, this sets the delegate to GAMEPLAY_HOOKING_WAIT and reveals the
		// popup's next button.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_NIBBLING:
		{
			if (m_tutorialLevel == 3) {
				if (null != m_rightBottomObj) {
					m_nextAction = delegate() {
						TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_WAIT);
					};
					m_guidePopup.ShowNextBtn();
				}
				
				bReturn = true;
			}
		} break;
		// Highlights the Right Bottom group for the hook press, the same way as the casting waits.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_WAIT:
		{
			if (m_tutorialLevel == 3) {
				
				if (null != m_rightBottomObj) {
					CUtility.SetLocalZPosition(m_rightBottomObj, 550);
				}
				ShowArrow("/GamePlayScene/GUI/PlayUI/Right Bottom", ARROW_TYPE.ARROW1, new Vector3(-142, 240, -540));
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING:
		{
			if (m_tutorialLevel == 3) {
				
				if (null != m_rightBottomObj) {
					CUtility.SetLocalZPosition(m_rightBottomObj, m_rightBottom_zPos);
				}
				HideArrow(ARROW_TYPE.ARROW1);
				bReturn = true;
			}
		} break;
		
		// After hooking, the curtain is re-initialised with -790, and the gauge shows the fish at
		// full HP with 25 on the timer; the later lessons change these values. For example, a
		// received HP of 120 gives a gauge of 120 out of 120.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_DONE:
		{
			if (m_tutorialLevel == 3) {
				
				m_nextAction = delegate() {
					TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_SHOW_HEART);
				};
				m_guidePopup.ShowGuidePopup(string.Empty, -800, new Vector2(281f, -159f), new Vector2(595f, 190f), "Great! \nNow it's time to [#CB3B45]catch[#000000] the fish!\n[#CB3B45]Let's show 'em who's boss![#000000]", true);
				
				m_curtain.Init(null, -790f);
				
				float curHp = (float)GameManager.GetInstance().m_recevedFishHP;
				
				GUIManager.GetInstance().m_gaugeUI.ShowGauge(true);
				GUIManager.GetInstance().m_gaugeUI.SetTime(25);
				GUIManager.GetInstance().m_gaugeUI.SetHPGauge(curHp, curHp);
				
				bReturn = true;
			}
		} break;
		
		
		// From here each lesson is a coroutine that ends by setting m_nextAction to the next point
		// and showing the next button: heart, gauge, timer, attack start, notes, then fish
		// movement.
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_SHOW_HEART:
		{
			if (m_tutorialLevel == 3) {
				GUIManager.GetInstance().m_playUI.Hit_Show(true);
				
				StartCoroutine(ShowHeart());
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_SHOW_GAUGE:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(ShowGauge());
			
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.GAMEPLAY_SHOW_TIMER:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(ShowTimer());
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_START:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(AttackStart());
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_SHOW_NOTE:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(ShowNote());
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_MOVE_FISH:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(MoveFish());
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_SHOW:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(AttackSuccessShow());
				
				bReturn = true;
			}
		} break;
		// The success and fail waits move the Right Bottom group to local z -580 and point the
		// arrow at it with a z offset of 250 instead of -540.
		case TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_WAIT:
		{
			if (m_tutorialLevel == 3) {
				CUtility.SetLocalZPosition(m_rightBottomObj, -580);
				ShowArrow("/GamePlayScene/GUI/PlayUI/Right Bottom", ARROW_TYPE.ARROW1, new Vector3(-142, 240, 250));
				
				bReturn = true;
			}
		} break;
		// Reported once the hit is done; AttackSuccessDone removes the highlight and starts the
		// fail demonstration.
		case TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_DONE:
		{
			if (m_tutorialLevel == 3) {
				AttackSuccessDone();
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_FAIL_WAIT:
		{
			if (m_tutorialLevel == 3) {
				CUtility.SetLocalZPosition(m_rightBottomObj, -580);
				ShowArrow("/GamePlayScene/GUI/PlayUI/Right Bottom", ARROW_TYPE.ARROW1, new Vector3(-142, 240, 250));
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_FAIL_DONE:
		{
			if (m_tutorialLevel == 3) {
				AttackFailDone();
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_REPEAT:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(AttackRepeat());
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.ATTACK_REPEAT_DONE:
		{
			if (m_tutorialLevel == 3) {
				StartCoroutine(AttackRepeatDone());
				
				bReturn = true;
			}
		} break;
		// Starts the real practice fight: hides the curtain, gauge and targets, resets the player
		// and camera, and retries the fight. Because the step is accepted, m_touchPoint becomes
		// PLAY_START and Update starts driving the hit arrow.
		case TUTORIAL_TOUCH_POINT.PLAY_START:
		{
			if (m_tutorialLevel == 3) {
				m_curtain.gameObject.active = false;
				GUIManager.GetInstance().m_gaugeUI.ShowGauge(false);
				GUIManager.GetInstance().m_targetUI.Show(false);
				
				GameManager.GetInstance().player.SetReady();
				GameManager.GetInstance().player.StopRotateFightingAnimation();
				GameManager.GetInstance().offsetCamera.StopHookingPosition();
				GameManager.GetInstance().DoFightingRetry();
			
				bReturn = true;
			}
		} break;
		// Each failed practice fight shows an encouraging message and loops back to PLAY_START.
		case TUTORIAL_TOUCH_POINT.PLAY_FAIL:
		{
			if (m_tutorialLevel == 3) {

				HideArrow(ARROW_TYPE.ARROW1);
				ShowFailMsg();
			
				bReturn = true;
			}
		} break;
		
		// The catch ends the fight lesson; the popup's delegate leads to TUTORIAL_END_POPUP.
		case TUTORIAL_TOUCH_POINT.PLAY_SUCCESS:
		{
			if (m_tutorialLevel == 3) {
				
				m_nextAction = delegate() {
					TouchPoint(TUTORIAL_TOUCH_POINT.TUTORIAL_END_POPUP);
				};
				m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(281f, -106f), new Vector2(795f, 298f), "You've caught your first fish! Once you've\ncaught a fish, [#CB3B45]it's stored in your keepnet[#000000].\nPress the \"Keepnet\" button to see your fish.\nThat's about all I can teach you for now.\nI'll see you around! In the meantime,\nhappy fishing!", true, true);
				
				bReturn = true;
			}
		} break;
		case TUTORIAL_TOUCH_POINT.TUTORIAL_END_POPUP:
		{
			if (m_tutorialLevel == 3) {
				
				// Saves quest mode, the same value as TUTORIAL_LEVEL_QUEST, then shows a modal
				// congratulations popup at local z 300.
				SaveTutorialLevel(10);
				
				PopupBasicS popup = PopupBasicS.GetInstance();
    			popup.ShowModal(Camera.mainCamera.transform, Camera.mainCamera, null, null, 
            				PopupBasicS.Layout.OK);
    			popup.SetText("Congratulations!", "You've completed the tutorial!");
				CUtility.SetLocalZPosition(popup.gameObject, 300);
				
				// A curtain at the popup's world z plus one is parented to the popup, so it is
				// destroyed along with it.
				Curtain curtain = Curtain.Create(Camera.mainCamera, popup.transform.position.z + 1);
				curtain.transform.parent = popup.transform;
				
				bReturn = true;
			}
		} break;
		}
		
		return bReturn;
	}
	
	
	/// <summary>
	/// Positions and activates the chosen arrow in world space. ARROW1 and ARROW2 use no rotation;
	/// the REVERT types turn 180 degrees about z.
	/// </summary>
	void ShowArrow(ARROW_TYPE type, Vector3 pos)
	{
		GameObject arrowObj = m_arrow1Obj;
		if (ARROW_TYPE.ARROW2 == type || ARROW_TYPE.ARROW2_REVERT == type) {
			arrowObj = m_arrow2Obj;
		}
		
		arrowObj.transform.position = pos;
		
		arrowObj.SetActiveRecursively(true);
		
		if (ARROW_TYPE.ARROW1 == type || ARROW_TYPE.ARROW2 == type) {
			arrowObj.transform.rotation = Quaternion.identity;
		} else {
			arrowObj.transform.rotation = Quaternion.Euler(0, 0, 180);
		}
	}
	
	
	/// <summary>
	/// Only ARROW2 selects the second arrow here; any other value, including the revert types,
	/// hides the first. An arrow that is already inactive is left alone.
	/// </summary>
	void HideArrow(ARROW_TYPE type)
	{
		GameObject arrowObj = m_arrow1Obj;
		if (ARROW_TYPE.ARROW2 == type) {
			arrowObj = m_arrow2Obj;
		}
		
		if (arrowObj.active) {
			arrowObj.SetActiveRecursively(false);
		}
	}
	
	bool IsVisibleArow(ARROW_TYPE type)
	{
		GameObject arrowObj = m_arrow1Obj;
		if (ARROW_TYPE.ARROW2 == type) {
			arrowObj = m_arrow2Obj;
		}
		
		return arrowObj.active;
	}
	
	/// <summary>
	/// Works only when /WorldMap has a CWorldMapScene. Entering hides its top menu, blinks
	/// btnRegion1 with 0.4 and puts the arrow 80 above it. Leaving disables the blink component and
	/// drops the reference. The top menu is not shown again here.
	/// </summary>
	void TouchAction_Shore(bool enter)
	{
		CWorldMapScene worldMapScene = null;
		GameObject worldMapObj = GameObject.Find("/WorldMap");
		if (null != worldMapObj) {
			worldMapScene = worldMapObj.GetComponent<CWorldMapScene>();
		}
		if (null != worldMapScene) {
			if (enter) {
				worldMapScene.ShowTopMenu(false);
				
				GameObject region1Btn = GameObject.Find("btnRegion1");
				if (null != region1Btn) {
					m_blinkRegion1Btn = BlinkUIButton.Blink(region1Btn, 0.4f);
					
					ShowArrow(ARROW_TYPE.ARROW1, m_blinkRegion1Btn.transform.position + new Vector3(0, 80, -10));
				}
			} else {
				if (null != m_blinkRegion1Btn) {
					m_blinkRegion1Btn.enabled = false;
					m_blinkRegion1Btn = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Heart lesson: after 1 second the heart group is lifted to world z -850, and the five heart
	/// sprites turn on 0.2 seconds apart before the next button shows, 1 + 5 × 0.2 + 0.5 = 2.5
	/// seconds in all. The first heart's parent is taken as the group, and its local z is kept for
	/// ShowGauge.
	/// </summary>
	IEnumerator ShowHeart()
	{
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(281f, -159f), new Vector2(715f, 225f), "Before you go in rods blazing, you see\nthose hearts? They represent your [#CB3B45]life[#000000].\n[#CB3B45]If you lose all of your hearts, the fish will\nget away[#000000], so be careful!");

		yield return new WaitForSeconds(1f);
		
		SoundManager.GetInstance().Play("fish_tuto_heart");
		
		m_heartObj = (GUIManager.GetInstance().m_gaugeUI.m_missPointList[0] as PackedSprite).transform.parent.gameObject;
		m_heartZPos = m_heartObj.transform.localPosition.z;
		CUtility.SetZPosition(m_heartObj, -850);

		// Marks index 4 as the current miss point, matching the five hearts lit below.
		GUIManager.GetInstance().m_gaugeUI.m_currMissPointIndex = 4;
		
		for (int i = 0; i < 5; i++) {
			(GUIManager.GetInstance().m_gaugeUI.m_missPointList[i] as PackedSprite).gameObject.active = true;

			yield return new WaitForSeconds(0.2f);
		}
		
		yield return new WaitForSeconds(0.5f);

		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_SHOW_GAUGE);
		};
		m_guidePopup.ShowNextBtn();
	}

	/// <summary>
	/// Puts the hearts back, then lifts the fish gauge root to -850 and the HP bar group to -840
	/// and plays 20 points of damage. For example, with 100 HP received the bar drops to 80 out of
	/// 100.
	/// </summary>
	IEnumerator ShowGauge()
	{
		CUtility.SetLocalZPosition(m_heartObj, m_heartZPos);
		
		yield return new WaitForSeconds(0.41f);
		
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(281f, -159f), new Vector2(795f, 205f), "The fish's [#CB3B45]health bar[#000000] is displayed above your\nhearts. Next to it are the fish's remaining\n[#CB3B45]health points[#000000]. You get all that?");

		m_gaugeFishObj = GUIManager.GetInstance().m_gaugeUI.m_gaugeRoot;
		m_gaugeFishZPos = m_gaugeFishObj.transform.localPosition.z;
		CUtility.SetZPosition(m_gaugeFishObj, -850);

		m_gaugeProgressObj = GUIManager.GetInstance().m_gaugeUI.m_HPProgressBarBG.transform.parent.gameObject;
		m_gaugeProgressZPos = m_gaugeProgressObj.transform.localPosition.z;
		CUtility.SetZPosition(m_gaugeProgressObj, -840);
		
		yield return new WaitForSeconds(1f);
		
		float hp = (float)GameManager.GetInstance().m_recevedFishHP;
		GUIManager.GetInstance().m_gaugeUI.SetHPGauge(hp - 20, hp, true);
		
		yield return new WaitForSeconds(0.5f);

		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_SHOW_TIMER);
		};
		m_guidePopup.ShowNextBtn();
	}

	/// <summary>
	/// Puts the gauge back, lifts the timer group and ticks the time down from the 25 set at
	/// GAMEPLAY_HOOKING_DONE to 24.
	/// </summary>
	IEnumerator ShowTimer()
	{
		CUtility.SetLocalZPosition(m_gaugeFishObj, m_gaugeFishZPos);
		CUtility.SetLocalZPosition(m_gaugeProgressObj, m_gaugeProgressZPos);
		
		yield return new WaitForSeconds(0.41f);
		
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(281f, -159f), new Vector2(795f, 230f), "The time limit is also displayed next to\nthe health bar.\n[#CB3B45]Reduce the fish's health to 0 within the\ntime limit, [#000000]and the fish is yours to keep!");

		m_timerObj = GUIManager.GetInstance().m_gaugeUI.m_timeBGNormal.transform.parent.gameObject;
		m_timerZPos = m_timerObj.transform.localPosition.z;
		CUtility.SetZPosition(m_timerObj, -850);
		
		yield return new WaitForSeconds(1f);
		
		GUIManager.GetInstance().m_gaugeUI.SetTime(24);
		
		yield return new WaitForSeconds(0.5f);
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_START);
		};
		m_guidePopup.ShowNextBtn();
	}

	/// <summary>
	/// Restores the timer's z; the delegate leads to ATTACK_SHOW_NOTE.
	/// </summary>
	IEnumerator AttackStart()
	{
		CUtility.SetLocalZPosition(m_timerObj, m_timerZPos);
		
		yield return new WaitForSeconds(0.41f);
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_SHOW_NOTE);
		};
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(800f, 225f), "Still with me?\nHere comes the fun part: now we're going to\nlearn how to [#CB3B45]deplete the fish's health[#000000]!\nTime to show that fish  what you're made of!", true);
	}

	/// <summary>
	/// Moves the target UI to local z 80, keeping its old z in m_targetUIZPos. It then shows five
	/// notes 0.2 seconds apart and stops each note's life timer so they stay on screen for the
	/// demo.
	/// </summary>
	IEnumerator ShowNote()
	{
		m_targetUIZPos = GUIManager.GetInstance().m_targetUI.transform.localPosition.z;
		CUtility.SetLocalZPosition(GUIManager.GetInstance().m_targetUI.gameObject, 80);
		
		yield return new WaitForSeconds(0.41f);
		
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(535f, 225f), "You see the [#CB3B45]white circles[#000000]\non the surface of the water?");

		yield return new WaitForSeconds(1f);

		SoundManager.GetInstance().Play("fish_tuto_noteappear");
		
		int[] noteList = {1, 3, 4, 6, 7}; // 미끼에 가까운 부분 제외
		foreach (int noteIndex in noteList) {
			GUIManager.GetInstance().m_targetUI.ShowNote(noteIndex, eNoteKind.eNormal);
			(GUIManager.GetInstance().m_targetUI.m_noteList[noteIndex] as GameObject).GetComponent<Note>().m_timerLife.Stop();
			yield return new WaitForSeconds(0.2f);
		}
		
		yield return new WaitForSeconds(0.5f);
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_MOVE_FISH);
		};
		m_guidePopup.ShowNextBtn();
	}

	/// <summary>
	/// Caches each note's local position moved 10 units along -z, then places the fish shadow on
	/// note 0 and sweeps it to note 8 and back, 2 seconds each way plus a 0.1 second margin.
	/// Indexes up to 8 are used here and later, so FightingSystemConst.m_targetMax must be at least
	/// 9.
	/// </summary>
	IEnumerator MoveFish()
	{
		yield return new WaitForSeconds(0.41f);
		
		int noteMax = FightingSystemConst.m_targetMax;
		m_notePos = new Vector3[noteMax];
		for (int i = 0; i < noteMax; i++) {
			m_notePos[i] = ((GUIManager.GetInstance().m_targetUI.m_noteList[i]) as GameObject).transform.localPosition + Vector3.back*10;
		}
		
		m_grabObj = GUIManager.GetInstance().m_targetUI.m_grabUpFish.gameObject;
		
		m_grabObj.active = true;
		m_grabObj.transform.localPosition = m_notePos[0];
		GUIManager.GetInstance().m_targetUI.m_grabUpFishShadow.active = true;
		
		// Sets the target UI's moving flag and direction before each sweep so its grab visuals
		// match the tween; the direction flips to eLeft for the return trip.
		GUIManager.GetInstance().m_targetUI.m_isMovingGrab = true;
		GUIManager.GetInstance().m_targetUI.m_currMoveSide = MoveSide.eRight;
		GUIManager.GetInstance().m_targetUI.SetGrabState(NoteFishState.eNormal);
		GUIManager.GetInstance().m_targetUI.ShowMovingGrab(true);
		
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(755f, 225f), "Once you've landed a bite,\n[#CB3B45]the fish will swim back and forth [#000000] over them.");
		
		yield return new WaitForSeconds(1f);

		float fishMoveTime = 2f;
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[8], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime + 0.1f);

		GUIManager.GetInstance().m_targetUI.m_currMoveSide = MoveSide.eLeft;
		GUIManager.GetInstance().m_targetUI.ShowMovingGrab(true);
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[0], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime + 0.1f);
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_SHOW);
		};
		m_guidePopup.ShowNextBtn();
	}
	
	/// <summary>
	/// Moves the shadow over note 3, one of the notes ShowNote made visible, and sets it as the
	/// current target. The light and its sound are placed there; both are turned off in
	/// AttackSuccessDone.
	/// </summary>
	IEnumerator AttackSuccessShow()
	{
		yield return new WaitForSeconds(0.41f);
		
		GUIManager.GetInstance().m_targetUI.m_currMoveSide = MoveSide.eRight;
		GUIManager.GetInstance().m_targetUI.ShowMovingGrab(true);
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(736f, 255f), "When the fish's [#CB3B45]shadow[#000000] passes [#CB3B45]over the\ncircles[#000000], tap the [#CB3B45]\"Hit\" button[#000000] to deal\ndamage to the fish equal to the attack\nof the item you've equipped.");
		
		yield return new WaitForSeconds(1f);

		float fishMoveTime = 2f;
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[3], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime + 0.1f);

		GUIManager.GetInstance().m_targetUI.m_currTargetIndex = 3;
		m_tutorialLight.transform.position = (GUIManager.GetInstance().m_targetUI.m_noteList[3] as GameObject).transform.position;
		m_tutorialLight.SetActiveRecursively(true);
		SoundManager.GetInstance().Play("fish_tuto_notelight", true);
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_WAIT);
		};
		m_guidePopup.ShowNextBtn();
	}
	
	/// <summary>
	/// Undoes the success highlight and starts the fail demonstration.
	/// </summary>
	void AttackSuccessDone()
	{
		m_tutorialLight.SetActiveRecursively(false);
		SoundManager.GetInstance().Stop("fish_tuto_notelight");
		CUtility.SetLocalZPosition(m_rightBottomObj, m_rightBottom_zPos);
		HideArrow(ARROW_TYPE.ARROW1);
		
		StartCoroutine(AttackFailShow());
	}
	
	/// <summary>
	/// Stops the shadow 30 units past note 4 in x, with note 4 as the current target, to show a
	/// mistimed hit; the delegate leads to ATTACK_FAIL_WAIT.
	/// </summary>
	IEnumerator AttackFailShow()
	{
		m_touchPoint = TUTORIAL_TOUCH_POINT.ATTACK_FAIL_SHOW;
		
		yield return new WaitForSeconds(0.41f);
		
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(590f, 255f), "If you tap the \"Hit\" button\nwhen the fish's shadow is less\nthan [#CB3B45]70%[#000000] over a circle,\n[#CB3B45]you'll lose one heart. [#000000]");
		
		yield return new WaitForSeconds(1f);

		float fishMoveTime = 1f;
		Vector3 failPos = m_notePos[4];
		failPos.x += 30f;  // 미끼 넘어가지 않도록
		iTween.MoveTo(m_grabObj, iTween.Hash("position", failPos, "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime + 0.1f);

		GUIManager.GetInstance().m_targetUI.m_currTargetIndex = 4;
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_FAIL_WAIT);
		};
		m_guidePopup.ShowNextBtn();
	}
	
	/// <summary>
	/// Clears the fail highlight the same way, without stopping a sound since none was played, and
	/// starts the skip demonstration.
	/// </summary>
	void AttackFailDone()
	{
		m_tutorialLight.SetActiveRecursively(false);
		CUtility.SetLocalZPosition(m_rightBottomObj, m_rightBottom_zPos);
		HideArrow(ARROW_TYPE.ARROW1);
		
		StartCoroutine(AttackSkip());
	}
	
	/// <summary>
	/// Sweeps the shadow to note 8 in 2 seconds to show it passing without a press, then leads to
	/// ATTACK_REPEAT.
	/// </summary>
	IEnumerator AttackSkip()
	{
		m_touchPoint = TUTORIAL_TOUCH_POINT.ATTACK_SKIP;
		
		yield return new WaitForSeconds(0.41f);
		
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(725f, 255f), "Don't worry if you can't hit them all!\n[#CB3B45]You won't lose any hearts if the fish\njust passes over the circles,\nso don't panic![#000000]");
		
		yield return new WaitForSeconds(1f);
		
		float fishMoveTime = 2f;
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[8], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime + 0.1f);

		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_REPEAT);
		};
		m_guidePopup.ShowNextBtn();
	}
	
	/// <summary>
	/// Plays a quick leftward run in legs of 0.6 seconds. At note 7 and then note 6 it sets the
	/// current target and calls TargetPressedResultCheck, then stops at note 5. Note 7 is then
	/// shown again with its timer stopped. From the popup to the next button takes 1 + 3 × 0.6 =
	/// 2.8 seconds.
	/// </summary>
	IEnumerator AttackRepeat()
	{
		yield return new WaitForSeconds(0.41f);

		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(710f, 255f), "If you manage to [#CB3B45]deplete all the fish's\nhealth[#000000] within the time limit, \nthe fish will be yours to keep!");
		
		GUIManager.GetInstance().m_targetUI.m_currMoveSide = MoveSide.eLeft;
		GUIManager.GetInstance().m_targetUI.ShowMovingGrab(true);
		
		yield return new WaitForSeconds(1f);
		
		float fishMoveTime = 0.6f;
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[7], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime);
		
		GUIManager.GetInstance().m_targetUI.m_currTargetIndex = 7;
		GUIManager.GetInstance().m_targetUI.TargetPressedResultCheck();
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[6], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime);

		GUIManager.GetInstance().m_targetUI.m_currTargetIndex = 6;
		GUIManager.GetInstance().m_targetUI.TargetPressedResultCheck();
		iTween.MoveTo(m_grabObj, iTween.Hash("position", m_notePos[5], "time", fishMoveTime, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(fishMoveTime);
		
		GUIManager.GetInstance().m_targetUI.ShowNote(7, eNoteKind.eNormal);
		(GUIManager.GetInstance().m_targetUI.m_noteList[7] as GameObject).GetComponent<Note>().m_timerLife.Stop();
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.ATTACK_REPEAT_DONE);
		};
		m_guidePopup.ShowNextBtn();
	}
	
	/// <summary>
	/// Final briefing; its delegate starts the practice fight at PLAY_START.
	/// </summary>
	IEnumerator AttackRepeatDone()
	{
		m_touchPoint = TUTORIAL_TOUCH_POINT.ATTACK_REPEAT_DONE;
		
		yield return new WaitForSeconds(0.41f);
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.PLAY_START);
		};
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(700f, 255f), "Did you get all that? Now it's time\nto get out there and try it for yourself!\nRemember: always keep your eyes\npeeled!\nReady? Get set...[#CB3B45]LET'S FISH!![#000000]", true);
	}
	
	/// <summary>
	/// Picks the message by m_failCount: 0 and 1 have their own texts, and 2 and above share the
	/// third. The count only grows, so a fourth failure shows the third text again.
	/// </summary>
	void ShowFailMsg()
	{
		string msg = string.Empty;
		if (0 == m_failCount) { 
			msg = "Oops! That was pretty close!\nTake a deep breath, relax your\nshoulders, and try it one more time!";
		} else if (1 == m_failCount) {
			msg = "Almost there! \nRemember: practice makes perfect!\nLet's give it another go, shall we?\nYou're doing great!";
		} else {
			msg = "Relax your hands, focus your eyes,\nand clear your mind. \nThen try it one more time!";
		}
		
		m_failCount++;
		
		m_nextAction = delegate() {
			TouchPoint(TUTORIAL_TOUCH_POINT.PLAY_START);
		};
		m_guidePopup.ShowGuidePopup(string.Empty, -800f, new Vector2(222f, -133f), new Vector2(700f, 255f), msg, true, true);
	}
	
	/// <summary>
	/// Runs each frame: drives the hit arrow during the level 3 practice fight, polls the current
	/// quest in quest mode, and checks the skip gesture at every level.
	/// </summary>
	void Update()
	{
		if (m_tutorialLevel == 3) {
			if (TUTORIAL_TOUCH_POINT.PLAY_START == m_touchPoint) {
				UpdateFishingArrow();
			}
		}
		
		if (m_tutorialLevel == TUTORIAL_LEVEL_QUEST) {
			if (-1 != m_curQuestId) {
				CheckTouchPoint_Quest(TUTORIAL_TOUCH_POINT.UPDATE);
			}
		}
		
		
		CheckSkipTouchPoint();
	}
	
	/// <summary>
	/// Two viewport rectangles on the left 40% of the screen, built on the first tap: index 0 is
	/// the upper half (y 0.5 to 1) and index 1 the lower half.
	/// </summary>
	Rect[] m_rtList = null;

	/// <summary>
	/// Tap sequence for the skip gesture, as indexes into m_rtList: upper, lower, lower, upper,
	/// upper, upper, lower.
	/// </summary>
	int[] m_order = {0, 1, 1, 0, 0, 0, 1};
	/// <summary>
	/// A current quest id above this marks the quest tutorial as done.
	/// </summary>
	const int LAST_QUEST_ID = 10;
	/// <summary>
	/// Number of correct taps in a row.
	/// </summary>
	int m_skipTouchCount = 0;
	
	/// <summary>
	/// Lets a user skip the tutorial from the main menu step. While m_touchPoint is MAIN or
	/// MAIN_DONE and the hole collider is active, seven left-side taps matching m_order save
	/// TUTORIAL_LEVEL_DONE, hide the arrow and turn the hole collider off. A tap outside the
	/// expected rectangle resets the count. For example, upper, lower, then a tap at viewport x 0.6
	/// resets the count to 0.
	/// </summary>
	void CheckSkipTouchPoint()
	{
		if (TUTORIAL_TOUCH_POINT.MAIN != m_touchPoint && TUTORIAL_TOUCH_POINT.MAIN_DONE != m_touchPoint) {
			return;
		}
		
		if (false == m_holeCollider.gameObject.active) {
			return;
		}
		
		if (true == Input.GetMouseButtonDown(0)) {
			if (null == m_rtList) {
				
				m_rtList = new Rect[2];
				
				m_rtList[0] = new Rect(0f, 0.5f, 0.4f, 0.5f);
				m_rtList[1] = new Rect(0f, 0f, 0.4f, 0.5f);
				
			}
			
			Vector3 touchPos = Camera.mainCamera.ScreenToViewportPoint(Input.mousePosition);
			
			// After a full sequence, the count wraps to 0 on the next tap before it is used to
			// index m_order.
			if (m_skipTouchCount >= m_order.Length) {
				
				m_skipTouchCount = 0;

			}

			
			if (m_rtList[m_order[m_skipTouchCount]].Contains(touchPos)) {
				
				m_skipTouchCount++;
				if (m_skipTouchCount == m_order.Length) {

					HideArrow(ARROW_TYPE.ARROW1);
					
					SaveTutorialLevel(TUTORIAL_LEVEL_DONE);
					
					m_holeCollider.gameObject.SetActiveRecursively(false);
				}
				
			} else {

				m_skipTouchCount = 0;

			}
			
		}
	}
	
	/// <summary>
	/// Quest state: whether the current target note was active at the last check, and, for quest 7,
	/// the equipped rod's item id and whether the open item popup shows that rod.
	/// </summary>
	bool m_fishOnNote = false;
	long m_enhancingItemId = 0l;
	bool m_isEnhancingItem = false;
	/// <summary>
	/// On QUEST_MASTDATA_UPDATED it recomputes the current quest, hides both arrows so the handler
	/// can redraw for the new quest, and marks the tutorial done once the quest id passes
	/// LAST_QUEST_ID. The handler for the current quest id then gets the point; ids 6, 9, -1 and
	/// anything above 10 have no handler. It always returns true, so TouchPoint reports every quest
	/// point as accepted.
	/// </summary>
	public bool CheckTouchPoint_Quest(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if (TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED == touchPoint) {
			UpdateCurQuest();
			
			HideArrow(ARROW_TYPE.ARROW1);
			HideArrow(ARROW_TYPE.ARROW2);
			
			if (LAST_QUEST_ID < m_curQuestId) {
				SaveTutorialLevel(TUTORIAL_LEVEL_DONE);
			}
		}
		
		
		switch (m_curQuestId) {
		case 1: Quest1(touchPoint); break;
		case 2: Quest2(touchPoint); break;
		case 3: Quest3(touchPoint); break;
		case 4: Quest4(touchPoint); break;
		case 5: Quest5(touchPoint); break;
		case 7: Quest7(touchPoint); break;
		case 8: Quest8(touchPoint); break;
		case 10: Quest10(touchPoint); break;
		}
		
		return true;
	}
	
	/// <summary>
	/// Quest 1 hint: points at the Right Bottom group when no bag or store pack is open, and hides
	/// on casting, retry or pack creation. On each UPDATE frame it follows the fish over the notes.
	/// </summary>
	void Quest1(TUTORIAL_TOUCH_POINT touchPoint)
	{
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/GUI/PlayUI/Right Bottom", ARROW_TYPE.ARROW1, new Vector3(-142, 240, 10));
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CREATE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_NIBBLING:
			// Uses the position cached by UpdateFishingArrow; until that method has found the
			// button, it is Vector3.zero.
			ShowArrow(ARROW_TYPE.ARROW1, m_hitBtnArrowPos);
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_HOOKING:
			HideArrow(ARROW_TYPE.ARROW1);
		break;
		case TUTORIAL_TOUCH_POINT.UPDATE:
			UpdateFishingArrow();
		break;
		}
	}
	
	Vector3 m_hitBtnArrowPos = Vector3.zero;
	/// <summary>
	/// In GamePlayScene during eFighting, shows the arrow above the hit button when the current
	/// target note is active and hides it when not, acting only when that state changes. The arrow
	/// position is looked up once and cached. In eFightingFailed or eCutScene the arrow is hidden,
	/// and m_fishOnNote keeps its last value.
	/// </summary>
	void UpdateFishingArrow(){
		
		if ("GamePlayScene" == Application.loadedLevelName) {
			eGUIState guiState = GUIManager.GetInstance().GetState();
			
			if (guiState == eGUIState.eFighting) {
				
				TargetUI targetUI = GUIManager.GetInstance().m_targetUI;
				if (null != targetUI) {
					
					bool isOnNote = targetUI.IsActiveNote(targetUI.m_currTargetIndex);
					
					if (m_fishOnNote != isOnNote) {
						
						if (isOnNote) {
							
							if (Vector3.zero == m_hitBtnArrowPos) {
								GameObject hitBtn = GameObject.Find("/GamePlayScene/GUI/PlayUI/Right Bottom");
								if (null != hitBtn) {
									m_hitBtnArrowPos = hitBtn.transform.position + new Vector3(-142, 240, -540);
								}
							}
							ShowArrow(ARROW_TYPE.ARROW1, m_hitBtnArrowPos);
							
							if (null != m_arrow1Animation) {
								m_arrow1Animation.Stop();
							}
							
						} else {
							HideArrow(ARROW_TYPE.ARROW1);
						}
						
						m_fishOnNote = isOnNote;
						
					}
					
				}
				
			} else if (eGUIState.eFightingFailed == guiState || eGUIState.eCutScene == guiState) {
					
				if (m_arrow1Obj.active) {
					HideArrow(ARROW_TYPE.ARROW1);
				}
				
			}
			
		}
			
	}
	/// <summary>
	/// Quest 2 hint, GamePlayScene only: leads from the Keepnet top button to the Move button and
	/// then to the first aquarium entry, only while the fish tank list has entries.
	/// </summary>
	void Quest2(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if ("GamePlayScene" != Application.loadedLevelName) {
			return;
		}
		
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_KEEPNET_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				if (0 < GameGlobal.me.m_userInfo.lstFishTank.Count) {
					ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button Keepnet", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -10));
				} else {
					HideArrow(ARROW_TYPE.ARROW1);
				}
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_KEEPNET_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_AQUALISTSELECT_CLOSE:
			if (0 < GameGlobal.me.m_userInfo.lstFishTank.Count) {
				ShowArrow("/Popup Keepnet/UI/Button/Button Move", ARROW_TYPE.ARROW1, new Vector3(0, 10, -10));
			} else{
				HideArrow(ARROW_TYPE.ARROW1);
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_AQUALISTSELECT_SHOW:
			if (0 < GameGlobal.me.m_userInfo.lstFishTank.Count) {
				// The arrow is first placed at z 10000, then attached to the first aquarium's View
				// button; if that button is not found, it stays at that far position.
				ShowArrow(ARROW_TYPE.ARROW1, new Vector3(0, 0, 10000f));
				GameObject obj = GameObject.Find("/Popup Keepnet/Pack AquariumListSelect/UI/AquariumScrollList/Mover/AquariumListItemContainer/Item0/Button View");
				if (null != obj) {
					VirtualParent.Attach(obj, m_arrow1Obj, new Vector3(0, 10, -15));
				}
			} else{
				HideArrow(ARROW_TYPE.ARROW1);
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_KEEPNET_MOVEFISH:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CREATE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
		break;
		}
	}
	
	/// <summary>
	/// Quest 3 and Quest 4 follow the same pattern. They point at the MyBag button when no pack is
	/// open, then at the matching tab and item row inside the bag, then at the item popup's Wear
	/// button. They differ in the list tab and item id.
	/// </summary>
	void Quest3(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if ("GamePlayScene" != Application.loadedLevelName) {
			return;
		}
		
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button MyBag", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -5));
				HideArrow(ARROW_TYPE.ARROW2);
				ArrowInBigScrollListEx.Detach();
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_LIST_CHANGE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
			HideArrow(ARROW_TYPE.ARROW2);
			ArrowInBigScrollListEx.Detach();
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_MYITEM_CLOSE:
			if (false == PopupItemMyBag.IsExist()) {
				ShowArrowInMyBag(PackMyBag.LIST.FISH, 111002);
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_MYITEM_SHOW:
			ShowArrowInMyItem(111002);
		break;
		}
	}
	void Quest4(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if ("GamePlayScene" != Application.loadedLevelName) {
			return;
		}
		
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button MyBag", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -5));
				ArrowInBigScrollListEx.Detach();
				HideArrow(ARROW_TYPE.ARROW2);
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_LIST_CHANGE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
			HideArrow(ARROW_TYPE.ARROW2);
			ArrowInBigScrollListEx.Detach();
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_MYITEM_CLOSE:
			if (false == PopupItemMyBag.IsExist()) {
				ShowArrowInMyBag(PackMyBag.LIST.FISH_CONSUME, 511011);
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_MYITEM_SHOW:
			ShowArrowInMyItem(511011);
		break;
		}
	}
	/// <summary>
	/// Quest 5 hint: the Store button, then the consume tab and the item row with a scroll gesture
	/// guide, then the item popup's Buy button and the confirm popup's OK button. The top-button
	/// and hide branches also remove the scroll gesture guide.
	/// </summary>
	void Quest5(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if ("GamePlayScene" != Application.loadedLevelName) {
			return;
		}
		
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button Store", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -5));
				HideArrow(ARROW_TYPE.ARROW2);
				ArrowInBigScrollListEx.Detach();
				TutorialScrollGesture.DelInstance();
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CREATE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_LIST_CHANGE:
			HideArrow(ARROW_TYPE.ARROW1);
			HideArrow(ARROW_TYPE.ARROW2);
			ArrowInBigScrollListEx.Detach();
			TutorialScrollGesture.DelInstance();
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEM_CLOSE:
			ShowArrowInStore(PackStore.LIST.CONSUME, 611001);
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEM_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEMOK_CLOSE:
			ShowArrowInStoreItem(611001);
			TutorialScrollGesture.DelInstance();
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_ITEMOK_SHOW:
			ShowArrowInStoreItemOk(611001);
		break;
		}
	}
	/// <summary>
	/// Quest 7 hint. When MyBag and the slot pack are open on a non-general tab, it points at slot
	/// 0 if the equipped rod can be enhanced, meaning a nonzero enhancing type and an upgrade level
	/// below its max. It also remembers that rod's id. Later steps point at the enhance buttons
	/// only while the open item popup shows that rod.
	/// </summary>
	void Quest7(TUTORIAL_TOUCH_POINT touchPoint)
	{
		if ("GamePlayScene" != Application.loadedLevelName) {
			return;
		}
		
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button MyBag", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -5));
				HideArrow(ARROW_TYPE.ARROW2);
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_LIST_CHANGE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
			HideArrow(ARROW_TYPE.ARROW2);
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_MYITEM_CLOSE:
			bool objSet = false;
			if (PackSlot.IsExist() && PackMyBag.IsExist() && PackMyBag.instance.p_listType != PackMyBag.LIST.GENERAL) {
				GameItem equipedRod = GameGlobal.me.GetSlot(ITEM_SLOT.ROD);
				if (null != equipedRod) {
					if (0 != equipedRod.m_itemMaster.nEnhancingType) {
						if (equipedRod.m_item.nUpgradeMaxLv != equipedRod.m_item.nUpgradeLv) {
							ShowArrow("/GamePlayScene/Manager/GUIManager/Pack Slot/Slot 0", ARROW_TYPE.ARROW1, new Vector3(0, 10, -35));
							objSet = true;
							
							m_enhancingItemId = equipedRod.m_item.llItemId;
						}
					}
				}
			}
			
			if (false == objSet) {
				HideArrow(ARROW_TYPE.ARROW1);
			}
			
			// Reset on every bag show, so the enhance arrows need the rod's popup to be opened
			// again.
			m_isEnhancingItem = false;
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_MYITEM_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_CLOSE:
			if (PopupItemMyBag.IsExist()) {
				if (m_enhancingItemId == PopupItemMyBag.GetInstance().m_item.m_item.llItemId) {
					ShowArrow("/GamePlayScene/Manager/GUIManager/Pack MyBag/Popup Item MyBag", ARROW_TYPE.ARROW1, new Vector3(-7, 120, -40));
					m_isEnhancingItem = true;
				} else {
					m_isEnhancingItem = false;
				}
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_SHOW:
		case TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_DIALOG_CLOSE:
			if (m_isEnhancingItem) {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack MyBag/Popup Enhancing/Popup/PEC Btn Enhancing", ARROW_TYPE.ARROW1, new Vector3(0, 10, -20));
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_DIALOG_SHOW:
			if (m_isEnhancingItem) {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack MyBag/Popup Enhancing/Popup Enhancing Dialog/Popup/Bg/Contents/Mode Enhancing_BuyStone/PED Btn Enhancing", ARROW_TYPE.ARROW1, new Vector3(0, 10, -15));
			}
		break;
		}
	}
	/// <summary>
	/// Quest 8 hint, with no scene check since part of it runs in the gacha scene: the Pause
	/// button, then its Gacha button, then the list entry and the start button.
	/// </summary>
	void Quest8(TUTORIAL_TOUCH_POINT touchPoint){
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_POPUP_PAUSE_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button Pause", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -5));
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_POPUP_PAUSE_SHOW:
			ShowArrow("/GamePlayScene/Manager/GUIManager/Popup Pause/Buttons/PPB Gacha", ARROW_TYPE.ARROW1, new Vector3(0, 60, -10));
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GACHA_LISTMODE:
			// Scans the item ids in this order and takes the list index paired with the first one
			// the user holds; if none is held, it stays 3. For example, if only the fifth id has a
			// count, the index is 4, the ROD entry. The last three ids all map to 6.
			long[] itemIdList = { 2248004, 2248005, 2248006, 2248001, 2248002, 2248003, 2248007, 2248008, 2248009 };
			int[] indexList = { 0, 1, 2, 3, 4, 5, 6, 6, 6 };
			int listIndex = 3; //소모하기
			for (int i = 0; i < itemIdList.Length; ++i) {
				int count = GameGlobal.me.GetItemRemainCount(itemIdList[i]);
				if (0 < count) {
					listIndex = indexList[i];
					break;
				}
			}
			
			string objectPath = string.Empty;
			switch (listIndex) {
			case 0: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 0/0_FISHHOOK_PREMIUM/Button_FISHHOOK_PREMIUM";break;
			case 1: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 1/1_ROD_PREMIUM/Button_ROD_PREMIUM";break;
			case 2: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 2/2_CLOTHES_PREMIUM/Button_CLOTHES_PREMIUM";break;
			case 3: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 3/3_FISHHOOK/Button_FISHHOOK";break;
			case 4: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 4/4_ROD/Button_ROD";break;
			case 5: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 5/5_CLOTHES/Button_CLOTHES";break;
			case 6: objectPath = "/GachaScene/UI/GachaList/ScrollList/Mover/ScrollListItem 6/6_PARTS/Button_PARTS";break;
			}
			HideArrow(ARROW_TYPE.ARROW1);
			// The second arrow is parked at z 10000 and then attached to the chosen entry; if the
			// entry is not found, it stays there.
			ShowArrow(ARROW_TYPE.ARROW2, new Vector3(0, 0, 10000f));
			GameObject obj = GameObject.Find(objectPath);
			if (null != obj) {
				VirtualParent.Attach(obj, m_arrow2Obj, new Vector3(0, 20, -10));
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GACHA_PLAYMODE:
			// ShowArrow hides the first arrow when the coupon button is missing, so the inactive
			// check falls back to the money button.
			ShowArrow("/GachaScene/UI/GachaPlay/Bottom/Button Start Coupon", ARROW_TYPE.ARROW1, new Vector3(0, 50, -10));
			if (false == m_arrow1Obj.active) {
				ShowArrow("/GachaScene/UI/GachaPlay/Bottom/Button Start Money", ARROW_TYPE.ARROW1, new Vector3(0, 50, -10));
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_GACHA_PLAYING:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CREATE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
		break;
		}
	}

	/// <summary>
	/// Quest 10 hint: the Pause button, then its Book button.
	/// </summary>
	void Quest10(TUTORIAL_TOUCH_POINT touchPoint)
	{
		switch (touchPoint) {
		case TUTORIAL_TOUCH_POINT.QUEST_MASTDATA_UPDATED:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_READY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CLOSE:
		case TUTORIAL_TOUCH_POINT.QUEST_POPUP_PAUSE_CLOSE:
			if (PackMyBag.IsExist() || PackStore.IsExist()) {
				// nothing
			} else {
				ShowArrow("/GamePlayScene/Manager/GUIManager/Pack TopMenu/PTM Button Pause", ARROW_TYPE.ARROW1_REVERT, new Vector3(0, -10, -5));
			}
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_POPUP_PAUSE_SHOW:
			ShowArrow("/GamePlayScene/Manager/GUIManager/Popup Pause/Buttons/PPB Book", ARROW_TYPE.ARROW1, new Vector3(0, 60, -10));
		break;
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_CASTING:
		case TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_RETRY:
		case TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CREATE:
		case TUTORIAL_TOUCH_POINT.QUEST_STORE_CREATE:
			HideArrow(ARROW_TYPE.ARROW1);
		break;
		}
	}
	
	/// <summary>
	/// Does nothing unless the bag is open. On the wanted tab it searches the rows for itemId, pins
	/// the second arrow to the first match or clears it, and hides the first arrow. On another tab
	/// it points the first arrow at the Fish tab for FISH and at the FishConsume tab for any other
	/// list.
	/// </summary>
	void ShowArrowInMyBag(PackMyBag.LIST listType, long itemId)
	{
		if (PackMyBag.IsExist()) {
			if (PackMyBag.instance.p_listType == listType) {
				
				int findIndex = -1;
				
				int dataCount = PackMyBag.instance.m_list.GetDataCount();
				for (int i = 0; i < dataCount; i++) {
					
					IBigScrolItemDataEx iData = PackMyBag.instance.m_list.GetData(i);
					
					if (iData is DataItemHorizon) {
						DataItemHorizon xData = iData as DataItemHorizon;
						if (null != xData && null != xData && null != xData.m_itemMaster) {
							if (itemId == xData.m_itemMaster.llItemId) {
								findIndex = i;
								break;
							}
						}
					}
					
				}
				
				if (-1 != findIndex) {
					ShowArrow(ARROW_TYPE.ARROW2, new Vector3(0, 0, 10000f));
					ArrowInBigScrollListEx.Attach(m_arrow2Obj, PackMyBag.instance.m_list, findIndex, new Vector3(0, 10, -15));
				} else {
					HideArrow(ARROW_TYPE.ARROW2);
					ArrowInBigScrollListEx.Detach();
				}
				
				HideArrow(ARROW_TYPE.ARROW1);
				
			} else {
				if (PackMyBag.LIST.FISH == listType) {
					ShowArrow("/GamePlayScene/Manager/GUIManager/Pack MyBag/PMB Button Fish", ARROW_TYPE.ARROW1, new Vector3(0, 10, -100));
				} else {
					ShowArrow("/GamePlayScene/Manager/GUIManager/Pack MyBag/PMB Button FishConsume", ARROW_TYPE.ARROW1, new Vector3(0, 10, -100));
				}
				
				HideArrow(ARROW_TYPE.ARROW2);
			}
		}
	}

	/// <summary>
	/// Points above the Wear button only if the open item popup holds itemId and the button is
	/// active and rendered; the arrow goes 10 up and 10 lower in z. The list arrow is always
	/// cleared.
	/// </summary>
	void ShowArrowInMyItem(long itemId)
	{
		if (PopupItemMyBag.IsExist()) {
			if (itemId == PopupItemMyBag.GetInstance().m_item.GetID()) {
				GameObject equipBtnObj = GameObject.Find("/GamePlayScene/Manager/GUIManager/Pack MyBag/Popup Item MyBag/Animation/PIMB Button Wear");
				if (null != equipBtnObj && 
					equipBtnObj.active && 
					equipBtnObj.renderer.enabled) {
					
					Vector3 equipBtnPos = equipBtnObj.transform.position;
					equipBtnPos.y += 10;
					equipBtnPos.z -= 10;
					
					ShowArrow(ARROW_TYPE.ARROW1, equipBtnPos);
				}
			}
		}
		
		HideArrow(ARROW_TYPE.ARROW2);
		ArrowInBigScrollListEx.Detach();
	}
	
	/// <summary>
	/// Works like ShowArrowInMyBag for the store, and adds a scroll gesture guide placed 20 lower
	/// in z than the list. On a wrong tab, only CONSUME gets a tab arrow; other targets just clear
	/// the list arrow and the gesture.
	/// </summary>
	void ShowArrowInStore(PackStore.LIST listType, long itemId)
	{
		if (PackStore.IsExist()) {
			if (PackStore.instance.m_listNow == listType) {
				
				int findIndex = -1;
				
				int dataCount = PackStore.instance.m_list.GetDataCount();
				for (int i = 0; i < dataCount; i++) {
					
					IBigScrolItemDataEx iData = PackStore.instance.m_list.GetData(i);
					
					if (iData is DataItemHorizon) {
						DataItemHorizon xData = iData as DataItemHorizon;
						if (null != xData && null != xData && null != xData.m_itemMaster) {
							if (itemId == xData.m_itemMaster.llItemId) {
								findIndex = i;
								break;
							}
						}
					}
					
				}
				
				if (-1 != findIndex) {
					ShowArrow(ARROW_TYPE.ARROW2, new Vector3(0, 0, 10000f));
					ArrowInBigScrollListEx.Attach(m_arrow2Obj, PackStore.instance.m_list, findIndex, new Vector3(0, 10, -15));
					
					Vector3 tserPos = PackStore.instance.m_list.transform.position;
					tserPos.z -= 20;
					
					TutorialScrollGesture.GetInstance().Show(tserPos, PackStore.instance.m_list, findIndex);
				} else {
					HideArrow(ARROW_TYPE.ARROW2);
					ArrowInBigScrollListEx.Detach();
				}
				
				HideArrow(ARROW_TYPE.ARROW1);
				
			} else {
				if (PackStore.LIST.CONSUME == listType) {
					ShowArrow("/GamePlayScene/Manager/GUIManager/Pack Store/PS Button Consume", ARROW_TYPE.ARROW1, new Vector3(0, 10, -10));
				}
			
				HideArrow(ARROW_TYPE.ARROW2);
				ArrowInBigScrollListEx.Detach();
				
				TutorialScrollGesture.DelInstance();
			}
		}
	}
	
	/// <summary>
	/// Points at the Buy button of the open store item popup when it holds itemId, with the same
	/// visibility checks and offsets as ShowArrowInMyItem.
	/// </summary>
	void ShowArrowInStoreItem(long itemId)
	{
		if (PopupItemStore.IsExist()) {
			if (itemId == PopupItemStore.GetInstance().m_item.llItemId) {
				
				GameObject equipBtnObj = GameObject.Find("/GamePlayScene/Manager/GUIManager/Pack Store/Popup Item Store/Animation/PIS Button Buy");
				if (null != equipBtnObj && 
					equipBtnObj.active && 
					equipBtnObj.renderer.enabled) {
					
					Vector3 equipBtnPos = equipBtnObj.transform.position;
					equipBtnPos.y += 10;
					equipBtnPos.z -= 10;
					
					ShowArrow(ARROW_TYPE.ARROW1, equipBtnPos);
				}
				
			}
		}
		
		HideArrow(ARROW_TYPE.ARROW2);
		ArrowInBigScrollListEx.Detach();
	}
	
	/// <summary>
	/// Does the same for the OK button of the purchase confirm popup.
	/// </summary>
	void ShowArrowInStoreItemOk(long itemId)
	{
		if (PopupItemOKCancel.IsExist()) {
			if (itemId == PopupItemOKCancel.GetInstance().m_itemBuy.llItemId) {
				
				GameObject equipBtnObj = GameObject.Find("/GamePlayScene/Manager/GUIManager/Pack Store/Popup Item OKCancel/Animation/PIOC Button OK");
				if (null != equipBtnObj && 
					equipBtnObj.active && 
					equipBtnObj.renderer.enabled) {
					
					Vector3 equipBtnPos = equipBtnObj.transform.position;
					equipBtnPos.y += 10;
					equipBtnPos.z -= 10;
					
					ShowArrow(ARROW_TYPE.ARROW1, equipBtnPos);
				}
				
			}
		}
		
		HideArrow(ARROW_TYPE.ARROW2);
		ArrowInBigScrollListEx.Detach();
	}
	
	/// <summary>
	/// Copies the main quest groups into a new list and sorts them by fishery and point. It then
	/// takes the id of the first progress entry that is accepted and not cleared, or -1 when there
	/// is none, which turns off Update's quest polling.
	/// </summary>
	void UpdateCurQuest()
	{
		List<_FISHING_QuestProgressInfoGroupbyFisheryPoint> querstList = new List<_FISHING_QuestProgressInfoGroupbyFisheryPoint>();
		querstList.AddRange(QuestData.m_lstMainQuestProgressInfo);
		querstList.Sort(QuestListSorter);
		
		int questIndex = 0;
		m_curQuestId = -1;
		
		foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint questInfo in querstList) {
			foreach (_FISHING_QuestProgressInfo mainQuestProgInfo in questInfo.lstProgressInfo) {
				
				if (mainQuestProgInfo.bAccept &&
					false == mainQuestProgInfo.bClear) {
					m_curQuestId = mainQuestProgInfo.nId;
					break;
				}
				
				questIndex++;
			}
			
			if (-1 != m_curQuestId) {
				break;
			}
		}
	}
	
	/// <summary>
	/// Orders groups by nFisheryNum, then by nFisheryPoint, ascending.
	/// </summary>
	int QuestListSorter(_FISHING_QuestProgressInfoGroupbyFisheryPoint info1 , _FISHING_QuestProgressInfoGroupbyFisheryPoint info2)
	{
		if ( info1.nFisheryNum != info2.nFisheryNum)
			return ( info1.nFisheryNum < info2.nFisheryNum ? -1 : 1 ) ;
		else
			return ( info1.nFisheryPoint < info2.nFisheryPoint ? -1 : 1 ) ;
	}
	
	/// <summary>
	/// Places the arrow at the named object's world position plus the offset. If the object is not
	/// found, the arrow of the same family is hidden, which callers such as QUEST_GACHA_PLAYMODE
	/// test for.
	/// </summary>
	void ShowArrow(string objName, ARROW_TYPE type, Vector3 offset)
	{
		GameObject obj = GameObject.Find(objName);
		if (null != obj) {
			Vector3 pos = obj.transform.position;
			pos += offset;
			ShowArrow(type, pos);
		} else {
			if (ARROW_TYPE.ARROW1 == type || ARROW_TYPE.ARROW1_REVERT == type) {
				HideArrow(ARROW_TYPE.ARROW1);
			} else {
				HideArrow(ARROW_TYPE.ARROW2);
			}
		}
	}
}
