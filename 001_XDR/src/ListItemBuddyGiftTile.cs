/*
 * A single gift tile that shows an item's name, icon and count in both a normal and a grey
 * version. Set looks up the item's master data, fills both versions, and then calls SetEnable to
 * show one of them. If the item id is not found, the whole tile is hidden and m_gift keeps its
 * previous value.
 */
using UnityEngine;
using System;

public class ListItemBuddyGiftTile : MonoBehaviour
{
	public PackedSprite m_imageShadow;
	public SimpleSprite m_imageIcon;
	public SimpleSprite m_imageIconGray;

	public SpriteText m_textName;
	public SpriteText m_textNameGray;
	public SpriteText m_textCount;

	protected _FISHING_ITEM_MAST m_item;
	[NonSerialized]
	public _FISHING_User_SocialGiftInfo m_gift;

	protected bool m_enable = true;

	public  bool p_enable { get {return m_enable;} }

	public void Set(_FISHING_User_SocialGiftInfo gift, bool enable)
	{
		m_item = ItemData.Get(gift.llItemId);
		if(null != m_item)
		{
			m_textName.Text = m_item.strItemName;
			m_textNameGray.Text = m_item.strItemName;
			if(ItemData.IsKindTicket(gift.llItemId))
			{
				// For ticket items the count is divided by 60 and shown with "m": 150 gives "2m",
				// and anything below 60 shows nothing.
				int count = gift.nRemainCnt / 60;
				if(0 < count)
				{
					m_textCount.Text = count + "m";
				}
				else
				{
					m_textCount.Text = string.Empty;
				}
			}
			else
			{
				m_textCount.Text = gift.nRemainCnt.ToString();
			}

			CUtility.SetIconItemTexture(m_imageIcon, m_item.str2dImgName);
			CUtility.SetIconItemTexture(m_imageIconGray, m_item.str2dImgName);
			SetEnable(enable);
			m_gift = gift;
		}
		else
		{
			SetHide(true);
		}
	}

	public void SetRemain(int remain)
	{
		// This changes only the stored count; the count text is not redrawn until Set runs again.
		m_gift.nRemainCnt = remain;
	}

	public void SetEnable(bool enable)
	{
		// Enabled shows the colored name, icon and count with a NORMAL state; disabled shows the
		// grey name and icon, hides the count and uses DISABLED. p_enable reports the result.
		UIListItemEx item = GetComponent<UIListItemEx>();
		if(enable)
		{
			m_textName.Hide(false);
			m_textNameGray.Hide(true);
			m_textCount.Hide(false);
			m_imageIcon.Hide(false);
			m_imageIconGray.Hide(true);
			item.SetControlState(UIButton.CONTROL_STATE.NORMAL);

			m_enable = true;
		}
		else
		{
			m_textName.Hide(true);
			m_textNameGray.Hide(false);
			m_textCount.Hide(true);
			m_imageIcon.Hide(true);
			m_imageIconGray.Hide(false);
			item.SetControlState(UIButton.CONTROL_STATE.DISABLED);

			m_enable = false;

		}
	}

	public void SetHide(bool hide)
	{
		// Hiding affects only the visuals; m_enable and the control state are left unchanged.
		m_imageShadow.Hide(hide);
		m_imageIcon.Hide(hide);
		m_imageIconGray.Hide(hide);
		m_textName.Hide(hide);
		m_textNameGray.Hide(hide);
		m_textCount.Hide(hide);
	}
}
