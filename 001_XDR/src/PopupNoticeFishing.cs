/*
 * Shows one notice banner at a time in one of two layouts. Layout A shows a player's catch or
 * achievement with level, nickname, avatar and star rating, and layout B shows a single line of
 * message text with an icon. Each Show variant runs ShowCommon, hides the layout it does not use,
 * fills in the other and sends "PNF Create". B text that fits is centred; longer text scrolls left
 * in Update and starts over until the base timer fires. The popup closes once both the timeout and
 * a finished scroll have happened, in either order, or when a collider or the Congratulate button
 * is pressed.
 */
using UnityEngine;

public class PopupNoticeFishing : Popup
{
	/// <summary>
	/// Widest icon, gap and text combined that is centred without scrolling.
	/// </summary>
	protected	const	float								B_LENGTH = 690.0f;
	protected	const	float								B_SPACE = 16.0f;

	/// <summary>
	/// Subtracted from the text width to find how far past the window the text reaches.
	/// </summary>
	protected	const	float								B_SCROLL_LENGTH = 644.0f;
	/// <summary>
	/// Left edge of the scroll clip window; the right edge is fixed at 350 in UpdateTextB.
	/// </summary>
	protected	const	float								B_SCROLL_LEFT = -294.0f;
	/// <summary>
	/// Scroll speed in local units per second.
	/// </summary>
	protected	const	float								B_SCROLL_SPEED = 70.0f;
	/// <summary>
	/// Local x where each scroll pass begins.
	/// </summary>
	protected	const	float								B_SCROLL_START = -224.0f;

	protected			GameGlobal.PNF_Type					m_type;

	public				GameObject							m_A;
	public				UIBoxCollider						m_colliderA;
	public				SimpleSprite						m_imageAvatar;
	public				UIButtonScaleEx						m_buttonCelebrate;
	public				GameObject							m_starsRoot;
	public				PackedSprite[]						m_stars;
	public				SpriteText							m_textLine1;
	public				SpriteText							m_textLine2Fish;
	public				SpriteText							m_textLine2Item;
	public				SpriteText							m_textLine3Fish;

	public				GameObject							m_B;
	public				UIBoxCollider						m_colliderB;
	public				SpriteText							m_textB;
	public				PackedSprite						m_imageCaution;
	public				PackedSprite						m_imageFlag;
	public				PackedSprite						m_imageAchieve;
	public				PackedSprite						m_imageEvent;

	/// <summary>
	/// Set by OnTimeOut; when it is set, the next completed scroll pass closes the popup instead of
	/// starting over.
	/// </summary>
	protected			bool								m_timeout;
	/// <summary>
	/// Extra distance the text must travel past B_SCROLL_LEFT for a pass to count as done; Update
	/// scrolls only while it is above zero.
	/// </summary>
	protected			float								m_scrollLength;
	/// <summary>
	/// True when nothing needs to scroll, as with short B text or layout A, or once a pass has
	/// ended; OnTimeOut closes immediately only when this is set.
	/// </summary>
	protected			bool								m_scrollDone;

	/// <summary>
	/// Colour tags put in front of text segments to colour the text that follows.
	/// </summary>
	protected			string								m_colorRed = CUtility.GetColorTag(183, 40, 1);
	protected			string								m_colorGray = CUtility.GetColorTag(75, 75, 75);
	protected			string								m_colorOrange = CUtility.GetColorTag(255, 173, 19);
	protected			string								m_colorLightGray = CUtility.GetColorTag(194, 194, 194);
	protected			string								m_colorWhite = CUtility.GetColorTag(255, 255, 255);

	// Singleton
	protected static PopupNoticeFishing	m_instance = null;

	public static PopupNoticeFishing
	GetInstance()
	{
		if ( null == m_instance ) {
			m_instance = CUtility.Instantiate<PopupNoticeFishing>("Prefab/Popup/Popup NoticeFishing");
		}
		
		return m_instance;
	}
	
	public static void
	DelInstance()
	{
		if ( null != m_instance ) {
			m_instance.Destroy();
			m_instance = null;
		}
		else {
		}
	}
	
