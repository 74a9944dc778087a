/*
 * Runs a singleton quest popup with three tabs: daily quests, main quests grouped by fishery
 * point, and sub-quest groups. Start registers the popup with NetFish and asks the server for
 * quest progress, and OnNetQuestProgressInfo then rebuilds whichever tab m_btnState names and
 * refreshes any open detail view. Picking a row in the shared main list stores its group, slides
 * the main view out and the sub view in with iTween, and the slide's completion callback fills the
 * detail list through a coroutine. The two animation flags make the tab, close and previous
 * buttons ignore clicks while a list is filling. UIManager.blockInput is raised on selection and
 * lowered when the last detail row starts animating. Abandoning a sub-quest goes through a
 * PopupBasicS dialog, then OnInputEx and OnNetSubQuestGiveup.
 */
using CC;
using System.Collections;
using UICSharp.Lib.Core;
using UnityEngine;

public class PopupQuest : MonoBehaviourEx
{
    #region -variable

    /// <summary>
    /// Set by ShowModal to the camera transform; Start adds its local x and y to the popup's
    /// position, so ShowModal must run before Start.
    /// </summary>
    private Transform m_basicTransform;
    private Camera m_camera;

    /// <summary>
    /// The two panels slide horizontally: the main view rests at x 0 and hides at x -1000, and the
    /// sub view shows at x 0 and hides at x 1200.
    /// </summary>
    public GameObject m_mainView;
    public GameObject m_subView;

    public GameObject m_dayQuestInfo;
    public SpriteText m_dayQuestText;
    public SpriteText m_dayQuestSubTitle;
    public GameObject m_mainQuestInfo;

    public UIButton m_btnTab1;
    public UIButton m_btnTab2;
    public UIButton m_btnTab3;

    /// <summary>
    /// m_listCtrlDay serves tab 1, m_listCtrlMain is shared by tabs 2 and 3, and
    /// m_listCtrlMainQuest is the detail list inside the sub view.
    /// </summary>
    public CScrollList m_listCtrlDay;
    public CScrollList m_listCtrlMain;
    public CScrollList m_listCtrlMainQuest;
    public GameObject m_listItemQuest;
    public GameObject m_listItemMain;
    public GameObject m_listItemMainSelect;
    public GameObject m_listItemDelete;

    public SpriteText m_subQuestText;
    public GameObject m_objSubQuestInfo;

    public SpriteText m_subviewFisheryName;
    public SpriteText m_subviewFisheryProgressText;
    public SpriteText m_subviewPoint;

    /// <summary>
    /// When set through SetReqToParentEndMsg, Destroy sends "PopupQuestEnd" to the parent
    /// transform.
    /// </summary>
    private bool m_bSendParentEndMsg = false;

    private enum BTN_TAB_STATE
    {
        BTN_TAB1=0,
        BTN_TAB2,
        BTN_TAB3,
    }

    /// <summary>
    /// Holds the current tab. It decides which group type item.data is cast to on selection, which
    /// detail filler runs, and which tab the server reply rebuilds. It starts as BTN_TAB1 because
    /// that value is 0.
    /// </summary>
    private BTN_TAB_STATE m_btnState;

    /// <summary>
    /// The fishery group picked on tab 2. While it is non-null, the main list fills without slide
    /// animations, and each server reply swaps it for the fresh group with the same nFisheryId.
    /// ShowMainView and a disconnected SetSubViewData clear it.
    /// </summary>
    private _FISHING_QuestProgressInfoGroupbyFisheryPoint m_subviewListData;
    /// <summary>
    /// The fishery group the sub view shows once the slide finishes; set by ShowSubView and cleared
    /// by ShowMainView.
    /// </summary>
    private _FISHING_QuestProgressInfoGroupbyFisheryPoint m_fisheryPointData;

    /// <summary>
    /// The sub-quest group picked on tab 3; each server reply swaps it for the fresh group with the
    /// same nGroupId.
    /// </summary>
    private _FISHING_QuestPrgressInfoGroupbySubQuestGroup m_subviewListSubQuest;
    /// <summary>
    /// The sub-quest group the sub view shows; its nGroupId is what the give-up request sends.
    /// </summary>
    private _FISHING_QuestPrgressInfoGroupbySubQuestGroup m_subviewSubQuest;

    /// <summary>
    /// Set after a successful give-up so the next progress reply returns true once, then resets.
    /// </summary>
    private bool m_bSubQuestGiveUp = false;
    /// <summary>
    /// True while InsertItemMainQuest or InsertItemSubQuest is filling m_listCtrlMain; the tab and
    /// close buttons do nothing meanwhile.
    /// </summary>
    private bool m_bMainFisheryItemAni = false;
    /// <summary>
    /// True while a detail-list coroutine runs; the previous button does nothing meanwhile.
    /// </summary>
    private bool m_bMainQuestItemAni = false;

    /// <summary>
    /// Length of each row animation and also the pause between rows, so five rows take about 0.75 s
    /// to arrive.
    /// </summary>
    private float m_itemAniSecond = 0.15f;
    /// <summary>
    /// Set by UpdateSubView so a refill after a server reply adds rows with no scale animation and
    /// no waits; both detail coroutines reset it at the end.
    /// </summary>
    private bool m_bUpdateSubview = false;

    /// <summary>
    /// Turned into text by string concatenation and placed between the completed count and the "/"
    /// in the progress labels.
    /// </summary>
    private Color m_effectColor = new Color(0.7254902f, 0.36078432f, 0.06666667f, 1.0f);
    #endregion

    #region -singleton

