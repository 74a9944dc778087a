//===============================================================
//! @date      : 2012/09/26
//! @file      : TutorialGuidePopup.cs
//! @brief     : チュートリアルガイドPopupManager
//===============================================================
using UnityEngine;

/// <summary>
/// チュートリアルガイドPopupManager
/// </summary>
public class TutorialGuidePopup : MonoBehaviour
{
	/// <summary>
	/// Update advances the state from READY through MOVE_UP and SHOW_BOARD to SHOW_BTN. END, set by
	/// OnBtnOK, and NONE match no case, so Update idles in them.
	/// </summary>
	private enum ANIMATION_STATE
	{
		NONE = 0,
		READY,
		MOVE_UP,
		SHOW_BOARD,
		SHOW_BTN,
		END,
	};

	// ポップアップ親オブジェクト
	public GameObject 	m_popupObj;
	// NPCオブジェクト
	public GameObject	m_npcObj;
	// ガイドテキスト
	public SpriteText	m_guideText;
	// 背景
	public	PackedSprite m_bg;
	// OKボタン
	public UIButtonScaleEx	m_btnOK;
	// OKボタン
	public PackedSprite	m_btnOK2;
	// 位置調整用Align
	public	CAlign	m_guideAlign;
	// 持ち上がる速度
	public float		m_animMoveUpSpeed;
	// 吹き出しが大きくなる速度
	public float		m_animShowBoardSpeed;
	// ボタンが点滅する秒数
	public float		m_btnBlinkTime;

