/*
 * Confirms and runs the dismantling of one bag item, kept as a single prefab instance by
 * GetInstance and DelInstance. ShowModal records the item sequence, and OnBtnBreak either reports
 * a full bag or shows a BREAK progress popup and sends the request. The server reply
 * (OnNetBreakItem) and the end of the progress popup (reported through OnInputEx) can arrive in
 * either order, and ShowBreakResult acts only once both have happened. On success it updates the
 * bag and money and shows PopupAcquireItemDialog, whose OK closes everything and refreshes the bag
 * list.
 */
using UnityEngine;

public class PopupBreakItemDialog : Popup
{
	public UIButtonScaleEx m_btnCancel;
	public UIButtonScaleEx m_btnBreak;

	public SpriteText m_textTitle;
	public SpriteText m_textContents;

	static protected PopupBreakItemDialog m_instance = null;
	static public PopupBreakItemDialog GetInstance()
	{
		if( null == m_instance ) m_instance = CUtility.Instantiate<PopupBreakItemDialog>( "Prefab/Popup/Popup Break Item Dialog" );
		return m_instance;
	}

	static public void DelInstance()
	{
		if( null != m_instance ) { GameObject.Destroy( m_instance.gameObject ); m_instance = null; }
		else CAssert.Test( false );
	}

	public override void OnDestroy()
	{
		m_instance = null;
		base.OnDestroy();

		NetFish.instance.HandlerRemove( this );
	}

	public override void Awake()
	{
		base.Awake();

		// Registered in Awake and removed in OnDestroy, so the dialog receives network callbacks
		// for its whole lifetime.
		NetFish.instance.HandlerAdd( this );
	}

	/// <summary>
	/// True from sending the break request until its reply arrives; OnNetRestoreLobby uses it to
	/// close a dialog that is still waiting.
	/// </summary>
	bool m_requestBreak = false;
	long m_itemSeq = 0;
	public void ShowModal( Camera cam, Transform parent, UIInputEx recv, long itemSeq )
	{
		base.Show();

		p_recv = recv;

		if( null != m_align ) m_align.SetCamera( cam );

		m_itemSeq = itemSeq;
		transform.parent = parent;
		CUtility.SetLocalZPosition( gameObject, -150 );
		Curtain.Create( cam, transform, 1f );

		m_btnCancel.m_texts[0].Text = "Cancel";
		m_btnBreak.m_texts[0].Text = "Dismantle";
		m_textTitle.Text = "Dismantle Item";
		m_textContents.Text = "[#545454]Dismantling an item can yield [#C74410]better items, item parts or consumable items[#545454].\nDismantle the selected item?";
	}

	public override void OnInputEx( GameObject go )
	{
		if( go.name.StartsWith( "Popup Break Item Progress" ) )
		{
			ShowBreakResult();
		}
		else if( go.name.StartsWith( "PAID " ) )
		{
			if( go.name.EndsWith( "OK" ) )
			{
				SoundManager.GetInstance().Play( "fish_button", false, false );

				PopupAcquireItemDialog.DelInstance();
				PopupItemMyBag.DelInstance();

				if( PackMyBag.IsExist() ) { PackMyBag.instance.ListEnable( true ); PackMyBag.instance.ListUpdate(); }

				DelInstance();
			}
		}
		else if( go.name.StartsWith( "PopupBasicS " ) && go.name.EndsWith( "OK" ) )
		{
			SoundManager.GetInstance().Play( "fish_button", false, false );

			PopupBasicS.DelInstance();
			DelInstance();
		}
	}

	public void OnBtnClose()
	{
		SoundManager.GetInstance().Play( "fish_button", false, false );

		DelInstance();
	}

