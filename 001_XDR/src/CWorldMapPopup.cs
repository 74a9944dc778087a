/*
 * Shows a fish model in a world map popup when a load tagged "WorldMapPopup" finishes. Start
 * subscribes the handler and Release removes it. A null result asks for a default fish a frame
 * later. Closing moves the popup off screen instead of destroying it. CSpecialPopup uses the same
 * tag, so when both are subscribed a load with that tag reaches both handlers.
 */
using UnityEngine;
using System.Collections;

public class CWorldMapPopup : MonoBehaviour
{
	public SimpleSprite	m_ssFishery;
	public UIButtonTextEx		m_btnTicket;
	public SpriteText	m_titleText;
	public SpriteText	m_explainText;
	public SpriteText	m_conditionText;

    private GameObject	m_fish;
	string					m_strScriptName		= "WorldMapPopup";
	
	void Start()
	{
		ResourceManager.GetInstance().m_loadHabEventHandler += this.FishLoadComplete;
	}
	
	void OnPopupX()
	{
		transform.localPosition = new Vector3(-1000, 0, -10);
	}

	public void SetSpecialFisheryData()
	{

	}

	public void SetFishCompetitionData()
	{

	}

    /// <summary>
    /// Replaces any previous model with the loaded one, releases the asset, disables its animation
    /// and places it under this popup.
    /// </summary>
    void FishLoadComplete(Object fishObj, eResourceType type, long id, string scriptName)
    {
	if (m_strScriptName != scriptName)
	{
		return;
	}
	
        if (fishObj == null)
        {
            StartCoroutine(LoadDefaultFish());
            return;
        }
        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }
        m_fish = (GameObject)Instantiate(fishObj);
        ResourceManager.GetInstance().UnLoadHab(fishObj.name, scriptName);
        FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
        fishAI.fishType = eFishType.eNone;
        Animation animation = (Animation)fishAI.animationTarget;
        if (null != animation)
        {
            animation.enabled = false;
        }
	
        m_fish.transform.parent = gameObject.transform;
        m_fish.transform.Rotate(new Vector3(0, 270, 0));
		m_fish.transform.localScale = new Vector3(250f, 250f, 250f);
		m_fish.transform.localPosition = new Vector3(-15, 50, -100);
    }

    /// <summary>
    /// Waits one frame, then requests "Foxface" with this object's name as the tag.
    /// </summary>
    IEnumerator LoadDefaultFish()
    {
        yield return null;
        ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", gameObject.name);
    }

    void Release()
    {
        ResourceManager.GetInstance().m_loadHabEventHandler -= this.FishLoadComplete;
        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }
		
		m_ssFishery = null;
		m_btnTicket = null;
		m_titleText = null;
		m_explainText = null;
		m_conditionText = null;
    }
}
