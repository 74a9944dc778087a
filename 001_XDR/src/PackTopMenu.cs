/*
 * Builds and drives the top menu bar shared by the game's screens, kept as a single static
 * instance. Create loads the prefab and Setup wires the camera, the input receiver and every
 * button's callback to this object, then calls SetLayout. SetLayout chooses the background, places
 * the navigation buttons leftward from the option button, picks Close, Pause or Option, and sets
 * the title. Clicks reach OnInputEx, which plays a sound chosen by the button name before
 * forwarding to the base class. Saved quest flags drive a count badge and a bobbing tooltip, and
 * the aquarium notice hides itself three seconds after ShowAquaFull through a timer polled in
 * Update.
 */
using UnityEngine;
using System.Collections;

public class PackTopMenu : MonoBehaviourPack
{
	/// <summary>
	/// GAP_TITLE is the spacing passed with the title icon and text; GAP_WIDE spaces the buttons in
	/// GameMain and GAP_NARROW in Fighting and WorldMap.
	/// </summary>
	public const float GAP_TITLE = 2.0f;
	public const float GAP_WIDE = 128.0f;
	public const float GAP_NARROW = 113.0f;
	public enum Layout
	{
		None = 0,
		GameMain,
		WorldMap,
		Fighting,
		MyBag,
		Store,
		Quest,
		Keepnet,
		Aqua,
		BuddyHome,
		Log,
		Mail,
		Fame,
		Gacha,
		RareShop,
		BuddyAqua,
		AquaList,
		Achievement,
	};
	/// <summary>
	/// Written as the last step of SetLayout, so while SetLayout runs it still holds the previous
	/// layout.
	/// </summary>
	protected Layout m_layout;

	public UIButtonScaleEx m_buttonPause;
	public UIButtonScaleEx m_buttonClose;
	public UIButtonScaleEx m_buttonOption;
	public UIButtonScaleEx m_buttonKeepnet;
	public UIButtonScaleEx m_buttonMyBag;
	public UIButtonScaleEx m_buttonMyBagS;
	public UIButtonScaleEx m_buttonQuest;
	public UIButtonScaleEx m_buttonStore;
	public UIButtonScaleEx m_buttonStoreS;
	public UIButtonScaleEx m_buttonAqua;
	public PackedSprite m_imageLayoutBlue;
	public PackedSprite m_imageLayoutGray;
	public GameObject m_objectTitle;
	public PackedSprite m_imageTitleStore;
	public PackedSprite m_imageTitleMyBag;
	public PackedSprite m_imageTitleKeepnet;
	public PackedSprite m_imageTitleQuest;
	public PackedSprite m_imageTitleAqua;
	public PackedSprite m_imageTitleBuddy;
	public PackedSprite m_imageTitleLog;
	public PackedSprite m_imageTitleMail;
	public PackedSprite m_imageTitleRank;
	public PackedSprite m_imageTitleGacha;
	public PackedSprite m_imageTitleRareShop;
	public PackedSprite m_imageTitleAchievement;
	public SpriteText m_textTitle;

	/// <summary>
	/// Created on the first ShowAquaFull and reused after that; m_aquaFullElapse times its
	/// automatic hide.
	/// </summary>
	protected PackAquaFull m_aquaFull;
	protected CElapse m_aquaFullElapse = new CElapse();

	/// <summary>
	/// Set by Create, which replaces it with each new menu, and cleared by Destroy or by OnDestroy
	/// of this same object.
	/// </summary>
	protected static PackTopMenu s_instance = null;
	public static PackTopMenu instance	{ get{return s_instance;} }

	public static bool IsExist()
	{
		if( null == s_instance ) return false;
		return true;
	}

