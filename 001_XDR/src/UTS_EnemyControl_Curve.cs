/*
 * Enemy that rises from depth toward the viewer while curving after the player fish. It starts at
 * a random point inside the movable rect inset by 1.
 */
using System;
using UnityEngine;

public class UTS_EnemyControl_Curve : UTS_EnemyControl
{
    public override void Update_Transform()
    {
        Vector3 v = UnderTheSea.instance.m_playerFish.transform.position - transform.position;
        v.Normalize();
        // Limits steering to a cone around -z. If the aim is more than 0.5 from Vector3.back, it
        // is pulled to back plus a 0.5-long offset toward the aim, so the fish keeps approaching.
        Vector3 v2 = v - Vector3.back;
        if (0.5f < v2.magnitude)
        {
            v = Vector3.back + (v2.normalized * 0.5f);
            v.Normalize();
        }
        // Lerping between unit vectors gives a shorter vector while turning. Since speed is scaled
        // by this vector, the fish briefly slows.
        m_enemyInfo.m_direction = Vector3.Lerp(m_enemyInfo.m_direction, v, Time.deltaTime * 1f);
        transform.position += (m_enemyInfo.m_direction * m_enemyInfo.m_speed * 6f) * Time.deltaTime;
        transform.rotation = Quaternion.LookRotation(m_enemyInfo.m_direction);
    }

    public override void SetPos()
    {
        m_enemyInfo.m_startPos.x = UnityEngine.Random.Range(UnderTheSea.instance.m_movableRect.xMin + 1f, UnderTheSea.instance.m_movableRect.xMax - 1f);
        m_enemyInfo.m_startPos.y = UnityEngine.Random.Range(UnderTheSea.instance.m_movableRect.yMin + 1f, UnderTheSea.instance.m_movableRect.yMax - 1f);
        m_enemyInfo.m_startPos.z = UnderTheSea.instance.m_depth;
        m_enemyInfo.m_direction = Vector3.back;
    }
}
