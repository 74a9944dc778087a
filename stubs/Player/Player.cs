// Stand-in for the Unity player: it does Unity's part and no more. It loads a scene by name through the
// engine stand-in, knows the scenes and prefabs whose scripts the engine cannot guess, applies the
// Caramel Controller prefab's settings, runs the player loop and prints the log. On the way to the lobby it
// taps through a new player's character selection, as a player would, and it ends at the lobby.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class UnityPlayer
{
    public const string FirstScene = "LogoRatingScene";

    // The world map: its islands' buttons, the key's, the contest's and the premium balloon's, and a spot card's join (and its join refused for a level too low).
    static readonly string[] WorldMap = {
        "WorldMap/CWorldMapScene",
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
    };

    // Scenes whose script has another name than the scene, or that hold more scripts ("Object/Script": the
    // script on a root object of that name, as the scene names it; "Object/Script.field=value": a value the
    // scene gives that script's inspector field).
    static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]> {
        { "NewWorldMapScene", WorldMap },
        { "newWorldMapScene", WorldMap },
        { "LoadFisheryScene", new[] { "LoadingFisheryScene" } },
        { "GamePlayScene", new[] { "GamePlayScene", "GameManager/GameManager", "GUIManager/GUIManager", "FisheryManager/FisheryManager", "FightingSystemManager/FightingSystemManager", "FightingSystemManager/FightingSystemManager.m_optCheckResult=true",
            // the HUD's cast, hook and grab buttons
            "GUIManager/GUIManager.m_playUI.m_buttonCasting.scriptWithMethodToInvoke=GUIManager", "GUIManager/GUIManager.m_playUI.m_buttonCasting.methodToInvoke=OnButtonCasting",
            "GUIManager/GUIManager.m_playUI.m_buttonHooking.scriptWithMethodToInvoke=GUIManager", "GUIManager/GUIManager.m_playUI.m_buttonHooking.methodToInvoke=OnButtonHooking",
            "GUIManager/GUIManager.m_playUI.m_buttonHit.scriptWithMethodToInvoke=GUIManager", "GUIManager/GUIManager.m_playUI.m_buttonHit.methodToInvoke=OnButtonHit", "FishManager/FishManager", "EnvironmentManager/EnvironmentManager", "EffectManager/EffectManager", "CFadeInOut/CFadeInOut" } },
        { "MakeItemScene", new[] { "CMakeItemScene" } },
        { "AquariumScene", new[] { "AquariumScene", "FishManager/FishManager", "FishManager/FishManager.isAquarium=true" } },
        { "DownloadScene", new[] { "DownloadScene", "CheckDownload" } },
        { "UnderTheSea", new[] { "UnderTheSea", "UTS_PlayerControl", "UTS_EnemyMgr", "UTS_ItemMgr" } },
    };

    // Prefabs whose scripts no caller asks for by GetComponent, or whose content the scripts look for:
    // "Child/Grandchild/Script" puts the script on every object of that path under the prefab (a
    // placeholder of an inspector field is named by its label: m_slots[i] are "Slots"), and
    // "Script.field=value" is a value the prefab gives that script's inspector field ("Script.field.member=value":
    // a member of what that field holds, as a button's name or the method it invokes on a script named by the value).
    static readonly Dictionary<string, string[]> Prefabs = new Dictionary<string, string[]> {
        { "Prefab/Update/Caramel Controller", new[] { "CaramelController", "NetFish" } },
        { "Prefab/Update/download", new[] { "DownloadScript" } },
        // the character selection and its decision popup: the names their buttons hold
        { "Prefab/Pack/Pack CharacterSelect", new[] { "PackCharacterSelect", "PackCharacterSelect.m_buttonBoy.name=PCS Boy", "PackCharacterSelect.m_buttonGirl.name=PCS Girl" } },
        { "Prefab/Popup/Popup Character Decision", new[] { "PopupCharacterDecision", "PopupCharacterDecision.m_ok.name=PCD OK", "PopupCharacterDecision.m_cancel.name=PCD Cancel" } },
        // the premium fisheries popup: its list row prefab (an inspector field) is a list item
        { "Prefab/Popup/Popup Special", new[] { "CSpecialPopup", "List Item/UIListItem" } },
        { "Prefab/ListItem/ListItem Gold", new[] { "ListItem_ItemGold" } },
        { "Prefab/ListItem/ListItem Cash", new[] { "ListItem_ItemCash" } },
        // the store's list and its rows (the list's row prefab: the store's inspector field, My Bag's load)
        { "Prefab/Pack/Pack Store", new[] { "PackStore", "List/Prefab Item/UIListItemEx", "List/Prefab Item/ListItem_ItemHorizon" } },
        { "Prefab/Pack/Pack StoreLevelUp", new[] { "PackStoreLevelUp", "List/Prefab Item/UIListItemEx", "List/Prefab Item/ListItem_ItemHorizon" } },
        { "Prefab/ListItem/ListItem Item Horizon", new[] { "UIListItemEx", "ListItem_ItemHorizon" } },
        { "Prefab/ListItem/ListItem StoneShop", new[] { "UIListItemContainerEx", "ListItem_StoneShop" } },
        // the friends pack's list rows (PackBuddy loads them by path)
        { "Prefab/CCO Buddy/ListItem Buddy", new[] { "UIListItemEx", "ListItemBuddy" } },
        { "Prefab/CCO Buddy/ListItem Rank", new[] { "UIListItemEx", "ListItemRank" } },
        { "Prefab/CCO Buddy/ListItem Add", new[] { "UIListItemEx", "ListItemAdd" } },
        { "Prefab/CCO Buddy/ListItem Buddy, Gift", new[] { "ListItemBuddyGift" } },
        { "Prefab/CCO Buddy/ListItem Buddy, News", new[] { "UIListItemEx", "ListItemBuddyNews" } },
        // the progress bars of enhancing, breaking and mixing, and the time they fill in
        { "Prefab/Popup/Popup Enhancing Progress", new[] { "PopupProgress", "PopupProgress.m_totalTime=1" } },
        { "Prefab/Popup/Popup Break Item Progress", new[] { "PopupProgress", "PopupProgress.m_totalTime=1" } },
        { "Prefab/Popup/Popup Mix Item Progress", new[] { "PopupProgress", "PopupProgress.m_totalTime=1" } },
        // the attendance popup's day slots, each with its count, check, comment and colour/gray icons (found by name)
        { "Prefab/Popup/Popup Attendance", new[] { "PopupAttendance", "Image Item/Count/SpriteText", "Image Item/Check/PackedSprite", "Image Item/Comment/PackedSprite", "Image Item/Gray/SimpleSprite", "Image Item/Color/SimpleSprite" } },
        // the equipment slots, each with its named marks that PackSlot looks up by name
        { "Prefab/Pack/Pack Slot", new[] { "PackSlot", "Slots/Count/SpriteText", "Slots/Set/PackedSprite", "Slots/Mujehan/PackedSprite", "Slots/Gibon/PackedSprite", "Slots/Require/PackedSprite" } },
        // the lobby's menu: its start button opens the world map
        { "Prefab/Pack/Pack GameMainMenu", new[] { "PackGameMainMenu", "PackGameMainMenu.m_buttonStart.name=PGMM Button Start" } },
        // the fishery's controls: the top menu's pause (and its close, the world map's way home) and the pause popup's exits, the landing's stars and its buttons, the two-button popup's buttons
        { "Prefab/Pack/Pack TopMenu", new[] { "PackTopMenu", "PackTopMenu.m_buttonPause.name=PTM Button Pause", "PackTopMenu.m_buttonClose.name=PTM Button Close" } },
        { "Prefab/Popup/Popup Pause", new[] { "PopupPause", "PopupPause.m_buttonWorld.name=PPB World", "PopupPause.m_buttonMain.name=PPB Main" } },
        { "Prefab/Pack/Pack Landing", new[] { "PackLanding", "PackLanding.m_stars.Length=5",
            "PackLanding.m_buttonFishing.scriptWithMethodToInvoke=PackLanding", "PackLanding.m_buttonFishing.methodToInvoke=OnButtonFishing",
            "PackLanding.m_buttonReleaseFish.scriptWithMethodToInvoke=PackLanding", "PackLanding.m_buttonReleaseFish.methodToInvoke=OnButtonReleaseFish" } },
        { "Prefab/Popup/Popup Landing", new[] { "PopupLanding", "PopupLanding.m_buttonOK.name=PopupLanding Button OK" } },
        { "Prefab/Popup/Popup Retry Fight", new[] { "PopupRetryFight", "PopupRetryFight.m_buttonRetry.name=PRF Button Retry", "PopupRetryFight.m_buttonClose.name=PRF Button Close" } },
        { "Prefab/Popup/Popup Basic M", new[] { "PopupBasicM", "PopupBasicM.m_buttonOK.name=PopupBasicM Button OK", "PopupBasicM.m_buttonClose.name=PopupBasicM Button Close",
            "PopupBasicM.m_buttonLeft.name=PopupBasicM Button Left", "PopupBasicM.m_buttonRight.name=PopupBasicM Button Right" } },
        // the contest popup: its list's info panel is the popup's info panel
        // its rows' join and its info's buy; the ticket popup's game money button
        { "Prefab/Popup/Popup Competition", new[] { "PopupCompetition",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.CompetitionListItem.m_btnJoin.scriptWithMethodToInvoke=CompetitionListItem", "PopupCompetition.m_CompetitionList.CCompetitionList.m_listItem.CompetitionListItem.m_btnJoin.methodToInvoke=OnBtnJoin",
            "PopupCompetition.m_CompetitionList.CCompetitionList.m_competitionInfo.m_btnBuy.scriptWithMethodToInvoke=CCompetitionInfo", "PopupCompetition.m_CompetitionList.CCompetitionList.m_competitionInfo.m_btnBuy.methodToInvoke=OnBtnBuy",
            "PopupCompetition.m_CompetitionInfo=CCompetitionInfo" } },
        { "Prefab/Popup/Popup Buy Ticket", new[] { "CTicketBuyPopup", "CTicketBuyPopup.m_btnFish.scriptWithMethodToInvoke=CTicketBuyPopup", "CTicketBuyPopup.m_btnFish.methodToInvoke=OnBtnFish",
            "CTicketBuyPopup.m_btnCash.scriptWithMethodToInvoke=CTicketBuyPopup", "CTicketBuyPopup.m_btnCash.methodToInvoke=OnBtnCash" } },
        // a quest's popup: its OK (a key quest offered from the world map is accepted with it)
        { "Prefab/Popup/Popup Quest Content", new[] { "PopupQuestContent", "PopupQuestContent.m_btnOK.scriptWithMethodToInvoke=PopupQuestContent", "PopupQuestContent.m_btnOK.methodToInvoke=OnBtnOK" } },
        // the message popup's X (a ticket's "Purchase complete.")
        { "Prefab/Popup/Popup Msg", new[] { "PopupMsg", "PopupMsg.m_btnX.scriptWithMethodToInvoke=PopupMsg", "PopupMsg.m_btnX.methodToInvoke=OnBtnX" } },
        // the small message's OK (also a premium ticket's confirm)
        { "Prefab/Popup/Popup Common Small Msg", new[] { "PopupCommonSmallMsg", "PopupCommonSmallMsg.m_btnOK.UIButton.scriptWithMethodToInvoke=PopupCommonSmallMsg", "PopupCommonSmallMsg.m_btnOK.UIButton.methodToInvoke=OnBtnOK" } },
        // the characters' rod (the placeholder that stands for the equipped rod's model) with its named parts
        { "Prefab/Character/Boy_Prefab", new[] { "Player", "Rod Model/fish_position/", "Rod Model/line_position/" } },
        { "Prefab/Character/Girl_Prefab", new[] { "Player", "Rod Model/fish_position/", "Rod Model/line_position/" } },
        { "Prefab/Pack/Pack Slot Fighting", new[] { "PackSlotFighting", "Slots/Count/SpriteText", "Slots/Kind/PackedSprite", "Slots/Set/PackedSprite", "Slots/Mujehan/PackedSprite", "Slots/Gibon/PackedSprite", "Slots/Warning/PackedSprite" } },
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

    static bool Touchable(Component control)
    {
        Collider hit = control == null ? null : control.GetComponent<Collider>();
        return control != null && control.gameObject.activeInHierarchy && (hit == null || hit.enabled);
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

    // Player [scene] [--seconds N] [--settings FILE] [--no-server]
    public static int Main(string[] args)
    {
        string scene = FirstScene, settingsPath = Path.Combine(AppContext.BaseDirectory, "player.settings");
        double seconds = 60;
        bool server = true;
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--seconds") seconds = double.Parse(args[++i]);
            else if (args[i] == "--settings") settingsPath = args[++i];
            else if (args[i] == "--no-server") server = false;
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
