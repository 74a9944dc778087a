using UnityEngine;

using System.Collections.Generic;

public struct stInvenItemInfo
{
	public int	    id; //itemID
	public string name;
	public int	    count; //아이템 갯수
	public bool		isEquip; //장착했는지
	/// <summary>
	/// Id -1 marks an empty item.
	/// </summary>
	public void    Init(){id=-1;count=0;isEquip=false;}
}
public class Inventory : MonoBehaviour 
{
	const int MAX_SLOT_COUNT = 20;
	const int MAX_ITEM_IN_SLOT = 99;
	
	public List<stInvenItemInfo> itemList = new List<stInvenItemInfo>(); // 아이템 리스트
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	// 인벤토리에서 슬롯 추가
	public int Add(stInvenItemInfo addItem)
	{
		// Each added item takes a new slot; same-id items are not merged and MAX_ITEM_IN_SLOT is
		// not checked here.
		if (itemList.Count >= MAX_SLOT_COUNT)
			return -1; // 빈 슬롯이 없음
		
		itemList.Add(addItem);
		return 0;
	}
	
	//인벤토리 i번째 슬롯 삭제
	public bool Remove(int slotNum)
	{
		if (slotNum < 0 || slotNum >= itemList.Count)
		{
			Debug.LogError("Inventory.Remove() Wrong slot number. slotNum = " + slotNum);
			return false;
		}
		
		// Removing a slot shifts later slots down by one, so stored slot numbers beyond it become
		// stale.
		itemList.RemoveAt(slotNum);
      return true;
	}
	
	//인벤토리 i번째 슬롯에 갯수(count)만큼 감소시킴
	public bool Remove(int slotNum, int count)
	{
		if (slotNum < 0 || slotNum >= itemList.Count)
		{
			Debug.LogError("Inventory.Remove() Wrong slot number. slotNum = " + slotNum + " count + " + count);
			return false;
		}
		
		// The struct is copied out, changed and written back, since list elements are copies.
		stInvenItemInfo inven = itemList[slotNum];
		inven.count -= count;
		itemList[slotNum] = inven;
		// Taking 5 from a count of 3 leaves -2, so the slot is removed.
		if (itemList[slotNum].count <= 0) // 0이거나 마이너스인 경우 슬롯을 비워줌
			itemList.RemoveAt(slotNum);
		
		return true;
	}
	
	// 모든 인벤토리 슬롯 삭제
	public void RemoveAll()
	{
		itemList.Clear();
	}
	
	// 인벤토리 슬롯의 아이템 카운트를 변경
	public bool ChangeItemCount(int slotNum, int count)
	{
		if (slotNum < 0 || slotNum >= itemList.Count)
		{
			Debug.LogError("Inventory.ChangeItemCount() Wrong slot number. slotNum = " + slotNum + " count + " + count);
			return false;
		}
		
		stInvenItemInfo inven = itemList[slotNum];
		// Count is added, so a negative value lowers it; a slot at zero or below is not removed
		// here.
		inven.count += count;
		itemList[slotNum] = inven;
      return true;
	}
}
