/*
 * Runs the casual fishing fight as a state machine: Casting, Nibbling, Biting, WaitForFighting,
 * Fighting and Result, with Ready as the reset state and Error for bad calls. Public calls from
 * the game (Casting, Nibbling, Hooking, ChangeToFighting, TargetPressSuccess, FishAttack) move it
 * forward. Update must also run every frame so that timer-driven steps happen: the bite starting,
 * pecks, hook timeouts and the time limit. Every transition and outcome goes to m_EventHandler
 * through event objects created once and reused, so a handler that keeps one will see its fields
 * change on the next send. The fight ends when fish HP drops below 1, when the bad count reaches
 * its maximum, or when the time limit triggers.
 */
using UnityEngine;

/// <summary>
/// Return type of the handler delegate; CallEventHandler gives null when there are no subscribers,
/// and no caller here reads the result.
/// </summary>
public class FightingEventReturn    //.. 이벤트 핸들러에 대한 리턴용 타입들...
{
}

/// <summary>
/// Common base of every message passed to m_EventHandler.
/// </summary>
public class FightingEvent          //.. 이벤트 핸들러에 대한 메시지 타입들...
{
}

public class FightingStateChange : FightingEvent
{
	public eFightingState m_oldState;
	public eFightingState m_newState;

	public FightingStateChange()
	{
	}

	public FightingStateChange(eFightingState oldState, eFightingState newState)
	{
		Set(oldState, newState);
	}

	/// <summary>
	/// Returns this, so a caller can refill the reused instance and send it in one expression.
	/// </summary>
	public FightingStateChange Set(eFightingState oldState, eFightingState newState)
	{
		m_oldState = oldState;
		m_newState = newState;
		return this;
	}
}

public class FightingNibblingReady : FightingEvent
{
	public float m_delay;

	public FightingNibblingReady()
	{
	}

	public FightingNibblingReady(float delay)
	{
		Set(delay);
	}

	public FightingNibblingReady Set(float delay)
	{
		m_delay = delay;
		return this;
	}
}

public class FightingNibblingOn : FightingEvent
{
}

public class FightingBitingResult : FightingEvent
{
    public bool m_result;

    public FightingBitingResult()
    {
    }

    public FightingBitingResult(bool result)
    {
        Set(result);
    }

    public FightingBitingResult Set(bool result)
    {
        m_result = result;
        return this;
    }
}

public class FightingHookingResult : FightingEvent
{
    public bool m_result;
    public int m_type;

    public FightingHookingResult()
    {
    }

    public FightingHookingResult(bool result, int type)
    {
        Set(result, type);
    }

    public FightingHookingResult Set(bool result, int type)
    {
        m_result = result;
        m_type = type;
        return this;
    }
}

public class FightingResult : FightingEvent
{
    public FightingSystemCasual.RESULT m_result;

    public FightingResult()
    {
    }

    public FightingResult(FightingSystemCasual.RESULT result)
    {
        Set(result);
    }

    public FightingResult Set(FightingSystemCasual.RESULT result)
    {
        m_result = result;
        return this;
    }
}

public class FightingReeling : FightingEvent
{
	public float m_distanceMove;

	public FightingReeling()
	{
	}

	public FightingReeling(float distanceMove)
	{
		m_distanceMove = distanceMove;
	}

	public FightingReeling Set(float distanceMove)
	{
		m_distanceMove = distanceMove;
		return this;
	}
}

public class FightingHPChanged : FightingEvent
{
	public float m_distMove;
	public float m_currHP;
	public float m_totalHP;
	public bool m_isBig;

	public FightingHPChanged()
	{
	}

	public FightingHPChanged(float hp, float totalHP, float dist, bool isBig)
	{
		Set(hp, totalHP, dist, isBig);
	}

	public FightingHPChanged Set(float hp, float totalHP, float dist, bool isBig)
	{
		m_currHP = hp;
		m_totalHP = totalHP;
		m_distMove = dist;
		m_isBig = isBig;
		return this;
	}
}

public class FightingCrazy : FightingEvent
{
}

