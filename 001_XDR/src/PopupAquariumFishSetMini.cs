/*
 * Shows a compact modal list of fish-set rows for one aquarium, one row per set-collection master
 * entry whose aquarium item id matches. One SetTargetAquarium overload takes aquarium info and a
 * fish type and passes both to each row. The other takes only an aquarium item id, for rows built
 * without aquarium info. It uses the same lazily created static singleton and the same NetFish
 * registration in Start and OnDestroy as the other aquarium popups.
 */
using XDR;
using System.Collections.Generic;
using UnityEngine;

public class PopupAquariumFishSetMini : Popup
{
	public UIButtonScaleEx buttonClose;
	
	public UIScrollListEx listFishSet;
	public GameObject listItemPrefab;
	
	/// <summary>
	/// Created from the prefab on first use; DelInstance destroys it and clears the reference.
	/// </summary>
	protected static PopupAquariumFishSetMini m_instance = null;
	public static PopupAquariumFishSetMini GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumFishSetMini>("Prefab/Popup/Popup Aquarium FishSetMini");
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
	
	public override void Start()
	{
		base.Start();
		
		// Registered here and removed in OnDestroy so that NetFish does not keep calling a
		// destroyed popup.
		NetFish.instance.HandlerAdd(this);
	}
	
	public override void OnDestroy()
	{
		NetFish.instance.HandlerRemove(this);
		
		base.OnDestroy();
	}
	
	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui)
	{
		base.ShowModal(ui, cam);
		
		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		
		// The curtain is parented to the popup, so it is destroyed together with it.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
	}
	
	/// <summary>
	/// A null aquarium returns before any row is created.
	/// </summary>
	public void SetTargetAquarium(_FISHING_AquariumInfo ai, int fishType)
	{
		if (ai == null)
		{
			return;
		}
		
		List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO> mastList = AquariumSetData.GetMastData();
		foreach (var mast in mastList)
		{
			if (mast.llAquariumItemId != ai.llAquariumItemId)
			{
				continue;
			}
			
			var item = (AquariumFishSetMiniListItem)listFishSet.CreateItem(listItemPrefab);
			if (item != null)
			{
				item.Init(this, mast, ai, fishType);
			}
		}
		
		if (listFishSet.slider != null)
		{
			// The slider is hidden when the viewable height covers the content extents plus the
			// end spacing, if end spacing is enabled.
			float contentSize = listFishSet.ContentExtents + (listFishSet.spacingAtEnds ? listFishSet.itemSpacing : 0.0f);
			listFishSet.slider.Hide((listFishSet.viewableArea.y >= contentSize));
		}
	}
	
	/// <summary>
	/// Matches rows on the given aquarium item id alone and initialises each row from the set entry
	/// only.
	/// </summary>
	public void SetTargetAquarium(long aquariumId)
	{
		List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO> mastList = AquariumSetData.GetMastData();
		foreach (var mast in mastList)
		{
			if (mast.llAquariumItemId != aquariumId)
			{
				continue;
			}
			
			var item = (AquariumFishSetMiniListItem)listFishSet.CreateItem(listItemPrefab);
			if (item != null)
			{
				item.Init(this, mast);
			}
		}
		
		if (listFishSet.slider != null)
		{
			float contentSize = listFishSet.ContentExtents + (listFishSet.spacingAtEnds ? listFishSet.itemSpacing : 0.0f);
			listFishSet.slider.Hide((listFishSet.viewableArea.y >= contentSize));
		}
	}
	
	#region INPUTEX
	public override void OnInputEx(GameObject go)
	{
		if (go.name.StartsWith("AquariumFishSetListItem"))
		{
			OnInputEx_AquariumFishSetListItem(go);
		}
	}
	void OnInputEx_AquariumFishSetListItem(GameObject go)
	{
		if (go.name.EndsWith("More"))
		{
		}
		else if (go.name.EndsWith("Complete"))
		{		
		}
	}
	#endregion
	
	#region BUTTON_EVENT
	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		
		DelInstance();
	}
	#endregion
}
