/*
 * A friend-list row that shows a user's avatar, level and nickname, achievement title and a favor
 * gauge, plus one of three action buttons. Set stores the receiver and user, points the Visit,
 * Gift and Delete buttons at this row, and calls UpdateAll. UpdateAll picks the visible button
 * from PackBuddy's current mode, refreshes that button's state, then the texts and the gauge. The
 * gauge's marker is placed relative to the x position recorded in Awake. The yellow animation
 * sprite is shown by PlaySmile and hidden again through OnAnimationEx.
 */
using UnityEngine;
using System;

public class ListItemBuddy : MonoBehaviourEx
{
	/*
	 * 
	 *  ---------------
	 *  | [사진]        | 
	 *  |               | Lv# 닉네임 
	 *  |               | 별기낚시중
	 *   - - - - - - - -
	 *    
	 *  [ 사교도바  ]  : Visit & Biid
	 * 
	 */

	public SimpleSprite m_imageAvatar;
	public SpriteText m_textLevelNick;
	public SpriteText m_textAchieve;

	public SpriteText m_textSocialPoint;
	public SpriteText m_textSocialPointNum;
	public PackedSpriteEx m_imageBarBg;
	public PackedSpriteEx m_imageBar;
	public PackedSpriteEx m_imageYellow;
	public PackedSpriteEx m_imageYellowAni; // 감성도 애니메이션 

	public UIButtonScaleEx m_buttonVisit;
	public UIButtonScaleEx m_buttonGift;
	public UIButtonScaleEx m_buttonRemove;

	[NonSerialized]
	public User m_user;

	protected float m_yellow_x;

	void Awake()
	{	
		// Records the marker's starting local x; UpdateSocialPoint moves the marker to this x plus
		// the filled bar width so that it follows the bar's end.
		m_yellow_x = m_imageYellow.transform.localPosition.x;
	}

	void Start ()
	{
		m_imageYellowAni.Hide(true);
		// Registers this row as the animation's receiver; OnAnimationEx below hides the sprite
		// again for an object whose name ends in "Yellow Ani".
		m_imageYellowAni.GetComponent<UIAnimationEx>().p_recv = this;

		m_buttonVisit.m_texts[0].Text = "Visit";
		m_buttonGift.m_texts[0].Text = "Gift";
		m_buttonRemove.m_texts[0].Text = "Delete";

		m_textSocialPoint.Text = "Favor";

	}

	// 사교도 갱신 
	public void UpdateSocialPoint()
	{
		// [갱신] 자신의 친구 
		int point = 0;
		// A user with no favor entry shows 0; a larger value is capped at 9999 for display.
		_FISHING_SERVER_SocialPointInfo info = BuddyData.SocialPoint_Get((long)m_user._number);
		if( null != info )
		{
			point = info.nPoint;
			if(point > 9999)
				point = 9999;
		}
		m_textSocialPointNum.Text = point.ToString();

		int width = 0;

		if(BuddyData.m_socialPointBig != 0)
		{
			// The fill is proportional to BuddyData.m_socialPointBig, in float to avoid integer
			// truncation: point 50, big 200, original width 120 gives 30. If big is 0 the width
			// stays 0.
			width = (int)(((float)point / BuddyData.m_socialPointBig ) * m_imageBar.m_originalWidth );
		}

		// Clamps the width to 0..original width, for example when a point exceeds
		// m_socialPointBig.
		if(m_imageBar.m_originalWidth < width )
			width = m_imageBar.m_originalWidth ;
		else if(width < 0)
			width = 0;

		// The 20-pixel minimum applies only to the drawn bar; the markers use the unclamped width,
		// so a 0 score draws a 20-wide bar while the markers stay at the Awake position.
		int width_set = width;
		if(width_set < 20)
			width_set = 20;

		m_imageBar.SetSize(width_set, m_imageBar.m_originalHeight);

		CUtility.SetLocalXPosition(m_imageYellow.gameObject, m_yellow_x + width );
		CUtility.SetLocalXPosition(m_imageYellowAni.gameObject, m_yellow_x + width );
	}

	public void DefaultMyPhoto()
	{
		CUtility.SetTexture(m_imageAvatar, SceneUtility.GetDefaultPhoto());
	}

