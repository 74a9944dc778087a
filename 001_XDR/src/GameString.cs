/*
 * Holds the game's displayed English text in one class made only of public string constants,
 * writable static strings and static string arrays. The class has no methods, constructor or
 * instance state, so every value is read directly from the class. Most entries are const and are
 * fixed at compile time. Many are composite format strings whose {n} placeholders are filled by
 * String.Format, and many carry bracketed hex colour tags and \n line breaks as plain characters.
 * Two popup strings are built by concatenating PopupBuddy members when GameString's static fields
 * are initialized.
 */
using System;

/// <summary>
/// The compiler copies const members into every place that reads them. Changing one therefore needs
/// the referencing code rebuilt, and reading one never runs GameString's static initializers. The
/// static string fields and arrays are ordinary mutable fields: any code may reassign them, and
/// every later reader sees the new value. Identical text in two members is two independent values,
/// so editing one never changes the other.
/// </summary>
public class GameString
{
	public const string FishIsland = "FISHISLAND";
	public const string Jum = "point";
	public const string Mari = "fish";
	/// <summary>
	/// Man, Eok, Jo and Gyeong hold non-ASCII characters. The file must be stored and compiled in
	/// an encoding that keeps them intact, such as UTF-8. A lossy re-save would change these
	/// constants without any compile error.
	/// </summary>
	public const string Man = "만";
	public const string Eok = "억";
	public const string Jo = "조";
	public const string Gyeong = "경";
	/// <summary>
	/// cm has the same text as strSizeUnit further down. strContestSizeFormat and strMinSize also
	/// write the unit literally after their placeholder, so changing the unit here leaves all three
	/// of those untouched.
	/// </summary>
	public const string cm = "cm";
	/// <summary>
	/// Lv ends in a period and holds no number. strLevelFormat near the end of the table is a
	/// separate format string with its own prefix, so the two values are not linked.
	/// </summary>
	public const string Lv = "Lv.";
	public const string Exp = "XP";
	public const string HourAbb = "hr";
	public const string Certification1 = "Unable to use with a guest account. Complete your G Square verification for full access.";
	public const string Certification2 = "Guest accounts only playable up to Level 10. Complete your G Square verification to continue playing.";
	public const string GSquare = "G Square";
	public const string Login = "Login";
	public const string Logout = "Logout";
	public const string Title_Gacha = "Lucky Draw";
	public const string Title_Fame = "Hall of Fame";
	public const string Title_RareShop = "Exotic Shop";
	public const string DanGye = "Grade";
	public const string DalSeongWanRyo = "Achievement Complete";
	public const string UJeongDo = "Favor";
	public const string EopJeok = "Achievements";
	public const string GangHwa = "Enhance";
	public const string Coupon = "Coupon";
	public const string JongRyu = "Ticket Type";
	public const string GaeChoe = "Opening Date";
	public const string HaengSeunJi = "Destination";
	public const string MiHwakIn = "Unread";
	public const string SaYong = "available";
	public const string HwakJang = "Expand";
	public const string Slots = "Slots";
	public const string EoRyuDoGam = "Fishypedia";
	public const string UPyeonHam = "Mail";
	public const string NakSiDaeHoe = "Contest";
	public const string ChuGaHaGi = "Add Friend";
	public const string Friend = "Friend";
	public const string Manager = "F. I. Team";
	public const string Ranking = "Ranking";
	public const string MyBag = "My Bag";
	public const string EoMang = "Keepnet";
	public const string FriendsList = "Friends";
	/// <summary>
	/// NakSiJung and PanMaeBulGa carry the same text, as does PopupItemOK_Title2. Each is its own
	/// constant, so a wording change has to be made in every one that should change.
	/// </summary>
	public const string NakSiJung = "Cannot Sell";
	public const string PanMaeBulGa = "Cannot Sell";
	/// <summary>
	/// GongJi, GongJiSaHang and strPopupServicePauseTitle all read "Announcement" and are
	/// independent of one another.
	/// </summary>
	public const string GongJi = "Announcement";
	public const string GongJiSaHang = "Announcement";
	public const string GongJja = "Free";
	public const string SeonMul = "Gift";

	/// <summary>
	/// SakJe and SakJeWanRyo hold identical text, and strDelete, strDeleteMail,
	/// strPopupDeleteMailOK and PopupProfile_Delete repeat it again as separate constants.
	/// </summary>
	public const string SakJe = "Delete";
	public const string SakJeWanRyo = "Delete";

	public const string Preview = "Preview";
	public const string ChakYongHaeJe = "Unequip item";
	public const string CanNotUnequipItem = "Cannot Unequip";

	public const string Mixing = "Combine";
	/// <summary>
	/// The \n escape becomes a single line-feed character, so this value spans two lines. Its
	/// Length counts that character: "Move to" (7) + 1 + "Aquarium" (8) gives 16.
	/// </summary>
	public const string SuJokGwanEuRo = "Move to\nAquarium";

	public const string SuJokGwan = "Aquarium";
	public const string ChakYongLevelbujok = "Too Low Level";
	public const string ChakYongJung = "Equipped";
	public const string ChakYongHaGi = "Equip";
	public const string ChakYongBulGa = "Cannot Equip";
	public const string ItemInfo = "Item Info";
	public const string Quest = "Quests";
	public const string DeungKeup = "Rarity Level";
	public const string Level_Han = "Level";
	public const string ChukHaHaGi = "Congratulate";
	public const string Enhancing = "Enhance";
	/// <summary>
	/// RecoverEnhancing and AllEnhanced are also two-line labels split by a line feed. Enhancing
	/// and GangHwa hold the single word with no break.
	/// </summary>
	public const string RecoverEnhancing = "Enhancement\nRecovery";
	public const string Recover = "Recovery";
	public const string AllEnhanced = "Enhancement\nComplete";
	public const string ChoDae = "Invite";
	public const string ChuGa = "Add";
	public const string RecommandFriend = "Recommended Friends";
	public const string Myung = "Person(s)";
	public const string BoNaeGi = "Send";
	public const string SilPae = "failed";

	public const string PackBuddy_Buddy1 = "Edit";
	public const string PackBuddy_Buddy2 = "My Friends";
	public const string PackBuddy_Buddy3 = "Complete";
	public const string PackBuddy_Gift1 = "";
	/// <summary>
	/// PackBuddy_Gift2 breaks into three lines at its two line feeds. It contains no braces, so
	/// passing it through String.Format returns it unchanged.
	/// </summary>
	public const string PackBuddy_Gift2 = "Hey, \nI sent you a present!\nCheck your mailbox!";
	public const string PackBuddy_Gift3 = "Give Gift";
	/// <summary>
	/// PackBuddy_Invite1 uses inline colour tags: each highlighted phrase opens with [#FFFFFF] or
	/// [#E1D758] and is followed by [#82DFF1]. Cutting the text at an arbitrary position can
	/// therefore leave a phrase without its trailing tag. To .NET the tags are ordinary characters
	/// and count toward Length.
	/// </summary>
	public const string PackBuddy_Invite1 = "Get the most out of [#E1D758]Fish Island[#82DFF1]!\n\n1. Invite your friends to become your [#FFFFFF]Fish Island friends[#82DFF1]\n\n2. Give each other [#FFFFFF]free gifts[#82DFF1]\n\n3. Visit friends' aquariums to get [#FFFFFF]gold and cash[#82DFF1]\n\nThe more friends you make, the more fun you'll have!\n\nEnjoy your time at [#E1D758]Fish Island[#82DFF1] making new friends and catching rare species of fish!";
	public const string PackBuddy_Invite2 = "Come explore Fish Island with me!\nThere's tons to do and fun to be had!";
	public const string PackBuddy_Invite3 = "";
	public const string PackBuddy_Invite4 = "This person is already a friend.";
	public const string PackBuddy_Invite5 = "";
	public const string PackBuddy_Invite6 = "";
	public const string PackBuddy_Invite7 = "Recommended Friends";
	public const string PackBuddy_Invite8 = "Find Friends";
	public const string PackBuddy_Visit1 = "";
	public const string PackBuddy_Visit2 = "Visit";
	public const string PackBuddy_Rank1 = "My Rank";
	/// <summary>
	/// The reset hour and the zone text "GMT +8" are written directly into this string.
	/// strDayQuestIntro and strReceivedMailItemCount also spell out a zone literally, and none of
	/// them reads strStandardTime, so changing the zone means editing each string by hand.
	/// </summary>
	public const string PackBuddy_Rank2 = "[#82DFF1]Friend Rankings[#E1D758] are reset every Monday at 6AM(GMT +8).\n\nThe higher the number of rare fish you catch, the more points you get.";
	public const string PackBuddy_Rank3 = "No Winner";
	/// <summary>
	/// PackBuddy_Search1 and PackBuddy_Search2 begin with a nine-character colour tag before the
	/// word, so their Length includes the tag: Search1 is 9 + 8 = 17 characters.
	/// </summary>
	public const string PackBuddy_Search1 = "[#545454]nickname";
	public const string PackBuddy_Search2 = "[#545454]member number";
	public const string PackBuddy_Search3 = "No.";

	/// <summary>
	/// From here the PackBuddy_Popup members are static fields rather than constants. They can be
	/// reassigned at runtime, and every later read returns the assigned text. Their initializers
	/// run once, before the first use of any GameString static field; reading a constant does not
	/// trigger them.
	/// </summary>
	public static string PackBuddy_Popup_Title1 = string.Empty;
	public static string PackBuddy_Popup_Title2 = string.Empty;
	public static string PackBuddy_Popup_Title6 = string.Empty;
	public static string PackBuddy_Popup_Comment1 = string.Empty;
	/// <summary>
	/// Comment6 and Comment12 are plain messages without placeholders. Comment3 to Comment5,
	/// Comment7, Comment13, Comment17 and Comment18 are templates that must go through
	/// String.Format before their placeholders are filled.
	/// </summary>
	public static string PackBuddy_Popup_Comment6 = "Unknown error";
	public static string PackBuddy_Popup_Comment12 = "This friend has already been registered.";
	public static string PackBuddy_Popup_Title3 = "Add Friends";
	public static string PackBuddy_Popup_Title4 = "Delete Friends";
	public static string PackBuddy_Popup_Title5 = "Find Friends";
	public static string PackBuddy_Popup_Title7_1 = "Failed to send Free Gift";
	public static string PackBuddy_Popup_Title7 = "Send Free Gift";
	public static string PackBuddy_Popup_Title9 = "Please select the free gift you would like to send.";
	/// <summary>
	/// The :S after the index has no effect on a string argument, because String.Format applies
	/// format text only to arguments that implement IFormattable, and string does not. For example,
	/// String.Format(PackBuddy_Popup_Comment3, "Player1") yields "Add Player1 to friend list?". A
	/// numeric argument would instead receive S as a numeric format and throw FormatException.
	/// </summary>
	public static string PackBuddy_Popup_Comment3 = "Add {0:S} to friend list?";
	public static string PackBuddy_Popup_Comment4 = "Delete {0:S} from friend list?";
	/// <summary>
	/// The \" escapes put literal double quotes around the placeholder. Formatting with "Player1"
	/// therefore produces three lines, the middle one being "Player1" in quotes.
	/// </summary>
	public static string PackBuddy_Popup_Comment5 = "The current nickname\n\"{0:S}\"\ndoes not exist.";
	public static string PackBuddy_Popup_Comment8 = "Failed to send gift\ndue to connectivity issues or an unknown error.";
	public static string PackBuddy_Popup_Comment9 = "Please select the gift you would like to send\nfrom the item list on the left.";
	public static string PackBuddy_Popup_Comment10 = "You cannot add yourself as a friend.";
	public static string PackBuddy_Popup_Comment11 = "Already added this friend.";
	/// <summary>
	/// This value is built by + concatenation with PopupBuddy.m_colorAccent and
	/// PopupBuddy.m_colorComment when GameString's static fields are initialized, so those values
	/// are captured once. Later changes to the PopupBuddy members do not reach this string unless
	/// it is reassigned. The inserted name follows the m_colorAccent text, and "'s mailbox."
	/// follows the m_colorComment text.
	/// </summary>
	public static string PackBuddy_Popup_Comment13 = "Sent free gift to\n" + PopupBuddy.m_colorAccent + "{0:S}" + PopupBuddy.m_colorComment + "'s mailbox.";
	public static string PackBuddy_Popup_Comment17 = "The current member number\n\"{0:S}\"\ndoes not exist.";
	/// <summary>
	/// Comment18 places {1:S} before {0:S}: the second argument appears after "Send" and the first
	/// after "to". For example, String.Format(PackBuddy_Popup_Comment18, "Player1", "Rod") gives
	/// "Send " + accent + "Rod\n" + comment + "to " + accent + "Player1" + comment + "?", so
	/// swapping the arguments swaps recipient and item. Passing only one argument throws
	/// FormatException, because index 1 is out of range.
	/// </summary>
	public static string PackBuddy_Popup_Comment18 = "Send " + PopupBuddy.m_colorAccent + "{1:S}\n" + PopupBuddy.m_colorComment + "to " + PopupBuddy.m_colorAccent + "{0:S}" + PopupBuddy.m_colorComment + "?";
	/// <summary>
	/// Comment7 and Comment17 share the layout of Comment5: a three-line message with the quoted
	/// value in the middle. Each takes one string argument.
	/// </summary>
	public static string PackBuddy_Popup_Comment7 = "The current member number\n\"{0:S}\"\nis wrong.";
	public static string PackBuddy_Popup_Comment19 = "The current member number is too long.";
	public static string PackBuddy_Popup_Comment20 = "The current nickname is too long.";
	public static string PackBuddy_Popup_Comment2 = "Your friend list is full.";
	public static string PackBuddy_Popup_Title10 = "Failed to visit friend";
	public static string PackBuddy_Popup_Comment14 = "This friend doesn't appear to play Fish Island.\nInvite them to download the game.";
	public static string PackBuddy_Popup_Comment15 = "Failed to visit friend.";
	public static string PackBuddy_Popup_Title11 = "Cannot send news.";
	public static string PackBuddy_Popup_Title12 = string.Empty;
	public static string PackBuddy_Popup_Comment16 = "Please enter a minimum of 4 bytes,";
	public static string PackBuddy_Popup_Button1 = string.Empty;

