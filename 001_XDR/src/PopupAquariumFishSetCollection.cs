/*
 * Shows one fish set in detail: its title, collection or production state, reward item and period,
 * and a scrollable list of the set's fish. Selecting a fish shows its habitats, bait, rarity stars
 * and a 3D model. SetInfo builds the whole view and picks a default row, and both SetInfo and
 * OnSelectFish go through ShowFish and then UpdateListItemTextColor. The fishObject field holds
 * the one model on display, and ShowFish destroys it before making the next. A fish counts as
 * owned when the aquarium holds any fish of its type.
 */
using XDR;
using System.Collections.Generic;
using UnityEngine;

public class PopupAquariumFishSetCollection : Popup
{
	public UIScrollListEx listFishes;

	public SpriteText textName;
	public SpriteText textState;
	public SimpleSprite imageIcon;
	public SpriteText textItemName;
	public SpriteText textItemCount;
	public SpriteText textPeriod;

	public SpriteText textFisheryLabel;
	public SpriteText textFishery;
	public SpriteText textBaitLabel;
	public SpriteText textBait;

	public GameObject listItemPrefab;

	public PackedSprite imageFishBG;
	[HideInInspector]
	public GameObject fishObject = null;
	public RareStar rareStar;

	public UIScrollListEx listInfo;

	/// <summary>
	/// List text colours: focus for the selected row, check for owned fish, normal for the rest.
	/// </summary>
	Color colorFocus = new Color(1f, 1f, 1f, 1f);
	Color colorNormal = new Color(59.0f / 255.0f, 72.0f / 255.0f, 75.0f / 255.0f, 1f);
	Color colorCheck = new Color(0.0f, 70.0f / 255.0f, 96.0f / 255.0f, 1f);