/// <summary>
/// With several subscribers, the delegate call returns only the last subscriber's result.
/// </summary>
public delegate FightingEventReturn FightingSystemCasualDelegate(FightingEvent msg);

public class FightingSystemCasual
{
    /// <summary>
    /// ONGOING means none of the end conditions hold yet.
    /// </summary>
    public enum RESULT
    {
        ONGOING             = 0x00,
        OK                  = 0x01,
        FAIL_BAD_COUNT      = 0x02,
        FAIL_OVER_TIME      = 0x03
    }

	public eFightingState m_state;

	public Fish m_fishFighting = new Fish();
	
	public float m_castingDistance;
	/// <summary>
	/// Starts equal to the casting distance and shrinks with each successful press.
	/// </summary>
	public float m_currentDistance;

	public int m_currBittingCount;
	/// <summary>
	/// Rerolled on entering Nibbling; the number of pecks played before the bite happens.
	/// </summary>
	public int m_maxBittingCount = 3;

	public SecFloat m_currFishHP;
	/// <summary>
	/// HP at the start of the fight; the denominator when turning damage into distance.
	/// </summary>
	public SecFloat m_cachedFishHP;
	float m_ciriticalPercent;

	public SecInt m_currBadCount;
    public SecInt m_defaultMaxBadCount;
	/// <summary>
	/// Ending limit; Init sets it to 5, and FishAttack counts toward it.
	/// </summary>
	public SecInt m_maxBadCount;

	public int m_targetCount;
	public bool m_isTargetFishDoubleSide;
	
	/// <summary>
	/// -1 never matches a whole second of remaining time, so the first Fighting frame always checks
	/// the result.
	/// </summary>
	private int m_prevRemainFightingTime = -1;

    /// <summary>
    /// When false, CheckResult never ends the fight and always returns true.
    /// </summary>
    public bool m_optCheckResult = true;
    public bool m_isAlreadyCrazy = false;

	public CElapse m_timerStartTargetPattern = new CElapse();
	public CElapse m_timerStartGrabMove = new CElapse();
	public CElapse m_timerNibbling = new CElapse();
	public CElapse m_timerBiting = new CElapse();
	public CElapse m_timerFightingLimit = new CElapse();
	public CElapse m_timerRefreshTarget = new CElapse();
	public CElapse m_timerHooking = new CElapse();

    protected FightingStateChange m_fightingStateChange = new FightingStateChange();
    protected FightingNibblingReady m_fightingNibblingReady = new FightingNibblingReady();
    protected FightingNibblingOn m_fightingNibblingOn = new FightingNibblingOn();
    protected FightingBitingResult m_fightingBitingResult = new FightingBitingResult();
    protected FightingHookingResult m_fightingHookingResult = new FightingHookingResult();
    protected FightingResult m_fightingResult = new FightingResult();
	protected FightingReeling m_fightingReeling = new FightingReeling();
	protected FightingHPChanged m_fightingHPChanged = new FightingHPChanged();
	protected FightingCrazy m_fightingCrazy = new FightingCrazy();
    public event FightingSystemCasualDelegate m_EventHandler;

	/// <summary>
	/// Zeroes the HP values and resets the bad count and its limits.
	/// </summary>
	public void Init()
	{
		m_currFishHP = 0.0f;
		m_cachedFishHP = 0.0f;

		m_currBadCount = 0;
		m_defaultMaxBadCount = 3;
		m_maxBadCount = 5;
	}
	
	public void Update()
	{
		StateOnGoing();
	}

    public void Ready()
    {
        ChangeState(eFightingState.Ready);
    }

