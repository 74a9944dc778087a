/*
 * Binds one row of a scrolling member list that has an Add button. ListItemAddData holds the row's
 * member number, level, nick and added flag. Reset pushes these into the ListItemAdd component and
 * shows the default photo. Set enables the button only while m_added is false, and SetAdded
 * changes that flag, so the state persists across rebinds.
 */
using UnityEngine;
using CaramelHelper;
using System;
using XLO.Client;

public class ListItemAddData : IBigScrolItemDataEx
{
	/// <see cref="IBigScrolItemDataEx"/>
	public UIInputEx m_recv;
	
	public long llMemberNo;
	public int nLv;
	public string strNick;
	
	public bool m_added;
	
	/// <summary>
	/// Set by Reset and cleared by the next OnScrollCompleted, so the photo download runs at most
	/// once per rebind. When NetFish is not connected the flag is still cleared, and no download
	/// follows until the next Reset.
	/// </summary>
	bool m_update;
	
	public ListItemAddData()
	{
	}

	/// <see cref="IBigScrollListItemInputCallback"/>
	public void Reset (IUIListObjectEx listObject)
	{
		ListItemAdd item = ((UIListItemEx)listObject).GetComponent<ListItemAdd>();
		item.Set(m_recv, llMemberNo, nLv, strNick, this);
		item.DefaultMyPhoto();
		
		m_update = true;
	}
	
	/// <see cref="IBigScrollListItemInputCallback"/>
	public void OnScrollCompleted (IUIListObjectEx listObject)
	{
		if(m_update) {
			ListItemAdd item = ((UIListItemEx)listObject).GetComponent<ListItemAdd>();
			if(NetFish.instance.IsConnected()) {
				item.UpdateMyPhoto();
			}
			m_update = false;
		}
	}
}

public class ListItemAdd : MonoBehaviour
{
	public SimpleSprite m_imageAvatar;
	public SpriteText m_textLevelNick;
	public SpriteText m_textComment;
	public UIButtonScaleEx m_buttonAdd;
	
	/// parameter
	[NonSerialized]
	public long m_llMemberNo;
	[NonSerialized]
	public int m_nLv;
	[NonSerialized]
	public string m_strNick;
	
	protected ListItemAddData m_li;
	
	void Start()
	{
		m_buttonAdd.m_texts[0].Text = "Add";
	}
	
	public void UpdateMyPhoto()
	{
		Caramel.instance.controller.DownloadPhoto((ulong)m_llMemberNo, m_imageAvatar.GetComponent<CWWWImage>().OnDownloadComplete);
	}
	
	public void DefaultMyPhoto()
	{
		CUtility.SetTexture(m_imageAvatar, SceneUtility.GetDefaultPhoto());
	}

	public void Set(UIInputEx recv, long llMemberNo, int nLv, string strNick, ListItemAddData li)
	{
		m_buttonAdd.scriptToInvokeEx = recv;
		
		string textLevel = "Unread";
		// A level of zero or below shows as Unread: nLv 0 with nick abc gives "Lv.Unread  abc",
		// and nLv 12 gives "Lv.12  abc".
		if(0 < nLv) {
			textLevel = nLv.ToString();
		}
		m_textLevelNick.Text = "Lv." + textLevel + "  " + strNick;
		m_textComment.Text = "No. " + llMemberNo;
		
		m_llMemberNo = llMemberNo;
		m_nLv = nLv;
		m_strNick = strNick;
		
		m_li = li;
		ButtonEnable(!m_li.m_added);
	}
	
	public void SetAdded(bool add)
	{
		m_li.m_added = add;
		ButtonEnable(!m_li.m_added);
	}
	
	public void ButtonEnable(bool enable)
	{
		if(enable) {
			m_buttonAdd.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		}
		else {
			m_buttonAdd.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}
	
	public void OnDownloadPhoto(Texture2D texture)
	{
	}
}
