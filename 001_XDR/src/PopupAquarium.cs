/*
 * Supplies list rows for aquarium screens plus two pop-up types. One row shows a tank fish with
 * rarity stars and hourly production, and another shows a fish name with an owned tick. The full
 * set-collection row re-evaluates its state about once a second and switches among incomplete,
 * in-progress and completed layouts, while the mini set row lights its button when the set needs a
 * given fish type. Both set rows open the shared set-collection pop-up from Details, and the full
 * row also sends the claim request behind a loading overlay. PopupAquariumBase adds loading, error
 * and OK helpers, and PopupAquariumBuyFish is a single-instance purchase confirmation.
 */
using XDR;
using UnityEngine;

public class AquariumFishListItem : UIListItemEx
{
    public SpriteText fishName;
    public SpriteText textProduction;
    public PackedSprite rareStar;
    public PackedSprite rareStarNum;
    public PackedSprite classMark;
    public PackedSprite onedayMark;
    public PackedSprite productionMark;

    public override void Start()
    {
        base.Start();
    }

    public void SetData(_FishTankFishInfo fi)
    {
        // The info is stored in data before the type lookup, even when the type turns out to be
        // unknown.
        data = fi;

        _FISH_TYPE_MAST ftm = FishData.GetTypeMaster(fi.fishInfo.nFishType);
        // An unknown type hides every field of the row.
        if (ftm == null)
        {
            fishName.Text = "Fish";
            fishName.Hide(true);
            textProduction.Hide(true);
            rareStar.Hide(true);
            rareStarNum.Hide(true);
            classMark.Hide(true);
            onedayMark.Hide(true);
            productionMark.Hide(true);
        }
        else
        {
            fishName.Text = ftm.strFishName;

            // nRareRatio is clamped to 1..25 and split into a star tier and an index within that
            // tier, five per tier. A ratio of 13 gives tier 2 and index 2, 0 gives 0 and 0, and 40
            // gives 4 and 4.
            int rareGrade = Mathf.Clamp((int)ftm.nRareRatio, 1, 25);
            int rareStarIndex = (rareGrade - 1) / 5;
            int rareStarNumIndex = (rareGrade - 1) % 5;

            rareStar.PlayAnim(rareStarIndex);
            rareStarNum.PlayAnim(rareStarNumIndex);

            textProduction.Text = string.Format("{0:D} /hr", GameConst.GetProductionRatioWeightedBySizeGrade(ftm.nProdValue, fi.fishInfo.nFishSizeGrade));
            // The mark is moved left of the text's x by the text's rendered width, so it follows
            // the length of the production string.
            productionMark.transform.localPosition = new Vector3(textProduction.transform.localPosition.x - (textProduction.BottomRight.x - textProduction.TopLeft.x),
                productionMark.transform.localPosition.y, productionMark.transform.localPosition.z);
        
            // The size grade picks the class mark frame and also weights the production figure
            // above.
            classMark.PlayAnim(fi.fishInfo.nFishSizeGrade);

            // The one-day mark appears only when a global one-day message exists and names this
            // fish type.
            if (GameGlobal.m_msgOneday != null &&
                GameGlobal.m_msgOneday.nFishType == fi.fishInfo.nFishType)
            {
                onedayMark.Hide(false);
            }
            else
            {
                onedayMark.Hide(true);
            }
        }
    }
}

public class AquariumFishSetCollectionListItem : UIListItemEx
{
    public SpriteText textName;
    public PackedSprite imageCheck;

    public _FISH_TYPE_MAST fishTypeMast;
    public bool own;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    public void Init(_FISH_TYPE_MAST ftm, bool _own)
    {
        fishTypeMast = ftm;
        own = _own;

        textName.Text = fishTypeMast.strFishName;
        // The tick is shown only for owned fish.
        imageCheck.Hide(!own);
    }

    public void SetTextColor(Color c)
    {
        textName.SetColor(c);
    }
}

