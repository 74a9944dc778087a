/*
 * Plays a short burst in which gold pieces fly outward from a point, shrinking and spinning, and
 * then hides itself. ShowEffect resets and starts it; Update animates while m_isShow is set and
 * deactivates the object once m_duration has passed.
 */
using UnityEngine;

public class UTS_GetGoldEffect : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActiveRecursively(false);
    }
    
    // Update is called once per frame
    void Update()
    {
        if(m_isShow)
        {
            m_delta += Time.deltaTime;
            if(m_duration < m_delta)
            {
                gameObject.SetActiveRecursively(false);
                m_isShow = false;
            }
            else
            {
                // Pieces move m_distance units per second along the effect's local axes, which
                // turn as the whole effect rotates; scale falls linearly, e.g. duration 1 gives
                // 0.75 at 0.25 s.
                float ratio = Mathf.InverseLerp(0f, m_duration, m_delta);
                // Indexes 0 to 3 are written here, so m_golds needs at least four entries.
                m_golds[0].transform.localPosition = Vector3.up * m_distance * m_delta;
                m_golds[1].transform.localPosition = Vector3.right * m_distance * m_delta;
                m_golds[2].transform.localPosition = Vector3.down * m_distance * m_delta;
                m_golds[3].transform.localPosition = Vector3.left * m_distance * m_delta;
                foreach(GameObject g in m_golds) {
                    g.transform.localScale = Vector3.one * (1f-ratio);
                    g.transform.Rotate(0, 0, m_rotation * Time.deltaTime);
                }
                transform.Rotate(0, 0, m_rotation * Time.deltaTime);
            }
        }
    }
    
    public void ShowEffect(GameObject parentObj)
    {
        gameObject.SetActiveRecursively(true);
        transform.position = parentObj.transform.position;
        foreach(GameObject g in m_golds)
        {
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale = Vector3.one;
            g.transform.localRotation = Quaternion.identity;
        }
        transform.localRotation = Quaternion.identity;
        m_isShow = true;
        m_delta = 0f;
    }

    public GameObject[] m_golds;
    public float m_duration;
    public float m_distance;
    public float m_rotation;

    private bool m_isShow = false;
    private float m_delta = 0f;
}
