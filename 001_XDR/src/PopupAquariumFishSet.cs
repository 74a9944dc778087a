/*
 * Shows a modal list of fish-set rows for one aquarium, with one row per set-collection master
 * entry whose aquarium item id matches the aquarium's. A static singleton is built from a prefab
 * on the first GetInstance call and torn down by DelInstance. Start and OnDestroy register and
 * unregister the popup with NetFish so that server replies reach the overrides below. A
 * produce-item reply shows a result popup and then requests a refresh for the stored aquariumSeq,
 * and the refresh reply rebuilds the list, so SetTargetAquarium must have run first to set that
 * sequence.
 */
using XDR;
using System.Collections.Generic;
using UnityEngine;

public class PopupAquariumFishSet : PopupAquariumBase
{
	public SpriteText textGuide;

	public UIButtonScaleEx buttonClose;

	public UIScrollListEx listFishSet;

	public GameObject listItemPrefab;

	[HideInInspector]
	public long aquariumSeq;

	/// <summary>
	/// Shared by all callers; DelInstance nulls it after destroying, so the next GetInstance loads
	/// a fresh prefab instance.
	/// </summary>
	protected static PopupAquariumFishSet m_instance = null;
	public static PopupAquariumFishSet GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumFishSet>("Prefab/Popup/Popup Aquarium FishSet");
		}
		return m_instance;
	}
	public static void DelInstance()
	{
		if (null != m_instance){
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
		
		// Paired with HandlerRemove in OnDestroy so a destroyed popup stays out of the handler
		// set.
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
		// The local z offset is applied only when there is a parent, because it is relative to
		// that parent.
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}

		// The curtain sits 10 units further along z than the popup and is parented to it, so it
		// goes away when the popup is destroyed.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;

		textGuide.Text = "[#52b1d5ff]* Complete fish sets to acquire items. \n* Collect a complete set of [#444b4fff]SS grade[#52b1d5ff] fish for [#444b4fff]double the reward[#52b1d5ff]!\n* Completing an SS grade set will [#444b4fff]reset the base gauge[#52b1d5ff].";
	}

	public void SetTargetAquarium(_FISHING_AquariumInfo ai)
	{
		if (ai == null)
		{
			return;
		}

		// Clearing first lets a refresh replace the rows instead of appending to them.
		listFishSet.ClearList(true);

		aquariumSeq = ai.llItemSeq;

		List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO> mastList = AquariumSetData.GetMastData();
		foreach (var mast in mastList)
		{
			if (mast.llAquariumItemId != ai.llAquariumItemId)
			{
				continue;
			}

			var item = (AquariumFishSetListItem)listFishSet.CreateItem(listItemPrefab);
			if (item != null)
			{
				// Rows created inactive are switched on while Init runs, then switched back off to
				// keep their original state.
				bool active = item.gameObject.active;
				if (!active)
				{
					item.gameObject.SetActiveRecursively(true);
				}

				item.Init(this, mast, ai);

				if (!active)
				{
					item.gameObject.SetActiveRecursively(false);
				}
			}
		}

		if (listFishSet.slider != null)
		{
			// Example: viewable height 400, extents 380, spacing 30 with spacingAtEnds gives 410,
			// so the slider stays visible; without end spacing, 380 fits and it is hidden.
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

	public override bool OnNetGetAquariumSetCollectionProduceItem(CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg)
	{
		ShowPopupLoading(false);

		if (msg.nResult == 0)
		{
			SoundManager.GetInstance().Play("fish_aqua_pop", false, false, false);

			PopupAquariumOK.GetInstance().ShowModal(transform, -50.0f, this, GetCamera(), null, "Your item has been sent.", msg.llRewardItemId, msg.nRewardItemCount);
			if (PackMoney.IsExist())
			{
				PackMoney.instance.SetMoney(GameGlobal.me);
			}
		}
		else if (msg.nResult == 101)
		{
			PopupAquariumOK.GetInstance().ShowModal(transform, -50.0f, this, GetCamera(), null, "Your bag is full.\nMake some space and try again.");
		}
		
		// A refresh is requested whatever the result code, so the rows are rebuilt after success,
		// a full bag or any other code.
		NetFish.instance.Send_AquariumSetCollectionProduceRefresh(aquariumSeq);
		
		return true;
	}

	public override bool OnNetAquariumSetCollectionProduceRefresh(CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg)
	{
		if (msg.nResult == 0)
		{
			// If no aquarium matches the stored sequence this yields null, and SetTargetAquarium
			// returns without touching the list.
			_FISHING_AquariumInfo aquariumInfo = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
			SetTargetAquarium(aquariumInfo);
		}

		return true;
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