public class AquariumFishSetListItem : UIListItemEx
{
    public enum SetState
    {
        /// <summary>
        /// None is the initial value of setState, so the first UpdateState always differs from it
        /// and applies a full layout.
        /// </summary>
        None,
        SetIncomplete,
        Progressing,
        Completed,
    }

    public UIButtonScaleEx buttonMore;
    public SpriteText textName;
    public SpriteText textState;
    public PackedSprite imageSS;
    public SpriteText textRemain;
    public SpriteText textPeriod;
    public UIButtonScaleEx buttonComplete;
    public SpriteText textItemName;
    public SpriteText textItemCount;
    public UIProgressBar gauge;
    public UIProgressBar gaugeSS;
    public PackedSprite imageBg;
    public PackedSprite imageGaugeOff;
    public PackedSprite imageBgOff;
    public SimpleSprite imageIcon;
    public SimpleSprite imageIconOff;
    public int buttonMoreOffset;

    /// <summary>
    /// Dark item text is used for the active layouts and grey item text for the incomplete one.
    /// </summary>
    private Color colorTextItem = new Color(46f / 255f, 46f / 255f, 46f / 255f, 255f / 255f);
    private Color colorTextItemOff = new Color(131f / 255f, 131f / 255f, 131f / 255f, 255f / 255f);
    /// <summary>
    /// Period text is white when active and light grey in the incomplete layout.
    /// </summary>
    private Color colorTextPeriod = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
    private Color colorTextPeriodOff = new Color(210f / 255f, 210f / 255f, 210f / 255f, 255f / 255f);

    public _FISHING_AquariumInfo aquariumInfo;
    public _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo;
    /// <summary>
    /// Produce record for this tank and set; it stays null until AquariumSetData has one.
    /// </summary>
    public _FISHING_Aquarium_ProduceInfo produceInfo;

    /// <summary>
    /// The layout last applied; UpdateState compares against it to choose between a full rebuild
    /// and a gauge refresh.
    /// </summary>
    public SetState setState;
    /// <summary>
    /// MinValue makes the first Update refresh at once.
    /// </summary>
    private System.DateTime lastUpdateState = System.DateTime.MinValue;
	/// <summary>
	/// Seconds between state refreshes in Update.
	/// </summary>
	private const double UpdataStatePeriod = 1;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    void Update()
    {
        if ((System.DateTime.Now - lastUpdateState).TotalSeconds > UpdataStatePeriod)
        {
            UpdateState();
        }
    }

    private int GetOwnFishCount()
    {
        // A null aquarium counts as owning nothing.
        if (aquariumInfo == null)
        {
            return 0;
        }

        // Counts required types that appear at least once in the tank, and the break stops extra
        // copies from counting twice. With required types {3, 7, 9}, two fish of type 3 and one of
        // type 9 give 2.
        int ownFishCount = 0;
        foreach (int ft in mastInfo.vecFishType)
        {
            foreach (_FishTankFishInfo fi in aquariumInfo.lstAquariumFishInfo)
            {
                if (fi.fishInfo.nFishType == ft)
                {
                    ownFishCount++;
                    break;
                }
            }
        }

        return ownFishCount;
    }

    private _FISHING_Aquarium_ProduceInfo GetProduceInfo()
    {
        // Linear search of the shared produce list for the record matching this tank's item
        // sequence and this set's id. Returns null when none matches or there is no aquarium.
        foreach (_FISHING_Aquarium_ProduceInfo spf in AquariumSetData.GetProduceInfo())
        {
            if (aquariumInfo != null && spf.llAquariumSeq == aquariumInfo.llItemSeq && spf.nMastId == mastInfo.nId)
            {
                return spf;
            }
        }

        return null;
    }

    private bool IsAllSS()
    {
        // A missing produce record counts as not all SS.
        if (produceInfo != null &&
            produceInfo.bAllSS)
        {
            return true;
        }
        return false;
    }

