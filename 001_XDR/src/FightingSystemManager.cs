/*
 * Bridges the fishing game's fight logic to the rest of the game. It is a scene singleton that
 * owns one FightingSystemCasual, ticks it every frame and exposes it through thin wrappers. The
 * fight system reports state changes and results as FightingEvent messages through
 * FightingCallback, which turns them into GameManager and GUIManager calls. The rest of the game
 * drives the fight by calling Casting, CastingEnd, Hooking and the target-press methods, and calls
 * ReadyFightingSystem to reset between fights. When Global.ShowDebugWindow is set, OnGUI draws
 * IMGUI windows that read and overwrite live tuning values in FightingSystemConst and the note UI.
 */
using UnityEngine;

public class FightingSystemManager : MonoBehaviour {

	/// <summary>
	/// Makes Init run only once, so Start and an earlier direct call to Init cannot create two
	/// fight systems or subscribe the callback twice.
	/// </summary>
	private bool isInitilize;

	/// <summary>
	/// The fight state machine. Init creates it and Release sets it to null. Only GetFightingState,
	/// GetFightingFish and GetFishHP check for null; every other wrapper dereferences it, so call
	/// them only between Init and Release.
	/// </summary>
	protected FightingSystemCasual m_fightingSystem;

	/// <summary>
	/// Cleared by ReadyFightingSystem at the start of each fight. Nothing else in this class reads
	/// it.
	/// </summary>
	public bool m_isPauseTimeOutCheck;

	/// <summary>
	/// Set in the inspector and copied into the fight system by Init. After that the debug window
	/// toggles the fight system's own copy, not this field.
	/// </summary>
	public bool m_optCheckResult;

	public Font m_font;
	
	private bool m_isShowDebugSetting;
	private bool m_isShowDebugInfo;
	private bool m_isShowDebugSettingNote;
	private bool m_isShowDebugPlayer;
	private bool m_isShowDebugSpeedSetting;
	private bool m_isShowDebugStun;
	
	/// <summary>
	/// Positions and sizes of the four debug windows. OnGUI stores the rect that GUI.Window returns
	/// back into these fields, so a dragged window keeps its place across frames.
	/// </summary>
	private Rect m_windowRect = new Rect (10f, 50f, 350f, 1200f);
	private Rect m_windowRectNote = new Rect (300f, 50f, 320f, 1200f);
	private Rect m_windowRectSpeedSet = new Rect (620f, 50f, 200f, 1000f);
	private Rect m_windowRectStun = new Rect (200f, 100f, 250f, 600f);

	/// <summary>
	/// Treated as a flag: any non-zero value makes GetFightingLimitTime report m_pauseTime in place
	/// of the live timer. ReadyFightingSystem resets it to zero.
	/// </summary>
	private SecInt m_isPauseFightingTime;
	private SecFloat m_pauseTime;

	/// <summary>
	/// Cached result of the scene lookup in GetInstance.
	/// </summary>
	private static FightingSystemManager _inst = null;
	/// <summary>
	/// Finds the scene object named exactly "FightingSystemManager" on the first call and caches
	/// its component. Returns null while no object has that name, and it tries the lookup again on
	/// each later call until the object exists. If the object has no FightingSystemManager
	/// component, null is cached and the lookup repeats on the next call.
	/// </summary>
	public static FightingSystemManager GetInstance() {
		// 인스턴스가 null인 경우
		if(_inst == null) {
			if (GameObject.Find("FightingSystemManager") == null) {
				return null;
			}
			_inst = GameObject.Find("FightingSystemManager").GetComponent<FightingSystemManager>();
		} 
		// 싱글톤 오브젝트 반환
		return _inst;
	}

	void Start () {

		Init ();
	}

	/// <summary>
	/// The order matters. GameManager is initialised before the fight system exists, the event
	/// handler is attached before the fight system's Init and Ready run, and the miss limit is set
	/// last from GameManager's life counts.
	/// </summary>
	public void Init (){

		if (isInitilize == true) {
			return;
		}

		isInitilize = true;

		// Debug master fish data is loaded and printed only when there is no network connection
		// and debugging is on. A connected session does nothing here.
		if( NetFish.instance.IsConnected() == true ) {
		} else {
			if(Global.Debugging == true) {
				FishData._DebugSetMaster();
				FishData._DebugPrintMaster();
			}
		}
		
		GameManager.GetInstance().Init ();
		
		m_fightingSystem = new FightingSystemCasual ();
		// Subscribing before Init and Ready means any event those calls raise already reaches
		// FightingCallback.
		m_fightingSystem.m_EventHandler += new FightingSystemCasualDelegate (FightingCallback);

		m_fightingSystem.m_optCheckResult = m_optCheckResult;
		
		m_fightingSystem.Init ();
		// The system is put into the Ready state right away, so the first cast can start without
		// calling ReadyFightingSystem.
		m_fightingSystem.Ready ();

		if (Global.Debugging == true) {
			// In debug builds the player spec is refreshed after the fight system is ready.
			GameGlobal.me.UpdateSpec();
		}
		SetMaxMissCountToDefaultMax();
	}