	// 背景
	private Curtain		m_curtain;
	// NPCの位置
	private Vector2		m_npcPos = new Vector2();
	// 吹き出しの大きさ
	private Vector2		m_boardSize = new Vector2();
	// ボタン表示のするやつ
	private bool		m_showNextBtn = false;
	// カーテンフラグ
	private bool		m_showCurtain = false;
	// 一フレーム単位の時間
	private float		m_deltaTime = 0.0f;
	// アニメーション状態
	private ANIMATION_STATE m_animationState;

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// NPCの画像を設定する
		CUtility.SetTexture( m_npcObj.GetComponent<SimpleSprite>(), "npc1" );
	}

	/// <summary>
	/// 初期化時に呼ばれます
	/// </summary>
	void Awake()
	{
		// The curtain is created once as a child. Deactivating the object keeps the popup hidden
		// until ShowGuidePopup turns it on.
		m_curtain = Curtain.Create( null, this.transform, 1.0f );
		this.gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		switch( m_animationState )
		{
		case ANIMATION_STATE.READY:
			{
				// アクティブ化して位置調整などをしたりする
				this.gameObject.SetActiveRecursively( true );
				// The NPC starts 500 units below its target height, at z -5.
				m_npcObj.transform.localPosition = new Vector3( m_npcPos.x, -500.0f, -5.0f );
				m_guideText.gameObject.active = false;
				// Text and button positions derive from the board size. For (400, 200), the text y
				// is 161 and both OK buttons sit at (372, 95, -1).
				CUtility.SetLocalYPosition( m_guideText.gameObject, (m_boardSize.y - 39.0f) );
				m_btnOK.gameObject.active = false;
				m_btnOK.transform.localPosition = new Vector3( (m_boardSize.x - 28.0f), (m_boardSize.y * 0.5f) - 5.0f, -1.0f );
				m_btnOK2.gameObject.active = false;
				m_btnOK2.transform.localPosition = new Vector3( (m_boardSize.x - 28.0f), (m_boardSize.y * 0.5f) - 5.0f, -1.0f );
				m_bg.transform.localPosition = new Vector3( m_npcPos.x - 145.0f, 8.0f, 0.0f );
				// The bubble starts 1 unit wide and widens during SHOW_BOARD.
				m_bg.SetSize( 1.0f, m_boardSize.y );
				m_bg.gameObject.active = false;
				
				// The recursive activation above also turned on the curtain child, so it is
				// switched off again unless it was requested.
				if( !m_showCurtain )
				{
					m_curtain.gameObject.active = false;
				}
				
				m_animationState = ANIMATION_STATE.MOVE_UP;
			} break;

		case ANIMATION_STATE.MOVE_UP:
			{
				// 下から登場する
				Vector3 npcPos = m_npcObj.transform.localPosition;
				float yValue = npcPos.y;
				// Lerp covers a fraction of the remaining distance each frame. With speed 5 and a
				// 0.02 s frame (t = 0.1), y goes -500, -450, -405 and so on. It never lands
				// exactly, so the 1-unit threshold snaps it.
				yValue = Mathf.Lerp( yValue, m_npcPos.y, m_animMoveUpSpeed * Time.deltaTime );
				if( (m_npcPos.y - 1.0f) <= yValue )
				{
					yValue = m_npcPos.y;
					m_bg.gameObject.active = true;
					m_animationState = ANIMATION_STATE.SHOW_BOARD;
					// ３：ご登場の効果音
					SoundManager.GetInstance().Play( "fish_book_page", false, false, false );
				}
				npcPos.y = yValue;
				m_npcObj.transform.localPosition = npcPos;
			} break;

		case ANIMATION_STATE.SHOW_BOARD:
			{
				// 吹き出しが脹らむアニメーション
				float widthVal = m_bg.width;
				// Same easing as the NPC rise; the text appears only once the bubble reaches full
				// width.
				widthVal = Mathf.Lerp( widthVal, m_boardSize.x, m_animShowBoardSpeed * Time.deltaTime );
				if( (m_boardSize.x - 1.0f) <= widthVal )
				{
					widthVal = m_boardSize.x;
					m_animationState = ANIMATION_STATE.SHOW_BTN;
					m_guideText.gameObject.active = true;
				}
				m_bg.SetSize( widthVal, m_boardSize.y );
			} break;

		case ANIMATION_STATE.SHOW_BTN:
			{
				// ボタン表示。点滅。
				if( m_showNextBtn )
				{
					// On the first frame both buttons are activated and only the first is drawn.
					// After that the two renderers swap each time more than m_btnBlinkTime passes.
					if( !m_btnOK.gameObject.active )
					{
						m_btnOK.gameObject.active = true;
						m_btnOK.renderer.enabled = true;
						m_btnOK2.gameObject.active = true;
						m_btnOK2.renderer.enabled = false;
						m_deltaTime = 0.0f;
					}
					else
					{
						m_deltaTime += Time.deltaTime;
						if( m_deltaTime > m_btnBlinkTime )
						{
							if( m_btnOK.renderer.enabled )
							{
								m_btnOK.renderer.enabled = false;
								m_btnOK2.renderer.enabled = true;
							}
							else
							{
								m_btnOK.renderer.enabled = true;
								m_btnOK2.renderer.enabled = false;
							}
							m_deltaTime = 0.0f;
						}
					}
				}
			}	break;
		}
	}

	/// <summary>
	/// ガイドポップアップを表示する
	/// </summary>
	public void ShowGuidePopup
	(
		string	cameraName,
		float zValue,
		Vector2 npcPos,
		Vector2 boardSize,
		string text,
		bool showNextBtn = false,
		bool showCurtain = false
	)
	{
		// すでにアクティブな状態、テキストが同じ場合は
		// ボタンが消えないようにする。
		if( gameObject.active && text == m_guideText.Text )
		{
			// A repeat call with the same text while shown returns here, so the animation does not
			// restart and the button stays.
			return;
		}

		Camera chosenCamera = Camera.mainCamera;
		if( 0 != cameraName.Length )
		{
			GameObject cameraObj = GameObject.Find( cameraName );
			if( null != cameraObj )
			{
				Camera cameraCompo = cameraObj.GetComponent<Camera>();
				if( null != cameraCompo )
				{
					chosenCamera = cameraCompo;
				}
			}
		}
		transform.localPosition = new Vector3( 0.0f, 0.0f, zValue );
		m_popupObj.transform.localPosition = Vector3.zero;
		// Resets the slide-down from OnBtnOK and stops any tween still running, so a new popup
		// starts at the origin.
		iTween.Stop( m_popupObj );

		if( showCurtain )
		{
			// The curtain is placed one unit further along z than the popup.
			m_curtain.Init( chosenCamera, zValue + 1.0f );
		}
		m_guideAlign.SetCamera( chosenCamera );
		m_guideText.Text = text;
		m_npcPos = npcPos;
		m_boardSize = boardSize;
		m_showNextBtn = showNextBtn;
		m_showCurtain = showCurtain;
		// Only the root is activated here; READY on the next Update activates the children
		// recursively.
		gameObject.active = true;
		m_animationState = ANIMATION_STATE.READY;
	}

	/// <summary>
	/// 次へボタンを表示する
	/// </summary>
	public void	ShowNextBtn()
	{
		// Can be called after ShowGuidePopup. SHOW_BTN checks the flag every frame, so the button
		// appears once the bubble has opened.
		m_showNextBtn = true;
	}

	/// <summary>
	/// OKボタンが押されたときのコールバック
	/// </summary>
	public void OnBtnOK()
	{
		// 下にさがるアニメーション
		m_animationState = ANIMATION_STATE.END;
		// The curtain and buttons disappear immediately, before the slide starts.
		m_curtain.gameObject.active = false;
		m_btnOK.gameObject.active = false;
		m_btnOK2.gameObject.active = false;
		SoundManager.GetInstance().Play( "fish_button", false, false, false );
		// Slides the popup 500 units down in 0.3 s, then calls OnMovedDown on this object.
		iTween.MoveTo
		( 
			m_popupObj,
			iTween.Hash
			(
				"position",			new Vector3( 0.0f, -500.0f, 0.0f ),
				"time",				0.3f,
				"islocal",			true,
				"easetype",			iTween.EaseType.easeInSine,
				"oncomplete",		"OnMovedDown",
				"oncompletetarget",	this.gameObject
			)
		);
	}

	/// <summary>
	/// 下に下がった後に呼ばれます
	/// </summary>
	public void OnMovedDown()
	{
		// The next tutorial action, if one is set, runs only after the popup is hidden.
		this.gameObject.SetActiveRecursively( false );
		if( null != TutorialManager.instance.m_nextAction )
		{
			TutorialManager.instance.m_nextAction();
		}
	}
}
