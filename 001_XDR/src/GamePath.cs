/*
 * Gathers the string names the rest of the program uses to find its assets, data files and web
 * pages, so a renamed or moved asset needs changing in one place. Nearly all members are const
 * strings: relative paths grouped by a leading folder such as Prefab/Popup or Textures, a few bare
 * names with no folder, two file-name parts, and three web addresses. A const value is copied into
 * every caller when that caller is compiled, so code built separately only sees a change here once
 * it is rebuilt. The static string fields are the exception: Banner is built once when the class
 * first initializes, and the others have no initializer, so they stay null until some code assigns
 * them.
 */
using UnityEngine;

/// <summary>
/// The class has only static members and is not marked static, so an instance of it holds no state
/// of its own.
/// </summary>
public class GamePath
{
	// buddy
	public const string ListItem_Buddy = "Prefab/CCO Buddy/ListItem Buddy";
	public const string ListItem_Add = "Prefab/CCO Buddy/ListItem Add";
	public const string ListItem_Rank = "Prefab/CCO Buddy/ListItem Rank";
	/// <summary>
	/// The comma and the space after Buddy belong to the asset's name, so this string has to keep
	/// them exactly.
	/// </summary>
	public const string ListItem_Buddy_News = "Prefab/CCO Buddy/ListItem Buddy, News";
	public const string ListItem_Buddy_Gift = "Prefab/CCO Buddy/ListItem Buddy, Gift";
	public const string PackBuddy = "Prefab/CCO Buddy/Pack Buddy";
	public const string Popup_Buddy = "Prefab/CCO Buddy/Popup Buddy";
	public const string Popup_Buddy_Facebook = "Prefab/CCO Buddy/Popup Buddy Facebook";
	/// <summary>
	/// This item and Popup_BuddyAchieve both sit inside the Popup Buddy Achieve subfolder, one
	/// level deeper than the other buddy paths.
	/// </summary>
	public const string ListItem_Buddy_Achieve = "Prefab/CCO Buddy/Popup Buddy Achieve/ListItem Buddy Achieve";
	public const string Popup_BuddyAchieve = "Prefab/CCO Buddy/Popup Buddy Achieve/Popup Buddy Achieve";
	/// <summary>
	/// The folder and the asset inside it share the name Pack BuddyHome, so the name appears twice
	/// in the path.
	/// </summary>
	public const string PackBuddyHome = "Prefab/CCO Buddy/Pack BuddyHome/Pack BuddyHome";
	
	// cafe
	public const string CafeUrl = "http://cafe.example/fishing";
	/// <summary>
	/// This and EventUrlAlpha point at two hosts for the same page; nothing here chooses between
	/// them, so each caller picks one.
	/// </summary>
	public const string EventUrlReal = "http://www.game.example/event.html";
	public const string EventUrlAlpha = "http://alpha.game.example/event.html";
	
	// Update
	public const string CaramelController = "Prefab/Update/Caramel Controller";
	/// <summary>
	/// This is the only lowercase asset name in the Update group, and the string must keep that
	/// case.
	/// </summary>
	public const string download = "Prefab/Update/download";
	
	// Item list
	public const string ListItem_Fish = "Prefab/ListItem/ListItem Fish";
	public const string ListItem_Fish_Empty = "Prefab/ListItem/ListItem Fish Empty";
	public const string ListItem_Item_Ticket = "Prefab/ListItem/ListItem Item Ticket";
	public const string ListItem_Item_Horizon = "Prefab/ListItem/ListItem Item Horizon";
	public const string ListItem_Item_Expansion = "Prefab/ListItem/ListItem Item Expansion";
	public const string ListItemTile_Item = "Prefab/ListItem/ListItemTile Item";
	public const string ListItem_Slot = "Prefab/ListItem/ListItem Slot";
	public const string ListItem_Cash = "Prefab/ListItem/ListItem Cash";
	public const string ListItem_Gold = "Prefab/ListItem/ListItem Gold";
	public const string ListItem_StoneShop = "Prefab/ListItem/ListItem StoneShop";
	
