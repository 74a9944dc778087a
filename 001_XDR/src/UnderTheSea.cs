/*
 * Central game controller reached through the static instance: it creates the player fish, keeps
 * play time, score and hearts, and drives game over and restart. Pickups call TakeItem, and
 * PlayerDamaged and HiddenEnemy are the other public entry points; the spawners read its movable
 * rectangle, depth and play time. A hit opens a 2 second damage window, and after the last heart
 * is lost the game-over screen appears when that window ends.
 */
using UnityEngine;

public class UnderTheSea : MonoBehaviour
{
    public static UnderTheSea instance = null;

    public GameObject m_playerFish;
    public GameObject m_gameOverObj;
    public PackedSprite[] m_hearts;
    public SpriteText m_textTime;
    public SpriteText m_textScore;
    public UTS_GetGoldEffect m_getGoldEffect;
    
    void Awake() {
        instance = this;
        // Without a NetFish instance the flag is turned off before the fish load below.
        if(null == NetFish.instance)
        {
            Global.isUseHABLoad = false;
        }

        GameObject fish = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish, "Crown-dolphin");
        if(null != fish)
        {
            m_playerFishAI = CUtility.Instantiate<FishAI>(fish);
            m_playerFishAI.transform.parent = m_playerFish.transform;
            m_playerFishAI.transform.localPosition = Vector3.zero;
            m_playerFishAI.transform.localScale = Vector3.one * 5f;
            m_playerFishAI.animation["idle"].speed = 1.5f;

            m_playerFishAI.gameObject.layer = LayerMask.NameToLayer("Player");
            // Trigger collider is shrunk to a small box, and the Rigidbody added here is made
            // kinematic and gravity-free in Start.
            BoxCollider collider = m_playerFishAI.gameObject.GetComponent<BoxCollider>();
            collider.size = new Vector3(0.3f, 0.2f, 0.5f);
            collider.isTrigger = true;
            Rigidbody rigidbody = m_playerFishAI.gameObject.AddComponent<Rigidbody>();
        }

        // Slots 3 and 4 start hidden, so m_hearts needs at least five entries.
        m_curHeartCount = 3;
        m_hearts[3].Hide(true);
        m_hearts[4].Hide(true);
        m_textScore.Text = "0";
        m_textTime.Text = "00:00";
        m_gameOverObj.SetActiveRecursively(false);

