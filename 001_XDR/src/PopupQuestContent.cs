/*
 * Shows one quest's detail popup. ShowGlobal creates a global view camera and calls one of two
 * ShowModal overloads. The overload fills the titles, the message, the reward rows and the
 * progress, sizes one scroll-list item to the text, and turns off touch input. Start then chooses
 * an NPC portrait from the quest group, the state and m_bStartNpc, and either slides it in with
 * iTween, which calls NpcEnd when it finishes, or calls NpcEnd at once. Receiving a reward sends a
 * request that OnNetQuestCompleteReward answers or Update times out after three seconds.
 * OnBtnClose sends sub-quest and key-quest follow-ups, tears the popup down and, for global
 * popups, calls CheckNextStep to chain the level-up popup, the main-quest check and any queued
 * quest-complete popups.
 */
using UnityEngine;
using System.Collections;

public class PopupQuestContent : MonoBehaviourEx
{
	/// <summary>
	/// Content root that is moved to x 0 whenever no NPC portrait is shown.
	/// </summary>
	public Transform				m_questConent;
	public UIButtonExt				m_btnOK;
	public UIButtonExt				m_btnReceive;
	public UIButtonExt				m_btnX;
	public SimpleSprite				m_npc;
	public SimpleSprite				m_progressImg;
	public SimpleSprite				m_itemImg;
	public CScrollList				m_listCtrl;
	public GameObject				m_listItem;
	public GameObject				m_resultExp;
	public GameObject				m_resultItem;
	public GameObject				m_proressInfo;
	public PackedSprite				m_finish;
	public SpriteText				m_itemName;
	public SpriteText				m_Title;
	public SpriteText				m_GoalTitle;
	public SpriteText				m_NoneItemExpText;
	public SpriteText				m_NoneItemMoneyText;
	public SpriteText				m_ItemExpText;
	public SpriteText				m_ItemMoneyText;
	public SpriteText				m_progressText;
	public SpriteText				m_stQuestContent;
	public Transform				m_collider;
	/// <summary>
	/// Set by ShowModal; NpcEnd plays the finish stamp only while this and m_bShowFinishAni are
	/// both true.
	/// </summary>
	bool							m_bFinish = false;
	bool							m_bShowFinishAni = true;
	
	/// <summary>
	/// A nonzero level makes CheckNextStep open the landing popup instead of running the main-quest
	/// check.
	/// </summary>
	int								m_nLevelUp = 0;
	int								m_nNewOpenFishery = 0;

	/// <summary>
	/// Receives a SendQuestAccept message with the quest id when OK is pressed.
	/// </summary>
	Transform						m_serverParent = null;

	/// <summary>
	/// Stays null until the detailed ShowModal overload runs; Start, OnBtnClose and
	/// SetSubQuestStartNpc check it for null.
	/// </summary>
	_FISHING_QuestMastInfo			m_mastInfo = null;

	/// <summary>
	/// Item whose icon and name are shown in the reward row; 0 means no item was chosen.
	/// </summary>
	long							m_llRewardItemId = 0;
	
	bool							m_bSetPackQuestRequest = false;
	
	bool							m_bPressFishing;
	
	/// <summary>
	/// Guards OnInputEx so that a second OK press does not close the popup twice.
	/// </summary>
	bool							m_bClose;

	/// <summary>
	/// Camera passed to ShowModal; ShowPopupOK uses the main camera when this is null.
	/// </summary>
	Camera							m_camera;

	/// <summary>
	/// Time the reward request was sent; 0 means no request is pending, and Update closes the popup
	/// if the reply takes 3 seconds or longer.
	/// </summary>
	float							m_fStartTime = 0.0f;

	Transform						m_transformKeyQuestComplete = null;

	/// <summary>
	/// For quest groups above 99, makes Start always use the first NPC index, whatever the state.
	/// </summary>
	bool							m_bStartNpc = false;
	
	QuestListItemData.QUEST_STATE	m_state;

	bool							m_bReqAcceptSubQuest;

	protected GameObject m_objectGlobalView = null;



	/// <summary>
	/// Prefixed to the error texts in OnNetQuestCompleteReward.
	/// </summary>
	Color							m_colorErr = new Color(181f/255f, 36f/255f, 3f/255f, 1f);
	