	// Popup
	public const string Popup_Basic_S = "Prefab/Popup/Popup Basic S";
	public const string Popup_Basic_M = "Prefab/Popup/Popup Basic M";
	public const string Popup_Basic_L = "Prefab/Popup/Popup Basic L";
	/// <summary>
	/// The "(Popup Basic)" suffix is part of the asset's file name, not a separate setting;
	/// Popup_NoticeGame, Popup_Restore, Popup_ErrorM, Popup_VisitIncentive and Popup_Login carry it
	/// too.
	/// </summary>
	public const string Popup_Error = "Prefab/Popup/Popup Error (Popup Basic)";
	public const string Popup_Common = "Prefab/Popup/Popup Common";
	public const string Popup_Repair = "Prefab/Popup/Popup Repair";
	public const string Popup_BuySell = "Prefab/Popup/Popup Buy Sell";
	public const string Popup_SellFish = "Prefab/Popup/Popup Sell Fish";
	public const string Popup_SellFishAll = "Prefab/Popup/Popup Sell Fish All";
	public const string Popup_Fishery = "Prefab/Popup/Popup Fishery";
	public const string Popup_ItemInfo = "Prefab/Popup/Popup Item Info";
	public const string Popup_OneDay = "Prefab/Popup/Popup OneDay";
	public const string Popup_ItemMyBag = "Prefab/Popup/Popup Item MyBag";
	public const string Popup_ItemStore = "Prefab/Popup/Popup Item Store";
	public const string Popup_ItemGift = "Prefab/Popup/Popup Item Gift";
	public const string Popup_ItemSell = "Prefab/Popup/Popup Item Sell";
	public const string Popup_ItemOK = "Prefab/Popup/Popup Item OK";
	public const string Popup_ItemOKCancel = "Prefab/Popup/Popup Item OKCancel";
	public const string Popup_ItemOKWear = "Prefab/Popup/Popup Item OKWear";
	public const string Popup_ItemDetailOK = "Prefab/Popup/Popup Item Detail OK";
	public const string Popup_CharacterSelect = "Prefab/Popup/Popup Character Select";
	public const string Popup_CheckKeepnet = "Prefab/Popup/Popup CheckKeepnet";	
	public const string Popup_CharacterDecision = "Prefab/Popup/Popup Character Decision";
	public const string Popup_Play = "Prefab/Popup/Popup Play";
	public const string Popup_NoticeFishing = "Prefab/Popup/Popup NoticeFishing";
	public const string Popup_NoticeGame = "Prefab/Popup/Popup NoticeGame (Popup Basic)";
	public const string Popup_GachaResult = "Prefab/Popup/Popup Gacha Result";
	public const string Popup_BuyTicket = "Prefab/Popup/Popup Buy Ticket";
	public const string Popup_Msg = "Prefab/Popup/Popup Msg";
	public const string Popup_Competition = "Prefab/Popup/Popup Competition";
	public const string Popup_CompetitionInfo = "Prefab/Popup/Popup Competition Info";
	public const string Popup_CompetitionResult = "Prefab/Popup/Popup Competition Result";
	public const string Popup_Landing = "Prefab/Popup/Popup Landing";
	/// <summary>
	/// The constant's name repeats Popup, but the asset itself is just Popup Special.
	/// </summary>
	public const string Popup_SpecialPopup = "Prefab/Popup/Popup Special";
	public const string Popup_Option = "Prefab/Popup/Popup Option";
	public const string Popup_Keepnet = "Prefab/Popup/Popup Keepnet";
	public const string Popup_GamePlayWarn = "Prefab/Popup/Popup GamePlay Warn";
	public const string Popup_Cash = "Prefab/Popup/Popup Cash";
	public const string Popup_Gold = "Prefab/Popup/Popup Gold";
	public const string Popup_ChargeResult = "Prefab/Popup/Popup Charge Result";
	public const string Popup_ShortMoney = "Prefab/Popup/Popup Short Money";
	public const string Popup_AquariumOK = "Prefab/Popup/Popup Aquarium OK";
	public const string Popup_AquariumSell = "Prefab/Popup/Popup Aquarium Sell";
	public const string Popup_AquariumSetCancel = "Prefab/Popup/Popup Aquarium SetCancel";
	public const string Popup_AquariumBuyFish = "Prefab/Popup/Popup Aquarium BuyFish";
	public const string Popup_Buy = "Prefab/Popup/Popup Buy";
	public const string Popup_SendGift = "Prefab/Popup/Popup Send Gift";
	public const string Popup_Enhancing = "Prefab/Popup/Popup Enhancing";
	public const string Popup_EnhancingDialog = "Prefab/Popup/Popup Enhancing Dialog";
	public const string Popup_EnhancingProgress = "Prefab/Popup/Popup Enhancing Progress";
	public const string Popup_BreakItemDialog = "Prefab/Popup/Popup Break Item Dialog";
	public const string Popup_BreakItemProgress = "Prefab/Popup/Popup Break Item Progress";
	public const string Popup_MixItemProgress = "Prefab/Popup/Popup Mix Item Progress";
	public const string Popup_AcquireItemDialog = "Prefab/Popup/Popup Acquire Item Dialog";
	public const string Popup_Quest = "Prefab/Popup/Popup Quest";
	public const string Popup_QuestContent = "Prefab/Popup/Popup Quest Content";
	/// <summary>
	/// Name and path put their words in a different order: Popup_DayQuest points at Popup Quest
	/// Day.
	/// </summary>
	public const string Popup_DayQuest = "Prefab/Popup/Popup Quest Day";
	public const string Popup_CommonSmallMsg = "Prefab/Popup/Popup Common Small Msg";
	public const string Popup_CollectAllFish = "Prefab/Popup/Popup Collect All Fish";
	public const string Popup_CompetitionList = "Prefab/Popup/Popup CompetitionList";
	public const string Popup_StoneShop = "Prefab/Popup/Popup Stone Shop";
	public const string Popup_Tutorial = "Prefab/Popup/Popup Tutorial";
	public const string Popup_CompetitionEnterFishery = "Prefab/Popup/Popup Competition Enter Fishery";
	public const string Popup_AquariumSlotExtend =  "Prefab/Popup/Popup Aquarium SlotExtend";
	public const string Popup_Restore =  "Prefab/Popup/Popup Restore (Popup Basic)";
	public const string Popup_Restoring = "Prefab/Popup/Popup Restoring";
	public const string Popup_CommentEvent = "Prefab/Popup/Popup Comment Event";
	public const string Popup_ServicePause = "Prefab/Popup/Popup ServicePause";
	public const string Popup_ErrorM =  "Prefab/Popup/Popup Error M (Popup Basic)";
	public const string PopupPointCollection = "Prefab/Popup/Popup Point Collection";
	public const string PopupLoading = "Prefab/Popup/Popup Loading";
	public const string Popup_VisitIncentive = "Prefab/Popup/Popup VisitIncentive (Popup Basic)";
	public const string Popup_RetryFight = "Prefab/Popup/Popup Retry Fight";
	public const string Popup_Attendance = "Prefab/Popup/Popup Attendance";
	public const string Popup_Pause = "Prefab/Popup/Popup Pause";
	public const string Popup_CompetitionRule = "Prefab/Popup/Popup Competition Rule";
	public const string Popup_KeepnetFull = "Prefab/Popup/Popup Keepnet Full";
	public const string Popup_Facebook = "Prefab/Popup/Popup Facebook";
	public const string Popup_Profile = "Prefab/Popup/Popup Profile";
	public const string Popup_Login = "Prefab/Popup/Popup Login (Popup Basic)";