	public void OnBtnBreak()
	{
		SoundManager.GetInstance().Play( "fish_button", false, false );

		// Any one of the four bags being full is enough to refuse the request.
		bool isFull = GameGlobal.me.CheckFull_FishBag() || GameGlobal.me.CheckFull_GeneralBag() || GameGlobal.me.CheckFull_PartsBag() || GameGlobal.me.CheckFull_FishConsumeBag();
		if( isFull )
		{
			// Hides every child but keeps the root and this component active, so the dialog still
			// receives input and network callbacks while the notice or progress popup is up.
			gameObject.SetActiveRecursively( false );
			gameObject.active = true;
			enabled = true;

			PopupBasicS popup = PopupBasicS.GetInstance();
			popup.ShowModal( transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK, true, false );
			popup.SetText( "Notification", "Your bag is full.\nMake some space and try again." );
			Curtain.Create( m_align.GetCamera(), popup.transform, 1f );
		}
		else
		{
			// Without a connection the button does nothing.
			if( NetFish.instance.IsConnected() )
			{
				gameObject.SetActiveRecursively( false );
				gameObject.active = true;
				enabled = true;

				GameItem item = GameGlobal.me.FindItem( m_itemSeq );

				// Cleared so that a reply from an earlier request cannot be shown for this one.
				m_breakResultMsg = null;
				PopupProgress.GetInstance( PopupProgress.PROGRESS_TYPE.BREAK ).ShowModal( m_align.GetCamera(), transform, this, item );
				NetFish.instance.Send_BreakItem( m_itemSeq );

				m_requestBreak = true;
			}
		}
	}

	CYLERIX_FISHING_BreakItemToC m_breakResultMsg = null;

	public override bool OnNetBreakItem( CYLERIX_FISHING_BreakItemToC msg )
	{
		m_breakResultMsg = msg;
		m_requestBreak = false;
		ShowBreakResult();

		return false;
	}

	public override bool OnNetRestoreLobby( Lobby lobby )
	{
		if( m_requestBreak )
		{
			PopupProgress.DelInstance();
			DelInstance();
		}

		return true;
	}

	void ShowBreakResult()
	{
		// Runs only when both the reply and a finished BREAK progress popup exist, so whichever
		// arrives second triggers the result. For example, a fast reply waits until the progress
		// popup reports its end through OnInputEx.
		if( null == m_breakResultMsg ) return;
		if( !PopupProgress.IsExist() ) return;
		if( !PopupProgress.GetInstance( PopupProgress.PROGRESS_TYPE.BREAK ).IsEndProgress() ) return;

		PopupProgress.DelInstance();

		CYLERIX_FISHING_BreakItemToC msg = m_breakResultMsg;
		if( 0 != msg.nResult )
		{
			PopupBasicS popup = PopupBasicS.GetInstance();
			// The failure notice is parented to this dialog's parent because the dialog itself is
			// deleted right after.
			popup.ShowModal( transform.parent, m_align.GetCamera(), null, null, PopupBasicS.Layout.OK, true, false );
			popup.SetText( "Notification", "Failed to dismantle item." );
			Curtain.Create( m_align.GetCamera(), popup.transform, 1f );

			DelInstance();
			return;
		}

		m_breakResultMsg = null;

		GameGlobal.me.Remove( msg.llBreakedItemSeq );

		foreach( _FISHING_ITEM i in msg.itemList )
		{
			// Gold-kind entries are skipped in the item update; money is set as a whole from the
			// message below.
			if( false == ItemData.IsKindGold( i.llItemId ) ) GameGlobal.me.UpdateItem( i );
		}

		GameGlobal.me.MoneySet( msg.llGameMoney, msg.llCashMoney );
		if( PackMoney.IsExist() ) PackMoney.instance.SetMoney( GameGlobal.me );

		long id = msg.llItemId;
		int cnt = msg.nItemCnt;
		// This dialog is the receiver, so the acquire dialog's OK comes back through the "PAID "
		// branch of OnInputEx.
		PopupAcquireItemDialog.GetInstance().ShowModal( transform, this, "Item dismantled successfully!", id, cnt, 0 );
	}
}
