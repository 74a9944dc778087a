/*
 * Defines a Unity component base class that holds one virtual callback for each client event or
 * server reply, all of them empty. Every method ignores its argument, keeps no state and returns
 * true, so an instance of the base class answers any callback with true and changes nothing. A
 * subclass overrides only the callbacks it cares about, and the rest keep this default. The class
 * has no fields, so nothing ties one callback to another and no call order is enforced here. The
 * message parameters are reply objects whose type names the event; the base reads none of them.
 */
using XDR;
using System;
using UnityEngine;
/// <summary>
/// Deriving from MonoBehaviour lets a subclass, or this class itself, be attached to a GameObject.
/// The class is not abstract and no member is abstract, so a subclass compiles even if it overrides
/// nothing and then behaves exactly like the base.
/// </summary>
public class NetFishHandler : MonoBehaviour
{	
	/// <summary>
	/// Takes no argument, so an override learns only that the event happened. The base drops it and
	/// still reports true.
	/// </summary>
	public virtual bool OnNetCaramelError() { return true; }
	public virtual bool OnCaramelGallery(String path) { return true; }

	/// <summary>
	/// The ticket string is neither stored nor checked, so a null or empty value reaches an
	/// override unchanged.
	/// </summary>
	public virtual bool OnNetLogin(String ticket) { return true; }
	public virtual bool OnNetLogout() { return true; }

	/// <summary>
	/// The update callbacks in this group carry no payload. The base gains nothing from them beyond
	/// the call itself.
	/// </summary>
	public virtual bool OnNetUpdateLobbies() { return true; }
	/// <summary>
	/// Join and leave both receive a Lobby. The base ignores it, so a null lobby is not rejected
	/// here and still yields true.
	/// </summary>
	public virtual bool OnNetJoinLobby(Lobby lobby) { return true; }
	public virtual bool OnNetLeaveLobby(Lobby lobby) { return true; }
	public virtual bool OnNetUpdateUsers() { return true; }
	/// <summary>
	/// The message array is neither read, copied nor length-checked. An empty or null array returns
	/// true just like a full one.
	/// </summary>
	public virtual bool OnNetReceiveLobby(XDR.IMessage[] messages) { return true; }
	/// <summary>
	/// Single-friend and all-friends updates are separate hooks. Overriding one leaves the other at
	/// the default true.
	/// </summary>
	public virtual bool OnNetUpdateFriend(User user) { return true; }
	public virtual bool OnNetUpdateFriends() { return true; }
	public virtual bool OnNetUpdateNotices() { return true; }
	/// <summary>
	/// Takes the same array type as OnNetReceiveLobby but is a distinct virtual, so an override of
	/// one does not cover the other.
	/// </summary>
	public virtual bool OnNetMessages(XDR.IMessage[] messages) { return true; }

	/// <summary>
	/// The three Flavor callbacks share a parameter type but are independent overrides, each
	/// defaulting to true.
	/// </summary>
	public virtual bool OnNetUpdateRecord(Flavor flavor) { return true; }

	public virtual bool OnNetUpdateSocial(Flavor flavor) { return true; }

	public virtual bool OnCaramelFlavor(Flavor flavor) { return true; }

	public virtual bool OnFinishNomad() { return true; }

	/// <summary>
	/// Pause and resume share no flag in the base. Resume without a prior pause, or two pauses in a
	/// row, still each return true.
	/// </summary>
	public virtual bool OnCaramelPause() { return true; }
	public virtual bool OnCaramelResume() { return true; }
	public virtual bool OnNetServicePause() { return true; }

	/// <summary>
	/// OnNetShouldRestoreLobby answers a yes-or-no question. Without an override the answer is
	/// always true, whatever OnNetRestoreLobby does.
	/// </summary>
	public virtual bool OnNetRestoreLobby(Lobby lobby) { return true; }
	public virtual bool OnNetShouldRestoreLobby() { return true; }

