/*
 * Enemy that crosses the play area in the xy plane. It starts on the edge of the movable rect
 * grown by 6 on each side, heads toward a random point within 3 units of the origin, and is hidden
 * once it leaves that grown rect.
 */
using UnityEngine;

public class UTS_EnemyControl_Cross : UTS_EnemyControl
{
    private Rect m_validRect;

    public override void ActEnemy()
    {
        base.ActEnemy();
        // Rolls the model 90 degrees about its own z, or -90 when it is heading rightward, against
        // Vector3.left.
        float num = 90f;
        if (0f > Vector3.Dot(base.transform.forward, Vector3.left))
        {
            num = -90f;
        }
        base.transform.Rotate(new Vector3(0f, 0f, num), Space.Self);
    }

    public override void Update_Transform()
    {
        transform.position += (m_enemyInfo.m_direction * m_enemyInfo.m_speed * 3f) * Time.deltaTime;
        if (!m_validRect.Contains(transform.position))
        {
            Hide();
        }
    }

    public override void SetPos()
    {
        m_validRect = new Rect(UnderTheSea.instance.m_movableRect.xMin - 6f, UnderTheSea.instance.m_movableRect.yMin - 6f, UnderTheSea.instance.m_movableRect.width + 12f, UnderTheSea.instance.m_movableRect.height + 12f);
        // Half the time the start is on the top or bottom edge at a random x; otherwise it is on
        // the left or right edge at a random y.
        if (UnityEngine.Random.value < 0.5f)
        {
            m_enemyInfo.m_startPos.x = UnityEngine.Random.Range(m_validRect.xMin, m_validRect.xMax);
            m_enemyInfo.m_startPos.y = (UnityEngine.Random.value < 0.5f) ? m_validRect.yMin : m_validRect.yMax;
        }
        else
        {
            m_enemyInfo.m_startPos.x = (UnityEngine.Random.value < 0.5f) ? m_validRect.xMin : m_validRect.xMax;
            m_enemyInfo.m_startPos.y = UnityEngine.Random.Range(m_validRect.yMin, m_validRect.yMax);
        }
        m_enemyInfo.m_startPos.z = 0f;
        Vector3 v = UnityEngine.Random.insideUnitSphere * 3f;
        // Flattening the aim point to z 0 keeps the heading in the xy plane. The fish stays at z
        // 0, so the base z check never retires it.
        v.z = m_enemyInfo.m_startPos.z;
        m_enemyInfo.m_direction = (v - m_enemyInfo.m_startPos).normalized;
    }
}
