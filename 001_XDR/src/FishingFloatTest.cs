/*
 * Spawns the default float from Resources in Awake. On the first button click it copies the
 * float's idle and casting clips onto this object's Animation, then plays the chosen one.
 */
using UnityEngine;

public class FishingFloatTest : MonoBehaviour 
{
	private GameObject m_defaultFloat = null;
	private Animation m_animationTarget = null;
    private bool m_isInit;
    
    void Awake()
    {
        GameObject prefab = Resources.Load("Prefab/Item/Float/U_Float_001") as GameObject;
       	m_defaultFloat = Instantiate(prefab) as GameObject;
    }
	
	void Start()
	{
	}
	
	void Init()
    {
        FishingFloat floatObjTarget = m_defaultFloat.GetComponent<FishingFloat>();
        // Without a float animation target, Init returns with m_isInit still false, so the next
        // click tries again.
        if (floatObjTarget.animationTarget == null)
        {
            return;
        }
        
        m_isInit = true;
        m_animationTarget = this.GetComponent<Animation>();
        
        Animation anim = floatObjTarget.animationTarget.GetComponent<Animation>();
        // The clips are added under the same names, so this object can play the float's motions by
        // those names.
        m_animationTarget.AddClip(anim["idle"].clip, "idle");
        m_animationTarget.AddClip(anim["casting"].clip, "casting");
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 50), "Idle"))
        {
            if (!m_isInit)
            {
                Init();
            }
            
            m_animationTarget.Play("idle");
        }
        else if (GUI.Button(new Rect(0, 50, 100, 50), "Casting"))
        {
            if (!m_isInit)
            {
                Init();
            }
            
            m_animationTarget.Play("casting");
        }
	}
}
