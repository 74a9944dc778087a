/*
 * Runs the fight's timing minigame. A row of note boxes is laid out from a start marker, and a
 * fish marker is tweened between box indices. Each press is graded by how far the fish sits from
 * the centre of its box. Update turns the fish's x position into a box index; when the index
 * changes, it may spawn a note in the box just left or switch into a blackhole state.
 * TargetPressedResultCheck sends each press to the success or fail handling. SetGrabState is the
 * central state switch: its coroutines for critical, stun, blackhole, poison and fish attack
 * change sprite frames, then call SetGrabState and MoveGrabNextPosition again to resume movement.
 * Init builds the notes and effect pools once and must run before StartMove; SetReady clears
 * per-round counters and states.
 */
using UnityEngine;
using System.Collections;

public class TargetUI : MonoBehaviourEx
{
    /// <summary>
    /// Template note, cloned once per box in Init. Its local y and z also supply the y and z of
    /// every box position in GetNoteBoxPosition.
    /// </summary>
    public GameObject m_noteObject = null;
    /// <summary>
    /// The moving fish marker. Update compares its world x with the start and end markers to find
    /// the current box, iTween moves it, and its local x is measured against a box centre when
    /// grading a press.
    /// </summary>
    public GameObject m_grabUpFish = null;
    public GameObject m_grabUpFishShadow = null;
    /// <summary>
    /// Per-direction fish sprites; ShowMovingGrab keeps at most one of the four fish sprites
    /// visible. Frames are set on both so that whichever side is shown next already has the right
    /// frame.
    /// </summary>
    public PackedSprite m_grabUpFishLeftMove = null;
    public PackedSprite m_grabUpFishRightMove = null;
    /// <summary>
    /// Sprites shown instead of the normal left and right sprites while the state is
    /// eBlackholeStart.
    /// </summary>
    public GameObject m_grabUpFishLeftMoveUnder = null;
    public GameObject m_grabUpFishRightMoveUnder = null;
    /// <summary>
    /// End points for the Lerp in GetGrabTargetPositoinRandom; a stage index picks a fraction of
    /// the way between them.
    /// </summary>
    public GameObject m_grabUpFishLeftPos = null;
    public GameObject m_grabUpFishRightPos = null;
    /// <summary>
    /// Warning shown shortly before the fish turns around. It is activated either by the alert
    /// timer in Update or at once by SetDirectionChangeAlert for short legs.
    /// </summary>
    public GameObject m_grabAlert = null;
    /// <summary>
    /// Left edge of box 0. Init computes the end marker's x as start x plus box size times
    /// m_targetMax.
    /// </summary>
    public GameObject m_NoteboxStartPosition = null;
    public GameObject m_NoteboxEndPosition = null;

    // Grab
    public int m_currPatternNum;
    private int[,] m_currPattern;
    [System.NonSerialized]
    public bool m_isMovingGrab = false;
    /// <summary>
    /// Direction of the current leg. MoveGrabNextPosition flips it when m_isDirectionChangeAlert
    /// was set during the previous leg.
    /// </summary>
    public MoveSide m_currMoveSide;
    public MoveSide m_nextMoveSide;
    public FightingNote m_fightingNote = new FightingNote();
    /// <summary>
    /// One note GameObject per box, in box order, so list index equals box index.
    /// </summary>
    public ArrayList m_noteList = new ArrayList();
    /// <summary>
    /// Box the fish is in now: -1 is left of the start marker and m_targetMax is past the end
    /// marker. Update compares it with m_prevTargetIndex to detect a box change one frame late.
    /// </summary>
    public int m_currTargetIndex = -1;
    public int m_nextTargetIndex = -1;
    public int m_prevTargetIndex = -1;
    /// <summary>
    /// Box whose press result has already been decided. MakeNoteNew will not respawn there, and
    /// TargetPressFailed counts a fail there only once until Update resets it to -1 on the next box
    /// change.
    /// </summary>
    public int m_lastResultCheckIndex = -1;

    private bool m_isInit = false;
    /// <summary>
    /// Stage chosen by the previous GetGrabTargetPositoinRandom call, kept so that two picks in a
    /// row differ.
    /// </summary>
    private int m_prevGrabMoveDice = -1;

    // effect
    public GameObject m_effectGood;
    public GameObject m_effectPerfect;
    public GameObject m_effectCritical;
    public GameObject m_effectBonus;
    public SpriteText m_textGood;
    public SpriteText m_textCritical;
    public GameObject m_textMiss;
    public GameObject m_historyMiss;

    // number
    public SecInt m_activeNoteCount;
    /// <summary>
    /// Notes spawned while moving (ShowNote with isFirst false). OnCompleteGrabMove and SetReady
    /// reset it to zero.
    /// </summary>
    public int m_addedNoteCount;
    public int m_passedActiveNoteCount;
    /// <summary>
    /// Per box, 1 while a note occupies it and 0 otherwise. IsActiveNote and
    /// TargetPressedResultCheck read it instead of the GameObject's active flag.
    /// </summary>
    public int[] m_noteActive = new int[FightingSystemConst.m_targetMax];
    /// <summary>
    /// Started by SetDirectionChangeAlert and polled by Update. When it fires, m_grabAlert is shown
    /// unless the state is blackhole or stun.
    /// </summary>
    private CElapse m_timerMoveDirChangeAlert = new CElapse();
    /// <summary>
    /// Set by CheckDirectionChange for the leg about to start. MoveGrab reads it to schedule the
    /// warning, and the next MoveGrabNextPosition uses it to flip m_currMoveSide and then clear it.
    /// </summary>
    private bool m_isDirectionChangeAlert = false;
    /// <summary>
    /// Blackhole notes in play. GetCreateNoteKind increments it when it picks a blackhole, and
    /// HideNote decrements it when a blackhole note is hidden. IsPossibleBlackholeCreate caps it at
    /// m_maxBlackholeCount.
    /// </summary>
    public int m_blackholeCount = 0;
    /// <summary>
    /// Box of the blackhole note that started the current blackhole state; StartBlackhole hides
    /// that note after the dive animation.
    /// </summary>
    private int m_currBlackholeIndex = 0;

    /// <summary>
    /// Width of one box. With the start marker at x = 0, box 3's centre is 0 + 40 + 3 * 80 = 280,
    /// and a press counts as good within 40 * m_targetBoxGoodZone of that centre.
    /// </summary>
    private float m_sizeNoteBox = 80f;
    private ArrayList m_effectGoodPool = new ArrayList();
    private ArrayList m_effectPerfectPool = new ArrayList();
    private ArrayList m_effectCriticalPool = new ArrayList();
    private ArrayList m_effectBonusPool = new ArrayList();
    private ArrayList m_textGoodPool = new ArrayList();
    private ArrayList m_textCriticalPool = new ArrayList();
    private ArrayList m_textMissPool = new ArrayList();
    private ArrayList m_historyMissPool = new ArrayList();
    /// <summary>
    /// Init clones each pooled effect m_effectPoolCount - 1 = 6 times and then appends the scene
    /// original, so each of those pools holds 7 entries.
    /// </summary>
    private int m_effectPoolCount = 7;
    /// <summary>
    /// Carries position, move time and pause time from MoveGrabToIndex into the MoveGrab coroutine.
    /// MoveGrab is started by name so that EndBlackhole can stop it with StopCoroutine("MoveGrab").
    /// </summary>
    private stMoveGrab m_moveGrabInfo = new stMoveGrab();
    /// <summary>
    /// Number of boxes covered by the previous leg; MoveGrabToIndex passes it to GetPauseTime to
    /// size the wait before the next leg.
    /// </summary>
    private int m_prevAmountMoveIndex = 0;

    /// <summary>
    /// Selects the visual branch in ShowAttackEffect and ShowAttackText; it is separate from
    /// eAttackKind, which is passed alongside.
    /// </summary>
    public enum AttackEffectType
    {
        eBad = 0,
        eGood,
        ePerfect,
        eCritical,
        eBonus,
        eStun,
        eStunResist,
        eTimeAdd,
        ePoisonBegin,
        ePoisonResist,
        eFishAttack,
    }

    public GameObject m_textStunResist = null;
    public UIProgressBar m_stunGauge = null;
    public SpriteText m_stunGaugeCount = null;
    public GameObject m_stunFishEffectLeft = null;
    public GameObject m_stunFishEffectRight = null;
    public GameObject m_stunStartEffect = null;
    public SpriteText m_textTimeUp = null;
    public GameObject m_timeUp = null;

    /// <summary>
    /// The current and previous states are updated together by SetGrabState. m_keepNoteFishState
    /// holds ePoisonBegin while poison is running, so stun, blackhole, critical and fish attack can
    /// pause, resume or restore poison when they finish.
    /// </summary>
    public NoteFishState m_currNoteFishState = NoteFishState.eNone;
    public NoteFishState m_prevNoteFishState = NoteFishState.eNone;
    public NoteFishState m_nextNoteFishState = NoteFishState.eNone;
    public NoteFishState m_keepNoteFishState = NoteFishState.eNone;
    private CElapse m_timerBlackhole = new CElapse();
    private float m_blackholeRecoverTime = 0.2f;

    public GameObject m_poisonStartEffect = null;
    public GameObject m_textPoisonResist = null;
    public UIProgressBar m_poisonGauge = null;
    public SpriteText m_poisonGaugeCount = null;
    /// <summary>
    /// Poison time left when PoisonPause ran; PoisonStart restarts its timer from this value when
    /// m_isRestartPoison is set.
    /// </summary>
    private float m_remainPoisonTime = 0f;
    /// <summary>
    /// Set by PoisonPause. The poison loop in PoisonStart exits on its next frame without ending
    /// the poison state.
    /// </summary>
    private bool m_isPausePoison = false;
    private bool m_isRestartPoison = false;

    /// <summary>
    /// Box where the time-add note was hit; ShowAttackText_TimeUp places its text there, or at the
    /// origin while it is still -1.
    /// </summary>
    private int m_timeUpNoteIndex = -1;

    private float m_timeStunHitButton = 0f;
    private CElapse m_timerPoisonState = new CElapse();

    public GameObject m_fishAttackEffect = null;
    public GameObject m_textFishAttack = null;

    /// <summary>
    /// Calls Init here; Init guards itself, so an earlier explicit call is not repeated.
    /// </summary>
    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Makes Init idempotent, so calling it from outside before Start and again from Start
        // builds the notes and pools only once.
        if (m_isInit == true)
            return;

        m_isInit = true;

        m_activeNoteCount = 0;

        m_fightingNote.SetDefault();

        // note 생성
        for (int i = 0; i < FightingSystemConst.m_targetMax; i++)
        {
            GameObject target = (GameObject)GameObject.Instantiate(m_noteObject);
            target.transform.parent = gameObject.transform;
            target.transform.localPosition = GetNoteBoxPosition(i);
            Vector3 z = target.transform.localPosition;
            z.z += i;		// 추가된 노트가 위로 올라가게 z를 약간씩 다르게 설정한다.
            target.transform.localPosition = z;
            target.name = "Target " + i;
            target.gameObject.SetActiveRecursively(false);
            m_noteList.Add(target);
        }
        // 노트의 끝위치 설정
        Vector3 notePos = m_NoteboxStartPosition.transform.localPosition;
        // Places the end marker at the right edge of the last box. For example, with 10 boxes and
        // the start at x = 0, it lands at 800, which is the point where Update starts reporting
        // index m_targetMax.
        notePos.x = m_NoteboxStartPosition.transform.localPosition.x + (m_sizeNoteBox * FightingSystemConst.m_targetMax);
        m_NoteboxEndPosition.transform.localPosition = notePos;

