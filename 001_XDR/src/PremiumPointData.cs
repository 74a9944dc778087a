using UnityEngine;

public class PremiumPointData : MonoBehaviour 
{
	public SpriteText m_pointName;
	
	public SpriteText m_CatchedText;
	
	public SpriteText m_levelText;
	
	public SpriteText m_fishName;
	
	public GameObject m_star;
	
	public GameObject m_starRainbow;
	
	public GameObject m_RainbowFire;
	
	public GameObject m_redFire;
	
	public GameObject m_skeleton;
	
	public Transform m_pointInfo;
	
	public SimpleSprite m_ssUserPhoto;

	public SpriteText m_stUserName;
	
	GameObject m_fish; //상향 회전이 적용된 물고기 인스턴스.
	
	bool m_bCatched;
	
	_FISHING_FisheryPointMastInfo m_pointMast;
	
	long m_llRankUser;
	
	GameObject[] m_starMade = new GameObject[5];
	
	string m_strScriptName = string.Empty;
	
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void SetData(_FISHING_FisheryPointMastInfo pointMast)
	{
		if(pointMast == null ) { return; }
		int hKind = pointMast.nBossFishType; 
		_FISH_TYPE_MAST hMast = FishData.GetTypeMaster(hKind);
		if(hMast == null ) 
		{ 
			Debug.LogError("fish type master is null");
			return;
		}
		m_pointMast = pointMast;
		m_pointName.Text = pointMast.strFisheryName;
	
		m_levelText.Text = "LV "+pointMast.nOpenLevel;
		
		m_strScriptName = name + "_" + GetInstanceID();
		
		ResourceManager.GetInstance().m_loadHabEventHandler += FishLoadComplete;
		
		m_fishName.Text = (hMast.strFishName);
		
		int star = (int)hMast.nRareRatio;
		
		int rareCount = 0;
		GameObject rareStar = GetStarObject(star, out rareCount);
		if(rareCount == 1)
		{
			rareStar.transform.localPosition = new Vector3(0f,rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
		}
		else if(rareCount == 2)
		{
			rareStar.transform.localPosition = new Vector3(-15f,rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
		}
		else if(rareCount == 3)
		{
			rareStar.transform.localPosition = new Vector3(-30f,rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
		}
		else if(rareCount == 4)
		{
			rareStar.transform.localPosition = new Vector3(-45f,rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
		}
		else if(rareCount == 5)
		{
			rareStar.transform.localPosition = new Vector3(-60f,rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
		}
		for(int i = 1; i < rareCount; i++)
		{
			if(m_star != null)
			{
				GameObject tStar = (GameObject)Instantiate(rareStar) as GameObject;
				tStar.transform.parent = m_pointInfo;
				tStar.transform.localPosition = new Vector3(rareStar.transform.localPosition.x+(i*30), rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
				tStar.transform.localScale = new Vector3(1f,1f,1f);
				m_starMade.SetValue(tStar, i);
			}
			else
			{
				Debug.LogError("star"+i+" not exist");
			}
		}
		
		{
			System.Collections.Generic.LinkedList< _CatchedFishInfo > tlstCatch = null;
			if(GameGlobal.BuddyModeCheck())
			{
				tlstCatch = GameGlobal.buddy.m_userInfo.lstFishingLogInfo;
			}
			else
			{
				tlstCatch = GameGlobal.me.m_userInfo.lstFishingLogInfo;
			}
			foreach(_CatchedFishInfo tCatchedInfo in tlstCatch)
			{
				if(tCatchedInfo.nFishType == hKind)
				{
					m_bCatched = true;
					break;
				}
			}
			
			int tReceiveFirstCount = 0;
			int tNoCatchFishCount = 0;
		
			foreach(int tFishID in pointMast.vecFishId)
			{	
				_FISH_MAST fishMast = FishData.GetMaster(tFishID);
				int fishKind = fishMast.nFishType; 
				_FISH_TYPE_MAST fishTypeMast = FishData.GetTypeMaster(fishKind);
				if(fishTypeMast == null){continue;}
				if(fishTypeMast.bCollection == false)
				{
					tNoCatchFishCount += 1;
					continue;
				}
				
				foreach(_FISHING_FishingLogByFisheryPoint tLog in WorldMapData.m_lstFishingLog) 
				{
			        if(tLog.nFisheryId == m_pointMast.nFisheryId)
					{
						if(tLog.mapFishingLog[tFishID] == true)
						{
							tReceiveFirstCount += 1;
							break;
						}
					}
				}
			}
			Color dimblue = new Color(89, 189, 223, 255) / 255;
		
			m_CatchedText.Text = dimblue.ToString() + "Caught "+Color.white.ToString()+ tReceiveFirstCount + dimblue.ToString()+ "/"+ (pointMast.vecFishId.Count - tNoCatchFishCount);
		}
		
		if(string.IsNullOrEmpty(hMast.str3dImgName) == false)
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, hMast.str3dImgName, m_strScriptName);
		}
		
		CUtility.SetTexture(m_ssUserPhoto, "Icon/Photo", "no_picture");
	}

	GameObject GetStarObject(int nRareRatio, out int nRareCount)
	{
		GameObject rareStar = null;
		if(nRareRatio > 20)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(false);
			m_RainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(true);
			rareStar = m_skeleton;
			nRareCount = nRareRatio - 20;
		}
		else if(nRareRatio > 15)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(false);
			m_RainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(true);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_redFire;
			nRareCount = nRareRatio - 15;
		}
		else if(nRareRatio > 10)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(false);
			m_RainbowFire.SetActiveRecursively(true);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_RainbowFire;
			nRareCount = nRareRatio - 10;
		}
		else if(nRareRatio > 5)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(true);
			m_RainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_starRainbow;
			nRareCount = nRareRatio - 5;
		}
		else
		{
			m_star.SetActiveRecursively(true);
			m_starRainbow.SetActiveRecursively(false);
			m_RainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_star;
			nRareCount = nRareRatio;
		}
		
		return rareStar;
	}
	void FishLoadComplete(UnityEngine.Object fishObj, eResourceType type, long id, string scriptName)
	{

		
		if(scriptName != m_strScriptName)
		{
			return;
		}
		
		
		if(fishObj == null)
		{
#if _DEBUG
			Debug.LogError("PremiumPointData::FishLoadComplete load fail == null");
#endif
			return;
		}
		
		
		if(m_fish != null)
		{
			Destroy(m_fish); 
			m_fish = null;
		}
		
		m_fish = Instantiate(fishObj) as GameObject;
		
		ResourceManager.GetInstance().UnLoadHab(fishObj.name, scriptName);	
		
		m_fish.transform.parent = transform;
		
		FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
		fishAI.fishType = eFishType.eNone;
		
		if(!m_bCatched)
		{
			fishAI.SetMaterialColor(new Color(0,0,0));
		}
		else
		{
			fishAI.SetMaterialColor(new Color(1f,1f,1f));
		}
		

		Animation a_Ani = fishAI.animationTarget;
		if(null != a_Ani)
		{
			a_Ani.enabled = false;
		}
		
		m_fish.transform.Rotate(new Vector3(0,270,0));
		m_fish.transform.localScale = new Vector3(150,150,150);
		m_fish.transform.localPosition = new Vector3(0,-25,-50);
		
		ResourceManager.GetInstance().m_loadHabEventHandler -= FishLoadComplete;
	}	
	
