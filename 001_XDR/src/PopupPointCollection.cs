using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupPointCollection : MonoBehaviourEx
{	
	public CAlign m_align;
	
	public SpriteText m_stPointName;
	
	public SpriteText m_stCatchedText;
	
	public CScrollList m_listCtrlFish;
	
	public GameObject m_listItemFish;
	
	public CScrollList m_listCtrlInfo;
	
	public Transform m_fishParent;
	
	public GameObject m_listItemInfo;
	
	public GameObject m_star;
	
	public GameObject m_starRainbow;
	
	public GameObject m_rainbowFire;
	
	public GameObject m_redFire;
	
	public GameObject m_skeleton;
	
	public Transform m_RightInfo;
	
	
	
	Color colorCatched = new Color(163,46,0,255) / 255;
	
	Color colorNotCatched = new Color(116,78,44,255) / 255;
	
	protected static PopupPointCollection m_instance = null;
	
	[HideInInspector]
	Camera m_camera;
	
	_FISHING_FisheryPointMastInfo m_pointMast;
	
	GameObject[] m_starMade = new GameObject[5];
	
	GameObject m_fish; //상향 회전이 적용된 물고기 인스턴스.
	
	bool m_bCatched;
	
	Curtain m_curtain;
	
	string m_strScriptName = string.Empty;

	
	public static PopupPointCollection GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate< PopupPointCollection >("Prefab/Popup/Popup Point Collection");
		}
		
		return m_instance;
	}

	
	public static void DelInstance()
	{
		if(null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
		else
		{
#if _DEBUG
			Debug.LogWarning("instance is null");
#endif
		}
	}
	
	public virtual void Destroy()
	{
		Destroy(gameObject);
	}
	

	public static bool IsExist()
	{
		if(null == m_instance)
		{
			return false;
		}
		
		return true;
	}	
	
	
	// Use this for initialization
	void Start () 
	{
		Hashtable input = new Hashtable();
		input["amount"] = new Vector3(100f, 100f, 100f);
		input["time"] = 0.3f;
		input["delay"] = 0.1f;
		input["easetype"] = iTween.EaseType.easeOutCubic;
		input["oncomplete"] = "ShowEnd";
		input["isLocal"] = true;
		input["oncompletetarget"] = gameObject;
		iTween.ScaleBy(gameObject, input);
	}
	
	void ShowEnd()
	{
		m_listCtrlFish.PositionItems();
		m_listCtrlInfo.PositionItems();
		
		m_curtain.SetAlpha(0.4f);
		
		if(PopupLoading.IsExist())
		{
			PopupLoading.DelInstance();
		}
	}

	
	void OnBtnX()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		
		if(GameObject.Find("WorldMap") != null)
		{
			PointPopup.GetInstance().m_bTouchEnable = true;
		}
		ReleaseHandler();
		DelInstance();
	}
	
	public void ShowModal( Transform parent, Camera cam, _FISHING_FisheryPointMastInfo pointMast)
	{
		if(GameObject.Find("WorldMap") != null)
		{
			PointPopup.GetInstance().m_bTouchEnable = false;
		}
		
		transform.parent = parent;
		m_camera = cam;
		m_curtain = Curtain.Create( m_camera, transform, 1f);
		m_curtain.SetAlpha(0.01f);
		m_align.SetCamera(m_camera);
		
		m_pointMast = pointMast;
		m_strScriptName = name;
		SetData();
		
		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}
	
	void SetData()
	{
		if(m_pointMast == null ){return;}
		Color dimblue = new Color(114, 57, 12, 255) / 255;
		Color red = new Color(199, 44, 44, 255) / 255;
		if(m_pointMast.nPointIdx != 0)
		{
			m_stPointName.Text = m_pointMast.strFisheryName + "  POINT." + m_pointMast.nPointIdx.ToString();
		}
		else
		{
			m_stPointName.Text = m_pointMast.strFisheryName;
		}
		
		int tReceiveFirstCount = 0;
		int tNoCatchFishCount = 0;
		
		bool tReceiveFirst = false;
		string str = string.Empty;
		
		if(m_pointMast.vecFishId.Count == 0) { return; }

		
		foreach(int tFishID in m_pointMast.vecFishId)
		{	
			_FISH_MAST hMast = FishData.GetMaster(tFishID);
			if(hMast == null){continue;}
			
			int hKind = hMast.nFishType; 
			_FISH_TYPE_MAST htypeMast = FishData.GetTypeMaster(hKind);
			if(htypeMast == null){continue;}
			if(htypeMast.bCollection == false)
			{
				tNoCatchFishCount += 1;
				continue;
			}
			
			UIListItem aItem = (UIListItem)m_listCtrlFish.CreateItem(m_listItemFish);
			aItem.transform.FindChild("SelectImg").GetComponent<PackedSprite>().Hide(true);
			PointFishData fishData = new PointFishData();
			
			tReceiveFirst = false;
			
			
			foreach(_FISHING_FishingLogByFisheryPoint tLog in WorldMapData.m_lstFishingLog) 
			{
		        if(tLog.nFisheryId == m_pointMast.nFisheryId)
				{
					if(tLog.mapFishingLog[tFishID] == true)
					{
						tReceiveFirstCount += 1;
						tReceiveFirst = true;
						break;
					}
				}
			}
			
			str = string.Empty;
			if(tReceiveFirst == true)
			{
				str = colorCatched.ToString() +(htypeMast.strFishName);
	
				aItem.transform.FindChild("CheckedImg").GetComponent<PackedSprite>().Hide(false);
			}
			else
			{
				str = colorNotCatched.ToString()+(htypeMast.strFishName);
			
				aItem.transform.FindChild("CheckedImg").GetComponent<PackedSprite>().Hide(true);
			}
			
			aItem.transform.FindChild("FishName").GetComponent<SpriteText>().Text = str;
			
			fishData.fishMast = hMast;
			fishData.fishTypeMast = htypeMast;
			
			fishData.bCatched = tReceiveFirst;
			
			aItem.data = fishData;
		}
		
		m_stCatchedText.Text = dimblue.ToString() + "(" + red.ToString() + tReceiveFirstCount + dimblue.ToString()+ "/"+ (m_pointMast.vecFishId.Count - tNoCatchFishCount) + "Fish)";
		
		ResourceManager.GetInstance().m_loadHabEventHandler += FishLoadComplete;
		
		if(m_listCtrlFish.Count == 0) { return; }
		UIListItem fitem = (UIListItem)m_listCtrlFish.GetItem(0);
		fitem.transform.FindChild("SelectImg").GetComponent<PackedSprite>().Hide(false);
		PointFishData fData = (PointFishData)fitem.data;
		fitem.transform.FindChild("FishName").GetComponent<SpriteText>().Text = Color.white.ToString() + fData.fishTypeMast.strFishName;
		m_listCtrlFish.SetSelectedItem(0);
		ShowInfo(fData);
		
		m_listCtrlFish.RepositionItems();
	}
	
	void OnSelectFish()
	{
		SoundManager.GetInstance().Play("fish_tab", false, false, false);
		
		for(int i = 0; i < m_listCtrlFish.Count; i++)
		{
			UIListItem item = (UIListItem)m_listCtrlFish.GetItem(i);
			item.transform.FindChild("SelectImg").GetComponent<PackedSprite>().Hide(true);
			PointFishData fData = (PointFishData)item.data;
			if(fData.bCatched)
			{
				item.transform.FindChild("FishName").GetComponent<SpriteText>().Text = colorCatched.ToString() + fData.fishTypeMast.strFishName;
			}
			else
			{
				item.transform.FindChild("FishName").GetComponent<SpriteText>().Text = colorNotCatched.ToString() + fData.fishTypeMast.strFishName;
			}
		}
		
		UIListItem sitem = (UIListItem)m_listCtrlFish.SelectedItem;
		PointFishData sData = (PointFishData)sitem.data;
		sitem.transform.FindChild("SelectImg").GetComponent<PackedSprite>().Hide(false);
		sitem.transform.FindChild("FishName").GetComponent<SpriteText>().Text = Color.white.ToString() + sData.fishTypeMast.strFishName;
		
		m_listCtrlFish.RepositionItems();
		ShowInfo(sData);
		
		
	}
	
	void ShowInfo(PointFishData fishData)
	{
		for(int i = 0; i < 5; i++)
		{
			Destroy(m_starMade[i]);
		}
	
		int star = (int)fishData.fishTypeMast.nRareRatio;
		
		int rareCount = 0;
		GameObject rareStar = GetStarObject(star, out rareCount);
		for(int i = 1; i < rareCount; i++)
		{
			if(m_star != null)
			{
				GameObject tStar = (GameObject)Instantiate(rareStar) as GameObject;
				tStar.transform.parent = m_RightInfo;
				tStar.transform.localPosition = new Vector3(rareStar.transform.localPosition.x+(i*40), rareStar.transform.localPosition.y, rareStar.transform.localPosition.z);
				tStar.transform.localScale = new Vector3(1f,1f,1f);
				m_starMade.SetValue(tStar, i);
			}
			else
			{
				Debug.LogError("star"+i+" not exist");
			}
		}
		
		m_bCatched = fishData.bCatched;
		
		

		if(string.IsNullOrEmpty(fishData.fishTypeMast.str3dImgName) == false)
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, fishData.fishTypeMast.str3dImgName, m_strScriptName);
		}
		
		string tBaitNames = string.Empty;
		
		int count = 1;
		
		if(fishData.fishTypeMast.vecBait.Count == 1 && fishData.fishTypeMast.vecBait[0] == 0)
		{
			tBaitNames = "All Bait";
		}
		else
		{
			Dictionary<string, long> dicBait = new Dictionary<string, long>();
			
			foreach(long bait in fishData.fishTypeMast.vecBait)
			{
				string baitName = GetBaitName(bait);
				
				if(baitName.Length > 0)
				{
					if(dicBait.ContainsKey(baitName) == false)
					{
						dicBait.Add(baitName, bait);
						
						if(tBaitNames.Length > 0) 
						{
							tBaitNames += "\n";
							count += 1;
						}
						tBaitNames += baitName;
					}
				}
			}
			dicBait.Clear();
			dicBait = null;
		}
		
		
		string collectionName = FishCollectionData.GetColletionName(fishData.fishTypeMast.nCollectionType);;
		
		float prodVal = 0.0f;
		
		if(fishData.fishTypeMast.nProdMin != 0)
		{
			prodVal = fishData.fishTypeMast.nProdValue * (60.0f / fishData.fishTypeMast.nProdMin);
		}
		
		string productionVal = prodVal.ToString() + " / hr";
				
		string tDesc = fishData.fishTypeMast.strFishDesc;

		m_listCtrlInfo.ClearList(true);
		UIListItem item1 = (UIListItem)m_listCtrlInfo.CreateItem(m_listItemInfo);
		item1.GetComponent< PointColletionInfoItem >().SetData(tBaitNames,collectionName, productionVal, tDesc, count);
		
		m_listCtrlInfo.RepositionItems();
		m_listCtrlInfo.ScrollListTo(0);
		
		
	}
	
	GameObject GetStarObject(int nRareRatio, out int nRareCount)
	{
		GameObject rareStar = null;
		if(nRareRatio > 20)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(false);
			m_rainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(true);
			rareStar = m_skeleton;
			nRareCount = nRareRatio - 20;
		}
		else if(nRareRatio > 15)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(false);
			m_rainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(true);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_redFire;
			nRareCount = nRareRatio - 15;
		}
		else if(nRareRatio > 10)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(false);
			m_rainbowFire.SetActiveRecursively(true);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_rainbowFire;
			nRareCount = nRareRatio - 10;
		}
		else if(nRareRatio > 5)
		{
			m_star.SetActiveRecursively(false);
			m_starRainbow.SetActiveRecursively(true);
			m_rainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_starRainbow;
			nRareCount = nRareRatio - 5;
		}
		else
		{
			m_star.SetActiveRecursively(true);
			m_starRainbow.SetActiveRecursively(false);
			m_rainbowFire.SetActiveRecursively(false);
			m_redFire.SetActiveRecursively(false);
			m_skeleton.SetActiveRecursively(false);
			rareStar = m_star;
			nRareCount = nRareRatio;
		}
		
		return rareStar;
	}
	
	string GetBaitName (long llBait)
	{
		foreach (_FISHING_ITEM_MAST itemMast in ItemData.m_listBait)
		{
			if (ItemData.IsKindBait (itemMast.llItemId) && llBait == ItemData.GetNumber (itemMast.llItemId)) { return itemMast.strItemName; }
		}

		return string.Empty;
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
			Debug.LogError("PopupPointCollection::FishLoadComplete load fail == null");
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
		
		m_fish.transform.parent = m_fishParent;
		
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
		m_fish.transform.localPosition = new Vector3(0,0,-50);
	}	
	

	void ReleaseHandler()
	{
		if(m_fish != null)           	
		{
			m_fish.transform.localPosition = new Vector3(0,0,1000f);
			FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
			fishAI.SetMaterialColor(new Color(1f,1f,1f));
			Destroy(m_fish);  
			m_fish = null;
		}
		
		ResourceManager.GetInstance().m_loadHabEventHandler -= FishLoadComplete;

	}
}
