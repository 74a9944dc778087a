// Stand-in for the Unity player: it does Unity's part and no more. It loads a scene by name through the
// engine stand-in, knows the scenes and prefabs whose scripts the engine cannot guess, applies the
// Caramel Controller prefab's settings, runs the player loop and prints the log. On the way to the lobby it
// taps through a new player's character selection, as a player would, and it ends at the lobby.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class UnityPlayer
{
    public const string FirstScene = "LogoRatingScene";

    // The world map: its islands' buttons, the key's, the contest's and the premium balloon's, and a spot card's join (and its join refused for a level too low);
    // the champion's button, the arrows to the Lost Land and back and its islands' buttons, the island popup's close, a spot card's and a
    // premium card's catch info and rank holder, and the premium card's Go (buttons that no field holds)
    static readonly string[] WorldMap = {
        "WorldMap/CWorldMapScene",
        // the unknown cave's and the lucky draw's buttons (held by no field)
        "WorldMap/Button UnknownCave/UIButton", "WorldMap/Button UnknownCave/UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/Button UnknownCave/UIButton.methodToInvoke=OnBtnUnknownCave",
        "WorldMap/Button GaCha/UIButton", "WorldMap/Button GaCha/UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/Button GaCha/UIButton.methodToInvoke=OnBtnGaCha",
        "WorldMap/CWorldMapScene.m_Region1.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_Region1.UIButton.methodToInvoke=OnBtnRegion1",
        "WorldMap/CWorldMapScene.m_Region2.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_Region2.UIButton.methodToInvoke=OnBtnRegion2",
        "WorldMap/CWorldMapScene.m_Region3.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_Region3.UIButton.methodToInvoke=OnBtnRegion3",
        "WorldMap/CWorldMapScene.m_Region4.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_Region4.UIButton.methodToInvoke=OnBtnRegion4",
        "WorldMap/CWorldMapScene.m_btnKeyLock.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnKeyLock.methodToInvoke=OnBtnNewIslandKey",
        "WorldMap/CWorldMapScene.m_btnKeyOpen.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnKeyOpen.methodToInvoke=OnBtnNewIslandKey",
        "WorldMap/CWorldMapScene.m_btnKeyLockGray.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnKeyLockGray.methodToInvoke=OnBtnNewIslandKeyLockGray",
        "WorldMap/CWorldMapScene.m_CompetitionProgress.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_CompetitionProgress.UIButton.methodToInvoke=OnBtnCompetition",
        "WorldMap/CWorldMapScene.m_SpecialBalloon.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_SpecialBalloon.UIButton.methodToInvoke=OnBtnSpecial",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.m_btnJoin.UIButton.scriptWithMethodToInvoke=PointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.m_btnJoin.UIButton.methodToInvoke=OnBtnGoFish",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.m_btnJoinImpossible.UIButton.scriptWithMethodToInvoke=PointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.m_btnJoinImpossible.UIButton.methodToInvoke=OnBtnGoFish",
        "WorldMap/Button User/UIButton", "WorldMap/Button User/UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/Button User/UIButton.methodToInvoke=OnBtnUser",
        "WorldMap/CWorldMapScene.m_btnNewIslandArrow.UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnNewIslandArrow.UIButton.methodToInvoke=OnBtnMoveNewWorld",
        "WorldMap/Button WorldMap/UIButton", "WorldMap/Button WorldMap/UIButton.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/Button WorldMap/UIButton.methodToInvoke=OnBtnMoveWorldMap",
        "WorldMap/CWorldMapScene.m_btnNewIsland1.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnNewIsland1.methodToInvoke=OnBtnNewIsland1",
        "WorldMap/CWorldMapScene.m_btnNewIsland2.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnNewIsland2.methodToInvoke=OnBtnNewIsland2",
        "WorldMap/CWorldMapScene.m_btnNewIsland3.scriptWithMethodToInvoke=CWorldMapScene", "WorldMap/CWorldMapScene.m_btnNewIsland3.methodToInvoke=OnBtnNewIsland3",
        "WorldMap/CWorldMapScene.m_pointPopup.Button Close.UIButton.scriptWithMethodToInvoke=PointPopup", "WorldMap/CWorldMapScene.m_pointPopup.Button Close.UIButton.methodToInvoke=OnBtnClose",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.Button CatchInfo.UIButton.scriptWithMethodToInvoke=PointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.Button CatchInfo.UIButton.methodToInvoke=OnBtnCatchInfo",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.Button User.UIButton.scriptWithMethodToInvoke=PointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_point.PointData.Button User.UIButton.methodToInvoke=OnBtnUser",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_premiumPoint.PremiumPointData.Button Go.UIButton.scriptWithMethodToInvoke=PremiumPointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_premiumPoint.PremiumPointData.Button Go.UIButton.methodToInvoke=OnBtnGoPremium",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_premiumPoint.PremiumPointData.Button CatchInfo.UIButton.scriptWithMethodToInvoke=PremiumPointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_premiumPoint.PremiumPointData.Button CatchInfo.UIButton.methodToInvoke=OnBtnCatchInfo",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_premiumPoint.PremiumPointData.Button User.UIButton.scriptWithMethodToInvoke=PremiumPointData",
        "WorldMap/CWorldMapScene.m_pointPopup.PointPopup.m_premiumPoint.PremiumPointData.Button User.UIButton.methodToInvoke=OnBtnUser",
    };

    // Scenes whose script has another name than the scene, or that hold more scripts ("Object/Script": the
    // script on a root object of that name, as the scene names it; "Object/Script.field=value": a value the
    // scene gives that script's inspector field; "Object/Child/Script.field=value": on the script of that child).
    static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]> {
        { "NewWorldMapScene", WorldMap },
        { "newWorldMapScene", WorldMap },
        // the fishery loading scene: its loading screen (a fish's name and model, the next tip)
        { "LoadFisheryScene", new[] { "LoadingFisheryScene", "LoadingBg/LoadingBg" } },
        { "GamePlayScene", new[] { "GamePlayScene", "GameManager/GameManager", "GUIManager/GUIManager", "FisheryManager/FisheryManager", "FightingSystemManager/FightingSystemManager", "FightingSystemManager/FightingSystemManager.m_optCheckResult=true",
            // the HUD's cast, hook and grab buttons
            "GUIManager/GUIManager.m_playUI.m_buttonCasting.scriptWithMethodToInvoke=GUIManager", "GUIManager/GUIManager.m_playUI.m_buttonCasting.methodToInvoke=OnButtonCasting",
            "GUIManager/GUIManager.m_playUI.m_buttonHooking.scriptWithMethodToInvoke=GUIManager", "GUIManager/GUIManager.m_playUI.m_buttonHooking.methodToInvoke=OnButtonHooking",
            // GUIManager's buttons that no field holds: the pause, the encyclopedia, the quests, the aquarium, releasing the catch, left and right
            "GUIManager/Button Menu/UIButton", "GUIManager/Button Menu/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button Menu/UIButton.methodToInvoke=OnButtonMenu",
            "GUIManager/Button Book/UIButton", "GUIManager/Button Book/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button Book/UIButton.methodToInvoke=OnButtonBook",
            "GUIManager/Button Quest/UIButton", "GUIManager/Button Quest/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button Quest/UIButton.methodToInvoke=OnButtonQuest",
            "GUIManager/Button Aqua/UIButton", "GUIManager/Button Aqua/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button Aqua/UIButton.methodToInvoke=OnButtonAqua",
            "GUIManager/Button ReleaseFish/UIButton", "GUIManager/Button ReleaseFish/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button ReleaseFish/UIButton.methodToInvoke=OnButtonReleaseFish",
            "GUIManager/Button Left/UIButton", "GUIManager/Button Left/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button Left/UIButton.methodToInvoke=OnButtonLeft",
            "GUIManager/Button Right/UIButton", "GUIManager/Button Right/UIButton.scriptWithMethodToInvoke=GUIManager", "GUIManager/Button Right/UIButton.methodToInvoke=OnButtonRight",
            "GUIManager/GUIManager.m_playUI.m_buttonHit.scriptWithMethodToInvoke=GUIManager", "GUIManager/GUIManager.m_playUI.m_buttonHit.methodToInvoke=OnButtonHit", "FishManager/FishManager", "EnvironmentManager/EnvironmentManager", "EffectManager/EffectManager", "CFadeInOut/CFadeInOut" } },
        { "MakeItemScene", new[] { "CMakeItemScene", "MakeItemScene/Button X/UIButton", "MakeItemScene/Button X/UIButton.scriptWithMethodToInvoke=CMakeItemScene", "MakeItemScene/Button X/UIButton.methodToInvoke=OnBtnX" } },
        // the aquarium: its SNS button (a screenshot to share), the fish panel (the one the fish list shows) and its buttons, the fish list's rows (a row picks its fish on release), the rare-fish
        // market (its button and rows), the fish-set badge, the production's Collect, the aquarium list (its button, Buy, Sell and Close) and its pages' slots
        { "AquariumScene", new[] { "AquariumScene", "FishManager/FishManager", "FishManager/FishManager.isAquarium=true",
            // the tank's touch gestures (the UI's on/off switch sets their capture mode)
            "TouchGestureForAqua/TouchGestureForAqua",
            "AquariumScene/Button SNS/UIButtonScaleEx", "AquariumScene/Button SNS/UIButtonScaleEx.scriptWithMethodToInvoke=AquariumScene", "AquariumScene/Button SNS/UIButtonScaleEx.methodToInvoke=OnButtonSNS",
            "AquariumScene.fishPanel=FishPanel", "AquariumScene.fishPanel.buttonSell.scriptWithMethodToInvoke=FishPanel", "AquariumScene.fishPanel.buttonSell.methodToInvoke=OnButtonSell",
            "AquariumScene.fishPanel.buttonRelease.scriptWithMethodToInvoke=FishPanel", "AquariumScene.fishPanel.buttonRelease.methodToInvoke=OnButtonRelease",
            "AquariumScene.fishPanel.buttonMove.scriptWithMethodToInvoke=FishPanel", "AquariumScene.fishPanel.buttonMove.methodToInvoke=OnButtonMove",
            "AquariumScene.fishPanel.buttonSetDelegate.scriptWithMethodToInvoke=FishPanel", "AquariumScene.fishPanel.buttonSetDelegate.methodToInvoke=OnButtonSetDelegate",
            "AquariumScene.fishListPanel.listFish.viewableArea=300,500", "AquariumScene.fishListPanel.listFishItemPrefab.AquariumFishListItem.scriptWithMethodToInvoke=FishListPanel",
            "AquariumScene.fishListPanel.listFishItemPrefab.AquariumFishListItem.methodToInvoke=OnSelectFish", "AquariumScene.fishListPanel.listFishItemPrefab.AquariumFishListItem.whenToInvoke=RELEASE",
            "AquariumScene.fishListPanel.listFishItemPrefab.AquariumFishListItem.width=280", "AquariumScene.fishListPanel.listFishItemPrefab.AquariumFishListItem.height=80",
            // the fish list panel's on and off
            "AquariumScene.fishListPanel.buttonOn.scriptWithMethodToInvoke=FishListPanel", "AquariumScene.fishListPanel.buttonOn.methodToInvoke=OnButtonOn",
            "AquariumScene.fishListPanel.buttonOff.scriptWithMethodToInvoke=FishListPanel", "AquariumScene.fishListPanel.buttonOff.methodToInvoke=OnButtonOff",
            "AquariumScene.buttonRareFishMarket.scriptWithMethodToInvoke=AquariumScene", "AquariumScene.buttonRareFishMarket.methodToInvoke=OnButtonRareFishMarket",
            "AquariumScene.rareFishMarket.rareFishList.viewableArea=600,300", "AquariumScene.rareFishMarket.rareFishList.scriptWithMethodToInvoke=RareFishMarket",
            "AquariumScene.rareFishMarket.rareFishList.methodToInvoke=OnSelect",
            // a market row's Buy selects it in the list as its release does
            "AquariumScene.rareFishMarket.rareFishListItemPrefab.RareFishListItem.buttonBuy.scriptWithMethodToInvoke=RareFishListItem", "AquariumScene.rareFishMarket.rareFishListItemPrefab.RareFishListItem.buttonBuy.methodToInvoke=OnButtonBuy",
            "AquariumScene.rareFishMarket.rareFishListItemPrefab.RareFishListItem.width=560", "AquariumScene.rareFishMarket.rareFishListItemPrefab.RareFishListItem.height=100",
            "AquariumScene.fishSetPanel.buttonFishSet.scriptWithMethodToInvoke=FishSetPanel", "AquariumScene.fishSetPanel.buttonFishSet.methodToInvoke=OnButtonSet",
            "AquariumScene.fishSetPanel.buttonFishSetComplete.scriptWithMethodToInvoke=FishSetPanel", "AquariumScene.fishSetPanel.buttonFishSetComplete.methodToInvoke=OnButtonSet",
            "AquariumScene.productionPanel.buttonCollect.scriptWithMethodToInvoke=ProductionPanel", "AquariumScene.productionPanel.buttonCollect.methodToInvoke=OnButtonCollect",
            "AquariumScene.buttonAquariumList.scriptWithMethodToInvoke=AquariumScene", "AquariumScene.buttonAquariumList.methodToInvoke=OnButtonListAquarium",
            "AquariumScene.aquariumList.buttonBuy.scriptWithMethodToInvoke=AquariumList", "AquariumScene.aquariumList.buttonBuy.methodToInvoke=OnButtonBuy",
            "AquariumScene.aquariumList.buttonSell.scriptWithMethodToInvoke=AquariumList", "AquariumScene.aquariumList.buttonSell.methodToInvoke=OnButtonSell",
            // the aquarium list's paging and sort, the UI's on/off switch and the keepnet
            "AquariumScene.aquariumList.buttonPrev.scriptWithMethodToInvoke=AquariumList", "AquariumScene.aquariumList.buttonPrev.methodToInvoke=OnButtonPrev",
            "AquariumScene.aquariumList.buttonNext.scriptWithMethodToInvoke=AquariumList", "AquariumScene.aquariumList.buttonNext.methodToInvoke=OnButtonNext",
            "AquariumScene.aquariumList.buttonSort.scriptWithMethodToInvoke=AquariumList", "AquariumScene.aquariumList.buttonSort.methodToInvoke=OnButtonSort",
            "AquariumScene.buttonUIOff.scriptWithMethodToInvoke=AquariumScene", "AquariumScene.buttonUIOff.methodToInvoke=OnButtonUIOff",
            "AquariumScene.buttonUIOn.scriptWithMethodToInvoke=AquariumScene", "AquariumScene.buttonUIOn.methodToInvoke=OnButtonUIOn",
            "AquariumScene.buttonKeepnet.scriptWithMethodToInvoke=AquariumScene", "AquariumScene.buttonKeepnet.methodToInvoke=OnButtonKeepnet",
            "AquariumScene.aquariumList.buttonClose.scriptWithMethodToInvoke=AquariumList", "AquariumScene.aquariumList.buttonClose.methodToInvoke=OnButtonClose" }
            .Concat(AquariumPage("AquariumScene.aquariumList.aquariumListItemContainerPrefab.AquariumListItemContainer")).ToArray() },
        { "DownloadScene", new[] { "DownloadScene", "CheckDownload" } },
        // the mailbox: its buttons' methods, the top anchor where the scene holds it and the list's view
        { "MailBoxScene", new[] { "MailBoxScene", "MailBoxScene.m_btnCheckAll.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnCheckAll.methodToInvoke=OnBtnCheckAll",
            "MailBoxScene.m_btnDelete.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnDelete.methodToInvoke=OnBtnDelete",
            "MailBoxScene.m_btnCombo.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnCombo.methodToInvoke=OnBtnCombo",
            "MailBoxScene.m_btnCombo1.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnCombo1.methodToInvoke=OnBtnCombo1",
            "MailBoxScene.m_btnCombo2.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnCombo2.methodToInvoke=OnBtnCombo2",
            "MailBoxScene.m_btnCombo3.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnCombo3.methodToInvoke=OnBtnCombo3",
            "MailBoxScene.m_btnChangeListMode.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnChangeListMode.methodToInvoke=OnBtnChangeListMode",
            "MailBoxScene.m_btnSend.scriptWithMethodToInvoke=MailBoxScene", "MailBoxScene.m_btnSend.methodToInvoke=OnButtonSend",
            "MailBoxScene.m_topCenterObj.transform.localPosition=0,320,0", "MailBoxScene.m_mailList.viewableArea=600,400",
            // the write view's friend list: its row prefab (a friend's row: its select toggle, unchecked at first, spans the row, 600 by 100) and its view
            "MailBoxScene/Mail Write View/Friend List/Prefab Item/MailFriendListItem", "MailBoxScene.mailWriteView.friendList.viewableArea=600,400",
            "MailBoxScene.mailWriteView.friendList.m_prefabItem.MailFriendListItem.buttonSelect.width=600", "MailBoxScene.mailWriteView.friendList.m_prefabItem.MailFriendListItem.buttonSelect.height=100",
            "MailBoxScene.mailWriteView.friendList.m_prefabItem.MailFriendListItem.buttonSelect.states[0].name=Uncheck" } },
        // the encyclopedia: a collection's row, "View Collection" and each fish's "more" in the fish list's rows
        { "FishCollectionScene", new[] { "FishCollectionScene", "FishCollectionScene.m_main.m_groupListItemPrefab.ListItem_ItemCollectionGroup.m_btn.scriptWithMethodToInvoke=ListItem_ItemCollectionGroup",
            "FishCollectionScene.m_main.m_groupListItemPrefab.ListItem_ItemCollectionGroup.m_btn.methodToInvoke=OnBtnTouched", "FishCollectionScene.m_main.m_groupList.viewableArea=300,600",
            "FishCollectionScene.m_fishList.m_fishList.viewableArea=600,400", "FishCollectionScene.m_main.m_btnShowCollection.scriptWithMethodToInvoke=FishCollectionScene",
            "FishCollectionScene.m_main.m_btnShowCollection.methodToInvoke=OnBtnShowFishList",
            // the fish info's close and its record holder's visit (held by no field), and the fish's own button
            "FishCollectionScene/Fish Info/Button Close/UIButton", "FishCollectionScene/Fish Info/Button Close/UIButton.scriptWithMethodToInvoke=FishCollectionScene", "FishCollectionScene/Fish Info/Button Close/UIButton.methodToInvoke=OnBtnCloseFishInfo",
            "FishCollectionScene/Fish Info/Button Visit/UIButton", "FishCollectionScene/Fish Info/Button Visit/UIButton.scriptWithMethodToInvoke=CollectionFishInfo", "FishCollectionScene/Fish Info/Button Visit/UIButton.methodToInvoke=OnBtnVisitFriend",
            "FishCollectionScene.m_fishInfo.m_btnFishAnimation.scriptWithMethodToInvoke=CollectionFishInfo", "FishCollectionScene.m_fishInfo.m_btnFishAnimation.methodToInvoke=OnBtnFishBg",
            "FishCollectionScene.m_fishList.m_fishListItemPrefab.ListItem_ItemCollectionFishList.m_row[0].m_btnMore.scriptWithMethodToInvoke=CollectionFishListRow",
            "FishCollectionScene.m_fishList.m_fishListItemPrefab.ListItem_ItemCollectionFishList.m_row[0].m_btnMore.methodToInvoke=OnBtnMore",
            "FishCollectionScene.m_fishList.m_fishListItemPrefab.ListItem_ItemCollectionFishList.m_row[1].m_btnMore.scriptWithMethodToInvoke=CollectionFishListRow",
            "FishCollectionScene.m_fishList.m_fishListItemPrefab.ListItem_ItemCollectionFishList.m_row[1].m_btnMore.methodToInvoke=OnBtnMore",
            "FishCollectionScene.m_fishList.m_fishListItemPrefab.ListItem_ItemCollectionFishList.m_row[2].m_btnMore.scriptWithMethodToInvoke=CollectionFishListRow",
            "FishCollectionScene.m_fishList.m_fishListItemPrefab.ListItem_ItemCollectionFishList.m_row[2].m_btnMore.methodToInvoke=OnBtnMore" } },
        // the achievements: the title switch on each row, the two worlds; the hall of fame: its "more" and visit buttons
        { "AchievementScene", new[] { "AchievementScene", "AchievementScene.achievementListItemPrefab.AchievementListItem.buttonOnOff.scriptWithMethodToInvoke=AchievementListItem",
            "AchievementScene.achievementListItemPrefab.AchievementListItem.buttonOnOff.methodToInvoke=OnButtonOnOff",
            "AchievementScene.buttonWorld1.scriptWithMethodToInvoke=AchievementScene", "AchievementScene.buttonWorld1.methodToInvoke=OnButtonWorld1",
            "AchievementScene.buttonWorld2.scriptWithMethodToInvoke=AchievementScene", "AchievementScene.buttonWorld2.methodToInvoke=OnButtonWorld2" } },
        { "HallOfFameScene", new[] { "HallOfFameScene", "HallOfFameScene.main.rare.buttonMore.scriptWithMethodToInvoke=HallOfFameScene", "HallOfFameScene.main.rare.buttonMore.methodToInvoke=OnButtonMoreRare",
            "HallOfFameScene.main.fish.buttonMore.scriptWithMethodToInvoke=HallOfFameScene", "HallOfFameScene.main.fish.buttonMore.methodToInvoke=OnButtonMoreFish",
            "HallOfFameScene.main.rare.buttonVisitFriend.scriptWithMethodToInvoke=RankInfoMain", "HallOfFameScene.main.rare.buttonVisitFriend.methodToInvoke=OnButtonVisitFriend",
            "HallOfFameScene.main.fish.buttonVisitFriend.scriptWithMethodToInvoke=RankInfoMain", "HallOfFameScene.main.fish.buttonVisitFriend.methodToInvoke=OnButtonVisitFriend",
            // a ranking's rows: their visit, and the list's view
            "HallOfFameScene.sub.rankPrefab.RankInfoListItem.buttonVisitFriend.scriptWithMethodToInvoke=RankInfoListItem", "HallOfFameScene.sub.rankPrefab.RankInfoListItem.buttonVisitFriend.methodToInvoke=OnButtonVisitFriend", "HallOfFameScene.sub.rankingList.viewableArea=600,400" } },
        // the test scenes: their tanks' FishManager, the model whose animations it plays, the renderer it orders
        { "AquaScene", new[] { "AquaScene", "FishManager/FishManager", "FishManager/FishManager.isAquarium=true" } },
        { "AquaTestScene", new[] { "AquaTestScene", "FishManager/FishManager", "FishManager/FishManager.isAquarium=true", "TouchGestureForAqua/TouchGestureForAqua" } },
        { "FishAnimationTest", new[] { "FishAnimationTest", "FishAI", "FishAnimationTest.m_AnimaitonCount=3" } },
        { "RenderOrderTest", new[] { "RenderOrderTest", "MeshRenderer", "MeshRenderer.material.name=RenderOrderTest" } },
        // the lucky draw: the machines' list (each machine's button opens its view) and the machine's start buttons
        { "GachaScene", new[] { "GachaScene", "GachaScene.gachaList.gachaItems[0].type=FISHHOOK", "GachaScene.gachaList.gachaItems[0].button.scriptWithMethodToInvoke=GachaList",
            "GachaScene.gachaList.gachaItems[0].button.methodToInvoke=OnButtonFISHHOOK", "GachaScene.gachaPlay.buttonStartMoney.scriptWithMethodToInvoke=GachaPlay",
            // the other machines' buttons, the parts title and the prize table (a prize opens its details)
            "GachaScene.gachaList.gachaItems.Length=7",
            "GachaScene.gachaList.gachaItems[1].type=ROD", "GachaScene.gachaList.gachaItems[1].button.scriptWithMethodToInvoke=GachaList", "GachaScene.gachaList.gachaItems[1].button.methodToInvoke=OnButtonROD",
            "GachaScene.gachaList.gachaItems[2].type=CLOTHES", "GachaScene.gachaList.gachaItems[2].button.scriptWithMethodToInvoke=GachaList", "GachaScene.gachaList.gachaItems[2].button.methodToInvoke=OnButtonCLOTHES",
            "GachaScene.gachaList.gachaItems[3].type=ROD_PREMIUM", "GachaScene.gachaList.gachaItems[3].button.scriptWithMethodToInvoke=GachaList", "GachaScene.gachaList.gachaItems[3].button.methodToInvoke=OnButtonROD_PREMIUM",
            "GachaScene.gachaList.gachaItems[4].type=FISHHOOK_PREMIUM", "GachaScene.gachaList.gachaItems[4].button.scriptWithMethodToInvoke=GachaList", "GachaScene.gachaList.gachaItems[4].button.methodToInvoke=OnButtonFISHHOOK_PREMIUM",
            "GachaScene.gachaList.gachaItems[5].type=CLOTHES_PREMIUM", "GachaScene.gachaList.gachaItems[5].button.scriptWithMethodToInvoke=GachaList", "GachaScene.gachaList.gachaItems[5].button.methodToInvoke=OnButtonCLOTHES_PREMIUM",
            "GachaScene.gachaList.gachaItems[6].type=PARTS", "GachaScene.gachaList.gachaItems[6].button.scriptWithMethodToInvoke=GachaList", "GachaScene.gachaList.gachaItems[6].button.methodToInvoke=OnButtonPARTS",
            "GachaScene.gachaPlay.buttonPartsTitle.scriptWithMethodToInvoke=GachaPlay", "GachaScene.gachaPlay.buttonPartsTitle.methodToInvoke=OnButtonPartsTitle",
            "GachaScene.gachaPlay.gachaTable.scriptWithMethodToInvoke=GachaPlay", "GachaScene.gachaPlay.gachaTable.methodToInvoke=OnSelectItem", "GachaScene.gachaPlay.gachaTable.viewableArea=300,400",
            "GachaScene.gachaPlay.gachaTableItemPrefab.GachaTableItem.width=280", "GachaScene.gachaPlay.gachaTableItemPrefab.GachaTableItem.height=80",
            "GachaScene.gachaPlay.buttonStartMoney.methodToInvoke=OnButtonStart", "GachaScene.gachaPlay.buttonStartConsecution.scriptWithMethodToInvoke=GachaPlay",
            "GachaScene.gachaPlay.buttonStartConsecution.methodToInvoke=OnButtonStartConsecution" } },
        // the keepnet's buttons, as the scene wires them to its script
        { "KeepnetScene", new[] { "KeepnetScene", "KeepnetScene.m_buttonSell.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonSell.methodToInvoke=OnBtnSell",
            "KeepnetScene.m_buttonSellAll.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonSellAll.methodToInvoke=OnBtnSellAll",
            "KeepnetScene.m_buttonMove.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonMove.methodToInvoke=OnButtonMove",
            "KeepnetScene.m_buttonRelease.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonRelease.methodToInvoke=OnBtnRelease",
            "KeepnetScene.m_listFish.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_listFish.methodToInvoke=OnListFish",
            "KeepnetScene.m_listFish.viewableArea=600,400" } },
        { "UnderTheSea", new[] { "UnderTheSea", "UTS_PlayerControl", "UTS_EnemyMgr", "UTS_ItemMgr", "UnderTheSea/Button Close/UIButton", "UnderTheSea/Button Close/UIButton.scriptWithMethodToInvoke=UnderTheSea", "UnderTheSea/Button Close/UIButton.methodToInvoke=OnBtnClose",
            // the game over's Restart
            "UnderTheSea/Game Over Obj/Button Restart/UIButton", "UnderTheSea/Game Over Obj/Button Restart/UIButton.scriptWithMethodToInvoke=UnderTheSea", "UnderTheSea/Game Over Obj/Button Restart/UIButton.methodToInvoke=OnBtnRestart" } },
    };

    // an aquarium list's page (its container prefab): five slots, each slot's View, Buy, Sell, More, Preview and Set invoking its own AquariumItem
    static string[] AquariumPage(string container)
    {
        var entries = new List<string> { container + ".aquariumItems.Length=5" };
        for (int i = 0; i < 5; i++)
            foreach (string b in new[] { "View", "Buy", "Sell", "More", "Preview", "Set" })
                entries.AddRange(new[] { container + ".aquariumItems[" + i + "].button" + b + ".scriptWithMethodToInvoke=AquariumItem", container + ".aquariumItems[" + i + "].button" + b + ".methodToInvoke=OnButton" + b });
        return entries.ToArray();
    }

    // Prefabs whose scripts no caller asks for by GetComponent, or whose content the scripts look for:
    // "Child/Grandchild/Script" puts the script on every object of that path under the prefab (a
    // placeholder of an inspector field is named by its label: m_slots[i] are "Slots"), and
    // "Script.field=value" is a value the prefab gives that script's inspector field ("Script.field.member=value":
    // a member of what that field holds, as a button's name or the method it invokes on a script named by the value;
    // a step naming no member is the script of that name on the object reached, or else its child of that name;
    // "Child/Script.field=value": a value for the script of that child, a button that no field holds).
    static readonly Dictionary<string, string[]> Prefabs = new Dictionary<string, string[]> {
        { "Prefab/Update/Caramel Controller", new[] { "CaramelController", "NetFish" } },
        { "Prefab/Update/download", new[] { "DownloadScript" } },
        // the character selection and its decision popup: the names their buttons hold
        { "Prefab/Pack/Pack CharacterSelect", new[] { "PackCharacterSelect", "PackCharacterSelect.m_buttonBoy.name=PCS Boy", "PackCharacterSelect.m_buttonGirl.name=PCS Girl" } },
        { "Prefab/Popup/Popup Character Decision", new[] { "PopupCharacterDecision", "PopupCharacterDecision.m_ok.name=PCD OK", "PopupCharacterDecision.m_cancel.name=PCD Cancel" } },
        // the review event's popup: its buttons' names (the lobby routes them) and the methods they invoke on it
        { "Prefab/Popup/Popup Comment Event", new[] { "PopupCommentEvent",
            "PopupCommentEvent.m_btnWrite.name=PCE write", "PopupCommentEvent.m_btnWrite.scriptWithMethodToInvoke=PopupCommentEvent", "PopupCommentEvent.m_btnWrite.methodToInvoke=OnBtnWrite",
            "PopupCommentEvent.m_btnNext.name=PCE next", "PopupCommentEvent.m_btnNext.scriptWithMethodToInvoke=PopupCommentEvent", "PopupCommentEvent.m_btnNext.methodToInvoke=OnBtnNext",
            "PopupCommentEvent.m_btnNoWrite.name=PCE no write", "PopupCommentEvent.m_btnNoWrite.scriptWithMethodToInvoke=PopupCommentEvent", "PopupCommentEvent.m_btnNoWrite.methodToInvoke=OnBtnNoWrite" } },
        // the lobby's top pack: the names its buttons hold (the lobby routes on them)
        { "Prefab/Pack/Pack GameMainTop", new[] { "PackGameMainTop", "PackGameMainTop.m_btnMail.name=PGMT Button Mail", "PackGameMainTop.m_btnMenu.name=PGMT Button Menu", "PackGameMainTop.m_btnClose.name=PGMT Button Close", "PackGameMainTop.m_btnQuest.name=PGMT Button Quest", "PackGameMainTop.m_btnKeepnet.name=PGMT Button Keepnet",
            "PackGameMainTop.m_btnMybag.name=PGMT Button Mybag", "PackGameMainTop.m_btnStore.name=PGMT Button Store", "PackGameMainTop.m_btnCollection.name=PGMT Button Collection", "PackGameMainTop.m_btnRanking.name=PGMT Button Ranking", "PackGameMainTop.m_btnCafe.name=PGMT Button Cafe", "PackGameMainTop.m_btnOption.name=PGMT Button Option", "PackGameMainTop.m_btnAchieve.name=PGMT Button Achieve" } },
        // the options' switches and their methods, Logout (routed on its name) and X, the names of its other buttons (the lobby routes on them); the sharing popup's X and Facebook
        { "Prefab/Popup/Popup Option", new[] { "PopupOption", "PopupOption.m_btnBgm.scriptWithMethodToInvoke=PopupOption", "PopupOption.m_btnBgm.methodToInvoke=OnBtnBgm",
            "PopupOption.m_btnEff.scriptWithMethodToInvoke=PopupOption", "PopupOption.m_btnEff.methodToInvoke=OnBtnEff", "PopupOption.m_btnVib.scriptWithMethodToInvoke=PopupOption", "PopupOption.m_btnVib.methodToInvoke=OnBtnVib",
            "POP Button Logout/UIButtonScaleEx", "POP Button Logout/UIButtonScaleEx.scriptToInvokeEx=PopupOption", "POP Button X/UIButton", "POP Button X/UIButton.scriptWithMethodToInvoke=PopupOption", "POP Button X/UIButton.methodToInvoke=OnBtnX",
            "PopupOption.m_btnCharacterChange.name=POP Button ChangeChar", "PopupOption.m_btnTutorial.name=POP Button Tutorial", "PopupOption.m_btnCustomerCenter.name=POP Button CustomerCenter", "PopupOption.m_btnLogin.name=POP Button Login" } },
        { "Prefab/Popup/Popup Facebook", new[] { "PopupFacebook", "Button X/UIButton", "Button X/UIButton.scriptWithMethodToInvoke=PopupFacebook", "Button X/UIButton.methodToInvoke=OnBtnX",
            "Button Facebook/UIButton", "Button Facebook/UIButton.scriptWithMethodToInvoke=PopupFacebook", "Button Facebook/UIButton.methodToInvoke=OnBtnFacebook" } },
        // the premium fisheries popup: its list row prefab (an inspector field) is a list item; its list's selection,
        // Go and ticket buttons; its ticket view (the purchase panel), its rows and a row's cash button (held by no field); its X, catch info and rank holder (held by no field)
        { "Prefab/Popup/Popup Special", new[] { "CSpecialPopup", "List Item/UIListItem",
            "CSpecialPopup.m_listCtrl.scriptWithMethodToInvoke=CSpecialPopup", "CSpecialPopup.m_listCtrl.methodToInvoke=OnSelectListItem",
            "CSpecialPopup.m_btnEnter.scriptWithMethodToInvoke=CSpecialPopup", "CSpecialPopup.m_btnEnter.methodToInvoke=OnBtnGoFishery",
            "CSpecialPopup.m_btnTicket.scriptWithMethodToInvoke=CSpecialPopup", "CSpecialPopup.m_btnTicket.methodToInvoke=OnBtnTicketGo",
            "Ticket Buy Popup/CSpecialBuyTicket", "Ticket Buy Popup/CSpecialBuyTicket.m_specialPopup=CSpecialPopup",
            "Ticket Buy Popup/List Item/UIListItemContainer", "Ticket Buy Popup/List Item/PremiumTicketItemData", "Ticket Buy Popup/CSpecialBuyTicket.m_listItem=PremiumTicketItemData", "Ticket Buy Popup/List Item/Button Cash1/UIButton",
            "Ticket Buy Popup/List Item/Button Cash1/UIButton.scriptWithMethodToInvoke=PremiumTicketItemData", "Ticket Buy Popup/List Item/Button Cash1/UIButton.methodToInvoke=OnBtnCash1",
            "Button X/UIButton", "Button X/UIButton.scriptWithMethodToInvoke=CSpecialPopup", "Button X/UIButton.methodToInvoke=OnPopupX",
            "Button CatchInfo/UIButton", "Button CatchInfo/UIButton.scriptWithMethodToInvoke=CSpecialPopup", "Button CatchInfo/UIButton.methodToInvoke=OnBtnCatchInfo",
            "Button User/UIButton", "Button User/UIButton.scriptWithMethodToInvoke=CSpecialPopup", "Button User/UIButton.methodToInvoke=OnBtnUser" } },
        // the Lost Land's opening popup: its OK (held by no field)
        { "Prefab/Popup/Popup NewIslandOpen", new[] { "PopupNewIslandOpen", "Button OK/UIButton", "Button OK/UIButton.scriptWithMethodToInvoke=PopupNewIslandOpen", "Button OK/UIButton.methodToInvoke=OnBtnOK" } },
        // a spot's fish (the point collection): its X (held by no field), its fish list's selection and the areas its two lists show
        { "Prefab/Popup/Popup Point Collection", new[] { "PopupPointCollection", "Button X/UIButton", "Button X/UIButton.scriptWithMethodToInvoke=PopupPointCollection", "Button X/UIButton.methodToInvoke=OnBtnX",
            "PopupPointCollection.m_listCtrlFish.scriptWithMethodToInvoke=PopupPointCollection", "PopupPointCollection.m_listCtrlFish.methodToInvoke=OnSelectFish",
            "PopupPointCollection.m_listCtrlFish.viewableArea=300,400", "PopupPointCollection.m_listCtrlInfo.viewableArea=400,400" } },
        // the lucky draw's result popup: its buttons call the popup's methods (its OK named as the machine reads it); its prizes' list,
        // two cards a row, each card 260 wide and 120 high
        { "Prefab/Popup/Popup Gacha Result", new[] { "PopupGachaResult", "PopupGachaResult.buttonGet.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.buttonGet.methodToInvoke=OnButtonGet",
            "PopupGachaResult.buttonSell.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.buttonSell.methodToInvoke=OnButtonSell",
            "PopupGachaResult.buttonCheckAll.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.buttonCheckAll.methodToInvoke=OnButtonCheckAll",
            "PopupGachaResult.buttonUncheckAll.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.buttonUncheckAll.methodToInvoke=OnButtonUncheckAll",
            "PopupGachaResult.buttonOK.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.buttonOK.methodToInvoke=OnButtonOK", "PopupGachaResult.buttonOK.name=PGR OK",
            // My Bag (held by no field)
            "Button MyBag/UIButtonScaleEx", "Button MyBag/UIButtonScaleEx.scriptWithMethodToInvoke=PopupGachaResult", "Button MyBag/UIButtonScaleEx.methodToInvoke=OnButtonMyBag",
            "PopupGachaResult.buttonMiniPopup.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.buttonMiniPopup.methodToInvoke=OnButtonMiniPopup",
            "PopupGachaResult.listGachaResult.viewableArea=600,400", "PopupGachaResult.listGachaResult.scriptWithMethodToInvoke=PopupGachaResult", "PopupGachaResult.listGachaResult.methodToInvoke=OnSelect",
            "PopupGachaResult.listItemPrefab.GachaResultItemRow.itemPrefab.GachaResultItem.width=260", "PopupGachaResult.listItemPrefab.GachaResultItemRow.itemPrefab.GachaResultItem.height=120",
            "PopupGachaResult.listItemPrefab.GachaResultItemRow.itemPrefabGold.GachaResultItemGold.width=260", "PopupGachaResult.listItemPrefab.GachaResultItemRow.itemPrefabGold.GachaResultItemGold.height=120",
            "PopupGachaResult.listItemPrefab.GachaResultItemRow.itemPrefabCash.GachaResultItemCash.width=260", "PopupGachaResult.listItemPrefab.GachaResultItemRow.itemPrefabCash.GachaResultItemCash.height=120" } },
        // the gold and cash shops' list items, three goods each, whose Buy calls its goods' row
        { "Prefab/ListItem/ListItem Gold", new[] { "ListItem_ItemGold", "ListItem_ItemGold.m_Items[0].m_btnBuy.scriptWithMethodToInvoke=PopupGoldItemRow", "ListItem_ItemGold.m_Items[0].m_btnBuy.methodToInvoke=OnBtnBuy",
            "ListItem_ItemGold.m_Items[1].m_btnBuy.scriptWithMethodToInvoke=PopupGoldItemRow", "ListItem_ItemGold.m_Items[1].m_btnBuy.methodToInvoke=OnBtnBuy",
            "ListItem_ItemGold.m_Items[2].m_btnBuy.scriptWithMethodToInvoke=PopupGoldItemRow", "ListItem_ItemGold.m_Items[2].m_btnBuy.methodToInvoke=OnBtnBuy" } },
        { "Prefab/ListItem/ListItem Cash", new[] { "ListItem_ItemCash", "ListItem_ItemCash.m_Items[0].m_btnBuy.scriptWithMethodToInvoke=PopupCashItemRow", "ListItem_ItemCash.m_Items[0].m_btnBuy.methodToInvoke=OnBtnBuy",
            "ListItem_ItemCash.m_Items[1].m_btnBuy.scriptWithMethodToInvoke=PopupCashItemRow", "ListItem_ItemCash.m_Items[1].m_btnBuy.methodToInvoke=OnBtnBuy",
            "ListItem_ItemCash.m_Items[2].m_btnBuy.scriptWithMethodToInvoke=PopupCashItemRow", "ListItem_ItemCash.m_Items[2].m_btnBuy.methodToInvoke=OnBtnBuy" } },
        { "Prefab/Pack/Pack Money", new[] { "PackMoney", "PackMoney.m_buttonGameMoney.name=PM Button Gold", "PackMoney.m_buttonCashMoney.name=PM Button Cash" } },
        // the keepnet's rows (a fish, an empty slot, the expand row), 560 wide and 100 high
        { "Prefab/ListItem/ListItem Fish", new[] { "UIListItemEx", "ListItem_Fish", "UIListItemEx.width=560", "UIListItemEx.height=100" } },
        { "Prefab/ListItem/ListItem Fish Empty", new[] { "UIListItemEx", "UIListItemEx.width=560", "UIListItemEx.height=100" } },
        { "Prefab/ListItem/ListItem Slot", new[] { "UIListItemEx", "UIListItemEx.width=560", "UIListItemEx.height=100" } },
        // the keepnet's pop-ups, and the aquarium picker whose aquariums' View (Select) takes the fish
        // the keepnet opened over the fishery: its UI camera on the popup (at the UI's depth, put there after the 3D camera got a child of its own:
        // Release and Move switch that child off), its buttons and list as the KeepnetScene scene wires them, the list's view
        { "Prefab/Popup/Popup Keepnet", new[] { "KeepnetScene", "KeepnetScene.Camera.depth=7", "KeepnetScene.m_cameraUI=Camera",
            "KeepnetScene.m_buttonSell.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonSell.methodToInvoke=OnBtnSell",
            "KeepnetScene.m_buttonSellAll.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonSellAll.methodToInvoke=OnBtnSellAll",
            "KeepnetScene.m_buttonMove.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonMove.methodToInvoke=OnButtonMove",
            "KeepnetScene.m_buttonRelease.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_buttonRelease.methodToInvoke=OnBtnRelease",
            "KeepnetScene.m_listFish.scriptWithMethodToInvoke=KeepnetScene", "KeepnetScene.m_listFish.methodToInvoke=OnListFish", "KeepnetScene.m_listFish.viewableArea=600,400" } },
        // the keepnet-full popup (a cast with the keepnet full): its X (held by no field) and its expand call its methods, its keepnet button named as the routing reads it
        { "Prefab/Popup/Popup Keepnet Full", new[] { "PopupKeepnetFull", "PopupKeepnetFull.m_btnKeepnet.name=PopupBasicS Button OK",
            "PopupKeepnetFull.m_btnExtendSlot.UIButton.scriptWithMethodToInvoke=PopupKeepnetFull", "PopupKeepnetFull.m_btnExtendSlot.UIButton.methodToInvoke=OnBtnExtend",
            "Button X/UIButton", "Button X/UIButton.scriptWithMethodToInvoke=PopupKeepnetFull", "Button X/UIButton.methodToInvoke=OnBtnX" } },
        { "Prefab/Popup/Popup Sell Fish", new[] { "PopupSellFish", "PopupSellFish.m_buttonSell.name=PSF Button Sell", "PopupSellFish.m_buttonCancel.name=PSF Button Cancel",
            "Button X/UIButton", "Button X/UIButton.scriptWithMethodToInvoke=PopupSellFish", "Button X/UIButton.methodToInvoke=OnBtnX" } },
        { "Prefab/Popup/Popup Sell Fish All", new[] { "PopupSellFishAll", "PopupSellFishAll.m_buttonSellAll.name=PSFA Button Sell All", "PopupSellFishAll.m_buttonCancel.name=PSFA Button Cancel" } },
        { "Prefab/Popup/Popup Aquarium SlotExtend", new[] { "PopupAquariumSlotExtend", "PopupAquariumSlotExtend.buttonOK.name=PASE OK", "PopupAquariumSlotExtend.buttonClose.name=PASE Close" } },
        { "Prefab/Pack/Pack AquariumListSelect", new[] { "PackAquariumListSelect",
            // its paging, close and sort
            "PackAquariumListSelect.buttonPrev.scriptWithMethodToInvoke=PackAquariumListSelect", "PackAquariumListSelect.buttonPrev.methodToInvoke=OnButtonPrev", "PackAquariumListSelect.buttonNext.scriptWithMethodToInvoke=PackAquariumListSelect", "PackAquariumListSelect.buttonNext.methodToInvoke=OnButtonNext",
            "PackAquariumListSelect.buttonClose.scriptWithMethodToInvoke=PackAquariumListSelect", "PackAquariumListSelect.buttonClose.methodToInvoke=OnButtonClose", "PackAquariumListSelect.buttonSort.scriptWithMethodToInvoke=PackAquariumListSelect", "PackAquariumListSelect.buttonSort.methodToInvoke=OnButtonSort" }.Concat(AquariumPage("PackAquariumListSelect.aquariumListItemContainerPrefab.AquariumListItemContainer")).ToArray() },
        // the aquarium's pop-ups: a fish sold, made the profile fish, bought in the market; the fish sets, whose rows' Complete claims a set's reward; their closes
        { "Prefab/Popup/Popup Aquarium Trade", new[] { "PopupAquariumTrade", "PopupAquariumTrade.buttonBuy.name=PAT Buy", "PopupAquariumTrade.buttonSell.name=PAT Sell", "Button Close/UIButtonScaleEx", "Button Close/UIButtonScaleEx.scriptWithMethodToInvoke=PopupAquariumTrade", "Button Close/UIButtonScaleEx.methodToInvoke=OnButtonClose" } },
        { "Prefab/Popup/Popup Aquarium More", new[] { "PopupAquariumMore", "PopupAquariumMore.buttonChange.scriptWithMethodToInvoke=PopupAquariumMore", "PopupAquariumMore.buttonChange.methodToInvoke=OnButtonChange",
            "PopupAquariumMore.textFieldName.scriptWithMethodToInvoke=PopupAquariumMore", "PopupAquariumMore.textFieldName.methodToInvoke=OnCommitName",
            "PopupAquariumMore.buttonSlotExtend.scriptWithMethodToInvoke=PopupAquariumMore", "PopupAquariumMore.buttonSlotExtend.methodToInvoke=OnButtonSlotExtend",
            "PopupAquariumMore.buttonSetDelegate.scriptWithMethodToInvoke=PopupAquariumMore", "PopupAquariumMore.buttonSetDelegate.methodToInvoke=OnButtonSetDelegate",
            "Button Close/UIButton", "Button Close/UIButton.scriptWithMethodToInvoke=PopupAquariumMore", "Button Close/UIButton.methodToInvoke=OnButtonClose" } },
        // the aquarium's message popup: its OK closes it (the screen handed as receiver reads no name of it)
        { "Prefab/Popup/Popup Aquarium OK", new[] { "PopupAquariumOK", "PopupAquariumOK.buttonOK.scriptWithMethodToInvoke=PopupAquariumOK", "PopupAquariumOK.buttonOK.methodToInvoke=OnButtonClose" } },
        { "Prefab/Popup/Popup Aquarium Sell", new[] { "PopupAquariumSell", "PopupAquariumSell.buttonOK.name=PAS OK", "PopupAquariumSell.buttonCancel.name=PAS Cancel" } },
        { "Prefab/Popup/Popup Aquarium SetCancel", new[] { "PopupAquariumSetCancel", "PopupAquariumSetCancel.buttonSet.name=PASC Set", "PopupAquariumSetCancel.buttonCancel.name=PASC Cancel" } },
        { "Prefab/Popup/Popup Aquarium BuyFish", new[] { "PopupAquariumBuyFish", "PopupAquariumBuyFish.buttonOK.name=PABF OK", "PopupAquariumBuyFish.buttonCancel.name=PABF Cancel" } },
        { "Prefab/Popup/Popup Aquarium FishSet", new[] { "PopupAquariumFishSet", "PopupAquariumFishSet.listFishSet.viewableArea=600,400",
            "PopupAquariumFishSet.listItemPrefab.AquariumFishSetListItem.buttonComplete.scriptWithMethodToInvoke=AquariumFishSetListItem",
            "PopupAquariumFishSet.listItemPrefab.AquariumFishSetListItem.buttonComplete.methodToInvoke=OnButtonComplete",
            "PopupAquariumFishSet.listItemPrefab.AquariumFishSetListItem.buttonMore.scriptWithMethodToInvoke=AquariumFishSetListItem", "PopupAquariumFishSet.listItemPrefab.AquariumFishSetListItem.buttonMore.methodToInvoke=OnButtonMore",
            "PopupAquariumFishSet.listItemPrefab.AquariumFishSetListItem.width=560", "PopupAquariumFishSet.listItemPrefab.AquariumFishSetListItem.height=120",
            "PopupAquariumFishSet.buttonClose.scriptWithMethodToInvoke=PopupAquariumFishSet", "PopupAquariumFishSet.buttonClose.methodToInvoke=OnButtonClose" } },
        // the small fish-set popup and a set's fish (its rows' More), each closed by its X
        { "Prefab/Popup/Popup Aquarium FishSetMini", new[] { "PopupAquariumFishSetMini", "PopupAquariumFishSetMini.buttonClose.scriptWithMethodToInvoke=PopupAquariumFishSetMini", "PopupAquariumFishSetMini.buttonClose.methodToInvoke=OnButtonClose",
            "PopupAquariumFishSetMini.listItemPrefab.AquariumFishSetMiniListItem.buttonMore.scriptWithMethodToInvoke=AquariumFishSetMiniListItem", "PopupAquariumFishSetMini.listItemPrefab.AquariumFishSetMiniListItem.buttonMore.methodToInvoke=OnButtonMore" } },
        { "Prefab/Popup/Popup Aquarium FishSetCollection", new[] { "PopupAquariumFishSetCollection", "Button Close/UIButtonScaleEx", "Button Close/UIButtonScaleEx.scriptWithMethodToInvoke=PopupAquariumFishSetCollection", "Button Close/UIButtonScaleEx.methodToInvoke=OnButtonClose" } },
        // the cash and gold shops' and the stone shop's lists, and the area they show; the shops' X, by the name they close on
        { "Prefab/Popup/Popup Cash", new[] { "PopupCash", "PopupCash.m_list.viewableArea=600,400", "PopupCash.m_btnClose.name=PCH Close" } },
        { "Prefab/Popup/Popup Gold", new[] { "PopupGold", "PopupGold.m_list.viewableArea=600,400", "PopupGold.m_btnClose.name=PCH Close" } },
        { "Prefab/Popup/Popup Stone Shop", new[] { "PopupStoneShop", "PopupStoneShop.m_list.viewableArea=600,400" } },
        { "Prefab/Popup/Popup Charge Result", new[] { "PopupChargeResult", "PopupChargeResult.m_btnClose.name=PCR Close", "PopupChargeResult.m_btnOk.name=PCR OK", "PopupChargeResult.m_btnPurchase.name=PCR Purchase" } },
        // enhancing: the popup, its dialogs, the stone shop's rows, the break dialog and the acquired item's dialog
        { "Prefab/Popup/Popup Enhancing", new[] { "PopupEnhancing", "PopupEnhancing.m_btnEnhancing.name=PEC Enhancing", "PopupEnhancing.m_btnCancel.name=PEC Cancel", "PopupEnhancing.m_btnClose.name=PEC Close Cancel" } },
        { "Prefab/Popup/Popup Enhancing Dialog", new[] { "PopupEnhancingDialog", "PopupEnhancingDialog.m_btnOk.name=PED OK", "PopupEnhancingDialog.m_btnCancel.name=PED Cancel", "PopupEnhancingDialog.m_btnEnhancing.name=PED Enhancing",
            "PopupEnhancingDialog.m_btnBuyStone.name=PED BuyStone", "PopupEnhancingDialog.m_btnFailOk.name=PED Fail OK", "PopupEnhancingDialog.m_btnRecovering.name=PED Recovering" } },
        { "Prefab/Popup/Popup Break Item Dialog", new[] { "PopupBreakItemDialog", "PopupBreakItemDialog.m_btnBreak.scriptWithMethodToInvoke=PopupBreakItemDialog", "PopupBreakItemDialog.m_btnBreak.methodToInvoke=OnBtnBreak",
            "PopupBreakItemDialog.m_btnCancel.scriptWithMethodToInvoke=PopupBreakItemDialog", "PopupBreakItemDialog.m_btnCancel.methodToInvoke=OnBtnClose" } },
        { "Prefab/Popup/Popup Acquire Item Dialog", new[] { "PopupAcquireItemDialog", "PopupAcquireItemDialog.m_btnOk.name=PAID OK" } },
        // the store's list and its rows (the list's row prefab: the store's inspector field, My Bag's load)
        // the store's tabs and list, its rows 600 wide and 100 high (a pool of views as the list shows them)
        { "Prefab/Pack/Pack Store", new[] { "PackStore", "List/Prefab Item/UIListItemEx", "List/Prefab Item/ListItem_ItemHorizon", "PackStore.m_list.name=PS List", "PackStore.m_buttonRod.name=PS Rod",
            "PackStore.m_buttonFloat.name=PS Float", "PackStore.m_buttonLineBaitPastebait.name=PS Consume", "PackStore.m_buttonClothHair.name=PS ClothHair", "PackStore.m_buttonAccPet.name=PS AccPet",
            "PackStore.m_list.m_prefabItem.UIListItemEx.width=600", "PackStore.m_list.m_prefabItem.UIListItemEx.height=100" } },
        // the item popups of the store and My Bag
        { "Prefab/Popup/Popup Item Store", new[] { "PopupItemStore", "PopupItemStore.m_buttonBuy.name=PIS Buy", "PopupItemStore.m_buttonCancel.name=PIS Cancel", "PopupItemStore.m_buttonPreview.name=PIS Preview" } },
        { "Prefab/Popup/Popup Item OKCancel", new[] { "PopupItemOKCancel", "PopupItemOKCancel.m_buttonOK.name=PIOC OK", "PopupItemOKCancel.m_buttonCancel.name=PIOC Cancel", "PopupItemOKCancel.m_buttonCancelTop.name=PIOC Top Cancel",
            "PopupItemOKCancel.m_buttonExtGold.name=PIOC Ext Gold", "PopupItemOKCancel.m_buttonExtCash.name=PIOC Ext Cash" } },
        { "Prefab/Popup/Popup Item OKWear", new[] { "PopupItemOKWear", "PopupItemOKWear.m_buttonOK.name=PIOW Button OK", "PopupItemOKWear.m_buttonWear.name=PIOW Button Wear", "PopupItemOKWear.m_buttonCancel.name=PIOW Button Cancel",
            "PopupItemOKWear.m_buttonOK.scriptWithMethodToInvoke=PopupItemOKWear", "PopupItemOKWear.m_buttonOK.methodToInvoke=OnButtonOK", "PopupItemOKWear.m_buttonWear.scriptWithMethodToInvoke=PopupItemOKWear", "PopupItemOKWear.m_buttonWear.methodToInvoke=OnButtonWear", "PopupItemOKWear.m_buttonCancel.scriptWithMethodToInvoke=PopupItemOKWear", "PopupItemOKWear.m_buttonCancel.methodToInvoke=OnButtonCancel" } },
        { "Prefab/Popup/Popup Item OK", new[] { "PopupItemOK", "PopupItemOK.m_buttonOK.name=PIO OK", "PopupItemOK.m_buttonCancel.name=PIO Cancel",
            "PopupItemOK.m_buttonOK.scriptWithMethodToInvoke=PopupItemOK", "PopupItemOK.m_buttonOK.methodToInvoke=OnButtonOK", "PopupItemOK.m_buttonCancel.scriptWithMethodToInvoke=PopupItemOK", "PopupItemOK.m_buttonCancel.methodToInvoke=OnButtonCancel" } },
        { "Prefab/Popup/Popup Item Sell", new[] { "PopupItemSell", "PopupItemSell.m_buttonSell.name=PITS Sell", "PopupItemSell.m_buttonCancel.name=PITS Cancel", "PopupItemSell.m_buttonX.name=PITS X Cancel",
            // its count's - and +
            "PopupItemSell.m_slider.m_btnMinus.scriptWithMethodToInvoke=SliderItemCount", "PopupItemSell.m_slider.m_btnMinus.methodToInvoke=OnBtnMinus", "PopupItemSell.m_slider.m_btnPlus.scriptWithMethodToInvoke=SliderItemCount", "PopupItemSell.m_slider.m_btnPlus.methodToInvoke=OnBtnPlus" } },
        { "Prefab/Popup/Popup Item MyBag", new[] { "PopupItemMyBag", "PopupItemMyBag.m_buttonCancel.name=PIMB Cancel", "PopupItemMyBag.m_buttonCancelBottom.name=PIMB Bottom Cancel", "PopupItemMyBag.m_buttonRepair.name=PIMB Repair",
            "PopupItemMyBag.m_buttonWear.name=PIMB Wear", "PopupItemMyBag.m_buttonSell.name=PIMB Sell", "PopupItemMyBag.m_buttonTakeOff.name=PIMB TakeOff", "PopupItemMyBag.m_buttonGift.name=PIMB Gift",
            "PopupItemMyBag.m_buttonMix.name=PIMB Mix", "PopupItemMyBag.m_buttonEnhancing.name=PIMB Enhancing", "PopupItemMyBag.m_buttonBreak.name=PIMB Break", "PopupItemMyBag.m_buttonGacha.name=PIMB Gacha" } },
        // the item gift popup: its names (My Bag and the gift's sender route them) and its count's - and +
        { "Prefab/Popup/Popup Item Gift", new[] { "PopupItemGift", "PopupItemGift.m_buttonGift.name=PIG Gift", "PopupItemGift.m_buttonCancel.name=PIG Cancel", "PopupItemGift.m_buttonX.name=PIG X Cancel",
            "PopupItemGift.m_slider.m_btnMinus.scriptWithMethodToInvoke=SliderItemCount", "PopupItemGift.m_slider.m_btnMinus.methodToInvoke=OnBtnMinus", "PopupItemGift.m_slider.m_btnPlus.scriptWithMethodToInvoke=SliderItemCount", "PopupItemGift.m_slider.m_btnPlus.methodToInvoke=OnBtnPlus" } },
        // the item detail in the lucky draw's prize table: its names (the machine routes them)
        { "Prefab/Popup/Popup Item Detail OK", new[] { "PopupItemDetailOK", "PopupItemDetailOK.m_buttonOK.name=PIDO OK", "PopupItemDetailOK.m_buttonCancel.name=PIDO Cancel" } },
        // My Bag's tabs and list (its rows: ListItem Item Horizon)
        { "Prefab/Pack/Pack MyBag", new[] { "PackMyBag", "PackMyBag.m_list.name=PMB List", "PackMyBag.m_buttonFishConsume.name=PMB FishConsume", "PackMyBag.m_buttonFish.name=PMB Fish",
            "PackMyBag.m_buttonGeneral.name=PMB General", "PackMyBag.m_buttonParts.name=PMB Parts", "PackMyBag.m_buttonTicket.name=PMB Ticket", "PackMyBag.m_buttonClose.name=PMB Close" } },
        { "Prefab/Pack/Pack StoreLevelUp", new[] { "PackStoreLevelUp", "List/Prefab Item/UIListItemEx", "List/Prefab Item/ListItem_ItemHorizon", "PackStoreLevelUp.m_list.name=PSLU List",
            "PackStoreLevelUp.m_buttonClose.name=PSLU Button Close", "PackStoreLevelUp.m_list.m_prefabItem.UIListItemEx.width=600", "PackStoreLevelUp.m_list.m_prefabItem.UIListItemEx.height=100" } },
        { "Prefab/ListItem/ListItem Item Horizon", new[] { "UIListItemEx", "ListItem_ItemHorizon", "UIListItemEx.width=600", "UIListItemEx.height=100",
            "ListItem_ItemHorizon.m_buttonSlotFish.name=PMB Expansion Fish", "ListItem_ItemHorizon.m_buttonSlotFishConsume.name=PMB Expansion FishConsume",
            "ListItem_ItemHorizon.m_buttonSlotGeneral.name=PMB Expansion General", "ListItem_ItemHorizon.m_buttonSlotParts.name=PMB Expansion Parts" } },
        { "Prefab/ListItem/ListItem StoneShop", new[] { "UIListItemContainerEx", "ListItem_StoneShop", "ListItem_StoneShop.m_btnBuy.scriptWithMethodToInvoke=ListItem_StoneShop", "ListItem_StoneShop.m_btnBuy.methodToInvoke=OnBtnBuy" } },
        // the lobby's other packs: the names their buttons hold (the scene routes on them), the start button in the bottom-right slide
        // (the tour finds it by its path) and the level badge
        { "Prefab/Pack/Pack GameMainMenu", new[] { "PackGameMainMenu", "PackGameMainMenu.m_buttonAquarium.name=PGMM Button Aquarium", "PackGameMainMenu.m_buttonGacha.name=PGMM Button Gacha",
            "PackGameMainMenu.m_buttonFriend.name=PGMM Button Friend", "PackGameMainMenu.m_buttonStart.name=PGMM Button Start",
            "PackGameMainMenu.m_slideBottomR.name=Bottom R", "PackGameMainMenu.m_buttonStart.transform.parent=SlideLayout" } },
        { "Prefab/Pack/Pack Level", new[] { "PackLevel", "PackLevel.m_colliderAvatar.name=PackLevel Collider", "PackLevel.m_buttonUp.name=PackLevel Button Up",
            "PackLevel.m_buttonDown.name=PackLevel Button Down", "PackLevel.m_buttonLeft.name=PackLevel Button Left", "PackLevel.m_buttonRight.name=PackLevel Button Right" } },
        { "Prefab/Pack/Pack TopMenu", new[] { "PackTopMenu", "PackTopMenu.m_buttonClose.name=PTM Button Close", "PackTopMenu.m_buttonPause.name=PTM Button Pause",
            "PackTopMenu.m_buttonOption.name=PTM Button Option", "PackTopMenu.m_buttonKeepnet.name=PTM Button Keepnet", "PackTopMenu.m_buttonMyBag.name=PTM Button MyBag",
            "PackTopMenu.m_buttonMyBagS.name=PTM Button MyBag S", "PackTopMenu.m_buttonQuest.name=PTM Button Quest", "PackTopMenu.m_buttonStore.name=PTM Button Store",
            "PackTopMenu.m_buttonStoreS.name=PTM Button Store S", "PackTopMenu.m_buttonAqua.name=PTM Button Aqua" } },
        // the profile: its photo view (m_goPhoto, with a frame sprite) holds Album, Delete, Complete, Cancel and their disabled marks, so SetMode shows and hides them
        { "Prefab/Popup/Popup Profile", new[] { "PopupProfile", "PopupProfile.m_buttonOK.name=PP Button OK", "Go Photo/PackedSprite",
            "PopupProfile.m_buttonAlbum.transform.parent=PackedSprite", "PopupProfile.m_buttonDelete.transform.parent=PackedSprite", "PopupProfile.m_buttonComplete.transform.parent=PackedSprite",
            "PopupProfile.m_buttonCancel.transform.parent=PackedSprite", "PopupProfile.m_goDisabledDelete.transform.parent=PackedSprite", "PopupProfile.m_goDisabledComplete.transform.parent=PackedSprite" } },
        { "Prefab/Popup/Popup NoticeFishing", new[] { "PopupNoticeFishing", "PopupNoticeFishing.m_buttonCelebrate.name=PNF Button Celebrate" } },
        // the game notice and the collection's reward: the names their receivers route
        { "Prefab/Popup/Popup NoticeGame (Popup Basic)", new[] { "PopupNoticeGame", "PopupNoticeGame.m_buttonOK.name=PNG OK", "PopupNoticeGame.m_checkToday.name=PNG Today" } },
        { "Prefab/Popup/Popup Collect All Fish", new[] { "PopupCollectAllFish", "PopupCollectAllFish.m_btnClose.name=PCAF button Close" } },
        // the quest popup: its tabs and lists call the popup's methods, a fishery's quests shown in a view of their rows' size, the fisheries' (the current one's
        // too, and sub quests') rows and the abandon row sized as a quest's; a quest's popup: its receive and close buttons
        { "Prefab/Popup/Popup Quest", new[] { "PopupQuest", "PopupQuest.m_btnTab1.scriptWithMethodToInvoke=PopupQuest", "PopupQuest.m_btnTab1.methodToInvoke=OnBtnTab1",
            "PopupQuest.m_btnTab2.scriptWithMethodToInvoke=PopupQuest", "PopupQuest.m_btnTab2.methodToInvoke=OnBtnTab2", "PopupQuest.m_btnTab3.scriptWithMethodToInvoke=PopupQuest",
            "PopupQuest.m_btnTab3.methodToInvoke=OnBtnTab3", "PopupQuest.m_listCtrlDay.scriptWithMethodToInvoke=PopupQuest", "PopupQuest.m_listCtrlDay.methodToInvoke=OnSelectListDay",
            "PopupQuest.m_listCtrlMain.scriptWithMethodToInvoke=PopupQuest", "PopupQuest.m_listCtrlMain.methodToInvoke=OnSelectListMain",
            // its X and the fishery's quests' Previous (held by no field)
            "Button Close/UIButton", "Button Close/UIButton.scriptWithMethodToInvoke=PopupQuest", "Button Close/UIButton.methodToInvoke=OnBtnClose", "Sub View/Button Previous/UIButton", "Sub View/Button Previous/UIButton.scriptWithMethodToInvoke=PopupQuest", "Sub View/Button Previous/UIButton.methodToInvoke=OnBtnPrevious",
            "PopupQuest.m_listCtrlMainQuest.scriptWithMethodToInvoke=PopupQuest", "PopupQuest.m_listCtrlMainQuest.methodToInvoke=OnSelectMainQuestList",
            "PopupQuest.m_listCtrlMainQuest.viewableArea=560,300", "PopupQuest.m_listItemQuest.UIListItem.width=540", "PopupQuest.m_listItemQuest.UIListItem.height=90",
            "PopupQuest.m_listItemMain.UIListItem.width=540", "PopupQuest.m_listItemMain.UIListItem.height=90", "PopupQuest.m_listItemMainSelect.UIListItem.width=540", "PopupQuest.m_listItemMainSelect.UIListItem.height=90",
            "PopupQuest.m_listItemDelete.UIListItem.width=540", "PopupQuest.m_listItemDelete.UIListItem.height=90" } },
        { "Prefab/Popup/Popup Quest Content", new[] { "PopupQuestContent", "PopupQuestContent.m_btnX.scriptWithMethodToInvoke=PopupQuestContent", "PopupQuestContent.m_btnX.methodToInvoke=OnBtnClose",
            "PopupQuestContent.m_btnOK.scriptWithMethodToInvoke=PopupQuestContent", "PopupQuestContent.m_btnOK.methodToInvoke=OnBtnOK",
            "PopupQuestContent.m_btnReceive.scriptWithMethodToInvoke=PopupQuestContent", "PopupQuestContent.m_btnReceive.methodToInvoke=OnBtnReceive" } },
        // the tour's guide: her rise and her bubble's widening (per second), the Next button's blink and its tap
        { "Prefab/etc/Tutorial Manager", new[] { "TutorialManager", "TutorialManager.m_guidePopup.m_animMoveUpSpeed=10", "TutorialManager.m_guidePopup.m_animShowBoardSpeed=10",
            "TutorialManager.m_guidePopup.m_btnBlinkTime=0.5", "TutorialManager.m_guidePopup.m_btnOK.scriptWithMethodToInvoke=TutorialGuidePopup", "TutorialManager.m_guidePopup.m_btnOK.methodToInvoke=OnBtnOK" } },
        { "Prefab/Popup/Popup VisitIncentive (Popup Basic)", new[] { "PopupVisitIncentive", "PopupVisitIncentive.m_buttonOK.name=PVI OK" } },
        // the help pages: their Previous, Next, tick and X buttons
        { "Prefab/Popup/Popup Tutorial", new[] { "PopupTutorial", "PopupTutorial.m_btnPrevious.scriptWithMethodToInvoke=PopupTutorial", "PopupTutorial.m_btnPrevious.methodToInvoke=OnBtnPrevious",
            "PopupTutorial.m_btnNext.scriptWithMethodToInvoke=PopupTutorial", "PopupTutorial.m_btnNext.methodToInvoke=OnBtnNext", "PopupTutorial.m_btnCheck.scriptWithMethodToInvoke=PopupTutorial",
            "PopupTutorial.m_btnCheck.methodToInvoke=OnBtnCheck", "PopupTutorial.m_btnX.scriptWithMethodToInvoke=PopupTutorial", "PopupTutorial.m_btnX.methodToInvoke=OnBtnX",
            "PopupTutorial.m_btnX.name=PopupTutorial X", "PopupTutorial.m_btnClose.name=PopupTutorial Close" } },
        { "Prefab/Popup/Popup Basic S", new[] { "PopupBasicS", "PopupBasicS.m_buttonOK.name=PopupBasicS Button OK", "PopupBasicS.m_buttonClose.name=PopupBasicS Close",
            "PopupBasicS.m_buttonLeft.name=PopupBasicS Left", "PopupBasicS.m_buttonRight.name=PopupBasicS Right" } },
        { "Prefab/Popup/Popup Basic M", new[] { "PopupBasicM", "PopupBasicM.m_buttonOK.name=PopupBasicM OK", "PopupBasicM.m_buttonClose.name=PopupBasicM Close",
            "PopupBasicM.m_buttonLeft.name=PopupBasicM Left", "PopupBasicM.m_buttonRight.name=PopupBasicM Right" } },
        // the friends pack, its popup and its list rows (PackBuddy loads them by path; a row 600 wide and 100 high, the lists' views 400 high)
        { "Prefab/CCO Buddy/Pack Buddy", new[] { "PackBuddy", "PackBuddy.m_buttonBuddy.name=PB Button Top Buddy", "PackBuddy.m_buttonAdd.name=PB Button Top Add",
            "PackBuddy.m_buttonRanking.name=PB Button Top Rank", "PackBuddy.m_buttonX.name=PB Button Top X", "PackBuddy.m_gift_Button.name=PB Button Gift",
            "PackBuddy.m_add_ButtonSearch.name=PB Button Search", "PackBuddy.m_add_ButtonRecommend.name=PB Button Recommend", "PackBuddy.m_add_ButtonSurfNick.name=PB Button Surf Nick",
            "PackBuddy.m_add_ButtonSurfNumber.name=PB Button Surf Number", "PackBuddy.m_buddy_ButtonRemove.name=PB Button Edit",
            "PackBuddy.m_buddy_List.viewableArea=600,400", "PackBuddy.m_add_ListRec.viewableArea=600,400", "PackBuddy.m_add_ListSch.viewableArea=600,400",
            "PackBuddy.m_rank_List.viewableArea=600,400" } },
        { "Prefab/CCO Buddy/Popup Buddy", new[] { "PopupBuddy", "PopupBuddy.m_buttonOK.name=PopupBuddy OK", "PopupBuddy.m_buttonClose.name=PopupBuddy Close",
            "PopupBuddy.m_buttonLeft.name=PopupBuddy Left", "PopupBuddy.m_buttonRight.name=PopupBuddy Right" } },
        { "Prefab/CCO Buddy/ListItem Buddy", new[] { "UIListItemEx", "ListItemBuddy", "UIListItemEx.width=600", "UIListItemEx.height=100",
            "ListItemBuddy.m_buttonVisit.name=PBLI Button Visit", "ListItemBuddy.m_buttonGift.name=PBLI Button Gift", "ListItemBuddy.m_buttonRemove.name=PBLI Button Remove" } },
        { "Prefab/CCO Buddy/Pack BuddyHome/Pack BuddyHome", new[] { "PackBuddyHome", "PackBuddyHome.m_buttonAqua.name=PBH Button Aqua", "PackBuddyHome.m_buttonGift.name=PBH Button Gift" } },
        { "Prefab/CCO Buddy/ListItem Rank", new[] { "UIListItemEx", "ListItemRank", "UIListItemEx.width=600", "UIListItemEx.height=100" } },
        { "Prefab/CCO Buddy/ListItem Add", new[] { "UIListItemEx", "ListItemAdd", "UIListItemEx.width=600", "UIListItemEx.height=100", "ListItemAdd.m_buttonAdd.name=PBLI Button Add" } },
        { "Prefab/CCO Buddy/ListItem Buddy, Gift", new[] { "ListItemBuddyGift" } },
        { "Prefab/CCO Buddy/ListItem Buddy, News", new[] { "UIListItemEx", "ListItemBuddyNews" } },
        // the progress bars of enhancing, breaking and mixing, and the time they fill in
        { "Prefab/Popup/Popup Enhancing Progress", new[] { "PopupProgress", "PopupProgress.m_totalTime=1" } },
        { "Prefab/Popup/Popup Break Item Progress", new[] { "PopupProgress", "PopupProgress.m_totalTime=1" } },
        { "Prefab/Popup/Popup Mix Item Progress", new[] { "PopupProgress", "PopupProgress.m_totalTime=1" } },
        // the attendance popup's day slots, each with its count, check, comment and colour/gray icons (found by name)
        { "Prefab/Popup/Popup Attendance", new[] { "PopupAttendance", "Image Item/Count/SpriteText", "Image Item/Check/PackedSprite", "Image Item/Comment/PackedSprite", "Image Item/Gray/SimpleSprite", "Image Item/Color/SimpleSprite",
            "PopupAttendance.m_buttonGetNow.name=PA Button Get Now", "PopupAttendance.m_buttonGetLater.name=PA Button Get Later" } },
        // the equipment slots, each with its named marks that PackSlot looks up by name
        { "Prefab/Pack/Pack Slot", new[] { "PackSlot", "Slots/Count/SpriteText", "Slots/Set/PackedSprite", "Slots/Mujehan/PackedSprite", "Slots/Gibon/PackedSprite", "Slots/Require/PackedSprite",
            "PackSlot.m_slots[0].UIButtonEx.name=Slot 0", "PackSlot.m_slots[1].UIButtonEx.name=Slot 1", "PackSlot.m_slots[2].UIButtonEx.name=Slot 2",
            "PackSlot.m_slots[3].UIButtonEx.name=Slot 3", "PackSlot.m_slots[4].UIButtonEx.name=Slot 4", "PackSlot.m_slots[5].UIButtonEx.name=Slot 5" } },
        // the fishery's controls: the pause popup's exits, the landing's stars and its buttons, the run-away's stars, the reward's OK, the retry popup's buttons
        { "Prefab/Popup/Popup Pause", new[] { "PopupPause", "PopupPause.m_buttonWorld.name=PPB World", "PopupPause.m_buttonMain.name=PPB Main",
            // its other exits and its X
            "PopupPause.m_buttonAqua.name=PPB Aqua", "PopupPause.m_buttonBook.name=PPB Book", "PopupPause.m_buttonFriend.name=PPB Friend", "PopupPause.m_buttonGacha.name=PPB Gacha", "PopupPause.m_buttonAchievement.name=PPB Achievement", "PopupPause.m_buttonRank.name=PPB Rank", "PopupPause.m_buttonClose.name=PRB Close" } },
        { "Prefab/Pack/Pack Landing", new[] { "PackLanding", "PackLanding.m_stars.Length=5",
            "PackLanding.m_buttonFishing.scriptWithMethodToInvoke=PackLanding", "PackLanding.m_buttonFishing.methodToInvoke=OnButtonFishing",
            "PackLanding.m_buttonReleaseFish.scriptWithMethodToInvoke=PackLanding", "PackLanding.m_buttonReleaseFish.methodToInvoke=OnButtonReleaseFish",
            // the item landing's touch, the photo share and the map (held by no field)
            "PackLanding.m_buttonTouch.scriptWithMethodToInvoke=PackLanding", "PackLanding.m_buttonTouch.methodToInvoke=OnButtonToucn", "PackLanding.m_btnFacebook.scriptWithMethodToInvoke=PackLanding", "PackLanding.m_btnFacebook.methodToInvoke=OnButtonFacebook",
            "Button Map/UIButtonScaleEx", "Button Map/UIButtonScaleEx.scriptWithMethodToInvoke=PackLanding", "Button Map/UIButtonScaleEx.methodToInvoke=OnButtonMap" } },
        { "Prefab/Pack/Pack Runaway", new[] { "PackRunaway", "PackRunaway.m_stars.Length=5" } },
        { "Prefab/Popup/Popup Landing", new[] { "PopupLanding", "PopupLanding.m_buttonOK.name=PopupLanding Button OK" } },
        { "Prefab/Popup/Popup Retry Fight", new[] { "PopupRetryFight", "PopupRetryFight.m_buttonRetry.name=PRF Button Retry", "PopupRetryFight.m_buttonClose.name=PRF Button Close" } },
        // the contest popup: its list's info panel is the popup's info panel
        // its rows' join and its info's buy; the ticket popup's game money button
        { "Prefab/Popup/Popup Competition", new[] { "PopupCompetition",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.CompetitionListItem.m_btnJoin.scriptWithMethodToInvoke=CompetitionListItem", "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.CompetitionListItem.m_btnJoin.methodToInvoke=OnBtnJoin",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_competitionInfo.m_btnBuy.scriptWithMethodToInvoke=CCompetitionInfo", "PopupCompetition.m_CompetitionList.CCompetitionList.m_competitionInfo.m_btnBuy.methodToInvoke=OnBtnBuy",
            "PopupCompetition.m_CompetitionInfo=CCompetitionInfo",
            // the list's view and its rows' size (a row's background, 560 by 100)
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_listCtrl.viewableArea=600,400",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.BG.PackedSprite.width=560", "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.BG.PackedSprite.height=100",
            // the list's tabs, a row's Details/Results and the list's X; the info's rules and X; the result panel (the popup's) and its X
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_btnTab1.scriptWithMethodToInvoke=CCompetitionList", "PopupCompetition.m_CompetitionList.CCompetitionList.m_btnTab1.methodToInvoke=OnBtnTab1",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_btnTab2.scriptWithMethodToInvoke=CCompetitionList", "PopupCompetition.m_CompetitionList.CCompetitionList.m_btnTab2.methodToInvoke=OnBtnTab2",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.CompetitionListItem.m_btnDetail.scriptWithMethodToInvoke=CompetitionListItem", "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.CompetitionListItem.m_btnDetail.methodToInvoke=OnBtnDetail",
            "Competition List/Btn X/UIButton", "Competition List/Btn X/UIButton.scriptWithMethodToInvoke=CCompetitionList", "Competition List/Btn X/UIButton.methodToInvoke=OnBtnX",
            "Competition List/Competition Info/Btn Show Rule/UIButton", "Competition List/Competition Info/Btn Show Rule/UIButton.scriptWithMethodToInvoke=CCompetitionInfo", "Competition List/Competition Info/Btn Show Rule/UIButton.methodToInvoke=OnBtnShowRule",
            "Competition List/Competition Info/Btn X/UIButton", "Competition List/Competition Info/Btn X/UIButton.scriptWithMethodToInvoke=CCompetitionInfo", "Competition List/Competition Info/Btn X/UIButton.methodToInvoke=OnBtnX",
            "PopupCompetition.m_CompetitionResult=CCompetitionResult",
            "Competition List/Competition Result/Btn X/UIButton", "Competition List/Competition Result/Btn X/UIButton.scriptWithMethodToInvoke=CCompetitionResult", "Competition List/Competition Result/Btn X/UIButton.methodToInvoke=OnBtnX",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_competitionResult.m_orderList.viewableArea=600,400" } },
        // the contest's rules and their X; the fishery's contest result: its X and its rows, whose user button visits the player
        { "Prefab/Popup/Popup Competition Rule", new[] { "CompetitionRule", "Btn X/UIButton", "Btn X/UIButton.scriptWithMethodToInvoke=CompetitionRule", "Btn X/UIButton.methodToInvoke=OnBtnX" } },
        { "Prefab/Popup/Popup Competition Result", new[] { "CCompetitionResult", "Btn X/UIButton", "Btn X/UIButton.scriptWithMethodToInvoke=CCompetitionResult", "Btn X/UIButton.methodToInvoke=OnBtnX",
            "Order List Item/UIListItem", "Order List Item/CompetitionResultOrderItem", "Order List Item/Btn User/UIButton",
            "Order List Item/Btn User/UIButton.scriptWithMethodToInvoke=CompetitionResultOrderItem", "Order List Item/Btn User/UIButton.methodToInvoke=OnBtnUser",
            "CCompetitionResult.m_objOrderListItem=CompetitionResultOrderItem", "CCompetitionResult.m_orderList.viewableArea=600,400" } },
        { "Prefab/Popup/Popup Buy Ticket", new[] { "CTicketBuyPopup", "CTicketBuyPopup.m_btnFish.scriptWithMethodToInvoke=CTicketBuyPopup", "CTicketBuyPopup.m_btnFish.methodToInvoke=OnBtnFish",
            "CTicketBuyPopup.m_btnCash.scriptWithMethodToInvoke=CTicketBuyPopup", "CTicketBuyPopup.m_btnCash.methodToInvoke=OnBtnCash" } },
        // the error popup's OK (an exception's "An unexpected error has occurred.")
        { "Prefab/Popup/Popup Error (Popup Basic)", new[] { "PopupError", "PopupError.m_buttonOK.scriptWithMethodToInvoke=PopupError", "PopupError.m_buttonOK.methodToInvoke=OnOK" } },
        // the message popup's X (a ticket's "Purchase complete."), which its Start hides, and its box, a button that stays shown and closes it as the X would
        { "Prefab/Popup/Popup Msg", new[] { "PopupMsg", "PopupMsg.m_btnX.scriptWithMethodToInvoke=PopupMsg", "PopupMsg.m_btnX.methodToInvoke=OnBtnX",
            "BG/UIButton", "BG/UIButton.scriptWithMethodToInvoke=PopupMsg", "BG/UIButton.methodToInvoke=OnBtnX" } },
        // the small message's OK (also a premium ticket's confirm)
        { "Prefab/Popup/Popup Common Small Msg", new[] { "PopupCommonSmallMsg", "PopupCommonSmallMsg.m_btnOK.UIButton.scriptWithMethodToInvoke=PopupCommonSmallMsg", "PopupCommonSmallMsg.m_btnOK.UIButton.methodToInvoke=OnBtnOK" } },
        // the characters' rod (the placeholder that stands for the equipped rod's model) with its named parts
        { "Prefab/Character/Boy_Prefab", new[] { "Player", "Rod Model/fish_position/", "Rod Model/line_position/" } },
        { "Prefab/Character/Girl_Prefab", new[] { "Player", "Rod Model/fish_position/", "Rod Model/line_position/" } },
        // the fishery's gadget: its mail button (held by no field) in the mail's part, which opens the mailbox
        { "Prefab/Pack/Pack Gadget", new[] { "PackGadget", "Mail Obj/Button Mail/UIButton", "Mail Obj/Button Mail/UIButton.scriptWithMethodToInvoke=PackGadget", "Mail Obj/Button Mail/UIButton.methodToInvoke=OnBtnMail" } },
        // the fishery's slot pack: its slots' marks, its buttons' names (the fishery routes on them) and its point book
        { "Prefab/Pack/Pack Slot Fighting", new[] { "PackSlotFighting", "Slots/Count/SpriteText", "Slots/Kind/PackedSprite", "Slots/Set/PackedSprite", "Slots/Mujehan/PackedSprite", "Slots/Gibon/PackedSprite", "Slots/Warning/PackedSprite",
            "PackSlotFighting.m_buttonOpen.name=PSF Button Open", "PackSlotFighting.m_buttonClose.name=PSF Button Close",
            // each slot's icon (an empty slot hides it, the slot stays shown)
            "Slots/Icon/SimpleSprite",
            "Button Point Book/UIButton", "Button Point Book/UIButton.scriptWithMethodToInvoke=PackSlotFighting", "Button Point Book/UIButton.methodToInvoke=OnButtonPointBook" }
            .Concat(Enumerable.Range(0, 12).Select(i => "PackSlotFighting.m_slots[" + i + "].UIButtonEx.name=PSF Button Slot " + i)).ToArray() },
        // the fishery's play popup (a failed catch, the pause): its buttons' methods on the fishery's GUIManager, which the popup gives them
        { "Prefab/Popup/Popup Play", new[] { "PopupPlay", "PopupPlay.m_ok.methodToInvoke=OnButtonOK", "PopupPlay.m_main.methodToInvoke=OnButtonMain",
            "PopupPlay.m_game.methodToInvoke=OnButtonGame", "PopupPlay.m_world.methodToInvoke=OnButtonWorld" } },
    };

    public static Dictionary<string, string> ReadSettings(string path)
    {
        var settings = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(path)) {
            string l = line.Trim();
            int eq = l.IndexOf('=');
            if (l.Length == 0 || l[0] == '#' || eq < 0) continue;
            settings[l.Substring(0, eq).Trim()] = l.Substring(eq + 1).Trim();
        }
        return settings;
    }

    // Fills the tables, sets the Caramel Controller prefab's values and loads the first scene. A start
    // behind the logo runs the logo scene's set-up (its Awake) first, as the logo scene leaves it.
    public static void Start(string scene, Dictionary<string, string> settings)
    {
        foreach (var s in Scenes) PlayerLoop.Scenes[s.Key] = s.Value;
        foreach (var p in Prefabs) PlayerLoop.Prefabs[p.Key] = p.Value;
        var controller = ((GameObject)Resources.Load("Prefab/Update/Caramel Controller")).GetComponent<CaramelController>();
        controller._serverZone = (CaramelController.ServerZone)Enum.Parse(typeof(CaramelController.ServerZone), settings["zone"]);
        foreach (CaramelController.Address a in Enum.GetValues(typeof(CaramelController.Address))) {
            string value;
            if (!settings.TryGetValue(a.ToString(), out value)) continue;
            controller.addresses[a] = value.Substring(0, value.LastIndexOf(':'));
            controller.ports[a] = Port(value);
        }
        foreach (var s in settings) if (s.Key.IndexOf('.') > 0) WWW.hosts[s.Key] = s.Value;
        Application.LoadLevel(FirstScene);
        PlayerLoop.Frame();
        if (scene != FirstScene) {
            PlayerLoop.Frame();
            Application.LoadLevel(scene);
        }
        PlayerLoop.Frame();
    }

    // One look at the screen on the way to the lobby, once a frame, as a player would look: true once
    // the lobby is shown. A new player meets the character selection: the player lets the prompt go,
    // taps the boy, then OK on the decision popup.
    public static bool AtLobby()
    {
        if (NetFish.instance != null && NetFish.instance.IsGameMainLoaded()) return true;
        var decision = (PopupCharacterDecision)UnityEngine.Object.FindObjectOfType(typeof(PopupCharacterDecision));
        if (decision != null && decision.IsShow()) Tap(decision.m_ok, "PCD OK");
        else if (PackCharacterSelect.IsExist() && !PackCharacterSelect.instance.m_UI.m_block && !PopupCharacterSelect.IsExist())
            Tap(PackCharacterSelect.instance.m_buttonBoy, "PCS Boy");
        return false;
    }

    // The player's finger: a tap on a control as EZ GUI delivers it when a touch hits the control's
    // collider, a press and then its release where it was pressed: a list row takes that as RELEASE (it
    // selects on a release without a drag), other controls as TAP. The control keeps its name: the game
    // tells its buttons apart by the names that the tables give them, as the prefabs do.
    public static bool Tap(AutoSpriteControlBase control, string label)
    {
        if (!Touchable(control)) return false;
        Console.WriteLine("[player] tap " + label);
        var ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS, active = true, isTap = true };
        control.OnInput(ref ptr);
        ptr = new POINTER_INFO { evt = control is IUIListObjectEx ? POINTER_INFO.INPUT_EVENT.RELEASE : POINTER_INFO.INPUT_EVENT.TAP, isTap = true };
        control.OnInput(ref ptr);
        return true;
    }

    public static bool Tap(ControlBase control, string label)
    {
        if (!Touchable(control)) return false;
        Console.WriteLine("[player] tap " + label);
        control.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS, active = true, isTap = true });
        control.OnInput(new POINTER_INFO { evt = control is IUIListObjectEx ? POINTER_INFO.INPUT_EVENT.RELEASE : POINTER_INFO.INPUT_EVENT.TAP, isTap = true });
        return true;
    }

    // The player types on the phone's keyboard and presses Done.
    public static void Type(TouchScreenKeyboard keyboard, string text)
    {
        Console.WriteLine("[player] types " + text);
        keyboard.text = text;
        keyboard.done = true;
    }

    // The player picks a picture (a PNG file) in the phone's gallery, or leaves it with none picked (null).
    public static bool Pick(string picture)
    {
        Console.WriteLine("[player] picks " + (picture ?? "nothing"));
        return CaramelActivity.Pick(picture);
    }

    // A tap on a control that looks for itself under the finger (a ray from its camera): the finger
    // rests on it until it has seen the press, then is lifted, and the control fires on the release.
    public static bool Tap(UIBoxCollider box, string label)
    {
        if (!Touchable(box)) return false;
        Console.WriteLine("[player] tap " + label);
        Press(box.collider);
        PlayerLoop.RunUntil(() => box.IsPress(), 1, 0);
        Release();
        PlayerLoop.Frame();
        return true;
    }

    public static void Press(Collider under) { Input.Press(new Vector3(Screen.width / 2, Screen.height / 2, 0), under); }
    public static void Release() { Input.Release(); }

    // A control the player can touch: active, its collider (if any) enabled, and not hidden (a list's row
    // outside its view area is hidden by the list's clipping).
    static bool Touchable(Component control)
    {
        Collider hit = control == null ? null : control.GetComponent<Collider>();
        return control != null && control.gameObject.activeInHierarchy && (hit == null || hit.enabled) && !Hidden(control);
    }

    static bool Hidden(Component control)
    {
        if (control is SpriteRoot) return ((SpriteRoot)control).IsHidden();
        if (control is UIListItemContainer) return ((UIListItemContainer)control).IsHidden();
        return false;
    }

    // What the start did, as the lobby shows it.
    public static string Summary()
    {
        NetUser me = GameGlobal.me;
        return "player " + me.m_user._number + ", " + (me.m_userInfo.nCharacterGender == 0 ? "boy" : "girl") + ", level " + me.m_userInfo.nLevel +
            ", money " + me.m_userInfo.llGameMoney + ", cash " + me.m_userInfo.llCashMoney + ", " + (me.m_itemListFish.Count + me.m_itemListFishConsume.Count + me.m_itemListGeneral.Count + me.m_itemListParts.Count + me.m_itemListEtc.Count) + " items in bags, " +
            Array.FindAll(me.m_itemSlot, i => i != null).Length + " equipped, " +
            Caramel.instance.friends.Count + " friends; master data: " + FishData.m_fishMasterDic.Count + " fish";
    }

    static int Port(string hostAndPort) { return int.Parse(hostAndPort.Substring(hostAndPort.LastIndexOf(':') + 1)); }

    // Player [scene] [--seconds N] [--settings FILE] [--no-server] [--guest]
    public static int Main(string[] args)
    {
        string scene = FirstScene, settingsPath = Path.Combine(AppContext.BaseDirectory, "player.settings");
        double seconds = 60;
        bool server = true;
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--seconds") seconds = double.Parse(args[++i]);
            else if (args[i] == "--settings") settingsPath = args[++i];
            else if (args[i] == "--no-server") server = false;
            else if (args[i] == "--guest") CaramelActivity.SignedIn = false;
            else scene = args[i];
        }
        var settings = ReadSettings(settingsPath);
        GameServer.Server game = null;
        if (server) {
            game = new GameServer.Server();
            game.Start(Port(settings["Server"]), Port(settings["LCS"]));
        }
        Start(scene, settings);
        string level = null;
        bool lobby = PlayerLoop.RunUntil(() => {
            if (level != Application.loadedLevelName) Console.WriteLine("[player] scene " + (level = Application.loadedLevelName));
            return AtLobby();
        }, seconds, 15);
        if (lobby) Console.WriteLine("[player] lobby: " + Summary());
        if (PlayerLoop.hasQuit) Console.WriteLine("[player] the game quit");
        if (game != null) game.Stop();
        // the player ends the process, whatever threads the game's scripts still run (SecValue's validator)
        Environment.Exit(0);
        return 0;
    }
}