    public void Init(UIInputEx recv, _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO _mastInfo, _FISHING_AquariumInfo ai)
    {
        mastInfo = _mastInfo;
        aquariumInfo = ai;
        produceInfo = GetProduceInfo();

        buttonMore.spriteText.Text = "Details";
        buttonComplete.spriteText.Text = "Item successfully created.";
        textName.Text = mastInfo.strTitle;
        textPeriod.Text = CommonClass.SecToDayHourString(mastInfo.llProducePeriodSec);

        // When the SS badge is shown, the name is pushed right past it by the badge width plus
        // buttonMoreOffset.
        if (IsAllSS())
        {
            imageSS.Hide(false);
            CUtility.SetLocalXPosition(textName.gameObject,
                imageSS.transform.localPosition.x + imageSS.width + buttonMoreOffset);
        }
        else
        {
            imageSS.Hide(true);
        }

        // The Details button is placed by its centre: name x, plus name width, plus the offset,
        // plus half the button width.
        CUtility.SetLocalXPosition(buttonMore.gameObject,
            textName.transform.localPosition.x + (textName.BottomRight.x - textName.TopLeft.x)
            + buttonMoreOffset + buttonMore.width / 2);

        _FISHING_ITEM_MAST iMast = GetRewardItemMast();
        if (iMast != null)
        {
            textItemName.Text = iMast.strItemName;
            imageIcon.Hide(false);
            CUtility.SetIconItemTexture(imageIcon, iMast.str2dImgName);
            // The off-state icon gets the same texture now, so switching layouts later needs no
            // reload.
            imageIconOff.Hide(true);
            CUtility.SetIconItemTexture(imageIconOff, iMast.str2dImgName);
            if (ItemData.HasCount(iMast))
            {
                textItemCount.Text = mastInfo.nRewardItemCount.ToString();
            }
            else
            {
                textItemCount.Hide(true);
            }
        }
        else
        {
            textItemName.Hide(true);
            imageIcon.Hide(true);
            textItemCount.Hide(true);
        }

        // Applies the first layout immediately instead of waiting for Update.
        UpdateState();
    }

    private bool IsSetCollectionCompleted()
    {
        if (produceInfo == null)
        {
            return false;
        }

        if (!produceInfo.bSetCollection)
        {
            return false;
        }

        // Completed when the accumulated produce seconds cover the whole span, or when the end
        // time has passed. With start 1000, end 4600 and 3600 produced seconds, the set counts as
        // complete.
        if (produceInfo.llProduceSec >= (produceInfo.llProduceEndDateTime - produceInfo.llProduceStartDateTime))
        {
            return true;
        }

        long now = CommonClass.GetCurrentTime();
        if (now >= produceInfo.llProduceEndDateTime)
        {
            return true;
        }

        return false;
    }

    private float GetSetCollectionProgress()
    {
        if (produceInfo == null)
        {
            return 0;
        }

        if (!produceInfo.bSetCollection)
        {
            return 0;
        }

        long now = CommonClass.GetCurrentTime();
        // Elapsed share of the span, clamped to 0..1: start 1000, end 4600 and now 2800 give 0.5.
        float progress = (float)(now - produceInfo.llProduceStartDateTime)
            / (float)(produceInfo.llProduceEndDateTime - produceInfo.llProduceStartDateTime);
        if (progress < 0)
        {
            progress = 0;
        }
        else if (progress > 1)
        {
            progress = 1;
        }

        return progress;
    }

    private long GetRemainTime()
    {
        if (produceInfo == null)
        {
            return mastInfo.llProducePeriodSec;
        }

        if (!produceInfo.bSetCollection)
        {
            return mastInfo.llProducePeriodSec;
        }

        long now = CommonClass.GetCurrentTime();
        // Seconds until the end, capped at the set's period so a distant end never shows more than
        // one full period.
        long remainTime = (produceInfo.llProduceEndDateTime - now);
        if (remainTime > mastInfo.llProducePeriodSec)
        {
            remainTime = mastInfo.llProducePeriodSec;
        }

        return remainTime;
    }

