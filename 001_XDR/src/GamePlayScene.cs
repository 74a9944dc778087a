using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GamePlayScene : NetFishHandler 
{
	private bool isTryToConnectServer = false;
	public SpriteText test;
	/// <summary>
	/// In debug builds the frame rate is pinned to 60 before the shared scene setup runs. The
	/// tutorial then gets the GAMEPLAY_AWAKE touch point, which always comes before the
	/// GAMEPLAY_START touch point sent at the end of Start.
	/// </summary>
	void Awake()
	{
		if( Global.Debugging )
		{
			Application.targetFrameRate = 60;
		}

		SceneUtility.Awake();
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.GAMEPLAY_AWAKE );		
	}
	
	void Start()	
	{
		// The debug path builds a placeholder user and fills the debug master data, so the scene
		// can run when it is opened directly.
		if( Global.Debugging )
		{
			if( GameGlobal.me == null )
			{
				GameGlobal.me = new NetUser();
			}
			
			{
				FishData._DebugSetTypeMaster();
				ItemData._DebugSetMaster();
				GameGlobal.me._DebugSetItemForGirl();
			}

			// When the download step is enabled and its script has not been created yet, the scene
			// hands off to DownloadScene and returns. None of the setup below runs in that case.
			if( Global.isUseHABLoad && DownloadManager.dwScript == null )
			{
				SceneUtility.CreateCaramelController();
				
				// The download scene comes back here if it fails and moves on to the fishery
				// loader if it succeeds.
				DownloadManager.strFailNextSceneName = "GamePlayScene";
				DownloadManager.strSucNextSceneName = "LoadFisheryScene";
				
				SceneUtility.LoadLevel( "DownloadScene" );
				
				return ;
			}
		}

		SceneUtility.Start( this );

		// Only an exact 3:2 screen drops the black-background camera. For example, 960x640 gives
		// 960 / 640 = 1.5, so the camera is destroyed, while 1136x640 gives about 1.775 and the
		// camera stays. The comparison is exact, so a ratio that only rounds to 1.5 also keeps it.
		if( (float)Screen.width / (float)Screen.height == 1.5f )
		{
			GameObject o = GameObject.Find( "Camera_ForBlackBG" );
			if( o != null )
			{
				GameObject.Destroy( o );
			}
		}

		UtilityFunction.SetGraphicQualitySetting();

		// The game manager is initialised after the quality settings are applied and before the
		// tutorial's start touch point.
		GameManager.GetInstance().Init();
		
		TutorialManager.TouchPoint( TUTORIAL_TOUCH_POINT.GAMEPLAY_START );
	}

	private void PopUpOK()
	{
		PopupErrorUtility.HidePopup();
	}
	
	public override bool OnNetGAME_Landing(CYLERIX_FISHING_GAME_LandingToC msg)
	{
		// Both pending-send flags are cleared first, because a reply has now arrived.
		// OnNetRestoreLobby reads these flags to decide whether to resend a landing result, so
		// they must be cleared before any branch below.
		GameManager.GetInstance().m_netGameInfo.isNeedToSendLandingFail = false;
		GameManager.GetInstance().m_netGameInfo.isNeedToSendLandingSuccess = false;
		if( PopupLoading.IsExist() )
		{
			PopupLoading.DelInstance();
		}

		GameManager.GetInstance().m_netGameInfo.isReceivedLanding = true;
		if(msg.nResult == 100)
		{
		}
		else
		{
			// The level-up check compares the server's level with the cached level before the
			// assignment below overwrites it. If the copy ran first, the check would always be
			// false.
			if(msg.updatedUserInfo.nLevel > GameGlobal.me.m_userInfo.nLevel)
			{
				GUIManager.GetInstance().isLevelUp = true;
			}
			else
			{
				GUIManager.GetInstance().isLevelUp = false;
			}
			GUIManager.GetInstance().collectionType = msg.nClearCollectionId;
			// A nonzero collection id is copied to the GUI and also sets the collect-all flag. An
			// id of 0 clears the flag.
			if(msg.nClearCollectionId == 0)
			{
				GUIManager.GetInstance().isCollectAllFish = false;
			}
			else
			{
				GUIManager.GetInstance().isCollectAllFish = true;
			}
			
			GameGlobal.me.m_userInfo.nLevel = msg.updatedUserInfo.nLevel;
			GameGlobal.me.m_userInfo.nEP = msg.updatedUserInfo.nEP;
			GameGlobal.me.m_userInfo.nNextLevelUpEP = msg.updatedUserInfo.nNextLevelUpEP;
			GameGlobal.me.m_userInfo.llGameMoney = msg.updatedUserInfo.llGameMoney;
			GameGlobal.me.m_userInfo.llCashMoney = msg.updatedUserInfo.llCashMoney;
			GameManager.GetInstance().m_isExhaustedPaste = false;//paste bait이 다 않됐는지 체크
			// This local flag and the GameManager flag are set when any used item is paste bait
			// with an empty count. The local flag later turns on the paste-bait slot warning in
			// both the success branch and the failure branch.
			bool exhausted_PasteBait = false;
			foreach(_FISHING_ITEM item in msg.updatedUserInfo.lstUseItemResult)
			{
				GameGlobal.me.UpdateItem(item);
				if(ItemData.IsKindPasteBait(item.llItemId) && ItemData.IsEmptyCount(item))
				{
					exhausted_PasteBait = true;
					GameManager.GetInstance().m_isExhaustedPaste = true ;
				}
			}
			// Only a successful catch records the fish and the dropped items. A failed catch
			// refreshes the packs, runs the local fail flow and returns early. It skips the GUI
			// flags, the fish swap, the cutscene and the log update below.
			if(msg.bFishingResult)
			{
				GUIManager.GetInstance().cashedLandingMsg = msg;
				//물고기, 아이템 표시
				{
					// A tank entry is added only when its fish type is nonzero. The fishing log
					// entry is appended either way.
					if(msg.updatedUserInfo.fishTank.fishInfo.nFishType != 0)
						GameGlobal.me.m_userInfo.lstFishTank.AddLast(msg.updatedUserInfo.fishTank);

					GameGlobal.me.m_userInfo.lstFishingLogInfo.AddLast(msg.updatedUserInfo.fishingLogInfo);

					foreach(_FISHING_ITEM fishingItem in msg.lstItemList)
					{
						uint ItemType;
						uint ItemSubType;
						uint ItemID;
						uint Grade;
						ItemData.Decode(fishingItem.llItemId, out ItemType, out ItemSubType, out ItemID, out Grade);
						// A dropped item is skipped when its decoded type is 23 or when
						// CheckFull_Bag reports the bag full for it. Every other item goes through
						// UpdateItem.
						if( ItemType == 23 )
							continue;

						if(GameGlobal.me.CheckFull_Bag(ItemData.Get(fishingItem.llItemId)))
							continue;

						GameGlobal.me.UpdateItem(fishingItem);
					}
					// The level pack and the fighting slot pack are refreshed only when they
					// exist. The failure branch below repeats this same refresh.
					if(PackLevel.IsExist() == true)
					{
						PackLevel.instance.UpdateInfo();
					}
					if(PackSlotFighting.IsExist() == true)
					{
						PackSlotFighting.instance.UpdateSlot();
						if(exhausted_PasteBait == true)
						{
							PackSlotFighting.instance.WarningOnOff(ITEM_SLOT.PASTEBAIT, true);
						}
					}

					{
						// This flag asks the GUI manager to redraw the catch count on its next
						// check.
						GUIManager.GetInstance().m_isRefreshCatchCount = true;
					}
				}
			}
			else
			{
				if(PackLevel.IsExist() == true)
				{
					PackLevel.instance.UpdateInfo();
				}
				if(PackSlotFighting.IsExist() == true)
				{
					PackSlotFighting.instance.UpdateSlot();
					if(exhausted_PasteBait == true)
					{
						PackSlotFighting.instance.WarningOnOff(ITEM_SLOT.PASTEBAIT, true);
					}
				}

				GameManager.GetInstance().FightingResultFailStartLocal();
				return false;
			}
			// Result 105 sets the fish-tank-full flag, and any other result clears it. This flag
			// and the flags that follow are recomputed on every successful landing, so no value
			// carries over from an earlier catch.
			if(msg.nResult == 105)
			{
				GUIManager.GetInstance().isFishTankFull = true;
			}
			else
			{
				GUIManager.GetInstance().isFishTankFull = false;
			}
			if(msg.nFisheryId != 0)
			{
				GUIManager.GetInstance().isNewFisheryOpen = true;
			}
			else
			{
				GUIManager.GetInstance().isNewFisheryOpen = false;
			}
			if(msg.bEventFishType)
			{
				GUIManager.GetInstance().isEventFish = true;
			}
			else
			{
				GUIManager.GetInstance().isEventFish = false;
			}
			if(msg.bEventItemType)
			{
				GUIManager.GetInstance().isEventItem = true;
			}
			else
			{
				GUIManager.GetInstance().isEventItem = false;
			}
			
			Fish cur_fish = FishManager.GetInstance().GetFightingFishSpec();
			// If the fish being fought is not the fish the server reports, a new Fish is built
			// from the message, and the cutscene waits for LandingFishLoadComplete. The callback
			// is attached before SetFightingFishSpec is called. If the ids match, the cutscene
			// starts at once.
			if(cur_fish.m_id != msg.nFishId )
			{
				FishManager.GetInstance().m_loadCompleteDelegate += LandingFishLoadComplete;
				Fish new_Fish = new Fish(msg.nFishId, msg.fFishSize, msg.bIsBigFish, true, msg.updatedUserInfo.fishingLogInfo.nFishSizeGrade);
				FishManager.GetInstance().SetFightingFishSpec(new_Fish);
			}
			else
			{
				GameManager.GetInstance().StartLandingCutScene();
			}
			
			//Update
			foreach(_FISHING_FishingLogByFisheryPoint key in WorldMapData.m_lstFishingLog)
			{
				// The caught fish is marked in the log of the selected fishery point. Only a fish
				// id that is already a key is updated, and the loop ends after the first such
				// update.
				if(GameState.m_selectedFisheryPoint == key.nFisheryId)
				{
					if(key.mapFishingLog.ContainsKey(msg.nFishId))
					{
						key.mapFishingLog[msg.nFishId] = true;
						break;
					}
				}
			}
		}
		return false;
	}

	public void LandingFishLoadComplete()
	{
		// The handler removes itself first, so it starts the cutscene once for this landing and
		// does not fire again on later loads.
		FishManager.GetInstance().m_loadCompleteDelegate -= LandingFishLoadComplete;
		GameManager.GetInstance().StartLandingCutScene();
	}
	
	private void PopupOK_LandingFail()
	{
		GameManager.GetInstance().DoReady();	
		PopupErrorUtility.HidePopup();
	}
	
	private void ShowBasicPopup(string title, string content)
	{
	}
	
	public override bool OnNetGAME_Casting(CYLERIX_FISHING_GAME_CastingToC msg)
	{
		// The received flag, the retry data, the fish HP and the fighting note pattern are all
		// stored before the result is checked. They are set even when the result then cancels the
		// cast.
		GameManager.GetInstance().m_netGameInfo.isReceivedCasting = true;
		GameManager.GetInstance().m_isRetryFishType = msg.bRetryFishType;
		GameManager.GetInstance().m_nRemainRetryCount	= msg.nRemainRetryCount;
		GameManager.GetInstance().m_lRetryCashCost=	msg.llRetryCashCost;
		GameManager.GetInstance().m_recevedFishHP = msg.nFishHealth;
		
		GUIManager.GetInstance().m_targetUI.m_fightingNote.Set( msg.nPatternId, msg.vecPattern );
		
		// 임시용 - HP 보여주기 ^^
		float NowHP = msg.nFishHealth;
		// The health is stored as an int under this preference key, so for example 1234 is saved
		// as 1234.
		PlayerPrefs.SetInt("MonoRev", (int)NowHP);
		
		// Results 102, 103, 104, 106, 107, 113, 114 and 115 show a popup, cancel the cast, return
		// to Ready and stop here. Results 109, 110, any other code from 100 up, and any value
		// below 100 fall through to the state check below.
		if( msg.nResult >= 100 )
		{
			if( msg.nResult == 102 )
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCastingFailTitle, GameString.strCastingFailContents);

				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 103)
			{
				// Keepnet이 가득 찼음.
				if(!PopupKeepnetFull.IsExist())
				{
					// The keepnet popup opens only if it is not already open, so repeated replies
					// with result 103 do not stack popups.
					PopupKeepnetFull.GetInstance().ShowModal( GUIManager.GetInstance().transform, GUIManager.GetInstance().m_GUICamera, GUIManager.GetInstance() );
				}
				
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 104)
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCastingFailItemNotFound);
				
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 106)
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCantCasting_Num_Content);
				
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 107)
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCastingWarnNotFish);
				
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 109)
			{	
				// 캐스팅은 그대로 진행
			}
			else if(msg.nResult == 110)
			{
				// 캐스팅은 그대로 진행
			}
			else if(msg.nResult == 113)
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCantCasting_HP_Content);
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 114)
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCantCasting_HP_Content);
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
			else if(msg.nResult == 115)
			{
				UtilityFunction.ShowBasicSPopup(GameString.strCantCasting_Title, GameString.strCantCasting_HP_Content);
				GameManager.GetInstance().CastingFail();
				GameManager.GetInstance().DoReady();
				return false;
			}
		}
		
		// The fish is applied only while the fighting state is Ready or Casting. Any other state
		// cancels the cast and resets to Ready.
		if( (FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Ready) && (FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Casting) )
		{
			GameManager.GetInstance().CastingFail();
			GameManager.GetInstance().DoReady();
		}
		else
		{
			//물고기 클래스 
			Fish fish = new Fish(msg.nFishId, msg.fFishSize, msg.bIsBigFish, msg.bFightingResult
			                     , msg.nFishSizeGrade );
			
			// From Ready, the cast starts at the distance the server sent. If casting is already
			// under way, the new fish is only swapped in.
			if(FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Ready)
			{
				GameManager.GetInstance().DoCasting(fish, msg.fCastingDistance);
			}
			else
			{
				//물고기를 설정만 해준다.
				GameManager.GetInstance().SetCurrentFightingFish(fish);
			}
		}
		
		return false;
	}
	
	private void PopupOK_CastingFail()
	{
		// This callback and the other PopupOK handlers reset the game to Ready and then hide the
		// error popup. PopupOK_CastingWarn only hides the popup.
		GameManager.GetInstance().DoReady();	
		PopupErrorUtility.HidePopup();
	}

	private void PopupOK_KeepNetOut()
	{
		GameManager.GetInstance().DoReady();	
		PopupErrorUtility.HidePopup();
	}
	
	private void PopupOK_BaiteOut()
	{
		// The user's item with this id is looked up, and its sequence number is sent in a slot-set
		// request with false. The reset to Ready comes after that.
		GameItem item = GameGlobal.me.IsExist(1000445001);
		NetFish.instance.Send_SetItemSlot( item.GetSeq(), 1000445001, false);
		
		GameManager.GetInstance().DoReady();
		PopupErrorUtility.HidePopup();
	}
	
	private void PopupOK_DoubleCasting()
	{
		GameManager.GetInstance().DoReady();	
		PopupErrorUtility.HidePopup();
	}
	
	private void PopupOK_CastingWarn()
	{
		PopupErrorUtility.HidePopup();
	}
	
	public override bool OnNetMove_FisheryInfo(CYLERIX_FISHING_Enter_FisheryInfoToC msg)
	{
		// Weather 1 and weather 2 set rain and snow. Any other value leaves the current weather.
		// Unlike the weather push handler, this one has no release check and no case for clear
		// weather.
		if(msg.nWeather == 1)	//1:비 
		{
			EnvironmentManager.GetInstance().SetWeather(eWeather.eRain);
		}
		else if(msg.nWeather == 2)	//2:눈
		{
			EnvironmentManager.GetInstance().SetWeather(eWeather.eSnow);
		}
		
		return false;
	}
		
	public override bool OnNetCompectCompetitionPushInfo(CYLERIX_FISHING_CompectCompetitionPushInfoToC msg)
	{
		// Once GameManager is marked released, this handler and the other push handlers that check
		// the same flag return true without touching any data. Otherwise the values are copied
		// into the static CompetitionData before the GUI is refreshed from them.
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		
		CompetitionData.m_nFishCount = msg.nFishCount;
		CompetitionData.m_nFishSetCount = msg.nFishSetCount;
		CompetitionData.m_nCompetitionState = msg.nCompetitionState;			
		CompetitionData.m_nCompetitionType = msg.nCompetitionType;
		CompetitionData.m_nCompetitionID = msg.nCompetitionID;
		CompetitionData.m_nTicketButtonState = msg.nTicketButtonState;			
		CompetitionData.m_jackpot = msg.llJackpot;
		
		GUIManager.GetInstance().SetCompetitionInfo();
		return false;
	}
	public override bool OnNetCompetitionResult_RankInfoPush(CYLERIX_FISHING_CompetitionResult_RankInfoPushToC msg)
	{
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		
		// The rank list and the player's own rank, score and message are stored before the rank
		// view is updated, so the view reads the new values.
		CompetitionData.m_competitionResultUserInfo = msg.vecUserInfo;
		
		CompetitionData.m_nMyRank = msg.nMyRank;
		
		CompetitionData.m_MyScore = msg.dMyScore;
		
		CompetitionData.m_strMyRank = msg.strRankMsg;
		
		GUIManager.GetInstance().UpdateCompetitionRankInfo();
		return false;
	}

	public override bool OnNetCompetitionInfoMainPush(CYLERIX_FISHING_CompetitionInfoMainPushToC msg)
	{
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		CompetitionData.SetData(msg.competitionMapInfo, msg.competitionResultInfo, msg.bCompetitionResultState, msg.nCompetitionState );

		// After CompetitionData takes the whole snapshot, the result state chooses between the
		// finished screen and a plain info refresh.
		if(msg.bCompetitionResultState)
		{
			GUIManager.GetInstance().ShowCompetitionFinished();
		}
		else
		{
			GUIManager.GetInstance().SetCompetitionInfo();
		}

		return false;
	}
	
	public override bool OnNetCompetitionJackpotPush(CYLERIX_FISHING_CompetitionJackpotPushToC msg)
	{
		// This handler has no release check, so the jackpot is stored and the info is refreshed in
		// every state.
		CompetitionData.SetJackPot(msg.llJackpot);
		GUIManager.GetInstance().SetCompetitionInfo();

		return false;
	}
	
	public override bool OnNetChangeWeatherPush(CYLERIX_FISHING_ChangeWeatherPushToC msg)
	{
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		
		// The weather value is always stored. The visible effect changes only when the GUI is not
		// in eReady, where 0 means clear.
		GameState.m_nWeather = msg.nWeather;

		// 비, 눈 처리 
		if( GUIManager.GetInstance().GetState() != eGUIState.eReady )
		{
			if( msg.nWeather == 0 )
			{
				EnvironmentManager.GetInstance().SetWeather(eWeather.eClean);
			}
			else if( msg.nWeather == 1 )	//1:비 
			{
				EnvironmentManager.GetInstance().SetWeather(eWeather.eRain);
			}
			else if( msg.nWeather == 2 )	//2:눈 
			{
				EnvironmentManager.GetInstance().SetWeather(eWeather.eSnow);
			}
		}	
		
		return false;
	}	
	
	public void SetGUIManagerQuestFlag( bool bCheckMainQuest)
	{
		GUIManager.GetInstance().m_bCheckMainQuest = bCheckMainQuest;

		return ;
	}
	
	// 게임 Server와 disconnect
	public override bool OnNetShouldRestoreLobby()
	{
		// The handler returns true once released, and also whenever the fight is in none of the
		// four active states. During Fighting, Casting, Nibbling or Biting it asks NetFish to
		// restore the connection and returns false.
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}

		// NetGAME과 disconnect될 때 복구하는 루틴...
		if( FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Fighting
		||  FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Casting
		||  FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Nibbling
		||  FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Biting )
		{	
			NetFish.instance.TryToRestoreLobby();
			return false;
		}
		else
		{
			return true;
		}
	}
	
	// 게임에 접속에 성공해서 복구된 상태에서 상황에 대한 정리 ^^
	public override bool OnNetRestoreLobby( Lobby lobby )
	{
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		
		GameManager.GetInstance().m_netGameInfo._DebugPrint();
		
		// The pending sends are checked in a fixed order: landing fail, then landing success, then
		// retry. Each one returns after its send, so at most one message is resent per restore.
		if(GameManager.GetInstance().m_netGameInfo.isNeedToSendLandingFail)
		{
			GameManager.GetInstance().SendToServer_LandingFail();
			return false;
		}
		else if( GameManager.GetInstance().m_netGameInfo.isNeedToSendLandingSuccess )
		{
			GameManager.GetInstance().SendToServer_LandingSuccess();
			return false;
		}

		if(GameManager.GetInstance().m_netGameInfo.isNeedToSendRetry)
		{
			NetFish.instance.Send_GAME_ReHookingFish();
			return false;
		}

		//게임 로직 무시한다.
		//게임 끝인 상황이라 GAME Server에서 보내지 않았을 상황일때..(Lobby 화면이라면)
		if( GUIManager.GetInstance().GetState() == eGUIState.eReady )
		{
			if( TutorialManager.IsMainTutorialing() )
			{
				// 윈볼 이슈로 인해서 연출상에서 다시 보낼 것임 
			}
			else
			{
				GameManager.GetInstance().DoReady();
				
				GUIManager.GetInstance().m_bCheckMainQuest = true;
				GUIManager.GetInstance().CheckMainQuestRequest();
				
				if( KeepnetScene.IsExist() )
				{
					KeepnetScene.DelInstance();
				}
			}

			return false;
		}
		
		//캐스팅을 시작했는지 상태는 여기 들어온 상태는 게임 시작
		if( GUIManager.GetInstance().GetState() == eGUIState.eCastingBegin && GameManager.GetInstance().m_netGameInfo.isSendCasting == true && GameManager.GetInstance().m_netGameInfo.isReceivedCasting == false)
		{
			//던지기 예외 체크
			{
				GUIManager.GetInstance().isCastingSend = false;
				GUIManager.GetInstance().CastingStart(GUIManager.GetInstance().m_cashedNiceCasting);
			}
		}
		
		return false;
	}
	
	IEnumerator TryToConnectServer()
	{
		// The coroutine retries the restore once a second while the connection is down. It stops
		// as soon as the fighting state leaves Fighting. If the connection is already up on entry,
		// the loop body never runs.
		isTryToConnectServer = true;
		
		//Disconnected 상태라면
		while( !NetFish.instance.IsConnected() )	
		{	
			if( FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Fighting )
			{
				break;
			}
			
			NetFish.instance.TryToRestoreLobby();
			yield return new WaitForSeconds( 1 );
		}
		
		isTryToConnectServer = false;
		
		yield return null;
	}
	
	public override bool OnNetEnhancingItem(CYLERIX_FISHING_EnhanchingItemToC msg)
	{
		if(PackSlotFighting.IsExist())
		{
			PackSlotFighting.instance.UpdateSlot();
		}
		return false;
	}
		
	public override bool OnNetReHookingFish(CYLERIX_FISHING_ReHookingFishToC msg)
	{
		// Results 100, 101 and 102 do nothing here. Any other result closes the loading popup,
		// stores the remaining retries, the cost and the cash, and switches the runaway cutscene
		// to its retry flow.
		if(msg.nResult == 100)
		{
			//다시걸기 연출 시작
		}
		else if(msg.nResult == 101)
		{
			//입질이 왔다 안옴. 재접속
		}
		else if(msg.nResult == 102)
		{
			//구매 안했다.
		}
		else
		{
			if( PopupLoading.IsExist() )
			{
				PopupLoading.DelInstance();
			}
			
			GameManager.GetInstance().m_nRemainRetryCount	= msg.nRemainRetryCount;
			GameManager.GetInstance().m_lRetryCashCost=	msg.llRetryCashMoney;
			
			GameGlobal.me.MoneySetCash(msg.llCashMoney);
			
			GameManager.GetInstance().cutSceneRunaway.ChangeToRetry();
		}
		return false;
	}
	
	// A visit's answer (a ranked player's row in the contest result): the fishery is left as its Main button leaves it,
	// and the main scene shows the friend's home, as the other scenes that send a visit do.
	public override bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg)
	{
		PopupLoading.DelInstance();
		GUIManager.GetInstance().SendMessage("OnButtonMain");
		return false;
	}
	
	public override bool OnNetGetNewMailCount(CYLERIX_LBBY_HSPGetNewMailCountToC msg)
	{
		// The unread mail count is kept on GameManager.
		GameManager.GetInstance().m_mailCount = msg.nCount;
		return false;
	}
	
	public override bool OnNetServicePause()
	{
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		
		// In the lobby state the pause is shown at once. In other states the flag and the message
		// are stored for the GUI to show later. Both paths return true.
		if(GUIManager.GetInstance().GetState() == eGUIState.eReady)
		{	
			GUIManager.GetInstance().ShowServicePause(Caramel.instance.errorMessage);
		}
		else
		{
			GUIManager.GetInstance().m_isServicePause = true;
			GUIManager.GetInstance().m_servicePauseMessage = Caramel.instance.errorMessage;
		}
		
		return true;
	}
	
	
	public override bool OnNetGetAquariumStackPointAll( CYLERIX_FISHING_GetAquariumStackPointAllToC msg )
	{
		// The result is checked before the release check, so a failure still puts every pet back
		// to Ready even after release.
		if( msg.nResult != 0 )
		{
			GameManager.GetInstance().GetPlayer().PetActiveAll( PetActivityType.DoReady, null );
			return true;
		}
		
		if( GameManager.GetInstance().m_isAlreadyReleased )	// 중간에 싹 바뀔 때
		{
			return true;
		}
		
		GameGlobal.me.MoneySetGame( msg.llGameMoney );
		
		if( PackMoney.IsExist() )
		{
			PackMoney.instance.UpdateMoney();
		}
		
		// The coins from all entries are summed for the pets. For example, entries of 30 and 20
		// pass 50 to AquaCoinGet.
		ActivityData_AquaCoinGet data = new ActivityData_AquaCoinGet();
		
		foreach( var stackPoint in msg.vecInfo )
		{
			data.money += stackPoint.llGetGameMoney;
		}
		
		GameManager.GetInstance().GetPlayer().PetActiveAll( PetActivityType.AquaCoinGet, data );
		
		return false;
	}
	
	
	public override bool OnNetGetAquariumSetProduceAll( CYLERIX_FISHING_GetAquariumSetProduceAllToC msg )
	{
		if( msg.nResult != 0 )
		{
			GameManager.GetInstance().GetPlayer().PetActiveAll( PetActivityType.DoReady, null );
			return true;
		}
		
		// The pets go back to Ready in three cases: a failed result, a failed pet pickup, or a
		// reply that changes nothing. A reply changes nothing when it has no entries and both
		// money values equal the cached ones. Otherwise the pets play AquaSetGet, and no money is
		// updated here.
		if( GameGlobal.m_isPetFailItemPickup )
		{
			GameManager.GetInstance().GetPlayer().PetActiveAll( PetActivityType.DoReady, null );
			return false;
		}
		
		if( msg.vecInfo.Count == 0 && msg.llCashMoney == GameGlobal.me.m_userInfo.llCashMoney && msg.llGameMoney == GameGlobal.me.m_userInfo.llGameMoney )
		{
			GameManager.GetInstance().GetPlayer().PetActiveAll( PetActivityType.DoReady, null );
			return false;
		}
		
		GameManager.GetInstance().GetPlayer().PetActiveAll( PetActivityType.AquaSetGet, null );
		
		return false;
	}

	public override bool OnNetCheckContestState(CYLERIX_FISHING_CheckContestStateToC msg)
	{
		if( GameManager.GetInstance().m_isAlreadyReleased )
		{
			return true;
		}
		
		// Only a closed contest changes the screen, and it shows the finished view. An open
		// contest leaves the screen as it is.
		if(!msg.bOpen)
		{
			GUIManager.GetInstance().ShowCompetitionFinished();
		}
		
		return false;
	}

	public override bool OnNetReleaseFishFromTank(CYLERIX_FISHING_ReleaseFishFromTankToC msg)
	{
		// The loading popup is hidden before the result is checked, so it closes on both success
		// and failure.
		GUIManager.GetInstance().ShowPopupLoading(false);
		if (msg.nResult != 0)
		{
			return true;
		}
		else
		{
			// 아이템을 획득 했으면, 물고기 리스트와 아이템 리스트를 업데이트하고, 어항 상태를 전부 업데이트 한다.
			GameGlobal.me.m_userInfo.lstFishTank = msg.fishTank;
			
			_FISHING_ITEM item = new _FISHING_ITEM();
			int itemCount = 0;
			if (msg.itemList.Count > 0)
			{
				item = msg.itemList.First.Value;
				itemCount = msg.lstItemCnt.First.Value ;
			}
			else
			{
				item = null;
			}
			GUIManager.GetInstance().ReleaseFish(item, itemCount);
			
			return true;
		}
	}
	
}
