/*
 * Plays the landing cut scene after a fish is caught, then hands off to the result screen.
 * LandingStart begins a chain of screen fades. Before each fade, the code gives CFadeInOut this
 * component and the name of the next step. LandingFadeInDone poses the player and the caught fish
 * on the rod and switches to the landing camera. LandingFadeOutDone plays the catch sounds and
 * starts a standby timer. Update ends the scene on a touch or a timer timeout by fading into
 * SplashEffectEnd, which opens CutSceneLandingResult; ChangeToMainCamera or Finished later undo
 * the posing with the values cached here.
 */
using UnityEngine;
using System.Collections;

public class CutSceneLanding : MonoBehaviour
{
    //CutScene 도중에 사라지는 문제와 인덱스(ID) 갱신 문제로 인해 캐쉬를 함
    private FishAI landingFish;  //낚은 FishAI
    private string landingFishPrefabName;   //물고기 ID와 prefab을 일치시키는 방법을 의뢰하기 위해서
    /// <summary>
    /// Player model pose saved in LandingFadeInDone before the model is reset, and written back in
    /// MainCameraFadeInDone or Finished.
    /// </summary>
    private Quaternion cashedPlayerRotation;
    private Vector3 cashedPlayerPosition;
    private Vector3 cashedFishScale; //캐쉬를 해놓지 않으면 복구를 시키지 못하는 문제가 있어서 캐쉬
    /// <summary>
    /// True only while the scene waits for a touch or the timer: it is set at the end of
    /// LandingFadeOutDone and cleared by the first touch, so one touch is handled once.
    /// </summary>
    private bool isStartedCutSceneLanding = false;  //컷씬이 시작되는 플래그 (2014.10.16)
    /// <summary>
    /// Set by SplashEffect, so a touch cannot start a second splash after the timer has already
    /// started one.
    /// </summary>
    private bool isCutSceneEnd = false;             //화면 클릭으로 넘어갈 때 오류 방지
    /// <summary>
    /// Upper bound for the fish's uniform scale during the scene, e.g. a fish at scale 5 is shown
    /// at 3; the original scale is put back in RestoreLandingFish.
    /// </summary>
    private const float landinfFishMaxScale = 3.0f;         //컷씬 물고기 제한 스케일
    /// <summary>
    /// How long LandingFadeOutDone waits for a touch before the scene ends by itself: 1.5 s, or 3 s
    /// when the fish isBig.
    /// </summary>
    private const float lifeTimeCutScene = 1.5f;    //컷씬 생존 시간
    private const float lifeTimeCutSceneBig = 3.0f; //컷씬 생존 시간(빅 피시)

    public float distanceFromPlayer = 1.0f; //컷씬 낚시 루어의 위치
    public float heightOfFish = -2.0f; //낙시한 위치로부터 물고기의 높이
    public Vector3 moveBy = new Vector3(0.0f, 3.0f, 0.0f);  //이동치
    public float moveTime = 4.0f;   //이동 시간

    /// <summary>
    /// Standby timer started in LandingFadeOutDone and polled in Update.
    /// </summary>
    CElapse timerForCutScene = new CElapse();


    #region LifeCycle
    /// <summary>
    /// Start : initialize this value in the first frame
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// DoReady : called from GameManager when the scene is ready
    /// </summary>
    public void DoReady()
    {
    }

    /// <summary>
    /// Update : called once per frame
    /// </summary>
    void Update()
    {
        // Neither touches nor the timer are checked while updates are globally disabled.
        if (Global.isUpdateDisable) {
            return;
        }

        // Touch path: the flag is cleared first, so only the first frame with a touch is handled,
        // and the timer is stopped so the else branch cannot start another splash on a later
        // frame.
        if (isStartedCutSceneLanding && Input.touchCount > 0) {
            isStartedCutSceneLanding = false;

            //< 터치를 인식하면 1.5초 타이머 멈춤. 그런뒤 스플레쉬 이펙트가 나옴 2014.10.16
            if (timerForCutScene.IsActive()) {
                timerForCutScene.Stop();
            }
            // Skipped when the timer path has already ended the scene.
            if (!isCutSceneEnd) {
                StartCoroutine("SplashEffect");
            }
        }
        else {
            // Timeout path, reached on frames without a touch or after the flag is cleared;
            // stopping the timer makes it fire only once.
            if (timerForCutScene.IsActive() && timerForCutScene.IsTriggered()) {
                timerForCutScene.Stop();
                StartCoroutine("SplashEffect");
            }
        }
    }

