/*
 * Summary card on the main page for one ranking type. It shows the top member's level, nickname
 * and photo, with a more button and a visit button. Hide swaps the member fields for the no-data
 * label. A card therefore stays in the no-data state until SetInfo receives a member number above
 * zero, which reveals the fields and starts the photo download.
 */
using CustomDaltetecProtocol;
using UnityEngine;

public class RankInfoMain : MonoBehaviour
{
	public HallOfFameScene hallOfFameScene;
	
	public SpriteText title;
	public SpriteText level;
	public SpriteText nickname;
	public UIButtonScaleEx buttonMore;
	public SimpleSprite photo;
	
	private long userNo;
	
	public SpriteText nodata;
	
	public UIButtonScaleEx buttonVisitFriend;
	
	private void Start()
	{
		nodata.Text = "No rank data.";
	}

	private void Update()
	{
	}
	
	public void Hide(bool hide)
	{
		level.Hide(hide);
		nickname.Hide(hide);
		buttonMore.Hide(hide);
		photo.Hide(hide);
		
		nodata.Hide(!hide);
	}

	public void SetType(HallOfFameScene.RankingType rankingType)
	{
		title.Text = GameString.strHallOfFameTitles[(int)rankingType];
	}
	
	public void SetInfo(FisingDefaultHallOfFameInfo info)
	{
		// With no member, userNo is cleared so visit presses are ignored, the visit button is
		// hidden, and the card's other fields are left as they were.
		if (info.llMemberNo <= 0)
		{
			userNo = 0;
			buttonVisitFriend.Hide(true);
			return;
		}
		
		level.Text = string.Format("LV.{0:D}", info.lv);
		nickname.Text = info.strNick;
		
		userNo = info.llMemberNo;
		DownloadPhoto();
		
		buttonMore.spriteText.Text = "View More";
		
		buttonVisitFriend.Hide(false);
		Hide(false);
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
	
	public void HideMoreButton(bool hide)
	{
		buttonMore.Hide(hide);
	}
	
	public void OnButtonVisitFriend()
	{
		// Ignores presses for a card with no member, and for the player's own card while
		// connected.
		if (0 == userNo)
			return;
		if (NetFish.instance.IsConnected() && userNo == (long)GameGlobal.me.m_user._number)
			return;
		
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		hallOfFameScene.ShowPopupVisitFriend(userNo, nickname.Text);
	}
}