	void Start()
	{
		m_bClose = false;
		// Registers for network callbacks such as OnNetQuestCompleteReward; OnBtnClose removes the
		// registration.
		NetFish.instance.HandlerAdd(this);
		
		m_collider.localPosition = new Vector3( 0, 0, 0 );
		
		// Moves the NPC sprite to z -15 and keeps its x and y.
		m_npc.transform.localPosition = new Vector3(m_npc.transform.localPosition.x, m_npc.transform.localPosition.y, -15);
		
		// While disconnected, the portrait, NpcEnd and the curtain flag are all skipped.
		if(NetFish.instance.IsDisconnected())
			return;

		// Records whether a portrait was loaded and should slide in. Group 2 uses vecMasterIdx[0].
		// Groups above 99 use index 1 for CLEAR or COMPLETE and index 0 otherwise, or index 0
		// whenever m_bStartNpc is set. Any other group hides the NPC. For example, group 120 in
		// CLEAR with vecMasterIdx[1] = 7 loads "npc7". An index that is not positive hides the NPC
		// and moves the content to x 0.
		bool bMove = false;
		if( null == m_mastInfo )
		{
			bMove = false;
		}
		else if( 2 == m_mastInfo.nQuestGroup )
		{
			if( 0 < m_mastInfo.vecMasterIdx[0] )
			{
				string strTexture = "npc" + m_mastInfo.vecMasterIdx[0];
				CUtility.SetTexture(m_npc, strTexture);
				bMove = true;
			}
			else
			{
				m_npc.Hide(true);
				bMove = false;
				
				m_questConent.localPosition = new Vector3( 0, m_questConent.localPosition.y, m_questConent.localPosition.z );
			}
		}
		else if( 99 < m_mastInfo.nQuestGroup )
		{
			if( true == m_bStartNpc )
			{
				if( 0 < m_mastInfo.vecMasterIdx[0] )
				{
					string strTexture = "npc" + m_mastInfo.vecMasterIdx[0];
					CUtility.SetTexture(m_npc, strTexture);
					bMove = true;
				}
				else
				{
					m_npc.Hide(true);
					bMove = false;
					
					m_questConent.localPosition = new Vector3( 0, m_questConent.localPosition.y, m_questConent.localPosition.z );
				}
			}
			else
			{
				string strTexture = string.Empty;
				if( QuestListItemData.QUEST_STATE.CLEAR == m_state || QuestListItemData.QUEST_STATE.COMPLETE == m_state )
				{
					if( 0 < m_mastInfo.vecMasterIdx[1] )
					{	
						strTexture = "npc" + m_mastInfo.vecMasterIdx[1].ToString();
						CUtility.SetTexture(m_npc, strTexture);
						bMove = true;
					}
					else
					{
						m_npc.Hide(true);
						bMove = false;
						
						m_questConent.localPosition = new Vector3( 0, m_questConent.localPosition.y, m_questConent.localPosition.z );
					}
				}
				else
				{
					if( 0 < m_mastInfo.vecMasterIdx[0] )
					{	
						strTexture = "npc" + m_mastInfo.vecMasterIdx[0].ToString();
						CUtility.SetTexture(m_npc, strTexture);
						bMove = true;
					}
					else
					{
						m_npc.Hide(true);
						bMove = false;
						
						m_questConent.localPosition = new Vector3( 0, m_questConent.localPosition.y, m_questConent.localPosition.z );
					}
				}
			}
		}
		else
		{
			m_npc.Hide( true );
			m_questConent.localPosition = new Vector3( 0, m_questConent.localPosition.y, m_questConent.localPosition.z );
			bMove = false;
		}
		// Slides the portrait to the fixed local x over 0.5 s after a 0.5 s delay, and NpcEnd runs
		// when the tween ends.
		if( true == bMove )
		{
			Hashtable hash = new Hashtable();
			Vector3 position = m_npc.transform.localPosition;
			position.x = 469.6804f;
			hash["position"] = position;
			hash["time"] = 0.5f;
			hash["easetype"] = iTween.EaseType.easeOutCubic;
			hash["delay"] = 0.5f;
			hash["oncomplete"] = "NpcEnd";
			hash["oncompletetarget"] = this.gameObject;
			hash["isLocal"] = true;
			iTween.MoveTo(m_npc.transform.gameObject, hash);
		}
		else
		{
			// With no portrait, the list is laid out and NpcEnd runs at once.
			m_listCtrl.PositionItems();
			NpcEnd();
		}
		
		// Stays true while this popup lives; ShowQuestComplete reads it to decide how the
		// main-quest check is triggered.
		GameState.m_bCurtain = true;
	}

