/*
 * Runs the fish-fight HUD: the fish HP bar with a marker sprite that follows the bar's fill, a
 * countdown timer with a danger state, and a row of heart sprites counting the misses left. Load
 * creates one instance from a prefab and caches it statically until Unload destroys it. Init
 * clones the heart template into m_missPointList, and ShowGauge(true) picks the coloured bar
 * stored in m_HPProgressCurrent; both must happen before SetReady, the HP setters or the heart
 * methods run. HP changes either snap the bar or animate it by 0.03 per frame, and a shared
 * version counter lets a newer animation stop an older one.
 */
using UnityEngine;
using System.Collections;

public class GaugeUI : MonoBehaviourEx
{	
	// Variable
	public GameObject m_Gauge;
	public CAlign m_GaugeAlign;
	
	public GameObject m_BG;
	
	public bool m_isBigFish;	
	
	/// <summary>
	/// Parent of the three marker variants (normal, damage, recover); the ShowGaugeFish methods
	/// keep at most one variant visible, and SetGaugeFishPosition moves all three together.
	/// </summary>
	public GameObject m_gaugeRoot;
	public GameObject m_gaugeFishNormal;
	public GameObject m_gaugeFishDamage;
	public GameObject m_gaugeFishRecoverHP;
	
	
	public SpriteText m_hpTextNormal;
	
	public UIProgressBar m_HPProgressBarGreen;
	public UIProgressBar m_HPProgressBarYellow;
	public UIProgressBar m_HPProgressBarOrange;
	public UIProgressBar m_HPProgressBarRed;
	/// <summary>
	/// Null until SelectGauge runs, so SetHPGauge and the two progress coroutines throw if they are
	/// called before ShowGauge(true).
	/// </summary>
	UIProgressBar m_HPProgressCurrent;
	
	
	public GameObject m_HPProgressBarBG;

	public GameObject m_reelNormalBG;
	public GameObject m_reelNormalBar;
	public GameObject m_reelNormalBarBad;
	
	public GameObject m_timeBGNormal;
	public SpriteText m_timeTextNormal;
	public GameObject m_timeBGDanger;
	public SpriteText m_timeTextDanger;
	public GameObject m_timeOutWarnBG;
	
	public GameObject m_tutorialGuideLife;
	
	/// <summary>
	/// Template heart: Init clones it once per heart and then hides it, so only the clones are ever
	/// shown.
	/// </summary>
	public PackedSprite m_missPoint;
	[System.NonSerialized]
	public int m_currMissPointIndex = 0;
	public ArrayList m_missPointList = new ArrayList();
	
	
	/// <summary>
	/// Local x spacing between cloned hearts; heart 3 sits 150 units right of the template.
	/// </summary>
	int m_missPointSize = 50;
	int m_HPProgressRange1 = 200;
	int m_HPProgressRange2 = 400;
	int m_HPProgressRange3 = 600;

	/// <summary>
	/// At or below this many seconds, SetTime switches to the danger background and plays the
	/// hurry-up sound; StartTimeUpEffect leaves danger only when the time goes above it.
	/// </summary>
	int m_warnTime = 5;
	
	/// <summary>
	/// Each HP animation coroutine increments this when it starts and stops looping once the value
	/// has moved on, so only the newest animation drives the bar.
	/// </summary>
	int m_hpProgressVersion = 0;
	
	[HideInInspector]
	public float m_HPBarRate = 0;
	/// <summary>
	/// Cached so SetTime ignores a repeated value; it starts at 0, so a first SetTime(0) changes
	/// nothing.
	/// </summary>
	int m_currTime = 0;
	
	
	public Animation m_aniAddFightingTimeNormal;
	public Animation m_aniAddFightingTimeDanger;
	public Animation m_aniAddFightingTimeBG;
	
	public GameObject m_bgTimeNormal;
	public GameObject m_bgTimeDanger;
	public GameObject m_bgTimeTimeUp;
	
	
	
	public GameObject m_lifePlus;
	public SpriteText m_textLifePlus;
	
