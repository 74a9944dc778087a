/*
 * Runs the fish collection scene. Awake publishes the instance, builds the top menu and money
 * packs, loads the collection groups for the viewed user and shows the main page.
 * ChangeDisplayMode switches between the main page, fish list and fish info panels. It is driven
 * by the button handlers here and by the child panels, which call in through the static instance.
 * The close button either returns to the main page or leaves the scene. Network rank replies are
 * passed to the info panel while it is visible. A tap sequence toggles m_puser, and
 * SetFishObjLayout scales and places loaded fish models.
 */
using System.Collections.Generic;

using UnityEngine;

public class FishCollectionScene : MonoBehaviourEx {
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the list row reaches the scene through it.
    /// </summary>
    public static FishCollectionScene instance;

    public enum DISPLAY_MODE {
        MAIN       = 1,
        FISH_LIST  = 2,
        FISH_INFO  = 3,
    }

    public CollectionMain    m_main;
    public CollectionFishList  m_fishList;    

    public CollectionFishInfo m_fishInfo;

    /// <summary>
    /// Filled in Awake from the viewed user's data, and CollectionMain.Start builds its group list
    /// from it.
    /// </summary>
    public Dictionary<int, CollectionGroupInfo> m_groupInfoDic;

    private int m_puserTouchCount = 0;
    private int m_utsTouchCount   = 0;

#region DEV
    /// <summary>
    /// When true, uncaught fish models are tinted white like caught ones. CheckPUserTouch toggles
    /// it.
    /// </summary>
    [System.NonSerialized]
    public bool m_puser = false;

    /// <summary>
    /// Viewport rectangles in 0-1 coordinates with the origin at bottom-left, set in Awake. Index 0
    /// is the top-left corner; 1 and 2 are side-by-side areas just below the top on the right half.
    /// </summary>
    private Rect[] m_rtList = new Rect[3];

    /// <summary>
    /// Indices into m_rtList that eight taps must hit, in this order, to toggle m_puser.
    /// </summary>
    private int[] m_order = { 0, 1, 2, 2, 1, 1, 1, 2 };
#endregion

    // 이전 씬 이름 임시 저장.
    public static string m_strPreviousScene = string.Empty;

    void Awake() {
        instance = this;

        SceneUtility.Awake();

        PackTopMenu.Create(transform, Camera.mainCamera, this, PackTopMenu.Layout.Log);
        PackMoney.Create(transform, Camera.mainCamera, null, GameGlobal.me, PackMoney.Layout.Right);

        CUtility.SetLocalZPosition(PackTopMenu.instance.gameObject, -200f);
        CUtility.SetLocalZPosition(PackMoney.instance.gameObject, -210f);

        NetUser user = GameGlobal.me;
        // In buddy mode the collection shown is the buddy's, not the local player's.
        if (GameGlobal.BuddyModeCheck()) {
            user = GameGlobal.buddy;
        }

        m_groupInfoDic = FishCollectionData.GetCollectionData(user);

        ChangeDisplayMode(DISPLAY_MODE.MAIN);

        m_rtList[0] = new Rect(0, 0.89f, 0.26f, 0.11f);
        m_rtList[1] = new Rect(0.5f, 0.76f, 0.25f, 0.13f);
        m_rtList[2] = new Rect(0.75f, 0.76f, 0.25f, 0.13f);
    }

    void Start() {
        GameState.m_strPreviousSubScene = "FishCollectionScene";

        SceneUtility.BackgroundAvatarCamera(false, false, false);
        SceneUtility.Start(this);

        SoundManager.GetInstance().Play("fish_aquarium", true, true, true);

        if (true == NetFish.instance.IsConnected()) {
            NetFish.instance.Send_QuestCheckPrgress((int)eQuestType.Check_FishEnc_File);
        }
    }