	void OnDestroy()
	{
		GameState.m_bCurtain = false;
	}
	
	/// <summary>
	/// iTween's ScaleBy multiplies the stamp's scale 4 by 0.25, so it lands at scale 1 after 0.3 s.
	/// The list is repositioned on both paths.
	/// </summary>
	void NpcEnd()
	{
		if( true == m_bFinish && true == m_bShowFinishAni )
		{
			m_finish.Hide(false);
			SoundManager.GetInstance().Play("fish_quest", false, false, false);
			m_finish.transform.localScale = new Vector3( 4, 4, 4 );

			Hashtable hash = new Hashtable();
			hash["time"] = 0.3f;
			hash["amount"] = new Vector3( 0.25f, 0.25f, 0.25f );
			hash["easetype"] = "easeInOutBack";
			iTween.ScaleBy( m_finish.gameObject, hash );
		}
		
		m_listCtrl.RepositionItems();
	}

	/// <summary>
	/// Simple layout that ShowGlobal uses when there is no master info. It loads an NPC texture
	/// only for main quests and hides either the exp row or the item row.
	/// </summary>
	public void ShowModal(Transform parent, bool bItem, bool bFinish, int nMasterIndex, bool bMainQuest)
	{
		// Copies the parent's x and y but keeps this popup's own z depth.
		transform.localPosition = new Vector3( parent.localPosition.x, parent.localPosition.y, transform.localPosition.z );
		transform.parent = parent;

		if( true == bMainQuest )
		{
			string strTexture = "prefab/Npc/npc" + nMasterIndex;
			CUtility.SetTexture(m_npc, strTexture);
		}
		else
		{
			m_npc.Hide( true );
			m_questConent.localPosition = new Vector3( 0, m_questConent.localPosition.y, m_questConent.localPosition.z );
		}

		m_finish.Hide( true );
		
		if( true == bItem )
			m_resultExp.SetActiveRecursively( false );
		else
			m_resultItem.SetActiveRecursively( false );

		UIListItem item = (UIListItem)m_listCtrl.CreateItem(m_listItem);
		item.transform.FindChild("QuestInfo").GetComponent<SpriteText>().Text = "hi hihihihihihihi\n HI HIHI";
		m_listCtrl.PositionItems();
		
		if( true == bFinish )
		{
			m_proressInfo.SetActiveRecursively( false );
		}
		
		m_bFinish = bFinish;
	}

	/// <summary>
	/// Shows the finish stamp at once and stops NpcEnd from animating it.
	/// </summary>
	public void SetStopFinish()
	{
		m_bShowFinishAni = false;
		m_finish.Hide(false);
	}
	
