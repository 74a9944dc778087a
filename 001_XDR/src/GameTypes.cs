/// <summary>
/// Declares the callback delegates, enums and list-item interfaces that the other files share.
/// Enums with no set values number their members from 0, so their first member is also their
/// default value. The two timer delegates are the callbacks of CTimer and CTimerCoroutine.
/// </summary>
public delegate void AccelatorTriggerDelegate(AccelatorTriggerEvent msg);
public delegate void AnimationEffectEvent(string objectName, string eventName);
public delegate void AquariumEventDelegate(AquariumManager.AquariumEvent eventType);
/// <summary>
/// CTimerCoroutine waits m_period seconds and calls this again each time it returns true; a false
/// return or a null handler ends the loop and the timer object destroys itself.
/// </summary>
public delegate bool CTimerCoroutineDelegate(CTimerCoroutine self);
/// <summary>
/// CTimer calls this each time m_period seconds of game time have passed, keeping the overshoot for
/// the next period; a period of zero or less never fires.
/// </summary>
public delegate void CTimerDelegate(CTimer self);
/// <summary>
/// Enum members without an explicit value continue from the previous one.
/// </summary>
public enum HookingEffectType
{
    eGood,
    ePerfect,
    eNone
}
public interface IBigScrolItemData
{
    void Reset(IUIListObject itemContainer);
    void OnScrollCompleted(IUIListObject itemContainer);
}
public interface IBigScrolItemDataEx
{
    void Reset(IUIListObjectEx itemContainer);
    void OnScrollCompleted(IUIListObjectEx itemContainer);
}
public interface IGachaResultItem
{
    bool IsSelectable { get; }
    bool IsSelected { get; }
    bool IsEmpty { get; }
    int Key { get; }
    _FISHING_GACHA_ITEM Item { get; }
    void SetItem(int _key, _FISHING_GACHA_ITEM _item);
    void SelectItem(bool select);
    void SetList(UIScrollListEx c);
}
public enum ITEM_CHECK
{
    /// <summary>
    /// OK is 0, so default(ITEM_CHECK) reads as a passed check.
    /// </summary>
    OK,
    NO_ROD,
    NO_ROD_HP,
    NO_REEL,
    NO_REEL_HP,
    NO_LINE,
    NO_LINE_COUNT,
    NO_HOOK,
    NO_HOOK_COUNT,
    NO_BAIT,
    NO_BAIT_COUNT
}
public enum ITEM_KIND
{
    /// <summary>
    /// Gaps exist: there is no 2, 19 or 20. ETC = 23 gives it the same value as GOLD, so the two
    /// cannot be told apart at run time.
    /// </summary>
    ROD = 1,
    LINE = 3,
    FLOAT,
    BAIT,
    PASTEBAIT,
    GIRL_SET,
    GIRL_TOP,
    GIRL_BOTTOM,
    BOY_SET,
    BOY_TOP,
    BOY_BOTTOM,
    ACCESSORY,
    GIRL_HAIR,
    BOY_HAIR,
    UPGRADE,
    BACKGROUND,
    CASH,
    TICKET,
    /// <summary>
    /// From LINE = 3 the members count up to TICKET = 19, so SET = 21 leaves only 20 unused.
    /// </summary>
    SET = 21,
    COUPON,
    GOLD,
    /// <summary>
    /// ENHANCE continues from ETC's 23, so it is 24; from there SUB_QUEST ends at 32, and
    /// ITEM_TYPE.PET takes PET's 27.
    /// </summary>
    ETC = 23,
    ENHANCE,
    CASH_COMPETITION,
    EVENT,
    PET,
    PARTS,
    ANES,
    STRENGTH,
    ENERGY,
    SUB_QUEST
}
public enum ITEM_PAYMENT
{
    /// <summary>
    /// FREE = 4 and REAL = 5; 2 and 3 are unused.
    /// </summary>
    MONEY = 1,
    FREE = 4,
    REAL
}
public enum ITEM_PET_TYPE
{
    NONE,
    GOLD,
    SET,
    GOLD_SET
}
public enum ITEM_PROPERTY
{
    /// <summary>
    /// Values start at 1, so default(ITEM_PROPERTY) is 0, which is not a named member.
    /// </summary>
    HP = 1,
    /// <summary>
    /// The members run without gaps from HP = 1 to POISON_DAMAGE = 13.
    /// </summary>
    DEFAULT_DAMAGE,
    MISS_COUNT,
    CRITICAL_DAMAGE,
    CRITICAL_CHANCE,
    BIG_FISH_CHANCE,
    FORTUNE,
    ADDITION_EXP,
    MONEY_RATIO,
    STUN_CHANCE,
    TIME_UP,
    POISON_CHANCE,
    POISON_DAMAGE
}
public enum ITEM_SLOT
{
    NONE,
    ROD,
    /// <summary>
    /// ITEM_SLOT's numbers are not ITEM_KIND's: FLOAT is 2 here but 4 there, so a value of one
    /// cannot be cast to the other.
    /// </summary>
    FLOAT,
    LINE,
    BAIT,
    SUPPLEMENT,
    PASTEBAIT,
    HAIR,
    ACCESSORY,
    CLOTH_TOP_SET,
    /// <summary>
    /// CLOTH_BOTTOM is set to 11, which skips 10; PET_1 and PET_2 follow as 12 and 13.
    /// </summary>
    CLOTH_BOTTOM = 11,
    PET_1,
    PET_2,
    /// <summary>
    /// MAX is 14, one more than PET_2; as a count it also takes in NONE and the skipped 10.
    /// </summary>
    MAX
}
public enum ITEM_USAGE
{
    /// <summary>
    /// Values start at 1, so default(ITEM_USAGE) is 0, which is not a named member.
    /// </summary>
    SHOP = 1,
    ONEDAY,
    QUEST,
    EVENT,
    CHOICE,
    FIELD,
    SHOP_FIELD,
    COUPON
}
/// <summary>
/// EZ GUI list item with the extra SetList(UIScrollListEx) hook used by the Ex interfaces.
/// </summary>
public interface IUIListObjectEx : IUIObject
{
    bool IsContainer();
    void FindOuterEdges();
    UnityEngine.Vector2 TopLeftEdge { get; }
    UnityEngine.Vector2 BottomRightEdge { get; }
    void Hide(bool tf);
    bool Managed { get; }
    Rect3D ClippingRect { get; set; }
    bool Clipped { get; set; }
    void Unclip();
    void UpdateCollider();
    void SetList(UIScrollListEx c);
    int Index { get; set; }
    string Text { get; set; }
    SpriteText TextObj { get; }
    object Data { get; set; }
    bool selected { get; set; }
    void Delete();
}
public enum MAIL_LIST_TYPE
{
    /// <summary>
    /// RECEIVED is 0 and is the list type MailListItem starts with; only in this mode do rows show
    /// the delete check box and the claim button.
    /// </summary>
    RECEIVED,
    SENT
}
public delegate void MouseDownDelegate();
public enum MoveSide
{
    eRight,
    eLeft,
    eNone
}
public enum NetFishError
{
    OK,
    NO_LOBBY
}
public enum NetFishState
{
    CONFIRM,
    SCAN,
    CONNECT,
    DISCONNECT
}
public enum NetUserSpecType
{
    GongGyeokRyeok,
    HoePi,
    ChiMyeongTa,
    ChiMyeongTaYul,
    DaeMulRyeok,
    HaengUnRyeok,
    StunChance,
    TimeUp,
    PoisonChance,
    PoisonDamage,
    MachRareDo,
    MachJamsu,
    MachSpeed,
    GongKyeokRyeokRate,
    HeartAppearRate,
    ChiMyeongTaRate
}
public enum NoteFishFrame
{
    eNormal,
    eCritical,
    eDie,
    eBlackholeStart,
    eBlackholeEnd,
    eStun,
    eStunResist,
    ePoison,
    ePoisonResist,
    eFishAttack
}
public enum NoteFishState
{
    /// <summary>
    /// The numbers match NoteFishFrame only up to eBlackholeStart = 3: at 4 this enum has
    /// eStunBegin and NoteFishFrame eBlackholeEnd, so casting between the two is wrong from there
    /// on.
    /// </summary>
    eNormal,
    eCritical,
    eDead,
    eBlackholeStart,
    eStunBegin,
    eStunFinished,
    eStunResist,
    eTimeAdd,
    eTimeAddResist,
    ePoisonBegin,
    ePoisonEnd,
    ePoisonResist,
    eFishAttack,
    /// <summary>
    /// eNone is the last member, 13, so default(NoteFishState) is eNormal, not eNone.
    /// </summary>
    eNone
}
public enum PetActivityType
{
    Idle,
    IdleStop,
    Fighting,
    DoReady,
    EquipMode,
    EquipModeInFishery,
    AquaCoinFull,
    AquaCoinFullHide,
    AquaCoinGet,
    CharacterSelect,
    AquaSetDone,
    AquaSetDoneHide,
    AquaSetGet
}
public enum PetDirection
{
    Foward,
    Backward
}
public enum PetEffectType
{
    always,
    animationPlay
}
public enum PetPosition
{
    LeftTop,
    RightTop,
    LeftBottom,
    RightBottom,
    InFishery,
    EquipMode,
    EquipModeSecondPet,
    CharacterSelect_Girl_LeftTop,
    CharacterSelect_Girl_RightTop,
    CharacterSelect_Boy_LeftTop,
    CharacterSelect_Boy_RightTop,
    MainLeftTop,
    MainRightTop,
    MainLeftBottom,
    MainRightBottom
}
public enum PetSound
{
    idle,
    fight,
    touch,
    maxgold,
    maxgold_touch,
    setdone,
    setdone_touch
}
public enum PetState
{
    eIdle,
    eMaxGold,
    eFighting,
    eEquipMode,
    eAquaSetDone,
    eWaiting
}
public enum PetType
{
    Default,
    Pinky,
    AquaSetPickup,
    AquaCoinSetAll,
    /// <summary>
    /// None is 4, the last member, so default(PetType) is Default, not None.
    /// </summary>
    None
}
