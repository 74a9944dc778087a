/*
 * Holds per-enemy runtime records and a serializable group definition whose spawn cap grows with
 * play time. The enemy manager fills m_enemies at startup and then calls CreateEnemy on a timer;
 * each success activates one idle pooled enemy and counts it in m_actCount.
 */
using UnityEngine;

/// <summary>
/// Runtime record shared by an enemy's object, its control component and its owning group.
/// </summary>
public class TEnemyInfo
{
    public GameObject m_obj;
    public FishAI m_fishAI;
    public BoxCollider m_collider;
    public UTS_EnemyControl m_enemyControl;
    public UTS_EnemyGroup m_enemyGroup;
    public bool m_isAct = false;
    public float m_size;
    public float m_speed;

    public Vector3 m_startPos;
    public Vector3 m_direction;     // 이동 방향
}

[System.Serializable]
public class UTS_EnemyGroup
{
    public string[] m_enemyNames;
    public ATTACK_TYPE m_attackType;
    public float m_startTime;
    public float m_endTime;
    public float m_startMaxCount;
    public float m_startSize;
    public float m_endSize;
    public float m_startSpeed;
    public float m_endSpeed;
    [System.NonSerialized]
    public TEnemyInfo[] m_enemies;
    [System.NonSerialized]
    public int m_actCount = 0;
    [System.NonSerialized]
    public float m_randomSizeRatio = 0.3f;
    [System.NonSerialized]
    public float m_randomSpeedRatio = 0.4f;

    public bool CreateEnemy()
    {
        if(m_startTime > UnderTheSea.instance.m_gamePlayTime)
            return false;
        
        float v = Mathf.InverseLerp(m_startTime, m_endTime, UnderTheSea.instance.m_gamePlayTime);
        v = Mathf.Clamp01(v);
        // Cap ramps from m_startMaxCount up to the pool size; e.g. start 2, pool 10, times 0 to 60
        // gives 6 at 30 s, truncated by the int cast below.
        float maxCount = Mathf.Lerp(m_startMaxCount, m_enemies.Length, v);
        if(m_actCount >= (int)maxCount) {
            return false;
        }
        else {
            IndexRandom random = new IndexRandom(m_enemies.Length);
            // Tries at most pool-size picks from IndexRandom and returns false if none lands on an
            // idle enemy.
            for(int i=0; i<m_enemies.Length; i++)
            {
                int _randIndex = random.GetValue();
                if(!m_enemies[_randIndex].m_isAct) {
                    m_enemies[_randIndex].m_enemyControl.ActEnemy();
                    m_actCount++;
                    return true;
                }
            }
        }
        
        return false;
    }
}
