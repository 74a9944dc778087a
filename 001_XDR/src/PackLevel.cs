/*
 * Builds and drives the player level panel. A prefab loaded from Resources becomes one static
 * instance, and Setup wires cameras and input targets, restores two show/hide flags from
 * PlayerPrefs, and lets SetLayout arrange the widgets for the requested screen. Text, the
 * experience gauge and stat values come from the NetUser in m_user through UpdateInfo, UpdateSpec
 * and UpdateSpecPreview, so m_user must be set before any of them run. Button taps arrive in
 * OnInputEx, which slides the panel, saves the new state and moves the PackSlot pack to match. On
 * the main screen the avatar photo is fetched asynchronously and cached on the user.
 */
using UnityEngine;

public class PackLevel : MonoBehaviourPack 
{
	/// <summary>
	/// Selects the arrangement SetLayout applies; None leaves every widget where the prefab placed
	/// it and skips UpdateInfo.
	/// </summary>
	public enum Layout
	{
		None		= 0,
		GameMain,		// 1
		MyBag,			// 2	
		Buddy,			// 3
		Store,			// 4
		Fighting,		// 5
		WorldMap,		// 6
	}
	
	/// <summary>
	/// Last layout passed to SetLayout; UpdateInfo reads it to decide whether an empty achievement
	/// title gets the placeholder text.
	/// </summary>
	protected Layout m_layout;
	
	/// <summary>
	/// m_mover moves together with m_slide when the panel opens or closes, and Start sets its
	/// horizontal alignment from the camera width.
	/// </summary>
	public CAlign			m_mover;
	public CAlign			m_layoutLarge;
	
	public UIBoxCollider	m_colliderAvatar;
	
	public UIButtonScaleEx	m_buttonUp;
	public UIButtonScaleEx	m_buttonDown;
	
	/// <summary>
	/// Left and right stat columns filled by SceneUtility.SetUserItemInfo; only the Buddy, MyBag
	/// and Store layouts make them visible.
	/// </summary>
	public SpriteText	m_textSpecsL = null;
	public SpriteText	m_textSpecsR = null;
	public SpriteText	m_textLevel;
	public SpriteText	m_textID;
	public SpriteText	m_textExp;
	public SpriteText	m_textAchieve;
	
	/// <summary>
	/// Frame and fill of the experience bar: SetLayout sets their original sizes per layout, and
	/// UpdateInfo scales the fill width against m_imageGauge.m_originalWidth.
	/// </summary>
	public PackedSpriteEx	m_imageGaugeLayout;
	public PackedSpriteEx	m_imageGauge;
	public PackedSprite		m_imageLayoutLarge;
	public PackedSprite		m_imageLayoutSmall;
	
	public SimpleSprite		m_imageAvatar;
	public PackedSprite		m_imageAvatarLayout;
	
	public GameObject	m_objImageLayoutInfo;
	
	public UnityEngine.Color	m_colorSpecName = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	public UnityEngine.Color	m_colorSpecValue = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	public UnityEngine.Color	m_colorExpNow = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	public UnityEngine.Color	m_colorExp = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	
	public UIButtonScaleEx	m_buttonLeft;
	public UIButtonScaleEx	m_buttonRight;
	
	/// <summary>
	/// Passed to SetUserItemInfo as the colors for positive and negative stat values.
	/// </summary>
	protected UnityEngine.Color m_colorPlus = CUtility.GetColor( 255, 38, 38 );
	protected UnityEngine.Color m_colorMinus = CUtility.GetColor( 63, 221, 255 );
	

	/// <summary>
	/// s_instance points at the pack made by the latest Create. The two flags are static, so they
	/// outlive any one pack and are reloaded from PlayerPrefs on every Setup.
	/// </summary>
	protected static PackLevel	s_instance = null;
	protected static bool m_showPanel = false;
	protected static bool m_showInfoPanel = false;

	protected NetUser m_user;
	
	
	// VARIANTS ---------------------------------------
	
