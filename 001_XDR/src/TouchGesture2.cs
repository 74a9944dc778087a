/*
 * Drives the main camera and an avatar from touches. A two-finger pinch changes the camera FOV
 * within FOVMin..FOVMax. A one-finger drag works only after a raycast hits an object with a Player
 * component; then, by whichever axis moved more, it rotates targetObject, slides this transform
 * sideways, or moves the camera vertically. An optional double tap makes Update animate the FOV
 * toward one end of the range. Vertical travel is bounded around the camera's start height by
 * GetLimitY, iTween animates the moves, and OnCompleteMoveY pulls the camera back inside the
 * bounds.
 */
using UnityEngine;
using System.Collections;

public class TouchGesture2 : MonoBehaviour
{
    public Camera mainCamera = null;

    // unity editor에서 값을 세팅해주세요.
    public bool touchMoveY = true;

    public float moveScale = 0.5f;

    public bool touchMoveX = false;
    
    public bool touchRotate = false;
    public GameObject targetObject = null;

    public float rotateScale = 7.0f;
    public float maxRotateSpeed = 20.0f;

    public bool touchZoom = true;
    public float FOVMin = 5.0f;
    public float FOVMax = 16.5f;
    /// <summary>
    /// Vertical travel allowed above and below the start height once the FOV has narrowed from its
    /// start value by the full FOVMax - FOVMin span; see GetLimitY.
    /// </summary>
    public float maxYInFOVMin = 0.5f;

    // 자동 확대/축소 on/off;
    public bool useDoubleTab = false;


    /// <summary>
    /// Clamp for a touch's per-frame y delta in pixels before scaling; x is not clamped.
    /// </summary>
    public float minTouchSpeed = -70;
    public float maxTouchSpeed = 70;

    private float LimitXMin = 6.6f;
    private float currentLimitX = 0;
    private float prevTouchDifference = 0;

    /// <summary>
    /// Start captures the camera FOV and FOVMax here so Init can restore them; the FOV also anchors
    /// GetLimitY.
    /// </summary>
    private float startFOVOfCamera = 0;
    private float startFOVMax = 0;

    private float prevRotateAmount = 0;

    // 시작 시 카메라 위치
    private Vector3 startPosOfCamera = new Vector3(0f, 0f, 0f);

    // 시작 위치
    private Vector3 startPosition = new Vector3();


    /// <summary>
    /// The drag kind a touch sequence has locked in; a Rotate drag cannot become MoveY, or the
    /// reverse, until all fingers lift.
    /// </summary>
    private enum eTouchGestureKind
    {
        None,
        MoveY,
        Rotate,
    }

    private eTouchGestureKind currentTouchGesture = eTouchGestureKind.None;
    
    // 자동 축소/확대
    private bool isAutoExpansion = false;
    private float timeAutoExpansion = 0;
    /// <summary>
    /// Direction of the next automatic zoom: true heads toward FOVMin. Zoom also sets it from the
    /// sign of each pinch step.
    /// </summary>
    public bool isZoomIn = true;


    /// <summary>
    /// Set by a successful SelectAvatar and cleared when no finger touches, so the raycast runs
    /// only until it first hits during one touch sequence.
    /// </summary>
    public bool isSelectedAvatar = false;


    // Use this for initialization
    void Start()
    {
        currentLimitX = LimitXMin;
        startPosition = transform.position;

        if (mainCamera != null)
        {
            startFOVOfCamera = mainCamera.fov;
            startPosOfCamera = mainCamera.transform.position;
        }


        startFOVMax = FOVMax;
    }

    // Update is called once per frame
    void Update()
    {
        // isZoomIn == true : 화면이 멀어짐. (망원경 확대처럼 보임)
        if (isAutoExpansion)
        {
            // lerp time.fullTime이 1로 고정되어 있음.
            if (timeAutoExpansion >= 1f)
            {
                isAutoExpansion = false;
                timeAutoExpansion = 0;

                if (isZoomIn)
                {
                    isZoomIn = false;
                }
                else
                {
                    isZoomIn = true;
                }

                
                // Pulls the camera back inside the vertical bounds of the final FOV.
                OnCompleteMoveY();
                
            }

            if (mainCamera != null)
            {
                float fov = 0f;

                if (isZoomIn)
                {
                    // Lerp starts from the current FOV each frame, so the change is fast at first
                    // and slows near the target; Mathf.Lerp clamps the factor at 1.
                    fov = Mathf.Lerp(mainCamera.fov, FOVMin, timeAutoExpansion);
                }
                else
                {
                    fov = Mathf.Lerp(mainCamera.fov, FOVMax, timeAutoExpansion);
                }


                mainCamera.fov = fov;
            }

            timeAutoExpansion += Time.deltaTime;
        }
        
    }

