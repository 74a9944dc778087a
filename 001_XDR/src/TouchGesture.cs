using UnityEngine;

// work area only world. -> touchmove
public class TouchGesture : MonoBehaviour
{
    public bool touchMove = true;
    public float moveScale = 0.5f;
    public float DistanceLimit = 40.0f;
    
    public bool touchRotate = false;
    public GameObject targetObject = null;
    public float rotateScale = 7.0f;
    
    public bool touchZoom = true;
    public float FOVMin = 5.0f;
    public float FOVMax = 16.5f;

    private float LimitXMin = 6.6f;
    private float currentLimitX = 0;
    private float prevTouchDifference = 0;

    private Vector3 startPosition = new Vector3();

    // Use this for initialization
    void Start()
    {
        currentLimitX = LimitXMin;
        startPosition = transform.position;

    }

    // Update is called once per frame
    void Update()
    {
        
        

    }

    /// <summary>
    /// Input is read in OnGUI, which Unity can call several times per frame, once per GUI event.
    /// </summary>
    void OnGUI()
    {
        if (Input.touchCount > 0)
        {
            //두개의 손가락이 닿을때
            if (Input.touchCount == 2)
            {
                //두 손가락이 화면의 어느 위치상에 존재하는가
                Vector2 touch1 = Input.GetTouch(0).position;
                Vector2 touch2 = Input.GetTouch(1).position;

                //두 손가락의 벡터 거리를 구한다
                float touchDifference = (touch1 - touch2).magnitude;

                //변화된 이전 지점이 없다면 뽑아놓는다
                if (prevTouchDifference == 0)
                {
                    // Zero means no previous spread, so the first two-finger frame only records
                    // the distance and never zooms.
                    prevTouchDifference = touchDifference;
                    return;
                }

                //new Touchdifference에서 이전 지점을 뺀 만큼 값모음을 한다.
                float zoomForce = touchDifference - prevTouchDifference;
       
                //이전 값에서 현재의 값에서 변화한 값이 있다면 줌을 처리한다
                if (zoomForce != 0)
                {
                    Camera targetCamera = GetComponent<Camera>();
                    if (targetCamera != null)
                    {
                        // Spreading the fingers narrows the FOV. A 20 px spread lowers it by 1.
                        float fovValue = targetCamera.fov + (zoomForce * -0.05f);

                        // A step that would leave the range is dropped, not clamped, so FOV can
                        // stop up to one step short of FOVMin or FOVMax.
                        if (fovValue >= FOVMin && fovValue <= FOVMax)
                        {
                            targetCamera.fov = fovValue;
                            GetLimitX();
                        }

                    }
                    GUI.Label(new Rect(10, 50, 400, 30), "Touch diff = " + zoomForce);
                }
                
                //현재지점의 값을 구할때 사용한 touchdifferece 값을 빼놓아 이전지점의 값에 넣을 준비를 한다.
                prevTouchDifference = touchDifference;
            }
            //두개의 손가락이 닿지 않을때 핸들 이동
            else
            {
                // Clearing this makes the next pinch start with a fresh baseline.
                prevTouchDifference = 0;

                // Only touch 0 is used, and three or more fingers also land here.
                Vector2 touch = Input.GetTouch(0).deltaPosition;

                float moveAmount = touch.x * Time.deltaTime * moveScale; //android
                
                
                if (touchMove)
                {
                    Vector3 dir;
                    dir = -moveAmount * transform.right;

                    Vector3 tempPos = transform.position;

                    transform.Translate(dir);

                    // A move that takes x past the limit from its start is undone whole, not
                    // trimmed to the edge.
                    float distance  = startPosition.x - transform.position.x;
                    if (Mathf.Abs(distance) > currentLimitX)
                    {
                        transform.position = tempPos;
                    }
                }
                else if (touchRotate)
                {
                    if (targetObject == null)
                    {
                        return;
                    }
                    
                    // Rotation only happens when touchMove is off.
                    targetObject.transform.Rotate(new Vector3(0, -moveAmount * rotateScale, 0));
                    
                }

                
            }
        }

        
    }

    private void GetLimitX()
    {
        // The limit stays at LimitXMin whatever the FOV.
        currentLimitX = LimitXMin;

    }

    private void Zoom()
    {
        
    }

}