	public static PackLevel		instance
	{
		get { return s_instance; }
		set { s_instance = value; }
	}
	
	
	// METHODS ---------------------------------------
	
	
	public override void	Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	public override void Start()
	{
		base.Start();
		
		// Sets m_mover's horizontal alignment to (width - 604) / (2 * width) and keeps its
		// vertical one. With a 1024-wide camera this is 420 / 2048 ≈ 0.205. The step is skipped
		// while m_mover has no camera.
		if ( null != m_mover.GetCamera() )
		{
			Vector2 cameraSize = m_mover.GetCameraSize();
			float offsetX = (cameraSize.x - 604.0f) / (cameraSize.x * 2.0f);
			m_mover.SetPositionAlign( new Vector2( offsetX, m_mover.m_position.y ) );
		}
	}

	// message from game object being destroyed
	public override void OnDestroy()
	{
		base.OnDestroy();

		// The static reference is cleared only when it points at this object, so destroying an
		// older pack does not drop a newer one.
		if ( null != s_instance && s_instance == this ) 
			s_instance = null;
	}
	
	// is exist instance?
	public static bool	IsExist()
	{
		if ( null == s_instance ) return false;
		return true;
	}

	// create instance of prefab
	public static PackLevel	Create(Transform parent)
	{
		// Each call instantiates a fresh prefab and makes it s_instance; a pack created earlier is
		// not destroyed here.
		Object objResource = Resources.Load( "Prefab/Pack/Pack Level" );
		s_instance = CUtility.Instantiate<PackLevel>( objResource );
		s_instance.transform.parent = parent;
		objResource = null;
		
		return s_instance;
	}
	
	/// <summary>
	/// Create followed at once by Setup, so the returned pack is already laid out for the given
	/// screen.
	/// </summary>
	public static PackLevel	Create(Transform parent, Camera cam, UIInputEx recv, NetUser user, Layout layout)
	{
		PackLevel pack = Create(parent);

		pack.Setup( cam, recv, user, layout );
		
		return pack;
	}