	public const string IlBan = "Common";
	public const string Rare = "Rare";
	public const string Epic = "Epic";
	public const string Legend = "Legendary";
	public const string Myth = "Myth";
	public const string Gift = "Gift";
	public const string GaBang = "Bag";
	public const string GabangJeongRi = "Organize Bag";
	public const string Ticket = "Ticket";
	/// <summary>
	/// Cash and Gold are bare currency words without tags. For example,
	/// String.Format(strPopupGetMoneySuccessComment, 500, Gold) gives "500 Gold received.".
	/// </summary>
	public const string Cash = "Cash";
	public const string Gold = "Gold";
	public const string New = "New";
	public const string MulGoGi = "Fish";

	public const string Store = "Shop";
	public const string SellAll = "Sell All";
	public const string Sell = "Sell";
	public const string Buy = "Buy";
	public const string Repair = "Repair";
	public const string RepairHaGi = "Repair";

	public const string RepairAll = "Repair All";
	/// <summary>
	/// OK and Cancel have twins in strOK and strCancel near the end. Cancel also matches
	/// strPopupRestoreCancel, strWifiCheckBtnFirst, strCancelSale and the three
	/// strAquariumListCancel constants, all separate values.
	/// </summary>
	public const string OK = "OK";
	public const string Cancel = "Cancel";
	public const string Close = "Close";

	public const string NakSiGyeSok = "Continue";

	public const string WorldMap = "World Map";
	public const string MainEuLo = "Main";
	public const string GameHaGi = "Start Game";
	public const string NakSiYongPum = "Gear";
	public const string NakSiSoMoPum = "Consumables";
	public const string IlBanYongPum = "General";
	public const string Parts = "Parts";
	/// <summary>
	/// PalGi repeats Sell, and GuMae repeats Buy. strBuy, strPurchase, strButtonBuyAquarium and
	/// PopupEnhancingDialog_BuyStone hold the same word as Buy, each as its own constant.
	/// </summary>
	public const string PalGi = "Sell";
	public const string GuMae = "Buy";
	public const string GoFishAssociation = "";
	/// <summary>
	/// The names held by Mono and Amy also appear as literal text inside
	/// PopupCharacterDecision_Desc1 and Desc2, which do not read these constants. Renaming one
	/// therefore means editing both places.
	/// </summary>
	public const string Mono = "Max";
	public const string Amy = "Amy";
	public const string More = "View More";
	public const string strSellAll = "Sell All";
	public const string strKind = "Fish";
	public const string HwakJangHaGi = "More";
	public const string JaSeHui = "Details";
	public const string GiGan = "Period";
	public const string Inform = "Notification";
	public const string HyunJae = "Current";
	/// <summary>
	/// OJeon and OHu have the same text as strAM and strPM. The class holds no logic that picks
	/// between morning and afternoon; it only stores the words.
	/// </summary>
	public const string OJeon = "AM";
	public const string OHu = "PM";
	public const string NoNick = "No Name";
	public const string Error = "Error";
	public const string Code = "Code";
	public const string Dummy = "Dummy";
	public const string Caramel = "Caramel";
	/// <summary>
	/// YeOe, Domain, Message and Stack are single-word labels with no placeholders. This class
	/// never combines them with a value.
	/// </summary>
	public const string YeOe = "Exception";
	public const string Domain = "Domain";
	public const string Message = "Message";
	public const string Stack = "Stack";
	public const string SeolMyeong = "Explain";
	/// <summary>
	/// The 5 in SlotUpgrade is literal text, not a placeholder. strKeepnetSlot and
	/// strAquariumSlotExtendFormat take the slot count as {0:D}, but this constant does not follow
	/// any change in the number.
	/// </summary>
	public const string SlotUpgrade = "Expand by 5 Slots";
	public const string SlotUpgradeComment = "You can purchase more slots in the store.";
	public const string No_Lobby = "Server Lobby Not exist.";
	public const string No_Achieve = "Select Your Achievement";
	public const string No_Result = "Request failue. Please try again.";
	public const string Gaetsu = "Quantity";
	public const string NaeGuDo = "Durability";
	public const string Mujehan = "Unlimited";
	public const string Gibon = "Basic";
	public const string Breakable = "Breakable";
	public const string GongGyeokRyeok = "Attack";
	public const string Life = "Hearts";
	public const string ChiMyeongTa = "Critical Hit";
	public const string ChiMyeongTaYul = "Critical Hit Rate";
	public const string DaeEohHwakRyul = "Lunker Chance";
	public const string HaengUnRyeok = "Luck";
	public const string ChuGaExp = "Extra Exp";
	public const string ChuGaGold = "Extra Gold";
	public const string StunChance = "Stun Chance";
	public const string TimeUp = "Extra Time";
	public const string PoisonChance = "Poison Chance";
	public const string PoisonDamage = "Poison Damage";

	/// <summary>
	/// FishSizeGrade holds five entries, from index 0 ("C") to index 4 ("SS"); for example, index 3
	/// gives "S". Any index outside 0 to 4 throws IndexOutOfRangeException, so an index derived
	/// from a size must be clamped first. The field is static and not readonly, so both the array
	/// and its elements can be replaced by any code.
	/// </summary>
	public static string[] FishSizeGrade = new string[]
	{
		"C",
		"B",
		"A",
		"S",
		"SS"
	};

	/// <summary>
	/// strHallOfFameTitles has four entries: index 0 is string.Empty and indexes 1 to 3 hold the
	/// three titles. A lookup with 0 returns an empty string rather than throwing, while 4 or more
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static string[] strHallOfFameTitles = new string[]
	{
		string.Empty,
		"Rare Master",
		"Catch Master",
		"Scramble Master"
	};

	/// <summary>
	/// strGachaType has seven entries, and its first three labels repeat at indexes 3 to 5, so a
	/// label does not identify its index: Array.IndexOf(strGachaType, "Rods") returns 1, never 4.
	/// It lines up entry for entry with strGachaItemListTitles (Floats/Float, Rods/Rod,
	/// Outfits/Outfit, Parts/Part). Adding or removing an entry in one array without the other
	/// shifts every later pairing.
	/// </summary>
	public static string[] strGachaType = new string[]
	{
		"Floats",
		"Rods",
		"Outfits",
		"Floats",
		"Rods",
		"Outfits",
		"Parts"
	};

	/// <summary>
	/// Each title begins with [#b2ff38ff], switches to [#ffffffff] for the item word and back again
	/// for the "!". The Outfit rows read "Win an", so any new entry needs its article written by
	/// hand. These are complete strings with no placeholders.
	/// </summary>
	public static string[] strGachaItemListTitles = new string[]
	{
		"[#b2ff38ff]Win a [#ffffffff]Float[#b2ff38ff]!",
		"[#b2ff38ff]Win a [#ffffffff]Rod[#b2ff38ff]!",
		"[#b2ff38ff]Win an [#ffffffff]Outfit[#b2ff38ff]!",
		"[#b2ff38ff]Win a [#ffffffff]Float[#b2ff38ff]!",
		"[#b2ff38ff]Win a [#ffffffff]Rod[#b2ff38ff]!",
		"[#b2ff38ff]Win an [#ffffffff]Outfit[#b2ff38ff]!",
		"[#b2ff38ff]Win a [#ffffffff]Part[#b2ff38ff]!"
	};

	public const string Popup_TitleKeepnet = "Your keepnet is full.";

	public const string Popup_TitleCheck = "Please check your fishing gear.";

	public const string Popup_CommentKeepnet = "You cannot store any more fish.\nLet some fish go\nor sell them.";

	public const string Popup_CommentCheck = "Your fishing rod or reel's durability is at 0,\nor you may not have any line, hook, or bait.";

	public const string Popup_CommentCheck_Rod = "Your fishing rod's durability is at 0.\nPlease try again after repairing it.";

	public const string Popup_CommentCheck_Float = "Your fishing rod's durability is at 0.\nPlease try again after repairing it.";

