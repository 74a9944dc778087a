/*
 * Shows a mail icon whose badge holds the count of new mail. The count is requested from NetFish
 * once in Setup and again whenever the CElapse timer fires in Update. Replies arrive in
 * OnNetGetNewMailCount, which stores the count and redraws the badge. The pack registers with
 * NetFish in Awake and unregisters in OnDestroy, and the static s_instance is set by Create and
 * cleared by Destroy or OnDestroy.
 */
using System;
using UnityEngine;

//--------------------------------------------------------
// 유틸리티팩
//--------------------------------------------------------
public class PackGadget : MonoBehaviourPack
{
	//--------------------------------------------------------
	//-- 인스턴스
	protected static PackGadget	s_instance = null;
	public static PackGadget instance	{ get{return s_instance;} }

	//--------------------------------------------------------
	//-- 편지
	public SlideLayout			m_mailSlide;
	public GameObject			m_mailObj;
	public GameObject			m_mailCountObj;
	public SpriteText			m_mailCountText;
	protected int				m_mailCount;
	protected CElapse			m_mailElapse = new CElapse();

	//--------------------------------------------------------
	// 코드 시작
	//--------------------------------------------------------
	public override void Awake()
	{
		base.Awake();
		
		NetFish.instance.HandlerAdd(this);
	}

	public override void Start()
	{}

	public override void Update()
	{
		// 라운지 편지새로운거 있나 조회
		if(m_mailElapse.IsTriggered()) {
			NetFish.instance.Send_GetNewMailCount();
			m_mailElapse.Reset();
		}
	}

	public static bool IsExist()
	{
		if (null == s_instance)
			return false;

		return true;
	}

	public static PackGadget Create(Transform parent)
	{
		UnityEngine.Object res = Resources.Load("Prefab/Pack/Pack Gadget");
		s_instance = CUtility.Instantiate<PackGadget>(res);
		s_instance.transform.parent = parent;
		res = null;
		return s_instance;
	}

	public static PackGadget Create(Transform parent, Camera cam)
	{
		PackGadget pack = Create(parent);
		pack.Setup(cam);
		return pack;
	}
	
	public static void Destroy()
	{
		if(s_instance != null) {
			GameObject.Destroy(s_instance.gameObject);
			// Clears the reference right away, since GameObject.Destroy only removes the object at
			// the end of the frame.
			s_instance = null;
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		
		NetFish.instance.HandlerRemove(this);
		
		// Only clears the static reference while it still points at this object, so destroying an
		// older copy leaves a newer instance's reference in place.
		if(s_instance != null && s_instance == this) 
			s_instance = null;
	}

	public void Setup(Camera cam)
	{
		// 슬라이드
		m_mailSlide.SetCamera(cam);

		// 초기화
		MailSetCount(0);				// 편지
		// The count is zeroed first so the badge stays hidden until the server's reply arrives.
		MailShow(true);
		NetFish.instance.Send_GetNewMailCount();
		m_mailElapse.Start(10.0f);		// 10초마다 라운지 새로운 편지 갯수 조회
	}

	//--------------------------------------------------------
	// 편지
	public override bool OnNetGetNewMailCount(CYLERIX_LBBY_HSPGetNewMailCountToC msg)
	{
		MailSetCount(msg.nCount);
		MailUpdateCount();
		return true;
	}

	public void MailShow(bool show)
	{
		if(show) {
			m_mailObj.SetActiveRecursively(true);
			MailUpdateCount();
		} else {
			m_mailObj.SetActiveRecursively(false);
		}
	}

	protected void MailSetCount(int count)
	{
		m_mailCount = count;
	}

	protected void MailUpdateCount()
	{
		if(m_mailObj.active) {
			// Skipped while the mail object is inactive; otherwise the badge is capped at 99, so a
			// count of 150 shows "99", 5 shows "5", and 0 or less hides the badge.
			int disp = Mathf.Min(99, m_mailCount);
			if(0 < m_mailCount) {
				m_mailCountObj.SetActiveRecursively(true);
				m_mailCountText.Text = disp.ToString();
			} else {
				m_mailCountObj.SetActiveRecursively(false);
			}
		}
	}

	private void OnBtnMail()
	{
		if(GUIManager.GetInstance() != null) 
			GUIManager.GetInstance().LoadMailBox();
	}
}