    private void UpdateState()
    {
        // Without mastInfo it returns before lastUpdateState is stamped, so Update retries every
        // frame until Init runs.
        if (mastInfo == null)
        {
            return;
        }

        // The record is looked up again when missing, so one that appears after Init is picked up.
        if (produceInfo == null)
        {
            produceInfo = GetProduceInfo();
        }

        SetState s = SetState.None;
        int ownFishCount = GetOwnFishCount();
        // Progress or completion is shown only with an active set-collection record and every
        // required type present in the tank; otherwise the row is incomplete.
        if (produceInfo != null &&
            produceInfo.bSetCollection &&
            ownFishCount == mastInfo.vecFishType.Count)
        {
            if (IsSetCollectionCompleted())
            {
                s = SetState.Completed;
            }
            else
            {
                s = SetState.Progressing;
            }
        }
        else
        {
            s = SetState.SetIncomplete;
        }

        // Staying in Progressing refreshes only the gauge and the remaining time. Any other change
        // rebuilds the layout, and an unchanged non-progressing state touches nothing.
        if (s == SetState.Progressing &&
            setState == SetState.Progressing)
        {
            //진행 중일 때에는 텍스트가 변경되지 않고 달성도와 남은 시간만 변경된다
            float progress = GetSetCollectionProgress();
            // The SS gauge replaces the normal one when the whole set is SS.
            if (IsAllSS())
            {
                gaugeSS.Hide(false);
                gaugeSS.Value = progress;
                gauge.Hide(true);
            }
            else
            {
                gaugeSS.Hide(true);
                gauge.Hide(false);
                gauge.Value = progress;
            }
            textRemain.Text = CommonClass.SecToHourMinSecString(GetRemainTime());
        }
        else if (s != setState)
        {
            switch (s)
            {
                case SetState.SetIncomplete:
                    // With 2 of 3 required types owned, this reads Current 2 / 3.
                    textState.Text = string.Format("[#444b4fff]Current [#1a87c6ff]{0:D} [#444b4fff]/ {1:D}",
                                                   ownFishCount, mastInfo.vecFishType.Count);
                    textPeriod.Hide(false);
                    textPeriod.SetColor(colorTextPeriodOff);
                    textRemain.Hide(true);
                    textItemName.SetColor(colorTextItemOff);
                    textItemCount.SetColor(colorTextItemOff);
                    gaugeSS.Hide(true);
                    gauge.Hide(true);
                    imageBg.Hide(true);
                    imageBgOff.Hide(false);
                    imageGaugeOff.Hide(false);
                    buttonComplete.Hide(true);
                    imageIcon.Hide(true);
                    imageIconOff.Hide(false);
                    break;

                case SetState.Progressing:
                    {
                        float progress = GetSetCollectionProgress();
                        textState.Text = "[#1a87c6ff]Processing...";
                        textPeriod.Hide(false);
                        textPeriod.SetColor(colorTextPeriod);
                        textRemain.Hide(false);
                        textRemain.Text = CommonClass.SecToHourMinSecString(GetRemainTime());
                        textItemName.SetColor(colorTextItem);
                        textItemCount.SetColor(colorTextItem);
                        if (IsAllSS())
                        {
                            gaugeSS.Hide(false);
                            gaugeSS.Value = progress;
                            gauge.Hide(true);
                        }
                        else
                        {
                            gaugeSS.Hide(true);
                            gauge.Hide(false);
                            gauge.Value = progress;
                        }
                        imageBg.Hide(false);
                        imageBgOff.Hide(true);
                        imageGaugeOff.Hide(true);
                        buttonComplete.Hide(true);
                        imageIcon.Hide(false);
                        imageIconOff.Hide(true);
                    }
                    break;

                case SetState.Completed:
                    textState.Text = "[#e4542dff]Complete!";
                    textPeriod.Hide(true);
                    textPeriod.SetColor(colorTextPeriod);
                    textRemain.Hide(true);
                    textItemName.SetColor(colorTextItem);
                    textItemCount.SetColor(colorTextItem);
                    gaugeSS.Hide(true);
                    gauge.Hide(true);
                    imageBg.Hide(false);
                    imageBgOff.Hide(true);
                    imageGaugeOff.Hide(true);
                    buttonComplete.Hide(false);
                    imageIcon.Hide(false);
                    imageIconOff.Hide(true);
                    break;

                default:
                    break;
            }
        }


        // Stamped on every pass that gets here, so the next refresh comes one period later.
        setState = s;
        lastUpdateState = System.DateTime.Now;
    }

