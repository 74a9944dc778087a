/*
 * Lists fishing competitions in a scroll list with two tabs: the first shows competitions that
 * have no result yet, the second shows finished competitions from the result data. The InsertItem
 * coroutine rebuilds the list and, unless UpdateList requested a refresh, slides each new row in
 * from the right one after another. m_bListInsert is set for the whole rebuild, and tab presses
 * and closing do nothing while it is set. ShowCompeitionInfo and ShowCompetitionResult fill the
 * sibling panel and ask PopupCompetition to show it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCompetitionList : MonoBehaviour 
{
    private enum TAB_STATE
	{
		TAB1 = 0,
		TAB2
	};

    public PopupCompetition m_popCompetition;
    public CCompetitionInfo m_competitionInfo;
    public CCompetitionResult m_competitionResult;

	[HideInInspector]
	public Camera m_camera;
    public CScrollList m_listCtrl;
    public GameObject m_listItem;

    public UIButton m_btnTab1;
    public UIButton m_btnTab2;

	private TAB_STATE m_tabState;
	
    /// <summary>
    /// Set by UpdateList to rebuild without the slide-in; InsertItem clears it when done, so the
    /// next tab switch animates again.
    /// </summary>
    private bool m_bUpdate;
    /// <summary>
    /// True while InsertItem runs; it guards the tab buttons and the close button.
    /// </summary>
    private bool m_bListInsert = false;
    /// <summary>
    /// Duration of each row's slide and of the pause before the next row starts.
    /// </summary>
    private float m_itemAniSecond = 0.15f;

    private void Start()
    {
        OnBtnTab1();
    }

    /// <summary>
    /// Rebuilds the list for one tab: bResult false lists open competitions, and true lists
    /// results.
    /// </summary>
    private IEnumerator InsertItem(bool bResult)
    {
        m_bListInsert = true;
        m_listCtrl.ClearList(true);
        
        // 서버 연결이 끊김
        if (NetFish.instance.IsDisconnected())
        {
            // When disconnected, five placeholder rows are added, and on the first tab only the
            // first row gets the disconnected-button flag. Execution continues afterwards, so any
            // cached entries are appended after them.
            for (int i = 0; i < 5; i++)
            {
                UIListItemContainer item = (UIListItemContainer)m_listCtrl.CreateItem(m_listItem);

                if (bResult)
                {
                    item.GetComponent<CompetitionListItem>().SetItemDataResult(transform, m_camera, bResult, null);
                }                    
                else
                {
                    if (i == 0)
                    {
                        // 서버 연결 끊김 버튼 상태
                        item.GetComponent<CompetitionListItem>().SetItemDataInfo(transform, m_camera, bResult, true, null);
                    }
                    else
                    {
                        item.GetComponent<CompetitionListItem>().SetItemDataInfo(transform, m_camera, bResult, false, null);
                    }
                }
            }
        }

        if (!bResult)
        {
            foreach (_FISHING_FishingCompetitionMastInfo competitionMastInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
            {
                // 결과가 있으면 오늘의 낚시대회에서 출력 하지 않는다.
                if (competitionMastInfo.bResult)
                {
                    continue;
                }
                
                bool bCurrentCompetition = false;

                // bOpened alone decides the current-competition flag passed to the row.
                if (competitionMastInfo.bOpened)
                    bCurrentCompetition = true;

                UIListItemContainer item = (UIListItemContainer)m_listCtrl.CreateItem(m_listItem);
                item.GetComponent<CompetitionListItem>().SetItemDataInfo(transform, m_camera, bResult, bCurrentCompetition, competitionMastInfo);

                if (!m_bUpdate)
                {
                    // Slide-in: the row starts offset by its BG sprite's width and moves back to
                    // its laid-out x over 0.15 s. The coroutine waits the same time before the
                    // next row, so four rows take about 0.6 s.
                    float fPosx = item.transform.localPosition.x;
                    item.transform.localPosition = new Vector3(item.transform.FindChild("BG").GetComponent<PackedSprite>().width, item.transform.localPosition.y, item.transform.localPosition.z);
                    ItemMove(item.gameObject, fPosx);

                    yield return new WaitForSeconds(m_itemAniSecond);
                }            
            }
        }
        else
        {
            // Results are copied into a dictionary keyed by arrival index and read from the
            // highest index down, so the list shows them reversed: results A, B, C appear as C, B,
            // A.
            Dictionary<int, _FISHING_CompetitionResult_RankInfo> dicRankInfo = new Dictionary<int, _FISHING_CompetitionResult_RankInfo>();

            int i = 0;
            foreach (_FISHING_CompetitionResult_RankInfo room in CompetitionData.m_CompetitionResult)
            {
                dicRankInfo.Add(i, room);

                i += 1;
            }


            for (i = dicRankInfo.Count - 1; i >= 0; i--)
            {
                _FISHING_CompetitionResult_RankInfo info = dicRankInfo[i];

                bool bFindMast = false;
                // Mast없는 결과는 뿌리지 않는다
                foreach (_FISHING_FishingCompetitionMastInfo mastInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
                {
                    if (info.nCompetitionID == mastInfo.nCompetitionID)
                    {
                        bFindMast = true;
                    }
                }

                if (!bFindMast)
                {
                    Debug.LogError("result mast is null : " + info.nCompetitionID);
                    continue;
                }

                UIListItemContainer item = (UIListItemContainer)m_listCtrl.CreateItem(m_listItem);
                item.GetComponent<CompetitionListItem>().SetItemDataResult(transform, m_camera, bResult, info);

                if (!m_bUpdate)
                {
                    float fPosx = item.transform.localPosition.x;
                    item.transform.localPosition = new Vector3(item.transform.FindChild("BG").GetComponent<PackedSprite>().width, item.transform.localPosition.y, item.transform.localPosition.z);
                    ItemMove(item.gameObject, fPosx);

                    yield return new WaitForSeconds(m_itemAniSecond);
                }
            }
        }

        // Clearing the flag here means only the rebuild started by UpdateList skips the animation.
        m_bUpdate = false;
        m_listCtrl.PositionItems();
        m_bListInsert = false;

        yield return null;
    }

    public void ShowPopup(Camera cam, Transform parent)
    {
        m_camera = cam;
        transform.parent = parent;
    }

    private void OnBtnX()
    {
        // Ignored while rows are still being inserted; otherwise both sibling panels and this list
        // are released before the popup closes.
        if (m_bListInsert)
        {
            return;
        }
            
        m_competitionInfo.ReleaseHandler();
        m_competitionResult.ReleaseHandler();

        ReleaseHandler();
        m_popCompetition.ClosePopup();
    }

    public void ReleaseHandler()
    {
        // Each row's handler is released before the list destroys the rows.
        for (int i = 0; i < m_listCtrl.Count; i++)
        {
            UIListItemContainer item = (UIListItemContainer)m_listCtrl.GetItem(i);
            item.GetComponent<CompetitionListItem>().ReleaseHandler();
        }

        m_listCtrl.ClearList(true);

        // After this the list cannot be rebuilt, because InsertItem and the tab handlers use these
        // references.
        m_listCtrl = null;
        m_listItem = null;
        m_btnTab1 = null;
        m_btnTab2 = null;
        m_camera = null;  
        
        m_competitionInfo = null;
        m_competitionResult = null;
    }

    private void OnBtnTab1()
    {
        // The click sound plays even when the press is then ignored during insertion.
        SoundManager.GetInstance().Play("fish_tab", false, false, false);

        if (m_bListInsert)
        {
            return;
        }

        m_tabState = TAB_STATE.TAB1;
        // The selected tab's button is disabled so it can't be pressed again while its list is
        // shown.
        m_btnTab1.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        m_btnTab2.SetControlState(UIButton.CONTROL_STATE.ACTIVE);

        StartCoroutine(InsertItem(false));
    }

    private void OnBtnTab2()
    {
        SoundManager.GetInstance().Play("fish_tab", false, false, false);

        if (m_bListInsert)
        {
            return;
        }

        m_tabState = TAB_STATE.TAB2;
        m_btnTab2.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        m_btnTab1.SetControlState(UIButton.CONTROL_STATE.ACTIVE);

        StartCoroutine(InsertItem(true));
    }

    public void UpdateList()
    {
        m_bUpdate = true;
        // StopAllCoroutines cuts off any rebuild in progress, and the new one runs without
        // slide-in because of m_bUpdate.
        StopAllCoroutines();

        if (m_tabState == TAB_STATE.TAB1)
            StartCoroutine(InsertItem(false));
        else if (m_tabState == TAB_STATE.TAB2)
            StartCoroutine(InsertItem(true));
    }

    public void ShowCompeitionInfo(_FISHING_FishingCompetitionMastInfo competitionMastInfo, bool bShowButton)
    {
        m_competitionInfo.SetData(competitionMastInfo, bShowButton);

        m_popCompetition.ShowCompetitionInfo();
    }

    public void ShowCompetitionResult(_FISHING_CompetitionResult_RankInfo resultInfo)
    {
        m_competitionResult.SetData(resultInfo);

        m_popCompetition.ShowCompetitionResult();
    }

    /// <summary>
    /// Moves the object only along x to fPosX in local space, keeping y and z, with an ease-out
    /// over m_itemAniSecond.
    /// </summary>
    private void ItemMove(GameObject obj, float fPosX)
    {
        Hashtable args = new Hashtable();

        Vector3 _posTarget = obj.transform.localPosition;
        _posTarget.x = fPosX;
        args["position"] = _posTarget;
        args["time"] = m_itemAniSecond;
        args["easetype"] = iTween.EaseType.easeOutQuart;
        args["delay"] = 0;
        args["isLocal"] = true;

        iTween.MoveTo(obj, args);
    }   
}
