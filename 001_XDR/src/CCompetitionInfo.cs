/*
 * Fills the detail panel for one fishing competition and drives its ticket button. SetData is the
 * entry point: it clears the old reward rows, writes the title, contest type and target fish, and
 * requests the fish's 3D model. It then either fills the rare-fish counters or builds one reward
 * row per reward entry, and finally sets the button through CheckButton. The model arrives later
 * through FishLoadComplete, which ResourceManager raises for every load, so m_strScriptName (the
 * GameObject's name) tags this panel's requests. The subscription made in Start is removed by
 * ReleaseHandler, which must come last because it nulls the fields the other methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCompetitionInfo : MonoBehaviour 
{
    public PopupCompetition m_popCompetition;
    public UIButtonScaleEx m_btnBuy;

    public SpriteText m_fishName;

    public SpriteText m_TypeText;
    public SpriteText m_TargetText;

    public GameObject m_Reward;
    public CScrollList m_RewardList;
    public GameObject m_RewardListItem;
    public GameObject m_RewardListSlider;

    public GameObject m_RareCompetition;
    public SpriteText m_RareTotalCount;
    public SpriteText m_RareRemainCount;

    [HideInInspector]
    public Camera m_camera;

    /// <summary>
    /// The one fish model shown in the panel; the previous instance is destroyed before a newly
    /// loaded one replaces it, and ReleaseHandler destroys it too.
    /// </summary>
    private GameObject m_fish;
    /// <summary>
    /// Tag compared with the scriptName of every load event; SetData sets it to the GameObject's
    /// name.
    /// </summary>
    private string m_strScriptName = string.Empty;
    private _FISHING_FishingCompetitionMastInfo m_competitionMastInfo;

    /// <summary>
    /// Stored from SetData's bShowButton; false makes CheckButton hide the ticket button entirely,
    /// and later ChangeButtonState calls keep that choice.
    /// </summary>
    private bool m_bShowButton = true;

    private void Start()
    {
        // ResourceManager broadcasts every load completion to this handler, and FishLoadComplete
        // filters by tag; ReleaseHandler removes the subscription.
        ResourceManager.GetInstance().m_loadHabEventHandler += FishLoadComplete;
    }

    private void CheckButton()
    {
        // 숨기기
        if (!m_bShowButton)
        {
            m_btnBuy.Hide(true);
            return;
        }
        // 다시 보여주기
        m_btnBuy.Hide(false);

        // Disabled is the default, so a state that matches none of the branches below leaves the
        // button disabled with its previous caption; only BUY_TIKET and NOW_CONTEST end ACTIVE.
        m_btnBuy.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        if (CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.BUY_TIKET)
        {
            m_btnBuy.spriteText.Text = "Purchase Ticket";
            m_btnBuy.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
        }
        else if (CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.JOIN_CONTEST)
        {
            m_btnBuy.spriteText.Text = "Join Contest";
            m_btnBuy.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        }
        else if (CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.NOW_CONTEST)
        {
            m_btnBuy.spriteText.Text = "Join Contest";
            m_btnBuy.SetControlState(UIButton.CONTROL_STATE.ACTIVE);

            // Only the running-contest state starts the pulsing scale loop.
            StartEnterOutAni();
        }
        else if (CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.TICKET_CLOSE)
        {
            m_btnBuy.spriteText.Text = "Ticket sales are closed.";
            m_btnBuy.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        }
        else if(CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.BUT_WORK)
        {
            m_btnBuy.spriteText.Text = "Purchase Ticket";
            m_btnBuy.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        }       
    }

    /// <summary>
    /// Grow half of a pulse: the scale is reset to 0.95 and iTween.ScaleBy multiplies it by
    /// 1.052631 over 0.1 s, ending at about 1.0 (0.95 × 1.052631 ≈ 0.99999945). Its completion
    /// callback AniOutEnd starts the shrink half, and AniInEnd starts this half again, so the two
    /// halves call each other in turn.
    /// </summary>
    private void StartEnterOutAni()
    {
        Hashtable args = new Hashtable();

        Vector3 pos = m_btnBuy.transform.localPosition;;
        // Resetting the scale before each multiplicative ScaleBy keeps the small rounding error
        // from building up over many cycles.
        m_btnBuy.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);

        args["amount"] = new Vector3(1.052631f, 1.052631f, 1.052631f);
        args["time"] = 0.1f;
        args["easetype"] = iTween.EaseType.easeOutQuart;
        args["isLocal"] = true;
        args["oncomplete"] = "AniOutEnd";
        // iTween finds the callback by name on this GameObject, so renaming AniOutEnd or AniInEnd
        // breaks the loop.
        args["oncompletetarget"] = gameObject;

        iTween.ScaleBy(m_btnBuy.gameObject, args);
    }

    private void AniOutEnd()
    {
        StartEnterInAni();
    }

    /// <summary>
    /// Shrink half: from a reset scale of 1.0, ScaleBy 0.95 over 0.1 s lands at 0.95, the value the
    /// grow half starts from.
    /// </summary>
    private void StartEnterInAni()
    {
        Hashtable args = new Hashtable();

        Vector3 pos = m_btnBuy.transform.localPosition;
        m_btnBuy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        args["amount"] = new Vector3(0.95f, 0.95f, 0.95f);
        args["time"] = 0.1f;
        args["easetype"] = iTween.EaseType.easeOutQuart;
        args["isLocal"] = true;
        args["oncomplete"] = "AniInEnd";
        args["oncompletetarget"] = gameObject;

        iTween.ScaleBy(m_btnBuy.gameObject, args);
    }

    private void AniInEnd()
    {
        StartEnterOutAni();
    }

    /// <summary>
    /// Handles every ResourceManager load event. Events tagged for other panels are ignored, and a
    /// null object triggers a fallback load of the Foxface model. Otherwise the old model is
    /// destroyed and a clone of the loaded object is placed under this transform.
    /// </summary>
    private void FishLoadComplete(Object fishObj, eResourceType type, long id, string scriptName)
    {
        if (scriptName != m_strScriptName)
        {
            return;
        }

        if (fishObj == null)
        {
            // The fallback request is tagged with the GameObject's name, the same tag SetData
            // stores, so its answer passes the filter above.
            StartCoroutine(LoadDefaultFish());
            return;
        }

        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }

        // Only the clone is kept, so the loaded asset is handed back with UnLoadHab straight after
        // instantiation.
        m_fish = (GameObject)Instantiate(fishObj);
        ResourceManager.GetInstance().UnLoadHab(fishObj.name, scriptName);
        m_fish.transform.parent = transform;

        // The clone becomes a still display piece: fish type none, a white material and its
        // animation disabled.
        FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
        fishAI.fishType = eFishType.eNone;
        fishAI.SetMaterialColor(Color.white);
        Animation ani = fishAI.animationTarget;
        if (null != ani)
        {
            ani.enabled = false;
        }

        m_fish.transform.Rotate(new Vector3(0f, 270f, 0f));
        m_fish.transform.localScale = new Vector3(150.0f, 150.0f, 150.0f);
        m_fish.transform.localPosition = new Vector3(-223.429f, 98f, -50);
    }

    private IEnumerator LoadDefaultFish()
    {
        // Waiting one frame issues the fallback request outside the load callback that caused it.
        yield return null;

        ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", gameObject.name);
    }

    /// <summary>
    /// Handles the ticket button. The WorldMap object must exist for either action, or nothing
    /// happens. In the buy state the player's level is checked against nMinLevel first, and the
    /// ticket purchase popup opens over the competition popup only when it passes. In the running
    /// state, WorldMap is told to go to the competition fishery, and other states do nothing.
    /// </summary>
    private void OnBtnBuy()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        bool bNewUITest = true;       

        GameObject go = GameObject.Find("WorldMap");
        if (go == null)
        {
            Debug.LogError("targetObject is null");
            return;
        }

        if (CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.BUY_TIKET)
        {
            // 입장 레벨 체크
            if (m_competitionMastInfo.nMinLevel > GameGlobal.me.m_userInfo.nLevel)
            {
                GameObject objPopWindow = (GameObject)Resources.Load("Prefab/Popup/Popup Msg");
                GameObject objPopMessageBox = (GameObject)Instantiate(objPopWindow);

                objPopMessageBox.GetComponent<PopupMsg>().SetMsg(m_camera, "You haven't reached the required entry level.");

                if (!bNewUITest)
                {
                    objPopMessageBox.transform.localPosition = new Vector3(objPopMessageBox.transform.localPosition.x, objPopMessageBox.transform.localPosition.y, 10);
                }
                else
                {
                    objPopMessageBox.transform.localPosition = new Vector3(0.0f, 0.0f, -150.0f);
                }

                return;
            }

            CTicketBuyPopup.GetInstance().ShowPopup(m_popCompetition.transform, m_popCompetition.m_camera, m_competitionMastInfo);

            if (!bNewUITest)
            {
                CTicketBuyPopup.GetInstance().transform.localPosition = new Vector3(CTicketBuyPopup.GetInstance().transform.localPosition.x,
                                                                                    CTicketBuyPopup.GetInstance().transform.localPosition.y,
                                                                                    10);

                OnBtnX();
            }
            else
            {
                CTicketBuyPopup.GetInstance().transform.localPosition = new Vector3(0.0f, 0.0f, -150.0f);
            }
        }
        else if (CompetitionData.m_competitionMapInfo.nTicketButtonState == (int)BUTTON_STATE.NOW_CONTEST)
        {
            go.SendMessage("GoCompetitionFishery");
        }
    }

    private void OnBtnX()
    {
        SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

        m_popCompetition.ShowCompetitionList(false);
    }

    /// <summary>
    /// Public entry for refreshing the button after nTicketButtonState changes; it reuses the show
    /// flag from the last SetData.
    /// </summary>
    public void ChangeButtonState()
    {
        CheckButton();
    }

    /// <summary>
    /// Tears the panel down: nulls the UI references, unsubscribes from load events and destroys
    /// the fish model. Call it last, because SetData and CheckButton dereference fields cleared
    /// here.
    /// </summary>
    public void ReleaseHandler()
    {
        m_popCompetition = null;
        m_btnBuy = null;
        m_fishName = null;
        m_TypeText = null;
        m_TargetText = null;
        m_Reward = null;
        m_RewardList = null;
        m_RewardListItem = null;
        m_RareCompetition = null;
        m_RareTotalCount = null;
        m_RareRemainCount = null;

        ResourceManager.GetInstance().m_loadHabEventHandler -= FishLoadComplete;

        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }
    }

    // CScrollList 참고해서 보상 리스트 갱신
    public void SetData(_FISHING_FishingCompetitionMastInfo competitionMastInfo, bool bShowButton)
    {
        // A null entry returns at once and leaves the previous competition on screen.
        if (competitionMastInfo == null)
        {
            return;
        }

        // Rows from the previous competition are removed before the new ones are created.
        if(m_RewardList.Count > 0)
        {
            m_RewardList.ClearList(true);
        }

        m_competitionMastInfo = competitionMastInfo;
        // Tags this panel's model requests so FishLoadComplete accepts only their answers.
        m_strScriptName = gameObject.name;

        // An empty title blanks the line; otherwise, with nMinLevel 10, it reads "Lv.10 " followed
        // by the title.
        if (string.IsNullOrEmpty(competitionMastInfo.strCompetitionTitle))
            m_TargetText.Text = string.Empty;
        else
            m_TargetText.Text = "Lv." + competitionMastInfo.nMinLevel.ToString() + " " + competitionMastInfo.strCompetitionTitle;

        // The reward list is shown by default, and only the rare-catch type swaps it for the rare
        // counter panel; a type matching no branch below keeps the previous type caption.
        m_RareCompetition.SetActiveRecursively(false);
        m_Reward.SetActiveRecursively(true);

        int nType = competitionMastInfo.nCompetitionType;


        if (nType == (int)COMPETITION_TYPE.RARE_CATCH)
        {
            m_RareCompetition.SetActiveRecursively(true);
            m_Reward.SetActiveRecursively(false);

            m_TypeText.Text = "*Rare Fish Contest*";
        }
        else if (nType == (int)COMPETITION_TYPE.BIG_SIZE)
            m_TypeText.Text = "*Big Fish Contest*";
        else if (nType == (int)COMPETITION_TYPE.MOST_CATCH)
            m_TypeText.Text = "*Most Fish Contest*";
        else if (nType == (int)COMPETITION_TYPE.ISLAND_SCRAMBLE)
            m_TypeText.Text = "*Island Scramble Contest*";

        int nFishType = competitionMastInfo.nTargetFishType;
        // The target fish's master entry supplies the name and model. The model is requested only
        // when a name exists, and it appears later through FishLoadComplete, so the previous model
        // stays on screen until then.
        _FISH_TYPE_MAST typeMast = FishData.GetTypeMaster(nFishType);

        m_fishName.Text = typeMast.strFishName;

        if (!string.IsNullOrEmpty(typeMast.str3dImgName))
        {
            ResourceManager.GetInstance().LoadHab(eResourceType.Fish, typeMast.str3dImgName, m_strScriptName);
        }

        // When nCompetitionType is 1, only the two rare counters are filled, the total through
        // CommonClass.GetCommaString and the remaining count as a plain number, and no reward rows
        // are created.
        if(competitionMastInfo.nCompetitionType == 1)
        {
            m_RareTotalCount.Text = CommonClass.GetCommaString(competitionMastInfo.nFishSetCount);
            m_RareRemainCount.Text = competitionMastInfo.nFishCount.ToString();
        }
        else
        {
            // One row per reward entry. Start ranks 1 to 3 pass that rank as the first argument
            // with a zeroed range, and every other entry passes 0 plus its start and end ranks, so
            // ranks 4–10 give (0, 4, 10).
            foreach (_FISHING_CompetitionRewardInfo rewardInfo in competitionMastInfo.vecRewardInfo)
            {
                UIListItem newItem = (UIListItem)m_RewardList.CreateItem(m_RewardListItem);

                if (rewardInfo.nStartRank == 1)
                {
                    newItem.transform.GetComponent<CompetitionInfoRewardItem>().SetRewardItem(1, 0, 0, rewardInfo);
                }
                else if (rewardInfo.nStartRank == 2)
                {
                    newItem.transform.GetComponent<CompetitionInfoRewardItem>().SetRewardItem(2, 0, 0, rewardInfo);
                }
                else if (rewardInfo.nStartRank == 3)
                {
                    newItem.transform.GetComponent<CompetitionInfoRewardItem>().SetRewardItem(3, 0, 0, rewardInfo);
                }                          
                else
                {
                    newItem.transform.GetComponent<CompetitionInfoRewardItem>().SetRewardItem(0, rewardInfo.nStartRank, rewardInfo.nEndRank, rewardInfo);
                }
            }
        }

        m_bShowButton = bShowButton;
        CheckButton();

        // The slider shows only from four rows up; three reward entries leave it hidden.
        if (m_RewardList.Count < 4)
        {
            m_RewardList.slider.Hide(true);
        }
        else
        {
            m_RewardList.slider.Hide(false);
        }

        m_RewardList.RepositionItems();            
    }

    /// <summary>
    /// Opens the rules popup for the current competition type; SetData must have run first, because
    /// m_competitionMastInfo is read here.
    /// </summary>
    private void OnBtnShowRule()
    {
        CompetitionRule.GetInstance().SetRule(transform, m_popCompetition.m_camera, m_competitionMastInfo.nCompetitionType);
    }
}