	public const string Popup_AquariumFishSet = "Prefab/Popup/Popup Aquarium FishSet";
	public const string Popup_AquariumFishSetCollection = "Prefab/Popup/Popup Aquarium FishSetCollection";
	public const string Popup_AquariumFishSetMini = "Prefab/Popup/Popup Aquarium FishSetMini";
	public const string Popup_AquariumMore = "Prefab/Popup/Popup Aquarium More";
	public const string Popup_AquariumTrade = "Prefab/Popup/Popup Aquarium Trade";
	/// <summary>
	/// Although it is listed with the popups, this asset lives in Prefab/Pack, matching its Pack_
	/// prefix.
	/// </summary>
	public const string Pack_AquariumListSelect = "Prefab/Pack/Pack AquariumListSelect";
	/// <summary>
	/// MiniPopup is a popup asset whose name does not start with Popup, so a search by that prefix
	/// will not find it.
	/// </summary>
	public const string MiniPopup = "Prefab/Popup/Mini Popup";
	public const string Popup_NewIslandOpen = "Prefab/Popup/Popup NewIslandOpen";
	public const string Popup_SetCollectionFull = "Prefab/Popup/Popup SetCollectionFull";
	public const string Popup_ReleaseFish = "Prefab/Popup/Popup ReleaseFish";
	
