/*
 * Drives one gift slot in the UI. Init resets it to an empty slot, AttachItem fills it with an
 * attached item, ShowUsedItem shows an item that was already received, and ShowGetBtn toggles the
 * accept button. What is shown depends on ItemData.GetKind: gold shows a plain count, tickets show
 * the count turned into whole minutes, and other items show a count label plus an equip level.
 */
using UnityEngine;

public class Attachment : MonoBehaviour
{
	public UIButtonScaleEx buttonAttachItem;
	public UIButtonScaleEx buttonGetItem;
	public SimpleSprite itemIcon;
	public SpriteText itemName;
	public SpriteText itemLevel;
	public SpriteText itemCountText;

	void Start()
	{
		InitTexts ();
	}

	public void Init()
	{
		// The attach button is shown on every platform but Android, and the icon, name and level
		// stay hidden until an item is set.
		if (buttonAttachItem != null)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				buttonAttachItem.gameObject.SetActiveRecursively(false);
			}
			else
			{
				buttonAttachItem.gameObject.SetActiveRecursively(true);
			}
		}
		if (null != buttonGetItem)
		{
			buttonGetItem.gameObject.SetActiveRecursively(false);
		}
		itemIcon.gameObject.SetActiveRecursively(false);
		itemName.gameObject.SetActiveRecursively(false);
		itemLevel.gameObject.SetActiveRecursively(false);
	}

	void InitTexts()
	{
		if (buttonAttachItem != null)
		{
			// Only the first entry of each button's m_texts is set, so each button needs at least
			// one text entry.
			buttonAttachItem.m_texts[0].Text = "Attach Gift";
		}
		if (buttonGetItem != null)
		{
			buttonGetItem.m_texts[0].Text = "Accept";
		}
	}

	public void AttachItem(_FISHING_ITEM_MAST attach, int itemCount)
	{
		// 구매한 아이템(첨부됨) 이 있는 경우
		if (null != buttonAttachItem)
		{
			buttonAttachItem.gameObject.SetActiveRecursively(false);	// "첨부하기" 버튼을 숨겨준다.
		}

		itemIcon.gameObject.SetActiveRecursively(true);				// 아이템 아이콘을 켜고,
		itemName.gameObject.SetActiveRecursively(true);				// 아이템 이름을 켜고,
		itemLevel.gameObject.SetActiveRecursively(true);			// 아이템 레벨을 켜주고,

		itemName.Text = attach.strItemName;							// 구매했던 아이템 이름을 지정하고,
		ITEM_KIND kind = ItemData.GetKind(attach.llItemId);
		if (kind == ITEM_KIND.GOLD)
		{
			itemLevel.Text = itemCount.ToString();
			itemCountText.Hide(true);
		}
		else if (kind == ITEM_KIND.TICKET)
		{
			// itemCount is treated as seconds here, and integer division drops the remainder, so
			// 150 becomes "2Minute(s)".
			int minute = itemCount / 60;
			itemLevel.Text = minute.ToString() + "Minute(s)";
			itemCountText.Hide(true);
		}
		else
		{
			// A level of 0 leaves the level label blank rather than showing "Lv.0".
			if (attach.nLevel == 0)						// 아이템 레벨이 0이면
			{											// 빈 문자열...
				itemLevel.Text = string.Empty;
			}
			else
			{			
				itemLevel.Text = "Equip Level:Lv." + attach.nLevel;
			}
			itemCountText.Hide(false);
			itemCountText.Text = itemCount.ToString();
		}
		
		CUtility.SetIconItemTexture(itemIcon, attach.str2dImgName);	// 아이콘 이미지를 지정한다.
	}

	public void ShowUsedItem(_FISHING_ITEM_MAST attach, int itemCount)
	{
		if (null != buttonAttachItem)
		{
			buttonAttachItem.gameObject.SetActiveRecursively(false);
		}

		itemIcon.gameObject.SetActiveRecursively(true);
		itemName.gameObject.SetActiveRecursively(true);
		
		ITEM_KIND kind = ItemData.GetKind(attach.llItemId);
		if (kind == ITEM_KIND.GOLD)
		{
			itemCountText.Hide(true);
			itemLevel.gameObject.SetActiveRecursively(true);
			itemLevel.Text = itemCount.ToString();
		}
		else if (kind == ITEM_KIND.TICKET)
		{
			int minute = itemCount / 60;
			// Unlike AttachItem, the ticket's name goes into the level label, because itemName is
			// overwritten with the received notice below.
			itemLevel.Text = attach.strItemName +
				"(" + minute.ToString() + "Minute(s))";
			itemLevel.gameObject.SetActiveRecursively(true);
			itemCountText.Hide(true);
		}
		else
		{
			itemCountText.Hide(false);
			itemCountText.Text = itemCount.ToString();
			itemLevel.gameObject.SetActiveRecursively(false);
		}
		
		// This is set after the kind branches, so it replaces the item name for every kind.
		itemName.Text = "Already received.";
		
		CUtility.SetIconItemTexture(itemIcon, attach.str2dImgName);
	}

	public void ShowGetBtn(bool show)
	{
		if (null != buttonGetItem)
		{
			buttonGetItem.gameObject.SetActiveRecursively(show);
		}
	}
}