    private _FISHING_ITEM_MAST GetRewardItemMast()
    {
        if (mastInfo.vecRewardItemId.Count == 0)
        {
            return null;
        }
        else
        {
            long itemId = 0;
            // A single reward id applies to everyone. With two or more, gender 0 takes the first
            // id and any other value takes the second.
            if (mastInfo.vecRewardItemId.Count == 1)
            {
                itemId = mastInfo.vecRewardItemId[0];
            }
            else if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
            {
                itemId = mastInfo.vecRewardItemId[0];
            }
            else
            {
                itemId = mastInfo.vecRewardItemId[1];
            }

            return ItemData.Get(itemId);
        }
    }

    private Camera GetCamera()
    {
        // Returns null when the fish-set pop-up does not exist, so child pop-ups open with no
        // camera.
        if (PopupAquariumFishSet.IsExist())
        {
            return PopupAquariumFishSet.GetInstance().GetCamera();
        }

        return null;
    }

    private Transform GetPopupParent()
    {
        // Likewise returns null without the fish-set pop-up, leaving the child pop-up without a
        // parent.
        if (PopupAquariumFishSet.IsExist())
        {
            return PopupAquariumFishSet.GetInstance().transform;
        }

        return null;
    }

    public void OnButtonMore()
    {
        // Details needs set fish types and an aquarium. The pop-up is shown before SetInfo fills
        // it.
        if (mastInfo != null &&
            mastInfo.vecFishType.Count > 0 &&
            aquariumInfo != null)
        {
            SoundManager.GetInstance().Play("fish_button");

            PopupAquariumFishSetCollection.GetInstance().ShowModal(GetPopupParent(), -50, null, GetCamera(), null);
            PopupAquariumFishSetCollection.GetInstance().SetInfo(mastInfo, aquariumInfo);
        }
    }

    public void OnButtonComplete()
    {
        if (aquariumInfo != null)
        {
            SoundManager.GetInstance().Play("fish_button");

            // A loading overlay is created before the claim request for this tank and set is sent.
            PopupLoading.Create(GetCamera(), 50);
            NetFish.instance.Send_GetAquariumSetCollectionProduceItem(aquariumInfo.llItemSeq, mastInfo.nId);
        }
    }
}

public class AquariumFishSetMiniListItem : UIListItemEx
{
    public UIButtonScaleEx buttonMore;
    public SimpleSprite imageIcon;
    public SpriteText textItemCount;
    public SpriteText textName;
    public PackedSprite imageLighted;
    public PackedSprite imageNormal;

    public _FISHING_AquariumInfo aquariumInfo;
    public _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo;

    /// <summary>
    /// Fish type to highlight; the short Init passes 0, which means none.
    /// </summary>
    [HideInInspector]
    public int targetFishType;

