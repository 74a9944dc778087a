/*
 * A single shared instance steers the perspective camera from touches inside touchAreaRect. A
 * pinch changes the FOV within FOVMin..FOVMax. A one-finger drag pans the camera in X and Y and,
 * on release, leaves a short coast run by Decel; in capture mode the first frame of a drag can
 * grab a fish, which then follows the finger instead. Pan limits around the camera's starting
 * position blend from the zoomed-out to the zoomed-in distances as the FOV narrows, and each move
 * or zoom clamps the camera back inside them. No input is read while Popup.modalCount is above
 * zero.
 */
using UnityEngine;

// work area only world. -> touchmove
public class TouchGestureForAqua : MonoBehaviour
{
    protected static TouchGestureForAqua m_instance = null;
    public static TouchGestureForAqua GetInstance()
    {

        return m_instance;

    }


    public Camera mainCamera = null;
    public Camera uiCamera = null;
    

    public float moveScale = 0.5f;
    
    public float FOVMin = 5.0f;
    public float FOVMax = 16.5f;

    /// <summary>
    /// Horizontal pan half-width at FOVMax (zoomed out) and at FOVMin (zoomed in); the Y pairs
    /// below work the same way, as distances below and above the start height.
    /// </summary>
    public float distMoveXZoomOut = 1.0f;
    public float distMoveXZoomIn = 2.5f;

    public float distMoveYMinZoomOut = 0f;
    public float distMoveYMinZoomIn = 1.49f;

    public float distMoveYMaxZoomOut = 0f;
    public float distMoveYMaxZoomIn = 6.23f;

    private float amountFOVByZoom = 0;
    private float amountXByZoom = 0;
    private float amountMinYByZoom = 0;
    private float amountMaxYByZoom = 0;

    private float limitYMin = 0;
    private float limitYMax = 0;

    private float prevTouchDifference = 0;

    
    private bool isEnableFishSelect = true;
    private Vector3 cashedPositonCamera;

    public float decelSpeed = 2.0f;
    /// <summary>
    /// Size of the touch rectangle in this object's local units; zero means the whole screen.
    /// </summary>
    public Vector2 touchArea = Vector2.zero;
    private Rect touchAreaRect = new Rect();

    // 수족관 스마트폰에서는 움직이는 정도를 2배 증가 시킴.
    private float androidMoveFactor = 2.0f;

    // 감속 정보
    private Vector2 decelAmount = new Vector2();
    private bool isNeedDecel = false;       // 감속이 필요한가?
    private bool isNowDecel = false;        // 현재 감속중인가?
    private float timeDecel = 0f;           // 감속 시간?

    public bool isCaptureMode = false;
    private GameObject selectedFishObj;
    /// <summary>
    /// True only from a capture-mode grab until all fingers lift.
    /// </summary>
    private bool isCatchedFish = false;
    private float fAIRotaionY = 0f;

    // Use this for initialization
    void Awake()
    {
        
        // A later instance destroys its whole GameObject at once, keeping the first one as the
        // shared instance.
        if (m_instance != null)
        {
            GameObject.DestroyImmediate(this.gameObject);
            return;
        }

        m_instance = this;

    }

    // Use this for initialization
    void Start()
    {
        // 보간식
        amountFOVByZoom = FOVMax - FOVMin;
        amountXByZoom = distMoveXZoomIn - distMoveXZoomOut;
        amountMinYByZoom = distMoveYMinZoomIn - distMoveYMinZoomOut;
        amountMaxYByZoom = distMoveYMaxZoomIn - distMoveYMaxZoomOut;

        if (mainCamera == null)
        {
            // Takes the first MainCamera-tagged object whose camera is not orthographic; the next
            // step needs one, since it reads the camera's position.
            GameObject[] list = GameObject.FindGameObjectsWithTag("MainCamera");
            foreach (GameObject obj in list)
            {
                if (obj.camera != null && obj.camera.isOrthoGraphic == false)
                {
                    mainCamera = obj.camera;
                    break;
                }
            }
        }

        cashedPositonCamera = mainCamera.transform.position;
        
        CalcTouchAreaRect();
    
    }

    /// <summary>
    /// Call after changing FOVMin, FOVMax or the distance fields at runtime; the limits read these
    /// cached spans, not the fields.
    /// </summary>
    public void UpdateValues()
    {
        amountFOVByZoom = FOVMax - FOVMin;
        amountXByZoom = distMoveXZoomIn - distMoveXZoomOut;
        amountMinYByZoom = distMoveYMinZoomIn - distMoveYMinZoomOut;
        amountMaxYByZoom = distMoveYMaxZoomIn - distMoveYMaxZoomOut;
    }