	protected static PopupAquariumFishSetCollection m_instance = null;
	public static PopupAquariumFishSetCollection GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumFishSetCollection>("Prefab/Popup/Popup Aquarium FishSetCollection");
		}
		return m_instance;
	}
	public static void DelInstance()
	{
		if (null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}
	public static bool IsExist()
	{
		return m_instance != null;
	}

	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui)
	{
		base.ShowModal(ui, cam);

		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}

		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
	}

	/// <summary>
	/// Linear scan of the aquarium's fish; a null aquarium counts as owning nothing.
	/// </summary>
	bool HasFish(int fishType, _FISHING_AquariumInfo aquariumInfo)
	{
		if (aquariumInfo == null)
		{
			return false;
		}

		foreach (var fishInfo in aquariumInfo.lstAquariumFishInfo)
		{
			if (fishInfo.fishInfo.nFishType == fishType)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Counts set entries present in the aquarium, so a type listed twice in vecFishType is counted
	/// twice.
	/// </summary>
	int GetOwnFishCount(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo, _FISHING_AquariumInfo aquariumInfo)
	{
		if (mastInfo == null || aquariumInfo == null)
		{
			return 0;
		}

		int count = 0;

		foreach (var fishType in mastInfo.vecFishType)
		{
			if (HasFish(fishType, aquariumInfo))
			{
				count++;
			}
		}

		return count;
	}

	/// <summary>
	/// Returns the first produce record matching both the aquarium sequence and the set id, or null
	/// when there is none.
	/// </summary>
	_FISHING_Aquarium_ProduceInfo GetProduceInfo(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo,
		    		                             _FISHING_AquariumInfo aquariumInfo)
	{
		if (mastInfo == null || aquariumInfo == null)
		{
			return null;
		}

		List<_FISHING_Aquarium_ProduceInfo> requestInfoList = AquariumSetData.GetProduceInfo();
		foreach (var requestInfo in requestInfoList)
		{
			if (requestInfo.llAquariumSeq != aquariumInfo.llItemSeq || 
			    requestInfo.nMastId != mastInfo.nId)
			{
				continue;
			}

			return requestInfo;
		}
		
		return null;
	}

	/// <summary>
	/// Complete once bSetCollection is set and either the accumulated produce seconds cover the
	/// whole window or the current time has passed its end.
	/// </summary>
	bool IsSetCollectionCompleted(_FISHING_Aquarium_ProduceInfo produceInfo)
	{
		if (produceInfo == null)
		{
			return false;
		}
		
		if (!produceInfo.bSetCollection)
		{
			return false;
		}

		// Example: start 1000, end 4600 gives a 3600-second window; produceSec 3600 is complete,
		// while produceSec 1200 is complete only once the current time reaches 4600.
		if (produceInfo.llProduceSec >= produceInfo.llProduceEndDateTime - produceInfo.llProduceStartDateTime)
		{
			return true;
		} 

		long curTimeSeconds = CommonClass.GetCurrentTime();
		if (curTimeSeconds >= produceInfo.llProduceEndDateTime)
		{
			return true;
		}

		return false;
	}

	_FISHING_ITEM_MAST GetRewardItemMast(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo)
	{
		// One reward id is used as is; with two or more, gender 0 takes the first and any other
		// value takes the second. An empty list returns null.
		if (mastInfo.vecRewardItemId.Count > 0)
		{
			long rewardId = 0;
			if (mastInfo.vecRewardItemId.Count == 1)
			{
				rewardId = mastInfo.vecRewardItemId[0];
			}
			else
			{
				if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
				{
					rewardId = mastInfo.vecRewardItemId[0];
				}
				else
				{
					rewardId = mastInfo.vecRewardItemId[1];
				}
			}

			return ItemData.Get(rewardId);
		}

		return null;
	}

	/// <summary>
	/// Passes 0, which SetInfo treats as no default fish, so the first row is selected.
	/// </summary>
	public void SetInfo(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo, _FISHING_AquariumInfo aquariumInfo)
	{
		SetInfo(mastInfo, aquariumInfo, 0);
	}

	public void SetInfo(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO mastInfo, _FISHING_AquariumInfo aquariumInfo, int defaultFishType)
	{
		listFishes.ClearList(true);

		textName.Text = mastInfo.strTitle;
		
		int ownCount = GetOwnFishCount(mastInfo, aquariumInfo);

		_FISHING_Aquarium_ProduceInfo produceInfo = GetProduceInfo(mastInfo, aquariumInfo);
		// Complete or Processing is shown only when a produce record with bSetCollection exists
		// and every fish in the set is owned. Otherwise a count is shown, for example Current 3 /
		// 5.
		if (produceInfo != null && produceInfo.bSetCollection && ownCount == mastInfo.vecFishType.Count)
		{
			if (IsSetCollectionCompleted(produceInfo))
			{
				textState.Text = "[#e4542dff]Complete!";
			}
			else
			{
				textState.Text = "[#1a87c6ff]Processing...";
			}
		}
		else
		{
			textState.Text = string.Format("[#444b4fff]Current [#1a87c6ff]{0:D} [#444b4fff]/ {1:D}"
                                           , ownCount, mastInfo.vecFishType.Count);
		}

		_FISHING_ITEM_MAST rewardItemMast = GetRewardItemMast(mastInfo);
		if (rewardItemMast != null)
		{
			textItemName.Text = rewardItemMast.strItemName;
			imageIcon.Hide(false);
			CUtility.SetIconItemTexture(imageIcon, rewardItemMast.str2dImgName);
			// The reward count appears only for items that ItemData reports as counted.
			if (ItemData.HasCount(rewardItemMast))
			{
				textItemCount.Text = mastInfo.nRewardItemCount.ToString();
			}
			else
			{
				textItemCount.Hide(true);
			}
			textPeriod.Text = CommonClass.SecToDayHourString(mastInfo.llProducePeriodSec);
		}
		else
		{
			textItemName.Hide(true);		
			imageIcon.Hide(true);
			textItemCount.Hide(true);
			textPeriod.Hide(true);
		}

		// The index advances only for rows actually created, since types without a master are
		// skipped, so defaultIndex matches a list position.
		int defaultIndex = 0;
		int index = 0;
		AquariumFishSetCollectionListItem item = null;
		foreach (var fishType in mastInfo.vecFishType)
		{
			_FISH_TYPE_MAST fishMast = FishData.GetTypeMaster(fishType);
			if (fishMast == null)
			{
				continue;
			}

			item = (AquariumFishSetCollectionListItem)listFishes.CreateItem(listItemPrefab);
			item.Init(fishMast, HasFish(fishType, aquariumInfo));

			// A default of 0 never matches, leaving defaultIndex at the first row.
			if (defaultFishType != 0 && defaultFishType == fishType)
			{
				defaultIndex = index;
			}

			++index;
		}

		float value = 0.0f;
		if (listFishes.Count > 0)
		{
			item = (AquariumFishSetCollectionListItem)listFishes.GetItem(defaultIndex);
			if (item != null)
			{
				listFishes.SetSelectedItem(defaultIndex);
				ShowFish(item);

				if (listFishes.Count > 1)
				{
					// Scroll fraction of the default row, for example row 2 of 5 gives 2 / 4 =
					// 0.5. With a single row it stays 0, which avoids dividing by zero.
					value = (float)defaultIndex / (float)(listFishes.Count - 1);
				}
			}
		}
		listFishes.ScrollListTo(value);

		UpdateListItemTextColor();

		if (listFishes.slider != null)
		{
			float contentSize = listFishes.ContentExtents + (listFishes.spacingAtEnds ? listFishes.itemSpacing : 0.0f);
			listFishes.slider.Hide((listFishes.viewableArea.y >= contentSize));
		}
	}

	#region BUTTON_EVENT
	public void OnButtonClose()
	{
		DelInstance();
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
	}
	
	/// <summary>
	/// Handles a list selection; it returns quietly when there is no list or no selected row.
	/// </summary>
	public void OnSelectFish()
	{
		if (listFishes == null)
		{
			return;
		}

		if (listFishes.SelectedItem == null)
		{
			return;
		}

		AquariumFishSetCollectionListItem item = (AquariumFishSetCollectionListItem)listFishes.SelectedItem;
		if (item == null)
		{
			return;
		}

		SoundManager.GetInstance().Play("fish_button", false, false, false);

		ShowFish(item);
		UpdateListItemTextColor();
	}

	/// <summary>
	/// Fills the info panel for the row's fish type and replaces the 3D preview model.
	/// </summary>
	void ShowFish(AquariumFishSetCollectionListItem item)
	{
		if (item == null)
		{
			return;
		}
		
		//텍스트
		textFisheryLabel.Text = "Habitat";
		textBaitLabel.Text = "Bait";
		
		string fisheryPoint = string.Empty;
		// Every fish master of this type adds a line when its region's fishery exists and that
		// fishery's first point has a nonzero fishery type. The line holds the point name, plus
		// strFisheryPoint unless that is "0".
		foreach (KeyValuePair<int, _FISH_MAST> pair in FishData.m_fishMasterDic)
		{
			_FISH_MAST fish = pair.Value;
			
			if (item.fishTypeMast.nFishType == fish.nFishType)
			{
				_FISHING_FisheryMastInfo fishery = RegionData.GetFishery(fish.nRegion);
				if (fishery != null)
				{
					_FISHING_FisheryPointMastInfo point = fishery.mapFisheryPointMastInfo[0];
					if (point.nFisheryType == 0)
					{
						continue;
					}

					if (fisheryPoint.Length > 0)
					{
						fisheryPoint += "\n";
					}
					
					fisheryPoint += point.strFisheryName;

					if ("0" != fish.strFisheryPoint)
					{
						fisheryPoint = fisheryPoint + " " + fish.strFisheryPoint;
					}
				}
			}
		}
		
		textFishery.Text = fisheryPoint;
		
		string baitName = string.Empty;
		
		// A bait list holding the single value 0 is shown as All Bait.
		if (item.fishTypeMast.vecBait.Count == 1 && item.fishTypeMast.vecBait[0] == 0)
		{
			baitName = "All Bait";
		}
		else
		{
			// The dictionary keys on the name, so different bait numbers that share a name appear
			// once. Empty names, which GetBaitName returns for unknown numbers, are skipped.
			var dic = new Dictionary<string, long>();
			foreach (long baitNumber in item.fishTypeMast.vecBait)
			{
				string name = GetBaitName(baitNumber);
				
				if (name.Length <= 0)
				{
					continue;
				}
				
				if (dic.ContainsKey(name))
				{
					continue;
				}
				dic.Add(name, baitNumber);
				
				if (baitName.Length > 0)
				{
					baitName += "\n";
				}
				baitName += name;
			}
			dic.Clear();
			dic = null;
		}
		textBait.Text = baitName;
		
		// The habitat and bait text have just changed, so the info list is laid out again and
		// scrolled back to the top.
		listInfo.RepositionItems();
		listInfo.ScrollListTo(0.0f);
		
		//레어 별
		rareStar.SetValue((int)item.fishTypeMast.nRareRatio);
		
		// Only one preview model exists at a time; the previous one is destroyed here.
		if (fishObject != null)
		{
			Destroy(fishObject);
			fishObject = null;
		}
		
		if (!string.IsNullOrEmpty(item.fishTypeMast.str3dImgName))
		{
			GameObject prefabObject = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish, item.fishTypeMast.str3dImgName);
			
			if (prefabObject != null)
			{
				fishObject = (GameObject)Instantiate(prefabObject);
				// The loaded prefab is unloaded right after instantiation, and the copy keeps the
				// prefab's name.
				ResourceManager.GetInstance().UnLoadHab(prefabObject.name);

				fishObject.name = prefabObject.name;
				
				// The preview copy has its collider removed.
				var col = fishObject.GetComponent<Collider>();
				if (col != null)
				{
					Destroy(col);
					col = null;
				}
				
				//물고기 AI 있으면 기본 속성 끄기.
				var fishAI = (FishAI)fishObject.GetComponent("FishAI");
				if (null != fishAI)
				{
					fishAI.fishType = eFishType.eNone;

					if (item.own)
					{
						fishAI.SetMaterialColor(Color.white);
					}
					else
					{
						fishAI.SetMaterialColor(Color.black);
					}

					Animation ani = fishAI.animationTarget;
					if (null != ani)
					{
						ani.enabled = false;
					}
				}
				
				// The model is parented under the background sprite, turned 270 degrees about y,
				// scaled by 150 and placed at local z -10.
				fishObject.transform.parent = imageFishBG.transform;
				fishObject.transform.Rotate(new Vector3(0.0f, 270.0f, 0.0f));
				fishObject.transform.localScale = new Vector3(150f, 150f, 150f);
				fishObject.transform.localPosition = new Vector3(0f, 0f, -10f);
			}
		}
	}

	/// <summary>
	/// Colour precedence is selected, then owned, then normal; rows that fail the cast are skipped.
	/// </summary>
	void UpdateListItemTextColor()
	{
		var selectedItem = (AquariumFishSetCollectionListItem)listFishes.SelectedItem;
		
		for (int i = 0; i < listFishes.Count; ++i)
		{
			AquariumFishSetCollectionListItem item = (AquariumFishSetCollectionListItem)listFishes.GetItem(i);
			if (item == null)
			{
				continue;
			}
			
			if (item == selectedItem)
			{
				item.SetTextColor(colorFocus);
			}
			else if (item.own)
			{
				item.SetTextColor(colorCheck);
			}
			else
			{
				item.SetTextColor(colorNormal);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first bait item whose kind is bait and whose number equals llBait,
	/// or an empty string when none matches.
	/// </summary>
	string GetBaitName(long llBait)
	{		
		foreach (_FISHING_ITEM_MAST item in ItemData.m_listBait)
		{
			if (!ItemData.IsKindBait(item.llItemId))
			{
				continue;
			}
			
			if (llBait == ItemData.GetNumber(item.llItemId))
			{
				return item.strItemName;
			}
		}
		
		return string.Empty;
	}
	#endregion
}