    /// <summary>
    /// OnGUI runs once per GUI event, possibly several times in a frame, and each call applies the
    /// touch handling below.
    /// </summary>
    void OnGUI()
    {
        if (Input.touchCount > 0)
        {
            // 줌 인/아웃
            if (Input.touchCount == 2)
            {
                // 축소 가능 위치는 확대된 위치에서만 가능하다.
                if (isZoomIn == false && useDoubleTab)
                {
                    // A pinch step that widens FOV clears isZoomIn in Zoom. With the double tap on,
                    // later pinches wait until a double tap's automatic zoom out sets it again;
                    // without it nothing could, so pinches are never held back.
                    return;
                }

                //두 손가락이 화면의 어느 위치상에 존재하는가
                Vector2 touch1 = Input.GetTouch(0).position;
                Vector2 touch2 = Input.GetTouch(1).position;

                //두 손가락의 벡터 거리를 구한다
                float touchDifference = (touch1 - touch2).magnitude;

                //변화된 이전 지점이 없다면 뽑아놓는다
                if (prevTouchDifference == 0)
                {
                    // When prevTouchDifference is 0, never set or cleared by a one-finger touch,
                    // this step only records the distance.
                    prevTouchDifference = touchDifference;
                    return;
                }

                //new Touchdifference에서 이전 지점을 뺀 만큼 값모음을 한다.
                float zoomForce = touchDifference - prevTouchDifference;


                //이전 값에서 현재의 값에서 변화한 값이 있다면 Zoom을 호출한다
                if (zoomForce != 0)
                {
                    // Spreading the fingers gives a positive force and a smaller FOV: 20 px wider
                    // makes amount -1, narrowing the FOV by 1.
                    Zoom(zoomForce * -0.05f);
                }

                //현재지점의 값을 구할때 사용한 touchdifferece 값을 빼놓아 이전지점의 값에 넣을 준비를 한다.
                prevTouchDifference = touchDifference;
            }
            //움직이는 핸들 이동
            else if (Input.touchCount == 1)
            {
                prevTouchDifference = 0;

                // A second quick tap starts the automatic zoom instead of a drag.
                if (Input.GetTouch(0).tapCount == 2 && useDoubleTab == true)
                {
                    DoubleTab();
                    return;
                }

                Vector2 touch = Input.GetTouch(0).deltaPosition;
                
                if (isSelectedAvatar == false)
                {
                    if (SelectAvatar() == false)
                    {
                        return;
                    }
                }

                
                // 속도 설정
                if (touch.y < minTouchSpeed)
                {
                    // E.g. a delta y of 100 becomes 70, giving moveAmountY -35 at moveScale 0.5.
                    touch.y = minTouchSpeed;
                }
                else if (touch.y > maxTouchSpeed)
                {
                    touch.y = maxTouchSpeed;
                }


                // The larger of the two scaled amounts picks the gesture; y is compared after its
                // clamp.
                float moveAmountX = touch.x * moveScale; //android
                float moveAmountY = -touch.y * moveScale; //android
				
				
                // x축 이동이 더 크다.
                if (Mathf.Abs(moveAmountX) > Mathf.Abs(moveAmountY))
                {
                    if (moveAmountX == 0)
                    {
                        return;
                    }

                    // 회전
                    if (touchRotate)
                    {
                        // Only a drag that has not locked in yet, or is already a rotation, may
                        // rotate.
                        if (currentTouchGesture != eTouchGestureKind.None && currentTouchGesture != eTouchGestureKind.Rotate)
                        {
                            return;
                        }

                        moveAmountX = touch.x * rotateScale;
                        // rotateScale applies twice: touch.x 2 with rotateScale 7 gives 2 × 7 × -7
                        // = -98, which maxRotateSpeed clamps to -20.
                        float rotateAmount = -moveAmountX * rotateScale;


                        if (rotateAmount < -maxRotateSpeed)
                        {
                            rotateAmount = -maxRotateSpeed;
                        }
                        else if (rotateAmount > maxRotateSpeed)
                        {
                            rotateAmount = maxRotateSpeed;
                        }

                        RotateY(rotateAmount);


                        currentTouchGesture = eTouchGestureKind.Rotate;
                    }
                    // 이동
                    else if (touchMoveX)
                    {
                        Vector3 dir;
                        dir = -moveAmountX * transform.right;

                        // Kept so a step that leaves currentLimitX of the start x can be undone.
                        Vector3 tempPos = transform.position;

                        transform.Translate(dir);

                        float distance = startPosition.x - transform.position.x;
                        if (Mathf.Abs(distance) > currentLimitX)
                        {
                            transform.position = tempPos;
                        }
                    }
                }
                else
                {
                    // Y is 0 here only when X is 0 too, a touch that did not move.
                    if (moveAmountY == 0)
                    {
                        return;
                    }

                    if (touchMoveY)
                    {
                        if (currentTouchGesture != eTouchGestureKind.None && currentTouchGesture != eTouchGestureKind.MoveY)
                        {
                            return;
                        }

                        MoveY(moveAmountY);

                        currentTouchGesture = eTouchGestureKind.MoveY;
                    }
                }
            }
        }
        else
        {
            currentTouchGesture = eTouchGestureKind.None;
            isSelectedAvatar = false;
        }
    }