	/// <summary>
	/// bFinish starts true when nCompleteCount reaches nTargetCnt (for example 5 of 5). It is
	/// forced to true later for CLEAR and COMPLETE.
	/// </summary>
	public void ShowModal(Camera cam, Transform parent, _FISHING_QuestMastInfo mastInfo, int nCompleteCount, QuestListItemData.QUEST_STATE state)
	{
		transform.localPosition = new Vector3( parent.localPosition.x, parent.localPosition.y, transform.localPosition.z );
		transform.parent = parent;

		m_camera = cam;
		
		m_collider.GetComponent<CAlign>().SetCamera( cam );
		
		// A null master info returns after the camera is set up, so m_mastInfo stays null and
		// Start shows no portrait.
		if (mastInfo == null)
		{
			Debug.LogError("Quest mast info is null");
			return;
		}
		
		m_mastInfo = mastInfo;
		m_state = state;
		
		bool bFinish = false;
		if (mastInfo.nTargetCnt <= nCompleteCount)
		{
			bFinish = true;
		}
		
		// The receive button stays hidden unless the state is CLEAR.
		m_btnReceive.Hide(true);
		
		// READY sub quests (group above 99) keep the X button and hide OK. Other READY quests hide
		// X, move the list and make its viewable height 400. Every other state hides OK.
		if( QuestListItemData.QUEST_STATE.READY == state)
		{
			if( 99 < mastInfo.nQuestGroup ) 
			{
				m_btnOK.Hide(true);
			}
			else
			{
				m_btnX.Hide(true);
				m_listCtrl.transform.localPosition = new Vector3(m_listCtrl.transform.localPosition.z, 36.85745f, m_listCtrl.transform.localPosition.z);
				m_listCtrl.viewableArea.y = 400;
			}
		}
		else
		{
			m_btnOK.Hide(true);
		}
		
		if (state == QuestListItemData.QUEST_STATE.CLEAR)
		{
			m_btnReceive.Hide(false);
			m_listCtrl.transform.localPosition = new Vector3(m_listCtrl.transform.localPosition.z, 36.85745f, m_listCtrl.transform.localPosition.z);
			m_listCtrl.viewableArea.y = 400;
		}
		
		// Group 2 titles get the quest index as a prefix, for example index 3 gives "3. " before
		// the title.
		if( 2 == mastInfo.nQuestGroup )
		{			
			m_Title.Text = mastInfo.nQuestIndex + ". " + mastInfo.strQuestTitle;
		}
		else
		{
			m_Title.Text = mastInfo.strQuestTitle;
		}
		m_GoalTitle.Text = mastInfo.strQuestGoalTitle;

		m_finish.Hide( true );

		bool bResultItem = false;
		bool bResultExp = false;		
		// With reward items, the exp-only row is pushed to z 10000 and the item row shows exp,
		// gold and the item. Moving a row to z 10000 is how this code hides rows without
		// deactivating them.
		if (mastInfo.vecRewardItemId.Count > 0)
		{
			bResultExp = true;
			bResultItem = true;
			
			if (m_resultExp != null)
			{
				m_resultExp.transform.localPosition = new Vector3(m_resultExp.transform.localPosition.x, m_resultExp.transform.localPosition.y, 10000.0f);
			}
			
			m_ItemExpText.Text = CommonClass.GetCommaString(mastInfo.nRewardExp);
			m_ItemMoneyText.Text = CommonClass.GetCommaString(mastInfo.nRewardGold);
			
			// One id is used as it is. With two ids, gender 0 takes the first and gender 1 takes
			// the second; for example {101, 102} with gender 1 gives 102. Any other count or
			// gender leaves the id at 0, and no item is drawn.
			if (mastInfo.vecRewardItemId.Count == 1)
			{
				foreach (long id in mastInfo.vecRewardItemId)
				{
					m_llRewardItemId = id;
				}
			}
			else if (mastInfo.vecRewardItemId.Count == 2)
			{
				int num = 0;
				foreach (long id in mastInfo.vecRewardItemId)
				{
					if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
					{
						if (num == 0)
						{
							m_llRewardItemId = id;
							break;		
						}
					}
					else if (GameGlobal.me.m_userInfo.nCharacterGender == 1)
					{
						if (num == 1)
						{
							m_llRewardItemId = id;
							break;
						}
					}
					num++;
				}
			}
			
			if (m_llRewardItemId > 0)
			{
				_FISHING_ITEM_MAST itemMast = ItemData.Get(m_llRewardItemId);
				
				if (itemMast != null)
				{
					CUtility.SetIconItemTexture(m_itemImg, itemMast.str2dImgName);
					m_itemName.Text = itemMast.strItemName;
					// Items that have a count get it appended, for example a count of 3 gives the
					// name followed by " 3".
					if (ItemData.HasCount(itemMast))
					{
						m_itemName.Text = itemMast.strItemName + " " + mastInfo.nRewardItemCnt.ToString();
					}
				}
			}
		}
		else
		{
			if (m_resultItem != null)
			{
				m_resultItem.transform.localPosition = new Vector3(m_resultItem.transform.localPosition.x, m_resultItem.transform.localPosition.y, 10000.0f);
			}
			
			// Without items, the exp row shows only when exp or gold is positive; otherwise it is
			// pushed out of view as well.
			if (mastInfo.nRewardExp > 0 || mastInfo.nRewardGold > 0)
			{
				bResultExp = true;
				
				m_NoneItemExpText.Text = CommonClass.GetCommaString(mastInfo.nRewardExp);
				m_NoneItemMoneyText.Text = CommonClass.GetCommaString(mastInfo.nRewardGold);
			}
			else
			{
				m_resultExp.transform.localPosition = new Vector3(m_resultExp.transform.localPosition.x, m_resultExp.transform.localPosition.y, 10000.0f);
			}
		}
		
		string strMessage = string.Empty;
		// CLEAR and COMPLETE show the goal message; all other states show the quest message.
		if( QuestListItemData.QUEST_STATE.CLEAR == state || QuestListItemData.QUEST_STATE.COMPLETE == state )
		{
			bFinish = true;
			strMessage = mastInfo.strQuestGoalMessage;
		}
		else
		{
			strMessage = mastInfo.strQuestMessage;
		}
		
		m_stQuestContent.Text = strMessage;
	
		// property is the bottom of the message text. The item row goes 170 below it and the exp
		// row 125 below it. The item height is 140 + text height + 30 + 125, so a text height of
		// 60 gives 355.
		float property = m_stQuestContent.transform.localPosition.y - m_stQuestContent.gameObject.renderer.bounds.size.y;
		float height = 140.0f + m_stQuestContent.gameObject.renderer.bounds.size.y + 30.0f + 125.0f;
		
		if (bResultItem)
		{
			property -= 170.0f;
			m_resultItem.transform.localPosition = new Vector3(m_resultItem.transform.localPosition.x, property, m_resultItem.transform.localPosition.z);
		}
		else
		{
			property -= 125.0f;
			m_resultExp.transform.localPosition = new Vector3(m_resultExp.transform.localPosition.x, property, m_resultExp.transform.localPosition.z);
		}
		
		// With no exp, gold or item reward there is nothing to receive.
		if (false == bResultExp)
		{
			m_btnReceive.Hide(true);
		}
		
		// The template's height is set before the list item is created from it below, so the item
		// takes this height.
		m_listItem.GetComponent<UIListItem>().height = height;	
		m_listItem.GetComponent<UIListItem>().CalcSize();
		
		// A finished quest pushes the progress row out of view; otherwise it shows "count/target"
		// with the colour value between them and an image chosen by state.
		if( true == bFinish )
		{
			m_proressInfo.transform.localPosition = new Vector3( m_proressInfo.transform.localPosition.x, m_proressInfo.transform.localPosition.y, 10000.0f );
		}
		else
		{
			Color col = new Color(90f/255f, 66f/255f, 40f/255f, 1f);
			m_progressText.Text = nCompleteCount.ToString() + col + "/" + mastInfo.nTargetCnt.ToString();
			
			if( QuestListItemData.QUEST_STATE.ING == state )
			{
				CUtility.SetTexture(m_progressImg, "ing");
			}
			else if ( QuestListItemData.QUEST_STATE.NEXT == state )
			{
				CUtility.SetTexture(m_progressImg, "next");
			}
			else if ( QuestListItemData.QUEST_STATE.READY == state )
			{
				m_progressImg.Hide(true);
			}
		}
	
		UIListItem item = (UIListItem)m_listCtrl.CreateItem(m_listItem);
		item.transform.localPosition = new Vector3( item.transform.localPosition.x, item.transform.localPosition.y, -1.0f );
		
		m_bFinish = bFinish;
		
		if (null != GUIManager.GetInstance())
		{
			// Touch input stays off while the popup is open; OnBtnClose turns it back on.
			GUIManager.GetInstance().SetEnableTouchInput(false);
		}
	}
	