	/// <summary>
	/// The miss limit is the fighting life count plus the tutorial life count. For example, 3 + 2
	/// gives a limit of 5 misses. Calling this again discards any extra allowance that MissBonus or
	/// SetMaxMissCount added.
	/// </summary>
	public void SetMaxMissCountToDefaultMax() {
		m_fightingSystem.m_maxBadCount = GameManager.GetInstance().GetFightingLifeCount();
		m_fightingSystem.m_maxBadCount += GameManager.GetInstance().GetTutorialLifeCount();
	}

	/// <summary>
	/// Does nothing while updates are globally disabled or after Release. Otherwise it advances the
	/// fight system once per frame, and any events it raises are handled by FightingCallback before
	/// OnInput runs.
	/// </summary>
	void Update () {

		if(Global.isUpdateDisable == true) {
			return;
		}
		
		if (m_fightingSystem == null) {
			return;
		}

		m_fightingSystem.Update ();

		OnInput ();
	}

	/// <summary>
	/// Drops the fight system. From then on Update stops ticking and the null-checked getters
	/// return their defaults. Init will not rebuild it, because isInitilize stays true.
	/// </summary>
	public void Release() {
		m_fightingSystem = null;
	}

	// GUI Debug
	void OnGUI() {
		// Each toggle sits at a fixed screen spot and shows its window when checked. Window IDs 0
		// to 3 are distinct so IMGUI can track each window separately.
		if (Global.ShowDebugWindow == false) {
			return;
		}

		m_isShowDebugSetting = GUI.Toggle (new Rect (10f, 80f, 150f, 30f), m_isShowDebugSetting, "Show Debug Setting");
		
		if(m_isShowDebugSetting) {
			m_windowRect = GUI.Window(0, m_windowRect, _DebugSettingWindow, "Debug Setting");
		}

		m_isShowDebugSettingNote = GUI.Toggle (new Rect (10f, 120f, 250f, 30f), m_isShowDebugSettingNote, "Critical-TimeUp-Blackhole");
		
		if(m_isShowDebugSettingNote) {
			m_windowRectNote = GUI.Window(1, m_windowRectNote, _DebugSettingWindowNote, "Critical-TimeUp-Blackhole");
		}

		m_isShowDebugInfo = GUI.Toggle (new Rect (150f, 80f, 200f, 30f), m_isShowDebugInfo, "Show Debug Info");
		
		if(m_isShowDebugInfo) {
			// The info panel is drawn directly as labels, not inside a GUI.Window, so it cannot be
			// dragged.
			_DebugFightingSystemInfo ();
		}

		m_isShowDebugSpeedSetting = GUI.Toggle (new Rect (10f, 180f, 150f, 30f), m_isShowDebugSpeedSetting, "Show Speed Setting");
		
		if(m_isShowDebugSpeedSetting) {
			m_windowRectSpeedSet = GUI.Window(2, m_windowRectSpeedSet, _DebugSettingWindowSpeed, "Speed setting");
		}

		m_isShowDebugStun = GUI.Toggle (new Rect (10f, 210f, 150f, 30f), m_isShowDebugStun, "Stun & Poison Setting");
		
		if(m_isShowDebugStun) {
			m_windowRectStun = GUI.Window(3, m_windowRectStun, _DebugSettingWindowStun, "Stun & Poison Setting");
		}
	}

	private void OnInput() {
		
		if (m_fightingSystem.m_state == eFightingState.Ready) {
			
		} else if (m_fightingSystem.m_state == eFightingState.Casting) {
			
		} else if (m_fightingSystem.m_state == eFightingState.Nibbling) {
			
		} else if (m_fightingSystem.m_state == eFightingState.Biting) {
			
		} else if (m_fightingSystem.m_state == eFightingState.Fighting) {
			
		}
	}
	
