/*
 * Drives the gameplay HUD from a single prefab instance that Load or _DebugLoad creates and Unload
 * destroys. Awake hides its buttons, guides, hit effects and casting gauge, and callers switch
 * them on. The casting gauge is the main flow: CastingGaugeStart picks a random target arc and
 * starts a 10 second limit timer, and iTween swings the bar back and forth through oncomplete
 * callbacks. CastingGaugePress freezes the bar, compares it with the target, then starts a short
 * wait timer. Update polls both CElapse timers each frame and reports either a failed cast or a
 * cast start, nice or not, to GUIManager.
 */
using UnityEngine;
using System.Collections;

public class PlayUI : MonoBehaviourEx
{
	[HideInInspector]
	public MonoBehaviour m_scriptToInvoke;
	
	public UIButton m_buttonCasting;
	public UIButton m_buttonHooking;
	public UIButton m_buttonHit;
	public GameObject m_buttonRedCasting;
	public GameObject m_buttonRedHit;
	public GameObject m_buttonRedHitStun;
	public GameObject m_buttonRedHitFighting;

	public GameObject m_hookingGuide;
	public SpriteText m_hookingGuideText;
	
	public GameObject m_hitGuide;
	public SpriteText m_hitGuideText;

	public GameObject m_hit;
	public GameObject m_hitBig;
	public GameObject m_hitBoss;
	public GameObject m_hitEffectZzan;

	public GameObject m_shadowZoomCamera;
	
	public GameObject m_hookingTimmingEffect;

	public GameObject m_niceCastingEffect;
	public GameObject m_castingNiceEffectText;
	
	public GameObject m_castingGauge;
	public GameObject m_castingGaugeBG;
	public GameObject m_castingGaugeBar;
	public GameObject m_castingGaugeNiceArea;
	public GameObject m_castingGaugeNiceEffect;
	/// <summary>
	/// Set by CastingGaugePress and passed to GUIManager.CastingStart when the wait timer fires.
	/// </summary>
	public bool       m_isNiceCasting = false;
	/// <summary>
	/// Compared against quaternion z components, not degrees, so the tolerance in degrees depends
	/// on where the target sits.
	/// </summary>
	public float      m_niceAreaSize = 0.057f;
	/// <summary>
	/// Seconds for one half swing, from 0 to -m_castingGaugeBarMoveAmount or back.
	/// </summary>
	public float      m_castingGaugeBarSpeed = 1.5f;
	/// <summary>
	/// Degrees the bar swings on z; with 140 the bar sweeps 0 to -140, which covers every target
	/// angle InitCastingGauge can pick.
	/// </summary>
	public float      m_castingGaugeBarMoveAmount = 140;
	/// <summary>
	/// Started for 10 seconds by CastingGaugeStart; if it triggers before a press, Update reports a
	/// failed cast.
	/// </summary>
	private CElapse   m_timerCastingLimit = new CElapse();
	/// <summary>
	/// Delay between a press and the cast start: 1.0 second after a nice press and 0.2 seconds
	/// otherwise.
	/// </summary>
	private CElapse   m_timerWaitCastingGauge = new CElapse();
	
	public GameObject m_timeOutText;
	public GameObject m_competitionFinishedText;
	public GameObject m_RetryStart;
	public GameObject m_RetryCount1;
	public GameObject m_RetryCount2;
	public GameObject m_RetryCount3;
	private Curtain   m_curtain;
	
	public GameObject m_zoomCameraEffectRoot;
	public GameObject m_effectAnesthetic;
	public GameObject m_effectReinforce;
	public GameObject m_effectEnergy;
	public GameObject m_effectLuckyPaste;

	/// <summary>
	/// Shared instance; Load returns it unchanged when already set, and only Unload clears it.
	/// </summary>
	static PlayUI m_instance = null;