    /// <summary>
    /// Release : release this server(scene)
    /// </summary>
    public void Release()
    {
        // Finished returns early once this is null.
        landingFish = null;
    }
    #endregion

    /// <summary>
    /// LandingStart : start landing
    /// </summary>
    public void LandingStart()
    {
        // Both flags are reset, so touches are ignored until LandingFadeOutDone and a leftover
        // isCutSceneEnd from the previous catch does not block the splash.
        isStartedCutSceneLanding = false;
        isCutSceneEnd = false;
        GameManager.GetInstance().fishingLine.SetActive(false);
        GameManager.GetInstance().PlayFisheryBGM();
        EffectManager.GetInstance().SetTrail(false);
        StartCoroutine("ChangeToLandingCamera");
    }

    /// <summary>
    /// Takes the fish currently fighting from FishManager and prepares it for the scene; returns
    /// false when there is none.
    /// </summary>
    private bool CreateLandingFish()
    {
        landingFish = FishManager.GetInstance().GetFightingFish();
        if (landingFish == null) {
            return false;
        }

        //< 보스 몬스터 낚시 실패 후 cutscene에서 물고기가 보이지 않는 버그 수정
        if (!landingFish.gameObject.active) {
            landingFish.gameObject.SetActiveRecursively(true);
        }
        //> 보스 몬스터 낚시 실패 후 cutscene에서 물고기가 보이지 않는 버그 수정

        cashedFishScale = landingFish.transform.localScale;
        landingFish.isStop = true;
        landingFish.SetActive(true);
        landingFish.ShowMesh(true);
        // Only the x component is compared, but the clamp is applied to all three axes.
        if (landingFish.transform.localScale.x > landinfFishMaxScale) {
            landingFish.transform.localScale = new Vector3(landinfFishMaxScale, landinfFishMaxScale, landinfFishMaxScale);
        }
        landingFish.AnimationPlay("idle");
        Animation fishAnimation = landingFish.animationTarget;
        if (fishAnimation != null) {
            // Speed 0 with time at the clip's length holds idle on its last frame;
            // RestoreLandingFish sets the speed back to 1.
            fishAnimation["idle"].speed = 0.0f;
            fishAnimation["idle"].time = fishAnimation["idle"].length;
        }
        return true;
    }

    /// <summary>
    /// Undoes the scale clamp and the frozen idle. It is used by SplashEffectEnd,
    /// MainCameraFadeInDone and Finished, so landingFish and its animationTarget must be set.
    /// </summary>
    private void RestoreLandingFish()
    {
        landingFish.transform.localScale = cashedFishScale;
        Animation fishAnimation = landingFish.animationTarget;
        fishAnimation["idle"].speed = 1.0f;
    }

    private IEnumerator ChangeToLandingCamera()
    {
        // The script and method pair is written before the fade starts and is overwritten before
        // every later fade, so only the latest registration counts.
        CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
        CFadeInOut.GetInstance().m_methodToInvokeEnd = "LandingFadeInDone";
        CFadeInOut.FadeIn();
        yield return null;
    }

