/*
 * Enemy that appears at a random point inside the movable rect inset by 1, at the game's depth. It
 * swims straight along -z at five times its speed until the base class hides it past z -10.
 */
using System;
using UnityEngine;

public class UTS_EnemyControl_Straight : UTS_EnemyControl
{
    public override void Update_Transform()
    {
        transform.position += (m_enemyInfo.m_direction * m_enemyInfo.m_speed * 5f) * Time.deltaTime;
    }

    public override void SetPos()
    {
        m_enemyInfo.m_startPos.x = UnityEngine.Random.Range(UnderTheSea.instance.m_movableRect.xMin + 1f, UnderTheSea.instance.m_movableRect.xMax - 1f);
        m_enemyInfo.m_startPos.y = UnityEngine.Random.Range(UnderTheSea.instance.m_movableRect.yMin + 1f, UnderTheSea.instance.m_movableRect.yMax - 1f);
        m_enemyInfo.m_startPos.z = UnderTheSea.instance.m_depth;
        m_enemyInfo.m_direction = Vector3.back;
    }
}
