/*
 * Runs a sliding quest panel for the current fishery. Setup registers the panel with NetFish and
 * stores the camera, fishery id and tutorial flag, and Start then requests quest progress unless a
 * tutorial is showing. OnNetQuestProgressInfo rebuilds m_lstquestProgress from QuestData in four
 * kinds (1 main for this fishery, 2 mini-game, 0 one-day, 4 sub). PackQuestDisplay turns that list
 * into rows, and the handler may then open a quest content popup for a quest that is open but not
 * yet accepted. OnNetLandingQuestProgressInfo updates progress counts in place. Destroy calls
 * ReleaseHandler so NetFish stops calling the panel. The open or closed state of the slide is kept
 * in PlayerPrefs under "PackQuest".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the quest panel: the quest id, its target count and the current gain count, the
/// message to show, and nQuestKind, the section the row belongs to. nTagetId is filled only for
/// one-day quests.
/// </summary>
public class QuestProgres
{
    public int nId;

    public long nTagetId;
    public int nTargetCnt;
    public int nTargetGainCnt;
    public int nQuestKind;
    public string strQuestPopMsg;

    public int nQuestType;
}

public class PackQuest : MonoBehaviourPack
{
    protected static PackQuest s_instance = null;
    public static PackQuest instance { get { return s_instance; } }
	public static bool IsExist() { if(null == s_instance){ return false; } return true; }
    
    public UIButtonScaleEx m_buttonOpen = null;
    public UIButtonScaleEx m_buttonClose = null;

    public GameObject m_objQuest = null;
    
    // 우리낚시터 명
    public SpriteText m_stIslandName = null;
    
    public CScrollList m_QuestListCtrl = null;
    public GameObject m_QuestListItem = null;

    /// <summary>
    /// Camera passed in by Setup and used as the parent camera of the loading popup.
    /// </summary>
    Camera m_camera = null;
    int m_nFisheryId;

    bool m_bShowTutorial = false;
    
    /// <summary>
    /// Rebuilt on every progress reply. Rows appear in the order they were added, and
    /// PackQuestDisplay draws them grouped by nQuestKind.
    /// </summary>
    LinkedList<QuestProgres> m_lstquestProgress = new LinkedList<QuestProgres>();
    /// <summary>
    /// X offset of the slide while the panel is open. The closed state uses offset 0.
    /// </summary>
    float m_fDeltaPosX = -305.9f;
    /// <summary>
    /// Text colours for main and mini-game rows and for sub-quest rows. Each is joined onto the
    /// front of the row text as a string.
    /// </summary>
    Color m_mainQuestColor = new Color(253.0f / 255.0f, 250.0f / 255.0f, 47.0f / 255.0f, 1.0f);
    Color m_subQuestColor = new Color(126.0f / 255.0f, 238.0f / 255.0f, 1.0f, 1.0f);
    
    //-----------------------------------------------
    public static PackQuest Create( Transform parent )
    {
        Object pfb = Resources.Load("Prefab/Pack/Pack Quest");
        s_instance = CUtility.Instantiate<PackQuest>(pfb);
        s_instance.transform.parent = parent;
        pfb = null;
        return s_instance;
    }

    //-----------------------------------------------
    public static PackQuest Create( Transform parent, Camera cam, UIInputEx recv, int nFisheryId, bool bShowTutorial)
    {
        PackQuest inst = Create(parent);
        // Setup has to run before Start, which expects the buttons to be wired and the NetFish
        // handler to be registered.
        inst.Setup(cam, recv, nFisheryId, bShowTutorial);

        return inst;
    }

    //-----------------------------------------------
    public static void Destroy()
    {
        // Expects a live instance, because s_instance is used with no check. Releasing the handler
        // first stops later network callbacks from reaching the destroyed panel.
        s_instance.ReleaseHandler();

        GameObject.Destroy(s_instance.gameObject);
        s_instance = null;                
    }
    
    //-----------------------------------------------
    public override void OnDestroy()
    {
        base.OnDestroy();
        if (null != s_instance && s_instance == this)
        {
            s_instance = null;
        }
    }

    //-----------------------------------------------
    public override void Awake()
    {
        base.Awake();
    }

    //-----------------------------------------------
    public override void Start()
    {
        // During a tutorial no request is sent, so the list stays empty.
        if (!m_bShowTutorial)
        {
            ReqToServerQuest();
        }

        int nClosed = PlayerPrefs.GetInt("PackQuest");
        // A competition always starts the panel closed. Otherwise the stored flag decides, and a
        // stored 0 or a missing key opens it. OnInputEx is called with the button objects so it
        // runs the same code as a real press.
        if (GameState.m_nCompetitionId != 0)
        {
            OnInputEx(m_buttonClose.gameObject);
        }
        else if (nClosed != 0)
        {
            OnInputEx(m_buttonClose.gameObject);
        }
        else
        {
            OnInputEx(m_buttonOpen.gameObject);
        }
    }
    
    public void SetIslandName(string name)
    {
    	m_stIslandName.Text = name;
    }
    
    public void Setup(Camera cam, UIInputEx recv, int nFisheryId, bool bShowTutorial)
    {
        NetFish.instance.HandlerAdd(this);
        
        	m_camera	= cam;
        
        p_recv = recv;
        m_slide.SetCamera(cam);
        
        m_nFisheryId = nFisheryId;
        m_bShowTutorial = bShowTutorial;
        
        m_buttonOpen.scriptToInvokeEx		= this;
        m_buttonClose.scriptToInvokeEx		= this;
        // The open button starts hidden. Start then picks the real state through OnInputEx.
        m_buttonOpen.Hide( true );
    }

    //REQ_FISHING_QUEST_PROGRESS_INFO
    public void ReqToServerQuest()
    {
        // Without a connection nothing is sent and no loading popup is shown. The popup is removed
        // when the reply arrives in OnNetQuestProgressInfo.
        if (NetFish.instance.IsConnected()) 
        {	
            //loading
            PopupLoading.Create(m_camera, transform, -100f);

            NetFish.instance.Send_QuestProgressInfo(0);
        }
    }

    public override bool OnNetQuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToC msg)
    {
        if (PopupLoading.IsExist())
            PopupLoading.DelInstance();

        // The reply message is not read; the rows come from QuestData's lists.
        m_lstquestProgress.Clear();
        
        foreach(_FISHING_QuestProgressInfoGroupbyFisheryPoint mainProgress in QuestData.m_lstMainQuestProgressInfo)
        {
            _FISHING_FisheryPointMastInfo fisheryInfo = RegionData.GetFisheryPoint(mainProgress.nFisheryId);
        	// Takes the group of this fishery, unless that fishery is a mini-game, and adds only
        	// its first open and accepted quest. The outer break stops after the matching group.
        	if(mainProgress.nFisheryId == m_nFisheryId && fisheryInfo.nFisheryType != (int)FisheryType.MINI_GAME)
        	{
                foreach (_FISHING_QuestProgressInfo questProgress in mainProgress.lstProgressInfo)
                {
                    if (questProgress.bOpen && questProgress.bAccept)
                    {
                        _FISHING_QuestMastInfo questMasterInfo = QuestData.GetQuestInfo(questProgress.nId);
                        if (questMasterInfo != null)
                        {
                            QuestProgres quest = new QuestProgres();
                            quest.nQuestKind = 1;
                            quest.nTargetCnt = questMasterInfo.nTargetCnt;
                            quest.nTargetGainCnt = questProgress.nTargetGainCnt;
                            quest.strQuestPopMsg = questMasterInfo.strQuestPopMsg;
                            quest.nQuestType = questMasterInfo.nQuestType;
                            quest.nId = questMasterInfo.nId;

                            m_lstquestProgress.AddLast(quest);
                        }
                        break;
                    }
                }
                break;
        	}
        }

        foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint mainProgress in QuestData.m_lstMainQuestProgressInfo)
        {
            _FISHING_FisheryPointMastInfo fisheryInfo = RegionData.GetFisheryPoint(mainProgress.nFisheryId);
            // Adds the first open and accepted quest of the first mini-game group found.
            if (fisheryInfo.nFisheryType == (int)FisheryType.MINI_GAME)
            {
                foreach (_FISHING_QuestProgressInfo questProgress in mainProgress.lstProgressInfo)
                {
                    if (questProgress.bOpen && questProgress.bAccept)
                    {
                        _FISHING_QuestMastInfo questMasterInfo = QuestData.GetQuestInfo(questProgress.nId);
                        if (questMasterInfo != null)
                        {
                            QuestProgres quest = new QuestProgres();
                            quest.nQuestKind = 2;
                            quest.nTargetCnt = questMasterInfo.nTargetCnt;
                            quest.nTargetGainCnt = questProgress.nTargetGainCnt;
                            quest.strQuestPopMsg = questMasterInfo.strQuestPopMsg;
                            quest.nQuestType = questMasterInfo.nQuestType;
                            quest.nId = questMasterInfo.nId;

                            m_lstquestProgress.AddLast(quest);
                        }
                        break;
                    }
                }
                break;
            }
        }

        int nOneDeyQuestCount = 0;
        foreach (_FISHING_QuestProgressInfo questProgress in QuestData.m_lstOnedayQuestProgressInfo)
        {
            // Every open one-day quest is added, whether accepted or not, and is counted for the
            // new-quest badge.
            if (questProgress.bOpen)
            {
                {
                    _FISHING_QuestMastInfo questMasterInfo = QuestData.GetQuestInfo(questProgress.nId);
                    if (questMasterInfo != null)
                    {
                        QuestProgres quest = new QuestProgres();
                        quest.nQuestKind = 0;
                        quest.nTagetId = questMasterInfo.nTargetId;
                        quest.nTargetCnt = questMasterInfo.nTargetCnt;
                        quest.nTargetGainCnt = questProgress.nTargetGainCnt;
                        quest.strQuestPopMsg = questMasterInfo.strQuestPopMsg;
                        quest.nQuestType = questMasterInfo.nQuestType;
                        quest.nId = questMasterInfo.nId;
                        m_lstquestProgress.AddLast(quest);
                        nOneDeyQuestCount++;
                    }
                }
            }
        }
        
        foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup questGroup in QuestData.m_lstSubQuestProgressInfo)
        {
            foreach (_FISHING_QuestProgressInfo questProgress in questGroup.lstProgressInfo)
            {
                // Each sub-quest group adds at most one row: its first accepted, open and not
                // cleared quest.
                if (questProgress.bAccept == true && questProgress.bOpen && !questProgress.bClear)
                {
                    _FISHING_QuestMastInfo questMasterInfo = QuestData.GetQuestInfo(questProgress.nId);
                    if (questMasterInfo != null)
                    {
                        QuestProgres quest = new QuestProgres();
                        quest.nQuestKind = 4;
                        quest.nTargetCnt = questMasterInfo.nTargetCnt;
                        quest.nTargetGainCnt = questProgress.nTargetGainCnt;
                        quest.strQuestPopMsg = questMasterInfo.strQuestPopMsg;
                        quest.nQuestType = questMasterInfo.nQuestType;
                        quest.nId = questMasterInfo.nId;
                        m_lstquestProgress.AddLast(quest);
                    }
                    break;
                }
            }
        }
        
        PackQuestDisplay();
        m_QuestListCtrl.RepositionItems();
        
        int nQuestNewCount = PlayerPrefs.GetInt("QuestNewCount");
        // The stored badge count is replaced only when it is above zero, so a cleared badge stays
        // cleared. A stored 3 with 2 open one-day quests becomes 2.
        if (nQuestNewCount > 0)
        {
            nQuestNewCount = nOneDeyQuestCount;
            PackTopMenu.instance.SetNewQuestCount(nQuestNewCount, false);
            PlayerPrefs.SetInt("QuestNewCount", nQuestNewCount);
            PlayerPrefs.Save();
        }

        _FISHING_QuestMastInfo NewQuest = null;
        foreach(_FISHING_QuestProgressInfoGroupbyFisheryPoint mainProgress in QuestData.m_lstMainQuestProgressInfo)
        {
            // This search has no fishery-type check. Because the inner break only leaves the
            // master-list loop, the last open, unaccepted main-group quest in this fishery's list
            // is the one kept.
            if (mainProgress.nFisheryId == m_nFisheryId)
            {
                foreach (_FISHING_QuestProgressInfo questProgress in mainProgress.lstProgressInfo)
                {
                    if (!questProgress.bAccept && questProgress.bOpen)
                    {
                        foreach (_FISHING_QuestMastInfo questMasterInfo in QuestData.m_lstQuest)
                        {
                            if (questProgress.nId == questMasterInfo.nId)
                            {
                                if (questMasterInfo.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN)
                                {
                                    NewQuest = questMasterInfo;
                                    break;
                                }
                            }
                        }
                    }
                }
                break;
            }
        }

        if (NewQuest != null)
        {
            GameObject pfb = Resources.Load("Prefab/Popup/Popup Quest Content") as GameObject;
            if (pfb != null)
            {
                GameObject questWindow = Instantiate(pfb) as GameObject;
                questWindow.GetComponent<PopupQuestContent>().ShowGlobal(NewQuest, 0, QuestListItemData.QUEST_STATE.READY);
                questWindow.GetComponent<PopupQuestContent>().SetServerMsgParent(transform);
                questWindow.transform.localPosition = new Vector3(questWindow.transform.localPosition.x,
                     questWindow.transform.localPosition.y, 100);
            }
            // Once a main quest is found the handler returns here, even if the prefab failed to
            // load, so the later searches do not run.
            return true;
        }


        foreach(_FISHING_QuestProgressInfoGroupbyFisheryPoint mainProgress in QuestData.m_lstMainQuestProgressInfo)
        {
            if (RegionData.GetFisheryPoint(mainProgress.nFisheryId).nFisheryType == (int)FisheryType.MINI_GAME)
            {
                int nIndexQuest = 0;
                foreach (_FISHING_QuestProgressInfo questProgress in mainProgress.lstProgressInfo)
                {
                    if (questProgress.bAccept == false && questProgress.bOpen)
                    {
                        if (nIndexQuest == 0)
                        {
                            continue;
                        }

                        foreach (_FISHING_QuestMastInfo questMasterInfo in QuestData.m_lstQuest)
                        {
                            if (questProgress.nId == questMasterInfo.nId)
                            {
                                if (questMasterInfo.nQuestGroup == (int)QuestData.QuestType.GROUP_MAIN)
                                {
                                    NewQuest = questMasterInfo;
                                    break;
                                }
                            }
                        }
                    }
                    nIndexQuest++;
                }
                break;
            }
        }

        if (NewQuest != null)
        {
            GameObject pfb = Resources.Load("Prefab/Popup/Popup Quest Content") as GameObject;
            if (pfb != null)
            {
                GameObject questWindow = Instantiate(pfb) as GameObject;
                questWindow.GetComponent<PopupQuestContent>().ShowGlobal(NewQuest, 0, QuestListItemData.QUEST_STATE.READY);
                questWindow.GetComponent<PopupQuestContent>().SetServerMsgParent(transform);
                questWindow.transform.localPosition = new Vector3(questWindow.transform.localPosition.x,
                    questWindow.transform.localPosition.y, 100);

                // Here the return happens only after the popup is created. If the prefab fails to
                // load, the sub-quest search runs next.
                return true;
            }
        }

        foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup questGroup in QuestData.m_lstSubQuestProgressInfo)
        {
            int nIndexQuest = 0;
            foreach (_FISHING_QuestProgressInfo questProgress in questGroup.lstProgressInfo)
            {
                if (questProgress.bAccept == false && questProgress.bOpen)
                {
                    if (nIndexQuest == 0)
                    {
                        continue;
                    }

                    _FISHING_QuestMastInfo questMasterInfo = QuestData.GetQuestInfo(questProgress.nId);
                    // Only masters with nQuestGroup above 99 qualify, and the first match ends
                    // both loops.
                    if (questMasterInfo != null && questMasterInfo.nQuestGroup > 99)
                    {
                        NewQuest = questMasterInfo;
                        break;
                    }
                }
                nIndexQuest++;
            }

            if (NewQuest != null) 
            {
                break;
            }
        }

        // Skipped while GameState.m_bExistSubQuestReadyPopup is set. Unlike the two popups above,
        // this one also gets SetSubQuestAccept.
        if (NewQuest != null && !GameState.m_bExistSubQuestReadyPopup) 
        {
            GameObject pfb = Resources.Load("Prefab/Popup/Popup Quest Content") as GameObject;
            if (pfb != null)
            {
                GameObject questWindow = Instantiate(pfb) as GameObject;
                questWindow.GetComponent<PopupQuestContent>().ShowGlobal(NewQuest, 0, QuestListItemData.QUEST_STATE.READY);
                questWindow.GetComponent<PopupQuestContent>().SetServerMsgParent(transform);
                questWindow.GetComponent<PopupQuestContent>().SetSubQuestAccept();
                questWindow.transform.localPosition = new Vector3(questWindow.transform.localPosition.x,
                    questWindow.transform.localPosition.y, 100);
            }
        }

        return true;
    }
    
    public void PackQuestDisplay()
    {
    	// The list is rebuilt from scratch in a fixed order: main rows, mini-game rows, one-day
    	// rows, then sub rows.
    	m_QuestListCtrl.ClearList(true);
    	
		float height = m_QuestListItem.transform.GetComponent<UIListItem>().height;
		Vector3 size = ( m_QuestListItem.transform.GetComponent<BoxCollider>() as BoxCollider).size;
		Vector3 center = ( m_QuestListItem.transform.GetComponent<BoxCollider>() as BoxCollider).center;
		string questContent = string.Empty;
	
        bool bExistMainQ = false;
        foreach (QuestProgres quest in m_lstquestProgress)
        {
            if (quest.nQuestKind == 1)
            {
                questContent = quest.strQuestPopMsg;

                UIListItem item = m_QuestListCtrl.CreateItem(m_QuestListItem) as UIListItem;
                // The quest master info is stored on the row. OnSelectQuest reads it back when the
                // row is tapped.
                item.data = QuestData.GetQuestInfo(quest.nId);

                SpriteText stQC = item.transform.FindChild("QuestContent").GetComponent<SpriteText>();
                stQC.Text = m_mainQuestColor + questContent;

                item.transform.FindChild("QuestCnt").GetComponent<SpriteText>().Text =
                    m_mainQuestColor + quest.nTargetGainCnt.ToString() + "/" + quest.nTargetCnt.ToString();

                // The height is fixed before CalcEdges and CalcSize so that they and
                // RepositionItems use the resized row.
                ResizeItemHeight(item, stQC);
                item.CalcEdges();
                item.CalcSize();

                bExistMainQ = true;
            }
        }

        // When there is no main quest, an empty row keeps the section's place. It has no data, so
        // tapping it does nothing in OnSelectQuest.
        if (!bExistMainQ)
        {
            UIListItem item = m_QuestListCtrl.CreateItem(m_QuestListItem) as UIListItem;
            item.transform.FindChild("QuestContent").GetComponent<SpriteText>().Text = string.Empty;
            item.transform.FindChild("QuestCnt").GetComponent<SpriteText>().Text = string.Empty;
        }

//      * 피로그 메인퀘스트 처리
        bool bMiniQuestExist = false;
        foreach (QuestProgres quest in m_lstquestProgress)
        {
            if (quest.nQuestKind == 2)
            {
                questContent = quest.strQuestPopMsg;

                UIListItem item = m_QuestListCtrl.CreateItem(m_QuestListItem) as UIListItem;

                item.data = QuestData.GetQuestInfo(quest.nId);
                SpriteText stQC = item.transform.FindChild("QuestContent").GetComponent<SpriteText>();
                stQC.Text = m_mainQuestColor + questContent;

                item.transform.FindChild("QuestCnt").GetComponent<SpriteText>().Text =
                    m_mainQuestColor + quest.nTargetGainCnt.ToString() + "/" + quest.nTargetCnt.ToString();

                bMiniQuestExist = true;

                ResizeItemHeight(item, stQC);
                item.CalcEdges();
                item.CalcSize();
            }
        }

        // Same empty-row rule for the mini-game section.
        if (!bMiniQuestExist)
        {
            UIListItem item = m_QuestListCtrl.CreateItem(m_QuestListItem) as UIListItem;
            item.transform.FindChild("QuestContent").GetComponent<SpriteText>().Text = string.Empty;
            item.transform.FindChild("QuestCnt").GetComponent<SpriteText>().Text = string.Empty;
        }
        
        //원데이
        foreach (QuestProgres quest in m_lstquestProgress)
        {
            if (quest.nQuestKind == 0)
            {
                questContent = quest.strQuestPopMsg;

                UIListItem item = m_QuestListCtrl.CreateItem(m_QuestListItem) as UIListItem;
                item.data = QuestData.GetQuestInfo(quest.nId);

                // One-day rows are drawn without a colour prefix.
                item.transform.FindChild("QuestContent").GetComponent<SpriteText>().Text = questContent; 

                item.transform.FindChild("QuestCnt").GetComponent<SpriteText>().Text =
                    quest.nTargetGainCnt.ToString() + "/" + quest.nTargetCnt.ToString();

                ResizeItemHeight(item, item.transform.FindChild("QuestContent").GetComponent<SpriteText>());
                item.CalcEdges();
                item.CalcSize();
            }
        }
    	
    	//서브 퀘스트
   		foreach (QuestProgres quest in m_lstquestProgress)
        {
            if (quest.nQuestKind == 4)
            {
                questContent = quest.strQuestPopMsg;
                 
                UIListItem item = m_QuestListCtrl.CreateItem(m_QuestListItem) as UIListItem;
                item.data = QuestData.GetQuestInfo(quest.nId);
                SpriteText stQC = item.transform.FindChild("QuestContent").GetComponent<SpriteText>();
                // Sub-quest rows use the second colour to set them apart from main rows.
                stQC.Text = m_subQuestColor + questContent;

                item.transform.FindChild("QuestCnt").GetComponent<SpriteText>().Text =
                    m_subQuestColor + quest.nTargetGainCnt.ToString() + "/" + quest.nTargetCnt.ToString();

                ResizeItemHeight(item, stQC);
                item.CalcEdges();
                item.CalcSize();
            }
        }
    	
    	m_QuestListCtrl.RepositionItems();
    }

    //-----------------------------------------------
    public void Hide( bool bHide )
    {
        if (bHide)
        {
            // Turns the whole panel hierarchy off or on, children included.
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            gameObject.SetActiveRecursively(true);
        }
    }

    //-----------------------------------------------
    public override void OnInputEx(GameObject go)
    {
        if(go.name.EndsWith("Close")){
        	// Closing during a competition does not change the stored preference, because Start
        	// already forces the panel closed in that case.
        	if(GameState.m_nCompetitionId == 0)	{ PlayerPrefs.SetInt("PackQuest", 1); }
        	
        	m_buttonClose.Hide( true );
        	m_buttonOpen.Hide( false );		
        	// Offset 0 is the closed position; opening slides by m_fDeltaPosX.
        	m_slide.SetPositionOffset(new Vector2(0.0f, 0.0f));
        }else if(go.name.EndsWith("Open")){	
        	PlayerPrefs.SetInt("PackQuest", 0);
			
			m_buttonClose.Hide( false );
        	m_buttonOpen.Hide( true );		
        	m_slide.SetPositionOffset(new Vector2(m_fDeltaPosX, 0.0f));
        }
        
		base.OnInputEx( go );
    }
    
    //-----------------------------------------------
    public void ReleaseHandler()
    {
        // Drops the scene references and unregisters from NetFish. Destroy calls this before
        // destroying the object.
        m_buttonOpen = null;
        m_buttonClose = null;
        m_objQuest = null;
        m_QuestListCtrl = null;
        m_QuestListItem = null;
        NetFish.instance.HandlerRemove(this);
    }
    
    //REQ_FISHING_QUEST_ACCEPT
    private void SendQuestAccept(int nQuestId)
    { 
        // When there is no connection the accept request is dropped without notice.
        if (NetFish.instance.IsConnected()){
            NetFish.instance.Send_QuestAccept( nQuestId );
        }
    }

    public override bool OnNetLandingQuestProgressInfo(CYLERIX_FISHING_LandingQuestProgressInfoToC msg)
    {
        // Matches each update to a row by quest id and overwrites its gain count. Ids with no row
        // are ignored.
        foreach (_FISHING_Landing_QuestProgressInfo pgInfo in msg.vecInfo)
        {
            foreach (QuestProgres quest in m_lstquestProgress)
            {
                if (quest.nId == pgInfo.nId)//nId is QuestId
                {
                    quest.nTargetGainCnt = pgInfo.nProgressCnt;
                    break;
                }
            }
        }

        // The list is redrawn only when the message carried at least one entry.
        if (msg.vecInfo.Count > 0)
        {
            PackQuestDisplay();
        }

        return false;
    }

    public override bool OnNetQuestAccept(CYLERIX_FISHING_QuestAcceptToC msg)
    {
        // Result 0 needs no action. 101 and any other code are only logged.
        if (msg.nResult == 0)
        {
            //success
        }
        else if (msg.nResult == 101)
        {
            Debug.LogError("============= not open quest or not Clear quest");
        }
        else
        {
            Debug.LogError("============= msg.nResult : " + msg.nResult);
        }
        return false;
    }

    private void OnSelectQuest()
    {
        UIListItem item = m_QuestListCtrl.SelectedItem as UIListItem;
        // The row data is the master info stored by PackQuestDisplay. Empty section rows have
        // none, so the method returns.
        _FISHING_QuestMastInfo questMasterInfo = (_FISHING_QuestMastInfo)item.data;

        if (questMasterInfo == null)
            return;

        // If the quest has no row in m_lstquestProgress, the popup shows a gain count of 0.
        int nTargetGainCnt = 0;
        foreach (QuestProgres quest in m_lstquestProgress)
        {
            if (quest.nId == questMasterInfo.nId)
            {
                nTargetGainCnt = quest.nTargetGainCnt;
                break;
            }
        }

        GameObject pfb = Resources.Load("Prefab/Popup/Popup Quest Content") as GameObject;
        if (pfb != null)
        {
            GameObject questWindow = Instantiate(pfb) as GameObject;
            questWindow.GetComponent<PopupQuestContent>().ShowGlobal(questMasterInfo, nTargetGainCnt, QuestListItemData.QUEST_STATE.ING);
            questWindow.GetComponent<PopupQuestContent>().SetServerMsgParent(transform);
            questWindow.transform.localPosition = new Vector3(questWindow.transform.localPosition.x,
                 questWindow.transform.localPosition.y, 100);
        }

        if (GUIManager.GetInstance() != null)
        {
        	// Opening the popup also stops the casting gauge when a GUIManager exists.
        	GUIManager.GetInstance().StopCastingGauge();
        }
    }
    
    private void ResizeItemHeight(UIListItem item, SpriteText text)
    {
        // The line count is one plus the number of '\n' in DisplayString, the text after wrapping.
        int nEnterCnt = 1;
        int nIndex = -1;


        while (true)
        {
            nIndex = text.DisplayString.IndexOf('\n', nIndex + 1);
            if (nIndex == -1)
                break;
            nEnterCnt++;
        }

        if (nEnterCnt > 1)
        {
            // The height grows by 0.8 per line. A 40-high row with 3 lines becomes 40 × 3 × 0.8 =
            // 96. One-line rows are left unchanged.
            item.height = item.height * nEnterCnt * 0.8f;
            Vector3 size = (item.collider as BoxCollider).size;
            size.y = item.height;
            (item.collider as BoxCollider).size = size;

            Vector3 center = (item.collider as BoxCollider).center;
            // Centring the collider at minus half the height keeps its top at the row origin, so
            // it grows downward. With a height of 96 the centre is at -48.
            center.y = -(item.height / 2);
            (item.collider as BoxCollider).center = center;
        }
    }
}
