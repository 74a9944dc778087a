/*
 * Shows the caught fish on the landing result screen and undoes that setup afterward.
 * LandingResultStart moves the fighting fish to one of six preset positions chosen by its scale
 * and shrinks it to a matching display scale. It then poses the fish through
 * SetLandingFishPosition, hands it to the touch gesture, and redirects the shared fishing line to
 * lineStartPoint at a thinner width. Last, it switches to this screen's two cameras.
 * LandingResultEnd restores the fish scale, line width and line start point cached by
 * LandingResultStart, then turns off the cameras and this object.
 */
using UnityEngine;

public class CutSceneLandingResult : MonoBehaviour
{
    public Camera landginResultCamera;
    public Camera landingResultFishCamera;

    public GameObject lineStartPoint;
    /// <summary>
    /// Line start point in use before LandingResultStart; LandingResultEnd puts it back.
    /// </summary>
    private GameObject prevLineStartPoint;

    public GameObject landingResultFishPosition1;
    public GameObject landingResultFishPosition2;
    public GameObject landingResultFishPosition3;
    public GameObject landingResultFishPosition4;
    public GameObject landingResultFishPosition5;
    public GameObject landingResultFishPosition6;

    public TouchGestureForObject touchGesture;

    /// <summary>
    /// Fish scale before the result screen rescaled it; restored in LandingResultEnd.
    /// </summary>
    private Vector3 cashedLandingFishScale = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Width written back to the line by LandingResultEnd; landingResultLineWidth is used while the
    /// result is shown.
    /// </summary>
    public float cashedLineWidth = 0.01f;
    public float landingResultLineWidth = 0.002f;

    /// <summary>
    /// Fish camera's local position, taken in Start and reapplied at the end of each
    /// LandingResultStart.
    /// </summary>
    public Vector3 cashedLandingResultFishCamPos = new Vector3(0.0f, 0.0f, 0.0f);

    private float maxFishSize = 1.0f;
#region LifeCycle
    /// <summary>
    /// Start : start is called in the first frame
    /// </summary>
	void Start()
    {
        // Runs once, so any later camera move is undone on every result screen.
        cashedLandingResultFishCamPos = landingResultFishCamera.transform.localPosition;
	}

    /// <summary>
    /// DoReady : called from GameManager when scene is ready
    /// </summary>
    public void DoReady()
    {
    }

    /// <summary>
    /// Update : called once per frame
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Release : called from GameManager when scene is released
    /// </summary>
    public void Release()
    {
        touchGesture.Release();
        lineStartPoint = null;
        prevLineStartPoint = null;
        touchGesture = null;

    }
    #endregion

    /// <summary>
    /// Maps a scale within the section linearly to a distance up to maxDistance, with minDistance
    /// as the floor. With start 1, end 3, max 2 and min 0.5, scale 2 gives 0.5 × 2 = 1.0, and scale
    /// 1.2 gives 0.2, which is raised to 0.5. Scales above the section give more than maxDistance,
    /// and start and end must differ.
    /// </summary>
    float GetLandingPosY(float scaleSectionStart, float scaleSectionEnd, float minDistance, float maxDistance, float currentScale)
    {
        float currentDistancePercent;
        float subScaleRange = scaleSectionEnd - scaleSectionStart;

        currentDistancePercent = (currentScale - scaleSectionStart) / (subScaleRange);

        float retDistance = maxDistance * currentDistancePercent;
        if (retDistance < minDistance) {
            retDistance = minDistance;
        }

        return retDistance;
    }

