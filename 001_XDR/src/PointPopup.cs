/*
 * Builds the world-map popup that shows a fishery's points as a horizontally paged row of cards.
 * PointPopup.SetData stores the point masters, weather and fishery level. InitailizePopup then
 * creates one card per supported entry: PointData for closed or normal points, PremiumPointData
 * for premium types. It lays the cards out m_nPosGap apart. Update turns drags into card movement,
 * and CheckDirection snaps to the previous or next page with iTween moves. Each PointData card
 * fills its labels, rarity marks and collection count from its master, and asks the shared
 * ResourceManager load event for a 3D fish model, matched by a per-instance script name;
 * OnBtnClose releases and destroys the cards and resets paging.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Region marker that shows either its open or its closed sprite, plus a name label.
/// </summary>
public class ColliderRegion : MonoBehaviour
{
    public PackedSprite m_imageOpen;
    public PackedSprite m_imageClose;
    public SpriteText m_textName;

    void Start() { }

    /// <summary>
    /// Exactly one of the two sprites is visible after each call.
    /// </summary>
    public void SetOpen(bool open)
    {
        if (open) {
            m_imageOpen.Hide(false);
            m_imageClose.Hide(true);
        }
        else {
            m_imageOpen.Hide(true);
            m_imageClose.Hide(false);
        }
    }

    public void SetName(string name)
    {
        m_textName.Text = name;
    }

    /// <summary>
    /// Reparents first and then sets the world position, so the marker lands at pos whatever the
    /// parent's transform is.
    /// </summary>
    public void SetPosition(Transform parent, Vector3 pos)
    {
        transform.parent = parent;
        transform.position = pos;
    }
}

/// <summary>
/// List item that stacks bait, collection, product and explanation texts vertically, each placed
/// under the measured height of the one above, and then resizes itself to fit.
/// </summary>
public class PointColletionInfoItem : MonoBehaviour 
{
    public SpriteText m_staticBait;
    public SpriteText m_staticCollection;
    public SpriteText m_staticProduct;
    public PackedSprite m_productIcon;

	public SpriteText m_txtBait;
    public SpriteText m_txtCollection;
    public SpriteText m_txtProduct;
    public SpriteText m_txtExplain;

    // Use this for initialization    
	void Start () 
	{
	}
	
    /// <summary>
    /// Each text is assigned before its renderer height is read, so every block is positioned from
    /// the real size of the text above it. Example: bait at y 0 with height 30 puts collection at
    /// -35; a collection height of 12 is raised to 25, so product sits at -35-25-5 = -65 and the
    /// icon at -85.
    /// </summary>
    public void SetData(string strBait, string strCollection, string strProduct, string strExplain, int nBaitLineCnt)
    {
        // clip 옵션이 적용되어 이전에 적용된 정보를 없앰.
        m_txtBait.Unclip();
        m_txtCollection.Unclip();
        m_txtProduct.Unclip();
        m_txtExplain.Unclip();
        
        m_txtBait.Text = strBait;
        
		// The height is read after the new text is set so the bounds reflect it, which is why
		// Unclip runs first.
		float baitHeight = m_txtBait.renderer.bounds.size.y;
		
		// ollection 위치 설정하기
		CUtility.SetLocalYPosition(m_staticCollection.gameObject, m_txtBait.transform.localPosition.y - baitHeight - 5.0f);
		CUtility.SetLocalYPosition(m_txtCollection.gameObject, m_txtBait.transform.localPosition.y - baitHeight - 5.0f);
		
        m_txtCollection.Text = strCollection;
		
		float collectionHeight = m_txtCollection.renderer.bounds.size.y;

        // Heights under 20 are raised to 25, so a short or empty line still reserves one row
        // before the product block.
        if (collectionHeight < 20f)
        {
            collectionHeight = 25f;
        }
    
        CUtility.SetLocalYPosition(m_staticProduct.gameObject, m_txtCollection.transform.localPosition.y - collectionHeight - 5.0f);
        CUtility.SetLocalYPosition(m_txtProduct.gameObject, m_txtCollection.transform.localPosition.y - collectionHeight - 5.0f);
		CUtility.SetLocalYPosition(m_productIcon.gameObject, m_txtCollection.transform.localPosition.y - collectionHeight - 25.0f);

        m_txtProduct.Text = strProduct;
        float productHeight = m_txtProduct.renderer.bounds.size.y;

        if (productHeight < 20f)
        {
            productHeight = 25f;
        }

        // The explanation sits 15 units under the product text, more than the 5-unit gap used
        // between the other blocks.
        CUtility.SetLocalYPosition(m_txtExplain.gameObject, m_txtProduct.transform.localPosition.y - productHeight - 15.0f);
        m_txtExplain.Text = strExplain;

        // The item height is the depth of the explanation's bottom edge below the item origin,
        // plus 80 of padding. Example: explanation at y -120 with height 40 gives -(-120-40)+80 =
        // 240.
        float fSize = -(m_txtExplain.transform.localPosition.y - m_txtExplain.renderer.bounds.size.y) + 50.0f + 30.0f; // 배경 사이즈 변경;
        gameObject.GetComponent<UIListItem>().height = fSize;
        // CalcSize runs after height is set so the list uses the new size.
        gameObject.GetComponent<UIListItem>().CalcSize();
    }
}

/// <summary>
/// Card for one normal or closed fishery point: the entry button or a level lock, the boss fish's
/// name, rarity marks, 3D model and collection count, plus the ranking leader's photo and name.
/// </summary>
public class PointData : MonoBehaviour
{
    public GameObject m_btnJoin;                //Button Join
    public GameObject m_btnJoinImpossible;      //Button JoinImpossible
    public SpriteText m_fishName;               //FishName
    public SpriteText m_levelText;              //Level
    public SpriteText m_levelText1;             //Level
    public SimpleSprite m_weather;              //weather
    public SpriteText m_pointName;              //PointName
    public GameObject m_star;                   //star <general fish>
    public GameObject m_starRainbow;            //rainbow star <kind fish>
    public GameObject m_RainbowFire;            //rainbow fire <HardCore Fish>
    public GameObject m_redFire;                //red fire <HardCore Fish>
    public GameObject m_skeleton;               //HardCore Fish
    public Transform  m_pointInfo;              //kind of fish, levelrequre
    public SpriteText m_CatchedText;            //<collection>
    public SpriteText m_StaticPoint;			//Point번호
	public PackedSprite m_psComingSoon;

    // 프라임 낚시터에 추가된 정보들
    public SimpleSprite m_ssUserPhoto;          //유저 이미지
    public SpriteText m_stUserName;             //유저 이름

    /// <summary>
    /// Holds the rarity-mark clones made in InitData, at indices 1 and up. Index 0 stays empty
    /// because the template object itself is the first mark. ResetData destroys what is stored
    /// here.
    /// </summary>
    private GameObject[] m_starMade = new GameObject[5];
    private GameObject m_fish;
    private bool m_bCatched = false; // not catched yet = black
    /// <summary>
    /// Set in InitData to the object name plus instance id, and compared in FishLoadComplete to
    /// pick out this card's load results.
    /// </summary>
    private string m_strScriptName = string.Empty;

    // 후퍼레어 임시 셋팅
    private _FISHING_FisheryPointMastInfo m_pointMast = null;
    private int m_nWeather = 0;

    // 프라임 낚시터에 추가된 정보들
    private long m_llRankUser = 0;
    /// <summary>
    /// Once set, OnBtnUser sends no further visit request; nothing in this class clears it.
    /// </summary>
    private bool m_bSendVisitUser = false;

    void Start()
    {
        InitData();
    }

    /// <summary>
    /// A null master returns early but still resets the caught flag, leaving any earlier master in
    /// place; with none ever set, InitData shows the coming-soon state.
    /// </summary>
    public void SetData(_FISHING_FisheryPointMastInfo pointMast, int nWeather)
    {
        m_bCatched = false; // not catched yet = black

        if (pointMast == null)
        {
            return;
        }

        m_pointMast = pointMast;
        m_nWeather = nWeather;
    }

    // 낚시터 마스터가 없다면 혹은 준비 중이라면
    void MastNullOrCloseProcess()
    {
        // 준비 중임을 보여준다.
        m_psComingSoon.Hide(false);

        // 낚시터 포인트 내부의 요소는 보이지 않도록 숨김
        m_pointInfo.gameObject.SetActiveRecursively(false);
        m_weather.Hide(true);

        // 낚시 입장 버튼도 숨김
        m_btnJoin.SetActiveRecursively(false);

        // 개방 LV을 표시하지 않는다.
        m_levelText.Text = string.Empty;
    }

    /// <summary>
    /// Fills the card in a fixed order. First the name; then the closed checks; then the join
    /// button or level lock, point number and weather. Next it subscribes to model loads, sets the
    /// rarity marks and the caught flag, and fills the collection count. Last it sends the model
    /// request. The caught flag is set before that request so FishLoadComplete can colour the
    /// model.
    /// </summary>
    void InitData()
    {
        if (m_pointMast == null)
        {
            // 이름을 표시하지 않는다.
            m_pointName.Text = string.Empty;

            MastNullOrCloseProcess();
            return;
        }

        // New 시절이라
        m_pointName.Text = m_pointMast.strFisheryName;

        if (m_pointMast.openState != 2 && m_pointMast.nWorldMapRegionNum == 7)
        {
            MastNullOrCloseProcess();
            return;
        }

        // Only openState 2 counts as open; any other value shows the coming-soon state.
        if (m_pointMast.openState != 2)
        {
            MastNullOrCloseProcess();
            return;
        }

        // 낚시터 마스터에서 대량 낚시를 위한 어종을 얻어옴
        int fishType = m_pointMast.nBossFishType;
        // The displayed fish is the point's boss fish type; if that type has no master, the card
        // is treated as closed.
        _FISH_TYPE_MAST fishTypeMast = FishData.GetTypeMaster(fishType);

        if (fishTypeMast == null)
        {
            MastNullOrCloseProcess();
            return;
        }

        // 준비 중임이 보여지도록 하지 않는다.
        m_psComingSoon.Hide(true);

        // 레벨 제한이 되어있다면 낚시 버튼이 제한되어 있음을 보여줌

        if (m_pointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel)
        {
            // Locked when the point's open level is above the user's. Example: open level 15 with
            // user level 12 shows the impossible button and "LV 15" in m_levelText1; otherwise
            // m_levelText carries the level.
            m_btnJoin.SetActiveRecursively(false);
            m_btnJoinImpossible.SetActiveRecursively(true);

            m_levelText1.Text = "LV " + m_pointMast.nOpenLevel;
        }
        else
        {
            m_btnJoinImpossible.SetActiveRecursively(false);
            m_btnJoin.SetActiveRecursively(true);
            m_levelText.Text = "LV " + m_pointMast.nOpenLevel;

        }

        m_StaticPoint.Text = m_pointMast.nPointIdx.ToString();

        //weather
        if (m_weather != null)
        {
            // 날씨 표시
            m_weather.Hide(false);
            // The texture name is "weather" plus the index, e.g. 3 gives "weather3".
            CUtility.SetTexture(m_weather, "weather" + m_nWeather);
        }

        // name
        m_strScriptName = gameObject.name + "_" + GetInstanceID();
        // The handler is shared by every card. FishLoadComplete filters on m_strScriptName,
        // so each card needs a name of its own.
        ResourceManager.GetInstance().m_loadHabEventHandler += new LoadHabDelegate(this.FishLoadComplete);

        // fish Name
        m_fishName.Text = fishTypeMast.strFishName;

        // star
        int nRareRatio = (int)fishTypeMast.nRareRatio;

        // GetStarObject splits the rarity into a mark kind and a mark count.
        int nRareObject = 0;
        // The first mark starts at x 0, -15, -30, -45 or -60 for counts 1 to 5, and each later
        // mark is 30 to the right, so the row is centred on 0. Example: 3 marks sit at -30, 0 and
        // 30. Other counts leave the template where it is.
        GameObject setStarObject = GetStarObject(nRareRatio, out nRareObject);

        // position
        if (nRareObject == 1)
            setStarObject.transform.localPosition = new Vector3(0, setStarObject.transform.localPosition.y, setStarObject.transform.localPosition.z);
        else if (nRareObject == 2)
            setStarObject.transform.localPosition = new Vector3(-15, setStarObject.transform.localPosition.y, setStarObject.transform.localPosition.z);
        else if (nRareObject == 3)
            setStarObject.transform.localPosition = new Vector3(-30, setStarObject.transform.localPosition.y, setStarObject.transform.localPosition.z);
        else if (nRareObject == 4)
            setStarObject.transform.localPosition = new Vector3(-45, setStarObject.transform.localPosition.y, setStarObject.transform.localPosition.z);
        else if (nRareObject == 5)
            setStarObject.transform.localPosition = new Vector3(-60, setStarObject.transform.localPosition.y, setStarObject.transform.localPosition.z);

        // instantiate
        for (int i = 1; i < nRareObject; i++)
        {
            if (m_star != null)
            {
                // Setting the parent keeps the world transform, so the local scale is reset to 1
                // afterwards to match the template.
                GameObject star = (GameObject)Instantiate(setStarObject);
                star.transform.parent = m_pointInfo;
                star.transform.localPosition = new Vector3(setStarObject.transform.localPosition.x + (i * 30), setStarObject.transform.localPosition.y, setStarObject.transform.localPosition.z);
                star.transform.localScale = new Vector3(1f, 1f, 1f);

                // The array has five slots, so counts up to five fit.
                m_starMade.SetValue(star,i);
            }
            else
            {
                Debug.LogError("star" + i + " not exist");
            }
        }

        // 조우 여부 설정
        LinkedList<_CatchedFishInfo> listFish = null;

        // In buddy mode the buddy's fishing log decides whether the fish counts as met.
        if (GameGlobal.BuddyModeCheck())
            listFish = GameGlobal.buddy.m_userInfo.lstFishingLogInfo;
        else
            listFish = GameGlobal.me.m_userInfo.lstFishingLogInfo;

        // The first log entry with the boss fish type marks it caught, which later turns the model
        // white instead of black.
        foreach (_CatchedFishInfo fish in listFish)
        {
            if (fish.nFishType == fishType)
            {
                m_bCatched = true;
                break;
            }
        }

        // caught the fish (100%)	//메인 공개종에 대한 컬렉션률
        int iFish = 0;
        int notCollectionCnt = 0;
        // For each fish id, unknown masters are skipped but stay in the denominator.
        // Non-collection types are counted and later subtracted. A collection fish counts as
        // caught when this fishery's log marks its id true. Example: 8 ids, 2 non-collection and 3
        // logged give "Caught 3/6".
        foreach (int nFishId in m_pointMast.vecFishId)
        {
            _FISH_MAST fmast = FishData.GetMaster(nFishId);
            if (fmast == null)
            {
                continue;
            }
            int nType = fmast.nFishType;
            _FISH_TYPE_MAST fishtypeMast = FishData.GetTypeMaster(nType);
            if (fishtypeMast == null)
            {
                continue;
            }
            if (!fishtypeMast.bCollection)
            {
                notCollectionCnt++;
                continue;
            }
            foreach (_FISHING_FishingLogByFisheryPoint mapFishlog in WorldMapData.m_lstFishingLog)
            {
                if (mapFishlog.nFisheryId == m_pointMast.nFisheryId)
                {
                    if (mapFishlog.mapFishingLog[nFishId] == true)
                    {
                        iFish++;
                        break;
                    }
                }
            }
        }

        // 색상
        Color strColor = new Color(0.52156866f, 0.7921569f, 0.9019608f, 1f);
        m_CatchedText.Text = strColor + "Caught " + Color.white + iFish + strColor + "/" + (m_pointMast.vecFishId.Count - notCollectionCnt);


        // load
        if (!string.IsNullOrEmpty(fishTypeMast.str3dImgName))
        {
            // With no 3D image name no model is requested, and the card shows none; the result
            // arrives through FishLoadComplete.
            ResourceManager.GetInstance().LoadHab(eResourceType.Fish, fishTypeMast.str3dImgName, m_strScriptName);
        }

        // The placeholder photo stays until SetUser downloads the leader's picture.
        CUtility.SetTexture(m_ssUserPhoto, "Icon/Photo", "no_picture");
    }

    // 그 func이 하는 역할은 물고기의 레어 등급에 따른 별개수와, 그 이미지가 어떤 것이지 가져옴
    GameObject GetStarObject(int nRareRatio, out int nRareCount)
    {
        // Rarity falls in bands of five. Values 1 to 5 give plain stars, 6 to 10 rainbow stars, 11
        // to 15 rainbow fire, 16 to 20 red fire and above 20 skeletons. The count is the value
        // minus the band's base, and only the chosen template is active. Example: 13 gives rainbow
        // fire with 3 marks. A value of 0 or less gives plain stars with a count too low for any
        // positioning or clones.
        GameObject m_retVal = null;

        if (nRareRatio > 20)
        {
            m_star.SetActiveRecursively(false);
            m_starRainbow.SetActiveRecursively(false);
            m_RainbowFire.SetActiveRecursively(false);
            m_redFire.SetActiveRecursively(false);
            m_skeleton.SetActiveRecursively(true);
            m_retVal = m_skeleton;
            // The top band has no upper bound; 23 gives 3 skeleton marks.
            nRareCount = nRareRatio - 20;
        }
        else if (nRareRatio > 15)
        {
            m_star.SetActiveRecursively(false);
            m_starRainbow.SetActiveRecursively(false);
            m_RainbowFire.SetActiveRecursively(false);
            m_redFire.SetActiveRecursively(true);
            m_skeleton.SetActiveRecursively(false);
            m_retVal = m_redFire;
            nRareCount = nRareRatio - 15;
        }
        else if (nRareRatio > 10)
        {
            m_star.SetActiveRecursively(false);
            m_starRainbow.SetActiveRecursively(false);
            m_RainbowFire.SetActiveRecursively(true);
            m_redFire.SetActiveRecursively(false);
            m_skeleton.SetActiveRecursively(false);
            m_retVal = m_RainbowFire;
            nRareCount = nRareRatio - 10;
        }
        else if (nRareRatio > 5)
        {
            m_star.SetActiveRecursively(false);
            m_starRainbow.SetActiveRecursively(true);
            m_RainbowFire.SetActiveRecursively(false);
            m_redFire.SetActiveRecursively(false);
            m_skeleton.SetActiveRecursively(false);
            m_retVal = m_starRainbow;
            nRareCount = nRareRatio - 5;
        }
        else
        {
            m_star.SetActiveRecursively(true);
            m_starRainbow.SetActiveRecursively(false);
            m_RainbowFire.SetActiveRecursively(false);
            m_redFire.SetActiveRecursively(false);
            m_skeleton.SetActiveRecursively(false);
            m_retVal = m_star;
            nRareCount = nRareRatio;
        }
        return m_retVal;
    }

    /// <summary>
    /// Every card subscribes to the same event, so results for other cards are ignored. A hit
    /// replaces any earlier model with a new clone. The clone is tinted by the caught flag, its
    /// animation is stopped, and it is posed under the card. The handler then unsubscribes, so a
    /// card keeps one model.
    /// </summary>
    void FishLoadComplete(UnityEngine.Object fishObj, eResourceType type, long id, string scriptName)
    {
        // if not my script then return
        if (scriptName != m_strScriptName)
        {
            return;
        }

        if (fishObj == null)
        {
            return;
        }

        // destroy old
        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }

        // instantiate
        m_fish = (GameObject)Instantiate(fishObj);
        // The clone is made before the loaded source is released under the same script name.
        ResourceManager.GetInstance().UnLoadHab(fishObj.name, scriptName);

        // 위치 조정
        m_fish.transform.parent = this.gameObject.transform;

        FishAI fishAi = (FishAI)m_fish.GetComponent("FishAI");
        fishAi.fishType = eFishType.eNone;

        // black
        if (m_bCatched == false)
        {
            // Uncaught fish are shown as black silhouettes.
            fishAi.SetMaterialColor(Color.black);
        }
        else
        {
            fishAi.SetMaterialColor(Color.white);
        }

        // 애니메이션을 끔
        if (null != fishAi.animationTarget)
        {
            fishAi.animationTarget.enabled = false;
        }

        // Fixed pose: turned 270 degrees about y, scaled 150 times, and placed at (0, -25, -50)
        // under the card.
        m_fish.transform.Rotate(new Vector3(0f, 270f, 0f));
        m_fish.transform.localScale = new Vector3(150f, 150f, 150f);
        m_fish.transform.localPosition = new Vector3(0, -25f, -50f);

        ResourceManager.GetInstance().m_loadHabEventHandler -= new LoadHabDelegate(this.FishLoadComplete);
    }

    IEnumerator LoadDefaultFish()
    {
        yield return null;
        ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", m_strScriptName);
    }

    // 포인트 팝업이 사라질 때 호출됨. PointPopup.cs
    // 재사용 할 수 있도록 제거하는 함수.
    public void ResetData()
    {
        // Destroys only the mark clones; the template mark and the fish model are left as they
        // are.
        for (int i = 0; i < m_starMade.Length; i++)
        {
            if (m_starMade[i] != null)
            {
                Destroy(m_starMade[i]);
            }
        }
    }

	public void ReleaseHandler ()
	{
		// Unsubscribes first so a late load result cannot create a model on a card being
		// destroyed; the model's colour is set back to white before it is destroyed.
		ResourceManager.GetInstance().m_loadHabEventHandler -= new LoadHabDelegate(this.FishLoadComplete);
       	if(m_fish != null)
        {
        	FishAI fishAi = (FishAI)m_fish.GetComponent("FishAI");
			fishAi.SetMaterialColor(Color.white);
			Destroy(m_fish);
			m_fish = null;
		}
		
		// These references are dropped; PointPopup destroys the card right after this call.
		m_btnJoin = null;
		m_btnJoinImpossible = null;
		m_fishName = null;
		m_levelText = null; 
        m_levelText1 = null;
		m_weather = null;
		m_pointName = null;
		m_pointInfo = null;
		m_star = null;
		m_starRainbow = null;
		m_CatchedText = null;
	}

    // 낚시 입장
    void OnBtnGoFish()
    {
        // While disconnected the tap does nothing.
        if (NetFish.instance.IsDisconnected())
        {
            return;
        }

        // Cards are parented to the popup in InitailizePopup, so the parent holds the PointPopup.
        PointPopup pointPopup = transform.parent.GetComponent<PointPopup>();
        pointPopup.GoFish(m_pointMast);
    }

    // 날씨 변경
    public void ChaneWeather(int nWeather)
    {
        // Changes the texture without unhiding it, so a closed card's hidden weather icon stays
        // hidden.
        m_nWeather = nWeather;

        if (m_weather != null)
        {
            CUtility.SetTexture(m_weather, "weather" + m_nWeather);
        }
    }

    // 버튼 clicked.
    void OnBtnCatchInfo()
    {
        // The loading indicator is created before the collection popup opens for this card's
        // master.
        PopupLoading.Create(CWorldMapScene.GetInstance().m_camera, -200f);
        PopupPointCollection.GetInstance().ShowModal(CWorldMapScene.GetInstance().transform, CWorldMapScene.GetInstance().m_camera, m_pointMast);
    }

    // 프라임 낚시터에서 보스 유저를 클릭
    void OnBtnUser()
    {
        if (m_bSendVisitUser)
        {
            return;
        }

        // Nothing is sent until SetUser has set a leader, or when the leader is the local user;
        // the flag then blocks repeat sends.
        if (m_llRankUser != 0 && (long)GameGlobal.me.m_user._number != m_llRankUser)
        {
            NetFish.instance.Send_VisitFriend(m_llRankUser);
            m_bSendVisitUser = true;
        }
    }

    // 보스 유저 설정
    public void SetUser(_FISHING_FisheryPointBossRankInfo rankInfo)
    {
        // Stores the leader id for OnBtnUser and downloads the photo, handing the result to the
        // photo's CWWWImage.
        m_llRankUser = rankInfo.llLeaderMemberNo;

        m_stUserName.Text = rankInfo.strLeaderNick;

        Caramel.instance.controller.DownloadPhoto((ulong)rankInfo.llLeaderMemberNo, m_ssUserPhoto.GetComponent<CWWWImage>().OnDownloadComplete);
    }
}

// 맨 큰 틀
public class PointPopup : MonoBehaviour 
{
    public CWorldMapScene m_worldMapScene;
    public Transform m_collider;    

    public GameObject m_point;      // 통상 포인트
    public GameObject m_premiumPoint;//30주년 이벤트 포인트
    
    /// <summary>
    /// True from InitailizePopup until OnBtnClose; Update does nothing while it is false, and
    /// MoveEnd repositions when it is false.
    /// </summary>
    private bool m_bAwareness = false;
    /// <summary>
    /// Press and release positions; CheckDirection compares their x values to choose a page turn.
    /// </summary>
    private Vector2 touch = Vector2.zero;
    private Vector2 touch1 = Vector2.zero;
    public bool m_bTouchEnable = true;

    private LinkedList<_FISHING_FisheryPointMastInfo> m_lstPointMast = new LinkedList<_FISHING_FisheryPointMastInfo>();
    /// <summary>
    /// Horizontal spacing between cards: the card at index n starts at x n*540, and moves keep the
    /// current page at 0.
    /// </summary>
    private int m_nPosGap = 540;
    private bool m_bTouch = false;
    private bool m_bMove = false;
    private int m_nPage = 0;                //현재 오픈되어있는 페이지 번호
    private int m_nLastPage = 0;            //페이지 개수
    private static int MAXPOINT = 10;
    /// <summary>
    /// Holds at most ten cards; the index matches the position of the entry in m_lstPointMast.
    /// </summary>
    private GameObject[] m_lstPoint = new GameObject[MAXPOINT];
    /// <summary>
    /// Pointer positions of the previous and current frame while dragging; their x difference moves
    /// the cards.
    /// </summary>
    private Vector2 m_OriginPos = Vector2.zero;
    private Vector2 m_MovedPos = Vector2.zero;

    private int m_nWeather = 0;

    // 낚시 포인트 팝업에서 낚시터로 가려면 일정 기간이 필요함.
    // 그래서 누른 사실을 여기에 저장 시킴.
    private bool m_bClickedGoFish = false;

    /// <summary>
    /// Compared with nFisheryType; only types 1, 2 and 4 get cards, closed points excepted.
    /// </summary>
    private int TYPE_NORMAL = 1;
    private int TYPE_PREMIUM = 2;
    private int TYPE_KEYQUEST = 3;
    private int TYPE_NEWPREMIUM = 4;
    private int TYPE_COMPETITION = 0;

    public CWorldMapScene.FisheryLevel m_fisheryLevel;

    static PointPopup _inst = null;

    // return this class instance.
    public static PointPopup GetInstance()
    {
        // Looks up the child named PointPopup under the world map scene once and caches the
        // component.
        if (_inst == null)
        {
            GameObject obj = CWorldMapScene.GetInstance().transform.FindChild("PointPopup").gameObject;
            if (null != obj)
            {
                _inst = obj.GetComponent<PointPopup>();
            }
        }
        return _inst;
    }

    // Use this for initialization
    void Start()
    {
        m_collider.localPosition = new Vector3(0f, 0f, 0f);
    }


    // Update is called once per frame
    void Update()
    {
        // Drags are ignored while the popup is closed, when touch is disabled, or while the
        // tutorial holds the shore point.
        if (m_bAwareness == false)
        {
            return;
        }

        if (m_bTouchEnable == false)
        {
            return;
        }

        if (TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.SHORE_POINT) == true)
        {
            return;
        }

        // On the first frame of a touch the start position is recorded; every frame with a touch
        // refreshes the release position and the drag position.
        if (Input.touchCount > 0)
        {
            if (m_bTouch == false)
            {
                touch = Input.GetTouch(0).position;
                m_OriginPos = Input.GetTouch(0).position;
            }
            m_bTouch = true;
            touch1 = Input.GetTouch(0).position;
            m_MovedPos = Input.GetTouch(0).position;
            if (m_bTouch == true && Input.touchCount == 0)
            {
                m_bTouch = false;
                m_bMove = true;
            }
        }

        // Mouse press starts a drag; release records the end point and sets m_bMove so the page
        // check runs this frame.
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

        // While held, every card follows the pointer by its x change since the last frame.
        // Example: 300 to 310 moves each card +10. Drags to the right are blocked on the first
        // page, and drags to the left on the last.
        if (m_bTouch == true && m_bMove == false)
        {

            m_MovedPos = Input.mousePosition;
            float move = m_MovedPos.x - m_OriginPos.x;
            if (m_nPage == 0 && move > 0)
                return;

            if (m_nLastPage == m_nPage && move < 0)
                return;

            for (int i = 0; i < MAXPOINT; i++)
            {
                if (m_lstPoint[i] != null)
                {
                    m_lstPoint[i].transform.localPosition = new Vector3(m_lstPoint[i].transform.localPosition.x + move, m_lstPoint[i].transform.localPosition.y, m_lstPoint[i].transform.localPosition.z);
                }
            }
            m_OriginPos = m_MovedPos;
        }
        // On release the drag state is cleared and CheckDirection decides whether to turn the
        // page.
        if (m_bMove == true)
        {
            m_MovedPos = Vector2.zero;
            m_OriginPos = Vector2.zero;
            m_bMove = false;
            CheckDirection();
        }
    }

    /// <summary>
    /// Uses the net x distance from press to release with a 20-pixel threshold. Example: press at
    /// 400 and release at 350 is 50 to the left, so MovePointLeft moves to the next page; under 20
    /// the page does not change.
    /// </summary>
    void CheckDirection()
    {
        float scrollCheckDegree = 20.0f;
        if (touch1.x - touch.x > scrollCheckDegree)
        {
            if (m_nPage == 0)
                return;
            MovePointRight();
        }
        else if (touch.x - touch1.x > scrollCheckDegree)
        {
            if (m_nPage == m_nLastPage)
                return;
            MovePointLeft();
        }
    }

    /// <summary>
    /// Moves to the previous page. Each card i tweens to x gap*(i-page). The new current card goes
    /// to full size, and the card just right of it, the former current one, shrinks to 0.8.
    /// Example: page 2 to 1 puts card 1 at 0, card 2 at 540 shrinking, and card 0 at -540.
    /// </summary>
    void MovePointRight()
    {
        if (m_nPage == 0)
            return;
        m_nPage--;

        // Cards 0 to m_nLastPage are all filled, since the layout in InitailizePopup stops at the
        // first empty slot.
        for (int i = 0; i < m_nLastPage + 1; i++)
        {
            if (m_nPage == i)
            {
                MovePointObject(m_lstPoint[i], 0, true, true);
                continue;
            }
            if (i > m_nPage)
            {
                if (i - m_nPage == 1)
                {
                    MovePointObject(m_lstPoint[i], m_nPosGap * (i - m_nPage), false, true);
                }
                else
                {
                    MovePointObject(m_lstPoint[i], m_nPosGap * (i - m_nPage), false, false);
                }
                continue;
            }
            MovePointObject(m_lstPoint[i], -m_nPosGap * (m_nPage - i), false, false);
        }
    }


    /// <summary>
    /// Moves to the next page, mirroring MovePointRight: the card just left of the new page, the
    /// former current one, shrinks to 0.8.
    /// </summary>
    void MovePointLeft()
    {
        if (m_nPage == m_nLastPage)
            return;
        m_nPage++;

        for (int i = 0; i < m_nLastPage + 1; i++)
        {
            if (m_nPage == i)
            {
                MovePointObject(m_lstPoint[i], 0, true, true);
                continue;
            }
            if (i > m_nPage)
            {
                MovePointObject(m_lstPoint[i], m_nPosGap * (i - m_nPage), false, false);
                continue;
            }
            if (m_nPage - i == 1)
            {
                MovePointObject(m_lstPoint[i], -m_nPosGap * (m_nPage - i), false, true);
            }
            else
            {
                MovePointObject(m_lstPoint[i], -m_nPosGap * (m_nPage - i), false, false);
            }
            continue;
        }
    }

    /// <summary>
    /// Tweens local x to nPos over 0.3 s, keeping y and z. The scale is forced to 1 before ScaleBy,
    /// so the end scale is the amount itself: 1 for the current card, 0.8 for a card that stops
    /// being current. Both tweens share the argument table, so MoveEnd on the popup can be called
    /// once per tween.
    /// </summary>
    void MovePointObject(GameObject obj, int nPos, bool bBig, bool bChangeScale)
    {
        Hashtable arg = new Hashtable();
        Vector3 localPos = obj.transform.localPosition;
        localPos.x = nPos;

        if (bBig)
        {
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            arg["amount"] = new Vector3(1f, 1f, 1f);
        }
        else if (bChangeScale)
        {
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            arg["amount"] = new Vector3(0.8f, 0.8f, 0.8f);
        }
        arg["position"] = localPos;
        arg["time"] = 0.3f;
        arg["easetype"] = iTween.EaseType.linear;
        arg["isLocal"] = true;
        arg["oncomplete"] = "MoveEnd";
        arg["oncompletetarget"] = gameObject;
        iTween.MoveTo(obj, arg);
        if (bChangeScale)
        {
            iTween.ScaleBy(obj, arg);
        }
    }

    // Move Over, Set Touch Enable
    void MoveEnd()
    {
        // A move that ends after the popup has closed resets the collider and paging state again.
        if (!m_bAwareness)
        {
            RePosition();
        }
    }

    // 낚시터 입장
    public void GoFish(_FISHING_FisheryPointMastInfo pointMast)
    {
        // Entering a fishery takes time, so repeat taps are ignored once the map has asked for an
        // entry; a spot the map refuses leaves the others open.
        if (m_bClickedGoFish == false)
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);
            // The scene's answer is stored; after a true result this instance ignores every later
            // tap, since nothing in this class clears the flag.
            m_bClickedGoFish = m_worldMapScene.GoFishery(pointMast);
        }
    }

    void OnBtnClose()
    {

        SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
        m_bAwareness = false;
        // The popup is moved off screen rather than deactivated; m_bAwareness stops its input
        // handling.
        transform.localPosition = new Vector3(transform.localPosition.x, -1000.0f, transform.localPosition.z);
        int i = 0;
        // Uses the same branches as InitailizePopup so i stays aligned with the slot each card was
        // created in; unsupported types have an empty slot.
        foreach (_FISHING_FisheryPointMastInfo element in m_lstPointMast)
        {
            if (element.openState != 2)
            {
                if (m_lstPoint[i] != null)
                {
                    m_lstPoint[i].GetComponent<PointData>().ReleaseHandler();
                    Destroy(m_lstPoint[i]);
                }
            }
            else if (element.nFisheryType == TYPE_NORMAL)
            {
                if (m_lstPoint[i] != null)
                {
                    m_lstPoint[i].GetComponent<PointData>().ReleaseHandler();
                    Destroy(m_lstPoint[i]);
                }
            }
            else if (element.nFisheryType == TYPE_PREMIUM || element.nFisheryType == TYPE_NEWPREMIUM)
            {
                if (m_lstPoint[i] != null)
                {
                    m_lstPoint[i].GetComponent<PremiumPointData>().ReleaseHandler();
                    Destroy(m_lstPoint[i]);
                }
            }
            i++;
        }

        m_fisheryLevel = CWorldMapScene.FisheryLevel.none;
        RePosition();
        m_worldMapScene.ShowTopMenu(true);
        m_worldMapScene.m_state = CWorldMapScene.WORLMAPSTATE.WorldMap;
    }

    /// <summary>
    /// Turns off the collider's alignment and clears drag and paging state; the card objects are
    /// not moved.
    /// </summary>
    void RePosition()
    {
        m_collider.GetComponent<CAlign>().m_cameraMainOn = false;
        m_collider.GetComponent<CAlign>().m_positionOn = false;
        m_collider.localPosition = new Vector3(0f, 0f, 0f);

        m_bTouch = false;
        m_bMove = false;
        touch = Vector2.zero;
        touch1 = Vector2.zero;

        m_nPage = 0;
    }

    ///////////////////////////////////////////
    /////// PointData to PointPopup ///////////
    ///////////////////////////////////////////
    public void SetData(LinkedList<_FISHING_FisheryPointMastInfo> lstPointMast, int nWeather, CWorldMapScene.FisheryLevel fisheryLevel)
    {
        // Keeps the caller's list by reference; InitailizePopup, ChangeWeather and SetRankUser all
        // index cards by its order, so it must be set before opening.
        m_lstPointMast = null;
        m_lstPointMast = lstPointMast;
        m_nWeather = nWeather;
        m_fisheryLevel = fisheryLevel;
    }

    public void InitailizePopup()
    {
        // While disconnected the popup is not opened and no card is created.
        if (NetFish.instance.IsDisconnected())
        {
            return;
        }

        // Clears the slots; the cards from an earlier opening were destroyed in OnBtnClose.
        for (int k = 0; k < MAXPOINT; k++)
        {
            m_lstPoint[k] = null;
        }
        m_nPage = 0;
        m_bAwareness = true;

        // The collider is aligned to the world map camera while the popup is open.
        m_collider.GetComponent<CAlign>().m_cameraMainOn = true;
        m_collider.GetComponent<CAlign>().m_positionOn = true;
        m_collider.GetComponent<CAlign>().SetCamera(m_worldMapScene.m_camera);
        m_collider.localPosition = new Vector3(0f, 0f, 0f);
        int i = 0;



        // Closed points use the normal card with weather 0. Open normal points get the current
        // weather, and premium types use the premium prefab. Any other type gets no card, but i
        // still advances.
        foreach (_FISHING_FisheryPointMastInfo element in m_lstPointMast)
        {
            if (element.openState != 2)
            {
                GameObject temp = (GameObject)Instantiate(m_point);
                temp.transform.parent = this.gameObject.transform;
                temp.GetComponent<PointData>().SetData(element, 0);

                m_lstPoint[i] = temp;
            }
            else if (element.nFisheryType == TYPE_NORMAL)
            {
                GameObject temp = (GameObject)Instantiate(m_point);
                temp.transform.parent = this.gameObject.transform;
                temp.GetComponent<PointData>().SetData(element, m_nWeather);

                m_lstPoint[i] = temp;
            }
            else if (element.nFisheryType == TYPE_PREMIUM || element.nFisheryType == TYPE_NEWPREMIUM)
            {
                GameObject temp = (GameObject)Instantiate(m_premiumPoint);
                temp.transform.parent = this.gameObject.transform;
                temp.GetComponent<PremiumPointData>().SetData(element);
                m_lstPoint[i] = temp;
            }
            i++;
        }

        // Places the cards left to right from x 0, with every card but the first at 0.8 scale. The
        // loop stops at the first empty slot, and m_nLastPage becomes the index of the last card
        // placed. Example: three cards sit at 0, 540 and 1080, and m_nLastPage is 2.
        for (int j = 0; j < MAXPOINT; j++)
        {
            GameObject temp = m_lstPoint[j];
            if (temp == null)
                break;
            if (j != 0)
                temp.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            temp.transform.parent = this.gameObject.transform;
            temp.transform.localPosition = new Vector3(j * m_nPosGap, 0f, -1.0f);
            m_nLastPage = j;
        }

        // 튜토리얼 관련
        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.WORLD_MAP, TUTORIAL_TOUCH_POINT.SHORE_POINT);
    }

    /// <summary>
    /// Drops the scene and prefab references; the popup cannot open or close cards after this.
    /// </summary>
    public void ReleaseHandler()
    {
        m_collider = null;
        m_worldMapScene = null;
        m_point = null;
        m_premiumPoint = null;
    }

    // 30주년 이벤트에서 낚시터 입장
    public void GoPremiumFishery(_FISHING_FisheryPointMastInfo pointMast)
    {
        // Closing first releases and destroys the cards before the scene enters the premium
        // fishery.
        OnBtnClose();
        m_worldMapScene.GoPremiumFishery(pointMast);
    }

    // 날씨 변경
    public void ChangeWeather(int nWeather)
    {
        // Only open normal cards are updated; i advances for every entry so it stays aligned with
        // the card slots.
        m_nWeather = nWeather;

        int i = 0;
        foreach (_FISHING_FisheryPointMastInfo element in m_lstPointMast)
        {

            if (element.openState != 2)
            {
                i++;
                continue;
            }

            if (element.nFisheryType == TYPE_NORMAL)
            {
                if (m_lstPoint[i] != null)
                {
                    m_lstPoint[i].GetComponent<PointData>().ChaneWeather(m_nWeather);
                }
            }
			i++;
        }
    }

    // 프라임 낚시터의 낚시터 보스들의 유저 정보 설정
    public void SetRankUser(CYLERIX_FISHING_FisheryPointBossRankToC msg)
    {
        // For each open point, the first rank entry with the same fishery id is passed to its
        // card, whose type decides which component receives it.
        int i = 0;
        foreach (_FISHING_FisheryPointMastInfo element in m_lstPointMast)
        {
            if (element.openState != 2)
            {
                i++;
                continue;
            }

            foreach (_FISHING_FisheryPointBossRankInfo rankInfo in msg.vecRankInfo)
            {
                if (element.nFisheryId == rankInfo.nFisheryId)
                {
                    if (m_lstPoint[i] != null)
                    {
                        // 일반 낚시터인 경우
                        if (element.nFisheryType == TYPE_NORMAL)
                        {
                            m_lstPoint[i].GetComponent<PointData>().SetUser(rankInfo);
                        }
                            // 프리미엄 낚시터인 경우.
                        else if (element.nFisheryType == TYPE_PREMIUM || element.nFisheryType == TYPE_NEWPREMIUM)
                        {
                            m_lstPoint[i].GetComponent<PremiumPointData>().SetUser(rankInfo);
                        }
                    }
                    // Only the first matching rank entry is used for each point.
                    break;
                }
            }
            i++;
        }
    }
}