        // Clones share the original's parent so that local positions set later are in the same
        // space as the original's.
        for (int i = 0; i < m_effectPoolCount - 1; i++)
        {
            GameObject effectGood = (GameObject)GameObject.Instantiate(m_effectGood);
            effectGood.transform.parent = m_effectGood.transform.parent;
            m_effectGoodPool.Add(effectGood);

            GameObject effectPerfect = (GameObject)GameObject.Instantiate(m_effectPerfect);
            effectPerfect.transform.parent = m_effectPerfect.transform.parent;
            m_effectPerfectPool.Add(effectPerfect);

            GameObject effectCritical = (GameObject)GameObject.Instantiate(m_effectCritical);
            effectCritical.transform.parent = m_effectCritical.transform.parent;
            m_effectCriticalPool.Add(effectCritical);

            GameObject effectBonus = (GameObject)GameObject.Instantiate(m_effectBonus);
            effectBonus.transform.parent = m_effectBonus.transform.parent;
            m_effectBonusPool.Add(effectBonus);

            SpriteText textGood = (SpriteText)GameObject.Instantiate(m_textGood);
            textGood.transform.parent = m_textGood.transform.parent;
            m_textGoodPool.Add(textGood);

            SpriteText textCritical = (SpriteText)GameObject.Instantiate(m_textCritical);
            textCritical.transform.parent = m_textCritical.transform.parent;
            m_textCriticalPool.Add(textCritical);

            GameObject textMiss = (GameObject)GameObject.Instantiate(m_textMiss);
            textMiss.transform.parent = m_textMiss.transform.parent;
            m_textMissPool.Add(textMiss);
        }

        // Each original is appended last, so each getter tries the clones first and its fallback
        // [0] is the first clone.
        m_effectGoodPool.Add(m_effectGood);
        m_effectPerfectPool.Add(m_effectPerfect);
        m_effectCriticalPool.Add(m_effectCritical);
        m_effectBonusPool.Add(m_effectBonus);
        m_textGoodPool.Add(m_textGood);
        m_textCriticalPool.Add(m_textCritical);
        m_textMissPool.Add(m_textMiss);

        for (int i = 0; i < 2; i++)
        {
            GameObject historyMiss = (GameObject)GameObject.Instantiate(m_historyMiss);
            historyMiss.transform.parent = m_historyMiss.transform.parent;
            historyMiss.transform.localPosition = m_historyMiss.transform.localPosition;
            historyMiss.gameObject.SetActiveRecursively(false);
        }
        m_historyMiss.gameObject.SetActiveRecursively(false);

        m_historyMissPool.Add(m_historyMiss);

        for (int i = 0; i < m_noteActive.Length; i++)
        {
            m_noteActive[i] = 0;
        }

        // Hidden so that ShowAttackText_TimeUp's off/on toggle restarts it from a known state.
        m_timeUp.SetActiveRecursively(false);

        // SetReady clears the counters and states before m_fightingNote.Init, which StartMove
        // calls again at the start of each run.
        SetReady();