	/// <summary>
	/// Every element starts hidden. Only m_zoomCameraEffectRoot is null-checked, so the other
	/// references must be assigned in the prefab.
	/// </summary>
	private void Awake()
	{
		m_buttonCasting.gameObject.SetActiveRecursively(false);
		m_shadowZoomCamera.gameObject.SetActiveRecursively(false);
		
		m_hookingTimmingEffect.gameObject.SetActiveRecursively(false);
		
		m_castingGauge.SetActiveRecursively(false);
		
		m_castingNiceEffectText.SetActiveRecursively(false);
		m_niceCastingEffect.gameObject.SetActiveRecursively(false);
		m_buttonRedCasting.gameObject.SetActiveRecursively(false);
		m_buttonRedHit.gameObject.SetActiveRecursively(false);
		m_buttonRedHitStun.gameObject.SetActiveRecursively(false);
		m_buttonRedHitFighting.gameObject.SetActiveRecursively(false);
		
		m_timeOutText.gameObject.SetActiveRecursively(false);
		m_hookingGuide.gameObject.SetActiveRecursively(false);
		m_competitionFinishedText.gameObject.SetActiveRecursively(false);
		m_hitGuide.gameObject.SetActiveRecursively(false);
		m_hitGuideText.gameObject.SetActiveRecursively(false);
		m_RetryStart.gameObject.SetActiveRecursively(false);
		m_RetryCount1.gameObject.SetActiveRecursively(false);
		m_RetryCount2.gameObject.SetActiveRecursively(false);
		m_RetryCount3.gameObject.SetActiveRecursively(false);
		if(m_zoomCameraEffectRoot) m_zoomCameraEffectRoot.SetActiveRecursively(false);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(m_timerCastingLimit.IsActive()){
			// Each frame that either tutorial casting point is touched, the limit timer is reset
			// before the trigger check below.
			if(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1) ||
				TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2_WAIT)){
				m_timerCastingLimit.Reset();
			}
			// StopCastingGauge stops both timers, so a failure is reported only once and no cast
			// start follows.
			if(m_timerCastingLimit.IsTriggered()){
				GUIManager.GetInstance().CastingFailed();
				StopCastingGauge();
			}
		}
		
		if(m_timerWaitCastingGauge.IsActive()){
			if(m_timerWaitCastingGauge.IsTriggered()){
				// Stopping the wait timer makes this fire once. Stopping the limit timer keeps a
				// late limit trigger from reporting a failure after the cast has started.
				m_timerWaitCastingGauge.Stop();
				if(m_timerCastingLimit.IsActive()){
					m_timerCastingLimit.Stop();
				}
				GUIManager.GetInstance().CastingStart(m_isNiceCasting);
			}
		}
	}
	
#region LoadUnload
	/// <summary>
	/// Works like Load but leaves the UI unparented and wires the buttons and CAlign components to
	/// any MonoBehaviour and camera passed in.
	/// </summary>
	public static PlayUI _DebugLoad(MonoBehaviour mono,Camera cam) {
		if(null == m_instance) {
			Object obj = Resources.Load("Prefab/GamePlayScene/PlayUI");
			GameObject objNew = (GameObject)Object.Instantiate(obj);
			m_instance = objNew.GetComponent<PlayUI>();
			m_instance.transform.parent = null;
			// With no parent, this local position is also the world position.
			m_instance.transform.localPosition = new Vector3(599.5313f, -318.8438f, 867.3685f); 
			
			m_instance.m_buttonCasting.scriptWithMethodToInvoke = mono;
			m_instance.m_buttonHooking.scriptWithMethodToInvoke = mono;
			m_instance.m_buttonHit.scriptWithMethodToInvoke = mono;
			
			m_instance.m_scriptToInvoke = mono;
			
			CAlign[] aligns = objNew.GetComponentsInChildren<CAlign>();
			foreach(CAlign align in aligns) {
				align.SetCamera(cam);
			}
		}
		return m_instance;
	}

	/// <summary>
	/// Parents the UI under mgr.m_GUI, routes button presses to mgr, and aligns every CAlign child
	/// to mgr.m_GUICamera.
	/// </summary>
	public static PlayUI Load(GUIManager mgr) {
		if(null == m_instance) {
			Object obj = Resources.Load("Prefab/GamePlayScene/PlayUI");
			GameObject objNew = (GameObject)Object.Instantiate(obj);
			m_instance = objNew.GetComponent<PlayUI>();
			m_instance.transform.parent = mgr.m_GUI.transform;
			m_instance.transform.localPosition = new Vector3(599.5313f, -318.8438f, 867.3685f); 
			
			m_instance.m_buttonCasting.scriptWithMethodToInvoke = mgr;
			m_instance.m_buttonHooking.scriptWithMethodToInvoke = mgr;
			m_instance.m_buttonHit.scriptWithMethodToInvoke = mgr;
			
			m_instance.m_scriptToInvoke = mgr;
			
			Camera cam = mgr.m_GUI.GetComponentInChildren<Camera>();
			CAlign[] aligns = objNew.GetComponentsInChildren<CAlign>();
			foreach(CAlign align in aligns) {
				align.SetCamera(mgr.m_GUICamera);
			}
		}
		return m_instance;
	}
	
	/// <summary>
	/// Clearing the instance makes the next Load instantiate a fresh prefab.
	/// </summary>
	public static void Unload() {
		if(null != m_instance) {
			Object.Destroy(m_instance.gameObject);
			m_instance = null;
		}
	}