	/// <summary>
	/// Dispatches on the exact runtime type of the message, because typeof(X) == GetType() fails
	/// for subclasses of X. Unmatched event types are ignored. ret is never assigned, so the
	/// handler always returns null to the fight system.
	/// </summary>
	private FightingEventReturn FightingCallback(FightingEvent msg) {

		FightingEventReturn ret = null;
		
		if (typeof(FightingStateChange) == msg.GetType ()) {
			FightingStateChange data = (FightingStateChange)msg;
			
			// Only a return to Ready from Fighting ends a fight in GameManager. Entering Ready
			// from any other state has no effect here.
			if(data.m_newState == eFightingState.Ready) {
				if(data.m_oldState == eFightingState.Fighting) {
					GameManager.GetInstance().FightingEnd();
				}
				
			} else if(data.m_newState == eFightingState.Casting) {
				
				// CastingBegin is called only while the system still reports Casting, so a state
				// that changes again before this runs does not start a cast with a stale fish.
				if(m_fightingSystem.m_state == eFightingState.Casting) {
					GameManager.GetInstance().CastingBegin(m_fightingSystem.m_fishFighting);
				}
				
			} else if(data.m_newState == eFightingState.Nibbling) {
				
			} else if(data.m_newState == eFightingState.Biting) {
				
			} else if(data.m_newState == eFightingState.Fighting) {
				GameManager.GetInstance().FightingBegin();
			}

		} else if (typeof(FightingNibblingReady) == msg.GetType()) {

			// A nibble-ready event is what lets the player hook.
			GameManager.GetInstance().EnableHooking();
		} else if (typeof(FightingNibblingOn) == msg.GetType()) {

		} else if (typeof(FightingBitingResult) == msg.GetType()) {

			FightingBitingResult ret2 = (FightingBitingResult)msg;

			// Only a successful bite is forwarded. A failed bite sends nothing.
			if(ret2.m_result == true) {
				GameManager.GetInstance().SetBite();
			}

		} else if (typeof(FightingHookingResult) == msg.GetType()) {

			FightingHookingResult hooking = (FightingHookingResult)msg;

			if(hooking.m_result == true) {
				// On success, the numeric hooking type is cast to eHookingResult and passed to
				// GameManager along with the success.
				GameManager.GetInstance().HookingSuccess((eHookingResult)hooking.m_type);
			} else {
				GameManager.GetInstance().HookingFail();
			}
			
		} else if (typeof(FightingHPChanged) == msg.GetType()) {
			
			// Each HP change plays the player's reeling action before the new HP values are pushed
			// to GameManager.
			FightingHPChanged hpChanged = (FightingHPChanged)msg;
			GameManager.GetInstance().GetPlayer().Reeling();

			GameManager.GetInstance().SetHP(hpChanged.m_currHP, hpChanged.m_totalHP);

		} else if (typeof(FightingResult) == msg.GetType()) {
			
			FightingResult result = (FightingResult)msg;

			// Only three result codes map to GameManager calls: OK (success), FAIL_BAD_COUNT (too
			// many misses) and FAIL_OVER_TIME (timer ran out). Any other code is ignored.
			if(result.m_result == FightingSystemCasual.RESULT.OK) {
				
				GameManager.GetInstance().FightingResultSuccess();
				
			} else if(result.m_result == FightingSystemCasual.RESULT.FAIL_BAD_COUNT) {
				GameManager.GetInstance().FightingResultFailStart();
				
			} else if(result.m_result == FightingSystemCasual.RESULT.FAIL_OVER_TIME) {
				GameManager.GetInstance().FightingTimeOver();
			}
		} else if (typeof(FightingCrazy) == msg.GetType()) {

			// FightingCrazy triggers the limit-time warning effect in the GUI.
			GUIManager.GetInstance().FightingLimitTimeWarningPlay();
		}
		
		return ret;
	}

	
	/// <summary>
	/// Converts a tension on a 0 to 100 scale into the 0 to 1 fraction the bar expects. For
	/// example, 75 becomes 0.75.
	/// </summary>
	private void UpdateTensionBar(float tension) {
		float t = tension / 100f;
		GUIManager.GetInstance().SetTensionBar (t);
	}


	// Util Methods

	public float GetCastingDistance() {
		return m_fightingSystem.m_castingDistance;
	}

	/// <summary>
	/// Distance is taken from GameManager, not from the fight system, unlike
	/// GetCurrectFightingDistance.
	/// </summary>
	public float GetDistanceFishAndPlayer() {
		return GameManager.GetInstance().GetDistanceFishAndPlayer();
	}
	
	public float GetCurrectFightingDistance() {
		return m_fightingSystem.m_currentDistance;
	}

	/// <summary>
	/// Starts a cast for the given fish at the given distance. The Casting state change this may
	/// raise is handled in FightingCallback.
	/// </summary>
	public void Casting(Fish fish, float distance) {
		m_fightingSystem.Casting (fish, distance);
	}

