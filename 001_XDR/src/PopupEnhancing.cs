/*
 * Runs the item enhancement screen. It shows an item's current and next grade, the stone count and
 * up to two stats that change, then sends the enhance, failure-confirm and recovery requests and
 * handles their replies. Button presses arrive in OnInputEx from several places: this popup (names
 * starting "PEC"), PopupEnhancingDialog ("PED"), the acquire dialog ("PAID ") and the progress
 * popup. OnInputEx then opens a dialog variant or sends a NetFish request. An enhance reply is
 * kept in m_enhancingResultMsg and is shown only once the reply has arrived and the progress bar
 * has finished, whichever happens last. After each server change, UpdateUIs refreshes the other
 * open panels and ShowContents re-reads the item from GameGlobal.me.
 */
using System;
using System.Linq;
using UnityEngine;
using Friends;

public class PopupEnhancing : Popup 
{
	////////////////////////////////////////////////////////////////

	static protected PopupEnhancing m_instance = null;
	/// <summary>
	/// Builds the popup from its prefab on the first call. Later calls return the same object until
	/// DelInstance clears the reference.
	/// </summary>
	static public PopupEnhancing GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupEnhancing>("Prefab/Popup/Popup Enhancing");
		}
		return m_instance;		
	}
	/// <summary>
	/// Destroys the GameObject and nulls the static reference, so the next GetInstance builds a
	/// fresh popup. It does nothing when no instance exists.
	/// </summary>
	static public void DelInstance()
	{
		if (null != m_instance)
		{
			Destroy(m_instance.gameObject);
			m_instance = null;
		}
	}

	////////////////////////////////////////////////////////////////

	public SimpleSprite m_imageIconCurrent;
	public UIButtonScaleEx m_btnClose;
	public UIButtonScaleEx m_btnCancel;
	public UIButtonScaleEx m_btnEnhancing;

	public SpriteText m_textName;
	public SpriteText m_staticMyStone;
	public SpriteText m_textCurEnhancingValue;
	public SpriteText m_textNextEnhancingValue;

	public SpriteText m_textMyStoneCount;

	public SpriteText m_textProperty1Name;
	public SpriteText m_textProperty1Left;
	public SpriteText m_textProperty1Right;

	public SpriteText m_textProperty2Name;
	public SpriteText m_textProperty2Left;
	public SpriteText m_textProperty2Right;

	public SpriteText m_textUsingStoneCount;

	public PackedSprite m_arrow1;
	public PackedSprite m_arrow2;

	private int m_myStoneCount=0;
	private int m_curUpgradeLv=0;
	private int m_oldUpgradeLv=0;
	/// <summary>
	/// This is the stone cost shown and checked before enhancing. ShowContents replaces it with the
	/// next grade's nPrice, but keeps the previous value when no data is found for that grade.
	/// </summary>
	private int m_useStoneCount=1000;
	/// <summary>
	/// Item ID of the enhancing stone, used by ShowContents to count how many stones the player
	/// owns.
	/// </summary>
	private long ENHANCING_STONE_ID = ItemData.Encode(ITEM_KIND.ENHANCE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP_FIELD, 1);

	/// <summary>
	/// Cash price of a recovery. Pressing Recovery compares it with the player's cash before any
	/// request is sent.
	/// </summary>
	private long m_recoverCash = 0;

	/// <summary>
	/// Set when an enhance request is sent and cleared when its reply arrives. OnNetRestoreLobby
	/// checks it to close popups left waiting for a reply.
	/// </summary>
	private bool m_requestEnhance = false;

	private _FISHING_EnhancingInfo m_enhancingInfo;

	/// <summary>
	/// Holds the enhance reply until the progress bar ends. Null means no result is waiting to be
	/// shown.
	/// </summary>
	public CYLERIX_FISHING_EnhanchingItemToC m_enhancingResultMsg = null;

	private Curtain m_curtain;

	[HideInInspector]
	public GameItem m_item;

	////////////////////////////////////////////////////////////////

	public override void Awake()
	{
		base.Awake();
		// Registers for the OnNet callbacks below. OnDestroy removes the registration again.
		NetFish.instance.HandlerAdd(this);
	}

	void OnDestroy()
	{
		NetFish.instance.HandlerRemove(this);
        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_CLOSE);
	}
	
	public override void OnInputEx(GameObject go)
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);

		// Routing is by name prefix, then suffix. The progress popup reports completion by passing
		// its own GameObject, whose name starts with "Popup Enhancing Progress".
		if(go.name.StartsWith("PEC")){
			if(go.name.EndsWith("Enhancing")){
				// At the maximum grade the Enhance button does nothing.
				if( m_item.m_item.nUpgradeLv < m_item.m_item.nUpgradeMaxLv ){
					// Example: 800 stones with a cost of 1000 opens the low-stone dialog, which
					// names grade cur+1 and 1000 stones; 1000 or more stones opens the confirm
					// dialog instead.
					if( m_myStoneCount < m_useStoneCount ){
						PopupEnhancingDialog.GetInstance().ShowModal_LowStone( base.transform, this, m_curUpgradeLv+1, m_useStoneCount, m_item );
					}else{
						PopupEnhancingDialog.GetInstance().ShowModal_Confirm(base.transform, this, m_item);
					}
				}
			}else if(go.name.EndsWith("Cancel")){
				DelInstance();
            }
        }else if(go.name.StartsWith("PED")){
			// "Fail OK" must be tested before the plain "OK" suffix, because it also ends with
			// "OK".
			if(go.name.EndsWith("Fail OK")){
				if( NetFish.instance.IsConnected()){
                    PopupEnhancingDialog.DelInstance();

                    PopupLoading.Create(m_align.GetCamera(), base.transform.position.z-100.0f);
					// OnNetEnhancingFailedConfirm receives the reply and removes the loading
					// popup.
					NetFish.instance.Send_EnhancingFailedConfirm( m_item.GetSeq());
				}
			}else if(go.name.EndsWith("OK")){
				bool is_p_recv_destroy = false;
				// A hidden main popup means it was opened only for recovery. When the dialog being
				// closed is the recovery-done one, this popup closes too, since there is no
				// enhance screen to return to.
				if( (PopupEnhancingDialog.GetInstance().m_textName.Text == "Enhancement Recovery") &&
					(base.gameObject.active == false)){
					is_p_recv_destroy = true;
				}
				PopupEnhancingDialog.DelInstance();
				if( is_p_recv_destroy ){
					DelInstance();
				}
			}else if(go.name.EndsWith("Cancel")){
				PopupEnhancingDialog.DelInstance();
			}else if(go.name.EndsWith("BuyStone")){
				ShowPopupBuyStone();
			}else if(go.name.EndsWith("Enhancing")){
				PopupEnhancingDialog.DelInstance();
				if( NetFish.instance.IsConnected()){
					// Saves the grade before the request, because ShowContents overwrites
					// m_curUpgradeLv when the result arrives. The failure dialog needs the
					// attempted grade (old + 1).
					m_oldUpgradeLv = m_curUpgradeLv;
                    // Clears any stale reply so ShowEnhancingResult waits for the reply to this
                    // request.
                    m_enhancingResultMsg = null;
                    PopupProgress.GetInstance(PopupProgress.PROGRESS_TYPE.ENHANCING).ShowModal(m_align.GetCamera(), base.transform, this, m_item);
					NetFish.instance.Send_EnhancingItem( m_item.GetSeq());
					m_requestEnhance = true;
				}
			}else if(go.name.EndsWith("Recovering")){
				// When the price is above the current cash, the cash popup opens and no request is
				// sent.
				if( m_recoverCash > GameGlobal.me.MoneyGetCash()){
					SceneUtility.ShowPopupCash();
				}else{
					if( NetFish.instance.IsConnected()){
						PopupLoading.Create(m_align.GetCamera(), base.transform.position.z-100.0f);
						NetFish.instance.Send_RevertEnhancingItem( m_item.GetSeq());
					}
				}
			}
		}else if(go.name.StartsWith("PAID ")){
			if(go.name.EndsWith("OK")){
				SoundManager.GetInstance().Play("fish_button", false, false, false);

				PopupAcquireItemDialog.DelInstance();
				// The popup closes after a success only when the new grade is the maximum;
				// otherwise it stays open for another attempt.
				if( m_curUpgradeLv == m_item.m_item.nUpgradeMaxLv ){
					DelInstance();
				}
            }
		}else if(go.name.StartsWith("Popup Enhancing Progress")){
            // The result appears only if the server reply has already been stored; otherwise
            // OnNetEnhancingItem shows it later.
            ShowEnhancingResult();
        }
	}

	private void ShowPopupBuyStone()
	{
		PopupEnhancingDialog.DelInstance();

		// The stone shop opens in front of this popup. Its callback redraws the contents after a
		// purchase, so the stone count is updated.
		PopupStoneShop popup = PopupStoneShop.GetInstance();
		popup.Show(m_align.GetCamera(), base.transform, -50.0f);
		popup.SetBuyCallback( new PopupStoneShop.BuyCallback(OnPopupBuyStoneCallback));
	}
	private void OnPopupBuyStoneCallback(bool buy)
	{
		if( buy ){
			ShowContents();
		}
	}
    public override bool OnNetEnhancingItem( CYLERIX_FISHING_EnhanchingItemToC msg)
    {
        // ShowEnhancingResult may return early if the progress bar is still running. The stored
        // message is then shown when the progress popup reports its end.
        m_enhancingResultMsg = msg;
        m_requestEnhance = false;
        ShowEnhancingResult();
		return false;
	}
    public override bool OnNetEnhancingFailedConfirm( CYLERIX_FISHING_EnhancingFailedConfirmToC msg)
    {
		PopupLoading.DelInstance();

		// A reply without an item still refreshes the UI, but the stored item is left unchanged.
		if( msg.item != null ){
			GameGlobal.me.UpdateItem( msg.item);
		}
		UpdateUIs();
		// If the main popup was hidden for recovery-only mode, it is closed; otherwise it is
		// redrawn with the current grade.
		if( base.gameObject.active == true ){
			ShowContents(); 
		}else{ 
			DelInstance();
		}
		return false;
	}
    private void ShowEnhancingResult()
    {
        if (m_enhancingResultMsg == null)
        {
            return;
        }
        // Both checks must pass, so the result is shown by whichever of the reply or the progress
        // end arrives second.
        if (PopupProgress.IsExist() == false || PopupProgress.GetInstance(PopupProgress.PROGRESS_TYPE.ENHANCING).IsEndProgress() == false)
        {
            return;
        }

        PopupProgress.DelInstance();

        CYLERIX_FISHING_EnhanchingItemToC ec = m_enhancingResultMsg;

        // Every returned item is written to the global store before the redraw, so ShowContents
        // reads the new grade.
        foreach (_FISHING_ITEM itemMsg in ec.lstItem)
        {
            GameGlobal.me.UpdateItem(itemMsg);
        }
        UpdateUIs();
        ShowContents();
        // Zero is success. The acquire dialog shows m_curUpgradeLv, which ShowContents has just
        // set to the new grade.
        if (ec.nResult == 0)
        {
            PopupAcquireItemDialog.GetInstance().ShowModal(base.transform, this, "Enhancement was successful!", m_item.GetID(), 1, m_curUpgradeLv);
        }
        else if (ec.nResult == (int)ResultCode.BIG_BLUE_ITEM_ENHANCING_FAILED)
        {
            // Only this failure code offers recovery, priced by the reply. Example: m_oldUpgradeLv
            // 4 gives "failed to reach Enhanced Grade 5".
            m_recoverCash = ec.llRevertPriceCashMoney;
            PopupEnhancingDialog.GetInstance().ShowModal_Fail(base.transform, this, m_item, m_oldUpgradeLv + 1, m_recoverCash);
        }
        else
        {
            // Recognised failure codes replace this generic text; any other code keeps it.
            string msg = "[#FF3737]Enhancement failed!";
            switch (ec.nResult)
            {
                case (int)ResultCode.BIG_BLUE_ITEM_CAN_NOT_ENHANCING:
                    msg = "This item cannot be enhanced.";
                    break;
                case (int)ResultCode.BIG_BLUE_ITEM_NOT_ENOUGH_STUFF:
                    msg = "You don't have enough Enhancing Stones..";
                    break;
                case (int)ResultCode.BIG_BLUE_ITEM_FULL_ENHANCING_LEVEL:
                    msg = "This item is already at its maximum Enhancement Grade.";
                    break;
            }
            PopupEnhancingDialog.GetInstance().ShowModal_FailMsg(base.transform, this, msg, m_item);
        }

        // Cleared so a later progress-end input cannot show the same result twice.
        m_enhancingResultMsg = null;
    }
	/// <summary>
	/// Recomputes the player's spec and redraws each panel or bag popup that is open. Each one is
	/// checked with IsExist first, so closed ones are skipped.
	/// </summary>
	private void UpdateUIs()
	{
		GameGlobal.me.UpdateSpec();
		if( PackMoney.IsExist()){
			PackMoney.instance.UpdateMoney();
		}
        if (PackMyBag.IsExist())
        {
            PackMyBag.instance.ListUpdate();
        }
		if( PackSlot.IsExist()){
			PackSlot.instance.UpdateSlot();
		}
		if( PackLevel.IsExist()){
			PackLevel.instance.UpdateSpec();
		}
		if( PopupItemMyBag.IsExist()){
			PopupItemMyBag.GetInstance().UpdateContents();
		}
		if( PackSlotFighting.IsExist()){
			PackSlotFighting.instance.UpdateSlot(); 
		}
	}
	public override bool OnNetRevertEnhancingItem( CYLERIX_FISHING_RevertEnhanchingItemToC msg)
    {
		PopupLoading.DelInstance();
		PopupEnhancingDialog.DelInstance();

		// Success replaces the item and both money values from the reply, then shows the
		// recovery-done dialog with the grade ShowContents has just read.
		if( msg.nResult == 0){
			_FISHING_ITEM item = msg.lstItem;
			// A zero sequence is skipped, so the stored item is replaced only when the reply
			// carries one.
			if( item.llItemSeq != 0){
				GameGlobal.me.UpdateItem( item);
			}
			GameGlobal.me.MoneySet( msg.llGameMoney, msg.llCashMoney );

			UpdateUIs();
			ShowContents(); 
			PopupEnhancingDialog.GetInstance().ShowModal_RecoverDone( base.transform, this, m_item, m_curUpgradeLv);
		}else if(msg.nResult == (int)ResultCode.BIG_BLUE_ITEM_REVERT_CANCELED){ // 되돌리기 캔슬
			// A cancelled recovery changes neither the item nor the money, but still redraws and
			// shows the same done dialog.
			UpdateUIs();
			ShowContents(); 
			PopupEnhancingDialog.GetInstance().ShowModal_RecoverDone( base.transform, this, m_item, m_curUpgradeLv);
		}else{
			// Recognised revert codes get specific text; other codes keep this generic message.
			string msg_text = "[#FF3737]Recovery failed!";
			switch(msg.nResult){
			case (int)ResultCode.BIG_BLUE_ITEM_REVERT_FAILD:
				msg_text = "Recovery failed. Your item was lost.";
				break;
			case (int)ResultCode.BIG_BLUE_ITEM_NOT_ENOUGH_OPAL:
				msg_text = "Recovery failed. You do not have enough cash";
				break;
			}
			PopupEnhancingDialog.GetInstance().ShowModal_RecoverFailMsg( base.transform, this, msg_text, m_item);
		}
		return false;
	}

    public override bool OnNetRestoreLobby(Lobby lobby)
    {
        // A lobby restore during an unanswered enhance request closes the progress bar and this
        // popup, so nothing is left waiting for a reply.
        if (m_requestEnhance)
        {
            PopupProgress.DelInstance();
            DelInstance();
        }
        return true;
    }

	public void ShowModal( Camera cam, Transform parent , UIInputEx recv, UIGroup ui, GameItem item)
	{
		base.ShowModal( ui, cam);

		p_recv = recv;
		m_item = item;

		transform.parent = parent;
		CUtility.SetLocalZPosition( gameObject, -100.0f);

		// A non-zero revert price means the item is waiting for a recovery decision. The enhance
		// screen is hidden and the failure dialog opens with level 0, which gives the generic
		// failure text and keeps the Recovery button visible.
		if(m_item.m_item.nEnhancingRevertPrice != 0){
			// 돌리기 팝업 안 뵈이게
			gameObject.SetActiveRecursively(false);
			
			m_curtain = Curtain.Create(cam, base.transform, 1.0f);
			
			m_recoverCash = item.m_item.nEnhancingRevertPrice;
			PopupEnhancingDialog.GetInstance().ShowModal_Fail(
				base.transform, 
				this, 
				m_item, 
				0,
				m_recoverCash);
		}else{
			m_curtain = Curtain.Create(cam, base.transform, 1.0f);
	
	
			// Routes the buttons' presses to OnInputEx and sets their labels; this is done only
			// for the normal enhance view.
			m_btnClose.scriptToInvokeEx = this;
			m_btnCancel.scriptToInvokeEx = this;
			m_btnCancel.m_texts[0].Text = "Cancel";
			m_btnEnhancing.scriptToInvokeEx = this;
			m_btnEnhancing.m_texts[0].Text = "Enhance";
	
			ShowContents();
	
			TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_ENHANCING_SHOW);
		}
	}
	private void ShowContents()
	{
		// Re-reads the item by sequence so server updates are reflected. If the lookup fails, the
		// existing reference is kept.
		GameItem item = GameGlobal.me.FindItem(m_item.GetSeq());
		if (item != null) {
			m_item = item ;
		}

		m_myStoneCount = GameGlobal.me.GetItemRemainCount( ENHANCING_STONE_ID);
		m_curUpgradeLv = m_item.m_item.nUpgradeLv;

		// Looks up the next grade's data. Example: an item at grade 3 reads the grade 4 entry,
		// whose nPrice becomes the stone cost. A null result, for example above the table's range,
		// leaves the previous cost in place.
		m_enhancingInfo = ItemEnhancingData.GetEnhancingData( m_item.m_itemMaster.nEnhancingType, m_curUpgradeLv+1);
		if(m_enhancingInfo != null){
			m_useStoneCount = m_enhancingInfo.nPrice;
		}

		// 이름
		m_textName.Text = "Enhance";

		// 내 돌
		m_staticMyStone.Text = "My Enhancing Stones";

		// 강화+
		m_textCurEnhancingValue.Text = "Enhance+" + m_curUpgradeLv;
		m_textNextEnhancingValue.Text = "Enhance+" + (m_curUpgradeLv+1);

		// 내가 가진 돌
		m_textMyStoneCount.Text = string.Format("{0:D}",m_myStoneCount);

		// 능력치 비교
		m_arrow1.Hide(true);
		m_arrow2.Hide(true);
		// Both rows and arrows are cleared first, so a row SetPropertyText does not fill stays
		// blank.
		m_textProperty1Name.Text = string.Empty;
		m_textProperty1Left.Text = string.Empty;
		m_textProperty1Right.Text = string.Empty;

		m_textProperty2Name.Text = string.Empty;
		m_textProperty2Left.Text = string.Empty;
		m_textProperty2Right.Text = string.Empty;
//		m_textProperty1Left,2Left: 현재 스펙
//		m_textProperty1Right,2Right: 강화한 스펙

		if( null != m_enhancingInfo){
			// Without next-grade data the stat rows stay empty and the stone-cost text keeps its
			// previous value.
			SetPropertyText();

			// 사용 돌 갯수
			m_textUsingStoneCount.Text = m_useStoneCount.ToString();
		}
		
		CUtility.SetIconItemTexture( m_imageIconCurrent, m_item.m_itemMaster.str2dImgName);
	}
	/// <summary>
	/// Fills at most two rows, each showing a stat's current and next-grade value, with an arrow
	/// between them.
	/// </summary>
	private void SetPropertyText()
	{
		_FISHING_EnhancingInfo curInfo = null;
		// Grade 0 has no table lookup, so an all-zero info stands for "no enhancement bonus".
		if(m_curUpgradeLv == 0 ){
			curInfo = new _FISHING_EnhancingInfo();
			curInfo.fAttackDamage = 0.0f;		// 공격력
			curInfo.nAddHealth = 0;			// +하트
			curInfo.fCriticalDamage = 0.0f;	// 치명타피해
			curInfo.nCriticalChance = 0;		// 치명타 확률
			curInfo.nItemHealth = 0;			// 아이템 내구력
			curInfo.nBigChance = 0;			// 대어 출현 확률
			curInfo.nFortune = 0;				// 행운
			curInfo.nExp = 0;					// 경험치
			curInfo.nGold = 0;					// 골드획득률
            curInfo.nPoisonChance = 0;		    // 독피해 확률	
            curInfo.nStunChance = 0;		    // 기절시키기 확률
            curInfo.nPoisonDamage = 0;		    // 독데미지
            curInfo.nPetType = 0;		        // 펫 서모닝 타입
            curInfo.nTimeup = 0;		        // 타임 적용
        }else{
			curInfo = ItemEnhancingData.GetEnhancingData( m_item.m_itemMaster.nEnhancingType, m_curUpgradeLv);
		}
		_FISHING_EnhancingInfo nextInfo = m_enhancingInfo;

        // If either grade's data is missing, both rows are cleared and nothing is compared.
        if ((null == curInfo) || (null == nextInfo))
        {
            m_textProperty1Name.Text = string.Empty;
            m_textProperty1Left.Text = string.Empty;
            m_textProperty1Right.Text = string.Empty;

            m_textProperty2Name.Text = string.Empty;
            m_textProperty2Left.Text = string.Empty;
            m_textProperty2Right.Text = string.Empty;
            return;
        }


        // Labels are indexed by ITEM_PROPERTY value. Any index not assigned here stays null.
        string[] statProp = new string[14];
        statProp[(int)ITEM_PROPERTY.HP] = "Durability";
        statProp[(int)ITEM_PROPERTY.DEFAULT_DAMAGE] = "Attack";
        statProp[(int)ITEM_PROPERTY.MISS_COUNT] = "Hearts";
        statProp[(int)ITEM_PROPERTY.CRITICAL_DAMAGE] = "Critical Hit";
        statProp[(int)ITEM_PROPERTY.CRITICAL_CHANCE] = "Critical Hit Rate";
        statProp[(int)ITEM_PROPERTY.BIG_FISH_CHANCE] = "Lunker Chance";
        statProp[(int)ITEM_PROPERTY.FORTUNE] = "Luck";
        statProp[(int)ITEM_PROPERTY.ADDITION_EXP] = "Extra Exp";
        statProp[(int)ITEM_PROPERTY.MONEY_RATIO] = "Extra Gold";
        statProp[(int)ITEM_PROPERTY.STUN_CHANCE] = "Stun Chance";
        statProp[(int)ITEM_PROPERTY.TIME_UP ] = "Extra Time";
        statProp[(int)ITEM_PROPERTY.POISON_CHANCE] = "Poison Chance";
        statProp[(int)ITEM_PROPERTY.POISON_DAMAGE] = "Poison Damage";

        int propNum = 0;
        // Walks the properties in enum order from HP to POISON_DAMAGE. The first changed stat
        // fills row 1 and the second fills row 2, then the loop stops, so any further changes are
        // not shown.
        for (int i = (int)ITEM_PROPERTY.HP; i <= (int)ITEM_PROPERTY.POISON_DAMAGE; i++)
        {
            int value1;
            int value2;
            if (GetMastPropertyDiff(m_item, curInfo, nextInfo, (ITEM_PROPERTY)i, out value1, out value2 ))
            {
                if( 0 == propNum){
			        m_textProperty1Name.Text = statProp[i];
			        m_textProperty1Left.Text = value1.ToString();
			        m_textProperty1Right.Text = value2.ToString();
			        m_arrow1.Hide(false);
			        ++propNum;
                }else{
			        m_textProperty2Name.Text = statProp[i];
			        m_textProperty2Left.Text = value1.ToString();
			        m_textProperty2Right.Text = value2.ToString();
			        m_arrow2.Hide(false);
                    break;
                }
            }
        }
	}
    /// <summary>
    /// Each value is the item master's base stat plus the grade's bonus; damage stats are
    /// multiplied instead. Both outputs start at 0, so a property without a case returns false. The
    /// method returns true only when the current and next values differ.
    /// </summary>
    bool GetMastPropertyDiff( GameItem gameItem, _FISHING_EnhancingInfo curInfo, _FISHING_EnhancingInfo nextInfo, ITEM_PROPERTY type, out int curValue, out int nextValue)
    {
        curValue = 0;
        nextValue = 0;

        switch (type)
        {
            case ITEM_PROPERTY.HP:
                curValue = curInfo.nItemHealth + gameItem.m_itemMaster.nHp;
                nextValue = nextInfo.nItemHealth + gameItem.m_itemMaster.nHp;
                break;
            case ITEM_PROPERTY.DEFAULT_DAMAGE:
                {
                    // A multiplier below 1, including the 0 used at grade 0, counts as 1. Example:
                    // base damage 50, current 0 and next 1.2 give 50 and 60. The int cast
                    // truncates the product.
                    float curMul = Mathf.Max(1.0f, curInfo.fAttackDamage);
                    float nextMul = Mathf.Max(1.0f, nextInfo.fAttackDamage);
                    curValue = (int)(curMul * gameItem.m_itemMaster.nDefaultDamage);
                    nextValue = (int)(nextMul * gameItem.m_itemMaster.nDefaultDamage);
                }
                break;
            case ITEM_PROPERTY.MISS_COUNT:
                curValue = curInfo.nAddHealth + gameItem.m_itemMaster.nMissCount;
                nextValue = nextInfo.nAddHealth + gameItem.m_itemMaster.nMissCount;
                break;
            case ITEM_PROPERTY.CRITICAL_DAMAGE:
                {
                    float curMul = Mathf.Max(1.0f, curInfo.fCriticalDamage);
                    float nextMul = Mathf.Max(1.0f, nextInfo.fCriticalDamage);
                    curValue = (int)(curMul * gameItem.m_itemMaster.nCriticalDamage);
                    nextValue = (int)(nextMul * gameItem.m_itemMaster.nCriticalDamage);
                }
                break;
            case ITEM_PROPERTY.CRITICAL_CHANCE:
                curValue = curInfo.nCriticalChance + gameItem.m_itemMaster.nCriticalChance;
                nextValue = nextInfo.nCriticalChance + gameItem.m_itemMaster.nCriticalChance;
                break;
            case ITEM_PROPERTY.BIG_FISH_CHANCE:
                curValue = curInfo.nBigChance + gameItem.m_itemMaster.nBigFishChance;
                nextValue = nextInfo.nBigChance + gameItem.m_itemMaster.nBigFishChance;
                break;
            case ITEM_PROPERTY.FORTUNE:
                curValue = curInfo.nFortune + gameItem.m_itemMaster.nFortune;
                nextValue = nextInfo.nFortune + gameItem.m_itemMaster.nFortune;
                break;
            case ITEM_PROPERTY.ADDITION_EXP:
                curValue = curInfo.nExp + gameItem.m_itemMaster.nEP;
                nextValue = nextInfo.nExp + gameItem.m_itemMaster.nEP;
                break;
            case ITEM_PROPERTY.MONEY_RATIO:
                curValue = curInfo.nGold + gameItem.m_itemMaster.nMoneyRatio;
                nextValue = nextInfo.nGold + gameItem.m_itemMaster.nMoneyRatio;
                break;
            case ITEM_PROPERTY.STUN_CHANCE:
                // The base (an sbyte, despite its f prefix) is added to the int enhancement value.
                curValue = curInfo.nStunChance + gameItem.m_itemMaster.fStunChance;
                nextValue = nextInfo.nStunChance + gameItem.m_itemMaster.fStunChance;
                break;
                
            case ITEM_PROPERTY.TIME_UP:
				curValue = curInfo.nTimeup + gameItem.m_itemMaster.nTimeup;
				nextValue = nextInfo.nTimeup + gameItem.m_itemMaster.nTimeup;
				break;
                
            case ITEM_PROPERTY.POISON_CHANCE:
                curValue = curInfo.nPoisonChance + gameItem.m_itemMaster.fPoisonChance;
                nextValue = nextInfo.nPoisonChance + gameItem.m_itemMaster.fPoisonChance;
                break;
            case ITEM_PROPERTY.POISON_DAMAGE:
                curValue = curInfo.nPoisonDamage + gameItem.m_itemMaster.nPoisonDamage;
                nextValue = nextInfo.nPoisonDamage + gameItem.m_itemMaster.nPoisonDamage;
                break;
        }

        if (curValue != nextValue)
            return true;
        return false;
    }
}