    void Update() {
        SceneUtility.Update();

        CheckPUserTouch();
    }

#region DEV
    private void CheckPUserTouch() {
        if (true == Input.GetMouseButtonDown(0)) {
            Vector3 pos = Camera.mainCamera.ScreenToViewportPoint(Input.mousePosition);

            // After a completed sequence the counter equals m_order.Length, so it wraps to 0 on
            // the next click and the sequence can be entered again.
            if (m_puserTouchCount >= m_order.Length) {
                m_puserTouchCount = 0;
            }

            // A tap inside the expected rectangle advances the sequence, and the eighth correct
            // tap flips m_puser. A tap outside it resets the sequence to the start.
            if (true == m_rtList[m_order[m_puserTouchCount]].Contains(pos)) {
                ++m_puserTouchCount;
                if (m_order.Length == m_puserTouchCount) {
                    m_puser = !m_puser;
                }
            }
            else {
                m_puserTouchCount = 0;
            }

            // 씬 이동
            if (true == m_rtList[0].Contains(pos)) {
                // Counts consecutive taps in the top-left rectangle. The tenth loads the
                // UnderTheSea scene, and a tap anywhere else resets the count.
                ++m_utsTouchCount;

                if (m_utsTouchCount >= 10) {
                    SceneUtility.LoadLevel("UnderTheSea");
                }
            }
            else {
                m_utsTouchCount = 0;
            }
        }
    }

    void OnGUI() {
        SceneUtility.OnGUI();
    }
#endregion

    void OnDestroy()
    {
        instance       = null;
        m_main         = null;
        m_fishList     = null;
        m_fishInfo     = null;
    }

    public override void OnInputEx(GameObject go) {
        var comp = go.name;
        // An object counts as the close button only if its name starts with "PTM " and ends with
        // "Close".
        if (comp.StartsWith("PTM ") == true && comp.EndsWith("Close") == true) {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            // Pending model loads are dropped before the page changes.
            QueueingLoadHab.GetInstance().Reset();

            // Closing from the main page leaves the scene; closing from the fish list or info
            // panel returns to the main page.
            if (true == m_main.gameObject.active) {
                GameState.m_strPreviousSubScene = string.Empty;
                // 예외 상황 처리(낚시터에서 낚시도감 진입시 제대로 동작하지 않는 문제)
                if ("LoadFisheryScene" == GameState.m_strPreviousScene) {
					// 이벤트 낚시터에서 넘어온거라면 시크릿 낚시터에 있는 항목인지 확인
                    bool isSecretFishery = false;
                    // When the collection was opened from a fishery, the selected fishery point is
                    // checked against the special-map list to decide where to return.
                    foreach (CYLERIX_FISHING_SpecialMapInfo tmpData in WorldMapData.m_specialMap) {
                        if (GameState.m_selectedFisheryPoint == tmpData.nFisheryId) {
                            isSecretFishery = true;
                            break;
                        }
                    }
                    
					// 시크릿 낚시터라면 월드맵에서 시크릿 낚시터로 이동
                    if (true == isSecretFishery) {
                        CWorldMapScene.m_bSpecial = true;
                        SceneUtility.LoadLevel("NewWorldMapScene");
                    }
                    else if (0 != GameState.m_nCompetitionId) {
                        CWorldMapScene.m_bCompetition = true;
                        SceneUtility.LoadLevel("NewWorldMapScene");
                    }
                    else {
                        // For a fishery that is neither special nor a competition, the fishery is
                        // re-entered through the server, and a loading popup is shown unless one
                        // already exists.
                        NetFish.instance.Send_Enter_FisheryInfo(GameState.m_selectedFisheryPoint, 0);

                        if (false == PopupLoading.IsExist()) {
                            PopupLoading.Create(Camera.mainCamera, -250f);
                        }
                    }
                }
                else {
                    SceneUtility.LoadLevel(GameState.m_strPreviousScene);
                }
            }
            else {
                ChangeDisplayMode(DISPLAY_MODE.MAIN);
            }
        }
    }

