/*
 * Runs the world map scene of a fishing game. Start hides every lock, unlock, weather and
 * coming-soon decoration, then asks the server to move to the world map; OnNetMoveWorldMap fills
 * the shared data stores, lays out each region from the fishery master tables and sets up the
 * contest panel. Region and island buttons look up fishery points by region number and open the
 * point popup, while the contest and premium buttons query the server first and open their popups
 * from the reply handlers. The two map halves slide between page 0 and page 1 via iTween, the page
 * is saved in PlayerPrefs, and m_bMapSlide decides whether swipes are read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene controller built on MonoBehaviourEx, whose overridable OnNet handlers receive server
/// replies and pushes. Most handlers here return false; OnNetQuestProgressInfo returns true for
/// request types other than 2.
/// </summary>
public class CWorldMapScene : MonoBehaviourEx
{
    /// <summary>
    /// BtnClickProcess sets Point when a region's point popup opens. PopupCommonSmallMsgClose and
    /// HideAllPopup read it. This class never assigns WorldMap itself; the field is public, so
    /// other code can reset it.
    /// </summary>
    public enum WORLMAPSTATE
    {
        WorldMap = 0,
        Point = 1,
    }

    /// <summary>
    /// Two side-by-side map halves. On page 0, map 1 sits at x 0 and map 2 sits one background
    /// width to its right. On page 1, both are shifted left by that width.
    /// </summary>
    public GameObject m_objMap1;
    public GameObject m_objMap2;
    /// <summary>
    /// Normalized screen alignments: 0.5 centres a map, 1.5 parks it one screen to the right and
    /// -0.5 one screen to the left. The arrow alignment swaps between m_fLeftArrowPosX and
    /// m_fRightArrowPosX with the page.
    /// </summary>
    public CAlign m_map1Align;
    public CAlign m_map2Align;
    public CAlign m_arrowAlign;
    public Camera m_camera;


    /// <summary>
    /// Holds a PointPopup. It is shown by moving it to local x,y 0 in BtnClickProcess, and it
    /// receives weather updates and boss-rank replies while open.
    /// </summary>
    public GameObject m_pointPopup;

    public GameObject m_userPicture; // 3d 캐릭터 이미지 나오는 부분 m_userAnimation 랑 같이 hide/show 체크해야 한다.
    public PackedSprite m_userAnimation;
    public SpriteText m_competitionUser;

    /// <summary>
    /// Receives WorldMapData.m_lstNotice in SetDisplayFishery. Its list is resized in Start to fit
    /// m_psNoticeBG.
    /// </summary>
    public CNoticeManager m_noticeManager;

    /// <summary>
    /// Moved to z = m_nNetDepth while a request or transition is pending. It is moved back to z 0
    /// when a reply, an error or a cancelled action arrives.
    /// </summary>
    public GameObject m_netCollider;

    /// <summary>
    /// Region roots. Their children "btnRegionN/Lock", "btnRegionN/UnLock", "Weather" and
    /// "ComingSoon" are found by name in Start and SetDisplayFishery, so renaming them in the scene
    /// breaks those FindChild calls.
    /// </summary>
    public GameObject m_Region1;
    public GameObject m_Region2;
    public GameObject m_Region3;
    public GameObject m_Region4;
    //key button
    public UIButtonScaleEx m_btnKeyLock;
    /// <summary>
    /// Three mutually exclusive key buttons; SetKeyState shows exactly one of them. The open button
    /// and m_btnNewIslandArrow pulse through ScaleChangeAni while visible.
    /// </summary>
    public UIButtonScaleEx m_btnKeyOpen;
    public UIButtonScaleEx m_btnKeyLockGray;
    public GameObject m_btnNewIslandArrow;
    public PackedSprite m_psNoticeBG;

    /// <summary>
    /// Clouds drift right forever. Each one loops through its MoveCloudN and CloudNEnd pair.
    /// </summary>
    public GameObject m_cloud1;
    public GameObject m_cloud2;
    public GameObject m_cloud3;

    /// <summary>
    /// Bobbing balloons. BalloonAni chooses the direction flag by object name, and the loop
    /// continues through a method named after the object plus "End", such as BalloonEnable1End for
    /// m_Balloon1.
    /// </summary>
    public GameObject m_Balloon1;
    public GameObject m_Balloon2;
    public GameObject m_Balloon3;
    public GameObject m_Balloon4;
    public GameObject m_SpecialBalloon;

    /// <summary>
    /// Bobs like a balloon while a contest is running. It also becomes the parent of the 3D target
    /// fish loaded in FishLoadComplete.
    /// </summary>
    public GameObject m_CompetitionTipProgress;
    public GameObject m_CompetitionProgress;
    public GameObject m_CompetitionResult;

    public PackedSprite m_IconMoney;

    public GameObject m_Resultbtn;

    public SpriteText m_stFishcupTitle;
    public SpriteText m_stFishcupResultTitle;
    public SpriteText m_stFishcupData;

    /// <summary>
    /// Per-object bob direction. True means the next BalloonAni step moves down 10 units; each step
    /// flips the flag, so the object alternates between two heights.
    /// </summary>
    bool m_bBalloon1Up = true;
    bool m_bBalloon2Up = true;
    bool m_bBalloon3Up = true;
    bool m_bBalloon4Up = true;
    bool m_bBalloonSpecialUp = true;

    bool m_bCompetitionTipProgressUp = true;
    /// <summary>
    /// True makes BalloonAni return without starting a tween, which ends the tip-progress bob loop
    /// at its next callback. SetCompetitionBtnState sets it and clears it again for running
    /// contests.
    /// </summary>
    bool m_bCompetitionTipProgressStop = true;

    bool m_bNewBalloon1Up = true;
    bool m_bNewBalloon2Up = true;
    bool m_bNewBalloon3Up = true;
    bool m_bNewBalloon4Up = true;

    /// <summary>
    /// Depth used for m_netCollider and the loading popup while waiting on the server.
    /// </summary>
    int m_nNetDepth = -200;

    /// <summary>
    /// True while the contest panel shows "Coming soon". OnBtnCompetition ignores clicks during
    /// that time.
    /// </summary>
    bool m_bCompetitionReady;
    /// <summary>
    /// Resting y of m_CompetitionTipProgress, captured in Start before any bobbing.
    /// SetCompetitionBtnState restores it so a stopped bob leaves no offset.
    /// </summary>
    float m_fCompetitionTipProgressY;

    /// <summary>
    /// Last weather value per region. SetDisplayFishery forwards it to the point popup when that
    /// popup is showing the same region.
    /// </summary>
    int m_nRegionWeather1, m_nRegionWeather2, m_nRegionWeather3, m_nRegionWeather4;

    /// <summary>
    /// SetCompetitionInfo assigns only RARE, JACKPOT or READY, and those three are the states
    /// SetCompetitionBtnState acts on.
    /// </summary>
    enum COMPETITION_BUTTON_STATE
    {
        RARE = 0,
        JACKPOT = 1,
        READY = 2,
        STARTDAY = 3,
        TICKET_FINISH = 4,
        RESULT = 5,
    }
    COMPETITION_BUTTON_STATE m_competitionBtnState = COMPETITION_BUTTON_STATE.READY;

    /// <summary>
    /// Passed to PointPopup.SetData. SetDisplayFishery compares it with the popup's m_fisheryLevel
    /// to decide which region's weather to forward.
    /// </summary>
    public enum FisheryLevel
    {
        none = 0,
        region1,
        region2,
        region3,
        region4,
        newRegion1,
        newRegion2,
        newRegion3,
        newRegion4,
    }

    /// <summary>
    /// New-island roots. Islands 1 to 3 map to region numbers 11, 12 and 13; island 4 opens the
    /// premium popup instead of a point popup.
    /// </summary>
    public GameObject m_newRegion1;
    public GameObject m_newRegion2;
    public GameObject m_newRegion3;
    public GameObject m_newRegion4;

    public UIButton m_btnNewIsland1;
    public UIButton m_btnNewIsland2;
    public UIButton m_btnNewIsland3;
    public UIButton m_btnNewIsland4;

    public GameObject m_objNewIslandEtc1;
    public GameObject m_objNewIslandEtc2;
    public GameObject m_objNewIslandEtc3;
    public GameObject m_objNewIslandEtc4;

    int m_nNewRegionWeather1, m_nNewRegionWeather2, m_nNewRegionWeather3;

    /// <summary>
    /// Target fish instantiated for the contest panel. It is destroyed before each replacement and
    /// in ReleaseHandler.
    /// </summary>
    GameObject m_fish;

    /// <summary>
    /// Point passed to CSpecialPopup. GoPremiumFishery and SpecialTicketBuy set it; OnBtnSpecial,
    /// OnBtnNewIsland4 and a failed ticket purchase clear it.
    /// </summary>
    _FISHING_FisheryPointMastInfo m_selectPremiumPointMast = null;

    /// <summary>
    /// Set once an enter-fishery request has been sent. After that, pushes still update the data
    /// stores but skip the world map UI refresh.
    /// </summary>
    bool m_bGoFishery;

    [HideInInspector]
    public UIGroup m_UI;
    public Camera m_cameraUI_7;

    /// <summary>
    /// Gate for swipe handling in Update. Popups, menus and transitions set it false, and
    /// ShowTopMenu(true) or ShowMoneyInWorld(true) set it back.
    /// </summary>
    public bool m_bMapSlide = false;
    /// <summary>
    /// Static requests to open the premium or contest popup as soon as the world map reply arrives.
    /// OnNetMoveWorldMap clears whichever one it acts on; premium is checked first.
    /// </summary>
    public  static bool m_bCompetition = false;
    public static bool m_bSpecial = false;

    bool m_bTouch;
    bool m_bMove;
    /// <summary>
    /// Current map page, 0 or 1. CheckDirection, SetWorldmap and the move buttons write it, and the
    /// WorldMap1Moved and WorldMap2Moved callbacks read it to decide which layout to apply.
    /// </summary>
    int m_nPage;

    /// <summary>
    /// Remembers a key-button click made before quest data existed, so OnNetQuestProgressInfo can
    /// finish it.
    /// </summary>
    bool m_bClickKeyButton;
    /// <summary>
    /// Frame counter started in Start. Update increments it and re-applies the map layout when it
    /// reaches 5, then sets it to 0 to stop.
    /// </summary>
    int m_nRePosition;
    /// <summary>
    /// Quest group found in OnNetQuestProgressInfo whose fishery point has type 3. It stays null
    /// until that reply arrives.
    /// </summary>
    _FISHING_QuestProgressInfoGroupbyFisheryPoint keyQuest;
    /// <summary>
    /// Set by SetDisplayFishery when a special map entry's point has fishery type 4.
    /// OnBtnNewIsland4 shows "coming soon" while it is false.
    /// </summary>
    bool m_bNewPremiumDataExist;

    enum TOPMENU
    {
        WorldMap    =   0,
        Store       =   1,
        MyBag       =   2,
        Keepnet     =   3,
    }

    /// <summary>
    /// Tells the top menu's Close button what to undo: store or bag, keepnet, or leaving the world
    /// map.
    /// </summary>
    TOPMENU m_TopMeunStatus;
    public WORLMAPSTATE m_state;

    static CWorldMapScene _inst;

    /// <summary>
    /// Looks up the GameObject named "WorldMap" on first use and caches its component. Returns null
    /// while no such object exists and retries on the next call.
    /// </summary>
    public static CWorldMapScene GetInstance()
    {
        if (_inst == null)
        {
            GameObject obj = GameObject.Find("WorldMap");
            if (null != obj)
                _inst = obj.GetComponent<CWorldMapScene>();
        }
        return _inst;
    }

    void Awake()
    {
        SceneUtility.Awake();
    }

    /// <summary>
    /// Order matters here: the decorations are hidden before the server reply so nothing locked
    /// flashes on screen. When not connected, the method leaves for LogoRatingScene and returns
    /// before clouds, map paging or the notice layout are set up.
    /// </summary>
    void Start()
    {
        GameState.m_strPreviousScene = "NewWorldMapScene";
        SceneUtility.BackgroundAvatarCamera(false, false, false);
        SceneUtility.Start(this);
        GameGlobal.PNF_Set(transform, m_cameraUI_7, null, 100.0f);
        SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
        m_UI = gameObject.AddComponent<UIGroup>();

        // Captured before BalloonAni ever moves this object, so the value is its resting height.
        m_fCompetitionTipProgressY = m_CompetitionTipProgress.transform.localPosition.y;
        m_CompetitionResult.SetActiveRecursively(false);
        m_userPicture.SetActiveRecursively(false);
        m_userAnimation.Hide(true);
        // Balloons 2 to 4 stay hidden until SetDisplayFishery finds their region unlocked.
        m_Balloon2.SetActiveRecursively(false);
        m_Balloon3.SetActiveRecursively(false);
        m_Balloon4.SetActiveRecursively(false);

        // Temporary name. SetDisplayFishery overwrites it with the server's fishery name.
        m_Region1.GetComponent<CRegionInfo>().SetRegionName("Sparkling Shore");
        // Locks, unlocks, weather and coming-soon markers all start hidden. SetDisplayFishery
        // turns on only the ones that match each region's state.
        m_Region2.transform.FindChild("btnRegion2").FindChild("Lock").gameObject.SetActiveRecursively(false);
        m_Region3.transform.FindChild("btnRegion3").FindChild("Lock").gameObject.SetActiveRecursively(false);
        m_Region4.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);
        m_Region4.transform.FindChild("btnRegion4").FindChild("Lock").gameObject.SetActiveRecursively(false);

        m_Region1.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
        m_Region2.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
        m_Region3.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
        m_Region4.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);

        m_btnKeyOpen.gameObject.SetActiveRecursively(false);
        m_btnKeyLock.gameObject.SetActiveRecursively(false);
        m_btnKeyLockGray.gameObject.SetActiveRecursively(false);

        m_objNewIslandEtc1.SetActiveRecursively(false);
        m_objNewIslandEtc2.SetActiveRecursively(false);
        m_objNewIslandEtc3.SetActiveRecursively(false);
        m_objNewIslandEtc4.SetActiveRecursively(false);

        m_newRegion1.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);
        m_newRegion2.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);
        m_newRegion3.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);

        m_Region2.transform.FindChild("btnRegion2").FindChild("UnLock").gameObject.SetActiveRecursively(false);
        m_Region3.transform.FindChild("btnRegion3").FindChild("UnLock").gameObject.SetActiveRecursively(false);
        m_Region4.transform.FindChild("btnRegion4").FindChild("UnLock").gameObject.SetActiveRecursively(false);

        // The world map reply is handled in OnNetMoveWorldMap, which fills the data this scene
        // displays. The loading popup created here is removed by whichever popup flow follows.
        if (NetFish.instance.IsConnected())
        {
            PackMoney.Create(gameObject.transform, m_cameraUI_7, null, GameGlobal.me, PackMoney.Layout.Left);
            // Pulls the money pack to z -15 so it sits at the same depth as the top menu and level
            // pack.
            PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, -15.0f);
            NetFish.instance.Send_MoveWorldMap();
            PopupLoading.Create(m_camera, -200.0f);
        }
        else
        {
            SceneUtility.LoadLevel("LogoRatingScene");
            return;
        }

        if (!PackLevel.IsExist())
            PackLevel.Create(transform, m_camera, null, GameGlobal.me, PackLevel.Layout.WorldMap);
        // Keeps the level slider anchored just below the top edge; OnNetMoveWorldMap and the store
        // Close path repeat the same placement.
        PackLevel.instance.m_slide.SetPositionAlign(new Vector2(0.0f, -0.01f));
        PackLevel.instance.transform.localPosition = new Vector3(PackLevel.instance.transform.localPosition.x, PackLevel.instance.transform.localPosition.y, -15.0f);

        // All three clouds share the same target x and repeat time. The first passes of clouds 2
        // and 3 use 26.5 s and 43.5 s so the clouds do not move in step.
        MoveCloud1();
        MoveCloud2(true);
        MoveCloud3(true);

        BalloonAni(m_Balloon1);
        BalloonAni(m_SpecialBalloon);

        m_bMapSlide = true;

        // Restores the last page. Only a stored 1 selects page 1; an unset key reads as 0 and
        // selects page 0.
        int nIsland = PlayerPrefs.GetInt(GameConst.WorldmapIsland);
        if (nIsland == 1)
            SetWorldmap(false);
        else
            SetWorldmap(true);

        // Starts the Update counter. Update raises it to 2, 3, 4 and then 5, so the layout is
        // applied again on the fourth Update after Start, once sizes from the first frames have
        // settled.
        m_nRePosition = 1;

        // The notice strip is 220 units narrower than the shadow background. Example: a shadow
        // width of 1200 gives a strip of 980, a 980 by 42 scroll area, and a list origin at x -490
        // so the list starts at the strip's left edge.
        m_psNoticeBG.width = transform.FindChild("ShowdowBG").GetComponent<PackedSprite>().width - 220.0f;
        Transform noticeList = m_psNoticeBG.transform.FindChild("NoticeList");
        noticeList.GetComponent<CScrollList>().viewableArea = new Vector2(m_psNoticeBG.width, 42.0f);
        noticeList.transform.localPosition = new Vector3(-(m_psNoticeBG.width / 2.0f), noticeList.transform.localPosition.y, noticeList.transform.localPosition.z);
    }

    /// <summary>
    /// Re-applies the instant layout for whichever page is current, without animation.
    /// </summary>
    void RePositionWorldmap()
    {
        if (m_nPage == 0)
            SetWorldmap(true);
        else
            SetWorldmap(false);
    }

    /// <summary>
    /// Snaps both maps into place without a tween and saves the page. Example with background
    /// widths of 1200: on page 0, map 1 is at x 0 and map 2 at x 1200; on page 1, map 2 is at x 0
    /// and map 1 at x -1200. The hidden map's background is resized to the visible one's width so
    /// the two halves line up.
    /// </summary>
    void SetWorldmap(bool bFirstMap)
    {
        if (bFirstMap)
        {
            m_arrowAlign.SetPositionAlign(new Vector2(m_fRightArrowPosX, m_fArrowPosY));
            m_map1Align.SetPositionAlign(new Vector2(0.5f, 0.5f));
            m_nPage = 0;

            m_objMap1.transform.localPosition = new Vector3(0.0f, 0.0f, m_objMap1.transform.localPosition.z);
            m_fXPos = m_objMap1.transform.FindChild("BG").GetComponent<PackedSprite>().width;

            m_objMap2.transform.localPosition = new Vector3(m_fXPos, 0.0f, m_objMap2.transform.localPosition.z);
            m_objMap2.transform.FindChild("BG").GetComponent<PackedSprite>().width = m_fXPos;

            m_objMap1.transform.FindChild("BG").localPosition = new Vector3(0, 0, 0);
            m_objMap2.transform.FindChild("BG").localPosition = new Vector3(0, 0, 0);

            m_map2Align.SetPositionAlign(new Vector2(1.5f, 0.5f));

            PlayerPrefs.SetInt(GameConst.WorldmapIsland, 0);
            PlayerPrefs.Save();
        }
        else
        {
            m_map2Align.SetPositionAlign(new Vector2(0.5f, 0.5f));
            m_arrowAlign.SetPositionAlign(new Vector2(m_fLeftArrowPosX, m_fArrowPosY));
            m_map1Align.SetPositionAlign(new Vector2(-0.5f, 0.5f));
            m_nPage = 1;

            m_objMap2.transform.localPosition = new Vector3(0.0f, 0.0f, m_objMap2.transform.localPosition.z);
            m_fXPos = m_objMap2.transform.FindChild("BG").GetComponent<PackedSprite>().width;

            m_objMap1.transform.localPosition = new Vector3(-m_fXPos, 0.0f, m_objMap1.transform.localPosition.z);
            m_objMap1.transform.FindChild("BG").GetComponent<PackedSprite>().width = m_fXPos;

            m_objMap1.transform.FindChild("BG").localPosition = new Vector3(0, 0, 0);
            m_objMap2.transform.FindChild("BG").localPosition = new Vector3(0, 0, 0);

            PlayerPrefs.SetInt(GameConst.WorldmapIsland, 1);
            PlayerPrefs.Save();
        }
    }

    #region [Cloud action]
    /// <summary>
    /// Moves cloud 1 to local x 618 over 30.5 s after a 0.5 s delay, with linear easing. iTween
    /// then calls Cloud1End on this scene object, because oncompletetarget is this object and not
    /// the cloud.
    /// </summary>
    void MoveCloud1()
    {
        Hashtable hash = new Hashtable();
        Vector3 cloudPosition = m_cloud1.transform.localPosition;
        cloudPosition.x = 618.0f;

        hash["position"] = cloudPosition;
        hash["time"] = 30.5f;
        hash["easetype"] = iTween.EaseType.linear;
        hash["delay"] = 0.5f;
        hash["oncomplete"] = "Cloud1End";
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;

        iTween.MoveTo(m_cloud1.transform.gameObject, hash);
    }

    /// <summary>
    /// Jumps the cloud back to its left start position and starts the next pass, so the drift
    /// repeats indefinitely.
    /// </summary>
    void Cloud1End()
    {
        m_cloud1.transform.localPosition = new Vector3(-614.4336f, m_cloud1.transform.localPosition.y, m_cloud1.transform.localPosition.z);
        MoveCloud1();
    }

    /// <summary>
    /// Same drift as MoveCloud1. The first pass takes 26.5 s and later passes take 30.5 s.
    /// </summary>
    void MoveCloud2(bool bFirst)
    {
        Hashtable hash = new Hashtable();
        Vector3 cloudPosition = m_cloud2.transform.localPosition;
        cloudPosition.x = 618.0f;

        hash["position"] = cloudPosition;
        if (bFirst)
            hash["time"] = 26.5f;
        else
            hash["time"] = 30.5f;
        hash["easetype"] = iTween.EaseType.linear;
        hash["delay"] = 0.5f;
        hash["oncomplete"] = "Cloud2End";
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;

        iTween.MoveTo(m_cloud2.transform.gameObject, hash);
    }

    void Cloud2End()
    {
        m_cloud2.transform.localPosition = new Vector3(-583.7197f, m_cloud2.transform.localPosition.y, m_cloud2.transform.localPosition.z);
        MoveCloud2(false);
    }

    /// <summary>
    /// Same drift as MoveCloud1. The first pass takes 43.5 s and later passes take 30.5 s.
    /// </summary>
    void MoveCloud3(bool bFirst)
    {
        Hashtable hash = new Hashtable();
        Vector3 cloudPosition = m_cloud3.transform.localPosition;
        cloudPosition.x = 618.0f;

        hash["position"] = cloudPosition;
        if (bFirst)
            hash["time"] = 43.5f;
        else
            hash["time"] = 30.5f;
        hash["easetype"] = iTween.EaseType.linear;
        hash["delay"] = 0.5f;
        hash["oncomplete"] = "Cloud3End";
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;

        iTween.MoveTo(m_cloud3.transform.gameObject, hash);
    }

    void Cloud3End()
    {
        m_cloud3.transform.localPosition = new Vector3(-583.7197f, m_cloud3.transform.localPosition.y, m_cloud3.transform.localPosition.z);
        MoveCloud3(false);
    }
    #endregion

    #region [Worldmap action]
    /// <summary>
    /// Moves the object 10 units down or up over 0.3 s, flips that object's direction flag and
    /// schedules "&lt;name&gt;End" on this scene object, which calls back here. Example: at y 100
    /// with the flag true, it moves to 90 and the flag becomes false; the next call moves it back
    /// to 100. An object whose name matches no branch gets a 0.3 s tween to its own position
    /// instead.
    /// </summary>
    void BalloonAni(GameObject obj)
    {
        if (obj == null) return;

        Hashtable hash = new Hashtable();
        Vector3 worldPosition = obj.transform.localPosition;

        if (obj.name == "BalloonEnable1")
        {
            if (m_bBalloon1Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bBalloon1Up = !m_bBalloon1Up;
        }
        else if (obj.name == "BalloonEnable2")
        {
            if (m_bBalloon2Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bBalloon2Up = !m_bBalloon2Up;
        }
        else if (obj.name == "BalloonEnable3")
        {
            if (m_bBalloon3Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bBalloon3Up = !m_bBalloon3Up;
        }
        else if (obj.name == "BalloonEnable4")
        {
            if (m_bBalloon4Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bBalloon4Up = !m_bBalloon4Up;
        }
        else if (obj.name == "SpecialBalloon")
        {
            if (m_bBalloonSpecialUp)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bBalloonSpecialUp = !m_bBalloonSpecialUp;
        }
        else if (obj.name == "CompetitionTipProgress")
        {
            // Returning before the tween ends the loop. SetCompetitionBtnState restarts it by
            // clearing the flag and calling BalloonAni again.
            if (m_bCompetitionTipProgressStop) return;

            if (m_bCompetitionTipProgressUp)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bCompetitionTipProgressUp = !m_bCompetitionTipProgressUp;
        }
        else if(obj.name == "NewIslandBalloon1")
        {
            if (m_bNewBalloon1Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bNewBalloon1Up = !m_bNewBalloon1Up;
        }
        else if (obj.name == "NewIslandBalloon2")
        {
            if (m_bNewBalloon2Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bNewBalloon2Up = !m_bNewBalloon2Up;
        }
        else if (obj.name == "NewIslandBalloon3")
        {
            if (m_bNewBalloon3Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bNewBalloon3Up = !m_bNewBalloon3Up;
        }
        else if (obj.name == "NewIslandBalloon4")
        {
            if (m_bNewBalloon4Up)
                worldPosition.y = obj.transform.localPosition.y - 10.0f;
            else
                worldPosition.y = obj.transform.localPosition.y + 10.0f;
            m_bNewBalloon4Up = !m_bNewBalloon4Up;
        }

        hash["position"] = worldPosition;
        hash["time"] = 0.3f;
        hash["easetype"] = iTween.EaseType.linear;
        hash["delay"] = 0;
        // The callback name comes from the object's name, so each animated object needs a matching
        // method in this class.
        hash["oncomplete"] = obj.name + "End";
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;

        iTween.MoveTo(obj.transform.gameObject, hash);
    }

    /// <summary>
    /// Finds the balloon again by its path under "UnLock" on every step, instead of caching a
    /// reference.
    /// </summary>
    void NewIslandBalloon1End()
    {
        BalloonAni(m_objNewIslandEtc1.transform.FindChild("UnLock").FindChild("NewIslandBalloon1").gameObject);
    }
    
    void NewIslandBalloon2End()
    {
        BalloonAni(m_objNewIslandEtc2.transform.FindChild("UnLock").FindChild("NewIslandBalloon2").gameObject);
    }
    void NewIslandBalloon3End()
    {
        BalloonAni(m_objNewIslandEtc3.transform.FindChild("UnLock").FindChild("NewIslandBalloon3").gameObject);
    }
    void NewIslandBalloon4End()
    {
        // Island 4's balloon sits directly under its root, with no "UnLock" level, which matches
        // the path used in SetDisplayFishery.
        BalloonAni(m_objNewIslandEtc4.transform.FindChild("NewIslandBalloon4").gameObject);
    }

    void CompetitionTipProgressEnd()
    {
        BalloonAni(m_CompetitionTipProgress);
    }

    void BalloonEnable1End()
    {
        BalloonAni(m_Balloon1);
    }

    void BalloonEnable2End()
    {
        BalloonAni(m_Balloon2);
    }

    void BalloonEnable3End()
    {
        BalloonAni(m_Balloon3);
    }

    void BalloonEnable4End()
    {
        BalloonAni(m_Balloon4);
    }

    void SpecialBalloonEnd()
    {
        BalloonAni(m_SpecialBalloon);
    }
    #endregion

    /// <summary>
    /// Unlike regions 2 to 4, this handler checks the region's stored point master and the player
    /// level before opening the point popup.
    /// </summary>
    void OnBtnRegion1()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (NetFish.instance.IsDisconnected()) return;

        if (m_Region1.GetComponent<CRegionInfo>().m_fisheryPointMast == null)
        {
            Debug.LogError("m_fisheryPointMast is null");
            return;
        }

        if (GameGlobal.me.m_userInfo.nLevel < m_Region1.GetComponent<CRegionInfo>().m_fisheryPointMast.nOpenLevel)
        {
            ShowPopup("You haven't reached the required entry level.");
            return;
        }

        int nRegionNum = 1;
        BtnClickProcess(nRegionNum, FisheryLevel.region1);
    }

    void OnBtnRegion2()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        if (NetFish.instance.IsDisconnected()) return;

        int nRegionNum = 2;
        BtnClickProcess(nRegionNum, FisheryLevel.region2);
    }

    void OnBtnRegion3()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        if (NetFish.instance.IsDisconnected()) return;

        int nRegionNum = 3;
        BtnClickProcess(nRegionNum, FisheryLevel.region3);
    }

    void OnBtnRegion4()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        if (NetFish.instance.IsDisconnected()) return;

        // Region button 4 uses region number 7, the same number SetDisplayFishery uses to fill
        // m_Region4.
        int nRegionNum = 7;
        BtnClickProcess(nRegionNum, FisheryLevel.region4);
    }

    /// <summary>
    /// Opens the point popup for a region whose head point (index 0) has openState 2. It gathers
    /// points 1 to N in index order, hands them to PointPopup, hides the top menu, then asks the
    /// server for boss ranks of those fisheries. The rank reply goes to the popup because
    /// m_bSpecialFisheryRankInfo is false. Example: a region with three points queries indexes 1, 2
    /// and 3.
    /// </summary>
    void BtnClickProcess(int nRegionNum , FisheryLevel fisehryLevel)
    {
        int nWeather = 0;

        _FISHING_FisheryPointMastInfo pointMast = GetFisheryInfo(nRegionNum, 0, out nWeather);
        if (pointMast == null) return;
        if (pointMast.openState != 2) return;

        int nPoint = GetFisheryPointCount(nRegionNum);
        LinkedList<_FISHING_FisheryPointMastInfo> listPointMast = new LinkedList<_FISHING_FisheryPointMastInfo>();
        _FISHING_FisheryPointMastInfo tempPointMast = null;
        for (int i = 1; i < nPoint + 1; i++)
        {
            tempPointMast = GetFisheryInfo(nRegionNum, i, out nWeather);
            listPointMast.AddLast(tempPointMast);
        }

        // Repeats the index 0 lookup so that nWeather holds the head point's weather again; the
        // loop left it set to the last point's weather.
        tempPointMast = GetFisheryInfo(nRegionNum, 0, out nWeather);
        m_pointPopup.GetComponent<PointPopup>().SetData(listPointMast, nWeather, fisehryLevel);

        m_pointPopup.GetComponent<PointPopup>().InitailizePopup();
        m_pointPopup.transform.localPosition = new Vector3(0, 0, m_pointPopup.transform.localPosition.z);
        ShowTopMenu(false);

        m_state = WORLMAPSTATE.Point;

        // Swiping stays off while the point popup is open.
        m_bMapSlide = false;

        List<int> fisheryIdList = new List<int>();

        foreach(_FISHING_FisheryPointMastInfo fisheryPointMastInfo in listPointMast)
        {
            fisheryIdList.Add(fisheryPointMastInfo.nFisheryId);
        }

        m_bSpecialFisheryRankInfo = false;
        NetFish.instance.Send_FisheryPointBossRank(fisheryIdList);
    }

    /// <summary>
    /// When connected, the contest popup waits for OnNetGetTicketState. When offline, the popup
    /// opens immediately, using whatever CompetitionData already holds.
    /// </summary>
    void OnBtnCompetition()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (m_bCompetitionReady) return;

        if (NetFish.instance.IsConnected())
        {
            ShowTopMenu(false);
            PopupLoading.Create(m_camera, -200.0f);
            NetFish.instance.Send_GetTicketState();
        }
        else
        {
            PopupCompetition.GetInstance().ShowPopup(m_camera, transform);
            PopupCompetition.GetInstance().transform.localPosition = new Vector3(0, 0, -500);
            ShowTopMenu(false);
        }
    }

    /// <summary>
    /// Clears the selected premium point so the popup opens without a preselection. The reply is
    /// handled in OnNetGetSpecialFisheryInfo.
    /// </summary>
    void OnBtnSpecial()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        m_selectPremiumPointMast = null;

        if (NetFish.instance.IsDisconnected()) return;
        
        ShowTopMenu(false);
        PopupLoading.Create(m_camera, -200.0f);
        NetFish.instance.Send_GetSpecialFisheryInfo();
    }

    /// <summary>
    /// Shows a modal one-line message at z -700 and hides the top menu. PopupCommonSmallMsgClose
    /// decides later whether the menu comes back.
    /// </summary>
    void ShowPopup(string strMsg)
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        ShowTopMenu(false);
        PopupCommonSmallMsg.GetInstance().ShowModal(m_camera, transform, strMsg);
        PopupCommonSmallMsg.GetInstance().transform.localPosition = new Vector3(0, 0, -700);
        PopupCommonSmallMsg.GetInstance().SendReqCloseToParent();
        m_bMapSlide = false;
    }

    /// <summary>
    /// Visits the contest champion's profile. If the champion is the player, the method only puts
    /// the collider back. Otherwise it shows a loading popup and waits for OnNetVisitFriend.
    /// </summary>
    void OnBtnUser()
    {
        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, m_nNetDepth);
        long memberNo = CompetitionData.m_competitionMapInfo.llCompetitionChampionMemberNo;

        if(memberNo == (long)GameGlobal.me.m_user._number)
        {
            m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            return;
        }

        if ((long)GameGlobal.me.m_user._number != memberNo)
        {
            if (!PopupLoading.IsExist())
                PopupLoading.Create(m_cameraUI_7, m_nNetDepth);
            NetFish.instance.Send_VisitFriend(memberNo);
        }
    }

    /// <summary>
    /// Returns an empty string when entry is allowed and an error message otherwise. The connection
    /// is checked before the level, so an offline player sees the connection message.
    /// </summary>
    string CheckGoFishery(int nOpenLevel)
    {
        if (NetFish.instance.IsDisconnected())
            return "Disconnected..re connect please~";

        if (GameGlobal.me.m_userInfo.nLevel < nOpenLevel)
            return "You haven't reached the required entry level.";

        return string.Empty;
    }

    /// <summary>
    /// Validates the point, records it in GameState as a regular fishery with competition type and
    /// id 0, and sends the enter request. Returns false and restores the collider when validation
    /// fails. A non-zero reply result is handled in OnNetMove_FisheryInfo.
    /// </summary>
    public bool GoFishery(_FISHING_FisheryPointMastInfo pointMast)
    {
        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, m_nNetDepth);

        string msg = CheckGoFishery((int)pointMast.nOpenLevel);
        if (msg != string.Empty)
        {
            m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            ShowPopup(msg);
            return false;
        }

        GameState.m_selectedFisheryPoint = pointMast.nFisheryId;
        GameState.selectedFisheryName = pointMast.strFisheryName;
        GameState.selectedFisheryPrefabName = pointMast.strFisheryFileName;
        GameState.m_nCompetitionType = 0;
        GameState.m_nCompetitionId = 0;

        NetFish.instance.Send_Enter_FisheryInfo(pointMast.nFisheryId, 0);
        m_bGoFishery = true;
        return true;
    }

    /// <summary>
    /// Handles the initial world map reply. It stores contest, notice, fishery and special map data
    /// first, because SetDisplayFishery and SetCompetitionInfo read those stores. It then builds
    /// the top menu and level packs, runs any static pending popup request, and requests quest
    /// progress type 2 for the key button.
    /// </summary>
    public override bool OnNetMoveWorldMap(CYLERIX_FISHING_MOVE_WorldMapToC msg)
    {
        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        CompetitionData.SetData(msg.competitionMapInfo, msg.competitionResultInfo, msg.bCompetitionResultState , msg.nCompetitionState);
        m_nWorldMapOpenCount = msg.nWorldMapOpenCount;
        WorldMapData.m_lstNotice = msg.listNotice;
        WorldMapData.m_lstWorldMapFisheryInfo = msg.listFisheryInfo;
        WorldMapData.m_specialMap = msg.specialMapInfo;

        SetDisplayFishery();
        SetCompetitionInfo();

        if (!PackTopMenu.IsExist())
            PackTopMenu.Create(transform, m_cameraUI_7, this, PackTopMenu.Layout.WorldMap);
        PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -15.0f);

        // PackLevel is created here only if Start did not already create it; when it is, this path
        // uses the Fighting layout.
        if (!PackLevel.IsExist())
            PackLevel.Create(transform, m_camera, null, GameGlobal.me, PackLevel.Layout.Fighting);
        PackLevel.instance.m_slide.SetPositionAlign(new Vector2(0.0f, -0.01f));
        PackLevel.instance.transform.localPosition = new Vector3(PackLevel.instance.transform.localPosition.x, PackLevel.instance.transform.localPosition.y, -15.0f);

        if (m_bSpecial)
        {
            m_bSpecial = false;
            OnBtnSpecial();
        }
        else if(m_bCompetition)
        {
            m_bCompetition = false;
            OnBtnCompetition();
        }

        // Update ignores swipes while the open count is 0, so a restored page 1 would be stuck. It
        // is snapped back to page 0.
        if(m_nWorldMapOpenCount == 0 && m_nPage == 1)
        {
            SetWorldmap(true);
        }

        NetFish.instance.Send_QuestProgressInfo(2);
        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.WORLD_MAP);
        return false;
    }

    void ClosedTutorial()
    {
        ShowTopMenu(true);
    }

    /// <summary>
    /// Only a failed entry is handled here. The collider and top menu come back so the player can
    /// pick again.
    /// </summary>
    public override bool OnNetMove_FisheryInfo(CYLERIX_FISHING_Enter_FisheryInfoToC msg)
    {
        if (msg.nResult != 0)
        {
            m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            ShowTopMenu(true);
        }
        return false;
    }

    public override bool OnNetCompetitionJackpotPush(CYLERIX_FISHING_CompetitionJackpotPushToC msg)
    {
        // 경쟁전 잭팟 머니
        CompetitionData.m_jackpot = msg.llJackpot;
        return false;
    }

    /// <summary>
    /// Finds the point shown at a given index of a world map region. The first pass searches
    /// fisheries whose own nRegionNum matches. Only if that fails, the second pass searches every
    /// fishery for a point whose nWorldMapRegionNum matches, which lets a point appear on another
    /// region's map. Weather comes from the matching fishery info and stays 0 if that fishery is
    /// not listed. Returns null when offline, without logging, or when nothing matches, with a log.
    /// </summary>
    _FISHING_FisheryPointMastInfo GetFisheryInfo(int nRegionNum , int nFisheryPoint , out int nWeather)
    {
        _FISHING_FisheryPointMastInfo pointMast = null;
        nWeather = 0;

        if (NetFish.instance.IsDisconnected()) return pointMast;

        bool bFind = false;
        foreach (KeyValuePair<int, _FISHING_FisheryMastInfo> kvp in RegionData.m_dicFishery)
        {
            if (kvp.Value.nRegionNum == nRegionNum)
            {
                foreach (KeyValuePair<int, _FISHING_FisheryPointMastInfo> value in kvp.Value.mapFisheryPointMastInfo)
                {
                    if (value.Value.nWorldMapRegionPointIdx == nFisheryPoint)
                    {
                        pointMast = value.Value;
                        bFind = true;
                        break;
                    }
                }
            }

            if (bFind)
                break;
        }

        if (!bFind)
        {
            foreach (KeyValuePair<int, _FISHING_FisheryMastInfo> kvp in RegionData.m_dicFishery)
            {
                foreach (KeyValuePair<int, _FISHING_FisheryPointMastInfo> value in kvp.Value.mapFisheryPointMastInfo)
                {
                    if (value.Value.nWorldMapRegionPointIdx == nFisheryPoint && value.Value.nWorldMapRegionNum == nRegionNum)
                    {
                        pointMast = value.Value;
                        bFind = true;
                        break;
                    }
                }

                if (bFind)
                    break;
            }
        }

        // The first matching fishery id wins, so weather is read from the first list entry with
        // that id.
        if (null != pointMast)
        {
            foreach (CYLERIX_FISHING_FisheryInfo fisheryInfo in WorldMapData.m_lstWorldMapFisheryInfo)
            {
                if (pointMast.nFisheryId == fisheryInfo.nFisheryId)
                {
                    nWeather = fisheryInfo.nWeather;
                    break;
                }
            }
        }
        else
        {
            Debug.LogError("point Mast null , nRegionNum : " + nRegionNum.ToString() + "nFisheryPoint : " + nFisheryPoint.ToString());
        }

        return pointMast;
    }

    /// <summary>
    /// Counts the points shown on a region: points with a non-zero index in that region's own
    /// fisheries, plus points from other regions' fisheries that are placed on this region.
    /// Borrowed points count whatever their index. Example: an own fishery with indexes 0, 1 and 2
    /// plus one borrowed point gives 3.
    /// </summary>
    int GetFisheryPointCount(int nRegionNum)
    {
        int nCount = 0;

        if (NetFish.instance.IsDisconnected()) return nCount;

        foreach (KeyValuePair<int, _FISHING_FisheryMastInfo> kvp in RegionData.m_dicFishery)
        {
            if (kvp.Value.nRegionNum == nRegionNum)
            {
                foreach (KeyValuePair<int, _FISHING_FisheryPointMastInfo> value in kvp.Value.mapFisheryPointMastInfo)
                {
                    int nPoint = value.Value.nWorldMapRegionPointIdx;
                    if (nPoint != 0)
                    {
                        nCount++;
                    }
                }
            }
        }

        // Fisheries of the same region are skipped here, so their points are not counted a second
        // time.
        foreach (KeyValuePair<int, _FISHING_FisheryMastInfo> kvp in RegionData.m_dicFishery)
        {
            if (kvp.Value.nRegionNum != nRegionNum)
            {
                foreach (KeyValuePair<int, _FISHING_FisheryPointMastInfo> value in kvp.Value.mapFisheryPointMastInfo)
                {
 
                        int NewIslandWorldmapNum = value.Value.nWorldMapRegionNum;

                        if(NewIslandWorldmapNum == nRegionNum)
                        {
                            nCount++;
                        }
                }
            }
        }


        return nCount;

        }

    /// <summary>
    /// Lays out every region from its head point (index 0), in the order 1, 2, 3, 7, 11, 12 and 13.
    /// It is called from the initial reply and again from world map pushes. For each region found
    /// it sets name, data and weather, forwards the weather to an open point popup of that region,
    /// and shows lock or unlock decorations by comparing nOpenLevel with the player level.
    /// </summary>
    void SetDisplayFishery()
    {
        int nRegionNum = 1;
        int nFisheryPoint = 0;
        int nWeather = 0 ;

        _FISHING_FisheryPointMastInfo fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);

        m_Region1.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
        m_Region1.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
        m_nRegionWeather1 = nWeather;

        if(m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.region1)
        {
            m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nRegionWeather1);
        }

        // Region 1 has no Lock or UnLock children to toggle here; only its weather shows or hides
        // with the level check.
        if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
        {
            m_Region1.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
        }
        else
        {
            m_Region1.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);
        }

        nRegionNum = 2;
        fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);
        if (fisheryPointMast != null)
        {
            m_Region2.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
            m_Region2.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
            m_nRegionWeather2 = nWeather;
            
            if(m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.region2)
            {
                m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nRegionWeather2);
            }

            if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
            {
                m_Region2.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
                m_Region2.transform.FindChild("btnRegion2").FindChild("Lock").gameObject.SetActiveRecursively(true);
            }
            else
            {
                m_Region2.transform.FindChild("btnRegion2").FindChild("UnLock").gameObject.SetActiveRecursively(true);
                m_Region2.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);
                // An unlocked region shows its balloon and starts its bob. This runs again on
                // every push that finds the region unlocked.
                m_Balloon2.SetActiveRecursively(true);
                BalloonAni(m_Balloon2);
            }
        }

        nRegionNum = 3;
        fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);
        if (fisheryPointMast != null)
        {
            m_Region3.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
            m_Region3.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
            m_nRegionWeather3 = nWeather;
            
            if (m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.region3)
            {
                m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nRegionWeather3);
            }

            if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
            {
                m_Region3.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
                m_Region3.transform.FindChild("btnRegion3").FindChild("Lock").gameObject.SetActiveRecursively(true);
            }
            else
            {
                m_Region3.transform.FindChild("btnRegion3").FindChild("UnLock").gameObject.SetActiveRecursively(true);
                m_Region3.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);
                m_Balloon3.SetActiveRecursively(true);
                BalloonAni(m_Balloon3);
            }
        }

        nRegionNum = 7;
        fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);
        if (fisheryPointMast != null)
        {
            // Region 7 uses openState: 2 shows the region normally, 1 shows "ComingSoon", and any
            // other value leaves the marker hidden. In every case other than 2, the region's data
            // is cleared.
            if (fisheryPointMast.openState == 2)
            {
                m_Region4.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);
                m_Region4.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
                m_Region4.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
                m_nRegionWeather4 = nWeather;
                
                if(m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.region4)
                {
                    m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nRegionWeather4);
                }

                if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
                {
                    m_Region4.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
                    m_Region4.transform.FindChild("btnRegion4").FindChild("Lock").gameObject.SetActiveRecursively(true);
                }
                else
                {
                    m_Region4.transform.FindChild("btnRegion4").FindChild("UnLock").gameObject.SetActiveRecursively(true);
                    m_Region4.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);
                    m_Balloon4.SetActiveRecursively(true);
                    BalloonAni(m_Balloon4);
                }
            }
           
            else
            {
                if(fisheryPointMast.openState == 1)
                    m_Region4.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(true);

                m_Region4.transform.FindChild("btnRegion4").FindChild("Lock").gameObject.SetActiveRecursively(false);
                m_Region4.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
                // Passing null and 0 clears the region's stored point, so OnBtnRegion4 and
                // BtnClickProcess find no open head point for it.
                m_Region4.GetComponent<CRegionInfo>().SetRegionData(null,0);
            }
        }
        else
        {
            m_Region4.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
            m_Region4.GetComponent<CRegionInfo>().SetRegionData(null, 0);
        }

        Debug.LogWarning("CompetitionData.m_competitionMapInfo.llCompetitionChampionMemberNo : " + CompetitionData.m_competitionMapInfo.llCompetitionChampionMemberNo);

        m_noticeManager.SetNotices(WorldMapData.m_lstNotice);

        // New islands: openState 1 shows "ComingSoon" and disables the button. 0 hides the
        // island's extras and disables the button. Any other value shows the extras, enables the
        // button and fills the region data like the main regions.
        nRegionNum = 11;
        fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);

        if (fisheryPointMast != null)
        {
            if (fisheryPointMast.openState != 1)
            {
                m_newRegion1.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);

                if (fisheryPointMast.openState == 0)
                {
                    m_objNewIslandEtc1.SetActiveRecursively(false);
                    m_btnNewIsland1.SetControlState(UIButton.CONTROL_STATE.DISABLED);
                }
                else
                {
                    m_objNewIslandEtc1.SetActiveRecursively(true);
                    m_btnNewIsland1.SetControlState(UIButton.CONTROL_STATE.NORMAL);
                    m_newRegion1.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
                    m_newRegion1.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
                    m_nNewRegionWeather1 = nWeather;
                    if (m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.newRegion1)
                    {
                        m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nNewRegionWeather1);
                    }

                    if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
                    {
                        m_objNewIslandEtc1.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
                    }
                    else
                    {
                        m_objNewIslandEtc1.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);
                        BalloonAni(m_objNewIslandEtc1.transform.FindChild("UnLock").FindChild("NewIslandBalloon1").gameObject);
                    }
                }
            }

            else
            {
                m_newRegion1.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(true);
                m_objNewIslandEtc1.SetActiveRecursively(false);
                m_btnNewIsland1.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
        }
        else
        {
            m_objNewIslandEtc1.SetActiveRecursively(false);
            m_btnNewIsland1.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        }

        nRegionNum = 12;
        fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);

        if (fisheryPointMast != null)
        {
            if (fisheryPointMast.openState != 1)
            {
                m_newRegion2.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);

                if (fisheryPointMast.openState == 0)
                {
                    m_objNewIslandEtc2.SetActiveRecursively(false);
                    m_btnNewIsland2.SetControlState(UIButton.CONTROL_STATE.DISABLED);
                }
                else
                {
                    m_objNewIslandEtc2.SetActiveRecursively(true);
                    m_btnNewIsland2.SetControlState(UIButton.CONTROL_STATE.NORMAL);

                    m_newRegion2.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
                    m_newRegion2.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
                    m_nNewRegionWeather2 = nWeather;

                    if (m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.newRegion2)
                    {
                        m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nNewRegionWeather2);
                    }

                    if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
                    {
                        m_objNewIslandEtc2.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
    
                    }
                    else
                    {
                        m_objNewIslandEtc2.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);

                        BalloonAni(m_objNewIslandEtc2.transform.FindChild("UnLock").FindChild("NewIslandBalloon2").gameObject);
                    }
                }
            }

            else
            {
                m_newRegion2.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(true);
                m_objNewIslandEtc2.SetActiveRecursively(false);
                m_btnNewIsland2.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
        }
        else
        {
            m_objNewIslandEtc2.SetActiveRecursively(false);
            m_btnNewIsland2.SetControlState(UIButton.CONTROL_STATE.DISABLED);
    
        }

        nRegionNum = 13;
        fisheryPointMast = GetFisheryInfo(nRegionNum, nFisheryPoint, out nWeather);

        if (fisheryPointMast != null)
        {
            if (fisheryPointMast.openState != 1)
            {
                m_newRegion3.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(false);

                if (fisheryPointMast.openState == 0)
                {
                    m_objNewIslandEtc3.SetActiveRecursively(false);
                    m_btnNewIsland3.SetControlState(UIButton.CONTROL_STATE.DISABLED);
                }
                else
                {
                    m_objNewIslandEtc3.SetActiveRecursively(true);
                    m_btnNewIsland3.SetControlState(UIButton.CONTROL_STATE.NORMAL);
                    m_newRegion3.GetComponent<CRegionInfo>().SetRegionName(fisheryPointMast.strFisheryName);
                    m_newRegion3.GetComponent<CRegionInfo>().SetRegionData(fisheryPointMast, nWeather);
                    m_nNewRegionWeather3 = nWeather;
                    if (m_pointPopup.GetComponent<PointPopup>().m_fisheryLevel == FisheryLevel.newRegion3)
                    {
                        m_pointPopup.GetComponent<PointPopup>().ChangeWeather(m_nNewRegionWeather3);
                    }

                    if (fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
                    {
                        m_objNewIslandEtc3.transform.FindChild("Weather").gameObject.SetActiveRecursively(false);
                       
                    }
                    else
                    {
                        m_objNewIslandEtc3.transform.FindChild("Weather").gameObject.SetActiveRecursively(true);
                        BalloonAni(m_objNewIslandEtc3.transform.FindChild("UnLock").FindChild("NewIslandBalloon3").gameObject);
                    }
                }
            }

            else
            {
                m_newRegion3.transform.FindChild("ComingSoon").gameObject.SetActiveRecursively(true);
                m_objNewIslandEtc3.SetActiveRecursively(false);
                m_btnNewIsland3.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
        }
        else
        {
            m_objNewIslandEtc3.SetActiveRecursively(false);
            m_btnNewIsland3.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        }

        // Marks premium data as present when any special map entry's point has fishery type 4. The
        // flag is only ever set true here, never back to false.
        foreach (CYLERIX_FISHING_SpecialMapInfo specialMapInfo in WorldMapData.m_specialMap)
        {
            _FISHING_FisheryPointMastInfo pointInfo = RegionData.GetFisheryPoint(specialMapInfo.nFisheryId);
            if(pointInfo.nFisheryType == 4)
            {
                m_bNewPremiumDataExist = true;
                break;
            }
        }

        {
            // Island 4's extras, button and balloon are enabled on every call, whatever the
            // premium scan found. OnBtnNewIsland4 checks the flag instead.
            m_objNewIslandEtc4.SetActiveRecursively(true);
            m_btnNewIsland4.SetControlState(UIButton.CONTROL_STATE.NORMAL);
          
            BalloonAni(m_objNewIslandEtc4.transform.FindChild("NewIslandBalloon4").gameObject);
        }
    }

    void OnBtnUnknownCave()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        SceneUtility.LoadLevel("MakeItemScene");
    }
	
	void OnBtnGaCha ()
	{
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        SceneUtility.LoadLevel("GachaScene");
	}
	
	/// <summary>
	/// Runs ReleaseHandler before loading the main scene, the same order OnNetVisitFriend uses.
	/// </summary>
	void OnBtnHome () 
	{
        SoundManager.GetInstance().Play("fish_button", false, false, false);
	    ReleaseHandler();
		SceneUtility.LoadLevel("GameMainScene");
	}

    /// <summary>
    /// Destroys the loading popup and contest fish, lets the point popup, notice manager and
    /// regions 1 to 3 release their own resources, and nulls most scene references. Most members
    /// are null afterwards, so this must be the last step before a scene load.
    /// </summary>
    void ReleaseHandler()
    {
        if (PopupLoading.IsExist()) PopupLoading.DelInstance();

        if(m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }

        m_camera = null;

        if(m_pointPopup != null)
        {
            m_pointPopup.GetComponent<PointPopup>().ReleaseHandler();
            m_pointPopup = null;
        }

        m_userPicture = null;
        m_userAnimation = null;
        m_competitionUser = null;

        if(m_noticeManager != null)
        {
            m_noticeManager.ReleaseHandler();
            m_noticeManager = null;
        }
        if(m_netCollider != null)
        {
            m_netCollider = null;
        }

        if(m_Region1 != null)
        {
            m_Region1.GetComponent<CRegionInfo>().ReleaseHandler();
            m_Region1 = null;
        }

        if(m_Region2 != null)
        {
            m_Region2.GetComponent<CRegionInfo>().ReleaseHandler();
            m_Region2 = null;
        }

        if(m_Region3 != null)
        {
            m_Region3.GetComponent<CRegionInfo>().ReleaseHandler();
            m_Region3 = null;
        }

        m_stFishcupTitle = null;
        m_stFishcupData = null;
        m_stFishcupResultTitle = null;
        m_Resultbtn = null;

        m_CompetitionTipProgress = null;
        m_CompetitionProgress = null;
        m_CompetitionResult = null;

        m_IconMoney = null;

        m_cloud1 = null;
        m_cloud2 = null;

        m_Balloon1 = null;
        m_Balloon2 = null;
        m_Balloon3 = null;
        m_SpecialBalloon = null;
    }

    /// <summary>
    /// Enters the first contest that is opened and not yet resulted, after the same connection and
    /// level checks as a regular fishery, using the contest's nMinLevel. GameState receives the
    /// contest type, id and rare fish counts, and the enter request carries the contest type.
    /// </summary>
    void GoCompetitionFishery()
    {
        string msg = string.Empty;
        _FISHING_FishingCompetitionMastInfo competitionMastInfo = null;

        foreach (_FISHING_FishingCompetitionMastInfo comeptitionInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
        {
            if (comeptitionInfo.bOpened && !comeptitionInfo.bResult)
            {
                competitionMastInfo = comeptitionInfo;
                break;
            }
        }
        if (null == competitionMastInfo)
        {
            return;
        }
        msg = CheckGoFishery(competitionMastInfo.nMinLevel);
        if (msg != string.Empty)
        {
            ShowPopup(msg);
            return;
        }

        GameState.m_selectedFisheryPoint = competitionMastInfo.nFisheryId;
        _FISHING_FisheryPointMastInfo fisheryPoint = RegionData.GetFisheryPoint(competitionMastInfo.nFisheryId);
        GameState.selectedFisheryName = fisheryPoint.strFisheryName;
        GameState.selectedFisheryPrefabName = fisheryPoint.strFisheryFileName;
        GameState.m_nCompetitionType = competitionMastInfo.nCompetitionType;
        GameState.m_nCompetitionId = competitionMastInfo.nCompetitionID;

        GameState.m_nCompetitionRareCount = competitionMastInfo.nFishSetCount;
        GameState.m_nCompetitionRareRemainCount = competitionMastInfo.nFishCount;

        NetFish.instance.Send_Enter_FisheryInfo(fisheryPoint.nFisheryId, GameState.m_nCompetitionType);
        m_bGoFishery = true;
    }

    /// <summary>
    /// Sends ticket type 0, the type that OnNetBuyTicket treats as a contest ticket.
    /// </summary>
    public void CompeitionTicketBuy(int nMoneyType , int nFisheryId , int nCompetitionId)
    {
        NetFish.instance.Send_BuyTicket(0, nMoneyType, nFisheryId, nCompetitionId);
    }

    /// <summary>
    /// Money is updated before the result is checked, so the display follows the server balance
    /// even when the purchase fails. A successful type 0 purchase marks the contest ticket and
    /// refreshes the contest panel and the open popup's button. Other successful types refetch
    /// special fishery info so the premium popup refreshes. A failure maps result codes 100 to 105
    /// to messages and clears the selected premium point.
    /// </summary>
    public override bool OnNetBuyTicket(CYLERIX_FISHING_BuyTicketToC msg)
    {
        GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
        if (PackMoney.IsExist())
            PackMoney.instance.SetMoney(GameGlobal.me);

        if (msg.nResult == 0)
        {
            if (msg.nTicketType == 0)
            {
                CompetitionData.m_competitionMapInfo.bTicket = true;
                CompetitionData.m_competitionMapInfo.nTicketButtonState = msg.nTicketButtonState;
                SetCompetitionInfo();
                
                if (PopupCompetition.IsExist())
                {
                    if (PopupCompetition.GetInstance().m_bCurrentCompetitionInfo)
                    {
                        PopupCompetition.GetInstance().m_CompetitionInfo.GetComponent<CCompetitionInfo>().ChangeButtonState();
                    }
                }

                string msgBottom = string.Format("[#454545ff]Check the Tickets tab in [[#e74504ff]{0}[#454545ff]] to see your tickets.", "My Bag >>Tickets");
                ShowPopup("Purchase complete.", msgBottom);
            }
            else
            {
                string msgBottom = string.Format("[#454545ff]Check the Tickets tab in [[#e74504ff]{0}[#454545ff]] to see your tickets.", "My Bag >> Tickets");
                ShowPopup("Purchase complete.", msgBottom);
                NetFish.instance.Send_GetSpecialFisheryInfo();
            }
        }
        else
        {
            if (msg.nResult == 100)
            {
                ShowPopup("You don't have enough money.");
            }
            else if (msg.nResult == 101)
            {   
                ShowPopup("You already have a ticket.");
            }
            else if (msg.nResult == 102)
            {
                ShowPopup("Ticket sales are not open");
            }
            else if (msg.nResult == 103)
            {
                ShowPopup("Ticket is invalid.");
            }
            else if (msg.nResult == 104)
            {
                ShowPopup("You haven't reached the required entry level.");
            }
            else if(msg.nResult == 105)
            {
                ShowPopup("Ticket is invalid.");
            }
            else
            {
                ShowPopup("Ticket purchase failed");
            }

            m_selectPremiumPointMast = null;
        }
        return false;
    }

    /// <summary>
    /// Loads the message prefab from Resources on every call and places it at z -700. Unlike the
    /// one-argument overload, it leaves the top menu and map slide untouched.
    /// </summary>
    void ShowPopup(string strTopMsg, string strBottomMsg)
    {
        GameObject goPopupMsg = (GameObject)Resources.Load("Prefab/Popup/Popup Msg");
        if (goPopupMsg != null)
        {
            GameObject goPopup = (GameObject)GameObject.Instantiate(goPopupMsg);
            if (goPopup != null)
            {
                goPopup.GetComponent<PopupMsg>().SetMsg(m_camera, strTopMsg, strBottomMsg);
                goPopup.transform.localPosition = new Vector3(0, 0, -700);
            }
        }
    }

    /// <summary>
    /// Finishes the contest button flow. It removes the loading popup, stores the new ticket button
    /// state, refreshes the panel and destroys the money pack. It then either updates the open
    /// popup's button or opens the popup.
    /// </summary>
    public override bool OnNetGetTicketState(CYLERIX_FISHING_GetTicketStateToC msg)
    {
        m_bMapSlide = false;
        PopupLoading.DelInstance();
        CompetitionData.m_competitionMapInfo.nTicketButtonState = msg.nTicketButtonState;
        SetCompetitionInfo();
        if (PackMoney.IsExist())
            PackMoney.Destroy();

        if (PopupCompetition.IsExist())
        {
            if (PopupCompetition.GetInstance().m_bCurrentCompetitionInfo)
            {
                PopupCompetition.GetInstance().m_CompetitionInfo.GetComponent<CCompetitionInfo>().ChangeButtonState();
            }
        }
        else
        {
            PopupCompetition.GetInstance().ShowPopup(m_camera, transform);
        }
        return false;
    }

    /// <summary>
    /// Always stores the pushed contest data. The panel and open contest list are refreshed only
    /// while the player has not started entering a fishery.
    /// </summary>
    public override bool OnNetCompetitionInfoMainPush(CYLERIX_FISHING_CompetitionInfoMainPushToC msg)
    {
        if (msg.nResult == 0)
        {
            CompetitionData.SetData(msg.competitionMapInfo, msg.competitionResultInfo, msg.bCompetitionResultState, msg.nCompetitionState);

            if (!m_bGoFishery)
            {
                SetCompetitionInfo();
                if (PopupCompetition.IsExist())
                {
                    PopupCompetition.GetInstance().m_CompetitionList.transform.GetComponent<CCompetitionList>().UpdateList();
                }
            }
        }
        return false;
    }

    public override bool OnNetCompetitionResult_RankInfoPush(CYLERIX_FISHING_CompetitionResult_RankInfoPushToC msg)
    {
        return false;
    }

    /// <summary>
    /// Picks the contest to feature: the first one opened and not resulted, otherwise the first one
    /// not resulted. Its type sets the title and state: 1 gives RARE, 2 to 4 give JACKPOT, and any
    /// other type or no contest gives READY. Example: type 3 shows "Most Fish Contest" with
    /// JACKPOT, while type 5 keeps the old title and gives READY.
    /// </summary>
    void SetCompetitionInfo()
    {
        _FISHING_FishingCompetitionMastInfo competitionMastInfo  = null;

        if (null != CompetitionData.m_competitionMapInfo)
        {
            foreach (_FISHING_FishingCompetitionMastInfo comeptitionInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
            {
                if (comeptitionInfo.bResult == false && comeptitionInfo.bOpened == true)
                {
                    competitionMastInfo = comeptitionInfo;
                    break;
                }
            }
            if (null == competitionMastInfo)
            {
                foreach (_FISHING_FishingCompetitionMastInfo comeptitionInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
                {
                    if (comeptitionInfo.bResult == false)
                    {
                        competitionMastInfo = comeptitionInfo;
                        break;
                    }
                }
            }
            if (null != competitionMastInfo)
            {
                int nCompetitionType = competitionMastInfo.nCompetitionType;

                if (nCompetitionType == 1)
                {
                    m_stFishcupTitle.Text = "Rare Fish Contest";
                }
                else if (nCompetitionType == 2)
                {
                    m_stFishcupTitle.Text = "Big Fish Contest";
                }
                else if (nCompetitionType == 3)
                {
                    m_stFishcupTitle.Text = "Most Fish Contest";
                }
                else if (nCompetitionType == 4)
                {
                    m_stFishcupTitle.Text = "Island Scramble Contest";
                }

                if (nCompetitionType == 2
                    || nCompetitionType == 3
                    || nCompetitionType == 4)
                {
                    m_competitionBtnState = COMPETITION_BUTTON_STATE.JACKPOT;
                }
                else if (nCompetitionType == 1)
                {
                    m_competitionBtnState = COMPETITION_BUTTON_STATE.RARE;
                }

                if (nCompetitionType > 4 || nCompetitionType < 1)
                {
                    m_competitionBtnState = COMPETITION_BUTTON_STATE.READY;
                }
            }
            else
            {
                m_competitionBtnState = COMPETITION_BUTTON_STATE.READY;
            }
        }
        else
        {
            m_competitionBtnState = COMPETITION_BUTTON_STATE.READY;
        }

        // The info can be null only when the state is READY, and that branch does not read it.
        SetCompetitionBtnState(competitionMastInfo);
    }

    /// <summary>
    /// Resets the data text position and tip height, stops the bob and hides both panels, then
    /// enables what the state needs. JACKPOT and RARE show progress, restart the bob and load the
    /// target fish. READY shows the result panel as "Coming soon" and blocks contest clicks.
    /// </summary>
    void SetCompetitionBtnState(_FISHING_FishingCompetitionMastInfo competitionMastInfo)
    {
        Color textColor = new Color(60.0f / 255.0f, 66.0f / 255.0f, 12.0f / 255.0f, 1.0f);

        m_stFishcupData.transform.localPosition = new Vector3(-73.84048f, -10.13031f, m_stFishcupData.transform.localPosition.z);
        m_CompetitionTipProgress.transform.localPosition = new Vector3(m_CompetitionTipProgress.transform.localPosition.x, m_fCompetitionTipProgressY, m_CompetitionTipProgress.transform.localPosition.z);
        m_bCompetitionTipProgressStop = true;
        m_CompetitionProgress.SetActiveRecursively(false);
        m_CompetitionResult.SetActiveRecursively(false);

        if (m_competitionBtnState == COMPETITION_BUTTON_STATE.JACKPOT)
        {
            m_CompetitionProgress.SetActiveRecursively(true);
            m_bCompetitionTipProgressStop = false;
            BalloonAni(m_CompetitionTipProgress);
            m_bCompetitionReady = false;

            // The prize shown is the larger of the summed reward money and the live jackpot.
            // Example: rewards of 1000 and 500 with a jackpot of 2000 display 2000.
            long llCompetitionRewardMoney = 0;
            foreach (_FISHING_CompetitionRewardInfo info in competitionMastInfo.vecRewardInfo)
            {
                llCompetitionRewardMoney += info.llGameMoney;
            }

            if (llCompetitionRewardMoney < CompetitionData.m_jackpot)
                llCompetitionRewardMoney = CompetitionData.m_jackpot;

            m_stFishcupData.Text = "Total Prize Money "+ textColor + CommonClass.GetCommaString(llCompetitionRewardMoney);

            FishLoad(true, competitionMastInfo);
        }
        else if (m_competitionBtnState == COMPETITION_BUTTON_STATE.RARE)
        {
            m_CompetitionProgress.SetActiveRecursively(true);
            m_bCompetitionTipProgressStop = false;
            BalloonAni(m_CompetitionTipProgress);
            m_IconMoney.Hide(true);
            m_bCompetitionReady = false;
            m_stFishcupData.transform.localPosition = new Vector3(-94.15535f, -8.371643f, m_stFishcupData.transform.localPosition.z);
            // Shows the remaining fish as nFishCount out of nFishSetCount.
            m_stFishcupData.Text = "Remaining Fish " + textColor + competitionMastInfo.nFishCount.ToString() + "/" + competitionMastInfo.nFishSetCount.ToString() + "fish";
            FishLoad(true, competitionMastInfo);
        }
        else if (m_competitionBtnState == COMPETITION_BUTTON_STATE.READY)
        {
            m_CompetitionResult.SetActiveRecursively(true);
            m_Resultbtn.SetActiveRecursively(false);
            m_bCompetitionReady = true;
            m_stFishcupResultTitle.Text = "Contest\nComing soon!";
            m_stFishcupResultTitle.transform.localPosition = new Vector3(5.4f, 8.0f, m_stFishcupResultTitle.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Loads the 3D model of the contest's target fish type. It does nothing when the contest is
    /// null, the target type is 0 or the type has no 3D image name. The request is tagged with this
    /// object's name so FishLoadComplete can ignore loads made for other objects.
    /// </summary>
    void FishLoad(bool bInfo, _FISHING_FishingCompetitionMastInfo competitionMastInfo)
    {
        int nTargetFish = 0;
        if (bInfo && null != competitionMastInfo)
            nTargetFish = competitionMastInfo.nTargetFishType;

        if (nTargetFish == 0) return;

        _FISH_TYPE_MAST fishType = FishData.GetTypeMaster(nTargetFish);
        if (null == fishType)
        {
            Debug.LogError("nTargetFish : " + nTargetFish.ToString());
            return;
        }

        if (!string.IsNullOrEmpty(fishType.str3dImgName))
        {
            ResourceManager.GetInstance().m_loadHabEventHandler += FishLoadComplete;
            ResourceManager.GetInstance().LoadHab(eResourceType.Fish, fishType.str3dImgName, gameObject.name);
        }
    }

    /// <summary>
    /// Handles ResourceManager's shared load event. A null result retries with a fallback fish on
    /// the next frame while this handler stays subscribed. A loaded model replaces m_fish and is
    /// parented under the tip progress, with its animation off, turned 270 degrees, scaled 100 and
    /// placed 50 units forward. The handler unsubscribes only after such a placement.
    /// </summary>
    void FishLoadComplete(UnityEngine.Object fishObj, eResourceType type, long id, string scriptName)
    {
        if (scriptName != gameObject.name)
            return;

        if (fishObj == null)
        {
            StartCoroutine(LoadDefaultFish());
            return;
        }

        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }

        m_fish = (GameObject)Instantiate(fishObj);
        ResourceManager.GetInstance().UnLoadHab(fishObj.name, scriptName);
        m_fish.transform.parent = m_CompetitionTipProgress.transform;
        FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
        fishAI.fishType = eFishType.eNone;
        fishAI.SetMaterialColor(Color.white);
        Animation animation = fishAI.animationTarget;
        if (null != animation)
        {
            animation.enabled = false;
        }

        m_fish.transform.Rotate(new Vector3(0.0f, 270.0f, 0.0f));
        m_fish.transform.localScale = new Vector3(100.0f, 100.0f, 100.0f);
        m_fish.transform.localPosition = new Vector3(0.0f, -10.0f, -50.0f);
        ResourceManager.GetInstance().m_loadHabEventHandler -= FishLoadComplete;
    }

    /// <summary>
    /// Waits one frame before requesting the fallback model, so the new load starts outside the
    /// current completion callback.
    /// </summary>
    IEnumerator LoadDefaultFish()
    {
        yield return null;

        ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", gameObject.name);
    }


	/// <summary>
	/// After the layout counter and SceneUtility.Update, swipes are read only when the world map
	/// open count is non-zero, the key quest level is not above the player's, sliding is allowed
	/// and no object named "GlobalView..." exists. A press records the start x; a release records
	/// the end x and sets m_bMove, which runs CheckDirection once and clears it.
	/// </summary>
	void Update () 
    {
        if (m_nRePosition> 0)
            m_nRePosition++;

        if(m_nRePosition == 5)
        {
            RePositionWorldmap();
            m_nRePosition = 0;
        }

        SceneUtility.Update();

        if (m_nWorldMapOpenCount == 0)
            return;

        if (m_nKeyQuestLevel > GameGlobal.me.m_userInfo.nLevel)
            return;

        if (m_bMapSlide == false) return;


        {
            // Scans every GameObject in the scene each frame while swiping is allowed.
            GameObject[] obj = FindObjectsOfType(typeof(GameObject)) as GameObject[];
            foreach (GameObject item in obj)
            {
                if (item.name.StartsWith("GlobalView"))
                    return;
            }
        }

        if (Input.touchCount > 0)
        {
            if (!m_bTouch)
            {
                touch = Input.GetTouch(0).position;
                m_OriginPos = Input.GetTouch(0).position;
            }
            m_bTouch = true;

            touch1 = Input.GetTouch(0).position;
            m_MovedPos = Input.GetTouch(0).position;

            if (m_bTouch && Input.touchCount == 0)
            {
                m_bTouch = false;
                m_bMove = true;
            }
        }
        // Mouse input covers the same press and release flow for editor and desktop play.
        if (Input.GetMouseButtonDown(0))
        {
            touch = Input.mousePosition;
            m_bTouch = true;
            m_OriginPos = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            m_bMove = true;
            touch1 = Input.mousePosition;
            m_bTouch = false;
        }

        if (m_bTouch && !m_bMove)
        {
            m_MovedPos = Input.mousePosition;
            m_OriginPos = m_MovedPos;
        }

        if (m_bMove)
        {
            // 초기화
            m_MovedPos = new Vector2();
            m_OriginPos = new Vector2();

            m_bMove = false;
            CheckDirection();
        }
    }

    /// <summary>
    /// Compares the press and release x with a 30-pixel threshold. A drag right returns to page 0;
    /// a drag left goes to m_nLastPage. Example: a press at 500 and release at 420 is an 80-pixel
    /// left drag, so page 1 opens unless it is already shown. Both aligns lose their camera during
    /// the tween, and the Moved callbacks restore it.
    /// </summary>
    void CheckDirection()
    {
        float fPrecious = 30.0f;

        if (touch1.x - touch.x > fPrecious)
        {
            if (m_nPage == 0)
            {
                return;
            }
            else
            {
                m_map1Align.SetCamera(null);
                m_map2Align.SetCamera(null);
                MoveWorldmap(false);
                m_nPage = 0;
            }
        }
        else if (touch.x - touch1.x > fPrecious)
        {
            if (m_nPage == m_nLastPage)
            {
                return;
            }
            else
            {
                m_map1Align.SetCamera(null);
                m_map2Align.SetCamera(null);
                MoveWorldmap(true);
                m_nPage = 1;
            }

        }
    }

    /// <summary>
    /// Press and release positions compared by CheckDirection.
    /// </summary>
    Vector2 touch = Vector2.zero;
    Vector2 touch1 = Vector2.zero;

    Vector2 m_OriginPos = Vector2.zero;

    Vector2 m_MovedPos = Vector2.zero;

    int m_nLastPage = 1;
    /// <summary>
    /// Slide distance. It is refreshed from the visible map's background width in SetWorldmap and
    /// in the Moved callbacks, and stays 1200 until one of them runs.
    /// </summary>
    float m_fXPos = 1200f;

    /// <summary>
    /// Tweens both maps for 0.5 s: true moves map 1 to -m_fXPos and map 2 to 0 (page 1), false
    /// moves map 1 to 0 and map 2 to m_fXPos (page 0). UI input stays blocked until a completion
    /// callback clears it. Callers set m_nPage right after this call, before the callbacks fire, so
    /// the callbacks see the new page.
    /// </summary>
    void MoveWorldmap(bool bLeft)
    {
        Hashtable worldMap1hash = new Hashtable();
        Vector3 worldit = m_objMap1.transform.localPosition;

        if (bLeft == true)
        {
            worldit.x = - m_fXPos;
        }
        else
        {
            worldit.x = 0f;
        }

        worldMap1hash["position"] = worldit;
        worldMap1hash["time"] = 0.5f;
        worldMap1hash["easetype"] = iTween.EaseType.linear;

        //End of the Drag World //            
        worldMap1hash["oncomplete"] = "WorldMap1Moved";
        worldMap1hash["oncompletetarget"] = gameObject;
        worldMap1hash["isLocal"] = true;

        iTween.MoveTo(m_objMap1.transform.gameObject, worldMap1hash);




        Hashtable worldMap2hash = new Hashtable();
        Vector3 worldMap2it = m_objMap2.transform.localPosition;

        if (bLeft == true)
        {
            worldMap2it.x = 0f;
        }
        else
        {
            worldMap2it.x = m_fXPos;
        }

        worldMap2hash["position"] = worldMap2it;
        worldMap2hash["time"] = 0.5f;
        worldMap2hash["easetype"] = iTween.EaseType.linear;

        //End of the Drag World //            
        worldMap2hash["oncomplete"] = "WorldMap2Moved";
        worldMap2hash["oncompletetarget"] = gameObject;
        worldMap2hash["isLocal"] = true;

        iTween.MoveTo(m_objMap2.transform.gameObject, worldMap2hash);

        UIManager.instance.blockInput = true;
    }

    /// <summary>
    /// Normalized arrow x positions for page 1 and page 0, and their shared y.
    /// </summary>
    float m_fLeftArrowPosX = 0.065f;
    float m_fRightArrowPosX = 1.065f;
    float m_fArrowPosY = 0.62f;

    /// <summary>
    /// Runs when map 1's tween ends in either direction, and always unblocks input. Only on page 0
    /// does it give the cameras back to the aligns, re-apply page 0 alignment and positions, and
    /// save page 0.
    /// </summary>
    void WorldMap1Moved()
    {
        UIManager.instance.blockInput = false;

        if (m_nPage == 0)
        {
            m_map1Align.SetCamera(m_camera);
            m_map2Align.SetCamera(m_camera);
            m_arrowAlign.SetPositionAlign(new Vector2(m_fRightArrowPosX, m_fArrowPosY));

            m_map1Align.SetPositionAlign(new Vector2(0.5f, 0.5f));
            m_map2Align.SetPositionAlign(new Vector2(1.5f, 0.5f));

            m_objMap1.transform.localPosition = new Vector3(0.0f, 0.0f, m_objMap1.transform.localPosition.z);
            m_fXPos = m_objMap1.transform.FindChild("BG").GetComponent<PackedSprite>().width;

            m_objMap2.transform.localPosition = new Vector3(m_fXPos, 0.0f, m_objMap2.transform.localPosition.z);
            m_objMap2.transform.FindChild("BG").GetComponent<PackedSprite>().width = m_fXPos;

            m_map1Align.transform.localPosition = new Vector3(0, 0, 0);
            m_map2Align.transform.localPosition = new Vector3(0, 0, 0);

            PlayerPrefs.SetInt(GameConst.WorldmapIsland, 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The page 1 counterpart of WorldMap1Moved. It runs when map 2's tween ends, and saves page 1.
    /// </summary>
    void WorldMap2Moved()
    {
        UIManager.instance.blockInput = false;

        if (m_nPage == 1)
        {
            m_map1Align.SetCamera(m_camera);
            m_map2Align.SetCamera(m_camera);
            m_arrowAlign.SetPositionAlign(new Vector2(m_fLeftArrowPosX, m_fArrowPosY));

            m_map1Align.SetPositionAlign(new Vector2(-0.5f, 0.5f));
            m_map2Align.SetPositionAlign(new Vector2(0.5f, 0.5f));

            m_objMap2.transform.localPosition = new Vector3(0.0f, 0.0f, m_objMap2.transform.localPosition.z);
            m_fXPos = m_objMap2.transform.FindChild("BG").GetComponent<PackedSprite>().width;

            m_objMap1.transform.localPosition = new Vector3(- m_fXPos, 0.0f, m_objMap1.transform.localPosition.z);
            m_objMap1.transform.FindChild("BG").GetComponent<PackedSprite>().width = m_fXPos;

            m_map1Align.transform.localPosition = new Vector3(0, 0, 0);
            m_map2Align.transform.localPosition = new Vector3(0, 0, 0);

            PlayerPrefs.SetInt(GameConst.WorldmapIsland, 1);
            PlayerPrefs.Save();
        }

    }

    void OnGUI()
    {
        SceneUtility.OnGUI();
    }

    /// <summary>
    /// Refreshes notices and fishery weather. The layout is redrawn only while no fishery entry is
    /// under way.
    /// </summary>
    public override bool OnNetWorldMapInfoPush(CYLERIX_FISHING_WorldMapInfoPushToC msg)
    {
        WorldMapData.m_lstNotice = msg.listNotice;
        WorldMapData.m_lstWorldMapFisheryInfo = msg.listFisheryInfo;

        if (!m_bGoFishery)
            SetDisplayFishery();
        return false;
    }

    /// <summary>
    /// Converts a premium ticket index into a ticket type and money type. Below 4, the type is the
    /// index plus 1 with money type 1; otherwise the type is the index minus 3 with money type 0.
    /// Example: 2 gives type 3 with money 1, and 5 gives type 2 with money 0. The reply goes to
    /// OnNetBuyTicket.
    /// </summary>
    public void SpecialTicketBuy(int nSpecialTicketType, int nFisheryId)
    {
        int nTicketType = -1;
        int nMoneyType = 0;

        if (nSpecialTicketType < 4)
        {
            nTicketType = nSpecialTicketType + 1;
            nMoneyType = 1;
        }
        else
        {
            nTicketType = nSpecialTicketType - 3;
            nMoneyType = 0;
        }

        m_selectPremiumPointMast = RegionData.GetFisheryPoint(nFisheryId);
        NetFish.instance.Send_BuyTicket(nTicketType, nMoneyType, nFisheryId, 0);
    }

    /// <summary>
    /// An empty list or non-zero result shows "coming soon". Otherwise it stores the special map,
    /// opens the premium popup or updates the one already parented here, and turns swiping off. It
    /// then asks for boss ranks with m_bSpecialFisheryRankInfo true, so the reply goes to the
    /// premium popup.
    /// </summary>
    public override bool OnNetGetSpecialFisheryInfo(CYLERIX_FISHING_GetSpecialFisheryInfoToC msg)
    {
        PopupLoading.DelInstance();

        if (msg.nResult == 0)
        {
            if (msg.specialMapInfo.Count < 1)
            {
                ShowPopup("Premium spots coming soon.");
            }
            else
            {
                WorldMapData.m_specialMap = msg.specialMapInfo;

                if (PackMoney.IsExist())
                    PackMoney.Destroy();

                bool bNewWorld = false;
                if (m_nPage == 1)
                    bNewWorld = true;

                Transform specialPopup = transform.FindChild("Popup Special");
                if (specialPopup == null)
                {
                    CSpecialPopup.GetInstance().ShowModal(m_camera, m_selectPremiumPointMast, bNewWorld);
                    CSpecialPopup.GetInstance().transform.parent = transform;
                    CSpecialPopup.GetInstance().transform.localPosition = new Vector3(0, 0, -150);
                }
                else
                {
                    CSpecialPopup.GetInstance().SetData(m_selectPremiumPointMast, bNewWorld);
                }

                m_bMapSlide = false;

                List<int> fisheryIdList = new List<int>();
                foreach (CYLERIX_FISHING_SpecialMapInfo specialMapInfo in WorldMapData.m_specialMap)
                {
                    fisheryIdList.Add(specialMapInfo.nFisheryId);
                }

                m_bSpecialFisheryRankInfo = true;
                NetFish.instance.Send_FisheryPointBossRank(fisheryIdList);
            }
        }
        else
        {
            ShowPopup("Premium spots coming soon.");
        }
        return false;
    }

    /// <summary>
    /// Routes clicks by name prefix: "PTM" goes to the top menu and "PIMB " (with a trailing space)
    /// to the bag popup.
    /// </summary>
    public override void OnInputEx(GameObject go)
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (go.name.StartsWith("PTM"))
            OnInputEx_PackTopMenu(go);
        else if (go.name.StartsWith("PIMB "))
            OnInputEx_PopupItemMyBag(go);
    }

    public void OnInputEx_PopupItemMyBag(GameObject go)
    {
        if (go.name.EndsWith("Gacha"))
            SceneUtility.LoadLevel("GachaScene");
    }

    /// <summary>
    /// Callback handed to KeepnetScene.InitKeepnet. It restores music, menu and money, and rebuilds
    /// the top menu that was destroyed when keepnet opened.
    /// </summary>
    void KeepnetClose()
    {
        SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
        ShowTopMenu(true);
        ShowMoneyInWorld(true);
        m_TopMeunStatus = TOPMENU.WorldMap;

        if (PackTopMenu.IsExist())
            PackTopMenu.Destroy();
        PackTopMenu.Create(transform, m_cameraUI_7, this, PackTopMenu.Layout.WorldMap);
        PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -15.0f);
    }

    /// <summary>
    /// Matches top-menu buttons by name suffix. Close works out what to undo from m_TopMeunStatus:
    /// store or bag restores the map packs and music, keepnet rebuilds the top menu, and on the
    /// world map itself Close goes home.
    /// </summary>
    public void OnInputEx_PackTopMenu(GameObject go)
    {
        if (go.name.EndsWith("Keepnet"))
        {
            if (PackTopMenu.IsExist())
                PackTopMenu.Destroy();

            m_TopMeunStatus = TOPMENU.Keepnet;
            KeepnetScene.GetInstance().InitKeepnet(KeepnetClose, false);
            KeepnetScene.GetInstance().transform.localPosition = new Vector3(KeepnetScene.GetInstance().transform.localPosition.x, KeepnetScene.GetInstance().transform.localPosition.y, -1000.0f);
            ShowTopMenu(false);
            ShowMoneyInWorld(false);
        }
        else if (go.name.EndsWith("MyBag") || go.name.EndsWith("MyBag S"))
        {
            if (PackLevel.IsExist())
                PackLevel.Destroy();
            TransitMyBag();
        }
        else if (go.name.EndsWith("Quest"))
        {
            PopupQuest.GetInstance().ShowModal(transform, m_camera);
            PopupQuest.GetInstance().SetReqToParentEndMsg();
            PopupQuest.GetInstance().transform.localPosition = new Vector3(PopupQuest.GetInstance().transform.localPosition.x, PopupQuest.GetInstance().transform.localPosition.y, -150.0f);
            ShowTopMenu(false);
        }
        else if (go.name.EndsWith("Store") || go.name.EndsWith("Store S"))
        {
            if (PackLevel.IsExist())
                PackLevel.Destroy();
            TransitStore();
        }
        else if (go.name.EndsWith("Close"))
        {
            if (m_TopMeunStatus == TOPMENU.Store || m_TopMeunStatus == TOPMENU.MyBag)
            {
                m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

                if (PackStoreFull.IsExist())
                    PackStoreFull.Destroy();
                if (PackMyBagFull.IsExist())
                    PackMyBagFull.Destroy();

                ShowMoneyInWorld(true);
                m_TopMeunStatus = TOPMENU.WorldMap;

                PackTopMenu.instance.SetLayout(PackTopMenu.Layout.WorldMap);
                PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -15.0f);
                PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, -15.0f);

                if (PackLevel.IsExist())
                    PackLevel.Destroy();
                PackLevel.Create(transform, m_camera, null, GameGlobal.me, PackLevel.Layout.Fighting);
                PackLevel.instance.m_slide.SetPositionAlign(new Vector2(0.0f, -0.01f));
                PackLevel.instance.transform.localPosition = new Vector3(PackLevel.instance.transform.localPosition.x, PackLevel.instance.transform.localPosition.y, -15.0f);

                SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
            }
            else if (m_TopMeunStatus == TOPMENU.Keepnet)
            {
                m_TopMeunStatus = TOPMENU.WorldMap;

                if (PackTopMenu.IsExist())
                    PackTopMenu.Destroy();
                PackTopMenu.Create(transform, m_cameraUI_7, this, PackTopMenu.Layout.WorldMap);
                PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -15.0f);
            }
            else if (m_TopMeunStatus == TOPMENU.WorldMap)
            {
                OnBtnHome();
            }
        }
    }

    void PopupQuestEnd()
    {
        ShowTopMenu(true);
    }

    /// <summary>
    /// Toggles the whole UI camera 7 object. Showing also makes sure the money pack exists and
    /// turns sliding back on; hiding only turns sliding off and leaves the money pack alone.
    /// </summary>
    public void ShowTopMenu(bool bShow)
    {
        if (bShow)
        {
            m_cameraUI_7.gameObject.SetActiveRecursively(true);
            ShowMoneyInWorld(true);
            m_bMapSlide = true;
        }
        else
        {
            m_cameraUI_7.gameObject.SetActiveRecursively(false);
            m_bMapSlide = false;
        }
    }

    /// <summary>
    /// Creates the money pack when missing, even when hiding, and then destroys it. Both branches
    /// set m_bMapSlide to match the visibility.
    /// </summary>
    void ShowMoneyInWorld(bool bShow)
    {
        if (!PackMoney.IsExist())
        {
            PackMoney.Create(gameObject.transform, m_cameraUI_7, null, GameGlobal.me, PackMoney.Layout.Left);
            PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, -15.0f);
        }

        if (bShow)
        {
            PackMoney.instance.SetLayout(PackMoney.Layout.Left);
            PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, -15.0f);
            m_bMapSlide = true;
        }
        else
        {
            PackMoney.Destroy();
            m_bMapSlide = false;
        }
    }

    void TransitStore()
    {
        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, m_nNetDepth);
        StartCoroutine(TransitStore_Coroutine());
    }

    /// <summary>
    /// Yields one frame after creating the loading popup, so the popup is on screen for at least
    /// one frame before the full store pack is built. Any full bag pack is destroyed first, so only
    /// one full pack exists at a time.
    /// </summary>
    IEnumerator TransitStore_Coroutine()
    {
        m_bMapSlide = false;
        PopupLoading.Create(m_cameraUI_7, m_cameraUI_7.transform.position.z + 200.0f);
        yield return null;

        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, m_nNetDepth);
        m_TopMeunStatus = TOPMENU.Store;
        PackMyBagFull.Destroy();
        PackStoreFull.Create(transform, m_cameraUI_7, this, GameGlobal.me, true, null);
        PackConcernRePosition();
        PopupLoading.DelInstance();
    }

    void TransitMyBag()
    {
        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, m_nNetDepth);
        StartCoroutine(TransitMyBag_Coroutine());
    }

    /// <summary>
    /// Mirror of the store transition for the full bag pack.
    /// </summary>
    IEnumerator TransitMyBag_Coroutine()
    {
        m_bMapSlide = false;
        PopupLoading.Create(m_cameraUI_7, m_cameraUI_7.transform.position.z + 200.0f);
        yield return null;

        m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, m_nNetDepth);
        m_TopMeunStatus = TOPMENU.MyBag;
        PackStoreFull.Destroy();
        PackMyBagFull.Create(transform, m_cameraUI_7, this, GameGlobal.me, true, null);
        PackConcernRePosition();
        PopupLoading.DelInstance();
    }

    /// <summary>
    /// Pushes the surrounding packs to z -50 and money to z -100 while a full store or bag is open.
    /// The Close branch of OnInputEx_PackTopMenu puts them back at z -15.
    /// </summary>
    void PackConcernRePosition()
    {
        if (PackTopMenu.IsExist())
            PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -50.0f);
        if (PackMyBag.IsExist())
            PackMyBag.instance.transform.localPosition = new Vector3(PackMyBag.instance.transform.localPosition.x, PackMyBag.instance.transform.localPosition.y, -50.0f);
        if (PackStore.IsExist())
            PackStore.instance.transform.localPosition = new Vector3(PackStore.instance.transform.localPosition.x, PackStore.instance.transform.localPosition.y, -50.0f);
        if (PackLevel.IsExist())
            PackLevel.instance.transform.localPosition = new Vector3(PackLevel.instance.transform.localPosition.x, PackLevel.instance.transform.localPosition.y, -50.0f);
        if (PackSlot.IsExist())
            PackSlot.instance.transform.localPosition = new Vector3(PackSlot.instance.transform.localPosition.x, PackSlot.instance.transform.localPosition.y, -50.0f);
        if (PackMoney.IsExist())
            PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, -100.0f);
    }

    /// <summary>
    /// Brings the top menu back after a small message closes, unless a contest popup, a premium
    /// popup or the point popup is still open.
    /// </summary>
    void PopupCommonSmallMsgClose()
    {
        if (PopupCompetition.IsExist()) return;
        if (CSpecialPopup.IsExist()) return;
        if (m_state == WORLMAPSTATE.Point) return;

        ShowTopMenu(true);
    }

    /// <summary>
    /// Result 101 keeps the player on the map and removes the loading state. Any other result
    /// releases the scene and loads the main scene.
    /// </summary>
    public override bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg)
    {
        if (msg.nResult == 101)
        {
            m_netCollider.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            if (PopupLoading.IsExist())
                PopupLoading.DelInstance();
        }
        else
        {
            ReleaseHandler();
            SceneUtility.LoadLevel("GameMainScene");
        }
        return false;
    }

    /// <summary>
    /// Opens the premium popup straight away, without a server request, but only for a point listed
    /// in the current special map; otherwise it shows a maintenance message. The page decides which
    /// world the popup treats as current.
    /// </summary>
    public void GoPremiumFishery(_FISHING_FisheryPointMastInfo pointMast)
    {
        m_selectPremiumPointMast = pointMast;

        bool bFind = false;
        foreach (CYLERIX_FISHING_SpecialMapInfo specialMapInfo in WorldMapData.m_specialMap)
        {
            if (specialMapInfo.nFisheryId == pointMast.nFisheryId)
            {
                bFind = true;
                break;
            }
        }

        if (!bFind)
        {
            ShowPopup("Currently undergoing maintenance.");
            return;
        }

        if (PackMoney.IsExist())
            PackMoney.Destroy();

        ShowTopMenu(false);

        bool bNewWorld = false;
        if (m_nPage == 1)
            bNewWorld = true;

        CSpecialPopup.GetInstance().ShowModal(m_camera, m_selectPremiumPointMast, bNewWorld);
        CSpecialPopup.GetInstance().transform.parent = transform;
        CSpecialPopup.GetInstance().transform.localPosition = new Vector3(0, 0, -150);
    }

    /// <summary>
    /// Applies the pushed jackpot, state, ticket button state and the fish counts of the matching
    /// contest before the m_bGoFishery check. CompetitionData therefore stays current even when the
    /// UI refresh is skipped.
    /// </summary>
    public override bool OnNetCompectCompetitionPushInfo(CYLERIX_FISHING_CompectCompetitionPushInfoToC msg)
    {
        CompetitionData.m_jackpot = msg.llJackpot;
        CompetitionData.m_nCompetitionState = msg.nCompetitionState;
        CompetitionData.m_competitionMapInfo.nTicketButtonState = msg.nTicketButtonState;

        foreach (_FISHING_FishingCompetitionMastInfo competitionInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
        {
            if (msg.nCompetitionID == competitionInfo.nCompetitionID)
            {
                competitionInfo.nFishSetCount = msg.nFishSetCount;
                competitionInfo.nFishCount = msg.nFishCount;
                break;
            }
        }

        if (m_bGoFishery) return false;

        SetCompetitionInfo();
        if (PopupCompetition.IsExist())
        {
            PopupCompetition.GetInstance().m_CompetitionList.GetComponent<CCompetitionList>().UpdateList();
        }
        return false;
    }

    /// <summary>
    /// Clears every pack and popup, then reloads this scene from scratch with
    /// Application.LoadLevel.
    /// </summary>
    public override bool OnNetRestoreLobby(Lobby lobby)
    {
        HideAllPopup();
        Application.LoadLevel("NewWorldMapScene");
        return false;
    }

    /// <summary>
    /// Destroys packs and popups that may be open, closes the point popup through its OnBtnClose
    /// message when it is showing, and refreshes money before removing the loading popup. The top
    /// menu is only moved to z -50, not destroyed.
    /// </summary>
    void HideAllPopup()
    {
        if (PackMyBagFull.IsExist()) PackMyBagFull.Destroy();
        if (PackStoreFull.IsExist()) PackStoreFull.Destroy();
        if (PackMyBag.IsExist()) PackMyBag.Destroy();
        if (PackStore.IsExist()) PackStore.Destroy();
        if (PackLevel.IsExist()) PackLevel.Destroy();
        if (PackSlot.IsExist()) PackSlot.Destroy();
        if (KeepnetScene.IsExist()) KeepnetScene.DelInstance();
        if (CompetitionRule.IsExist()) CompetitionRule.DelInstance();

        Transform smallMsg = transform.FindChild("Popup Common Small Msg(Clone)");
        if (smallMsg != null)
            Destroy(smallMsg.gameObject);

        GameObject popupMsg = GameObject.Find("Popup Msg(Clone)");
        if (popupMsg != null)
            Destroy(popupMsg);

        if (m_state == WORLMAPSTATE.Point)
            m_pointPopup.SendMessage("OnBtnClose");

        if (PopupCompetition.IsExist()) PopupCompetition.DelInstance();
        if (CSpecialPopup.IsExist()) CSpecialPopup.DelInstance();
        if (PopupPointCollection.IsExist()) PopupPointCollection.DelInstance();

        if (PackTopMenu.IsExist())
            PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -50.0f);

        if (PackMoney.IsExist())
            PackMoney.instance.SetMoney(GameGlobal.me);

        if (PopupLoading.IsExist())
            PopupLoading.DelInstance();
    }

    #region [New Worldmap]
    /// <summary>
    /// Pulse direction flags for the key button and the new-island arrow. They are flipped in their
    /// End callbacks.
    /// </summary>
    bool m_bKeyOpenExtend;
    bool m_bNewIslandArrowExtend;

    /// <summary>
    /// Routes the boss-rank reply: false sends it to the point popup, true stores it for the
    /// premium popup.
    /// </summary>
    bool m_bSpecialFisheryRankInfo = false;
    /// <summary>
    /// Comes from the world map reply. Zero disables swiping and forces page 0; SetKeyState uses it
    /// to choose between the open and lock buttons.
    /// </summary>
    int m_nWorldMapOpenCount = 0;
    /// <summary>
    /// Open level of the key quest's fishery. It stays 0 until OnNetQuestProgressInfo finds a type
    /// 3 quest group, and SetKeyState treats 0 as no gate.
    /// </summary>
    int m_nKeyQuestLevel = 0;

    /// <summary>
    /// Pulses a button between scale 0.95 and 1.0 over 0.3 s. The start scale is set explicitly on
    /// each pass, so ScaleBy never accumulates drift: 0.95 × 1.052631 ≈ 1.0, and 1.0 × 0.95 = 0.95.
    /// The callback "&lt;name&gt;End" flips the flag and calls back here; names other than the two
    /// handled get no scale amount.
    /// </summary>
    void ScaleChangeAni(GameObject obj)
    {
        if (obj == null) return;

        Hashtable hash = new Hashtable();

        if (obj.name == "BtnNewIslandKeyOpen")
        {
            if (m_bKeyOpenExtend == false)
            {
                obj.transform.localScale = new Vector3(0.9500f, 0.9500f, 0.9500f);
                hash["amount"] = new Vector3(1.052631f, 1.052631f, 1.052631f);
            }
            else
            {
                obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                hash["amount"] = new Vector3(0.9500f, 0.9500f, 0.9500f);
            }
        }
        else if (obj.name == "BtnArrow")
        {
            if (m_bNewIslandArrowExtend == false)
            {
                obj.transform.localScale = new Vector3(0.9500f, 0.9500f, 0.9500f);
                hash["amount"] = new Vector3(1.052631f, 1.052631f, 1.052631f);
            }
            else
            {
                obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                hash["amount"] = new Vector3(0.9500f, 0.9500f, 0.9500f);
            }
        }

        hash["time"] = 0.3f;
        hash["easetype"] = iTween.EaseType.easeOutCubic;
        hash["isLocal"] = true;

        //End of the Drag World //            
        hash["oncomplete"] = obj.name + "End";
        hash["oncompletetarget"] = gameObject;

        iTween.ScaleBy(obj, hash);
    }

    void BtnNewIslandKeyOpenEnd()
    {
        m_bKeyOpenExtend = !m_bKeyOpenExtend;
        ScaleChangeAni(m_btnKeyOpen.gameObject);
    }

    void BtnArrowEnd()
    {
        m_bNewIslandArrowExtend = !m_bNewIslandArrowExtend;
        ScaleChangeAni(m_btnNewIslandArrow);
    }

    /// <summary>
    /// With no main quest progress loaded yet, it requests type 2 progress and remembers the click.
    /// OnNetQuestProgressInfo then runs ClickProcessKeyQuest.
    /// </summary>
    void OnBtnNewIslandKey()
    {
        if (QuestData.m_lstMainQuestProgressInfo.Count < 1)
        {
            if (!PopupLoading.IsExist())
                PopupLoading.Create(m_camera, -200.0f);
            NetFish.instance.Send_QuestProgressInfo(2);
            m_bClickKeyButton = true;
        }
        else
        {
            ClickProcessKeyQuest();
        }
    }

    /// <summary>
    /// Accepts only request type 2. It stores the main quest list and takes the first group whose
    /// fishery point has type 3 as the key quest, recording that point's open level. It then
    /// updates the key buttons and finishes any pending key click.
    /// </summary>
    public override bool OnNetQuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToC msg)
    {
        if (msg.nReqType != 2) return true;

        QuestData.m_lstMainQuestProgressInfo = msg.lstMainQuestProgressInfo;

        if (PopupLoading.IsExist())
            PopupLoading.DelInstance();

        _FISHING_FisheryPointMastInfo pointMast = null;
        bool bFind = false;
        foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint questGroup in QuestData.m_lstMainQuestProgressInfo)
        {
            pointMast = RegionData.GetFisheryPoint(questGroup.nFisheryId);
            if (pointMast.nFisheryType == 3)
            {
                keyQuest = questGroup;
                m_nKeyQuestLevel = (int)RegionData.GetFisheryPoint(keyQuest.nFisheryId).nOpenLevel;
                bFind = true;
                break;
            }
        }

        if (bFind)
            SetKeyState();

        if (m_bClickKeyButton)
        {
            m_bClickKeyButton = false;
            ClickProcessKeyQuest();
        }
        return false;
    }

    /// <summary>
    /// Key level 0 shows the open button without pulsing. A key level above the player's shows the
    /// gray lock. A non-zero open count shows the pulsing open button and arrow. Otherwise the
    /// plain lock shows.
    /// </summary>
    void SetKeyState()
    {
        if (m_nKeyQuestLevel > 0)
        {
            if (m_nKeyQuestLevel > GameGlobal.me.m_userInfo.nLevel)
            {
                m_btnKeyLock.gameObject.SetActiveRecursively(false);
                m_btnKeyOpen.gameObject.SetActiveRecursively(false);
                m_btnKeyLockGray.gameObject.SetActiveRecursively(true);
            }
            else if (m_nWorldMapOpenCount > 0)
            {
                m_btnKeyLockGray.gameObject.SetActiveRecursively(false);
                m_btnKeyLock.gameObject.SetActiveRecursively(false);
                m_btnKeyOpen.gameObject.SetActiveRecursively(true);
                ScaleChangeAni(m_btnKeyOpen.gameObject);
                ScaleChangeAni(m_btnNewIslandArrow);
            }
            else
            {
                m_btnKeyOpen.gameObject.SetActiveRecursively(false);
                m_btnKeyLock.gameObject.SetActiveRecursively(true);
                m_btnKeyLockGray.gameObject.SetActiveRecursively(false);
            }
        }
        else
        {
            m_btnKeyLock.gameObject.SetActiveRecursively(false);
            m_btnKeyLockGray.gameObject.SetActiveRecursively(false);
            m_btnKeyOpen.gameObject.SetActiveRecursively(true);
        }
    }

    void OnBtnNewIslandKeyLockGray()
    {
        // {0:D} prints the key quest level as a plain integer in the explanation text.
        string strMsg = string.Format("This way leads to the [#444b4fff]Lost Land of the Gods[#845b23ff].\nPlayers [#444b4fff]over Level {0:D}[#845b23ff] can test their skills\nin five quests [#444b4fff]to earn keys \nto the Lost Land of the Gods[#845b23ff].\nComplete these quests to journey \nto the hallowed land of deities!", m_nKeyQuestLevel);
        PopupBasicM.GetInstance().ShowGlobal(this, PopupBasicM.Layout.OK, false, true);
        PopupBasicM.GetInstance().m_textComment.SetCharacterSize(24.0f);
        PopupBasicM.GetInstance().m_textTitle.SetCharacterSize(30.0f);
        PopupBasicM.GetInstance().SetText("Lost Land of the Gods", strMsg);
    }

    /// <summary>
    /// Slides to page 1 even when page 1 is already showing; m_nPage is set after the tween starts,
    /// before its callbacks run.
    /// </summary>
    void OnBtnMoveNewWorld()
    {
        MoveWorldmap(true);
        m_nPage = 1;
    }

    void OnBtnMoveWorldMap()
    {
        MoveWorldmap(false);
        m_nPage = 0;
    }

    /// <summary>
    /// Walks the key quest's steps in order and opens one quest popup. The first step not yet
    /// accepted opens in READY state. Otherwise the first accepted step that is neither cleared nor
    /// rewarded opens in ING state. When every step is cleared or rewarded, nothing opens.
    /// </summary>
    void ClickProcessKeyQuest()
    {
        if (null == keyQuest) return;

        foreach (_FISHING_QuestProgressInfo progressInfo in keyQuest.lstProgressInfo)
        {
            if (!progressInfo.bAccept)
            {
                _FISHING_QuestMastInfo questMast = null;
                foreach (_FISHING_QuestMastInfo quest in QuestData.m_lstQuest)
                {
                    if (progressInfo.nId == quest.nId && quest.nQuestGroup == 2)
                    {
                        questMast = quest;
                        break;
                    }
                }

                // The quest popup is instantiated from Resources and placed at z 100, with this
                // scene as the parent for its server messages.
                GameObject goPopupQuest = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
                if (goPopupQuest != null)
                {
                    GameObject goPopup = (GameObject)Instantiate(goPopupQuest);
                    goPopup.GetComponent<PopupQuestContent>().ShowGlobal(questMast, 0, QuestListItemData.QUEST_STATE.READY);
                    goPopup.GetComponent<PopupQuestContent>().SetServerMsgParent(transform);
                    goPopup.transform.localPosition = new Vector3(goPopup.transform.localPosition.x, goPopup.transform.localPosition.y, 100.0f);
                }
                break;
            }

            if (!progressInfo.bClear && !progressInfo.bReward)
            {
                foreach (_FISHING_QuestMastInfo quest in QuestData.m_lstQuest)
                {
                    if (progressInfo.nId == quest.nId && quest.nQuestGroup == 2)
                    {
                        GameObject goPopupQuest = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
                        if (goPopupQuest != null)
                        {
                            GameObject goPopup = (GameObject)Instantiate(goPopupQuest);
                            goPopup.GetComponent<PopupQuestContent>().ShowGlobal(quest, 0, QuestListItemData.QUEST_STATE.ING);
                            goPopup.GetComponent<PopupQuestContent>().SetServerMsgParent(transform);
                            goPopup.transform.localPosition = new Vector3(goPopup.transform.localPosition.x, goPopup.transform.localPosition.y, 100.0f);
                        }
                        break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Sends the accept only while connected; otherwise the call does nothing.
    /// </summary>
    void SendQuestAccept(int nQuestId)
    {
        if (NetFish.instance.IsConnected())
            NetFish.instance.Send_QuestAccept(nQuestId);
    }

    /// <summary>
    /// The flag set by the last sender decides the target. A reply arriving after the other popup
    /// has opened goes to whichever flow set the flag most recently.
    /// </summary>
    public override bool OnNetFisheryPointBossRank(CYLERIX_FISHING_FisheryPointBossRankToC msg)
    {
        if (!m_bSpecialFisheryRankInfo)
        {
            if (m_pointPopup != null)
                m_pointPopup.GetComponent<PointPopup>().SetRankUser(msg);
        }
        else
        {
            WorldMapData.m_lstSpecialMapRank = msg.vecRankInfo;
            Transform specialPopup = transform.FindChild("Popup Special");
            if (specialPopup != null)
                CSpecialPopup.GetInstance().SetRankUser();
        }
        return false;
    }

    /// <summary>
    /// Same checks as region 1, using island 1's stored point, then opens region 11's point popup.
    /// </summary>
    void OnBtnNewIsland1()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        if (NetFish.instance.IsDisconnected()) return;

        if (m_newRegion1.GetComponent<CRegionInfo>().m_fisheryPointMast == null)
        {
            Debug.LogError("m_fisheryPointMast is null");
            return;
        }

        if (GameGlobal.me.m_userInfo.nLevel < m_newRegion1.GetComponent<CRegionInfo>().m_fisheryPointMast.nOpenLevel)
        {
            ShowPopup("You haven't reached the required entry level.");
            return;
        }

        int nRegionNum = 11;
        BtnClickProcess(nRegionNum, FisheryLevel.newRegion1);
    }

    void OnBtnNewIsland2()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        if (NetFish.instance.IsDisconnected()) return;

        if (m_newRegion2.GetComponent<CRegionInfo>().m_fisheryPointMast == null)
        {
            Debug.LogError("m_fisheryPointMast is null");
            return;
        }

        if (GameGlobal.me.m_userInfo.nLevel < m_newRegion2.GetComponent<CRegionInfo>().m_fisheryPointMast.nOpenLevel)
        {
            ShowPopup("You haven't reached the required entry level.");
            return;
        }

        int nRegionNum = 12;
        BtnClickProcess(nRegionNum, FisheryLevel.newRegion2);
    }

    void OnBtnNewIsland3()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        if (NetFish.instance.IsDisconnected()) return;

        if (m_newRegion3.GetComponent<CRegionInfo>().m_fisheryPointMast == null)
        {
            Debug.LogError("m_fisheryPointMast is null");
            return;
        }

        if (GameGlobal.me.m_userInfo.nLevel < m_newRegion3.GetComponent<CRegionInfo>().m_fisheryPointMast.nOpenLevel)
        {
            ShowPopup("You haven't reached the required entry level.");
            return;
        }

        int nRegionNum = 13;
        BtnClickProcess(nRegionNum, FisheryLevel.newRegion3);
    }

    /// <summary>
    /// Island 4 has no point popup. It reuses the premium flow of OnBtnSpecial once
    /// SetDisplayFishery has found type 4 premium data.
    /// </summary>
    void OnBtnNewIsland4()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        m_selectPremiumPointMast = null;

        if (NetFish.instance.IsDisconnected()) return;

        if (!m_bNewPremiumDataExist)
        {
            ShowPopup("Premium spots coming soon.");
            return;
        }

        ShowTopMenu(false);
        PopupLoading.Create(m_camera, -200.0f);
        NetFish.instance.Send_GetSpecialFisheryInfo();
    }
    #endregion
}