	// Prefab
	public const string FishUI = "Prefab/AquariumScene/FishUI";
	public const string GaugeUI = "Prefab/GamePlayScene/GaugeUI";
	public const string PlayUI = "Prefab/GamePlayScene/PlayUI";
	/// <summary>
	/// The six defaults come in matching F_ and M_ sets for Hair, Upper and Lower, each set in its
	/// own folder under Prefab/Item. Adding a slot to one set means adding the same slot to the
	/// other.
	/// </summary>
	public const string F_Hair_Default = "Prefab/Item/Hair/F_Hair_Default";
	public const string F_Upper_Default = "Prefab/Item/Upper/F_Upper_Default";
	public const string F_Lower_Default = "Prefab/Item/Lower/F_Lower_Default";
	public const string M_Hair_Default = "Prefab/Item/Hair/M_Hair_Default";
	public const string M_Upper_Default = "Prefab/Item/Upper/M_Upper_Default";
	public const string M_Lower_Default = "Prefab/Item/Lower/M_Lower_Default";
	public const string CompetitionParticle = "Prefab/GamePlayScene/CompetitionParticle";
	public const string SoundManager = "Prefab/GamePlayScene/SoundManager";
	public const string CoinFull = "Prefab/GamePlayScene/CoinFull";
	public const string PetSetFull = "Prefab/GamePlayScene/PetSetFull";
	
	// Texture2D
	public const string Weather = "Textures/WorldMap/weather";
	/// <summary>
	/// The Weather path sits inside this one, so WorldMap names a folder, not a single texture.
	/// </summary>
	public const string WorldMap = "Textures/WorldMap";
	public const string Fishery2D = "Textures/Fishery2D";
	public const string Quest = "Textures/Quest";
	public const string FishRare = "Textures/FishRare";
	public const string FishSizeGrade = "Textures/FishSizeGrade";
	
	// Character
	public const string Boy3D = "Prefab/Character/Boy_Prefab";
	public const string Girl3D = "Prefab/Character/Girl_Prefab";
	
	// etc
	public const string FPSViewer = "Prefab/etc/FPS Viewer";
	public const string Curtain = "Prefab/etc/Curtain";
	public const string CrossPromotion = "Prefab/etc/CrossPromotion";
	public const string TutorialManager = "Prefab/etc/Tutorial Manager";
	/// <summary>
	/// The constant says TouchGesture, but it points at the Tutorial Scroll Gesture asset.
	/// </summary>
	public const string TutorialTouchGesture = "Prefab/etc/Tutorial Scroll Gesture";
	
	//icon Image
	public const string Icon_Photo = "Icon/Photo";
	/// <summary>
	/// The two defaults are bare names with no folder, unlike Icon_Photo and Icon_Item, which are
	/// folder paths.
	/// </summary>
	public const string Icon_PhotoDefault = "no_picture";
	public const string Icon_Item = "Icon/Item";
	public const string Icon_ItemDefault = "no_item";

	// Npc
	public const string Npc = "prefab/Npc/npc";
	/// <summary>
	/// These Npc paths begin with lowercase prefab, while every other prefab path here begins with
	/// Prefab. Code that compares or builds paths with one casing will not match both kinds.
	/// </summary>
	public const string Npc1 = "prefab/Npc/npc1";
	public const string Npc2 = "prefab/Npc/npc2";
	public const string Npc3 = "prefab/Npc/npc3";
	public const string Npc4 = "prefab/Npc/npc4";
	/// <summary>
	/// NpcPath is just the word npc, the same as the last part of the Npc path, with no folder in
	/// front.
	/// </summary>
	public const string NpcPath = "npc";
	
