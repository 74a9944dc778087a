/*
 * Turns a mouse or touch drag into a virtual joystick that steers the player fish within the
 * movable area. Each frame the drag offset sets a target direction, and CheckBounds overrides it
 * to push the fish back inside the rectangle. The actual direction then eases toward the target
 * before the fish is moved and turned.
 */
using UnityEngine;

public class UTS_PlayerControl : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(UnderTheSea.instance.m_gameOver) return;

        if(Input.GetMouseButton(0))
        {
            // Maps the pointer to a centred space where y spans -5 to 5 and x is widened by
            // aspect; e.g. the right edge at 16:9 gives 8.89, matching the rescaled visible
            // rectangle.
            Vector2 currentTouchPos = Camera.mainCamera.ScreenToViewportPoint(Input.mousePosition) * 10f;
            currentTouchPos.x = (currentTouchPos.x-5f) * Camera.mainCamera.aspect;
            currentTouchPos.y = (currentTouchPos.y-5f);

            if(!m_touched)
            {
                m_touched = true;
                m_touchInitPos = currentTouchPos;
            }
            else
            {
                Vector2 delta = currentTouchPos - m_touchInitPos;
                // Beyond 5 units the anchor is dragged along, e.g. anchor 0 and finger 8 give
                // offset 5 and anchor 3, so reversing responds at once.
                if(m_maxDistance < delta.magnitude)
                {
                    delta = delta.normalized * m_maxDistance;
                    m_touchInitPos = currentTouchPos - delta;
                }

                m_touchDirection = delta;
                m_touchDirection.z = m_speed;
            }
        }
        else
        {
            if(m_touched)
                m_touched = false;

            m_touchDirection.Set(0f, 0f, m_speed);
        }
        
        CheckBounds();

        m_playerDirection = Vector3.Lerp(m_playerDirection, m_touchDirection * 2f, Time.deltaTime * 4f);
        GameObject playerObj = UnderTheSea.instance.m_playerFish;
        Vector3 pos = playerObj.transform.position;
        // Only x and y move the fish, while z is kept for facing; a full 5-unit offset eases to
        // 10, giving 10 × 0.02 × 60 = 12 units per second.
        pos += (Vector3)((Vector2)m_playerDirection * m_velocityPercentage) * Time.deltaTime * 60f;
        playerObj.transform.position = pos;
        playerObj.transform.rotation = Quaternion.LookRotation(m_playerDirection);

        m_bubble.transform.forward = Vector3.back;
	}

    void CheckBounds()
    {
        GameObject playerObj = UnderTheSea.instance.m_playerFish;
        Vector3 pos = playerObj.transform.position;

        Rect rect = UnderTheSea.instance.m_movableRect;

        float d = rect.xMin - pos.x;
        // Acts only once outside: a fish 1 unit left of xMin gets x steering of at least 1 back
        // inward.
        if(d > 0 && m_touchDirection.x < d)
        {
            m_touchDirection.x = d;
        }
        d = rect.xMax - pos.x;
        if(d < 0 && m_touchDirection.x > d)
        {
            m_touchDirection.x = d;
        }
        d = rect.yMin - pos.y;
        if(d > 0 && m_touchDirection.y < d)
        {
            m_touchDirection.y = d;
        }
        d = rect.yMax - pos.y;
        if(d < 0 && m_touchDirection.y > d)
        {
            m_touchDirection.y = d;
        }
    }

    public ParticleSystem m_bubble;

    private const float m_maxDistance = 5f;
    private const float m_speed = 5f;
    private const float m_velocityPercentage = 0.02f;

    private Vector2 m_touchInitPos = Vector2.zero;
    private Vector3 m_touchDirection = Vector3.zero;
    private Vector3 m_playerDirection = Vector3.zero;
    
    private bool m_touched = false;
}