	public static bool
	IsExist()
	{
		return ( null == m_instance ) ? false : true;
	}

	public override void
	Destroy()
	{
		base.Destroy();
	}

	protected void
	ShowCommon(Transform parent, Camera cam, UIInputEx recv)
	{
		// 타이머 생성
		base.Show();
		
		// 팝업 세팅
		p_recv = recv;
		transform.parent = parent;
		m_align.SetCamera(cam);

		// 콜라이더 세팅
		m_colliderA.scriptToInvokeEx = this;
		m_colliderA.m_camera = cam;
		
		m_colliderB.scriptToInvokeEx = this;
		m_colliderB.m_camera = cam;
		
		// 버튼
		m_buttonCelebrate.scriptToInvokeEx = this;
		m_buttonCelebrate.m_texts[0].Text = "Congratulate";
		
		// 텍스트 서피스 클리핑 영역 계산
		Vector3		posCenter;
		
		posCenter = m_textLine2Item.transform.localPosition;
		
        // The clip rect spans maxWidth to the right of the text's local position and 52 down, for
        // example maxWidth 300 at x 10 gives x 10 to 310; it is converted to world space with the
        // text parent's matrix.
        Rect3D      rc = new Rect3D(new Vector3(posCenter.x, posCenter.y, posCenter.z),
									new Vector3(posCenter.x + m_textLine2Item.maxWidth, posCenter.y, posCenter.z),
									new Vector3(posCenter.x, posCenter.y - 52.0f, posCenter.z));
		
        rc.MultFast(m_textLine2Item.transform.parent.localToWorldMatrix);
        m_textLine2Item.ClippingRect = rc;
	}

	public void		ShowAchieve(Transform parent, Camera cam, UIInputEx recv, string achieve)
	{
		ShowCommon(parent, cam, recv);

		// 낚시 공지사항
		m_A.gameObject.SetActiveRecursively(false);

		// B
		m_imageCaution.Hide(true);
		m_imageFlag.Hide(true);
		m_imageEvent.Hide(true);
		m_imageAchieve.Hide(false);

		// Light gray wording with the achievement name in orange.
		SetScrollText(m_imageAchieve, m_colorLightGray + "Achievements " + m_colorOrange + achieve + " " + m_colorLightGray + "achieved.");
		
		// 생성 메세지
		SendInputEx("PNF Create");
	}

	public void		Show(Transform parent, Camera cam, UIInputEx recv, CYLERIX_FISHING_EventCompleteToC msg)
	{
		ShowCommon(parent, cam, recv);

		// 낚시 공지사항
		m_A.gameObject.SetActiveRecursively(false);
		
		// B
		m_imageCaution.Hide(true);
		m_imageAchieve.Hide(true);
		m_imageFlag.Hide(true);
		m_imageEvent.Hide(false);

		SetScrollText(m_imageEvent, m_colorLightGray + msg.strMessage);
		
		// 생성 메세지
		SendInputEx("PNF Create");
	}

	protected void
	SetScrollText(PackedSprite image, string text)
	{
		m_textB.Text = text;

		// 문구의 길이
		float		textLength = (float)0.0f;

		// Width is measured as the caution icon width plus B_SPACE plus the rendered text width,
		// and the same total is used for every icon.
		textLength += m_imageCaution.width;
		textLength += B_SPACE;
		textLength += m_textB.BottomRight.x - m_textB.TopLeft.x;
		
		// 정렬
		if ( textLength <= B_LENGTH ) {
			CUtility.AlignParam(m_textB.transform.position, CUtility.Anchor.CENTER, 0, image, B_SPACE, m_textB);

			m_scrollDone = true;
		}
		else {
			UpdateTextB(B_SCROLL_START);
			
			m_scrollLength = B_SCROLL_SPEED + (textLength - B_SCROLL_LENGTH) + B_SCROLL_SPEED;
		}
	}