	//---- Global Social Protocol
	public virtual bool OnNetRecommendFriendList(CYLERIX_FISHING_RecommendFriendListToC msg) { return true; }
	/// <summary>
	/// From here on each callback takes one reply object. The base never inspects its fields, so
	/// even a null message returns true.
	/// </summary>
	public virtual bool OnNetSearchFriendBySno(CYLERIX_FISHING_SearchFriendBySnoToC msg) { return true; }
	public virtual bool OnNetSearchFriendByNick(CYLERIX_FISHING_SearchFriendByNickToC msg) { return true; }
	/// <summary>
	/// Add and remove are separate hooks. An override of add alone leaves remove silently returning
	/// true.
	/// </summary>
	public virtual bool OnNetHSPFriendAdd(CYLERIX_FISHING_Global_HSPFriendAddToC msg) { return true; }
	public virtual bool OnNetHSPFriendRemove(CYLERIX_FISHING_Global_HSPFriendRemoveToC msg) { return true; }
	public virtual bool OnNetHSPUpdate(CYLERIX_FISHING_HSPUpdateToC msg) { return true; }
	public virtual bool OnNetFriendInfoListForGlobal(CYLERIX_FISHING_FriendInfoListForGlobalToC msg) { return true; }
	public virtual bool OnNetGlobalSocialEvt(CYLERIX_FISHING_Global_SocialEvtToC msg) { return true; }
	public virtual bool OnNetFriendsListExtrainfoForGlobal(CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC msg) { return true; }
	public virtual bool OnNetUserSocialGiftInfo(CYLERIX_FISHING_User_SocialGiftInfoToC msg) { return true; }
	public virtual bool OnNetUserSocialGiftSend(CYLERIX_FISHING_User_SocialGiftSendToC msg) { return true; }
	public virtual bool OnNetInGameEvt_GetReward(CYLERIX_FISHING_InGameEvt_GetRewardToC msg) { return true; }
	/// <summary>
	/// The parameter type is spelled differently from the one in the method above. Both are
	/// distinct types, so each needs its own override.
	/// </summary>
	public virtual bool OnNetInGameEvt_GetRewardLater(CYLERIX_FISHING_InGameEvnt_GetRewardLaterToC msg) { return true; }
	public virtual bool OnNetEventComplete(CYLERIX_FISHING_EventCompleteToC msg) { return true; }
	public virtual bool OnNetEventMast(CYLERIX_FISHING_EventMastToC msg) { return true; }
	public virtual bool OnNetEventUserInfo(CYLERIX_FISHING_EventUserInfoToC msg) { return true; }
	/// <summary>
	/// Unlike its neighbours, this takes a CYLERIX_LBBY type rather than a CYLERIX_FISHING one,
	/// which makes it a separate override from OnNetHSPFriendAdd.
	/// </summary>
	public virtual bool OnNetAddHSPFriend(CYLERIX_LBBY_AddHSPFriendToC msg) { return true; }

	//---- RollingBanner
	public virtual bool OnNetRollingBannerMast(CYLERIX_FISHING_RollingBannerMastToC msg) { return true; }
	//---- GameOption
	public virtual bool OnNetGameOption(CYLERIX_FISHING_GameOptionToC msg) { return true; }

	//---- Discount
	public virtual bool OnNetLvUpDiscountShopClose(CYLERIX_FISHING_LvUpDiscountShopCloseToC msg) { return true; }
	/// <summary>
	/// The discount close and info callbacks do not depend on each other. Handling info without
	/// close leaves close at true.
	/// </summary>
	public virtual bool OnNetLvUpDiscountShopInfo(CYLERIX_FISHING_LvUpDiscountShopInfoToC msg) { return true; }

	//---- VisitFriend
	public virtual bool OnNetVisitFriend(CYLERIX_FISHING_VisitFriendToC msg) { return true; }

	//---- FishTank
	public virtual bool OnNetMoveFromFishTankToAquarium(CYLERIX_FISHING_MoveFromFishTankToAquariumToC msg) { return true; }