	void OnBtnClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

		if( null != m_transformKeyQuestComplete )
		{
			m_transformKeyQuestComplete.SendMessage("KeyQuestComplete");
		}

		// Sub-quest follow-ups. CLEAR sends SubQuestCompleteClose once a sub-quest result has been
		// flagged. READY with SetSubQuestAccept sends the accept request when connected and clears
		// the ready-popup flag.
		if( null != m_mastInfo && 99 < m_mastInfo.nQuestGroup )
		{
			if( QuestListItemData.QUEST_STATE.CLEAR == m_state )
			{
				if( true == GameState.m_bSubQuestResult )
				{
					NetFish.instance.SubQuestCompleteClose();
				}
			}
			else if( QuestListItemData.QUEST_STATE.READY == m_state )
			{
				if( true == m_bReqAcceptSubQuest )
				{
					if( true == NetFish.instance.IsConnected() )
					{
						NetFish.instance.Send_QuestAccept( m_mastInfo.nId );
					}

					GameState.m_bExistSubQuestReadyPopup = false;
				}
			}
		}

		// The handler is removed before destruction so network callbacks stop reaching this
		// component.
		NetFish.instance.HandlerRemove(this);
		ReleaseHandler(); 
		Destroy( transform.gameObject );
		
		// Only popups created through ShowGlobal own a global view, so only they run
		// CheckNextStep.
		if( null != m_objectGlobalView )
		{
			SceneUtility.DestroyGlobalView( m_objectGlobalView );
			m_objectGlobalView = null;
			
			CheckNextStep();
		}
		