    /// <summary>
    /// Cached once in Init; it selects the lighted or the normal Details image.
    /// </summary>
    private bool isRequiredFish;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    private int GetOwnFishCount()
    {
        if (aquariumInfo == null)
        {
            return 0;
        }

        int ownFishCount = 0;
        // Same counting as the full set row: each required type counts once, however many copies
        // the tank holds.
        foreach (int ft in mastInfo.vecFishType)
        {
            foreach (_FishTankFishInfo fi in aquariumInfo.lstAquariumFishInfo)
            {
                if (fi.fishInfo.nFishType == ft)
                {
                    ownFishCount++;
                    break;
                }
            }
        }

        return ownFishCount;
    }

    public void Init(UIInputEx recv, _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO _mastInfo)
    {
        // Passes no aquarium and fish type 0, so IsRequiredFish is false and the button stays
        // normal.
        Init(recv, _mastInfo, null, 0);
    }

    public void Init(UIInputEx recv, _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO _mastInfo, _FISHING_AquariumInfo ai, int _fishType)
    {
        mastInfo = _mastInfo;
        aquariumInfo = ai;
        targetFishType = _fishType;
        isRequiredFish = IsRequiredFish();

        buttonMore.spriteText.Text = "Details";
        SetButtonMoreIndex(isRequiredFish ? 1 : 0);
        textName.Text = mastInfo.strTitle;
        _FISHING_ITEM_MAST iMast = GetRewardItemMast(mastInfo);
        if (iMast != null)
        {
            imageIcon.Hide(false);
            CUtility.SetIconItemTexture(imageIcon, iMast.str2dImgName);
            if (ItemData.HasCount(iMast))
            {
                textItemCount.Text = mastInfo.nRewardItemCount.ToString();
            }
            else
            {
                textItemCount.Hide(true);
            }
        }
        else
        {
            imageIcon.Hide(true);
            textItemCount.Hide(true);
        }
    }

    private Camera GetCamera()
    {
        if (PopupAquariumFishSetMini.IsExist())
        {
            return PopupAquariumFishSetMini.GetInstance().GetCamera();
        }

        return null;
    }

    private Transform GetPopupParent()
    {
        if (PopupAquariumFishSetMini.IsExist())
        {
            return PopupAquariumFishSetMini.GetInstance().transform;
        }

        return null;
    }

    public void OnButtonMore()
    {
        if (mastInfo != null)
        {
            SoundManager.GetInstance().Play("fish_button");

            // Unlike the full row, this needs only mastInfo, and it passes the target type on to
            // SetInfo.
            PopupAquariumFishSetCollection.GetInstance().ShowModal(GetPopupParent(), -50, null, GetCamera(), null);
            PopupAquariumFishSetCollection.GetInstance().SetInfo(mastInfo, aquariumInfo, targetFishType);
        }
    }

    private bool IsRequiredFish()
    {
        // False in debugging, offline, in buddy mode or without a positive fish type. Otherwise it
        // is true only if the set lists that type.
        if (Global.Debugging)
        {
            return false;
        }

        if (!NetFish.instance.IsConnected())
        {
            return false;
        }

        if (GameGlobal.BuddyModeCheck())
        {
            return false;
        }

        if (targetFishType <= 0)
        {
            return false;
        }

        if (mastInfo.vecFishType.Contains(targetFishType))
        {
            return true;
        }

        return false;
    }

    private void SetButtonMoreIndex(int newIndex)
    {
        // 0 shows the normal image, and any other value shows the lighted one.
        if (newIndex == 0)
        {
            imageNormal.Hide(false);
            imageLighted.Hide(true);
        }
        else
        {
            imageNormal.Hide(true);
            imageLighted.Hide(false);
        }
    }