	/// <summary>
	/// Only loads, parents and records the menu; buttons have no callback target and no layout is
	/// applied until Setup runs.
	/// </summary>
	public static PackTopMenu Create( Transform parent )
	{
		Object	obj = Resources.Load("Prefab/Pack/Pack TopMenu");
		s_instance = CUtility.Instantiate<PackTopMenu>( obj );
		s_instance.transform.parent = parent;
		return s_instance;
	}
	public static PackTopMenu Create( Transform parent, Camera cam, UIInputEx recv, Layout layout )
	{
		PackTopMenu p = Create(parent);
		p.Setup(cam, recv, layout);
		return p;
	}
	/// <summary>
	/// Clears the reference at once because Object.Destroy only takes effect at the end of the
	/// frame, so IsExist returns false straight after this call.
	/// </summary>
	public static void Destroy()
	{
		if( null != s_instance )
		{
			Object.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	public void HideAquaFull()
	{
		if( null != m_aquaFull ) {
			m_aquaFull.SetHide(true);
		}
		m_aquaFullElapse.Stop();
	}

	/// <summary>
	/// Calling again while the notice is up changes its type and restarts the countdown, so it
	/// stays three seconds from the latest call.
	/// </summary>
	public void ShowAquaFull( AquariumManager.AquariumEvent eventType )
	{
		if( null == m_aquaFull ) {
			m_aquaFull = PackAquaFull.Create( this.transform );
			m_aquaFull.transform.localPosition = new Vector3(-61, -123, -10);
		}
		m_aquaFull.SetType( eventType );

		m_aquaFullElapse.Stop();
		m_aquaFullElapse.Start( 3.0f );	// hide aquarium full button.
	}

	/// <summary>
	/// Polls the timer each frame; HideAquaFull also stops the timer once it has fired.
	/// </summary>
	public override void Update()
	{
		if( m_aquaFullElapse.IsTriggered() ) {
			HideAquaFull();
		}
	}


	public Layout GetLayout()		{ return m_layout; }

	/// <summary>
	/// Works in three passes over the same layout: background and close-button height, then the
	/// navigation buttons, then Close, Pause or Option; the title and aquarium notice are handled
	/// last.
	/// </summary>
	public void SetLayout( Layout layout )
	{
		if( Layout.GameMain == layout 
			|| Layout.Fighting == layout 
			|| Layout.WorldMap == layout 
			|| Layout.Gacha == layout
			|| Layout.Fame == layout
			|| Layout.Aqua == layout
			|| Layout.AquaList == layout
			)
		{
			m_imageLayoutBlue.gameObject.active		= true;
			m_imageLayoutGray.gameObject.active		= false;

			// 버튼의 위치 고치기
			Vector3	cpos = m_buttonClose.transform.localPosition;
			// Only y changes: -38 under the blue background, -34 for every other layout; x and z
			// are kept.
			m_buttonClose.transform.localPosition = new Vector3(cpos.x, -38, cpos.z);
		}
		else if( Layout.Keepnet == layout
				|| Layout.BuddyHome == layout
				|| Layout.RareShop == layout
				|| Layout.BuddyAqua == layout
				|| Layout.Achievement == layout
				)
		{
			m_imageLayoutBlue.gameObject.active		= false;
			m_imageLayoutGray.gameObject.active		= false;
			Vector3	cpos = m_buttonClose.transform.localPosition;
			m_buttonClose.transform.localPosition = new Vector3(cpos.x, -34, cpos.z);
		}
		else
		{
			m_imageLayoutBlue.gameObject.active		= false;
			m_imageLayoutGray.gameObject.active		= true;
			Vector3	cpos = m_buttonClose.transform.localPosition;
			m_buttonClose.transform.localPosition = new Vector3(cpos.x, -34, cpos.z);
		}

		if( Layout.GameMain == layout )
		{
			// Buttons are stepped left from the option button by one gap each; with the option
			// button at x = 400 this gives Store 272, MyBag 144, Keepnet 16 and Quest -112.
			Vector3 mypos = m_buttonOption.transform.localPosition;
			int cnt = 1;
			m_buttonStore.gameObject.active			= true;
			m_buttonStore.transform.localPosition	= new Vector3(mypos.x-GAP_WIDE*(cnt++), mypos.y, mypos.z);
			m_buttonMyBag.gameObject.active			= true;
			m_buttonMyBag.transform.localPosition	= new Vector3(mypos.x-GAP_WIDE*(cnt++), mypos.y, mypos.z);
			m_buttonKeepnet.gameObject.active		= true;
			m_buttonKeepnet.transform.localPosition	= new Vector3(mypos.x-GAP_WIDE*(cnt++), mypos.y, mypos.z);

			// m_bShowQuest must be true before CheckNewQuest, which does nothing otherwise.
			m_buttonQuest.gameObject.SetActiveRecursively(true);
			m_buttonQuest.transform.localPosition	= new Vector3(mypos.x-GAP_WIDE*(cnt++), mypos.y, mypos.z);

			m_bShowQuest = true;
			CheckNewQuest();

			m_buttonAqua.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= false;
			m_buttonStoreS.gameObject.active		= false;
			m_imageLayoutBlue.gameObject.active		= true;
			m_imageLayoutGray.gameObject.active		= false;
		}
		else if( Layout.Fighting == layout || Layout.WorldMap == layout )
		{
			// Same order as GameMain with the narrower gap; with the option button at x = 400:
			// Store 287, MyBag 174, Keepnet 61, Quest -52.
			Vector3 mypos = m_buttonOption.transform.localPosition;
			int cnt = 1;
			m_buttonStore.gameObject.active			= true;
			m_buttonStore.transform.localPosition	= new Vector3(mypos.x-GAP_NARROW*(cnt++), mypos.y, mypos.z);
			m_buttonMyBag.gameObject.active			= true;
			m_buttonMyBag.transform.localPosition	= new Vector3(mypos.x-GAP_NARROW*(cnt++), mypos.y, mypos.z);
			m_buttonKeepnet.gameObject.active		= true;
			m_buttonKeepnet.transform.localPosition	= new Vector3(mypos.x-GAP_NARROW*(cnt++), mypos.y, mypos.z);
			
			m_buttonQuest.gameObject.SetActiveRecursively(true);
			m_buttonQuest.transform.localPosition	= new Vector3(mypos.x-GAP_NARROW*(cnt++), mypos.y, mypos.z);

			m_bShowQuest = true;
			CheckNewQuest();

			m_buttonAqua.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= false;
			m_buttonStoreS.gameObject.active		= false;
		}
		else if( Layout.Keepnet == layout )
		{
			m_bShowQuest = false;
			m_buttonQuest.gameObject.SetActiveRecursively(false);
			m_buttonKeepnet.gameObject.active		= false;
			m_buttonMyBag.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= false;
			m_buttonStore.gameObject.active			= false;
			m_buttonStoreS.gameObject.active		= false;

			m_buttonAqua.gameObject.active			= true;
		}
		else if( Layout.MyBag == layout )
		{
			m_bShowQuest = false;
			m_buttonQuest.gameObject.SetActiveRecursively(false);
			m_buttonKeepnet.gameObject.active		= false;
			m_buttonMyBag.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= false;
			m_buttonStore.gameObject.active			= false;
			m_buttonStoreS.gameObject.active		= true;

			m_buttonAqua.gameObject.active			= false;
		}
		else if( Layout.Store == layout )
		{
			m_bShowQuest = false;
			m_buttonQuest.gameObject.SetActiveRecursively(false);
			m_buttonKeepnet.gameObject.active		= false;
			m_buttonMyBag.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= true;
			m_buttonStore.gameObject.active			= false;
			m_buttonStoreS.gameObject.active		= false;

			m_buttonAqua.gameObject.active			= false;
		}

		else if( Layout.Gacha == layout )
		{
			m_bShowQuest = false;
			m_buttonQuest.gameObject.SetActiveRecursively(false);
			m_buttonKeepnet.gameObject.active		= false;
			m_buttonMyBag.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= true;
			m_buttonStore.gameObject.active			= false;
			m_buttonStoreS.gameObject.active		= false;

			m_buttonAqua.gameObject.active			= false;
		}
		else
		{
			m_bShowQuest = false;
			m_buttonQuest.gameObject.SetActiveRecursively(false);
			m_buttonKeepnet.gameObject.active		= false;
			m_buttonMyBag.gameObject.active			= false;
			m_buttonMyBagS.gameObject.active		= false;
			m_buttonStore.gameObject.active			= false;
			m_buttonStoreS.gameObject.active		= false;

			m_buttonAqua.gameObject.active			= false;
		}



		// GameMain shows only Option, Fighting only Pause, and every other layout only Close.
		if( Layout.GameMain == layout )
		{
			m_buttonClose.gameObject.active = false;
			m_buttonPause.gameObject.active = false;
			m_buttonOption.gameObject.active = true;
		}
		else if( Layout.Fighting == layout )
		{
			m_buttonClose.gameObject.active = false;
			m_buttonPause.gameObject.active = true;
			m_buttonOption.gameObject.active = false;
		}
		else
		{
			m_buttonClose.gameObject.active = true;
			m_buttonPause.gameObject.active = false;
			m_buttonOption.gameObject.active = false;
		}

		SetTitle( layout );
		HideAquaFull();

		m_layout = layout;
	}

	/// <summary>
	/// Hides every title icon and shows the text, then each known layout turns on one icon with its
	/// text. Aqua, BuddyHome and unlisted layouts end with the text hidden.
	/// </summary>
	public void SetTitle( Layout layout )
	{
		// SetTitle이 호출될 때, 좌측으로 정확하게 정렬한다. 개수가 변경될 수 있으므로.
		Vector3 newPos = m_slide.GetAlignToWorld(0, 0);
		// Only x moves to the slide's left edge; y and z of the title object are kept.
		Vector3 oldPos = m_objectTitle.transform.position;
		m_objectTitle.transform.position = new Vector3(newPos.x, oldPos.y, oldPos.z);

		m_imageTitleStore.gameObject.active		= false;
		m_imageTitleMyBag.gameObject.active		= false;
		m_imageTitleKeepnet.gameObject.active	= false;
		m_imageTitleQuest.gameObject.active		= false;
		m_imageTitleAqua.gameObject.active		= false;
		m_imageTitleBuddy.gameObject.active		= false;
		m_imageTitleLog.gameObject.active		= false;
		m_imageTitleMail.gameObject.active		= false;
		m_imageTitleRank.gameObject.active		= false;
		m_imageTitleGacha.gameObject.active		= false;
		m_imageTitleRareShop.gameObject.active	= false;
		m_imageTitleAchievement.gameObject.active= false;
		m_textTitle.gameObject.active			= true;

		if( Layout.Quest == layout ) {
			m_imageTitleQuest.gameObject.active	= true;
			m_textTitle.Text	= "Quests";
			// Every branch anchors at the quest icon's position, whichever icon it shows.
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleQuest, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Keepnet == layout )	{
			m_imageTitleKeepnet.gameObject.active	= true;
			m_textTitle.Text	= "Keepnet";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleKeepnet, GAP_TITLE, m_textTitle);
		}
		else if( Layout.MyBag == layout )	{
			m_imageTitleMyBag.gameObject.active		= true;
			m_textTitle.Text	= "My Bag";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleMyBag, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Store == layout )	{
			m_imageTitleStore.gameObject.active		= true;
			m_textTitle.Text	= "Shop";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleStore, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Aqua == layout )	{
			m_imageTitleAqua.gameObject.active		= false;
			m_textTitle.gameObject.active			= false;
		}
		else if( Layout.AquaList == layout )	{
			m_imageTitleAqua.gameObject.active		= true;
			m_textTitle.Text	= "Aquarium List";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleAqua, GAP_TITLE, m_textTitle);
		}
		else if( Layout.BuddyAqua == layout )	{
			m_imageTitleAqua.gameObject.active		= true;
			m_textTitle.Text	= "Aquarium";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleAqua, GAP_TITLE, m_textTitle);
		}
		else if( Layout.BuddyHome == layout )	{
			m_textTitle.gameObject.active			= false;
		}
		else if( Layout.Log == layout )		{
			m_imageTitleLog.gameObject.active		= true;
			m_textTitle.Text	= "Fishypedia";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleLog, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Mail == layout )	{
			m_imageTitleMail.gameObject.active		= true;
			m_textTitle.Text	= "Mail";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleMail, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Fame == layout )	{
			m_imageTitleRank.gameObject.active		= true;
			m_textTitle.Text	= "Hall of Fame";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleRank, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Gacha == layout )	{
			m_imageTitleGacha.gameObject.active		= true;
			m_textTitle.Text	= "Lucky Draw";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleGacha, GAP_TITLE, m_textTitle);
		}
		else if( Layout.RareShop == layout ) {
			m_imageTitleRareShop.gameObject.active	= true;
			m_textTitle.Text	= "Exotic Shop";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleRareShop, GAP_TITLE, m_textTitle);
		}
		else if( Layout.Achievement == layout ) {
			m_imageTitleAchievement.gameObject.active	= true;
			m_textTitle.Text	= "Achievements";
			CUtility.AlignParam(m_imageTitleQuest.transform.position, CUtility.Anchor.LEFT, 0, m_imageTitleAchievement, GAP_TITLE, m_textTitle);
		}
		else	{
			m_textTitle.gameObject.active			= false;
		}
	}

	/// <summary>
	/// Must run before the buttons can report clicks: scriptToInvokeEx points each one at this
	/// object, which receives them in OnInputEx.
	/// </summary>
	public void Setup( Camera cam, UIInputEx recv, Layout layout )
	{
		p_recv		= recv;
		m_slide.SetCamera(cam);

		m_imageLayoutBlue.GetComponent<CAlign>().SetCamera(cam);
		m_imageLayoutGray.GetComponent<CAlign>().SetCamera(cam);

		m_buttonClose.scriptToInvokeEx		= this;
		m_buttonKeepnet.scriptToInvokeEx	= this;
		m_buttonMyBag.scriptToInvokeEx		= this;
		m_buttonMyBagS.scriptToInvokeEx		= this;
		m_buttonPause.scriptToInvokeEx		= this;
		m_buttonQuest.scriptToInvokeEx		= this;
		m_buttonStore.scriptToInvokeEx		= this;
		m_buttonStoreS.scriptToInvokeEx		= this;
		m_buttonOption.scriptToInvokeEx		= this;
		m_buttonAqua.scriptToInvokeEx		= this;

		SetLayout(layout);
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Only the current singleton clears the static fields, so an older menu destroyed late
		// cannot wipe a newer menu's reference.
		if( (null != s_instance) && (s_instance == this) ) {
			s_instance.m_aquaFull = null;
			s_instance = null;
		}
	}

	/// <summary>
	/// Branches are tested in order and the first suffix match wins; "MyBag S" and "Store S" end in
	/// "S", so they fall through to their own branches. Close has its own sound, unmatched names
	/// play none, and the click is always forwarded to the base class.
	/// </summary>
	public override void OnInputEx( GameObject go )
	{
		if( go.name.EndsWith( "Close" ) ) {
			SoundManager.GetInstance().Play( "fish_popup_close", false, false );
		}
		else if( go.name.EndsWith( "Keepnet" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "MyBag" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "MyBag S" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Aqua" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Option" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Pause" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Quest" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Store" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Store S" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else if( go.name.EndsWith( "Add" ) ) {
			SoundManager.GetInstance().Play( "fish_button", false, false );
		}
		else {
			// no SE
		}
		base.OnInputEx( go );
	}

	/// <summary>
	/// Zero hides the badge and destroys the tooltip; a positive count shows it in the badge. With
	/// bAni the tooltip is reactivated and bobbed, without it the tooltip is destroyed. A destroyed
	/// tooltip compares equal to null in Unity, so later checks skip it.
	/// </summary>
	public void SetNewQuestCount( int nCount, bool bAni )
	{
		if( 0 == nCount )
		{
			m_newQuest.SetActiveRecursively(false);
			if( m_questTooltip != null )
				Destroy( m_questTooltip );
		}
		else
		{
			m_newQuest.SetActiveRecursively(true);
			m_newQuest.transform.Find("Count").GetComponent<SpriteText>().Text = nCount.ToString();

			if( bAni )
			{
				if( m_questTooltip != null )
				{
					m_questTooltip.SetActiveRecursively(true);
					DoQuestTooltipAni();
				}
			}

			else
				if( m_questTooltip != null )
					Destroy( m_questTooltip );
		}
	}

	public GameObject m_newQuest;
	public GameObject m_questTooltip;
	/// <summary>
	/// m_bQuestTooltipUp flips after every move to alternate direction; m_nQuestTooltipAniCount
	/// counts finished moves.
	/// </summary>
	bool			m_bQuestTooltipUp = false;
	int				m_nQuestTooltipAniCount = 0;

	/// <summary>
	/// True only for GameMain, Fighting and WorldMap; CheckNewQuest does nothing while it is false.
	/// </summary>
	bool			m_bShowQuest = true;

	/// <summary>
	/// Moves the tooltip 10 units in local space, up then down in turn, over 0.15 seconds; iTween
	/// then calls TooltipAniEnd on this object, which starts the next move. From y = 0 the tooltip
	/// goes 10, 0, 10 and so on.
	/// </summary>
	void DoQuestTooltipAni()
	{
		if( m_questTooltip == null )
			return;
		
		Hashtable hash = new Hashtable();

		Vector3 pos = m_questTooltip.transform.localPosition;
		if( m_bQuestTooltipUp )
			pos.y = m_questTooltip.transform.localPosition.y - 10;			// 아래로
		else
			pos.y = m_questTooltip.transform.localPosition.y +  10;			// 위로
			
		m_bQuestTooltipUp = !m_bQuestTooltipUp;

		hash[ "position" ] = pos;
		hash[ "easetype" ] = iTween.EaseType.linear;
		hash[ "time" ] = 0.15f;
		hash[ "delay" ] = 0;
		hash[ "oncomplete" ] = "TooltipAniEnd";
		hash[ "oncompletetarget" ] = gameObject;
		hash[ "isLocal" ] = true;

		iTween.MoveTo( m_questTooltip, hash );
	}

	/// <summary>
	/// After the 23rd finished move the tooltip is destroyed; an odd count leaves it 10 units above
	/// where it started.
	/// </summary>
	void TooltipAniEnd()
	{
		++m_nQuestTooltipAniCount;

		if( m_nQuestTooltipAniCount == 23 )
			Destroy( m_questTooltip );
		else
			DoQuestTooltipAni();
	}


	/// <summary>
	/// A nonzero "NewQuestExist" is reset to 0 and saved before the tooltip bobs, so each flag
	/// plays the animation once. Without the flag the tooltip is hidden. "QuestNewCount" then
	/// drives the badge; PlayerPrefs.GetInt returns 0 for a missing key, which hides it.
	/// </summary>
	protected void CheckNewQuest()
	{
		if( m_bShowQuest )
		{
			if( PlayerPrefs.GetInt( "NewQuestExist" ) != 0 )		// 처리 아직 안됨
			{
				PlayerPrefs.SetInt( "NewQuestExist", 0 );
				PlayerPrefs.Save();
				
				if( m_questTooltip != null )
					m_questTooltip.SetActiveRecursively(true);

				DoQuestTooltipAni();
			}
			else if( m_questTooltip != null )
					m_questTooltip.SetActiveRecursively(false);


			int	nCount = PlayerPrefs.GetInt("QuestNewCount");
			if( 0 == nCount ) {
				if( null != m_newQuest ) {
					m_newQuest.SetActiveRecursively(false);
				}
			}
			else {
				if( null != m_newQuest ) {
					m_newQuest.SetActiveRecursively(true);
					m_newQuest.transform.FindChild("Count").GetComponent<SpriteText>().Text = nCount.ToString();
				}
			}
		}
	}

	// 별도로 타이틀을 변경할 필요가 있을 때.
	public void SetTextTitle( string title )
	{
		// Changes only the text; SetTitle's icon and alignment are not redone, so the new string
		// is not re-aligned.
		m_textTitle.Text = title;
	}
}
