using UnityEngine;
using Xunit;

// The tutorial: TutorialManager's tour and its progress in PlayerPrefs, PopupTutorial's pages.
[Collection("game")]
public class TutorialTests
{
    readonly GameSession game;
    public TutorialTests(GameSession game) { this.game = game; game.Ready(); }

    // The tour's progress is kept in PlayerPrefs TutorialLevel and read back by the manager at the next start: a
    // finished tour (100) stays finished, an unfinished one (3) starts over at 1.
    [Fact]
    public void TheToursProgressIsSavedAndAnUnfinishedTourStartsOver()
    {
        Assert.True(LobbySteps.Lobby(game));
        int level = TutorialManager.m_tutorialLevel;
        bool saved = PlayerPrefs.HasKey("TutorialLevel");
        int stored = PlayerPrefs.GetInt("TutorialLevel");
        try
        {
            TutorialManager.SaveTutorialLevel(100);
            Assert.Equal(100, PlayerPrefs.GetInt("TutorialLevel"));
            TutorialManager.LoadTutorialLevel();
            Assert.True(TutorialManager.IsTutorialCompleted());
            Assert.False(TutorialManager.IsMainTutorialing());
            PlayerPrefs.SetInt("TutorialLevel", 3);
            TutorialManager.LoadTutorialLevel();
            Assert.Equal(1, TutorialManager.m_tutorialLevel);
            Assert.True(TutorialManager.IsMainTutorialing());
        }
        finally
        {
            TutorialManager.m_tutorialLevel = level;
            if (saved) PlayerPrefs.SetInt("TutorialLevel", stored); else PlayerPrefs.DeleteKey("TutorialLevel");
        }
    }

