using System.Linq;
using UnityEngine;
using Xunit;

// Issue 9, J6: fishing at spot 103 from the world map, with the fishery's pack downloaded as the game does.
[Collection("game")]
public class Jobs9Fishing
{
    readonly GameSession game;
    public Jobs9Fishing(GameSession game) { this.game = game; game.Ready(); }

    // World map -> spot 103 -> its download -> GamePlayScene; the cast (GUIManager.CastingStart) gets the
    // server's fish, the hook is tapped on the bite, the grab tapped over a note wins the fight, and the
    // landing puts the catch in the fish tank and the fishing log with its experience.
    [Fact]
    public void CastFightsAndLandsAFish()
    {
        // the downloader is made at DownloadScene, as after the logo
        if (DownloadManager.dwScript == null || !DownloadManager.dwScript.downloadCompleted)
        {
            Application.LoadLevel("DownloadScene");
            Assert.True(game.Run(() => Application.loadedLevelName == "GameMainScene" && DownloadManager.dwScript != null && DownloadManager.dwScript.downloadCompleted, 30));
        }
        CWorldMapScene map = Jobs9.WorldMap(game);
        map.SendMessage("OnBtnRegion1");
        PointData beach = map.m_pointPopup.GetComponentsInChildren<PointData>().First(s => Jobs9.Field<_FISHING_FisheryPointMastInfo>(s, "m_pointMast").nFisheryId == 103);
        beach.SendMessage("OnBtnGoFish");
        Assert.True(game.Run(() => Application.loadedLevelName == "GamePlayScene" && FightingSystemManager.GetInstance() != null
            && FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Ready, 30));

        _FISHING_UserInfo me = GameGlobal.me.m_userInfo;
        int tank = me.lstFishTank.Count, log = me.lstFishingLogInfo.Count;
        uint level = me.nLevel, ep = me.nEP;
        GUIManager.GetInstance().CastingStart(true);
        bool hooked = false;
        Assert.True(game.Run(() => {
            eFightingState s = FightingSystemManager.GetInstance().GetFightingState();
            if (s == eFightingState.Biting && !hooked) { hooked = true; GUIManager.GetInstance().SendMessage("OnButtonHooking"); }
            if (s == eFightingState.Fighting && OverANote()) GUIManager.GetInstance().SendMessage("OnButtonHit");
            return s == eFightingState.Result; }, 60));

        Assert.True(game.Run(() => me.lstFishTank.Count == tank + 1, 15));
        _CatchedFishInfo caught = me.lstFishTank.Last.Value.fishInfo;
        Assert.Equal(103, caught.nFisheryId);
        Assert.Contains(GUIManager.GetInstance().cashedLandingMsg.nFishId, RegionData.GetFisheryPoint(103).vecFishId);
        Assert.Equal(log + 1, me.lstFishingLogInfo.Count);
        Assert.True(me.nLevel > level || me.nEP > ep);
        Jobs9.Leave(game);
    }

    // the moving grab stands over an active note's box, well inside its good zone: when a player taps
    static bool OverANote()
    {
        TargetUI t = GUIManager.GetInstance().m_targetUI;
        if (!t.m_isMovingGrab || t.m_currTargetIndex < 0 || t.m_currTargetIndex >= t.m_noteActive.Length || t.m_noteActive[t.m_currTargetIndex] <= 0) return false;
        Vector3 box = (Vector3)typeof(TargetUI).GetMethod("GetNoteBoxPosition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(t, new object[] { t.m_currTargetIndex });
        return Mathf.Abs(box.x - t.m_grabUpFish.transform.localPosition.x) < 20;
    }
}
