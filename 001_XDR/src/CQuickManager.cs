/*
 * Fills a quick list with ten sample entries at Start, and reads back the stored text of a
 * selected row before clearing the selection.
 */
using UnityEngine;

public class CQuickManager : MonoBehaviour 
{
	public CScrollList m_listCtrl;
	public GameObject m_listItem;
	public CKeyboardManager m_keboardManager;

	// Use this for initialization
	void Start () 
	{
		SetListItem();
	}

	void SetListItem()
	{		
		// 一覧表示用にフォントサイズを一時的に変更する
		var fBackupSize = m_listItem.transform.FindChild("DisplaySpriteText").GetComponent<SpriteText>().characterSize;
		// The template is set to character size 45 before cloning, so every clone gets it, and the
		// old size is restored afterwards.
		m_listItem.transform.FindChild("DisplaySpriteText").GetComponent<SpriteText>().characterSize = 45.0f;

		for(int i = 0; i < 10; i++)
		{
			UIListItem OneItem= (UIListItem)m_listCtrl.CreateItem(m_listItem);
			OneItem.transform.FindChild("DisplaySpriteText").GetComponent<SpriteText>().Text = "Hello" + i.ToString();
			// The data text mirrors the displayed label, Hello0 through Hello9.
			OneItem.transform.FindChild("data").GetComponent<CChatData>().m_strData = "Hello" + i.ToString();
		}

		// フォントサイズを元に戻す
		m_listItem.transform.FindChild("DisplaySpriteText").GetComponent<SpriteText>().characterSize = fBackupSize;
	}

	void OnSelectItem()
	{
		UIListItem SelectedData= (UIListItem)m_listCtrl.SelectedItem;
		string strData = SelectedData.transform.FindChild("data").GetComponent<CChatData>().m_strData;
		
		m_listCtrl.SetSelectedItem(-1);
	}

	void HandlerRelease()
	{
		m_listCtrl = null;
		m_listItem = null;
		m_keboardManager = null;
	}
}
