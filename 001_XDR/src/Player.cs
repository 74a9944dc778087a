using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour {
    /// <summary>
    /// RotateModel and RotateModeliTween drop requests smaller in magnitude than minRotateAmount,
    /// and clamp requests larger than maxRotateAmount to ±10000.3 (the same value written there as
    /// a literal).
    /// </summary>
    private const float minRotateAmount = 0.005f;
    private const float maxRotateAmount = 10000.3f;

    private int nextIdleNum = 2;			// idle - 다음에 올 회전 방향. (Left or Right).
    public float rotateLimit = 35.0f;		// 최대 회전 각도

    public GameObject characterModel;		// 전체 캐릭터 모델

    public GameObject m_faceModel;
    public GameObject m_hairModel;
    public GameObject m_upperModel;		// Body
    public GameObject m_lowerModel;		// Pants
    public GameObject m_rodModel;			// Weapon
    public GameObject m_rodModelRoot;

    /// <summary>
    /// Written by the action methods (Casting, IdleFighting, the pumping methods, ReelingAnimation,
    /// Landing_Fail, Idle, SetEquipMode). Update reads it only to finish a cast, and the
    /// ChangeItemPet methods read it to put new pets into equip mode.
    /// </summary>
    public ePlayerState currentState;		// 모델이 어떤 행동을 하는지.
    public bool isGamePlayMode;

    /// <summary>
    /// The Animation component on the character model. LoadCharacterModelInfo fetches it, and
    /// AnimationPlay fetches it again if it is missing. While it is null, Update returns before any
    /// clip handling.
    /// </summary>
    private Animation animationTarget = null;

    public bool isEquip = false;

    /// <summary>
    /// SetDirection updates this from the side of the character the fishing line lies on. The rod
    /// tilt is re-tweened only when this value changes.
    /// </summary>
    public eFightingFishSide fightingFishSide = eFightingFishSide.eFrontSide;
    public float angleToCalibration = 0.995f;					//값이 바르면(0.0~1.0) 해당 각도에 다다르면 강제로 각도를 조절한다.
    public float followRotateSpeed = 1.0f;						// 물고기 쪽으로 회전시키는 속도
    public float dotForFollowFish = 0.981f;						// 물고기와 캐릭터의 회전이 dotForFollowFish에 걸리면 회전시키기
    private float dotCurrFishPlayer = 1.0f;						// 캐릭터와 물고기의 각도 차이( 낮을 수록 회전 많이함 )
    public float rotateTimeForFollow = 1.0f;					// 회전에 걸리는 시간
    public bool isLooAtFish = false;
    private bool isReelingStart = false;
    /// <summary>
    /// These limits are compared with the y component of the model's local rotation quaternion, not
    /// with an angle in degrees. For a pure yaw, y = sin(angle/2), so 0.3 corresponds to about 34.9
    /// degrees. Initialize narrows or widens both limits by screen aspect.
    /// </summary>
    public float rotateLimitMax = 0.3f;								// 회전 가능 최대 각도 (y축)
    public float rotateLimitMin = -0.3f;								// 회전 가능 최소 각도 (y축)
    public float amountRodRotate = 0.1f;
    public float nearDistaneForRodAnimation = 10.0f;
    public bool isIdleAnimationRotate = true;
    private float timeToReelingAniRotate = 1.0f;				// 릴링 애니메이션때 반경 도는 시간.
    private string prevPlayerAnimation = "idle_type3";			//이전 캐릭터 애니메이션.( 회전이냐 일반 idle이냐 )
    /// <summary>
    /// IdleFighting restarts this timer each time it runs. While the timer is active, Update calls
    /// IdleFighting again whenever the timer reports triggered, so reeling clips keep being
    /// re-chosen. This continues until StopRotateFightingAnimation or Landing_Fail stops the timer.
    /// </summary>
    private CElapse timerRoateFightingAni = new CElapse();
    /// <summary>
    /// Time.time of the last idle_type2 or idle_type3 pick. IdleAnimation blocks another such pick
    /// within 1 second of it.
    /// </summary>
    private float timeRotateIdleAni;							//회전 idle 애니메이션 중복 플레이 방지. 
    /// <summary>
    /// Update sets both casting flags once per cast. Only FishingEnd clears them.
    /// </summary>
    private bool isPlayedCastingRod = false;					// 캐스팅때 소리 플레이 넣기
    private bool isPlayedCastingAnimation = false;				// 캐스팅때 애니메이션 플레이 넣기
    bool isInitialize = false;
    /// <summary>
    /// The last amount handed to DecelerationModel. Only its sign is used, to tell
    /// DecelerationModelLimitCheck which limit to watch.
    /// </summary>
    float charRotate = 0.0f;
    public bool isAnimationUpdate;
    public bool isCheckEquipInIdle;
	/// <summary>
	/// EquipDefaultItem sets this flag, and the next Update consumes it by swapping in a fixed rod
	/// id.
	/// </summary>
	bool isEquipDefaultItem = false;
    bool isOpenEye = true;

    /// <summary>
    /// Seconds until the next eye texture swap. Update counts it down, and ChangeEyeAnimation sets
    /// the next interval.
    /// </summary>
    float timeToChangeEyeAnimation = 0.0f;
    Texture2D texOpenEye = null;
    Texture2D texCloseEye = null;
    Material eyeMaterial = null;

    /// <summary>
    /// Initialize starts this timer with 2.0. IdleAnimation plays an idle voice line only after the
    /// timer reports triggered.
    /// </summary>
    CElapse  m_timerIdleSound = new CElapse();

    /// <summary>
    /// These flags make each touch animation play its voice only once. In play mode, both are
    /// cleared when either a touch clip or a dance clip ends.
    /// </summary>
    bool isMotionSoundPlayTouch = false;
    bool isMotionSoundPlayTouchDance = false;

    public uint m_attackPoint = 0;
    public uint m_criticalAttackPoint = 0;
    public uint m_criticalPercent = 0;
    public Pet m_pet = null;
    public Pet m_petSecond = null;

    bool m_isFirstEquipFailAni = true;      //처음으로 equip_fail ani 이냐
    /// <summary>
    /// Holds the item id of each part. Only the three-argument EquipItem writes it, and default
    /// parts record -1. GetEquipItemID reads it to decide what TakeOffItem(type) removes.
    /// </summary>
    public stEquipInfo equipInfo = new stEquipInfo();

    GameObject[] equipPosition = new GameObject[5];

    public float rotateForCasting = 0.0f;		// 캐스팅하기전 회전한 값

    /// <summary>
    /// Upper bound for the random reeling clip number in ReelingAnimation: Random.Range(1,
    /// REELING_TYPE_NUM + 1) yields 1 to 3.
    /// </summary>
    int REELING_TYPE_NUM = 3;

    /// <summary>
    /// Unity calls Start before the first Update. Initialize is guarded, so a ChangeItem call that
    /// ran it earlier makes this call a no-op.
    /// </summary>
    void Start(){
        Initialize();
    }
    /// <summary>
    /// Runs its body once per component. It adjusts the rotation limits to the screen, finds the
    /// character model and its parts, initializes the managers, equips the local user's items when
    /// isEquip is set, prepares blinking and starts the first idle. LoadCharacterModelInfo must
    /// come before InitEquip and InitForEyeAnimation, since both use the part fields it fills.
    /// </summary>
    void Initialize(){
        if ( isInitialize )
            return;

        isInitialize = true;

        // 기기 종횡비가 1.5:1과 다르면 캐릭터 회전 제한 각도를 조절한다.
        {
            // value is 0.3 / 1.5 = 0.2. On a 16:9 screen, aspect ≈ 1.778, gap ≈ 0.278, dev ≈
            // 0.0556, and 0.7 × dev ≈ 0.039 moves the default limits to about ±0.261. On 4:3,
            // aspect ≈ 1.333 and dev ≈ −0.033, so the limits widen to about ±0.323. Screens wider
            // than 1.5:1 therefore get a smaller turning range.
            const float store_ratio = 1.5f;
            const float boundary = 0.3f;
            float value = (boundary / store_ratio);
            float aspect = ( (float) Screen.width / (float) Screen.height );
            if( aspect != store_ratio )
            {
                float gap = aspect - store_ratio;
                float dev = gap * value;
                rotateLimitMin += (dev*0.7f);
                rotateLimitMax -= (dev*0.7f);
            }
        }

        LoadCharacterModelInfo();

        // ResourceManager is initialized before InitEquip, which loads parts through it.
        ResourceManager.GetInstance().Init();

        if ( isGamePlayMode ) {
            GameManager.GetInstance().Init();
        }
        else {
            ResourceManager.GetInstance().Init();
        }

        // The local user's slots are applied to the model only when isEquip is set; otherwise the
        // parts already in the prefab stay.
        if ( isEquip ) {
            InitEquip(GameGlobal.me);
        }

        InitForEyeAnimation();
        IdleNew();
        
        m_timerIdleSound.Start(2.0f);
    }

    /// <summary>
    /// Picks male or female face textures depending on whether the GameObject's name contains
    /// "Boy". It keeps the last face-renderer material whose name contains "Face" as the material
    /// ChangeEyeAnimation retextures. The first blink comes one second after setup. m_faceModel
    /// must already be set, which SetDefautlParts ensures when the field is empty.
    /// </summary>
    void InitForEyeAnimation() {
        timeToChangeEyeAnimation = 1.0f;

        if ( name.Contains("Boy") ) {
            texOpenEye		= (Texture2D)Resources.Load("Textures/M_Face_001");
            texCloseEye		= (Texture2D)Resources.Load("Textures/M_Face_002");
        }
        else {
            texOpenEye		= (Texture2D)Resources.Load("Textures/F_Face_001");
            texCloseEye     = (Texture2D)Resources.Load("Textures/F_Face_002");
        }

        SkinnedMeshRenderer eyeRenderer = m_faceModel.GetComponent<SkinnedMeshRenderer>();
        foreach ( Material mat in eyeRenderer.materials ) {
            if ( mat.name.Contains("Face") ) {
                eyeMaterial = mat;
            }
        }
    }

    /// <summary>
    /// Fills only part fields that are still null, by looking up children named Hair, Face, Lower,
    /// Upper and rodRoot, so parts assigned in the inspector are kept. m_rodModel is not looked up
    /// here; it is set when a rod is equipped.
    /// </summary>
    void SetDefautlParts() {
        if ( m_hairModel == null ) {
            m_hairModel 		= UtilityFunction.GetChildObject(gameObject, "Hair");
        }

        if ( m_faceModel == null ) {
            m_faceModel 		= UtilityFunction.GetChildObject(gameObject, "Face");
        }

        if ( m_lowerModel == null ) {
            m_lowerModel 		= UtilityFunction.GetChildObject(gameObject, "Lower");
        }

        if ( m_upperModel == null ) {
            m_upperModel 		= UtilityFunction.GetChildObject(gameObject, "Upper");
        }

        if ( m_rodModelRoot == null ) {
            m_rodModelRoot 		= UtilityFunction.GetChildObject(gameObject, "rodRoot");
        }
    }
    /// <summary>
    /// Drops the references to the parts, the model, the Animation and the eye textures without
    /// destroying those objects. It then releases and destroys both pets through UnloadPetAll.
    /// </summary>
    public void Release() {
        m_hairModel = null;
        m_faceModel = null;
        m_upperModel = null;
        m_lowerModel = null;
        m_rodModelRoot = null;
        m_rodModel = null;

        for ( int i = 0; i < equipPosition.Length; i++ ) {
            equipPosition[i] = null;
        }

        characterModel = null;
        animationTarget = null;

        if ( texOpenEye != null) {
            texOpenEye = null;
        }
        if ( texCloseEye != null) {
            texCloseEye = null;
        }

        UnloadPetAll();
    }
    
    /// <summary>
    /// When no animated child is found, this returns before the Animation or the parts are looked
    /// up, leaving animationTarget null, which makes Update stop before its clip handling.
    /// </summary>
    public void LoadCharacterModelInfo() {
        characterModel = UtilityFunction.GetChildAnimationObject(gameObject);
        if ( characterModel == null ) {
            return;
        }

        animationTarget = characterModel.GetComponent<Animation>();

        SetDefautlParts();
    }

    /// <summary>
    /// Hides a child named "rod" by disabling its MeshRenderer; the object itself stays active.
    /// </summary>
    void HIdeDummyObject() {

        GameObject obj = UtilityFunction.GetChildObject(gameObject, "rod");
        if ( obj != null ) {
            MeshRenderer render = obj.GetComponent<MeshRenderer>();
            if ( render != null ) {
                render.enabled = false;
            }
        }
    }

    /// <summary>
    /// Each frame this applies a pending default rod, advances blinking, re-triggers fighting
    /// idles, clamps deceleration tweens and turns the model toward the line. It then checks the
    /// first clip found playing in the else-if chain below, and moves to the next animation once
    /// that clip reaches its end (normalizedTime ≥ 1). Only one clip is handled per frame.
    /// </summary>
    void Update(){
        if ( Global.isUpdateDisable )
            return;

        // The flag is cleared before the swap, so the default rod is equipped once per
        // EquipDefaultItem call.
        if ( isEquipDefaultItem ) {
            isEquipDefaultItem = false;
            ChangeItem(eResourceType.Rod, 1000145001);
        }

        // 눈 모션 처리
        if ( timeToChangeEyeAnimation <= 0.0f ) {
            ChangeEyeAnimation();
        }
        else {
            timeToChangeEyeAnimation -= Time.deltaTime;
        }

        if ( timerRoateFightingAni.IsActive() && timerRoateFightingAni.IsTriggered() ) {
            IdleFighting();
        }

        // This runs every frame, including outside play mode. SetDirection, by contrast, returns
        // at once unless a fight is on in play mode.
        DecelerationModelLimitCheck();

        // Passing true takes the per-frame path that nudges the model by followRotateSpeed
        // degrees. The iTween-based path is not used from here.
        SetDirection(true);

        if ( animationTarget == null ) {
            return; // 씬의 로딩이 끝나지 않아 null일 경우 끝낸다.
        }

        if ( isAnimationUpdate == false ) {
            return; //캐릭터 작업 시에 전환 시킨다.
        }


        // Casting advances only in play mode. The rod sound plays once past 20% of the clip, and
        // the casting motion is shown once past 45%. At the end, the cast is stopped and reported;
        // this happens only once, because currentState moves from eCasting to eCastingEnd. Outside
        // play mode the clip just plays.
        if ( animationTarget.IsPlaying("casting") ) {
            if ( isGamePlayMode == true ) {
                if ( isPlayedCastingRod == false && animationTarget["casting"].normalizedTime >= 0.2f ) {
                    SoundManager.GetInstance().Play("fish_casting_rod", false, false, false);
                    isPlayedCastingRod = true;
                }

                if ( isPlayedCastingAnimation == false && animationTarget["casting"].normalizedTime >= 0.45f ) {
                    GameManager.GetInstance().ShowCastingMotion();
                    isPlayedCastingAnimation = true;
                }

                if ( animationTarget["casting"].normalizedTime >= 1 && currentState == ePlayerState.eCasting ) {
                    animationTarget.Stop();
                    if ( isGamePlayMode == true ) {
                        GameManager.GetInstance().CastingEnd();
                    }

                    currentState = ePlayerState.eCastingEnd;
                }
            }
        }
        else if ( animationTarget.IsPlaying("pumping_center") ) {
            // When a pump clip ends in play mode, the character returns to the plain idle if the
            // fight is still Ready, and to the reeling idle otherwise. Outside play mode it always
            // goes through IdleNew.
            if ( animationTarget["pumping_center"].normalizedTime >= 1.0f ) {
                if ( isGamePlayMode == true ) {
                    if ( GameManager.GetInstance().GetFightingState() == eFightingState.Ready ) {
                        IdleNew();
                    }
                    else {
                        IdleFighting();
                    }
                }
                else {
                    IdleNew();	
                }
            }
        }
        else if ( animationTarget.IsPlaying("pumping_left") ) {
            if ( animationTarget["pumping_left"].normalizedTime >= 1 ) {
                if ( isGamePlayMode == true ) {
                    if ( GameManager.GetInstance().GetFightingState() == eFightingState.Ready ) {
                        IdleNew();
                    }
                    else {
                        IdleFighting();
                    }
                }
                else {
                    IdleNew();
                }
            }
        }
        else if ( animationTarget.IsPlaying("pumping_right") ) {
            if ( animationTarget["pumping_right"].normalizedTime >= 1 ) {
                if ( isGamePlayMode == true ) {
                    if ( GameManager.GetInstance().GetFightingState() == eFightingState.Ready ) {
                        IdleNew();
                    }
                    else {
                        IdleFighting();
                    }
                }
                else {
                    IdleNew();
                }
            }
        }
        else if ( animationTarget.IsPlaying("idle_type1") ) {
            // With isIdleAnimationRotate false, the finished idle is stopped and nothing new
            // starts, so the model stays still until another call plays a clip.
            if ( animationTarget["idle_type1"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                if ( isIdleAnimationRotate ) {
                    IdleNew();
                }
            }
        }
        else if ( animationTarget.IsPlaying("idle_type2") ) {
            if ( animationTarget["idle_type2"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                if ( isIdleAnimationRotate ) {
                    IdleNew();
                }
            }
        }
        else if ( animationTarget.IsPlaying("idle_type3") ) {
            if ( animationTarget["idle_type3"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                if ( isIdleAnimationRotate ) {
                    IdleNew();
                }
            }
        }
        else if ( animationTarget.IsPlaying("equip_fail0") ) {
            // Equip failure clips always loop back through IdleNew, which re-checks the equipment
            // and picks the next clip.
            if ( animationTarget["equip_fail0"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                IdleNew();
            }
        }
        else if ( animationTarget.IsPlaying("equip_fail1") ) {
            if ( animationTarget["equip_fail1"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                IdleNew();
            }
        }
        else if ( animationTarget.IsPlaying("equip_fail2") ) {
            if ( animationTarget["equip_fail2"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                IdleNew();
            }
        }
        else if ( animationTarget.IsPlaying("equip_fail3") ) {
            if ( animationTarget["equip_fail3"].normalizedTime >= 1 ) {
                animationTarget.Stop();
                IdleNew();
            }
        }
        else if ( animationTarget.IsPlaying("landingfail_strong") ) {
            // The failed landing is reported to GameManager only in play mode, and only once the
            // clip has fully played. Landing_Fail stops the fighting timer, so IdleFighting cannot
            // replace this clip before then.
            if ( isGamePlayMode == true ) {
                if ( animationTarget["landingfail_strong"].normalizedTime >= 1.0f ) {
                    animationTarget.Stop();
                    // 파이팅 실패

                    GameManager.GetInstance().FightingResultFailEnd();
                }
            }
        }
        else if ( animationTarget.IsPlaying("idle_type_touch") ) {
            // The touch voice is chosen by gender: 0 plays the male line, any other value the
            // female line. It plays once, 30% into the clip.
            if ( !isMotionSoundPlayTouch && isGamePlayMode == true ) {
                if ( animationTarget["idle_type_touch"].normalizedTime >= 0.3f ) {
                    if ( GameGlobal.me.m_userInfo.nCharacterGender == 0 ) {
                        SoundManager.GetInstance().Play("fish_vo_m_touch", false, false, false);
                    }
                    else {
                        SoundManager.GetInstance().Play("fish_vo_w_touch", false, false, false);
                    }

                    isMotionSoundPlayTouch = true;
                }
            }

            // At the end of the clip in play mode, both touch flags are cleared, so the next touch
            // or dance starts fresh.
            if ( animationTarget["idle_type_touch"].normalizedTime >= 1.0f ) {
                if ( isGamePlayMode == true ) {
                    animationTarget.Stop();
                    IdleNew();
                    isMotionSoundPlayTouch = false;
                    isMotionSoundPlayTouchDance = false;
                }
            }
        }
        else if ( animationTarget.IsPlaying("idle_type_touch_dance") ) {
            // The dance branches only mark their flag, at 10% of the clip.
            if ( !isMotionSoundPlayTouchDance && isGamePlayMode == true ) {
                if ( animationTarget["idle_type_touch_dance"].normalizedTime >= 0.1f ) {
                    isMotionSoundPlayTouchDance = true;
                }
            }

            if ( animationTarget["idle_type_touch_dance"].normalizedTime >= 1.0f ) {
                if ( isGamePlayMode == true ) {
                    animationTarget.Stop();
                    IdleNew();
                    isMotionSoundPlayTouchDance = false;
                    isMotionSoundPlayTouch = false;
                }
            }
        }
        else if ( animationTarget.IsPlaying("idle_type_touch_dance2") ) {
            if ( !isMotionSoundPlayTouchDance && isGamePlayMode == true ) {
                if ( animationTarget["idle_type_touch_dance2"].normalizedTime >= 0.1f ) {
                    isMotionSoundPlayTouchDance = true;
                }
            }

            if ( animationTarget["idle_type_touch_dance2"].normalizedTime >= 1.0f ) {
                if ( isGamePlayMode == true ) {
                    animationTarget.Stop();
                    IdleNew();
                    isMotionSoundPlayTouchDance = false;
                    isMotionSoundPlayTouch = false;
                }
            }
        }
    }

    /// <summary>
    /// 평상시에 쓰이는 Idle 애니메이션. 회전이냐. 일반 Idle이냐. 장비 체크해서 실패냐
    /// </summary>
    public void IdleNew() {
        // Does nothing while FightingSystemManager reports a fight in progress, so item changes
        // during a fight leave the reeling clips alone.
        if ( FightingSystemManager.GetInstance() != null && FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Fighting ) {
            return;
        }

        // Without equipment checking, IdleAnimation picks a normal idle. With checking on, a
        // missing rod plays a rod failure clip only when no rod model is attached or the attached
        // one is the "dummy" placeholder. Missing bait, hook or line plays the other failure
        // clips. Otherwise m_isFirstEquipFailAni is re-armed, so the next rod failure first stops
        // the current clip.
        if ( isCheckEquipInIdle == false ) {
            IdleAnimation();
        }
        else {
            if ( GameGlobal.me == null ) {
                return;
            }

            ITEM_CHECK check = GameGlobal.me.CheckEquipment();
            if ( check == ITEM_CHECK.NO_ROD ) {
                if ( m_rodModel == null || (m_rodModel != null && m_rodModel.name == "dummy") ) {
                    IdleAnimationEquipCheckFail_Rod();
                }
                else {
                    IdleAnimation();
                }
            }
            else if ( check == ITEM_CHECK.NO_BAIT || check == ITEM_CHECK.NO_HOOK || check == ITEM_CHECK.NO_LINE ) {
                IdleAnimationEquipCheckFail_Others();
            }
            else {
                m_isFirstEquipFailAni = true;
                IdleAnimation();
            }
        }
    }

    /// <summary>
    /// 입질이 없을 때 IDLE 중에서 무엇을 쓸지 확인하는 함수
    /// </summary>
    void IdleAnimation() {
        // Two rolls out of three keep idle_type1, and so does any roll within 1 second of the last
        // alternate pick. On roll 0 the alternates take turns: prevPlayerAnimation starts as
        // idle_type3, so the first alternate is idle_type2, then idle_type3, and so on. The rod
        // always plays its idle_type1 clip.
        string aniName = "idle_type1";
        int rand = Random.Range(0, 3);
        if ( rand == 0 && Time.time - timeRotateIdleAni > 1.0f ) {
            if ( prevPlayerAnimation == "idle_type3" ) {
                aniName = "idle_type2";
                prevPlayerAnimation = "idle_type2";
                timeRotateIdleAni = Time.time;
                // An idle voice line numbered 1 to 4 (the upper bound of Random.Range is
                // exclusive) plays only with the idle_type2 pick. It also requires play mode, a
                // triggered idle sound timer, the GUI in eReady and no curtain.
                if ( m_timerIdleSound.IsActive() && m_timerIdleSound.IsTriggered() && isGamePlayMode && GUIManager.GetInstance() != null && GUIManager.GetInstance().GetState() == eGUIState.eReady && GameState.m_bCurtain == false ) {
                    int nVoice = Random.Range(1, 5);
                    string sound;
                    if ( GameGlobal.me.m_userInfo.nCharacterGender == 0 ) {
                        sound = "fish_vo_m_idle" + nVoice;
                    }
                    else {
                        sound = "fish_vo_w_idle" + nVoice;
                    }

                    SoundManager.GetInstance().Play(sound, false, false, false);
                }
            }
            else {
                aniName = "idle_type3";
                prevPlayerAnimation = "idle_type3";
                timeRotateIdleAni = Time.time;
            }
        }

        AnimationPlay(aniName);
        AnimationPlayRod("idle_type1");
    }

    /// <summary>
    /// Plays equip_fail1 on one roll in three and equip_fail0 otherwise. The current clip is
    /// stopped only on the first failure since the equipment was last complete; later failures
    /// crossfade into each other.
    /// </summary>
    void IdleAnimationEquipCheckFail_Rod() {
        string aniName = "equip_fail0";
        int rand = Random.Range(0, 3);
        if ( rand == 0 ) {
            aniName = "equip_fail1";
        }

        if ( m_isFirstEquipFailAni ) {
            AnimationStop();
            m_isFirstEquipFailAni = false;
        }

        AnimationPlay(aniName);
    }

    /// <summary>
    /// equip_fail3 is chosen only for a roll of 1 out of 0..4, one chance in five; every other roll
    /// keeps equip_fail2.
    /// </summary>
    void IdleAnimationEquipCheckFail_Others() {
        string aniName = "equip_fail2";
        int rand = Random.Range(0, 5);
        if ( rand == 0 ) {
            aniName = "equip_fail2";
        }
        else if ( rand == 1 ) {
            aniName = "equip_fail3";
        }

        AnimationPlay(aniName);
    }

    /// <summary>
    /// Unlike IdleNew, this variant skips the fight check and uses equip_fail1 for a missing rod
    /// without looking at the rod model. It picks equip_fail2 or equip_fail3 with even odds and
    /// sets currentState to eIdle. GameGlobal.me must be set when isCheckEquipInIdle is on.
    /// </summary>
    public void Idle() {
        string aniName = "idle_type1";
        if ( isCheckEquipInIdle ) {
            ITEM_CHECK check = GameGlobal.me.CheckEquipment();
            if ( check == ITEM_CHECK.NO_ROD ) {
                aniName = "equip_fail1";
            }
            else if ( check == ITEM_CHECK.NO_BAIT || check == ITEM_CHECK.NO_HOOK || check == ITEM_CHECK.NO_LINE ) {
                int randIdle = Random.Range(0, 2);
                if ( randIdle == 0 ) {
                    aniName = "equip_fail2";
                }
                else {
                    aniName = "equip_fail3";
                }
            }
        }

        AnimationPlay(aniName);
        AnimationPlayRod("idle_type1");

        currentState = ePlayerState.eIdle;
    }

    /// <summary>
    /// 회전하는 Idle 애니메이션
    /// </summary>
    void Idle_RotateAnimation() {

        // Indexing animationTarget returns an AnimationState, which converts to bool, so a
        // rotating clip the model lacks is skipped. The idle and equip-failure rotations flip the
        // same nextIdleNum counter, so they alternate through one shared sequence.
        if ( isCheckEquipInIdle == false ) {
            string aniName = GetRotationName("idle_type");
            if ( animationTarget[aniName] ) {
                AnimationPlay(aniName);
                AnimationPlayRod("idle_type1");
            }
        }
        else {
            ITEM_CHECK check = GameGlobal.me.CheckEquipment();
            if ( check == ITEM_CHECK.NO_ROD ) {
                AnimationPlay("equip_fail1");
            }
            else if ( check == ITEM_CHECK.NO_BAIT || check == ITEM_CHECK.NO_HOOK || check == ITEM_CHECK.NO_LINE ) {
                string aniName = GetRotationName("equip_fail");
                AnimationPlay(aniName);
                AnimationPlayRod("idle_type1");
            }
            else {
                string aniName = GetRotationName("idle_type");
                if ( animationTarget[aniName] ) {
                    AnimationPlay(aniName);
                    AnimationPlayRod("idle_type1");
                }
            }
        }
    }

    /// <summary>
    /// 회전하는 Idle 애니메이션의 화전 방향을 확인하는 함수
    /// </summary>
    /// <param name="baseName"></param>				
    /// <returns>다음 애니메이션 이름을 들고 온다.( left or right )</returns>
    string GetRotationName(string baseName) {
        // Returns baseName followed by the current number, then flips nextIdleNum between 2 and 3.
        // From the start value 2, successive calls with "idle_type" give idle_type2, idle_type3,
        // idle_type2.
        string name = baseName + nextIdleNum.ToString();
        if ( nextIdleNum == 2 ) {
            nextIdleNum = 3;
        }
        else {
            nextIdleNum = 2;
        }

        return name;
    }

    /// <summary>
    /// 파이팅 Idle 모션을 취하는 함수
    /// </summary>
    public void IdleFighting() {
        // The 1.0 timer is restarted first, so Update's next re-trigger is measured from this
        // pick. Each of reeling_type1 to reeling_type3 has a one-in-three chance. The rod gets the
        // same clip name, never the _far variant that ReelingAnimation may use.
        if ( timerRoateFightingAni.IsActive() ) {
            timerRoateFightingAni.Stop();
        }
        timerRoateFightingAni.Start(1.0f);

        string aniName = string.Empty;
        int rand = Random.Range(0, 3);
        if ( rand == 0 ) {
            aniName = "reeling_type1";
        }
        else if ( rand == 1 ) {
            aniName = "reeling_type2";
        }
        else {
            aniName = "reeling_type3";
        }

        AnimationPlay(aniName);
        AnimationPlayRod(aniName);

        currentState = ePlayerState.eIdleFishing;
    }

    public void StopRotateFightingAnimation() {
        if ( timerRoateFightingAni.IsActive() ) {
            timerRoateFightingAni.Stop();
        }
    }

    /// <summary>
    /// Setting eCasting is what lets Update end the cast when the clip finishes.
    /// </summary>
    public void Casting() {
        AnimationPlay("casting");
        AnimationPlayRod("casting");

        currentState = ePlayerState.eCasting;
    }

    /// <summary>
    /// Both the character and the rod animations are stopped first, so hooking replaces any running
    /// clip outright instead of blending with it. Reeling does nothing while this clip plays.
    /// </summary>
    public void Hooking() {
        AnimationStop();
        AnimationStopRod();

        AnimationPlay("hooking");
        AnimationPlayRod("hooking");
    }

    public void HookingFail() {
        Landing_Fail();
    }

    /// <summary>
    /// Each pump plays the matching clip on the character and the rod, tells FishManager the
    /// direction and records the state. Update returns to an idle when the clip ends, and Reeling
    /// is ignored while it plays.
    /// </summary>
    public void Pumping_left() {
        AnimationStop();

        AnimationPlay("pumping_left");
        AnimationPlayRod("pumping_left");

        FishManager.GetInstance().Pump_Left();
        currentState = ePlayerState.ePumpLeft;
    }

    public void Pumping_center() {
        AnimationStop();

        AnimationPlay("pumping_center");
        AnimationPlayRod("pumping_center");

        FishManager.GetInstance().Pump_Center();
        currentState = ePlayerState.ePumpCenter;
    }

    public void Pumping_right() {
        AnimationStop();

        AnimationPlay("pumping_right");
        AnimationPlayRod("pumping_right");

        FishManager.GetInstance().Pump_Right();
        currentState = ePlayerState.ePumpRight;
    }

    /// <summary>
    /// Refused while any pumping clip (including the _strong variants) or hooking is playing, so
    /// those clips finish. Clearing isReelingStart makes the next ReelingAnimation start fresh with
    /// reeling_type1.
    /// </summary>
    public void Reeling() {
        if ( IsPumpingAnimationPlay() ) {
            return;
        }

        if ( animationTarget.IsPlaying("hooking") ) {
            return;
        }

        isReelingStart = false;

        IdleFighting();
    }

    /// <summary>
    /// The countdown drops by Time.deltaTime on each call, so the intervals are in seconds only
    /// when this is called once a frame. The first call plays reeling_type1. After 1 second a
    /// random reeling_type1 to reeling_type3 is chosen, and a new one every 2 seconds after that.
    /// The rod uses the _far clip when the fight distance is at least nearDistaneForRodAnimation;
    /// for example, distance 12 with type 2 plays reeling_type2_far on the rod.
    /// </summary>
    public void ReelingAnimation() {
        if ( isReelingStart == false ) {
            isReelingStart = true;

            timeToReelingAniRotate = 1.0f;
            AnimationPlay("reeling_type1");
            if ( FightingSystemManager.GetInstance().GetCurrectFightingDistance() < nearDistaneForRodAnimation ) {
                AnimationPlayRod("reeling_type1");
            }
            else {
                AnimationPlayRod("reeling_type1_far");
            }
        }
        else {
            if ( timeToReelingAniRotate <= 0.0f ) {
                int reelingAniType = Random.Range(1, REELING_TYPE_NUM + 1);
                string reelingAni = "reeling_type" + reelingAniType.ToString();
                if ( reelingAni == "reeling_type1" ) {
                    AnimationPlay("reeling_type1");
                    if ( FightingSystemManager.GetInstance().GetCurrectFightingDistance() < nearDistaneForRodAnimation ) {
                        AnimationPlayRod("reeling_type1");
                    }
                    else {
                        AnimationPlayRod("reeling_type1_far");
                    }
                }
                else {
                    AnimationPlay(reelingAni);
                    if ( FightingSystemManager.GetInstance().GetCurrectFightingDistance() < nearDistaneForRodAnimation ) {
                        AnimationPlayRod(reelingAni);
                    }
                    else {
                        AnimationPlayRod(reelingAni + "_far");
                    }
                }

                timeToReelingAniRotate = 2.0f;
            }
            else {
                timeToReelingAniRotate -= Time.deltaTime;
            }
        }

        currentState = ePlayerState.eReeling;
    }

    /// <summary>
    /// 대어를 Landing 한 후 결과가 나오기 사작하는 애니메이션을 취하는 함수
    /// </summary>
    public void Landing_Success( bool isBig ) {

        // isBig chooses landing_big over landing for both the character and the rod; currentState
        // is left unchanged.
        if ( isBig ) {
            AnimationPlayRod("landing_big");
            AnimationPlay("landing_big");
        }
        else {
            AnimationPlay("landing");
            AnimationPlayRod("landing");
        }
    }

    /// <summary>
    /// Stops the fighting re-trigger timer, so Update won't replace landingfail_strong with a
    /// reeling idle. It then sets eFightingFail and plays the failure clips, and Update reports the
    /// end of the fight once the character clip finishes. HookingFail uses this same sequence.
    /// </summary>
    public void Landing_Fail() {
        if ( timerRoateFightingAni.IsActive() ) {
            timerRoateFightingAni.Stop();
        }
        currentState = ePlayerState.eFightingFail;
        AnimationStop();
        AnimationPlay("landingfail_strong");
        AnimationPlayRod("landingfail");
    }

    public void Landing_Result() {
    }

    public void Equip_Miss1() {
        ;
    }

    public void Equip_Miss2() {
        ;
    }

    public void Equip_Miss3() {
    }

    /// <summary>
    /// Defaults to normal speed with a crossfade.
    /// </summary>
    public void AnimationPlay(string aniName) {
        AnimationPlay(aniName, 1.0f, true);
    }

    /// <summary>
    /// Ignored while either dance is playing. If the model has no idle_type_touch_dance2 clip, the
    /// first dance always plays; otherwise each dance has even odds.
    /// </summary>
    public void AnimationPlayDance() {
        if ( animationTarget.IsPlaying("idle_type_touch_dance") ||
            animationTarget.IsPlaying("idle_type_touch_dance2") ) {
            return;
        }

        if ( animationTarget["idle_type_touch_dance2"] == null ) {
            AnimationPlay("idle_type_touch_dance");
            return;
        }
        else {
            int nAni = Random.Range(0, 2);
            if ( nAni == 0 ) {
                AnimationPlay("idle_type_touch_dance");
            }
            else {
                AnimationPlay("idle_type_touch_dance2");
            }
        }
    }

    public bool IsAnimationPlay(string aniName) {
        if ( animationTarget == null ) {
            return false;
        }

        return animationTarget.IsPlaying(aniName);
    }

    public void AnimationPlay(string aniName, float speed) {
        AnimationPlay(aniName, speed, true);
    }

    /// <summary>
    /// Refetches the Animation from characterModel if it is missing, and silently ignores clip
    /// names the model doesn't have. The speed is stored on the clip's state, so it lasts until the
    /// next AnimationPlay for that clip. isFade chooses CrossFade, which blends from the current
    /// clip, over an immediate Play.
    /// </summary>
    public void AnimationPlay(string aniName, float speed, bool isFade) {
        if ( animationTarget == null ) {
            animationTarget = characterModel.GetComponent<Animation>();
            if ( animationTarget == null )
                return;
        }

        if ( animationTarget[aniName] == null ) {
            return;
        }
        animationTarget[aniName].speed = speed;

        if ( isFade ) {
            animationTarget.CrossFade(aniName);
        }
        else {
            animationTarget.Play(aniName);
        }
    }

    public void AnimationStop() {
        animationTarget.Stop();
    }

    public Animation GetAnimation() {
        return animationTarget;
    }

    /// <summary>
    /// Clears the casting flags so the next cast plays its sound and motion again, then returns to
    /// idle and straightens the rod.
    /// </summary>
    public void FishingEnd() {
        AnimationStop();
        isPlayedCastingRod = false;
        isPlayedCastingAnimation = false;

        IdleNew();
        SetDirectionRod(0.0f);
    }

    /// <summary>
    /// 외부 리소스 낚시대 애니메이션
    /// </summary>
    /// <param name="ani"></param>
    public void AnimationPlayRod(string ani) {
        // Rod clips play on the rod model's own Animation component, fetched on each call, using
        // Play with no crossfade. A missing rod, component or clip is ignored; the "dummy" rod
        // object has no Animation component.
        if ( m_rodModel == null )
            return;

        // Variable type에 맞도록 캐스팅
        Animation animation = (Animation) m_rodModel.GetComponent("Animation");

        if ( animation != null && animation[ani] != null ) {
            animation.Play(ani);
        }
    }

    /// <summary>
    /// 외부 리소스 낚시대 애니메이션 중지
    /// </summary>
    public void AnimationStopRod() {
        if ( m_rodModel != null ) {
            Animation animation = (Animation) m_rodModel.GetComponent("Animation");
            if ( animation != null ) {
                animation.Stop();
            }
        }
    }

    public void SetReady() {
        AnimationPlay("idle_type1");
        AnimationPlayRod("idle_type1");
    }

    /// <summary>
    /// Works only in play mode during a fight. The direction to the fishing line is flattened onto
    /// the ground plane and normalized. Its dot with the model's forward is 1 when facing the line,
    /// and its dot with the model's right is positive when the line is to the right. Above 0.998
    /// (within about 3.6 degrees) the side counts as front.
    /// </summary>
    public void SetDirection( bool isRoughly ) {
        if ( isGamePlayMode == false ) {	// 파이팅상태는 따로 움직이게..
            return;
        }

        if ( GameManager.GetInstance().GetFightingState() != eFightingState.Fighting ) {	// 파이팅상태는 따로 움직이게..
            return;
        }

        if ( characterModel == null ) {
            Debug.LogError("Player.SetDirection() characterModel is null ");
            return;
        }

        Vector3 fishingFloatPosition = GameManager.GetInstance().fishingLinePosition.transform.position;

        Vector3 targerPos = new Vector3(fishingFloatPosition.x,
                                        fishingFloatPosition.y,
                                        fishingFloatPosition.z);

        Vector3 directionCurrentFishPlayer = targerPos - characterModel.transform.position;
        directionCurrentFishPlayer.y = 0.0f;
        directionCurrentFishPlayer.Normalize();

        // 방향
        Vector3 forward = characterModel.transform.forward;
        dotCurrFishPlayer = Vector3.Dot(directionCurrentFishPlayer, forward);

        float dotRotDir = Vector3.Dot(characterModel.transform.right, directionCurrentFishPlayer);

        // The rod tween starts only when the side changes, not on every frame the side stays the
        // same. Front sets z to 0, right to amountRodRotate and left to its negative.
        if ( dotCurrFishPlayer >= 0.998f ) {
            if ( fightingFishSide != eFightingFishSide.eFrontSide ) {
                SetDirectionRod(0);		// 낚시대 수직으로
            }

            fightingFishSide = eFightingFishSide.eFrontSide;
        }
        else {
            if ( dotRotDir >= 0 ) {
                if ( fightingFishSide != eFightingFishSide.eRightSide ) {
                    SetDirectionRod(amountRodRotate);		// 낚시대 오른쪽
                }

                fightingFishSide = eFightingFishSide.eRightSide;
            }
            else {
                if ( fightingFishSide != eFightingFishSide.eLeftSide ) {
                    SetDirectionRod(-amountRodRotate);	// 낚시대 왼쪽
                }

                fightingFishSide = eFightingFishSide.eLeftSide;
            }
        }

        //isRoughly - 대충인가( 진행중인 회전에 독립함 )
        if ( !isRoughly ) {
            // Non-rough path: nothing happens while the dot exceeds dotForFollowFish. Otherwise
            // iTween turns the model by (1 − dot) × 0.25 + 0.1 of a full turn, since iTween's
            // RotateBy multiplies amounts by 360. For example, dot 0.9 on the right gives 0.125, a
            // 45-degree turn over rotateTimeForFollow seconds.
            if ( dotCurrFishPlayer > dotForFollowFish ) {
                return;
            }

            Vector3 amount = new Vector3();
            float plus = 0.1f;

            //반경에 걸리면, 잔류 회전하게 함
            if ( dotRotDir >= 0 ) {
                amount = new Vector3(0, ( 1.0f - dotCurrFishPlayer ) * 0.25f + plus, 0);
            }
            else {
                amount = new Vector3(0, ( 1.0f - dotCurrFishPlayer ) * -0.25f - plus, 0);
            }

            iTween.RotateBy(characterModel, amount, rotateTimeForFollow);
        }
        else {
            //dotCurrFishPlayer는 1.0 = 정면, 1보다 작아질 수록 비틀어지는 것.
            //회전중일 필요가 없을 때(미리 계산)
            if ( dotCurrFishPlayer < angleToCalibration ) {
                //회전에 걸릴 때
                if ( dotRotDir >= 0 ) {
                    // Rough path: while the dot is below angleToCalibration (0.995, about 5.7
                    // degrees), the model turns followRotateSpeed degrees toward the line per
                    // call. RotateModel refuses steps that would pass the rotation limits, so the
                    // model can stop short of facing the line.
                    RotateModel(followRotateSpeed);
                }
                else {
                    RotateModel(-followRotateSpeed);
                }
            }
        }
    }

    /// <summary>
    /// Tweens the rod's local z rotation to the given value with iTween's default timing. Does
    /// nothing before a rod is equipped.
    /// </summary>
    void SetDirectionRod( float amount ) {
        if ( m_rodModel == null ) {
            return;
        }

        Hashtable tweenHT = new Hashtable();
        tweenHT["z"] = amount;
        tweenHT["islocal"] = true;

        iTween.RotateTo(m_rodModel.gameObject, tweenHT);
    }

    public GameObject GetPlayerModel() {
        return characterModel;
    }

    public Transform GetPlayerModelTransform() {
        if ( characterModel == null ) {
            return null;
        }

        return characterModel.GetComponent<Transform>();
    }

    /// <summary>
    /// 장비를 변경하는 함수
    /// </summary>
    /// <param name="user"></param>
    public void InitEquip( NetUser user ) {
        // Resets equipInfo, then applies each of the user's slots to the model.
        equipInfo.Init();
        ApplyEquipInfo(user);
    }

    /// <summary>
    /// 유저의 인벤토리춘 장비정보를 Player Object의 장비를 체인지 하는 함수
    /// </summary>
    /// <param name="id"></param>
    public void ChangeItem(long id)
	{
        // Sends the id to the part its kind belongs to. Cloth sets go to Upper, and
        // ChangeItem(type, id) then splits them into upper and lower parts. Pets replace m_pet
        // regardless of slot. An id matching no kind changes nothing, but IdleNew still re-checks
        // the idle clip.
        if (ItemData.IsClothSet(id))
            ChangeItem(eResourceType.Upper, id);
        else if (ItemData.IsClothTop(id))
            ChangeItem(eResourceType.Upper, id);
        else if (ItemData.IsClothBottom(id))
            ChangeItem(eResourceType.Lower, id);
        else if (ItemData.IsHair(id))
            ChangeItem(eResourceType.Hair, id);
        else if (ItemData.IsKindRod(id))
            ChangeItem(eResourceType.Rod, id);
        else if (ItemData.IsKindPet(id))
		{
            ChangeItemPet(eResourceType.Pet, id);
		}

        IdleNew();
    }

    public void ChangeItem(long id, ITEM_SLOT slot)
    {
        // Same dispatch as ChangeItem(long), except that a pet is loaded into the given slot.
        if (ItemData.IsClothSet(id))
            ChangeItem(eResourceType.Upper, id);
        else if (ItemData.IsClothTop(id))
            ChangeItem(eResourceType.Upper, id);
        else if (ItemData.IsClothBottom(id))
            ChangeItem(eResourceType.Lower, id);
        else if (ItemData.IsHair(id))
            ChangeItem(eResourceType.Hair, id);
        else if (ItemData.IsKindRod(id))
            ChangeItem(eResourceType.Rod, id);
        else if ( ItemData.IsKindPet(id) )
        {
            ChangeItemPet(eResourceType.Pet, id, slot);
        }

        IdleNew();
    }
	
	/// <summary>
	/// Applies the top or set, bottom, hair, rod and both pet slots, in that order. Empty slots
	/// keep whatever part the model already has. In play mode the pets are then placed beside the
	/// character.
	/// </summary>
	public void ApplyEquipInfo(NetUser user)
	{
        if (user == null)
            return;

        GameItem item = user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
        if (item != null) ChangeItem(eResourceType.Upper, item.m_itemMaster.llItemId); 

        item = user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
        if (item != null) ChangeItem(eResourceType.Lower, item.m_itemMaster.llItemId);
        
		item = user.GetSlot(ITEM_SLOT.HAIR);
        if (item != null) ChangeItem(eResourceType.Hair, item.m_itemMaster.llItemId); 
        
		item = user.GetSlot(ITEM_SLOT.ROD);
		if (item != null) ChangeItem(eResourceType.Rod, item.m_itemMaster.llItemId);
        
		item = user.GetSlot(ITEM_SLOT.BAIT);

		item = user.GetSlot(ITEM_SLOT.PET_1);
		if (item != null)
		{
			ChangeItemPet(eResourceType.Pet, item.m_itemMaster.llItemId, ITEM_SLOT.PET_1);
		}

		item = user.GetSlot(ITEM_SLOT.PET_2);
		if (item != null)
		{
			ChangeItemPet(eResourceType.Pet, item.m_itemMaster.llItemId, ITEM_SLOT.PET_2);
		}

        PetSettingInFishery();
    }

    // 임시 펫 호출 함수
    private void PetSettingInFishery()
    {
        // Only in play mode: both pets use the game's main and GUI cameras, face backward, and sit
        // at the top left (first pet) and top right (second pet) of the character.
        if (isGamePlayMode == false)
            return;

        if (m_pet != null)
        {
            m_pet.SetCamera(GameManager.GetInstance().mainCamera, GUIManager.GetInstance().m_GUICamera);
            m_pet.SetDirection(PetDirection.Backward);
            m_pet.SetPosition(characterModel.gameObject, gameObject, PetPosition.LeftTop);
            m_pet.SetActivity(PetActivityType.DoReady, null);
        }

        if (m_petSecond != null)
        {
            m_petSecond.SetCamera(GameManager.GetInstance().mainCamera, GUIManager.GetInstance().m_GUICamera);
            m_petSecond.SetDirection(PetDirection.Backward);
            m_petSecond.SetPosition(characterModel.gameObject, gameObject, PetPosition.RightTop);
            m_petSecond.SetActivity(PetActivityType.DoReady, null);
        }
    }

    public void ChangeItemPet(eResourceType type, long id)
    {
        uint serverType;
        uint rank;
        uint category;
        uint num;
        ItemData.Decode(id, out serverType, out rank, out category, out num);

        _FISHING_ITEM_MAST item = ItemData.Get(id);
        PetType enumType = PetType.Pinky;
        // nPetType 0, 1 and 2 map to Default, Pinky and AquaSetPickup; any other value stays
        // Pinky.
        switch (item.nPetType)
        {
            case 0: enumType = PetType.Default; break;
            case 1: enumType = PetType.Pinky; break;
            case 2: enumType = PetType.AquaSetPickup; break;
        }

        // The current m_pet is unloaded before the new pet is loaded into m_pet.
        if ( m_pet != null )
        {
            UnloadPet();
        }

        LoadPet(enumType, item.str3dImgName);

        // wear pet
        if ( PackAvatar.IsExist() )
        {
            // In the avatar screen the pet follows the avatar and its camera. The early returns
            // when that camera or avatar is missing also skip switching pets to equip mode below.
            GameObject ref_cameraAvatarUI = GameObject.Find("Camera 7 UI");
            if ( ref_cameraAvatarUI == null )
            {
                return;
            }

            Camera cameraUI = ref_cameraAvatarUI.GetComponent<Camera>();
            if ( PackAvatar.instance.m_cameraAvatar == null || PackAvatar.instance.m_playerAvatar == null )
            {
                return;
            }
            
            if ( m_pet != null )
            {
                m_pet.SetCamera(PackAvatar.instance.m_cameraAvatar, cameraUI);
                m_pet.SetPosition(PackAvatar.instance.m_playerAvatar.gameObject.transform.parent.gameObject, PackAvatar.instance.m_playerAvatar.gameObject, PetPosition.RightTop);
            }
        }
        else
        {
            if ( m_pet != null )
            {
                m_pet.SetPosition(gameObject.transform.parent.gameObject, gameObject, PetPosition.RightTop);
            }
        }

        // Pets are put into equip mode only while SetEquipMode(true) is in effect.
        if ( currentState == ePlayerState.eEquip )
            PetActiveAll(PetActivityType.EquipMode, null);
    }

    public void ChangeItemPet(eResourceType type, long id, ITEM_SLOT slot)
    {
        uint serverType;
        uint rank;
        uint category;
        uint num;
        ItemData.Decode(id, out serverType, out rank, out category, out num);

        _FISHING_ITEM_MAST item = ItemData.Get(id);
        PetType enumType = PetType.Pinky;
        switch (item.nPetType)
        {
            case 0: enumType = PetType.Default; break;
            case 1: enumType = PetType.Pinky; break;
            case 2: enumType = PetType.AquaSetPickup; break;
        }

        // Only the pet bound to this slot is unloaded; the other slot's pet stays.
        UnloadPet(slot);

        LoadPet(enumType, item.str3dImgName, slot);

        // wear pet
        if ( PackAvatar.IsExist() )
        {
            GameObject ref_cameraAvatarUI = GameObject.Find("Camera 7 UI");
            if ( ref_cameraAvatarUI == null )
            {
                return;
            }

            Camera cameraUI = ref_cameraAvatarUI.GetComponent<Camera>();
            if ( PackAvatar.instance.m_cameraAvatar == null || PackAvatar.instance.m_playerAvatar == null )
            {
                return;
            }

            // In the avatar screen the first pet goes to the main right top and the second to the
            // main left top. Equip mode is set only when a PackMyBag instance exists.
            if ( slot == ITEM_SLOT.PET_1 && m_pet != null )
            {
                m_pet.SetCamera(PackAvatar.instance.m_cameraAvatar, cameraUI);
                m_pet.SetPosition(PackAvatar.instance.m_playerAvatar.gameObject.transform.parent.gameObject, PackAvatar.instance.m_playerAvatar.gameObject, PetPosition.MainRightTop);
                if (PackMyBag.instance != null)
                    m_pet.SetActivity(PetActivityType.EquipMode, null);
            }
            else if ( slot == ITEM_SLOT.PET_2 && m_petSecond != null )
            {
                m_petSecond.SetCamera(PackAvatar.instance.m_cameraAvatar, cameraUI);
                m_petSecond.SetPosition(PackAvatar.instance.m_playerAvatar.gameObject.transform.parent.gameObject, PackAvatar.instance.m_playerAvatar.gameObject, PetPosition.MainLeftTop);
                if (PackMyBag.instance != null)
                    m_petSecond.SetActivity(PetActivityType.EquipMode, null);
            }
        }
        else
        {
            if ( slot == ITEM_SLOT.PET_1 && m_pet != null ) {
                m_pet.SetPosition(gameObject.transform.parent.gameObject, gameObject, PetPosition.RightTop);
            }
            else if ( slot == ITEM_SLOT.PET_2 && m_petSecond != null ) {
                // Outside the avatar screen, the second pet takes the equip-mode position when a
                // PackMyBag instance exists, and the left top otherwise.
                if (PackMyBag.instance != null)
                {
                    m_petSecond.SetPosition(gameObject.transform.parent.gameObject, gameObject , PetPosition.EquipModeSecondPet);
                }
                else {
                    m_petSecond.SetPosition(gameObject.transform.parent.gameObject, gameObject, PetPosition.LeftTop);
                }
            }
        }

        if ( currentState == ePlayerState.eEquip )
            PetActiveAll(PetActivityType.EquipMode, null);
    }

    /// <summary>
    /// 장비를 변경하는 함수
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    public bool ChangeItem(eResourceType type, long id) {
        // Initialize is guarded, so it only does work here when an item arrives before Start has
        // run.
        Initialize();	// 테스트용..
        uint serverType;
        uint rank;
        uint category;
        uint num;
        ItemData.Decode(id, out serverType, out rank, out category, out num);

        // For cloth sets the decoded server type, not the type argument, decides what loads. The
        // set's image name yields a number that builds both part names: an image name "A_B_012_C"
        // gives "012", so CLOTH_SET loads F_Upper_012 and F_Lower_012, and CLOTH_SET2 loads the M_
        // versions. The method returns false only for an unknown item or a name that doesn't split
        // into four parts.
        if ( serverType == (uint)ITEM_TYPE.CLOTH_SET2 ||
            serverType == (uint)ITEM_TYPE.CLOTH_SET ) {
            _FISHING_ITEM_MAST item = ItemData.Get(id);

            if ( item == null ) {
                return false;
            }

            string itemName;
            if ( item.str3dImgName == null || item.str3dImgName.Length == 0 ) {
                // When the item has no image name, the resource manager's default name for the id
                // is used instead.
                string tmpName = ResourceManager.GetInstance().GetDefaultItemName(id);		// 임시방편용 코드임
                itemName = _getItemNumber(tmpName);
            }
            else {
                itemName = _getItemNumber(item.str3dImgName);
            }

            if ( itemName.Length == 0 ) {
                return false;
            }

            string prefix = "F";

            if ( serverType == (uint)ITEM_TYPE.CLOTH_SET2 ) {
                prefix = "M";
            }

            string upperUnitName = prefix + "_Upper_" + itemName;
            string lowerUnitName = prefix + "_Lower_" + itemName;

            _changeItem(eResourceType.Upper, upperUnitName, id);
            _changeItem(eResourceType.Lower, lowerUnitName, id);
        }
        else {
            _changeItem(type, id);
        }

        return true;
    }

    /// <summary>
    /// Loads through ResourceManager.LoadResource rather than an asset bundle. Id 0 makes
    /// ApplyItemMaterial exit without changing a material.
    /// </summary>
    public void ChangeItemInResource(eResourceType type, string name) {
        Initialize();	// 테스트용..
        Object obj = ResourceManager.GetInstance().LoadResource<Object>(type, name);

        if ( obj != null ) {
            LoadCompleteItem(obj, type, 0);
        }
    }

    /// <summary>
    /// 리소스를 에셋번들로 긁어오는 함수
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool ChangeItemAssetBundle(eResourceType type, string name) {
        // Returns true even when nothing was loaded.
        Initialize();	// 테스트용..

        Object obj = ResourceManager.GetInstance().LoadHab<Object>(type, name);

        if ( obj != null ) {
            LoadCompleteItem(obj, type, 0);
        }

        return true;
    }

    /// <summary>
    /// Splits on underscores and returns the third piece only when there are exactly four.
    /// "X_Upper_007_01" yields "007"; "X_Upper_007" (three pieces) or a five-piece name yields an
    /// empty string.
    /// </summary>
    string _getItemNumber( string itemName ) {
        string posNumber = string.Empty;

        char[] c; c = new char[1] { '_' };
        string[] str = itemName.Split(c);

        if ( str.Length != 4 ) {
            return posNumber;
        }

        posNumber = str[2];

        return posNumber;
    }

    /// <summary>
    /// Loads a GameObject from an asset bundle and hands it to LoadCompleteItem. Returns true even
    /// when the load fails.
    /// </summary>
    bool _changeItem(eResourceType type, string prefabName, long id) {
        GameObject item = ResourceManager.GetInstance().LoadHab<GameObject>(type, prefabName);
        if ( item != null ) {
            LoadCompleteItem(item, type, id);
        }

        return true;
    }

    /// <summary>
    /// The model name comes from UtilityFunction.GetItemNameNMaterialName, applied to the item's
    /// image name, or to the id's default name when the image name is empty. Returns false only for
    /// an unknown id.
    /// </summary>
    bool _changeItem(eResourceType type, long id) {
        _FISHING_ITEM_MAST item = ItemData.Get(id);

        if ( item == null )
            return false;



        string itemName = string.Empty;
        string materialName = string.Empty;

        if ( item.str3dImgName == null || item.str3dImgName.Length == 0 ) {
            string itemTypeName = ResourceManager.GetInstance().GetDefaultItemName(id);
            UtilityFunction.GetItemNameNMaterialName(itemTypeName, ref itemName, ref materialName);
        }
        else {
            UtilityFunction.GetItemNameNMaterialName(item.str3dImgName, ref itemName, ref materialName);
        }

        GameObject itemModel = ResourceManager.GetInstance().LoadHab<GameObject>(type, itemName);
        if ( itemModel != null ) {
            LoadCompleteItem(itemModel, type, id);
        }

        return true;
    }

    /// <summary>
    /// A texture restyles a part that is already equipped; any other object is instantiated as a
    /// new part. In both cases the bundle is unloaded by the asset's name once the copy exists.
    /// </summary>
    void LoadCompleteItem(Object itemObject, eResourceType resType, long id) {
        if ( itemObject == null ) {
            return;
        }

        if ( itemObject.GetType() == typeof(Texture2D) ) {
            eResourceType tempResType = eResourceType.None;
            // The part is inferred from the texture name. Hair and Upper exclude each other, but
            // Lower and Rod are tested afterwards and override them: a name containing both Upper
            // and Rod goes to the rod. A name matching none leaves None, for which _getEquipItem
            // returns null.
            if ( itemObject.name.Contains("Hair") ) {
                tempResType = eResourceType.Hair;
            }
            else if ( itemObject.name.Contains("Upper") ) {
                tempResType = eResourceType.Upper;
            }

            if ( itemObject.name.Contains("Lower") ) {
                tempResType = eResourceType.Lower;
            }

            if ( itemObject.name.Contains("Rod") ) {
                tempResType = eResourceType.Rod;
            }

            GameObject target = _getEquipItem(tempResType);
            // A copy is instantiated before the bundle is unloaded, and that copy is what goes on
            // the materials.
            Texture2D texture = Instantiate(itemObject) as Texture2D;
            ResourceManager.GetInstance().UnLoadHab(itemObject.name);

            // 마테리얼 바꾸는 코드 삽입
            _applyMaterialToItem(target, texture, tempResType);
        }
        else {	// Mesh 파일
            GameObject itemModel = (GameObject) Instantiate(itemObject);

            ResourceManager.GetInstance().UnLoadHab(itemObject.name);

            // The two-argument EquipItem is used, so equipInfo isn't updated here.
            // ApplyItemMaterial applies the material a frame later.
            if ( EquipItem(resType, itemModel) ) {
                StartCoroutine(ApplyItemMaterial(resType, id));
            }
        }
    }

    /// <summary>
    /// Puts the given texture on the part for type; None is ignored.
    /// </summary>
    void LoadCompleteHabTexture(Object obj, eResourceType type, long id, string scriptName) {
        if ( type == eResourceType.None ) {
            // 비정상 상황
            return;
        }

        GameObject target = _getEquipItem(type);

        Texture2D texture = (Texture2D) obj;

        _applyMaterialToItem(target, texture, type);
    }

    /// <summary>
    /// Waits one frame, after which the Destroy calls made during equipping have taken effect, so
    /// _getEquipItem sees the new part. Ids of zero or less, unknown items and items without an
    /// image name leave the material unchanged. Otherwise the material name parsed from the image
    /// name is applied.
    /// </summary>
    IEnumerator ApplyItemMaterial( eResourceType type, long id ) {
        yield return null;

        if ( id <= 0 ) yield break;

        _FISHING_ITEM_MAST item = ItemData.Get(id);
        if ( item == null ) {
            yield break;
        }

        if ( item.str3dImgName == null || item.str3dImgName.Length == 0 ) {
            yield break;
        }

        string matName = string.Empty;
        string itemName = string.Empty;
        UtilityFunction.GetItemNameNMaterialName(item.str3dImgName, ref itemName, ref matName);

        if ( matName.Length != 0 ) {
            ChangeItemMaterial(type, matName);
        }
    }
    /// <summary>
    /// 디버깅용 아이템 메터리얼 패치
    /// </summary>
    public void _DebugApplyItemMaterial( eResourceType type, string name ) {
        string matName = string.Empty;
        string itemName = string.Empty;
        UtilityFunction.GetItemNameNMaterialName(name, ref itemName, ref matName);

        if ( matName.Length != 0 ) {
            ChangeItemMaterial(type, matName);
        }
    }
    /// <summary>
    /// Only the rod, hair, top/set and bottom slots map to a part. Every other slot, including the
    /// pet slots, gives None, which TakeOffItem(slot) ignores.
    /// </summary>
    public static eResourceType ItemSlot2ResourceType( ITEM_SLOT slot ) {
        if ( slot == ITEM_SLOT.NONE )
            return eResourceType.None;
        else if ( slot == ITEM_SLOT.ROD )
            return eResourceType.Rod;
        else if ( slot == ITEM_SLOT.FLOAT )
            return eResourceType.None;
        else if ( slot == ITEM_SLOT.BAIT )
            return eResourceType.None;
        else if ( slot == ITEM_SLOT.LINE )
            return eResourceType.None;
        else if ( slot == ITEM_SLOT.PASTEBAIT )
            return eResourceType.None;
        else if ( slot == ITEM_SLOT.HAIR )
            return eResourceType.Hair;
        else if ( slot == ITEM_SLOT.CLOTH_TOP_SET )
            return eResourceType.Upper;
        else if ( slot == ITEM_SLOT.CLOTH_BOTTOM )
            return eResourceType.Lower;
        else if ( slot == ITEM_SLOT.SUPPLEMENT )
            return eResourceType.None;
        else if ( slot == ITEM_SLOT.ACCESSORY )
            return eResourceType.None;

        return eResourceType.None;
    }
    /// <summary>
    /// 장비를 해제하는 코드
    /// </summary>
    public void TakeOffItem( ITEM_SLOT slot ) {
        eResourceType type = ItemSlot2ResourceType(slot);

        if ( type != eResourceType.None ) {
            TakeOffItem(type);
        }
    }
    /// <summary>
    /// ResourceType 으로 아이템을 해제하는 함수
    /// </summary>
    /// <param name="type"></param>
    public void TakeOffItem( eResourceType type ) {
        // GetEquipItemID returns -1 for parts without an entry, and then nothing is removed. A
        // cloth set replaces both upper and lower with defaults; any other part replaces only
        // itself. IdleNew then re-evaluates the idle clip.
        long id = GetEquipItemID(type);
        if ( id == -1 ) {
            return;
        }

        uint serverType;
        uint rank;
        uint category;
        uint num;
        ItemData.Decode(id, out serverType, out rank, out category, out num);

        if ( (int)serverType == (int)ITEM_TYPE.CLOTH_SET ||
            (int)serverType == (int)ITEM_TYPE.CLOTH_SET2 ) {
            _takeOffItem(eResourceType.Upper);
            _takeOffItem(eResourceType.Lower);
        }
        else {
            _takeOffItem(type);
        }

        IdleNew();
    }

    public void TakeOffItem(ITEM_SLOT slot, long itemID)
    {
		// For pets: removing slot 1 while m_pet is already null also unloads the pet held for slot
		// 2. Then the pet for the given slot is unloaded, and nothing else runs.
		if ( ItemData.IsKindPet(itemID) )
		{
			if (slot == ITEM_SLOT.PET_1)
			{
				if (m_pet == null)
				{
					UnloadPet(ITEM_SLOT.PET_2);
				}
			}
			
			UnloadPet(slot);
			return;
		}


        eResourceType type = ItemSlot2ResourceType(slot);

        uint serverType;
        uint rank;
        uint category;
        uint num;
        ItemData.Decode(itemID, out serverType, out rank, out category, out num);

        if (serverType == (int)ITEM_TYPE.CLOTH_SET ||
            serverType == (int)ITEM_TYPE.CLOTH_SET2)
        {
            _takeOffItem(eResourceType.Upper);
            _takeOffItem(eResourceType.Lower);
        }
        else
        {
            _takeOffItem(type);
        }

        // After removal, a missing rod plays a rod failure clip at once. Missing bait, float or
        // line stops the current clip, and plays another failure clip only if the user still has a
        // rod. Other slots leave the current clip running.
        if (slot == ITEM_SLOT.ROD)
        {
            IdleAnimationEquipCheckFail_Rod();
        }
        else if (slot == ITEM_SLOT.BAIT || slot == ITEM_SLOT.FLOAT || slot == ITEM_SLOT.LINE)
        {
            AnimationStop();
            GameItem rod = GameGlobal.me.GetSlot(ITEM_SLOT.ROD);
            if (rod != null)
            {
                IdleAnimationEquipCheckFail_Others();
            }
        }
    }

    /// <summary>
    /// Restores defaults by loading named prefabs from Resources. CLOTH_SET, CLOTH_TOP_SET,
    /// CLOTH_BOTTOM and CLOTH_WOMAN_HAIR use the F_ defaults; the ...2 variants and CLOTH_MAN_HAIR
    /// use the M_ defaults. A rod becomes the dummy object and a pet is unloaded from the first
    /// slot. Any other type only re-runs IdleNew.
    /// </summary>
    public void TakeOffItem(ITEM_SLOT slot, long itemID, bool isPrevItemNull)
    {
        uint serverType;
        uint rank;
        uint category;
        uint num;
        ItemData.Decode(itemID, out serverType, out rank, out category, out num);

        if (serverType == (int)ITEM_TYPE.CLOTH_SET)
        {
            ChangeItemInResource(eResourceType.Upper, "F_Upper_Default");
            ChangeItemInResource(eResourceType.Lower, "F_Lower_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_SET2 )
        {
            ChangeItemInResource(eResourceType.Upper, "M_Upper_Default");
            ChangeItemInResource(eResourceType.Lower, "M_Lower_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_TOP_SET)
        {
            ChangeItemInResource(eResourceType.Upper, "F_Upper_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_BOTTOM)
        {
            ChangeItemInResource(eResourceType.Lower, "F_Lower_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_TOP_SET2)
        {
            ChangeItemInResource(eResourceType.Upper, "M_Upper_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_BOTTOM2)
        {
            ChangeItemInResource(eResourceType.Lower, "M_Lower_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_WOMAN_HAIR)
        {
            ChangeItemInResource(eResourceType.Hair, "F_Hair_Default");
        }
        else if (serverType == (int)ITEM_TYPE.CLOTH_MAN_HAIR)
        {
            ChangeItemInResource(eResourceType.Hair, "M_Hair_Default");
        }
        else if (serverType == (int)ITEM_TYPE.ROD)
        {
            _takeOffItem(eResourceType.Rod);
        }
        else if ( serverType == (int)ITEM_TYPE.PET )
		{
			_takeOffItem(eResourceType.Pet);
        }

        IdleNew();
    }

    /// <summary>
    /// 각 ResourceType 별로 되어있는 장비 해제 함수( 해제되는 장비는 Default 장비로 변경됨 )
    /// </summary>
    /// <param name="type"></param>
    public void _takeOffItem( eResourceType type ) {
        GameObject defaultItem = null;
        GameObject loadedDefaultItem = null;
        GameObject rod = null;

        // Gender 1 loads the female default prefab from Resources, and any other value loads the
        // male one. The default is equipped with id -1, so equipInfo records no item for that
        // part. A rod is replaced by an empty GameObject named "dummy", which IdleNew treats as
        // having no rod. Pet removes m_pet; other types do nothing.
        switch ( type ) {
            case eResourceType.Hair:
                if ( GameGlobal.me.m_userInfo.nCharacterGender == 1/*sex is female*/  ) {
                    loadedDefaultItem = (GameObject) Resources.Load("Prefab/Item/Hair/F_Hair_Default");
                }
                else {
                    loadedDefaultItem = (GameObject) Resources.Load("Prefab/Item/Hair/M_Hair_Default");
                }

                defaultItem = (GameObject) Instantiate(loadedDefaultItem);
                if ( defaultItem != null )
                    EquipItem(type, defaultItem, -1);
                break;
            case eResourceType.Upper:
                if ( GameGlobal.me.m_userInfo.nCharacterGender == 1/*sex is female*/  ) {
                    loadedDefaultItem = (GameObject) Resources.Load("Prefab/Item/Upper/F_Upper_Default");
                }
                else {
                    loadedDefaultItem = (GameObject) Resources.Load("Prefab/Item/Upper/M_Upper_Default");
                }

                defaultItem = (GameObject) Instantiate(loadedDefaultItem);
                if ( defaultItem != null )
                    EquipItem(type, defaultItem, -1);
                break;
            case eResourceType.Lower:
                if ( GameGlobal.me.m_userInfo.nCharacterGender == 1/*sex is female*/  ) {
                    loadedDefaultItem = (GameObject) Resources.Load("Prefab/Item/Lower/F_Lower_Default");
                }
                else {
                    loadedDefaultItem = (GameObject) Resources.Load("Prefab/Item/Lower/M_Lower_Default");
                }

                defaultItem = (GameObject) Instantiate(loadedDefaultItem);
                if ( defaultItem != null )
                    EquipItem(type, defaultItem, -1);
                break;
            case eResourceType.Rod:
                rod = new GameObject("dummy");
                EquipItem(type, rod, -1);
                break;
            case eResourceType.Pet:
                UnloadPet();
                break;
        }
    }

    /// <summary>
    /// The texture name is the part's object name plus the number; a part named "Upper01" with 2
    /// becomes "Upper01_2". Without asset bundles the texture loads from Resources. With bundles it
    /// goes through LoadCompleteItem, which picks the part from the texture's name rather than from
    /// type.
    /// </summary>
    public void ChangeItemMaterial( eResourceType type, int materialNum ) {
        GameObject item = _getEquipItem(type);
        if ( item == null ) {
            return;
        }

        string materialName = item.name + "_" + materialNum.ToString();

        if ( !Global.isUseHABLoad ) {
            _changeItemMaterial(item, type, materialName);
        }
        else {
            Texture2D obj = ResourceManager.GetInstance().LoadHab<Texture2D>(eResourceType.Texture, materialName);

            if ( obj != null ) {
                LoadCompleteItem(obj, eResourceType.Texture, 0);
            }
        }
    }

    public void ChangeItemMaterial( eResourceType type, string materialName ) {
        // In bundle mode type is ignored, because LoadCompleteItem picks the part from the
        // texture's name.
        if ( Global.isUseHABLoad ) {
            Texture2D obj = ResourceManager.GetInstance().LoadHab<Texture2D>(eResourceType.Texture, materialName);

            if ( obj != null ) {
                LoadCompleteItem(obj, eResourceType.Texture, 0);
            }
        }
        else {
            GameObject item = _getEquipItem(type);
            if ( item == null ) {
                return;
            }

            _changeItemMaterial(item, type, materialName);
        }
    }

    /// <summary>
    /// Returns null for None, Pet and any other type. The part field for the requested type must be
    /// set.
    /// </summary>
    GameObject _getEquipItem( eResourceType type ) {
        GameObject result = null;
        switch ( type ) {
            case eResourceType.Hair:
                result = m_hairModel.gameObject;
                break;
            case eResourceType.Upper:
                result = m_upperModel.gameObject;
                break;
            case eResourceType.Lower:
                result = m_lowerModel.gameObject;
                break;
            case eResourceType.Rod:
                result = m_rodModel.gameObject;
                break;
        }

        return result;
    }

    /// <summary>
    /// Loads Textures/&lt;name&gt; from Resources and sets it as the main texture on every material
    /// of the part's skinned renderers whose name contains the type's enum name, such as "Upper".
    /// Reading renderer.materials gives per-renderer material instances, so other objects sharing
    /// the material are unaffected.
    /// </summary>
    public void _changeItemMaterial( GameObject item, eResourceType type, string materialName ) {
        string fullPath = string.Empty;
        fullPath = "Textures/" + materialName;
        Texture2D obj = (Texture2D) Resources.Load(fullPath);

        if ( obj == null ) {
            Debug.LogError("material texture loading is fail. path = " + fullPath);
            return;
        }

        SkinnedMeshRenderer[] renderers = item.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach ( SkinnedMeshRenderer render in renderers ) {
            foreach ( Material material in render.renderer.materials ) {
                if ( material.name.Contains(type.ToString()) ) {
                    material.mainTexture = obj;
                }
            }
        }
    }

    /// <summary>
    /// Same matching as _changeItemMaterial, using a texture already in memory; item must not be
    /// null.
    /// </summary>
    void _applyMaterialToItem( GameObject item, Texture2D tex, eResourceType type ) {
        SkinnedMeshRenderer[] renderers = item.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach ( SkinnedMeshRenderer smRenderer in renderers ) {
            foreach ( Material material in smRenderer.renderer.materials ) {
                if ( material.name.Contains(type.ToString()) ) {
                    material.mainTexture = tex;
                }
            }
        }
    }

    /// <summary>
    /// Pet, None and any other type return -1.
    /// </summary>
    public long GetEquipItemID( eResourceType type ) {
        long id = -1;

        switch ( type ) {
            case eResourceType.Hair:
                id = equipInfo.Hair;
                break;
            case eResourceType.Upper:
                id = equipInfo.Upper;
                break;
            case eResourceType.Lower:
                id = equipInfo.Lower;
                break;
            case eResourceType.Rod:
                id = equipInfo.Rod;
                break;
        }

        return id;
    }

    /// <summary>
    /// 캐릭터의 장비 착용을 바꾸는 코드( 실제적으로 착용하는 코드 )
    /// </summary>
    /// <param name="type"></param>
    /// <param name="newEquipItem"></param>
    public bool EquipItem( eResourceType type, GameObject newEquipItem ) {

        // Records no id. The Upper and Lower fields point at the new object only briefly:
        // ChangeCoat copies its renderer onto the skeleton, and CopySMRenderer reassigns the field
        // to that copy. Hair isn't assigned here, because ChangeCoat sets the hair or face field.
        // A rod is parented to rodRoot with zero local position and rotation and starts its idle
        // clip; the old rod is destroyed at the end of the frame.
        if ( newEquipItem == null ) {
            return false;
        }

        GameObject oldItem = null;
        GameObject rodRoot = null;

        switch ( type ) {
            case eResourceType.Hair:
                oldItem = m_hairModel;
                break;
            case eResourceType.Upper:
                oldItem = m_upperModel;
                m_upperModel = newEquipItem;
                break;
            case eResourceType.Lower:
                oldItem = m_lowerModel;
                m_lowerModel = newEquipItem;
                break;
            case eResourceType.Rod:
                oldItem = m_rodModel;
                m_rodModel = newEquipItem;
                rodRoot = m_rodModelRoot;
                break;
        }

        if ( type == eResourceType.Rod ) {
            newEquipItem.gameObject.transform.parent = rodRoot.transform;
            newEquipItem.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            newEquipItem.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            AnimationPlayRod("idle_type1");

            if ( oldItem ) {
                Destroy(oldItem);
            }
        }
        else {
            ChangeCoat(newEquipItem, oldItem, type);
        }

        return true;
    }

    /// <summary>
    /// Same as the two-argument EquipItem, but it stores id in equipInfo, destroys the old rod
    /// immediately and starts no rod idle clip.
    /// </summary>
    public bool EquipItem( eResourceType type, GameObject newEquipItem, long id ) {
        if ( newEquipItem == null ) {
            Debug.LogError("Player.EquipItem() equip object is null. ");
            return false;
        }

        GameObject oldItem = null;
        GameObject rodRoot = null;

        switch ( type ) {
            case eResourceType.Hair:
                oldItem = m_hairModel;
                equipInfo.Hair = id;
                break;
            case eResourceType.Upper:
                oldItem = m_upperModel;
                m_upperModel = newEquipItem;
                equipInfo.Upper = id;
                break;
            case eResourceType.Lower:
                oldItem = m_lowerModel;
                m_lowerModel = newEquipItem;
                equipInfo.Lower = id;
                break;
            case eResourceType.Rod:
                oldItem = m_rodModel;
                m_rodModel = newEquipItem;
                rodRoot = m_rodModelRoot;
                equipInfo.Rod = id;
                break;
        }

        if ( type == eResourceType.Rod ) {
            newEquipItem.gameObject.transform.parent = rodRoot.transform;
            newEquipItem.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            newEquipItem.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);

            if ( oldItem ) {
                DestroyImmediate(oldItem);
            }
        }
        else {
            ChangeCoat(newEquipItem, oldItem, type);
        }

        return true;
    }

    /// <summary>
    /// Replaces equipInfo with the given struct, then applies the user's slots to the model.
    /// </summary>
    public void SetEquipInfo( NetUser user, stEquipInfo st ) {
        equipInfo = st;
        ApplyEquipInfo(user);
    }

    public stEquipInfo GetEquipInof() {
        return equipInfo;
    }

    /// <summary>
    /// Builds a new skinned-renderer object that shares the source renderer's mesh and materials.
    /// Each bone is rebound to the transform with the same name under target (the character model),
    /// so a part from another prefab deforms with the character's skeleton. The new object is
    /// parented to target, the old part object is destroyed, and the field for type points at the
    /// copy. For Hair, the renderer's name picks the hair or the face field.
    /// </summary>
    public void CopySMRenderer( SkinnedMeshRenderer renderer, GameObject target, GameObject source, eResourceType type ) {

        GameObject newSMRObj = new GameObject(renderer.name);
        SkinnedMeshRenderer smr = (SkinnedMeshRenderer) newSMRObj.AddComponent(typeof(SkinnedMeshRenderer));
        smr.sharedMesh = renderer.sharedMesh;
        smr.sharedMaterials = renderer.sharedMaterials;

        Transform[] bones = new Transform[renderer.bones.Length];
        for ( int i = 0; i < renderer.bones.Length; i++ ) {
            Transform t = null;
            // Each bone scans every transform under target, so the cost grows with bones times
            // transforms. A bone that isn't found is logged and left null.
            foreach ( Transform trf in target.GetComponentsInChildren(typeof(Transform)) ) {
                if ( trf.name == renderer.bones[i].name ) {
                    t = trf.transform;
                    break;
                }
            }

            if ( t == null ) {
                Debug.LogError("Bone not found: " + renderer.bones[i].name);
            }

            bones[i] = t;
        }

        smr.bones = bones;
        newSMRObj.transform.parent = target.transform;

        // source is the previous part here. Reassigning it changes only the local variable; the
        // field assignments below are what update the caller's view.
        Destroy(source);
        source = newSMRObj;

        if ( type == eResourceType.Hair ) {
            if ( source.name.Contains("Hair") ) {
                m_hairModel = source;
            }
            else if ( source.name.Contains("Face") ) {
                m_faceModel = source;
            }
        }
        else if ( type == eResourceType.Upper ) {
            m_upperModel = source;
        }
        else if ( type == eResourceType.Lower ) {
            m_lowerModel = source;
        }
        else if ( type == eResourceType.Rod ) {
            m_rodModel = source;
        }
    }

    /// <summary>
    /// Hair prefabs need at least two skinned renderers, each named with Face or Hair, and both are
    /// copied. Other parts use only the first renderer and replace oldCoat. The instantiated prefab
    /// serves only as a source and is destroyed afterwards.
    /// </summary>
    public void ChangeCoat( GameObject newCoat2, GameObject oldCoat, eResourceType type ) {
        SkinnedMeshRenderer[] renderers = newCoat2.GetComponentsInChildren<SkinnedMeshRenderer>();

        if ( type == eResourceType.Hair ) {
            SkinnedMeshRenderer render = renderers[0];

            if ( renderers[0].name.Contains("Face") ) {
                CopySMRenderer(render, characterModel.gameObject, m_faceModel, type);
            }
            else if ( renderers[0].name.Contains("Hair") ) {
                CopySMRenderer(render, characterModel.gameObject, m_hairModel, type);
            }

            if ( renderers[1].name.Contains("Face") ) {
                CopySMRenderer(renderers[1], characterModel.gameObject, m_faceModel, type);
            }
            else if ( renderers[1].name.Contains("Hair") ) {
                CopySMRenderer(renderers[1], characterModel.gameObject, m_hairModel, type);
            }
        }
        else {
            SkinnedMeshRenderer render = renderers[0];
            CopySMRenderer(render, characterModel.gameObject, oldCoat, type);
        }

        Destroy(newCoat2);
    }

    /// <summary>
    /// Starts an easeOutExpo iTween yaw of rot full turns over 1 second. rot is kept so
    /// DecelerationModelLimitCheck knows which limit the turn is heading for.
    /// </summary>
    public void DecelerationModel( float rot ) {
        charRotate = rot;
        Hashtable tweenHT = new Hashtable();
        tweenHT["amount"] = new Vector3(0, rot, 0);
        tweenHT["easetype"] = "easeOutExpo";
        tweenHT["time"] = 1;

        iTween.RotateBy(characterModel.gameObject, tweenHT);
    }

    public void DecelerationStop() {
        iTween.Stop(characterModel.gameObject);
    }

    /// <summary>
    /// Acts only while an iTween component exists on the model. When turning negative and
    /// quaternion y falls below rotateLimitMin + 0.01, the tween is stopped and y is set to the
    /// limit. Turning positive mirrors this with rotateLimitMax − 0.01, so the tween stops slightly
    /// before the limit is reached.
    /// </summary>
    void DecelerationModelLimitCheck() {
        if ( characterModel == null ) {
            return;
        }

        iTween tween = characterModel.GetComponent<iTween>();
        if ( tween == null ) {
            return;
        }

        if ( charRotate < 0.0f ) {
            if ( characterModel.transform.localRotation.y < rotateLimitMin + 0.01f ) {
                DecelerationStop();
                Quaternion rot = characterModel.transform.localRotation;
                rot.y = rotateLimitMin;
                characterModel.transform.localRotation = rot;
            }
        }
        else if ( charRotate > 0.0f ) {
            if ( characterModel.transform.localRotation.y > rotateLimitMax - 0.01f ) {
                DecelerationStop();
                Quaternion rot = characterModel.transform.localRotation;
                rot.y = rotateLimitMax;
                characterModel.transform.localRotation = rot;
            }
        }
    }

    /// <summary>
    /// Zero and tiny amounts are dropped, and huge ones are clamped to ±10000.3. The limit test
    /// adds amount to the current quaternion y and skips the turn if the sum passes a limit.
    /// Otherwise iTween turns the model by amount full turns with its default timing.
    /// </summary>
    public void RotateModeliTween( float amount ) {
        if ( amount == 0.0f ) {
            return;
        }

        if ( Mathf.Abs(amount) < minRotateAmount ) {
            return;
        }

        if ( Mathf.Abs(amount) > maxRotateAmount ) {
            if ( amount < 0.0f ) {
                amount = -10000.3f;
            }
            else {
                amount = 10000.3f;
            }
        }

        if ( amount > 0.0f ) {
            if ( characterModel.transform.localRotation.y + amount > rotateLimitMax ) {
                return;
            }
        }
        else {
            if ( characterModel.transform.localRotation.y + amount < rotateLimitMin ) {
                return;
            }
        }

        Hashtable tweenHT = new Hashtable();
        tweenHT["y"] = amount;

        iTween.RotateBy(characterModel.gameObject, tweenHT);
    }

    /// <summary>
    /// When quaternion y is outside the range, stops any tween on the model and sets y back to the
    /// nearest limit.
    /// </summary>
    void CheckRotationLimit() {
        if ( characterModel.transform.localRotation.y < rotateLimitMin ) {
            iTween.Stop(characterModel.gameObject);

            Quaternion rot = characterModel.transform.localRotation;
            rot.y = rotateLimitMin;
            characterModel.transform.localRotation = rot;
        }
        else if ( characterModel.transform.localRotation.y > rotateLimitMax ) {
            iTween.Stop(characterModel.gameObject);

            Quaternion rot = characterModel.transform.localRotation;
            rot.y = rotateLimitMax;
            characterModel.transform.localRotation = rot;
        }
    }

    /// <summary>
    /// FightingSystemManager에서 회전을 시키는 함수
    /// </summary>
    /// <param name="amount"></param>
    public bool RotateModel( float amount ) {
        // Rotates by amount degrees around local y immediately, and undoes it, returning false, if
        // quaternion y leaves the limits. Global.Debugging skips the size filter. With
        // rotateLimitMax 0.3 and y at 0.29 (about 33.7°), a step of 1 gives y ≈ 0.298 and is kept;
        // the next step would give y ≈ 0.307 and is reverted.
        if ( amount == 0.0f ) {
            return false;
        }

        if ( characterModel == null ) {
            return false;
        }

        float localAmount = amount;
        if ( !Global.Debugging ) {
            if ( Mathf.Abs(amount) < minRotateAmount ) {
                return false;
            }

            if ( Mathf.Abs(amount) > maxRotateAmount ) {
                if ( amount < 0.0f ) {
                    localAmount = -10000.3f;
                }
                else {
                    localAmount = 10000.3f;
                }
            }
        }

        Quaternion beforRot = characterModel.transform.localRotation;

        characterModel.transform.Rotate(new Vector3(0, localAmount, 0));

        if ( localAmount < 0.0f ) {	// left
            if ( characterModel.transform.localRotation.y < rotateLimitMin ) {
                characterModel.transform.localRotation = beforRot;
                return false;
            }
        }
        if ( localAmount > 0.0f ) { // right
            if ( characterModel.transform.localRotation.y > rotateLimitMax ) {
                characterModel.transform.localRotation = beforRot;
                return false;
            }
        }

        return true;
    }

    public eFightingFishSide GetFightingFishSide() {
        return fightingFishSide;
    }

    /// <summary>
    /// Covers the three pump directions and their _strong variants.
    /// </summary>
    bool IsPumpingAnimationPlay() {
        if ( animationTarget.IsPlaying("pumping_center") ) {
            return true;
        }

        if ( animationTarget.IsPlaying("pumping_left") ) {
            return true;
        }

        if ( animationTarget.IsPlaying("pumping_right") ) {
            return true;
        }

        if ( animationTarget.IsPlaying("pumping_center_strong") ) {
            return true;
        }

        if ( animationTarget.IsPlaying("pumping_left_strong") ) {
            return true;
        }

        if ( animationTarget.IsPlaying("pumping_right_strong") ) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only sets a flag; Update performs the rod swap on its next frame.
    /// </summary>
    public void EquipDefaultItem() {
        isEquipDefaultItem = true;
    }

    /// <summary>
    /// Alternates the face texture: closed for 0.1 seconds, then open for a random 1.0 to 4.9
    /// seconds (Random.Range(10, 50) gives 10 to 49, scaled by 0.1). InitForEyeAnimation must have
    /// found eyeMaterial.
    /// </summary>
    public void ChangeEyeAnimation() {
        if ( isOpenEye ) {
            isOpenEye = false;
            eyeMaterial.mainTexture = texCloseEye;
            timeToChangeEyeAnimation = 0.1f;
        }
        else {
            isOpenEye = true;
            eyeMaterial.mainTexture = texOpenEye;
            int rand = Random.Range(10, 50);
            timeToChangeEyeAnimation = (int) rand * 0.1f;
        }
    }

    /// <summary>
    /// Works in two passes. Items whose nEqipSlot is 0 are taken off first; then every other item
    /// is equipped to the slot its nEqipSlot names, so removals happen before new parts go on. The
    /// fishing float is reloaded afterwards when a GameManager exists.
    /// </summary>
    public void Wear( System.Collections.Generic.LinkedList<_FISHING_ITEM> listItem ) {

        foreach ( _FISHING_ITEM item in listItem ) {
            if ( item.nEqipSlot == 0 ) {
                TakeOffItem(GameGlobal.me.GetSlot2Go(item.llItemId), item.llItemId);
            }
        }

        foreach ( _FISHING_ITEM item in listItem ) {
            if ( item.nEqipSlot != 0 ) {
                ChangeItem(item.llItemId, (ITEM_SLOT)item.nEqipSlot);
            }
        }
        
        if ( GameManager.GetInstance() != null ) {
            GameManager.GetInstance().LoadFishingFlaot();
        }
    }

    /// <summary>
    /// Instantiates the pet prefab from its asset bundle, unloads the bundle, and adds the
    /// behaviour for type, with PetDefault for unknown types. The added component is then fetched
    /// as Pet into m_pet. If the prefab can't be loaded, m_pet is left as it was.
    /// </summary>
    public void LoadPet(PetType type, string prefabName)    // 펫을 로드하여 할당하는 함수
    {
        GameObject obj = null;
        GameObject prefab = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Pet, prefabName);
        if (prefab != null)
        {
            obj = (GameObject) Instantiate(prefab);
            ResourceManager.GetInstance().UnLoadHab(prefab.name);
        }
        else
        {
            return;
        }

        switch (type)
        {
            case PetType.Default:
                obj.AddComponent<PetDefault>();
                break;
            case PetType.Pinky:
                obj.AddComponent<Pinky>();
                break;
            case PetType.AquaSetPickup:
                obj.AddComponent<PetAquaSetPickup>();
                break;
            default:
                obj.AddComponent<PetDefault>();
                break;
        }

        m_pet = obj.GetComponent<Pet>();
        m_pet.m_name = prefabName;
        m_pet.gameObject.name = prefabName;

        if ( isGamePlayMode ) {
            m_pet.m_isGamePlayMode = true;
        }
    }
    
    /// <summary>
    /// Same as LoadPet, except that slot PET_1 fills m_pet and any other slot fills m_petSecond.
    /// The slot is stored on the pet so UnloadPet(slot) can find it.
    /// </summary>
    public void LoadPet(PetType type, string prefabName, ITEM_SLOT slot)    // 펫을 로드하여 할당하는 함수
    {
        GameObject obj = null;
        GameObject prefab = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Pet, prefabName);
        if (prefab != null)
        {
            obj = (GameObject)Instantiate(prefab);
            ResourceManager.GetInstance().UnLoadHab(prefab.name);
        }
        else
        {
            return;
        }

        switch (type)
        {
            case PetType.Default:
                obj.AddComponent<PetDefault>();
                break;
            case PetType.Pinky:
                obj.AddComponent<Pinky>();
                break;
            case PetType.AquaSetPickup:
                obj.AddComponent<PetAquaSetPickup>();
                break;
            default:
                obj.AddComponent<PetDefault>();
                break;
        }

        if (slot == ITEM_SLOT.PET_1)
        {
            m_pet = obj.GetComponent<Pet>();
            m_pet.m_name = prefabName;
            m_pet.gameObject.name = prefabName;
            m_pet.m_itemSlot = slot;

            if ( isGamePlayMode ) {
                m_pet.m_isGamePlayMode = true;
            }
        }
        else
        {
            m_petSecond = obj.GetComponent<Pet>();
            m_petSecond.m_name = prefabName;
            m_petSecond.gameObject.name = prefabName;
            m_petSecond.m_itemSlot = slot;
            if ( isGamePlayMode ) {
                m_petSecond.m_isGamePlayMode = true;
            }
        }
    }
    /// <summary>
    /// Releases and destroys the first pet and clears its field; does nothing without one.
    /// </summary>
    public void UnloadPet()                                                 // 연결된 펫(0)을 언로드하는 함수
    {
        if (m_pet != null)
        {
            m_pet.Release();
            Destroy(m_pet.gameObject);
            m_pet = null;
        }
    }

    /// <summary>
    /// Both pet fields are checked against the slot stored on each pet, and whichever matches is
    /// released, destroyed and cleared.
    /// </summary>
    public void UnloadPet(ITEM_SLOT slot)                                                 // 해당 슬롯에 연결된 펫을 언로드하는 함수
    {
        if (m_pet != null && m_pet.m_itemSlot == slot)
        {
            m_pet.Release();
            Destroy(m_pet.gameObject);
            m_pet = null;
        }

        if (m_petSecond != null && m_petSecond.m_itemSlot == slot)
        {
            m_petSecond.Release();
            Destroy(m_petSecond.gameObject);
            m_petSecond = null;
        }
    }

    /// <summary>
    /// Releases and destroys both pets; Release uses this during teardown.
    /// </summary>
    void UnloadPetAll()                                                 // 연결된 펫 모두를 언로드하는 함수
    {
        if (m_pet != null)
        {
            m_pet.Release();
            Destroy(m_pet.gameObject);
        }

        if (m_petSecond != null)
        {
            m_petSecond.Release();
            Destroy(m_petSecond.gameObject);
        }
    }

	/// <summary>
	/// Acts only when the user has a harvestable gold slot. Each pet that is Pinky or
	/// AquaCoinSetAll gets the AquaCoinFull activity.
	/// </summary>
	public void PetActiveAquaCoinFull()
	{
		if(GameGlobal.me.HasHarvestGold() == ITEM_SLOT.NONE)
		{
			return;
		}
			
		if (m_pet != null)
		{
			if ( m_pet.m_petType == PetType.Pinky || m_pet.m_petType == PetType.AquaCoinSetAll )
				m_pet.SetActivity(PetActivityType.AquaCoinFull, null);
		}
		
		if (m_petSecond != null)
		{
			if ( m_petSecond.m_petType == PetType.Pinky || m_petSecond.m_petType == PetType.AquaCoinSetAll )
				m_petSecond.SetActivity(PetActivityType.AquaCoinFull, null);
		}
	}

	/// <summary>
	/// Acts only when the user has a harvestable set slot. Each pet that is AquaSetPickup or
	/// AquaCoinSetAll gets the AquaSetDone activity.
	/// </summary>
	public void PetActiveAquaSetFull()
	{
		if(GameGlobal.me.HasHarvestSet() == ITEM_SLOT.NONE)
		{
			return;
		}
		
		if (m_pet != null)
		{
			if ( m_pet.m_petType == PetType.AquaSetPickup || m_pet.m_petType == PetType.AquaCoinSetAll )
				m_pet.SetActivity(PetActivityType.AquaSetDone, null);
		}
		
		if (m_petSecond != null)
		{
			if ( m_petSecond.m_petType == PetType.AquaSetPickup || m_petSecond.m_petType == PetType.AquaCoinSetAll )
				m_petSecond.SetActivity(PetActivityType.AquaSetDone, null);
		}
	}

    /// <summary>
    /// 연결된 펫들(2개)에게 지정한 행동을 전달하는 함수
    /// </summary>
    /// <param name="activeType"></param>
    /// <param name="data"></param>
    public void PetActiveAll(PetActivityType activeType, ActivityData data = null)
    {
        // Pets receive the activity only when the user's data has an item in either pet slot, even
        // if pet objects are loaded.
        GameItem petItem = GameGlobal.me.GetSlot(ITEM_SLOT.PET_1);
        GameItem petItem2 = GameGlobal.me.GetSlot(ITEM_SLOT.PET_2);

        if (petItem == null && petItem2 == null)
        {
            return;
        }

        if (m_pet != null)
        {
            m_pet.SetActivity(activeType, data);
        }

        if (m_petSecond != null)
        {
            m_petSecond.SetActivity(activeType, data);
        }
    }

    /// <summary>
    /// Places the pets relative to this object's parent at the main-screen positions: the first at
    /// the right top, the second at the left top.
    /// </summary>
    public void PetPositioningGameMain()
    {
        if ( m_pet != null ) {
            m_pet.SetPosition(transform.parent.gameObject, gameObject, PetPosition.MainRightTop);
        }

        if ( m_petSecond != null ) {
            m_petSecond.SetPosition(transform.parent.gameObject, gameObject, PetPosition.MainLeftTop);
        }
    }

    public void PetEnableTouch( bool enable )
    {
        if ( m_pet != null )
        {
            m_pet.m_isEnableTouch = enable;
        }

        if ( m_petSecond != null )
        {
            m_petSecond.m_isEnableTouch = enable;
        }
    }

    /// <summary>
    /// 장비착용 UI에 접근했을때 또는 나올 때 Player 의 상태를 바꾸어 준다.
    /// </summary>
    /// <param name="isEquip"></param>
    public void SetEquipMode( bool isEquip ) {
        // eEquip makes later ChangeItemPet calls put new pets into equip mode. Leaving sets eIdle
        // regardless of the previous state.
        if ( isEquip ) {
            currentState = ePlayerState.eEquip;
        }
        else {
            currentState = ePlayerState.eIdle;
        }
    }
}
