/*
 * Shows the player's gold and cash in a pack made from a Resources prefab and kept as one static
 * instance. Setup stores the user, wires input and the slide camera, writes the amounts without
 * animation and places the two money buttons for the requested screen. Later UpdateMoney compares
 * the cached m_gold and m_cash with the user's current amounts, plays animations where they
 * changed and rewrites the clamped text. Taps on the money buttons play a sound and open the cash
 * or gold popup before bubbling to the base pack.
 */
using UnityEngine;

public class PackMoney : MonoBehaviourPack 
{
	public enum Layout
	{
		None = 0,
		Left,		// 1
		Right,		// 2
		MyBag,		// 3
		Store,		// 4
		Achievement,// 5
		Keepnet,	// 6
		Gacha,		// 7
		AquaSelect,	// 8
	}
	
	/// <summary>
	/// These are display caps only: SetMoneyCut clamps the shown text while m_gold and m_cash keep
	/// full amounts, so 1234567890 gold is shown as 999999999.
	/// </summary>
	public const long MAX_GOLD		= 999999999;
	public const long MAX_CASH		= 99999999;
			
	protected Layout	m_layout;

	public PackedSprite		m_imageGameMoney;
	public PackedSprite		m_imageCashMoney;
	public UIButtonEx		m_buttonGameMoney;
	public UIButtonEx		m_buttonCashMoney;
	public SpriteText		m_textGameMoney;
	public SpriteText		m_textCashMoney;
	public ParticleSystem	m_goldParticle;


	protected static PackMoney	s_instance = null;
	protected NetUser m_user;
	/// <summary>
	/// Amounts last shown; SetMoney compares against them to decide which animations play.
	/// </summary>
	protected long m_gold;
	protected long m_cash;


	// VARIANTS ---------------------------------------
	
	public static PackMoney		instance
	{
		get { return s_instance; }
	}
	
	
	// METHODS ---------------------------------------

	// is exist instance?
	public static bool	IsExist()
	{
		if ( null == s_instance ) return false;
		return true;
	}

	// create instance of prefab
	public static PackMoney	Create(Transform parent)
	{
		// Each call instantiates a new pack and makes it s_instance without destroying one made
		// earlier.
		Object objResource = Resources.Load( "Prefab/Pack/Pack Money" );
		s_instance = CUtility.Instantiate<PackMoney>( objResource );
		s_instance.transform.parent = parent;
		objResource = null;
		
		return s_instance;
	}

	/// <summary>
	/// Create takes recv before user while Setup takes user before recv; the call passes them in
	/// Setup's order.
	/// </summary>
	public static PackMoney	Create(Transform parent, Camera cam, UIInputEx recv, NetUser user, Layout layout, float offset)
	{
		PackMoney pack = Create(parent);

		pack.Setup( cam, user, recv, layout, offset );
		
		return pack;
	}

	public static PackMoney	Create(Transform parent, Camera cam, UIInputEx recv, NetUser user, Layout layout)
	{
		// Same as the overload above with no horizontal offset.
		return Create( parent, cam, recv, user, layout, 0.0f );
	}