    public void LandingResultStart()
	{
		// Closes a loading popup if one is still shown.
		if(PopupLoading.IsExist()){
			PopupLoading.DelInstance();
		}
        EffectManager.GetInstance().isTrail = false; //잔상효과 끄기(UI하위치 5장 이상 물고기 잡았을 때 미끼에서 나오던거)
        FishAI fightingFish = FishManager.GetInstance().GetFightingFish();
        if (fightingFish == null) {
            return;
        }

        // Reparented to FishManager and zeroed first, so the world position set below comes from
        // the slot markers alone.
        fightingFish.transform.parent = FishManager.GetInstance().transform;
        fightingFish.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        fightingFish.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        cashedLandingFishScale = fightingFish.transform.localScale;

        // Buckets by the x scale with inclusive upper bounds: a fish at 3 falls in the 4.0 bucket,
        // goes to position 4 and is shown at scale 1, while anything above 8 uses position 6 at
        // 1.5.
        if (fightingFish.transform.localScale.x <= 0.5f) {
            fightingFish.transform.position = landingResultFishPosition1.transform.position;
            fightingFish.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
        }
        else if (fightingFish.transform.localScale.x <= 1.0f) {
            fightingFish.transform.position = landingResultFishPosition2.transform.position;
            fightingFish.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else if (fightingFish.transform.localScale.x <= 2.0f) {
            fightingFish.transform.position = landingResultFishPosition3.transform.position;
            fightingFish.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
        else if (fightingFish.transform.localScale.x <= 4.0f) {
            fightingFish.transform.position = landingResultFishPosition4.transform.position;
            fightingFish.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        else if (fightingFish.transform.localScale.x <= 8.0f) {
            fightingFish.transform.position = landingResultFishPosition5.transform.position;
            fightingFish.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
        } else {
            fightingFish.transform.position = landingResultFishPosition6.transform.position;
            fightingFish.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

        // Poses the fish before its final 50-degree yaw is applied.
        SetLandingFishPosition();
        fightingFish.transform.localEulerAngles = new Vector3(0.0f, 50.0f, 0.0f);

        if (touchGesture != null) {
            touchGesture.SetTarget(fightingFish.gameObject);
        }

        // The line's current start point is saved before redirecting, so LandingResultEnd can
        // restore it; the line is then drawn from lineStartPoint to the fish's mouth.
        prevLineStartPoint = GameManager.GetInstance().fishingLine.GetStartPointObject();
        GameManager.GetInstance().fishingLine.SetStartPointObject(lineStartPoint);
        LineRenderer lineRenderer = GameManager.GetInstance().fishingLine.GetComponent<LineRenderer>();
        if (lineRenderer != null) {
            lineRenderer.SetWidth(landingResultLineWidth, landingResultLineWidth);
        }
        GameManager.GetInstance().fishingLine.SetActive(true, false, fightingFish.mouth.transform);

        GameManager.GetInstance().mainCamera.gameObject.SetActiveRecursively(false);
        GameObject landingCamera = GameManager.GetInstance().GetCurrentLandingCamera();
        landingCamera.gameObject.SetActiveRecursively(false);
        landginResultCamera.gameObject.SetActiveRecursively(true);
        landingResultFishCamera.gameObject.SetActiveRecursively(true);
        GUIManager.GetInstance().SetState(eGUIState.eLandingResult);
        // Resets the fish camera to the position cached in Start once the cameras are on.
        landingResultFishCamera.transform.localPosition = cashedLandingResultFishCamPos;
    }

    public void LandingResultEnd()
    {
        FishAI fightingFish = FishManager.GetInstance().GetFightingFish();
        if (fightingFish == null) {
            return;
        }
        // Restores the scale cached by LandingResultStart; with no fighting fish, nothing in this
        // method runs, including the line and camera resets.
        fightingFish.transform.localScale = cashedLandingFishScale;

        LineRenderer lineRenderer = GameManager.GetInstance().fishingLine.GetComponent<LineRenderer>();
        if (lineRenderer != null) {
            lineRenderer.SetWidth(cashedLineWidth, cashedLineWidth);
        }
        GameManager.GetInstance().fishingLine.SetActive(false);
        GameManager.GetInstance().fishingLine.SetStartPointObject(prevLineStartPoint);
        landginResultCamera.gameObject.SetActiveRecursively(false);
        landingResultFishCamera.gameObject.SetActiveRecursively(false);
        // Deactivates this result object; SplashEffectEnd in CutSceneLanding turns it back on
        // before the next LandingResultStart.
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Jumps the fish to the end of its landing clip, or of idle when there is no landing clip;
    /// without an animationTarget the pose is left unchanged.
    /// </summary>
    public void SetLandingFishPosition()
    {
        FishAI fightingFish = FishManager.GetInstance().GetFightingFish();
        if (fightingFish == null) {
            return;
        }

        Animation fishAnimation = fightingFish.animationTarget;
        if (fishAnimation != null) {
            if (fishAnimation["landing"] != null) {
                fishAnimation.Play("landing");
                fishAnimation["landing"].time = fishAnimation["landing"].length;
            }
            else if (fishAnimation["idle"] != null) {
                fishAnimation.Play("idle");
                fishAnimation["idle"].time = fishAnimation["idle"].length;
            }
        }
    }
}