	public void		Show(Transform parent, Camera cam, UIInputEx recv, CYLERIX_FISHING_FishingNoticeToC msg)
	{
		ShowCommon(parent, cam, recv);

		// Types 1 to 6 are catches: layout A with fishery name, stars and fish name.
		if ( 1 == msg.nNoticeType ||	// SE_RARE_FISH_CATCH
			 2 == msg.nNoticeType ||	// SE_FAMOUS_FISH_CATCH
			 3 == msg.nNoticeType ||	// SE_LARGE_FISH_CATCH
			 4 == msg.nNoticeType ||	// SE_TIMELIMIT_FISH_CATCH
			 5 == msg.nNoticeType ||	// SE_KING_FISH_CATCH
			 6 == msg.nNoticeType ) {	// SE_SUPER_RARE_FISH_CATCH
			// 낚시 결과 팝업
			
			// 안쓰는 오브젝트를 비활성화 한다
			m_B.gameObject.SetActiveRecursively(false);
			m_textLine2Item.Hide(true);
			
			// 닉네임
			m_textLine1.Text = "Lv." + msg.nLevel + " " + msg.strNick;
			
			// 낚시터 이름
			m_textLine2Fish.Text =  m_colorGray + msg.strFisheryName;
			
			// 낚시터 이름이 끝나는 부분에 Rare 가 시작하도록 한다
			float		fisheryNameLength;
			
			fisheryNameLength = m_textLine2Fish.BottomRight.x - m_textLine2Fish.TopLeft.x;
			
			// Stars start 20 units after the right end of the fishery name.
			CUtility.SetLocalXPosition(m_starsRoot, m_textLine2Fish.transform.localPosition.x + fisheryNameLength + 20.0f);
			
			// 낚은 물고기 이름
			_FISH_TYPE_MAST		fishTypeMaster = FishData.GetTypeMaster(msg.nFishType);
			
			// The fish's rare ratio sets both the number and the colour of the stars.
			SetRare((int)fishTypeMaster.nRareRatio);
			
			m_textLine3Fish.Text = m_colorRed + fishTypeMaster.strFishName + " " + m_colorGray + "Caught!";
			
			// 스크롤 처리 완료
			m_scrollDone = true;

			// 아바타 다운로드
			Caramel.instance.controller.DownloadPhoto((ulong)msg.llMemberNo, 
			                                          m_imageAvatar.GetComponent<CWWWImage>().OnDownloadComplete);
		}
		else if ( 11 == msg.nNoticeType ||	// SE_CHANGE_NICK
				  12 == msg.nNoticeType ||	// SE_CHANGE_ISLAND
				  15 == msg.nNoticeType ||	// SE_ITEM_QUEST_CLEARD
				  16 == msg.nNoticeType ||	// SE_ACHIEVE_FISHET_SUCCESS
				  17 == msg.nNoticeType ||	// SE_ACHIEVE_MASTER_SUCCESS
				  18 == msg.nNoticeType ) {	// SE_ACHIEVE_KING_SUCCESS
			// 낚시 결과 팝업(물고기가 없는 형태)
			
			// 안쓰는 오브젝트를 비활성화 한다
			m_B.gameObject.SetActiveRecursively(false);
			m_starsRoot.SetActiveRecursively(false);
			m_textLine2Fish.Hide(true);
			m_textLine3Fish.Hide(true);

			// 닉네임
			m_textLine1.Text = "Lv." + msg.nLevel + " " + msg.strNick;
			
			// 띄울 메세지
			m_textLine2Item.Text = msg.strNotice;
			
			// 스크롤 처리 완료
			m_scrollDone = true;

			// 아바타 다운로드
			Caramel.instance.controller.DownloadPhoto((ulong)msg.llMemberNo, 
			                                          m_imageAvatar.GetComponent<CWWWImage>().OnDownloadComplete);
		}
		else if ( 7 == msg.nNoticeType ||	// SE_GM_CAUSION
				  8 == msg.nNoticeType ||	// SE_GM_DEVAPP
				  9 == msg.nNoticeType ||	// SE_GM_EVENT
				  10 == msg.nNoticeType ||	// SE_GM_TEMPLATE
				  13 == msg.nNoticeType ||	// SE_CHANGE_NOTICE
				  14 == msg.nNoticeType ||	// SE_EVENT_NOTICE
				  19 == msg.nNoticeType ) {	// SE_ESSENTIAL_NOTICE
			// 운영자 공지
			
			// 낚시 공지사항
			m_A.gameObject.SetActiveRecursively(false);
			
			// B
			m_imageCaution.Hide(true);
			m_imageAchieve.Hide(true);
			m_imageFlag.Hide(true);
			m_imageEvent.Hide(true);

			if ( 19 == msg.nNoticeType ) {
				m_imageCaution.Hide(false);
				
				SetScrollText(m_imageCaution, m_colorOrange + msg.strTitle + " " + m_colorLightGray + msg.strNotice);
			}
			else {
				m_imageFlag.Hide(false);
				
				SetScrollText(m_imageFlag, m_colorOrange + msg.strTitle + " " + m_colorLightGray + msg.strNotice);
			}
		}
		else {
			// 지원하지 않는 타입
		}
		
		// 생성 메세지
		SendInputEx("PNF Create");
	}