	// destroy instance if exist
	public static void	Destroy()
	{
		// s_instance is cleared at once even though Unity destroys the object at the end of the
		// frame.
		if (null != s_instance)
		{
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}

	// Use this for initialization
	public override void Start()
	{
		base.Start();
	}

	// message from game object being destroyed
	public override void OnDestroy()
	{
		base.OnDestroy();

		// The static reference is cleared only when it points at this object.
		if ( null != s_instance && s_instance == this ) 
			s_instance = null;
	}

	// CAUTION: Setup 후에 user 데이터가 세팅되는 경우가 있으니 UpdateMoney();로 갱신하세요.
	public void	Setup(Camera cam, NetUser user, UIInputEx recv, Layout layout, float offset)
	{
		m_user = user;
		
		p_recv = recv;
		m_slide.SetCamera( cam );
		m_buttonGameMoney.scriptToInvokeEx = this;
		m_buttonCashMoney.scriptToInvokeEx = this;
		
		// Amounts are cached without animation first, so a later SetMoney animates only real
		// changes.
		SetMoneyNoAni( user );
		SetLayout( layout, offset );
	}
	
	public void	Setup(Camera cam, NetUser user, UIInputEx recv, Layout layout)
	{
		Setup( cam, user, recv, layout, 0.0f );
	}

	// show and hide
	public void	Show(bool show)
	{
		gameObject.SetActiveRecursively( show );
	}

	// CAUTION: 상위에서 수동 업뎃 요.
	public void UpdateMoney()
	{
		SetMoney( m_user );
	}
	
	// CAUTION: before do inited prefab
	public void	SetMoneyNoAni(NetUser user)
	{
		// Overwrites the cache without comparing, so nothing animates.
		m_gold = user.MoneyGetGame();
		m_cash = user.MoneyGetCash();
		
		SetMoneyCut( user );
	}
	
	// CAUTION: used only did inited prefab
	public void	SetMoney(NetUser user)
	{
		// 2012. 08. 02. {2-4-3} 모든 화면에서 애니를 [사용] 합니다.
		// CAUTION: 2012. 08. 02. do not using the animation when received change.
		// because was used when flow is not clear
		
		if ( m_gold < user.MoneyGetGame() )
		{
			// 2012. 08. 02. particle does not play with startDelay
			// link: http://forum.unity3d.com/threads/159703-ParticleSystem-can-t-play-startDelay-from-particleSystem-Component
	
			m_goldParticle.startDelay = 0.3f;
			// The gold particle plays only on an increase, with startDelay set just before Play.
			m_goldParticle.Play();
		}

		// Any change in either direction plays the icon animation, so gold going from 100 to 80
		// animates the icon without the particle.
		if ( m_gold != user.MoneyGetGame() ) m_imageGameMoney.animation.Play();
		if ( m_cash != user.MoneyGetCash() ) m_imageCashMoney.animation.Play();
		
		// The stored values are refreshed from the user only after the comparisons above.
		m_gold = user.MoneyGetGame();
		m_cash = user.MoneyGetCash();
		
		SetMoneyCut( user );
	}
	
	protected void SetMoneyCut(NetUser user)
	{
		// Reads fresh amounts from the user rather than the cache, caps them for display, and
		// prefixes each string with its GameConst color.
		long moneyGame = user.MoneyGetGame();
		long moneyCash = user.MoneyGetCash();
		
		if ( MAX_GOLD < moneyGame ) moneyGame = MAX_GOLD;
		if ( MAX_CASH < moneyCash ) moneyCash = MAX_CASH;
		
		m_textGameMoney.Text = GameConst.m_colorGoldMoney + CUtility.MoneyToStringComma( moneyGame );
		m_textCashMoney.Text = GameConst.m_colorCashMoney + CUtility.MoneyToStringComma( moneyCash );
	}

	public void	SetLayout(Layout layout)
	{
		SetLayout( layout, 0.0f );
	}
	
	/// <summary>
	/// Left-side layouts take the slide's left edge from GetAlignToWorld(0, 0) and add offset plus
	/// a margin (20, 40, 60 or 200) for gold; cash follows at gold width + 32. With edge -480,
	/// offset 0, the Left layout and gold width 150, gold sits at -460 and cash at -278. Both
	/// buttons keep the gold button's current y and z.
	/// </summary>
	public void	SetLayout(Layout layout, float offset)
	{
		if ( Layout.Left == layout )
		{
			// get position
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 0.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
	
			m_buttonGameMoney.transform.position = new Vector3( offset + posMoveCam.x + 20.0f, posMoney.y, posMoney.z );
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x + 20.0f + m_buttonGameMoney.width + 32.0f, posMoney.y, posMoney.z );
		}
		else if ( Layout.Achievement == layout )
		{
			// get position
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 0.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
	
			m_buttonGameMoney.transform.position = new Vector3( offset + posMoveCam.x + 60.0f, posMoney.y, posMoney.z );
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x + 60.0f + m_buttonGameMoney.width + 32.0f, posMoney.y, posMoney.z );
		}
		else if ( Layout.AquaSelect == layout ) 
		{
			// get position
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 0.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
	
			m_buttonGameMoney.transform.position = new Vector3( offset + posMoveCam.x + 60.0f, posMoney.y, posMoney.z );
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x + 60.0f + m_buttonGameMoney.width + 32.0f, posMoney.y, posMoney.z );
		}
		else if ( Layout.Keepnet == layout )
		{
			// get position
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 0.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
	
			m_buttonGameMoney.transform.position = new Vector3( offset + posMoveCam.x + 40.0f, posMoney.y, posMoney.z );
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x + 40.0f + m_buttonGameMoney.width + 32.0f, posMoney.y, posMoney.z );
		}
		else if ( Layout.Gacha == layout )
		{
			// get position
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 0.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
	
			m_buttonGameMoney.transform.position = new Vector3( offset + posMoveCam.x + 60.0f, posMoney.y, posMoney.z );
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x + 60.0f + m_buttonGameMoney.width + 32.0f, posMoney.y, posMoney.z );
		}
		else if ( Layout.Right == layout )
		{
			// get position
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 1.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
		
			// Right anchors to GetAlignToWorld(1, 0): cash ends 103 units inside the right edge
			// and gold sits 32 units further left. With edge 480, cash width 120 and gold width
			// 150, cash is at 257 and gold at 75.
			m_buttonGameMoney.transform.position = new Vector3( 
				offset + posMoveCam.x -103.0f - m_buttonCashMoney.width - 32.0f - m_buttonGameMoney.width , posMoney.y, posMoney.z );
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x -103.0f - m_buttonCashMoney.width, posMoney.y, posMoney.z );
		}
		else if ( Layout.MyBag == layout || Layout.Store == layout )
		{
			UnityEngine.Vector3 posMoveCam = m_slide.GetAlignToWorld( 0.0f, 0.0f );
			UnityEngine.Vector3 posMoney = m_buttonGameMoney.transform.position;
			
			m_buttonGameMoney.transform.position = new Vector3( offset + posMoveCam.x + 200.0f, posMoney.y, posMoney.z );
			
			// 은행 = 돈+집
			// 상점 = 돈+돈
			m_buttonCashMoney.transform.position = new Vector3( 
				offset + posMoveCam.x + 200.0f + m_buttonGameMoney.width + 32.0f, posMoney.y, posMoney.z );
		}
		else { }
		
		// Recorded even for None, which leaves both buttons where they are.
		m_layout = layout;
	}
	
	/// <summary>
	/// Plays the button sound for every input, unmatched names included. Suffix Cash opens the cash
	/// popup and Gold the gold popup, and all input then bubbles to base.
	/// </summary>
	public override void OnInputEx(GameObject go)
	{
		// CAUTION: 2012. 08. 01. may be send event by parent only
	
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		

		if ( go.name.EndsWith( "Cash" ) ) 
		{
			SceneUtility.ShowPopupCash();
		}
		else if ( go.name.EndsWith( "Gold" ) ) 
		{
			SceneUtility.ShowPopupGold();
		}
		else { }
		
		base.OnInputEx( go );
	}
		
	public void SetPositionOffset(float x, float y)
	{
		SetPositionOffset( new Vector2( x, y ) );
	}
	
	// for receive
	public void	SetPositionOffset(Vector2 offset)
	{
		// Forwards to m_slide, the same object SetLayout reads its edges from.
		m_slide.SetPositionOffset( offset );
	}
}