    /// <summary>
    /// Restores the camera FOV, position and FOVMax captured in Start.
    /// </summary>
    public void Init()
    {
        if (mainCamera == null)
        {
            return;
        }

        mainCamera.fov = startFOVOfCamera;
        mainCamera.transform.position = startPosOfCamera;

        FOVMax = startFOVMax;
    }

    private void GetLimitX()
    {
        currentLimitX = LimitXMin;
    }

    // fov값에 따라 제한된 값을 갖는다.
    private float GetLimitY()
    {
        // Limit = maxYInFOVMin / (FOVMax - FOVMin) × (start FOV - current FOV). Starting at 16.5
        // and zoomed to 5 with the defaults gives 0.5 / 11.5 × 11.5 = 0.5; at the start FOV it is
        // 0, so the camera cannot leave its start height.
        float retValue = 0f;

        float amount = startFOVOfCamera - mainCamera.fov;

        retValue = (maxYInFOVMin / (FOVMax - FOVMin) ) * amount; 
        return retValue;
    }

    private void Zoom(float amount)
    {
        if (mainCamera == null)
        {
            return;
        }

        // Sets the direction flag on every step, even one whose FOV falls outside the range and is
        // not applied.
        if (amount < 0)
        {
            // 줌인 상태
            isZoomIn = true;
        }
        else
        {
            // 줌 아웃 상태
            isZoomIn = false;   
        }

        float cFOV = mainCamera.fov + amount;

        if (cFOV >= FOVMin && cFOV <= FOVMax)
        {
            mainCamera.fov = cFOV;
        }

        // Runs after every pinch step, since a wider FOV shrinks the vertical bounds.
        OnCompleteMoveY();
    }
    private void MoveY(float amount)
    {
        if (mainCamera == null)
        {
            return;
        }

        // Tests the position the step would reach; a step past either bound is skipped whole
        // rather than shortened.
        Vector3 pos = mainCamera.transform.position;
        pos.y = pos.y + amount;
        
        float dist = GetLimitY();
        float maxY = startPosOfCamera.y + dist;
        float minY = startPosOfCamera.y - dist;

        // 최대/최소값에서는 이동할 수 없음
        if (amount > 0)
        {
            if (pos.y > maxY)
            {
                return;
            }
        }
        else if (amount < 0)
        {
            if (pos.y < minY)
            {
                return;
            }
        }


        // iTween moves the camera by amount along y over 0.5 s with ease-out, so the move is still
        // running when this returns.
        Hashtable args = new Hashtable();

        args["time"] = 0.5f;
        args["y"] = amount;

        args["easetype"] = "easeOutQuad";

        iTween.MoveBy(mainCamera.gameObject, args);
    }

    /// <summary>
    /// Expects mainCamera to be set. A camera above maxY or below minY is tweened back to that
    /// bound over 0.4 s; inside the bounds nothing happens.
    /// </summary>
    private void OnCompleteMoveY()
    {
        Vector3 pos = mainCamera.transform.position;

        float dist = GetLimitY();
        float maxY = startPosOfCamera.y + dist;
        float minY = startPosOfCamera.y - dist;

        if (pos.y > maxY)
        {
            Hashtable args = new Hashtable();
            Vector3 targetPos = pos;
            targetPos.y = maxY;

            args["position"] = targetPos;

            args["time"] = 0.4f;
            args["easetype"] = "easeInOutQuad";

            iTween.MoveTo(mainCamera.gameObject, args);
        }
        else if (pos.y < minY)
        {
            Hashtable args = new Hashtable();
            Vector3 targetPos = pos;
            targetPos.y = minY;

            args["position"] = targetPos;

            args["time"] = 0.4f;
            args["easetype"] = "easeInOutCirc";

            iTween.MoveTo(mainCamera.gameObject, args);
        }
    }

    private void RotateY(float amount)
    {
        if (targetObject == null)
        {
            return;
        }

        Hashtable args = new Hashtable();

        args["y"] = amount / 360f;

        // iTween.RotateBy treats the amount as full turns, so the degrees are converted.
        iTween.RotateBy(targetObject.gameObject, args);
    }

    // 확대/축소 시작
    private void DoubleTab()
    {
        if (isAutoExpansion == true)
        {
            return;
        }

        isAutoExpansion = true;
    }

    private bool SelectAvatar()
    {
        Vector2 pos = Vector3.zero;
        if (Input.touchCount > 0)
        {
            pos = Input.GetTouch(0).position;
        }

        // Casts up to 100 units from the first touch and accepts only a Player component on the
        // hit transform's own object, not on its parents.
        Ray ray = mainCamera.ScreenPointToRay(pos);

        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, 100f))
        {
            Player player = hit.transform.gameObject.GetComponent<Player>();

            if (player != null)
            {
                isSelectedAvatar = true;

                return true;
            }
        }

        isSelectedAvatar = false;
        return false;
    }

}