	//---- Use Item
	public virtual bool OnNetItemUse(CYLERIX_FISHING_ItemUseToC msg) { return true; }
	/// <summary>
	/// The Mast info callbacks each take their own type, and OnNetCharMastInfoList uses an LBBY
	/// type. There is no shared hook for all of them.
	/// </summary>
	public virtual bool OnNetItemMastInfo(CYLERIX_FISHING_ItemMastInfoToC msg) { return true; }
	public virtual bool OnNetFishMastInfo(CYLERIX_FISHING_Common_FishMastInfoToC msg) { return true; }
	public virtual bool OnNetFishTypeMastInfo(CYLERIX_FISHING_Common_FishTypeMastInfoToC msg) { return true; }
	public virtual bool OnNetCharMastInfoList(CYLERIX_LBBY_CharMastInfoListToC msg) { return true; }
	public virtual bool OnNetCommon_MemberInfo(CYLERIX_FISHING_Common_MemberInfoToC msg) { return true; }
	public virtual bool OnNetSetCharacterInfo(CYLERIX_FISHING_SetCharacterInfoToC msg) { return true; }

	//---- IncentiveCoupon
	public virtual bool OnNetVisitIncentiveCoupon(CYLERIX_FISHING_VisitIncentiveCouponToC msg) { return true; }

