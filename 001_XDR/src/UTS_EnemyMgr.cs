/*
 * Builds pools of inactive enemy fish per group at startup, then spawns at most one enemy per
 * timer tick, with the tick interval shrinking over time. Each tick visits groups in IndexRandom
 * order and stops at the first group whose CreateEnemy succeeds. Reset restores the timer and
 * returns every pooled enemy to idle.
 */
using UnityEngine;

public class UTS_EnemyMgr : MonoBehaviour
{
    public static UTS_EnemyMgr instance = null;

	// Use this for initialization
	void Awake () {
        instance = this;
        m_curTickTime = m_tickTime;
        LoadFish();
	}

    private void LoadFish()
    {
        foreach(UTS_EnemyGroup enemyGroup in m_enemyGroup)
        {
            // One pool slot per configured name; each name loads, instantiates and configures one
            // fish.
            enemyGroup.m_enemies = new TEnemyInfo[enemyGroup.m_enemyNames.Length];

            int index = 0;
            foreach(string fishName in enemyGroup.m_enemyNames)
            {
                TEnemyInfo enemy = new TEnemyInfo();

                GameObject fish = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish, fishName);
                enemy.m_fishAI = CUtility.Instantiate<FishAI>(fish);
                enemy.m_obj = enemy.m_fishAI.gameObject;
                enemy.m_obj.transform.parent = transform;
                enemy.m_obj.layer = LayerMask.NameToLayer("Enemy");

                enemy.m_collider = enemy.m_fishAI.animationTarget.GetComponent<BoxCollider>();
                enemy.m_collider.isTrigger = true;
                Vector3 v = enemy.m_collider.size;
                v.z *= 0.5f;    // 지느러미부분의 길이는 제외
                enemy.m_collider.size = v;

                enemy.m_isAct = false;

                // The group's attack type decides which control component drives this fish; the
                // control receives the shared record before the group link is set on it.
                switch(enemyGroup.m_attackType)
                {
                    case ATTACK_TYPE.STRAIGHT:  enemy.m_enemyControl = enemy.m_obj.AddComponent<UTS_EnemyControl_Straight>(); break;
                    case ATTACK_TYPE.CURVE:     enemy.m_enemyControl = enemy.m_obj.AddComponent<UTS_EnemyControl_Curve>(); break;
                    case ATTACK_TYPE.SIDE:      enemy.m_enemyControl = enemy.m_obj.AddComponent<UTS_EnemyControl_Side>(); break;
                    case ATTACK_TYPE.CROSS:     enemy.m_enemyControl = enemy.m_obj.AddComponent<UTS_EnemyControl_Cross>(); break;
                }
                enemy.m_enemyControl.SetEnemyInfo(enemy);

                enemy.m_enemyGroup = enemyGroup;

                // Pooled fish start hidden until a group's CreateEnemy activates them.
                enemy.m_obj.SetActiveRecursively(false);

                enemyGroup.m_enemies[index] = enemy;
                index++;
            }
        }
    }

    private void CreateEnemy()
    {
        IndexRandom random = new IndexRandom(m_enemyGroup.Length);

        for(int i=0; i<m_enemyGroup.Length; i++)
        {
            int _randIndex = random.GetValue();
            if(m_enemyGroup[_randIndex].CreateEnemy())
                break;
        }
    }
    
    // Update is called once per frame
	void Update () {
        m_delta += Time.deltaTime;
        // Delta resets on each spawn, so at most one enemy appears per interval, even after a long
        // frame.
        if(m_delta > m_curTickTime)
        {
            CreateEnemy();
            m_delta = 0f;
        }
        // Interval drops by m_tickReduce per second and stops shrinking once at or below 0.1; e.g.
        // tick 2 and reduce 0.01 give about 1 s after 100 s.
        if(0.1f < m_curTickTime) m_curTickTime -= m_tickReduce * Time.deltaTime;
	}

    public void Reset()
    {
        m_curTickTime = m_tickTime;
        m_delta = 0f;
        foreach(UTS_EnemyGroup enemyGroup in m_enemyGroup)
        {
            enemyGroup.m_actCount = 0;
            foreach(TEnemyInfo enemy in enemyGroup.m_enemies)
            {
                enemy.m_isAct = false;
                enemy.m_obj.SetActiveRecursively(false);
            }
        }
    }

    public UTS_EnemyGroup[] m_enemyGroup;

    public float m_tickTime;
    public float m_tickReduce;
    private float m_curTickTime;

    private float m_delta = 0f;
}
