/*
 * Runs the lucky-draw machine screen. InitGachaPlayInfo takes a server message with the single and
 * ten-draw prices, the coupon item id and the possible results, sets up the visuals for the
 * current gacha type, and fills the result table over several frames. The start buttons lead
 * through OnButtonStart or OnButtonStartConsecution, which check bag space and funds and then
 * either call PlayGacha or open a confirmation popup whose buttons come back through OnInputEx.
 * PlayGacha only starts the animation and sets isPlaying and isConsecution; OnHoleIn later sends
 * the request, and OnNetGetRand or OnNetGetManyTimeGacha shows the prize and clears isPlaying. The
 * prices, remainCouponCount and usedAllCoupon are shared by the button logic, the request choice
 * and the reply handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GachaPlay : SubView
{
    /// <summary>
    /// Number of draws in a multi-draw and also the coupon threshold: the multi-draw spends coupons
    /// only when remainCouponCount is at least 10, otherwise it falls back to gold or cash.
    /// </summary>
    private const int ConsecutionCount = 10;

    public GameObject gachaModel;

    public GachaMachine gachaMachine;
    public GachaScene gachaScene;

    //일반
    public PackedSprite imageItemListTitle;
    public SpriteText textItemListTitle;
    public GameObject gachaEffect;
    public GameObject gachaEffectPremium;
    public UIScrollListEx gachaTable;
    public GameObject gachaTableItemPrefab;
    public UIButtonScaleEx buttonStartMoney;
    public PackedSprite imageGameMoney;
    public PackedSprite imageCashMoney;
    /// <summary>
    /// Single-draw prices loaded by InitGachaPlayInfo; a value of zero means that currency is not
    /// offered, and gold is checked before cash when both are positive.
    /// </summary>
    long gameMoneyForGacha = 0;
    long cashMoneyForGacha = 0;
    public UIButtonScaleEx buttonStartCoupon;
    public SimpleSprite couponImage;
    public PackedSprite imageX;
    public SpriteText couponCount;
    public GameObject couponCountRoot;

    //연속
    public UIButtonScaleEx buttonStartConsecution;
    public PackedSprite imageGameMoneyConsecution;
    public PackedSprite imageCashMoneyConsecution;
    public UIButtonScaleEx buttonStartConsecutionCoupon;
    /// <summary>
    /// Ten-draw prices, chosen with the same rule as the single-draw prices: gold first, then cash,
    /// and zero means not offered.
    /// </summary>
    long gameMoneyForGachaConsecution = 0;
    long cashMoneyForGachaConsecution = 0;

    //공통
    long couponItemId = 0;
    /// <summary>
    /// Read from the player's inventory, not from the server message, and re-read after every
    /// successful draw.
    /// </summary>
    int remainCouponCount = 0;
    /// <summary>
    /// True only when the last successful draw took the coupon count from above zero to zero;
    /// OnButtonStart then asks the player to confirm before the first paid single draw.
    /// </summary>
    bool usedAllCoupon = false;

    //세로형
    public PackedSprite gachaBottom;
    public PackedSprite gachaBottomBack;
    public PackedSprite gachaHole;
    public PackedSprite gachaOrbTop;
    public PackedSprite gachaOrbTopPremium;
    public PackedSprite gachaBgPremium;
    public GameObject gachaPung;

    [HideInInspector]
    public bool isPlaying = false;
    /// <summary>
    /// False while InitGachaTable is still adding rows, so OnSelectItem cannot open details for a
    /// half-built list.
    /// </summary>
    bool buildlist = false;

    //파츠 뽑기
    public UIButtonScaleEx buttonPartsTitle;
    [HideInInspector]
    public bool isConsecution = false;
    public UIScrollListEx gachaPulldownList;
    public GameObject gachaPulldownItemPrefab;

    //주의문구
    public GameObject premiumWarning;
    public PackedSprite imageExclaim;
    public SpriteText textWarning0;
    public PackedSprite imageBound;
    public SpriteText textWarning1;

    //init----------------------------------
    public override void Awake()
    {
        base.Awake();

        InitTexts();
    }

    public override void OnDestroy()
    {
        // Removes the network handler registered in Start, so replies stop reaching this view once
        // it is destroyed.
        NetFish.instance.HandlerRemove(this);

        base.OnDestroy();
    }

    public override void Start()
    {
        // If started is already true, the drag threshold and the network handler registration are
        // not applied a second time.
        if (started)
        {
            return;
        }

        base.Start();

        gachaTable.dragThreshold = UIManager.instance.dragThreshold;

        NetFish.instance.HandlerAdd(this);
    }

    //update---------------------------------------
    void Update()
    {

    }

    //	기능---------------------------------------

    void InitTexts()
    {
        // These labels are defaults only: ShowStartButton overwrites the money buttons' text with
        // the price, while the coupon buttons keep "Use Coupon".
        buttonStartMoney.spriteText.Text = "Play";
        buttonStartCoupon.spriteText.Text = "Use Coupon";
        buttonStartConsecutionCoupon.spriteText.Text = "Use Coupon";        
    }

    /// <summary>
    /// Regular and premium variants of a category share one animation index: fishhook 0, rod 1,
    /// clothes 2, parts 3; any other type falls back to 0.
    /// </summary>
    int GetAnimIndexByGachaType()
    {
        switch (gachaScene.gachaType)
        {
            case Gacha.GachaTypes.FISHHOOK: return 0;
            case Gacha.GachaTypes.ROD: return 1;
            case Gacha.GachaTypes.CLOTHES: return 2;
            case Gacha.GachaTypes.FISHHOOK_PREMIUM: return 0;
            case Gacha.GachaTypes.ROD_PREMIUM: return 1;
            case Gacha.GachaTypes.CLOTHES_PREMIUM: return 2;
            case Gacha.GachaTypes.PARTS: return 3;
        }

        return 0;
    }

    // 파츠 뽑기
    // ------------------------------------

    // 아이템 정보 갱신
    void RefreshPartsGachaInfo()
    {
        // Refreshes every row already in the pulldown; OnButtonPartsTitle calls this each time the
        // list is opened, so the rows show current data without being rebuilt.
        GachaPulldownItem item;
        for (int i = 0; i < gachaPulldownList.Count; i++)
        {
            item = gachaPulldownList.GetItem(i) as GachaPulldownItem;
            item.Refresh();
        }
    }

    // 전체 리스트 초기화
    void InitPartsGachaInfo()
    {
        // Rebuilds the pulldown from scratch, with one row for every entry in dicPartsGachaInfo
        // except the subtype currently on screen.
        gachaPulldownList.ClearList(true);
        
        GachaPulldownItem item;
        foreach (KeyValuePair<int, _FISHING_PARTS_GACHA_INFO> item2 in Gacha.dicPartsGachaInfo)
        {
            // 내가 선택된 항목은 뺀다.
            if (item2.Key == gachaScene.gachaSubType)
                continue;

            item = gachaPulldownList.CreateItem(gachaPulldownItemPrefab) as GachaPulldownItem;
            if (item != null)
            {
                // If the new row was created inactive, it is switched on around Init and switched
                // back off afterwards, so Init runs on an active object and the row's original
                // active state is restored.
                bool active = item.gameObject.active;
                if (!active)
                {
                    item.gameObject.SetActiveRecursively(true);
                }

                item.Init(item2.Key, item2.Value);
                if (!active)
                {
                    item.gameObject.SetActiveRecursively(false);
                }
            }
        }
    }

    /// <summary>
    /// Sets up the screen in three branches (premium, parts, regular), then copies the prices and
    /// coupon data before the start buttons are chosen, because ShowStartButton reads those fields.
    /// </summary>
    public void InitGachaPlayInfo(CYLERIX_FISHING_Move_RandMachineToC msg)
    {
        //뽑기기계 초점
        gachaBottom.PlayAnim(GetAnimIndexByGachaType());
        gachaBottomBack.PlayAnim(GetAnimIndexByGachaType());
        gachaHole.PlayAnim(GetAnimIndexByGachaType());

        //타이틀
        if (Gacha.IsGachaTypePremium(gachaScene.gachaType))
        {
            imageItemListTitle.Hide(false);
            textItemListTitle.Hide(false);
            // The title is looked up by the gacha type's integer value, so strGachaItemListTitles
            // must have an entry at every index that a premium or regular type can take.
            textItemListTitle.Text = GameString.strGachaItemListTitles[(int)gachaScene.gachaType];
            buttonPartsTitle.Hide(true);
            gachaPulldownList.gameObject.SetActiveRecursively(false);

            gachaOrbTop.Hide(true);
            gachaOrbTopPremium.Hide(false);
            gachaBgPremium.Hide(false);

            premiumWarning.SetActiveRecursively(true);
            textWarning0.Text = "Items earned that are epic rank or higher will become";
            textWarning1.Text = "to you.";
            // Passes the four warning pieces in display order, anchored at the left of
            // premiumWarning's position, with a gap value of 5 between neighbours.
            CUtility.AlignParam(premiumWarning.transform.position, CUtility.Anchor.LEFT, 0, imageExclaim, 5, textWarning0, 5, imageBound, 5, textWarning1);
        }
        else
        {
            if (Gacha.IsGachaTypeParts(gachaScene.gachaType))
            {
                imageItemListTitle.Hide(true);
                textItemListTitle.Hide(true);
                buttonPartsTitle.Hide(false);
                _FISHING_PARTS_GACHA_INFO partsGachaInfo = Gacha.GetPartsGachaInfo(gachaScene.gachaSubType);
                if (partsGachaInfo != null)
                {
                    // {0:D} and {1:D} print the minimum and maximum level as plain integers; the
                    // third argument is a color tag, so " Parts" is drawn in a second color after
                    // white text.
                    buttonPartsTitle.spriteText.Text = string.Format("[#ffffffff]Draw Lv. {0:D}~{1:D} {2} Parts", partsGachaInfo.nMinLevel, partsGachaInfo.nMaxLevel, "[#c4f13bff]");
                }

                // 파츠 목록 초기화
                InitPartsGachaInfo();
                // The pulldown is filled now but stays hidden until the title button toggles it
                // open.
                gachaPulldownList.gameObject.SetActiveRecursively(false);
            }
            else
            {
                imageItemListTitle.Hide(false);
                textItemListTitle.Hide(false);
                textItemListTitle.Text = GameString.strGachaItemListTitles[(int)gachaScene.gachaType];
                buttonPartsTitle.Hide(true);
                gachaPulldownList.gameObject.SetActiveRecursively(false);
            }

            gachaOrbTop.Hide(false);
            gachaOrbTop.PlayAnim(GetAnimIndexByGachaType());
            gachaOrbTopPremium.Hide(true);
            gachaBgPremium.Hide(true);

            premiumWarning.SetActiveRecursively(false);
        }

        //가격
        gameMoneyForGacha = msg.llGameMoney;
        cashMoneyForGacha = msg.llCashMoney;
        gameMoneyForGachaConsecution = msg.llTenTimeGameMoney;
        cashMoneyForGachaConsecution = msg.llTenTimeCashMoney;

        //연취권
        couponItemId = msg.llCouponItemId;
        // The count comes from the inventory for the coupon id; with an id of zero or no matching
        // items, the count can only be what GetItemRemainCount reports for that id.
        remainCouponCount = GameGlobal.me.GetItemRemainCount(couponItemId);
        // Cleared on every screen setup, so the "no more coupons" confirmation appears only after
        // coupons run out during this session on this machine.
        usedAllCoupon = false;
        if (couponItemId > 0)
        {
            _FISHING_ITEM_MAST item = ItemData.Get(couponItemId);
            if (item != null)
            {
                CUtility.SetIconItemTexture(couponImage, item.str2dImgName);
            }
        }

        // The text is set before alignment because AlignCenterCouponImageAndText measures the
        // rendered text width.
        couponCount.Text = remainCouponCount.ToString();
        AlignCenterCouponImageAndText();

        ShowStartButton(true);

        gachaScene.ShowPopupLoading(false);

        //뽑기 재료 리스트
        StopAllCoroutines();
        StartCoroutine(InitGachaTable(msg.vecInfo));

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_GACHA_PLAYMODE);
    }

    /// <summary>
    /// Clears the table, waits one frame, then adds one row per frame; buildlist stays false until
    /// the last row is added. A null list leaves the table empty and still sets buildlist true.
    /// </summary>
    IEnumerator InitGachaTable(List<RandMachineResultInfo> listInfo)
    {
        buildlist = false;

        gachaTable.ClearList(true);

        yield return null;

        if (listInfo != null)
        {
            foreach (RandMachineResultInfo info in listInfo)
            {
                GachaTableItem item = gachaTable.CreateItem(gachaTableItemPrefab) as GachaTableItem;
                if (item != null)
                {
                    item.Init(info);
                }

                yield return null;
            }
        }

        buildlist = true;
    }

    /// <summary>
    /// The start buttons are always hidden here; they come back only through InitGachaPlayInfo or
    /// the OK handlers that close a result or message popup.
    /// </summary>
    public override void Show(bool show)
    {
        base.Show(show);

        ShowStartButton(false);

        if (show)
        {
            // Showing switches the scene to its physics setting and resets the machine and burst
            // effect; hiding restores physics and clears the table. The draw effects are turned
            // off in both cases.
            gachaScene.SetPhysics();

            gachaMachine.ResetGacha();
            gachaPung.SetActiveRecursively(false);
            gachaPung.animation.Stop();
            isPlaying = false;
        }
        else
        {
            gachaScene.RestorePhysics();

            gachaTable.ClearList(true);
        }

        gachaEffect.SetActiveRecursively(false);
        gachaEffectPremium.SetActiveRecursively(false);
    }

    //이벤트---------------------------------------

    public void OnButtonStart()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (Gacha.IsGachaTypeParts(gachaScene.gachaType))
        {
            buttonPartsTitle.Hide(false);
            gachaPulldownList.gameObject.SetActiveRecursively(false);
        }

        // In debug mode or when disconnected, nothing happens beyond closing the parts pulldown.
        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            bool isBagFull = (GameGlobal.me.CheckFull_FishBag() || GameGlobal.me.CheckFull_GeneralBag()
                || GameGlobal.me.CheckFull_PartsBag() || GameGlobal.me.CheckFull_FishConsumeBag());                

            if (isBagFull)
            {
                ShowPopupOK("Notification", "Your bag is full.\nMake some space and try again.");
                return;
            }

            if (remainCouponCount <= 0)
            {
                //골드
                if (gameMoneyForGacha > 0)
                {
                    if (GameGlobal.me.MoneyGetGame() < gameMoneyForGacha)
                    {
                        SceneUtility.ShowPopupGold();
                        return;
                    }

                    if (usedAllCoupon)
                    {
                        // The popup reports input back to this view; the appended suffixes let
                        // OnInputEx_PopupBasicS match the buttons with EndsWith and call
                        // PlayGacha(false) on OK.
                        PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, PopupBasicS.Layout.Two, false, false);
                        PopupBasicS.GetInstance().SetText("You currently have no coupons.",
                                    string.Format("[#845b23ff]You have no more coupons. \nSpend [#d1b44cff]{0:N0} gold[#845b23ff] for another go on the Lucky Draw.", gameMoneyForGacha));
                        PopupBasicS.GetInstance().SetButton("OK", "Cancel");
                        PopupBasicS.GetInstance().AppendButtonName("_OK_PlayGacha", "_Cancel_PlayGacha");
                        return;
                    }                    
                }
                else if (cashMoneyForGacha > 0)
                {
                    if (GameGlobal.me.MoneyGetCash() < cashMoneyForGacha)
                    {
                        SceneUtility.ShowPopupCash();
                        return;
                    }

                    if (usedAllCoupon)
                    {
                        PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, PopupBasicS.Layout.Two, false, false);
                        PopupBasicS.GetInstance().SetText("You currently have no coupons.",
                                    string.Format("[#845b23ff]You have no more coupons. \nSpend [#509cccff]{0:N0} cash[#845b23ff] for another go on the Lucky Draw.", cashMoneyForGacha));
                        PopupBasicS.GetInstance().SetButton("OK", "Cancel");
                        PopupBasicS.GetInstance().AppendButtonName("_OK_PlayGacha", "_Cancel_PlayGacha");
                        return;
                    }                    
                }
            }

            PlayGacha(false);
        }
    }

    /// <summary>
    /// Multi-draw entry point. Unlike the single draw, it always asks for confirmation. With 10 or
    /// more coupons it offers the coupon draw; with 9 coupons and a gold price of 4500, coupons are
    /// ignored and the gold check and gold confirmation are used. When neither price is positive
    /// and there are fewer than 10 coupons, nothing is shown.
    /// </summary>
    public void OnButtonStartConsecution()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (Gacha.IsGachaTypeParts(gachaScene.gachaType))
        {
            buttonPartsTitle.Hide(false);
            gachaPulldownList.gameObject.SetActiveRecursively(false);
        }

        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            bool isBagFull = (GameGlobal.me.CheckFull_FishBag() || GameGlobal.me.CheckFull_GeneralBag()
                || GameGlobal.me.CheckFull_PartsBag() || GameGlobal.me.CheckFull_FishConsumeBag());

            if (isBagFull)
            {
                ShowPopupOK("Notification", "Your bag is full.\nMake some space and try again.");
                return;
            }

            if (remainCouponCount >= ConsecutionCount)
            {
                PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, PopupBasicS.Layout.Two, false, false);
                // The same ConsecutionCount fills both {0} slots, so the draw count and the coupon
                // cost in the message always match.
                PopupBasicS.GetInstance().SetText(string.Format("[#4e4e4eff]Would you like to draw {0} times in a row? [#894401ff][ {0} coupons][#4e4e4eff]will be used.", ConsecutionCount), string.Empty);
                PopupBasicS.GetInstance().SetButton("Draw Multiple", "Cancel");
                PopupBasicS.GetInstance().AppendButtonName("_OK_PlayGachaConsecution", "_Cancel_PlayGachaConsecution");
                return;
            }

            if (gameMoneyForGachaConsecution > 0)
            {
                if (GameGlobal.me.MoneyGetGame() < gameMoneyForGachaConsecution)
                {
                    SceneUtility.ShowPopupGold();
                    return;
                }

                PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, PopupBasicS.Layout.Two, false, false);
                PopupBasicS.GetInstance().SetText(string.Format("[#4e4e4eff]Would you like to draw {0} times in a row? It will cost a total of [#894401ff]{1:N0} gold[#4e4e4eff].", ConsecutionCount, gameMoneyForGachaConsecution), string.Empty);
                PopupBasicS.GetInstance().SetButton("Draw Multiple", "Cancel");
                PopupBasicS.GetInstance().AppendButtonName("_OK_PlayGachaConsecution", "_Cancel_PlayGachaConsecution");
                PopupBasicS.GetInstance().SetFontSize(30, 22);
            }
            else if (cashMoneyForGachaConsecution > 0)
            {
                if (GameGlobal.me.MoneyGetCash() < cashMoneyForGachaConsecution)
                {
                    SceneUtility.ShowPopupCash();
                    return;
                }

                PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, PopupBasicS.Layout.Two, false, false);
                PopupBasicS.GetInstance().SetText(string.Format("[#4e4e4eff]Would you like to draw {0} times in a row? It will cost a total of [#509cccff]{1:N0} cash[#4e4e4eff].", ConsecutionCount, cashMoneyForGachaConsecution), string.Empty);
                PopupBasicS.GetInstance().SetButton("Draw Multiple", "Cancel");
                PopupBasicS.GetInstance().AppendButtonName("_OK_PlayGachaConsecution", "_Cancel_PlayGachaConsecution");                
                PopupBasicS.GetInstance().SetFontSize(28, 22);
            }
        }
    }

    /// <summary>
    /// Centres a currency icon and its price label as a pair, using the label's measured width.
    /// Example: a text width of 60 and an image width of 20 put the image at x = -40 and the text
    /// at x = -30.
    /// </summary>
    void AlignCenterImageAndText(PackedSprite image, SpriteText text)
    {
        float textwidth = text.BottomRight.x - text.TopLeft.x;
        image.transform.localPosition = new Vector3(-textwidth / 2 - 10, image.transform.localPosition.y, image.transform.localPosition.z);
        text.transform.localPosition = new Vector3((image.width - textwidth) / 2 - 10, text.transform.localPosition.y, text.transform.localPosition.z);
    }

    /// <summary>
    /// Picks the single-draw and multi-draw buttons independently. Example: 3 coupons, a single
    /// gold price of 100 and a multi gold price of 900 show the single coupon button next to a
    /// multi button priced 900, because the multi coupon button needs at least ConsecutionCount
    /// coupons.
    /// </summary>
    void ShowStartButton(bool show)
    {
        if (show)
        {
            //연취권이 있으면 연취권 버튼이 우선. 없으면 재화 버튼
            if (remainCouponCount > 0)
            {
                buttonStartMoney.gameObject.SetActiveRecursively(false);
                buttonStartCoupon.gameObject.SetActiveRecursively(true);
                couponCountRoot.SetActiveRecursively(true);
            }
            else
            {
                if (gameMoneyForGacha > 0)
                {
                    // N0 formats the price with group separators and no decimals, using the
                    // current culture.
                    buttonStartMoney.spriteText.Text = string.Format("{0:N0}", gameMoneyForGacha);
                    buttonStartMoney.gameObject.SetActiveRecursively(true);
                    imageGameMoney.Hide(false);
                    imageCashMoney.Hide(true);
                    AlignCenterImageAndText(imageGameMoney, buttonStartMoney.spriteText);
                    buttonStartCoupon.gameObject.SetActiveRecursively(false);
                    couponCountRoot.SetActiveRecursively(false);
                }
                else if (cashMoneyForGacha > 0)
                {
                    buttonStartMoney.spriteText.Text = string.Format("{0:N0}", cashMoneyForGacha);
                    buttonStartMoney.gameObject.SetActiveRecursively(true);
                    imageGameMoney.Hide(true);
                    imageCashMoney.Hide(false);
                    AlignCenterImageAndText(imageCashMoney, buttonStartMoney.spriteText);
                    buttonStartCoupon.gameObject.SetActiveRecursively(false);
                    couponCountRoot.SetActiveRecursively(false);
                }
                else
                {
                    buttonStartMoney.gameObject.SetActiveRecursively(false);
                    buttonStartCoupon.gameObject.SetActiveRecursively(false);
                    couponCountRoot.SetActiveRecursively(false);
                }
            }

            if (remainCouponCount >= ConsecutionCount)
            {
                buttonStartConsecution.gameObject.SetActiveRecursively(false);
                buttonStartConsecutionCoupon.gameObject.SetActiveRecursively(true);
            }
            else
            {
                if (gameMoneyForGachaConsecution > 0)
                {
                    buttonStartConsecution.spriteText.Text = string.Format("{0:N0}", gameMoneyForGachaConsecution);
                    buttonStartConsecution.gameObject.SetActiveRecursively(true);
                    imageGameMoneyConsecution.Hide(false);
                    imageCashMoneyConsecution.Hide(true);
                    AlignCenterImageAndText(imageGameMoneyConsecution, buttonStartConsecution.spriteText);
                    buttonStartConsecutionCoupon.gameObject.SetActiveRecursively(false);
                }
                else if (cashMoneyForGachaConsecution > 0)
                {
                    buttonStartConsecution.spriteText.Text = string.Format("{0:N0}", cashMoneyForGachaConsecution);
                    buttonStartConsecution.gameObject.SetActiveRecursively(true);
                    imageGameMoneyConsecution.Hide(true);
                    imageCashMoneyConsecution.Hide(false);
                    AlignCenterImageAndText(imageCashMoneyConsecution, buttonStartConsecution.spriteText);
                    buttonStartConsecutionCoupon.gameObject.SetActiveRecursively(false);
                }
                else
                {
                    buttonStartConsecution.gameObject.SetActiveRecursively(false);
                    buttonStartConsecutionCoupon.gameObject.SetActiveRecursively(false);
                }
            }
        }
        else
        {
            // Hiding covers both pairs of buttons and the coupon counter, so no draw can be
            // started while one is running.
            buttonStartMoney.gameObject.SetActiveRecursively(false);
            buttonStartCoupon.gameObject.SetActiveRecursively(false);
            couponCountRoot.SetActiveRecursively(false);

            buttonStartConsecution.gameObject.SetActiveRecursively(false);
            buttonStartConsecutionCoupon.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Stops the ball sound and draw effects, plays the burst, and schedules the server request; in
    /// debug mode or offline, only the visuals run.
    /// </summary>
    public void OnHoleIn()
    {
        SoundManager.GetInstance().Stop("fish_gacha_ball");
        SoundManager.GetInstance().Play("fish_gacha_out", false, false, false);

        gachaEffect.SetActiveRecursively(false);
        gachaEffect.animation.Stop();
        gachaEffectPremium.SetActiveRecursively(false);
        gachaEffectPremium.animation.Stop();

        gachaPung.SetActiveRecursively(true);
        gachaPung.animation.Play();

        if (!Global.Debugging && NetFish.instance.IsConnected())
        {
            StartCoroutine(DeferedSendGachaRequest());
        }
    }

    /// <summary>
    /// The half-second wait comes before the request. Coupon use is decided from remainCouponCount
    /// at send time, with the same thresholds as the buttons: above 0 for a single draw, at least
    /// ConsecutionCount for a multi-draw.
    /// </summary>
    IEnumerator DeferedSendGachaRequest()
    {
        yield return new WaitForSeconds(0.5f);

        if (isConsecution)
        {
            SendGetManyTimeGacha(remainCouponCount >= ConsecutionCount);
        }
        else
        {
            SendGetRand(remainCouponCount > 0);
        }
    }

    /// <summary>
    /// Sends popup input to a handler chosen by the object's name prefix; names that match none of
    /// the prefixes are ignored.
    /// </summary>
    public override void OnInputEx(GameObject go)
    {
        if (go.name.StartsWith("PopupLanding"))
        {
            OnInputEx_PopupLanding(go);
        }
        else if (go.name.StartsWith("PIDO"))
        {
            OnInputEx_PIDO(go);
        }
        else if (go.name.StartsWith("PopupBasicS"))
        {
            OnInputEx_PopupBasicS(go);
        }
        else if (go.name.StartsWith("PGR"))
        {
            OnInputEx_PGR(go);
        }
    }

    /// <summary>
    /// OK on this popup resets the machine for another draw, brings the start buttons back and, if
    /// background sound is enabled, raises the music back to full from the 0.2 set when the reply
    /// arrived.
    /// </summary>
    public void OnInputEx_PGR(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            gachaMachine.ResetGacha();
            gachaPung.SetActiveRecursively(false);
            gachaPung.animation.Stop();

            ShowStartButton(true);

            if (GameGlobal.optionBgSound)
            {
                SoundManager.GetInstance().SetBGMVolume(1.0f);
            }
        }
    }

    /// <summary>
    /// Branch order matters only for plain names: the suffixed names end in "Gacha" or
    /// "Consecution", not "OK", so they skip the first branch. A plain "OK" from a message or error
    /// popup restores the start buttons, which is how the screen recovers after a failed reply.
    /// </summary>
    public void OnInputEx_PopupBasicS(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            if (PopupBasicS.IsExist())
            {
                PopupBasicS.DelInstance();
            }

            ShowStartButton(true);
        }
        else if (go.name.EndsWith("_OK_PlayGacha"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            if (PopupBasicS.IsExist())
            {
                PopupBasicS.DelInstance();
            }

            PlayGacha(false);
        }
        else if (go.name.EndsWith("_Cancel_PlayGacha"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            if (PopupBasicS.IsExist())
            {
                PopupBasicS.DelInstance();
            }
        }
        else if (go.name.EndsWith("_OK_PlayGachaConsecution"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            if (PopupBasicS.IsExist())
            {
                PopupBasicS.DelInstance();
            }

            PlayGacha(true);
        }
        else if (go.name.EndsWith("_Cancel_PlayGachaConsecution"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            if (PopupBasicS.IsExist())
            {
                PopupBasicS.DelInstance();
            }
        }
    }

    /// <summary>
    /// Closes the item detail popup on either of its buttons, but only if it is currently shown.
    /// </summary>
    public void OnInputEx_PIDO(GameObject go)
    {
        if (go.name.EndsWith("OK") || go.name.EndsWith("Cancel"))
        {
            if (PopupItemDetailOK.GetInstance().IsShow())
            {
                SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

                PopupItemDetailOK.DelInstance();
            }
        }
    }

    /// <summary>
    /// The same reset as the OK handler for the multi-draw result: the machine, burst effect, start
    /// buttons and music volume are restored.
    /// </summary>
    public void OnInputEx_PopupLanding(GameObject go)
    {
        if (go.name.EndsWith("OK"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            if (PopupLanding.IsExist())
            {
                PopupLanding.DelInstance();
            }

            gachaMachine.ResetGacha();
            gachaPung.SetActiveRecursively(false);
            gachaPung.animation.Stop();

            ShowStartButton(true);

            if (GameGlobal.optionBgSound)
            {
                SoundManager.GetInstance().SetBGMVolume(1.0f);
            }
        }
    }

    /// <summary>
    /// Opens a modal with an OK layout and routes its input back to this view.
    /// </summary>
    void ShowPopupOK(string title, string comment)
    {
        PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui,
            PopupBasicS.Layout.OK, true, false);
        PopupBasicS.GetInstance().SetText(title, comment);
    }

    /// <summary>
    /// Opens the detail popup for the tapped table row, unless a draw is running or the table is
    /// still being built.
    /// </summary>
    public void OnSelectItem()
    {
        if (isPlaying)
        {
            return;
        }

        if (!buildlist)
        {
            return;
        }

        GachaTableItem item = gachaTable.SelectedItem as GachaTableItem;
        if (item != null)
        {
            PopupItemDetailOK.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, item.itemId);
        }
    }

    /// <summary>
    /// Shaking is passed to the machine only during a draw; at other times it does nothing.
    /// </summary>
    public void OnButtonShake()
    {
        if (isPlaying)
        {
            gachaMachine.ShakeBalls();
        }
    }

    /// <summary>
    /// Starts only the visual draw. The request is sent later from OnHoleIn, which reads the
    /// isConsecution value stored here, so both flags must be set before that point.
    /// </summary>
    void PlayGacha(bool consecutive)
    {
        gachaMachine.StartGacha();

        if (Gacha.IsGachaTypePremium(gachaScene.gachaType))
        {
            gachaEffect.SetActiveRecursively(false);
            gachaEffectPremium.SetActiveRecursively(true);
            gachaEffectPremium.animation.Play();
        }
        else
        {
            gachaEffect.SetActiveRecursively(true);
            gachaEffect.animation.Play();
            gachaEffectPremium.SetActiveRecursively(false);
        }

        ShowStartButton(false);
        isPlaying = true;
        isConsecution = consecutive;

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_GACHA_PLAYING);
    }

    // 뽑기 서브 타입(파츠) 버튼
    public void OnButtonPartsTitle()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);

        if (gachaPulldownList.gameObject.active)
        {
            gachaPulldownList.gameObject.SetActiveRecursively(false);
        }
        else
        {
            gachaPulldownList.gameObject.SetActiveRecursively(true);
            RefreshPartsGachaInfo();
            gachaPulldownList.RepositionItems();
         }
    }

    // 뽑기 서브 타입 선택
    public void OnSelectPulldown()
    {
        GachaPulldownItem selectedItem = gachaPulldownList.SelectedItem as GachaPulldownItem;        
        if (selectedItem != null && selectedItem.IsSelectable)
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);
            gachaPulldownList.gameObject.SetActiveRecursively(false);
            gachaScene.SendMoveRandMachine(Gacha.GachaTypes.PARTS, selectedItem.subtype);
        }
        else if (selectedItem != null)
        {
            selectedItem.controlIsEnabled = false;
        }
    }

    /// <summary>
    /// Centres the row of coupon icon, "x" mark and count. Example: icon width 40, mark width 10
    /// and text width 20 place them at x = -15, 10 and 15.
    /// </summary>
    void AlignCenterCouponImageAndText()
    {
        float imagewidth = couponImage.width;
        float imageXwidth = imageX.width;
        float textwidth = couponCount.BottomRight.x - couponCount.TopLeft.x;

        couponImage.transform.localPosition = new Vector3(-(imageXwidth + textwidth) / 2, couponImage.transform.localPosition.y, couponImage.transform.localPosition.z);
        imageX.transform.localPosition = new Vector3((imagewidth - textwidth) / 2, imageX.transform.localPosition.y, imageX.transform.localPosition.z);
        couponCount.transform.localPosition = new Vector3((imagewidth + imageXwidth - textwidth) / 2, couponCount.transform.localPosition.y, couponCount.transform.localPosition.z);
    }

    //	netFish------------------------------------

    public override bool OnNetGetRand(CYLERIX_FISHING_GetRandToC msg)
    {
        if (msg.nResult == 0)
        {
            if (GameGlobal.optionBgSound)
            {
                SoundManager.GetInstance().SetBGMVolume(0.2f);
            }

            int cnt = GameGlobal.me.GetItemRemainCount(couponItemId);
            if (remainCouponCount > 0 && cnt == 0)
            {
                usedAllCoupon = true;
            }
            else
            {
                usedAllCoupon = false;
            }

            remainCouponCount = cnt;

            couponCount.Text = remainCouponCount.ToString();
            AlignCenterCouponImageAndText();

            // Any prize popup still open is removed before the new one is created, and a popup is
            // created only when the reply carries a nonzero item id.
            if (PopupLanding.IsExist())
            {
                PopupLanding.DelInstance();
            }

            if (msg.llItemId != 0)
            {
                PopupLanding.GetInstance().ShowModal(gachaScene.ui, gachaScene.uiCamera, gachaScene.ui.transform, this, PopupLanding.Type.Item);
                PopupLanding.GetInstance().SetItem(msg.llItemId, msg.nItemCount);
            }

            isPlaying = false;
        }
        else
        {
            // Codes 100 to 103 have their own messages; any other nonzero code shows "Invalid
            // request.". In every case isPlaying is cleared, and the popup's OK restores the start
            // buttons.
            if (msg.nResult == 100) //가방
            {
                ShowPopupError("Your bag is full.\nMake some space and try again.");
            }
            else if (msg.nResult == 101) //재화
            {
                ShowPopupError("Not enough money.");
            }
            else if (msg.nResult == 102) //요청
            {
                ShowPopupError("Invalid request.");
            }
            else if (msg.nResult == 103) //연취권
            {
                ShowPopupError("No coupon.");
            }
            else // 요청
            {
                ShowPopupError("Invalid request.");
            }

            isPlaying = false;
        }

        // Returns false on both success and failure.
        return false;
    }

    /// <summary>
    /// Mirrors OnNetGetRand for the ten-draw reply, but shows all items from mapGachaItem in the
    /// multi-result popup. Example: if 12 coupons were held and the inventory now reports 2,
    /// remainCouponCount becomes 2 and usedAllCoupon stays false.
    /// </summary>
    public override bool OnNetGetManyTimeGacha(CYLERIX_FISHING_GetManyTimeGachaToC msg)
    {
        if (msg.nResult == 0)
        {
            if (GameGlobal.optionBgSound)
            {
                SoundManager.GetInstance().SetBGMVolume(0.2f);
            }

            int cnt = GameGlobal.me.GetItemRemainCount(couponItemId);
            if (remainCouponCount > 0 && cnt == 0)
            {
                usedAllCoupon = true;
            }
            else
            {
                usedAllCoupon = false;
            }

            remainCouponCount = cnt;

            couponCount.Text = remainCouponCount.ToString();
            AlignCenterCouponImageAndText();

            SoundManager.GetInstance().Play("fish_gacha_normal_show", false, false, false);

            if (PopupGachaResult.IsExist())
            {
                PopupGachaResult.DelInstance();
            }
            PopupGachaResult.GetInstance().ShowModal(gachaScene.ui.transform, 200.0f, this, gachaScene.uiCamera, gachaScene.ui);
            PopupGachaResult.GetInstance().SetItems(msg.mapGachaItem);

            isPlaying = false;
        }
        else
        {
            if (msg.nResult == 100) //가방
            {
                ShowPopupError("Your bag is full.\nMake some space and try again.");
            }
            else if (msg.nResult == 101) //재화
            {
                ShowPopupError("Not enough money.");
            }
            else if (msg.nResult == 102) //요청
            {
                ShowPopupError("Invalid request.");
            }
            else if (msg.nResult == 103) //연취권
            {
                ShowPopupError("No coupon.");
            }
            else // 요청
            {
                ShowPopupError("Invalid request.");
            }

            isPlaying = false;
        }

        return false;
    }

    /// <summary>
    /// Error popups use an empty title and the OK layout; their OK input returns through
    /// OnInputEx_PopupBasicS.
    /// </summary>
    void ShowPopupError(string message)
    {
        PopupBasicS.GetInstance().ShowModal(transform, gachaScene.uiCamera, this, gachaScene.ui, PopupBasicS.Layout.OK, true, false);
        PopupBasicS.GetInstance().SetText(string.Empty, message);
    }

    /// <summary>
    /// Sent only while connected; the client gacha type is converted to its server form, and the
    /// subtype is passed along with the coupon flag.
    /// </summary>
    public void SendGetRand(bool useCoupon)
    {
        if (NetFish.instance.IsConnected())
        {
            NetFish.instance.Send_GetRand(Gacha.ConvertToServerType(gachaScene.gachaType), gachaScene.gachaSubType, useCoupon);
        }
    }

    public void SendGetManyTimeGacha(bool useCoupon)
    {
        if (NetFish.instance.IsConnected())
        {
            NetFish.instance.Send_GetManyTimeGacha(Gacha.ConvertToServerType(gachaScene.gachaType), gachaScene.gachaSubType, useCoupon);
        }
    }
}
