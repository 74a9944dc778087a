using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XDR;

//----------------------------------------------------
// 수족관 화면
//----------------------------------------------------    
public class AquariumScene : MonoBehaviourEx
{
    private const string BGPrefix = "U_Background_";

    /// <summary>
    /// Singleton reference set in Awake; other components reach the scene through Instance and can
    /// test for it with IsExist before touching it.
    /// </summary>
    private static AquariumScene instance = null;
    public static AquariumScene Instance { get { return instance; } }
    public static bool IsExist()
    {
        return (instance != null);
    }

    /// <summary>
    /// UI camera that every popup, pack and curtain in this class is attached to or positioned
    /// against.
    /// </summary>
    public Camera cameraUI;
    /// <summary>
    /// Camera for the 3D aquarium view; Awake records its start position so ResetCamera3D can
    /// return to it when a background changes.
    /// </summary>
    public Camera camera3D;
    public UIGroup ui;

    /// <summary>
    /// Parent of the spawned fish objects; SetAquaBackground hands it to FishManager, UnloadFishes
    /// empties it, and ShowAllFishes toggles it as a whole.
    /// </summary>
    public GameObject m_fishesRoot;

    /// <summary>
    /// Instance of the current background prefab; SetAquaBackground reads the "Settings" children
    /// from it, so it must be set before that call.
    /// </summary>
    [HideInInspector]
    public GameObject bgObject;
    /// <summary>
    /// 3D image name of the loaded background; LoadBackground compares the next aquarium's image
    /// name against it to decide whether the background can stay.
    /// </summary>
    [HideInInspector]
    public string currentBgName = string.Empty;
    [SerializeField]
    private int defaultAquariumDebug = 1;

    /// <summary>
    /// The user whose aquarium data is shown (GameGlobal.buddy in buddy mode, otherwise
    /// GameGlobal.me); set in Load and again in OnNetRestoreLobby.
    /// </summary>
    private NetUser currentUser;
    public NetUser CurrentUser { get { return currentUser; } }
    /// <summary>
    /// Item sequence of the loaded aquarium; 0 means none is loaded or a preview is showing, and
    /// every Send* helper here returns early on 0.
    /// </summary>
    [HideInInspector]
    public long currentAquariumSeq = 0;
    /// <summary>
    /// Looks up the loaded aquarium by currentAquariumSeq on buddy or me, depending on buddy mode
    /// at the time of the call rather than on currentUser; returns null while debugging, while
    /// disconnected, or when the sequence is not found.
    /// </summary>
    public _FISHING_AquariumInfo CurrentAquarium
    {
        get
        {
            if (Global.Debugging)
                return null;
            else if (NetFish.instance.IsConnected())
                if (GameGlobal.BuddyModeCheck())
                    return GameGlobal.buddy.GetAquariumInfoBySeq(currentAquariumSeq);
                else
                    return GameGlobal.me.GetAquariumInfoBySeq(currentAquariumSeq);
            else
                return null;
        }
    }

    public FishListPanel fishListPanel;
    public FishPanel fishPanel;
    public ProductionPanel productionPanel;
    public FishSetPanel fishSetPanel;

    /// <summary>
    /// Horizontal offset for the money pack in the main aquarium view; the 260 below is the
    /// list-view offset that GetPosOffsetForAquariumList falls back to when there is no top menu.
    /// </summary>
    private float posOffsetForAquarium = 0f;
    private float posOffsetForAquariumList = 260f;

    public UIButtonScaleEx buttonAquariumList;
    public UIButtonScaleEx buttonRareFishMarket;
    public UIButtonScaleEx buttonKeepnet;
    public RareFishMarket rareFishMarket;

    /// <summary>
    /// Pair of toggles for hiding the HUD; at most one of them is visible at a time (see
    /// ShowButtonUIOnOff).
    /// </summary>
    public UIButtonScaleEx buttonUIOn;
    public UIButtonScaleEx buttonUIOff;

    /// <summary>
    /// HUD anchor roots that OnButtonUIOff/OnButtonUIOn rotate and that QuickUIOff/QuickUIOn snap,
    /// so each group of panels turns away or back as one.
    /// </summary>
    public GameObject leftBottomAnchorProductionPanel;
    public GameObject leftTopAnchorFishSetPanel;
    public GameObject rightBottomAnchorFishListPanel;
    public GameObject rightTopAnchorTopMenu;
    public GameObject leftBottomAnchorFishPanel;

    /// <summary>
    /// Effect prefabs instantiated by PlayCoinEffect and PlayCashEffect.
    /// </summary>
    public GameObject goldParticlePrefab;
    public GameObject numberEffectPrefab;
    public GameObject cashEffectPrefab;

    /// <summary>
    /// Keeps the last gift-carrying visit reply so that the "Claim Gift" button handler in
    /// OnInputEx_PopupBasicM can apply the money it carries.
    /// </summary>
    private IMessage msgCache = null;

    /// <summary>
    /// Tooltip for the aquarium-list button; toolTipCount mirrors the "ToolTip_ButtonListAquarium"
    /// PlayerPrefs key, and 0 means the tooltip has not been dismissed yet.
    /// </summary>
    public GameObject toolTip;
    public SpriteText toolTipText;
    private int toolTipCount = 0;

    /// <summary>
    /// Backdrop created while the keepnet view is open; it is destroyed again before a new one is
    /// made and in OnCloseKeepnet.
    /// </summary>
    private Curtain keepnetCurtain = null;

    /// <summary>
    /// preview is true while an aquarium item is shown through LoadBackgroundPreview;
    /// currentAquariumId then holds that item's master id, because there is no owned sequence yet.
    /// </summary>
    public AquariumList aquariumList;
    private bool preview = false;
    [HideInInspector]
    public long currentAquariumId;

    /// <summary>
    /// Local z depths for the small error popup, the loading popup and the other modal popups in
    /// this scene.
    /// </summary>
    public float popupBasicSZ = 50.0f;
    public float popupLoadingZ = 30.0f;

    public float popupDefaultLocalZOffset = 300.0f;

    /// <summary>
    /// Starting local position of camera3D, saved in Awake and restored by ResetCamera3D each time
    /// a background is applied.
    /// </summary>
    private Vector3 defaultCamera3DLocalPos = Vector3.zero;

    /// <summary>
    /// Set while a screenshot is in progress so OnButtonSNS cannot start a second capture until
    /// SetCaptureFlag(false) is called.
    /// </summary>
    private bool m_bCaptured = false;

    /// <summary>
    /// Assigns the singleton in Awake, before any Start runs, so components that look up Instance
    /// in their own Start find it.
    /// </summary>
    void Awake()
    {
        instance = this;
        SceneUtility.Awake();
        if (camera3D != null)
        {
            // Fixes the 3D view at a 1.5 width-to-height ratio (3:2) whatever the screen shape.
            camera3D.aspect = 1.5f;
            // Saved before any touch gesture can move the camera, so it is the true starting
            // position.
            defaultCamera3DLocalPos = camera3D.transform.localPosition;
        }
    }

    // Use this for initialization
    void Start()
    {
        SceneUtility.BackgroundAvatarCamera(false, false, false);
        SceneUtility.Start(this);

        GameGlobal.PNF_Set(transform, cameraUI, null, 200.0f);

        // Registers OnAquariumEvent so that set-collection events from AquariumManager refresh the
        // fish set panel.
        AquariumManager.GetInstance().SetAquariumEventDelegate(OnAquariumEvent);

        // Reads whether the list-button tooltip was already dismissed, then hides it for now;
        // PresentMainUI shows it later only while the count is still 0.
        toolTipCount = PlayerPrefs.GetInt("ToolTip_ButtonListAquarium", 0);
        ShowButtonListAquariumToolTip(false);

        // Loops the aquarium background sound; OnCloseKeepnet starts it again when the keepnet
        // view closes.
        SoundManager.GetInstance().Play("fish_aquarium", true, true);

        // Load runs last so the packs and gestures it relies on are set up by the calls above.
        Load();
    }

