/*
 * Fills a detail panel for one collected fish. SetFishInfo builds the habitat, bait and hourly
 * output texts and stacks each row below the previous one by measuring rendered text bounds. It
 * shows the player's own record block only when the fish was caught, requests ranking data through
 * NetFish, and queues the 3D model load, whose callback a sequence counter filters. SetMaxFishInfo
 * and SetUserFishRank replace the "Searching..." placeholders that SetFishInfo sets. Tapping the
 * fish background starts a chain of timed Invoke calls that play two move animations with a
 * touch-rotation pause between them, and the record holder's member id feeds the visit-friend
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using OnePF;
using soltalix.protocol.fish;

public class CollectionFishInfo : MonoBehaviourEx
{
    /// <summary>
    /// Vertical gap subtracted from a measured text bottom before the next label row is placed
    /// there.
    /// </summary>
    const float textSpacing = 10;

	// Inspector
    public SpriteText		m_staticMaxSizeFish ;
    public SpriteText		m_textSearchingMaxInfo ;
    public SpriteText       m_textMaxInfoSize;
    public SpriteText       m_textMaxInfoId;
    public SpriteText		m_textName ;
    public SpriteText		m_staticBait ;
    public SpriteText		m_staticFishery ;
    public SpriteText		m_staticMyRanking ;
    public SpriteText		m_staticMyRecord ;
    public SpriteText		m_staticOutput ;
    public SpriteText		m_textBait ;
    public SpriteText		m_textDesc ;
    public SpriteText		m_textFishery ;
    public SpriteText		m_textMyRanking ;
    public SpriteText		m_textMyRecord ;
    public SpriteText		m_textOutput ;
    public PackedSprite     m_imgRankingIcon;
    public PackedSprite     m_imgDotLine;
    public PackedSprite     m_imgGold;
	public PackedSprite		m_imgGrade;
    public PackedSprite     m_fishRareStar;
    public PackedSprite     m_fishRareNum;

    public SimpleSprite     m_maxInfoPhoto;
    public Texture2D		m_defaultPhoto;

    public UIButtonScaleEx  m_btnFishAnimation;
    public UIScrollList     m_scrollList;

    public GameObject       m_maxFishInfo_FoundObj;

    public Animation        m_fishMoveAnimation;
    public TouchRotator     m_touchRotator;

    /// <summary>
    /// Index 0 is shown at z 0 or pushed to z 5000 depending on whether the fish was caught; index
    /// 1 is moved to y -93 when caught and to y 0 otherwise.
    /// </summary>
    public GameObject[]     m_infos;

    // Member
    private GameObject      m_fishObj = null;
    private CollectFishInfo m_fishInfo;
    /// <summary>
    /// Incremented on every SetFishInfo; a load callback whose captured value no longer matches is
    /// ignored, so only the most recently requested model is instantiated.
    /// </summary>
    private int             m_fishLoadSeq = 0;

    Animation               m_fishAnim = null;
    bool                    m_isPlayingFishAnim = false;

	/// <summary>
	/// Zero means there is no record holder to visit; it is cleared per fish and set only by
	/// SetMaxFishInfo.
	/// </summary>
	long					m_friendMemberId = 0 ;



	// Use this for initialization
	void Awake()
    {
        // The curtain sits one unit further along z than this panel and is parented here so it
        // follows the panel.
        Curtain curtain = Curtain.Create(null, transform.position.z + 1.0f);
        curtain.transform.parent = transform;
    }

    void Start ()
    {
        m_staticMaxSizeFish.Text = "Record Size";
        m_staticFishery.Text = "Habitat";
        m_staticBait.Text = "Bait";
        m_staticOutput.Text = "Output";
        m_staticMyRecord.Text = "My Record";
        m_staticMyRanking.Text = "My Rank";

        // Touching the rotator starts the second move animation at once instead of waiting for the
        // timer.
        m_touchRotator.SetTouchedCallback(TouchedFishAnimation);
    }

    public void SetFishInfo(CollectFishInfo fishInfo)
    {
        m_fishInfo = fishInfo;

		// The previous fish's record holder is cleared so the visit button does nothing until a
		// new ranking reply arrives.
		m_friendMemberId = 0 ;

        bool catched = (null != fishInfo.catchedFishInfo);
        
		m_textFishery.Unclip();
        m_textBait.Unclip();
        m_textOutput.Unclip();

        m_textName.Text = fishInfo.fishTypeMast.strFishName;

        int nRank, nCount;
        // The rarity ratio becomes two animation indices, one for the star shape and one for the
        // count shown.
        CUtility.Change_FishRare_To_StarIndex((int)fishInfo.fishTypeMast.nRareRatio, out nRank, out nCount);

        m_fishRareStar.PlayAnim(nRank);
        m_fishRareNum.PlayAnim(nCount);


        StringBuilder fisheryString = new StringBuilder();
        
        // Each entry adds one line; a fishery whose point entry 0 has type 0 is skipped, and the
        // point text is appended unless it is "0". For example, two entries in different regions
        // with points "3" and "0" give "NameA 3\nNameB".
        foreach (_FISH_MAST fish in fishInfo.lstFishMast)
        {
            _FISHING_FisheryMastInfo fisheryMast = RegionData.GetFishery(fish.nRegion);
            if (fisheryMast != null)
            {
                // Only the point entry at key 0 is consulted for both the fishery type and the
                // displayed name.
                _FISHING_FisheryPointMastInfo fisheryPointMast = fisheryMast.mapFisheryPointMastInfo[0];
                if (fisheryPointMast.nFisheryType == 0)
                {
                    continue;
                }
                
                if (fisheryString.Length != 0)
                {
                    fisheryString.Append("\n");
                }

                fisheryString.Append(fisheryPointMast.strFisheryName);

                if (fish.strFisheryPoint != "0")
                {
                    fisheryString.Append(" ");
                    fisheryString.Append(fish.strFisheryPoint);
                }
            }
        }

        // The list is built first and then wiped, so a hidden fish always shows "???" whatever its
        // habitats are.
        if (fishInfo.fishTypeMast.bHidden == true)
        {
            fisheryString.Remove(0, fisheryString.Length);
            fisheryString.Append("???");
        }

        m_textFishery.Text = fisheryString.ToString();

        // The bait row goes textSpacing below the lower of the habitat label and its text, so a
        // multi-line habitat list pushes bait and every later row down.
        float bait_posY = GetTextBottom(m_staticFishery, m_textFishery) - textSpacing;
        CUtility.SetLocalYPosition(m_staticBait.gameObject, bait_posY);
        CUtility.SetLocalYPosition(m_textBait.gameObject, bait_posY);


        StringBuilder baitString = new StringBuilder();

        if (fishInfo.fishTypeMast.bHidden == true)
        {
            baitString.Append("???");
        }
        else
        {
            // A bait list holding only id 0 is shown as accepting any bait.
            if (fishInfo.fishTypeMast.vecBait.Count == 1 &&
                fishInfo.fishTypeMast.vecBait[0] == 0)
            {
                baitString.Append("All Bait");
            }
            else
            {
                // The dictionary is used only to detect duplicate display names; the first id with
                // a given name is kept, and ids with no matching item name are skipped.
                Dictionary<string, long> baitList = new Dictionary<string, long>();
                foreach (long bait in fishInfo.fishTypeMast.vecBait)
                {
                    string baitName = GetBaitName(bait);
                    if (baitName.Length == 0)
                    {
                        continue;
                    }

                    if (baitList.ContainsKey(baitName))
                    {
                        // 중복된 이름은 표시안함(큰가격 밸류).
                        continue;
                    }

                    baitList.Add(baitName, bait);


                    if (baitString.Length != 0)
                    {
                        baitString.Append("\n");
                    }

                    baitString.Append(baitName);
                }

                baitList.Clear();
                baitList = null;
            }
        }

        m_textBait.Text = baitString.ToString();

        float output_posY = GetTextBottom(m_staticBait, m_textBait) - textSpacing;
        CUtility.SetLocalYPosition(m_staticOutput.gameObject, output_posY);
        CUtility.SetLocalYPosition(m_textOutput.gameObject, output_posY);
        // The gold icon is aligned 17 units below the output row.
        CUtility.SetLocalYPosition(m_imgGold.gameObject, output_posY - 17);

        float moneyPerHour = 0;
        // The nProdMin check avoids dividing by zero. A value of 10 every 20 minutes gives 10 *
        // (60 / 20) = 30 "/ hr".
        if (fishInfo.fishTypeMast.nProdMin != 0)
        {
            moneyPerHour = fishInfo.fishTypeMast.nProdValue * (60f / fishInfo.fishTypeMast.nProdMin);
        }
        m_textOutput.Text = moneyPerHour.ToString() + " / hr";


        // When caught, the grade frame and size come from catchedFishInfo, and the rank stays
        // "Searching..." until SetUserFishRank runs.
        if(catched)
        {
            CUtility.SetLocalZPosition(m_infos[0], 0);
            CUtility.SetLocalYPosition(m_infos[1], -93);
            CUtility.SetFrame(m_imgGrade, fishInfo.catchedFishInfo.nFishSizeGrade);
            m_textMyRecord.Text = fishInfo.catchedFishInfo.fSize.ToString() + " cm";

            m_textMyRanking.Text = "Searching...";
        }
        else
        {
            CUtility.SetLocalZPosition(m_infos[0], 5000);
            CUtility.SetLocalYPosition(m_infos[1], 0);
        }



        // The dot line sits 20 units below the output row and the description 20 units below that.
        float dotLine_posY = GetTextBottom(m_staticOutput, m_textOutput) - 20.0f;
        CUtility.SetLocalYPosition(m_imgDotLine.gameObject, dotLine_posY);

        float desc_posY = dotLine_posY - 20.0f;
        CUtility.SetLocalYPosition(m_textDesc.gameObject.gameObject, desc_posY);
        m_textDesc.Text = fishInfo.fishTypeMast.strFishDesc;


        m_textSearchingMaxInfo.Text = "Searching...";

        CUtility.SetLocalZPosition(m_maxFishInfo_FoundObj, 5000);
        CUtility.SetLocalZPosition(m_textSearchingMaxInfo.gameObject, -6);
        
        // The list is repositioned after all rows have moved so item extents match the new layout,
        // then scrolled back to the top.
        m_scrollList.RepositionItems();
        m_scrollList.ScrollListTo(0);

        // When disconnected, no request is sent and both placeholders keep reading "Searching...".
        if (NetFish.instance.IsConnected())
        {
            NetFish.instance.Send_FirstPublicRankingInfo(fishInfo.fishTypeMast.nFishType);

            if (catched)
            {
                NetFish.instance.Send_UserFishRank(fishInfo.fishTypeMast.nFishType);
            }
        }

        // The record holder photo reverts to the default until a download replaces it.
        m_maxInfoPhoto.renderer.material.mainTexture = m_defaultPhoto;


        // All model and animation state from the previous fish is torn down. Pending timers are
        // cancelled so a chain started for the old fish cannot fire on the new one.
        if (null != m_fishObj)
        {
            Destroy(m_fishObj);
            m_fishObj = null;
        }

        m_fishAnim = null;
        m_fishMoveAnimation.Stop();
        m_touchRotator.enabled = false;
        m_isPlayingFishAnim = false;
        CancelInvoke("StopFishAnimation1");
        CancelInvoke("StopFishAnimation2");
        CancelInvoke("StartFishAnimation2");
        CUtility.SetLocalZPosition(m_btnFishAnimation.gameObject, -800);


        // The closure captures this call's sequence number, which is compared against the field
        // when the load finishes.
        int loadSeq = ++m_fishLoadSeq;
        QueueingLoadHab.GetInstance().AddQueue_LoadHab_First(eResourceType.Fish, fishInfo.fishTypeMast.str3dImgName,
            obj => { if (loadSeq == m_fishLoadSeq) OnFishLoadComplate(obj); });
    }

    /// <summary>
    /// Linear search over the bait items, comparing the requested id with the number extracted from
    /// each bait item id; returns an empty string when nothing matches, which SetFishInfo treats as
    /// "skip".
    /// </summary>
    string GetBaitName(long llBait)
    {
        foreach (_FISHING_ITEM_MAST ibm in ItemData.m_listBait)
        {
            if (ItemData.IsKindBait(ibm.llItemId) == true)
                {
                    // 입력으로 들어온 bait이 일치되는 이름?
                    if (llBait == ItemData.GetNumber(ibm.llItemId))
                    {
                        // 밸류를 반환.
                        return ibm.strItemName;
                    }
                }
        }

        return string.Empty;
    }

    /// <summary>
    /// Forces a size recalculation on each text, then takes the lowest world-space bottom edge
    /// among them and makes it relative to the first text's parent y, so the result can be used
    /// directly as a local y. At least one text must be passed.
    /// </summary>
    float GetTextBottom(params SpriteText[] spriteTexts)
    {
        float minY = float.PositiveInfinity;

        foreach (SpriteText spriteText in spriteTexts)
        {
            spriteText.CalcSize();

            minY = Mathf.Min(minY, spriteText.renderer.bounds.min.y);
        }

        return minY - spriteTexts[0].transform.parent.position.y;
    }

    /// <summary>
    /// A model that arrives after another fish was chosen is dropped before it gets here; any
    /// existing model is replaced.
    /// </summary>
    void OnFishLoadComplate(Object obj)
    {
        // A null load result leaves any current model in place.
        if (obj == null)
        {
            return;
        }

        if (null != m_fishObj)
        {
            Destroy(m_fishObj);
            m_fishObj = null;
        }

        // 물고기 애니매이션.
        m_fishObj = Instantiate(obj) as GameObject;
        // The move-animation transform is reset before parenting so each new model starts from the
        // same neutral pose.
        m_fishMoveAnimation.transform.localPosition = Vector3.zero;
        m_fishMoveAnimation.transform.localScale = Vector3.one;						// 스케일 정규화.
        m_fishMoveAnimation.transform.localRotation = Quaternion.identity;
        m_fishObj.transform.parent = m_fishMoveAnimation.transform;

       
        // The model's AI type is set to none, and it is drawn white when caught or when the
        // scene's m_puser flag is set, otherwise black.
        FishAI inAnimScript = (FishAI)m_fishObj.GetComponent("FishAI");
        inAnimScript.fishType = eFishType.eNone;

        if (m_fishInfo.catchedFishInfo != null ||
            FishCollectionScene.instance.m_puser == true)
        {
            inAnimScript.SetMaterialColor(Color.white);
        }
        else
        {
            inAnimScript.SetMaterialColor(Color.black);
        }

        Animation inAnim = inAnimScript.animationTarget;
        if (null != inAnim)
        {
            inAnim.playAutomatically = false;
            inAnim.Stop();

            // Only a model with an "idle" clip becomes m_fishAnim; otherwise it stays null and
            // tapping the fish does nothing.
            if (null != inAnim["idle"])
            {
                m_fishAnim = inAnim;
            }
        }

        BoxCollider inCollider = inAnimScript.animationTarget.gameObject.GetComponent<BoxCollider>();
        if (null != inCollider)
        {
            inCollider.enabled = false;
        }


        FishCollectionScene.SetFishObjLayout(m_fishObj);
        CUtility.SetLocalZPosition(m_fishObj, 0);
    }

    public void SetMaxFishInfo(CYLERIX_FISHING_FirstPublicRankingInfoToC msg)
    {
        // An empty user name means no record exists; the found block stays hidden behind the
        // message.
        if (msg.strUserName.Length == 0)
        {
            m_textSearchingMaxInfo.Text = "No records found.";
            return;
        }

        CUtility.SetLocalZPosition(m_textSearchingMaxInfo.gameObject, 5000);
        CUtility.SetLocalZPosition(m_maxFishInfo_FoundObj, 0);
        m_textMaxInfoSize.Text = msg.fFishSize.ToString();
        m_textMaxInfoId.Text = msg.strUserName; 

        // A member number of 0 skips the photo download and leaves the visit action disabled.
        if (msg.llMemberNo != 0)
        {
            m_friendMemberId = msg.llMemberNo ;

            Caramel.instance.controller.DownloadPhoto((ulong)msg.llMemberNo,
                m_maxInfoPhoto.GetComponent<CWWWImage>().OnDownloadComplete);
        }
    }

    public void SetUserFishRank(CYLERIX_FISHING_UserFishRankToC msg)
    {
        // A rank of 0 is shown as "Not ranked".
        if (msg.nRank == 0)
        {
            m_textMyRanking.Text = "Not ranked";
        }
        else
        {
            m_textMyRanking.Text = "#" + msg.nRank;
        }
    }

    #region Click Event

    public void OnBtnFishBg()
    {
        // These guards stop a restart while an animation chain is running; the button is brought
        // forward to z -1 for the duration.
        if (null != m_fishObj &&
            null != m_fishAnim &&
            false == m_isPlayingFishAnim)
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);
            m_fishAnim["idle"].wrapMode = WrapMode.Loop;
            m_fishAnim.Play();

            m_fishMoveAnimation.Play("CollectionFishInfo1");
            m_isPlayingFishAnim = true;
            CUtility.SetLocalZPosition(m_btnFishAnimation.gameObject, -1);
            // StopFishAnimation1 enables touch rotation, then StartFishAnimation2 runs 2 s later
            // unless the user has rotated the fish; touching calls TouchedFishAnimation directly.
            Invoke("StopFishAnimation1", m_fishMoveAnimation["CollectionFishInfo1"].length);
        }
    }

    void StopFishAnimation1()
    {
        m_touchRotator.enabled = true;
        Invoke("StartFishAnimation2", 2.0f);
    }

    void StartFishAnimation2()
    {
        if (false == m_touchRotator.m_usedRotator)
        {
            TouchedFishAnimation();
        }
    }

    void TouchedFishAnimation()
    {
        CancelInvoke("StartFishAnimation2");
        
        m_touchRotator.enabled = false;
        m_fishMoveAnimation.Play("CollectionFishInfo2");
        // An extra 0.2 s is waited past the second clip's length before idle is settled.
        Invoke("StopFishAnimation2", m_fishMoveAnimation["CollectionFishInfo2"].length + 0.2f);
    }

    void StopFishAnimation2()
    {
        if (null != m_fishObj)
        {
            // Swim 애니매이션 시간을 맞춘다.
            float fSwimTime = m_fishAnim["idle"].time;
            // The running idle time is folded into one cycle, e.g. 7.5 with length 2 becomes 1.5.
            // With WrapMode.Once, idle then finishes its current cycle and stops.
            fSwimTime %= m_fishAnim["idle"].length;
            m_fishAnim["idle"].wrapMode = WrapMode.Once;

            m_fishAnim["idle"].time = fSwimTime;
            m_fishAnim.Play("idle");
            m_isPlayingFishAnim = false;
            CUtility.SetLocalZPosition(m_btnFishAnimation.gameObject, -800);
        }
    }
    #endregion



    public void OnBtnVisitFriend()
    {
		SoundManager.GetInstance().Play("fish_button", false, false, false) ;


		// The popup opens only when a record holder is known and is not the current user.
		if (m_friendMemberId != 0 && (long) GameGlobal.me.m_user._number != m_friendMemberId)
		{
		     PopupBasicS	popup = PopupBasicS.GetInstance() ;

			popup.ShowModal(transform, Camera.mainCamera, this, null, PopupBasicS.Layout.Two ,false, false) ;
			CUtility.SetLocalZPosition(popup.gameObject, -1200) ;
			popup.SetButton("Visit", "Cancel") ;
			popup.SetText("Visit Friend", string.Format("Visit [#1E8FBB]{0}[#525568]'s home page?", m_textMaxInfoId.Text)) ;
			
			Curtain.Create(null, popup.transform, 1.0f);
		}
	}
	
	public	override	void	OnInputEx(GameObject go)
	{
		// The button whose name ends in "Left" sends the visit request; "Right" only closes the
		// popup.
		if (go.name.EndsWith("Left"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            if (NetFish.instance.IsConnected())
            {
                // When disconnected, the popup stays open and nothing is sent.
                NetFish.instance.Send_VisitFriend(m_friendMemberId);
                PopupBasicS.DelInstance();

                PopupLoading.Create(null, transform, -1200);
            }
        }
        else
        if (go.name.EndsWith("Right"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
            PopupBasicS.DelInstance();
        }
	}
}
