using UnityEngine;
using System.Collections.Generic;

public class FishAnimationTest : MonoBehaviour
{
    public bool m_isAutoAnimation = true;
    /// <summary>
    /// The cycle length is capped at the number of names added in Start. With the default of 5
    /// and only 3 names, the cycle runs over those 3.
    /// </summary>
    public int m_AnimaitonCount = 5;
    public int m_animaitonChangeTime = 5;
    private int m_currAnitionNum = 0;
    private float m_timeAniPlay = 0.0f;
    
    private Dictionary<int, string> m_animationList = new Dictionary<int, string>();

	// Use this for initialization
    void Start()
    {
        // TEST
        m_animationList.Add(0, "idle");
        m_animationList.Add(1, "landing");
        m_animationList.Add(2, "landing_standby");
    }
    
    // Update is called once per frame
	void Update ()
    {
        if (!m_isAutoAnimation)
            return;

        // After a switch the timer restarts at 0 and has to build up past the limit again.
        // Example: with 5 seconds, each clip plays for a little more than 5 seconds.
        if (m_timeAniPlay > m_animaitonChangeTime)
        {
            m_timeAniPlay = 0.0f;
            m_currAnitionNum++;
            // Wraps the index within the count and the number of names: with 3 names it runs 1,2,0.
            m_currAnitionNum = m_currAnitionNum % Mathf.Min(m_AnimaitonCount, m_animationList.Count);
            
            ChangeAnimation(m_currAnitionNum);
        }
        else
        {
            m_timeAniPlay += Time.deltaTime;
        }
	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 50), "idle"))
        {
            FishAI fishAI = this.GetComponent<FishAI>();
            fishAI.AnimationPlay("idle");
        }
        else if (GUI.Button(new Rect(0, 50, 100, 50), "landing"))
        {
            FishAI fishAI = this.GetComponent<FishAI>();
            fishAI.AnimationPlay("landing");
        }
        else if (GUI.Button(new Rect(0, 100, 100, 50), "landing_stanby"))
        {
            FishAI fishAI = this.GetComponent<FishAI>();
            fishAI.AnimationPlay("landing_standby");
        }
    }
    
    void ChangeAnimation(int num)
    {
        FishAI fishAI = this.GetComponent<FishAI>();
        fishAI.AnimationPlay(m_animationList[num]);
    }
}
