/*
 * Shows the final ranking of one fishing competition together with the player's own record. It
 * runs in two modes. Embedded in PopupCompetition, Start takes the camera from it and the close
 * button returns to the list. As a standalone popup, it is created through the lazy singleton
 * GetInstance and opened with ShowPopup, which adds a dimming curtain; on close it notifies its
 * parent and destroys itself. SetData builds the rows: ranked users first, then one reward-only
 * row per reward spanning several ranks, and finally the player's rank, score and nickname.
 */
using UnityEngine;

public class CCompetitionResult : MonoBehaviourEx
{
    /// <summary>
    /// Created from the prefab on the first GetInstance call and cleared by DelInstance; IsExist
    /// checks without creating one.
    /// </summary>
    static protected CCompetitionResult m_instance = null;
    static public CCompetitionResult GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<CCompetitionResult>("Prefab/Popup/Popup Competition Result");
        }

        return m_instance;
    }

    static public void DelInstance()
    {
        if (null != m_instance)
        {            
            // Calls the instance method Destroy below, which removes the whole GameObject, not
            // only this component.
            m_instance.Destroy();
            m_instance = null;
        }
    }

    static public bool IsExist()
    {
        if (m_instance != null)
            return true;
        else
            return false;
    }

    public virtual void Destroy()
    {
        Destroy(this.gameObject);
    }

    public PopupCompetition m_popCompetition;

    public SpriteText m_stCompetitionTitle;
    public CScrollList m_orderList;
    public GameObject m_objOrderListItem;
    public GameObject m_sliderUI;

    public SpriteText m_stMyRecord;
    public SpriteText m_stMyRanking;
    public SpriteText m_stMyNick;

    private Camera m_camera;
    private _FISHING_CompetitionResult_RankInfo m_CompetitionResult;

    /// <summary>
    /// Set only by ShowPopup; it selects the standalone behaviour in Start and OnBtnX.
    /// </summary>
    private bool m_bSinglePopup;
    private bool m_bMeisLuckey = false;

    private void Start()
    {
        // In standalone mode the camera given to ShowPopup is kept, while embedded panels borrow
        // PopupCompetition's camera.
        if (m_bSinglePopup == false)
        {
            m_camera = m_popCompetition.m_camera;
        }

        // Scrolls back to the top and lays out the rows SetData created.
        m_orderList.ScrollListTo(0f);
        m_orderList.PositionItems();
    }

    public void ShowPopup(Transform parent, Camera cam, _FISHING_CompetitionResult_RankInfo competitionResult)
    {
        transform.parent = parent;
        // The curtain is created under this popup at 0.6 alpha to dim what lies behind it.
        Curtain curt = Curtain.Create(cam, transform, 1f);
        curt.SetAlpha(0.6f);

        m_camera = cam;

        m_bSinglePopup = true;
        SetData(competitionResult);
    }

    private void OnBtnX()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (m_bSinglePopup == true)
        {
            ReleaseHandler();

            // The parent is notified before this object is destroyed, while transform.parent is
            // still reachable.
            transform.parent.SendMessage("CompetitionResultClose");
            Destroy();
            
            return;
        }

        // Embedded mode only switches PopupCompetition back to the list; nothing is released here.
        m_popCompetition.ShowCompetitionList(true);
    }

    public void ReleaseHandler()
    {
        m_popCompetition = null;
        m_stCompetitionTitle = null;

        if( m_orderList.Count > 0 )
        {
            m_orderList.ClearList(true);
        }
        m_orderList = null;
        m_objOrderListItem = null;
        m_stMyRecord = null;
        m_stMyRanking = null;
    }

    /// <summary>
    /// Rebuilds the ranking. When disconnected it returns at once and the previous rows stay; a
    /// null result is logged and returns before the old rows are cleared.
    /// </summary>
    public void SetData(_FISHING_CompetitionResult_RankInfo competitionResult)
    {
        // 서버 연결이 끊김
        if (NetFish.instance.IsDisconnected())
        {
            return;
        }

        m_bMeisLuckey = false;
        m_CompetitionResult = competitionResult;
        if (m_CompetitionResult == null)
        {
            Debug.LogError("CompetitionData.m_CompetitionResult == null");

            return;
        }
        
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        m_stCompetitionTitle.Text = CompetitionData.GetCompetitionTypeText(m_CompetitionResult.nCompetitionType);

        if(m_orderList.Count > 0 )
        {
            m_orderList.ClearList(true);
        }    

        _FISHING_FishingCompetitionMastInfo competitionMastInfo = null;
        // Finds the master entry with the same competition ID. Without a match, rows for ranks 1
        // to 3 are still filled, but no reward found here is attached and no reward-only rows are
        // added.
        foreach (_FISHING_FishingCompetitionMastInfo mastInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo)
        {
            if (m_CompetitionResult.nCompetitionID == mastInfo.nCompetitionID)
            {
                competitionMastInfo = mastInfo;
                break;
            }
        }
        _FISHING_CompetitionRewardInfo rewardData = null;

        foreach (_FISHING_CompetitionResult_UserInfo userInfo in m_CompetitionResult.vecUserInfo)
        {
            UIListItem newItem = (UIListItem)m_orderList.CreateItem(m_objOrderListItem);
            // Ranks 1 to 3 take the reward whose start rank equals the user's rank.
            if (userInfo.nRank == 1)
            {
                if(competitionMastInfo != null)
                {
                    foreach (_FISHING_CompetitionRewardInfo rewardInfo in competitionMastInfo.vecRewardInfo)
                    {
                        if(rewardInfo.nStartRank == 1)
                        {
                            rewardData = rewardInfo;
                            break;
                        }
                    }
                }
                
                newItem.transform.GetComponent<CompetitionResultOrderItem>().SetOrderItem(transform, m_CompetitionResult.nCompetitionType, 1, 0, 0, userInfo, rewardData);
            }
            else if(userInfo.nRank == 2)
            {
                if (competitionMastInfo != null)
                {
                    foreach (_FISHING_CompetitionRewardInfo rewardInfo in competitionMastInfo.vecRewardInfo)
                    {
                        if (rewardInfo.nStartRank == 2)
                        {
                            rewardData = rewardInfo;
                            break;
                        }
                    }
                }

                newItem.transform.GetComponent<CompetitionResultOrderItem>().SetOrderItem(transform, m_CompetitionResult.nCompetitionType, 2, 0, 0, userInfo, rewardData);
            }
            else if(userInfo.nRank == 3)
            {
                if (competitionMastInfo != null)
                {
                    foreach (_FISHING_CompetitionRewardInfo rewardInfo in competitionMastInfo.vecRewardInfo)
                    {
                        if (rewardInfo.nStartRank == 3)
                        {
                            rewardData = rewardInfo;
                            break;
                        }
                    }
                }

                newItem.transform.GetComponent<CompetitionResultOrderItem>().SetOrderItem(transform, m_CompetitionResult.nCompetitionType, 3, 0, 0, userInfo, rewardData);
            }
            else
            {
                if (competitionMastInfo != null)
                {
                    // Ranks 4 and above get a row only when a single-rank reward exists. The row
                    // is filled only by the reward for the user's own rank. A user with no such
                    // reward leaves an empty row.
                    foreach (_FISHING_CompetitionRewardInfo rewardInfo in competitionMastInfo.vecRewardInfo)
                    {
                        if (rewardInfo.nStartRank == 1 ||
                            rewardInfo.nStartRank == 2 ||
                            rewardInfo.nStartRank == 3)
                        {
                            continue;
                        }

                        if (rewardInfo.nStartRank == rewardInfo.nEndRank &&
                            rewardInfo.nStartRank == userInfo.nRank)
                        {
                            rewardData = rewardInfo;

                            if (userInfo.llMemberNo == (long)GameGlobal.me.m_user._number)
                            {
                                m_bMeisLuckey = true;
                            }

                            newItem.transform.GetComponent<CompetitionResultOrderItem>().SetOrderItem(transform, m_CompetitionResult.nCompetitionType, 0, userInfo.nRank, userInfo.nRank, userInfo, rewardData);
                        }
                    }
                }
            }
        }

        // 보상만 있는 스크롤
        if (competitionMastInfo != null)
        {
            foreach (_FISHING_CompetitionRewardInfo rewardInfo in competitionMastInfo.vecRewardInfo)
            {
                // Rewards spanning several ranks, such as ranks 11 to 20, get a reward-only row
                // with no user, appended after all ranked users.
                if (rewardInfo.nStartRank != rewardInfo.nEndRank)
                {
                    UIListItem newItemReward = (UIListItem)m_orderList.CreateItem(m_objOrderListItem);
                    newItemReward.transform.GetComponent<CompetitionResultOrderItem>().SetOrderItem(transform, m_CompetitionResult.nCompetitionType, 0, rewardInfo.nStartRank, rewardInfo.nEndRank, null, rewardInfo);
                }
            }
        }


        // A score of zero or less counts as no catches: rank and nickname are hidden.
        if (m_CompetitionResult.myInfo.dScore <= 0)
        {
            m_stMyRanking.Hide(true);
            m_stMyNick.Hide(true);
            m_stMyRecord.Text = "No catches recorded.";
        }
        else
        {
            m_stMyRanking.Hide(false);
            // Rank 5 gives "#5", and the record is wrapped in parentheses, such as "(12fish)" or
            // "(45.30cm)".
            m_stMyRanking.Text = string.Format("#{0:D}", m_CompetitionResult.myInfo.nRank);
            m_stMyRecord.Text = "(" + GetResultText(m_CompetitionResult.nCompetitionType, m_CompetitionResult.myInfo.dScore) + ")";
            m_stMyNick.Hide(false);
            string strTemp = GameGlobal.me.m_user.nick;
            // Nicknames longer than 14 characters are cut to 14 and get "...", so a 20-character
            // name shows as 17 characters.
            if (strTemp.Length > 14)
            {
                strTemp = strTemp.Substring(0, 14);
                strTemp = strTemp + "...";
            }
            m_stMyNick.Text = strTemp;
        }

        // The slider appears only from four rows up.
        if (m_orderList.Count > 3)
        {
            m_orderList.slider.Hide(false);
        }
        else
        {
            m_orderList.slider.Hide(true);
        }
    }

    /// <summary>
    /// Formats a score by contest type. Count types cast to int, so 12.7 becomes "12fish", and size
    /// types keep two decimals, so 45.3 becomes "45.30cm". Any other type gives an empty string, so
    /// the record reads "()".
    /// </summary>
    private string GetResultText(int nCompetitionType, double dScore)
    {
        string strResult = string.Empty;
        if (nCompetitionType == (int)COMPETITION_TYPE.RARE_CATCH ||
            nCompetitionType == (int)COMPETITION_TYPE.MOST_CATCH)
        {
            strResult = ((int)dScore).ToString() + "fish";
        }
        else if (nCompetitionType == (int)COMPETITION_TYPE.BIG_SIZE ||
                 nCompetitionType == (int)COMPETITION_TYPE.ISLAND_SCRAMBLE)
        {
            strResult = dScore.ToString("F2") + "cm";
        }

        return strResult;
    }

    private void UserVisit(long llMemberNo)
    {
        // A loading popup is placed under this popup at z −50 before the friend-visit request for
        // the given member number is sent.
        PopupLoading.Create(m_camera, transform, -50.0f);
        NetFish.instance.Send_VisitFriend(llMemberNo);
    }
}
