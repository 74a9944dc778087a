/*
 * Shows the reward screen for a completed fish collection. Start sets the fixed texts and wires
 * the close button to this popup. ShowModal looks up the collection's master record and fills in
 * the fish count, title, exp, gold and reward item. Pressing the close button plays a sound and
 * destroys the shared instance.
 */
using UnityEngine;

public class PopupCollectAllFish : Popup
{
	public SpriteText m_staticCongratulation;

	public SpriteText m_staticInMail;

	public SpriteText m_textAllDone;

	public SpriteText m_textCollectionName;

	public SpriteText m_textExp;

	public SpriteText m_textGold;

	public SpriteText m_textPresentName;

	public SpriteText m_textItemCount;

	public UIButtonScaleEx m_btnClose;

	public SimpleSprite m_item;

	protected static PopupCollectAllFish m_instance;

	public static PopupCollectAllFish GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupCollectAllFish>("Prefab/Popup/Popup Collect All Fish");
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

	/// <summary>
	/// Runs the base teardown first, then drops the serialized references so nothing here points at
	/// destroyed objects.
	/// </summary>
	public override void Destroy()
	{
		base.Destroy();
		m_staticCongratulation = null;
		m_staticInMail = null;
		m_textAllDone = null;
		m_textCollectionName = null;
		m_textExp = null;
		m_textGold = null;
		m_textPresentName = null;
		m_textItemCount = null;
		m_item = null;
	}

	public override void Start()
	{
		base.Start();
		m_staticCongratulation.Text = "Congratulations!";
		m_staticInMail.Text = "* You can collect your reward from your mailbox.";
		m_btnClose.scriptToInvokeEx = this;
	}

	public void ShowModal(UIInputEx recv, float zValue, int collectionType)
	{
		p_recv = recv;
		Show();
		CUtility.SetLocalZPosition(base.gameObject, zValue);
		// Adds a curtain one unit further along z than the popup and parents it to the popup, so
		// it is destroyed along with it.
		Curtain curtain = Curtain.Create(Camera.mainCamera, base.transform.position.z + 1f);
		curtain.transform.parent = base.transform;
		// If there is no collection data, or no master record for this type, the popup stays
		// visible with the prefab's default texts.
		if (!FishCollectionData.IsExistData())
		{
			return;
		}
		_FISHING_FishingLog mastData = FishCollectionData.GetMastData(collectionType);
		if (mastData == null)
		{
			return;
		}
		// The count comes from the player's own collection entry for this type, indexed directly
		// by collectionType.
		int count = FishCollectionData.GetCollectionData(GameGlobal.me)[collectionType].fishList.Count;
		m_textAllDone.Text = $"You have collected all {count:D} fish.";
		m_textCollectionName.Text = mastData.strTitle + "\nComplete";
		m_textExp.Text = mastData.nRewardExp.ToString();
		m_textGold.Text = mastData.nRewardGold.ToString();
		string itemCountText = string.Empty;
		// Reward choice: a single id is used as is; with two or more ids, gender 0 takes index 0
		// and any other gender takes index 1. For example, ids [A, B] with gender 1 give B.
		if (mastData.vecRewardItemId.Count != 0)
		{
			long rewardItemId = 0L;
			if (mastData.vecRewardItemId.Count == 1)
			{
				rewardItemId = mastData.vecRewardItemId[0];
			}
			else if (GameGlobal.me.m_userInfo.nCharacterGender == 0)
			{
				rewardItemId = mastData.vecRewardItemId[0];
			}
			else
			{
				rewardItemId = mastData.vecRewardItemId[1];
			}
			_FISHING_ITEM_MAST item = ItemData.Get(rewardItemId);
			m_textPresentName.Text = item.strItemName;
			m_item.renderer.enabled = true;
			CUtility.SetIconItemTexture(m_item, item.str2dImgName);
			// The quantity is shown only for items that ItemData treats as countable; otherwise
			// the count text stays empty.
			if (ItemData.HasCount(item))
			{
				itemCountText = mastData.nRewardItemCount.ToString();
			}
		}
		else
		{
			m_textPresentName.Text = string.Empty;
			m_item.renderer.enabled = false;
		}
		m_textItemCount.Text = itemCountText;
	}

	public override void OnInputEx(GameObject go)
	{
		// Only a name that starts with "PCAF" and ends with "Close" closes the popup.
		if (go.name.StartsWith("PCAF") && go.name.EndsWith("Close"))
		{
			SoundManager.GetInstance().Play("fish_button");
			DelInstance();
		}
		base.OnInputEx(go);
	}
}