	/// <summary>
	/// Number of hearts Init creates. Awake copies it from MAX_LIFE_HEART, so changes to
	/// MAX_LIFE_HEART after Awake have no effect on the row.
	/// </summary>
	int m_missPointCount;
	
	public int MAX_LIFE_HEART = 12;
	
	private static GaugeUI m_instance = null;
	
	private bool m_isInitialize = false;
	
	void Awake()
	{
		m_missPointCount = MAX_LIFE_HEART;
	}
	
	void Start()
	{
	}
	
	/// <summary>
	/// Guarded by m_isInitialize, because a second run would clone a second row of hearts into
	/// m_missPointList.
	/// </summary>
	public void Init()
	{
		if(m_isInitialize)
		{
			return;
		}
		
		m_isInitialize = true;
		
        for (int i = 0; i < m_missPointCount; ++i )
        {
            PackedSprite newMissPoint = GameObject.Instantiate(m_missPoint) as PackedSprite;
            // Each clone shares the template's parent and is offset by i*m_missPointSize, so clone
            // 0 sits exactly on the template.
            newMissPoint.transform.parent = m_missPoint.transform.parent;
			
			Vector3 pos = m_missPoint.transform.localPosition;
			pos.x += i*m_missPointSize;
            newMissPoint.transform.localPosition = pos;
			newMissPoint.name = newMissPoint.name+"_"+i;
			
			m_missPointList.Add(newMissPoint);
        }
		m_missPoint.gameObject.SetActiveRecursively(false);

		if(m_lifePlus)
		{
			m_lifePlus.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Resets the fight display: currHP equals totalHP, so the bar snaps to 1.0 with the marker at
	/// its right end; then the hearts are rebuilt and the timer is set to the fail time. Needs
	/// m_HPProgressCurrent from ShowGauge.
	/// </summary>
	public void SetReady()
	{
		int hp =(int)FightingSystemManager.GetInstance().GetCachedFishHP();
		SetHPGauge(hp,hp, false);
		
		initMissCount();
			
		
		
		
		SetTime((int)FightingSystemConst.m_timeToFightingFail);
		m_timeBGNormal.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		m_timeBGDanger.gameObject.transform.localScale = new Vector3(1f,1f,1f);
	}
	/// <summary>
	/// Picks the bar colour from the fish's nRareRatio, measured against the player's level band.
	/// Every 10 levels raise each threshold by one; at level 15, for example, a ratio up to 3 is
	/// green, 4 is yellow, 5 is orange and 6 or more is red. Only the chosen bar is activated here.
	/// </summary>
	public void SelectGauge()
	{
		Fish fish = FishManager.GetInstance().GetFightingFishSpec();
		uint attribute = fish.m_fishTypeMaster.nRareRatio;
		
		if(GameGlobal.me.m_userInfo.nLevel <= 10)
		{
			if ( attribute <= 2)
			{
			    m_HPProgressBarGreen.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarGreen;
			}
			else if ( attribute == 3)
			{
			    m_HPProgressBarYellow.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarYellow;
			}
			else if ( attribute == 4)
			{
			    m_HPProgressBarOrange.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarOrange;
			}
			else
			{
			    m_HPProgressBarRed.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarRed;
			}
		}
		else if(GameGlobal.me.m_userInfo.nLevel <= 20)
		{
			if ( attribute <= 3)
			{
			    m_HPProgressBarGreen.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarGreen;
			}
			else if ( attribute == 4)
			{
			    m_HPProgressBarYellow.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarYellow;
			}
			else if ( attribute == 5)
			{
			    m_HPProgressBarOrange.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarOrange;
			}
			else
			{
			    m_HPProgressBarRed.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarRed;
			}
		}
		else if(GameGlobal.me.m_userInfo.nLevel <= 30)
		{
			if ( attribute <= 4)
			{
			    m_HPProgressBarGreen.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarGreen;
			}
			else if ( attribute == 5)
			{
			    m_HPProgressBarYellow.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarYellow;
			}
			else if ( attribute == 6)
			{
			    m_HPProgressBarOrange.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarOrange;
			}
			else
			{
			    m_HPProgressBarRed.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarRed;
			}
		}
		else if(GameGlobal.me.m_userInfo.nLevel <= 40)
		{
			if ( attribute <= 5)
			{
			    m_HPProgressBarGreen.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarGreen;
			}
			else if ( attribute == 6)
			{
			    m_HPProgressBarYellow.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarYellow;
			}
			else if ( attribute == 7)
			{
			    m_HPProgressBarOrange.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarOrange;
			}
			else
			{
			    m_HPProgressBarRed.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarRed;
			}
		}
		else if(GameGlobal.me.m_userInfo.nLevel <= 50)
		{
			if ( attribute <= 6)
			{
			    m_HPProgressBarGreen.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarGreen;
			}
			else if ( attribute == 7)
			{
			    m_HPProgressBarYellow.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarYellow;
			}
			else if ( attribute == 8)
			{
			    m_HPProgressBarOrange.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarOrange;
			}
			else
			{
			    m_HPProgressBarRed.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarRed;
			}
		}
		else
		{
			if ( attribute <= 7)
			{
			    m_HPProgressBarGreen.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarGreen;
			}
			else if ( attribute == 8)
			{
			    m_HPProgressBarYellow.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarYellow;
			}
			else if ( attribute == 9)
			{
			    m_HPProgressBarOrange.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarOrange;
			}
			else
			{
			    m_HPProgressBarRed.gameObject.SetActiveRecursively(true);
				m_HPProgressCurrent = m_HPProgressBarRed;
			}
		}
		
		
	}
	
	/// <summary>
	/// Showing turns on the gauge parts, points the alignment at the GUI camera, picks the bar and
	/// shows the normal marker; hiding deactivates this whole object recursively.
	/// </summary>
	public void ShowGauge(bool show,bool isBig = false)
	{	
		if(show)
		{
			this.gameObject.active = true;
			m_Gauge.gameObject.active = true;
			m_GaugeAlign.SetCamera(GUIManager.GetInstance().m_GUICamera);
			
			m_BG.gameObject.SetActiveRecursively(true);
			m_HPProgressBarBG.gameObject.SetActiveRecursively(true);
			
			
			m_reelNormalBar.gameObject.SetActiveRecursively(true);
			m_reelNormalBG.gameObject.SetActiveRecursively(true);
			
			m_timeBGNormal.gameObject.SetActiveRecursively(true);
			
			m_isBigFish = isBig;
			
			// Must come before ShowGaugeFish and any HP update, since it sets m_HPProgressCurrent.
			SelectGauge();
			ShowGaugeFish(true);
		}
		else
		{
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void SetBad()
	{
			
		m_reelNormalBarBad.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Without isProgress, the bar snaps to currHP/totalHP and the marker x is set to the bar's x
	/// plus width times the ratio. With width 200 and 300 of 600 HP, the ratio is 0.5 and the
	/// marker lands 100 units right of the bar. With isProgress, the damage marker shows and the
	/// bar animates down.
	/// </summary>
	public void SetHPGauge(float currHP, float totalHP, bool isProgress = false)
	{
		if(isProgress)
		{
			ShowGaugeFish(false);
			ShowGaugeFishDamage(true);
			StartCoroutine(SetHPProgress(currHP, totalHP));
		}
		else
		{
			float target = (float)currHP/ (float)totalHP;
			m_HPProgressCurrent.Value = target;
			Vector3 pos = GetGaugeFishPosition();
			pos.x = m_HPProgressCurrent.transform.position.x+m_HPProgressCurrent.width*target;
			SetGaugeFishPosition(pos);
		}
		
		// The label shows the HP truncated toward zero, for example 12.9 shows as 12.
		m_hpTextNormal.Text = ((int)currHP).ToString();
	}
	
	/// <summary>
	/// Shows the recover marker and animates the bar upward toward currHP/maxHP; the label updates
	/// at once, not as the bar moves.
	/// </summary>
	public void SetRecoverHPGauge(float currHP, float totalHP)
	{
		ShowGaugeFishRecoverHP(true);
		StartCoroutine(SetRecoverHPProgress(currHP, totalHP));
		m_hpTextNormal.Text = ((int)currHP).ToString();
	}
	
	public void SetTime(int newTime)
	{
		if(m_currTime == newTime)
		{
			return;
		}
		
		m_currTime = newTime;
		
		// The sound and the background swap happen only when the danger background is still off,
		// so later ticks in danger only update the number and keep the warning background on.
		if(m_currTime <= m_warnTime)
		{
			if(!m_timeBGDanger.gameObject.active)
			{
				SoundManager.GetInstance().Play("fish_hurryup_v1",true,false,false);
				m_timeBGDanger.gameObject.SetActiveRecursively(true);
				m_timeBGNormal.gameObject.SetActiveRecursively(false);
			}
			m_timeTextDanger.Text = m_currTime.ToString();
			m_timeOutWarnBG.gameObject.SetActiveRecursively(true);
		}
		else
		{
			m_timeTextNormal.Text = m_currTime.ToString();
		}
	}
	
	/// <summary>
	/// Lowers the bar by 0.03 per frame until it reaches the target, clamped to 0..1, and moves the
	/// marker each step. From 1.0 to 0.5, sixteen steps reach 0.52, and the seventeenth goes below
	/// the target and snaps to 0.5.
	/// </summary>
	IEnumerator SetHPProgress(float currHP, float maxHP)
	{
		int version = ++m_hpProgressVersion;
		float targetValue = (float)currHP/ (float)maxHP;
		
		if(targetValue >1.0f)
		{
			targetValue = 1.0f;
		}
		else if(targetValue < 0.0f)
		{
			targetValue = 0.0f;
		}
        
		// If the bar already sits at or below the target, the loop never runs and the bar is not
		// raised.
		while ( version == m_hpProgressVersion && m_HPProgressCurrent.Value > targetValue)
		{
			m_HPProgressCurrent.Value -= 0.03f;
			Vector3 pos = GetGaugeFishPosition();
			pos.x = m_HPProgressCurrent.transform.position.x + m_HPProgressCurrent.width * m_HPProgressCurrent.Value;
			SetGaugeFishPosition(pos);
			
			if(m_HPProgressCurrent.Value < targetValue)
			{
				m_HPProgressCurrent.Value = targetValue;
				break;
			}
			
			yield return null;
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Mirror of SetHPProgress that raises the bar by 0.03 per frame. It shares the version
	/// counter, so a recovery started during a damage animation stops that animation.
	/// </summary>
	IEnumerator SetRecoverHPProgress(float currHP, float maxHP)
	{
		int version = ++m_hpProgressVersion;
		float targetValue = (float)currHP / (float)maxHP;
		
		if(targetValue > 1.0f)
		{
			targetValue = 1.0f;
		}
		else if(targetValue < 0.0f)
		{
			targetValue = 0.0f;
		}
        
		while ( version == m_hpProgressVersion && m_HPProgressCurrent.Value  < targetValue)
		{
			m_HPProgressCurrent.Value += 0.03f;
			Vector3 pos = GetGaugeFishPosition();
			pos.x = m_HPProgressCurrent.transform.position.x + m_HPProgressCurrent.width * m_HPProgressCurrent.Value;
			SetGaugeFishPosition(pos);

			// Uses >= where the damage loop uses <, so reaching the target exactly also snaps and
			// ends the loop.
			if(m_HPProgressCurrent.Value >= targetValue)
			{
				m_HPProgressCurrent.Value = targetValue;
				break;
			}
			
			yield return null;
		}
		
		yield return null;
	}
	
	public void ShowGaugeFish(bool isShow)
	{
		if(isShow)
		{
			m_gaugeRoot.active = true;
			m_gaugeFishNormal.gameObject.SetActiveRecursively(true);
			m_gaugeFishDamage.gameObject.SetActiveRecursively(false);
			m_gaugeFishRecoverHP.gameObject.SetActiveRecursively(false);
			
			m_hpTextNormal.gameObject.SetActiveRecursively(true);
		}
		else
		{
			// Hiding deactivates the root, which hides all three marker variants and not just this
			// one.
			m_gaugeRoot.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ShowGaugeFishDamage(bool isShow)
	{
		if(isShow)
		{
			m_gaugeRoot.active = true;
			m_gaugeFishNormal.gameObject.SetActiveRecursively(false);
			m_gaugeFishRecoverHP.gameObject.SetActiveRecursively(false);
			m_gaugeFishDamage.gameObject.SetActiveRecursively(true);
			
			m_hpTextNormal.gameObject.SetActiveRecursively(true);
		}
		else
		{
			m_gaugeRoot.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ShowGaugeFishRecoverHP(bool isShow)
	{
		if(isShow)
		{
			// The state switch and the sound happen only when the recover marker turns on, so
			// repeated recovery calls do not replay the sound.
			if(!m_gaugeFishRecoverHP.gameObject.active)
			{
				m_gaugeRoot.active = true;
				m_gaugeFishNormal.gameObject.SetActiveRecursively(false);
				m_gaugeFishDamage.gameObject.SetActiveRecursively(false);
				m_gaugeFishRecoverHP.gameObject.SetActiveRecursively(true);
				SoundManager.GetInstance().Play("fish_blackhole_effect",false,false,false);
			}
			
			m_hpTextNormal.gameObject.SetActiveRecursively(true);
		}
		else
		{
			m_gaugeRoot.gameObject.SetActiveRecursively(false);
		}
	}
	
	public Vector3 GetGaugeFishPosition()
	{
		// Only the normal marker is read, because SetGaugeFishPosition keeps all three variants at
		// the same position.
		return m_gaugeFishNormal.transform.position;
	}
	
	public void SetGaugeFishPosition(Vector3 pos)
	{
		this.m_gaugeFishNormal.transform.position = pos;
		this.m_gaugeFishDamage.transform.position = pos;
		this.m_gaugeFishRecoverHP.transform.position = pos;
		
		Vector3 posZ= this.m_gaugeFishNormal.transform.position;
		posZ.z-=1f;
	}
	
	public void ShowGaugeAttackEffect()
	{
		Vector3 posZ= this.m_gaugeFishNormal.transform.position;
		posZ.x-=1f;
	}
	
	public void ShowGaugeAttackEffect(Vector3 pos)
	{
	}
	
	/// <summary>
	/// Hides every heart, then shows one per life up to the row length and puts any surplus in the
	/// plus label. With 12 hearts and 15 lives, all 12 show, the label reads 3 and the index
	/// becomes 14. When Global.Debugging is set, the life count comes from the fight's maximum miss
	/// count.
	/// </summary>
	public void initMissCount()
	{
		if(m_lifePlus)
		{
			m_lifePlus.gameObject.SetActiveRecursively(false);
		}
			
		HideAllLife();
		
		int lifeCount = GameManager.GetInstance().GetFightingLifeCount();
		
		if(Global.Debugging)
		{
			lifeCount = FightingSystemManager.GetInstance().GetMaxMissCount();
		}
		
		int showMiss = lifeCount;
		
		if(showMiss > m_missPointList.Count)
		{
			int lifePlusCount = showMiss-m_missPointList.Count;
			
			m_lifePlus.gameObject.SetActiveRecursively(true);
			m_textLifePlus.Text = lifePlusCount.ToString();
			
			showMiss = m_missPointList.Count;
		}
		
		for (int i = 0; i < showMiss; ++i )
        {
			ShowLife(i);
        }
		
		// Set from lifeCount and not from showMiss, so the overflow stays encoded in the index; 0
		// lives gives -1.
		m_currMissPointIndex = lifeCount-1;
		
		StartCoroutine(ShowTutorialLife());
		
	}
	
	void ShowLife(int index)
	{
		((PackedSprite)m_missPointList[index]).gameObject.active = true;
		// Frame 0 undoes frame 1, which Miss sets on a heart lost to a fish attack.
		CUtility.SetFrame((PackedSprite)m_missPointList[index], 0);
	}
	
	void HideLife(int index)
	{
		((PackedSprite)m_missPointList[index]).gameObject.SetActiveRecursively(false);
	}
	
	void HideAllLife()
	{
		
		foreach(PackedSprite sprite in m_missPointList)
		{	
			if(sprite.gameObject.active)
			{
				sprite.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// After 0.3 s, adds one bonus heart per tutorial life. It then returns early while the
	/// play-start tutorial point is active; otherwise it may show a guide over the hearts.
	/// </summary>
	IEnumerator ShowTutorialLife()
	{
		int tutorialLife = GameManager.GetInstance().GetTutorialLifeCount();
			
		if(tutorialLife != 0)
		{
			
			yield return new WaitForSeconds(0.3f);
			
			for(int i = 0; i < tutorialLife;i++)
			{
				MissCountBonus();
			}
			
			if(TutorialManager.IsTouching(TUTORIAL_TOUCH_POINT.PLAY_START))
			{
				yield return null;
				yield break;
			}
			
			int tutorialCount = 0;
			// A counter in PlayerPrefs: the first visit stores 0, and each later visit increments
			// it. With the check below, the guide shows on the first three visits that reach this
			// point.
			if(PlayerPrefs.HasKey("Tutorial_BonusLifeBalloon"))
			{
				tutorialCount = PlayerPrefs.GetInt("Tutorial_BonusLifeBalloon");
				
				tutorialCount++;
				
				PlayerPrefs.SetInt("Tutorial_BonusLifeBalloon",tutorialCount);
			}
			else
			{
				PlayerPrefs.SetInt("Tutorial_BonusLifeBalloon",0);
			}
			
			if(tutorialCount < 3)
			{
				// Points at the last bonus heart, or at the last heart of the row if the bonuses
				// pushed the index into overflow.
				int guideIndex = Mathf.Min(m_currMissPointIndex, m_missPointList.Count - 1);
				Vector3 pos = ((PackedSprite)m_missPointList[guideIndex]).gameObject.transform.position;
				
				m_tutorialGuideLife.gameObject.SetActiveRecursively(true);
				
				pos.x += (((PackedSprite)m_missPointList[guideIndex]).width*0.5f);
				pos.z-=40f;
				
				m_tutorialGuideLife.transform.position = pos;
				Animation ani = m_tutorialGuideLife.GetComponent<Animation>();
				
				// Keeps the guide up for its animation clip plus 0.2 s, then hides it.
				yield return new WaitForSeconds(ani.clip.length+0.2f);
				m_tutorialGuideLife.gameObject.SetActiveRecursively(false);
			}
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Adds a life. Once the index reaches the row length, the plus label shows index+1-Count; with
	/// 12 hearts, index 12 reads 1. Otherwise it shows the heart at the new index and plays its In
	/// animation.
	/// </summary>
	public void MissCountBonus()
	{
		m_currMissPointIndex++;
		
		SoundManager.GetInstance().PlayEx("fish_heart_creat",false,false,false,true);

		if(m_currMissPointIndex>=m_missPointList.Count || m_currMissPointIndex <0)
		{
			m_lifePlus.gameObject.SetActiveRecursively(true);
			int lifePlusCount = m_currMissPointIndex + 1 - m_missPointList.Count;
			m_textLifePlus.Text = lifePlusCount.ToString();
			return;
		}
			
		ShowLife(m_currMissPointIndex);
		
		InOutIdle ioi = ((PackedSprite)m_missPointList[m_currMissPointIndex]).GetComponent<InOutIdle>();
		
		ioi.In();

	}
	
	/// <summary>
	/// Removes a life. With 12 hearts, dropping from index 13 to 12 sets the label to 1, dropping
	/// from 12 to 11 hides the label, and dropping from 11 to 10 plays Out on heart 11. A fish
	/// attack first switches that heart to frame 1 and shows its attack background.
	/// </summary>
	public void Miss(bool isFishAttack)
	{
		m_currMissPointIndex--;
		
		SoundManager.GetInstance().Play("fish_heart_break",false,false,false);
		
		
						
		// At -2 or lower no heart is left to remove; the index keeps falling, and only the sound
		// plays.
		if(m_currMissPointIndex <-1)
		{
			return;
		}
		
		if(m_currMissPointIndex >=  m_missPointList.Count -1 )
		{
			if( m_currMissPointIndex ==  m_missPointList.Count -1 )
			{
				// lifeplus 에서 2번째꺼가 사라지는 순간.
				m_lifePlus.gameObject.SetActiveRecursively(false);
			}
			else
			{
				int lifePlusCount = m_currMissPointIndex + 1 - m_missPointList.Count;
				m_textLifePlus.Text = lifePlusCount.ToString();
			}	
		}
		else
		{
			if(isFishAttack)
			{
				CUtility.SetFrame((PackedSprite)m_missPointList[m_currMissPointIndex+1], 1);
				
				GameObject missPointBG = UtilityFunction.GetChildObject(((PackedSprite)m_missPointList[m_currMissPointIndex+1]).gameObject, "MissPointFishAttackBG");
				if(missPointBG != null)
				{
					missPointBG.gameObject.SetActiveRecursively(true);
				}
			}
			
			InOutIdle ioi = ((PackedSprite)m_missPointList[m_currMissPointIndex+1]).GetComponent<InOutIdle>();
			
			ioi.Out();
		}
	}
	
	/// <summary>
	/// If the new time is above the warning threshold, it first leaves the danger state by stopping
	/// the sound and restoring the normal background. It then plays the time-added effect, started
	/// by name so it can also be stopped by name.
	/// </summary>
	public void StartTimeUpEffect(int currTime)
	{
		if(currTime>m_warnTime)
		{		
			if(m_timeBGDanger.gameObject.active)
			{
				SoundManager.GetInstance().Stop("fish_hurryup_v1");
				m_timeBGDanger.gameObject.SetActiveRecursively(false);
				m_timeOutWarnBG.gameObject.SetActiveRecursively(false);
				m_timeBGNormal.gameObject.SetActiveRecursively(true);
			}
		}
		
		StartCoroutine("_startTimeUpEffect");
	}
	
	IEnumerator _startTimeUpEffect()
	{
		// Only the background that matches the current state is replaced by the time-up
		// background, and the matching animations play for the length of the shared BG clip.
		if(m_timeBGNormal.active)
		{
			m_bgTimeNormal.SetActiveRecursively(false);
			m_bgTimeTimeUp.SetActiveRecursively(true);
			m_aniAddFightingTimeNormal.Play();
			m_aniAddFightingTimeBG.Play();
		}
		else
		{
			m_bgTimeDanger.SetActiveRecursively(false);
			m_bgTimeTimeUp.SetActiveRecursively(true);
			m_aniAddFightingTimeDanger.Play();
			m_aniAddFightingTimeBG.Play();
		}
		yield return new WaitForSeconds(m_aniAddFightingTimeBG.clip.length);
		
		m_bgTimeTimeUp.SetActiveRecursively(false);
		
		
		// The state is checked again after the wait, so the background restored is the one
		// matching the state at that moment.
		if(m_timeBGNormal.active)
		{
			m_bgTimeNormal.SetActiveRecursively(true);
			
		}
		else
		{
			m_bgTimeDanger.SetActiveRecursively(true);
		}
		yield return null;
	}
	
	
	/// <summary>
	/// Instantiates the prefab only on the first call, parents it under the manager's GUI and
	/// aligns it to the GUI camera. Later calls return the cached instance and ignore mgr.
	/// </summary>
	static public GaugeUI Load( GUIManager mgr )
	{
		if(null == m_instance)
		{
			// 리소스 로딩.
			Object prefab = Resources.Load("Prefab/GamePlayScene/GaugeUI");
			GameObject obj = GameObject.Instantiate(prefab) as GameObject;
			
			
			m_instance = obj.GetComponent<GaugeUI>();
			
			m_instance.transform.parent = mgr.m_GUI.transform;
			m_instance.transform.localPosition = new Vector3(10.65857f, 318.9299f, 1167.369f);
			
			
			CAlign ca = obj.GetComponent<CAlign>();
			ca.SetCamera(mgr.m_GUICamera);
		}
			
		return m_instance;
	}
	
	/// <summary>
	/// Destroys the cached instance and clears it, so the next Load instantiates a fresh one; it
	/// does nothing when nothing is loaded.
	/// </summary>
	static public void Unload()
	{
		if( null != m_instance )
		{
			Destroy(m_instance.gameObject);
			m_instance = null;
		}
	}
}