        // Multiplying by 1f avoids integer division; heights stay fixed and widths scale with
        // aspect, centred on 0, e.g. at 16:9 the movable rectangle spans x -13.33 to 13.33.
        float aspectRatio = Screen.width * 1f / Screen.height;
        m_visibleRect.xMin = m_visibleRect.yMin * aspectRatio;
        m_visibleRect.width = m_visibleRect.height * aspectRatio;
        m_movableRect.xMin = m_movableRect.yMin * aspectRatio;
        m_movableRect.width = m_movableRect.height * aspectRatio;
        m_farRect.xMin = m_farRect.yMin * aspectRatio;
        m_farRect.width = m_farRect.height * aspectRatio;
    }
    
    void Start()
    {
        Rigidbody rigidbody = m_playerFishAI.gameObject.GetComponent<Rigidbody>();
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
    }
    
    void Update()
    {
        m_gamePlayTime += Time.deltaTime;
        // Formats whole seconds as mm:ss, e.g. 125.4 s gives 02:05, and the label is written only
        // when the text changes.
        string str = (((int) m_gamePlayTime) / 60).ToString("D2") + ":" + (((int) m_gamePlayTime) % 60).ToString("D2");
        if ( m_textTime.Text.CompareTo( str ) != 0 )
			m_textTime.Text = str;
    }

    public void PlayerDamaged()
    {
        // Hits during the 2 second damage window or after game over are ignored.
        if(m_damaging) return;
        if(m_gameOver) return;

        m_playerFishAI.transform.rotation = Quaternion.Euler(new Vector3(0f, -90f, -90f));
        m_playerFishAI.animation.Play("landing");
        ChangeHeartCount(false);
        SoundManager.GetInstance().Play( "fish_mark_boss", false, false, false );

        m_damaging = true;
        // DamageEnd is invoked by name, so renaming it breaks the restore.
        Invoke("DamageEnd", 2f);
    }

    public void TakeItem(bool isHeart)
    {
        if(isHeart) {
            ChangeHeartCount(true);
            SoundManager.GetInstance().Play( "fish_star", false, false, false );
        } else {
            AddScore(100);
            SoundManager.GetInstance().Play( "fish_button", false, false, false );
        }
    }

    public void HiddenEnemy()
    {
        AddScore(10);
    }

    private void AddScore(int value)
    {
        if(!m_gameOver)
        {
            m_score += value;
            m_textScore.Text = m_score.ToString();
        }
    }
    
    public void ChangeHeartCount(bool add)
    {
        if(add)
        {
            // m_curHeartCount is the index of the next hidden slot: adding shows that slot and
            // then increments, e.g. 3 shows m_hearts[3] and becomes 4; removing decrements first
            // and then hides.
            if(m_curHeartCount != m_hearts.Length)
            {
                PackedSprite spr = m_hearts[m_curHeartCount];
                spr.Hide(false);
                spr.transform.localScale = Vector3.one;

                iTween.PunchScale( spr.gameObject, Vector3.one, 0.3f );
                m_curHeartCount++;
            }
        }
        else
        {
            if(m_curHeartCount != 0)
            {
                m_curHeartCount--;
                PackedSprite spr = m_hearts[m_curHeartCount];
                spr.Hide(true);

                // Game over is only flagged here; the screen change waits for DamageEnd.
                if(0 == m_curHeartCount) {
                    m_gameOver = true;
                }
            }
        }
    }

    private void DamageEnd()
    {
        m_damaging = false;
        m_playerFishAI.animation.Play("idle");
        m_playerFishAI.transform.localRotation = Quaternion.identity;

        // So the game-over screen shows 2 seconds after the losing hit.
        if(m_gameOver)
        {
            m_playerFishAI.gameObject.SetActiveRecursively(false);
            m_gameOverObj.SetActiveRecursively(true);
            SoundManager.GetInstance().Play( "fish_fail", false, false, false );
        }
    }

    public void OnBtnClose()
    {
        SceneUtility.LoadLevel("FishCollectionScene");
    }

    public void OnBtnRestart()
    {
        // Resetting play time also returns each enemy group's spawn cap to its start value.
        m_gamePlayTime = 0f;
        m_score = 0;
        m_gameOver = false;
        m_damaging = false;
        // Three adds restore hearts 0 to 2 from the empty state left by game over.
        ChangeHeartCount(true);
        ChangeHeartCount(true);
        ChangeHeartCount(true);

        UTS_EnemyMgr.instance.Reset();
        UTS_ItemMgr.instance.Reset();

        m_playerFishAI.gameObject.SetActiveRecursively(true);
        m_gameOverObj.SetActiveRecursively(false);
        m_textScore.Text = "0";
        m_textTime.Text = "00:00";
    }

    [System.NonSerialized]
    public Rect m_farRect = new Rect(-36f, -20f, 72f, 40f);
    [System.NonSerialized]
    public Rect m_movableRect = new Rect(-12f, -7.5f, 24f, 15f);
    [System.NonSerialized]
    public Rect m_visibleRect = new Rect(-8f, -5f, 16f, 10f);

    [System.NonSerialized]
    public float m_gamePlayTime = 0f;
    [System.NonSerialized]
    public int m_score = 0;

    [System.NonSerialized]
    public bool m_gameOver = false;
    /// <summary>
    /// z position at which items spawn.
    /// </summary>
    [System.NonSerialized]
    public float m_depth = 50f;

    private FishAI m_playerFishAI;
    private bool m_damaging = false;
    
    private int m_curHeartCount = 0;
}
