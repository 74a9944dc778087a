/*
 * Tests scale, rotation and vertical movement of a fish through IMGUI buttons and touch gestures,
 * all handled in OnGUI. SetTarget picks the current fish from FishManager and records its scale
 * and local position. Scale and Move then rebuild the transform from those originals plus running
 * offsets kept within fixed bounds. Rotate turns the fish's FishAI animation target. Buttons
 * always work, but touches are read only while the GUI state is eLandingResult.
 */
using UnityEngine;

public class TouchGestureForFish_backup : MonoBehaviour
{
    [SerializeField]
    public GameObject selectedFish;

    /// <summary>
    /// Scale is kept between 1.0 and 2.5 times the x of the scale recorded at selection.
    /// </summary>
    private const float SCALE_MAX_RATIO = 2.5f;
    private const float SCALE_MIN_RATIO = 1.0f;
    /// <summary>
    /// Bounds on the accumulated vertical offset in local units, not on the absolute position.
    /// </summary>
    private const float MOVE_MAX = 3.0f;
    private const float MOVE_MIN = -3.0f;

    private Vector3 originalScale = new Vector3(0f, 0f, 0f);
    private Vector3 originalPosition = new Vector3(0f, 0f, 0f);

    private float addScale = 0.0f;
    /// <summary>
    /// Running offsets since the last SetTarget.
    /// </summary>
    private float addMove = 0.0f;

    public float moveScaleFactor = 0.001f;
    public float scaleFactor = 0.01f;
    public float rotateFactor = 0.1f;

    private float prevTouchDifference = 0f;

    void Start()
    {
    }

    void Update()
    {
    }


    private void OnGUI()
    {
        // Buttons are stacked at x 400, 40 px tall and 40 px apart; the else-if chain acts on at
        // most one button per GUI event.
        float posX = 400;
        if (GUI.Button(new Rect(posX, 10, 100, 40), "scale +"))
        {
            Scale(0.1f);
        }
        else if (GUI.Button(new Rect(posX, 50, 100, 40), "scale -"))
        {
            Scale(-0.1f);
        }
        else if (GUI.Button(new Rect(posX, 90, 100, 40), "rotate +"))
        {
            Rotate(10.0f);
        }
        else if (GUI.Button(new Rect(posX, 130, 100, 40), "rotate -"))
        {
            Rotate(-10.0f);
        }
        else if (GUI.Button(new Rect(posX, 170, 100, 40), "move +"))
        {
            Move(0.1f);
        }
        else if (GUI.Button(new Rect(posX, 210, 100, 40), "move -"))
        {
            Move(-0.1f);
        }
        else if (GUI.Button(new Rect(posX, 250, 100, 40), "select"))
        {
            SetTarget();
        }

        if (GUIManager.GetInstance().GetState() != eGUIState.eLandingResult)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            if (Input.touchCount == 2)
            {
                Vector2 touch0 = Input.GetTouch(0).position;
                Vector2 touch1 = Input.GetTouch(1).position;
                float touchDif = (touch0 - touch1).magnitude;

                // The first frame of a pinch only records the finger distance.
                if (prevTouchDifference == 0f)
                {
                    prevTouchDifference = touchDif;
                    return;
                }

                // This equals (touchDif − prev) × scaleFactor: spreading by 20 px at 0.01 adds
                // 0.2.
                float deltaTouch = (prevTouchDifference - touchDif) * -scaleFactor;
                if (deltaTouch != 0)
                {
                    Scale(deltaTouch);
                }

                prevTouchDifference = touchDif;
                return;
            }
            else if (Input.touchCount == 1)
            {
                Vector2 touch0Delta = Input.GetTouch(0).deltaPosition;

                // The int casts drop fractions: a delta of (0.6, 0.9) compares 0 with 0, which
                // takes the rotation branch with an amount of −0.06.
                if (Mathf.Abs((int)touch0Delta.x) < Mathf.Abs((int)touch0Delta.y))
                {
                    // Dragging up raises the fish: 100 px at 0.001 moves it 0.1.
                    float amt = touch0Delta.y * moveScaleFactor;
                    if (amt == 0)
                    {
                        return;
                    }
                    Move(amt);
                }
                else
                {
                    float amt = -touch0Delta.x * rotateFactor;
                    if (amt == 0)
                    {
                        return;
                    }

                    Rotate(amt);
                }               
            }
            prevTouchDifference = 0;
        }
        else
        {
            prevTouchDifference = 0;
        }
    }

    public void SetTarget()
    {
		// If the manager has no current fish, the previously assigned selectedFish is kept, and it
		// must not be null.
		if( FishManager.GetInstance().GetCurrentFishTransform() != null )
		{
			this.selectedFish = FishManager.GetInstance().GetCurrentFishTransform().gameObject;
		}

        originalScale = selectedFish.transform.localScale;
        originalPosition = selectedFish.transform.localPosition;
        addMove = 0.0f;
        addScale = 0.0f;
    }

    private void Scale(float amount)
    {
        float scaleMax = originalScale.x * SCALE_MAX_RATIO;
        float scaleMin = originalScale.x * SCALE_MIN_RATIO;
        Vector3 scale = selectedFish.transform.localScale;
        float localScaleX = scale.x + amount;
        // A step outside the range is dropped, not clamped.
        if (localScaleX < scaleMin)
        {
            return;
        }
        else if (localScaleX > scaleMax)
        {
            return;
        }
        addScale += amount;
        // The new scale is originalScale plus the summed offset on every axis, not the current
        // scale plus this step.
        var addScaleVector3 = new Vector3(addScale, addScale, addScale);
        var modifyScaleVector3 = new Vector3(0f, 0f, 0f);

		modifyScaleVector3 = originalScale + addScaleVector3; 
		selectedFish.transform.localScale = modifyScaleVector3;
    }

    private void Rotate(float amount)
    {
        var addRotationVector3 = new Vector3(0, amount, 0);
        FishAI fishAI = selectedFish.GetComponent<FishAI>();
        if (fishAI)
        {
            // Only the FishAI animation target rotates; selectedFish itself keeps its rotation.
            fishAI.animationTarget.gameObject.transform.Rotate(addRotationVector3);
        }
    }

    private void Move(float amount)
    {
        // Example: with addMove at 2.95, a +0.1 step would reach 3.05 and is ignored.
        if (addMove + amount < MOVE_MIN)
        {
            return;
        }
        else if (addMove + amount > MOVE_MAX)
        {
            return;
        }
        addMove += amount;
        var addPositionVector3 = new Vector3(0, addMove, 0);
        var modifyPositionVector3 = new Vector3(0, 0, 0);
        modifyPositionVector3 = originalPosition + addPositionVector3;
        selectedFish.transform.localPosition = modifyPositionVector3;
    }
}
