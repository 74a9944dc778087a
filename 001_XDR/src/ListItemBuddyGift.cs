/*
 * A list row that holds COLUMN (two) gift tiles side by side; column i and tile i refer to the
 * same slot. Awake caches each column's tile, Start attaches every column to the owning list, and
 * SetGift and SetHide address a slot by that index.
 */
using UnityEngine;

public class ListItemBuddyGift : UIListItemContainerEx
{

	public const int COLUMN = 2;

	public UIListItemEx[] m_column;

	protected ListItemBuddyGiftTile[] m_tile = new ListItemBuddyGiftTile[COLUMN];

	public override bool controlIsEnabled
	{
		get
		{
			return m_controlIsEnabled;
		}
		set
		{
			// Enabling or disabling the row applies the same state to each column.
			m_controlIsEnabled = value;
			for(int i = 0; i < m_column.Length; ++i)
			{
				m_column[i].controlIsEnabled = value;
			}
		}
	}

	protected override void Awake()
	{
		base.Awake();
		for(int i = 0; i < m_column.Length; ++i)
		{
			m_tile[i] = m_column[i].GetComponent<ListItemBuddyGiftTile>();
		}
	}

	public override void Start ()
	{	
		base.Start();

		// 비활성화된 슬롯은 시작을 못하기 때문에 리스트의 역할을 수행하지 못한다. 
		// 강제로 켜주고, 처리가 끝나고, 다시 꺼준다.
		bool active = gameObject.active;
		if(active == false)
		{
			gameObject.SetActiveRecursively(true);
		}

		for(int i = 0; i < m_column.Length; ++i)
		{
			m_column[i].SetList(list);
		}

		if(active == false)
		{
			gameObject.SetActiveRecursively(false);
		}
	}

	public void SetGift(int index, _FISHING_User_SocialGiftInfo gift)
	{
		// The tile is enabled only while the gift has a positive remaining count; a count of 0
		// greys it out.
		m_tile[index].Set(gift, 0 < gift.nRemainCnt);
	}

	public void SetHide(int index, bool hide)
	{
		m_column[index].Hide(hide);
		m_tile[index].SetHide(hide);
	}

}
