/*
 * Holds one pattern's tuning for the fight's target and grab movement, and turns it into concrete
 * moves. SetDefault or Set fills the tuning values, and Init then rolls the first turn count and
 * pause count. During the fight, GetNextMoveIndex, GetPauseTime and GetMoveSpeed each read that
 * tuning plus the running counters m_currTurnCount and m_noteCountPause. Both SetDefault and Set
 * also write the shared static FightingSystemConst.m_timeToFightingFail, which the fight's time
 * limit reads.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FightingNote
{
	/// <summary>
	/// When true, Set records only the pattern number and keeps every tuning value already held.
	/// </summary>
	public bool m_useDebugSetting;
	public SecInt m_noteCountStart;
	public SecInt m_noteCountMax;
	public SecInt m_noteCountCreate;
	public SecInt m_startIndex;
	public SecInt m_turnCountInit;
    public SecInt m_turnCountChangeRange;
	public SecInt m_grabSpeed;
	public SecInt m_grabSpeedChangeRange;
	public SecInt m_noteCountPauseInit;
	public SecInt m_noteCountPauseChangeRange;
	public SecFloat m_timePause;
	public SecFloat m_timePauseChangeRange;
    public SecInt m_rateDirectionChange;
    public SecInt m_rateDirectionChangeRange;
    public SecInt m_rateMissBonus;
    public SecInt m_patternType;
    public SecInt m_rateBlackHole;
    public SecFloat m_minTimeBlackHole;
    public SecFloat m_maxTimeBlackHole;
    public SecInt m_rateRecoveryHPBlackHole;
    public SecInt m_fishAttackRate;
    public SecInt m_fishAttackMin;
    public SecInt m_fishAttackMax;
    public SecFloat m_fishHPScale;
	
	/// <summary>
	/// Minimum length Set needs from the pattern list; Set reads exactly this many entries.
	/// </summary>
	const int m_patternCount = 25;
	/// <summary>
	/// Twenty values falling by 0.02 from 0.5 to 0.12, so a higher index gives a smaller value;
	/// GetMoveSpeed clamps its index into 0..19.
	/// </summary>
	float[] m_speedGrabMove = new float[20]{ 0.5f, 0.48f, 0.46f, 0.44f, 0.42f, 0.4f, 0.38f, 0.36f, 0.34f, 0.32f, 0.3f, 0.28f, 0.26f, 0.24f, 0.22f, 0.2f, 0.18f, 0.16f, 0.14f, 0.12f };

	/// <summary>
	/// Moves still left before the next pause; GetPauseTime counts it down and rerolls it.
	/// </summary>
	public int m_noteCountPause = 10;

	public int m_currMoveCount;
	public int m_currTurnCount;

	/// <summary>
	/// Stays -1 until Set is called.
	/// </summary>
	public int m_patternNumber = -1;
	/// <summary>
	/// Last move length that GetNextMoveIndex used.
	/// </summary>
	public int m_nextMoveAmount;

	public void SetDefault()
	{
		m_noteCountStart = 2;
		m_noteCountMax = 8;
		m_noteCountCreate = 70;
		m_startIndex = 0;
		m_turnCountInit = 3;
        m_turnCountChangeRange = 4;
		m_grabSpeed = 5;
		m_grabSpeedChangeRange = 0;
		m_noteCountPauseInit = 5;
		m_noteCountPauseChangeRange = 4;
		m_timePause = 0.5f;
		m_timePauseChangeRange = 0.3f;
		m_rateDirectionChange = 0;
        m_rateDirectionChangeRange = 0;
        m_rateMissBonus = 2;
        FightingSystemConst.m_timeToFightingFail = 50f;
        m_patternType = 0;
        m_rateBlackHole = 100;
        m_minTimeBlackHole = 10;
        m_maxTimeBlackHole = 10;
        m_rateRecoveryHPBlackHole = 5;
        m_fishAttackRate = 0;
        m_fishAttackMin = 0;
        m_fishAttackMax = 0;
        m_fishHPScale = 1;
    }

	/// <summary>
	/// Rolls the starting counters from the tuning; Unity's integer Random.Range excludes its upper
	/// bound.
	/// </summary>
	public void Init()
	{
        int range = m_turnCountChangeRange;

        // With init 3 and range 4, Random.Range(0, 4) gives 0..3, so the turn count is 3..6; a
        // range of 0 always gives 0.
        m_currTurnCount = m_turnCountInit + Random.Range(0, range);
        m_noteCountPause = m_noteCountPauseInit + Random.Range(0, m_noteCountPauseChangeRange);
	}

	/// <summary>
	/// Loads a pattern from a flat float list in a fixed order; integer fields are cast from float,
	/// which truncates toward zero.
	/// </summary>
	public void Set(int patternID, List<float> vecPattern)
	{
        m_patternNumber = patternID;

        // A list shorter than 25 leaves every tuning value unchanged apart from the pattern
        // number.
        if(vecPattern.Count < m_patternCount)
        {
            return;
        }		

		for (int i = 0; i < vecPattern.Count; i++)
		{
		}

        if (m_useDebugSetting == true)
        {
            return;
        }

		int pattern_index = 0;
        m_noteCountStart = (int)vecPattern[pattern_index++];
        m_noteCountMax = (int)vecPattern[pattern_index++];
        m_noteCountCreate = (int)vecPattern[pattern_index++];
        m_startIndex = (int)vecPattern[pattern_index++];
        m_turnCountInit = (int)vecPattern[pattern_index++];
		
        m_turnCountChangeRange = (int)vecPattern[pattern_index++];
	
        m_grabSpeed = (int)vecPattern[pattern_index++];
        m_grabSpeedChangeRange = (int)vecPattern[pattern_index++];
		
        m_noteCountPauseInit = (int)vecPattern[pattern_index++];
        m_noteCountPauseChangeRange = (int)vecPattern[pattern_index++];
		
        m_timePause = vecPattern[pattern_index++];
        m_timePauseChangeRange = vecPattern[pattern_index++];
		
        m_rateDirectionChange = (int)vecPattern[pattern_index++];
        m_rateDirectionChangeRange = (int)vecPattern[pattern_index++];
		
        m_rateMissBonus = (int)vecPattern[pattern_index++];

        // Writes a static value shared by every instance, not a field of this pattern.
        FightingSystemConst.m_timeToFightingFail = vecPattern[pattern_index++];

        m_patternType = (int)vecPattern[pattern_index++];
        m_rateBlackHole = (int)vecPattern[pattern_index++];
        m_minTimeBlackHole = vecPattern[pattern_index++];
        m_maxTimeBlackHole = vecPattern[pattern_index++];
        m_rateRecoveryHPBlackHole = (int)vecPattern[pattern_index++];

        m_fishAttackRate = (int)vecPattern[pattern_index++];
        m_fishAttackMin = (int)vecPattern[pattern_index++];
        m_fishAttackMax = (int)vecPattern[pattern_index++];
        m_fishHPScale = vecPattern[pattern_index++];
	}

	public int GetStartIndex()
	{
        return (int)m_startIndex;
	}

    /// <summary>
    /// Returns the index the grab should move to: the current index plus or minus the turn count,
    /// clamped into 0..m_targetMax-1. For example, from index 2 moving left by 4, the result is
    /// clamped to 0.
    /// </summary>
    public int GetNextMoveIndex(int currIndex, MoveSide currMoveSide)
    {
        m_nextMoveAmount = m_currTurnCount;

        // A turn count of 0 would give a move of no length, so a new count is rolled first.
        if (0 == m_nextMoveAmount)
        {
            //턴이동한 수가 0이면 턴 이동방향, 턴 이동수를 다시 구해준다
            ArrivedTurnIndex();

            m_nextMoveAmount = m_currTurnCount;
        }

        //현재 이동중인 인덱스가 이상하다면 인덱스를 변경해 준다.
        if (0 > currIndex)
        {
            //인덱스가 -라면 다시 처음부터..
            currIndex = 0;
        }
        else if (FightingSystemConst.m_targetMax <= currIndex)
        {
            //인덱스가 최대보다 같거나 크다면 다시 맨뒤...
            currIndex = FightingSystemConst.m_targetMax - 1;
        }

        int nextIndex = 0;
        if (MoveSide.eRight == currMoveSide)
        {
            nextIndex = currIndex + m_nextMoveAmount;

            if (FightingSystemConst.m_targetMax <= nextIndex)
            {
                nextIndex = FightingSystemConst.m_targetMax - 1;
            }
        }
        else
        {
            nextIndex = currIndex - m_nextMoveAmount;

            if (0 > nextIndex)
            {
                nextIndex = 0;
            }
        }

        return nextIndex;
    }

	/// <summary>
	/// Counts the moves just made against m_noteCountPause and returns 0 until it reaches zero or
	/// below. For example, with 5 left, a move of 3 returns 0; a second move of 3 reaches -1,
	/// rerolls the count and returns a pause.
	/// </summary>
	public float GetPauseTime(int currMoveAmount)
	{
		int currPause = m_noteCountPause;
		m_noteCountPause -= currMoveAmount;

		if (0 >= m_noteCountPause)
		{
			int randNoteCountRange = Random.Range(0, m_noteCountPauseChangeRange);

            m_noteCountPause = m_noteCountPauseInit + randNoteCountRange;

			// The float range becomes tenth-second steps: a range of 0.3 gives 3, so the roll is
			// 0..3 and, with a base of 0.5, the pause is 0.5 to 0.8.
			int pauseTimeRandRange = (int)((float)m_timePauseChangeRange * 10.0f);
			int pauseTimeRand = Random.Range(0, pauseTimeRandRange + 1);
			float pauseTime = (float)pauseTimeRand * 0.1f;
			float result = m_timePause + pauseTime;

            if (Global.Debugging)
            {
                if (true == Global.isTriggerFightingPause)
                {
					Time.timeScale = 0;
                }
            }

            return result;
		}

		//pause time 아직 조건 채워지지 않았음.
		return 0.0f;
	}
	
	/// <summary>
	/// Picks a table entry: m_grabSpeed plus a roll of 0..m_grabSpeedChangeRange, where the upper
	/// bound is included because of the +1. For example, speed 5 with range 0 gives index 5, which
	/// is 0.4.
	/// </summary>
	public float GetMoveSpeed()
	{
        int speedRange = Random.Range(0, m_grabSpeedChangeRange + 1);
        int speedIndex = m_grabSpeed + speedRange;

        // While the anesthetic is active, the user's speed stat lowers the index, which gives a
        // larger table value.
        if (FightingSystemManager.GetInstance().IsAnestheticEnable() == true)
        {
            //마취제 효과.
            speedIndex -= GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.MachSpeed);
        }

        // Clamping keeps the index in the table even when the anesthetic makes it negative or the
        // tuning makes it too large.
        if (0 > speedIndex)
        {
            speedIndex = 0;
        }
        else if (m_speedGrabMove.Length <= speedIndex)
        {
            speedIndex = m_speedGrabMove.Length - 1;
        }

        float result = m_speedGrabMove[speedIndex];

        return result;
	}

	public bool IsTurnDirection()
	{
		return false;
	}

	/// <summary>
	/// Rerolls the turn count in the same way Init does, but caps it at m_targetMax.
	/// </summary>
	public void ArrivedTurnIndex()
	{
        int range = m_turnCountChangeRange;

        m_currTurnCount = m_turnCountInit + Random.Range(0, range);

        if (m_currTurnCount > FightingSystemConst.m_targetMax)
        {
            m_currTurnCount = FightingSystemConst.m_targetMax;
        }
	}

	/// <summary>
	/// Overwrites every table entry, so every speed index then gives the same value.
	/// </summary>
	public void _DebugSetSpeed(float speed)
	{
		for (int ii = 0; ii < m_speedGrabMove.Length; ++ii)
		{
			m_speedGrabMove[ii] = speed;
		}
	}

	public float _DebugGetSpeed()
	{
		return m_speedGrabMove[0];
	}

	public float _DebugGetSpeed(int index)
	{
		return m_speedGrabMove[index];
	}

	public void _DebugSetSpeed(int index, float speed)
	{
		m_speedGrabMove[index] = speed;
	}
}