	/// <summary>
	/// Finishing the cast moves the fight system into nibbling.
	/// </summary>
	public void CastingEnd() {
		m_fightingSystem.Nibbling();
	}

	/// <summary>
	/// Safe to call at any time: returns None once the fight system has been released.
	/// </summary>
	public eFightingState GetFightingState() {
		if (m_fightingSystem == null) {
			return eFightingState.None;
		}
		return m_fightingSystem.m_state;
	}

	public void Hooking() {
		m_fightingSystem.Hooking ();
	}

	public void HookingRetry() {
		m_fightingSystem.HookingRetry ();
	}

	/// <summary>
	/// Throws if no fish is being fought, because m_fishFighting is read without a null check.
	/// </summary>
	public _FISH_MAST GetFightingFishSpec() {
		return m_fightingSystem.m_fishFighting.m_fishMaster;
	}
	
	/// <summary>
	/// Returns null after Release, and also whenever the fight system holds no fish. The
	/// resist-rate getters and IsAnestheticEnable below depend on this value being non-null.
	/// </summary>
	public Fish GetFightingFish() {
		if (m_fightingSystem == null) {
			return null;
		}
		return m_fightingSystem.m_fishFighting;
	}

	/// <summary>
	/// Resets for a new fight. The system goes back to Ready, the fight conditions are reset, the
	/// miss limit returns to its default, and the pause flags are cleared.
	/// </summary>
	public void ReadyFightingSystem() {
		m_fightingSystem.Ready ();
		m_fightingSystem.InitFightingContition();
		SetMaxMissCountToDefaultMax ();
		m_isPauseFightingTime = 0;
		m_isPauseTimeOutCheck = false;
	}

	public void AddFightingTime(int addTime) {
		m_fightingSystem.AddFightingTime(addTime);
	}

	/// <summary>
	/// Priority order: the running timer wins, then the paused value, then 0. The running value is
	/// truncated to whole seconds, so 12.7 seconds remaining is reported as 12.
	/// </summary>
	public float GetFightingLimitTime() {
		if( m_fightingSystem.m_timerFightingLimit.IsActive() ) {
			return (int)m_fightingSystem.m_timerFightingLimit.GetTimeRemain();
		} else if( m_isPauseFightingTime != 0) {
			return m_pauseTime;
		}
		return 0f;
	}
	
	/// <summary>
	/// Before forwarding the hit to the fight system, the damage is added to the session's
	/// total-damage statistic and the attack counter is incremented.
	/// </summary>
	public void TargetPressSuccess(float ap) {
		GameManager.GetInstance().m_netGameInfo.fTotalDamage += ap;
		GameManager.GetInstance().m_netGameInfo.nAttackCount++;
		m_fightingSystem.TargetPressSuccess(ap);
	}

	/// <summary>
	/// Returns whatever the fight system returns for a missed press.
	/// </summary>
	public bool TargetPressFail() {
		return m_fightingSystem.TargetPressFail();
	}

	public bool FishAttack(int attackCount) {
		return m_fightingSystem.FishAttack (attackCount);
	}

	public void GrabArrivedTargetPosition() {
		m_fightingSystem.GrabArrivedTargetPosition ();
	}

	public int GetCurrentMissCount() {
		return m_fightingSystem.m_currBadCount;
	}

	/// <summary>
	/// Truncates the cached HP. For example, 41.9 is returned as 41.
	/// </summary>
	public int GetCurrFightingFishHP() {
		return (int)m_fightingSystem.m_cachedFishHP;
	}
	
	/// <summary>
	/// Raises the miss limit by one for the rest of the fight. ReadyFightingSystem and
	/// SetMaxMissCountToDefaultMax undo this.
	/// </summary>
	public void MissBonus() {
		m_fightingSystem.m_maxBadCount += 1;
	}

	public int GetMaxMissCount() {
		return m_fightingSystem.m_maxBadCount;
	}

	public void SetMaxMissCount(int count) {
		m_fightingSystem.m_maxBadCount = count;
	}

	public void ChangeToFighting() {
		m_fightingSystem.ChangeToFighting ();
	}

	/// <summary>
	/// Returns the live HP, or 0 after Release. GetCachedFishHP reads a separate cached field.
	/// </summary>
	public float GetFishHP() {
		if (m_fightingSystem == null) {
			return 0f;
		}
		
		return m_fightingSystem.m_currFishHP;
	}
	
	public void SetFishHP(float hp) {
		m_fightingSystem.m_currFishHP = hp;
	}

