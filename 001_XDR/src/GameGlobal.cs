/*
 * Holds process-wide static state for the game client and decides when several popups open. Most
 * popup groups follow one pattern: a server message or list is stored, a screen enables the group
 * with its input receiver, and the group's Show call opens the popup only when data (and, for
 * most, the enable flag) are present, then clears the data so it opens once. General notices are
 * filtered against sequence numbers kept in an XML file for the current day, and fishing notices
 * are filtered by category switches and need a camera from PNF_Set. Reset clears the user, buddy,
 * cached messages and most popup groups, and LoadOption reads sound and vibration settings from
 * PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameGlobal
{
	////////////////////////////
	// 팝업 어텐던스 관련
	////////////////////////////
	public static bool m_paShown = false;

	// 팝업 어텐던스 체크
	public static bool PA_Check()
	{
		//------------------------------------------------
		// 출석체크 이벤트가 없으면 출력 안해도 됨
		//------------------------------------------------
		_FISHING_EventUserInfo masEvt = GameGlobal.me.GetEvent(1);
		if (null == masEvt)
			return false;

		//------------------------------------------------
		// 이미 출력했으면 출력 안해도 됨
		//------------------------------------------------
		if (m_paShown)
			return false;

		//------------------------------------------------
		// 출력해야됨
		//------------------------------------------------
		return true;
	}

	// 팝업 어텐던스 출력
	// 항상셋트입니다.
	public static bool PA_Show(UIInputEx recv)
	{
		//------------------------------------------------
		// 출력하려고 시도해봄
		//------------------------------------------------
		if (!PA_Check())
			return false;

		//------------------------------------------------
		// 출력할 이벤트가 있으면 팝업함
		//------------------------------------------------
		PopupAttendance.GetInstance().ShowGlobal(recv, me);		// 버튼 입력을 받는 객체
		// Only this line sets the flag and nothing in this class clears it, not even Reset, so
		// after one successful ShowGlobal, PA_Check returns false and the attendance popup opens
		// at most once per session.
		m_paShown = true;

		return true;
	}


	////////////////////////////
	// 팝업 비지팅 인센티브 관련
	////////////////////////////
	public static CYLERIX_FISHING_VisitIncentiveCouponToC m_pviMsg = null;
	/// <summary>
	/// The enable flag and receiver are set together by PVI_Enable and cleared together by
	/// PVI_Disale, while the coupon message is kept separately, so a coupon that arrives while
	/// disabled waits until a screen enables the popup and calls PVI_Show.
	/// </summary>
	public static bool m_pviShow = false;
	public static UIInputEx m_pviRecv = null;

	// 팝업 비지팅 인센티브 셋
	public static void PVI_Set(CYLERIX_FISHING_VisitIncentiveCouponToC msg)
	{
		// Passing null is how Reset discards a pending coupon.
		m_pviMsg = msg;
	}

	// 팝업 비지팅 인센티브 출력 활성화(출력 이전에 활성화 시켜줌)
	public static void PVI_Enable(UIInputEx recv)
	{
		m_pviShow = true;
		m_pviRecv = recv;
	}

	// 팝업 비지팅 인센티브 출력 활성화 해제(출력 이후에 활성화 해제)
	public static void PVI_Disale()
	{
		m_pviShow = false;
		m_pviRecv = null;
	}

	// 팝업 비지팅 인센티브 출력 여부
	public static bool PVI_IsEnable()
	{
		return m_pviShow;
	}

	// 팝업 비지팅 인센티브 있는지?
	public static bool PVI_HasNew()
	{
		if (null == m_pviMsg)
			return false;
		return true;
	}

	// 팝업 비지팅 인센티브 출력
	public static bool PVI_Show()
	{
		if (PVI_HasNew() && PVI_IsEnable())
		{
			// The receiver is whatever PVI_Enable stored; clearing m_pviMsg right after makes a
			// second PVI_Show return false until PVI_Set supplies a new coupon, even though the
			// enable flag stays on.
			PopupVisitIncentive.GetInstance().ShowGlobal(m_pviRecv, m_pviMsg.itemInfo);
			m_pviMsg = null;
			return true;
		}
		return false;
	}


	////////////////////////////
	// 팝업 업그레이드 포인트 상점 관련
	////////////////////////////
	public static bool m_psluShow = false;
	/// <summary>
	/// True only when PSLU_Show created the money pack itself, so PSLU_Hide destroys PackMoney only
	/// in that case and leaves a pack that already existed for another screen.
	/// </summary>
	public static bool m_psluMoney = false;
	public static UIInputEx m_psluRecv = null;
	public static CYLERIX_FISHING_LvUpDiscountShopInfoToC m_psluShopInfo = null;

	// 팝업 업그레이드 포인트 상점 출력 활성화(출력 이전에 활성화 시켜줌)
	public static void PSLU_Enable(UIInputEx recv)
	{
		m_psluShow = true;
		m_psluRecv = recv;
	}

	// 팝업 업그레이드 포인트 상점 출력 활성화 해제(출력 이후에 활성화 해제)
	public static void PSLU_Disable()
	{
		m_psluShow = false;
		m_psluRecv = null;
		// Unlike PVI_Disale, this also drops any pending shop info, so a message received before
		// disabling will not open later.
		m_psluShopInfo = null;
	}

	// 팝업 업그레이드 포인트 상점 셋
	public static void PSLU_SetShopInfo(CYLERIX_FISHING_LvUpDiscountShopInfoToC msg)
	{
		m_psluShopInfo = msg;
	}

	// 팝업 업그레이드 포인트 상점 출력 여부
	public static bool PSLU_IsEnable()
	{
		return m_psluShow;
	}

	// 팝업 업그레이드 포인트 상점 있는지?
	public static bool PSLU_HasNew()
	{
		if (null == m_psluShopInfo)
			return false;
		return true;
	}

	// 팝업 업그레이드 포인트 상점 닫기
	public static void PSLU_Hide()
	{
		if (m_psluMoney)
		{
			PackMoney.Destroy();
			m_psluMoney = false;
		}

		PackStoreLevelUp.Destroy();
	}

	// 팝업 업그레이드 포인트 상점 존재 여부
	public static bool PSLU_IsExist()
	{
		return PackStoreLevelUp.IsExist();
	}

	// 팝업 업그레이드 포인트 상점 출력
	public static bool PSLU_Show()
	{
		// An existing shop is refreshed in place after its sub-popups are closed; otherwise the
		// shop is created and a money pack is attached unless one already exists.
		if (PSLU_IsEnable() && PSLU_HasNew())
		{
			if (PSLU_IsExist())
			{
				PackStoreLevelUp.instance.ClosePopups();
				PackStoreLevelUp.instance.ListBuild(m_psluShopInfo.vecItemInfo);
			}
			else
			{
				PackStoreLevelUp.CreateGlobal(m_psluRecv, me, m_psluShopInfo.vecItemInfo);

				if (PackMoney.IsExist())
				{
					m_psluMoney = false;
				}
				else
				{
					// The money pack is placed on the shop's slide camera, so this must run after
					// CreateGlobal has made PackStoreLevelUp.instance available.
					PackStoreLevelUp packSLU = PackStoreLevelUp.instance;
					Camera camera = packSLU.m_slide.GetCamera();

					PackMoney.Create(camera.transform, camera, packSLU.p_recv, me, PackMoney.Layout.Left);
					m_psluMoney = true;
				}
			}

			// Clearing the info means the next PSLU_Show returns false until PSLU_SetShopInfo
			// delivers another list.
			m_psluShopInfo = null;
			return true;
		}
		return false;
	}


	////////////////////////////
	// 팝업 일반 공지 관련
	////////////////////////////
	public const int PNG_SCROLL = 10101;
	public const int PNG_POPUP = 10201;
	public const int PNG_IMAGE = 10301;

	public static bool m_pngShow = false;
	public static UIInputEx m_pngRecv = null;

	public static List<Notice> m_noticeList = null;
	public static bool m_noticeNew = false;
	/// <summary>
	/// Cursor into m_noticeList shared by PNG_GetFirst and PNG_GetNext; after a call it points just
	/// past the notice last returned.
	/// </summary>
	public static int m_noticeIndex = 0;
	public static string m_noticeXML = "NoticeOnlyToday.xml";
	/// <summary>
	/// Serialized to m_noticeXML; m_list holds sequence numbers recorded by PNG_SetToday, which
	/// PNG_GetNext and PNG_GetCount then skip.
	/// </summary>
	public class NoticeOnlyToday
	{
		public List<long> m_list = new List<long>();
	}
	public static NoticeOnlyToday m_noticeTodayData = null;

	public static void PNG_Enable(UIInputEx recv)
	{
		m_pngShow = true;
		m_pngRecv = recv;
	}

	public static void PNG_Disable()
	{
		m_pngShow = false;
		m_pngRecv = null;
	}

	public static bool PNG_IsEnable()
	{
		return m_pngShow;
	}

	// 팝업 일반 공지 있는지?
	public static bool PNG_HasNew()
	{
		return m_noticeNew;
	}

	public static bool PNG_IsExist()
	{
		return PopupNoticeGame.IsExist();
	}

	// 팝업 일반 공지 출력
	public static bool PNG_Show()
	{
		// Calling PNG_GetFirst here rewinds the shared cursor and leaves it just past the first
		// displayable notice; if none remain, nothing opens and m_noticeNew stays true.
		if (PNG_HasNew() && PNG_GetFirst() != null)
		{
			if (PopupNoticeGame.IsExist())
			{
				PopupNoticeGame.GetInstance().UpdateNotice();
			}
			else
			{
				PopupNoticeGame.GetInstance().ShowGlobal(m_pngRecv);
			}
			// Lowering the flag makes further PNG_Show calls do nothing until PNG_Set delivers a
			// new list.
			m_noticeNew = false;

			return true;
		}

		return false;
	}

	public static void _DebugPNGPrint(List<Notice> list)
	{
		foreach (Notice notice in list)
		{
		}
	}

	/// <summary>
	/// Builds four sample notices with sequences 1 to 4, two of popup type and two of image type,
	/// and routes them through PNG_Set the way a received list would be.
	/// </summary>
	public static void _DebugPNGSet()
	{
		List<Notice> list = new List<Notice>();
		Notice notice;
		int seq = 1;

		notice = new Notice();
		notice._sequence = seq++;
		notice._type = PNG_POPUP;
		notice._text = "aaaa\naaaa\naaaa\naaaa\naaaa\naaaa\naaaa";
		list.Add(notice);

		notice = new Notice();
		notice._sequence = seq++;
		notice._type = PNG_POPUP;
		notice._text = "점검맵에서 조회 팝업 열리면 엄\n머니 표시가 안됨";
		list.Add(notice);

		notice = new Notice();
		notice._sequence = seq++;
		notice._type = PNG_IMAGE;
		notice._text = "http://images.example/upload/thumb/P_TR/P_TR_A.jpg";
		list.Add(notice);

		notice = new Notice();
		notice._sequence = seq++;
		notice._type = PNG_IMAGE;
		notice._text = "";
		list.Add(notice);

		PNG_Set(list);
	}

	/// <summary>
	/// Every branch leaves m_noticeTodayData non-null, which PNG_GetNext, PNG_GetCount,
	/// PNG_SetToday and PNG_SaveXML rely on, since they dereference it without checks.
	/// </summary>
	public static void PNG_Set(List<Notice> list)
	{
		// 메시지를 갱신시킨다
		m_noticeList = list;
		// Rewinding the cursor and raising the new flag is what lets the next PNG_Show open or
		// refresh the popup.
		m_noticeIndex = 0;
		m_noticeNew = true;

		// 오늘 처음이면 XML를 무시하고 리셋시킴
		if (CUtility.IsTodayFirst())
			m_noticeTodayData = new NoticeOnlyToday();
		else if (CUtility.IsExistFile(m_noticeXML))
			PNG_LoadXML();
		else
			m_noticeTodayData = new NoticeOnlyToday();
	}

	/// <summary>
	/// Called only from PNG_Set when the file exists, but the null fallback still covers a read
	/// that yields nothing.
	/// </summary>
	public static void PNG_LoadXML()
	{
		// READ XML
		m_noticeTodayData = XMLSerializer.ReadXML<NoticeOnlyToday>(m_noticeXML);

		// 처음에는 파일이 없으니까 null 일수 있음
		// 이럴 때 new 해서 사용하면 됨
		if (m_noticeTodayData == null)
		{
			m_noticeTodayData = new NoticeOnlyToday();
		}
		else
		{
			foreach (long val in m_noticeTodayData.m_list)
			{
			}
		}
	}

	/// <summary>
	/// PNG_SetToday changes only memory; recorded sequences reach disk only when this runs, and
	/// PNG_Set must have run first so the data is non-null.
	/// </summary>
	public static void PNG_SaveXML()
	{
		foreach (long val in m_noticeTodayData.m_list)
		{
		}

		// WRITE XML
		XMLSerializer.WriteXML<NoticeOnlyToday>(m_noticeXML, m_noticeTodayData);
	}

	/// <summary>
	/// Returns the first scroll notice in list order, ignoring the today list unlike PNG_GetNext,
	/// or null when there is none.
	/// </summary>
	public static Notice PNG_GetScroll()
	{
		foreach (Notice notice in m_noticeList)
		{
			if (notice._type == PNG_SCROLL)
				return notice;
		}

		return null;
	}

	public static Notice PNG_GetFirst()
	{
		m_noticeIndex = 0;
		return PNG_GetNext();
	}

	/// <summary>
	/// Example with sequences 1 to 4, where 1 is a scroll notice and 2 is recorded for today:
	/// starting at index 0, 1 is skipped by type, 2 by the today list, and 3 is returned, leaving
	/// the index at 3.
	/// </summary>
	public static Notice PNG_GetNext()
	{
		while (m_noticeIndex < m_noticeList.Count)
		{
			Notice notice = m_noticeList[m_noticeIndex++];
			if (!m_noticeTodayData.m_list.Contains(notice._sequence))
			{
				if (notice._type == PNG_POPUP || notice._type == PNG_IMAGE)
					return notice;
			}
		}

		return null;
	}

	/// <summary>
	/// Counts every notice not recorded for today whatever its type, so scroll notices are included
	/// even though PNG_GetNext never returns them; in the example above this gives 3.
	/// </summary>
	public static int PNG_GetCount()
	{
		int count = 0;

		foreach (Notice notice in m_noticeList)
		{
			if (!m_noticeTodayData.m_list.Contains(notice._sequence))
				++count;
		}

		return count;
	}

	/// <summary>
	/// The Contains guard keeps each sequence at most once in the saved list.
	/// </summary>
	public static void PNG_SetToday(Notice notice)
	{
		if (!m_noticeTodayData.m_list.Contains(notice._sequence))
			m_noticeTodayData.m_list.Add(notice._sequence);
	}


	////////////////////////////
	// 팝업 낚시 공지 관련
	////////////////////////////
	public enum PNF_Type
	{
		/// <summary>
		/// Members take consecutive values from 0 and the PNF_Is* checks cast nNoticeType to this
		/// enum, so inserting or reordering members changes which received codes fall into which
		/// category.
		/// </summary>
		FISHNOTICETYPE_NONE = 0,
		FISHNOTICETYPE_BIGGEST,
		FISHNOTICETYPE_RARE,
		FISHNOTICETYPE_BIG,
		FISHNOTICETYPE_BOSS,
		FISHNOTICETYPE_COMBO,
		FISHNOTICETYPE_TRIPLECOMBO,
		FISHNOTICETYPE_COMPETITION_CHANGEDRANK,
		FISHNOTICETYPE_COMPETITION_RARE,
		FISHNOTICETYPE_COMPETITION_START,
		FISHNOTICETYPE_COMPETITION_END,
		FISHNOTICETYPE_ENHANCING4,
		FISHNOTICETYPE_ENHANCING5,
		FISHNOTICETYPE_COMPETITION_ALARM_END,
		FISHNOTICETYPE_COMPETITION_ALARM_START,
		FISHNOTICETYPE_GACHA_EPIC,					   // 가챠 서렛급 낚음 시
		FISHNOTICETYPE_GACHA_LEGEND,				   // 가챠 유물급 낚음 시
		FISHNOTICETYPE_LANDING_EPIC,				   // 착륙 서렛 획득 시
		FISHNOTICETYPE_LANDING_LEGEND,				   // 착륙 유물 획득 시
		FISHNOTICETYPE_ADMIN_MSG,					   // 운영 공지
	};


	// 멤버변수
	public const float m_pnfDuration = 5f;

	/// <summary>
	/// Defaults turn event, admin and competition notices on and gacha, enhancement and other
	/// notices off; PNF_Reset restores these except m_pnfShowEvent, which it leaves as is.
	/// </summary>
	public static bool	m_pnfShowEvent = true;
	public static bool	m_pnfShowAdmin = true;
	public static bool	m_pnfShowComp = true;
	public static bool	m_pnfShowGacha = false;
	public static bool	m_pnfShowEnhance = false;
	public static bool	m_pnfShowEtc = false;

	/// <summary>
	/// Filled by PNF_Set; each PNF_Show variant refuses to open while m_pnfCamera is null, and both
	/// PNF_Cheer overloads use the camera directly, so it must be set first.
	/// </summary>
	public static Transform m_pnfTransform = null;
	public static Camera m_pnfCamera = null;
	public static UIInputEx m_pnfRecv = null;
	/// <summary>
	/// Starts at 0 here and after PNF_Reset, but PNF_Set defaults it to 100 when the caller omits
	/// it.
	/// </summary>
	public static float m_pnfDepth = 0.0f;

	// 메시지 판별
	public static bool PNF_IsAdmin(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		if ((PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_ADMIN_MSG)
			return true;
		return false;
	}

	public static bool PNF_IsComp(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		if ((PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_COMPETITION_CHANGEDRANK ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_COMPETITION_RARE ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_COMPETITION_START ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_COMPETITION_END ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_COMPETITION_ALARM_END ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_COMPETITION_ALARM_START)
			return true;
		return false;
	}

	public static bool PNF_IsEnhance(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		if ((PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_ENHANCING4 ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_ENHANCING5)
			return true;
		return false;
	}

	public static bool PNF_IsGacha(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		if ((PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_GACHA_EPIC ||
			(PNF_Type)msg.nNoticeType == PNF_Type.FISHNOTICETYPE_GACHA_LEGEND)
			return true;
		return false;
	}

	/// <summary>
	/// Any code outside the four named groups lands here, including NONE, the non-competition catch
	/// and landing types and values beyond the enum, so each message falls in exactly one of the
	/// five categories.
	/// </summary>
	public static bool PNF_IsEtc(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		if (PNF_IsAdmin(msg))
			return false;
		if (PNF_IsComp(msg))
			return false;
		if (PNF_IsGacha(msg))
			return false;
		if (PNF_IsEnhance(msg))
			return false;
		return true;
	}

	// 공지의 온/오프
	public static void PNF_EnableEvent(bool enable)
	{
		m_pnfShowEvent = enable;

		if (enable)
		{
		}
	}

	// 공지의 온/오프
	public static void PNF_EnableAdmin(bool enable)
	{
		m_pnfShowAdmin = enable;

		if (enable)
		{
		}
	}

	// 공지의 온/오프
	public static void PNF_EnableComp(bool enable)
	{
		m_pnfShowComp = enable;
		
		if (enable)
		{
		}
	}

	// 공지의 온/오프
	public static void PNF_EnableEnhance(bool enable)
	{
		m_pnfShowEnhance = enable;
		
		if (enable)
		{
		}
	}

	public static void PNF_EnableGacha(bool enable)
	{
		m_pnfShowGacha = enable;

		if (enable)
		{
		}
	}

	// 공지의 온/오프
	public static void PNF_EnableEtc(bool enable)
	{
		m_pnfShowEtc = enable;
		
		if (enable)
		{
		}
		else
		{
			// 출력창이 꺼질 때 동전 이펙트도 함께 종료 시켜줌
			GameObject obj = GameObject.Find("CoinParticle");
			if (null != obj)
				GameObject.Destroy(obj);
		}
	}

	// 업적 알림
	public static bool PNF_Show_Achieve(string achieve)
	{
		// Achievement notices ignore the category switches; if a notice popup is already open the
		// call returns false and the notice is dropped, not queued.
		if (!PopupNoticeFishing.IsExist() && null != m_pnfCamera)
		{
			PopupNoticeFishing.GetInstance().ShowAchieve(m_pnfTransform, m_pnfCamera, m_pnfRecv, achieve);
			// Distance and timeout are applied after Show on the same instance, so the popup
			// closes after m_pnfDuration, 5 seconds.
			PopupNoticeFishing.GetInstance().SetDistance(m_pnfDepth);
			PopupNoticeFishing.GetInstance().TimeOutStart(m_pnfDuration);
			return true;
		}
		return false;
	}

	public static bool PNF_Show(CYLERIX_FISHING_EventCompleteToC msg)
	{
		if (m_pnfShowEvent && !PopupNoticeFishing.IsExist() && null != m_pnfCamera)
		{
			PopupNoticeFishing.GetInstance().Show(m_pnfTransform, m_pnfCamera, m_pnfRecv, msg);
			PopupNoticeFishing.GetInstance().SetDistance(m_pnfDepth);
			PopupNoticeFishing.GetInstance().TimeOutStart(m_pnfDuration);
			return true;
		}
		return false;
	}

	public static bool PNF_Show(CYLERIX_FISHING_FishingNoticeToC msg)
	{
		// For example, an ENHANCING4 notice passes only if m_pnfShowEnhance is true, which is off
		// by default, so with defaults only admin and competition notices reach the popup here.
		if ((m_pnfShowAdmin && PNF_IsAdmin(msg)) ||
			(m_pnfShowComp && PNF_IsComp(msg)) ||
			(m_pnfShowGacha && PNF_IsGacha(msg)) ||
			(m_pnfShowEnhance && PNF_IsEnhance(msg)) ||
			(m_pnfShowEtc && PNF_IsEtc(msg)))
		{
			if (!PopupNoticeFishing.IsExist() && null != m_pnfCamera)
			{
				PopupNoticeFishing.GetInstance().Show(m_pnfTransform, m_pnfCamera, m_pnfRecv, msg);
				PopupNoticeFishing.GetInstance().SetDistance(m_pnfDepth);
				PopupNoticeFishing.GetInstance().TimeOutStart(m_pnfDuration);
				return true;
			}
		}
		return false;
	}

	// 외부에서 설정
	public static void PNF_Set(Transform trans, Camera cam, UIInputEx recv = null, float depth = 100.0f)
	{
		m_pnfTransform = trans;
		m_pnfCamera = cam;
		m_pnfRecv = recv;
		m_pnfDepth = depth;
	}

	// 내부에서 리셋(맵에서 사용합니다. 외부에서는 사용 금지)
	public static void PNF_Reset()
	{
		m_pnfShowAdmin = true;
		m_pnfShowComp = true;
		m_pnfShowGacha = false;
		m_pnfShowEtc = false;
		m_pnfShowEnhance = false;
		m_pnfTransform = null;
		m_pnfCamera = null;
		m_pnfRecv = null;
		m_pnfDepth = 0.0f;
	}

	// 이벤트 파티클의 위치만 결정하고 파티클은 종료를 기다린다
	public static void PNF_Cheer()
	{
		// Converts a point from CUtility.Align2Screen to world space at the notice depth, then
		// places the effect 115 units lower and 50 units less in z.
		Cheer10Gold obj = CUtility.Instantiate<Cheer10Gold>("Prefab/Effect/Cheer10Gold");
		Vector2 scr = CUtility.Align2Screen(m_pnfCamera, 0.5f, 1.0f);
		Vector3 wld = m_pnfCamera.ScreenToWorldPoint(new Vector3(scr.x, scr.y, m_pnfCamera.transform.position.z + m_pnfDepth));
		obj.transform.position = new Vector3(wld.x, wld.y - 115.0f, m_pnfCamera.transform.position.z + m_pnfDepth - 50.0f);
	}

	public static void PNF_Cheer(long money)
	{
		ParticleSystem obj;
		GameObject find = GameObject.Find("CoinParticle");

		// An existing particle object is reused by name, so repeated calls move one emitter
		// instead of stacking new ones.
		if (null == find)
			obj = CUtility.Instantiate<ParticleSystem>("Prefab/Effect/CoinParticle");
		else
			obj = find.GetComponent<ParticleSystem>();

		Vector2 scr = CUtility.Align2Screen(m_pnfCamera, 0.5f, 0.3f);
		Vector3 wld = m_pnfCamera.ScreenToWorldPoint(new Vector3(scr.x, scr.y, m_pnfCamera.transform.position.z + m_pnfDepth));
		obj.transform.position = new Vector3(wld.x, wld.y, m_pnfCamera.transform.position.z + m_pnfDepth);

		GameObject number = GameObject.Find("NumberEffect");
		// A number effect, coin sound and particle burst start only when the particles have
		// finished and no NumberEffect object is present, so calls during a burst only reposition
		// the emitter.
		if (!obj.IsAlive(true) && null == number)
		{
			NumberEffect numberEffect = CUtility.Instantiate<NumberEffect>("Prefab/Effect/NumberEffect");
			numberEffect.transform.position = obj.transform.position;
			numberEffect.PlayAnim(money);
			SoundManager.GetInstance().Play("fish_coin", false, false, false);
			obj.Play(true);
		}
	}


	////////////////////////////
	// 멤버 전역변수
	////////////////////////////
	public static NetUser me = null;				// 내 정보 (NETUSER 참고)
	// 해당 유저가 낚시 중인 경우에만 버디 정보가 부어집니다.
	public static NetUser buddy = null;                  // 버디 정보 (NETUSER 참고)

	/// <summary>
	/// Cached push messages that Reset sets back to null.
	/// </summary>
	public static _ONEDAY_GOODS m_msgOneday = null;
	public static CYLERIX_FISHING_CompetitionJackpotPushToC m_msgCompetitionJackpot = null;
	public static CYLERIX_FISHING_CompetitionInfoMainPushToC m_msgCompetition = null;
	// 펫 뽑기 실패시 떨어지는 물건 이펙트 종료 이벤트 발생 시점 이후 펫 보상 메시지의 응답 결과 처리
	public static bool m_isPetFailItemPickup = false;


	////////////////////////////
	// 메서드
	////////////////////////////
	public static void Reset()
	{
		// Leaves m_paShown, the notice list and today data, m_isPetFailItemPickup and the option
		// flags untouched.
		me = null;
		buddy = null;
		m_msgOneday = null;
		m_msgCompetitionJackpot = null;
		m_msgCompetition = null;
		PVI_Set(null);
		PVI_Disale();
		PNG_Disable();
		PNF_Reset();
		PSLU_Disable();
	}
        static string sendOffMessage = string.Empty;

        public static string SendOffMessage
        {
            get
            {
                // An empty backing string is replaced with the default text on read, so assigning
                // an empty string makes the next read return the default; assigning null would
                // make this Length check throw.
                if (sendOffMessage.Length == 0)
                {
                    sendOffMessage = "This device is not supported.";
                }
                return GameGlobal.sendOffMessage;
            }
            set
            {
                GameGlobal.sendOffMessage = value;
            }
        }

	/// <summary>
	/// Buddy mode is active exactly while buddy is non-null, so BuddyModeEnable with null also
	/// turns it off.
	/// </summary>
	public static bool BuddyModeCheck()
	{
		if (null == buddy)
			return false;
		return true;
	}

	// 버디 모드가 한번 시작했으면 게임을 끝낼 때까지 재활성화하기 위한 전역 데이터를 소속시킴
	public static void BuddyModeEnable(NetUser _buddy)
	{
		buddy = _buddy;
	}

	public static void BuddyModeDisable()
	{
		buddy = null;
	}


	/*
	 * 옵션 관련
	 */
	public static bool optionEffectSound = true;
	public static bool optionBgSound = true;
	public static bool optionVibration = true;

	/// <summary>
	/// Each option changes only when its key exists and becomes true only for the exact string
	/// "True", the form bool.ToString produces; any other stored string turns it off.
	/// </summary>
	public static void LoadOption()
	{
		if (PlayerPrefs.HasKey("OptionBgSound"))
			optionBgSound = "True" == PlayerPrefs.GetString("OptionBgSound");

		if (PlayerPrefs.HasKey("OptionEffectSound"))
			optionEffectSound = "True" == PlayerPrefs.GetString("OptionEffectSound");

		if (PlayerPrefs.HasKey("OptionVibration"))
			optionVibration = "True" == PlayerPrefs.GetString("OptionVibration");
	}


}