	//---- MoveGameMain
	public virtual bool OnNetMoveGameMain(CYLERIX_FISHING_MoveGameMainToC msg) { return true; }
	/// <summary>
	/// Entering and exiting a fishery are tracked nowhere in the base, so an exit with no prior
	/// enter still returns true.
	/// </summary>
	public virtual bool OnNetMove_FisheryInfo(CYLERIX_FISHING_Enter_FisheryInfoToC msg) { return true; }
	public virtual bool OnNetEXIT_FisheryInfo(CYLERIX_FISHING_EXIT_FisheryInfoToC msg) { return true; }
	/// <summary>
	/// Casting and landing are independent hooks. Nothing here checks that a landing follows a
	/// casting.
	/// </summary>
	public virtual bool OnNetGAME_Casting(CYLERIX_FISHING_GAME_CastingToC msg) { return true; }
	public virtual bool OnNetGAME_Landing(CYLERIX_FISHING_GAME_LandingToC msg) { return true; }
	public virtual bool OnNetRELEASE_Fish(CYLERIX_FISHING_RELEASE_FishToC msg) { return true; }
	public virtual bool OnNetMoveShop(CYLERIX_FISHING_MoveShopToC msg) { return true; }
	public virtual bool OnNetMemberItemList(CYLERIX_FISHING_MemberItemListToC msg) { return true; }
	public virtual bool OnNetFisheryList(CYLERIX_FISHING_FisheryListToC msg) { return true; }
	/// <summary>
	/// The buy and sale result callbacks each receive their own result type. The base takes no
	/// action on success or failure in them.
	/// </summary>
	public virtual bool OnNetBuyItemResult(CYLERIX_FISHING_BuyItemResultToC msg) { return true; }
	public virtual bool OnNetSetItemSlot(CYLERIX_FISHING_SetItemSlotToC msg) { return true; }
	public virtual bool OnNetSaleItemResult(CYLERIX_FISHING_SaleItemResultToC msg) { return true; }
	public virtual bool OnNetSaleFishResult(CYLERIX_FISHING_SaleFishResultToC msg) { return true; }
	public virtual bool OnNetMoveWorldMap(CYLERIX_FISHING_MOVE_WorldMapToC msg) { return true; }
	public virtual bool OnNetBuyTicket(CYLERIX_FISHING_BuyTicketToC msg) { return true; }
	public virtual bool OnNetGetOneDayInfo(CYLERIX_FISHING_GetOneDayInfoToC msg) { return true; }
	public virtual bool OnNetFixItem(CYLERIX_FISHING_FixItemToC msg) { return true; }
	public virtual bool OnNetWorldMapInfoPush(CYLERIX_FISHING_WorldMapInfoPushToC msg) { return true; }
	public virtual bool OnNetGetCharInfoList(CYLERIX_FISHING_GetCharInfoListToC msg) { return true; }
	/// <summary>
	/// The info and action callbacks for upgrades are separate. An override of one does not receive
	/// the other's message.
	/// </summary>
	public virtual bool OnNetUpgradeItemInfo(CYLERIX_FISHING_UpgradeItemInfoToC msg) { return true; }
	public virtual bool OnNetUpgradeItem(CYLERIX_FISHING_UpgradeItemToC msg) { return true; }
	public virtual bool OnNetChangeWeatherPush(CYLERIX_FISHING_ChangeWeatherPushToC msg) { return true; }
	public virtual bool OnNetReHookingFish(CYLERIX_FISHING_ReHookingFishToC msg) { return true; }
	public virtual bool OnNetCheckContestState(CYLERIX_FISHING_CheckContestStateToC msg) { return true; }
	public virtual bool OnNetFisheryPointBossRank(CYLERIX_FISHING_FisheryPointBossRankToC msg) { return true; }
	public virtual bool OnNetFishingQuestMastList(CYLERIX_FISHING_QuestMastListToC msg) { return true; }
	public virtual bool OnNetQuestProgressInfo(CYLERIX_FISHING_QuestProgressInfoToC msg) { return true; }
	public virtual bool OnNetQuestCountInfo(CYLERIX_FISHING_QuestCountInfoToC msg) { return true; }
	/// <summary>
	/// The pull reply and the push variant of the rank info have different types and methods, so
	/// both must be overridden to see every update.
	/// </summary>
	public virtual bool OnNetCompetitionResult_RankInfo(CYLERIX_FISHING_CompetitionResult_RankInfoToC msg) { return true; }
	public virtual bool OnNetCompetitionResult_RankInfoPush(CYLERIX_FISHING_CompetitionResult_RankInfoPushToC msg) { return true; }
	public virtual bool OnNetCompetitionInfoMainPush(CYLERIX_FISHING_CompetitionInfoMainPushToC msg) { return true; }
	public virtual bool OnNetCompetitionJackpotPush(CYLERIX_FISHING_CompetitionJackpotPushToC msg) { return true; }
	public virtual bool OnNetCompectCompetitionPushInfo(CYLERIX_FISHING_CompectCompetitionPushInfoToC msg) { return true; }
	public virtual bool OnNetQuestComplete(CYLERIX_FISHING_QuestCompleteToC msg) { return true; }
	public virtual bool OnNetQuestAccept(CYLERIX_FISHING_QuestAcceptToC msg) { return true; }
	public virtual bool OnNetLandingQuestProgressInfo(CYLERIX_FISHING_LandingQuestProgressInfoToC msg) { return true; }
	public virtual bool OnNetQuestCompleteReward(CYLERIX_FISHING_QuestCompleteRewardToC msg) { return true; }
	/// <summary>
	/// This reply is passed whole to an override; the base reads no field from it.
	/// </summary>
	public virtual bool OnNetIsFirstLoginToday(CYLERIX_FISHING_IsFirstLoginTodayToC msg) { return true; }
	public virtual bool OnNetGetTicketState(CYLERIX_FISHING_GetTicketStateToC msg) { return true; }
	public virtual bool OnNetGetSpecialFisheryInfo(CYLERIX_FISHING_GetSpecialFisheryInfoToC msg) { return true; }
	public virtual bool OnNetSpecialMapInfo(CYLERIX_FISHING_SpecialMapInfoToC msg) { return true; }
	public virtual bool OnNetFishingLogMast(CYLERIX_FISHING_FishingLog_MastToC msg) { return true; }
	public virtual bool OnNetFirstPublicRankingInfo(CYLERIX_FISHING_FirstPublicRankingInfoToC msg) { return true; }
	public virtual bool OnNetUserFishRank(CYLERIX_FISHING_UserFishRankToC msg) { return true; }
	public virtual bool OnNetFishingLogByFisheryPoint(CYLERIX_FISHING_FishingLog_By_FisheryPointToC msg) { return true; }
	public virtual bool OnNetMoveRandMachine(CYLERIX_FISHING_Move_RandMachineToC msg) { return true; }
	public virtual bool OnNetGetRand(CYLERIX_FISHING_GetRandToC msg) { return true; }
	public virtual bool OnNetGiveItem(CYLERIX_FISHING_GiveItemToC msg) { return true; }
	public virtual bool OnNetSaleAquariumFish(CYLERIX_FISHING_SaleAquariumFishToC msg) { return true; }
	public virtual bool OnNetSetAquariumProfileFish(CYLERIX_FISHING_SetAquariumProfileFishToC msg) { return true; }
	public virtual bool OnNetAquariumMoveFish(CYLERIX_FISHING_AquariumMoveFishToC msg) { return true; }
	public virtual bool OnNetBuyAquarium(CYLERIX_FISHING_BuyAquariumToC msg) { return true; }
	public virtual bool OnNetAquariumInfo(CYLERIX_FISHING_AquariumInfoToC msg) { return true; }
	public virtual bool OnNetFishingNotice(CYLERIX_FISHING_FishingNoticeToC msg) { return true; }
	public virtual bool OnNetFishNoticeCheer(CYLERIX_FISHING_FishNoticeCheerToC msg) { return true; }
	/// <summary>
	/// The mail callbacks take CYLERIX_LBBY types, not CYLERIX_FISHING ones. Received and sent
	/// pages come through different methods.
	/// </summary>
	public virtual bool OnNetGetReceivedMails(CYLERIX_LBBY_HSPGetReceivedMailsByPageToC msg) { return true; }
	public virtual bool OnNetGetSentMails(CYLERIX_LBBY_HSPGetSentMailsByPageToC msg) { return true; }
	public virtual bool OnNetSendMail(CYLERIX_LBBY_HSPSendMailToC msg) { return true; }
	public virtual bool OnNetDeleteMail(CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC msg) { return true; }
	public virtual bool OnNetGetMailItem(CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC msg) { return true; }
	/// <summary>
	/// The new-mail count reply is not cached, so an override must keep the value itself if it is
	/// needed later.
	/// </summary>
	public virtual bool OnNetGetNewMailCount(CYLERIX_LBBY_HSPGetNewMailCountToC msg) { return true; }
	public virtual bool OnNetMoveHallOfFame(CYLERIX_FISHING_MoveHallOfFameToC msg) { return true; }
	public virtual bool OnNetFishingRareKingInfo(CYLERIX_FISHING_FishingRareKingInfoToC msg) { return true; }
	public virtual bool OnNetFishingEventKingInfo(CYLERIX_FISHING_FishingEventKingInfoToC msg) { return true; }
	public virtual bool OnNetMajorityKingInfo(CYLERIX_FISHING_FishingMajorityKingInfoToC msg) { return true; }
	/// <summary>
	/// The enhancing callbacks cover mast info, the attempt, failure confirmation and revert, each
	/// with its own type. None depends on another in the base.
	/// </summary>
	public virtual bool OnNetEnhancingMastInfo(CYLERIX_FISHING_EnhanchingMastInfoToC msg) { return true; }
	public virtual bool OnNetEnhancingItem(CYLERIX_FISHING_EnhanchingItemToC msg) { return true; }
	public virtual bool OnNetEnhancingFailedConfirm(CYLERIX_FISHING_EnhancingFailedConfirmToC msg) { return true; }
	public virtual bool OnNetRevertEnhancingItem(CYLERIX_FISHING_RevertEnhanchingItemToC msg) { return true; }
	public virtual bool OnNetBuyAquariumFish(CYLERIX_FISHING_BuyAquariumFishToC msg) { return true; }
	public virtual bool OnNetAquariumProduceInfo(CYLERIX_FISHING_AquariumProduceInfoToC msg) { return true; }
	public virtual bool OnNetGetAquariumStackedPoint(CYLERIX_FISHING_GetAquariumStackedPointToC msg) { return true; }
	public virtual bool OnNetSetAquariumProfileAquarium(CYLERIX_FISHING_SetAquariumProfileAquariumToC msg) { return true; }
	public virtual bool OnNetVisitFriendAquarium(CYLERIX_FISHING_VisitFriendAquariumToC msg) { return true; }
	public virtual bool OnNetAddAquariumSlot(CYLERIX_FISHING_AddAquariumSlotToC msg) { return true; }
	public virtual bool OnNetExchangeInfo(CYLERIX_FISHING_ExchangeInfoToC msg) { return true; }
	public virtual bool OnNetExchange(CYLERIX_FISHING_ExchangeToC msg) { return true; }
	/// <summary>
	/// The parameter type here has an XDR_ prefix rather than a CYLERIX one. The method otherwise
	/// matches the rest and returns true.
	/// </summary>
	public virtual bool OnNetGaeaPromotionMastData(XDR_GaeaPromotionMastDataToC msg) { return true; }
	public virtual bool OnNetAquariumSetMastInfo(CYLERIX_FISHING_AquariumSetMastInfoToC msg) { return true; }
	public virtual bool OnNetAquariumSetProduceInfo(CYLERIX_FISHING_AquariumSetProduceInfoToC msg) { return true; }
	public virtual bool OnNetAquariumSetCollectionProduceRefresh(CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg) { return true; }
	public virtual bool OnNetGetAquariumSetCollectionProduceItem(CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg) { return true; }
	/// <summary>
	/// The bulk stacked-point and bulk produce replies are separate from the single-item versions
	/// above. Overriding one kind does not cover the other.
	/// </summary>
	public virtual bool OnNetGetAquariumStackPointAll(CYLERIX_FISHING_GetAquariumStackPointAllToC msg) { return true; }
	public virtual bool OnNetGetAquariumSetProduceAll(CYLERIX_FISHING_GetAquariumSetProduceAllToC msg) { return true; }
	public virtual bool OnNetAchieveMast(CYLERIX_FISHING_AchieveMastToC msg) { return true; }
	public virtual bool OnNetAchieveInfo(CYLERIX_FISHING_User_AchieveInfoToC msg) { return true; }
	public virtual bool OnNetAchieveSelected(CYLERIX_FISHING_User_AchieveSelectedToC msg) { return true; }
	public virtual bool OnNetAchieveComplete(CYLERIX_FISHING_User_AchieveCompleteToC msg) { return true; }
	public virtual bool OnNetAquariumExtraData(CYLERIX_FISHING_AquariumExtraDataToC msg) { return true; }
	public virtual bool OnNetAquariumChangeName(CYLERIX_FISHING_AquariumChangeNameToC msg) { return true; }
	public virtual bool OnNetBreakItem(CYLERIX_FISHING_BreakItemToC msg) { return true; }
	public virtual bool OnNetMixParts(CYLERIX_FISHING_MixPartsToC msg) { return true; }
	public virtual bool OnNetReleaseFishFromAquarium(CYLERIX_FISHING_ReleaseFishFromAquariumToC msg) { return true; }
	public virtual bool OnNetReleaseFishFromTank(CYLERIX_FISHING_ReleaseFishFromTankToC msg) { return true; }
	public virtual bool OnNetSubQuestGet(CYLERIX_FISHING_SubQuestGetToC msg) { return true; }
	public virtual bool OnNetSubQuestGiveup(CYLERIX_FISHING_SubQuestGiveupToC msg) { return true; }
	/// <summary>
	/// The gacha callbacks each take a distinct reply type. The base keeps no gacha state between
	/// enter and get.
	/// </summary>
	public virtual bool OnNetGetManyTimeGacha(CYLERIX_FISHING_GetManyTimeGachaToC msg) { return true; }
	public virtual bool OnNetEnterGacha(CYLERIX_FISHING_EnterGachaToC msg) { return true; }
	public virtual bool OnNetGetGachaItem(CYLERIX_FISHING_GetGachaItemToC msg) { return true; }
	/// <summary>
	/// Like every other member, this ignores its message and returns true. A subclass only sees
	/// mail extra info if it overrides this method.
	/// </summary>
	public virtual bool OnNetMailExtraInfo(CYLERIX_FISHING_MailExtraInfoToC msg) { return true; }
}
