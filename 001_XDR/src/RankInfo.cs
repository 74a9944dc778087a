/*
 * Fills a ranking row's text labels from plain values and loads the member's photo; any label left
 * unassigned is skipped. SetDefaultInfo stores the member number that the photo download uses.
 */
using UnityEngine;

public class RankInfo : MonoBehaviour
{
	public SpriteText level;
	public SpriteText nickname;
	public SpriteText detail;
	public SpriteText rank;
	public SimpleSprite photo;
	
	private long userNo;
	
	private void Start()
	{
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
			// A rank of 0 shows as "Not ranked"; any other value shows with a "#" prefix.
			if (_rank == 0)
				rank.Text = "Not ranked";
			else
				rank.Text = string.Format("#{0:D}", _rank);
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
			detail.Text = string.Empty;
		}
		if (null != rank)
		{
			// For contests, the rank label shows the date instead of a position, and a zero date
			// means not ranked.
			if (_date == 0)
				rank.Text = "Not ranked";
			else
				rank.Text = CommonClass.GetTextDateFromDateTime(_date);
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
		// Unity objects compare equal to null after being destroyed, so a photo that arrives after
		// the row is gone is dropped.
		if (null == this)
			return;
		if (null == photo)
			return;
		if (null == texture)
			return;
		
		CUtility.SetTexture(photo, texture);
	}
}
