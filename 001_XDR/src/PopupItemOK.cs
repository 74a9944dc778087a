/*
 * Shows one message popup with a title, a comment and OK and Cancel buttons, created once from a
 * prefab. ShowModal records a Mode telling why it was opened, then places the popup in one of
 * three ways. With a camera it gets a curtain and a 250 shift; without one, the discount flag
 * picks between two fixed positions and frames. Button labels are reset on every show.
 */
using UnityEngine;

/// <summary>
/// アイテムOKポップアップ.
/// </summary>
public class PopupItemOK : Popup
{
	public enum Mode
	{
		None,
		Buy_InventoryFull,
		Buy_Unknown,
		Wear_InventoryFull,
		Wear_Unknown,
		GwiSok,
	}

	/// <summary>
	/// The shorter ShowModal overload leaves this at None; callers can read it later to learn which
	/// situation opened the popup.
	/// </summary>
	[HideInInspector] public Mode m_mode = Mode.None;

	public PackedSprite m_imageLayoutRound;		// 背景枠.
	public PackedSprite m_imageLayout;			// 背景枠.

	public UIButtonScaleEx m_buttonOK;			// ボタン(OK).
	public UIButtonEx m_buttonCancel;			// ボタン(取り消し).

	public SpriteText m_textTitle;				// テキスト(タイトル).
	public SpriteText m_textComment;			// テキスト(コメント).

	// シングルトン関連.
	protected static PopupItemOK m_instance = null;
	public static PopupItemOK GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupItemOK>("Prefab/Popup/Popup Item OK");
		}

		return m_instance;
	}
	public static void DelInstance()
	{
		if(null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	/// <summary>
	/// Both handlers only play the close sound; they do not close or delete the popup themselves.
	/// </summary>
	private void OnButtonCancel( )
	{
		SoundManager.GetInstance().Play( "fish_popup_close", false, false, false );
	}

	private void OnButtonOK( )
	{
		SoundManager.GetInstance().Play( "fish_popup_close", false, false, false );
	}

	public void ShowModal( Transform parent, UIInputEx recv, Camera cam, UIGroup ui,
						   string title, string comment, bool discount )
	{
		ShowModal( parent, recv, cam, ui, title, comment, discount, Mode.None);
	}

	public void ShowModal( Transform parent, UIInputEx recv, Camera cam, UIGroup ui,
						   string title, string comment, bool discount, Mode mode )
	{
		p_recv = recv;
		transform.parent = parent;

		m_mode = mode;

		if( null != cam )
		{
			base.ShowModal( ui, cam );
			Curtain.Create( cam, transform, 10.0f ).SetAlpha(0.0f);

			// ポップアップを下にずらす.
			SetDistance( 250.0f );

			m_imageLayoutRound.gameObject.active = true;
			m_imageLayout.gameObject.active = false;
		}
		else
		{
			// Discount places the round-framed popup at (62, -62, -100); otherwise the square
			// frame sits at (-302, 233, -100).
			if( discount == true )
			{
				//　マニュアルアラインに設定.
				m_align.m_positionOn = false;

				transform.localPosition = new Vector3( 62.0f, -62.0f, -100.0f );
				base.ShowModal( ui );
				m_imageLayoutRound.gameObject.active = true;
				m_imageLayout.gameObject.active = false;
			}
			else
			{
				//　マニュアルアラインに設定.
				m_align.m_positionOn = false;

				transform.localPosition = new Vector3( -302.0f, 233.0f, -100.0f );
				base.ShowModal( ui );
				m_imageLayoutRound.gameObject.active = false;
				m_imageLayout.gameObject.active = true;
			}
		}

		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";
		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.Hide( false );
		m_textTitle.Text = title;
		m_textComment.Text = comment;
	}

	/// <summary>
	/// ShowModal resets the label to OK each time, so a custom label only holds if set after
	/// ShowModal.
	/// </summary>
	public void SetTextOK( string text )
	{
		m_buttonOK.m_texts[0].Text = text;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		if(null != m_instance)
		{
			// Only the registered instance clears the static handle, so destroying a stale popup
			// leaves a newer one reachable.
			if(m_instance == this)
			{
				m_instance = null;
			}
		}
	}
}