    protected static PopupQuest m_instance = null;
    /// <summary>
    /// Instantiates the popup prefab on first use only. Callers follow with ShowModal, because
    /// Start reads m_camera and m_basicTransform.
    /// </summary>
    public static PopupQuest GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupQuest>("Prefab/Popup/Popup Quest");
        }
        return m_instance;
    }
    /// <summary>
    /// Nulls the reference after destroying the popup, so the next GetInstance builds a fresh one.
    /// </summary>
    public static void DelInstance()
    {
        if (null != m_instance)
        {
            m_instance.Destroy();
            m_instance = null;
        }
    }

    /// <summary>
    /// Sends the parent message first, then drops references and releases list items, and only then
    /// destroys the object. Destroying it triggers OnDestroy, which unregisters from NetFish.
    /// </summary>
    public virtual void Destroy()
    {
        if (m_bSendParentEndMsg)
        {
            // Goes through m_instance rather than this, which is the same object on the
            // DelInstance path; the parent is the one given to ShowModal.
            m_instance.transform.parent.SendMessage("PopupQuestEnd");
        }

        ReleaseHandler();

        Destroy(gameObject);
    }

    #endregion

    #region - CsBehaviour

    void OnDestroy()
    {
        // Balances the HandlerAdd in Start, so no server reply reaches a destroyed popup.
        NetFish.instance.HandlerRemove(this);
    }

    public static bool IsExist()
    {
        if (null == m_instance)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Positions the popup, adds the curtain, and registers for network replies before loading
    /// data, so the reply to the request has a handler. It also resets the new-quest badge.
    /// </summary>
    void Start()
    {
        // Offsets the popup by the camera's local position; with the popup at (0, 0) and the
        // camera at (300, 50), the popup ends at (300, 50) with z unchanged.
        if (m_basicTransform != null)
        {
            transform.localPosition = new Vector3(transform.localPosition.x + m_basicTransform.localPosition.x,
                transform.localPosition.y + m_basicTransform.localPosition.y, transform.localPosition.z);
        }

        Curtain curtain = Curtain.Create(m_camera, transform, 0.0f);
        curtain.SetAlpha(0.4f);

        if (m_dayQuestText != null)
        {
            Color effectColor = new Color(0.70980394f, 0.14117648f, 0.011764706f, 1.0f);
            // The Color is concatenated as text just before the second sentence.
            m_dayQuestText.Text = "Daily quests refresh every morning at 6 AM(GMT +8).\n" + effectColor + "Once daily quests are refreshed,\nrewards from previous quests cannot be claimed.";
        }

        //Tab1
        NetFish.instance.HandlerAdd(this);
        // When connected, the list is requested and the reply calls OnBtnTab1 because m_btnState
        // is still BTN_TAB1. Otherwise tab 1 is filled at once from cached QuestData.
        if (NetFish.instance.IsConnected())
        {
            ReqQuestListToServer();
        }
        else
        {
            OnBtnTab1();
        }

        // Opening the popup counts as seeing all new quests, so the stored count and both top-bar
        // badges go to zero.
        PlayerPrefs.SetInt("QuestNewCount", 0);
        PlayerPrefs.Save();

        if (PackTopMenu.IsExist())
        {
            PackTopMenu.instance.SetNewQuestCount(0, false);
        }
        if (PackGameMainTop.IsExist())
        {
            PackGameMainTop.instance.SetNewQuestCount(0, false);
        }
    }

    /// <summary>
    /// The loading popup sits at z -100, and OnNetQuestProgressInfo removes it when the reply
    /// arrives.
    /// </summary>
    public void ReqQuestListToServer()
    {
        PopupLoading.Create(m_camera, transform, -100.0f);
        NetFish.instance.Send_QuestProgressInfo(0);
    }
    /// <summary>
    /// Writes through m_instance, so it must be called on the singleton. The camera is also handed
    /// to the content popups this popup opens.
    /// </summary>
    public void ShowModal(Transform parent, Camera cam)
    {
        m_camera = cam;
        m_instance.transform.parent = parent;
        m_basicTransform = cam.transform;
    }

    public void SetReqToParentEndMsg()
    {
        m_bSendParentEndMsg = true;
    }

    /// <summary>
    /// Placeholder rows never get data assigned, so mast is null for them and nothing opens. A
    /// disconnected client also opens nothing.
    /// </summary>
    void OnSelectListDay()
    {
        UIListItem item = (UIListItem)m_listCtrlDay.SelectedItem;
        QuestListItemData.QUEST_STATE state = item.GetComponent<QuestListItemData>().m_state;

        _FISHING_QuestMastInfo mast = (_FISHING_QuestMastInfo)item.data;

        if (NetFish.instance.IsDisconnected())
        {
            return;
        }

        if (mast != null)
        {
            GameObject prefabPopup = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");

            if (prefabPopup != null)
            {
                GameObject objPopup = (GameObject)Instantiate(prefabPopup);
                int nTargetCount = item.GetComponent<QuestListItemData>().m_nTargetGainCount;
                objPopup.GetComponent<PopupQuestContent>().ShowModal(m_camera, transform, mast, nTargetCount, item.GetComponent<QuestListItemData>().m_state);
                // Cleared or rewarded quests open in a finished mode through SetStopFinish.
                if (state == QuestListItemData.QUEST_STATE.CLEAR || state == QuestListItemData.QUEST_STATE.COMPLETE)
                {
                    objPopup.GetComponent<PopupQuestContent>().SetStopFinish();
                }
                // z -20 keeps the content popup in front of the list rows, which sit at z -1.
                objPopup.transform.localPosition = new Vector3(objPopup.transform.localPosition.x, objPopup.transform.localPosition.y, -20.0f);
            }
        }
    }

    void OnBtnTab1()
    {
        // The sound plays before the animation check, so clicks during a fill are heard but
        // otherwise ignored.
        SoundManager.GetInstance().Play("fish_tab", false, false, false);

        // All three tabs are ignored while the main list is still sliding items in, which avoids
        // two coroutines filling m_listCtrlMain at once.
        if (m_bMainFisheryItemAni)
        {
            return;
        }

        // The active tab's button is disabled so it cannot be pressed again, and the other two are
        // re-enabled.
        m_btnTab1.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        m_btnTab2.SetControlState(UIButton.CONTROL_STATE.NORMAL);
        m_btnTab3.SetControlState(UIButton.CONTROL_STATE.NORMAL);

        m_mainQuestInfo.SetActiveRecursively(false);
        m_dayQuestInfo.SetActiveRecursively(true);
        InsertItemDayQuest();

        m_btnState = BTN_TAB_STATE.BTN_TAB1;
    }

    void OnBtnTab2()
    {
        SoundManager.GetInstance().Play("fish_tab", false, false, false);

        if (m_bMainFisheryItemAni)
        {
            return;
        }

        m_btnTab1.SetControlState(UIButton.CONTROL_STATE.NORMAL);
        m_btnTab2.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        m_btnTab3.SetControlState(UIButton.CONTROL_STATE.NORMAL);

        m_dayQuestInfo.SetActiveRecursively(false);
        m_mainQuestInfo.SetActiveRecursively(true);

        m_subQuestText.Hide(true);
        m_objSubQuestInfo.SetActiveRecursively(false);
        // Tab 2 uses the full-height list (420 viewable at y -39.88) and hides the sub-quest info
        // block. Tab 3 shrinks the same list to 240 at y -134.32 to make room for that block.
        m_listCtrlMain.viewableArea.y = 420.0f;
        CUtility.SetLocalYPosition(m_listCtrlMain.gameObject, -39.87924f);
        StartCoroutine(InsertItemMainQuest());

        m_btnState = BTN_TAB_STATE.BTN_TAB2;
    }

    void OnBtnTab3()
    {
        SoundManager.GetInstance().Play("fish_tab", false, false, false);

        if (m_bMainFisheryItemAni)
        {
            return;
        }
        m_btnTab1.SetControlState(UIButton.CONTROL_STATE.NORMAL);
        m_btnTab2.SetControlState(UIButton.CONTROL_STATE.NORMAL);
        m_btnTab3.SetControlState(UIButton.CONTROL_STATE.DISABLED);

        m_dayQuestInfo.SetActiveRecursively(false);
        m_mainQuestInfo.SetActiveRecursively(true);

        m_listCtrlMain.viewableArea.y = 240.0f;
        CUtility.SetLocalYPosition(m_listCtrlMain.gameObject, -134.3152f);

        m_subQuestText.Hide(true);
        m_objSubQuestInfo.SetActiveRecursively(true);
        StartCoroutine(InsertItemSubQuest());

        m_btnState = BTN_TAB_STATE.BTN_TAB3;
    }

    /// <summary>
    /// The list is cleared before the disconnect check, so an offline client sees an empty tab.
    /// Only quests whose master has nQuestGroup 1 get rows, and nIndex counts only those rows.
    /// State priority is reward, then clear, then not open, else in progress; a quest with both
    /// bClear and bReward is COMPLETE.
    /// </summary>
    void InsertItemDayQuest()
    {
        m_listCtrlDay.ClearList(true);

        if (NetFish.instance.IsDisconnected())
        {
            return;
        }

        int nIndex = 1;
        foreach (_FISHING_QuestProgressInfo progressInfo in QuestData.m_lstOnedayQuestProgressInfo)
        {
            _FISHING_QuestMastInfo mast = QuestData.GetQuestInfo(progressInfo.nId);

            if (mast != null && mast.nQuestGroup == 1)
            {
                UIListItem item = (UIListItem)m_listCtrlDay.CreateItem(m_listItemQuest);
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -1.0f);
                item.data = mast;
                QuestListItemData.QUEST_STATE state = QuestListItemData.QUEST_STATE.ING;
                if (progressInfo.bReward)
                {
                    state = QuestListItemData.QUEST_STATE.COMPLETE;
                }
                else if (progressInfo.bClear)
                {
                    state = QuestListItemData.QUEST_STATE.CLEAR;
                }
                else if (!progressInfo.bOpen)
                {
                    state = QuestListItemData.QUEST_STATE.NEXT;
                }
                item.GetComponent<QuestListItemData>().SetItemData(nIndex, state, mast.strQuestTitle, progressInfo.nTargetGainCnt);

                nIndex++;
            }
        }

        // Pads to three rows with disabled placeholders, counting every daily entry rather than
        // only shown rows. With 2 entries one placeholder is added. With 3 or more, nCount is zero
        // or negative and the loop does not run. An empty list gets no placeholders.
        if (QuestData.m_lstOnedayQuestProgressInfo.Count != 0)
        {
            int nCount = 3 - QuestData.m_lstOnedayQuestProgressInfo.Count;
            for (int i = 0; i < nCount; i++)
            {
                UIListItem item = (UIListItem)m_listCtrlDay.CreateItem(m_listItemQuest);
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -1.0f);
                item.GetComponent<QuestListItemData>().SetDisable();
            }
        }

        m_listCtrlDay.PositionItems();
        m_listCtrlDay.ScrollListTo(0);
    }
    /// <summary>
    /// Shrinks the row to 0.01 and scales it by 100 back to 1.0 over m_itemAniSecond after a 0.1 s
    /// delay. For the last row it also asks for ItemSizeEnd on completion, and it lowers blockInput
    /// as soon as that animation is scheduled, not when it ends.
    /// </summary>
    void ItemSizeMove(GameObject obj, bool bLast)
    {
        Hashtable hash = new Hashtable();
        obj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        hash["amount"] = new Vector3(100.0f, 100.0f, 100.0f);
        hash["time"] = m_itemAniSecond;
        hash["easetype"] = iTween.EaseType.easeOutCubic;
        hash["delay"] = 0.1f;
        hash["isLocal"] = true;
        if (bLast)
        {
            hash["oncomplete"] = "ItemSizeEnd";
            hash["oncompletetarget"] = gameObject;
        }
        iTween.ScaleBy(obj, hash);
        if (bLast)
        {
            UIManager.instance.blockInput = false;
        }
    }


    /// <summary>
    /// Re-lays out the detail list once the last row reaches full scale.
    /// </summary>
    void ItemSizeEnd()
    {
        m_listCtrlMainQuest.RepositionItems();
    }
    IEnumerator InsertItemMainQuest()
    {
        m_listCtrlMain.ClearList(true);

        if (NetFish.instance.IsDisconnected())
        {
            yield return null;
        }

        // Raised for the whole fill and lowered after PositionItems, so tab and close clicks wait
        // until every row is placed.
        m_bMainFisheryItemAni = true;
        int nIndex = 1;
        foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint mainProgress in QuestData.m_lstMainQuestProgressInfo)
        {
            // 현재 어장 튀어나오게..
            _FISHING_FisheryPointMastInfo pointMast = RegionData.GetFisheryPoint(mainProgress.nFisheryId);
            // The fishery the player is currently at gets the highlighted row prefab.
            bool bCurrentFishery = IsCurrentFishery(pointMast);

            int nTotalCount = mainProgress.lstProgressInfo.Count;
            UIListItem item = null;
            if (bCurrentFishery)
            {
                item = (UIListItem)m_listCtrlMain.CreateItem(m_listItemMainSelect);
            }
            else
            {
                item = (UIListItem)m_listCtrlMain.CreateItem(m_listItemMain);
            }
            item.data = mainProgress;

            string strFisheryName = string.Empty;
            string strPoint = string.Empty;
            // Only positive point numbers get a label; 3 becomes "POINT 3", and 0 leaves it empty.
            if (mainProgress.nFisheryPoint > 0)
            {
                strPoint = "POINT " + mainProgress.nFisheryPoint.ToString();
            }
            if (pointMast != null)
            {
                strFisheryName = pointMast.strFisheryName;
            }

            item.GetComponent<MainQuestListItemData>().SetItemData(nIndex, strFisheryName, strPoint, mainProgress.nCompleteCount, nTotalCount);
            // Remembers the row's resting x, parks the row at x = item.width, and ItemMove slides
            // it back. With a fishery detail open, the slide and the wait are skipped and
            // PositionItems lays the rows out.
            float fPosX = item.transform.localPosition.x;
            item.transform.localPosition = new Vector3(item.width, item.transform.localPosition.y, -1.0f);
            nIndex++;
            if (m_subviewListData == null)
            {
                ItemMove(item.gameObject, fPosX);
                // Waiting one animation length per row makes the rows arrive one after another.
                yield return new WaitForSeconds(m_itemAniSecond);
            }
        }

        m_listCtrlMain.PositionItems();

        m_bMainFisheryItemAni = false;
        yield return null;
    }

    /// <summary>
    /// Builds the tab 3 list in two passes: groups with nCompleteCount below their entry count
    /// first, then groups with nCompleteCount equal to it, with nIndex running on across both
    /// passes. Each row is titled with the quest title of the group's first progress entry. If no
    /// rows result, m_subQuestText is shown again after one frame.
    /// </summary>
    IEnumerator InsertItemSubQuest()
    {
        m_listCtrlMain.ClearList(true);

        if (NetFish.instance.IsDisconnected())
        {
            yield return null;
        }
        else
        {
            m_bMainFisheryItemAni = true;
            int nIndex = 1;

            foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup subProgress in QuestData.m_lstSubQuestProgressInfo)
            {
                int nTotalCount = subProgress.lstProgressInfo.Count;
                if (subProgress.nCompleteCount < nTotalCount)
                {
                    UIListItem item = (UIListItem)m_listCtrlMain.CreateItem(m_listItemMain);
                    item.data = subProgress;

                    string strSubQuestTitle = string.Empty;
                    foreach (_FISHING_QuestProgressInfo info in subProgress.lstProgressInfo)
                    {
                        strSubQuestTitle = QuestData.GetQuestInfo(info.nId).strQuestTitle;
                        break;
                    }

                    item.GetComponent<MainQuestListItemData>().SetItemData(nIndex, strSubQuestTitle, string.Empty, subProgress.nCompleteCount, nTotalCount);
                    float fPosX = item.transform.localPosition.x;
                    item.transform.localPosition = new Vector3(item.width, item.transform.localPosition.y, -1.0f);
                    nIndex++;
                    if (m_subviewListData == null)
                    {
                        ItemMove(item.gameObject, fPosX);
                        yield return new WaitForSeconds(m_itemAniSecond);
                    }
                }
            }

            foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup subProgress in QuestData.m_lstSubQuestProgressInfo)
            {
                int nTotalCount = subProgress.lstProgressInfo.Count;
                if (subProgress.nCompleteCount == nTotalCount)
                {
                    UIListItem item = (UIListItem)m_listCtrlMain.CreateItem(m_listItemMain);
                    item.data = subProgress;

                    string strSubQuestTitle = string.Empty;
                    foreach (_FISHING_QuestProgressInfo info in subProgress.lstProgressInfo)
                    {
                        strSubQuestTitle = QuestData.GetQuestInfo(info.nId).strQuestTitle;
                        break;
                    }

                    item.GetComponent<MainQuestListItemData>().SetItemData(nIndex, strSubQuestTitle, string.Empty, subProgress.nCompleteCount, nTotalCount);
                    float fPosX = item.transform.localPosition.x;
                    item.transform.localPosition = new Vector3(item.width, item.transform.localPosition.y, -1.0f);
                    nIndex++;
                    if (m_subviewListData == null)
                    {
                        ItemMove(item.gameObject, fPosX);
                        yield return new WaitForSeconds(m_itemAniSecond);
                    }
                }
            }

            m_listCtrlMain.PositionItems();

            m_bMainFisheryItemAni = false;
            yield return null;

            // Both tab handlers hid m_subQuestText; it is shown again only when no group produced
            // a row.
            if (m_listCtrlMain.Count == 0)
            {
                m_subQuestText.Hide(false);
            }
        }
    }

    /// <summary>
    /// Slides the row to fPosX with no delay, keeping its y and z, over the same time as the wait
    /// between rows.
    /// </summary>
    void ItemMove(GameObject obj, float fPosX)
    {
        Hashtable hash = new Hashtable();
        Vector3 pos = obj.transform.localPosition;
        pos.x = fPosX;
        hash["position"] = pos;
        hash["time"] = m_itemAniSecond;
        hash["easetype"] = iTween.EaseType.easeOutCubic;
        hash["delay"] = 0;
        hash["isLocal"] = true;
        iTween.MoveTo(obj, hash);
    }

    /// <summary>
    /// True only when an object named "GameLogic" exists in the scene and the point's nFisheryId
    /// equals GameState.m_selectedFisheryPoint.
    /// </summary>
    private bool IsCurrentFishery(_FISHING_FisheryPointMastInfo pointMast)
    {
        bool bRetValue = false;
        if (GameObject.Find("GameLogic") != null)
        {
            if (pointMast.nFisheryId == GameState.m_selectedFisheryPoint)
            {
                bRetValue = true;
            }
        }
        return bRetValue;
    }

    /// <summary>
    /// Raises blockInput before the slide. The last detail row clears it, or SetSubViewData clears
    /// it when disconnected.
    /// </summary>
    void OnSelectListMain()
    {
        UIListItem item = (UIListItem)m_listCtrlMain.SelectedItem;

        if (item == null)
        {
            return;
        }

        UIManager.instance.blockInput = true;

        if (m_btnState == BTN_TAB_STATE.BTN_TAB2)
        {
            // Kept so OnNetQuestProgressInfo can rebind and refresh the open detail view.
            m_subviewListData = (_FISHING_QuestProgressInfoGroupbyFisheryPoint)item.data;
            ShowSubView(m_subviewListData);
        }
        else if (m_btnState == BTN_TAB_STATE.BTN_TAB3)
        {
            m_subviewListSubQuest = (_FISHING_QuestPrgressInfoGroupbySubQuestGroup)item.data;
            ShowSubView(m_subviewListSubQuest);
        }
    }

    /// <summary>
    /// Refreshes an open fishery detail after a server reply. Point 2 shows "POINT2", and 3 of 5
    /// complete shows "3", the colour text, then "/5". Setting m_bUpdateSubview first makes the
    /// refill skip animations and waits.
    /// </summary>
    private void UpdateSubView(_FISHING_QuestProgressInfoGroupbyFisheryPoint fisheryPointData)
    {
        _FISHING_FisheryPointMastInfo pointMast = RegionData.GetFisheryPoint(fisheryPointData.nFisheryId);

        m_subviewFisheryName.Text = pointMast.strFisheryName;
        if (pointMast.nPointIdx > 0)
        {
            m_subviewPoint.Text = "POINT" + pointMast.nPointIdx.ToString();
        }
        else
        {
            m_subviewPoint.Text = string.Empty;
        }
        m_subviewFisheryProgressText.Text = fisheryPointData.nCompleteCount.ToString() + m_effectColor + "/" + fisheryPointData.lstProgressInfo.Count.ToString();

        m_bUpdateSubview = true;
        StartCoroutine(InsertMainQuestSubview(fisheryPointData));
    }

    /// <summary>
    /// Sub-quest version of the refresh: there is no point label, and the title is taken from the
    /// first progress entry's quest.
    /// </summary>
    private void UpdateSubView(_FISHING_QuestPrgressInfoGroupbySubQuestGroup subQuestGroup)
    {
        m_subviewFisheryName.Text = string.Empty;
        m_subviewPoint.Text = string.Empty;

        foreach (_FISHING_QuestProgressInfo info in subQuestGroup.lstProgressInfo)
        {
            m_subviewFisheryName.Text = QuestData.GetQuestInfo(info.nId).strQuestTitle;
            break;
        }

        m_subviewFisheryProgressText.Text = subQuestGroup.nCompleteCount.ToString() + m_effectColor + "/" + subQuestGroup.lstProgressInfo.Count.ToString();

        m_bUpdateSubview = true;
        StartCoroutine(InsertSubQuestSubview(subQuestGroup));
    }

    /// <summary>
    /// Only stores the group; the detail list is filled by MainViewHideEnd after the slide.
    /// </summary>
    private void ShowSubView(_FISHING_QuestProgressInfoGroupbyFisheryPoint fisheryPointData)
    {
        m_fisheryPointData = fisheryPointData;
        MoveToSubView();
    }

    private void ShowSubView(_FISHING_QuestPrgressInfoGroupbySubQuestGroup subQuest)
    {
        m_subviewSubQuest = subQuest;
        MoveToSubView();
    }

    /// <summary>
    /// Both panels move over 0.5 s after a 0.5 s delay. Only the main view's tween calls back, with
    /// MainViewHideEnd, so the detail data appears about one second after the tap.
    /// </summary>
    void MoveToSubView()
    {
        Hashtable hash = new Hashtable();
        Vector3 pos = m_mainView.transform.localPosition;
        pos.x = -1000.0f;
        hash["position"] = pos;
        hash["time"] = 0.5f;
        hash["easetype"] = iTween.EaseType.easeOutCubic;
        hash["delay"] = 0.5f;
        hash["oncomplete"] = "MainViewHideEnd";
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;
        iTween.MoveTo(m_mainView.transform.gameObject, hash);

        Hashtable hashSub = new Hashtable();
        pos = m_subView.transform.localPosition;
        pos.x = 0.0f;
        hashSub["position"] = pos;
        hashSub["time"] = 0.5f;
        hashSub["easetype"] = iTween.EaseType.easeOutCubic;
        hashSub["delay"] = 0.5f;
        hashSub["oncompletetarget"] = gameObject;
        hashSub["isLocal"] = true;
        iTween.MoveTo(m_subView.transform.gameObject, hashSub);
    }

    /// <summary>
    /// Same header work as UpdateSubView, but m_bUpdateSubview stays false, so rows scale in one by
    /// one. When disconnected, no coroutine starts, so blockInput is lowered here.
    /// </summary>
    void SetSubViewData()
    {
        if (NetFish.instance.IsDisconnected())
        {
            m_subviewListData = null;
            UIManager.instance.blockInput = false;
            return;
        }

        if (m_btnState == BTN_TAB_STATE.BTN_TAB2)
        {
            _FISHING_FisheryPointMastInfo pointMast = RegionData.GetFisheryPoint(m_fisheryPointData.nFisheryId);

            m_subviewFisheryName.Text = pointMast.strFisheryName;
            if (pointMast.nPointIdx > 0)
            {
                m_subviewPoint.Text = "POINT" + pointMast.nPointIdx.ToString();
            }
            else
            {
                m_subviewPoint.Text = string.Empty;
            }
            m_subviewFisheryProgressText.Text = m_fisheryPointData.nCompleteCount.ToString() + m_effectColor + "/" + m_fisheryPointData.lstProgressInfo.Count.ToString();

            StartCoroutine(InsertMainQuestSubview(m_fisheryPointData));
        }
        else if (m_btnState == BTN_TAB_STATE.BTN_TAB3)
        {
            m_subviewFisheryName.Text = string.Empty;
            m_subviewPoint.Text = string.Empty;

            foreach (_FISHING_QuestProgressInfo info in m_subviewSubQuest.lstProgressInfo)
            {
                m_subviewFisheryName.Text = QuestData.GetQuestInfo(info.nId).strQuestTitle;
                break;
            }
            m_subviewFisheryProgressText.Text = m_subviewSubQuest.nCompleteCount.ToString() + m_effectColor + "/" + m_subviewSubQuest.lstProgressInfo.Count.ToString();

            StartCoroutine(InsertSubQuestSubview(m_subviewSubQuest));
        }
    }

    /// <summary>
    /// Clears the main list's selection before filling the detail view.
    /// </summary>
    void MainViewHideEnd()
    {
        m_listCtrlMain.SetSelectedItem(-1);
        SetSubViewData();
    }

    /// <summary>
    /// On tab 3, the row with null data is the delete row added by InsertSubQuestSubview. Tapping
    /// it opens a two-button dialog with this popup as listener; its text depends on the row's
    /// "Text" label, and the answer arrives in OnInputEx. NEXT and READY rows open nothing.
    /// </summary>
    void OnSelectMainQuestList()
    {
        UIListItem item = (UIListItem)m_listCtrlMainQuest.SelectedItem;

        if (m_btnState == BTN_TAB_STATE.BTN_TAB3 && item.data == null)
        {
            PopupBasicS.GetInstance().ShowGlobal(this, PopupBasicS.Layout.Two, true, false);
            if (item.transform.FindChild("Text").GetComponent<SpriteText>().Text == "Delete Quest")
            {
                string strMsg = string.Format("Delete completed {0} quest from your list?", m_subviewFisheryName.Text);
                PopupBasicS.GetInstance().SetText("Delete Quest", strMsg);
                PopupBasicS.GetInstance().SetButton("Delete", "Cancel");
            }
            else
            {
                string strMsg = string.Format("Are you sure you'd like to abandon this quest?\nAll {0} quests will be deleted.", m_subviewFisheryName.Text);
                PopupBasicS.GetInstance().SetText("Abandon Quest", strMsg);
                PopupBasicS.GetInstance().SetButton("Quit", "Cancel");
            }
            return;
        }

        QuestListItemData.QUEST_STATE state = item.GetComponent<QuestListItemData>().m_state;

        GameObject prefabPopup = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");

        if (prefabPopup != null)
        {
            if (state == QuestListItemData.QUEST_STATE.NEXT || state == QuestListItemData.QUEST_STATE.READY)
            {
                return;
            }

            GameObject objPopup = (GameObject)Instantiate(prefabPopup);

            if (NetFish.instance.IsDisconnected())
            {
                return;
            }

            _FISHING_QuestMastInfo mast = (_FISHING_QuestMastInfo)item.data;
            int nTargetCount = item.GetComponent<QuestListItemData>().m_nTargetGainCount;
            objPopup.GetComponent<PopupQuestContent>().ShowModal(m_camera, transform, mast, nTargetCount, state);

            if (state == QuestListItemData.QUEST_STATE.CLEAR || state == QuestListItemData.QUEST_STATE.COMPLETE)
            {
                objPopup.GetComponent<PopupQuestContent>().SetStopFinish();
            }
            else if (m_btnState == BTN_TAB_STATE.BTN_TAB3)
            {
                // An unfinished tab 3 quest that is the first row of the detail list opens with
                // SetSubQuestStartNpc.
                UIListItem firstItem = (UIListItem)m_listCtrlMainQuest.GetItem(0);

                if (((_FISHING_QuestMastInfo)firstItem.data).nId == mast.nId)
                {
                    objPopup.GetComponent<PopupQuestContent>().SetSubQuestStartNpc();
                }
            }

            objPopup.transform.localPosition = new Vector3(objPopup.transform.localPosition.x, objPopup.transform.localPosition.y, -20.0f);
        }
    }
    void OnBtnClose()
    {
        SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
        // Closing is ignored while the main list is filling.
        if (m_bMainFisheryItemAni)
        {
            return;
        }
        DelInstance();
    }

    void OnBtnPrevious()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        // Going back is ignored while the detail list is filling.
        if (m_bMainQuestItemAni)
        {
            return;
        }
        ShowMainView();
    }

    /// <summary>
    /// Clearing both fishery references makes later main-list fills animate again and stops replies
    /// from refreshing a fishery detail. The main view returns to x 0, and the sub view leaves to x
    /// 1200 with SubViewHideEnd on completion.
    /// </summary>
    void ShowMainView()
    {
        m_fisheryPointData = null;
        m_subviewListData = null;

        Hashtable hash = new Hashtable();
        Vector3 pos = m_mainView.transform.localPosition;
        pos.x = 0.0f;
        hash["position"] = pos;
        hash["time"] = 0.5f;
        hash["easetype"] = iTween.EaseType.easeOutCubic;
        hash["delay"] = 0.5f;
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;
        iTween.MoveTo(m_mainView.transform.gameObject, hash);

        pos = m_subView.transform.localPosition;
        pos.x = 1200.0f;
        hash["position"] = pos;
        hash["time"] = 0.5f;
        hash["easetype"] = iTween.EaseType.easeOutCubic;
        hash["delay"] = 0.5f;
        hash["oncomplete"] = "SubViewHideEnd";
        hash["oncompletetarget"] = gameObject;
        hash["isLocal"] = true;
        iTween.MoveTo(m_subView.transform.gameObject, hash);
    }

    void SubViewHideEnd()
    {
        // Empties the detail list once it is off screen.
        m_listCtrlMainQuest.ClearList(true);
    }

    /// <summary>
    /// Writes the two daily-count strings on separate lines, and fills the info text with inline
    /// [#rrggbbaa] colour tags and a sub-quest limit of 10 formatted with {0:D}.
    /// </summary>
    public override bool OnNetQuestCountInfo(CYLERIX_FISHING_QuestCountInfoToC msg)
    {
        m_dayQuestSubTitle.Text = msg.strCurOneDayQuestCount + "\n" + msg.strNextLVOneDayQuestCount;

        string strText = string.Format("[#945014ff]Subquests can be acquired from mysterious letters which are obtained through fishing or releasing fish. The maximum number of subquests you can have is [#B52403ff]{0:D}[#945014ff], Unwanted quests can be abandoned via [#B52403ff][Abandon Quest][#945014ff] found at the Quest Details menu.", 10);
        m_objSubQuestInfo.transform.FindChild("InfoText").GetComponent<SpriteText>().Text = strText;
        return false;
    }
    /// <summary>
    /// Removes the loading popup and re-runs the current tab's handler to rebuild its list. It then
    /// swaps each open detail reference for the fresh group with the same id, keeping the old
    /// object if none matches, and refills that detail without animation.
    /// </summary>
    public override bool OnNetQuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToC msg)
    {
        PopupLoading.DelInstance();

        if (m_btnState == BTN_TAB_STATE.BTN_TAB1)
        {
            OnBtnTab1();
        }
        else if (m_btnState == BTN_TAB_STATE.BTN_TAB2)
        {
            OnBtnTab2();
        }
        else if (m_btnState == BTN_TAB_STATE.BTN_TAB3)
        {
            OnBtnTab3();
        }

        if (m_subviewListData != null)
        {
            foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint progress in QuestData.m_lstMainQuestProgressInfo)
            {
                if (m_subviewListData.nFisheryId == progress.nFisheryId)
                {
                    m_subviewListData = progress;
                    break;
                }
            }
            UpdateSubView(m_subviewListData);
        }

        if (m_subviewListSubQuest != null)
        {
            foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup progress in QuestData.m_lstSubQuestProgressInfo)
            {
                if (progress.nGroupId == m_subviewListSubQuest.nGroupId)
                {
                    m_subviewListSubQuest = progress;
                    break;
                }
            }
            UpdateSubView(m_subviewListSubQuest);
        }

        if (m_bSubQuestGiveUp)
        {
            m_bSubQuestGiveUp = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Parameterless overload that only empties the detail list.
    /// </summary>
    void InsertMainQuestSubview()
    {
        m_listCtrlMainQuest.ClearList(true);
    }

    /// <summary>
    /// Lists only quests whose master has nQuestGroup 2. A cleared quest becomes CLEAR, or COMPLETE
    /// if also rewarded; otherwise a quest that is not open becomes NEXT. A quest that is not
    /// accepted is READY regardless, so bClear with no bAccept ends as READY with SetState(3) last.
    /// nIndex counts every entry, so with 4 entries the fourth clears blockInput even if it got no
    /// row.
    /// </summary>
    IEnumerator InsertMainQuestSubview(_FISHING_QuestProgressInfoGroupbyFisheryPoint fisheryPointData)
    {
        m_bMainQuestItemAni = true;
        m_listCtrlMainQuest.ClearList(true);

        int nIndex = 1;
        foreach (_FISHING_QuestProgressInfo progressInfo in fisheryPointData.lstProgressInfo)
        {
            _FISHING_QuestMastInfo mastInfo = QuestData.GetQuestInfo(progressInfo.nId);
            if (mastInfo == null)
            {
                Debug.LogError("mast is null");
            }
            if (mastInfo != null && mastInfo.nQuestGroup == 2)
            {
                UIListItem item = (UIListItem)m_listCtrlMainQuest.CreateItem(m_listItemQuest);
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -1.0f);
                item.data = mastInfo;

                QuestListItemData.QUEST_STATE state = QuestListItemData.QUEST_STATE.ING;
                if (progressInfo.bClear)
                {
                    item.SetState(0);
                    state = QuestListItemData.QUEST_STATE.CLEAR;
                    if (progressInfo.bReward)
                    {
                        state = QuestListItemData.QUEST_STATE.COMPLETE;
                    }
                }
                else if (!progressInfo.bOpen)
                {
                    state = QuestListItemData.QUEST_STATE.NEXT;
                    item.SetState(3);
                }
                if (!progressInfo.bAccept)
                {
                    state = QuestListItemData.QUEST_STATE.READY;
                    item.SetState(3);
                }
                item.GetComponent<QuestListItemData>().SetItemData(nIndex, state, mastInfo.strQuestTitle, progressInfo.nTargetGainCnt);
                if (!m_bUpdateSubview)
                {
                    if (nIndex == fisheryPointData.lstProgressInfo.Count)
                    {
                        ItemSizeMove(item.gameObject, true);
                    }
                    else
                    {
                        ItemSizeMove(item.gameObject, false);
                    }
                }
                if (!m_bUpdateSubview)
                {
                    yield return new WaitForSeconds(m_itemAniSecond);
                }
            }

            if (nIndex == fisheryPointData.lstProgressInfo.Count)
            {
                UIManager.instance.blockInput = false;
            }
            nIndex++;
        }
        m_bMainQuestItemAni = false;
        m_bUpdateSubview = false;

        m_listCtrlMainQuest.RepositionItems();
        yield return null;
        // With no entries the loop never reaches its last index, so input is unblocked here
        // instead.
        if (fisheryPointData.lstProgressInfo.Count == 0)
        {
            UIManager.instance.blockInput = false;
        }
    }

    /// <summary>
    /// Lists only quests whose master has nQuestGroup above 99, and nIndex counts only shown rows.
    /// state keeps the last shown row's value, or READY if none were shown. A delete row with null
    /// data is appended unless that value is CLEAR or COMPLETE, and its bLast animation unblocks
    /// input and re-lays out the list.
    /// </summary>
    IEnumerator InsertSubQuestSubview(_FISHING_QuestPrgressInfoGroupbySubQuestGroup subQuest)
    {
        m_listCtrlMainQuest.ClearList(true);
        m_bMainQuestItemAni = true;

        int nIndex = 1;
        QuestListItemData.QUEST_STATE state = QuestListItemData.QUEST_STATE.READY;
        foreach (_FISHING_QuestProgressInfo progressInfo in subQuest.lstProgressInfo)
        {
            _FISHING_QuestMastInfo mastInfo = QuestData.GetQuestInfo(progressInfo.nId);
            if (mastInfo == null)
            {
                Debug.LogError("SubQuest mast is null");
            }
            if (mastInfo != null && mastInfo.nQuestGroup > 99)
            {
                UIListItem item = (UIListItem)m_listCtrlMainQuest.CreateItem(m_listItemQuest);
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -1.0f);
                item.data = mastInfo;

                state = QuestListItemData.QUEST_STATE.ING;
                if (progressInfo.bClear)
                {
                    item.SetState(0);
                    state = QuestListItemData.QUEST_STATE.CLEAR;
                    if (progressInfo.bReward)
                    {
                        state = QuestListItemData.QUEST_STATE.COMPLETE;
                    }
                }
                else if (!progressInfo.bOpen)
                {
                    state = QuestListItemData.QUEST_STATE.NEXT;
                    item.SetState(3);
                }
                if (!progressInfo.bAccept)
                {
                    state = QuestListItemData.QUEST_STATE.READY;
                    item.SetState(3);
                }

                item.GetComponent<QuestListItemData>().SetItemData(nIndex, state, mastInfo.strQuestTitle, progressInfo.nTargetGainCnt);
                if (!m_bUpdateSubview)
                {
                    if (nIndex == subQuest.lstProgressInfo.Count)
                    {
                        ItemSizeMove(item.gameObject, true);
                    }
                    else
                    {
                        ItemSizeMove(item.gameObject, false);
                    }
                }
                nIndex++;
                if (!m_bUpdateSubview)
                {
                    yield return new WaitForSeconds(m_itemAniSecond);
                }
            }
        }
        if (state != QuestListItemData.QUEST_STATE.CLEAR && state != QuestListItemData.QUEST_STATE.COMPLETE)
        {
            UIListItem itemDelete = (UIListItem)m_listCtrlMainQuest.CreateItem(m_listItemDelete);
            itemDelete.transform.localPosition = new Vector3(itemDelete.transform.localPosition.x, itemDelete.transform.localPosition.y, -1.0f);
            itemDelete.data = null;
            ItemSizeMove(itemDelete.gameObject, true);
        }
        m_bMainQuestItemAni = false;
        m_bUpdateSubview = false;
        m_listCtrlMainQuest.RepositionItems();
        yield return null;
    }

    /// <summary>
    /// The list items' own ReleaseHandler calls must run before the list references are nulled,
    /// because the loops read through those references.
    /// </summary>
    void ReleaseHandler()
    {
        m_mainView = null;
        m_subView = null;
        m_dayQuestInfo = null;
        m_dayQuestText = null;
        m_mainQuestInfo = null;
        m_btnTab1 = null;
        m_btnTab2 = null;
        m_listItemQuest = null;
        m_listItemMain = null;
        m_listItemMainSelect = null;

        m_subviewFisheryName = null;
        m_subviewFisheryProgressText = null;
        m_subviewPoint = null;

        //Day quest release
        for (int i = 0; i < m_listCtrlDay.Count; ++i)
        {
            UIListItem listItem = (UIListItem)m_listCtrlDay.GetItem(i);
            listItem.GetComponent<QuestListItemData>().ReleaseHandler();
        }
        m_listCtrlDay = null;

        for (int i = 0; i < m_listCtrlMain.Count; ++i)
        {
            UIListItem listItem = (UIListItem)m_listCtrlMain.GetItem(i);
            listItem.GetComponent<MainQuestListItemData>().ReleaseHandler();
        }
        m_listCtrlMain = null;
        m_listCtrlMainQuest = null;
    }

    /// <summary>
    /// Handles the give-up dialog's buttons by object name. "Left" is the Delete or Quit button: it
    /// closes the dialog and sends a give-up for m_subviewSubQuest.nGroupId, whichever wording was
    /// shown. "Right" only closes the dialog.
    /// </summary>
    public override void OnInputEx(GameObject go)
    {
        if (go.name.StartsWith("PopupBasicS"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            if (go.name.EndsWith("Left"))
            {
                if (PopupBasicS.IsExist())
                {
                    PopupBasicS.DelInstance();
                }

                NetFish.instance.Send_SubQuestGiveup(m_subviewSubQuest.nGroupId);
            }
            else if (go.name.EndsWith("Right"))
            {
                if (PopupBasicS.IsExist())
                {
                    PopupBasicS.DelInstance();
                }
            }
        }
    }

    /// <summary>
    /// Result 0 returns to the main view, which is skipped if the detail list is still filling. It
    /// then requests fresh progress and sets m_bSubQuestGiveUp so that reply returns true. Any
    /// other result shows an OK dialog with a failure message.
    /// </summary>
    public override bool OnNetSubQuestGiveup(CYLERIX_FISHING_SubQuestGiveupToC msg)
    {
        if (msg.nResult == 0)
        {
            OnBtnPrevious();
            ReqQuestListToServer();
            m_bSubQuestGiveUp = true;
        }
        else
        {
            PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, false, false);
            PopupBasicS.GetInstance().SetText(string.Empty, "Failed to delete quest.");
        }
        return false;
    }
    #endregion
}
