/*
 * Watches the player's aquariums for two conditions: gold production reaching its cap, and
 * set-collection production finishing. Server handlers record in dicInfoTime when each aquarium's
 * values arrived, schedule AquariumTimer entries for the moment a condition is expected, and
 * rebuild the cached lists of aquariums that qualify. Update runs only while updating is enabled,
 * a player exists and the network is connected. Within that, it fires due timers about once a
 * second, re-checking only those aquariums, and about every 20 seconds passes CheckAquarium's
 * combined AquariumEvent to the registered delegate. Calls with getCached true only read the
 * cached lists, so they stay stale until a handler, timer or full rebuild refreshes them.
 */
using XDR;
using UnityEngine;
using System.Collections.Generic;
using System;

public class AquariumManager : NetFishHandler
{
	/// <summary>
	/// CheckAquarium returns All when both conditions hold, and checks for it before either single
	/// condition.
	/// </summary>
	public enum AquariumEvent
	{
		None,
		GoldFull,
		SetCollectionCompleted,
		All,
	}
	
	private static AquariumManager _inst = null;
	
	/// <summary>
	/// Only one delegate is kept. SetAquariumEventDelegate replaces it rather than adding to it,
	/// and OnLevelWasLoaded clears it on every scene load.
	/// </summary>
	private AquariumEventDelegate aquariumEventDelegate = null;
	
	/// <summary>
	/// Each flag is set at the start of a full rebuild and cleared only when that rebuild finishes
	/// while connected. If no connection was found, the flag stays set, so the next cached call
	/// rebuilds again instead of trusting the just-emptied list.
	/// </summary>
	private bool forceRefreshGoldFull = false;
	private bool forceRefreshSetCollectionCompleted = false;
	
	public bool m_isEnableUpdate = true;
	
	/// <summary>
	/// MinValue makes the first frame that gets past Update's guards run both the timer check and
	/// the full check.
	/// </summary>
	private DateTime lastUpdateManager = DateTime.MinValue;
	
	/// <summary>
	/// Local clock time at which each aquarium's server values were last received. Gold estimates
	/// extrapolate from this moment, and an aquariumSeq that is absent here is never counted as
	/// full.
	/// </summary>
	private Dictionary<long, DateTime> dicInfoTime = new Dictionary<long, DateTime>();
	
	private List<long> listGoldFullCached = new List<long>();
	private List<long> listSetCollectionCompletedCached = new List<long>();
	
	private DateTime lastTimerUpdate = DateTime.MinValue;
	
	/// <summary>
	/// AddTimerGold deletes before adding, so there is at most one gold timer per aquariumSeq.
	/// Set-collection timers are kept unique per aquariumSeq and mastId pair.
	/// </summary>
	private List<AquariumTimer> listTimerGold = new List<AquariumTimer>();
	private List<AquariumTimer> listTimerSetCollection = new List<AquariumTimer>();
	
	public static AquariumManager GetInstance()
    {
		if( _inst == null )
		{
			// Check the scene for one
			_inst = FindObjectOfType(typeof(AquariumManager)) as AquariumManager;
			
			// Create a new instance of the game object if it doesn't exist yet
			if( _inst == null )
			{
	            GameObject go = new GameObject("AquariumManager");
	            _inst = go.AddComponent<AquariumManager>();
			}
		}
		
        return _inst;
    }
	
	public void SetAquariumEventDelegate( AquariumEventDelegate del )
	{
		aquariumEventDelegate = del;
	}
	
	void Awake()
	{
		// A second copy of the manager destroys its own GameObject, so the static instance stays
		// the one in use.
		if( _inst != null && _inst != this )
		{
			DestroyImmediate(gameObject);
		}
		DontDestroyOnLoad(this);
	}
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		if( m_isEnableUpdate == false )
		{
			return;
		}
		
		if( GameGlobal.me == null ) return;
		
		// Returning here leaves both elapsed-time clocks running. After a reconnect, both checks
		// run on the first frame if they are overdue.
		if( NetFish.instance.IsConnected() == false ) return;
		
		// 1초마다 TimerUpdate (TO UPDATE IMAGE)
		if( ( DateTime.Now - lastTimerUpdate ).TotalSeconds > 1f)
		{
			UpdateTimer();
		}
		