        m_fightingNote.Init();
    }

    private float GetStartPosition()
    {
        return m_NoteboxStartPosition.transform.localPosition.x;
    }

    /// <summary>
    /// Local-space centre of box index: start x plus half a box plus index boxes. For index 2 that
    /// is start + 40 + 160 = start + 200. Y and z come from the note template, not from the start
    /// marker.
    /// </summary>
    private Vector3 GetNoteBoxPosition(int index)
    {
        Vector3 pos = Vector3.zero;
        pos = m_noteObject.transform.localPosition;

        pos.x = m_NoteboxStartPosition.transform.localPosition.x + m_sizeNoteBox * 0.5f + index * m_sizeNoteBox;

        return pos;
    }

    void Update()
    {
        // Nothing here runs between rounds or before StartMove.
        if (m_isMovingGrab == false)
            return;

        if (m_currNoteFishState == NoteFishState.eBlackholeStart)
        {
            // Heals the fish each frame it stays under in a blackhole: cached HP times the integer
            // part of the recovery rate, per second, as a percent. For example, 1000 HP at rate 5
            // with a 0.02 s frame gives 1000 * 5 * 0.02 * 0.01 = 1 HP.
            float fHP = FightingSystemManager.GetInstance().GetCachedFishHP() * ((int)m_fightingNote.m_rateRecoveryHPBlackHole * Time.deltaTime * 0.01f);
            GameManager.GetInstance().SetRecoverFishHP(fHP);
        }

        // 노트박스 인덱스 의미 : -1은 시작점 왼쪽, 0~targetMax-1은 note 영역, targetMax는 도착점
        if (m_currTargetIndex != m_prevTargetIndex)
        {
            // Works on the box just left, not the new one: an empty box may get a new note through
            // MakeNoteNew, and a blackhole note there starts the blackhole state unless one is
            // already running or poison has begun.
            if (IsActiveNote(m_prevTargetIndex) == false)
            {
                MakeNoteNew();
            }
            else
            {
                eNoteKind kind = GetNoteKind(m_prevTargetIndex);
                if (kind == eNoteKind.eBlackhole)
                {
                    if (m_currNoteFishState != NoteFishState.eBlackholeStart && m_currNoteFishState != NoteFishState.ePoisonBegin)
                    {
                        m_currBlackholeIndex = m_prevTargetIndex;
                        SetGrabState(NoteFishState.eBlackholeStart);
                    }
                }
            }
            m_prevTargetIndex = m_currTargetIndex;
            // A new box has not been graded yet, so a press there can fail or succeed again.
            m_lastResultCheckIndex = -1;

            // note가 하나라도 있으면..
            if (IsActiveNote(m_currTargetIndex) == true) {
				GUIManager.GetInstance().ShowTutorialFightingHitButton(true);
            }
            else {
				GUIManager.GetInstance().ShowTutorialFightingHitButton(false);
            }
        }

        // start점보다 작으면 -1
        if (m_grabUpFish.transform.position.x < m_NoteboxStartPosition.transform.position.x)
        {
            m_currTargetIndex = -1;
        }
        // end점보다 크면 도착점 인덱스
        else if (m_grabUpFish.transform.position.x > m_NoteboxEndPosition.transform.position.x)
        {
            m_currTargetIndex = FightingSystemConst.m_targetMax;
        }
        else
        {
            // Uses the full 3D world distance, so any y or z offset between the fish and the start
            // marker also adds to it. A distance of 130 gives box 1, because the int cast
            // truncates 1.625.
            float distance = Vector3.Distance(m_NoteboxStartPosition.transform.position, m_grabUpFish.transform.position);
            m_currTargetIndex = (int)(distance / m_sizeNoteBox);
        }

        // The time display is not refreshed during stun; StunStart also pauses the timeout check
        // for that period.
        if (m_currNoteFishState != NoteFishState.eStunBegin)
        {
            int remainTime = (int)FightingSystemManager.GetInstance().GetFightingLimitTime();
            if (remainTime >= 0)
            {
                GUIManager.GetInstance().m_gaugeUI.SetTime(remainTime);
            }
        }

        // The alert timer is started by SetDirectionChangeAlert partway through a leg; when it
        // fires, the warning is shown unless the fish is under or stunned.
        if (m_timerMoveDirChangeAlert.IsActive() == true && m_timerMoveDirChangeAlert.IsTriggered() == true)
        {
            m_timerMoveDirChangeAlert.Stop();

            if (m_currNoteFishState != NoteFishState.eBlackholeStart && m_currNoteFishState != NoteFishState.eStunBegin)
            {
                m_grabAlert.gameObject.SetActiveRecursively(true);
            }
        }
    }

    /// <summary>
    /// Out-of-range indices, such as -1 before the start or m_targetMax past the end, count as
    /// having no note.
    /// </summary>
    public bool IsActiveNote(int index)
    {
        if (index < 0 || index >= m_noteActive.Length) return false;
        if (m_noteActive[index] > 0) return true;
        return false;
    }

    /// <summary>
    /// Returns every index, counter and state to its idle value so a new round can call StartMove.
    /// It also hides the stun and poison visuals and resets the fish colour.
    /// </summary>
    public void SetReady()
    {
        m_isMovingGrab = false;
        m_currTargetIndex = -1;
        m_prevTargetIndex = -1;
        m_nextTargetIndex = -1;
        m_lastResultCheckIndex = -1;
        m_activeNoteCount = 0;
        m_addedNoteCount = 0;
        m_passedActiveNoteCount = 0;
        m_isDirectionChangeAlert = false;

        for (int i = 0; i < m_noteActive.Length; i++)
        {
            m_noteActive[i] = 0;
        }

        m_blackholeCount = 0;

        SetNoteFishColorDefault();

        m_prevAmountMoveIndex = 0;

        HideStunEffect();
        HidePoisonEffect();

        m_currNoteFishState = NoteFishState.eNone;
        m_prevNoteFishState = NoteFishState.eNone;
        m_nextNoteFishState = NoteFishState.eNone;
        m_keepNoteFishState = NoteFishState.eNone;
    }

    void SetNoteFishColorDefault()
    {
        MeshRenderer meshLeft = m_grabUpFishLeftMove.gameObject.GetComponent<MeshRenderer>();
        // Sets the colour on the shared material, so every renderer that uses that material
        // changes too. EndBlackhole calls this again to restore white.
        meshLeft.sharedMaterial.SetColor("_Color", Color.white);

        MeshRenderer meshRight = m_grabUpFishRightMove.gameObject.GetComponent<MeshRenderer>();
        meshRight.sharedMaterial.SetColor("_Color", Color.white);
    }

    /// <summary>
    /// Box from a distance travelled: moveAmount / 80 truncated. Unlike Update, both out-of-range
    /// sides map to -1, so 900 with 10 boxes gives -1, not 10.
    /// </summary>
    void SetTargetIndex(float moveAmount)
    {
        m_currTargetIndex = (int)(moveAmount / m_sizeNoteBox);
        if (m_currTargetIndex >= FightingSystemConst.m_targetMax)
        {
            m_currTargetIndex = -1;
        }
        else if (m_currTargetIndex < 0)
        {
            m_currTargetIndex = -1;
        }
    }

    /// <summary>
    /// Seeds the starting notes. Random.Range with int bounds excludes the maximum, so picks fall
    /// in 1 to m_targetMax - 2, the same inner boxes ShowNote accepts. isFirst true keeps these out
    /// of m_addedNoteCount.
    /// </summary>
    void MakeNoteRandom(int count)
    {
        for (int i = 0; i < count; i++)
        {
            int index = UnityEngine.Random.Range(1, FightingSystemConst.m_targetMax - 1);
            GameObject targetObject = (GameObject)m_noteList[index];
            if (targetObject.gameObject.active == false)
            {
                ShowNote(index, eNoteKind.eNormal, true);
            }
            else
            {
                int num = 1;
                foreach (GameObject tmpObject in m_noteList)
                {
                    if (tmpObject.gameObject.active == false)
                    {
                        ShowNote(num, eNoteKind.eNormal, true);
                        break;
                    }
                    num++;
                    if (num <= (FightingSystemConst.m_targetMax - 1))
                    {
                        return;
                    }
                }
            }
        }
    }

    void MakeNoteNew()
    {
        // Never spawns in the first or last box, matching the rule in ShowNote.
        if (m_prevTargetIndex <= 0 || m_prevTargetIndex >= (FightingSystemConst.m_targetMax - 1))
            return;

        // 이미 계산이 끝난 노트 박스이면 skip
        if (m_prevTargetIndex == m_lastResultCheckIndex)
            return;

        // Spawn chance in percent. With anesthetic enabled it rises by 10 + MachSpeed: a base of
        // 30 with MachSpeed 5 gives 45, and Range(0, 100) yields 0 to 99, so the roll succeeds 45
        // times in 100.
        int noteChance = (int)m_fightingNote.m_noteCountCreate;
        // 마취 아이템, 멍텅구리 아이템 적용
        if (FightingSystemManager.GetInstance().IsAnestheticEnable() == true)
        {
            int machSpeed = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.MachSpeed);
            float addChance = 10f + machSpeed;
            noteChance += (int)addChance;
        }

        int noteCount = UnityEngine.Random.Range(0, 100);
        if (noteCount < noteChance)
        {
            eNoteKind kind = GetCreateNoteKind();
            if (kind != eNoteKind.eNone)
            {
                // A blackhole goes to a box chosen by GetBlackholeIndex, away from the fish; every
                // other kind fills the box just left.
                if (kind == eNoteKind.eBlackhole)
                {
                    int index = GetBlackholeIndex();
                    ShowNote(index, kind, false);
                }
                else
                {
                    ShowNote(m_prevTargetIndex, kind, false);
                }
            }
        }
    }
    /// <summary>
    /// Converts each blackhole note in the inner boxes to a normal note. HideNote with autoHide
    /// false lowers m_blackholeCount, and ShowNote re-adds the note as a moving-time addition, so
    /// m_activeNoteCount ends where it started.
    /// </summary>
    void MakeNoteBlackholeToNormal()
    {
        eNoteKind kind = eNoteKind.eNone;
        for (int i = 1; i < m_noteActive.Length - 1; i++)
        {
            kind = GetNoteKind(i);
            if (kind == eNoteKind.eBlackhole)
            {
                HideNote(i, false);
                ShowNote(i, eNoteKind.eNormal, false);
            }
        }
    }

    /// <summary>
    /// Chooses a box at least two boxes from the one just left, within the inner range 1 to
    /// m_targetMax - 2, on whichever side has room. For example, with 10 boxes moving right from
    /// box 5 the range is 1 to 3; from box 1 it is 4 to 8. Range gets max + 1 so maxIndex is
    /// included.
    /// </summary>
    int GetBlackholeIndex()
    {
        int minIndex = 0;
        int maxIndex = 0;
        int defaultMinIndex = 1;
        int defaultMaxIndex = FightingSystemConst.m_targetMax - 2;
        if (m_currMoveSide == MoveSide.eLeft)
        {
            if (m_prevTargetIndex <= (FightingSystemConst.m_targetMax - 4))
            {
                minIndex = m_prevTargetIndex + 2;
                maxIndex = defaultMaxIndex;
            }
            else
            {
                minIndex = defaultMinIndex;
                maxIndex = m_prevTargetIndex - 3;
            }
        }
        else
        {
            if (m_prevTargetIndex >= 3)
            {
                minIndex = defaultMinIndex;
                maxIndex = m_prevTargetIndex - 2;
            }
            else
            {
                minIndex = m_prevTargetIndex + 3;
                maxIndex = defaultMaxIndex;
            }
        }

        int index = UnityEngine.Random.Range(minIndex, maxIndex + 1);

        return index;
    }

    bool IsPossibleBlackholeCreate()
    {
        // No second blackhole while one is running, and never more than m_maxBlackholeCount at
        // once.
        if (m_currNoteFishState == NoteFishState.eBlackholeStart)
        {
            return false;
        }
        if (m_blackholeCount >= FightingSystemConst.m_maxBlackholeCount)
        {
            return false;
        }

        return true;
    }

    eNoteKind GetCreateNoteKind()
    {
        // Both rolls give 1 to 100, and each check uses strict less-than, so a rate of 10 succeeds
        // for rolls 1 to 9, which is 9 percent.
        int randMiss = UtilityFunction.GetRand(1, 101); // 1 ~ 100
        int randBlack = UtilityFunction.GetRand(1, 101);
        int rateBlackHole = (int)m_fightingNote.m_rateBlackHole;
        // With anesthetic and a positive MachJamsu, the blackhole rate drops by MachJamsu points.
        if (FightingSystemManager.GetInstance().IsAnestheticEnable() == true && GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.MachJamsu) > 0)
        {
            int machJamsu = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.MachJamsu);
            rateBlackHole -= machJamsu;
        }

        int rateMissBonus = (int)m_fightingNote.m_rateMissBonus;
        // A positive HeartAppearRate adds its points to the miss-bonus rate.
        if (GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.HeartAppearRate) > 0)
        {
            int heartAppearRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.HeartAppearRate);
            rateMissBonus += heartAppearRate;
        }

        // The miss-bonus roll is checked first, so it wins over a blackhole when both rolls
        // succeed.
        if (randMiss < rateMissBonus)
        {
            return eNoteKind.eMissBonus;
        }
        else if (randBlack < rateBlackHole)
        {
            if (IsPossibleBlackholeCreate() == true)
            {
                // The count goes up at selection time, before ShowNote runs; HideNote lowers it
                // when the blackhole note is hidden.
                m_blackholeCount++;
                return eNoteKind.eBlackhole;
            }
            // A blackhole that cannot be created falls back to a normal note, and only while below
            // m_noteCountMax. Otherwise eNone means no spawn.
            if ((int)m_activeNoteCount < (int)m_fightingNote.m_noteCountMax)
            {
                return eNoteKind.eNormal;
            }
        }
        else
        {
            if ((int)m_activeNoteCount < (int)m_fightingNote.m_noteCountMax)
            {
                return eNoteKind.eNormal;
            }
        }

        return eNoteKind.eNone;
    }

    /// <summary>
    /// Order matters: note settings are reset, starting notes are placed, the fish is put on the
    /// start box in the normal state facing right, and then MoveGrabNextPosition picks and starts
    /// the first leg.
    /// </summary>
    public void StartMove(MoveSide side)
    {
        m_fightingNote.Init();

        MakeNoteRandom((int)m_fightingNote.m_noteCountStart);

        m_isMovingGrab = true;

        GameObject targetObject = (GameObject)m_noteList[(int)m_fightingNote.m_startIndex];
        m_grabUpFish.gameObject.active = true;
        // Copies the start note's local position onto the fish, so the fish appears on that box.
        m_grabUpFish.gameObject.transform.localPosition = targetObject.gameObject.transform.localPosition;
        m_grabUpFishShadow.gameObject.active = true;

        SetGrabState(NoteFishState.eNormal);
        ShowMovingGrab(true);

        m_currTargetIndex = (int)m_fightingNote.m_startIndex;
        // Setting prev equal to curr keeps Update from treating the start box as a box change on
        // the first frame.
        m_prevTargetIndex = m_currTargetIndex;
        m_nextTargetIndex = (int)m_fightingNote.m_turnCountInit - 1;

        m_currMoveSide = MoveSide.eRight;
        m_nextMoveSide = MoveSide.eRight;

        // Clears any warning timer left from an earlier round.
        m_timerMoveDirChangeAlert.Stop();

        MoveGrabNextPosition();
    }

    /// <summary>
    /// Clearing the flag makes a completion callback that arrives later do nothing, and Update
    /// stops tracking boxes.
    /// </summary>
    public void StopMove()
    {
        m_isMovingGrab = false;

        iTween.Stop(m_grabUpFish);
    }

    /// <summary>
    /// Starts the next leg. It clears the warning, applies the turn that was flagged during the
    /// previous leg, decides whether the following turn will happen, asks m_fightingNote for the
    /// target box, and tweens toward it.
    /// </summary>
    void MoveGrabNextPosition()
    {
        if (m_timerMoveDirChangeAlert.IsActive() == true)
        {
            m_timerMoveDirChangeAlert.Stop();
        }

        if (m_grabAlert.gameObject.active == true)
        {
            m_grabAlert.gameObject.SetActiveRecursively(false);
        }

        int index = m_currTargetIndex;
        if (index < 0)
        {
            index = 0;
        }
        else if (index >= FightingSystemConst.m_targetMax)
        {
            index = FightingSystemConst.m_targetMax - 1;
        }

        // A turn flagged by CheckDirectionChange on the previous call takes effect now, one leg
        // later, so the warning can be shown during the leg in between.
        if (m_isDirectionChangeAlert == true)
        {
            if (m_currMoveSide == MoveSide.eLeft)
            {
                m_currMoveSide = MoveSide.eRight;
            }
            else
            {
                m_currMoveSide = MoveSide.eLeft;
            }
            m_isDirectionChangeAlert = false;
        }

        // Runs after the flip, so it decides about the leg after this one, using the new direction
        // and the current box.
        CheckDirectionChange();

        // The target box comes from m_fightingNote given the current box and the direction in
        // effect now.
        m_nextTargetIndex = m_fightingNote.GetNextMoveIndex(m_currTargetIndex, m_currMoveSide);

        MoveGrabToIndex(m_nextTargetIndex);
    }

    /// <summary>
    /// Sets the turn flag when the fish is at or past the edge it is heading toward, and otherwise
    /// by a random roll.
    /// </summary>
    void CheckDirectionChange()
    {
        // 이동 방향이 가장자리를 향하고 있으면 이미 방향이 바뀔예정임을 알린다.
        if (m_currMoveSide == MoveSide.eLeft && m_currTargetIndex <= 0)
        {
            m_isDirectionChangeAlert = true;
        }
        else if (m_currMoveSide == MoveSide.eRight && m_currTargetIndex >= (FightingSystemConst.m_targetMax - 1))
        {
            m_isDirectionChangeAlert = true;
        }
        else
        {
            // Random하게 바뀔것인지 판단한다.
            int changeRate = (int)m_fightingNote.m_rateDirectionChange;
            // Range(1, 101) gives 1 to 100, and the check is strict, so a change rate of 20 turns
            // 19 times in 100.
            int rand = UnityEngine.Random.Range(1, 101);
            if (rand < changeRate)
            {
                m_isDirectionChangeAlert = true;
            }
        }
    }

    /// <summary>
    /// Shows the sprite for the current side, or its Under variant during a blackhole, and hides
    /// the other three; false hides all four.
    /// </summary>
    public void ShowMovingGrab(bool isShow)
    {
        if (isShow == true)
        {
            if (m_currMoveSide == MoveSide.eLeft)
            {
                if (m_currNoteFishState == NoteFishState.eBlackholeStart)
                {
                    m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
                    m_grabUpFishRightMove.gameObject.SetActiveRecursively(false);
                    m_grabUpFishLeftMoveUnder.gameObject.SetActiveRecursively(true);
                    m_grabUpFishRightMoveUnder.gameObject.SetActiveRecursively(false);
                }
                else
                {
                    m_grabUpFishLeftMoveUnder.gameObject.SetActiveRecursively(false);
                    m_grabUpFishRightMoveUnder.gameObject.SetActiveRecursively(false);
                    // The normal sprite is activated without its children, while the others are
                    // switched with SetActiveRecursively.
                    m_grabUpFishLeftMove.gameObject.active = true;
                    m_grabUpFishRightMove.gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                if (m_currNoteFishState == NoteFishState.eBlackholeStart)
                {
                    m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
                    m_grabUpFishRightMove.gameObject.SetActiveRecursively(false);
                    m_grabUpFishLeftMoveUnder.gameObject.SetActiveRecursively(false);
                    m_grabUpFishRightMoveUnder.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    m_grabUpFishLeftMoveUnder.gameObject.SetActiveRecursively(false);
                    m_grabUpFishRightMoveUnder.gameObject.SetActiveRecursively(false);
                    m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
                    m_grabUpFishRightMove.gameObject.active = true;
                }
            }
        }
        else
        {
            m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
            m_grabUpFishRightMove.gameObject.SetActiveRecursively(false);
            m_grabUpFishLeftMoveUnder.gameObject.SetActiveRecursively(false);
            m_grabUpFishRightMoveUnder.gameObject.SetActiveRecursively(false);
        }
    }


    /// <summary>
    /// The current state is overwritten before any branch, so the checks against eDead below look
    /// at the state being replaced. An early return still leaves the new state recorded.
    /// </summary>
    public void SetGrabState(NoteFishState state)
    {
        m_prevNoteFishState = m_currNoteFishState;
        m_currNoteFishState = state;

        if (state == NoteFishState.eCritical)
        {
            // A critical arriving after death records the state but starts no animation.
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }

            StartCoroutine(StartCritical());
        }
        else if (state == NoteFishState.eDead)
        {
            // Dead stops the looping fish sounds, hides the hit effect and puts frame 2 on both
            // sprites.
            StopAllNoteFishSound();

            GUIManager.GetInstance().m_playUI.HideHitZzanEffect();
            CUtility.SetFrame(m_grabUpFishLeftMove, 2);
            CUtility.SetFrame(m_grabUpFishRightMove, 2);
        }
        else if (state == NoteFishState.eNormal)
        {
            StopAllNoteFishSound();

            SetGrabFishNormalFrame();
            GUIManager.GetInstance().m_playUI.HideHitZzanEffect();

            // The left sprite is activated briefly if needed, so its frame is set even while
            // hidden.
            if (m_grabUpFishLeftMove.gameObject.active == true)
            {
                CUtility.SetFrame(m_grabUpFishLeftMove, 0);
            }
            else
            {
                m_grabUpFishLeftMove.gameObject.SetActiveRecursively(true);
                CUtility.SetFrame(m_grabUpFishLeftMove, 0);
                m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
            }
        }
        else if (state == NoteFishState.eBlackholeStart)
        {
            // The ambient sound loops until EndBlackhole or StopAllNoteFishSound stops it.
            SoundManager.GetInstance().Play("fish_blackhole_start", false, false);
            SoundManager.GetInstance().Play("fish_blackhole_ambient", true, false);
            GUIManager.GetInstance().m_playUI.HideHitZzanEffect();

            StartCoroutine(StartBlackhole());
        }
        else if (state == NoteFishState.eStunBegin)
        {
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }

            // Stun freezes the fish: the warning is hidden and the tween stopped before StunStart
            // runs its countdown.
            if (m_grabAlert.active == true)
            {
                m_grabAlert.gameObject.SetActiveRecursively(false);
            }

            iTween.Stop(m_grabUpFish.gameObject);

            StartCoroutine(StunStart());
        }
        else if (state == NoteFishState.eStunFinished)
        {
            SoundManager.GetInstance().Stop("fish_stun_v1");
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }
            // Stun finished first switches back to normal and then resumes movement, because
            // OnCompleteGrabMove ignored completions during the stun.
            SetGrabState(NoteFishState.eNormal);
            MoveGrabNextPosition();
        }
        else if (state == NoteFishState.eStunResist)
        {
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }

            StartCoroutine(StunResistStart());
        }
        else if (state == NoteFishState.eTimeAdd)
        {
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }
        }
        else if (state == NoteFishState.ePoisonBegin)
        {
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }
            // m_currNoteFishState was already set to ePoisonBegin above, so this stores
            // ePoisonBegin as the state to keep while poison runs.
            m_keepNoteFishState = m_currNoteFishState;

            StartCoroutine(PoisonStart());
        }
        else if (state == NoteFishState.ePoisonEnd)
        {
            // Ending poison clears the kept state, so later critical, stun and blackhole endings
            // stop restoring or resuming poison.
            m_keepNoteFishState = NoteFishState.eNone;
        }
        else if (state == NoteFishState.ePoisonResist)
        {
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }

            StartCoroutine(PoisonResistStart());
        }
        else if (state == NoteFishState.eFishAttack)
        {
            if (m_prevNoteFishState == NoteFishState.eDead)
            {
                return;
            }

            StartCoroutine(StartFishAttack());
        }
    }

    /// <summary>
    /// Shows frame 6 for half a second and then returns to normal. Both checks skip the change if
    /// the fish died or got stunned, including during the wait.
    /// </summary>
    IEnumerator StunResistStart()
    {
        SoundManager.GetInstance().Play("fish_stunresist", false, false);
        if (m_currNoteFishState != NoteFishState.eDead && m_currNoteFishState != NoteFishState.eStunBegin)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, 6);
            CUtility.SetFrame(m_grabUpFishRightMove, 6);
            yield return new WaitForSeconds(0.5f);

            if (m_currNoteFishState != NoteFishState.eDead && m_currNoteFishState != NoteFishState.eStunBegin)
            {
                SetGrabState(NoteFishState.eNormal);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Shows frame 1 and the hit effect for half a second. Afterwards it acts only if the state is
    /// still critical: under poison it restores frame 7 and leaves the state at eCritical,
    /// otherwise it returns to normal.
    /// </summary>
    IEnumerator StartCritical()
    {
        CUtility.SetFrame(m_grabUpFishLeftMove, 1);
        CUtility.SetFrame(m_grabUpFishRightMove, 1);
        GUIManager.GetInstance().m_playUI.ShowHitZzanEffect();

        if (m_currNoteFishState != NoteFishState.eDead)
        {
            yield return new WaitForSeconds(0.5f);

            if (m_currNoteFishState == NoteFishState.eCritical)
            {
                if (m_keepNoteFishState == NoteFishState.ePoisonBegin)
                {
                    SetGrabFishFrame(7);
                }
                else
                {
                    SetGrabState(NoteFishState.eNormal);
                }
                ShowMovingGrab(true);
            }
        }

        yield return null;
    }

    /// <summary>
    /// Pauses any poison, turns blackholes into normal notes and pauses the timeout check. It then
    /// counts the stun time down on the gauge, and at the end hides the stun visuals, adds the stun
    /// time to the fight time, finishes the stun and resumes poison.
    /// </summary>
    IEnumerator StunStart()
    {
        if (m_keepNoteFishState == NoteFishState.ePoisonBegin)
        {
            PoisonPause();
        }

        // 멈추면 blackhole을 모두 normal로 변경
        MakeNoteBlackholeToNormal();

        FightingSystemManager.GetInstance().m_isPauseTimeOutCheck = true;

        SoundManager.GetInstance().Play("fish_stun_v1", true, false);

        if (m_timerMoveDirChangeAlert.IsActive() == true)
        {
            m_timerMoveDirChangeAlert.Stop();
        }

        if (m_grabAlert.gameObject.active == true)
        {
            m_grabAlert.gameObject.SetActiveRecursively(false);
        }

        // The stun frame 5 and effect go on the side the fish was facing.
        if (m_currMoveSide == MoveSide.eLeft)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, 5);
            m_stunFishEffectLeft.SetActiveRecursively(true);
        }
        else
        {
            CUtility.SetFrame(m_grabUpFishRightMove, 5);
            m_stunFishEffectRight.SetActiveRecursively(true);
        }
        StartCoroutine(StunEffectStart());

        SecFloat stunTimeCurr = 0;
        int stunRate = 0;
        int stunResistRate = 0;
        float addStunTime = 0;
        if (Global.Debugging)
        {
            stunRate = FightingSystemConst.m_debugStunRate;
            stunResistRate = FightingSystemConst.m_debugStunResistRate;
        }
        else
        {
            stunRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.StunChance);
            stunResistRate = (int)FightingSystemManager.GetInstance().getStunResistRate();
        }

        // Extra stun time is m_stunConst * sqrt(stunRate * 10 - resist), or zero when that is not
        // positive. For example, stunRate 5 and resist 14 give sqrt(36) = 6 times the constant,
        // which is added to m_stunDefaultTime.
        if ((stunRate * 10 - stunResistRate) > 0)
        {
            addStunTime = FightingSystemConst.m_stunConst * Mathf.Sqrt(stunRate * 10 - stunResistRate);
        }
        else
        {
            addStunTime = 0;
        }

        SecFloat stunTimeTotal = FightingSystemConst.m_stunDefaultTime + addStunTime;
        if (Global.Debugging)
        {
            stunTimeTotal = FightingSystemConst.m_debugStunTime;
        }
        m_stunGauge.gameObject.SetActiveRecursively(true);
        while (stunTimeCurr < stunTimeTotal)
        {
            // The counter shows the remaining time in tenths: 2.35 s left shows "23". The gauge
            // fills by remaining over total.
            int progress = (int)((stunTimeTotal - stunTimeCurr) * 10);
            m_stunGaugeCount.Text = "" + progress;
            stunTimeCurr += Time.deltaTime;
            m_stunGauge.Value = (stunTimeTotal - stunTimeCurr) / stunTimeTotal;
            yield return null;
        }

        SoundManager.GetInstance().Stop("fish_stun_v1");
        HideStunEffect();
        // The total is cast to int, so a 4.7 s stun adds 4 s of fight time.
        FightingSystemManager.GetInstance().AddFightingTime((int)stunTimeTotal);
        FightingSystemManager.GetInstance().m_isPauseTimeOutCheck = false;
        // Stun finished resumes movement; poison is resumed afterwards so its timer restarts from
        // the paused remainder.
        SetGrabState(NoteFishState.eStunFinished);

        if (m_keepNoteFishState == NoteFishState.ePoisonBegin)
        {
            PoisonResume();
        }

        yield return null;
    }

    IEnumerator StunEffectStart()
    {
        ShowStunEffect();

        yield return null;
    }

    /// <summary>
    /// Pauses poison, stops the fish and plays the dive on its facing side. After the dive it hides
    /// the triggering note, turns the other blackholes normal and keeps moving with the Under
    /// sprite. It then stays under for a random time before EndBlackhole.
    /// </summary>
    IEnumerator StartBlackhole()
    {
        if (m_keepNoteFishState == NoteFishState.ePoisonBegin)
        {
            PoisonPause();
        }

        iTween.Stop(m_grabUpFish.gameObject);

        if (m_currMoveSide == MoveSide.eLeft)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, 3);
            Animation ani = m_grabUpFishLeftMove.GetComponent<Animation>();
            if (ani != null)
            {
                ani.Play("ani_DiveFish_Start");
                yield return new WaitForSeconds(ani["ani_DiveFish_Start"].length);
            }
        }
        else
        {
            CUtility.SetFrame(m_grabUpFishRightMove, 3);
            Animation ani = m_grabUpFishRightMove.GetComponent<Animation>();
            if (ani != null)
            {
                ani.Play("ani_DiveFish_Start");
                yield return new WaitForSeconds(ani["ani_DiveFish_Start"].length);
            }
        }
        // autoHide true hides the note without paying a miss bonus; HideNote still lowers
        // m_blackholeCount.
        HideNote(m_currBlackholeIndex, true);

        // 멈추면 blackhole을 모두 normal로 변경
        MakeNoteBlackholeToNormal();

        ShowMovingGrab(true);

        // Movement continues while under. Presses in this state return false from
        // TargetPressedResultCheck without counting a fail.
        MoveGrabNextPosition();

        // The float Range includes both ends, so the stay lasts between the min and max times.
        float underTime = UnityEngine.Random.Range(m_fightingNote.m_minTimeBlackHole, m_fightingNote.m_maxTimeBlackHole);
        yield return new WaitForSeconds(underTime);

        StartCoroutine(EndBlackhole());
        yield return null;
    }

    IEnumerator EndBlackhole()
    {
        SoundManager.GetInstance().Stop("fish_blackhole_ambient");

        // The string form only stops coroutines started by name, which is how MoveGrabToIndex
        // starts MoveGrab. The pending leg is cancelled before a new one starts below.
        StopCoroutine("MoveGrab");
        iTween.Stop(m_grabUpFish.gameObject);

        // Swaps the Under sprite back for the normal sprite on the facing side, sets frame 4 and
        // plays the surfacing animation before the idle loop.
        if (m_currMoveSide == MoveSide.eLeft)
        {
            m_grabUpFishLeftMoveUnder.gameObject.SetActiveRecursively(false);
            m_grabUpFishLeftMove.gameObject.SetActiveRecursively(true);
            CUtility.SetFrame(m_grabUpFishLeftMove, 4);
            Animation ani = m_grabUpFishLeftMove.GetComponent<Animation>();
            if (ani != null)
            {
                ani.Play("ani_DiveFish_End");
                yield return new WaitForSeconds(ani["ani_DiveFish_End"].length);
                ani.Play("PointDongDong");
            }
        }
        else
        {
            m_grabUpFishRightMoveUnder.gameObject.SetActiveRecursively(false);
            m_grabUpFishRightMove.gameObject.SetActiveRecursively(true);
            CUtility.SetFrame(m_grabUpFishRightMove, 4);
            Animation ani = m_grabUpFishRightMove.GetComponent<Animation>();
            if (ani != null)
            {
                ani.Play("ani_DiveFish_End");
                yield return new WaitForSeconds(ani["ani_DiveFish_End"].length);
                ani.Play("PointDongDong");
            }
        }

        SetNoteFishColorDefault();

        SetGrabState(NoteFishState.eNormal);

        ShowMovingGrab(true);

        // Poison resumes before the next leg starts, from the time left when StartBlackhole paused
        // it.
        if (m_keepNoteFishState == NoteFishState.ePoisonBegin)
        {
            PoisonResume();
        }

        MoveGrabNextPosition();

        yield return null;
    }

    /// <summary>
    /// Runs both for a new poison and for a resume. A resume skips the start sound and effect and
    /// restarts the timer from the saved remainder. A tick of PoisonHit lands every 0.5 s until the
    /// timer fires or PoisonPause breaks the loop.
    /// </summary>
    IEnumerator PoisonStart()
    {
        // 멈추면 blackhole을 모두 normal로 변경
        MakeNoteBlackholeToNormal();

        m_isPausePoison = false;

        if (m_isRestartPoison == false)
        {
            SoundManager.GetInstance().Play("fish_poison_start", false, false);
            StartCoroutine(ShowPoisonStartEffect());
        }
        SoundManager.GetInstance().Play("fish_poison_loop", true, false);
        SetGrabFishFrame(7);
        m_poisonGauge.gameObject.SetActiveRecursively(true);
        m_poisonGaugeCount.gameObject.SetActiveRecursively(true);

        SecFloat poisonTime = 0;
        if (Global.Debugging)
        {
            poisonTime = FightingSystemConst.m_debugPoisonTime;
        }
        else
        {
            int poisonRate = 0;
            int poisonResistRate = 0;
            float addPoisonTime = 0;

            poisonRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.PoisonChance);
            poisonResistRate = (int)FightingSystemManager.GetInstance().getPoisonResistRate();

            // Same shape as stun: m_poisonConst * sqrt(poisonRate * 10 - resist) when positive,
            // added to m_poisonDefaultTime. Debug mode replaces the whole total.
            if ((poisonRate * 10 - poisonResistRate) > 0)
            {
                addPoisonTime = FightingSystemConst.m_poisonConst * Mathf.Sqrt(poisonRate * 10 - poisonResistRate);
            }
            else
            {
                addPoisonTime = 0;
            }

            poisonTime = FightingSystemConst.m_poisonDefaultTime + addPoisonTime;
        }

        if (m_timerPoisonState.IsActive())
        {
            m_timerPoisonState.Stop();
        }
        if (m_isRestartPoison)
        {
            m_isRestartPoison = false;
            m_timerPoisonState.Start(m_remainPoisonTime);
        }
        else
        {
            m_timerPoisonState.Start(poisonTime);
        }

        CElapse timerPoisonAttack = new CElapse();
        timerPoisonAttack.Start(0.5f);
        while (m_timerPoisonState.IsTriggered() == false)
        {
            if (m_isPausePoison)
            {
                break;
            }
            // Remaining time in tenths, as in the stun gauge: 1.8 s shows "18".
            int progress = (int)(m_timerPoisonState.GetTimeRemain() * 10);
            m_poisonGaugeCount.Text = "" + progress;
            m_poisonGauge.Value = m_timerPoisonState.GetTimeRemain() / m_timerPoisonState.GetInterval();
            // The attack timer is restarted after each tick, so ticks land about every half
            // second.
            if (timerPoisonAttack.IsTriggered())
            {
                PoisonHit();
                timerPoisonAttack.Stop();
                timerPoisonAttack.Start(0.5f);
            }

            yield return null;
        }

        HidePoisonEffect();
        SoundManager.GetInstance().Stop("fish_poison_loop");
        // Only a natural end leaves poison; a paused exit keeps m_keepNoteFishState at
        // ePoisonBegin so PoisonResume can continue it.
        if (m_isPausePoison == false)
        {
            SetGrabState(NoteFishState.ePoisonEnd);
            SetGrabState(NoteFishState.eNormal);
        }
        yield return null;
    }

    /// <summary>
    /// Saves the remaining time first; the running PoisonStart loop sees the flag on its next frame
    /// and exits without ending poison.
    /// </summary>
    void PoisonPause()
    {
        m_remainPoisonTime = m_timerPoisonState.GetTimeRemain();
        m_isPausePoison = true;
    }

    /// <summary>
    /// Starts a fresh PoisonStart that reuses m_remainPoisonTime instead of recomputing the
    /// duration.
    /// </summary>
    void PoisonResume()
    {
        m_isRestartPoison = true;
        StartCoroutine(PoisonStart());
    }

    /// <summary>
    /// Same pattern as StunResistStart, using frame 8: half a second of the resist frame, then back
    /// to normal unless dead or stunned.
    /// </summary>
    IEnumerator PoisonResistStart()
    {
        SoundManager.GetInstance().Play("fish_stunresist", false, false);
        if (m_currNoteFishState != NoteFishState.eDead && m_currNoteFishState != NoteFishState.eStunBegin)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, 8);
            CUtility.SetFrame(m_grabUpFishRightMove, 8);
            yield return new WaitForSeconds(0.5f);

            if (m_currNoteFishState != NoteFishState.eDead && m_currNoteFishState != NoteFishState.eStunBegin)
            {
                SetGrabState(NoteFishState.eNormal);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Sets frame 0 on both sprites, briefly activating a hidden one, so the side ShowMovingGrab
    /// turns on later already shows it.
    /// </summary>
    void SetGrabFishNormalFrame()
    {
        if (m_grabUpFishLeftMove.gameObject.active == true)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, 0);
        }
        else
        {
            m_grabUpFishLeftMove.gameObject.SetActiveRecursively(true);
            CUtility.SetFrame(m_grabUpFishLeftMove, 0);
            m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
        }

        if (m_grabUpFishRightMove.gameObject.active == true)
        {
            CUtility.SetFrame(m_grabUpFishRightMove, 0);
        }
        else
        {
            m_grabUpFishRightMove.gameObject.SetActiveRecursively(true);
            CUtility.SetFrame(m_grabUpFishRightMove, 0);
            m_grabUpFishRightMove.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Same as SetGrabFishNormalFrame for any frame; used to keep the poison frame 7 on both sides.
    /// </summary>
    void SetGrabFishFrame(int frame)
    {
        if (m_grabUpFishLeftMove.gameObject.active == true)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, frame);
        }
        else
        {
            m_grabUpFishLeftMove.gameObject.SetActiveRecursively(true);
            CUtility.SetFrame(m_grabUpFishLeftMove, frame);
            m_grabUpFishLeftMove.gameObject.SetActiveRecursively(false);
        }

        if (m_grabUpFishRightMove.gameObject.active == true)
        {
            CUtility.SetFrame(m_grabUpFishRightMove, frame);
        }
        else
        {
            m_grabUpFishRightMove.gameObject.SetActiveRecursively(true);
            CUtility.SetFrame(m_grabUpFishRightMove, frame);
            m_grabUpFishRightMove.gameObject.SetActiveRecursively(false);
        }
    }

    void MoveGrabToIndex(int targetIndex)
    {
        // Indices outside the row, such as -1 or m_targetMax, start no move.
        if (targetIndex < 0 || targetIndex >= FightingSystemConst.m_targetMax)
        {
            return;
        }

        GameObject targetObject = (GameObject)m_noteList[targetIndex];
        Vector3 position = targetObject.transform.position;
        // Targets the box's world position pulled 10 units forward in z.
        position.z -= 10;

        // Move time is the per-box time from m_fightingNote times boxes travelled: at 0.2 s per
        // box, going from box 2 to box 7 takes 1.0 s.
        int amountMoveIndex = Mathf.Abs(m_nextTargetIndex - m_currTargetIndex);
        float speed = m_fightingNote.GetMoveSpeed();
        float moveTime = speed * Mathf.Abs(targetIndex - m_currTargetIndex);
        // The pause before this leg is based on the previous leg's length; this leg's length is
        // then stored for the next call.
        float pauseTime = m_fightingNote.GetPauseTime(m_prevAmountMoveIndex);
        m_prevAmountMoveIndex = amountMoveIndex;

        m_moveGrabInfo.pos = position;
        m_moveGrabInfo.moveTime = moveTime;
        m_moveGrabInfo.pauseTime = pauseTime;
        // Started by name so EndBlackhole can cancel it with StopCoroutine("MoveGrab").
        StartCoroutine("MoveGrab");
    }

    IEnumerator MoveGrab()
    {
        Vector3 pos = m_moveGrabInfo.pos;
        float moveTime = m_moveGrabInfo.moveTime;
        float pauseTime = m_moveGrabInfo.pauseTime;

        // Waits for the pre-leg pause first, so a stun can begin during the wait.
        if (pauseTime != 0)
        {
            yield return new WaitForSeconds(pauseTime);
        }

        Hashtable hash = new Hashtable();
        hash["position"] = pos;
        hash["time"] = moveTime;
        hash["easetype"] = "linear";
        hash["oncompletetarget"] = this.gameObject;
        hash["oncomplete"] = "OnCompleteGrabMove";

        ShowMovingGrab(true);

        // A warning is scheduled when a turn is flagged, or when the leg ends on an edge box.
        if (m_isDirectionChangeAlert == true)
        {
            if (m_timerMoveDirChangeAlert.IsActive() == true)
            {
                m_timerMoveDirChangeAlert.Stop();
            }

            SetDirectionChangeAlert(moveTime);
        }
        else if (m_nextTargetIndex == 0 || m_nextTargetIndex == (FightingSystemConst.m_targetMax - 1))
        {
            SetDirectionChangeAlert(moveTime);
        }

        // A leg started during a stun starts no tween; the stun's end starts a new leg instead.
        if (m_currNoteFishState != NoteFishState.eStunBegin)
        {
            iTween.MoveTo(m_grabUpFish.gameObject, hash);
        }

        yield return null;
    }

    /// <summary>
    /// For moves over 0.3 s, the warning fires at 60 percent of a leg under 1 s (0.8 s gives 0.48
    /// s) or at 80 percent otherwise (1.5 s gives 1.2 s). A zero-length move shows nothing, and
    /// other short moves show the warning at once unless under or stunned.
    /// </summary>
    void SetDirectionChangeAlert(float moveTime)
    {
        if (moveTime > 0.3f)
        {
            float alertTime = 0;
            if (moveTime < 1f)
            {
                alertTime = moveTime - (moveTime * 0.4f);
            }
            else
            {
                alertTime = moveTime - (moveTime * 0.2f);
            }

            m_timerMoveDirChangeAlert.Start(alertTime);
        }
        else if (moveTime == 0)
        {

        }
        else
        {
            if (m_currNoteFishState != NoteFishState.eBlackholeStart
                && m_currNoteFishState != NoteFishState.eStunBegin)
            {
                m_grabAlert.gameObject.SetActiveRecursively(true);
            }
        }
    }

    /// <summary>
    /// Tweens the fish to a random stage between the left and right end points using the fixed
    /// speed constant as the time, and reports completion to OnCompleteGrabMove like a normal leg.
    /// </summary>
    void MoveGrabRandom()
    {
        Hashtable hash = new Hashtable();
        hash["position"] = GetGrabTargetPositoinRandom();
        hash["time"] = FightingSystemConst.m_currSpeedGrab;
        hash["easetype"] = "linear";
        hash["oncompletetarget"] = this.gameObject;
        hash["oncomplete"] = "OnCompleteGrabMove";

        iTween.MoveTo(m_grabUpFish.gameObject, hash);
    }

    Vector3 GetGrabTargetPositoinRandom()
    {
        // A repeat of the previous stage is bumped to the next stage, wrapping to 0, so two picks
        // in a row never match.
        int random = UnityEngine.Random.Range(0, FightingSystemConst.m_grabMoveStage);
        if (random == m_prevGrabMoveDice)
        {
            random++;
            random = random % FightingSystemConst.m_grabMoveStage;
        }
        m_prevGrabMoveDice = random;

        // Stage to fraction: with 5 stages the step is 0.25, so stage 2 lands halfway between the
        // end points.
        float step = 1f / (FightingSystemConst.m_grabMoveStage - 1);
        float rate = random * step;

        Vector3 target = Vector3.Lerp(m_grabUpFishLeftPos.transform.position, m_grabUpFishRightPos.transform.position, rate);
        return target;
    }

    /// <summary>
    /// iTween calls this at the end of each leg. It is ignored when stopped or stunned, since the
    /// stun's end starts its own leg.
    /// </summary>
    void OnCompleteGrabMove()
    {
        if (m_isMovingGrab == false)
            return;

        if (m_currNoteFishState == NoteFishState.eStunBegin)
            return;

        m_addedNoteCount = 0;
        m_passedActiveNoteCount = 0;
        // Setting prev to -1 makes Update see a box change, but MakeNoteNew ignores index -1, so
        // no note is spawned for it.
        m_prevTargetIndex = -1;

        m_fightingNote.ArrivedTurnIndex();

        MoveGrabNextPosition();
    }

    /// <summary>
    /// The miss sound and miss count always happen. The fail report, miss text and fish-attack roll
    /// are skipped when this box already had its result recorded, so mashing one box reports one
    /// fail.
    /// </summary>
    void TargetPressFailed()
    {
        SoundManager.GetInstance().Play("Miss", false, false);
        GameManager.GetInstance().m_netGameInfo.nMissCnt++;

        // Outside the row the index is -1 and so is m_lastResultCheckIndex after any earlier
        // out-of-row press, so a press left of the start box only plays the sound and counts the
        // miss.
        if (m_lastResultCheckIndex == m_currTargetIndex)
        {
            return;
        }
        GameManager.GetInstance().TargetPressFail();
        ShowAttackEffect(AttackEffectType.eBad, eAttackKind.eFail, 0f);
        if (IsFishAttack() == true)
        {
            SetGrabState(NoteFishState.eFishAttack);
        }
    }

    bool IsFishAttack()
    {
        // Range(1, 101) gives 1 to 100 and the check is inclusive, so a rate of 15 attacks 15
        // times in 100.
        int rand = UnityEngine.Random.Range(1, 101);
        int fishAttackRate = 0;

        if (Global.Debugging)
        {
            fishAttackRate = (int)FightingSystemConst.m_debugFishAttackRate;
        }
        else
        {
            fishAttackRate = (int)m_fightingNote.m_fishAttackRate;
        }

        if (rand <= fishAttackRate)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rolls the damage, shows the attack frame and effect, shows the text after 0.2 s and clears
    /// the effect after another 0.3 s. It then drains one gauge step per frame and finally reports
    /// the damage, unless the fish died in the meantime.
    /// </summary>
    IEnumerator StartFishAttack()
    {
        int attackPoint = 0;

        if (Global.Debugging)
        {
            attackPoint = FightingSystemConst.m_debugFishAttackPoint;
        }
        else
        {
            // The +1 makes the maximum reachable, because int Range excludes its upper bound.
            attackPoint = UnityEngine.Random.Range((int)m_fightingNote.m_fishAttackMin, (int)m_fightingNote.m_fishAttackMax + 1);
        }
        if (m_grabUpFishLeftMove.gameObject.active == true)
        {
            CUtility.SetFrame(m_grabUpFishLeftMove, 9);
        }

        if (m_grabUpFishRightMove.gameObject.active == true)
        {
            CUtility.SetFrame(m_grabUpFishRightMove, 9);
        }

        m_fishAttackEffect.gameObject.SetActiveRecursively(true);
        SoundManager.GetInstance().Play("fish_attack", false, false);
        yield return new WaitForSeconds(0.2f);

        ShowAttackText(AttackEffectType.eFishAttack, eAttackKind.eNone, 0f);
        yield return new WaitForSeconds(0.3f);
        m_fishAttackEffect.gameObject.SetActiveRecursively(false);

        // Under poison, the poison frame is restored and the state is left as it is; otherwise
        // normal is restored only if nothing else replaced the fish-attack state during the waits.
        if (m_keepNoteFishState == NoteFishState.ePoisonBegin)
        {
            SetGrabFishFrame(7);
        }
        else if (m_currNoteFishState == NoteFishState.eFishAttack)
        {
            SetGrabState(NoteFishState.eNormal);
        }
        GUIManager.GetInstance().m_gaugeUI.SetBad();

        for (int i = 0; i < attackPoint; i++)
        {
            GUIManager.GetInstance().m_gaugeUI.Miss(true);
            yield return null;
        }
        SoundManager.GetInstance().Play("fish_attack_heart_v1", false, false);
        yield return new WaitForSeconds(0.5f);

        if (m_currNoteFishState != NoteFishState.eDead)
        {
            GameManager.GetInstance().TargetPressFail_FishAttack(attackPoint);
        }

        yield return null;
    }

    /// <summary>
    /// rateDiff is the distance from the box centre as a fraction of half a box. GameManager
    /// decides the attack kind, and the branches turn it into effects and state changes. The note
    /// is always hidden afterwards and the box marked as graded.
    /// </summary>
    void TargetPressSuccess(float rateDiff)
    {
        bool isPerfect = false;
        if (rateDiff <= FightingSystemConst.m_targetBoxPerfectZone)
        {
            isPerfect = true;
        }

        stAttackInfo attackInfo = GameManager.GetInstance().TargetPressSuccess(isPerfect);

        // A miss-bonus note takes precedence over every attack kind, including critical.
        if (IsMissBonusNote(m_currTargetIndex))
        {
            ShowAttackEffect(AttackEffectType.eBonus, attackInfo.kind, attackInfo.attackPoint);
            if (FightingSystemManager.GetInstance().GetFishHP() > 1f)
            {
                SoundManager.GetInstance().PlayEx("fish_waterdrop_3", false);
            }
        }
        else if (attackInfo.kind == eAttackKind.eCirtical)
        {
            ShowAttackEffect(AttackEffectType.eCritical, attackInfo.kind, attackInfo.attackPoint);
            if (FightingSystemManager.GetInstance().GetFishHP() > 1f)
            {
                SoundManager.GetInstance().PlayEx("fish_critical", false);
            }
            // Critical sets the state after the effect, so StartCritical's frames replace the
            // normal frame.
            SetGrabState(NoteFishState.eCritical);
        }
        else if (attackInfo.kind == eAttackKind.eStun)
        {
            NormalAttack(attackInfo, rateDiff);
            SetGrabState(NoteFishState.eStunBegin);
        }
        else if (attackInfo.kind == eAttackKind.eStunResist)
        {
            NormalAttack(attackInfo, rateDiff);
            ShowAttackText(AttackEffectType.eStunResist, eAttackKind.eNormal, 0);
            SetGrabState(NoteFishState.eStunResist);
        }
        else if (attackInfo.kind == eAttackKind.eTimeAdd)
        {
            NormalAttack(attackInfo, rateDiff);
            StartCoroutine("StartTimeUpEffect");
        }
        else if (attackInfo.kind == eAttackKind.ePoison)
        {
            // Poison skips NormalAttack: the hit shows through the poison effect branch and the
            // state change starts PoisonStart.
            m_nextNoteFishState = NoteFishState.ePoisonBegin;
            ShowAttackEffect(AttackEffectType.ePoisonBegin, attackInfo.kind, attackInfo.attackPoint);
            SetGrabState(NoteFishState.ePoisonBegin);
        }
        else if (attackInfo.kind == eAttackKind.ePoisonResist)
        {
            // Poison resist records the next state but does not call SetGrabState.
            m_nextNoteFishState = NoteFishState.ePoisonResist;
            ShowAttackEffect(AttackEffectType.ePoisonResist, attackInfo.kind, attackInfo.attackPoint);
        }
        else
        {
            NormalAttack(attackInfo, rateDiff);
        }
        // Marking the box graded before HideNote keeps further presses on it from failing again
        // and keeps MakeNoteNew from respawning there.
        m_lastResultCheckIndex = m_currTargetIndex;
        // autoHide false means hitting a miss-bonus note pays its bonus in HideNote.
        HideNote(m_currTargetIndex, false);

        if (Global.Debugging)
            FightingSystemConst.m_fightingMsg = "성공... index = " + m_currTargetIndex;
    }

    /// <summary>
    /// The same perfect threshold as TargetPressSuccess picks perfect or good visuals and sound.
    /// </summary>
    void NormalAttack(stAttackInfo attackInfo, float rateDiff)
    {
        if (rateDiff <= FightingSystemConst.m_targetBoxPerfectZone)
        {
            SoundManager.GetInstance().PlayEx("fish_waterdrop_2", false);
            ShowAttackEffect(AttackEffectType.ePerfect, attackInfo.kind, attackInfo.attackPoint);
        }
        else
        {
            ShowAttackEffect(AttackEffectType.eGood, attackInfo.kind, attackInfo.attackPoint);
            SoundManager.GetInstance().PlayEx("fish_waterdrop", false);
        }
    }

    /// <summary>
    /// Started by name. It remembers the box hit, sets GameManager's time-up flag for 0.2 s, then
    /// adds the rolled time and shows it.
    /// </summary>
    IEnumerator StartTimeUpEffect()
    {
        m_timeUpNoteIndex = m_currTargetIndex;
        GameManager.GetInstance().m_isTimeUp = true;

        yield return new WaitForSeconds(0.2f);
        int addTime = GetTimeUp();

        FightingSystemManager.GetInstance().AddFightingTime(addTime);
        GameManager.GetInstance().m_isTimeUp = false;
        ShowAttackEffect(AttackEffectType.eTimeAdd, eAttackKind.eTimeAdd, addTime);

        yield return null;
    }

    int GetTimeUp()
    {
        int timeRate = 0;
        int timeResistRate = 0;
        float addTimeUp = 0;

        if (Global.Debugging)
        {
            timeRate = FightingSystemConst.m_debugTimeAddRate;
            timeResistRate = FightingSystemConst.m_debugTimeAddResistRate;
        }
        else
        {
            timeRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.TimeUp);
            timeResistRate = (int)FightingSystemManager.GetInstance().getTimeUpResistRate();
        }

        // Extra time is a random factor, from m_timeUpConstLow to m_timeUpConstHigh + 1 scaled by
        // 0.1, times sqrt(timeRate * 10 - resist). With rate 3 and resist 5 that is sqrt(25) = 5,
        // so a factor of 1.2 adds 6.
        if ((timeRate * 10 - timeResistRate) > 0)
        {
            float rand = UnityEngine.Random.Range(FightingSystemConst.m_timeUpConstLow, FightingSystemConst.m_timeUpConstHigh + 1.0f) * 0.1f;

            addTimeUp = rand * Mathf.Sqrt(timeRate * 10 - timeResistRate);
        }
        else
        {
            addTimeUp = 0;
        }
        float addedTime = FightingSystemConst.m_timeUpDefaultTime + addTimeUp;
        // Adding 0.5 before the int cast rounds to the nearest whole second: 8.6 becomes 9 and 8.4
        // becomes 8.
        addedTime += 0.5f;
        return (int)addedTime;
    }

    /// <summary>
    /// Damage for a press during a stun. It takes the square root of the stun chance minus the
    /// resist, clamped to at least 1, and scales it by the attack stat: 3 percent for the minimum
    /// and 10 percent for the maximum, each at least 1.
    /// </summary>
    void StunHit()
    {
        stAttackInfo attackInfo;
        attackInfo = new stAttackInfo();
        attackInfo.kind = eAttackKind.eStun;

        float stunResistRate = FightingSystemManager.GetInstance().getStunResistRate();
        float stunRate = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.StunChance) - stunResistRate;
        if (stunRate < 1)
        {
            stunRate = 1;
        }
        float stunDamageBase = Mathf.Sqrt(stunRate);

        float stunDamageMin = (int)GameGlobal.me.m_specGongGyeokRyeok * stunDamageBase * 0.03f;
        if (stunDamageMin < 1)
        {
            stunDamageMin = 1;
        }
        float stunDamageMax = (int)GameGlobal.me.m_specGongGyeokRyeok * stunDamageBase * 0.1f;
        if (stunDamageMax < 1)
        {
            stunDamageMax = 1;
        }
        if (Global.Debugging)
        {
            stunDamageMin = FightingSystemConst.m_debugStunMin;
            stunDamageMax = FightingSystemConst.m_debugStunMax;
        }
        // int Range excludes the maximum: with attack 200 and a stun value of 25, the base is 5,
        // min 30 and max 100, so the damage is 30 to 99. When min equals max, that value is
        // returned.
        int attackPoint = UnityEngine.Random.Range((int)stunDamageMin, (int)stunDamageMax);

        attackInfo.attackPoint = attackPoint;

        ShowAttackEffect(AttackEffectType.eStun, attackInfo.kind, attackInfo.attackPoint);
    }

    /// <summary>
    /// One poison tick, called by PoisonStart every 0.5 s, dealing the PoisonDamage spec plus or
    /// minus 20 percent.
    /// </summary>
    public void PoisonHit()
    {
        float poi_min = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.PoisonDamage) * 0.8f;
        float poi_max = GameManager.GetInstance().GetNetUserSpec(NetUserSpecType.PoisonDamage) * 1.2f;

        if (Global.Debugging)
        {
            poi_min = FightingSystemConst.m_debugPoisonMin;
            poi_max = FightingSystemConst.m_debugPoisonMax;
        }
        float attackPoint = UnityEngine.Random.Range(poi_min, poi_max);
        // Adding 0.5 makes the int casts downstream round: a roll of 47.6 becomes 48.
        attackPoint += 0.5f;

        stAttackInfo attackInfo;
        attackInfo = new stAttackInfo();
        attackInfo.kind = eAttackKind.ePoison;
        attackInfo.attackPoint = attackPoint;

        ShowAttackEffect(AttackEffectType.ePoisonBegin, attackInfo.kind, attackInfo.attackPoint);
    }

    /// <summary>
    /// Returns true only for a stun hit or a successful press. Blackhole presses return false with
    /// no penalty, and every other path counts as a fail.
    /// </summary>
    public bool TargetPressedResultCheck()
    {
        if (m_isMovingGrab == false)
            return false;

        // During a stun every press deals stun damage regardless of the box.
        if (m_currNoteFishState == NoteFishState.eStunBegin)
        {
            StunHit();
            return true;
        }

        if (m_currNoteFishState == NoteFishState.eBlackholeStart)
        {
            return false;
        }

        // Outside the row the graded box is reset to -1 after the fail, so out-of-row presses do
        // not lock the next box.
        if (m_currTargetIndex < 0)
        {
            TargetPressFailed();
            m_lastResultCheckIndex = -1;
            if (Global.Debugging)
                FightingSystemConst.m_fightingMsg = "실패... wrong index. index = " + m_currTargetIndex;
            return false;
        }
        else if (m_currTargetIndex >= FightingSystemConst.m_targetMax)
        {
            TargetPressFailed();
            m_lastResultCheckIndex = -1;
            if (Global.Debugging)
                FightingSystemConst.m_fightingMsg = "실패... wrong index. index = " + m_currTargetIndex;
            return false;
        }

        if (m_noteActive[m_currTargetIndex] > 0)
        {
            // Grades by local x: distance to the box centre over half a box. 10 units from the
            // centre gives 10 / 40 = 0.25, a hit when that is within m_targetBoxGoodZone.
            float distance = GetNoteBoxPosition(m_currTargetIndex).x - m_grabUpFish.transform.localPosition.x;
            float rate = Mathf.Abs(distance) / (m_sizeNoteBox * 0.5f);
            if (rate <= FightingSystemConst.m_targetBoxGoodZone)
            {
                TargetPressSuccess(rate);
                return true;
            }

            TargetPressFailed();
            m_lastResultCheckIndex = m_currTargetIndex;
            if (Global.Debugging)
                FightingSystemConst.m_fightingMsg = "실패... 타이밍 실패. index = " + m_currTargetIndex + " rate = " + rate;
            return false;
        }

        // A press on an empty box is a timing fail and marks the box graded, so repeated presses
        // there are not reported again.
        TargetPressFailed();
        m_lastResultCheckIndex = m_currTargetIndex;
        if (Global.Debugging)
            FightingSystemConst.m_fightingMsg = "실패... 타이밍 실패. index = " + m_currTargetIndex;
        return false;
    }

    public void Show(bool isShow)
    {
        if (isShow == true)
        {
            this.gameObject.active = true;
        }
        else
        {
            // When hiding, the tween component is removed so the fish does not keep moving while
            // the UI is inactive.
            iTween tween = m_grabUpFish.GetComponent<iTween>();
            if (tween != null)
            {
                Destroy(tween);
            }
            this.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// World-space counterpart of GetNoteBoxPosition for gizmos; it adds the 80-unit offsets
    /// straight to the world x, so it lines up with the local layout when the parent is unscaled.
    /// </summary>
    Vector3 GetNoteBoxPositionWorld(int index)
    {
        float start_x = m_NoteboxStartPosition.transform.position.x;
        Vector3 pos = Vector3.zero;
        pos = m_noteObject.transform.position;

        pos.x = start_x + m_sizeNoteBox * 0.5f + index * m_sizeNoteBox;

        return pos;
    }

    void OnDrawGizmos()
    {
        Vector3 pos;
        Vector3 size = new Vector3(m_sizeNoteBox, m_sizeNoteBox, 1);
        for (int i = 0; i < FightingSystemConst.m_targetMax; i++)
        {
            pos = GetNoteBoxPositionWorld(i);
            Gizmos.DrawWireCube(pos, size);
        }

        Gizmos.color = Color.red;
        // The red box is 80 * m_targetBoxGoodZone wide, the same band the grader accepts, since it
        // allows 40 * m_targetBoxGoodZone on each side of the centre.
        Vector3 size2 = new Vector3(m_sizeNoteBox * FightingSystemConst.m_targetBoxGoodZone, m_sizeNoteBox * FightingSystemConst.m_targetBoxGoodZone, 1);
        for (int i = 0; i < FightingSystemConst.m_targetMax; i++)
        {
            pos = GetNoteBoxPositionWorld(i);
            Gizmos.DrawWireCube(pos, size2);
        }
    }

    /// <summary>
    /// Returns an inactive pooled effect, else one whose sprite is hidden, else entry [0], which is
    /// then restarted on its new position.
    /// </summary>
    GameObject GetEnableGoodEffect()
    {
        int index = 0;
        foreach (GameObject str in m_effectGoodPool)
        {
            if (str.gameObject.active == false)
            {
                return str;
            }
            index++;
        }

        index = 0;
        foreach (GameObject str in m_effectGoodPool)
        {
            PackedSprite ps = str.GetComponent<PackedSprite>();
            if (ps.IsHidden() == true)
            {
                return str;
            }
            index++;
        }

        return (GameObject)m_effectGoodPool[0];
    }

    GameObject GetEnablePerfectEffect()
    {
        int index = 0;
        foreach (GameObject str in m_effectPerfectPool)
        {
            if (str.gameObject.active == false)
            {
                return str;
            }
            index++;
        }

        index = 0;
        foreach (GameObject str in m_effectPerfectPool)
        {
            PackedSprite ps = str.GetComponent<PackedSprite>();
            if (ps.IsHidden() == true)
            {
                return str;
            }
            index++;
        }

        return (GameObject)m_effectPerfectPool[0];
    }

    GameObject GetEnableCriticalEffect()
    {
        int index = 0;
        foreach (GameObject str in m_effectCriticalPool)
        {
            if (str.gameObject.active == false)
            {
                return str;
            }
            index++;
        }

        index = 0;
        foreach (GameObject str in m_effectCriticalPool)
        {
            PackedSprite ps = str.GetComponent<PackedSprite>();
            if (ps.IsHidden() == true)
            {
                return str;
            }
            index++;
        }

        return (GameObject)m_effectCriticalPool[0];
    }

    GameObject GetEnableBonusEffect()
    {
        int index = 0;
        foreach (GameObject str in m_effectBonusPool)
        {
            if (str.gameObject.active == false)
            {
                return str;
            }
            index++;
        }

        index = 0;
        foreach (GameObject str in m_effectBonusPool)
        {
            PackedSprite ps = str.GetComponent<PackedSprite>();
            if (ps.IsHidden() == true)
            {
                return str;
            }
            index++;
        }

        return (GameObject)m_effectBonusPool[0];
    }

    /// <summary>
    /// Text pools check only the active flag; when every text is busy, entry [0] is reused.
    /// </summary>
    SpriteText GetEnableGoodText()
    {
        int index = 0;
        foreach (SpriteText str in m_textGoodPool)
        {
            if (str.gameObject.active == false)
            {
                return str;
            }
            index++;
        }

        return (SpriteText)m_textGoodPool[0];
    }

    SpriteText GetEnableCriticalText()
    {
        int index = 0;
        foreach (SpriteText str in m_textCriticalPool)
        {
            if (str.gameObject.active == false)
            {
                return str;
            }
            index++;
        }

        return (SpriteText)m_textCriticalPool[0];
    }

    GameObject GetEnableMissText()
    {
        int index = 0;
        foreach (GameObject str in m_textMissPool)
        {
            if (str.active == false)
            {
                return str;
            }
            index++;
        }

        return (GameObject)m_textMissPool[0];
    }

    GameObject GetEnableMissHistory()
    {
        int index = 0;
        foreach (GameObject str in m_historyMissPool)
        {
            if (str.active == false)
            {
                return str;
            }
            index++;
        }

        return (GameObject)m_historyMissPool[0];
    }

    /// <summary>
    /// Places result text relative to the current box. It does nothing when the fish is left of the
    /// row, so outside presses show no miss text.
    /// </summary>
    void ShowAttackText(AttackEffectType effectKind, eAttackKind attackKind, float attackPoint)
    {
        if (m_currTargetIndex < 0)
        {
            return;
        }

        Vector3 pos = GetNoteBoxPosition(m_currTargetIndex);

        if (effectKind == AttackEffectType.eCritical)
        {
            ShowAttackText_Critical((int)attackPoint);
        }
        else if (effectKind == AttackEffectType.ePerfect)
        {
            ShowAttackText_Good((int)attackPoint);
        }
        else if (effectKind == AttackEffectType.eGood)
        {
            ShowAttackText_Good((int)attackPoint);
        }
        else if (effectKind == AttackEffectType.eStun)
        {
            ShowAttackText_Stun((int)attackPoint);
        }
        else if (effectKind == AttackEffectType.eStunResist)
        {
            m_textStunResist.gameObject.SetActiveRecursively(true);
            pos.y -= 30;
            m_textStunResist.transform.localPosition = pos;
        }
        else if (effectKind == AttackEffectType.eBonus)
        {
            ShowAttackText_Good((int)attackPoint);
        }
        else if (effectKind == AttackEffectType.eBad)
        {
            // Miss text sits 30 units below the box centre.
            GameObject iMiss = GetEnableMissText();
            pos.y -= 30;
            iMiss.transform.localPosition = pos;
            iMiss.gameObject.SetActiveRecursively(true);
        }
        else if (effectKind == AttackEffectType.eTimeAdd)
        {
            SoundManager.GetInstance().PlayEx("fish_timeadd", false);
            ShowAttackText_TimeUp((int)attackPoint);
            // The gauge's time-up effect gets the limit time after AddFightingTime has already
            // added the extra seconds.
            GUIManager.GetInstance().m_gaugeUI.StartTimeUpEffect((int)FightingSystemManager.GetInstance().GetFightingLimitTime());
        }
        else if (effectKind == AttackEffectType.ePoisonBegin)
        {
            ShowAttackText_Stun((int)attackPoint);
        }
        else if (effectKind == AttackEffectType.ePoisonResist)
        {
            ShowAttackText_Good((int)attackPoint);
            m_textPoisonResist.gameObject.SetActiveRecursively(true);
            pos.y -= 30;
            m_textPoisonResist.transform.localPosition = pos;
        }
        else if (effectKind == AttackEffectType.eFishAttack)
        {
            pos.y -= 30;
            m_textFishAttack.transform.localPosition = pos;
            m_textFishAttack.gameObject.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Pulls a text from the good pool, puts it on the current box, sets the number and starts its
    /// rise animation.
    /// </summary>
    void ShowAttackText_Good(int attackPoint)
    {
        if (m_currTargetIndex < 0)
        {
            return;
        }

        Vector3 pos = GetNoteBoxPosition(m_currTargetIndex);

        // 딴데 있던거 사용
        SpriteText goodText = GetEnableGoodText();
        goodText.gameObject.SetActiveRecursively(true);
        goodText.transform.localPosition = pos;
        int count = attackPoint;
        goodText.Text = "" + count;
        AnimationAttackText ani = goodText.gameObject.GetComponent<AnimationAttackText>();

        ani.Raise();
    }

    /// <summary>
    /// Stun and poison damage numbers follow the fish's world position instead of the box and use a
    /// shorter lifetime than other texts.
    /// </summary>
    void ShowAttackText_Stun(int attackPoint)
    {
        if (m_currTargetIndex < 0)
        {
            return;
        }

        Vector3 pos = GetNoteBoxPosition(m_currTargetIndex);

        // 딴데 있던거 사용
        SpriteText goodText = GetEnableGoodText();
        goodText.gameObject.SetActiveRecursively(true);
        pos = GetCurrentNoteFishPosition();
        goodText.transform.position = pos;
        int count = attackPoint;
        goodText.Text = "" + count;
        AnimationAttackText ani = goodText.gameObject.GetComponent<AnimationAttackText>();
        ani.m_lifeTime = 0.1f;
        ani.Raise();
    }

    /// <summary>
    /// Critical text keeps the original template's z so it renders at that depth.
    /// </summary>
    void ShowAttackText_Critical(int attackPoint)
    {
        if (m_currTargetIndex < 0)
        {
            return;
        }

        Vector3 pos = GetNoteBoxPosition(m_currTargetIndex);

        // 딴데 있던거 사용
        SpriteText criticalText = GetEnableCriticalText();
        criticalText.gameObject.SetActiveRecursively(true);
        pos.z = m_textCritical.transform.localPosition.z;
        criticalText.transform.localPosition = pos;
        int count = attackPoint;
        criticalText.Text = "" + count;
        AnimationAttackText ani = criticalText.gameObject.GetComponent<AnimationAttackText>();
        ani.Raise();
    }

    /// <summary>
    /// Toggling off then on restarts the time-up display even if it is already showing. It is
    /// placed 40 above the hit box at z 0.
    /// </summary>
    void ShowAttackText_TimeUp(int attackPoint)
    {
        Vector3 pos = new Vector3(0f, 0f, 0f);
        if (m_timeUpNoteIndex >= 0)
        {
            pos = GetNoteBoxPosition(m_timeUpNoteIndex);
        }

        if (m_timeUp.active)
        {
            m_timeUp.SetActiveRecursively(false);
        }
        m_timeUp.SetActiveRecursively(true);

        pos.y += 40;
        pos.z = 0;
        m_timeUp.transform.localPosition = pos;
        int count = attackPoint;
        m_textTimeUp.Text = "" + count;
        AnimationAttackText ani = m_timeUp.gameObject.GetComponent<AnimationAttackText>();
        ani.Raise();
    }

    /// <summary>
    /// Takes the left sprite's position when it is active and otherwise the right one's.
    /// </summary>
    Vector3 GetCurrentNoteFishPosition()
    {
        Vector3 pos = new Vector3(0, 0, 0);
        if (m_grabUpFishLeftMove.gameObject.active == true)
        {
            pos = m_grabUpFishLeftMove.transform.position;
        }
        else
        {
            pos = m_grabUpFishRightMove.transform.position;
        }

        return pos;
    }

    /// <summary>
    /// Damage-bearing effects report attackPoint to FightingSystemManager.TargetPressSuccess. eBad
    /// and eTimeAdd report nothing, and each poison tick reaches the manager through ePoisonBegin.
    /// </summary>
    void ShowAttackEffect(AttackEffectType effect, eAttackKind kind, float attackPoint)
    {
        switch (effect)
        {
            case AttackEffectType.eBad:
                ShowAttackText(effect, kind, attackPoint);

                // The miss history marker goes where the fish was at the moment of the miss.
                GameObject historyMiss = GetEnableMissHistory();
                historyMiss.gameObject.SetActiveRecursively(true);
                historyMiss.transform.localPosition = m_grabUpFish.transform.localPosition;
                break;
            case AttackEffectType.eGood:
                GameObject goodEffect = GetEnableGoodEffect();
                Vector3 goodPos = GetNoteBoxPosition(m_currTargetIndex);
                // Hit sprites sit 20.4 above the box centre and 1 unit closer in z than the box.
                goodPos.y += 20.4f;
                goodPos.z -= 1;
                goodEffect.transform.localPosition = goodPos;
                goodEffect.gameObject.SetActiveRecursively(true);
                PackedSprite goodSprite = goodEffect.GetComponent<PackedSprite>();
                goodSprite.Hide(false);
                goodSprite.PlayAnim(0);
                ShowAttackText(effect, kind, attackPoint);
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                break;
            case AttackEffectType.eStun:
                SoundManager.GetInstance().PlayEx("fish_stun_2_slice", false);

                ShowAttackText(effect, kind, attackPoint);
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                break;
            case AttackEffectType.ePerfect:
                GameObject perfectEffect = GetEnablePerfectEffect();
                Vector3 perfectPos = GetNoteBoxPosition(m_currTargetIndex);
                perfectPos.y += 20.4f;
                perfectPos.z -= 1;
                perfectEffect.transform.localPosition = perfectPos;
                perfectEffect.gameObject.SetActiveRecursively(true);
                PackedSprite perfectSprite = perfectEffect.GetComponent<PackedSprite>();
                perfectSprite.Hide(false);
                perfectSprite.PlayAnim(0);
                ShowAttackText(effect, kind, attackPoint);
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                break;
            case AttackEffectType.eCritical:
                GameObject criticalEffect = GetEnableCriticalEffect();
                Vector3 criticalPos = GetNoteBoxPosition(m_currTargetIndex);
                criticalPos.y += 20.4f;
                criticalPos.z -= 1;
                criticalEffect.transform.localPosition = criticalPos;
                criticalEffect.gameObject.SetActiveRecursively(true);
                PackedSprite criticalSprite = criticalEffect.GetComponent<PackedSprite>();
                criticalSprite.Hide(false);
                criticalSprite.PlayAnim(0);

                // For critical, the damage is reported before the text is shown, the reverse of
                // the other hit branches.
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                ShowAttackText(effect, kind, attackPoint);
                break;
            case AttackEffectType.eBonus:
                GameObject bonusEffect = GetEnableBonusEffect();
                Vector3 bonusPos = GetNoteBoxPosition(m_currTargetIndex);
                bonusPos.y += 20.4f;
                bonusPos.z -= 1;
                bonusEffect.transform.localPosition = bonusPos;
                bonusEffect.gameObject.SetActiveRecursively(true);
                PackedSprite bonusSprite = bonusEffect.GetComponent<PackedSprite>();
                bonusSprite.Hide(false);
                bonusSprite.PlayAnim(0);
                ShowAttackText(effect, kind, attackPoint);
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                break;
            case AttackEffectType.eTimeAdd:
                ShowAttackText(AttackEffectType.eTimeAdd, eAttackKind.eTimeAdd, attackPoint);
                break;
            case AttackEffectType.ePoisonBegin:
                ShowAttackText(effect, kind, attackPoint);
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                break;
            case AttackEffectType.ePoisonResist:
                ShowAttackText(effect, kind, attackPoint);
                FightingSystemManager.GetInstance().TargetPressSuccess(attackPoint);
                break;
        }
    }

    // note
    public void ShowNote(int index, eNoteKind kind, bool isFirst = true)
    {
        // 맨앞과 맨뒤에는 note를 보여주지 않는다.
        if (index <= 0 || index >= (FightingSystemConst.m_targetMax - 1))
        {
            return;
        }

        GameObject target = (GameObject)m_noteList[index];
        // An occupied box accepts only a blackhole, which first hides the existing note with
        // autoHide true so no miss bonus is paid. Any other kind leaves the box as it is.
        if (target.gameObject.active == true)
        {
            if (kind == eNoteKind.eBlackhole)
            {
                // 기존 노트는 일단 숨긴다.
                HideNote(index, true);
            }
            else
            {
                return;
            }
        }

        m_activeNoteCount++;
        m_noteActive[index] = 1;

        // Notes added after the start are counted separately from the starting notes.
        if (isFirst == false)
        {
            m_addedNoteCount++;
        }

        target.gameObject.active = true;
        Note noteData = target.GetComponent<Note>();
        noteData.Show(true, kind);
        noteData.m_nIndex = index;
    }
    /// <summary>
    /// Clears a box and updates the counts. A miss-bonus note pays its bonus only when hidden by a
    /// hit (autoHide false) and is hidden through Note.Show instead of deactivation. A blackhole
    /// lowers m_blackholeCount. The kind is reset to normal so a reused note does not keep its old
    /// kind.
    /// </summary>
    public void HideNote(int index, bool autoHide)
    {
        if (index < 0 || index >= FightingSystemConst.m_targetMax) { return; }

        GameObject target = (GameObject)m_noteList[index];
        Note noteData = target.GetComponent<Note>();

        if (IsMissBonusNote(index))
        {
            if (autoHide == false)
            {
                MissCountBonus();
            }
            noteData.Show(false, eNoteKind.eMissBonus);
        }
        else
        {
            if (noteData.m_kind == eNoteKind.eBlackhole)
            {
                m_blackholeCount--;
            }
            target.gameObject.SetActiveRecursively(false);
        }

        noteData.m_kind = eNoteKind.eNormal;

        m_activeNoteCount--;
        m_noteActive[index] = 0;
    }

    /// <summary>
    /// Out-of-range indices give eNone, which Update's blackhole check never matches.
    /// </summary>
    eNoteKind GetNoteKind(int index)
    {
        if (index < 0 || index >= m_noteList.Count)
        {
            return eNoteKind.eNone;
        }

        GameObject target = (GameObject)m_noteList[index];
        Note noteData = target.GetComponent<Note>();

        return noteData.m_kind;
    }

    /// <summary>
    /// Expects an index within the row; TargetPressSuccess and HideNote call it only after their
    /// own range checks.
    /// </summary>
    bool IsMissBonusNote(int index)
    {
        GameObject target = (GameObject)m_noteList[index];
        Note noteData = target.GetComponent<Note>();
        if (noteData.m_kind == eNoteKind.eMissBonus)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Pays the miss bonus to the fight system, shows it on the gauge and counts it in the game
    /// info.
    /// </summary>
    void MissCountBonus()
    {
        FightingSystemManager.GetInstance().MissBonus();
        GUIManager.GetInstance().m_gaugeUI.MissCountBonus();
        GameManager.GetInstance().m_netGameInfo.nBonusHPCount++;
    }

    void ShowStunEffect()
    {
        m_stunStartEffect.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Hides all stun visuals; SetReady and the end of StunStart both call it.
    /// </summary>
    void HideStunEffect()
    {
        m_stunGauge.gameObject.SetActiveRecursively(false);
        m_stunStartEffect.gameObject.SetActiveRecursively(false);
        m_textStunResist.gameObject.SetActiveRecursively(false);

        m_stunFishEffectLeft.SetActiveRecursively(false);
        m_stunFishEffectRight.SetActiveRecursively(false);
    }

    IEnumerator ShowPoisonStartEffect()
    {
        m_poisonStartEffect.SetActiveRecursively(true);
        Animation ani = m_poisonStartEffect.gameObject.GetComponent<Animation>();
        // Keeps the start effect up for its animation clip's length plus half a second.
        yield return new WaitForSeconds(ani.clip.length + 0.5f);
        m_poisonStartEffect.SetActiveRecursively(false);

        yield return null;
    }

    void HidePoisonEffect()
    {
        // Null checks let this run from SetReady even when poison objects are not assigned.
        if (m_poisonGauge != null)
        {
            m_poisonGauge.gameObject.SetActiveRecursively(false);
        }
        if (m_poisonStartEffect != null)
        {
            m_poisonStartEffect.gameObject.SetActiveRecursively(false);
        }
        if (m_textPoisonResist != null)
        {
            m_textPoisonResist.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Stops the three looping fish sounds; the dead and normal states call this so no loop
    /// outlives its state.
    /// </summary>
    public void StopAllNoteFishSound()
    {
        SoundManager.GetInstance().Stop("fish_poison_loop");
        SoundManager.GetInstance().Stop("fish_blackhole_ambient");
        SoundManager.GetInstance().Stop("fish_stun_v1");
    }
}