#endregion
	
	public void Show(bool show) {
		CastingShow(show);
		HookingShow(show);
		Hit_Show(show);
		// Hit effects are only hidden here; Show(true) never shows them.
		if(!show) {
			HideHitEffect();
		}
	}

	// hit effect
	public void HideHitEffect () {
		m_hit.gameObject.SetActiveRecursively(false);
		m_hitBig.gameObject.SetActiveRecursively(false);
		m_hitBoss.gameObject.SetActiveRecursively(false);
		m_hitEffectZzan.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Returns the length in seconds of the shown hit animation, so callers can wait for it. When
	/// connected, the choice is boss, then big, then normal; offline always shows the normal hit.
	/// Each chosen object needs an Animation with a clip.
	/// </summary>
	public float ShowHitEffect () {
		float hitEffectLifetime = 0F;
		
		if(NetFish.instance.IsConnected()) {
			if( FishManager.GetInstance().IsBossFish() ){
				m_hitBoss.gameObject.SetActiveRecursively(true);
				
				Animation ani = m_hitBoss.GetComponent<Animation>();
				hitEffectLifetime = ani.clip.length;
			}else if( FishManager.GetInstance().IsBigFish() ){
				m_hitBig.gameObject.SetActiveRecursively(true);
				
				Animation ani = m_hitBig.GetComponent<Animation>();
				hitEffectLifetime = ani.clip.length;
			}else{
				m_hit.gameObject.SetActiveRecursively(true);
				
				Animation ani = m_hit.GetComponent<Animation>();
				hitEffectLifetime = ani.clip.length;
			}

			m_hitEffectZzan.gameObject.SetActiveRecursively(true);
		}
		else {
			m_hit.gameObject.SetActiveRecursively(true);
			m_hitEffectZzan.gameObject.SetActiveRecursively(true);

			Animation aniZzan = m_hit.GetComponent<Animation>();
			hitEffectLifetime = aniZzan.clip.length;
		}
		
		return hitEffectLifetime;
	}

	public void ShowHitZzanEffect () {
		StartCoroutine(_showHitZzanEffect());
	}
	
	/// <summary>
	/// Shows the extra hit effect for one second. With overlapping calls, an earlier coroutine can
	/// hide it before a later one's second is up.
	/// </summary>
	IEnumerator _showHitZzanEffect () {
		m_hitEffectZzan.gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(1F);
		
		m_hitEffectZzan.gameObject.SetActiveRecursively(false);
	}

	public void HideHitZzanEffect () {
		m_hitEffectZzan.gameObject.SetActiveRecursively(false);
	}
	
	public void ShowRunaway (bool isShow) {
	}
	
	void InitCastingGauge () {
        m_castingGauge.active = true;
        m_castingGaugeBG.active = true;
        m_castingGaugeBar.gameObject.SetActiveRecursively(true);
        m_castingGaugeNiceArea.active = true;
        
        // Range with ints excludes the upper bound, so randomAngle is 0 to 134. For example, 60
        // gives z = 300, the same as -60, which lies inside the bar's 0 to -140 sweep.
        int randomAngle = UnityEngine.Random.Range(0,135);
        Vector3 rot = m_castingGaugeNiceArea.transform.localEulerAngles;
		rot.z = 360 - randomAngle;
        
		m_castingGaugeNiceArea.transform.localEulerAngles = rot;
        // The bar always starts its swing from rest at 0.
        m_castingGaugeBar.transform.localEulerAngles = Vector3.zero;

	// The nice effect stays hidden until a press lands inside the nice area.
	m_castingGaugeNiceEffect.active = false;
	}

	public void CastingGaugeStart () {
		InitCastingGauge();
		CastingGaugeMoveRightSide();
		// The limit timer starts only after the gauge is set up and the first swing is under way.
		m_timerCastingLimit.Start(10);
	}
	
	void CastingGaugeMoveRightSide () {
		SoundManager.GetInstance().Stop("fish_gauge_down");
		SoundManager.GetInstance().Play("fish_gauge_up",true,false,false);
		
		Hashtable ht = new Hashtable();
		ht["time"] = m_castingGaugeBarSpeed;
        ht["easetype"] = "linear";
		// iTween calls this method by name on oncompletetarget, so renaming OnCompleteRightSide or
		// OnCompleteLeftSide breaks the loop.
		ht["oncomplete"] = "OnCompleteRightSide";
		ht["oncompletetarget"] = this.gameObject;
        ht["z"] = -m_castingGaugeBarMoveAmount;
        
        // Right and left swings call each other on completion, so the bar moves back and forth
        // until CastingGaugePress calls iTween.Stop.
        iTween.RotateTo(m_castingGaugeBar.gameObject, ht);
	}
	
	void OnCompleteRightSide () {
		CastingGaugeMoveLeftSide();
	}

	void CastingGaugeMoveLeftSide () {
		SoundManager.GetInstance().Stop("fish_gauge_up");
		SoundManager.GetInstance().Play("fish_gauge_down",true,false,false);
		
		Hashtable ht = new Hashtable();
		ht["time"] = m_castingGaugeBarSpeed;
        ht["easetype"] = "linear";
		ht["oncomplete"] = "OnCompleteLeftSide";
		ht["oncompletetarget"] = this.gameObject;
        ht["z"] = 0;
        iTween.RotateTo(m_castingGaugeBar.gameObject, ht);
	}
	
	public void CastingGaugePress () {
		if(m_timerCastingLimit.IsActive()){
			m_timerCastingLimit.Stop();
		}
		
		// Disabling the button blocks a second press while the wait timer runs.
		CastingEnable (false);
		
		SoundManager.GetInstance().Stop("fish_gauge_down");
		SoundManager.GetInstance().Stop("fish_gauge_up");
		
        // Stopping the tween freezes the bar where it was pressed, so the rotation read below is
        // the pressed position.
        iTween.Stop(m_castingGaugeBar.gameObject);
		
		// 숫자처리의 이유로 절대값을 쓰지
		float curValue = Mathf.Abs(m_castingGaugeBar.transform.localRotation.z);
		float niceValue = Mathf.Abs(m_castingGaugeNiceArea.transform.localRotation.z);
		
		// For a rotation of a degrees about z, localRotation.z is sin(a/2). For example, a target
		// at 300 (-60) gives |sin(-30°)| = 0.5 and a bar at -55 gives 0.4617, a difference of
		// 0.038, which is within 0.057, so the press is nice.
		float check = Mathf.Abs(curValue - niceValue);
		if(check <= m_niceAreaSize) {
			SoundManager.GetInstance().Play("fish_gauge_succe",false,false,false);
			
            m_isNiceCasting = true;
            m_castingGaugeNiceEffect.active = true;
			StartCoroutine(StartNiceCastingEffect());
			
			// The longer wait leaves time for StartNiceCastingEffect to play before GUIManager
			// starts the cast.
			m_timerWaitCastingGauge.Start(1.0f);
		}
		else {
            m_isNiceCasting = false;
			m_timerWaitCastingGauge.Start(0.2f);
			
			// A normal press moves the camera here, and a nice press moves it in
			// StartNiceCastingEffect with the fast variant.
			GameManager.GetInstance().offsetCamera.SetHookingPosition();
		}
	}

	IEnumerator StartNiceCastingEffect () {
		m_castingNiceEffectText.gameObject.SetActiveRecursively(false);
		m_niceCastingEffect.gameObject.SetActiveRecursively(true);
		m_castingNiceEffectText.gameObject.SetActiveRecursively(true);
		
		GameManager.GetInstance().offsetCamera.SetHookingPositionFast();
		ShowHitZzanEffect();
		
		// Without an Animation component, m_niceCastingEffect stays active after this coroutine
		// ends.
		Animation ani = m_niceCastingEffect.GetComponent<Animation>();
		if(ani != null) {
			yield return new WaitForSeconds(ani.clip.length);
			m_niceCastingEffect.gameObject.SetActiveRecursively(false);
		}
		
		yield return null;
	}
	
	void OnCompleteLeftSide () {
		CastingGaugeMoveRightSide();
	}

	/// <summary>
	/// Hides the gauge and silences its sounds. It also stops both timers, so Update reports
	/// neither a failure nor a cast start afterwards.
	/// </summary>
	public void StopCastingGauge () {
		SoundManager.GetInstance().Stop("fish_gauge_down");
		SoundManager.GetInstance().Stop("fish_gauge_up");
		
		if(m_timerWaitCastingGauge.IsActive()){
			m_timerWaitCastingGauge.Stop();
		}
		if(m_timerCastingLimit.IsActive()){
			m_timerCastingLimit.Stop();
		}
		
		m_castingGauge.gameObject.SetActiveRecursively(false);
	}
	
	public void CastingShow(bool show) {
		m_buttonCasting.gameObject.SetActiveRecursively(show);
	}
	public void Hit_Show(bool show) {
		m_buttonHit.gameObject.SetActiveRecursively(show);
	}
	
	public void CastingEnable(bool enable) {
		// NORMAL accepts presses and DISABLED blocks them, as CastingGaugePress relies on.
		if(enable) {
			m_buttonCasting.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		else {
			m_buttonCasting.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}
	
	public void HookingShow(bool show) {
		m_buttonHooking.gameObject.SetActiveRecursively(show);
	}
	
	public void ShowHookingTimmingEffect (bool show) {
		if(show) {
			m_hookingTimmingEffect.gameObject.SetActiveRecursively(true);
		}
		else {
			m_hookingTimmingEffect.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ShowTimeOver (bool show) {
		m_timeOutText.gameObject.SetActiveRecursively(show);
	}

	public void ShowCastingGuide (bool show) {
		m_buttonRedCasting.gameObject.SetActiveRecursively(show);
	}

	public void ShowHitGuide (bool show) {
		// Switching the red hit button off first makes a show call re-activate it even when it is
		// already visible.
		m_buttonRedHit.gameObject.SetActiveRecursively(false);
		m_buttonRedHit.gameObject.SetActiveRecursively(show);
	}

	public void ShowFightingHitGuide (bool show) {
		m_buttonRedHitFighting.gameObject.SetActiveRecursively(show);
	}
	
	public void ShowHookingGuide (bool show) {
		if(show) {
			StartCoroutine(_showHookingGuide());
		}
		else {
			m_hookingGuide.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// The guide sets its text, waits one frame, then hides itself once its animation clip has
	/// played. It needs an Animation with a clip.
	/// </summary>
	IEnumerator _showHookingGuide () {
		m_hookingGuide.gameObject.SetActiveRecursively(true);
		m_hookingGuideText.Text = GameString.strHookingGuide;
		
		yield return null;
		
		Animation ani = m_hookingGuide.GetComponent<Animation>();
		yield return new WaitForSeconds(ani.clip.length);
		
		m_hookingGuide.gameObject.SetActiveRecursively(false);
		
		yield return null;
	}

	public void ShowHitBalloonGuide (bool show) {
		if(show) {
			StartCoroutine(_showHitBalloonGuide());
		}
		else {
			m_hitGuide.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Like the hooking guide, but it reads the clip length without waiting a frame first.
	/// </summary>
	IEnumerator _showHitBalloonGuide () {
		m_hitGuide.gameObject.SetActiveRecursively(true);
		m_hitGuideText.Text = GameString.strHitGuideText;
		
		Animation ani = m_hitGuide.GetComponent<Animation>();
		yield return new WaitForSeconds(ani.clip.length);
		
		m_hitGuide.gameObject.SetActiveRecursively(false);
		
		yield return null;
	}
	
	public void ShowZoomCameraEffect (bool show, ZoomCameraEffeect type, bool isUpper) {
		// The root toggles every effect at once; the switch below changes only the requested type,
		// and the others keep their own state.
		m_zoomCameraEffectRoot.active = show;
		Vector3 pos = new Vector3(0,0,-5);
		
		if(isUpper) {
			// isUpper lifts the effect 45 units above the default (0, 0, -5). The lucky paste
			// effect is never repositioned.
			pos.y += 45;
		}
		
		switch(type) {
		case ZoomCameraEffeect.eLuckyPaste:
			m_effectLuckyPaste.gameObject.SetActiveRecursively(show);
			break;
		case ZoomCameraEffeect.eAnesthetic:
			m_effectAnesthetic.gameObject.SetActiveRecursively(show);
			m_effectAnesthetic.transform.localPosition = pos;
			break;
		case ZoomCameraEffeect.eEnergy:
			m_effectEnergy.gameObject.SetActiveRecursively(show);
			m_effectEnergy.transform.localPosition = pos;
			break;
		case ZoomCameraEffeect.eReinforce:
			m_effectReinforce.gameObject.SetActiveRecursively(show);
			m_effectReinforce.transform.localPosition = pos;
			break;
		}
	}
}