		// 20초마다 UpdateCache(TO CHECK ALL AQUARIUMS)
		if( ( DateTime.Now - lastUpdateManager ).TotalSeconds > 20f)
		{
			UpdateAquariumManager();
		}
	}
	
	//----------------------------------------------
	// TIMER
	//----------------------------------------------
	
	private void DeleteTimerGold(long aquariumSeq)
	{
		// Stops at the first match. This is enough because adding a timer always removes any
		// earlier one for the same key first.
		for( int i = 0; i < listTimerGold.Count; i++ )
		{
			if( listTimerGold[i] == null )
			{
				continue;
			}
			if( listTimerGold[i].aquariumSeq == aquariumSeq )
			{
				listTimerGold.RemoveAt(i);
				break;
			}
		}
	}
	
	private void DeleteTimerSetCollection(long aquariumSeq, int mastId)
	{
		for( int i = 0; i < listTimerSetCollection.Count; i++ )
		{
			if( listTimerSetCollection[i] == null )
			{
				continue;
			}
			if( listTimerSetCollection[i].aquariumSeq == aquariumSeq && listTimerSetCollection[i].mastId == mastId )
			{
				listTimerSetCollection.RemoveAt(i);
				break;
			}
		}
	}
	
	private void AddTimerGold(long timeAfter, long aquariumSeq)
	{
		DeleteTimerGold(aquariumSeq);
		
		AquariumTimer info = new AquariumTimer();
		info.aquariumSeq = aquariumSeq;
		info.mastId = 0;
		// The alarm fires one second after the computed fill time. That second covers the fraction
		// dropped when the caller cast the fill time to long. For example, now 1000 and timeAfter
		// 59 give an alarm at 1060.
		info.timeToAlarm = CommonClass.GetCurrentTime() + 1 + timeAfter;
		
		listTimerGold.Add(info);
	}

	private void AddTimerSetCollection(long timeToAlarm, long aquariumSeq, int mastId)
	{
		DeleteTimerSetCollection(aquariumSeq, mastId);
		
		// Deletion happens before these checks, so a stale timer is dropped even when no new one
		// is added for a missing aquarium.
		if( GameGlobal.me == null )
		{
			return;
		}
		if( GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq) == null )
		{
			return;
		}
		
		AquariumTimer info = new AquariumTimer();
		info.aquariumSeq = aquariumSeq;
		info.mastId = mastId;
		info.timeToAlarm = timeToAlarm;
		
		listTimerSetCollection.Add(info);
	}
	
	private void ClearTimer()
	{
		listTimerGold.Clear();
		listTimerSetCollection.Clear();
	}
	
	private void ClearTimerGold()
	{
		listTimerGold.Clear();
	}
	
	private void ClearTimerSetCollection()
	{
		listTimerSetCollection.Clear();
	}
	
	private void UpdateTimer()
	{
		long time = CommonClass.GetCurrentTime();
		bool update = false;
		
		// The loop walks backwards so that RemoveAt does not shift unvisited entries. A due timer
		// is removed whether or not the check confirms the condition, and nothing here schedules
		// it again.
		for( int i = listTimerGold.Count - 1; i >= 0 ; i-- )
		{
			if( listTimerGold[i] == null )
			{
				continue;
			}
			if( time >= listTimerGold[i].timeToAlarm )
			{
				if( CheckAquariumGoldFull(listTimerGold[i].aquariumSeq, false) )
				{
					update = true;
				}
				listTimerGold.RemoveAt(i);
			}
		}
		
		for( int i = listTimerSetCollection.Count - 1; i >= 0 ; i-- )
		{
			if( listTimerSetCollection[i] == null )
			{
				continue;
			}
			if( time >= listTimerSetCollection[i].timeToAlarm )
			{
				if( CheckAquariumSetCollectionCompleted(listTimerSetCollection[i].aquariumSeq, false) )
				{
					update = true;
				}
				listTimerSetCollection.RemoveAt(i);
			}
		}
		
		// A full refresh runs only when a timer confirmed a condition. That refresh also resets
		// the 20-second clock.
		if (update)
		{
			UpdateAquariumManager();
		}
		lastTimerUpdate = System.DateTime.Now;
	}

	void OnLevelWasLoaded (int level)
	{
		aquariumEventDelegate = null;
	}
	
	private void UpdateAquariumManager()
	{
		lastUpdateManager = System.DateTime.Now;
		
		AquariumEvent aqc = CheckAquarium();
		
		if( aquariumEventDelegate != null ) aquariumEventDelegate(aqc);
	}
	
	// ALL AQUARIUM
	public AquariumEvent CheckAquarium()
	{
		// Both calls read the cached lists unless a force flag is still set, so the periodic event
		// usually reports what the handlers and timers last found.
		bool bGoldFull = CheckAquariumGoldFull();
		bool bSetCollectionCompleted = CheckAquariumSetCollectionCompleted();
		
		AquariumEvent evt = AquariumEvent.None;
		if( bGoldFull && bSetCollectionCompleted )
		{
			evt = AquariumEvent.All;
		}
		else if( bGoldFull )
		{
			evt = AquariumEvent.GoldFull;
		}
		else if( bSetCollectionCompleted )
		{
			evt = AquariumEvent.SetCollectionCompleted;
		}
		return evt;
	}
	
	// GOLD FULL
	public bool CheckAquariumGoldFull()
	{
		return CheckAquariumGoldFull(true);
	}
	
	public bool CheckAquariumGoldFull( bool getCached )
	{
		// A rebuild clears the cache, then re-checks every owned aquarium uncached, and each of
		// those checks adds the aquarium if it is full.
		if( getCached == false || forceRefreshGoldFull == true )
		{
			forceRefreshGoldFull = true;
			listGoldFullCached.Clear();
			
			if( NetFish.instance.IsConnected() && GameGlobal.me != null )
			{
				foreach( _FISHING_AquariumInfo info in GameGlobal.me.m_userInfo.listAquarium )
				{
					CheckAquariumGoldFull(info.llItemSeq, false);
				}
				forceRefreshGoldFull = false;
				return listGoldFullCached.Count > 0;
			}
			return false;
		}
		else
		{
			return ( listGoldFullCached.Count > 0 );
		}
	}
	
	public bool CheckAquariumGoldFull(long aquariumSeq)
	{
		return CheckAquariumGoldFull(aquariumSeq, true);
	}
	
	public bool CheckAquariumGoldFull(long aquariumSeq, bool getCached)
	{
		if( getCached == false )
		{
			// Removing the entry first and adding it at most once keeps this path from leaving
			// duplicates.
			listGoldFullCached.Remove(aquariumSeq);
			
			if( NetFish.instance.IsConnected() && GameGlobal.me != null )
			{
				DateTime now = DateTime.Now;
				long coinCurrent = 0;
				TimeSpan timePassed = TimeSpan.MinValue;
				
				_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
				if( info != null && dicInfoTime.ContainsKey( info.llItemSeq ) )
				{
					timePassed = now - dicInfoTime[info.llItemSeq];
					// Estimated coins are stacked + produceValue × elapsed seconds / nDelay. For
					// example, stacked 100, produce 10 per 60 seconds and 300 seconds elapsed give
					// 100 + 10 × 300 / 60 = 150, which counts as full if llProduceMax is 150 or
					// less.
					coinCurrent = (long)( info.dStackedValue + info.fProduceValue * timePassed.TotalSeconds / info.nDelay );
					
					if( coinCurrent >= info.llProduceMax )
					{
						listGoldFullCached.Add( info.llItemSeq );
						return true;
					}
				}
			}
			return false;
		}
		else
		{
			return listGoldFullCached.Contains(aquariumSeq);
		}
	}
	
	/// <summary>
	/// Uses the same estimate as the gold check, divided by llProduceMax and clamped to 0–1.
	/// Reaching 1 also marks the aquarium in the gold-full cache. It returns 0 when disconnected,
	/// when the aquarium is unknown, or when no receipt time is recorded.
	/// </summary>
	public float GetAquariumProductionProgress(long aquariumSeq)
	{
		if( NetFish.instance.IsConnected() && GameGlobal.me != null )
		{
			DateTime now = DateTime.Now;
			long coinCurrent = 0;
			TimeSpan timePassed = TimeSpan.MinValue;
			
			_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
			if( info != null && dicInfoTime.ContainsKey( info.llItemSeq ) )
			{
				timePassed = now - dicInfoTime[info.llItemSeq];
				coinCurrent = (long)( info.dStackedValue + info.fProduceValue * timePassed.TotalSeconds / info.nDelay );
				
				float progress = (float)coinCurrent / (float)(info.llProduceMax);
				
				if( progress < 0 )
				{
					progress = 0;
				}
				else if( progress >= 1 )
				{
					listGoldFullCached.Add( info.llItemSeq );
					progress = 1;
				}
				return progress;
			}
		}
		return 0;
	}
	
	public void InitInfo()
	{
		// Every receipt time restarts at this call, so estimates count from now, followed by new
		// gold timers and a rebuilt gold-full cache.
		dicInfoTime.Clear();
		
		if (GameGlobal.me == null)
		{
			return;
		}
		DateTime now = DateTime.Now;
		
		foreach( _FISHING_AquariumInfo info in GameGlobal.me.m_userInfo.listAquarium )
		{
			if( dicInfoTime.ContainsKey( info.llItemSeq ) )
			{
				dicInfoTime[info.llItemSeq] = now;
			}
			else
			{
				dicInfoTime.Add(info.llItemSeq, now);
			}
			
			AddTimerGold(info);
		}
		CheckAquariumGoldFull( false );
	}
	
	public override bool OnNetAquariumProduceInfo( CYLERIX_FISHING_AquariumProduceInfoToC msg )
	{
		// 성공이면
		if (msg.nResult == 0 && GameGlobal.me != null)
		{
			// 최초 진입일 때 시간 업데이트
			if( dicInfoTime.ContainsKey( msg.llAquariumItemSeq ) )
			{
				dicInfoTime[msg.llAquariumItemSeq] = DateTime.Now;
			}
			else
			{
				dicInfoTime.Add(msg.llAquariumItemSeq, DateTime.Now);
			}
			
			_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(msg.llAquariumItemSeq);
			
			if( info != null )
			{
				AddTimerGold(info);
			}
			
			CheckAquariumGoldFull( false );
		}
		return true;
	}
	
	public override bool OnNetAquariumInfo( CYLERIX_FISHING_AquariumInfoToC msg )
	{
		// 성공이면
		if (msg.nResult == 0)
		{
			// Gold timers are cleared before re-adding from the message, so aquariums missing from
			// the new list lose their timers. Receipt times of missing aquariums are kept.
			ClearTimerGold();
			
			foreach( _FISHING_AquariumInfo info in msg.listAquarium )
			{
				// 최초 진입일 때 시간 업데이트
				if( dicInfoTime.ContainsKey( info.llItemSeq ) )
				{
					dicInfoTime[info.llItemSeq] = DateTime.Now;
				}
				else
				{
					dicInfoTime.Add(info.llItemSeq, DateTime.Now);
				}
				
				AddTimerGold(info);
			}
			
			CheckAquariumGoldFull( false );
		}
		return true;
	}
	
	private void AddTimerGold(_FISHING_AquariumInfo ai)
	{
		if( ai.fProduceValue > 0 && ai.nDelay > 0 )
		{
			// Seconds until full equal the remaining coins divided by the per-second rate. For
			// example, max 500, stacked 200, produce 10 and delay 60 give 300 / (10/60) = 1800
			// seconds. The guards avoid dividing by zero. A result of 0 or less schedules nothing,
			// and the caller's uncached check then finds the aquarium full.
			double timeToAlarm = (ai.llProduceMax - ai.dStackedValue) / ( (double)ai.fProduceValue / (double)ai.nDelay );
			if (timeToAlarm > 0)
			{
				NetUser._DebugPrintAquariumInfo(ai);
				AddTimerGold((long)timeToAlarm, ai.llItemSeq);
			}
		}
	}
	
	//----------------------------------------------
	// GOLD :: 수집하기 콜백
	//----------------------------------------------
	public override bool OnNetGetAquariumStackPointAll( CYLERIX_FISHING_GetAquariumStackPointAllToC msg )
	{
		// 성공이면
		if (msg.nResult == 0)
		{
			_FISHING_AquariumInfo info = null;
			foreach( _FISHING_Aquarium_StackPoint stack in msg.vecInfo )
			{
				// 서버응답을 받을 때 시간 업데이트
				if( dicInfoTime.ContainsKey( stack.llAquariumSeq ) )
				{
					dicInfoTime[stack.llAquariumSeq] = DateTime.Now;
				}
				else
				{
					dicInfoTime.Add(stack.llAquariumSeq, DateTime.Now);
				}
				
				info = GameGlobal.me.GetAquariumInfoBySeq( stack.llAquariumSeq );
				if( info != null )
				{
					// After collection, stacked value is zeroed and the receipt time reset, so the
					// estimate restarts from empty and the new timer covers a whole cycle.
					info.dStackedValue = 0;
					AddTimerGold( info );
				}
			}
			
			if(PackMoney.IsExist())
			{
				PackMoney.instance.SetMoney(GameGlobal.me);
			}
			
			CheckAquariumGoldFull( false );
		}
		return true;
	}
	
	private void SendGetAquariumStackPointAll()
	{
		if( Global.Debugging )
		{
			return;
		}
		
		// A request is sent only when a fresh rebuild finds at least one full aquarium.
		// Global.Debugging skips it entirely.
		if( CheckAquariumGoldFull( false ) )
		{
			NetFish.instance.Send_GetAquariumStackPointAll();
		}
	}
	
	private void SendAquariumSetCollectionProduceRefresh(long aquariumSeq)
	{
		if( Global.Debugging )
		{
			return;
		}
		
		NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquariumSeq);
	}	
	//----------------------------------------------
	// SET COLLECTION PRODUCE
	//----------------------------------------------
	
	public bool CheckAquariumSetCollectionCompleted(long aquariumSeq)
	{
		return CheckAquariumSetCollectionCompleted(aquariumSeq, true);
	}
	
	public bool CheckAquariumSetCollectionCompleted(long aquariumSeq, bool getCached)
	{
		// This lookup goes through GameGlobal.me before the null check further down.
		if( GameGlobal.me.GetAquariumInfoBySeq( aquariumSeq ) == null )
		{
			return false;
		}
		
		if( getCached == false )
		{
			listSetCollectionCompletedCached.Remove(aquariumSeq);
			
			if( NetFish.instance.IsConnected() && GameGlobal.me != null )
			{
				long timeCurrent = CommonClass.GetCurrentTime();
				
				foreach( _FISHING_Aquarium_ProduceInfo pi in AquariumSetData.GetProduceInfo() )
				{
					if( GameGlobal.me.GetAquariumInfoBySeq( pi.llAquariumSeq ) == null )
					{
						continue;
					}
					
					// Only this aquarium's set-collection entries count, and the first completed
					// one returns true.
					if( pi.llAquariumSeq == aquariumSeq && pi.bSetCollection == true )
					{
						// Complete when the produced seconds cover the whole window, or once the
						// end time has passed. For example, start 1000, end 4600 and 3600 seconds
						// produced is complete. With only 3000 produced it becomes complete at
						// time 4600.
						if( pi.llProduceSec >= ( pi.llProduceEndDateTime - pi.llProduceStartDateTime ) )
						{
							if( listSetCollectionCompletedCached.Contains( pi.llAquariumSeq ) == false )
							{
								listSetCollectionCompletedCached.Add( pi.llAquariumSeq );
							}
							return true;
						}
						else if( timeCurrent >= pi.llProduceEndDateTime )
						{
							if( listSetCollectionCompletedCached.Contains( pi.llAquariumSeq ) == false )
							{
								listSetCollectionCompletedCached.Add( pi.llAquariumSeq );
							}
							return true;
						}
					}
				}
			}
			return false;
		}
		else
		{
			return listSetCollectionCompletedCached.Contains( aquariumSeq );
		}
	}

	public bool CheckAquariumSetCollectionCompleted()
	{
		return CheckAquariumSetCollectionCompleted(true);
	}
	
	/// <summary>
	/// Applies the same completion rules to every entry of an owned aquarium. The Contains check
	/// keeps an aquarium with several completed entries in the cache only once.
	/// </summary>
	public bool CheckAquariumSetCollectionCompleted( bool getCached )
	{
		if( getCached == false || forceRefreshSetCollectionCompleted == true )
		{
			forceRefreshSetCollectionCompleted = true;
			listSetCollectionCompletedCached.Clear();
			
			if( NetFish.instance.IsConnected() && GameGlobal.me != null )
			{
				long timeCurrent = CommonClass.GetCurrentTime();
				
				foreach( _FISHING_Aquarium_ProduceInfo pi in AquariumSetData.GetProduceInfo() )
				{
					if( GameGlobal.me.GetAquariumInfoBySeq( pi.llAquariumSeq ) == null )
					{
						continue;
					}
					
					if( pi.bSetCollection == true )
					{
						if( pi.llProduceSec >= ( pi.llProduceEndDateTime - pi.llProduceStartDateTime ) )
						{
							if( listSetCollectionCompletedCached.Contains( pi.llAquariumSeq ) == false )
							{
								listSetCollectionCompletedCached.Add( pi.llAquariumSeq );
							}
						}
						else if( timeCurrent >= pi.llProduceEndDateTime )
						{
							if( listSetCollectionCompletedCached.Contains( pi.llAquariumSeq ) == false )
							{
								listSetCollectionCompletedCached.Add( pi.llAquariumSeq );
							}
						}
					}
				}
				
				forceRefreshSetCollectionCompleted = false;
				return listSetCollectionCompletedCached.Count > 0;
			}
			return false;
		}
		else
		{
			return ( listSetCollectionCompletedCached.Count > 0 );
		}
	}
	
	public override bool OnNetAquariumSetProduceInfo( CYLERIX_FISHING_AquariumSetProduceInfoToC msg )
	{
		// Timers are rebuilt from AquariumSetData rather than from fields of msg.
		ClearTimerSetCollection();
		foreach( _FISHING_Aquarium_ProduceInfo pi in AquariumSetData.GetProduceInfo() )
		{
			AddTimerSetCollection(pi);
		}
		
		CheckAquariumSetCollectionCompleted( false );
		return true;
	}
	
	public override bool OnNetAquariumSetCollectionProduceRefresh( CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg )
	{
		if( msg.nResult == 0 )
		{
			foreach( _FISHING_Aquarium_ProduceInfo pi in msg.vecAquariumSetCollectionProduceInfo )
			{
				AddTimerSetCollection(pi);
			}
			CheckAquariumSetCollectionCompleted( false );
		}
		return true;
	}
	
	private void AddTimerSetCollection(_FISHING_Aquarium_ProduceInfo pi)
	{
		if( pi == null )
		{
			return;
		}
		
		if( pi.bSetCollection == false )
		{
			return;
		}
		
		// Entries that are already complete get no timer, since the uncached check that follows
		// will find them.
		if( pi.llProduceSec >= ( pi.llProduceEndDateTime - pi.llProduceStartDateTime ) )
		{
			return;
		}
		
		long timeCurrent = CommonClass.GetCurrentTime();
		
		// A timer is scheduled at the entry's end time only while that time is still ahead.
		if( timeCurrent < pi.llProduceEndDateTime )
		{
			AddTimerSetCollection(pi.llProduceEndDateTime, pi.llAquariumSeq, pi.nMastId);
		}
	}
	
	//----------------------------------------------
	// SET COLLECTION PRODUCE :: 수집하기
	//----------------------------------------------
	
	private void SendGetAquariumSetProduceAll()
	{
		if( Global.Debugging )
		{
			return;
		}
		
		if( CheckAquariumSetCollectionCompleted( false ) )
		{
			NetFish.instance.Send_GetAquariumSetProduceAll();
		}
	}
	
	public override bool OnNetGetAquariumSetCollectionProduceItem( CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg )
	{
		if( msg.nResult == 0 )
		{
			// Collecting a single item drops the timer keyed by its llItemSeq and nMastId.
			DeleteTimerSetCollection(msg.llItemSeq, msg.nMastId);
		}
		return true;
	}
	
	public override bool OnNetGetAquariumSetProduceAll( CYLERIX_FISHING_GetAquariumSetProduceAllToC msg )
	{
		if( msg.nResult == 0 )
		{
			foreach( CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC item in msg.vecInfo )
			{
				DeleteTimerSetCollection(item.llItemSeq, item.nMastId);
			}
			
			// 이어붙인 뒤 설정할 산출물 정보 갱신 출력
			foreach( CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg2 in msg.vecRefreshInfo )
			{
				// The refreshed production info carried in the response schedules the next timers
				// after the collected ones are dropped.
				foreach( _FISHING_Aquarium_ProduceInfo info in msg2.vecAquariumSetCollectionProduceInfo )
				{
					AddTimerSetCollection(info);
				}
			}
			
			CheckAquariumSetCollectionCompleted( false );
		}
		return true;
	}
	
	public class AquariumTimer
	{
		public long timeToAlarm;
		public long aquariumSeq;
		public int mastId;
		public AquariumTimer()
		{
		}
		
		/// <summary>
		/// This is declared without override, so it is used only through an AquariumTimer-typed
		/// reference. timeToAlarm uses the same units as CommonClass.GetCurrentTime and is shown in
		/// UTC via FromUnixTime.
		/// </summary>
		public string ToString()
		{
			return "AquariumTimer : timeToAlarm=" + timeToAlarm + "[" + CommonClass.FromUnixTime(timeToAlarm).ToUniversalTime() + "] , aquariumSeq=" + aquariumSeq + ", mastId=" + mastId;
		}
	}
}