	public void UpdateMyPhoto()
	{
		// The downloaded photo for this user number is passed to the avatar's CWWWImage completion
		// handler.
		Caramel.instance.controller.DownloadPhoto(m_user._number, 
			m_imageAvatar.GetComponent<CWWWImage>().OnDownloadComplete);
	}

	public void Set(UIInputEx recv, User user)
	{
		p_recv = recv;
		m_user = user;

		// Button presses on this row are delivered to this component.
		m_buttonVisit.scriptToInvokeEx = this;
		m_buttonGift.scriptToInvokeEx = this;
		m_buttonRemove.scriptToInvokeEx = this;

		UpdateAll();

	}

	public void UpdateAll()
	{
		// If the mode matches none of the three cases, the buttons keep their previous visibility,
		// but the texts and gauge are still refreshed.
		if(PackBuddy.instance.m_buddy_mode == PackBuddy.Mode_Buddy.Gift)
		{
			m_buttonGift.Hide(false);
			m_buttonVisit.Hide(true);
			m_buttonRemove.Hide(true);
			UpdateGift();
		}
		else if(PackBuddy.instance.m_buddy_mode == PackBuddy.Mode_Buddy.Remove)
		{
			m_buttonGift.Hide(true);
			m_buttonVisit.Hide(true);
			m_buttonRemove.Hide(false);
			UpdateRemove();
		}
		else if(PackBuddy.instance.m_buddy_mode == PackBuddy.Mode_Buddy.Visit)
		{
			m_buttonGift.Hide(true);
			m_buttonVisit.Hide(false);
			m_buttonRemove.Hide(true);
			UpdateVisit();
		}

		UpdateText();

		UpdateSocialPoint();
	}

	public void UpdateRemove()
	{
		// Delete is clickable only while the user is still a buddy; the label is the same in both
		// states.
		if( BuddyData.Buddy_IsExist(m_user) )
		{
			m_buttonRemove.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
			m_buttonRemove.m_texts[0].Text = "Delete";
		}
		else
		{
			m_buttonRemove.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			m_buttonRemove.m_texts[0].Text = "Delete";
		}
	}

	public void UpdateText()
	{
		// "Unread" replaces the level when there is no extra info or the level is not positive.
		string level = "Unread";
		_FISHING_FriendExtraInfoForGlobal extra = m_user.GetExtraInfo();
		if( null != extra && 0 < extra.nLv)
		{
			level = extra.nLv.ToString();
		}

		m_textLevelNick.Text = "Lv." + level + "  " + m_user.nick;

		m_textAchieve.Text = m_user.GetAchieveTitle();
	}

	public void UpdateVisit()
	{
		_FISHING_FriendExtraInfoForGlobal extra = m_user.GetExtraInfo();
		if( null != extra )
		{
			// The visit button's first image is hidden once the user has been visited, and also
			// when no extra info exists.
			m_buttonVisit.m_images[0].Hide(extra.bVisited);
		}
		else
		{
			m_buttonVisit.m_images[0].Hide(true);
		}
	}

	public void UpdateGift()
	{
		// Gifting is disabled when no gifts are left, or when this user already appears in the
		// gift history.
		if(0 == BuddyData.Gift_GetCount())
		{
			EnableGift(false);
		}
		else
		{
			if(BuddyData.Gift_HasHistory((long)m_user._number))
				EnableGift(false);
			else
				EnableGift(true);
		}
	}

	protected void EnableGift(bool enable)
	{
		if(enable)
		{
			m_buttonGift.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
			m_buttonGift.m_images[0].Hide(false);
		}
		else
		{
			m_buttonGift.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			m_buttonGift.m_images[0].Hide(true);
		}
	}

	// 하트를 보낸 상대는 웃음 
	public void PlaySmile()
	{
		// The sprite stays visible only until the animation ends and OnAnimationEx hides it.
		m_imageYellowAni.Hide(false);
		m_imageYellowAni.animation.Play();
	}

	public void PlayNote()
	{
		NoteEffect.CreateAndPlay(m_imageAvatar.transform, new Vector3(0f, 0f, -5f));
	}

	
	
	// 애니메이션 재생 종료
	public override void OnAnimationEx(GameObject go)
	{
		if(go.name.EndsWith("Yellow Ani"))
		{
			m_imageYellowAni.Hide(true);
		}

	}

	public override void OnInputEx(GameObject go)
	{
		base.OnInputEx(go);
	}

}
