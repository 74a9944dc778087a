/*
 * Drives one fish slot of the collection list. SetFishInfo shows the name, the rarity stars and,
 * for a caught fish, its size grade, then queues the fish's 3D model for loading. When the load
 * finishes, OnFishLoadComplate places the model under this slot, tints it white or black, turns
 * off its animation and collider, and lays it out through FishCollectionScene. OnEnable reapplies
 * the star frames when the slot is enabled again. The Details button opens the fish info panel for
 * the stored fish.
 */
using UnityEngine;

public class CollectionFishListRow : MonoBehaviour {
    public SpriteText     m_textName;
    public UIButtonScaleEx m_btnMore;
    public PackedSprite    m_star;
    public PackedSprite    m_starNum;
    public PackedSprite    m_grade;

    private CollectFishInfo m_fishInfo;
    private GameObject      m_fishObj;

	// Purpose     : 더보기 버튼 텍스트 변경
    void Start() {
        m_btnMore.m_texts[0].Text = "Details";
    }

    void OnDestroy() {
        m_textName  = null;
        m_btnMore   = null;
        m_star      = null;
        m_starNum   = null;
        m_fishInfo  = null;        
        m_fishObj   = null;
    }

    void OnEnable() {
        // m_fishInfo stays null until SetFishInfo has run, so a slot enabled before it receives
        // data keeps its default frames.
        if (null != m_fishInfo) {
            int starIndex;
            int starNumIndex;
            CUtility.Change_FishRare_To_StarIndex((int)m_fishInfo.fishTypeMast.nRareRatio,
			                                      out starIndex, out starNumIndex);

            CUtility.SetFrame(m_star,    starIndex);
            CUtility.SetFrame(m_starNum, starNumIndex);
        }
    }

    public void SetFishInfo(CollectFishInfo fishInfo) {
        m_fishInfo = fishInfo;

        m_textName.Text = fishInfo.fishTypeMast.strFishName;

        int starIndex;
        int starNumIndex;
        CUtility.Change_FishRare_To_StarIndex((int)m_fishInfo.fishTypeMast.nRareRatio,
		                                      out starIndex, out starNumIndex);

        CUtility.SetFrame(m_star, starIndex);
        CUtility.SetFrame(m_starNum, starNumIndex);

        m_star.defaultAnim = starIndex;
        m_star.PlayAnim(starIndex);

        m_starNum.defaultAnim = starNumIndex;
        m_starNum.PlayAnim(starNumIndex);

        // Without catch data no grade frame is set; instead the grade sprite is moved to local z
        // 5000.
        if (null != m_fishInfo.catchedFishInfo) {
            m_grade.defaultAnim = m_fishInfo.catchedFishInfo.nFishSizeGrade;
            m_grade.PlayAnim(m_grade.defaultAnim);
        }
        else {
            CUtility.SetLocalZPosition(m_grade.gameObject, 5000f);
        }

        QueueingLoadHab.GetInstance().AddQueue_LoadHab(eResourceType.Fish, fishInfo.fishTypeMast.str3dImgName,
                                                       new QueueingLoadHab.LoadComplateDelegate(OnFishLoadComplate));
    }

    private void OnFishLoadComplate(Object obj) {
        // The loading popup is removed only once the load queue is empty, so it stays up until the
        // last queued model arrives.
        if (QueueingLoadHab.GetInstance().IsEmptyQueue()) {
            PopupLoading.DelInstance();
        }

        if (null == obj) return;

        // A slot can be given a new fish, so the previous model is destroyed first and only one
        // model stays under this transform.
        if (null != m_fishObj) {
            Destroy(m_fishObj);
            m_fishObj = null;
        }

        m_fishObj = (GameObject)Instantiate(obj);
        m_fishObj.transform.parent = this.transform;

        FishAI tmpFish = (FishAI)m_fishObj.GetComponent("FishAI");
        if (null != tmpFish) {
            // 지느러미 제거
            tmpFish.fishType = eFishType.eNone;

            // Caught fish get a white material, and so does any fish while the scene's m_puser
            // flag is set. All other fish are drawn black.
            if (null != m_fishInfo.catchedFishInfo || true == FishCollectionScene.instance.m_puser) {
                tmpFish.SetMaterialColor(Color.white);
            }
            else {
                tmpFish.SetMaterialColor(Color.black);
            }

            Animation tmpAni = tmpFish.animationTarget;
            if (null != tmpAni) {
                tmpAni.enabled = false;
            }
        }

        // 콜라이더 제거
        if (null != tmpFish && null != tmpFish.animationTarget) {
            // This runs only when the model has a FishAI with an animation target, and the
            // collider is looked up on that target's object.
            BoxCollider tmpCol = tmpFish.animationTarget.gameObject.GetComponent<BoxCollider>();
            if (null != tmpCol) tmpCol.enabled = false;
        }

        FishCollectionScene.SetFishObjLayout(m_fishObj);
    }

    public void OnBtnMore() {
        SoundManager.GetInstance().Play("fish_book_page", false, false, false);
        FishCollectionScene.instance.ShowFishInfo(m_fishInfo);
    }
}
