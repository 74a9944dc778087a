/*
 * Fills one ticket row for either a contest entry or a special map ticket, and records which kind
 * it is through p_type. The contest overload names the contest type, shows the opening date and
 * time range, and adds a winner line for the owner. The special map overload shows the
 * destination, the ticket kind and duration, and the period. Once the ticket is used, the period
 * is the expiry date; before use, it is the remaining time.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

public class ListItem_ItemTicket : MonoBehaviour
{
	public enum Type
	{
		None,
		Competition,
		Special,
	}

	protected Type m_type;
	public Type p_type{ get{ return m_type;}}
	
	public PackedSprite m_imageComp;
	public PackedSprite m_imagePremium;
	public PackedSprite m_imagePremiumGift;
	
	public SpriteText m_textCompTitle;
	public SpriteText m_text1;
	public SpriteText m_text2;
	public SpriteText m_text3;
	public SpriteText m_textWinner;
	public SpriteText m_textNotice;

	private void Awake ()
	{
	}

	// Use this for initialization
	private void Start ()
	{
	}

	// Update is called once per frame
	private void Update ()
	{
	}

	public void Set( _FISHING_FishingCompetitionMastInfo fcmi )
	{
		m_imageComp.Hide(false);
		m_imagePremium.Hide(true);
		m_imagePremiumGift.Hide(true);

		// Types 1 to 4 each have a title; any other value leaves the title text unchanged.
		if( 1 == fcmi.nCompetitionType )
		{
			m_textCompTitle.Text = "Rare Fish Contest";
		}
		else if( 2 == fcmi.nCompetitionType )
		{
			m_textCompTitle.Text = "Big Fish Contest";
		}
		else if( 3 == fcmi.nCompetitionType )
		{
			m_textCompTitle.Text = "Most Fish Contest";
		}
		else if( 4 == fcmi.nCompetitionType )
		{
			m_textCompTitle.Text = "Island Scramble Contest";
		}
		else
		{
		}

		m_text1.Text = "Opening DateDay(s)";
		m_text2.Text = CommonClass.GetEngDateFromDateTime( fcmi.llCompetitionDate ) + " (GMT +8)";
		m_text3.Text = CommonClass.GetTextDetailTime1FromDateTime( fcmi.llCompetitionDate ) + " ~ " +
			CommonClass.GetTextDetailTime1FromDateTime( fcmi.llCompetitionResultDate );
		m_textNotice.Text = "* Will be deleted\nafter the opening date.";

		// 개적 승자를 프린트
		if( CompetitionData.IsOwner() )
		{
			m_textWinner.Text = "[Island Scramble Winner]";
			// Places the winner label relative to the first text line, with a spacing of 8.
			CUtility.AlignParam( m_text1.transform.position, CUtility.Anchor.LEFT, 0, m_text1, 8, m_textWinner );
		}
		else
		{
			m_textWinner.Hide(true);
		}

		m_type = Type.Competition;
	}

	public void Set(CYLERIX_FISHING_SpecialMapInfo smi)
	{
		m_imageComp.Hide(true);
		m_textCompTitle.Hide(true);
		m_textWinner.Hide(true);

		_FISHING_FisheryPointMastInfo fpmi = RegionData.GetFisheryPoint( smi.nFisheryId );
		m_text1.Text = "Destination: " + fpmi.strFisheryName;
		m_text2.Text = "Ticket Type: ";

		// 이용권
		if( smi.bGiftTicket )
		{
			m_imagePremium.Hide(true);
			m_imagePremiumGift.Hide(false);
			m_text2.Text += "Gift Ticket";
		}
		else
		{
			m_imagePremium.Hide(false);
			m_imagePremiumGift.Hide(true);

			// Only non-zero parts are written. For example, 90000 seconds gives "1Day(s) 1Hour(s)
			// Ticket". Seconds are dropped, so a duration under a minute shows only "Ticket".
			System.TimeSpan ts = System.TimeSpan.FromSeconds( smi.llDurationSec );
			if( 0 < ts.Days ) m_text2.Text += ts.Days + "Day(s) ";
			if( 0 < ts.Hours ) m_text2.Text += ts.Hours + "Hour(s) ";
			if( 0 < ts.Minutes ) m_text2.Text += ts.Minutes + "Minute(s) ";
			m_text2.Text += "Ticket";
		}

		// 종료 여부
		if( smi.bUsed )
		{
			m_text3.Text = "Period: " + CommonClass.GetEngTextFormatFromDateTime( smi.llTicketExpiredDate ) + " (GMT +8)";
			m_textNotice.Text = "* Will be deleted\nafter the expiration date.";
		}
		else
		{
			// The remaining seconds before use are built the same way, ending with "available".
			System.TimeSpan ts = System.TimeSpan.FromSeconds( smi.llSec );
			m_text3.Text = "Period: ";
			if( 0 < ts.Days ) m_text3.Text += ts.Days + "Day(s) ";
			if( 0 < ts.Hours ) m_text3.Text += ts.Hours + "Hour(s) ";
			if( 0 < ts.Minutes ) m_text3.Text += ts.Minutes + "Minute(s) ";
			m_text3.Text += "available";
			m_textNotice.Text = "* Expiration date will be\n calculated upon entering.";
		}

		m_type = Type.Special;
	}
};