		if (null != GUIManager.GetInstance())
		{
			GUIManager.GetInstance().SetEnableTouchInput(true);
			GUIManager.GetInstance().ShowTutorialCastingButton(false);
		}
	}
	
	/// <summary>
	/// A level-up opens the landing popup and passes the pack request on to it. Otherwise, when
	/// SetPackQuestRequest was called, the main-quest check is flagged and requested if fishing was
	/// pressed or the GUI is in eReady. Any queued quest-complete message is then shown and
	/// cleared.
	/// </summary>
	void CheckNextStep()
	{
		if (m_nLevelUp != 0)
		{
			PopupLanding.GetInstance().ShowGlobal(m_nLevelUp, m_nNewOpenFishery);
			PopupLanding.GetInstance().SetPackQuestRequest(m_bPressFishing);
		}
		else
		{
			if (m_bSetPackQuestRequest && GUIManager.GetInstance() != null)
			{
				GUIManager.GetInstance().m_bCheckMainQuest = true;
				if (m_bPressFishing)
				{
					GUIManager.GetInstance().CheckMainQuestRequest();
				}
				
				if (GUIManager.GetInstance().currentState == eGUIState.eReady)
				{
					GUIManager.GetInstance().CheckMainQuestRequest();
				}
			}
		}
		
		if (GameState.questComplete != null)
		{
			ShowQuestComplete(GameState.questComplete);
			GameState.questComplete = null;
		}
	}

	void ShowQuestComplete(CYLERIX_FISHING_QuestCompleteToC msg)
	{
		// 계약해제 완료된 물고기 삭제 처리
		if (msg.vecReleaseFishSeq.Count > 0)
		{
			// Each sequence number removes at most one tank entry; the break leaves the inner loop
			// right after Remove.
			foreach (long llFishSeq in msg.vecReleaseFishSeq)
			{
				foreach (_FishTankFishInfo tankFishInfo in GameGlobal.me.m_userInfo.lstFishTank)
				{
					if (llFishSeq == tankFishInfo.llFishSeq)
					{
						GameGlobal.me.m_userInfo.lstFishTank.Remove(tankFishInfo);
						break;
					}
				}
			}
		}
		
		GameObject gamePlayScene = GameObject.Find("GamePlayScene");
		// The curtain flag is read before any of the new popups runs Start.
		bool bCurtain = GameState.m_bCurtain;
		int num = 0;
		
		// One CLEAR popup per completed quest, each shown with its full target count. The z values
		// stack as 100, 95, 90 for the first three.
		foreach (_FISHING_QuestComplete info in msg.lstQuestInfo)
		{
			_FISHING_QuestMastInfo mastInfo = QuestData.GetQuestInfo(info.nCompleteQuestId);
			
			// Sub-quest groups flag a sub-quest result. That later makes OnBtnClose send
			// SubQuestCompleteClose and keeps the pack request off.
			if( 99 < mastInfo.nQuestGroup )
			{
				GameState.m_bSubQuestResult = true;
			}

			Object resource = Resources.Load("Prefab/Popup/Popup Quest Content");
			if (resource != null)
			{
				GameObject obj = (GameObject)Instantiate(resource);
				obj.GetComponent<PopupQuestContent>().ShowGlobal(mastInfo, mastInfo.nTargetCnt, QuestListItemData.QUEST_STATE.CLEAR);
				obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 100 - (num * 5));
				
				// 진행중인 퀘스트창이 보여질 경우 메인퀘스트 종료와 서브퀘스트 시작을 체크한다.
				// 처음 시작시 혹은 결과창이 요솟을 경우 예외처리를 준다.
				// 서브퀘스트 결과창이 내려 올 경우에는 강제로 메인퀘스트 체크를 하지 않는다.
				if (num == 0 && bCurtain == false && null != gamePlayScene && false == GameState.m_bSubQuestResult)
				{
					obj.GetComponent<PopupQuestContent>().SetPackQuestRequest(true);
				}
			}
			
			num++;
		}
		
		// When a popup was already up, the scene is told to set the GUI manager's quest flag
		// instead.
		if (bCurtain && null != gamePlayScene)
		{
			gamePlayScene.GetComponent<GamePlayScene>().SetGUIManagerQuestFlag(true);
		}
	}
	
	public void ShowGlobal(_FISHING_QuestMastInfo mastInfo, int nCompleteCount, QuestListItemData.QUEST_STATE state)
	{
		// The popup gets its own global view with a camera at depth 80 and is parented under it.
		// CheckNextStep later runs when that view is destroyed.
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		
		Camera cam = m_objectGlobalView.GetComponent<Camera>();
		cam.depth = 80.0f;
		
		if (mastInfo != null)
		{
			ShowModal(cam, m_objectGlobalView.transform, mastInfo, nCompleteCount, state);
		}
		else
		{
			ShowModal(m_objectGlobalView.transform, false, true, 1, true);
		}
	}
	
	public void SetServerMsgParent(Transform parent)
	{
		m_serverParent = parent;
	}
	
	/// <summary>
	/// Set from the reward reply on a level-up and read by CheckNextStep after the popup closes.
	/// </summary>
	public void SetLevelupNewFisheryData(int nLevel, int nNewOpenFishery)
	{
		m_nLevelUp = nLevel;
		m_nNewOpenFishery = nNewOpenFishery;
	}
	
	/// <summary>
	/// Asks the server parent to accept the quest and then closes the popup.
	/// </summary>
	void OnBtnOK()
	{
		if( null != m_serverParent )
		{
			m_serverParent.SendMessage("SendQuestAccept", m_mastInfo.nId);
		}
		
		OnBtnClose();
	}
	
	void OnBtnReceive()
	{
		NetFish.instance.Send_QuestCompleteReward(m_mastInfo.nId);
		// The button is disabled so it cannot send a second request. The timestamp starts Update's
		// 3-second timeout.
		m_btnReceive.SetControlEnable(false);
		m_fStartTime = Time.time;
	}
	
	/// <summary>
	/// Any reply clears the timeout. An id of 0 closes the popup, and replies for other quests are
	/// ignored. Result 0 applies money, EP, level and items and refreshes whichever panels exist.
	/// </summary>
	public override bool OnNetQuestCompleteReward( CYLERIX_FISHING_QuestCompleteRewardToC msg)
	{
		m_fStartTime = 0.0f;
		
		if( msg.nId == 0 )
		{
			OnBtnClose();
			return true;
		}
		
		if (msg.nId != m_mastInfo.nId)
			return true;
		
		if (msg.nResult == 0)
		{
			GameGlobal.me.m_userInfo.llGameMoney = msg.llGameMoney;
			GameGlobal.me.m_userInfo.llCashMoney = msg.llCashMoney;
			GameGlobal.me.m_userInfo.nNextLevelUpEP = msg.nNextLevelUpEP;
			
			// Without a level-up, EP is the previous EP plus the reward. With one, the old level's
			// threshold is subtracted; for example 80 + 50 - 100 = 30.
			if (msg.bLevelUp == false)
			{
				GameGlobal.me.m_userInfo.nEP = msg.nPreExp + msg.nRewardExp;
			}
			else
			{
				GameGlobal.me.m_userInfo.nEP = msg.nPreExp + msg.nRewardExp - msg.nPreLevelUpEP;
			}
			
			GameGlobal.me.m_userInfo.nTotalEP += msg.nRewardExp;
			GameGlobal.me.m_userInfo.nLevel = (uint)msg.nLv;
			
			if (PackLevel.IsExist())
			{
				PackLevel.instance.UpdateInfo();
			}
			
			foreach (_FISHING_ITEM item in msg.lstRewardItemList)
			{
				GameGlobal.me.UpdateItem(item);
			}
			
			if (PackMyBag.IsExist())
				PackMyBag.instance.ListUpdate();
			
			// Stored so that CheckNextStep opens the landing popup after this one closes.
			if (msg.bLevelUp == true)
			{
				SetLevelupNewFisheryData(msg.nLv, msg.nNewOpenFishery);
			}
			
			// The OK popup reports back to this component, and its OK button closes this popup
			// through OnInputEx.
			ShowPopupOK(transform, this, string.Empty, "Received quest reward.", 0, 34);
			
			if (PopupQuest.IsExist())
			{
				PopupQuest.GetInstance().ReqQuestListToServer();
			}
			
			if (PackMoney.IsExist())
			{
				PackMoney.instance.UpdateMoney();
			}
			
			if (PackLevel.IsExist())
			{
				PackLevel.instance.UpdateInfo();
			}
			
			if (PackSlotFighting.IsExist())
			{
				PackSlotFighting.instance.UpdateSlot();
			}
		}
		else
		{
			if (msg.nResult == 101)	// 408 신규 (인벤토리 정리를 안해서 독점 퀘스트 수령 받을 수 없는 경우)
			{
				ShowPopupOK(transform, this, m_colorErr + "You cannot claim your quest reward\nbecause your bag is full.", "Claim your reward from the Quest menu\nafter making space in your bag.", 28, 28);
			}
			else
			{
				// Every other nonzero result shows a generic failure message.
				string str = m_colorErr + "Unable to claim quest reward.";
				ShowPopupOK(transform, this, string.Empty, str, 0, 28);
			}
		}
		
		return false;
	}
	
	public void ShowPopupOK(Transform parent, UIInputEx recv, string title, string comment, int nTitleFontSize, int nCommentFontSize)
	{
		// Falls back to the main camera when ShowModal set no camera. The popup goes to z -20 with
		// a curtain behind it and is centred at x and y 0.
		Camera cam = m_camera;

		if (null == cam)
		{
			cam = Camera.mainCamera;
		}
		
		PopupBasicS p = PopupBasicS.CreateInstance();
		p.ShowModal(parent, cam, recv, null, PopupBasicS.Layout.OK, false, false);
		p.SetText(title, comment);
		p.SetFontSize(nTitleFontSize, nCommentFontSize);
		
		CUtility.SetLocalZPosition(p.gameObject, -20.0f);
		
		Curtain curtain = Curtain.Create(cam, p.transform, 1.0f);
		p.transform.localPosition = new Vector3(0, 0, p.transform.localPosition.z);
	}

	public override void OnInputEx(GameObject go)
	{
		// Reacts only to objects whose name ends in "OK"; m_bClose makes a repeat press do
		// nothing.
		if (go.name.EndsWith("OK"))
		{
			if (m_bClose)
				return;
			
			m_bClose = true;
			OnBtnClose();
		}
	}
	
	/// <summary>
	/// Read by CheckNextStep; m_bSetPackQuestRequest stays false unless this is called.
	/// </summary>
	public void SetPackQuestRequest(bool bPressFishing)
	{
		m_bPressFishing = bPressFishing;
		m_bSetPackQuestRequest = true;
	}

	/// <summary>
	/// Drops the references to child objects just before the popup is destroyed in OnBtnClose.
	/// </summary>
	void ReleaseHandler()
	{
		m_npc = null;
		m_progressImg = null;
		m_itemImg = null;
		m_listCtrl = null;
		m_listItem = null;
		if( null != m_resultExp ) m_resultExp = null;
		if( null != m_resultItem ) m_resultItem = null;
		m_proressInfo = null;
		m_finish = null;
		m_itemName = null;
		m_Title = null;
		m_GoalTitle = null;
		m_NoneItemExpText = null;
		m_NoneItemMoneyText = null;
		m_ItemExpText = null;
		m_ItemMoneyText = null;
		m_progressText = null;
		m_collider = null;
	}

	void Update()
	{
		// Closes the popup when the reward reply has not arrived within 3 seconds of the request.
		if( 0.0f != m_fStartTime )
		{
			if( Time.time - m_fStartTime >= 3.0f)
			{
				m_fStartTime = 0.0f;
				OnBtnClose();
			}
		}
	}

	public void SetKeyQuestCompletReq( Transform transform )
	{
		m_transformKeyQuestComplete = transform;
	}

	/// <summary>
	/// Has no effect until the detailed ShowModal has set m_mastInfo, and must run before Start
	/// reads the flag.
	/// </summary>
	public void SetSubQuestStartNpc()
	{
		if( null == m_mastInfo )
		{
			return;
		}

		m_bStartNpc = true;

	}

	/// <summary>
	/// Makes OnBtnClose send the accept request for a READY sub quest.
	/// </summary>
	public void SetSubQuestAccept()
	{
		m_bReqAcceptSubQuest = true;
	}
}