	// destroy instance if exist
	public static void	Destroy()
	{
		// Unity defers the object's destruction to the end of the frame, but s_instance is cleared
		// at once, so IsExist returns false immediately.
		if (null != s_instance)
		{
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}
	
	public void	Setup(Camera cam, UIInputEx recv, NetUser user, Layout layout)
	{
		// The flags are loaded first because SetLayout below passes them to ShowPanel or
		// ShowInfoPanel.
		m_showPanel = ShowPanel_Load();
		m_showInfoPanel = ShowInfoPanel_Load();
		
		// Cameras and m_user are set before SetLayout because it reads the large layout's camera
		// size and calls UpdateInfo on m_user.
		m_layoutLarge.SetCamera( cam );
		m_user = user;
		
		m_slide.SetCamera( cam );
		m_mover.SetCamera( cam );
		m_colliderAvatar.m_camera = cam;
		m_colliderAvatar.scriptToInvokeEx = this;
		m_buttonDown.scriptToInvokeEx = this;
		m_buttonUp.scriptToInvokeEx = this;
		m_buttonLeft.scriptToInvokeEx = this;
		m_buttonRight.scriptToInvokeEx = this;
		
		p_recv = recv;
		SetLayout( layout );

		UpdateSpec();
		// Only the main screen shows the avatar. A photo already cached on the user is reused;
		// otherwise a download starts and OnDownloadPhoto fills the image in later.
		if ( Layout.GameMain == layout )
		{
			if ( null == user.m_photo ) UpdatePhoto();
			else SetPhoto( user.m_photo );
		}
		
		// slot
		if ( PackSlot.IsExist() )
		{
			// The slot pack follows the saved panel state: UP when the panel is shown, DOWN when
			// it is hidden.
			if ( m_showPanel )
				PackSlot.instance.SetPlace( PackSlot.PLACE.UP );
			else
				PackSlot.instance.SetPlace( PackSlot.PLACE.DOWN );
		}
	}
	
	public void UpdatePhoto()
	{
		// Asynchronous; the result arrives in OnDownloadPhoto, which also stores it on m_user so
		// the next Setup can reuse it.
		Caramel.instance.controller.DownloadPhoto(m_user.m_user._number, OnDownloadPhoto);
		
	}
	
	public void SetPhoto( Texture2D tex )
	{
		CUtility.SetTexture( m_imageAvatar, tex );
	}
	
	/// <summary>
	/// The loading popup is hidden before the destroyed-object check, so it closes even when the
	/// pack is already gone. Unity's overloaded == makes this == null true for a destroyed
	/// component.
	/// </summary>
	private void OnDownloadPhoto( Texture2D texture )
	{
		// 로딩 종료
		SceneUtility.HidePopupLoading();

		// 씬전환에 따른 컴포넌트 무효화일시 실행하지 않음
		if (this == null) return;
		
		// With no avatar image, neither the cache nor the display is touched.
		if (m_imageAvatar != null)
		{
			if (texture == null)
			{
				// 받아왔으나 유효하지 않은 포토인 경우, 캐싱 정보를 리셋하고, 기본 포토를 보여줍니다.
				m_user.m_photo = null;
				SetPhoto(SceneUtility.GetDefaultPhoto());
			}
			else
			{
				// 포토 정상 등록
				m_user.m_photo = texture;
				SetPhoto(texture);
			}
		}
	}
	
	// show and hide
	public void	Show(bool show)
	{
		// Activates or deactivates the whole hierarchy, children included.
		gameObject.SetActiveRecursively( show );
	}
	
	public static void ShowPanel_Save( bool value )
	{
		PlayerPrefs.SetInt( "PackLevel.ShowPanel", value ? 1 : 0 );
	}
	
	public static bool	ShowPanel_Load()
	{
		// Only a stored 1 counts as shown. A missing key defaults to 1, so before the first save
		// the panel is open.
		int value = PlayerPrefs.GetInt( "PackLevel.ShowPanel", 1 );
		return (value == 1) ? true : false;
	}
	
	public static void ShowInfoPanel_Save( bool value )
	{
		PlayerPrefs.SetInt( "PackLevel.ShowInfoPanel", value ? 1 : 0 );
	}
	
	public static bool	ShowInfoPanel_Load()
	{
		// Same rule as ShowPanel_Load: a missing key or a stored 1 gives true, and any other value
		// gives false.
		int value = PlayerPrefs.GetInt( "PackLevel.ShowInfoPanel", 1 );
		return (value == 1) ? true : false;
	}
	
	/// <summary>
	/// Open puts m_slide and m_mover at zero offset and shows the Down button. Closed shifts both
	/// 236 units down and shows the Up button, so one of the two toggles is visible. This sets only
	/// the static flag; callers save it.
	/// </summary>
	protected void ShowPanel( bool show )
	{
		if ( show )
		{
			m_showPanel = true;
			m_slide.SetPositionOffset( new UnityEngine.Vector2( 0.0f, 0.0f ) );
			m_mover.SetPositionOffset( new UnityEngine.Vector2( 0.0f, 0.0f ) );
		
			m_buttonUp.gameObject.SetActiveRecursively( false );
			m_buttonDown.gameObject.SetActiveRecursively( true );
		}
		else
		{
			m_showPanel = false;
			m_slide.SetPositionOffset( new UnityEngine.Vector2( 0.0f, -236.0f ) );
			m_mover.SetPositionOffset( new UnityEngine.Vector2( 0.0f, -236.0f ) );

			m_buttonUp.gameObject.SetActiveRecursively( true );
			m_buttonDown.gameObject.SetActiveRecursively( false );
		}
	}

	/// <summary>
	/// Acts on m_slide alone: closed shifts it 310 units left and shows Right to reopen; open
	/// resets the offset and shows Left. ShowPanel also writes m_slide's offset, so whichever runs
	/// last decides it.
	/// </summary>
	private void ShowInfoPanel( bool show )
	{
		if ( show )
		{
			m_showInfoPanel = true;
			m_slide.SetPositionOffset( new UnityEngine.Vector2( 0.0f, 0.0f ) );
			m_buttonRight.gameObject.SetActiveRecursively( false );
			m_buttonLeft.gameObject.SetActiveRecursively( true );
		}
		else
		{
			m_showInfoPanel = false;
			m_slide.SetPositionOffset( new UnityEngine.Vector2( -310.0f, 0.0f ) );
			m_buttonRight.gameObject.SetActiveRecursively( true );
			m_buttonLeft.gameObject.SetActiveRecursively( false );
		}
	}
	
	
	// ---------------------------------------
	
	
	// CAUTION: not update other widget data. only attribute
	public void	SetUser(NetUser user)
	{
		m_user = user;
	}
	
	// for buddy attribute. use to update widget data by user
	public void	UpdateInfo()
	{
		// The experience text is the current EP in m_colorExpNow, a slash, then the level-up
		// target in m_colorExp.
		m_textExp.Text = CUtility.GetColorTag( m_colorExpNow ) + m_user.m_userInfo.nEP + "/" + CUtility.GetColorTag( m_colorExp ) + m_user.m_userInfo.nNextLevelUpEP;
		m_textLevel.Text = "Lv." + m_user.m_userInfo.nLevel;
		m_textID.Text = m_user.m_user.nick;
		m_textAchieve.Text = AchieveData.GetAchieveTitle( m_user.m_userInfo.nSelectedAchieveId );

		// CAUTION: 2012. 08. 01. {1} Lv ?? 이라면type은 어떤 종류든 (낚시터, 버디리스트, 보관함 등) [Select Your Achievement] 라고 보이게 해주세요.
		// CAUTION: 2012. 08. 09. only buddy is not yet
		if ( m_layout != Layout.Buddy )
		{
			if ( string.Empty == m_textAchieve.Text )
				m_textAchieve.Text = "Select Your Achievement";
		}
		
		// gauge
		int barWidth;
		// The fill width is EP divided by next-level EP, times the original width. With 50 of 200
		// EP on the 200-wide GameMain gauge the fill is 50. A zero target gives an empty bar
		// instead of a division by zero, and EP beyond the target is clamped to the full width.
		if ( 0 == m_user.m_userInfo.nNextLevelUpEP )
		{
			barWidth = 0;
		}
		else
		{
			barWidth = (int)(((float)m_user.m_userInfo.nEP / (float)m_user.m_userInfo.nNextLevelUpEP) * m_imageGauge.m_originalWidth);
			if ( m_imageGauge.m_originalWidth < barWidth )
				barWidth = (int)m_imageGauge.m_originalWidth;
		}
		
		// Only the width changes; the current height is kept.
		m_imageGauge.SetSize( barWidth, (int)m_imageGauge.height );
	}
	
	// deploy
	public void SetLayout(Layout layout)
	{
		// Each branch sets positions, sizes and visibility for the widgets it touches and ends
		// with UpdateInfo, so text and gauge match the new geometry.
		m_layout = layout;
		
		// Main screen: 200-wide gauge, avatar and its collider enabled, spec columns and both
		// backgrounds hidden, and the Up/Down toggles hidden.
		if ( Layout.GameMain == layout )
		{
			m_imageGaugeLayout.SetSizeOriginal( 202.0f, 12.0f );
			m_imageGauge.SetSizeOriginal( 200.0f, 10.0f );
			m_imageGaugeLayout.transform.localPosition = new Vector3( 104.0f, 87.0f, -20.0f );

			m_textExp.transform.localPosition = new Vector3( 173.0f + 28.0f, -24.0f, -10.0f );
			m_textID.transform.localPosition = new Vector3( 173.0f + 28.0f, 15.0f, -10.0f );
			m_textAchieve.transform.localPosition = new Vector3( 173.0f + 28.0f, 40.0f, -10.0f );

			m_textSpecsL.gameObject.active = false;
			m_textSpecsR.gameObject.active = false;

			m_imageLayoutSmall.gameObject.active = false;
			m_imageLayoutLarge.gameObject.active = false;
			
			m_objImageLayoutInfo.SetActiveRecursively( true );
			
			// ShowInfoPanel below sets the Left/Right visibility again from the saved flag.
			m_buttonRight.gameObject.SetActiveRecursively( false );
			
			m_imageAvatarLayout.transform.localPosition = new Vector3( 51.0f, 94.0f, -15.0f );
			m_objImageLayoutInfo.transform.localPosition = new Vector3( 170.0f, 94.0f, -10.0f );
			
			m_imageAvatar.gameObject.active = true;
			m_imageAvatarLayout.gameObject.active = true;
			m_colliderAvatar.enabled = true;
			
			m_buttonDown.gameObject.SetActiveRecursively( false );
			m_buttonUp.gameObject.SetActiveRecursively( false );
			
			ShowInfoPanel( m_showInfoPanel );

			UpdateInfo();
		}
		else if ( Layout.Buddy == layout )
		{
			// Buddy uses the wider 283-unit gauge and the large background.
			m_imageGaugeLayout.SetSizeOriginal( 285.0f, 12.0f );
			m_imageGauge.SetSizeOriginal( 283.0f, 10.0f );
			m_imageGaugeLayout.transform.localPosition = new Vector3( 28.0f, 41.0f, -20.0f );
				
			m_textExp.transform.localPosition = new Vector3( 282.0f, -25.0f, -10.0f );
			m_textID.transform.localPosition = new Vector3( 282.0f, 15.0f, -10.0f );
			m_textAchieve.transform.localPosition = new Vector3( 282.0f, 37.0f, -10.0f );

			m_textSpecsL.gameObject.active = true;
			m_textSpecsR.gameObject.active = true;

			m_imageLayoutSmall.gameObject.active = false;
			m_imageLayoutLarge.gameObject.active = true;
			
			// The background leaves 292 units at each side: a 1024-wide camera gives 1024 - 584 =
			// 440.
			Vector2 cameraSize = m_layoutLarge.GetCameraSize();
			float layoutWidth = cameraSize.x - 292.0f * 2.0f;

			m_imageLayoutLarge.SetSize( layoutWidth, 262.0f );
			m_layoutLarge.EnableSize(false);

			m_imageAvatar.gameObject.active = false;
			m_imageAvatarLayout.gameObject.active = false;
			m_colliderAvatar.enabled = false;

			m_objImageLayoutInfo.SetActiveRecursively( false );

			ShowPanel( m_showPanel );
			
			UpdateInfo();
		}
		else if ( Layout.MyBag == layout || Layout.Store == layout )
		{
			m_imageGaugeLayout.SetSizeOriginal( 285.0f, 12.0f );
			m_imageGauge.SetSizeOriginal( 283.0f, 10.0f );
			m_imageGaugeLayout.transform.localPosition = new Vector3( 28.0f, 40.0f, -20.0f );
				
			m_textExp.transform.localPosition = new Vector3( 282.0f, -25.0f, -10.0f );
			m_textID.transform.localPosition = new Vector3( 282.0f, 15.0f, -10.0f );
			m_textAchieve.transform.localPosition = new Vector3( 282.0f, 41.0f, -10.0f );

			m_textSpecsL.gameObject.active = true;
			m_textSpecsR.gameObject.active = true;

			m_imageLayoutSmall.gameObject.active = false;
			m_imageLayoutLarge.gameObject.active = true;
			
			Vector2 cameraSize = m_layoutLarge.GetCameraSize();
			float layoutWidth = cameraSize.x - 604.0f + 1.0f;

			m_imageLayoutLarge.SetSize( layoutWidth, 262.0f );
			m_layoutLarge.EnableSize(false);

			m_imageAvatar.gameObject.active = false;
			m_imageAvatarLayout.gameObject.active = false;
			m_colliderAvatar.enabled = false;

			m_objImageLayoutInfo.SetActiveRecursively( false );

			ShowPanel( m_showPanel );
			
			UpdateInfo();
		}
		else if ( Layout.Fighting == layout || Layout.WorldMap == layout )
		{
			// Keeps the gauge sizes from whatever layout ran before, shows the small background,
			// hides avatar and toggles, and resets m_slide to zero without touching the saved
			// panel flags.
			m_imageGaugeLayout.transform.localPosition = new Vector3( 7.0f, 44.0f, -20.0f );
				
			m_textExp.transform.localPosition = new Vector3( 173.0f + 28.0f, -24.0f, -10.0f );
			m_textID.transform.localPosition = new Vector3( 173.0f + 28.0f, 13.0f, -10.0f );
			m_textAchieve.transform.localPosition = new Vector3( 173.0f + 28.0f, 37.0f, -10.0f );

			m_textSpecsL.gameObject.active = false;
			m_textSpecsR.gameObject.active = false;

			m_imageLayoutSmall.gameObject.active = true;
			m_imageLayoutLarge.gameObject.active = false;

			m_imageAvatar.gameObject.active = false;
			m_imageAvatarLayout.gameObject.active = false;
			m_colliderAvatar.enabled = false;

			m_objImageLayoutInfo.SetActiveRecursively( false );

			m_buttonDown.gameObject.SetActiveRecursively( false );
			m_buttonUp.gameObject.SetActiveRecursively( false );

			m_slide.SetPositionOffset( new Vector2( 0.0f, 0.0f ) );
			UpdateInfo();
		}
		else { }
	}
	
	/// <summary>
	/// Passes null for both difference arrays, so the columns show current stats only;
	/// UpdateSpecPreview passes arrays instead.
	/// </summary>
	public void	UpdateSpec()
	{
		//reference: [스펙정보 사용공식 정리_20121130.xlsx] 기획파일 참고
		// 캐릭터 스펙 변경거리 : 성별에 따른 스펙 변화 , 아바타 아이템별 스펙 변경거리
		// 현재 착용하여 도달한 스펙 : 대물확률 / 치명타 / [행운]}가 표시됩니다
		// 아바타(의상,모자,관안경,반지) : 도달에 필요한 스펙 ={치명,행운,대물}
		
		//기초스펙 : {손맛,치명타,대물}
		//기본 설정규칙 : 기본값 : [양수], 할당량 : [음수]
		// CAUTION: 2012. 08. 01. sample : PackParamSharedItemSpec.cs

		SceneUtility.SetUserItemInfo(m_textSpecsL, m_textSpecsR ,null, null, m_user, m_colorSpecName, m_colorSpecValue, m_colorPlus, m_colorMinus);
	}
	
	/// <summary>
	/// Builds a throwaway NetUser that wears the current items plus the preview, recomputes its
	/// stats, and shows each stat as preview minus current; 13 against 10 gives a difference of 3.
	/// m_user itself is not modified.
	/// </summary>
	public void	UpdateSpecPreview( _FISHING_ITEM_MAST preview )
	{
		//reference: [스펙정보 사용공식 정리_20121130.xlsx] 기획파일 참고
		// 캐릭터 스펙 변경거리 : 성별에 따른 스펙 변화 , 아바타 아이템별 스펙 변경거리
		// 현재 착용하여 도달한 스펙 : 대물확률 / 치명타 / [행운]}가 표시됩니다
		// 아바타(의상,모자,관안경,반지) : 도달에 필요한 스펙 ={치명,행운,대물}
		
		//기초스펙 : {손맛,치명타,대물}
		//기본 설정규칙 : 기본값 : [양수], 할당량 : [음수]
		// CAUTION: 2012. 08. 01. sample : PackParamSharedItemSpec.cs

		// 미리보기 user만들기
		NetUser preUser = new NetUser();
		// Copies each slot entry into the preview user's array, which must be at least as long as
		// m_user's.
		for (int i = 0 ; i < m_user.m_itemSlot.Length; i++)
		{
			preUser.m_itemSlot[i] = m_user.m_itemSlot[i];
		}	
		// 미리보기 
		preUser.m_userInfo.nCharacterGender = m_user.m_userInfo.nCharacterGender;
			
		// The preview item carries only master data; m_item stays null.
		GameItem item = new GameItem();
		item.m_item = null;
		item.m_itemMaster = preview;
		
   		// 의상은 단일/세트인 경우 아래의 착용해제 적용 
		if( ItemData.IsCloth( preview.llItemId ) )
		{
			// kind가 세트이면 무조건 해제
			if ( ItemData.IsKindSet( preview.llItemId ) )
			{							
				preUser.m_itemSlot[(int)ITEM_SLOT.CLOTH_TOP_SET] = null;
				preUser.m_itemSlot[(int)ITEM_SLOT.CLOTH_BOTTOM] = null;								
			}
			// kind가 단일은 원래 입고 있던 의상이 세트이면 해제
			else
			{
				// A single piece put on over a worn set clears both set slots, so no part of the
				// old set counts in the preview stats.
				GameItem OldItem = preUser.m_itemSlot[(int)ITEM_SLOT.CLOTH_TOP_SET];
				if( OldItem != null ) 
				{
					if( ItemData.IsClothSet( OldItem.GetID() ) )
					{
						preUser.m_itemSlot[(int)ITEM_SLOT.CLOTH_TOP_SET] = null;
						preUser.m_itemSlot[(int)ITEM_SLOT.CLOTH_BOTTOM] = null;								
					}
				}
			}
			
		}
		
		// 착용해당부위 비교준비
		ITEM_SLOT slotIdGo = GameGlobal.me.GetSlot2Go( preview.llItemId );
		// The preview goes into whichever slot GetSlot2Go returns, replacing any item there. Stats
		// are recomputed only after all slot changes.
		preUser.m_itemSlot[(int)slotIdGo] = item;
				
		preUser.UpdateSpec();
		
		// Each array holds six differences in the order SetUserItemInfo receives them; each stat
		// is cast to int before the subtraction.
		int[] left = 
			{
			(int)preUser.m_specGongGyeokRyeok-(int)m_user.m_specGongGyeokRyeok, 	//기본 공격력
		    (int)preUser.m_specChiMyeongTa-(int)m_user.m_specChiMyeongTa, 			 // 치명타
			(int)preUser.m_specDaeMulRyeok-(int)m_user.m_specDaeMulRyeok,			 //대물 데미지
			(int)preUser.m_specChuGaExp-(int)m_user.m_specChuGaExp, 				 //추가 경험치
			(int)preUser.m_specStunChance-(int)m_user.m_specStunChance, 			 //스턴동작 확률
			(int)preUser.m_specPoisonDamage-(int)m_user.m_specPoisonDamage,		 //독성데미지 확률
			};	
		int[] right = 
			{
			(int)preUser.m_specHoePi-(int)m_user.m_specHoePi,					 // 회피
			(int)preUser.m_specChiMyeongTaYul-(int)m_user.m_specChiMyeongTaYul,	 // 치명타확률
			(int)preUser.m_specHaengUnRyeok-(int)m_user.m_specHaengUnRyeok,		 // 행운
			(int)preUser.m_specChuGaGold-(int)m_user.m_specChuGaGold,				 // 추가GOLD(%)
			(int)preUser.m_specTimeUp-(int)m_user.m_specTimeUp,				 //스턴동작 시간
			(int)preUser.m_specPoisonChance-(int)m_user.m_specPoisonChance,	 //독성데미지 확률
			};
		SceneUtility.SetUserItemInfo(m_textSpecsL, m_textSpecsR ,left, right , m_user, m_colorSpecName, m_colorSpecValue, m_colorPlus, m_colorMinus);
	}
	
	// INHERITED METHODS -----------------------------
	
	public override void OnInputEx(GameObject go)
	{
		// Dispatches by name suffix in this order. Names ending in Collider do nothing here. Down
		// and Up slide the main panel, save it and move PackSlot; Left and Right do the same for
		// the info panel. Every input, matched or not, then bubbles to base.
		if ( go.name.EndsWith( "Collider" ) )
		{
		}
		else if ( go.name.EndsWith( "Down" ) )
		{
			ShowPanel( false );
			ShowPanel_Save( m_showPanel );
			if ( PackSlot.IsExist() ) PackSlot.instance.SetPlace( PackSlot.PLACE.DOWN );
		}
		else if ( go.name.EndsWith( "Up" ) )
		{
			ShowPanel( true );
			ShowPanel_Save( m_showPanel );
			if ( PackSlot.IsExist() ) PackSlot.instance.SetPlace( PackSlot.PLACE.UP );
		}
		else if ( go.name.EndsWith( "Left" ) )
		{
			ShowInfoPanel( false );
			ShowInfoPanel_Save( m_showInfoPanel );
		}
		else if ( go.name.EndsWith( "Right" ) )
		{
			ShowInfoPanel( true );
			ShowInfoPanel_Save( m_showInfoPanel );
		}
		else { }
		
		// call super bubbling function
		base.OnInputEx( go );
	}
}
