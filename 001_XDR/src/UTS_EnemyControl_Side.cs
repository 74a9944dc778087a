/*
 * Enemy that enters sideways at z 40 from just outside the far rect and swims inward. It bends
 * toward the player fish until it is nearer than z 7, after which its heading is frozen.
 */
using System;
using UnityEngine;

public class UTS_EnemyControl_Side : UTS_EnemyControl
{
    private bool m_stopRatation;

    public override void Update_Transform()
    {
        if (!m_stopRatation)
        {
            Vector3 v = UnderTheSea.instance.m_playerFish.transform.position - transform.position;
            v.Normalize();
            // A slow turn toward the player at a rate of 0.2 per second; the heading gains a z
            // part only from this.
            m_enemyInfo.m_direction = Vector3.Lerp(m_enemyInfo.m_direction, v, Time.deltaTime * 0.2f);
            if (7f > transform.position.z)
            {
                m_stopRatation = true;
            }
        }
        transform.position += (m_enemyInfo.m_direction * m_enemyInfo.m_speed * 5f) * Time.deltaTime;
        transform.rotation = Quaternion.LookRotation(m_enemyInfo.m_direction);
    }

    public override void SetPos()
    {
        Rect rect = UnderTheSea.instance.m_farRect;
        // Net effect: xMin and yMin move out by 1, and xMax and yMax move out by 2.
        rect.xMin--;
        rect.yMin--;
        rect.xMax += 2f;
        rect.yMax += 2f;
        if (UnityEngine.Random.value < 0.5f)
        {
            m_enemyInfo.m_startPos.x = UnityEngine.Random.Range(rect.xMin, rect.xMax);
            m_enemyInfo.m_startPos.y = (UnityEngine.Random.value < 0.5f) ? rect.yMin : rect.yMax;
        }
        else
        {
            m_enemyInfo.m_startPos.x = (UnityEngine.Random.value < 0.5f) ? rect.xMin : rect.xMax;
            m_enemyInfo.m_startPos.y = UnityEngine.Random.Range(rect.yMin, rect.yMax);
        }
        m_enemyInfo.m_startPos.z = 40f;
        Vector3 v = new Vector3(0f, 0f, m_enemyInfo.m_startPos.z);
        // Start and aim share z 40, so the first heading has no z part and points at the z axis.
        m_enemyInfo.m_direction = (v - m_enemyInfo.m_startPos).normalized;
        m_stopRatation = false;
    }
}