    /// <summary>
    /// Returns early when there is no fish or its type is 0. Otherwise it takes HP from the value
    /// GameManager received, keeps that as the starting HP, publishes it as the total, sets
    /// difficulty and clears the bad count.
    /// </summary>
    public void InitFightingContition()
    {
        if( m_fishFighting == null ) return;
        if( m_fishFighting.m_fishMaster.nFishType == 0 ) return;

        _FISH_TYPE_MAST fishData = FishData.GetTypeMaster(m_fishFighting.m_fishMaster.nFishType);

        m_currFishHP = (float)GameManager.GetInstance().m_recevedFishHP;

        m_cachedFishHP = m_currFishHP;        
        
        float fish_total_hp = (float)m_currFishHP;
        GameManager.GetInstance().m_netGameInfo.nFishTotalHP = (int)fish_total_hp;
        
        SetTargetInfo();

        m_currBadCount = 0;	
    }

    /// <summary>
    /// 낚시 시작.
    /// </summary>
    /// <param name="fish">Fish를 받는다</param>
    /// <param name="distance">거리</param>
    public void Casting(Fish fish, float distance)
    {
        // Both distances start equal; ProcHookingFail's move to Ready later zeroes them.
        m_castingDistance = distance;
        m_currentDistance = m_castingDistance;

        m_fishFighting = fish;

		_FISH_TYPE_MAST fishData = FishData.GetTypeMaster(fish.m_fishMaster.nFishType);

		{
			InitFightingContition();
        }

		// Entering Casting stops the nibbling timer, so Nibbling must be called after this to
		// start the wait.
		ChangeState(eFightingState.Casting);
	}

	/// <summary>
	/// Base HP rises with rarity from 50 up to 1000, plus half the size, scaled by 1 + level/4.5
	/// with the level capped at 30. For example, RARE, size 60 and level 9 give (100 + 30) × 3 =
	/// 390.
	/// </summary>
	private int GetFishHP(int rare, int size)
	{
		//디버그일 경우. 테스터가 직접 고기의 HP 입력.
		if(Global.Debugging == true)
		{
			if(0 != FightingSystemManager.GetInstance().m_debugFishHP)
			{
				return FightingSystemManager.GetInstance().m_debugFishHP;
			}
		}

        float baseValue = 50;

        //고기 종류
		if (rare == (int)eRareType.RARE)
        {
            baseValue = 100;
        }
        else if (rare == (int)eRareType.UNIQUE)
        {
            baseValue = 200;
        }
		else if (rare == (int)eRareType.UNCOM)
        {
            baseValue = 300;
        }
		else if (rare == (int)eRareType.LEGEND)
        {
            baseValue = 400;
        }
		else if (rare == (int)eRareType.GOD)
        {
            baseValue = 500;
        }
		else if (rare == (int)eRareType.IDOL)
        {
            baseValue = 600;
        }
		else if (rare == (int)eRareType.MYTH)
        {
            baseValue = 800;
        }
		else if (rare == (int)eRareType.ALIEN)
        {
            baseValue = 1000;
        }

		//유저 행
		float userLevelValue = (float)GameGlobal.me.m_userInfo.nLevel;
		if(userLevelValue > 30.0f)
		{
			userLevelValue = 30.0f;
		}
        float result = (baseValue + (size / 2.0f)) * (1.0f + userLevelValue/4.5f);
        return (int)result;
    }

	/// <summary>
	/// 난이도를 정하는 함수.
	/// </summary>
	private void SetTargetInfo()
	{
        // Sets difficulty from fish size in bands: below 80, below 140, below 200 and the rest.
        // The bands set the shared static target level, grab speed and one-way flag that MoveGrab
        // and the target UI use.
        if (m_fishFighting.m_size < 80)
        {
            m_targetCount = 4;
            m_isTargetFishDoubleSide = false;
            FightingSystemConst.m_currSpeedGrab = FightingSystemConst.m_speedGrabLow;
            FightingSystemConst.m_isOneWayMove = true;
            FightingSystemConst.m_targetLevel = 4;
        }
        else if (m_fishFighting.m_size < 140)
        {
            m_targetCount = 4;
            m_isTargetFishDoubleSide = true;
            FightingSystemConst.m_currSpeedGrab = FightingSystemConst.m_speedGrabLow;
            FightingSystemConst.m_isOneWayMove = false;
            FightingSystemConst.m_targetLevel = 4;
        }
        else if (m_fishFighting.m_size < 200)
        {
            m_targetCount = 5;
            m_isTargetFishDoubleSide = true;
            FightingSystemConst.m_currSpeedGrab = FightingSystemConst.m_speedGrabHigh;
            FightingSystemConst.m_isOneWayMove = false;
            FightingSystemConst.m_targetLevel = 5;
        }
        else
        {
            m_targetCount = 5;
            m_isTargetFishDoubleSide = true;
            
            _FISH_TYPE_MAST fishData = FishData.GetTypeMaster(m_fishFighting.m_fishMaster.nFishType);
            if(fishData.nRareRatio == 5)
            {
                FightingSystemConst.m_currSpeedGrab = FightingSystemConst.m_speedGrabHigh;
            }
            else
            {
                FightingSystemConst.m_currSpeedGrab = FightingSystemConst.m_speedGrabHigh;
            }
            FightingSystemConst.m_isOneWayMove = false;
            FightingSystemConst.m_targetLevel = 5;
        }
    }
	