	public float GetCachedFishHP() {
		return m_fightingSystem.m_cachedFishHP;
	}
	
	// Debug GUI
	
	public int m_debugFishHP = 100;
	/// <summary>
	/// Draws read-only labels stacked at baseY + pivot * row, with the state line one row above
	/// baseY. Row 3 is left empty. The label text colour is switched to black for these labels, and
	/// the saved alignment and colour are restored at the end.
	/// </summary>
	public void _DebugFightingSystemInfo() {
		Color color = new Color (0f, 0f, 0f);
		TextAnchor currt = GUI.skin.label.alignment;
		Color currc = GUI.skin.label.normal.textColor;
		
		float baseX = 260f;
		float baseY = 100f;
		float width = 460f;
		float pivot = 24f;
		
		GUI.skin.label.normal.textColor = color;
		
		GUI.Label (new Rect (baseX, baseY - 20f, width, pivot), "State = " + m_fightingSystem.m_state.ToString ());
		
		// Both the fish and its type data must exist before the names and rarity are read.
		// Otherwise only an empty "Fish =" label is drawn.
		if (m_fightingSystem.m_fishFighting != null && m_fightingSystem.m_fishFighting.m_fishTypeMaster != null) {
			GUI.Label (new Rect (baseX, baseY, width + 200, pivot), "Fish = " + m_fightingSystem.m_fishFighting.m_fishTypeMaster.strFishName + ", size = " + m_fightingSystem.m_fishFighting.m_size + ", rare = " + m_fightingSystem.m_fishFighting.m_fishTypeMaster.nRareRatio + ", HP = " + (float)m_fightingSystem.m_currFishHP + " isBig = " + m_fightingSystem.m_fishFighting.m_big );
		} else {
			GUI.Label (new Rect (baseX, baseY, width + 200, pivot), "Fish = ");
		}

		if (m_fightingSystem.m_fishFighting != null) {
			GUI.Label (new Rect(baseX, baseY + pivot * 1, width + 200, pivot), "Bitting = " + m_fightingSystem.m_currBittingCount + ", Total = " + m_fightingSystem.m_maxBittingCount);
		} else {
			GUI.Label (new Rect(baseX, baseY + pivot * 1, width + 200, pivot), "Bitting = ");		
		}

		// The countdown shows the raw remaining time without truncation, unlike
		// GetFightingLimitTime.
		if (m_fightingSystem.m_timerFightingLimit.IsActive()) {
			GUI.Label (new Rect(baseX, baseY + pivot * 2, width, pivot), "Fighting Time Countdown = " + m_fightingSystem.m_timerFightingLimit.GetTimeRemain() );
		} else {
			GUI.Label (new Rect(baseX, baseY + pivot * 2, width, pivot), "Fighting Time Countdown = ");
		}
		
		GUI.Label (new Rect (baseX, baseY + pivot * 4, width, pivot), "Grab Speed = " + FightingSystemConst.m_currSpeedGrab + ", Target Count = " + m_fightingSystem.m_targetCount + ",  Pattern Num = " + GUIManager.GetInstance().m_targetUI.m_currPatternNum + ", Direction = " + m_fightingSystem.m_isTargetFishDoubleSide);

		GUI.Label (new Rect (baseX, baseY + pivot * 5, width, pivot), "Message = " + FightingSystemConst.m_fightingMsg);
		GUI.Label (new Rect (baseX, baseY + pivot * 6, width, pivot), "Index  0 1 2 3 4 5 6 7 8 ");
		
		string str = "active ";
		
		// Builds one line with the active flag of every note slot, in the order that lines up with
		// the index header above it.
		for (int i = 0; i < GUIManager.GetInstance().m_targetUI.m_noteActive.Length; i++) {
			str = str + " " + GUIManager.GetInstance().m_targetUI.m_noteActive[i]; 
		}
		
		GUI.Label (new Rect (baseX, baseY + pivot * 7, width, pivot), str);
		GUI.Label (new Rect (baseX, baseY + pivot * 8, width, pivot), "Fish Turn Count = " + (int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountPauseInit + " Curr = " + GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountPause);

		GUI.skin.label.alignment = currt;
		GUI.skin.label.normal.textColor = currc;
	}
	
	/// <summary>
	/// Each field follows the same pattern every frame: show the current value as text, read back
	/// what the user typed, and write it to the setting if the text is not empty. Clearing a field
	/// therefore leaves the setting unchanged. Text that cannot be parsed makes float.Parse or
	/// int.Parse throw during OnGUI. The skin font and label colour are switched for this window.
	/// </summary>
	void _DebugSettingWindowNote(int windowID) {
		string textValue = string.Empty;
		string strBuffer = string.Empty;
		
		int baseX1 = 230;
		int baseX2 = 100;
		
		Color color = new Color (1f, 1f, 1f);
		
		int height = 30;
		
		TextAnchor prevAnchor = GUI.skin.label.alignment;
		Color prevColor = GUI.skin.label.normal.textColor;
		Font prevFont = GUI.skin.font;
		
		GUI.skin.font = m_font;
		GUI.skin.label.normal.textColor = color;
		
		GUILayout.BeginArea(new Rect(10f, 20f, 300f, 1200f));
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[  Attack ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Attack Power : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_attackPoint.ToString();
		// The text field is rebuilt from the stored value each frame, so an edit takes effect the
		// moment it parses.
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_attackPoint = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		//Critical

		GUILayout.BeginHorizontal();
		GUILayout.Label("[  Critical ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Critical Attack : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_criticalAttackPoint.ToString();
		// Critical attack points are edited separately from the normal attack points above.
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_criticalAttackPoint = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Critical Percent(%) : ", GUILayout.Width(baseX1));
		
		// This critical percent is the same FightingSystemConst value that the stun window edits,
		// so a change in either window shows up in both.
		textValue = FightingSystemConst.m_debugCriticalPercent.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugCriticalPercent = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		//TimeUp

		GUILayout.BeginHorizontal();
		GUILayout.Label("[  TimeUp ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Rate : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugTimeAddRate.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			// The time-up rates are parsed as integers, so a decimal entry such as 2.5 fails to
			// parse.
			FightingSystemConst.m_debugTimeAddRate = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("     Resist rate : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugTimeAddResistRate.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugTimeAddResistRate = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Default Time : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_timeUpDefaultTime.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_timeUpDefaultTime = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("     Const High : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_timeUpConstHigh.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_timeUpConstHigh = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("     Const Low : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_timeUpConstLow.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_timeUpConstLow = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[  Blackhole ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Create rate : ", GUILayout.Width(baseX1));
		
		// The black hole creation rate and HP recovery rate are shown as integers. The min and max
		// times are edited as floats.
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateBlackHole).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateBlackHole = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     min time : ", GUILayout.Width(baseX1));
		
		textValue = ((float)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_minTimeBlackHole).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_minTimeBlackHole = (float)(float.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     max time : ", GUILayout.Width(baseX1));
		
		textValue = ((float)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_maxTimeBlackHole).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_maxTimeBlackHole = (float)(float.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("     HP recover rate : ", GUILayout.Width(baseX1));
		
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateRecoveryHPBlackHole).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateRecoveryHPBlackHole = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();

		GUILayout.EndArea();
	}


	/// <summary>
	/// Edits stun and poison tuning in FightingSystemConst with the same read-edit-write pattern as
	/// the other windows, using narrower columns. Every value except the critical rate and the stun
	/// time is parsed as an integer.
	/// </summary>
	void _DebugSettingWindowStun(int windowID)
	{
		string textValue = string.Empty;
		string strBuffer = string.Empty;

		int baseX1 = 140;
		int baseX2 = 50;

		Color color = new Color (1f, 1f, 1f);

		int height = 30;

		TextAnchor prevAnchor = GUI.skin.label.alignment;
		Color prevColor = GUI.skin.label.normal.textColor;
		Font prevFont = GUI.skin.font;

		GUI.skin.font = m_font;
		GUI.skin.label.normal.textColor = color;

		GUILayout.BeginArea(new Rect(10f, 20f, 300f, 1200f));

		GUILayout.BeginHorizontal();
		GUILayout.Label("[CRI&STUN]");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("critical rate : ", GUILayout.Width(baseX1));
		
		// Shares FightingSystemConst.m_debugCriticalPercent with the Critical section of the note
		// window.
		textValue = FightingSystemConst.m_debugCriticalPercent.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));

		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugCriticalPercent = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();


		GUILayout.BeginHorizontal();
		GUILayout.Label("stun rate : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugStunRate.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugStunRate = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("stun resist rate : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugStunResistRate.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugStunResistRate = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("stun time(float) : ", GUILayout.Width(baseX1));
		
		// Stun time is the one float field in the stun section.
		textValue = FightingSystemConst.m_stunDefaultTime.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_stunDefaultTime = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		

		GUILayout.BeginHorizontal();
		GUILayout.Label("stun attack min : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugStunMin.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugStunMin = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("stun attack max : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugStunMax.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugStunMax = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("[POISON]");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("poison rate : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugPoisonRate.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugPoisonRate = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("poison resist rate : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugPoisonResistRate.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugPoisonResistRate = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("poison damage : ", GUILayout.Width(baseX1));
		
		textValue = FightingSystemConst.m_debugPoisonDamage.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debugPoisonDamage = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		

		GUILayout.EndArea();
	}

	
	/// <summary>
	/// Lists 20 speed slots, indices 0 to 19, labelled 1 to 20. Each slot's text is read from and
	/// written back to the note UI through its debug speed accessors.
	/// </summary>
	void _DebugSettingWindowSpeed(int windowID) {
		string textValue = string.Empty;
		string strBuffer = string.Empty;
		
		int baseX1 = 30;
		int baseX2 = 50;
		
		Color color = new Color (1f, 1f, 1f);
		
		int height = 30;
		
		TextAnchor prevAnchor = GUI.skin.label.alignment;
		Color prevColor = GUI.skin.label.normal.textColor;
		Font prevFont = GUI.skin.font;
		
		GUI.skin.font = m_font;
		GUI.skin.label.normal.textColor = color;
		
		GUILayout.BeginArea(new Rect(10f, 20f, 300f, 1200f));

		// The 20 is fixed here and is not checked against how many speed entries the note UI
		// actually holds.
		for(int i=0; i<20; i++) {
			GUILayout.BeginHorizontal();
			GUILayout.Label((i+1).ToString() + " : ", GUILayout.Width(baseX1));
			
			textValue = GUIManager.GetInstance().m_targetUI.m_fightingNote._DebugGetSpeed(i).ToString();
			strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
			
			if (strBuffer.Length > 0) {
				GUIManager.GetInstance().m_targetUI.m_fightingNote._DebugSetSpeed(i, float.Parse(strBuffer));
			}
			
			GUILayout.EndHorizontal();
		}

		GUILayout.EndArea();
	}
	
	/// <summary>
	/// The main tuning window. It toggles result checking on the live fight system, then edits
	/// note-pattern settings on the note UI and fight and fish settings in FightingSystemConst. The
	/// Close button hides the window, and GUI.DragWindow makes it movable. After drawing, it
	/// restores the skin alignment, colour and font it saved on entry, so later IMGUI drawing uses
	/// the original style.
	/// </summary>
	void _DebugSettingWindow(int windowID) {
		string textValue = string.Empty;
		string strBuffer = string.Empty;
		
		int baseX1 = 230;
		int baseX2 = 100;
		
		Color color = new Color (1f, 1f, 1f);
		
		int height = 30;
		
		TextAnchor prevAnchor = GUI.skin.label.alignment;
		Color prevColor = GUI.skin.label.normal.textColor;
		Font prevFont = GUI.skin.font;
		
		GUI.skin.font = m_font;
		GUI.skin.label.normal.textColor = color;
		
		GUILayout.BeginArea(new Rect(10f, 20f, 300f, 1200f));
		
		
		GUILayout.BeginHorizontal();
		// Writes straight to the fight system's flag, bypassing m_optCheckResult on this
		// component.
		m_fightingSystem.m_optCheckResult= GUILayout.Toggle(m_fightingSystem.m_optCheckResult, "Fighting Result Check");
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Note ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Pattern Number : ", GUILayout.Width(baseX1));
		textValue = GUIManager.GetInstance().m_targetUI.m_fightingNote.m_patternNumber.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_patternNumber = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     1. Start Note Count(Ni) : ", GUILayout.Width(baseX1));
		// Settings 1 to 10 and 13 to 15 are shown through an int cast and parsed back with
		// int.Parse. Settings 11 and 12 (pause time and its range) are edited as floats.
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountStart).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountStart = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     2. Max Note Count(Nm) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountMax).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountMax = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     3. Note Create Rate(Ng) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountCreate).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountCreate = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     4. Start Point(Ps) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_startIndex).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_startIndex = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     5. Tun Count(Dpp) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_turnCountInit).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_turnCountInit = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     6. Tun Count Range(Dpr) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_turnCountChangeRange).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_turnCountChangeRange = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     7. Grab Speed(Vi) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_grabSpeed).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_grabSpeed = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     8. Grab Speed Range(Vr) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_grabSpeedChangeRange).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_grabSpeedChangeRange = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     9. Pause Count (Drp) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountPauseInit).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountPauseInit = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     10. Pause Count Range(Drr) : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountPauseChangeRange).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_noteCountPauseChangeRange = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     11. Pause Time(Tr) : ", GUILayout.Width(baseX1));
		textValue = ((float)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_timePause).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_timePause = (float)(float.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     12. Pause Time Range(Trr) : ", GUILayout.Width(baseX1));
		textValue = ((float)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_timePauseChangeRange).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_timePauseChangeRange = (float)(float.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("     13. Direction Change Rate : ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateDirectionChange).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateDirectionChange = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     14. Direction Change Rate Range: ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateDirectionChangeRange).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateDirectionChangeRange = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("     15. MissCount Up Creation Rate: ", GUILayout.Width(baseX1));
		textValue = ((int)GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateMissBonus).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			GUIManager.GetInstance().m_targetUI.m_fightingNote.m_rateMissBonus = (int)(int.Parse(strBuffer));
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ Fight ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Fighting Time (sec) : ", GUILayout.Width(baseX1));
		// Sets the fight time limit in seconds used by the fight system.
		textValue = ((float)FightingSystemConst.m_timeToFightingFail).ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));

		if (strBuffer.Length > 0) {
			FightingSystemConst.m_timeToFightingFail = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("    Life  : ", GUILayout.Width(baseX1));
		textValue = FightingSystemConst.m_debug_life.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_debug_life = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// The labels give 0.1 to 1.0 as the range for the good and perfect zones, but the input is
		// not clamped, so any number that parses is stored.
		GUILayout.Label("      Gool Area(0.1 ~ 1.0) : ", GUILayout.Width(baseX1));
		textValue = FightingSystemConst.m_targetBoxGoodZone.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_targetBoxGoodZone = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Perfect Area(0.1 ~ 1.0)  : ", GUILayout.Width(baseX1));
		textValue = FightingSystemConst.m_targetBoxPerfectZone.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_targetBoxPerfectZone = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("[ FISH ]", GUILayout.Width(baseX1));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("     3D File Name : ", GUILayout.Width(baseX1));
		// The fish name is stored as typed, with no parse, so an empty string is accepted here
		// unlike the numeric fields.
		FightingSystemConst.m_fightingFishName = GUILayout.TextField(FightingSystemConst.m_fightingFishName, GUILayout.Width(baseX2), GUILayout.Height(height));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("     Size : ", GUILayout.Width(baseX1));
		textValue = FightingSystemConst.m_fightingFishSize.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_fightingFishSize = float.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// The label gives 1 to 5 as the rarity range, but the input is not clamped.
		GUILayout.Label("     Rare(1 ~ 5) : ", GUILayout.Width(baseX1));
		textValue = FightingSystemConst.m_fightingFishRare.ToString();
		strBuffer = GUILayout.TextField(textValue, GUILayout.Width(baseX2), GUILayout.Height(height));
		
		if (strBuffer.Length > 0) {
			FightingSystemConst.m_fightingFishRare = int.Parse(strBuffer);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		// Unchecks the "Show Debug Setting" toggle, so OnGUI stops drawing this window from the
		// next frame.
		if (GUILayout.Button ("Close")) {
			m_isShowDebugSetting = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		GUI.DragWindow ();
		
		GUI.skin.label.alignment = prevAnchor;
		GUI.skin.label.normal.textColor = prevColor;
		GUI.skin.font = prevFont;
	}

	/// <summary>
	/// Decides whether an anesthetic can be used on the current fish. The fish's rarity must reach
	/// FightingSystemConst.m_anestheticEnableRareDo, the user's MachRareDo spec must be non-zero,
	/// and that spec must not exceed the rarity. For example, with a threshold of 3 and a fish of
	/// rarity 4, a spec of 2 gives true, while a spec of 5 or 0 gives false. It needs a current
	/// fish, because GetFightingFish is dereferenced without a null check.
	/// </summary>
	public bool IsAnestheticEnable() {
		uint fishRareSpec = GetFightingFish().m_fishTypeMaster.nRareRatio;
		
		if( fishRareSpec < FightingSystemConst.m_anestheticEnableRareDo ) {
			return false;
		}
		
		if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.MachRareDo) == 0 ) {
			return false;
		}
		
		if( GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.MachRareDo) <= (int)fishRareSpec ) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// The three resist getters read the current fish's type data directly, so they require an
	/// active fish and fight system, like IsAnestheticEnable.
	/// </summary>
	public float getStunResistRate() {
		Fish fish = GetFightingFish ();
		return fish.m_fishTypeMaster.fStunRegist;
	}

	public float getTimeUpResistRate() {
		Fish fish = GetFightingFish ();
		return fish.m_fishTypeMaster.fTimeupRegist;
	}

	public float getPoisonResistRate() {
		Fish fish = GetFightingFish ();
		return fish.m_fishTypeMaster.fPoisonRegist;
	}

}
