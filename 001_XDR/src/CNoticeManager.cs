/*
 * Scrolls a horizontal ticker of notice items to the left every frame and wraps it back once it
 * has moved past its full length. The SetNotices overloads fill the scroll list from the prefab
 * and add each item's width plus spacing into m_ListItemsLength. Update uses that total as the
 * wrap limit. Start must run before Update or any SetNotices call, because they all move the
 * cached Mover child.
 */
using UnityEngine;
using System.Collections.Generic;

public class CNoticeManager : MonoBehaviour
{
	// attach the scroll list type asset "CScrollList"
	public	CScrollList		NoticeList;
	// attach the game object prefab that you want to appear in the list
	public	GameObject		NoticeItemPrefab;
	
	
	/// <summary>
	/// Total width of the items. Scrolling wraps once Mover's x drops below the negative of this
	/// value.
	/// </summary>
	private float m_ListItemsLength = 0.0f;
	Transform m_NoticeListMover;

	// Use this for initialization
	void Start ()
	{
		m_NoticeListMover = NoticeList.transform.FindChild("Mover");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(NoticeList == null)
		{
			return;
		}
		
		if(NoticeList.Count > 0)
		{
			Vector3 pos = NoticeList.transform.FindChild("Mover").localPosition;
			// Moves left at 50 units per second whatever the frame rate. For example, a 0.02 s
			// frame moves it 1 unit.
			m_NoticeListMover.localPosition = new Vector3( pos.x - (50.0f * Time.deltaTime), pos.y,  pos.z);

			NoticeList.ClipItems();

			if(m_NoticeListMover.localPosition.x < -m_ListItemsLength)
			{
				m_NoticeListMover.localPosition = new Vector3( NoticeList.viewableArea.x, pos.y,  pos.z);
			}
		}
	}


	public void SetNotices(List<Notice> notices)
	{
		NoticeList.ClearList(true);
		m_ListItemsLength = 0.0f;
		foreach (Notice n in notices)
		{
			IUIListObject item2 = NoticeList.CreateItem(NoticeItemPrefab);
			item2.Text = n._text;
			// The width is accumulated per item, starting from zero after the list is cleared above.
			m_ListItemsLength += (item2.BottomRightEdge.x - item2.TopLeftEdge.x + NoticeList.itemSpacing);
		}

		Vector3 pos = m_NoticeListMover.localPosition;
		m_NoticeListMover.localPosition = new Vector3( NoticeList.viewableArea.x / 2.0f, pos.y, pos.z);
	}


	public void SetNotices(string strNotice)
	{
		IUIListObject item2 = NoticeList.CreateItem(NoticeItemPrefab);
		item2.Text = strNotice;
		// This overload does not clear the list, so the length keeps growing across calls, and the
		// start position shifts right by half the running total.
		m_ListItemsLength += (item2.BottomRightEdge.x - item2.TopLeftEdge.x + NoticeList.itemSpacing);
		
		Vector3 pos = m_NoticeListMover.localPosition;
		m_NoticeListMover.localPosition = new Vector3( NoticeList.viewableArea.x / 2.0f + m_ListItemsLength / 2.0f, pos.y, pos.z);
	}


	public void SetNotices(LinkedList<string> notices)
	{
		NoticeList.ClearList(true);
		m_ListItemsLength = 0.0f;
		int count = notices.Count;
		string strNotice = string.Empty;
		foreach (string text in notices)
		{
			IUIListObject item2 = NoticeList.CreateItem(NoticeItemPrefab);
			strNotice = text.TrimEnd(new char[]{' '});
			item2.Text = strNotice;

			// With a single notice, no trailing spacing is added to the length.
			if(count > 1)
				m_ListItemsLength += (item2.BottomRightEdge.x - item2.TopLeftEdge.x + NoticeList.itemSpacing);
			else
				m_ListItemsLength += (item2.BottomRightEdge.x - item2.TopLeftEdge.x);
		}


		Vector3 pos = m_NoticeListMover.localPosition;
		m_NoticeListMover.localPosition = new Vector3( NoticeList.viewableArea.x, pos.y, pos.z);
	}

	public void ReleaseHandler()
	{
		if(NoticeList != null)
		{
			NoticeList.ClearList(true);
			NoticeList = null;
		}

		NoticeItemPrefab = null;
	}
}