	void OnBtnGoPremium()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		transform.parent.GetComponent<PointPopup>().GoPremiumFishery(m_pointMast);
	}
	
	public void ReleaseHandler()
	{
		ResourceManager.GetInstance().m_loadHabEventHandler -= FishLoadComplete;
		if(m_fish != null)           	
		{
			FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
			fishAI.SetMaterialColor(new Color(1f,1f,1f));
			Destroy(m_fish);  
			m_fish = null;
		}	
		m_pointName = null;
		
		m_CatchedText = null;
		
		m_levelText = null;
		
		m_fishName = null;
		
		m_star = null;
		
		m_starRainbow = null;
		
		m_pointInfo = null;
		
	}
	
	void OnBtnCatchInfo()
	{
		PopupLoading.Create(CWorldMapScene.GetInstance().m_camera, -200f);  		
		
		PopupPointCollection.GetInstance().ShowModal(CWorldMapScene.GetInstance().transform, CWorldMapScene.GetInstance().m_camera, m_pointMast);
	}
	
	void OnBtnUser()
	{
		if(m_llRankUser != 0 && (long)GameGlobal.me.m_user._number != m_llRankUser)
		{
			NetFish.instance.Send_VisitFriend(m_llRankUser);
		}
		
	}
		
	public void SetUser(_FISHING_FisheryPointBossRankInfo rankInfo)
	{
		m_llRankUser = rankInfo.llLeaderMemberNo;
		
		m_stUserName.Text = rankInfo.strLeaderNick;
		Caramel.instance.controller.DownloadPhoto((ulong)rankInfo.llLeaderMemberNo, 
			m_ssUserPhoto.GetComponent<CWWWImage>().OnDownloadComplete);
	}

}
