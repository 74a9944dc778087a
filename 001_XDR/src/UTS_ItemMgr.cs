/*
 * Spawns pickups on a shrinking timer from a ring of twenty pooled gold items and one heart
 * object. Each tick places one at a random point inside the movable area, inset by 0.5, at
 * m_depth, unless the chosen object is still active.
 */
using UnityEngine;

public class UTS_ItemMgr : MonoBehaviour
{
    public static UTS_ItemMgr instance = null;

    void Awake() {
        instance = this;
        m_curTickTime = m_tickTime;
        MakeList();
    }

    private void MakeList()
    {
        m_golds = new UTS_ItemControl[20];
        for(int i=0; i<m_golds.Length; i++)
        {
            GameObject clone = GameObject.Instantiate(m_goldObj) as GameObject;
            m_golds[i] = clone.GetComponent<UTS_ItemControl>();
            clone.transform.parent = transform;
            clone.active = false;
        }
    }
    
    private void CreateItem()
    {
        bool isHeart = false;
        GameObject target = null;
        // About a 1% chance per tick to pick the heart instead of the next gold slot.
        if(Random.value >= 0.01f)
        {
            target = m_golds[m_curIndex].gameObject;
        }
        else
        {
            isHeart = true;
            target = m_heartObj;
        }

        // A still-active target means nothing spawns this tick, and the gold index stays put until
        // that slot frees.
        if(!target.active)
        {
            Vector3 pos = new Vector3(
                Random.Range(UnderTheSea.instance.m_movableRect.xMin+0.5f, UnderTheSea.instance.m_movableRect.xMax-0.5f),
                Random.Range(UnderTheSea.instance.m_movableRect.yMin+0.5f, UnderTheSea.instance.m_movableRect.yMax-0.5f),
                UnderTheSea.instance.m_depth
            );
            target.transform.position = pos;
            target.active = true;

            // Ring index wraps, e.g. 19 to 0; the heart never advances it.
            if(!isHeart) m_curIndex = (m_curIndex+1) % m_golds.Length;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        m_delta += Time.deltaTime;
        if(m_delta > m_curTickTime)
        {
            CreateItem();
            m_delta = 0f;
        }
        if(0.1f < m_curTickTime) m_curTickTime -= m_tickReduce * Time.deltaTime;
    }

    /// <summary>
    /// Only timing resets; items already shown stay active.
    /// </summary>
    public void Reset()
    {
        m_curTickTime = m_tickTime;
        m_delta = 0f;
    }

    public GameObject m_goldObj;
    public GameObject m_heartObj;

    private UTS_ItemControl[] m_golds;

    public float m_tickTime;
    public float m_tickReduce;
    private float m_curTickTime;

    private int m_curIndex = 0;

    private float m_delta = 0f;
}