    // A new player (a new account on a device that never saw the tour) reaches the lobby; once the start-up
    // popups (the visit gift, the attendance) are tapped away the guide starts the tour: the lobby's Start it
    // points at opens the world map, the shore and the beach's join the fishery; there the cast button twice, the
    // hook on the bite, each page's Next and the hits it points at, and a fight won end the tour (its end popup).
    [Fact]
    public void ANewPlayersTourIsTappedThroughToItsEnd()
    {
        ulong user = CaramelActivity.UserNumber;
        int level = TutorialManager.m_tutorialLevel, stored = PlayerPrefs.GetInt("TutorialLevel", -1);
        try
        {
            CaramelActivity.UserNumber = 1000077;
            PlayerPrefs.DeleteKey("TutorialLevel");
            PlayerLoop.Reset();
            game.Ready();
            TutorialManager tour = TutorialManager.instance;
            Assert.NotNull(tour);
            // the start-up popups: the visit gift's OK
            Assert.True(game.Run(() => PopupVisitIncentive.IsExist(), 10));
            WorldMapSteps.Tap(game, PopupVisitIncentive.GetInstance().m_buttonOK, "OK");
            // and the attendance's reward
            Assert.True(game.Run(() => PopupAttendance.IsExist(), 10));
            WorldMapSteps.Tap(game, PopupAttendance.GetInstance().m_buttonGetNow, "Get Now");
            Assert.True(game.Run(() => tour.m_guidePopup.gameObject.active, 10));
            Assert.Equal(1, TutorialManager.m_tutorialLevel);
            // the first page's arrow over the lobby's Start, and the hole that leaves only Start to tap
            Transform start = PackGameMainMenu.instance.m_buttonStart.transform;
            Assert.True(tour.m_arrow1Obj.active);
            Assert.Equal(start.position + new Vector3(0, 25f, -10f), tour.m_arrow1Obj.transform.position);
            Assert.True(tour.m_holeCollider.gameObject.active);
            WorldMapSteps.Tap(game, PackGameMainMenu.instance.m_buttonStart, "PGMM Button Start");
            Assert.True(game.Run(() => WorldMapSteps.OnMap && CWorldMapScene.GetInstance() != null, 30));
            Assert.True(game.Run(() => TutorialManager.m_tutorialLevel == 2, 10));   // once the map's data has come
            // the shore it points at, then the beach's join: the fishery, where the casting lesson starts
            CWorldMapScene map = CWorldMapScene.GetInstance();
            Assert.True(game.Run(() => WorldMapData.m_lstWorldMapFisheryInfo.Count > 0 && QuestData.m_lstMainQuestProgressInfo.Count > 0, 30));
            PointData point = WorldMapSteps.Spot(game, map, map.m_Region1, 103);
            Assert.True(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.SHORE_POINT));
            WorldMapSteps.Tap(game, point.m_btnJoin.GetComponent<UIButton>(), "Join");
            WorldMapSteps.InFishery(game);
            Assert.Equal(3, TutorialManager.m_tutorialLevel);
            Assert.True(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_START));
            // the cast button twice, each after the guide's Next; then the hook on the bite
            PlayUI ui = GUIManager.GetInstance().m_playUI;
            Next(tour);
            Assert.True(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN1_WAIT));
            WorldMapSteps.Tap(game, ui.m_buttonCasting, "Cast");
            Next(tour);
            Assert.True(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_CASTING_BTN2_WAIT));
            WorldMapSteps.Tap(game, ui.m_buttonCasting, "Cast");
            Assert.True(game.Run(() => TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_NIBBLING), 30));
            Next(tour);
            Assert.True(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_WAIT));
            WorldMapSteps.Tap(game, ui.m_buttonHooking, "Hook");
            Assert.True(game.Run(() => TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.GAMEPLAY_HOOKING_DONE), 10));
            // the fight's lesson: Next on each page and the hit where it points, then a fight of the player's own
            Assert.True(game.Run(() => {
                if (tour.m_guidePopup.m_btnOK.gameObject.active) UnityPlayer.Tap(tour.m_guidePopup.m_btnOK, "Next");
                else if (TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.ATTACK_SUCCESS_WAIT) || TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.ATTACK_FAIL_WAIT))
                    UnityPlayer.Tap(ui.m_buttonHit, "Hit");
                return TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.PLAY_START); }, 120));
            WorldMapSteps.Fight(game);
            Assert.True(game.Run(() => TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.PLAY_SUCCESS), 15));
            Next(tour);
            Assert.Equal(10, TutorialManager.m_tutorialLevel);
            WorldMapSteps.Tap(game, PopupBasicS.GetInstance().m_buttonOK, "OK");
            Assert.False(PopupBasicS.IsExist());
        }
        finally
        {
            CaramelActivity.UserNumber = user;
            TutorialManager.m_tutorialLevel = level;
            if (stored >= 0) PlayerPrefs.SetInt("TutorialLevel", stored); else PlayerPrefs.DeleteKey("TutorialLevel");
            PlayerLoop.Reset();
        }
    }

    // Options "Tutorial" shows the casting help pages; Next turns them to the last, where, opened from the
    // options, the "don't show again" tick is not offered and not saved; X closes the pages.
    [Fact]
    public void TheHelpPagesFromTheOptionsTurnAndTheirTickIsNotSaved()
    {
        Assert.True(LobbySteps.Lobby(game));
        PopupOption options = LobbySteps.Options(game);
        Assert.True(Tap(options.m_btnTutorial, "Tutorial"));
        Assert.True(PopupTutorial.IsExist());
        PopupTutorial help = PopupTutorial.GetInstance();
        game.Run(() => false, 0.1);
        Assert.True(help.m_btnPrevious.IsHidden());
        for (int i = 0; i < 3; i++) Assert.True(Tap(help.m_btnNext, "Next"));
        Assert.True(help.m_btnNext.IsHidden());
        Assert.False(help.m_btnCheck.IsHidden());
        Assert.False(help.m_checkGroup.active);
        PlayerPrefs.SetInt("TutorialCasting", 0);
        Assert.True(Tap(help.m_btnCheck, "Check"));
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialCasting"));
        Assert.True(Tap(help.m_btnX, "X"));
        Assert.False(PopupTutorial.IsExist());
        Assert.True(Tap(LobbySteps.Button(options, "POP Button X"), "X"));
        Assert.True(LobbySteps.Lobby(game));
    }

    // a tap, and the frames in which the button's handler runs
    bool Tap(AutoSpriteControlBase control, string label)
    {
        bool tapped = UnityPlayer.Tap(control, label);
        game.Run(() => false, 0.1);
        return tapped;
    }

    // the guide's Next once it blinks, and the frames until she has gone down and the tour's next step is on
    void Next(TutorialManager tour)
    {
        TUTORIAL_TOUCH_POINT step = tour.m_touchPoint;
        Assert.True(game.Run(() => tour.m_guidePopup.m_btnOK.gameObject.active, 10));
        Assert.True(UnityPlayer.Tap(tour.m_guidePopup.m_btnOK, "Next"));
        Assert.True(game.Run(() => !tour.m_guidePopup.gameObject.active && tour.m_touchPoint != step, 5));
    }
}