    private _FISHING_ITEM_MAST GetRewardItemMast(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo)
    {
        // Same choice as the full row: one id serves everyone; otherwise index 0 is used for
        // gender 0 and index 1 for any other value.
        if (mastInfo.vecRewardItemId.Count == 0)
        {
            return null;
        }
        else
        {
            long itemId = 0;
            if (mastInfo.vecRewardItemId.Count == 1)
            {
                itemId = mastInfo.vecRewardItemId[0];
            }
            else if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
            {
                itemId = mastInfo.vecRewardItemId[0];
            }
            else
            {
                itemId = mastInfo.vecRewardItemId[1];
            }

            return ItemData.Get(itemId);
        }
    }
}

public class PopupAquariumBase : Popup
{
    public void ShowPopupLoading(bool show)
    {
        if (show)
        {
            // Creates the overlay only when it is absent and removes it only when it is present,
            // so repeated calls have no extra effect.
            if (!PopupLoading.IsExist())
            {
                PopupLoading.Create(GetCamera(), 50);
            }
        }
        else
        {
            if (PopupLoading.IsExist())
            {
                PopupLoading.DelInstance();
            }
        }
    }

    public void ShowPopupError(string message)
    {
        // Shown with an empty title, then moved 50 units lower on z than this pop-up.
        PopupBasicS.GetInstance().ShowGlobal(this, PopupBasicS.Layout.OK, true);
        PopupBasicS.GetInstance().SetText(string.Empty, message);
        PopupBasicS.GetInstance().transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 50);
    }

    public void ShowPopupAquariumOK(string msg)
    {
        // The OK pop-up is parented here at local z -50, with this pop-up as its receiver.
        PopupAquariumOK.GetInstance().ShowModal(transform, -50, this, GetCamera(), null, msg);
    }
}

public class PopupAquariumBuyFish : Popup
{
    public UIButtonScaleEx buttonOK;
    public UIButtonScaleEx buttonCancel;
    public SpriteText message;
    public SpriteText price;
    public GameObject imageCash;

    [HideInInspector]
    public int fishType;
    [HideInInspector]
    public long aquariumItemSeq;

    /// <summary>
    /// Shared instance, created by the first GetInstance call and cleared by DelInstance.
    /// </summary>
    protected static PopupAquariumBuyFish m_instance = null;

    public static PopupAquariumBuyFish GetInstance()
    {
        if (null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupAquariumBuyFish>("Prefab/Popup/Popup Aquarium BuyFish");
        }

        return m_instance;
    }

    public static void DelInstance()
    {
        if (null != m_instance)
        {
            // Destroy hides first, which releases the modal count.
            m_instance.Destroy();
            m_instance = null;
        }
    }

    /// <summary>
    /// Tests for the instance without creating it.
    /// </summary>
    public static bool IsExist()
    {
        return (m_instance != null);
    }

    public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui,
                          string msg, int _fishType, long _aquariumItemSeq)
    {
        // Sets the UIGroup parent and camera and counts the pop-up as modal before the transform
        // is reparented.
        base.ShowModal(ui, cam);
        base.transform.parent = parent;
        // The local z offset applies only when there is a parent.
        if(base.transform.parent != null)
        {
            CUtility.SetLocalZPosition(gameObject, localZOffset);
        }

        // A new curtain, 10 units further along z, is added on every call.
        Curtain curtain = Curtain.Create(cam, base.transform.position.z + 10);
        curtain.transform.parent = this.transform;

        // Both buttons report to the same recv.
        buttonOK.scriptToInvokeEx = recv;
        buttonOK.spriteText.Text = "Buy";

        buttonCancel.scriptToInvokeEx = recv;
        buttonCancel.spriteText.Text = "Cancel";

        message.Text = msg;
        fishType = _fishType;
        aquariumItemSeq = _aquariumItemSeq;

        // The price is filled only when online and not debugging; otherwise the previous text
        // stays. N0 groups thousands, so 12500 shows as 12,500 under an English culture.
        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            _FISH_TYPE_MAST ftm = FishData.GetTypeMaster(fishType);
            if (ftm != null)
            {
                price.Text = string.Format("{0:N0}", ftm.nSalePrice);
            }
        }
    }
}