	public override void
	Update()
	{
        base.Update();

   		// B 문구 처리
		if ( 0.0f < m_scrollLength ) {
        	Vector3		posCenter = m_textB.transform.localPosition;
			
			UpdateTextB(posCenter.x - (B_SCROLL_SPEED * Time.deltaTime));

			// 스크롤 처리가 다 끝났나?
			if ( (B_SCROLL_LEFT - m_textB.transform.localPosition.x) > m_scrollLength ) {
				m_scrollDone = true;
				
				//　이미 시간초과 판정이 났다면 다 보여줬으니 닫아준다!
				if ( m_timeout ) {
					SendInputEx("PNF TimeOut");
				}
				else {
					// 다시 처음부터
					UpdateTextB(B_SCROLL_START);
				}
			}
		}
	}

	protected void
	UpdateTextB(float x)
	{
		// 시작 위치
		CUtility.SetLocalXPosition(m_textB.gameObject, x);
		
		// 클리핑 처리
		Vector3		posCenter;
		
		posCenter = m_textB.transform.localPosition;
		
		// The window is fixed from x -294 to 350 and 30 units high around the text's y, so only
		// the part of the moving text inside it is drawn.
		Rect3D		rc = new Rect3D(new Vector3(B_SCROLL_LEFT, posCenter.y + 15.0f, posCenter.z),		// TopLeft
									new Vector3(350.0f, posCenter.y + 15.0f, posCenter.z),				// TopRight
									new Vector3(B_SCROLL_LEFT, posCenter.y - 15.0f, posCenter.z));		// BottomLeft
		
		rc.MultFast(m_textB.transform.parent.localToWorldMatrix);

		m_textB.ClippingRect = rc;
	}

    /// <summary>
    /// If the timer fires during a scroll pass, closing is left to Update at the end of that pass.
    /// </summary>
    protected override void OnTimeOut()
    {
		m_timeout = true;

		// 처리 완료 됐나?
		if ( m_scrollDone ) {
        	SendInputEx("PNF TimeOut");
		}
    }

	public override void
	OnInputEx(GameObject go)
	{
		// Tapping either collider or the timeout message closes the popup.
		if ( go.name.EndsWith("Collider") ||
			 go.name.EndsWith("TimeOut") ) {
			DelInstance();
		}
		else if ( go.name.EndsWith("Celebrate") ) {
			// The popup is closed first, then the cheer is sent to the server.
			DelInstance();
			
			// 축하
			NetFish.instance.Send_FishNoticeCheer();
		}
		else if ( go.name.EndsWith("Create") ) {

		}
		else {
		}

		base.OnInputEx(go);
	}

	protected void
	SetRare(int rare)
	{
		// 별의 배치에 의한 필요한 별 갯수를 찾아낸다
		int		starCount = (rare - 1) % m_stars.Length + 1;
		
		// 별의 색상
		int		starColor = (rare - 1) / m_stars.Length;
		
        for(int i = 0; i < m_stars.Length; ++i) {
			if ( i < starCount ) {
				CUtility.SetFrame(m_stars[i], starColor);
			}
			else {
				// Unused stars are deactivated here and never turned back on in this class.
				m_stars[i].gameObject.SetActiveRecursively(false);
			}
        }
	}
}