    public void LandingFadeInDone()
    {
        Player player = GameManager.GetInstance().player;
        player.StopRotateFightingAnimation();
        // Cached before the model is moved to local (0, 0, 1) with identity rotation.
        cashedPlayerRotation = player.GetPlayerModelTransform().localRotation;
        cashedPlayerPosition = player.GetPlayerModelTransform().localPosition;
        player.GetPlayerModelTransform().localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
        player.GetPlayerModelTransform().localPosition = new Vector3(0.0f, 0.0f, 1.0f);
        CreateLandingFish();
        FishingRod fishingRod = GameManager.GetInstance().GetPlayer().m_rodModel.GetComponent<FishingRod>();
        // Parented to the rod's fishPosition so the fish follows the rod, with local position and
        // angles zeroed so it sits on that anchor.
        landingFish.transform.parent = fishingRod.fishPosition.transform;
        landingFish.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        landingFish.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 mouthPosition = landingFish.mouth.transform.localPosition;
        // Distance of the mouth from the fish's origin: a mouth at local (0, 0.3, 0.4) gives 0.5,
        // and iTween moves the fish 0.5 backward along its forward axis over 0.1 s.
        float offsetY = mouthPosition.magnitude;
        Vector3 mouthMoveByDir = landingFish.transform.forward * -offsetY;
        iTween.MoveBy(landingFish.gameObject, mouthMoveByDir, 0.1f);
        // Final yaw depends on size: 82 degrees for big fish, 77 otherwise.
        if (landingFish.isBig) {
            landingFish.transform.localEulerAngles = new Vector3(0.0f, 82.0f, 0.0f);
        }
        else {
            landingFish.transform.localEulerAngles = new Vector3(0.0f, 77.0f, 0.0f);
        }
        GUIManager.GetInstance().SetState(eGUIState.eCutScene);
        player.AnimationStop();

        // 원래는 슬랙만 했지만 캐스팅용(혹은 입갯짓 애니메이션용) 뎀프가 추가되어서 각각처리하도록 수정
        player.AnimationStopRod();

        // Boss fish always pass true; other fish pass their own isBig.
        if (FishManager.GetInstance().IsBossFish()) {
            player.Landing_Success(true);
        }
        else {
            player.Landing_Success(landingFish.isBig);
        }
        
        // Rendering switches from the main camera to the current landing camera before the next
        // fade starts.
        GameObject landingCamera = GameManager.GetInstance().GetCurrentLandingCamera();
        GameManager.GetInstance().mainCamera.gameObject.SetActiveRecursively(false);
        landingCamera.gameObject.SetActiveRecursively(true);
        CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
        CFadeInOut.GetInstance().m_methodToInvokeEnd = "LandingFadeOutDone";
        CFadeInOut.FadeOut();
        // Runs alongside the fade; the landing effect appears one second later at a fixed world
        // position.
        StartCoroutine("LandingEffect");
    }

    private IEnumerator LandingEffect()
    {
        yield return new WaitForSeconds(1.0f);
        EffectManager.GetInstance().PlayEffect(eEffectType.eFishLanding, new Vector3(0.74f, 1f, 2.35f));
    }

    public void LandingFadeOutDone()
    {
        if (FishManager.GetInstance().IsBossFish()) {
            SoundManager.GetInstance().Play("fish_success_boss", false, false, false);

        } else {
            SoundManager.GetInstance().Play("fish_success", false, false, false);
        }

        // Unity's integer Random.Range excludes the upper bound, so the index is 1 to 4, e.g. 3
        // gives fish_vo_m_success3 for a male character; any other gender value uses the w set.
        int voiceIndex = UnityEngine.Random.Range(1, 5);
        string voiceSoundID;
        if (GameGlobal.me.m_userInfo.nCharacterGender == (int)eGender.MALE) {
            voiceSoundID = "fish_vo_m_success" + voiceIndex.ToString();
        }
        else {
            voiceSoundID = "fish_vo_w_success" + voiceIndex.ToString();
        }

        SoundManager.GetInstance().Play(voiceSoundID, false, false, false);

        //< 터치 대기시작
        if (timerForCutScene.IsActive()) {
            timerForCutScene.Stop();
        }

        // The flag is set only after the timer starts, and that is what lets Update begin
        // accepting a touch.
        float standbyTime = lifeTimeCutScene;
        if (landingFish.isBig) {
            standbyTime = lifeTimeCutSceneBig;
        }

        timerForCutScene.Start(standbyTime);
        isStartedCutSceneLanding = true;
    }

    public void ChangeToMainCamera()
    {
        StartCoroutine("_changeToMainCamera");
    }

    /// <summary>
    /// Fades in and continues in MainCameraFadeInDone.
    /// </summary>
    private IEnumerator _changeToMainCamera()
    {
        CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
        CFadeInOut.GetInstance().m_methodToInvokeEnd = "MainCameraFadeInDone";
        CFadeInOut.FadeIn();
        yield return null;
    }

