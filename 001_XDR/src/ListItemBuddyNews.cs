/*
 * Renders one friend-news row, with the level and nickname in the first text and the message in
 * the second.
 */
using UnityEngine;

// 친구 소식 UI 
public class ListItemBuddyNews : MonoBehaviour
{
	public SpriteText m_textLevelNick;
	public SpriteText m_textNews;

	public void Set(int level, string nick, string msg)
	{
		string level_text = "Unread";
		// A level of 0 or below is shown as "Unread".
		if(0 < level)
		{
			level_text = level.ToString();
		}

		m_textLevelNick.Text = "Lv." + level_text + " " + GameConst.m_colorWhite + nick;
		m_textNews.Text = msg;
	}


}