    /// <summary>
    /// Creates the top menu in the buddy or own layout and sets its local z to -100, keeping its x
    /// and y; nothing is created while debugging or disconnected.
    /// </summary>
    void LoadPackTopMenu()
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                if (GameGlobal.BuddyModeCheck())
                {
                    PackTopMenu.Create(ui.transform, cameraUI, this, PackTopMenu.Layout.BuddyAqua);
                    PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -100.0f);
                }
                else
                {
                    PackTopMenu.Create(ui.transform, cameraUI, this, PackTopMenu.Layout.Aqua);
                    PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, -100.0f);
                }
            }
        }
    }

    /// <summary>
    /// Creates the money pack at the main-view offset, always for GameGlobal.me, with local z set
    /// to -100 like the top menu.
    /// </summary>
    void LoadPackMoney()
    {
        PackMoney.Create(ui.transform, cameraUI, null, GameGlobal.me, PackMoney.Layout.Left, posOffsetForAquarium);
        PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, -100.0f);
    }

    // Update is called once per frame
    void Update()
    {
        SceneUtility.Update();
    }

    void OnGUI()
    {
        SceneUtility.OnGUI();
    }

    /// <summary>
    /// Picks whose aquarium is shown. In buddy mode it loads the friend's default aquarium and the
    /// main view right away, with no money pack. For your own aquariums it adds the money pack and
    /// opens the aquarium list instead of loading anything. Nothing happens while debugging or
    /// disconnected.
    /// </summary>
    void Load()
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                if (GameGlobal.BuddyModeCheck())
                {
                    currentUser = GameGlobal.buddy;

                    LoadPackTopMenu();
                    LoadBackground(GetDefaultAquarium());
                    PresentMainUI();
                }
                else
                {
                    currentUser = GameGlobal.me;

                    LoadPackTopMenu();
                    LoadPackMoney();
                    PresentAquariumList();
                }
            }
        }
    }

    void UnloadAll()
    {
        UnloadAll(true);
    }

    /// <summary>
    /// Clears the loaded aquarium. destroyBg false is used on scene exit: the background object is
    /// left undestroyed and only dereferenced. Resetting currentAquariumSeq and currentBgName means
    /// the next LoadBackground neither returns early nor keeps the old background.
    /// </summary>
    void UnloadAll(bool destroyBg)
    {
        if (bgObject != null)
        {
            if (destroyBg)
            {
                Destroy(bgObject);
            }
            bgObject = null;
        }
        currentAquariumSeq = 0;
        currentBgName = string.Empty;
        UnloadFishes();
    }

    /// <summary>
    /// Removes spawned fish from FishManager and the scene, empties the fish list, then asks Unity
    /// to free assets that are no longer referenced.
    /// </summary>
    void UnloadFishes()
    {
        if (FishManager.GetInstance() != null)
            FishManager.GetInstance().RemoveAllFishInAqua();
        if (m_fishesRoot != null)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // the loop and index i reaches every child.
            for (int i = 0; i < m_fishesRoot.transform.childCount; i++)
            {
                Destroy(m_fishesRoot.transform.GetChild(i).gameObject);
            }
        }
        if (fishListPanel != null)
        {
            fishListPanel.ClearListFish();
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Loads an owned aquarium by sequence, where 0 means the current user's default aquarium. It
    /// clears preview mode and presents the main view even when the inner overload does nothing
    /// (unknown sequence or the same aquarium already loaded).
    /// </summary>
    public void LoadBackground(long aquariumSeq)
    {
        preview = false;

        _FISHING_AquariumInfo ai = null;
        if (aquariumSeq == 0)
            ai = currentUser.GetDefaultAquariumInfo();
        else
            ai = currentUser.GetAquariumInfoBySeq(aquariumSeq);

        LoadBackground(ai);

        PresentMainUI();
    }

    /// <summary>
    /// Loads the given aquarium unless it is null or already loaded. The background is kept when
    /// its 3D image matches, otherwise it is replaced. The method then records the sequence,
    /// requests production data (not in buddy mode), applies the background settings, starts
    /// spawning fish and enables aquarium gestures.
    /// </summary>
    void LoadBackground(_FISHING_AquariumInfo ai)
    {
        if (ai == null)
            return;
        if (ai.llItemSeq == currentAquariumSeq)
            return;

        // The LoadFish coroutine hides this popup one frame after spawning the fish.
        ShowPopupLoading(true);

        _FISHING_ITEM_MAST im = ItemData.Get(ai.llAquariumItemId);
        if (im == null)
            return;

        // Two aquariums that use the same 3D image share a background, so moving between them only
        // swaps the fish and does not instantiate the prefab again.
        bool keepBg = false;
        if (im.str3dImgName == currentBgName)
        {
            keepBg = true;
        }

        // Both unload paths reset currentAquariumSeq and currentBgName, so they must come before
        // the assignments below.
        if (keepBg)
            UnloadFishes();
        else
            UnloadAll();

        currentAquariumSeq = ai.llItemSeq;
        currentAquariumId = 0;

        // Production and set-collection data belong to your own aquariums, so a buddy's aquarium
        // does not request them.
        if (!GameGlobal.BuddyModeCheck())
        {
            productionPanel.Reset();      //생산되는 애니메이션을 초기화
            SendAquariumProduceInfo();  //어항 정보 요청
            SendAquariumSetCollectionProduceRefresh();
        }

        if (!keepBg)
        {
            currentBgName = im.str3dImgName;
            // The loaded prefab is instantiated and then released by name through ResourceManager;
            // the instance takes the prefab's name.
            GameObject background = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Aqua, im.str3dImgName);
            if (background != null)
            {
                bgObject = (GameObject)Instantiate(background);
                bgObject.name = background.name;
                ResourceManager.GetInstance().UnLoadHab(background.name);
            }
        }

        // SetAquaBackground reads its tuning transforms from bgObject, so it has to run after the
        // background is in place.
        SetAquaBackground();
        StartCoroutine(LoadFish());
        EnableTouchGestureForAqua(true);
    }

    /// <summary>
    /// Shows an aquarium item you do not own yet, identified by its item master id rather than a
    /// sequence. It keeps or swaps the background the same way as LoadBackground, but leaves
    /// currentAquariumSeq at 0 so production, sell and release requests do nothing, spawns no fish,
    /// and switches to the preview UI.
    /// </summary>
    public void LoadBackgroundPreview(long aquariumId)
    {
        preview = true;

        _FISHING_ITEM_MAST im = ItemData.Get(aquariumId);
        if (im == null)
            return;

        bool keepBg = false;
        if (im.str3dImgName == currentBgName)
        {
            keepBg = true;
        }

        if (keepBg)
            UnloadFishes();
        else
            UnloadAll();

        currentAquariumSeq = 0;
        currentAquariumId = aquariumId;

        productionPanel.Reset();      //생산되는 애니메이션을 초기화

        if (!keepBg)
        {
            currentBgName = im.str3dImgName;
            GameObject background = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Aqua, im.str3dImgName);
            if (background != null)
            {
                bgObject = (GameObject)Instantiate(background);
                bgObject.name = background.name;
                ResourceManager.GetInstance().UnLoadHab(background.name);
            }
        }

        SetAquaBackground();
        EnableTouchGestureForAqua(true);
        PresentPreviewUI();
    }

    /// <summary>
    /// Finds the default aquarium of currentUser in buddy mode (currentUser is the buddy after
    /// Load) or of GameGlobal.me otherwise; returns null while debugging or disconnected.
    /// </summary>
    _FISHING_AquariumInfo GetDefaultAquarium()
    {
        if (Global.Debugging)
            return null;
        else if (NetFish.instance.IsConnected())
            if (GameGlobal.BuddyModeCheck())
                return currentUser.GetDefaultAquariumInfo();
            else
                return GameGlobal.me.GetDefaultAquariumInfo();
        else
            return null;
    }

    /// <summary>
    /// Coroutine that fills the aquarium: it rebuilds the fish list, sets panel visibility, and
    /// spawns fish from CurrentAquarium (or from the debug list when disconnected). After one frame
    /// it hides the loading popup, and in buddy mode it reports the visit.
    /// </summary>
    IEnumerator LoadFish()
    {
        // In debug mode the fish come from a local list that has to be built before the fish list
        // panel reads it.
        if (Global.Debugging)
            Global.InitFishList();

        fishListPanel.BuildListFish();
        OnFishListPanelOff();

        if (NetFish.instance.IsConnected())
        {
            _FISHING_AquariumInfo ai = CurrentAquarium;
            // A null aquarium (preview, or an unknown sequence) leaves the tank empty but still
            // lets the popup close below.
            if (ai != null)
            {
                //로딩
                foreach (_FishTankFishInfo fi in ai.lstAquariumFishInfo)
                {
                    FishManager.GetInstance().AddFishToAqua(fi);
                }
            }
        }
        else
        {
            foreach (strFishInfoForDebug fishInfo in Global.fishInfoListDebug)
            {
                FishManager.GetInstance().AddFishToAquaDebug(fishInfo);
            }
        }
        // Waits one frame after spawning so the loading popup stays up until the new fish have had
        // a frame to appear.
        yield return null; // Wait one frame
        ShowPopupLoading(false);
        // The visit report's reply arrives in OnNetVisitFriendAquarium, which may offer a gift;
        // OnNetRestoreLobby also runs this coroutine, so a reconnect in buddy mode sends the
        // report again.
        if (GameGlobal.BuddyModeCheck())
        {
            NetFish.instance.Send_VisitFriendAquarium((long)GameGlobal.buddy.m_user._number);
        }
    }

    /// <summary>
    /// Applies per-background tuning that is stored in the transforms of child objects under
    /// "Settings", then points FishManager at the fish root and resets the 3D camera. It returns
    /// early if there is no FishManager.
    /// </summary>
    public void SetAquaBackground()
    {
        if (FishManager.GetInstance() == null)
            return;
        
        // The gesture limits are packed into one transform: position x/y/z are the zoomed-in move
        // distance and Y limits, euler angles x/y/z the zoomed-out ones, and scale x/y the
        // field-of-view range. Euler angles read back between 0 and 360, so the zoomed-out values
        // arrive in that range.
        Transform trsTouch = bgObject.transform.FindChild("Settings/TouchGestureForAqua");
        if (trsTouch != null && TouchGestureForAqua.GetInstance() != null)
        {
            TouchGestureForAqua.GetInstance().distMoveXZoomIn = trsTouch.localPosition.x;
            TouchGestureForAqua.GetInstance().distMoveYMinZoomIn = trsTouch.localPosition.y;
            TouchGestureForAqua.GetInstance().distMoveYMaxZoomIn = trsTouch.localPosition.z;
            TouchGestureForAqua.GetInstance().distMoveXZoomOut = trsTouch.localEulerAngles.x;
            TouchGestureForAqua.GetInstance().distMoveYMinZoomOut = trsTouch.localEulerAngles.y;
            TouchGestureForAqua.GetInstance().distMoveYMaxZoomOut = trsTouch.localEulerAngles.z;
            TouchGestureForAqua.GetInstance().FOVMin = trsTouch.localScale.x;
            TouchGestureForAqua.GetInstance().FOVMax = trsTouch.localScale.y;
            TouchGestureForAqua.GetInstance().UpdateValues();
        }
        
        // This child sets where the FishManager sits and, through its local scale, the size of the
        // tank that sizeAqua holds.
        Transform trs = bgObject.transform.FindChild("Settings/FishManager");
        if (trs != null)
        {
            FishManager.GetInstance().transform.position = trs.position;
            FishManager.GetInstance().sizeAqua = trs.localScale;
        }

        FishManager.GetInstance().rootAquafish = m_fishesRoot;

        // The camera is reset last, so the field of view it takes is the FOVMax just read from
        // this background.
        ResetCamera3D();
    }

    /// <summary>
    /// Puts camera3D back at its Awake position and, when the gesture controller exists, at the
    /// widest field of view it allows.
    /// </summary>
    void ResetCamera3D()
    {
        if (camera3D != null)
        {
            camera3D.transform.localPosition = defaultCamera3DLocalPos;
            if (TouchGestureForAqua.GetInstance() != null)
            {
                camera3D.fov = TouchGestureForAqua.GetInstance().FOVMax;
            }
        }
    }

    /// <summary>
    /// Turns the aquarium pan/zoom gesture object and all of its children on or off; this does
    /// nothing when no gesture controller exists.
    /// </summary>
    public void EnableTouchGestureForAqua(bool enable)
    {
        if (TouchGestureForAqua.GetInstance() != null)
        {
            TouchGestureForAqua.GetInstance().gameObject.SetActiveRecursively(enable);
        }
    }

    /// <summary>
    /// Routes a pressed UI object to a handler by the prefix of its name, and the first matching
    /// prefix wins. "PM" matches any name that starts with those two letters, so a new prefix that
    /// starts with PM has to be tested above it. PopupLanding is checked outside the chain.
    /// </summary>
    public override void OnInputEx(GameObject go)
    {
        if (go.name.StartsWith("PTM "))
        {
            OnInputEx_PackTopMenu(go);
        }
        else if (go.name.StartsWith("PASC "))
        {
            OnInputEx_PopupAquariumSetCancel(go);
        }
        else if (go.name.StartsWith("PAS "))
        {
            OnInputEx_PopupAquariumSell(go);
        }
        else if (go.name.StartsWith("PM"))
        {
            OnInputEx_PackMoney(go);
        }
        else if (go.name.StartsWith("PopupBasicS"))
        {
            OnInputEx_PopupBasicS(go);
        }
        else if (go.name.StartsWith("PopupBasicM"))
        {
            OnInputEx_PopupBasicM(go);
        }
        else if (go.name.StartsWith("PASE "))
        {
            OnInputEx_PopupAquariumSlotExtend(go);
        }
        else if (go.name.StartsWith("PAT "))
        {
            OnInputEx_PopupAquariumTrade(go);
        }

        if (go.name.StartsWith("PopupLanding"))
        {
            OnInputEx_PopupLanding(go);
        }
    }

    /// <summary>
    /// On the landing popup's OK, closes it and, if a sub-quest is pending, opens that quest's
    /// content popup. GameState.subQuest is cleared afterwards, even when the prefab fails to load,
    /// so the quest popup appears at most once.
    /// </summary>
    public void OnInputEx_PopupLanding(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false);
            if (PopupLanding.IsExist())
                PopupLanding.DelInstance();
            if (GameState.subQuest != null)
            {
                _FISHING_QuestMastInfo _questInfo = QuestData.GetQuestInfo(GameState.subQuest.nSubQuestId);
                GameObject prefab = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
                if (prefab != null)
                {
                    GameObject go_Popup_Quest_Content = (GameObject)Instantiate(prefab);
                    go_Popup_Quest_Content.GetComponent<PopupQuestContent>().ShowGlobal(_questInfo, 0, QuestListItemData.QUEST_STATE.ING);
                    // Sets the quest popup to local z 100 and keeps its x and y.
                    go_Popup_Quest_Content.transform.localPosition = new Vector3(go_Popup_Quest_Content.transform.localPosition.x, go_Popup_Quest_Content.transform.localPosition.y, 100.0f);
                    go_Popup_Quest_Content.GetComponent<PopupQuestContent>().SetSubQuestStartNpc();
                    if (GUIManager.GetInstance() != null)
                        go_Popup_Quest_Content.GetComponent<PopupQuestContent>().SetPackQuestRequest(false);
                }
                GameState.subQuest = null;
            }
        }
    }

    /// <summary>
    /// Handles the aquarium trade popup. Buy first checks the aquarium limit, then checks the price
    /// against the chosen currency. If money is short it opens the cash or gold shop and leaves the
    /// trade popup open; otherwise it sends the purchase and waits for OnNetBuyAquarium. Sell sends
    /// a sale of the whole aquarium, answered in OnNetSaleAquariumFish.
    /// </summary>
    public void OnInputEx_PopupAquariumTrade(GameObject go)
    {
        if (go.name.EndsWith("Buy"))
        {
            if (!Global.Debugging)
            {
                if (NetFish.instance.IsConnected())
                {
                    // For example, owning 3 aquariums with a maximum of 3 skips the money checks
                    // and shows the limit message.
                    if (GameGlobal.me.m_userInfo.listAquarium.Count < GameGlobal.me.m_nMaxAquariumCount)
                    {
                        if (!PopupAquariumTrade.GetInstance().isGameMoney && PopupAquariumTrade.GetInstance().price > GameGlobal.me.MoneyGetCash())
                        {
                            SceneUtility.ShowPopupCash();
                        }
                        else if (PopupAquariumTrade.GetInstance().isGameMoney && PopupAquariumTrade.GetInstance().price > GameGlobal.me.MoneyGetGame())
                        {
                            SceneUtility.ShowPopupGold();
                        }
                        else
                        {
                            SoundManager.GetInstance().Play("fish_money", false);
                            NetFish.instance.Send_BuyAquarium(PopupAquariumTrade.GetInstance().aquariumIdOrSeq, PopupAquariumTrade.GetInstance().isGameMoney);
                            PopupAquariumTrade.DelInstance();
                            ShowPopupLoading(true);
                        }
                    }
                    else
                    {
                        PopupAquariumTrade.DelInstance();
                        PopupAquariumOK.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui, "You cannot purchase \nmore aquariums than your max limit.");
                    }
                }
            }
            // The button sound plays on every Buy press, in addition to the money sound on a
            // successful send.
            SoundManager.GetInstance().Play("fish_button", false);
        }
        else if (go.name.EndsWith("Sell"))
        {
            if (!Global.Debugging)
            {
                if (NetFish.instance.IsConnected())
                {
                    SoundManager.GetInstance().Play("fish_money", false);
                    NetFish.instance.Send_SaleAquariumFish(PopupAquariumTrade.GetInstance().aquariumIdOrSeq);
                    PopupAquariumTrade.DelInstance();
                    ShowPopupLoading(true);
                }
            }
            SoundManager.GetInstance().Play("fish_button", false);
        }
    }

    /// <summary>
    /// On OK, checks the slot-extension price of the target aquarium. Each currency is checked only
    /// when its price is above 0, and cash is checked first. If the player can pay, the request is
    /// sent and OnNetAddAquariumSlot answers it. If the aquarium is not found, the popup stays
    /// open.
    /// </summary>
    public void OnInputEx_PopupAquariumSlotExtend(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            if (!Global.Debugging)
            {
                if (NetFish.instance.IsConnected())
                {
                    long itemSeq = PopupAquariumSlotExtend.GetInstance().itemSeq;

                    _FISHING_AquariumInfo ai = GameGlobal.me.GetAquariumInfoBySeq(itemSeq);
                    if (ai != null)
                    {
                        // For example, a cash price of 0 and a gold price of 500 with only 300
                        // gold skips this branch and opens the gold shop below.
                        if (ai.llAddSlotPrcCashMoney > 0 && ai.llAddSlotPrcCashMoney > GameGlobal.me.MoneyGetCash())
                        {
                            SceneUtility.ShowPopupCash();
                        }
                        else if (ai.llAddSlotPrcGameMoney > 0 && ai.llAddSlotPrcGameMoney > GameGlobal.me.MoneyGetGame())
                        {
                            SceneUtility.ShowPopupGold();
                        }
                        else
                        {
                            NetFish.instance.Send_AddAquariumSlot(itemSeq);
                            PopupAquariumSlotExtend.DelInstance();
                            ShowPopupLoading(true);
                        }
                    }
                }
            }
            SoundManager.GetInstance().Play("fish_button", false);
        }
        else if (go.name.EndsWith("Close"))
        {
            PopupAquariumSlotExtend.DelInstance();
            SoundManager.GetInstance().Play("fish_popup_close", false);
        }
    }

    /// <summary>
    /// Handles the medium popup's button suffixes. "_OK_VisitFriend" claims the visit gift, and the
    /// "_ReleaseFish" pair confirms or cancels releasing a fish.
    /// </summary>
    public void OnInputEx_PopupBasicM(GameObject go)
    {
        if (go.name.EndsWith("_OK_VisitFriend"))
        {
            // The cached message is cast to the visit reply only after its ID matches the expected
            // value, so another cached message type cannot reach the cast.
            if ((msgCache != null) && (msgCache.GetID() == 228280394))
            {
                CYLERIX_FISHING_VisitFriendAquariumToC visitfriendMsg = (CYLERIX_FISHING_VisitFriendAquariumToC)msgCache;
                if ((visitfriendMsg != null) && (visitfriendMsg.nResult == 0))
                {
                    // A gold gift is applied ahead of cash, and the balance is set to the total
                    // the server sent rather than adding the gift amount to it.
                    if (visitfriendMsg.nVisitGameMoney > 0)
                    {
                        PlayCoinEffect(visitfriendMsg.nVisitGameMoney, go.transform.position);
                        GameGlobal.me.MoneySetGame(visitfriendMsg.llReqUserGameMoney);
                    }
                    else if (visitfriendMsg.nVisitCashMoney > 0)
                    {
                        // The cash effect is drawn 180 units above the pressed button.
                        Vector3 cashEffectPos = new Vector3(go.transform.position.x, go.transform.position.y + 180, go.transform.position.z);
                        PlayCashEffect(visitfriendMsg.nVisitCashMoney, cashEffectPos);
                        GameGlobal.me.MoneySetCash(visitfriendMsg.llReqUserCashMoney);
                    }
                }
            }
            SoundManager.GetInstance().Play("fish_popup_close", false);
            PopupBasicM.DelInstance();
        }
        else if (go.name.EndsWith("_OK_ReleaseFish"))
        {
            SoundManager.GetInstance().Play("fish_button", false);
            PopupBasicM.DelInstance();

            // A release can reward an item (see OnNetReleaseFishFromAquarium), so if any of the
            // four bags is full the release is refused and a notice is shown instead.
            bool fullBag = (GameGlobal.me.CheckFull_FishBag() || GameGlobal.me.CheckFull_GeneralBag() || GameGlobal.me.CheckFull_PartsBag() || GameGlobal.me.CheckFull_FishConsumeBag());
            if (fullBag)
            {
                PopupBasicM.GetInstance().ShowModal(transform, cameraUI, this, ui, PopupBasicM.Layout.OK, true, false);
                PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 500);
                PopupBasicM.GetInstance().SetText("Notification", "Unable to release fish because your bag is full and cannot store any more items.\nPlease make space in your bag and try again.");
            }
            else
            {
                // Releases the fish currently selected in the list, not a stored sequence; a
                // selection of 0 or less sends nothing.
                long seq = fishListPanel.GetSelectedFishSequence();
                if (seq > 0)
                {
                    NetFish.instance.Send_ReleaseFishFromAquarium(currentAquariumSeq, seq);
                    ShowPopupLoading(true);
                }
            }
        }
        else if (go.name.EndsWith("_Cancel_ReleaseFish"))
        {
            SoundManager.GetInstance().Play("fish_button", false);
            PopupBasicM.DelInstance();
        }
    }

    public void OnInputEx_PopupBasicS(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            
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

    /// <summary>
    /// The top menu's Close button goes through the same priority chain as OnButtonClose.
    /// </summary>
    public void OnInputEx_PackTopMenu(GameObject go)
    {
        if (go.name.EndsWith("Close"))
        {
            OnButtonClose();
        }
    }

    /// <summary>
    /// On OK, sells either one fish or the whole item, depending on what the sell popup was opened
    /// for. The two-argument overload names the current aquarium and the fish, and the one-argument
    /// overload sells by item sequence. Both are answered by OnNetSaleAquariumFish, which tells
    /// them apart by bAll.
    /// </summary>
    public void OnInputEx_PopupAquariumSell(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            if (!Global.Debugging)
            {
                if (NetFish.instance.IsConnected())
                {
                    SoundManager.GetInstance().Play("fish_money", false);
                    if (PopupAquariumSell.GetInstance().isFish)
                    {
                        NetFish.instance.Send_SaleAquariumFish(currentAquariumSeq, PopupAquariumSell.GetInstance().itemSeqToSell);
                    }
                    else
                    {
                        NetFish.instance.Send_SaleAquariumFish(PopupAquariumSell.GetInstance().itemSeqToSell);
                    }
                    PopupAquariumSell.DelInstance();
                    ShowPopupLoading(true);
                }
            }
            SoundManager.GetInstance().Play("fish_button", false);
        }
        else if (go.name.EndsWith("Cancel"))
        {
            PopupAquariumSell.DelInstance();
            SoundManager.GetInstance().Play("fish_popup_close", false);
        }
    }

    /// <summary>
    /// On Set, makes the fish selected in the list the aquarium's profile fish;
    /// OnNetSetAquariumProfileFish closes the loading popup again.
    /// </summary>
    public void OnInputEx_PopupAquariumSetCancel(GameObject go)
    {
        if (go.name.EndsWith("Set"))
        {
            if (!Global.Debugging)
            {
                if (NetFish.instance.IsConnected())
                {
                    NetFish.instance.Send_SetAquariumProfileFish(currentAquariumSeq, fishListPanel.GetSelectedFishSequence());
                }
            }
            PopupAquariumSetCancel.DelInstance();
            ShowPopupLoading(true);
            SoundManager.GetInstance().Play("fish_button", false);
        }
        else if (go.name.EndsWith("Cancel"))
        {
            PopupAquariumSetCancel.DelInstance();
            SoundManager.GetInstance().Play("fish_popup_close", false);
        }
    }

    public void OnButtonClose()
    {
        OnButtonClose(true);
    }

    /// <summary>
    /// Close follows a fixed priority. Buddy mode and the open aquarium list both leave the scene,
    /// and an open rare market is closed. A preview returns to the list in Buy mode, and the plain
    /// aquarium view returns to it in View mode. For example, closing a preview that was opened
    /// from the Buy list goes back to that Buy list.
    /// </summary>
    public void OnButtonClose(bool playSound)
    {
        if (playSound)
            SoundManager.GetInstance().Play("fish_popup_close", false);

        if (GameGlobal.BuddyModeCheck())
            ExitAquarium();
        else if (aquariumList.IsShow)
            ExitAquarium();
        else if (rareFishMarket.IsShow)
            CloseRareFishMarket();
        else if (preview)
            PresentAquariumList(AquariumList.Mode.Buy);
        else
            PresentAquariumList();
    }

    /// <summary>
    /// Leaves the aquarium screen. Buddy mode goes back to the main scene. When the previous scene
    /// was a fishery, a special-map or competition fishery returns to the world map with the
    /// matching flag set, and any other fishery asks the server to enter it again. Otherwise the
    /// previous scene is loaded by name.
    /// </summary>
    public void ExitAquarium()
    {
        if (GameGlobal.BuddyModeCheck())
        {
            SceneUtility.LoadLevel("GameMainScene");
        }
        else if (GameState.m_strPreviousScene == "LoadFisheryScene")
        {
            bool bSpecial = false;
            // Stops at the first special map whose fishery id matches the selected point.
            foreach (CYLERIX_FISHING_SpecialMapInfo info in WorldMapData.m_specialMap)
            {
                if (info.nFisheryId == GameState.m_selectedFisheryPoint)
                {
                    bSpecial = true;
                    break;
                }
            }
            if (bSpecial)
            {
                CWorldMapScene.m_bSpecial = true;
                SceneUtility.LoadLevel("NewWorldMapScene");
                ResourceManager.GetInstance().Release(false);
                // false keeps the background object from being destroyed here; the call still
                // clears the fish and the aquarium state.
                UnloadAll(false);
            }
            else if (GameState.m_nCompetitionId != 0)
            {
                CWorldMapScene.m_bCompetition = true;
                SceneUtility.LoadLevel("NewWorldMapScene");
                ResourceManager.GetInstance().Release(false);
                UnloadAll(false);
            }
            else
            {
                // No scene is loaded on this path; the loading popup stays up until the fishery
                // entry reply arrives elsewhere.
                NetFish.instance.Send_Enter_FisheryInfo(GameState.m_selectedFisheryPoint, 0);
                if (!PopupLoading.IsExist())
                    ShowPopupLoading(true);
            }
        }
        else
        {
            SceneUtility.LoadLevel(GameState.m_strPreviousScene);
            ResourceManager.GetInstance().Release(false);
            UnloadAll(false);
        }
    }

    public void OnButtonListAquarium()
    {
        SoundManager.GetInstance().Play("fish_button", false);
        PresentAquariumList();
    }

    /// <summary>
    /// The rare fish market cannot be opened for a buddy's aquarium.
    /// </summary>
    public void OnButtonRareFishMarket()
    {
        if (GameGlobal.BuddyModeCheck())
        {
            return;
        }
        SoundManager.GetInstance().Play("fish_button", false);
        PresentRareFishMarket();
    }

    public void ShowAllFishes(bool show)
    {
        m_fishesRoot.SetActiveRecursively(show);
    }

    /// <summary>
    /// Opens a sell confirmation for one fish in the current aquarium. The price gets the daily
    /// bonus when today's featured fish type matches, using integer math: 1000 with a ratio of 20
    /// gives 1000*120/100 = 1200, and 999 with 15 gives 1148 because the fraction is dropped.
    /// Nothing happens if the aquarium, the fish or its type master is missing.
    /// </summary>
    public void SellFish(long fishSeq)
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                _FISHING_AquariumInfo ai = CurrentAquarium;
                if (ai == null)
                    return;

                _FishTankFishInfo fi = GameGlobal.me.GetAquariumFish(ai.llItemSeq, fishSeq);
                if (fi == null)
                    return;

                _FISH_TYPE_MAST fm = FishData.GetTypeMaster(fi.fishInfo.nFishType);
                if (fm == null)
                    return;

                long priceFish = fi.fishInfo.nSalePrice;
                if (GameGlobal.m_msgOneday != null && GameGlobal.m_msgOneday.nFishType == fi.fishInfo.nFishType)
                {
                    priceFish = fi.fishInfo.nSalePrice * (100 + GameGlobal.m_msgOneday.nFishAddValueRatio) / 100;
                }
                string body = string.Format("Sell your {0}?", fm.strFishName);

                // true marks this as a fish sale, so the OK handler uses the two-argument sale
                // overload.
                PopupAquariumSell.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui, body, string.Empty, fishSeq, true, priceFish, 0);

            }
        }
    }

    /// <summary>
    /// Opens the aquarium list in select mode; the aquarium the user picks comes back through
    /// OnSelectAquariumToMoveFish.
    /// </summary>
    public void SelectAquariumToMove()
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                PresentAquariumListSelect();
            }
        }
    }

    /// <summary>
    /// Opens the confirmation for making a fish the profile fish. fishSeq is used only to look up
    /// the name for the text; the Set handler sends the fish selected in the list.
    /// </summary>
    public void SetDelegateFish(long fishSeq)
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                _FISHING_AquariumInfo ai = CurrentAquarium;
                if (ai == null)
                    return;

                _FishTankFishInfo fi = GameGlobal.me.GetAquariumFish(ai.llItemSeq, fishSeq);
                if (fi == null)
                    return;

                _FISH_TYPE_MAST fm = FishData.GetTypeMaster(fi.fishInfo.nFishType);
                if (fm == null)
                    return;

                string body = string.Format("Set [#3f3f3fff]{0}\nas your [#377b9cff]favorite fish[#3f3f3fff]\non your Friends list?", fm.strFishName);

                PopupAquariumSetCancel.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui, body);
            }
        }
    }

    /// <summary>
    /// Asks for the current aquarium's gold production; nothing is sent when no aquarium is loaded.
    /// </summary>
    void SendAquariumProduceInfo()
    {
        if (currentAquariumSeq == 0)
            return;
        SendAquariumProduceInfo(currentAquariumSeq);
    }

    /// <summary>
    /// Overload for any aquarium, such as the target of a fish move. It is skipped for sequence 0,
    /// while debugging and in buddy mode. OnNetAquariumProduceInfo ignores replies for aquariums
    /// that are not loaded.
    /// </summary>
    void SendAquariumProduceInfo(long aquariumSeq)
    {
        if (aquariumSeq == 0)
            return;
        if (!Global.Debugging && !GameGlobal.BuddyModeCheck())
        {
            NetFish.instance.Send_AquariumProduceInfo(aquariumSeq);
        }
    }

    /// <summary>
    /// Asks to collect the gold stacked in the current aquarium; OnNetGetAquariumStackedPoint plays
    /// the coin effect and resets the panel.
    /// </summary>
    public void SendGetAquariumStackPoint()
    {
        if (currentAquariumSeq == 0)
            return;
        if (!Global.Debugging && !GameGlobal.BuddyModeCheck())
        {
            NetFish.instance.Send_GetAquariumStackPoint(currentAquariumSeq);
        }
    }

    /// <summary>
    /// Handles a sale reply. If the whole current aquarium was sold, the default aquarium is loaded
    /// in its place. If only fish were sold, those fish are removed from the scene when they
    /// belonged to the loaded aquarium. Money, the list and production data are then refreshed.
    /// Result codes 100 to 103 show specific messages (100 and 103 show the same one) and any other
    /// code shows a generic one.
    /// </summary>
    public override bool OnNetSaleAquariumFish(CYLERIX_FISHING_SaleAquariumFishToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            if (msg.bAll)
            {
                if (msg.llAquariumItemSeq == currentAquariumSeq)
                {                    
                    // This goes through the overload that takes the info object, so the main view
                    // is not presented again; currentAquariumSeq then becomes the default
                    // aquarium's sequence for the refresh calls below.
                    LoadBackground(GameGlobal.me.GetDefaultAquariumInfo());
                }
            }
            else
            {
                foreach (long fishSeq in msg.lstFishSeq)
                {
                    if (msg.llAquariumItemSeq == currentAquariumSeq)
                    {                        
                        FishManager.GetInstance().RemoveFishInAqua(fishSeq);
                    }
                }
                // false is passed to the fish list rebuild here, unlike the argument-free rebuild
                // after a fresh load.
                fishListPanel.BuildListFish(false);
            }
            if (PackMoney.IsExist())
            {
                PackMoney.instance.SetMoney(GameGlobal.me);
            }
            if (aquariumList.IsShow)
            {
                aquariumList.Refresh();
            }
            SendAquariumProduceInfo();
            SendAquariumSetCollectionProduceRefresh();
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("You cannot sell the Lv. 1 Aquarium."); 
        }
        else if (msg.nResult == 101)
        { 
            ShowPopupError("Aquarium Sale Error"); 
        }
        else if (msg.nResult == 102)
        { 
            ShowPopupError("You don't own this aquarium."); 
        }
        else if (msg.nResult == 103)
        { 
            ShowPopupError("You cannot sell the Lv. 1 Aquarium."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        return false;
    }

    /// <summary>
    /// On success, marks the fish named in the reply as the profile fish on the fish panel's
    /// button.
    /// </summary>
    public override bool OnNetSetAquariumProfileFish(CYLERIX_FISHING_SetAquariumProfileFishToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            fishPanel.SetDelegateButtonState(true, msg.llFishSeq);
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("Cannot set as favorite fish."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        return false;
    }

    /// <summary>
    /// Handles a fish move. The fish is removed from the scene only if it left the loaded aquarium.
    /// Production and set data are refreshed for both the source (current) and the target aquarium,
    /// and the target requests are skipped when its sequence is 0.
    /// </summary>
    public override bool OnNetAquariumMoveFish(CYLERIX_FISHING_AquariumMoveFishToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            if (msg.llCurrentAquariumItemSeq == currentAquariumSeq)
            {
                FishManager.GetInstance().RemoveFishInAqua(msg.llFishSeq);
            }
            fishListPanel.BuildListFish(false);
            SendAquariumProduceInfo();
            SendAquariumProduceInfo(msg.llTargetAquariumItemSeq);
            SendAquariumSetCollectionProduceRefresh();
            SendAquariumSetCollectionProduceRefresh(msg.llTargetAquariumItemSeq);
            if (aquariumList.IsShow)
                aquariumList.Refresh();
        }
        else if (msg.nResult == 100)
        {
            ShowPopupError("Cannot move to another aquarium.");
        }
        else if (msg.nResult == 101)
        {
            ShowPopupError("You cannot move fish \nto this aquarium because it is full.");
        }
        else if (msg.nResult == 102)
        {
            ShowPopupError("Cannot move to another aquarium.");
        }
        else
        {
            ShowPopupError("Invalid request.");
        }
        return false;
    }

    /// <summary>
    /// On a successful aquarium purchase, shows a confirmation and refreshes the list; the new
    /// aquarium is not loaded.
    /// </summary>
    public override bool OnNetBuyAquarium(CYLERIX_FISHING_BuyAquariumToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            PopupAquariumOK.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui, "Purchase complete.");
            if (aquariumList.IsShow)
                aquariumList.Refresh();
        }
        else if (msg.nResult == 100)
        {
            ShowPopupError("Invalid request.");
        }
        else if (msg.nResult == 101)
        { 
            ShowPopupError("Invalid request."); 
        }
        else if (msg.nResult == 102)
        { 
            ShowPopupError("Not enough money."); 
        }
        else if (msg.nResult == 103)
        { 
            ShowPopupError("You cannot purchase \nmore aquariums than your max limit."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        return false;
    }

    /// <summary>
    /// Closes the loading popup whatever the result, and refreshes the list on success.
    /// </summary>
    public override bool OnNetAquariumInfo(CYLERIX_FISHING_AquariumInfoToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            if (aquariumList.IsShow)
                aquariumList.Refresh();
        }
        return false;
    }

    /// <summary>
    /// Copies the server's game and cash totals and each returned item into the local user, then
    /// redraws the money pack; the loading popup is left as it is.
    /// </summary>
    public override bool OnNetBuyItemResult(CYLERIX_FISHING_BuyItemResultToC msg)
    {
        if (msg.nResult == 0)
        {
            GameGlobal.me.MoneySet(msg.llGameMoney, msg.llCashMoney);
            foreach (_FISHING_ITEM item in msg.lstItemList)
            {
                GameGlobal.me.UpdateItem(item);
            }
            if (PackMoney.IsExist())
            {
                PackMoney.instance.SetMoney(GameGlobal.me);
            }
        }
        return false;
    }

    /// <summary>
    /// Adds the sale's gold to the local balance and removes the sold item before the money pack is
    /// redrawn.
    /// </summary>
    public override bool OnNetSaleItemResult(CYLERIX_FISHING_SaleItemResultToC msg)
    {
        if (msg.nResult == 0)
        {
            GameGlobal.me.MoneyAddGame(msg.llSaleGameMoney);
            GameGlobal.me.Remove(msg.llItemSeq);
            if (PackMoney.IsExist())
            {
                PackMoney.instance.SetMoney(GameGlobal.me);
            }
        }
        return false;
    }

    /// <summary>
    /// Handles buying a fish into an aquarium. The fish is looked up in local data by the reply's
    /// aquarium and fish sequence. If it went into the loaded aquarium it is spawned, and all fish
    /// are then hidden because the purchase view keeps them hidden. The purchase view shows them
    /// again when it closes. The confirmation text appears only when the fish and its type master
    /// are found.
    /// </summary>
    public override bool OnNetBuyAquariumFish(CYLERIX_FISHING_BuyAquariumFishToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            _FishTankFishInfo movedFishInfo = GameGlobal.me.GetAquariumFish(msg.llAquariumItemSeq, msg.llFishSeq);
            if (currentAquariumSeq == msg.llAquariumItemSeq)
            {
                if (movedFishInfo != null)
                    FishManager.GetInstance().AddFishToAqua(movedFishInfo);
                ShowAllFishes(false);
            }
            fishListPanel.BuildListFish();
            // While the market is still open, the aquarium panels and gestures stay off; otherwise
            // OnFishListPanelOff shows them again.
            if (rareFishMarket.IsShow)
            {
                fishPanel.EnableTouchGestureForFish(false);
                EnableTouchGestureForAqua(false);
                fishListPanel.Show(false);
                productionPanel.Show(false);
                fishSetPanel.Show(false);
                ShowButtonUIOnOff(false);
            }
            else
            {
                OnFishListPanelOff();
            }
            if (PackMoney.IsExist())
            {
                PackMoney.instance.SetMoney(GameGlobal.me);
            }
            string aquariumName = GameGlobal.me.GetAquariumNickName(msg.llAquariumItemSeq);
            _FISH_TYPE_MAST fm = (movedFishInfo != null) ? FishData.GetTypeMaster(movedFishInfo.fishInfo.nFishType) : null;
            if (fm != null)
            {
                PopupAquariumOK.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui, string.Format("{0} is now stored in {1}", fm.strFishName, aquariumName));
            }
            SendAquariumProduceInfo();
            SendAquariumSetCollectionProduceRefresh();
            if (aquariumList.IsShow)
                aquariumList.Refresh();
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("Invalid request."); 
        }
        else if (msg.nResult == 101)
        { 
            ShowPopupError("You cannot buy fish for this aquarium because it is full.\nTry your purchase again\nin an aquarium with an available slot."); 
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("Not enough money."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        return false;
    }

    /// <summary>
    /// Applies the stacked gold, the delay and the production rate to the production panel, but
    /// only for the loaded aquarium and never in buddy mode.
    /// </summary>
    public override bool OnNetAquariumProduceInfo(CYLERIX_FISHING_AquariumProduceInfoToC msg)
    {
        if (msg.nResult == 0)
        {
            if (!GameGlobal.BuddyModeCheck() && msg.llAquariumItemSeq == currentAquariumSeq)
            {
                productionPanel.SetInfo(msg.dStackedValue, msg.nDelay, msg.fProduceValue);
            }
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("Invalid request."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        return false;
    }

    /// <summary>
    /// On success, plays the coin effect at the production panel with the collected amount and
    /// resets the panel if the reply is for the loaded aquarium. Production data is requested again
    /// whatever the result, so the panel resumes from the server's figures.
    /// </summary>
    public override bool OnNetGetAquariumStackedPoint(CYLERIX_FISHING_GetAquariumStackedPointToC msg)
    {
        if (msg.nResult == 0)
        {
            if (msg.llAquariumItemSeq == currentAquariumSeq)
            {
                PlayCoinEffect(msg.llGetGameMoney, productionPanel.GetCoinEffectPosition());
                productionPanel.Reset();
            }
            if (!GameGlobal.BuddyModeCheck())
            {
                if (PackMoney.IsExist())
                {
                    PackMoney.instance.SetMoney(GameGlobal.me);
                }
            }
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("Invalid request."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        SendAquariumProduceInfo();
        return false;
    }

    /// <summary>
    /// Refreshes the list after the profile aquarium changes, only for your own aquariums and only
    /// while the list is visible.
    /// </summary>
    public override bool OnNetSetAquariumProfileAquarium(CYLERIX_FISHING_SetAquariumProfileAquariumToC msg)
    {
        if (msg.nResult == 0)
        {
            if (!GameGlobal.BuddyModeCheck() && aquariumList.IsShow)
                aquariumList.Refresh();
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("Invalid request."); 
        }
        else
        { 
            ShowPopupError("Invalid request."); 
        }
        return false;
    }

    /// <summary>
    /// Shows or hides the single loading popup. Both directions check for it first, so repeated
    /// calls are harmless. There is no count of outstanding requests, so one hide removes it even
    /// if other requests are still waiting.
    /// </summary>
    public void ShowPopupLoading(bool show)
    {
        if (show)
        {
            if (!PopupLoading.IsExist())
                PopupLoading.Create(cameraUI, popupLoadingZ);
        }
        else
        {
            if (PopupLoading.IsExist())
                PopupLoading.DelInstance();
        }
    }

    /// <summary>
    /// Shows a small OK popup with no title and the given message at popupBasicSZ depth.
    /// </summary>
    public void ShowPopupError(string message)
    {
        PopupBasicS.GetInstance().ShowModal(transform, cameraUI, this, ui, PopupBasicS.Layout.OK, true, false);
        PopupBasicS.GetInstance().SetText(string.Empty, message);
        PopupBasicS.GetInstance().transform.localPosition = new Vector3(PopupBasicS.GetInstance().transform.localPosition.x, PopupBasicS.GetInstance().transform.localPosition.y, popupBasicSZ);
    }

    /// <summary>
    /// Hides the HUD for viewing. Fish gather in one position, gestures switch to capture mode, and
    /// each anchor turns 180° about Y over 0.5 s. One parameter table is reused: y is set to -180
    /// or 180 per target to pick the turn direction, and the completion callback is added only
    /// before the last tween. Input stays blocked until that callback runs.
    /// </summary>
    public void OnButtonUIOff()
    {
        FishManager.GetInstance().FishCollectOnePosition(true);
        TouchGestureForAqua.GetInstance().isCaptureMode = true;
        Hashtable tParam = new Hashtable();
        tParam["easetype"] = "easeInBack";
        tParam["y"] = 180.0f;
        tParam["time"] = 0.5f;
        tParam["islocal"] = true;
        if (PackMoney.IsExist())
        {
            tParam["y"] = -180.0f;
            iTween.RotateTo(PackMoney.instance.gameObject, tParam);
        }
        if (PackTopMenu.IsExist())
        {
            tParam["y"] = 180.0f;
            iTween.RotateTo(PackTopMenu.instance.gameObject, tParam);
        }
        iTween.RotateTo(leftTopAnchorFishSetPanel, tParam);
        iTween.RotateTo(rightTopAnchorTopMenu, tParam);
        tParam["y"] = -180.0f;
        iTween.RotateTo(leftBottomAnchorProductionPanel, tParam);
        iTween.RotateTo(leftBottomAnchorFishPanel, tParam);
        tParam["y"] = 180.0f;
        // All the tweens share the same duration, so the last one finishing is a fair signal that
        // the whole HUD has turned.
        tParam["oncomplete"] = "OnUIOff";
        tParam["oncompletetarget"] = gameObject;
        iTween.RotateTo(rightBottomAnchorFishListPanel, tParam);
        buttonUIOn.Hide(false);
        buttonUIOff.Hide(true);
        UIManager.instance.blockInput = true;
    }

    /// <summary>
    /// Called by name through the iTween completion callback on this GameObject, so renaming it
    /// breaks the unblock of input.
    /// </summary>
    public void OnUIOff()
    {
        UIManager.instance.blockInput = false;
    }

    /// <summary>
    /// Reverses OnButtonUIOff, turning every anchor back to 0° with the same easing. Input is not
    /// blocked on the way back.
    /// </summary>
    public void OnButtonUIOn()
    {
        FishManager.GetInstance().FishCollectOnePosition(false);
        TouchGestureForAqua.GetInstance().isCaptureMode = false;
        Hashtable tParam = new Hashtable();
        tParam["easetype"] = "easeInBack";
        tParam["y"] = 0.0f;
        tParam["time"] = 0.5f;
        tParam["islocal"] = true;
        if (PackMoney.IsExist())
        {
            iTween.RotateTo(PackMoney.instance.gameObject, tParam);
        }
        if (PackTopMenu.IsExist())
        {
            iTween.RotateTo(PackTopMenu.instance.gameObject, tParam);
        }
        iTween.RotateTo(leftTopAnchorFishSetPanel, tParam);
        iTween.RotateTo(rightTopAnchorTopMenu, tParam);
        iTween.RotateTo(leftBottomAnchorProductionPanel, tParam);
        iTween.RotateTo(rightBottomAnchorFishListPanel, tParam);
        iTween.RotateTo(leftBottomAnchorFishPanel, tParam);
        buttonUIOn.Hide(true);
        buttonUIOff.Hide(false);
    }

    /// <summary>
    /// Snaps the HUD to the turned-away pose with no animation; the screenshot path uses it so the
    /// UI is out of the captured frame.
    /// </summary>
    public void QuickUIOff()
    {
        Vector3 eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        if (PackMoney.IsExist())
        {
            PackMoney.instance.gameObject.transform.localEulerAngles = eulerAngles;
        }
        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.gameObject.transform.localEulerAngles = eulerAngles;
        }
        leftTopAnchorFishSetPanel.transform.localEulerAngles = eulerAngles;
        rightTopAnchorTopMenu.transform.localEulerAngles = eulerAngles;
        leftBottomAnchorProductionPanel.transform.localEulerAngles = eulerAngles;
        rightBottomAnchorFishListPanel.transform.localEulerAngles = eulerAngles;
        leftBottomAnchorFishPanel.transform.localEulerAngles = eulerAngles;
    }

    /// <summary>
    /// Snaps the HUD back to facing front with no animation; SetCaptureFlag(false) uses it after a
    /// capture.
    /// </summary>
    public void QuickUIOn()
    {
        Vector3 eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        if (PackMoney.IsExist())
        {
            PackMoney.instance.gameObject.transform.localEulerAngles = eulerAngles;
        }
        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.gameObject.transform.localEulerAngles = eulerAngles;
        }
        leftTopAnchorFishSetPanel.transform.localEulerAngles = eulerAngles;
        rightTopAnchorTopMenu.transform.localEulerAngles = eulerAngles;
        leftBottomAnchorProductionPanel.transform.localEulerAngles = eulerAngles;
        rightBottomAnchorFishListPanel.transform.localEulerAngles = eulerAngles;
        leftBottomAnchorFishPanel.transform.localEulerAngles = eulerAngles;
    }

    /// <summary>
    /// Shows the HUD toggle again in whatever state it was left. on is true only when the "UI on"
    /// button is visible and "UI off" is hidden, which means the HUD is currently off. If both are
    /// hidden, the HUD counts as on and the "UI off" button appears.
    /// </summary>
    public void ShowButtonUIOnOff(bool show)
    {
        bool on = false;
        if (show)
        {
            if (!buttonUIOn.IsHidden() && buttonUIOff.IsHidden())
                on = true;
            else
                on = false;
        }
        ShowButtonUIOnOff(show, on);
    }

    /// <summary>
    /// on true shows the button that brings the HUD back, on false shows the one that hides it, and
    /// show false hides both.
    /// </summary>
    public void ShowButtonUIOnOff(bool show, bool on)
    {
        if (show)
        {
            buttonUIOn.Hide(!on);
            buttonUIOff.Hide(on);
        }
        else
        {
            buttonUIOn.Hide(true);
            buttonUIOff.Hide(true);
        }
    }

    /// <summary>
    /// When a buddy's visit reply carries a gold or cash gift, shows a "Claim Gift" popup and
    /// caches the reply for the claim. The OK button gets a suffix so OnInputEx_PopupBasicM can
    /// recognise it. A reply without a gift shows nothing.
    /// </summary>
    public override bool OnNetVisitFriendAquarium(CYLERIX_FISHING_VisitFriendAquariumToC msg)
    {
        if (msg.nResult == 0)
        {
            if (msg.nVisitGameMoney > 0)
            {
                PopupBasicM.GetInstance().ShowModal(transform, cameraUI, this, ui, PopupBasicM.Layout.OK, false, false);
                PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 500);

                string title = "Thanks for\nvisiting my aquarium!!\nTake this as a token\nof my gratitude.";
                string name = string.Format("\n\nFrom [{0}]", GameGlobal.buddy.m_user.nick);
                PopupBasicM.GetInstance().SetText(title, name);
                PopupBasicM.GetInstance().SetOKButton("Claim Gift");
                PopupBasicM.GetInstance().AppendOKButtonName("_OK_VisitFriend");
                msgCache = msg;
            }
            else if (msg.nVisitCashMoney > 0)
            {
                PopupBasicM.GetInstance().ShowModal(transform, cameraUI, this, ui, PopupBasicM.Layout.OK, false, false);
                PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 500);

                string title = "Thanks for\nvisiting my aquarium!!\nTake this as a token\nof my gratitude.";
                string name = string.Format("\n\nFrom [{0}]", GameGlobal.buddy.m_user.nick);
                PopupBasicM.GetInstance().SetText(title, name);
                PopupBasicM.GetInstance().SetOKButton("Claim Gift");
                PopupBasicM.GetInstance().AppendOKButtonName("_OK_VisitFriend");
                msgCache = msg;
            }
        }
        return false;
    }

    public void AskToExtendSlot()
    {
        AskToExtendSlot(currentAquariumSeq);
    }

    /// <summary>
    /// Offers a slot extension for an aquarium. If there is no next upgrade (a next maximum of 0),
    /// or the slot count is already at the item's maximum, it only rebuilds the list, and in the
    /// second case only when that aquarium is loaded. The text shows how much the gold capacity
    /// grows: a maximum of 10000 and a next maximum of 15000 reads "5,000" with the N0 format.
    /// </summary>
    public void AskToExtendSlot(long itemSeq)
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                _FISHING_AquariumInfo ai = GameGlobal.me.GetAquariumInfoBySeq(itemSeq);
                if (ai == null)
                    return;

                if (ai.llProduceNextUpgradeMax == 0)
                {
                    fishListPanel.BuildListFish();
                    OnFishListPanelOff();
                    return;
                }

                _FISHING_ITEM_MAST im = ItemData.Get(ai.llAquariumItemId);
                if (im == null)
                    return;

                if (ai.nAquariumSize == im.nAquariumMaxSlotCnt)
                {
                    if (itemSeq == currentAquariumSeq)
                    {
                        fishListPanel.BuildListFish();
                        OnFishListPanelOff();
                    }
                    return;
                }

                PopupAquariumSlotExtend.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui,
                    string.Format("Expand {0} by  {1:D} slot(s)?", GameGlobal.me.GetAquariumNickName(itemSeq), im.nAddSlot),
                    string.Format("The max amount of gold your aquarium\ncan hold will be increased by {0:N0}.", ai.llProduceNextUpgradeMax - ai.llProduceMax),
                    ai.llAddSlotPrcGameMoney, ai.llAddSlotPrcCashMoney,
                    itemSeq);
            }
        }
    }

    /// <summary>
    /// Handles a slot extension reply. The list is rebuilt if the extended aquarium is loaded,
    /// money and the list are refreshed, and a completion popup appears unless one is already open.
    /// Production data is requested for the extended aquarium. Result codes other than 0 and 100 to
    /// 102 show nothing.
    /// </summary>
    public override bool OnNetAddAquariumSlot(CYLERIX_FISHING_AddAquariumSlotToC msg)
    {
        ShowPopupLoading(false);
        if (msg.nResult == 0)
        {
            if (msg.llAquariumSeq == currentAquariumSeq)
            {
                fishListPanel.BuildListFish();
                OnFishListPanelOff();
            }
            if (aquariumList.IsShow)
                aquariumList.Refresh();
            if (PackMoney.IsExist())
            {
                PackMoney.instance.SetMoney(GameGlobal.me);
            }
            if (!PopupAquariumOK.IsExist())
            {
                _FISHING_AquariumInfo ai = GameGlobal.me.GetAquariumInfoBySeq(msg.llAquariumSeq);
                if (ai != null)
                {
                    _FISHING_ITEM_MAST im = ItemData.Get(ai.llAquariumItemId);
                    if (im != null)
                    {
                        PopupAquariumOK.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, this, cameraUI, ui, string.Format("Slot expansion in {0} complete.", GameGlobal.me.GetAquariumNickName(ai.llItemSeq)));
                    }
                }
            }
            SendAquariumProduceInfo(msg.llAquariumSeq);
        }
        else if (msg.nResult == 100)
        { 
            ShowPopupError("You cannot sell the Lv. 1 Aquarium."); 
        }
        else if (msg.nResult == 101)
        { 
            ShowPopupError("Not enough money."); 
        }
        else if (msg.nResult == 102)
        { 
            ShowPopupError("Unable to add more slots."); 
        }
        return false;
    }

    /// <summary>
    /// Rebinds the state after the lobby is restored. If no aquarium can be resolved, popups are
    /// closed and the list is refreshed or the default aquarium is loaded. Otherwise the same
    /// background is kept and the fish are cleared and reloaded with the steps of UnloadFishes
    /// except the asset unload, followed by fresh production data.
    /// </summary>
    public override bool OnNetRestoreLobby(Lobby lobby)
    {
        if (GameGlobal.BuddyModeCheck())
        {
            currentUser = GameGlobal.buddy;
        }
        else
        {
            currentUser = GameGlobal.me;
        }

        if (PackMoney.IsExist())
        {
            PackMoney.instance.SetMoney(GameGlobal.me);
        }

        _FISHING_AquariumInfo ai = CurrentAquarium;
        if (ai == null)
        {
            HideAllPopups();
            if (aquariumList.IsShow)
                aquariumList.Refresh();
            else
                LoadBackground(GetDefaultAquarium());
        }
        else
        {
            HideAllPopups();
            // LoadFish, started below, hides this popup one frame after the fish are spawned.
            ShowPopupLoading(true);
            if (aquariumList.IsShow)
                aquariumList.Refresh();
            if (FishManager.GetInstance() != null)
                FishManager.GetInstance().RemoveAllFishInAqua();
            if (m_fishesRoot != null)
            {
                for (int i = 0; i < m_fishesRoot.transform.childCount; i++)
                {
                    Destroy(m_fishesRoot.transform.GetChild(i).gameObject);
                }
            }
            if (fishListPanel != null)
            {
                fishListPanel.ClearListFish();
            }
            StartCoroutine(LoadFish());
            SendAquariumProduceInfo();
            SendAquariumSetCollectionProduceRefresh();
        }   
        return false;
    }

    /// <summary>
    /// Closes every popup this scene can open, the rare market and the keepnet view, then returns
    /// gesture control to the aquarium. The market goes through OnButtonClose(false), which closes
    /// it because the market and the list are never shown together.
    /// </summary>
    void HideAllPopups()
    {
        if (PopupAquariumOK.IsExist())
            PopupAquariumOK.DelInstance();
        if (PopupAquariumSlotExtend.IsExist())
            PopupAquariumSlotExtend.DelInstance();
        if (PopupAquariumSetCancel.IsExist())
            PopupAquariumSetCancel.DelInstance();
        if (PopupBasicS.IsExist())
            PopupBasicS.DelInstance();
        if (PopupBasicM.IsExist())
            PopupBasicM.DelInstance();
        if (PopupGold.IsExist())
            PopupGold.DelInstance();
        if (PopupCash.IsExist())
            PopupCash.DelInstance();
        if (PopupAquariumFishSet.IsExist())
            PopupAquariumFishSet.DelInstance();
        if (PopupAquariumFishSetCollection.IsExist())
            PopupAquariumFishSetCollection.DelInstance();
        if (PopupAquariumFishSetMini.IsExist())
            PopupAquariumFishSetMini.DelInstance();
        if (rareFishMarket.IsShow)
            OnButtonClose(false);
        if (KeepnetScene.IsExist())
            KeepnetScene.DelInstance();
        ShowPopupLoading(false);
        EnableTouchGestureForAqua(true);
        fishPanel.EnableTouchGestureForFish(false);
    }

    /// <summary>
    /// For a positive amount, spawns the gold particles and a number showing the amount at the
    /// given position; zero or negative amounts do nothing. The coin sound plays only if the
    /// particle prefab has a ParticleSystem, and neither spawned object is destroyed here.
    /// </summary>
    public void PlayCoinEffect(long val, Vector3 position)
    {
        if (val > 0)
        {
            GameObject go = (GameObject)Instantiate(goldParticlePrefab);
            if (go != null)
            {
                go.transform.position = position;
                ParticleSystem ps = go.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    SoundManager.GetInstance().Play("fish_coin", false);
                    ps.Play();
                }
            }
            go = (GameObject)Instantiate(numberEffectPrefab);
            if (go != null)
            {
                go.transform.position = position;
                NumberEffect ne = go.GetComponent<NumberEffect>();
                if (ne != null)
                {
                    ne.PlayAnim(val);
                }
            }
        }
    }

    /// <summary>
    /// For a positive amount, spawns the cash effect, which a coroutine destroys after one second,
    /// and the amount number with an extra 100 argument.
    /// </summary>
    public void PlayCashEffect(long val, Vector3 position)
    {
        if (val > 0)
        {
            GameObject go = (GameObject)Instantiate(cashEffectPrefab);
            if (go != null)
            {
                go.transform.position = position;
                SoundManager.GetInstance().Play("fish_coin", false);
                StartCoroutine(OnCashEffectEnd(go));
            }
            go = (GameObject)Instantiate(numberEffectPrefab);
            if (go != null)
            {
                go.transform.position = position;
                NumberEffect ne = go.GetComponent<NumberEffect>();
                if (ne != null)
                {
                    ne.PlayAnim(val, 100.0f);
                }
            }
        }
    }

    /// <summary>
    /// The null check covers an effect that was already destroyed elsewhere during the one-second
    /// wait.
    /// </summary>
    IEnumerator OnCashEffectEnd(GameObject cashEffect)
    {
        yield return new WaitForSeconds(1.0f);
        if (cashEffect != null)
        {
            Destroy(cashEffect);
            cashEffect = null;
        }
    }

    /// <summary>
    /// Buddy mode and an open rare market both keep the production panel, the set panel and the HUD
    /// toggle hidden; otherwise all three are shown.
    /// </summary>
    void OnFishListPanelOff() // 어항이 선택되면 수정할 수 있는 UI만 보여준다
    {
        if (GameGlobal.BuddyModeCheck())
        {
            productionPanel.Show(false);
            fishSetPanel.Show(false);
            ShowButtonUIOnOff(false);
        }
        else if (rareFishMarket.IsShow)
        {
            productionPanel.Show(false);
            fishSetPanel.Show(false);
            ShowButtonUIOnOff(false);
        }
        else
        {
            productionPanel.Show(true);
            fishSetPanel.Show(true);
            ShowButtonUIOnOff(true);
        }
    }

    /// <summary>
    /// Shows the list-button tooltip only while it has not been dismissed (count 0) and hides it on
    /// its own after 10 s; any other call hides it.
    /// </summary>
    void ShowButtonListAquariumToolTip(bool show)
    {
        if (show && toolTipCount == 0)
        {
            toolTip.gameObject.SetActiveRecursively(true);
            toolTipText.Text = "Buy new aquariums and\n move/sell those you already own.";
            StartCoroutine(HideButtonListAquariumToolTip());
        }
        else
        {
            toolTip.gameObject.SetActiveRecursively(false);
        }
    }

    IEnumerator HideButtonListAquariumToolTip()
    {
        yield return new WaitForSeconds(10.0f);
        toolTip.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Opens the keepnet view over the aquarium. The money pack is removed and any old curtain is
    /// replaced by one 10 units beyond the UI camera's z. The keepnet is initialised with
    /// OnCloseKeepnet as its close callback, moved to local z -1000, and its camera is registered
    /// with UIManager so it receives input.
    /// </summary>
    public void OnButtonKeepnet()
    {
        SoundManager.GetInstance().Play("fish_button", false);

        if (PackMoney.IsExist())
            PackMoney.Destroy();

        if (keepnetCurtain != null)
        {
            Destroy(keepnetCurtain.gameObject);
            keepnetCurtain = null;
        }

        keepnetCurtain = Curtain.Create(cameraUI, transform, cameraUI.transform.position.z + 10);

        KeepnetScene.GetInstance().InitKeepnet(OnCloseKeepnet, true);       
        KeepnetScene.GetInstance().transform.localPosition = new Vector3(KeepnetScene.GetInstance().transform.localPosition.x, KeepnetScene.GetInstance().transform.localPosition.y, -1000.0f);
        UIManager.instance.AddCamera(KeepnetScene.GetInstance().m_cameraUI);
    }

    /// <summary>
    /// Restores the aquarium after the keepnet closes: music, curtain and fresh copies of both
    /// packs. If the list is showing it is presented again, which reapplies the list layout to the
    /// new packs and shows the keepnet's changes.
    /// </summary>
    void OnCloseKeepnet()
    {
        SoundManager.GetInstance().Play("fish_aquarium", true, true);
        if (keepnetCurtain != null)
        {
            Destroy(keepnetCurtain.gameObject);
            keepnetCurtain = null;
        }
        if (PackMoney.IsExist())
            PackMoney.Destroy();
        if (PackTopMenu.IsExist())
            PackTopMenu.Destroy();
        LoadPackTopMenu();
        LoadPackMoney();

        //어항 내 물고기 리스트 갱신
        if (aquariumList.IsShow)
        {
            PresentAquariumList();
        }
    }

    /// <summary>
    /// Spawns a fish moved from the keepnet tank when it landed in the loaded aquarium, then
    /// refreshes production, set and list data.
    /// </summary>
    public override bool OnNetMoveFromFishTankToAquarium(CYLERIX_FISHING_MoveFromFishTankToAquariumToC msg)
    {
        if (msg.nResult == 0)
        {
            if (msg.llItemSeq == currentAquariumSeq)
            {
                FishManager.GetInstance().AddFishToAqua(msg.fishInfo);
                fishListPanel.BuildListFish(false);
            }
            SendAquariumProduceInfo();
            SendAquariumSetCollectionProduceRefresh();
            if (aquariumList.IsShow)
                aquariumList.Refresh();
        }
        return false;
    }

    /// <summary>
    /// In preview, opens the small fish-set popup keyed by the item id; otherwise opens the full
    /// popup for the loaded aquarium, and does nothing if none is loaded. Hiding removes only the
    /// full popup.
    /// </summary>
    public void ShowPopupFishSet(bool show)
    {
        if (show)
        {
            if (preview)
            {
                PopupAquariumFishSetMini.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, null, cameraUI, ui);
                PopupAquariumFishSetMini.GetInstance().SetTargetAquarium(currentAquariumId);
            }
            else if (CurrentAquarium != null)
            {
                PopupAquariumFishSet.GetInstance().ShowModal(transform, popupDefaultLocalZOffset, null, cameraUI, ui);
                PopupAquariumFishSet.GetInstance().SetTargetAquarium(CurrentAquarium);
            }
        }
        else
        {
            PopupAquariumFishSet.DelInstance();
        }
    }

    /// <summary>
    /// Asks the server to recompute set-collection production for the current aquarium; skipped
    /// when none is loaded.
    /// </summary>
    void SendAquariumSetCollectionProduceRefresh()
    {
        if (currentAquariumSeq == 0)
            return;
        SendAquariumSetCollectionProduceRefresh(currentAquariumSeq);
    }

    /// <summary>
    /// Overload for a specific aquarium, skipped for sequence 0, while debugging and in buddy mode;
    /// the reply updates the fish set panel.
    /// </summary>
    void SendAquariumSetCollectionProduceRefresh(long aquariumSeq)
    {
        if (aquariumSeq == 0)
            return;
        if (!Global.Debugging && !GameGlobal.BuddyModeCheck())
        {
            NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquariumSeq);
        }
    }

    /// <summary>
    /// Claims the set-collection reward with the given master id for the current aquarium; an id of
    /// 0 or no loaded aquarium sends nothing.
    /// </summary>
    public void SendGetAquariumSetCollectionProduceItem(int mastId)
    {
        if (currentAquariumSeq == 0 || mastId == 0)
            return;
        if (!Global.Debugging && !GameGlobal.BuddyModeCheck())
        {
            NetFish.instance.Send_GetAquariumSetCollectionProduceItem(currentAquariumSeq, mastId);
        }
    }

    /// <summary>
    /// After a collect-all, sets the production panel to 0 if the loaded aquarium is among those
    /// collected; buddy mode ignores the reply.
    /// </summary>
    public override bool OnNetGetAquariumStackPointAll(CYLERIX_FISHING_GetAquariumStackPointAllToC msg)
    {
        if (msg.nResult == 0)
        {
            if (GameGlobal.BuddyModeCheck())
                return false;

            foreach (_FISHING_Aquarium_StackPoint stackInfo in msg.vecInfo)
            {
                if (stackInfo.llAquariumSeq == currentAquariumSeq)
                {
                    productionPanel.SetInfo(0);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Refreshes the fish set panel on success; returns true, unlike most reply handlers in this
    /// class.
    /// </summary>
    public override bool OnNetAquariumSetCollectionProduceRefresh(CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg)
    {
        if (msg.nResult == 0)
        {
            fishSetPanel.UpdateFishSet();
        }

        return true;
    }


    /// <summary>
    /// Starts a screenshot for sharing. The guard blocks repeated presses, the HUD is snapped away
    /// so it is not in the image, and the flag stays set until SetCaptureFlag(false) restores the
    /// HUD.
    /// </summary>
    public void OnButtonSNS()
    {
        if (m_bCaptured)
            return;

        SoundManager.GetInstance().Play("fish_button", false);

        m_bCaptured = true;
        QuickUIOff();
        ShowButtonUIOnOff(false);

        StartCoroutine(rdp());
    }

    public void SetCaptureFlag(bool bCaptured)
    {
        m_bCaptured = bCaptured;
        if (!bCaptured)
        {
            QuickUIOn();
            ShowButtonUIOnOff(true);
        }
    }

    /// <summary>
    /// Waits for the end of the frame so ReadPixels reads a finished frame rendered without the
    /// HUD, copies the whole screen into a new texture, uploads it with Apply, and hands it to the
    /// share popup placed at (470, -320).
    /// </summary>
    IEnumerator rdp()
    {
        yield return new WaitForEndOfFrame();

        Texture2D texture = new Texture2D(Screen.width, Screen.height);
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        texture.ReadPixels(rect, 0, 0, false);
        texture.Apply();

        PopupFacebook.GetInstance().SetImage(this.transform, cameraUI, texture);
        PopupFacebook.GetInstance().transform.localPosition = new Vector3(470.0f, -320.0f, popupDefaultLocalZOffset);
    }

    /// <summary>
    /// Gold-full events need no action here; set-collection events (including All) refresh the fish
    /// set panel.
    /// </summary>
    void OnAquariumEvent(AquariumManager.AquariumEvent eventType)
    {
        switch (eventType)
        {
            case AquariumManager.AquariumEvent.GoldFull:
                break;
            case AquariumManager.AquariumEvent.SetCollectionCompleted:
                fishSetPanel.UpdateFishSet();
                break;
            case AquariumManager.AquariumEvent.All:
                fishSetPanel.UpdateFishSet();
                break;
        }
    }

    /// <summary>
    /// Switches to the view of one aquarium: the list and market are hidden, and the fish and fish
    /// list are shown. In buddy mode, your own controls and the money pack are hidden, the list
    /// button moves into the keepnet button's spot, and the title shows the buddy's nickname. For
    /// your own aquariums, the controls return and the tooltip appears if it has not been seen.
    /// </summary>
    void PresentMainUI()
    {
        aquariumList.Show(false);
        fishListPanel.Show(true);
        rareFishMarket.Show(false);
        ShowAllFishes(true);

        buttonAquariumList.Hide(false);

        if (GameGlobal.BuddyModeCheck())
        {
            productionPanel.Show(false);
            fishSetPanel.Show(false);
            buttonKeepnet.Hide(true);
            buttonAquariumList.transform.localPosition = buttonKeepnet.transform.localPosition;
            buttonRareFishMarket.Hide(true);
            ShowButtonUIOnOff(false);
            ShowButtonListAquariumToolTip(false);
            if (PackMoney.IsExist())
            {
                PackMoney.instance.Show(false);
            }
            if (PackTopMenu.IsExist())
            {
                PackTopMenu.instance.SetLayout(PackTopMenu.Layout.BuddyAqua);
                PackTopMenu.instance.m_textTitle.Text = string.Format("[{0}]", GameGlobal.buddy.m_user.nick);
            }
        }
        else
        {
            productionPanel.Show(true);
            fishSetPanel.Show(true);
            buttonKeepnet.Hide(false);
            buttonRareFishMarket.Hide(false);
            ShowButtonUIOnOff(true);
            if (toolTipCount == 0)
            {
                ShowButtonListAquariumToolTip(true);
            }
            if (PackMoney.IsExist())
            {
                PackMoney.instance.SetLayout(PackMoney.Layout.Left, posOffsetForAquarium);
            }
            if (PackTopMenu.IsExist())
            {
                PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Aqua);
            }
        }

        fishPanel.EnableTouchGestureForFish(false);
        EnableTouchGestureForAqua(true);
    }

    void PresentAquariumList()
    {
        PresentAquariumList(AquariumList.Mode.View);
    }

    /// <summary>
    /// Switches to the aquarium list in the given mode. The fish are hidden and both gesture sets
    /// are off, and the money pack moves to the right of the title text. Opening the list marks the
    /// tooltip as seen and saves that to PlayerPrefs.
    /// </summary>
    void PresentAquariumList(AquariumList.Mode mode)
    {
        if (GameGlobal.BuddyModeCheck())
        {
            buttonAquariumList.Hide(true);
            buttonKeepnet.Hide(true);
            buttonRareFishMarket.Hide(true);
        }
        else
        {
            buttonAquariumList.Hide(true);
            buttonRareFishMarket.Hide(true);
            buttonKeepnet.Hide(false);
        }

        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.AquaList);
        }
        if (PackMoney.IsExist())
        {
            PackMoney.instance.SetLayout(PackMoney.Layout.Left, GetPosOffsetForAquariumList());
        }
        ShowAllFishes(false);
        aquariumList.Show(true, mode);
        rareFishMarket.Show(false);

        if (toolTipCount == 0)
        {
            toolTipCount = 1;
            PlayerPrefs.SetInt("ToolTip_ButtonListAquarium", 1);
            PlayerPrefs.Save();
        }
        ShowButtonListAquariumToolTip(false);
        fishListPanel.ShowToolTip(false);
        fishPanel.EnableTouchGestureForFish(false);
        EnableTouchGestureForAqua(false);
    }

    /// <summary>
    /// Same as the list view, but in select mode for moving a fish. It passes the selected fish's
    /// type to the list, and the keepnet button stays hidden in either mode.
    /// </summary>
    void PresentAquariumListSelect()
    {
        buttonAquariumList.Hide(true);
        buttonKeepnet.Hide(true);
        buttonRareFishMarket.Hide(true);

        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.AquaList);
        }
        if (PackMoney.IsExist())
        {
            PackMoney.instance.SetLayout(PackMoney.Layout.Left, GetPosOffsetForAquariumList());
        }
        ShowAllFishes(false);
        aquariumList.ShowSelect(true, fishListPanel.GetSelectedFishType());
        rareFishMarket.Show(false);

        if (toolTipCount == 0)
        {
            toolTipCount = 1;
            PlayerPrefs.SetInt("ToolTip_ButtonListAquarium", 1);
            PlayerPrefs.Save();
        }
        ShowButtonListAquariumToolTip(false);
        fishListPanel.ShowToolTip(false);
        fishPanel.EnableTouchGestureForFish(false);
        EnableTouchGestureForAqua(false);
    }

    /// <summary>
    /// Returns from the list to the aquarium view. Gesture control goes to the fish panel if it is
    /// open, otherwise to the aquarium. In buddy mode the list button again takes the keepnet
    /// button's place.
    /// </summary>
    public void CloseAquariumList()
    {       
        aquariumList.Show(false);
        rareFishMarket.Show(false);
        ShowAllFishes(true);

        buttonAquariumList.Hide(false);

        if (GameGlobal.BuddyModeCheck())
        {
            productionPanel.Show(false);
            fishSetPanel.Show(false);
            buttonKeepnet.Hide(true);
            buttonAquariumList.transform.localPosition = buttonKeepnet.transform.localPosition;
            buttonRareFishMarket.Hide(true);
            ShowButtonUIOnOff(false);
        }
        else
        {
            buttonKeepnet.Hide(false);
            buttonRareFishMarket.Hide(false);
        }

        ShowButtonListAquariumToolTip(false);
        fishListPanel.ShowToolTip(false);
        if (PackMoney.IsExist())
        {
            PackMoney.instance.SetLayout(PackMoney.Layout.Left, posOffsetForAquarium);
        }
        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Aqua);
            PackTopMenu.instance.m_buttonClose.Hide(false);
        }
        if (fishPanel.IsShow)
        {
            fishPanel.EnableTouchGestureForFish(true);
            EnableTouchGestureForAqua(false);
        }
        else
        {
            fishPanel.EnableTouchGestureForFish(false);
            EnableTouchGestureForAqua(true);
        }
    }

    /// <summary>
    /// Opens the rare fish market for your own aquarium. The aquarium panels, fish and gestures are
    /// hidden, and the money pack moves to its right-hand layout.
    /// </summary>
    void PresentRareFishMarket()
    {
        if (GameGlobal.BuddyModeCheck())
        {
            return;
        }
        buttonAquariumList.Hide(true);
        buttonRareFishMarket.Hide(true);
        buttonKeepnet.Hide(true);

        if (PackMoney.IsExist())
        {
            PackMoney.instance.SetLayout(PackMoney.Layout.Right);
        }
        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.RareShop);
        }
        ShowAllFishes(false);
        aquariumList.Show(false);
        rareFishMarket.Show(true);
        ShowButtonListAquariumToolTip(false);
        fishListPanel.ShowToolTip(false);
        fishListPanel.Show(false);
        productionPanel.Show(false);
        fishSetPanel.Show(false);
        ShowButtonUIOnOff(false);

        fishPanel.EnableTouchGestureForFish(false);
        EnableTouchGestureForAqua(false);
    }

    /// <summary>
    /// Closes the market back to the aquarium view. If the fish detail panel is open, the list,
    /// production and set panels stay hidden and gestures go to the fish; otherwise the full
    /// aquarium HUD returns.
    /// </summary>
    void CloseRareFishMarket()
    {
        aquariumList.Show(false);
        rareFishMarket.Show(false);
        ShowAllFishes(true);

        buttonAquariumList.Hide(false);
        buttonKeepnet.Hide(false);
        buttonRareFishMarket.Hide(false);

        ShowButtonListAquariumToolTip(false);
        fishListPanel.ShowToolTip(false);

        if (PackMoney.IsExist())
        {
            PackMoney.instance.SetLayout(PackMoney.Layout.Left, posOffsetForAquarium);
        }
        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Aqua);
        }

        if (fishPanel.IsShow)
        {
            fishPanel.EnableTouchGestureForFish(true);
            EnableTouchGestureForAqua(false);
            fishListPanel.Show(false);
            productionPanel.Show(false);
            fishSetPanel.Show(false);
            ShowButtonUIOnOff(false);
        }
        else
        {
            fishPanel.EnableTouchGestureForFish(false);
            EnableTouchGestureForAqua(true);
            fishListPanel.Show(true);
            productionPanel.Show(true);
            fishSetPanel.Show(true);
            ShowButtonUIOnOff(true);
        }
    }

    /// <summary>
    /// Sets the top buttons for a list mode. The market button is hidden in every mode, and only
    /// View mode for your own aquariums keeps the keepnet button.
    /// </summary>
    public void SetTopButtonsLayout(AquariumList.Mode mode)
    {
        buttonRareFishMarket.Hide(true);

        Debug.Log("SetTopButtonsLayout : " + mode.ToString());

        switch (mode)
        {
            case AquariumList.Mode.View:
                buttonAquariumList.Hide(true);
                if (GameGlobal.BuddyModeCheck())
                {
                    buttonKeepnet.Hide(true);
                }
                else
                {
                    buttonKeepnet.Hide(false);
                }
                break;
            case AquariumList.Mode.Buy:
            case AquariumList.Mode.Sell:
            case AquariumList.Mode.Select:
                buttonAquariumList.Hide(true);
                buttonKeepnet.Hide(true);
                break;
        }
    }

    /// <summary>
    /// Sends the move of the selected fish from the loaded aquarium to the chosen one and closes
    /// the list at once; OnNetAquariumMoveFish handles the result.
    /// </summary>
    public void OnSelectAquariumToMoveFish(long aquariumSeq)
    {
        NetFish.instance.Send_AquariumMoveFish(currentAquariumSeq, aquariumSeq, fishListPanel.GetSelectedFishSequence());
        ShowPopupLoading(true);
        CloseAquariumList();
    }

    /// <summary>
    /// Shows the preview of an aquarium that is not owned: there are no fish, fish list, production
    /// panel or money pack, but the set panel stays visible. The title is the item's name followed
    /// by "Preview", or "Preview" alone if the item is not found.
    /// </summary>
    void PresentPreviewUI()
    {
        aquariumList.Show(false);
        fishListPanel.Show(false);
        rareFishMarket.Show(false);
        ShowAllFishes(false);

        buttonAquariumList.Hide(true);
        productionPanel.Show(false);
        fishSetPanel.Show(true);
        buttonKeepnet.Hide(true);
        buttonRareFishMarket.Hide(true);
        ShowButtonUIOnOff(false);
        ShowButtonListAquariumToolTip(false);

        if (PackMoney.IsExist())
        {
            PackMoney.instance.Show(false);
        }
        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.AquaList);
            PackTopMenu.instance.m_buttonClose.Hide(false);
            _FISHING_ITEM_MAST im = ItemData.Get(currentAquariumId);
            if (im == null)
                PackTopMenu.instance.m_textTitle.Text = "[#00ffffff]Preview";
            else
                PackTopMenu.instance.m_textTitle.Text = im.strItemName + " [#00ffffff]Preview";
        }

        fishPanel.EnableTouchGestureForFish(false);
        EnableTouchGestureForAqua(true);
    }

    /// <summary>
    /// Refreshes the list after a rename if it is visible; returns true, like the set-collection
    /// refresh handler.
    /// </summary>
    public override bool OnNetAquariumChangeName(CYLERIX_FISHING_AquariumChangeNameToC msg)
    {
        if (msg.nResult == 0)
        {
            if (aquariumList.IsShow)
                aquariumList.Refresh();
        }
        return true;
    }

    /// <summary>
    /// Opens a Release/Cancel confirmation for a fish in the loaded aquarium, with button suffixes
    /// that OnInputEx_PopupBasicM recognises. fishSeq is used only for the checks; the confirmed
    /// release sends the fish selected in the list.
    /// </summary>
    public void ReleaseFish(long fishSeq)
    {
        if (!Global.Debugging)
        {
            if (NetFish.instance.IsConnected())
            {
                _FISHING_AquariumInfo ai = CurrentAquarium;
                if (ai == null)
                    return;

                _FishTankFishInfo fi = GameGlobal.me.GetAquariumFish(ai.llItemSeq, fishSeq);
                if (fi == null)
                    return;

                _FISH_TYPE_MAST fm = FishData.GetTypeMaster(fi.fishInfo.nFishType);
                if (fm == null)
                    return;

                PopupBasicM.GetInstance().ShowModal(transform, cameraUI, this, ui, PopupBasicM.Layout.Two, false, false);
                PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 500);
                
                string title = "Release";
                string name = "Releasing certain fish may reward you with a special item.\nWould you like to release this fish?";
                PopupBasicM.GetInstance().SetText(title, name);
                PopupBasicM.GetInstance().SetButton("Release", "Cancel");
                PopupBasicM.GetInstance().AppendButtonName("_OK_ReleaseFish", "_Cancel_ReleaseFish");
            }
        }
    }
    
    /// <summary>
    /// Handles a release. Released fish are removed from the scene if they were in the loaded
    /// aquarium, and the list is rebuilt. An item reward shows the landing popup, whose OK goes to
    /// OnInputEx_PopupLanding; otherwise a no-item notice appears. Any failure shows a generic
    /// error.
    /// </summary>
    public override bool OnNetReleaseFishFromAquarium(CYLERIX_FISHING_ReleaseFishFromAquariumToC msg)
    {
        ShowPopupLoading(false);

        if (msg.nResult == 0)
        {
            foreach (long fishSeq in msg.lstFishSeq)
            {
                if (msg.llAquariumItemSeq == currentAquariumSeq)
                {
                    FishManager.GetInstance().RemoveFishInAqua(fishSeq);
                }
            }
            fishListPanel.BuildListFish(false);

            if (msg.lstItemId.Count > 0 && msg.lstItemCnt.Count > 0)
            {
                PopupLanding.GetInstance().ShowModal(ui, cameraUI, this.transform, this, PopupLanding.Type.Item);
                // Only the first reward id and the first count are shown; if the reply lists two
                // items, the second is not displayed.
                PopupLanding.GetInstance().SetItem(msg.lstItemId.First.Value, msg.lstItemCnt.First.Value);
            }
            else
            {
                PopupBasicM.GetInstance().ShowModal(transform, cameraUI, this, ui, PopupBasicM.Layout.OK, false, false);
                PopupBasicM.GetInstance().transform.localPosition = new Vector3(PopupBasicM.GetInstance().transform.localPosition.x, PopupBasicM.GetInstance().transform.localPosition.y, 500);
                PopupBasicM.GetInstance().SetText(string.Empty, "You released the fish.\nIt swam away happily,\nbut you didn't get an item!");
            }
            
            if (aquariumList.IsShow)
                aquariumList.Refresh();
            SendAquariumProduceInfo();
            SendAquariumSetCollectionProduceRefresh();
        }
        else
        {
            ShowPopupError("Invalid request.");
        }

        return true;
    }

    /// <summary>
    /// Places the money pack just right of the top menu title: the title's x plus its width plus a
    /// 10-unit gap. A title at x 120 with corners at -50 and 90 gives 120 + 140 + 10 = 270. Without
    /// a top menu the fixed list offset is used.
    /// </summary>
    float GetPosOffsetForAquariumList()
    {
        float ret = 0f;
        if (PackTopMenu.IsExist())
        {
            ret = PackTopMenu.instance.m_textTitle.transform.localPosition.x + (PackTopMenu.instance.m_textTitle.BottomRight.x - PackTopMenu.instance.m_textTitle.TopLeft.x) + 10.0f;
        }
        else
        {
            ret = posOffsetForAquariumList;
        }
        return ret;
    }
}
