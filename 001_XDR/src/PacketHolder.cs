/*
 * A Unity component that holds message objects: one slot typed as the base IMessage, one public
 * field for each of many specific request types, and a script reference with a method name stored
 * next to them. It declares only fields and no behavior, so it enforces no rule about which slot
 * is filled or in what order they are set and read.
 */
using UnityEngine;
using XDR;
//=============================================================================
public class PacketHolder : MonoBehaviour
{
    // public 변수에 들어 있는 스크립트를 제거하지 않고 데이터를 유지해주는 장치.
    [HideInInspector] public MonoBehaviour	m_scriptToInvoke; // 호출할 스크립트.
    /// <summary>
    /// Initialized to string.Empty, so a newly added component holds an empty method name rather
    /// than null.
    /// </summary>
    [HideInInspector] public string			m_methodToInvoke = string.Empty; // 호출할 메소드.
    
    /// <summary>
    /// Declared as the base IMessage, so it can hold any IMessage implementation, such as
    /// _FISH_MAST or _QuestReward, whereas each field below accepts only its one declared type.
    /// </summary>
    public IMessage                                                      Message;
    
    public CYLERIX_FISHING_MoveFromAquariumToFishTankToS                     MoveFromAquariumToFishTank;
	public CYLERIX_FISHING_MoveFromFishTankToAquariumToS                     MoveFromFishTankToAquarium;
	/// <summary>
	/// GetOneDayInfo here and getOneDayInfo further down share a type but are separate fields, so a
	/// value stored in one is not visible through the other.
	/// </summary>
	public CYLERIX_FISHING_GetOneDayInfoToS                                  GetOneDayInfo;
	public CYLERIX_LBBY_SelectCharInfoToS                                    SelectCharInfo;
	public CYLERIX_FISHING_SetCharacterInfoToS                               SetCharacterInfo;
	public CYLERIX_FISHING_MoveGameMainToS                                   MoveGameMain;
	public CYLERIX_FISHING_Enter_FisheryInfoToS                              Enter_FisheryInfo;
	public CYLERIX_FISHING_GAME_CastingToS                                   GAME_Casting;
    public CYLERIX_FISHING_ItemUseToS                                        GAME_ItemUse;
    public CYLERIX_FISHING_BuyItemToS                                        BuyItem;
	public CYLERIX_FISHING_EXIT_FisheryInfoToS                               EXIT_FisheryInfo;
	public CYLERIX_FISHING_GAME_LandingToS                                   GAME_Landing;
	public CYLERIX_FISHING_MoveShopToS                                       MoveShop;
	public CYLERIX_FISHING_MoveAcuariumToS                                   MoveAcuarium;
	public CYLERIX_FISHING_MoveQuestAchieveMainToS                           MoveQuestAchieveMain;
	public CYLERIX_FISHING_RELEASE_FishToS                                   RELEASE_Fish;
	public CYLERIX_FISHING_SaleFishToS                                       SaleFish;
	public CYLERIX_FISHING_SaleItemToS                                       SaleItem;
	public CYLERIX_FISHING_SetItemSlotToS                                    SetItemSlot;
	public CYLERIX_FISHING_TutorialFinishToS                                 TutorialFinish;
	public CYLERIX_FISHING_FirstPublicRankingInfoToS                         firstPublicRankingInfo;
	public CYLERIX_FISHING_BuyTicketToS                                      buyTicket;
    public CYLERIX_FISHING_MOVE_WorldMapToS                                  moveWorldMap;
	public CYLERIX_FISHING_GetOneDayInfoToS                                  getOneDayInfo;
	public CYLERIX_FISHING_GetTicketStateToS                                 getTicketState;
	public CYLERIX_FISHING_GetSpecialFisheryInfoToS                          getSpecialFisheryInfo;
	public CYLERIX_FISHING_UpgradeItemInfoToS                                UpgradeItemInfo;
	public CYLERIX_FISHING_UpgradeItemToS                                    UpgradeItem;
	public CYLERIX_FISHING_QuestProgressInfoToS                              QuestProgressInfo;
	public CYLERIX_FISHING_QuestAcceptToS                                    QuestAccept;
	public CYLERIX_FISHING_QuestCompleteRewardToS                            CompleteReward;
}
