/*
 * Scroll-list row for the hall-of-fame sub page. It shows a member's level, nickname, detail text,
 * rank and photo. Its visit button opens the visit popup on the parent scene. The rank is drawn by
 * a Rank component rather than as text.
 */
using UnityEngine;

public class RankInfoListItem : UIListItemContainerEx
{
	public HallOfFameScene hallOfFameScene;
	
	public SpriteText level;
	public SpriteText nickname;
	public SpriteText detail;
	public Rank rank;
	public SimpleSprite photo;
	
	private long userNo;
	
	public UIButtonScaleEx buttonVisitFriend;
	
	public override void Start()
	{
		base.Start();
	}

	private void Update()
	{
	}
	
	public void SetDefaultInfo(long _userNo, int _level, string _nickname, int _rank)
	{
		userNo = _userNo;
		DownloadPhoto();
			
		if (null != level)
		{
			level.Text = string.Format("LV.{0:D}", _level);
		}
		if (null != nickname)
		{
			nickname.Text = _nickname;
		}
		if (null != rank)
		{
			rank.SetRank(_rank);
			
			// Rank may add or remove trophy and number children, so ScanChildren and
			// FindOuterEdges run afterwards to pick up the changed children.
			ScanChildren();
			FindOuterEdges();
		}
	}
	
	public void SetRareInfo(int _score)
	{
		if (null != detail)
		{
			detail.Text = string.Format("{0:N0} points", _score);
		}
	}
	
	public void SetContestInfo(int _type, float _contest, long _date)
	{
		if (null != detail)
		{
			// Unlike RankInfo, the contest date goes into the detail label.
			detail.Text = CommonClass.GetTextDateFromDateTime(_date);
		}
	}
	
	public void SetFishInfo(int _fish)
	{
		if (null != detail)
		{
			detail.Text = string.Format("{0:N0} fish", _fish);
		}
	}
	
	private void DownloadPhoto()
	{
		if (userNo > 0)
			Caramel.instance.controller.DownloadPhoto((ulong)userNo, OnDownloadPhoto);
	}
	
	private void OnDownloadPhoto(Texture2D texture)
	{
		if (null == this)
			return;
		if (null == photo)
			return;
		if (null == texture)
			return;
		
		CUtility.SetTexture(photo, texture);
	}
	
	public void OnButtonVisitFriend()
	{
		// Rows with no member, and the player's own row while connected, ignore the press.
		if (0 == userNo)
			return;
		if (NetFish.instance.IsConnected() && userNo == (long)GameGlobal.me.m_user._number)
			return;
		
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		// Relies on hallOfFameScene, which HallOfFameSub assigns when it adds the row.
		hallOfFameScene.ShowPopupVisitFriend(userNo, nickname.Text);
	}
}