    /// <summary>
    /// Runs only from Start, so later screen or transform changes do not move the rect.
    /// </summary>
    private void CalcTouchAreaRect()
    {
        if (Mathf.Approximately(touchArea.magnitude, 0f))
        {
            // 터치 전체 영역
            touchAreaRect = new Rect(0f, 0f, Screen.width, Screen.height);
        }
        else
        {
            // Corners are the top-left and bottom-right of a touchArea-sized rectangle centred on
            // this transform and scaled by lossyScale; e.g. touchArea (2, 1) at the origin,
            // unrotated and unscaled, gives (-1, 0.5, 0) and (1, -0.5, 0). They are projected
            // through uiCamera, and the rect spans their min and max.
            Vector3 p1 = transform.position - transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x) + transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
            Vector3 p2 = transform.position + transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x) - transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);

            Vector3 pss1 = uiCamera.WorldToScreenPoint(p1);
            Vector3 pss2 = uiCamera.WorldToScreenPoint(p2);

            touchAreaRect = new Rect(Mathf.Min(pss1.x, pss2.x), Mathf.Min(pss1.y, pss2.y), Mathf.Abs(pss1.x - pss2.x), Mathf.Abs(pss1.y - pss2.y));
        }
    }


    void Update()
    {
        if (mainCamera == null)
        {
            return;
        }

        if (Popup.modalCount > 0)
        {
            return;
        }

        // 손가락을 움직 일 수 있다는 것은 부드럽게 감속되는 감가속 .
        Decel();


        if (Input.touchCount > 0)
        {
            //두개의 손가락이 닿을때
            if (Input.touchCount == 2)
            {
                //두 손가락이 화면의 어느 위치상에 존재하는가
                Vector2 touch1 = Input.GetTouch(0).position;
                Vector2 touch2 = Input.GetTouch(1).position;

                // A pinch is ignored only when both fingers are outside the rect.
                if (touchAreaRect.Contains(touch1) == false && touchAreaRect.Contains(touch2) == false)
                {
                    return;
                }

                //두 손가락의 벡터 거리를 구한다
                float touchDifference = (touch1 - touch2).magnitude;

                //변화된 이전 지점이 없다면 뽑아놓는다
                if (prevTouchDifference == 0)
                {
                    // The first pinch frame after all fingers lifted only records the distance.
                    prevTouchDifference = touchDifference;
                    return;
                }

                //new Touchdifference에서 이전 지점을 뺀 만큼 값모음을 한다.
                float zoomForce = touchDifference - prevTouchDifference;


                //이전 값에서 현재의 값에서 변화한 값이 있다면 Zoom을 호출한다
                if (zoomForce != 0)
                {
                    // Spreading the fingers by 20 px gives -1, narrowing the FOV by 1.
                    Zoom(zoomForce * -0.05f);
                }

                //현재지점의 값을 구할때 사용한 touchdifferece 값을 빼놓아 이전지점의 값에 넣을 준비를 한다.
                prevTouchDifference = touchDifference;
            }
            //움직이는 핸들 이동
            else
            {
                Vector2 touch = Input.GetTouch(0).deltaPosition;
                if (touchAreaRect.Contains(Input.GetTouch(0).position) == false)
                {
                    return;
                }
                
                // E.g. a 10 px delta at moveScale 0.5 and 0.02 s gives 0.1, which MoveX doubles
                // into a 0.2 camera step against the finger.
                float moveAmountX = touch.x * moveScale * Time.deltaTime; //android
                float moveAmountY = touch.y * moveScale * Time.deltaTime; //android

                // Each drag frame arms the coast and clears its amount; a fish drag returns before
                // refilling it, so the coast after that drag moves nothing.
                isNeedDecel = true;
                decelAmount = Vector2.zero;


                // 도감모드
                if (isEnableFishSelect)
                {
                    // Runs on the first one-finger frame after all fingers lifted; it is
                    // re-enabled only when no finger touches.
                    isEnableFishSelect = false;
                    SelectFish(touch); 
                }
                
                // 확인된 물고기가 있음
                if (selectedFishObj != null && isCaptureMode && isCatchedFish)
                {
                    // The fish follows the finger in its parent's space, without negation or
                    // androidMoveFactor.
                    selectedFishObj.transform.localPosition =
                        new Vector3(selectedFishObj.transform.localPosition.x + moveAmountX,
                                    selectedFishObj.transform.localPosition.y + moveAmountY,
                                    selectedFishObj.transform.localPosition.z);
                    return;
                }
                
                // 화면제어
                Move(-moveAmountX, -moveAmountY);
                decelAmount.x = -moveAmountX;
                decelAmount.y = -moveAmountY;
                
            }
        }
        else
        {
            prevTouchDifference = 0;
            isEnableFishSelect = true;

            // 감속 시작
            if (isNeedDecel)
            {
                isNeedDecel = false;
                timeDecel = 0f;
                isNowDecel = true;
            }

            // 특이 케이스, 물고기 속도가 클 때 손가락을 재빨리 떼면 지형이 특이한 곳에 자리를 잡음.
            if (selectedFishObj != null && isCatchedFish)
            {
                // FishAI comes from the fish itself, so ai.transform is the fish's transform and
                // the yaw set next is what stays, undoing the grab's 90° tilt.
                FishAI ai = selectedFishObj.GetComponent<FishAI>();
                ai.transform.localRotation = Quaternion.identity;
                selectedFishObj.transform.localRotation = Quaternion.Euler(new Vector3(0, fAIRotaionY, 0));

                ai.AnimationPlay("idle");

                ai.ChangeState(eFishAIState.eSwimming);
            }

            isCatchedFish = false;

        }
    }


    /// <summary>
    /// timeDecel grows by frame time × decelSpeed, so at 2 the coast lasts 0.5 s. Each frame moves
    /// by Lerp(decelAmount, 0, timeDecel); e.g. -0.1 at t 0.04 gives -0.096, which MoveX doubles.
    /// Only one axis coasts: X when it is nonzero, else Y. Hitting a bound ends the coast early.
    /// </summary>
    private void Decel()
    {
        if (isNowDecel == false)
        {
            return;
        }

        timeDecel += Time.deltaTime * decelSpeed;

        float value;
        if (Mathf.Abs(decelAmount.x) > 0f)
        {
            value = Mathf.Lerp(decelAmount.x, 0f, timeDecel);
            
            if (MoveX(value) == false)
            {
                isNowDecel = false;
            }

        }
        else
        {
            value = Mathf.Lerp(decelAmount.y, 0f, timeDecel);

            if (MoveY(value) == false)
            {
                isNowDecel = false;
            }
        }

        if (timeDecel >= 1.0f)
        {
            isNowDecel = false;
        }
    }

    /// <summary>
    /// Clamps the camera's world x to ±GetLimitX() about world zero and removes the camera's iTween
    /// component when it had to clamp.
    /// </summary>
    private void LimitCheckDecel()
    {
        float cLimit = GetLimitX();
        bool check = false;
        if (mainCamera.transform.position.x < -cLimit)
        {
            Vector3 cPos = mainCamera.transform.position;
            cPos.x = -cLimit;
            mainCamera.transform.position = cPos;

            check = true;
        }
        else if (mainCamera.transform.position.x > cLimit)
        {
            Vector3 cPos = mainCamera.transform.position;
            cPos.x = cLimit;
            mainCamera.transform.position = cPos;

            check = true;
        }

        // 체크해서 값을 변경했다면 감속을 중지 시킨다.
        if (check == true)
        {
            iTween tween = mainCamera.GetComponent<iTween>();
            if (tween != null)
            {
                GameObject.Destroy(tween);
            }
        }
    }

    /// <summary>
    /// Casts up to 100 units from Input.mousePosition and returns true for any hit. A FishAI hit in
    /// capture mode grabs that fish; outside capture mode the fish is switched to eRunaway unless
    /// it is already in it.
    /// </summary>
    private bool SelectFish(Vector2 pos)
    {
        Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, 100))
        {
            FishAI fishAI = hit.transform.gameObject.GetComponent<FishAI>();

            if (fishAI != null)
            {
                if (isCaptureMode)
                {
                    selectedFishObj = hit.transform.gameObject;
                    isCatchedFish = true;
                    fAIRotaionY = hit.transform.rotation.eulerAngles.y;

                    float y = 0f;
                    // eulerAngles.y lies in 0..360, so a yaw below 125 picks 90 and any yaw from
                    // 125 up picks 270, e.g. 200 gives 270.
                    if (fAIRotaionY >= -45f && fAIRotaionY < 125f)
                    {
                        y = 90f;
                    }
                    else
                    {
                        y = 270f;
                    }

                    fishAI.transform.localRotation = Quaternion.Euler(new Vector3(90f, y, 0f));
                    fishAI.animation.Play("landing");
                    CUtility.Vibrate();

                    return true;
                }


                if (fishAI.GetCurrentState() != eFishAIState.eRunaway)
                {
                    fishAI.ChangeState(eFishAIState.eRunaway);

                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// offset runs from 0 at FOVMax to 1 at FOVMin, blending distMoveXZoomOut into distMoveXZoomIn:
    /// with the defaults, FOV 10.75 gives offset 0.5 and 1 + 1.5 × 0.5 = 1.75.
    /// </summary>
    private float GetLimitX()
    {
        float curFOV = mainCamera.fov;
        float offset = 1f - ((curFOV - FOVMin) / amountFOVByZoom);

        float distance = distMoveXZoomOut + (amountXByZoom * offset);
        return distance;
    }

    /// <summary>
    /// Same blend as GetLimitX, stored in limitYMin and limitYMax; with the defaults no vertical
    /// pan is possible at FOVMax, and at FOVMin the range is 1.49 below to 6.23 above the start
    /// height.
    /// </summary>
    private void GetLimitY()
    {
        float curFOV = mainCamera.fov;
        float offset = 1f - ((curFOV - FOVMin) / amountFOVByZoom);

        limitYMin = distMoveYMinZoomOut + (amountMinYByZoom * offset);
        limitYMax = distMoveYMaxZoomOut + (amountMaxYByZoom * offset);
    }

    private void Zoom(float amount)
    {
        if (mainCamera == null)
        {
            return;
        }

        float cFOV = mainCamera.fov + amount;

        if (cFOV >= FOVMin && cFOV <= FOVMax)
        {
            mainCamera.fov = cFOV;
        }


        // Zero-length moves re-clamp the camera to the limits of the new FOV, which shrink when
        // zooming out.
        MoveY(0f);
        MoveX(0f);
    }

    private void Move(float amountX, float amountY)
    {
        MoveX(amountX);
        MoveY(amountY);
    }
    
    // fov값에 따라 제한된 값을 갖는다.
    private bool MoveY(float amountY)
    {
        // Moves first, then clamps to the start height minus limitYMin or plus limitYMax; false
        // tells Decel a bound was hit.
        amountY *= androidMoveFactor;

        Vector3 pos = mainCamera.transform.position;
        pos.y += amountY;
        mainCamera.transform.position = pos;

        GetLimitY();

        if (mainCamera.transform.position.y < cashedPositonCamera.y - limitYMin)
        {
            Vector3 tempPos = mainCamera.transform.position;
            tempPos.y = cashedPositonCamera.y - limitYMin;
            mainCamera.transform.position = tempPos;
            return false;
        }
        else if (mainCamera.transform.position.y > cashedPositonCamera.y + limitYMax)
        {
            Vector3 tempPos = mainCamera.transform.position;
            tempPos.y = cashedPositonCamera.y + limitYMax;
            mainCamera.transform.position = tempPos;
            return false;
        }

        return true;
    }

    private bool MoveX(float amountX)
    {
        // Works like MoveY on x with the GetLimitX half-width; e.g. limit 1.75 around a start x of
        // 0 pulls a camera at 2 back to 1.75 and returns false.
        amountX *= androidMoveFactor;
        Vector3 pos = mainCamera.transform.position;                    
        pos.x += amountX;
        mainCamera.transform.position = pos;

        float distance = GetLimitX();

        if (mainCamera.transform.position.x < cashedPositonCamera.x - distance)
        {
            Vector3 tempPos = mainCamera.transform.position;
            tempPos.x = cashedPositonCamera.x - distance;
            mainCamera.transform.position = tempPos;
            return false;
        }
        else if (mainCamera.transform.position.x > cashedPositonCamera.x + distance)
        {
            Vector3 tempPos = mainCamera.transform.position;
            tempPos.x = cashedPositonCamera.x + distance;
            mainCamera.transform.position = tempPos;
            return false;
        }

        return true;
    }


    /// <summary>
    /// Draws the touchArea rectangle in the scene view with the same corners CalcTouchAreaRect
    /// projects.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Vector3 p1 = transform.position - transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x) + transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
        Vector3 p2 = transform.position - transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x) - transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
        Vector3 p3 = transform.position + transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x) - transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
        Vector3 p4 = transform.position + transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x) + transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);

        Gizmos.color = new Color(1, 0, 0.5f, 1);

        Gizmos.DrawLine(p1, p2);
        Gizmos.DrawLine(p2, p3);
        Gizmos.DrawLine(p3, p4);
        Gizmos.DrawLine(p4, p1);
    }
}