	// Pack
	public const string PackStoreLevelUp = "Prefab/Pack/Pack StoreLevelUp";
	/// <summary>
	/// Every Pack path below lives in the same Prefab/Pack folder, so moving that folder means
	/// changing this whole group.
	/// </summary>
	public const string PackAvatar = "Prefab/Pack/Pack Avatar";
	public const string PackBackground = "Prefab/Pack/Pack Background";
	public const string PackSlot = "Prefab/Pack/Pack Slot";
	public const string PackSlotFighting = "Prefab/Pack/Pack Slot Fighting";
	public const string PackSlotLevel = "Prefab/Pack/Pack SlotLevel";
	public const string PackStoreFull = "Prefab/Pack/Pack StoreFull";
	public const string PackMyBagFull = "Prefab/Pack/Pack MyBagFull";
	public const string PackLevel = "Prefab/Pack/Pack Level";
	public const string PackClose = "Prefab/Pack/Pack Close";
	public const string PackMoney = "Prefab/Pack/Pack Money";
	public const string PackStore = "Prefab/Pack/Pack Store";
	public const string PackLanding = "Prefab/Pack/Pack Landing";
	public const string PackTile = "Prefab/Pack/Pack Tile";
	public const string PackTopMenu = "Prefab/Pack/Pack TopMenu";
	public const string PackCharacterSelect = "Prefab/Pack/Pack CharacterSelect";
	public const string PackMyBag = "Prefab/Pack/Pack MyBag";
	public const string PackNoticeDay = "Prefab/Pack/Pack NoticeDay";
	public const string PackRank = "Prefab/Pack/Pack Rank";
	public const string PackGameMainMenu = "Prefab/Pack/Pack GameMainMenu";
	public const string PackRunaway="Prefab/Pack/Pack Runaway";
	public const string PackQuest="Prefab/Pack/Pack Quest";
	public const string PackAquaFull = "Prefab/Pack/Pack AquaFull";
	public const string PackGadget = "Prefab/Pack/Pack Gadget";
	public const string PackGameMainTop = "Prefab/Pack/Pack GameMainTop";
	
	// FishDailyRecord
	public const string FishDailyRecord = "Prefab/FishDailyRecord/FishDailyRecord";
	
	// Tutorial
	public const string Tutorial = "Textures/Tutorial";
	
	// Effect
	public const string GiftBlingParticle = "Prefab/Effect/GiftBlingParticle";
	public const string CoinParticle = "Prefab/Effect/CoinParticle";
	public const string NumberEffect = "Prefab/Effect/NumberEffect";
	public const string NoteEffect = "Prefab/Effect/NoteEffect";
	public const string Cheer10Gold = "Prefab/Effect/Cheer10Gold";
	public const string PetSetParticle = "Prefab/Effect/PetSetParticle";
	/// <summary>
	/// Spaces inside the asset name are kept as they are; the other effect names have none.
	/// </summary>
	public const string StarFireworks = "Prefab/Effect/Star Fireworks Effect";
	
	// 파일명 관련 데이타 경로
	public static string FishTypeMastInfoPath;
	/// <summary>
	/// These fields have no initializer and are not readonly, so each one is null until some code
	/// assigns it. Joining null with + adds nothing and raises no error, so an early read gives a
	/// wrong path without failing. Path.Combine, however, throws ArgumentNullException on a null
	/// part.
	/// </summary>
	public static string FishMastInfoPath;
	public static string FisheryListPath;
	public static string ItemMastInfoPath;
	public static string QuestMastListPath;
	public static string EnhanchingMastInfoPath;
	public static string FishingLogPath;
	public static string AquariumSetMastInfoPath;
	public static string GameOptionPath;
	public static string AchieveMastInfoPath;
	public static string BannerInfoPath;
	
	/// <summary>
	/// Built once, when the class first initializes: the persistent data folder, then a forward
	/// slash, then Banner. For a data folder of /data/files the result is /data/files/Banner. The
	/// value is not updated later, and since the field is not readonly, any code can overwrite it.
	/// </summary>
	public static string Banner = Application.persistentDataPath + "/" + "Banner";
	/// <summary>
	/// Like the master paths above, this one has no initializer and stays null until assigned.
	/// </summary>
	public static string EventMastPath;
	
	/// <summary>
	/// The extension already starts with its dot, so it is joined straight onto a name: "Fish" plus
	/// this gives Fish.fmi. Adding another dot would make Fish..fmi.
	/// </summary>
	public const string MasterFileExt = ".fmi";  // 확장자
	/// <summary>
	/// Only a folder name, with no slashes, so a caller has to add the separator, as Banner's
	/// initializer does with "/".
	/// </summary>
	public const string MasterDirectory = "Master";  // 폴더명 
	
	/// <summary>
	/// A bare image name with no folder path. The digits at the end are part of the name and must
	/// be kept.
	/// </summary>
	public const string GachaPartsCouponImage = "U_Gacha_Coupon_Image_000";  //가챠 교환권 이미지	
}