    public void MainCameraFadeInDone()
    {
        // The fish is returned from the rod to FishManager before its scale is restored, then
        // hidden and released by FishManager.
        landingFish.transform.parent = FishManager.GetInstance().transform;
        RestoreLandingFish();
        landingFish.SetActive(false);
        FishManager.GetInstance().ReleaseFightingFish();
        Player player = GameManager.GetInstance().player;
        // Restores the pose cached in LandingFadeInDone.
        player.GetPlayerModelTransform().localRotation = cashedPlayerRotation;
        player.GetPlayerModelTransform().localPosition = cashedPlayerPosition;
        player.IdleNew();
        FishingRod fishingRod = GameManager.GetInstance().GetPlayer().m_rodModel.GetComponent<FishingRod>();
        if (fishingRod.lineMeshObject != null) {
            fishingRod.lineMeshObject.SetActiveRecursively(false);
        }
        GameManager.GetInstance().mainCamera.gameObject.SetActiveRecursively(true);
        GameObject landingCamera = GameManager.GetInstance().GetCurrentLandingCamera();
        landingCamera.gameObject.SetActiveRecursively(false);
        // Also closes the result screen, which restores the fish scale and fishing line set by
        // CutSceneLandingResult.
        GameManager.GetInstance().cutSceneLandingResult.LandingResultEnd();
        GUIManager.GetInstance().SetState(eGUIState.eReady);

        //< 2014.09.19 - 터치 이어 잇기를 성공할시에 파티클이 남아 있는 현상 수정 (스플레쉬 중단)
        EffectManager.GetInstance().StopEffect(eEffectType.eFishLanding);

        // Last fade of the sequence; MainCameraFadeIOutDone then deactivates this object.
        CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
        CFadeInOut.GetInstance().m_methodToInvokeEnd = "MainCameraFadeIOutDone";
        CFadeInOut.FadeOut();
    }

    /// <summary>
    /// 컷씬 강제 종료시 물고기, 플레이어, 카메라를 복구함. 2014. 09. 23
    /// </summary>
    public void Finished()
    {
        // Forced teardown: the same restore steps as MainCameraFadeInDone without fades or a GUI
        // state change. It returns early when FishManager, the fish, the player or the rod
        // component is missing, and steps done before that return stay done.
        if (FishManager.GetInstance() == null) {    //< 2014.09.19 - 씬 넘어가자마자 뒤로가기 버튼을 누르면 크래시 수정
            return;
        }

        if (landingFish == null) {                  //< 2014.09.19 - 뒤로가기 버튼 누르면 null로 변경되는 현상 수정
            return;
        }
        landingFish.transform.parent = FishManager.GetInstance().transform;
        RestoreLandingFish();
        landingFish.SetActive(false);
        FishManager.GetInstance().ReleaseFightingFish();

        Player player = GameManager.GetInstance().player;
        if (player == null) {
            return;
        }

        player.GetPlayerModelTransform().localRotation = cashedPlayerRotation;
        player.GetPlayerModelTransform().localPosition = cashedPlayerPosition;
        player.IdleNew();

        FishingRod fishingRod = GameManager.GetInstance().GetPlayer().m_rodModel.GetComponent<FishingRod>();
        if (fishingRod == null) {
            return;
        }

        if (fishingRod.lineMeshObject != null) {
            fishingRod.lineMeshObject.SetActiveRecursively(false);
        }

        GameManager.GetInstance().mainCamera.gameObject.SetActiveRecursively(true);
        GameObject landingCamera = GameManager.GetInstance().GetCurrentLandingCamera();
        landingCamera.gameObject.SetActiveRecursively(false);
        GameManager.GetInstance().cutSceneLandingResult.LandingResultEnd();

        EffectManager.GetInstance().StopEffect(eEffectType.eFishLanding);
    }

    public void MainCameraFadeIOutDone()
    {
        // Deactivates this GameObject and its children, ending the sequence.
        this.gameObject.SetActiveRecursively(false);
    }

    private IEnumerator SplashEffect()
    {
        // Set first, so a touch arriving during the fade cannot start another splash.
        isCutSceneEnd = true;
        CFadeInOut.GetInstance().m_scriptToInvokeEnd = this;
        CFadeInOut.GetInstance().m_methodToInvokeEnd = "SplashEffectEnd";
        CFadeInOut.FadeOut();
        yield return null;
    }

    private void SplashEffectEnd()
    {
        // Scale is restored before LandingResultStart picks its display slot from the fighting
        // fish's scale, so the slot follows the fish's own size and not the 3.0 clamp.
        RestoreLandingFish();
        GameManager.GetInstance().GetPlayer().IdleNew();
        GameManager.GetInstance().cutSceneLandingResult.gameObject.SetActiveRecursively(true);
        GameManager.GetInstance().cutSceneLandingResult.LandingResultStart();
    }
}
