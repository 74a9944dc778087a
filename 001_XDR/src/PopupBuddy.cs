/*
 * Buddy popup kept as a lazily created static singleton. ShowGlobal gives it its own full-screen
 * camera view, while ShowModal shows it inside a UI group and adds a transparent curtain. Both end
 * in Show_Common, which binds the buttons, sets a clipping rect, clears every text and hides
 * buttons by mode. Texts and button labels must therefore be set through SetText, SetButton or
 * SetOKButton after showing.
 */
using UnityEngine;

public class PopupBuddy : Popup
{
	/// <summary>
	/// Add, Remove and Gift_Ask keep the left and right buttons and hide OK; OK and Gift_OK keep OK
	/// and hide left and right; None hides neither.
	/// </summary>
	public enum Mode
	{
		None,
		Add,
		Remove,
		Gift_Ask,
		Gift_OK,
		OK,
	}
	protected Mode m_mode;

	public UIButtonScaleEx m_buttonOK;
	public UIButtonScaleEx m_buttonClose;

	public UIButtonScaleEx m_buttonLeft;
	public UIButtonScaleEx m_buttonRight;

	public SpriteText m_textTitle;
	public SpriteText m_textComment;

	protected GameObject m_objectGlobalView;

	/// <summary>メッセージの強調色</summary>
	public static string m_colorAccent = CUtility.GetColorTag( 160, 65, 13 );
	public static string m_colorComment = CUtility.GetColorTag( 67, 67, 67 );

	/// <summary>唯一のインスタンス</summary>
	protected static PopupBuddy m_instance = null;

	/// <summary>モードを取得する</summary>
	public Mode GetMode()
	{
		return m_mode;
	}

	/// <summary>インスタンスの取得。存在しなければ生成する</summary>
	public static PopupBuddy GetInstance()
	{
		if( null == m_instance )
		{
			// Created on the first call; later calls return the same object until DelInstance
			// clears it.
			m_instance = CUtility.Instantiate<PopupBuddy>( "Prefab/CCO Buddy/Popup Buddy" );
		}
		return m_instance;
	}

	/// <summary>インスタンスの消去</summary>
	public static void DelInstance()
	{
		if( null != m_instance )
		{
			m_instance.Destroy();
			m_instance = null;
		}
		else
		{
			// 存在しないポップアップを消去しようとしている
		}
	}

	/// <summary>インスタンスが存在するか</summary>
	public static bool IsExist()
	{
		return null == m_instance ? false : true;
	}

	public override void Destroy()
	{
		base.Destroy();

		if( null != m_objectGlobalView )
		{
			// The global view built by ShowGlobal is torn down with the popup; after ShowModal it
			// is null and skipped.
			SceneUtility.DestroyGlobalView( m_objectGlobalView );
			m_objectGlobalView = null;
		}
	}

	/// <summary>画面全体を覆うように生成し表示する。（Show済みのカメラを使う）</summary>
	public void ShowGlobal( UIInputEx recv, bool warning, bool close, PopupBuddy.Mode mode )
	{
		m_objectGlobalView = SceneUtility.CreateGlobalView( true );
		// The popup is shown on the new view's camera and parented under that camera's transform.
		Camera cam = m_objectGlobalView.GetComponent<Camera>();

		this.Show( cam );
		this.Show_Common( cam.transform, cam, recv, close, mode );
	}

	/// <summary>モーダルに生成して表示する</summary>
	public void ShowModal( Transform parent,
						   Camera cam,
						   UIInputEx recv,
						   UIGroup ui,
						   bool close,
						   PopupBuddy.Mode mode )
	{
		this.ShowModal( ui, cam );
		this.Show_Common( parent, cam, recv, close, mode );
		// The curtain starts fully transparent.
		Curtain.Create( cam, this.transform, 10.0f ).SetAlpha( 0.0f );
	}

	/// <summary>表示処理の共通部分</summary>
	protected void Show_Common( Transform parent,
								Camera cam,
								UIInputEx recv,
								bool close,
								PopupBuddy.Mode mode )
	{
		this.transform.parent = parent;
		this.p_recv = recv;
		this.m_align.SetCamera( cam );

		// テキストのはみ出しマスクを設定
		Vector3 pos = m_textComment.transform.localPosition;
		// The clip area spans maxWidth across the comment's x and 97 above and below its y; with
		// pos (0,0) and maxWidth 400 the corners are (-200,97), (200,97) and (-200,-97), then
		// mapped to world space by the popup's matrix.
		Rect3D rect = new Rect3D( new Vector3( pos.x - m_textComment.maxWidth / 2, pos.y + 97, pos.z ),
								  new Vector3( pos.x + m_textComment.maxWidth / 2, pos.y + 97, pos.z ),
								  new Vector3( pos.x - m_textComment.maxWidth / 2, pos.y - 97, pos.z ) );
		rect.MultFast( base.transform.localToWorldMatrix );
		m_textComment.ClippingRect = rect;

		// 閉じるボタンの初期化
		m_buttonClose.scriptToInvokeEx = this;
		// The close button stays active only when close is true.
		m_buttonClose.gameObject.active = close;

		// ＯＫボタンの初期化
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		// はい・いいえボタンの初期化
		m_buttonLeft.scriptToInvokeEx = this;
		m_buttonLeft.m_texts[0].Text = string.Empty;

		m_buttonRight.scriptToInvokeEx = this;
		m_buttonRight.m_texts[0].Text = string.Empty;

		// タイトルとコメントの初期化
		m_textTitle.Text = string.Empty;
		m_textComment.Text = string.Empty;

		if( mode == Mode.Remove || mode == Mode.Add || mode == Mode.Gift_Ask )
		{
			m_buttonOK.gameObject.SetActiveRecursively( false );
		}
		else if( mode == Mode.OK || mode == Mode.Gift_OK )
		{
			m_buttonLeft.gameObject.SetActiveRecursively( false );
			m_buttonRight.gameObject.SetActiveRecursively( false );
		}
		else
		{
		}

		m_mode = mode;
	}

	/// <summary>テキストの設定</summary>
	public void SetText( string title, string comment )
	{
		m_textTitle.Text = title;
		m_textComment.Text = comment;
	}

	/// <summary>ボタンの設定</summary>
	public void SetButton( string left, string right )
	{
		m_buttonLeft.m_texts[0].Text = left;
		m_buttonRight.m_texts[0].Text = right;
	}

	/// <summary>ＯＫボタンのテキスト設定</summary>
	public void SetOKButton( string okText )
	{
		m_buttonOK.m_texts[0].Text = okText;
	}

	/// <summary>入力</summary>
	public override void OnInputEx(GameObject go)
	{
		// OK and Right play the button sound, Close and Left play the close sound, and
		// base.OnInputEx runs for every input.
		if(go.name.EndsWith("OK"))
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
		}
		else if(go.name.EndsWith("Close"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		}
		else if(go.name.EndsWith("Left"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		}
		else if(go.name.EndsWith("Right"))
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
		}
		else
		{
		}

		base.OnInputEx(go);
	}
}
