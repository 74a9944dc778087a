/*
 * Shared modal popup that shows an item's icon, name, rarity, level, stats and description, and
 * closes on OK or Cancel. ShowModal wires both buttons to the receiver, looks the item up by id
 * and fills the fields. It then calls SetLayout, which moves the description block by the height
 * of the unused stat lines. OnDestroy clears the shared instance when it points to this object.
 */
using System;
using UnityEngine;

public class PopupItemDetailOK : Popup
{
	public SimpleSprite m_imageIcon;
	public PackedSprite[] m_imageGrade;
	public PackedSprite m_imageSet;
	
	public UIButtonScaleEx m_buttonOK;
	public UIButtonEx m_buttonCancel;

	public SpriteText m_textName;
	public SpriteText m_textDesc;
	public SpriteText m_textGrade;
	public SpriteText m_textLevel;
	public SpriteText[] m_textSpec;
	public UIScrollList m_specScrollList;
	public GameObject m_info0;
	public GameObject m_info1;
	public GameObject m_info2;
	
	[HideInInspector]
	public _FISHING_ITEM_MAST m_item;
	
	
	protected static PopupItemDetailOK m_instance = null;

	// singletone
	public static PopupItemDetailOK GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupItemDetailOK>("Prefab/Popup/Popup Item Detail OK");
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
		}
	}
	public static bool IsExist()
	{
		if( null == m_instance )
			return false;
		
		return true;
	}
	// Key input
	public override void OnInputEx(GameObject go)
	{
		// Names ending in OK or Cancel close the popup; the base handler runs in every case.
		if(go.name.EndsWith("OK") || go.name.EndsWith("Cancel"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			DelInstance();
		}
		else
		{
		}
		
		base.OnInputEx(go);
	}
	
	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, long itemId)
	{
		base.ShowModal(ui, cam);
		transform.parent = parent;
		
		m_buttonOK.scriptToInvokeEx = recv;
		m_buttonOK.m_texts[0].Text = "OK";
		
		m_buttonCancel.scriptToInvokeEx = recv;

		// An id of 0 shows the popup without item data and skips SetLayout.
		if(itemId == 0) return;
		
		m_item = ItemData.Get(itemId);
		
		if(null != m_item)
		{
			m_textName.Text = m_item.strItemName;
			m_textGrade.Text = "Rarity Level:" + CUtility.GetColorTag(ItemData.GetItemColor(m_item.nItemGrade)) + ItemData.GetItemGrade(m_item.nItemGrade);
			m_textLevel.Text = "Level:" + GameConst.m_colorSpec + m_item.nLevel;
			
			SceneUtility.SetItemInfo(m_item, m_textSpec, m_textDesc, GameConst.m_colorSpec);
			
			if(ItemData.HasSetValue(m_item))
			{
				m_imageSet.Hide(false);
			}
			else
			{
				m_imageSet.Hide(true);
			}
			
			CUtility.SetIconItemTexture(m_imageIcon, m_item.str2dImgName);
			
			for(int i = 0; i < m_imageGrade.Length; i++)
			{
				// Only the sprite whose index equals nItemGrade stays visible; a grade outside the
				// array hides them all.
				m_imageGrade[i].Hide(i != m_item.nItemGrade);
			}
		}
		
		SetLayout();
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		// Only this object's own reference is cleared, so a newer instance is left in place.
		if(null != m_instance && m_instance == this)
		{
			m_instance = null;
		}
	}
	
	private void SetLayout()
	{
		m_specScrollList.ScrollListTo(0);
		
		// Each stat line uses two text fields, so total_line is half the field count.
		int total_line = m_textSpec.Length / 2;
		int real_line = total_line;
		
		//능력치 표기 라인수 계산
		for(int i = 0; i < m_textSpec.Length; i++)
		{
			if(m_textSpec[i].Text.Length == 0)
			{
				// The first empty field ends the used lines; for example, an empty field at index
				// 3 or index 4 both give (i + 1) / 2 = 2 lines.
				real_line = (i + 1) / 2;
				break;
			}
		}
		
		//능력치와 설명문 사이 간격에 해당하는 만큼 Item Info 오브젝트를 올린다
		float line_height = m_textSpec[2].transform.localPosition.y - m_textSpec[0].transform.localPosition.y;
		// For example, 8 fields give 4 lines. With 2 lines used and a line_height of -30,
		// height_to_up is 2 * -30 = -60, so new_y is y + 60 and info2 moves up by 60.
		float height_to_up = (total_line - real_line) * line_height;
		float new_y = m_info2.transform.localPosition.y - height_to_up;
		CUtility.SetLocalYPosition(m_info2, new_y);
		
		//스크롤 리스트 아이템 갱신시킴
		m_specScrollList.ClipItems();
	}
}