	/// <summary>
	/// Valid only from Casting; any other state goes to Error and returns false. It starts the wait
	/// before the bite: none after a nice cast, otherwise an integer roll of 1..4 seconds. Update
	/// enters Nibbling when that timer triggers.
	/// </summary>
	public bool Nibbling()
	{
		if (m_state != eFightingState.Casting)
		{
			ChangeState(eFightingState.Error);
			return false;
		}

        float delay;
        if (GUIManager.GetInstance().m_playUI.m_isNiceCasting == true)
        {
            delay = 0;
        }
        else
        {
            delay = Random.Range(1, 5);
        }

		m_timerNibbling.Start(delay);
		
		CallEventHandler(m_fightingNibblingReady.Set(delay));
		
		return true;
	}

    /// <summary>
    /// Grades the tap by the hooking timer's time since trigger: up to 0.3 gives type 1, up to 0.7
    /// gives type 2 and under 2 gives type 3, each moving on to WaitForFighting. An inactive timer
    /// or a later tap fails.
    /// </summary>
    public void Hooking()
    {
        if (false == m_timerHooking.IsActive())
        {
            ProcHookingFail();
            return;
        }

        if (m_timerHooking.GetTimeFromTrigger() <= 0.3f)
        {
            m_timerHooking.Stop();
            CallEventHandler(m_fightingHookingResult.Set(true, 1));
            ChangeState(eFightingState.WaitForFighting);
        }
        else if (0.3f < m_timerHooking.GetTimeFromTrigger() && m_timerHooking.GetTimeFromTrigger() <= 0.7f)
        {
            m_timerHooking.Stop();
            CallEventHandler(m_fightingHookingResult.Set(true, 2));
            ChangeState(eFightingState.WaitForFighting);
        }
        else if (0.7f < m_timerHooking.GetTimeFromTrigger() && m_timerHooking.GetTimeFromTrigger() < 2)
        {
            m_timerHooking.Stop();
            CallEventHandler(m_fightingHookingResult.Set(true, 3));
            ChangeState(eFightingState.WaitForFighting);
        }
        else
        {
            ProcHookingFail();
        }
    }

    /// <summary>
    /// Reports a type 3 hook and moves on without checking any timing.
    /// </summary>
    public void HookingRetry()
    {
        CallEventHandler(m_fightingHookingResult.Set(true, 3));
        ChangeState(eFightingState.WaitForFighting);
    }
    
	/// <summary>
	/// Stops all seven timers.
	/// </summary>
	private void StopTimerAndEffect()
	{
		m_timerStartGrabMove.Stop();
		m_timerStartTargetPattern.Stop();
		m_timerNibbling.Stop();
		m_timerBiting.Stop();
		m_timerFightingLimit.Stop();
		m_timerRefreshTarget.Stop();
        m_timerHooking.Stop();
	}
	
	private FightingEventReturn CallEventHandler(FightingEvent msg)
	{
		if (m_EventHandler != null)
		{
			return m_EventHandler(msg);
		}

		return null;
	}

