/*
 * Fills a map region marker with its fishery name and opening level, then shows either its locked
 * or its unlocked view by comparing that level with the player's level. With null fishery data it
 * hides the unlocked view and the lock balloon and returns without storing anything.
 */
using UnityEngine;

public class CRegionInfo : MonoBehaviour {

	public GameObject	m_Lock;
	public GameObject	m_UnLock;
	public SpriteText	m_stLevelTextLock;
	public SpriteText	m_stRegionTextLock;
	public SpriteText	m_stLevelTextUnLock;
	public SpriteText	m_stRegionTextUnLock;
	public SimpleSprite	m_ssWeather;

	public _FISHING_FisheryPointMastInfo	m_fisheryPointMast;

	// Use this for initialization
	void Start () {
	
	}

	public void	SetRegionName(string strRegionName)
	{
		if(m_stRegionTextLock != null)
			m_stRegionTextLock.Text = strRegionName;

		// Unlike the lock text, the unlocked region and level texts have no null check, so they
		// must be assigned.
		m_stRegionTextUnLock.Text = strRegionName;
	}

	public void	SetRegionData(_FISHING_FisheryPointMastInfo fisheryPointMast, int nWeather)
	{

		if(fisheryPointMast == null)
		{
			if(m_UnLock != null)
				m_UnLock.SetActiveRecursively(false);

			if(m_Lock != null)
				m_Lock.transform.FindChild("BalloonDiable").gameObject.SetActiveRecursively(false);

			return;
		}

		m_fisheryPointMast = fisheryPointMast ;

		if(m_stRegionTextLock != null)
			m_stRegionTextLock.Text = fisheryPointMast.strFisheryName;

		m_stRegionTextUnLock.Text = fisheryPointMast.strFisheryName;

		if(m_stLevelTextLock != null)
			m_stLevelTextLock.Text = "LV" + fisheryPointMast.nOpenLevel;

		m_stLevelTextUnLock.Text = "LV" + fisheryPointMast.nOpenLevel;

		// The region stays locked while its opening level exceeds the player's, e.g. an LV10
		// region with a level 9 player. Only the unlocked view gets a weather icon.
		if(  fisheryPointMast.nOpenLevel > GameGlobal.me.m_userInfo.nLevel )
		{
			if(m_UnLock != null)
				m_UnLock.SetActiveRecursively(false);

			m_ssWeather.Hide(true);

		}
		else
		{
			if(m_Lock != null)
				m_Lock.SetActiveRecursively(false);

			CUtility.SetTexture( m_ssWeather, "weather" + nWeather );

		}


	}

	public void ReleaseHandler()
	{
		m_Lock = null;
		m_UnLock = null;
		m_stLevelTextLock = null;
		m_stRegionTextLock = null;
		m_stLevelTextUnLock = null;
		m_stRegionTextUnLock = null;
		m_ssWeather = null;
	}

}
