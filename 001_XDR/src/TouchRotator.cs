/*
 * Turns a target object when the pointer drags on this object's box collider, and keeps it
 * spinning with decay after a fast release. A press counts only if a ray from the pointer hits the
 * collider, or always when there is no collider. The drag starts after moving m_threshold in
 * viewport units; it then rotates the target about world axes while a ring buffer keeps the last
 * ten frame movements and times. On release, a tap fires the touched callback. A drag whose
 * average speed exceeds 100 starts sliding, which Update applies and decays on later frames.
 */
using System;
using UnityEngine;

public class TouchRotator : MonoBehaviour
{
    public delegate void TouchedDelegate();

    /// <summary>
    /// Size of the ring buffer used to average drag speed at release.
    /// </summary>
    private const int TOUCH_HISTORY_COUNT = 10;
    private Vector2 m_touchInitPos = Vector2.zero;
    private Vector2 m_oldTouchPos = Vector2.zero;
    private Vector3 m_slidingRotation = Vector2.zero;
    private float[] m_touchPosDeltaTimes = new float[TOUCH_HISTORY_COUNT];
    private float[] m_touchPosDeltaMoves = new float[TOUCH_HISTORY_COUNT];
    public GameObject m_targetObj;
    public float m_threshold = 0.01f;
    public float m_moveMount = 1f;
    /// <summary>
    /// Set on every accepted press and cleared on each enable, so callers can tell whether the
    /// rotator was used since it was shown.
    /// </summary>
    [NonSerialized]
    public bool m_usedRotator;
    private Camera m_camera;
    private bool m_touched;
    private bool m_moving;
    private bool m_sliding;
    private int m_historyCount;
    private Quaternion m_targetRotation = Quaternion.identity;
    private BoxCollider m_collider;
    private TouchRotator.TouchedDelegate m_touchedDelegate;

    public void SetTouchedCallback(TouchRotator.TouchedDelegate del)
    {
        m_touchedDelegate = del;
    }

    private void Awake()
    {
    	// Camera.mainCamera is the legacy accessor for the main camera. Ray casts and viewport
    	// conversion both use it.
    	m_camera = Camera.mainCamera;
        m_collider = GetComponent<BoxCollider>();
    }

    private void OnEnable()
    {
        if (null != m_collider)
        {
            m_collider.enabled = true;
        }
        m_usedRotator = false;
    }

    private void OnDisable()
    {
        if (null != m_collider)
        {
            m_collider.enabled = false;
        }
    }

    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector2 v = m_camera.ScreenToViewportPoint(Input.mousePosition);
            if (true == m_touched)
            {
                if (true == m_moving)
                {
                    // Viewport deltas are tiny, so they are scaled by deltaTime, 20000 and
                    // m_moveMount. Vertical movement tilts about world x, and horizontal movement
                    // spins about world y in the opposite sense.
                    Vector2 v2 = (v - m_oldTouchPos) * Time.deltaTime * 20000f * m_moveMount;
                    m_targetObj.transform.Rotate(new Vector3(v2.y, -v2.x, 0f), Space.World);
                    // Ring index: the eleventh sample overwrites slot 0.
                    int num4 = m_historyCount % TOUCH_HISTORY_COUNT;
                    m_touchPosDeltaMoves[num4] = v2.magnitude;
                    m_touchPosDeltaTimes[num4] = Time.deltaTime;
                    m_historyCount++;
                }
                else if (m_threshold <= Vector2.Distance(m_touchInitPos, v))
                {
                    m_moving = true;
                    // The start point is reset once moving; later rotation uses frame-to-frame
                    // deltas from m_oldTouchPos.
                    m_touchInitPos = v;
                }
            }
            else if (true == CheckCollider())
            {
                m_touched = true;
                m_moving = false;
                m_touchInitPos = v;
                m_sliding = false;
                m_historyCount = 0;
                m_usedRotator = true;
            }
            m_oldTouchPos = v;
        }
        else if (true == m_touched)
        {
            if (true == m_moving)
            {
                float num = 0f;
                float num2 = 0f;
                float num3 = 0f;
                // Before ten samples, only the first m_historyCount slots hold data, so only those
                // are summed.
                int num5 = (m_historyCount >= TOUCH_HISTORY_COUNT) ? TOUCH_HISTORY_COUNT : m_historyCount;
                for (int i = 0; i < num5; i++)
                {
                    num2 += m_touchPosDeltaMoves[i];
                    num += m_touchPosDeltaTimes[i];
                }
                if (num != 0f)
                {
                    // Average speed in scaled units per second. Example: ten samples of magnitude
                    // 2 over 0.016 s each give 20 / 0.16 = 125, above 100, so the target slides.
                    num3 = num2 / num;
                }
                Vector2 v3 = m_camera.ScreenToViewportPoint(Input.mousePosition);
                Vector2 v4 = (v3 - m_oldTouchPos) * Time.deltaTime * 20000f * m_moveMount;
                if (100f < num3)
                {
                    // The spin is seeded from the pointer movement in this release frame, so a
                    // drag held still at release gives little or no spin.
                    m_slidingRotation = new Vector3(v4.y, -v4.x, 0f);
                    m_sliding = true;
                }
            }
            else if (m_touchedDelegate != null)
            {
                // Reached only when the press never passed the threshold, so it acts as a tap.
                m_touchedDelegate();
            }
            m_touched = false;
        }
        else if (true == m_sliding)
        {
            m_targetObj.transform.Rotate(m_slidingRotation, Space.World);
            // The spin is applied per frame, not per second, and shrinks by a tenth each frame
            // until it is under 0.2.
            m_slidingRotation *= 0.9f;
            if (0.2f > m_slidingRotation.magnitude)
            {
                m_sliding = false;
            }
        }
    }

    private bool CheckCollider()
    {
        if (null != m_collider)
        {
            Ray ray = m_camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit s;
            // The ray length is the camera's far clip distance.
            if (false == m_collider.Raycast(ray, out s, m_camera.far))
            {
                return false;
            }
        }
        return true;
    }
}