	/// <summary>
	/// Outside Nibbling it does nothing but still returns true. Entering Biting starts the hooking
	/// timer that Hooking grades.
	/// </summary>
	public bool Biting()
	{
        if (m_state != eFightingState.Nibbling)
        {
            return true;
        }

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_DONE, TUTORIAL_TOUCH_POINT.GAMEPLAY_NIBBLING);
        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_GAMEPLAY_NIBBLING);

        CallEventHandler(m_fightingBitingResult.Set(true));

        ChangeState(eFightingState.Biting);

        return true;
	}

    /// <summary>
    /// Falling back to Ready clears the distances, counters and timers in StateOnStart.
    /// </summary>
    private void ProcHookingFail()
    {
        m_timerHooking.Stop();

        CallEventHandler(m_fightingHookingResult.Set(false, 0));

        ChangeState(eFightingState.Ready);
    }

	public void ChangeToFighting()
	{
		ChangeState(eFightingState.Fighting);
	}

	/// <summary>
	/// Lowers HP by ap, flooring it at 0, and pulls the fish in by the same share of the casting
	/// distance. For example, a distance of 20, a starting HP of 400 and an ap of 40 move it 2.
	/// With no fish, neither the event nor the result check runs.
	/// </summary>
	public void TargetPressSuccess(float ap)
	{
		m_currFishHP = m_currFishHP - ap;
		if((float)m_currFishHP < 0)
		{
			m_currFishHP = 0;
		}

		float percent = ap / (float)m_cachedFishHP;
		float moveDist = m_castingDistance * percent;

		m_currentDistance -= moveDist;

        if (null == m_fishFighting)
        {
            return;
        }
		CallEventHandler(m_fightingHPChanged.Set(m_currFishHP, m_cachedFishHP, moveDist, m_fishFighting.m_big));

        CheckResult();
    }

	public bool TargetPressFail()
	{
		m_currBadCount += 0;
        return CheckResult();
	}

    /// <summary>
    /// Adds the fish's hits to the bad count, then may end the fight.
    /// </summary>
    public bool FishAttack(int attackCount)
    {
        m_currBadCount += attackCount;

        return CheckResult();
    }

    /// <summary>
    /// Checks in priority order: HP first, so a finishing hit wins even if the bad count is reached
    /// on the same call, then the bad count, then the time limit, which counts only while its timer
    /// is active.
    /// </summary>
    private RESULT CheckFightingResult()
    {
        if (m_currFishHP < 1) 
        {
            //Fighting 성공시는 0이되야 함.
            if (Global.Debugging)
            {
                FightingSystemConst.m_fightingMsg = "Success. HP is 0";
            }

            // Success
            return RESULT.OK;
        }
        else if (m_currBadCount >= m_maxBadCount)
        {
            return RESULT.FAIL_BAD_COUNT;
        }
        else if (m_timerFightingLimit.IsActive() && m_timerFightingLimit.IsTriggered())
        {
			if (Global.Debugging)
            {
				FightingSystemConst.m_fightingMsg = "Failed, time over. time = " + m_timerFightingLimit.GetTimeFromStart();
            }
            // Failed
            return RESULT.FAIL_OVER_TIME;
        }
        
        return RESULT.ONGOING;
    }

	void ProcResultSuccess()
	{
		if (NetFish.instance.IsConnected() == false)
		{
		}
		else
		{

		}
	}
	
	/// <summary>
	/// After the pattern timer triggers, starts the grab-move timer once IsTriggered_Flag reports
	/// true.
	/// </summary>
	private void RefreshTargetPattern()
	{
		if( false  == m_timerStartTargetPattern.IsActive()) return;
		if( false  == m_timerStartTargetPattern.IsTriggered()) return;

		if (true == m_timerStartTargetPattern.IsTriggered_Flag())
		{
			m_timerStartGrabMove.Start(FightingSystemConst.m_timeToStartMoveGrab);
		}
	}	
	
	/// <summary>
	/// Once the move timer triggers, it picks a side: always right for one-way movement, otherwise
	/// a 0-or-1 roll, where 1 means left. It then tells the target UI to start moving.
	/// </summary>
	private void MoveGrab()
	{
        if (m_timerStartGrabMove.IsActive() == false)
        {
            return;
        }

        if (m_timerStartGrabMove.IsTriggered() == false)
        {
            return;
        }

		if (m_timerStartGrabMove.IsTriggered_Flag())
		{
			MoveSide moveSide = MoveSide.eRight;

			if (false == FightingSystemConst.m_isOneWayMove)
			{
				int randomMoveValue = Random.Range(0, 2);
				if (1 == randomMoveValue)
				{
					moveSide = MoveSide.eLeft;
				}
			}

			GUIManager.GetInstance().m_targetUI.StartMove(moveSide);
		}
	}
	
	/// <summary>
	/// Restarts the cycle: the pattern timer runs again with the refresh interval, which in turn
	/// leads back to a grab move.
	/// </summary>
	public void GrabArrivedTargetPosition()
	{
		m_timerStartTargetPattern.Stop();
		m_timerStartGrabMove.Stop();

		m_timerStartTargetPattern.Start(FightingSystemConst.m_timeToRefreshTargetPatten);
	}

	/// <summary>
	/// Extends the running limit by changing its interval instead of restarting it.
	/// </summary>
	public void AddFightingTime(float addTime)
	{
        float prevTime = m_timerFightingLimit.GetInterval();
        m_timerFightingLimit.SetInterval(prevTime + addTime);
	}

	public void StartFightingTime(float time)
	{
        StopFightingTime();
		m_timerFightingLimit.Start(time);
	}

	public void StopFightingTime()
	{
		if (false == m_timerFightingLimit.IsActive())
		{
			return;
		}
		
		m_timerFightingLimit.Stop();
	}

	/// <summary>
	/// Order matters here: StateOnFinish and StateOnStart read m_state, not their parameters. So
	/// the finish hook sees the old state, the start hook sees the new one, and handlers are told
	/// only after setup is done.
	/// </summary>
	private void ChangeState(eFightingState newState)
	{
		eFightingState oldState = m_state;

		StateOnFinish(oldState, newState);
		{
			m_state = newState;
		}
		StateOnStart(oldState, newState);
		
		CallEventHandler(m_fightingStateChange.Set(oldState, newState));
	}

	/// <summary>
	/// Ready clears all per-cast progress. Nibbling rolls the peck count, which is 0 after a nice
	/// cast. Fighting starts the time limit from the shared m_timeToFightingFail, which
	/// FightingNote sets, and starts the first target pattern. Result stops every timer.
	/// </summary>
	private void StateOnStart(eFightingState oldState, eFightingState newState)
	{		
		if (m_state == eFightingState.Ready)
		{
			m_currentDistance = 0;
			m_castingDistance = 0;

			m_currBittingCount = 0;
            m_currBadCount = 0;

            m_isAlreadyCrazy = false;

			StopTimerAndEffect();

			m_prevRemainFightingTime = -1;
		}
		else if (m_state == eFightingState.Casting)
		{
			m_timerNibbling.Stop();
		}
        else if (m_state == eFightingState.Nibbling)
        {
            if (GUIManager.GetInstance().m_playUI.m_isNiceCasting == true)
            {
                m_maxBittingCount = 0;
            }
            else
            {
                m_maxBittingCount = UnityEngine.Random.Range(FightingSystemConst.m_BittingCountMin, FightingSystemConst.m_BittingCountMax);
            }

			m_timerBiting.Start(FightingSystemConst.m_timeToBite);
        }
		else if (m_state == eFightingState.Biting)
		{
            m_timerHooking.Start();
		}
        else if (m_state == eFightingState.WaitForFighting)
        {
            m_timerHooking.Stop();
        }
        else if (m_state == eFightingState.Fighting)
        {
            // 낚시 시간.
            m_timerFightingLimit.Start(FightingSystemConst.m_timeToFightingFail);

            m_timerStartTargetPattern.Stop();
            m_timerStartTargetPattern.Start(FightingSystemConst.m_timeToCreateTargetPatten);
        }
        else if (m_state == eFightingState.Result)
        {
        	StopTimerAndEffect();
        }
        else if (m_state == eFightingState.Error)
        {
        }
	}

	private void StateOnFinish(eFightingState oldState, eFightingState newState)
	{		
		if (m_state == eFightingState.Ready)
		{
		}
		else if (m_state == eFightingState.Casting)
		{
		}
        else if (m_state == eFightingState.Nibbling)
        {
        }
		else if (m_state == eFightingState.Biting)
		{
		}
        else if (m_state == eFightingState.WaitForFighting)
        {
        }
        else if (m_state == eFightingState.Fighting)
        {
        }
        else if (m_state == eFightingState.Result)
        {
        }
        else if (m_state == eFightingState.Error)
        {
        }
	}

	/// <summary>
	/// Runs each frame. In Casting it waits for the bite timer to trigger. In Nibbling each trigger
	/// plays a peck and restarts the timer until the peck count is reached, then bites. In Biting
	/// it fails after 2 seconds, with the timer held while the tutorial is touching.
	/// </summary>
	private void StateOnGoing()
	{
		if (m_state == eFightingState.Ready)
		{
		}
		else if (m_state == eFightingState.Casting)
        {
            if (true == m_timerNibbling.IsTriggered())
            {
                m_timerNibbling.Stop();
                // The state changes before NibblingOn is sent, so handlers already see Nibbling.
                ChangeState(eFightingState.Nibbling);
                CallEventHandler(m_fightingNibblingOn);
            }
		}
        else if (m_state == eFightingState.Nibbling)
        {
            if (true == m_timerBiting.IsTriggered())
            {
				if (m_currBittingCount >= m_maxBittingCount)
                {
                    Biting();
                }
                else
                {
					m_currBittingCount++;

                    // 쪼는 소리 출력...
                    GameManager.GetInstance().FishBite_Punch();

                    m_timerBiting.Stop();

					m_timerBiting.Start(FightingSystemConst.m_timeToBite);
                }
            }
		}
		else if (m_state == eFightingState.Biting)
        {
            if( TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_NIBBLING) || 
                TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_WAIT))
            {
                m_timerHooking.Reset();
            }

            if (m_timerHooking.GetTimeFromTrigger() > 2.0f)
            {
                ProcHookingFail();
            }
		}
		else if (m_state == eFightingState.WaitForFighting)
		{
		}
        else if (m_state == eFightingState.Fighting)
        {
			if (m_timerFightingLimit.IsActive())
			{
				// Casting truncates, so 49.7 seconds becomes 49; the result is checked once per
				// whole-second change and on every frame after the value reaches 0.
				int remainTime = (int)m_timerFightingLimit.GetTimeRemain();
                if (0 == remainTime || m_prevRemainFightingTime != remainTime)
				{
					CheckResult();

                    m_prevRemainFightingTime = remainTime;
                }
			}
        }
		else if (m_state == eFightingState.Result)
		{
		}
        else if (m_state == eFightingState.Error)
        {
        }
	}

	/// <summary>
	/// Sends the result before entering Result, which stops every timer. It returns true on success
	/// or while the fight goes on, and false on either failure.
	/// </summary>
	private bool CheckResult() 
    {
        if (true == m_optCheckResult)
	    {
            RESULT result = CheckFightingResult();

            if (result == RESULT.OK)
            {
                ProcResultSuccess();

                CallEventHandler(m_fightingResult.Set(result));

                ChangeState(eFightingState.Result);
                
                return true;
            }
            else if (result == RESULT.FAIL_BAD_COUNT)
            {
                CallEventHandler(m_fightingResult.Set(result));

                ChangeState(eFightingState.Result);

                return false;
            }
            else if (result == RESULT.FAIL_OVER_TIME)
            {
                CallEventHandler( m_fightingResult.Set( result ) );

                ChangeState(eFightingState.Result);

                return false;
            }
        }
		
		return true;
    }
}