	public const string PackStoreLevelUp_Title = "Level Up Store";
	/// <summary>
	/// PackStoreLevelUp_Comment opens with [#685038], switches to [#BB3A00] for the highlighted
	/// phrase and back afterwards. It has no placeholder and needs no String.Format.
	/// </summary>
	public const string PackStoreLevelUp_Comment = "[#685038]The Level Up Store will only open when you've leveled up.\nThe store features [#BB3A00]discount prices[#685038] on all sorts of items!";
	public const string PackLevel_ButtonBuddy = "Become Friends";
	public const string PackLevel_ButtonAqua = "View\nAquarium";
	public const string PackRank_Ment1 = "Target Fish ";
	public const string PackRank_Ment2 = "No Record";
	public const string PackMyBag_Ment1 = "* Will be deleted\nafter the opening date.";
	public const string PackMyBag_Ment2 = "* Will be deleted\nafter the expiration date.";
	public const string PackMyBag_Ment3 = "* Expiration date will be\n calculated upon entering.";
	public const string PackMyBag_Ment4 = "Use Coupon";
	public const string KeepnetScene_Popup2 = "Fish is placed in your aquarium.";
	public const string KeepnetScene_Popup3 = "Your aquarium is full.\nYou need to upgrade it.";
	public const string strAlreadyAquarium = "This fish is already in your aquarium.";
	public const string strFishIdNotExistKeepnet = "Fish ID not found in your keepnet.";
	public const string strCannotCollectFish = "This fish cannot be placed\nin your aquarium.";
	/// <summary>
	/// strKeepnetSlot and strSlotExtendMsg take one integral argument through {0:D}:
	/// String.Format(strKeepnetSlot, 10) gives "Expand by 10 slots". D is valid only for integer
	/// types, so a float or double argument throws FormatException. A negative int keeps its minus
	/// sign, as in "-10".
	/// </summary>
	public const string strKeepnetSlot = "Expand by {0:D} slots";
	public const string strSlotExtendMsg = "Expand your keepnet by {0:D} slots?";
	public const string strUpgradeKeepnetNotAllow = "You cannot expand your keepnet any further.";
	public const string strInvalidMoney = "Invalid currency.";
	public const string WorldMapScene_Dialogue = "You're going on a round-the-world fishing trip?!\nYou must be quite the big spender!";
	public const string strFishKind = "Favorite Fish";
	public const string strRunPeriod = "Period: ";
	public const string strEntryCondition = "Terms of Entry: ";
	public const string strMyIslandFishing = "Island Scramble Fishing";
	public const string strRegion1 = "Sparkling Shore";
	public const string strRegion2 = "Ragged Rock Island";
	public const string strRegion3 = "Snowflake Island";
	public const string strRegion4 = "Lazy Oasis";
	public const string strFrom = "From";
	public const string strTotalMoney = "Total Money";
	public const string strRemainFishCount = "Remaining Fish";
	public const string strTotalPrize = "Total Prize Money";
	public const string strCommingSoon = "Premium spots coming soon.";
	public const string strLevelLow = "You haven't reached the required entry level.";
	/// <summary>
	/// strSpecialTicketRemain needs three integers in the order days, hours, minutes.
	/// String.Format(strSpecialTicketRemain, 2, 5, 30) yields "Your travel ticket expires in
	/// 2day(s), 5hour(s) and 30minute(s).". Passing fewer than three arguments throws
	/// FormatException, and the remaining time has to be split into these parts before formatting.
	/// </summary>
	public const string strSpecialTicketRemain = "Your travel ticket expires in {0:D}day(s), {1:D}hour(s) and {2:D}minute(s).";
	/// <summary>
	/// The line feed sits between "Lv." and the number. String.Format(strSpecialLevelLimit, 30)
	/// therefore gives three lines, the last being "30 or above.".
	/// </summary>
	public const string strSpecialLevelLimit = "You haven't reached the required level to board.\nYou must be Lv.\n{0:D} or above.";
	public const string strTicketTitle = "Travel Ticket";
	/// <summary>
	/// strNDay formats a day count: 3 gives "3 day(s)". The result is an ordinary string and can be
	/// passed on as an argument to another template, such as strTicketBuyQuestion.
	/// </summary>
	public const string strNDay = "{0:D} day(s)";
	/// <summary>
	/// strBuyTicketComlepte and strConfirmMsg hold identical text. {0} has no specifier, so any
	/// object is written with its ToString. Square brackets, including the doubled [ before the
	/// colour tag, are ordinary characters to String.Format; only braces are special, and a literal
	/// brace in any of these templates would have to be written as {{ or }}.
	/// </summary>
	public const string strBuyTicketComlepte = "[#454545ff]Check the Tickets tab in [[#e74504ff]{0}[#454545ff]] to see your tickets.";
	public const string strRunningPeriod = "Period";
	public const string strPossiblePeriod = "Good till";
	/// <summary>
	/// For example, String.Format(strTicketBuyQuestion, String.Format(strNDay, 3), strRegion3)
	/// gives "A 3 day(s) [#845B2F]ticket to Snowflake Island.". strBuyQuestion starts with a space,
	/// so appending it adds " Purchase this item?" without an extra separator.
	/// </summary>
	public const string strTicketBuyQuestion = "A {0} [#845B2F]ticket to {1}.";
	public const string strBuyQuestion = " Purchase this item?";
	public const string strTicketExpired = "Ticket has expired.";
	/// <summary>
	/// The ticket name goes into {0}, inside parentheses on its own line, between a [#841CA5] tag
	/// and a [#845B2D] tag that restores the surrounding colour.
	/// </summary>
	public const string strTicketExpireMsg = "[#845B2D]Your ticket to\n([#841CA5]{0}[#845B2D])\n has expired.";
	public const string strResult = "Results";
	public const string strDetail = "Details";
	public const string strCatched = "Caught";
	public const string strPremiumError = "Currently undergoing maintenance.";
	public const string strPremiumTicket = "Purchase ticket to";
	public const string strDoPossible = "Available";
	/// <summary>
	/// strEnterFisheryErr1 to Err5 are plain multi-line messages with no placeholders and need no
	/// formatting.
	/// </summary>
	public const string strEnterFisheryErr1 = "Unable to receive data for the selected fishery.\nReturn to the main page,\nand press Start to try entering again.";
	public const string strEnterFisheryErr2 = "Contest has not yet started.\nPlease check the scheduled date and time.";
	public const string strEnterFisheryErr3 = "You don't have a valid ticket for entry.\nPlease check your tickets in the Tickets tab in My Bag.";
	public const string strEnterFisheryErr4 = "You haven't reached the required level to enter.\nPlease check your level.";
	public const string strEnterFisheryErr5 = "Contest cannot proceed due to an unknown error.\nUsers who have purchased tickets to this contest\n will be reimbursed via their mailbox.\nWe apologize for any inconvenience.";
	/// <summary>
	/// PackBuddyHome_Comment1 starts with an apostrophe and has no placeholder, so a name has to be
	/// put in front of it: "Player1" + PackBuddyHome_Comment1 gives "Player1's Island".
	/// </summary>
	public const string PackBuddyHome_Comment1 = "'s Island";
	public const string PackBuddyHome_Comment2 = "No Favorite Fish";
	public const string PopupBasicM_Comment1 = "Thanks for\nvisiting my aquarium!!\nTake this as a token\nof my gratitude.";
	/// <summary>
	/// PopupBasicM_Comment2 starts with two line feeds, leaving a blank line after any text it
	/// follows. The square brackets around {0} are literal, so String.Format(PopupBasicM_Comment2,
	/// "Player1") gives "\n\nFrom [Player1]".
	/// </summary>
	public const string PopupBasicM_Comment2 = "\n\nFrom [{0}]";
	public const string PopupBasicM_Comment3 = "Welcome to Fish Island!\nHere's a little thank you gift.";
	public const string ShowCollection = "View Collection";
	public const string Habitat = "Habitat";
	public const string CurrentMaxFish = "Record Size";
	public const string Bait2 = "Bait";
	public const string Output = "Output";
	public const string MyRecord = "My Record";
	public const string MyRanking = "My Rank";
	public const string Deung = "#";
	public const string Searching = "Searching...";
	public const string strNoRecord = "No records found.";
	public const string strAllBailt = "All Bait";
	/// <summary>
	/// The friend's name goes between [#1E8FBB] and [#525568]. The same tag pair brackets the
	/// inserted name in strDontReply and PopupGiftDesc.
	/// </summary>
	public const string FishCollectionScene_Confirm_VisitFriend = "Visit [#1E8FBB]{0}[#525568]'s home page?";
	public const string MoveToFriend = "Visit";
	public const string VisitFriend = "Visit Friend";
	public const string OutofRanking = "Not ranked";
	/// <summary>
	/// PopupNoticeFishing_Comment1 begins in lower case and holds only the end of a sentence, so it
	/// reads correctly only after other text.
	/// </summary>
	public const string PopupNoticeFishing_Comment1 = "achieved.";
	public const string PopupCheckKeepnet_Comment1 = "Make space in your keepnet!";
	public const string PopupCheckKeepnet_Comment2 = "Your keepnet is full,\nso you won't be able to keep any new fish you catch.\nIf you continue, you will be switched to Release mode";
	public const string PopupCharacterSelect_Comment = "Select Character";
	public const string PopupCharacterDecision_OK = "Start Game";
	public const string PopupCharacterDecision_Comment = "You can change your character \nfrom the Settings menu.";
	/// <summary>
	/// The name, the island and the body text each sit behind their own tag ([#821A09], [#23BAE3],
	/// [#5A5A5A]). The name here is literal text, separate from Mono and Amy.
	/// </summary>
	public const string PopupCharacterDecision_Desc1 = "[#821A09]Max[#5A5A5A] came to [#23BAE3]Fish Island[#5A5A5A] after spotting a giant sea creature's shadow floating near the shoreline.\n\nHe won't stop until he finds out what he saw!";
	public const string PopupCharacterDecision_Desc2 = "[#821A09]Amy[#5A5A5A] heard that the sea surrounding [#23BAE3]Fish Island[#5A5A5A] is home to lots of beautiful and mysterious creatures.\n\nShe hopes to see every last one!";
	public const string PopupBasic_Today = "Close for today";
	public const string PopupOneDay_Sell = "Sell from Keepnet";
	public const string PopupOneDay_OneDay = "Daily Item";
	public const string PopupItemOK_Title1 = "Cannot Purchase";
	public const string PopupItemOK_Title2 = "Cannot Sell";
	public const string PopupItemOK_Title3 = "Cannot Gift";
	public const string PopupItemOK_Comment1 = "Sale complete.";
	public const string PopupItemOK_Comment2 = "Repair complete.";
	public const string PopupItemOK_Comment3 = "Expansion complete.";
	public const string PopupItemOK_Comment4 = "Expansion complete.";
	/// <summary>
	/// PopupItemOK_Comment5 starts with a space and " is full.", so it needs a noun in front:
	/// GaBang + PopupItemOK_Comment5 gives "Bag is full.\nPlease empty your bag and try again.".
	/// </summary>
	public const string PopupItemOK_Comment5 = " is full.\nPlease empty your bag and try again.";
	public const string PopupItemOK_Comment6 = "You haven't reached\nthe required level to equip this item.";
	public const string PopupItemOK_Comment7 = "You cannot gift a bound item.";
	public const string PopupItemOK_Comment8 = "Failed to sell.";
	/// <summary>
	/// PopupItemOK_Comment9 switches from [#685038] to [#BB3A00] and back twice, around the two
	/// "bound" phrases. It has no placeholder.
	/// </summary>
	public const string PopupItemOK_Comment9 = "[#685038]If you equip this item,\nit will become [#BB3A00]bound[#685038] to you.\nYou cannot give [#BB3A00]bound items[#685038] as gifts.";
	public const string PopupItemOK_Comment10 = "Failed to equip item.";
	public const string PopupItemOK_Comment11 = "Failed to unequip item.";
	public const string PopupItemOKWear_Comment1 = "Purchase complete.";
	public const string PopupItemOKWear_Comment2 = "Purchased items can be equipped immediately.";
	public const string PopupPlay_TitlePause = "Pause";
	public const string PopupPlay_TitleFail = "Failed to catch the fish.";
	public const string PopupPlay_CommentFail = "Let's go over what went wrong.";
	/// <summary>
	/// The four PopupPlay_CommentFail variants (TensionH, TensionL, Distance, Chance) are complete
	/// multi-line messages without placeholders, each describing a different way a fish is lost.
	/// </summary>
	public const string PopupPlay_CommentFailTensionH = "The tension was too much for your line,\nso it snapped!\nRemember: the stronger the line you have,\nthe less likely it is to snap.";
	public const string PopupPlay_CommentFailTensionL = "There was too much slack in the line,\nand the fish slipped off the hook.\nTry to keep the tension from going too low or too high while reeling.";
	public const string PopupPlay_CommentFailDistance = "If you're having trouble reeling in a fish,\ntry changing to a bigger or faster reel.";
	public const string PopupPlay_CommentFailChance = "A sudden burst of strength almost snapped your fishing rod!\nIf you use a longer fishing rod or line,\nit will be easier to catch big fish.";
	public const string PopupPlay_Pause = "Make sure to wait until your float is entirely immersed in the water to strike!";
	public const string PopupAttendance_GetNow = "Gimme Now";
	public const string PopupAttendance_GetLater = "Gimme Later";
	/// <summary>
	/// PopupBuySell_TitleD2 begins with a space and has no subject: PopupBuySell_TitleD1 +
	/// PopupBuySell_TitleD2 reads "Today's Daily Item is sold out.".
	/// </summary>
	public const string PopupBuySell_TitleSa = "Purchase this item?";
	public const string PopupBuySell_TitleSb = "You don't have enough money.";
	public const string PopupBuySell_TitleSc = "You already own this fishing rod / reel.";
	public const string PopupBuySell_TitleSd = "Sell this item?";
	public const string PopupBuySell_TitleSe = "Card payments are not supported.";
	public const string PopupBuySell_TitleD1 = "Today's Daily Item";
	public const string PopupBuySell_TitleD2 = " is sold out.";
	public const string PopupBuySell_Duplication = "Duplicate purchases not allowed.";
	public const string PopupLanding_Comment1 = "A new fishery has opened!";
	public const string PopupLanding_Comment2 = "Make space in your keepnet!";
	public const string PopupLanding_Comment3 = "Your keepnet is full!";
	public const string PopupLanding_Comment4 = "Your bag is full!";
	public const string PopupLanding_Comment5 = "You cannot store any more items\nin your bag.";
	public const string PopupLanding_Comment6 = "Event fish caught!";
	public const string PopupLanding_Comment7 = "Event item acquired!";
	public const string PopupLanding_Comment8 = "Check the announcement\non the main page.";
	public const string PopupLanding_Comment9 = "You received a gift\nfor leveling up in your mailbox.";
	public const string PackLanding_TouchUpper = "You caught\nan Old Chest!";
	public const string PackLanding_TouchBottom = "Tap it to open!";
	public const string PackLanding_TouchUpper1 = "";
	public const string PackLanding_SizeRecordTitle = "Record Size";
	public const string PopupProfile_UserNumber = "User Number";
	public const string PopupProfile_Edit = "Edit";
	public const string PopupProfile_Album = "Album";
	public const string PopupProfile_Delete = "Delete";
	public const string PopupProfile_Complete = "Complete";
	public const string PopupProfile_Nickname = "Nickname";
	public const string PopupSellFishAll = "Sell all?";
	public const string PackSlotFighting_Catch = "Caught";
	public const string PackSlotFighting_Jong = "Fish";
	public const string PopupRepair_TitleA = "What would you like to repair?";
	public const string PopupRepair_TitleB = "Not enough fish.";
	public const string PopupRepair_TitleC = "No gear to repair.";
	public const string PopupRepair_TitleD = "This item is unlimited.";
	public const string PopupRepair_TitleE = "Durability is at max.";
	/// <summary>
	/// PopupGiftCount ends with a space and PopupGiftDesc starts with "to", so once formatted and
	/// joined they read as one sentence. Format(PopupGiftCount, 3, 10) + Format(PopupGiftDesc,
	/// "Player1") gives "Give [#B44532]3[#525568]/10 to [#1E8FBB]Player1[#525568] as a gift?". Both
	/// count slots use D and need integers.
	/// </summary>
	public const string PopupGiftCount = "Give [#B44532]{0:D}[#525568]/{1:D} ";
	public const string PopupGiftDesc = "to [#1E8FBB]{0}[#525568] as a gift?";
	/// <summary>
	/// PopupSellCount holds only the coloured count pair: 2 and 9 give "[#B44532]2[#525568]/9".
	/// PopupSellCountDesc, PopupSellDesc1 and PopupSellDesc2 are fragments whose leading and
	/// trailing spaces are the only separators between the pieces, so trimming them runs words
	/// together.
	/// </summary>
	public const string PopupSellCount = "[#B44532]{0:D}[#525568]/{1:D}";
	public const string PopupSellCountDesc = "for ";
	public const string PopupSellDesc1 = "Sell ";
	public const string PopupSellDesc2 = "?";
	public const string PopupEnhancing_MyStone = "My Enhancing Stones";
	/// <summary>
	/// PopupEnhancing_MyStoneCount is just {0:D}, so formatting 25 returns "25". It throws
	/// FormatException for non-integer numbers.
	/// </summary>
	public const string PopupEnhancing_MyStoneCount = "{0:D}";
	public const string PopupEnhancingProgress_Enhancing = "Enhancing...";
	/// <summary>
	/// PopupEnhancingDialog_LowStone takes the stone count first and the target grade second.
	/// Formatting with 12 and 5 produces "12 Enhancing Stones" and "Enhancement Grade 5", each
	/// wrapped by [#FF3639] and [#FFFFFF].
	/// </summary>
	public const string PopupEnhancingDialog_LowStone = "[#FFFFFF]You don't have enough Enhancing Stones.\nYou need [#FF3639]{0:D} Enhancing Stones[#FFFFFF] to reach [#FF3639]Enhancement Grade {1:D}[#FFFFFF].";
	public const string PopupEnhancingDialog_Confirm = "If the enhancement process fails, the item's Enhancement Grade will return to 0. Proceed with enhancement?";
	public const string PopupEnhancingDialog_RecoverTitle = "Enhancement Recovery";
	/// <summary>
	/// RecoverDoneText, SuccessText and FailText all take an item name as {0} and a grade as {1:D};
	/// FailText2 takes only the name. Each starts with [#FFFFFF] and puts the name alone on the
	/// first line, so "Rod" and 4 give "[#FFFFFF]Rod\n..." followed by grade 4 in [#FF3639].
	/// </summary>
	public const string PopupEnhancingDialog_RecoverDoneText = "[#FFFFFF]{0}\n[#FF3639]Enhancement Grade {1:D} [#FFFFFF] recovery complete.";
	public const string PopupEnhancingDialog_Success = "Enhancement was successful!";
	public const string PopupEnhancingDialog_SuccessText = "[#FFFFFF]{0}\nsuccessfully reached [#FF3639]Enhancement Grade {1:D}[#FFFFFF].";
	public const string PopupEnhancingDialog_Fail = "[#FF3737]Enhancement failed!";
	public const string PopupEnhancingDialog_FailText = "[#FFFFFF]{0}\nfailed to reach [#FF3639]Enhanced Grade {1:D}[#FFFFFF].";
	public const string PopupEnhancingDialog_FailText2 = "[#FFFFFF]{0}\n[#FF3639]enhancement[#FFFFFF] failed.";
	public const string PopupEnhancingDialog_FailText_Err1 = "This item cannot be enhanced.";
	public const string PopupEnhancingDialog_FailText_Err2 = "You don't have enough Enhancing Stones..";
	public const string PopupEnhancingDialog_FailText_Err3 = "This item is already at its maximum Enhancement Grade.";
	public const string PopupEnhancingDialog_RecoverFailText_Err1 = "Recovery failed. Your item was lost.";
	public const string PopupEnhancingDialog_RecoverFailText_Err2 = "Recovery failed. You do not have enough cash";
	public const string PopupEnhancingDialog_BuyStone = "Buy";
	public const string PopupEnhancingDialog_RecoverFail = "[#FF3737]Recovery failed!";
	public const string BreakItem = "Dismantle";
	public const string PopupBreakItemDialog_Title = "Dismantle Item";
	public const string PopupBreakItemDialog_Contents = "[#545454]Dismantling an item can yield [#C74410]better items, item parts or consumable items[#545454].\nDismantle the selected item?";
	public const string PopupBreakItemProgress_Break = "Dismantling item...";
	public const string PopupBreakItemDialog_Fail = "Failed to dismantle item.";
	public const string PopupMixItemProgress_Mix = "Combining items...";
	public const string PopupMixItemProgress_Fail = "Failed to combine items.";
	public const string PopupAcquireItemDialog_BreakSuccess = "Item dismantled successfully!";
	public const string PopupAcquireItemDialog_MixSuccess = "Items combined successfully!";
	public const string PopupCollect_Congratulation = "Congratulations!";
	public const string PopupCollect_InMail = "* You can collect your reward from your mailbox.";
	/// <summary>
	/// PopupCollect_AllDone takes one integer: 120 gives "You have collected all 120 fish.".
	/// </summary>
	public const string PopupCollect_AllDone = "You have collected all {0:D} fish.";
	public const string PopupCollect_SujipDone = "Complete";
	public const string PopupCash_ChargeCash = "Need more cash?";
	public const string PopupCash_ChargeGold = "Need more gold?";
	public const string PopupCash_Confirm_Cash_Title = "Purchase Cash";
	public const string PopupCash_Confirm_Gold = "Purchase gold?";
	public const string PopupCash_Confirm_Charge = "Purchase";
	public const string PopupCash_Confirm_ChargeDone = "Purchase complete.";
	public const string PopupCash_Undelivered = "Payment timed out.\nPlease try again.";
	public const string PopupCash_Failed = "Payment unsuccessful.\nPlease try again.";
	public const string PopupCash_FailCharge = "Cannot purchase.";
	/// <summary>
	/// The limit 9,999,999 is written out as text here, not formatted from a value.
	/// </summary>
	public const string PopupCash_FailCharge_Reason = "This purchase will exceed the cash limit. You may only have up to 9,999,999 cash.";
	public const string PopupCash_ShortCashTitle = "Not enough cash.";
	public const string PopupCash_ShortCash = "Purchase more cash and try again.";
	public const string PopupCash_ChargeDone = "Purchase complete.";
	public const string PopupCash_Retry = "Retry";
	public const string Charge = "Purchase";
	public const string EnhancingStone = "Enhancing Stone";

