/// <summary>
/// The fight's tuning, shared by FightingSystemCasual, TargetUI, FightingNote, GameManager and the
/// debug panel of FightingSystemManager. All values are static, so a change (the debug panel,
/// FightingNote's pattern, the size bands of FightingSystemCasual) holds for every later fight.
/// The m_debug* and m_dbg_* values are used only while Global.Debugging is set.
/// </summary>
public static class FightingSystemConst
{
	// note boxes: 0 .. m_targetMax-1; the tutorial moves the fish from box 0 to box 8.
	public static int		m_targetMax					= 9;
	public static int		m_targetLevel				= 4;
	// how far from a box's centre a tap counts, as a part of half a box (1 = the box's edge).
	public static float		m_targetBoxGoodZone			= 0.8f;
	public static float		m_targetBoxPerfectZone		= 0.3f;
	public static int		m_maxBlackholeCount			= 2;

	// the fish's random moves: iTween time of one move, and the number of stops between the two ends.
	public static float		m_speedGrabLow				= 1.5f;
	public static float		m_speedGrabHigh				= 1.0f;
	public static float		m_currSpeedGrab				= m_speedGrabLow;
	public static bool		m_isOneWayMove				= false;
	public static int		m_grabMoveStage				= 5;

	// timers (seconds). FightingNote sets m_timeToFightingFail from the fish's pattern.
	public static float		m_timeToBite				= 2.0f;
	public static int		m_BittingCountMin			= 1;
	public static int		m_BittingCountMax			= 4;
	public static float		m_timeToFightingFail		= 50f;
	public static float		m_timeToStartMoveGrab		= 1.0f;
	public static float		m_timeToCreateTargetPatten	= 1.0f;
	public static float		m_timeToRefreshTargetPatten	= 3.0f;

	// stun, poison and time-up: default time plus const * sqrt(rate * 10 - resist).
	public static float		m_stunDefaultTime			= 2.0f;
	public static float		m_stunConst					= 0.1f;
	public static float		m_poisonDefaultTime			= 5.0f;
	public static float		m_poisonConst				= 0.1f;
	public static float		m_timeUpDefaultTime			= 5.0f;
	public static float		m_timeUpConstLow			= 10f;
	public static float		m_timeUpConstHigh			= 14f;

	// the anesthetic works on fish of this rarity and above.
	public static uint		m_anestheticEnableRareDo	= 1;

	// the last result, shown by the debug panel.
	public static string	m_fightingMsg				= string.Empty;

	// debug settings
	public static bool		m_isUseDebugSetting			= false;
	public static float		m_attackPoint				= 10f;
	public static float		m_criticalAttackPoint		= 20f;
	public static float		m_debugCriticalPercent		= 10f;
	public static int		m_debugStunRate				= 10;
	public static int		m_debugStunResistRate		= 0;
	public static int		m_debugStunMin				= 1;
	public static int		m_debugStunMax				= 10;
	public static float		m_debugStunTime				= 3.0f;
	public static int		m_debugPoisonRate			= 10;
	public static int		m_debugPoisonResistRate		= 0;
	public static int		m_debugPoisonDamage			= 5;
	public static float		m_debugPoisonMin			= 4f;
	public static float		m_debugPoisonMax			= 6f;
	public static float		m_debugPoisonTime			= 5.0f;
	public static int		m_debugTimeAddRate			= 10;
	public static int		m_debugTimeAddResistRate	= 0;
	public static int		m_debugFishHP				= 100;
	public static int		m_debugFishAttackRate		= 30;
	public static int		m_debugFishAttackPoint		= 10;
	public static int		m_debug_life				= 3;
	public static string	m_fightingFishName			= string.Empty;
	public static float		m_fightingFishSize			= 50f;
	public static int		m_fightingFishRare			= 1;

	// the dummy fish of Fish._DebugGetDummy
	public static int		m_dbg_fishID				= 1;
	public static float		m_dbg_fishSize				= 30f;
	public static bool		m_dbg_fishBig				= false;
	public static bool		m_dbg_fishResult			= true;
}