    /// <summary>
    /// FISH_INFO only activates the info panel and leaves the list active beneath it. FISH_LIST
    /// hides the main and info panels and activates the list only if it is inactive.
    /// </summary>
    public void ChangeDisplayMode(DISPLAY_MODE mode) {
        if (DISPLAY_MODE.MAIN == mode) {
            m_main.gameObject.SetActiveRecursively(true);
            m_fishList.gameObject.SetActiveRecursively(false);
            m_fishInfo.gameObject.SetActiveRecursively(false);
        }
        else if (DISPLAY_MODE.FISH_LIST == mode) {
            m_main.gameObject.SetActiveRecursively(false);

            m_fishInfo.gameObject.SetActiveRecursively(false);
            if (false == m_fishList.gameObject.active) {
                m_fishList.gameObject.SetActiveRecursively(true);
            }
        }
        else if (DISPLAY_MODE.FISH_INFO == mode) {
            m_fishInfo.gameObject.SetActiveRecursively(true);
        }
    }

    public void OnBtnShowFishList() {
        SoundManager.GetInstance().Play("fish_page", false, false, false);
        // Without a selected group the button only plays its sound.
        if (null != m_main.m_selectedItem) {
            ChangeDisplayMode(DISPLAY_MODE.FISH_LIST);
            m_fishList.SetCollectionType(m_main.m_selectedItem.m_groupInfo);
        }
    }

    public void OnBtnCloseFishInfo() {
        SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
        ChangeDisplayMode(DISPLAY_MODE.FISH_LIST);
    }

    public void ShowFishInfo(CollectFishInfo fishInfo) {
        ChangeDisplayMode(DISPLAY_MODE.FISH_INFO);
        m_fishInfo.SetFishInfo(fishInfo);
    }

    public override bool OnNetFirstPublicRankingInfo(CYLERIX_FISHING_FirstPublicRankingInfoToC msg) {
        // Replies are applied only while the info panel is active, so a late reply after closing
        // it is ignored.
        if (true == m_fishInfo.gameObject.active) {
            m_fishInfo.SetMaxFishInfo(msg);
        }

        return false;
    }

    public override bool OnNetUserFishRank(CYLERIX_FISHING_UserFishRankToC msg) {
        if (true == m_fishInfo.gameObject.active) {
            m_fishInfo.SetUserFishRank(msg);
        }

        return false;
    }

    /// <summary>
    /// Fits a fish model into a 223 by 150 box. The scale is the smaller of 223/size.z and
    /// 150/size.y, taken from the first renderer's bounds. For size z 0.5 and y 0.3 that is
    /// min(446, 500) = 446. With no renderer, or a zero y or z size, it keeps scale 150 and
    /// position (-10, 10, -50).
    /// </summary>
    public static void SetFishObjLayout(GameObject fishObj) {
        float tmpScale = 150f;
        
        Vector3 tmpPos = new Vector3(-10f, 10f, -50f);

        Renderer tmpRenderer = fishObj.GetComponentInChildren<Renderer>();
        if (null != tmpRenderer) {
            if (0 != tmpRenderer.bounds.size.y) {
                if (0 != tmpRenderer.bounds.size.z) {
                    Vector3 fishBoundSize = tmpRenderer.bounds.size;
                    Vector3 fishBoundCenter = tmpRenderer.bounds.center;

                    // 대상의 크기를 정규화.
                    float widthRatio  = Mathf.Abs(223f            / fishBoundSize.z);
                    float heightRatio = Mathf.Abs(150f            / fishBoundSize.y);
                    tmpScale = Mathf.Min(widthRatio, heightRatio);

                    if (tmpRenderer.gameObject != fishObj) {
                        // 대상의 상대적 위치로 위치를 설정.
                        tmpPos.x = ( fishBoundCenter.z * tmpScale );
                        // When the renderer is on a child object, the model is offset by the
                        // scaled bounds center: z maps to x and y is negated. Center z 0.1, y 0.2
                        // at scale 446 gives x 44.6 and y -89.2, while z stays -50.
                        tmpPos.y = (-fishBoundCenter.y * tmpScale );
                    }
                }
            }
        }
 
        // The bounds are measured before this rotation, scale and position are applied.
        fishObj.transform.Rotate(new Vector3(0f, 270f, 0f));
        fishObj.transform.localScale = (Vector3.one * tmpScale);
        fishObj.transform.localPosition = tmpPos;
    }

    public override bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg)
    {
        if (PopupLoading.IsExist())
        {
            PopupLoading.DelInstance();
        }
        SceneUtility.LoadLevel("GameMainScene");
        return false;

    }
}