	/// <summary>
	/// From strBaiteOutTitle through strPopupPauseAchievement the members are static fields again,
	/// including the strGameTip array. They can be reassigned at runtime, and later reads see the
	/// new text.
	/// </summary>
	public static string strBaiteOutTitle = "Need More Bait";

	public static string strBaiteOutContents = "You are out of bait.\nEquip some bait and try again.";

	public static string strCastingFailTitle = "Cast Failed";

	public static string strCastingFailContents = "You failed to cast your line.\nTry again.";

	public static string strCastingFailItemNotFound = "Required item is not equipped.\nCheck your items.";

	public static string strCastingWarnTitle = "Warning";

	public static string strCastingWarnInvenFullTitle = "Check your bag.";

	public static string strCastingWarnInvenFull = "You can't receive any items\nbecause your bag is full.\nPlease clear some space in your bag.";

	public static string strCastingWarnCostumeHPTitle = "Check your clothing's durability.";

	public static string strCastingWarnCostumeHP = "One of your clothing items is at 0 durability.\nClothing items have no effect\nwhen their durability is 0.";

	public static string strCastingWarnPasteTitle = "Check your groundbait!";

	public static string strCastingWarnPaste = "You've used all your equipped groundbait.\nWithout groundbait,\nyour Luck won't be increased.";

	public static string strCastingFailKeepnetFull = "Your keepnet is full! When your keepnet is full,\nyou won't be able to keep any new fish you catch.\nEmpty your keepnet to continue fishing.";

	public static string strCastingWarnFull = "Your bag or keepnet is full!\nIf you continue fishing, you won't be able to keep any new items or fish you catch..\nEmpty your bag or keepnet to continue fishing.";

	public static string strCastingWarnNotFish = "You can't catch any fish!\nChange your bait and try again.";

	public static string strCastingWarnLowItemStamina = "One of your items is at 0 durability.\nRepair the item and try again.";

	/// <summary>
	/// strGameTip has seven entries, so valid indexes are 0 to 6. An index reduced modulo
	/// strGameTip.Length always lands in range: 9 % 7 = 2 picks "The better the line, the more
	/// hearts you receive.". Most tips contain a line feed.
	/// </summary>
	public static string[] strGameTip = new string[]
	{
		"If you enhance your fishing rod,\nits strength will increase.",
		"Enhancing your float will increase\nits critical hit and critical hit rate.",
		"The better the line, the more hearts you receive.",
		"You can increase your luck permanently\nwith accessories.",
		"Equipping a top, bottom, and hair\nfrom the same set will give you a set bonus.",
		"Equipping a rod and a float \nfrom the same set will give you a set bonus.",
		"Try your hand at the Lucky Draw for a chance\nat winning items not sold in the store!"
	};

	/// <summary>
	/// strCantCasting_HP_Content and strCantCasting_Num_Content end with the same second line,
	/// "Please check your fishing gear."; strCantCasting_FishTank_Content spans three lines and
	/// ends differently.
	/// </summary>
	public static string strCantCasting_Title = "Unable to fish!";

	public static string strCantCasting_HP_Content = "One of your equipped items is at 0 durability.\nPlease check your fishing gear.";

	public static string strCantCasting_Num_Content = "One of your items has run out.\nPlease check your fishing gear.";

	public static string strCantCasting_FishTank_Content = "You cannot keep any more fish\nbecause your keepnet is full.\nSell some fish or store them in your aquarium.";

	public static string strItemLandingInvenFullTitle = "Your bag is full!";

	public static string strItemLandingInvenFull = "You cannot keep any new items\nbecause your bag is full.\nMake some space in your bag.";

	/// <summary>
	/// strSpecialHoTicketExpiredTitle and strSpecialHoTicketExpired both begin with [#000000]. The
	/// body puts the ticket name into {0} between [#FF7C19] and [#000000], so it needs
	/// String.Format to fill the slot.
	/// </summary>
	public static string strSpecialHoTicketExpiredTitle = "[#000000]Ticket Expired";

	public static string strSpecialHoTicketExpired = "[#000000]Your [#FF7C19]{0}[#000000] premium ticket\nhas expired.\nYou will return to the World Map.";

	/// <summary>
	/// The strMyBagTabTitle fields hold the same words as NakSiYongPum, NakSiSoMoPum, IlBanYongPum
	/// and MyBag, but as writable static fields. Reassigning one of them does not affect the
	/// matching constant.
	/// </summary>
	public static string strMyBagTabTitleRod = "Gear";

	public static string strMyBagTabTitleBait = "Consumables";

	public static string strMyBagTabTitleCostume = "General";

	public static string strMyBagTabTitleDefault = "My Bag";

	public static string strHookingGuide = "Tap the button when the float is pulled under water!";

	public static string strHitGuideText = "Time it so that\nyou tap the button just as\nthe fish passes over the circles.";

	public static string strCompetitionFinishedLandingTitle = "This contest has already ended.";

	public static string strCompetitionFinishedLanding = "Fish caught after the contest has ended\nwill not be counted.";

	/// <summary>
	/// The strPopupPause fields repeat words held by constants such as EoRyuDoGam, SuJokGwan,
	/// WorldMap, UPyeonHam, Title_Gacha and FriendsList. Each pair is independent, and
	/// strPopupPauseRank reads "Rankings" where Ranking reads "Ranking".
	/// </summary>
	public static string strPopupPauseBook = "Fishypedia";

	public static string strPopupPauseAqua = "Aquarium";

	public static string strPopupPauseMap = "World Map";

	public static string strPopupPauseMail = "Mail";

	public static string strPopupPauseGacha = "Lucky Draw";

	public static string strPopupPauseFriend = "Friends";

	public static string strPopupPauseRank = "Rankings";

	public static string strPauseGame = "Continue";

	public static string ListItem_Item_Horizon_Lock = "Bound items cannot be traded or given as gifts.";

	public static string strPopupPauseAchievement = "Achievement";

	/// <summary>
	/// Constants resume here. Because const values are fixed at compile time, their position among
	/// the static fields has no effect on initialization order.
	/// </summary>
	public const string PopupStoneShop_Title = "Buy Enhancing Stones";

	public const string PopupOption_BgSound = "BGM";

	public const string PopupOption_EffSound = "SFX";

	public const string PopupOption_Vibrate = "Vibrate";

	public const string PopupOption_Char = "Character";

	public const string PopupOption_Tutorial = "Tutorial";

	public const string PopupOption_DoChange = "Change";

	public const string PopupOption_Review = "View";

	public const string PopupOption_MemberId = "Member No.";

	public const string PopupOption_CustomerCenter = "Support";

	public const string PopupOption_DirectGo = "Visit";

	public const string PopupCommentEvent_Text1 = "Thank you for playing Fish Island!";

	public const string PopupCommentEvent_Text2 = "Please rate the game and leave a comment";

	public const string PopupCommentEvent_Text3 = "Players who rate the game and leave a comment\nwill receive a small gift in their mailbox the next day.";

	public const string PopupCommentEvent_Text4 = "Would you like to leave a comment now?";

	public const string PopupCommentEvent_BtnNoWrite = "Don't Ask Again";

	public const string PopupCommentEvent_BtnNext = "Not Now";

	public const string PopupCommentEvent_BtnWrite = "Rate Now";

	public const string PopupVisitIncentive_Title = "You received a gift.";

	public const string PopupVisitIncentive_Comment = "A gift has been delivered \nto your mailbox.\nGo claim it!";

	public const string PopupVisitIncentive_PS = "Thanks for visiting! From Rose";

	public const string PopupRetryFightTitle = "Try again?";

	/// <summary>
	/// PopupRetryFightRemainCount ends with a colon and a space, so appending a count gives, for
	/// example, "Retries Left: 3".
	/// </summary>
	public const string PopupRetryFightRemainCount = "Retries Left: ";

	public const string PopupRetryFightComment = "The number of available retries\nis reset at 6 AM every day.";

	public const string PopupRetryFightRetryButton = "Retry";

	public const string PopupRetryFightClose = "Quit";

	/// <summary>
	/// strMaxsizeFishing, strRareFishing, strMaxAmountFishing and strGetIslandFishing name four
	/// contest kinds. Their rule and description texts further down are separate constants with no
	/// link to these names in code.
	/// </summary>
	public const string strFish = "Fishing";
	public const string strMaxsizeFishing = "Big Fish Contest";
	public const string strRareFishing = "Rare Fish Contest";
	public const string strMaxAmountFishing = "Most Fish Contest";
	public const string strGetIslandFishing = "Island Scramble Contest";
	public const string strPrizeMoney = "Prize";
	public const string strRareCatchPercentage = "Rare Catch %";
	public const string strBuyTicket = "Purchase Ticket";
	public const string strJoinCompetition = "Join Contest";
	public const string strEndTicket = "Ticket sales are closed.";
	public const string strBuyTicketQuestion = "Buy an entry ticket";
	public const string strMoneyErr = "You don't have enough money.";
	public const string strTicketExist = "You already have a ticket.";
	public const string strNotSalePeriod = "Ticket sales are not open";
	public const string strInvalidTicket = "Ticket is invalid.";
	public const string strBuyTicketFail = "Ticket purchase failed";
	public const string strMyBag = "My Bag";
	public const string strTicket = "Tickets";
	/// <summary>
	/// strConfirmMsg is the same text as strBuyTicketComlepte. For example, Format(strConfirmMsg,
	/// strMyBag) places "My Bag" between [#e74504ff] and [#454545ff] inside the literal brackets.
	/// </summary>
	public const string strConfirmMsg = "[#454545ff]Check the Tickets tab in [[#e74504ff]{0}[#454545ff]] to see your tickets.";
	public const string strBuyComplete = "Purchase complete.";
	public const string strGetIslandFishingWarning = "Only those at [#E74504]max level[#E74504] may join\nthe Island Scramble Contest.";
	public const string strRareDescription = "Catch rare fish you won't see anywhere else!";
	public const string strSizeDescription = "If multiple players catch fish of the same size, they'll be ranked by time.";
	public const string strAmountDescription = "If multiple players catch the same number of fish, they'll be ranked by time.";
	public const string strGetIslandDescription = "Only players at max level can join. The winner will be displayed on the World Map for one month.";
	public const string strNotJoined = "No catches recorded.";
	public const string strCompetitionResult = "Contest Results";
	public const string strComepetitionStart = "Contest Day";
	public const string strReady = "Coming soon!";
	public const string strCompetitionEnd = "Contest Over!";
	public const string strCompetitionEnterFisheryTitle = "Welcome to ";
	public const string strCompetitionEnterFisheryContents = "\nGood luck!";
	public const string strCompetitionWinner = "[Island Scramble Winner]";
	public const string strSizeUnit = "cm";
	public const string strCancel = "Cancel";
	public const string strOK = "OK";
	public const string strEquipLevel = "Equip Level";
	/// <summary>
	/// The four contest rule texts emphasise phrases with [#FF6C00] and return to [#565656];
	/// strCompetitionIslandRule does so three times. None of them takes a placeholder.
	/// </summary>
	public const string strCompetitionMaxsizeRule = "One fish is chosen before the contest begins.\nThe objective is to catch the [#FF6C00]biggest[#565656] fish of that kind\nduring the contest.\nParticipation may be limited by level.";
	public const string strCompetitionAmountRule = "One fish is chosen before the contest begins.\nThe objective is to catch the [#FF6C00]most fish[#565656] of that kind\nduring the contest.\nParticipation may be limited by level.";
	public const string strCompetitionRareRule = "There is a set number of fish available in the contest,\nincluding [#FF6C00]one rare specimen[#565656].\n[#FF6C00]If this fish is caught,\nthe number of fish will reset[#565656] and the contest will continue.\nThis happens each time the rare fish is caught until the contest is over.";
	public const string strCompetitionIslandRule = "One fish is chosen before the contest begins.\nThe objective is to catch the biggest fish of that kind during the contest.\nParticipation may be limited by level.\n[#FF6C00]The winner[#565656] will receive complementary tickets\nto all other contests until the next Island Scramble.\nTickets can be found in the [#FF6C00]Tickets[#565656] tab of [#FF6C00]My Bag[#565656].";
	/// <summary>
	/// strAmountRuleOrder and strMaxizeRuleOrder differ in the highlighted words: ties go to the
	/// earliest catch in the first and to the latest catch in the second.
	/// </summary>
	public const string strAmountRuleOrder = "If two or more players achieve the same record,\nthey will be ranked according to the [#FF6C00]earliest catch[#565656].";
	public const string strMaxizeRuleOrder = "If two or more players achieve the same record,\nthey will be ranked according to the [#FF6C00]latest catch[#565656].";
	/// <summary>
	/// strDayQuestIntro ends with a line feed, so strDayQuestIntro + strDayQuestIntro1 gives three
	/// lines of text without any extra separator.
	/// </summary>
	public const string strDayQuestIntro = "Daily quests refresh every morning at 6 AM(GMT +8).\n";
	public const string strDayQuestIntro1 = "Once daily quests are refreshed,\nrewards from previous quests cannot be claimed.";
	/// <summary>
	/// strLevelFormat takes an integer: 15 gives "LV.15". strRankFormat turns 3 into "#3"; the #
	/// sits outside the braces, so it is kept as literal text rather than read as a digit
	/// placeholder.
	/// </summary>
	public const string strLevelFormat = "LV.{0:D}";
	public const string strRankFormat = "#{0:D}";
	/// <summary>
	/// N0 adds group separators from the current culture and shows no decimals. strRareDetailFormat
	/// with 12345 gives "12,345 points" under an English culture and rounds 12.6 to "13 points".
	/// strFishCountFormat and strContestCountFormat have identical text.
	/// </summary>
	public const string strRareDetailFormat = "{0:N0} points";
	public const string strFishCountFormat = "{0:N0} fish";
	public const string strContestCountFormat = "{0:N0} fish";
	/// <summary>
	/// strContestSizeFormat keeps two decimals: 45.678 gives "45.68 cm" and 40 gives "40.00 cm".
	/// The decimal and group separators follow the current culture.
	/// </summary>
	public const string strContestSizeFormat = "{0:N2} cm";
	/// <summary>
	/// strRankNotRegistered, strNoContestRecord and OutofRanking all read "Not ranked".
	/// </summary>
	public const string strRankNotRegistered = "Not ranked";
	public const string strNoContestRecord = "Not ranked";
	public const string strNoData = "No rank data.";
	public const string strQuestRewardComplete = "Received quest reward.";
	public const string strMyBagFullErr1 = "You cannot claim your quest reward\nbecause your bag is full.";
	public const string strMyBagFullErr2 = "Claim your reward from the Quest menu\nafter making space in your bag.";
	public const string strQuestRewardErr = "Unable to claim quest reward.";
	public const string strSendMail = "Send Mail";
	public const string strDeleteMail = "Delete";
	public const string strReplyMail = "Reply";
	public const string strWhole = "All";
	public const string strCheckAll = "Select All";
	public const string strUncheckAll = "Deselect All";
	public const string strDelete = "Delete";
	public const string strSentMail = "Sent Mail";
	public const string strRecvMail = "Inbox";
	public const string strNoSentMail = "No sent mail.";
	public const string strNoRecvMail = "No mail.";
	public const string strPopupDeleteTitle = "Deleted mail cannot be recovered.\nAre you sure you want to delete?";
	/// <summary>
	/// strPopupDeleteComment takes the selected count as an integer: 4 gives "(Total selected: 4)".
	/// </summary>
	public const string strPopupDeleteComment = "(Total selected: {0:D})";
	public const string strPopupDeleteNothing = "No mail selected.\nSelect mail to delete.";
	public const string strPopupDeleteMailOK = "Delete";
	public const string strPopupDeletedMail = "Mail deleted.";
	public const string strPopupDeleteMailFailed = "Failed to delete.";
	/// <summary>
	/// strPopupDeleteItemComment repeats strPopupDeleteTitle word for word.
	/// </summary>
	public const string strPopupDeleteItemsTitle = "There are one or more unclaimed items\nin the mails you've selected.";
	public const string strPopupDeleteItemTitle = "This mail contains an unclaimed item.";
	public const string strPopupDeleteItemComment = "Deleted mail cannot be recovered.\nAre you sure you want to delete?";
	public const string strPopupSentMail = "Mail sent.";
	public const string strPopupGetItemTitle = "Item received.";
	public const string strPopupGetItemTitle_bound = "Item received.\nIt will become bound to you.";
	public const string strPopupGetItemFailCommentMyBagIsFullTitle = "Cannot claim item.";
	public const string strPopupGetItemFailCommentMyBagIsFull = "Your bag is full.\nMake some space and try again.";
	public const string strPopupGetItemSuccessComment = "Item now stored in My Bag.";
	public const string strPopupGetMoneySuccessTitle = "Money received.";
	/// <summary>
	/// strPopupGetMoneySuccessComment expects an integer and then any object. A fractional amount
	/// in the first slot throws FormatException because of the D specifier.
	/// </summary>
	public const string strPopupGetMoneySuccessComment = "{0:D} {1} received.";
	public const string strPopupGetItemDone = "Already received.";
	public const string strSelectFriendNotice = "Select a friend to send mail to.";
	public const string strSelectFriend = "Select Friend";
	public const string strAttachItem = "Attach Gift";
	public const string strGetItem = "Accept";
	/// <summary>
	/// strSendItemContents and strSendItemResult each take one value through {0} with no specifier.
	/// strSendItemResult adds an apostrophe and s after it, so "Player1" becomes "Player1's gift
	/// has been sent.".
	/// </summary>
	public const string strSendItemContents = "{0} has sent a gift.";
	public const string strSendItemResult = "{0}'s gift has been sent.";
	public const string strDontReplyTitle = "Cannot send mail.";
	public const string strDontReply = "Cannot send mail to [#1E8FBB]{0}[#525568].";
	public const string strCantSendItemTitle = "Cannot send gift.";
	/// <summary>
	/// strCantSendItem takes the daily gift limit as an integer and shows it between [#E46B6F] and
	/// [#525568]. The space before {0:D} is part of the output, so 10 appears as " 10".
	/// </summary>
	public const string strCantSendItem = "[#525568]Cannot send anymore gifts.\nThe maximum number of gifts you can send in one day is[#E46B6F] {0:D}[#525568].";
	public const string strUserNo = "Member No. : ";
	public const string strManager = "Fish Island Team";
	/// <summary>
	/// strMailKeeping takes a value without a specifier, so a composed duration fits it:
	/// String.Format(strMailKeeping, String.Format(strNDay, 30)) gives "Mail can be kept for a
	/// maximum of 30 day(s).".
	/// </summary>
	public const string strMailKeeping = "Mail can be kept for a maximum of {0}.";
	public const string strPrev = "Back";
	public const string strNext = "Next";
	/// <summary>
	/// strSendMailWarning1 and strSendMailWarning2 each take a count and a limit as integers and
	/// end with a line feed. Joining them with strSendMailWarning3 therefore yields three lines; 2
	/// and 5 give "...[#E46B6F]2/5[#C8C8C8]\n".
	/// </summary>
	public const string strSendMailWarning1 = "[#C8C8C8]Number of gifts receivable in 1 day: [#E46B6F]{0:D}/{1:D}[#C8C8C8]\n";
	public const string strSendMailWarning2 = "[#C8C8C8]Number of gifts sendable in 1 day: [#E46B6F]{0:D}/{1:D}[#C8C8C8]\n";
	public const string strSendMailWarning3 = "[#C8C8C8](Day begins at 6 AM.)";
	/// <summary>
	/// strReceivedMailItemCount takes one integer between [#FDFDFD] and [#C2E36C]: 3 gives "...You
	/// received [#FDFDFD]3[#C2E36C] items...".
	/// </summary>
	public const string strReceivedMailItemCount = "[#C2E36C]You received [#FDFDFD]{0:D}[#C2E36C] items in the mail today. (Day begins at 6 AM : GMT+8)";
	public const string strReceivedMailItemFull = "[#C2E36C]You cannot receive any more gifts in the mail today.";
	/// <summary>
	/// str_hour, str_minute and str_second are one-letter unit suffixes, while strHour, strMinute
	/// and strSecond hold full words. strHour and strHourTime have identical text.
	/// </summary>
	public const string str_hour = "h";
	public const string str_minute = "m";
	public const string str_second = "s";
	public const string strAM = "AM";
	public const string strPM = "PM";
	public const string strHour = "Hour(s)";
	public const string strMinute = "Minute(s)";
	public const string strMonth = "Month(s)";
	public const string strDay = "Day(s)";
	public const string strHourTime = "Hour(s)";
	public const string strYear = "Year";
	public const string strSecond = "Second(s)";
	public const string strPlay = "Play";
	public const string strCompetitionRank = "Rank";
	public const string strCompetitionPrize = "Prize";
	public const string strCompetitionFinishedTitle = "Contest Over!";
	public const string strCompetitionFinishedContents = "The contest has ended.\nGo to the World Map to check the results.";
	public const string strPlayCoupon = "Use Coupon";
	/// <summary>
	/// strDownloading takes any value without a specifier: "45%" gives "Downloading 45%".
	/// </summary>
	public const string strDownloading = "Downloading {0}";
	public const string strDownloadComplete = "Download Complete";
	public const string strDownloadFailTitle = "Download Failed.";
	public const string strDownloadFail = "Network is not responding.\nPlease check your connection and try again.";
	public const string strCheckUpdate = "Checking for updates";
	/// <summary>
	/// strAquariumNameFormat takes a name, a count and a maximum: "Reef", 3 and 10 give
	/// "[#b2d4e2ff]Reef  [#ffffffff]3/10", with two spaces after the name. Both counts use D, so
	/// they must be integers.
	/// </summary>
	public const string strAquariumNameFormat = "[#b2d4e2ff]{0}  [#ffffffff]{1:D}/{2:D}";
	public const string strMoveAquarium = "Move Fish";
	public const string strSetDelegate = "Set Favorite";
	public const string strBuy = "Buy";
	public const string strMyAquariumTitle = "My Aquariums";
	public const string strBuyAquariumTitle = "Buy Aquarium";
	public const string strSellAquariumTitle = "Sell Aquarium";
	public const string strPreview = "Preview";
	public const string strPurchase = "Buy";
	public const string strSale = "Sell";
	public const string strCancelSale = "Cancel";
	public const string strConfirmPurchase = "Purchase complete.";
	public const string strAskToSellAquarium = "Sell your aquarium?";
	public const string strWarnToSellAquarium = "All fish stored in your aquarium will also be sold.";
	/// <summary>
	/// strAskToSetDelegate puts the fish name into {0} after a [#3f3f3fff] tag and before a line
	/// feed, producing three lines in all.
	/// </summary>
	public const string strAskToSetDelegate = "Set [#3f3f3fff]{0}\nas your [#377b9cff]favorite fish[#3f3f3fff]\non your Friends list?";
	public const string strConfirmMigration = "Move complete.";
	public const string strAskToSellFish = "Sell your {0}?";
	public const string strConfirmToSell = "Sale complete.";
	/// <summary>
	/// strAquariumFishCount and strAquariumTradeFishCount are identical. Each shows a count and a
	/// maximum as integers, so 3 and 10 give "[#70fdffff]3[#2fdaebff]/10".
	/// </summary>
	public const string strAquariumFishCount = "[#70fdffff]{0:D}[#2fdaebff]/{1:D}";
	/// <summary>
	/// strGameMoneyPrice and strCashMoneyPrice differ only in their colour tag. With N0 under an
	/// English culture, 15000 becomes "15,000" and 1499.6 rounds to "1,500".
	/// </summary>
	public const string strGameMoneyPrice = "[#d1b44cff]{0:N0}";
	public const string strCashMoneyPrice = "[#509cccff]{0:N0}";
	public const string strSelect = "Select";
	public const string strSet = "Set";
	public const string strWarnToSellAquariumLong = "[#f95e24ff]! Any fish in your aquarium will also be sold.";
	/// <summary>
	/// strMaxGoldFormat, strPriceFormat and strAquariumTradeGoldMax are plain {0:N0}.
	/// strMaxGoldFormatWithColor and strAquariumMoreGoldMax add one colour tag in front.
	/// </summary>
	public const string strMaxGoldFormatWithColor = "[#f9d034ff]{0:N0}";
	public const string strMaxGoldFormat = "{0:N0}";
	/// <summary>
	/// strGoldFormatWithColor shows a current amount and a maximum: 1500 and 20000 give
	/// "[#f9d034ff]1,500 [#b2d4e2ff]/ 20,000".
	/// </summary>
	public const string strGoldFormatWithColor = "[#f9d034ff]{0:N0} [#b2d4e2ff]/ {1:N0}";
	public const string strPriceFormat = "{0:N0}";
	public const string strAskToBuyFish = "Buy {0}?";
	public const string strConfirmToBuyFish = "Fish is now stored in your aquarium.";
	/// <summary>
	/// strConfirmToBuyFishFormat takes the fish name first and the aquarium name second, both
	/// without specifiers.
	/// </summary>
	public const string strConfirmToBuyFishFormat = "{0} is now stored in {1}";
	public const string strDelegate = "Favorite";
	public const string strMaxGold = "[#07111fff]Full!";
	/// <summary>
	/// strAquariumSlotExtendFormat and strAskToExtendAquariumSlotFormat each take the slot count as
	/// an integer. strAskToExtendAquariumSlotFormatWithName takes the aquarium name first and the
	/// count second.
	/// </summary>
	public const string strAquariumSlotExtendFormat = "Expand by {0:D} slot(s)";
	public const string strAskToExtendAquariumSlotFormat = "Expand aquarium by {0:D} slot(s)?";
	public const string strAskToExtendAquariumSlotFormatWithName = "Expand {0} by  {1:D} slot(s)?";
	/// <summary>
	/// strInfoToExtendAquariumSlotFormat takes the gold increase through N0, so 5000 gives
	/// "...increased by 5,000.".
	/// </summary>
	public const string strInfoToExtendAquariumSlotFormat = "The max amount of gold your aquarium\ncan hold will be increased by {0:N0}.";
	public const string strConfirmToExtendAquariumSlotWitName = "Slot expansion in {0} complete.";
	/// <summary>
	/// strAquariumCountFullFormat and strCannotBuyAquariumOnAquariumCountFullFormat both take the
	/// aquarium limit as an integer: 5 gives "Max. no. of aquariums (5) exceeded.".
	/// </summary>
	public const string strAquariumCountFullFormat = "Max. no. of aquariums ({0:D}) exceeded.";
	public const string strButtonBuyAquarium = "Buy";
	/// <summary>
	/// strButtonNotEnoughLevel, strButtonAlreadyBought and strButtonAquariumCountFull are two-line
	/// labels split by a line feed; strButtonBuyAquarium and strButtonSellAquarium are single
	/// words.
	/// </summary>
	public const string strButtonNotEnoughLevel = "Insufficient\nLevel";
	public const string strButtonAlreadyBought = "Purchase\nComplete";
	public const string strButtonAquariumCountFull = "Cannot\nPurchase";
	public const string strCannotBuyAquariumOnAquariumCountFullFormat = "The total number of aquariums\nyou can own is {0:D}.";
	public const string strCannotBuyAquariumOnNotEnoughLevel = "Your level is too low to buy this aquarium.";
	public const string strCannotBuyAquariumOnAlreadyBought = "You already own this aquarium.";
	public const string strButtonSellAquarium = "Sell";
	/// <summary>
	/// strAquarimSlotCountFormatWithColor writes "Max" directly before the second integer with no
	/// space: 4 and 8 give "[#204f84ff]4 [#8cb4beff]Max8".
	/// </summary>
	public const string strAquarimSlotCountFormatWithColor = "[#204f84ff]{0:D} [#8cb4beff]Max{1:D}";
	public const string strPopupVisitFriendOK = "Claim Gift";
	public const string strAquariumTitleFormat = "[{0}]";
	public const string strExceedItemCount = "You have exceeded the max amount for this item.";
	public const string strFailBuy = "Purchase failed.";
	/// <summary>
	/// strMinSize uses N0, so a fractional size is rounded: 35.7 gives "Over 36 cm". strPerformance
	/// takes an integer, 120 giving "120 /hr".
	/// </summary>
	public const string strMinSize = "Over {0:N0} cm";
	public const string strPerformance = "{0:D} /hr";
	public const string strTutoGameMainTitle1 = "Welcome to Fish Island! ";
	public const string strTutoGameMainTitle2 = "It looks like this is your first time here!";
	/// <summary>
	/// The tutorial texts from here use [#FEFB00] for highlighted terms and [#FFFFFF] for the rest;
	/// several titles carry their own leading tag. None takes a placeholder.
	/// </summary>
	public const string strTutoGameMainContent1_1 = "[#FFFFFF]Press [#FEFB00]Start[#FFFFFF] to view the [#FEFB00]World Map[#FFFFFF],\nwhich shows the different fishing locations\nyou can choose from.";
	public const string strTutoGameMainContent2_1 = "[#FFFFFF]Fish you catch will be stored in your [#FEFB00]keepnet[#FFFFFF].\nOnce in your keepnet,\nfish can be sold or stored in your [#FEFB00]aquarium[#FFFFFF].";
	public const string strTutoGameMainContent3_1 = "[#FFFFFF]Fish in your [#FEFB00]aquarium[#FFFFFF] will generate gold,\nas well as counting towards\nyour [#FEFB00]Fishypedia[#FFFFFF]!";
	public const string strTutoWorldMapTitle1 = "[#FFFFFF]Let's start fishing at [#64EFFF]Sparkling Shore[#FFFFFF]!";
	public const string strTutoWorlMapContent1_1 = "[#FEFB00]Sparkling Shore[#FFFFFF] is an ideal spot\nto practice your fishing technique.";
	public const string strTutoWorlMapContent2_1 = "[#FFFFFF]The weather changes often,\nso you'll see lots of [#FEFB00]different types of fish.";
	public const string strTutoWorlMapContent3_1 = "[#FFFFFF]Fisheries are made up \nof [#FEFB00]three different fishing points[#FFFFFF].\nCatch the [#FEFB00]boss fish [#FFFFFF]\nat each point to complete the stage!";
	public const string strTutoAquaTitle1 = "[#64EFFF]Generate as much gold in your aquarium as you can!";
	public const string strTutoAquaContent1_1 = "[#FEFB00]The rarer the fish[#FFFFFF],\nthe more gold it will generate.\nGold accumulates in your aquarium.";
	public const string strTutoAquaContent2_1 = "[#FEFB00]The better the aquarium[#FFFFFF],\nthe more gold it can hold.";
	public const string strTutoAquaContent3_1 = "[#FFFFFF]Visit the [#FEFB00]Exotic Shop[#FFFFFF]\nfor bargains on a variety of rare fish!";
	public const string strTutoMyBagTitle1 = "[#FFFFFF]Fishing Basics: [#FEFB00]Learn about your fishing gear!";
	public const string strTutoMyBagContent1_1 = "[#FFFFFF]In order to start fishing,\nyou first need to equip your character \nwith a [#FEFB00]fishing rod, float, line, and bait[#FFFFFF].";
	public const string strTutoMyBagContent2_1 = "[#FEFB00]Groundbait[#FFFFFF] isn't required,\n but you're more likely to catch [#FEFB00]rare fish[#FFFFFF]\n with it equipped.";
	public const string strTutoMyBagContent3_1 = "[#FFFFFF]Use [#FEFB00]Enhancing Stones [#FFFFFF]to improve \nthe performance of your fishing rod and floats.\nBeware of breakages though!";
	public const string strErrorInvalidRequest = "Invalid request.";
	public const string strErrorNoCoupon = "No coupon.";
	public const string strErrorCannotBuyFishOnAquariumFull = "You cannot buy fish for this aquarium because it is full.\nTry your purchase again\nin an aquarium with an available slot.";
	public const string strErrorCannotMoveFishOnAquariumFull = "You cannot move fish \nto this aquarium because it is full.";
	public const string strErrorCannotBuyAquariumOnMaxAquarium = "You cannot purchase \nmore aquariums than your max limit.";
	public const string strErrorNotEnoughtMoney = "Not enough money.";
	public const string strErrorCannotSellDefaultAquarium = "You cannot sell the Lv. 1 Aquarium.";
	public const string strErrorAquariumRefundError = "Aquarium Sale Error";
	public const string strErrorInvalidAquariumSeq = "You don't own this aquarium.";
	public const string strErrorProfileFishInvalidSeq = "Cannot set as favorite fish.";
	public const string strErrorCannotMoveFish = "Cannot move to another aquarium.";
	public const string strErrorCannotAddSlotOnSlotCountFull = "Unable to add more slots.";
	public const string strPopupRestoreTitle = "The connection has been lost due to a network error. Attempt to restore connection?";
	public const string strPopupRestoreComment = "Your game results may not be reflected if the connection is not restored.";
	public const string strPopupRestoreOK = "Restore";
	public const string strPopupRestoreCancel = "Cancel";
	public const string strPopupRestoringComment = "Connecting to the server...";
	/// <summary>
	/// strPopupClientVersionMismatchTitle and strPopupClientVersionUpdateTitle hold identical text;
	/// only the comments and button labels that follow them differ.
	/// </summary>
	public const string strPopupClientVersionMismatchTitle = "Please update to the latest version of the game.";
	public const string strPopupClientVersionMismatchComment = "Press OK to proceed \nand be redirected to the Store.";
	/// <summary>
	/// strPopupPlatformNotAvailableTitle repeats strPopupErrorDisconnectedTitle. Their comment
	/// texts have the same words but different line breaks.
	/// </summary>
	public const string strPopupPlatformNotAvailableTitle = "Failed to connect to the server.";
	public const string strPopupPlatformNotAvailableComment = "Your phone may be set to Airplane mode or there might be a network error.";
	public const string strPopupClientVersionUpdateTitle = "Please update to the latest version of the game.";
	public const string strPopupClientVersionUpdateComment = "We recommend that you update your game \nfor the best possible experience.";
	public const string strPopupClientVersionUpdateCancel = "Update Later";
	public const string strPopupClientVersionUpdateOK = "Update Now";
	public const string strPopupServicePauseTitle = "Announcement";
	public const string strPopupPauseMain = "Main";
	public const string strExitGameConfirm = "Are you sure you want to quit?";
	public const string strExceptionMsg = "An unexpected error has occurred.";
	public const string strWifiCheckTitle = "Wi-Fi is not currently active.";
	public const string strWifiCheckContents = "Downloading while Wi-Fi is inactive \nmay incur network data charges. \nWould you like to proceed?";
	public const string strWifiCheckBtnFirst = "Cancel";
	public const string strWifiCheckBtnContinue = "Continue";
	public const string strPopupErrorDisconnectedTitle = "Failed to connect to the server.";
	public const string strPopupErrorDisconnectedComment = "Your phone may be set to\nAirplane mode or \nthere might be a network error.";
	public const string strPopupErrorDisconnectedOnDuplicatedConnection = "ID already in use";
	public const string strErrorSelectedFishNone = "You need to choose a fish.";
	public const string strAquariumFishListPanelToolTip = "View information about your fish and\n increase your number of available slots.";
	public const string strAquariumButtonAquariumListToolTip = "Buy new aquariums and\n move/sell those you already own.";
	public const string strPopupGachaWarnTitle = "You currently have no coupons.";
	/// <summary>
	/// strPopupGachaWarnGold and strPopupGachaWarnCash take one amount through N0 and differ in
	/// colour tag and currency word: 3000 gives "...Spend [#d1b44cff]3,000 gold[#845b23ff] for
	/// another go...".
	/// </summary>
	public const string strPopupGachaWarnGold = "[#845b23ff]You have no more coupons. \nSpend [#d1b44cff]{0:N0} gold[#845b23ff] for another go on the Lucky Draw.";
	public const string strPopupGachaWarnCash = "[#845b23ff]You have no more coupons. \nSpend [#509cccff]{0:N0} cash[#845b23ff] for another go on the Lucky Draw.";
	public const string strAquariumSlotExtend = "More Slots";
	/// <summary>
	/// strAquariumRate uses F0, so the value is rounded to a whole number without group separators:
	/// 87.6 gives "88%" and 1234.0 gives "1234%". The % sign sits outside the braces and is printed
	/// as is, so the value is not multiplied by 100.
	/// </summary>
	public const string strAquariumRate = "{0:F0}%";
	public const string strAquariumFishSet = "View Set";
	/// <summary>
	/// strAquariumFishSetCurrent takes two integers shown as current over total: 2 and 6 give
	/// "[#444b4fff]Current [#1a87c6ff]2 [#444b4fff]/ 6".
	/// </summary>
	public const string strAquariumFishSetCurrent = "[#444b4fff]Current [#1a87c6ff]{0:D} [#444b4fff]/ {1:D}";
	public const string strAquariumFishSetWorking = "[#1a87c6ff]Processing...";
	public const string strAquariumFishSetCompleted = "[#e4542dff]Complete!";
	public const string strAquariumFishSetCompletedItem = "Item successfully created.";
	/// <summary>
	/// strAquariumFishSetGuide is three lines, each starting with an asterisk, switching between
	/// [#52b1d5ff] and [#444b4fff] for the emphasised words. It takes no arguments.
	/// </summary>
	public const string strAquariumFishSetGuide = "[#52b1d5ff]* Complete fish sets to acquire items. \n* Collect a complete set of [#444b4fff]SS grade[#52b1d5ff] fish for [#444b4fff]double the reward[#52b1d5ff]!\n* Completing an SS grade set will [#444b4fff]reset the base gauge[#52b1d5ff].";
	public const string strAquariumFishSetConfirmItem = "Your item has been sent.";
	public const string strFishIslandInstall = "Install Fish Island: ";
	public const string strFishIslandAppInstallURL = "http://install.example/fishisland";
	public const string strFacebookUploadFail = "Failed to upload picture.\nPlease try again.";
	public const string strAquariumView = "View";
	public const string strAquariumSelect = "Select";
	/// <summary>
	/// strLevelRequire takes a level as an integer and otherwise alternates [#444b4fff] and
	/// [#845b23ff]: 50 gives "Players [#444b4fff]over Level 50[#845b23ff] can test...".
	/// </summary>
	public const string strLevelRequire = "This way leads to the [#444b4fff]Lost Land of the Gods[#845b23ff].\nPlayers [#444b4fff]over Level {0:D}[#845b23ff] can test their skills\nin five quests [#444b4fff]to earn keys \nto the Lost Land of the Gods[#845b23ff].\nComplete these quests to journey \nto the hallowed land of deities!";
	public const string strLostLandOfGod = "Lost Land of the Gods";
	public const string strNewIslandOpend = "You can now access\nthe Lost Land of the Gods.";
	/// <summary>
	/// The strTutorial texts are long multi-line messages with embedded [#CB3B45] and [#000000]
	/// tags. The \" escapes in several of them produce literal double quotes around words such as
	/// "Start" and "Cast".
	/// </summary>
	public const string strTutorial_StartGame1 = "[#CB3B45]Welcome to Fish Island!\n[#000000]Home to many rare and exotic species of fish unique to\nits waters, Fish Island went largely untouched by\nmankind for centuries.\nRecently however, scientists and fishermen have been\ntraveling to the island in greater numbers, drawn by the\nmultitude of secrets the lush tropical island is said to hold.";
	public const string strTutorial_StartGame2 = "Among these new visitors are two plucky teenagers\nwho've come to the island to seek out new species of fish.\nExcitement and adventure await!";
	public const string strTutorial_SelectChar = "[#CB3B45]Character Select\n\n[#000000]Select your adventurer";
	public const string strTutorial_WorldMap = "Hi there! Welcome to Fish Island!\nMy name is Ariel. Pleased to meet you!\nWhat do you say I give you a quick tour of\nthe island to get you started?\nFirst, tap [#CB3B45]\"Start\"[#000000] to see the World Map.";
	public const string strTutorial_Shore = "This is the [#CB3B45]\"World Map\"[#000000]. Depending on your level, \nyou can access different fishing areas from here.\nSince you're still learning the ropes,\nlet's head over to [#CB3B45]\"Sparkling Shore\"[#000000] for starters.\nAre you ready?";
	public const string strTutorial_ShorePoint = "Fisheries are divided into three or four [#CB3B45]fishing\npoints[#000000]. Each fishing point has its own required\nlevel for entry. The higher a fishing point's\nlevel, [#CB3B45]the greater the number and variety of\nrare fish it contains.\n[#000000]How about we head over to Point 1 now?";
	public const string strTutorial_Casting1 = "It's time to try your hand at casting!\nFirst, press the [#CB3B45]\"Cast\"[#000000] button \nto activate the cast gauge.";
	/// <summary>
	/// The 15% here, like the 70% in strTutorial_AttackFail, is literal text and is not formatted
	/// from any value.
	/// </summary>
	public const string strTutorial_Casting2 = "When the yellow marker touches the\n[#CB3B45]green bar[#000000], press the \"Cast\" button again!\nIf you time it right,\nyou'll receive an additional [#CB3B45]15% bonus[#000000]\nto your chances of landing a lunker!\nDon't worry if you find it tricky to begin with.\nRemember: practice makes perfect!";
	public const string strTutorial_Hooking = "Nice job! \nNow, you see your float \nat the top right hand corner of the screen?\n[#CB3B45]When your float is pulled under the water[#000000],\nan [#CB3B45]exclamation mark[#000000] will appear above it.\nPress the [#CB3B45]\"Hit\" button[#000000] when you see it!";
	public const string strTutorial_FightingStart = "Great! \nNow it's time to [#CB3B45]catch[#000000] the fish!\n[#CB3B45]Let's show 'em who's boss![#000000]";
	public const string strTutorial_ShowHeart = "Before you go in rods blazing, you see\nthose hearts? They represent your [#CB3B45]life[#000000].\n[#CB3B45]If you lose all of your hearts, the fish will\nget away[#000000], so be careful!";
	public const string strTutorial_ShowGauge = "The fish's [#CB3B45]health bar[#000000] is displayed above your\nhearts. Next to it are the fish's remaining\n[#CB3B45]health points[#000000]. You get all that?";
	public const string strTutorial_ShowTimer = "The time limit is also displayed next to\nthe health bar.\n[#CB3B45]Reduce the fish's health to 0 within the\ntime limit, [#000000]and the fish is yours to keep!";
	public const string strTutorial_AttackStart = "Still with me?\nHere comes the fun part: now we're going to\nlearn how to [#CB3B45]deplete the fish's health[#000000]!\nTime to show that fish  what you're made of!";
	public const string strTutorial_AttackShowNote = "You see the [#CB3B45]white circles[#000000]\non the surface of the water?";
	public const string strTutorial_AttackMoveFish = "Once you've landed a bite,\n[#CB3B45]the fish will swim back and forth [#000000] over them.";
	public const string strTutorial_AttackSuccess = "When the fish's [#CB3B45]shadow[#000000] passes [#CB3B45]over the\ncircles[#000000], tap the [#CB3B45]\"Hit\" button[#000000] to deal\ndamage to the fish equal to the attack\nof the item you've equipped.";
	public const string strTutorial_AttackFail = "If you tap the \"Hit\" button\nwhen the fish's shadow is less\nthan [#CB3B45]70%[#000000] over a circle,\n[#CB3B45]you'll lose one heart. [#000000]";
	public const string strTutorial_AttackSkip = "Don't worry if you can't hit them all!\n[#CB3B45]You won't lose any hearts if the fish\njust passes over the circles,\nso don't panic![#000000]";
	public const string strTutorial_AttackDone = "If you manage to [#CB3B45]deplete all the fish's\nhealth[#000000] within the time limit, \nthe fish will be yours to keep!";
	public const string strTutorial_PlayStart = "Did you get all that? Now it's time\nto get out there and try it for yourself!\nRemember: always keep your eyes\npeeled!\nReady? Get set...[#CB3B45]LET'S FISH!![#000000]";
	public const string strTutorial_PlayFail1 = "Oops! That was pretty close!\nTake a deep breath, relax your\nshoulders, and try it one more time!";
	public const string strTutorial_PlayFail2 = "Almost there! \nRemember: practice makes perfect!\nLet's give it another go, shall we?\nYou're doing great!";
	public const string strTutorial_PlayFail3 = "Relax your hands, focus your eyes,\nand clear your mind. \nThen try it one more time!";
	public const string strTutorial_END = "You've caught your first fish! Once you've\ncaught a fish, [#CB3B45]it's stored in your keepnet[#000000].\nPress the \"Keepnet\" button to see your fish.\nThat's about all I can teach you for now.\nI'll see you around! In the meantime,\nhappy fishing!";
	public const string strTutorial_END_Popup_Title = "Congratulations!";
	public const string strTutorial_END_Popup_Text = "You've completed the tutorial!";
	/// <summary>
	/// strAquariumConfirmPurchase and strAquariumConfirmSale put the aquarium name on a second line
	/// between [#124193ff] and [#454545ff]: "Reef" gives "Buy\n[#124193ff]Reef[#454545ff]?".
	/// </summary>
	public const string strAquariumConfirmPurchase = "Buy\n[#124193ff]{0}[#454545ff]?";
	public const string strAquariumConfirmSale = "Sell\n[#124193ff]{0}[#454545ff]?";
	/// <summary>
	/// strAquarimSlotMax wraps an integer in parentheses, 8 giving "(Max 8)".
	/// strAquariumMoreFishCount shows two integers as current over limit.
	/// </summary>
	public const string strAquarimSlotMax = "(Max {0:D})";
	public const string strAquariumMoreFishCount = "[#0f6ca9ff]{0:D} [#37646eff]/ {1:D}";
	public const string strAquariumMoreGoldMax = "[#965d09ff]{0:N0}";
	public const string strAquariumTradeFishCount = "[#70fdffff]{0:D}[#2fdaebff]/{1:D}";
	public const string strAquariumTradeGoldMax = "{0:N0}";
	public const string strAquariumList = "Aquarium List";
	public const string strAquariumListSell = "Sell Aquarium";
	public const string strAquariumListBuy = "Buy Aquarium";
	public const string strAquariumListSelect = "Select Aquarium";
	public const string strAquariumListPreview = "[#00ffffff]Preview";
	public const string strAquariumListCancelSell = "Cancel";
	public const string strAquariumListCancelBuy = "Cancel";
	public const string strAquariumListCancelSelect = "Cancel";
	public const string strAquariumChangeName = "Change";
	public const string strCompetitionResultReward = "Contest Rewards";
	public const string strAchievementWorld1 = "Fish Island";
	public const string strAchievementWorld2 = "The Lost Land of the Gods";
	/// <summary>
	/// strAchievementProgressFormat takes two integers: 7 and 20 give "7 / 20".
	/// </summary>
	public const string strAchievementProgressFormat = "{0:D} / {1:D}";
	public const string strKakaoMsgLimit = "";
	public const string strSendOffForUnavailableDevice = "This device is not supported.";
	public const string strSendOffForSecurity = "A potentially harmful program has been detected.";
	public const string strRelease = "Release";
	public const string strDoRelease = "Release";
	public const string strAskToReleaseFish = "Releasing certain fish may reward you with a special item.\nWould you like to release this fish?";
	public const string strReleaseNoItem = "You released the fish.\nIt swam away happily,\nbut you didn't get an item!";
	/// <summary>
	/// strReleaseFailureOnInventoryFull and strReleaseFailureInAquariumOnInventoryFull hold
	/// identical text as separate constants.
	/// </summary>
	public const string strReleaseFailureOnInventoryFull = "Unable to release fish because your bag is full and cannot store any more items.\nPlease make space in your bag and try again.";
	public const string strReleaseFailureInAquariumOnInventoryFull = "Unable to release fish because your bag is full and cannot store any more items.\nPlease make space in your bag and try again.";
	public const string strQuestGiveup = "Abandon Quest";
	public const string strQuestDelete = "Delete Quest";
	/// <summary>
	/// strQuestGiveupMsg and strQuestDeleteMsg each take one value without a specifier in the
	/// middle of the sentence: "Daily" gives "All Daily quests will be deleted." in the first.
	/// </summary>
	public const string strQuestGiveupMsg = "Are you sure you'd like to abandon this quest?\nAll {0} quests will be deleted.";
	public const string strQuestDeleteMsg = "Delete completed {0} quest from your list?";
	public const string strQuestDeleteErr = "Failed to delete quest.";
	public const string strSubQuestLimitErr = "Cannot get subquest \nbecause it will exceed the maximum number of subquests allowed.";
	public const string strSubQuestLimitErr1 = "You can abandon subquests from the Quest menu.";
	/// <summary>
	/// strSubQuestTitle takes the subquest limit as an integer: 5 gives "...you can have is
	/// [#B52403ff]5[#945014ff]...". The square brackets around Abandon Quest are literal text that
	/// directly follows a colour tag.
	/// </summary>
	public const string strSubQuestTitle = "[#945014ff]Subquests can be acquired from mysterious letters which are obtained through fishing or releasing fish. The maximum number of subquests you can have is [#B52403ff]{0:D}[#945014ff], Unwanted quests can be abandoned via [#B52403ff][Abandon Quest][#945014ff] found at the Quest Details menu.";
	public const string strReleaseItemNotExist = "Cannot find Release reward.";
	public const string strReleaseNotAllow = "This fish cannot be released.";
	public const string Title_GachaPremium = "Premium Draw";
	public const string Title_GachaParts = "Draw Parts";
	/// <summary>
	/// strGachaPartsTitleFormat takes a lower and an upper level as integers and a parts kind as
	/// any value: 10, 20 and "Rod" give "[#ffffffff]Draw Lv. 10~20 Rod Parts".
	/// strGachaPartsTitleColorNormal and strGachaPartsTitleColorDisable are bare colour tags with
	/// no text of their own.
	/// </summary>
	public const string strGachaPartsTitleFormat = "[#ffffffff]Draw Lv. {0:D}~{1:D} {2} Parts";
	public const string strGachaPartsTitleColorNormal = "[#c4f13bff]";
	public const string strGachaPartsTitleColorDisable = "[#b5b5b5ff]";
	public const string strPopupGachaResultGetItem = "Received item..";
	public const string strPopupGachaResultSellItem = "Sold item.";
	public const string strPopupGachaConsecutionOK = "Draw Multiple";
	public const string strPopupGachaConsecutionWarnTitle = "";
	/// <summary>
	/// The three strPopupGachaConsecutionWarn bodies state the count of 10 as literal text, and
	/// only the cost is formatted. Gold and cash use N0, so 25000 gives "25,000 gold"; the coupon
	/// variant uses a plain {0}.
	/// </summary>
	public const string strPopupGachaConsecutionWarnGold = "[#4e4e4eff]Would you like to draw 10 times in a row? It will cost a total of [#894401ff]{0:N0} gold[#4e4e4eff].";
	public const string strPopupGachaConsecutionWarnCash = "[#4e4e4eff]Would you like to draw 10 times in a row? It will cost a total of [#509cccff]{0:N0} cash[#4e4e4eff].";
	public const string strPopupGachaConsecutionWarnCoupon = "[#4e4e4eff]Would you like to draw 10 times in a row? [#894401ff][ {0} coupons][#4e4e4eff]will be used.";
	public const string strPopupGachaResultSellItemWarnTitle = "";
	/// <summary>
	/// strPopupGachaResultSellItemWarnMessageFormat takes an integer item count and an amount: 3
	/// and 4500 give "[#4e4e4eff]Sell 3 items for\n[#d1b44cff]4,500 gold[#4e4e4eff]?".
	/// </summary>
	public const string strPopupGachaResultSellItemWarnMessageFormat = "[#4e4e4eff]Sell {0:D} items for\n[#d1b44cff]{1:N0} gold[#4e4e4eff]?";
	public const string strPopupGachaResultNoSelectedItem = "Please select item.";
	public const string strAquariumListSortByName = "Sort by\nName";
	public const string strAquariumListSortByTimePurchased = "Sort by\nTime";
	/// <summary>
	/// strExpand and its four variants take the slot count as an integer between [#b2473dff] and
	/// [#000000ff]: 5 gives "Expand by [#b2473dff]5[#000000ff] slots?".
	/// </summary>
	public const string strExpand = "Expand by [#b2473dff]{0:D}[#000000ff] slots?";
	public const string strExpandEquipments = "Expand fishing gear bag by [#b2473dff]{0:D}[#000000ff] slots?";
	public const string strExpandConsumables = "Expand consumables bag by  [#b2473dff]{0:D}[#000000ff] slots?";
	public const string strExpandGenerals = "Expand general item bag by [#b2473dff]{0:D}[#000000ff] slots?";
	public const string strExpandParts = "Expand parts bag by [#b2473dff]{0:D}[#000000ff] slots?";
	/// <summary>
	/// Apart from strBuyFreeQuestion, these question strings come as a base without a placeholder
	/// plus a companion holding {0}. The companions use {0} with no specifier, so a number passed
	/// directly prints without group separators (1200 gives "1200"), while a string first formatted
	/// with strPriceFormat gives "1,200".
	/// </summary>
	public const string strRepairsQeustion = "[#000000ff]Repair for";
	public const string strRepairsQeustion1 = "[#d1b44cff]{0}[#000000ff]?";
	public const string strSellQeustion = "[#000000ff]Sell for";
	public const string strSellQeustion1 = "[#d1b44cff]{0}[#000000ff]?";
	public const string strBuyFreeQuestion = "[#000000ff]Get for [#b2473dff]free[#000000ff]?";
	public const string strBuyQuestion1 = "[#000000ff]Purchase for?";
	public const string strBuyQuestion1_1 = "[#b2473dff]{0}[#000000ff]?";
	public const string strBuyQuestion2 = "[#000000ff]Purchase for";
	public const string strBuyQuestion2_1 = "[#509cccff]{0}[#000000ff]?";
	public const string strMyPrideFishNotExist = "No Favorite Fish";
	/// <summary>
	/// strGachaPremiumWarning0 and strGachaPremiumWarning1 are sentence fragments without
	/// placeholders. Warning0 has no trailing space and Warning1 no leading space, so any text
	/// joined between them must supply its own spaces.
	/// </summary>
	public const string strGachaPremiumWarning0 = "Items earned that are epic rank or higher will become";
	public const string strGachaPremiumWarning1 = "to you.";
	/// <summary>
	/// strStandardTime holds the zone label on its own. The strings that mention the zone carry
	/// their own literal copies, so editing this constant does not change them.
	/// </summary>
	public const string strStandardTime = "GMT +8";
}
